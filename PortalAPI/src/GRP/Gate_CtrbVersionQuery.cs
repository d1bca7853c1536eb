/*
 * Queries a version string with an empty body and decodes all reply bytes after the first as ASCII
 * text.
 */
using System;
using System.Text;

namespace PortalAPI.Protocol.GRP
{
    public class Gate_CtrbVersionQuery : BaseMessage
    {
        #region kernel
        #region kernel-member
        public ReceivedInfo ReceivedMessage
        {
            get
            {
                // When the decoder finds no payload there is no version to read, so null is
                // returned.
                byte[] receivedData = PortalAPI.Protocol.GRP.Decode.getRxMessageData(base.rxData);
                if (receivedData == null)
                {
                    return null;
                }
                else
                {
                    return new ReceivedInfo(receivedData);
                }
            }
        }
        #endregion
        #region kernel-infoclass

        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            public string Version
            {
                get
                {
                    string result = "";

                    // A payload of one byte or none gives an empty string. For example, 0x00 'V'
                    // '1' gives "V1". Bytes above 0x7F are not ASCII, and the decoder substitutes
                    // a replacement character for them.
                    if (this.buff.Length > 1)
                    {
                        result = System.Text.Encoding.ASCII.GetString(this.buff, 1, this.buff.Length - 1);
                    }

                    return result;
                }
            }
            public ReceivedInfo(byte[] buff)
                : base(buff)
            {
            }
        }
        #endregion
        #endregion

        public Gate_CtrbVersionQuery()
        {
        }
    }
}
