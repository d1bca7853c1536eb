/*
 * Builds the work reader query, whose constructor sets no body, and returns the configuration
 * bytes carried in the reply.
 */
using System;
using PortalAPI.Core;
using PortalAPI.EntityClass;

namespace PortalAPI.Protocol.GRP
{
    /// <summary>
    /// 工作读写器查询
    /// </summary>
    public class Gate_WorkReaderQuery : BaseMessage
    {
        /// <summary>
        /// 返回值
        /// </summary>
        public ReceivedInfo ReceivedMessage
        {
            get
            {
                byte[] rxMessageData = Decode.getRxMessageData(rxData);
                // Decoded on each read; null when no message data is found.
                if (rxMessageData == null) return null;
                else return new ReceivedInfo(rxMessageData);
            }
        }

        /// <summary>
        /// 工作读写器查询
        /// </summary>
        public Gate_WorkReaderQuery()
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
            /// 工作读写器查询结果
            /// </summary>
            public byte[] ConfigParam
            {
                get
                {
                    byte[] confgParam = null;
                    // The reply needs at least two bytes, otherwise the result is null. Byte 0 is
                    // dropped and the rest is returned, so {0x00, 0x11, 0x22} gives {0x11, 0x22}.
                    if (this.buff.Length >1)
                    {
                        confgParam = new byte[this.buff.Length - 1];
                        Array.Copy(this.buff, 1, confgParam, 0, confgParam.Length);

                    }
                    return confgParam;
                }
            }
        }
    }
}
