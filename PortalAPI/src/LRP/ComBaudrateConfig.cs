/*
 * Request that sets the serial baud rate using a one-byte code. The reply's first body byte
 * decides the status: 0x10 is Ok, anything else is Err, and no reply at all is FFF00.
 */
using PortalAPI.Core;

namespace PortalAPI.Protocol.LRP
{
    /// <summary>
    /// 设置串口波特率，基础消息 LRP
    /// </summary>
    public class ComBaudrateConfig : BaseMessage
    {
        /// <summary>
        /// 消息解析结果
        /// </summary>
        public override MsgStatusCode StatusCode
        {
            get
            {
                if (rxData == null)
                {
                    // Returns FFF00 without updating the stored field.
                    return MsgStatusCode.FFF00;
                }
                // A reply with no body makes ReceivedMessage null, which is an error.
                if (ReceivedMessage != null && ReceivedMessage.ConfigResult == 0x10)
                {
                    statusCode = MsgStatusCode.Ok;
                }
                else
                {
                    statusCode = MsgStatusCode.Err;
                }
                return statusCode;
            }

            set
            {
                statusCode = value;
            }
        }

        /// <summary>
        /// 解析消息体后的消息
        /// </summary>
        public ReceivedInfo ReceivedMessage
        {
            get
            {
                // Re-parses rxData on every access, taking the bytes between the 4-byte header and
                // the checksum.
                byte[] buff = Decode.getRxMessageData(rxData);
                return (buff == null) ? null : new ReceivedInfo(buff);
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="baudRate">设置的波特率</param>
        public ComBaudrateConfig(BaudRate baudRate)
        {
            msgBody = new byte[1];
            // Only these two rates are mapped. Any other BaudRate leaves msgBody[0] at 0x00, and
            // that byte is sent.
            switch (baudRate)
            {
                case BaudRate.Br115200:
                    msgBody[0] = 0x04;
                    break;
                case BaudRate.Br19200:
                    msgBody[0] = 0x03;
                    break;
            }
        }

        /// <summary>
        /// 串口配置消息（设备回复的消息）
        /// </summary>
        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            /// <summary>
            /// 配置是否成功
            /// </summary>
            public byte ConfigResult
            {
                get
                {
                    // An empty body yields 0x00, which is not 0x10, so the status becomes Err.
                    byte result = 0x00;
                    if (buff.Length >= 1)
                    {
                        result = buff[0];
                    }
                    return result;
                }
            }

            /// <summary>
            /// 接收的消息解析
            /// </summary>
            /// <param name="buff">接收的数据</param>
            public ReceivedInfo(byte[] buff)
                : base(buff)
            { }
        }
    }
}
