/*
 * Builds the work reader configuration command from a caller-supplied body and reads its reply as
 * a single result byte.
 */
using PortalAPI.Core;
using PortalAPI.EntityClass;

namespace PortalAPI.Protocol.GRP
{
    /// <summary>
    /// 工作读写器配置
    /// </summary>
    public class Gate_WorkReaderConfig : BaseMessage
    {
        /// <summary>
        /// 返回值
        /// </summary>
        public ReceivedInfo ReceivedMessage
        {
            get
            {
                byte[] rxMessageData = Decode.getRxMessageData(rxData);
                if (rxMessageData == null) return null;
                else return new ReceivedInfo(rxMessageData);
            }
        }
        /// <summary>
        /// 工作读写器参数配置
        /// </summary>
        /// <param name="param">工作读写器参数</param>
        public Gate_WorkReaderConfig(byte[] param)
        {
            // The array is stored as given, not copied, so changing it afterwards changes the
            // body; no length or null check is made.
            this.msgBody = param;
        }
        /// <summary>
        /// 回复消息信息
        /// </summary>
        public class ReceivedInfo : Core.ReceivedInfo
        {
            public ReceivedInfo(byte[] buff)
                : base(buff)
            {

            }

            /// <summary>
            /// 配置结果
            /// </summary>
            public byte ConfigResult
            {
                get
                {
                    byte val = 0;
                    // An empty reply reads as 0, the same as a result byte of 0.
                    if (this.buff.Length >= 1)
                    {
                        val = this.buff[0];
                    }
                    return val;
                }
            }
        }
    }
}
