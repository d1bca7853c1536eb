/*
 * Builds the six-byte request that sets the read and write power of an antenna. It reports success
 * from the first reply byte through StatusCode, which maps 1 to Successful and anything else to
 * TimeOut, or gives -1 cast to MsgStatusCode before a reply.
 */
namespace PortalAPI.Protocol.RRP
{
    public class MsgPowerConfig : BaseMessage
    {
        public override MsgStatusCode StatusCode
        {
            get
            {
                if (rxData == null)
                {
                    return (MsgStatusCode)(-1);
                }
                if (this.ReceivedMessage.Result)
                {
                    statusCode = MsgStatusCode.Successful;
                }
                else
                {
                    statusCode = MsgStatusCode.TimeOut;
                }
                return statusCode;
            }
            set
            {
                statusCode = value;
            }
        }
        /// <summary>
        /// Wraps the current msgBody in a new ReceivedInfo on every read; it is null when msgBody
        /// is null.
        /// </summary>
        public ReceivedInfo ReceivedMessage
        {
            get
            {
                if (this.msgBody == null)
                {
                    return null;
                }
                else
                {
                    return new ReceivedInfo(this.msgBody);
                }
            }
        }

        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            public bool Result
            {
                get
                {
                    bool result = false;
                    if (buff.Length >= 1)
                    {
                        if (buff[0] == 1)
                        {
                            result = true;
                        }
                    }
                    return result;
                }
            }

            public ReceivedInfo(byte[] buff)
                : base(buff)
            { }
        }

        public MsgPowerConfig(
            bool isOpen,
            bool isSave,
            byte antennaNum,
            ushort readPower,
            ushort writePower)
        {
            this.msgBody = new byte[6];
            // Bit 0 is inverted and is 1 when isOpen is false. Bit 1 is set when isSave is true,
            // so closed and saved gives 0x03.
            this.msgBody[0] += (byte)(isOpen ? 0 : 1);
            this.msgBody[0] += (byte)(isSave ? 2 : 0);
            // An antenna byte of 0 appears in the power query reply as covering antennas 1 to 4.
            this.msgBody[1] = antennaNum;
            // Powers are big-endian, so 3000 (0x0BB8) becomes 0x0B, 0xB8.
            this.msgBody[2] = (byte)((readPower >> 8) & 0xff);
            this.msgBody[3] = (byte)((readPower >> 0) & 0xff);

            this.msgBody[4] = (byte)((writePower >> 8) & 0xff);
            this.msgBody[5] = (byte)((writePower >> 0) & 0xff);
        }
    }
}
