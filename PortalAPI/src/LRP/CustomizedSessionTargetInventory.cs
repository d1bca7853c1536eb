/*
 * Inventory request whose three body bytes are session, target and repeat option. The reply body
 * is read either as antenna, read rate and total tag count, or as a single error byte. The status
 * comes from BaseMessage: a 6-byte reply is Ok only if its body byte is 0x10, and any longer reply
 * is Ok.
 */
using PortalAPI.Core;
using System;

namespace PortalAPI.Protocol.LRP
{
    /// <summary>
    /// 自定义Session和Target盘存消息
    /// </summary>
    public class CustomizedSessionTargetInventory : BaseMessage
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
        public CustomizedSessionTargetInventory()
        {
            // The parameterless form sends three zero bytes.
            msgBody = new byte[3];
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="session">会话</param>
        /// <param name="target">目标</param>
        /// <param name="repeat">重复标签消息选项  0 只返回一次
        /// 1 返回多次
        /// 2 不返回重复报告</param>
        public CustomizedSessionTargetInventory(byte session,byte target,byte repeat)
        {
            msgBody = new byte[] { 
                session,
                target,
                repeat
            };
        }

        /// <summary>
        /// 自定义Session和Target盘存消息（设备回复的消息）
        /// </summary>
        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            /// <summary>
            /// ant 天线号
            /// </summary>
            public byte Antenna
            {
                get
                {
                    // First body byte, or 0 for an empty body.
                    byte data = 0;
                    if (buff.Length >= 1)
                    {
                        data = buff[0];
                    }
                    return data;
                }
            }

            /// <summary>
            /// 该轮的总读取速率 N*bps
            /// </summary>
            public UInt16 ReadRate
            {
                get
                {
                    UInt16 data = 0;
                    if (buff.Length >= 3)
                    {
                        // Big-endian 16-bit value, for example buff[1]=0x01 and buff[2]=0x2C give
                        // 300. It is 0 when the body has fewer than 3 bytes.
                        data = (UInt16)((buff[1] << 8)+buff[2]);
                    }
                    return data;
                }
            }

            /// <summary>
            /// 该轮的总读取标签数  N
            /// </summary>
            public UInt32 TotalRead
            {
                get
                {
                    UInt32 data = 0;
                    if (buff.Length >= 7)
                    {
                        // Big-endian 32-bit value from bytes 3 to 6, for example 00 00 01 00 gives
                        // 256. It is 0 when the body is shorter than 7 bytes.
                        data = (UInt32)((buff[3] << 24)+(buff[4] << 16)+(buff[5]<<8)+buff[6]);
                    }
                    return data;
                }
            }

            public byte ErrCode
            {
                get
                {
                    // An error byte is read only from a 1-byte body. Otherwise this returns 0x10,
                    // the same value BaseMessage treats as success.
                    byte data = 0x10;
                    if (buff.Length == 1)
                    {
                        data = buff[0];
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
