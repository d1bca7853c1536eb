/*
 * Queries serial communication settings with an empty body and decodes the reply into a baud rate
 * and a one-byte address. ReceivedMessage turns rxData into a payload. The two properties then
 * read bytes 1 and 2 of it independently, each with its own length check and fallback value.
 */
namespace PortalAPI.Protocol.GRP
{
    public class Gate_CtrbComParamQuery : BaseMessage
    {
        #region kernel
        #region kernel-member
        public ReceivedInfo ReceivedMessage
        {
            get
            {
                // A null payload from the decoder means no reply to read, so null is returned.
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
            public BaudRate BaudRate
            {
                get
                {
                    // BR19200 is returned when the payload is shorter than two bytes. It is also
                    // returned when byte 1 holds a code outside 0x01–0x05.
                    BaudRate result = BaudRate.BR19200;

                    if (this.buff.Length >= 2)
                    {
                        // The codes are not in ascending speed order: 0x02 is 115200 while 0x03 is
                        // 19200. A payload of 0x00 0x02 0x07 therefore gives BR115200 with address
                        // 7.
                        switch (this.buff[1])
                        {
                            case 0x01:
                                result = BaudRate.BR9600;
                                break;
                            case 0x02:
                                result = BaudRate.BR115200;
                                break;
                            case 0x03:
                                result = BaudRate.BR19200;
                                break;
                            case 0x04:
                                result = BaudRate.BR38400;
                                break;
                            case 0x05:
                                result = BaudRate.BR57600;
                                break;
                        }
                    }
                    return result;

                }
            }
            public byte Address
            {
                get
                {
                    byte result = 0;

                    // A payload of fewer than three bytes yields address 0, which cannot be told
                    // apart from a real address of 0.
                    if (this.buff.Length >= 3)
                    {
                        result = this.buff[2];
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

        public Gate_CtrbComParamQuery()
        {
        }
    }
}
