/*
 * Sets the radio frequency band using one of two body layouts: 3 bytes (region, start index, end
 * index), or 6 bytes led by 0x04 followed by spacing, count and a 24-bit start frequency. The
 * reply's first body byte of 0x10 means Ok, anything else Err, and no reply means FFF00.
 */
using PortalAPI.Core;

namespace PortalAPI.Protocol.LRP
{
    /// <summary>
    /// 无线模块频段配置、随机频率跳频配置
    /// </summary>
    public class FrequencyConfig : BaseMessage
    {
        /// <summary>
        /// 消息解析结果
        /// </summary>
        public override MsgStatusCode StatusCode
        {
            get
            {
                // A reply with an empty body gives a null ReceivedMessage, which is an error.
                if (rxData == null)
                {
                    // Returns FFF00 without updating the stored field.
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
        /// 设置无线模块频段（支持四个预设频段）
        /// </summary>
        /// <param name="region">频段</param>
        /// <param name="startFreq">工作频率开始</param>
        /// <param name="endFreq">工作频率结束</param>
        public FrequencyConfig(byte region, byte startFreq, byte endFreq)
        {
            // Region layout with three bytes, each passed through unchanged.
            msgBody = new byte[3];
            msgBody[0] = region;
            msgBody[1] = startFreq;
            msgBody[2] = endFreq;
        }

        /// <summary>
        /// 无线模块频段配置(随机跳频，自定义信道)
        /// </summary>
        /// <param name="startFreq">跳频起始频率  khz</param>
        /// <param name="FreqSpace">频率间隔  khz</param>
        /// <param name="FreqQuantity">频率数量</param>
        public FrequencyConfig(int startFreq,byte FreqSpace,byte FreqQuantity)
        {
            msgBody = new byte[6];
            // 0x04 selects the custom-channel layout, the same value FrequencyQuery checks when
            // reading.
            msgBody[0] = 0x04;
            msgBody[1] = FreqSpace;
            msgBody[2] = FreqQuantity;
            // Big-endian in 3 bytes, so bits above 24 are dropped. For example, 915000 = 0x0DF638
            // is sent as 0D F6 38.
            msgBody[3] =(byte)((startFreq >> 16)&0xff);
            msgBody[4] = (byte)((startFreq >> 8) & 0xff);
            msgBody[5] = (byte)(startFreq  & 0xff);
        }

        /// <summary>
        /// 无线模块频段配置回复（设备回复的消息）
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
