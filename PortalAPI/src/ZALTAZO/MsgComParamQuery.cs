/*
 * Query for the serial port baud rate. The first byte of the reply body is decoded back into a
 * BaudRate using the same 0x00 to 0x04 codes that MsgComParamConfig sends.
 */
using System;
using PortalAPI.Core;

namespace PortalAPI.Protocol.ZALTAZO
{
    public class MsgComParamQuery : BaseMessage
    {

        public MsgComParamQuery.ReceivedInfo ReceivedMessage
        {
            get {
                // A new ReceivedInfo wraps the current body on each read.
                if (msgBody == null)
                    return null;
                else
                    return new MsgComParamQuery.ReceivedInfo(msgBody);
            }
        }
        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            public BaudRate BaudRate
            {
                get
                {
                    // Defaults to 115200 when the body is null or empty, or holds a code outside
                    // 0x00 to 0x04; 0x03 gives 230400.
                    BaudRate tmpBaudRate = BaudRate.BAUDRATE_115200;
                    if (buff != null && buff.Length >= 1)
                    {
                        switch (buff[0])
                        {
                            case 0x00:
                                tmpBaudRate = BaudRate.BAUDRATE_38400;
                                break;
                            case 0x01:
                                tmpBaudRate = BaudRate.BAUDRATE_57600;
                                break;
                            case 0x02:
                                tmpBaudRate = BaudRate.BAUDRATE_115200;
                                break;
                            case 0x03:
                                tmpBaudRate = BaudRate.BAUDRATE_230400;
                                break;
                            case 0x04:
                                tmpBaudRate = BaudRate.BAUDRATE_460800;
                                break;
                        }
                    }
                    return tmpBaudRate;
                }
            }
            public ReceivedInfo(Byte[] buff)
                : base(buff) { }
        }
    }
}
