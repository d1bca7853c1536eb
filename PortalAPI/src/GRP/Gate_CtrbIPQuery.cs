/*
 * Requests network parameters with an empty body and hands 14 bytes of the reply to a
 * Gate_IpParameter for parsing. ReceivedMessage builds ReceivedInfo from the decoded payload, and
 * IPParam slices that payload.
 */
using System;
using PortalAPI.EntityClass;

namespace PortalAPI.Protocol.GRP
{
    public class Gate_CtrbIPQuery : BaseMessage
    {
        #region kernel
        #region kernel-member
        public ReceivedInfo ReceivedMessage
        {
            get
            {
                // Without a decoded payload there is nothing to slice, so null is returned.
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
            public Gate_IpParameter IPParam
            {
                get
                {
                    Gate_IpParameter result = null;

                    // Needs at least 15 bytes. Byte 0 is skipped and bytes 1–14 are copied into a
                    // new array, so anything past offset 14 is ignored. Shorter payloads give
                    // null.
                    if (this.buff.Length >= 15)
                    {
                        byte[] data = new byte[14];
                        Array.Copy(this.buff, 1, data, 0, 14);
                        result = new Gate_IpParameter();
                        // How the 14 bytes map to address fields is decided by setData, not here.
                        result.setData(data);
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

        public Gate_CtrbIPQuery()
        {
        }
    }
}
