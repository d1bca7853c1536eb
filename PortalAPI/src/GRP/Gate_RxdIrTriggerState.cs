/*
 * Parses a notification that reports IR trigger states into a map from port numbers 1 to 8 to a
 * boolean. The data comes from the raw notification through Decode.getRxMessageData, and a new map
 * is built on each read.
 */
using System.Collections.Generic;
using PortalAPI.EntityClass;

namespace PortalAPI.Protocol.GRP
{
    /// <summary>
    /// 收到IR触发状态通知
    /// </summary>
    public class Gate_RxdIrTriggerState : BaseMessageNotification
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
            /// 端口状态
            /// </summary>
            public Dictionary<byte, bool> IrState
            {
                get
                {
                    Dictionary<byte, bool> state = null;
                    // Fewer than eight bytes gives null rather than a partial map, and bytes after
                    // the eighth are ignored.
                    if (this.buff.Length >=8)
                    {
                        state = new Dictionary<byte, bool>();
                        // Port n comes from byte n - 1, and only a value of exactly 1 counts as
                        // true, so 0x02 reads as false.
                        state.Add(1, this.buff[0] == 1);
                        state.Add(2, this.buff[1] == 1);
                        state.Add(3, this.buff[2] == 1);
                        state.Add(4, this.buff[3] == 1);
                        state.Add(5, this.buff[4] == 1);
                        state.Add(6, this.buff[5] == 1);
                        state.Add(7, this.buff[6] == 1);
                        state.Add(8, this.buff[7] == 1);
                    }
                    return state;
                }
            }
        }
    }
}
