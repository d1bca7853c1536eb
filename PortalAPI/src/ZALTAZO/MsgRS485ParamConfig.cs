/*
 * Builds the three-byte RS485 settings request from an address and a baud rate, and reads the
 * reply's first byte as the result. The constructor fills msgBody with the address, a fixed 0x01
 * mode byte and a baud-rate code. ReceivedMessage wraps whatever msgBody currently holds, and
 * StatusCode turns that wrapper's ConfigResult into success or MSG_ERR_UNDEFINED.
 */
using PortalAPI.EntityClass;
using PortalAPI.Core;

namespace PortalAPI.Protocol.ZALTAZO
{
    /// <summary>
    /// RS485 参数设置，既能传送发送命令，也能解析接收命令
    /// 返回状态码:2个字节
    /// 接收结构体:{err(1 byte)}
    /// 状态码解析:err-0为成功
    /// </summary>
    public class MsgRS485ParamConfig : BaseMessage
    {
        /// <summary>
        /// 指令执行状态码，由框架自动解析构造
        /// </summary>
        public override MsgStatusCode StatusCode
        {
            get
            {
                // While rxData is null the getter returns -1 cast to the enum, which is neither
                // success nor failure, and leaves statusCode untouched.
                if(rxData==null)                
                    return (MsgStatusCode)(-1);
                // Only a result byte of 0 counts as success. The computed value is also written to
                // statusCode, replacing anything stored through the setter.
                if (ReceivedMessage.ConfigResult == 0)
                    statusCode = MsgStatusCode.MSG_ERR_SUCCESS;
                else
                    statusCode = MsgStatusCode.MSG_ERR_UNDEFINED;
                return statusCode;
            }
            set { statusCode = value; }
        }

        /// <summary>
        /// 接收到的消息
        /// </summary>
        public ReceivedInfo ReceivedMessage
        {
            get
            {
                // A new ReceivedInfo is built on every access, so each read parses msgBody again.
                if (msgBody == null)
                    return null;
                else
                    return new ReceivedInfo(msgBody);
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="param">所带的参数</param>
        public MsgRS485ParamConfig(RS485Parameter param)
        {
            msgBody = new byte[3];
            msgBody[0] = param.Address;
            msgBody[1] = 0x01;//0x01(RS232 只支持基本的半双工协议和波特率的配置  0x02 (RS485 支持双工协议)
            // Codes are 9.6k→0, 19.2k→1, 38.4k→2, 57.6k→3 and 115.2k→4. Any other enum value falls
            // to default and gets 0x02, the same code as 38.4k.
            switch (param.BaudRate)
            {
                case BaudRate.Kps9_6:
                    msgBody[2] = 0x00;
                    break;
                case BaudRate.Kps19_2:
                    msgBody[2] = 0x01;
                    break;
                case BaudRate.Kps38_4:
                    msgBody[2] = 0x02;
                    break;
                case BaudRate.Kps57_6:
                    msgBody[2] = 0x03;
                    break;
                case BaudRate.Kps115_2:
                    msgBody[2] = 0x04;
                    break;
                default:
                    msgBody[2] = 0x02;
                    break;
            }
        }

        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            /// <summary>
            /// 状态码
            /// </summary>
            public byte ConfigResult
            {
                get
                {
                    byte v = 0;
                    // An empty reply gives 0 here, which StatusCode reports as success.
                    if (buff.Length >= 1)
                        v = buff[0];
                    return v;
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
