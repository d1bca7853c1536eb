/*
 * Request with an empty body that reads the fast TID state. The reply's first body byte is
 * compared with 0x8d, the value FastTidConfig and FastTidSaveAndConfig send to switch it on.
 */
using PortalAPI.Core;

namespace PortalAPI.Protocol.LRP
{
    /// <summary>
    /// 读取最新的TID快速识别状态，UHF专用 LRP 扩展
    /// </summary>
    public class FastTidQuery : BaseMessage
    {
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
        public FastTidQuery()
        { }

        /// <summary>
        /// 读取最新的TID快速识别状态回复，UHF专用（设备回复的消息）
        /// </summary>
        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            /// <summary>
            /// 是否开启TID快速识别
            /// </summary>
            public bool IsOpen
            {
                get
                {
                    // False for an empty body or any first byte other than 0x8d.
                    bool isOpen = false;
                    if (buff.Length >= 1)
                    {
                        isOpen = buff[0] == 0x8d;
                    }
                    return isOpen;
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
