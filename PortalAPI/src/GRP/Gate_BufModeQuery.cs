/*
 * Sends a query with an empty body and decodes the reply into a Gate_BufModeInfo that holds an
 * enable flag and a 16-bit count. ReceivedMessage wraps the decoded payload, and BufMode reads
 * fixed offsets from it.
 */
using PortalAPI.EntityClass;

namespace PortalAPI.Protocol.GRP
{
    public class Gate_BufModeQuery : BaseMessage
    {
        #region kernel
        #region kernel-member
        public ReceivedInfo ReceivedMessage
        {
            get
            {
                // Returns null when the decoder yields no payload, so every read goes through a
                // real ReceivedInfo.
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
            public Gate_BufModeInfo BufMode
            {
                get
                {
                    Gate_BufModeInfo result = null;

                    // A payload shorter than four bytes gives null. Byte 0 is skipped, and byte 1
                    // equal to 1 means enabled. Bytes 2–3 are the count, high byte first, so 0x02
                    // 0x01 gives 513.
                    if (this.buff.Length >= 4)
                    {
                        result = new Gate_BufModeInfo();
                        result.IsEnable = (this.buff[1] == 1);
                        result.OffLineDataCount = (ushort)((this.buff[2] << 8) + this.buff[3]);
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

        public Gate_BufModeQuery()
        {
        }
    }
}
