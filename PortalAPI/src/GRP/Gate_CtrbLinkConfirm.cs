/*
 * Sends a 32-bit serial number as a four-byte big-endian body and reads one back from the reply.
 * Both constructors fill msgBody. ReceivedMessage wraps the decoded payload, and SerialNumber
 * accepts either a bare four-byte value or one preceded by a leading byte.
 */
using System;

namespace PortalAPI.Protocol.GRP
{
    public class Gate_CtrbLinkConfirm : BaseMessage
    {
        #region kernel
        #region kernel-infoclass

        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            public UInt32 SerialNumber
            {
                get
                {
                    UInt32 result = 0;

                    // A four-byte payload is read from offset 0 and a five-byte one from offset 1;
                    // any other length gives 0. For example, 0x00 0x01 0x02 0x03 0x04 gives
                    // 0x01020304.
                    if (this.buff.Length == 4)
                    {
                        result = (UInt32)((this.buff[0] << 24) + (this.buff[1] << 16) + (this.buff[2] << 8) + (this.buff[3]));
                    }
                    else if (this.buff.Length == 5)
                    {
                        result = (UInt32)((this.buff[1] << 24) + (this.buff[2] << 16) + (this.buff[3] << 8) + (this.buff[4]));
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

        public Gate_CtrbLinkConfirm()
        {
            // Without an argument the body is four zero bytes, which is the same as sending serial
            // number 0.
            msgBody = new byte[4];
        }

        public Gate_CtrbLinkConfirm(UInt32 serialNumber)
        {
            msgBody = new byte[4];
            // Most significant byte first: serial 0x01020304 becomes 01 02 03 04.
            msgBody[0] = (byte)((serialNumber >> 24) & 0xff);
            msgBody[1] = (byte)((serialNumber >> 16) & 0xff);
            msgBody[2] = (byte)((serialNumber >> 8) & 0xff);
            msgBody[3] = (byte)(serialNumber & 0xff);
        }
    }
}
