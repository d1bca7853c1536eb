/*
 * Parses the trigger frame receive-state notification into a Gate_TriggerRxdDataStateParameter
 * holding a channel and a start flag. The reply is decoded again on each read.
 */
using PortalAPI.Core;
using PortalAPI.EntityClass;

namespace PortalAPI.Protocol.GRP
{
    /// <summary>
    /// 触发帧接收数据状态
    /// </summary>
    public class Gate_TriggerRxdDataState : BaseMessageNotification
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
        /// 回复消息信息
        /// </summary>
        public class ReceivedInfo : Core.ReceivedInfo
        {
            public ReceivedInfo(byte[] buff)
                : base(buff)
            {

            }

            /// <summary>
            /// 触发状态
            /// </summary>
            public Gate_TriggerRxdDataStateParameter TriggerState
            {
                get
                {
                    Gate_TriggerRxdDataStateParameter state = null;
                    // The reply must be exactly two bytes; any other length, shorter or longer,
                    // gives null.
                    if (this.buff.Length == 2)
                    {
                        state = new Gate_TriggerRxdDataStateParameter();
                        state.Channel = this.buff[0];
                        // A second byte of 0 means IsStart true and any other value means false,
                        // so {0x03, 0x00} reads as channel 3 started.
                        state.IsStart = this.buff[1] == 0;
                    }
                    return state;
                }
            }
        }
    }
}
