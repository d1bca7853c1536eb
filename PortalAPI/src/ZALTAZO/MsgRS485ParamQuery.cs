/*
 * Sends a query with no body and decodes the two-byte reply into an RS485Parameter holding the
 * address and baud rate. Its code table is the reverse of the one the RS485 settings message uses,
 * so codes 0 to 4 round-trip between the two messages.
 */
using PortalAPI.EntityClass;
using PortalAPI.Core;

namespace PortalAPI.Protocol.ZALTAZO
{
    /// <summary>
    /// RS485 参数查询，既能传送发送命令，也能解析接收命令
    /// 接收结构体:{Address(1byte),BaudRate(1byte)}
    /// </summary>
    public class MsgRS485ParamQuery : BaseMessage
    {
        /// <summary>
        /// 收到的消息
        /// </summary>
        public ReceivedInfo ReceivedMessage
        {
            get
            {
                if (msgBody == null)
                    return null;
                else
                    return new ReceivedInfo(msgBody);
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public MsgRS485ParamQuery()
        {
        }

        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            /// <summary>
            /// RS485 参数
            /// </summary>
            public RS485Parameter RS485Param
            {
                get
                {
                    RS485Parameter param = null;
                    // A null buffer or one under two bytes gives null rather than a partly filled
                    // parameter.
                    if (buff != null && buff.Length >= 2)
                    {
                        param = new RS485Parameter();
                        param.Address = buff[0];
                        // Codes 0x00 to 0x04 map back to the five baud rates. Any other code
                        // leaves BaudRate at whatever RS485Parameter starts with, so an unknown
                        // code is not reported.
                        switch (buff[1])
                        {
                            case 0x00:
                                param.BaudRate = BaudRate.Kps9_6;
                                break;
                            case 0x01:
                                param.BaudRate = BaudRate.Kps19_2;
                                break;
                            case 0x02:
                                param.BaudRate = BaudRate.Kps38_4;
                                break;
                            case 0x03:
                                param.BaudRate = BaudRate.Kps57_6;
                                break;
                            case 0x04:
                                param.BaudRate = BaudRate.Kps115_2;
                                break;
                            default:
                                break;
                        }
                    }
                    // Every read returns a fresh RS485Parameter, so changing it does not change
                    // the buffer.
                    return param;
                }
            }

            /// <summary>
            /// 初始化
            /// </summary>
            /// <param name="buff">内容</param>
            public ReceivedInfo(byte[] buff)
                :base(buff)
            {
            }
        }
    }
}
