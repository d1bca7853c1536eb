/*
 * Builds the keep-alive message, which can carry a 4-byte serial number, and reads that serial
 * back from the reply.
 */
namespace PortalAPI.Protocol.ZALTAZO
{
    public class MsgKeepAlive : BaseMessage
    {
        public ReceivedInfo ReceivedMessage
        {
            get
            {
                if (msgBody == null)
                {
                    return null;
                }
                else
                {
                    return new ReceivedInfo(msgBody);
                }
            }
        }

        public MsgKeepAlive()
        {
        }

        public MsgKeepAlive(int msgSerialNumber)
        {
            // The serial is written big-endian: 258 is sent as 00 00 01 02. The parameterless
            // constructor sends no body.
            msgBody = new byte[] { (byte)((msgSerialNumber >> 24) & 0xff), (byte)((msgSerialNumber >> 16) & 0xff), (byte)((msgSerialNumber >> 8) & 0xff), (byte)(msgSerialNumber & 0xff) };
        }

        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            // 消息序列号
            public int MsgSerialNumber
            {
                get
                {
                    int ret = 0;
                    if (buff.Length >= 4)
                    {
                        // The serial is reassembled in int arithmetic, so a first byte of 0x80 or
                        // more gives a negative value and negative serials round-trip. A reply
                        // under 4 bytes gives 0.
                        ret = (buff[0] << 24) + (buff[1] << 16) + (buff[2] << 8) + buff[3];
                    }
                    return ret;
                }
            }

            public ReceivedInfo(byte[] buff) : base(buff) { }
        }
    }
}
