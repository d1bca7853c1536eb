/*
 * Builds the commands that set and query the in/out direction of trigger frames, and parses their
 * replies. The configuration body packs each IODirectionParameter into two bytes, and its reply is
 * read as one result byte. The query sends no body of its own. Its reply is read back as one
 * IODirectionParameter per byte after the first, and each entry carries only the Direction flag.
 */
using PortalAPI.Core;
using PortalAPI.EntityClass;

namespace PortalAPI.Protocol.GRP
{
    /// <summary>
    /// 触发帧进出方向配置
    /// </summary>
    public class Gate_TriggerInOutConfig : BaseMessage
    {
        /// <summary>
        /// 返回值
        /// </summary>
        public ReceivedInfo ReceivedMessage
        {
            get
            {
                // Parsed anew on each read; null when no message data can be extracted.
                byte[] rxMessageData = Decode.getRxMessageData(rxData);
                if (rxMessageData == null) return null;
                else return new ReceivedInfo(rxMessageData);
            }
        }

        /// <summary>
        /// 触发帧进出方向配置
        /// </summary>
        /// <param name="param"></param>
        public Gate_TriggerInOutConfig(IODirectionParameter[] param)
        {
            // A null or empty array leaves msgBody unassigned by this constructor.
            if (param != null && param.Length > 0)
            {
                // Each entry takes two bytes, so three entries give a six-byte body.
                this.msgBody = new byte[param.Length * 2];
                int idx = 0;
                foreach (var iodc in param)
                {
                    // Both flags are inverted on the wire, with true written as 0 and false as 1;
                    // for example IsConfig true with Direction false gives 0x00, 0x01.
                    this.msgBody[idx++] = (byte)(iodc.IsConfig ? 0 : 1);
                    this.msgBody[idx++] = (byte)(iodc.Direction ? 0 : 1);
                }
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

    /// <summary>
    /// 触发帧进出方向查询
    /// </summary>
    public class Gate_TriggerInOutQuery : BaseMessage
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
        /// 触发帧进出方向查询
        /// </summary>
        public Gate_TriggerInOutQuery()
        {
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
            /// 方向信息
            /// </summary>
            public IODirectionParameter[] IODirectionParam
            {
                get
                {
                    IODirectionParameter[] iODC = null;
                    // The reply needs at least two bytes, otherwise the result is null. Byte 0 is
                    // skipped and each later byte yields one entry, so a four-byte reply gives
                    // three entries.
                    if (this.buff.Length >= 2)
                    {
                        iODC = new IODirectionParameter[this.buff.Length - 1];
                        for (int ii = 1; ii < this.buff.Length; ii++)
                        {
                            iODC[ii - 1] = new IODirectionParameter();
                            // Only a byte of 0 means Direction true, and any other value gives
                            // false. IsConfig is not set from the reply and keeps the default of a
                            // new IODirectionParameter.
                            iODC[ii - 1].Direction = (this.buff[ii] == 0);
                        }
                    }
                    return iODC;
                }
            }
        }
    }
}
