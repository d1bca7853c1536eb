/*
 * Request that stores and applies the fast TID setting in a one-byte body. It is Ok only when the
 * reply's first body byte is 0x10; otherwise it is Err, and FFF00 while no reply is present.
 */
using PortalAPI.Core;

namespace PortalAPI.Protocol.LRP
{
    /// <summary>
    /// 储存TID快速识别并配置，UHF专用 LRP 扩展
    /// </summary>
    public class FastTidSaveAndConfig : BaseMessage
    {
        /// <summary>
        /// 消息解析结果
        /// </summary>
        public override MsgStatusCode StatusCode
        {
            get
            {
                // No reply gives FFF00; a bodiless reply makes ReceivedMessage null, an error.
                if (rxData == null)
                {
                    return MsgStatusCode.FFF00;
                }
                // ReceivedMessage builds a new object from rxData on each access, so it is read
                // twice here.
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
        /// <param name="isOpen">是否开启TID快速识别功能</param>
        public FastTidSaveAndConfig(bool isOpen)
        {
            // True is sent as 0x8d, false as 0x00.
            msgBody = new byte[] { (byte)(isOpen?0x8d:0x00) };
        }

        /// <summary>
        /// 储存TID快速识别并配置回复，UHF专用（设备回复的消息）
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
                    // An empty body yields 0x00, so the status becomes Err.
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
