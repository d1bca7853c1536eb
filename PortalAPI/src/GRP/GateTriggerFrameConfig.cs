/*
 * Builds the trigger frame configuration and query commands and parses their replies. The
 * configuration body is the parameter's Protocol byte followed by its ConfigData, and the query
 * body is just a protocol byte. The configuration reply is read as a single result byte. The query
 * reply is turned back into a Gate_TriggerFrameParameter, so a value read by the query has the
 * same shape as one sent by the configuration command.
 */
using System;
using PortalAPI.Core;
using PortalAPI.EntityClass;

namespace PortalAPI.Protocol.GRP
{
    /// <summary>
    /// 触发帧配置
    /// </summary>
    public class Gate_TriggerFrameConfig : BaseMessage
    {
        /// <summary>
        /// 返回值
        /// </summary>
        public ReceivedInfo ReceivedMessage
        {
            get
            {
                // Parsed anew on each read; null when Decode.getRxMessageData finds no message
                // data.
                byte[] rxMessageData = Decode.getRxMessageData(rxData);
                if (rxMessageData == null) return null;
                else return new ReceivedInfo(rxMessageData);
            }
        }

        /// <summary>
        /// 触发帧配置
        /// </summary>
        /// <param name="param"></param>
        public Gate_TriggerFrameConfig(Gate_TriggerFrameParameter param)
        {
            // The body is one byte for Protocol plus the ConfigData length, and with ConfigData
            // null it is the single Protocol byte. param itself must not be null, or the next line
            // throws NullReferenceException.
            int len = 1;
            if (param.ConfigData != null)
            {
                len += param.ConfigData.Length;
            }

            this.msgBody = new byte[len];
            this.msgBody[0] = param.Protocol;
            if (param.ConfigData != null)
            {
                // ConfigData lands right after the Protocol byte; for example Protocol 0x02 with
                // ConfigData {0x10, 0x20} gives the body {0x02, 0x10, 0x20}.
                Array.Copy(param.ConfigData, 0, msgBody, 1, param.ConfigData.Length);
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
    /// 触发帧查询
    /// </summary>
    public class Gate_TriggerFrameQuery : BaseMessage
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
            /// 触发帧配置参数表
            /// </summary>
            public Gate_TriggerFrameParameter Gate_TriggerFrameParam
            {
                get
                {
                    Gate_TriggerFrameParameter param = null;
                    
                    // The reply needs at least three bytes, and shorter replies give null. Byte 0
                    // is not used, byte 1 becomes Protocol, and every byte from index 2 on becomes
                    // ConfigData.
                    if (this.buff.Length > 2)
                    {
                        param = new Gate_TriggerFrameParameter();
                        param.Protocol = this.buff[1];
                        // For a five-byte reply this is 5 - 2 = 3 bytes, copied from indices 2 to
                        // 4.
                        param.ConfigData = new byte[this.buff.Length - 2];
                        Array.Copy(this.buff, 2, param.ConfigData, 0, param.ConfigData.Length);
                    }
                    return param;
                }
            }
        }

        public Gate_TriggerFrameQuery(byte protocol)
        {
            // The query body is the single protocol byte to look up.
            msgBody = new byte[] { protocol };
        }
    }
}
