using PortalAPI.Core;

namespace PortalAPI.Protocol.LRP
{
    /// <summary>
    /// TID快速识别配置，UHF专用 LRP 扩展
    /// </summary>
    public class FastTidConfig : BaseMessage
    {
        /// <summary>
        /// 消息解析结果
        /// </summary>
        public override MsgStatusCode StatusCode
        {
            get
            {
                // A null rxData means no reply. A reply with no body is an error, because
                // ReceivedMessage is then null.
                if (rxData == null)
                {
                    return MsgStatusCode.FFF00;
                }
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
                byte[] buff = Decode.getRxMessageData(rxData);
                return (buff == null) ? null : new ReceivedInfo(buff);
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="isOpen">是否开启TID快速识别</param>
        public FastTidConfig(bool isOpen)
        {
            // 0x8D enables the feature and 0x00 disables it; FastTidQuery checks for the same
            // 0x8D.
            msgBody = new byte[] { (byte)(isOpen?0x8d:0x00) };
        }

        /// <summary>
        /// TID快速识别配置回复，UHF专用（设备回复的消息）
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
