/*
 * Sends the controller's IP settings, using the bytes produced by Gate_IpParameter.getData as the
 * body, and reads a one-byte result from the reply. ReceivedMessage decodes rxData through
 * Decode.getRxMessageData each time it is read. It returns null when no payload is found,
 * otherwise a ReceivedInfo whose ConfigResult is the first byte, or 0 for an empty payload.
 */
using System;
using PortalAPI.EntityClass;

namespace PortalAPI.Protocol.GRP
{
    public class Gate_CtrbIPConfig : BaseMessage
    {
        #region kernel
        #region kernel-infoclass

        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            public byte ConfigResult
            {
                get
                {
                    byte result = 0;

                    if (this.buff.Length >= 1)
                    {
                        result = this.buff[0];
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
        #endregion

        /// <summary>
        /// The body length matches what getData returns; this class adds no header or length byte
        /// of its own.
        /// </summary>
        public Gate_CtrbIPConfig(Gate_IpParameter ipParam)
        {
            // The body is exactly the bytes from getData, copied so later changes to that array do
            // not alter it.
            byte[] data = ipParam.getData();
            msgBody = new byte[data.Length];
            Array.Copy(data, 0, msgBody, 0, data.Length);
        }
    }
}
