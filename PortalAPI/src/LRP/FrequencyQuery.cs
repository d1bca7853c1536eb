/*
 * Request with an empty body that reads the frequency setting. The reply body is read in one of
 * two layouts chosen by its first byte: 0x04 means custom hopping (spacing, count, 24-bit start),
 * and any other value means region with start and end indexes. The getters of the unused layout
 * return fixed defaults.
 */
using PortalAPI.Core;
using System;

namespace PortalAPI.Protocol.LRP
{
    /// <summary>
    /// 读取无线模块频段配置
    /// </summary>
    public class FrequencyQuery : BaseMessage
    {
        /// <summary>
        /// 消息解析结果
        /// </summary>
        public override MsgStatusCode StatusCode
        {
            get
            {
                if (rxData == null)
                {
                    return MsgStatusCode.FFF00;
                }
                // Any reply, even one with no body, counts as Ok. The content is not checked.
                statusCode = MsgStatusCode.Ok;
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
        public FrequencyQuery()
        { }

        /// <summary>
        /// 读取无线模块频段配置回复（设备回复的消息）
        /// </summary>
        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            /// <summary>
            /// 目前设备工作在的频段
            /// </summary>
            public byte FrequencyBand
            {
                get
                {
                    // A missing or empty body reads as 0x04, the custom layout.
                    byte data = 0x04;
                    if (buff != null && buff.Length != 0)
                    {
                        data = buff[0];
                    }
                    return data;
                }
            }

            /// <summary>
            /// 工作频率起始频段编号
            /// </summary>
            public byte StartFreqIndex
            {
                get
                {
                    // 0xff when the first byte is 0x04 or the body has only one byte.
                    byte data = 0xff;
                    if (buff != null)
                    {
                        if (buff[0] != 0x04 && buff.Length > 1)
                        {
                            data = buff[1];
                        }
                    }
                    return data;
                }
            }

            /// <summary>
            /// 工作频率结束频段编号
            /// </summary>
            public byte EndFreqIndex
            {
                get
                {
                    // 0xff when the first byte is 0x04 or the body is shorter than 3 bytes.
                    byte data = 0xff;
                    if (buff != null)
                    {
                        if (buff[0] != 0x04 && buff.Length > 2)
                        {
                            data = buff[2];
                        }
                    }
                    return data;
                }
            }

            /// <summary>
            /// 跳频频率间隔 例如20代表20*0.2MHZ 
            /// </summary>
            public byte FreqSpace
            {
                get
                {
                    // Only read in the 0x04 layout, otherwise 0.
                    byte data = 0x00;
                    if (buff != null)
                    {
                        if (buff[0] == 0x04 && buff.Length > 1)
                        {
                            data = buff[1];
                        }
                    }
                    return data;
                }
            }

            /// <summary>
            /// 跳频频率数量
            /// </summary>
            public Byte FreqQuantity
            {
                get
                {
                    // Only read in the 0x04 layout with at least 3 bytes, otherwise 0.
                    byte data = 0x00;
                    if (buff != null)
                    {
                        if (buff[0] == 0x04 && buff.Length > 2)
                        {
                            data = buff[2];
                        }
                    }
                    return data;
                }
            }

            /// <summary>
            ///  跳频起始频率 单位khz
            /// </summary>
            public int StartFreq
            {
                get
                {
                    int data = 0x00;
                    if (buff != null)
                    {
                        if (buff[0] == 0x04 && buff.Length > 5)
                        {
                            // For example, body 04 14 32 0D F6 38 gives spacing 20, count 50 and
                            // start 0x0DF638 = 915000. At least 6 bytes are needed.
                            data = (buff[3] << 16) + (buff[4] << 8) + buff[5];
                        }
                    }
                    return data;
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
