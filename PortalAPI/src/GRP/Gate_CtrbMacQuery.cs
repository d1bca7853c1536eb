/*
 * Asks for a hardware address with an empty body and returns six bytes of the reply as MAC.
 * ReceivedMessage gives null when the decoder finds no payload.
 */
using System;

namespace PortalAPI.Protocol.GRP
{
    public class Gate_CtrbMacQuery : BaseMessage
    {
        #region kernel
        #region kernel-member
        public ReceivedInfo ReceivedMessage
        {
            get
            {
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
            public byte[] MAC
            {
                get
                {
                    byte[] result = null;

                    // Only a payload of exactly seven bytes is accepted. Byte 0 is dropped and
                    // bytes 1–6 are copied into a fresh array, so a caller changing the result
                    // does not touch buff. Any other length gives null.
                    if (this.buff.Length == 7)
                    {
                        result = new byte[6];
                        Array.Copy(this.buff, 1, result, 0, 6);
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

        public Gate_CtrbMacQuery()
        {
        }
    }
}
