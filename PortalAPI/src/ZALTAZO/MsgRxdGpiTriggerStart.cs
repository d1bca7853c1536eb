/*
 * Decodes the notification sent when a GPI input starts tag reading: a port byte, a level byte and
 * an eight-byte timestamp. Each property reads its own fixed offsets. Missing bytes give Port1,
 * Low or DateTime.MinValue.
 */
using System;
using PortalAPI.Core;

namespace PortalAPI.Protocol.ZALTAZO
{
    /// <summary>
    /// GPIO触发读标签通知消息
    /// 接收结构体:{ GPI PORT(1 byte)),Level(1byte),UTC(8bytes)}
    /// </summary>
    public class MsgRxdGpiTriggerStart : BaseMessageNotification
    {
        /// <summary>
        /// 接收到的通知
        /// </summary>
        public ReceivedInfo ReceivedMessage
        {
            get
            {
                if (msgBody == null)
                    return null;
                else
                    return new ReceivedInfo(msgBody);
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public MsgRxdGpiTriggerStart()
        {
        }

        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            /// <summary>
            /// 触发GPIO端口号
            /// </summary>
            public GpioParameter.GpioPort GpiPort
            {
                get
                {
                    GpioParameter.GpioPort v = GpioParameter.GpioPort.Port1;
                    if (buff.Length >= 1)
                        v = (GpioParameter.GpioPort)(buff[0]);
                    return v;
                }
            }

            /// <summary>
            /// 电平
            /// </summary>
            public GpioParameter.GpioLevel Level
            {
                get
                {
                    GpioParameter.GpioLevel v = GpioParameter.GpioLevel.Low;
                    // The level is cast from the byte in the same unchecked way.
                    if (buff.Length >= 2)
                        v = (GpioParameter.GpioLevel)(buff[1]);
                    return v;
                }
            }

            /// <summary>
            /// 触发时间
            /// </summary>
            public DateTime UTC
            {
                get
                {
                    DateTime c = DateTime.MinValue;
                    // All ten bytes must be present; a shorter body yields DateTime.MinValue.
                    if (buff.Length >= 2 + 8)
                    {
                        // Bytes 2 to 5 form a big-endian count of seconds since 1970, and bytes 6
                        // to 9 a big-endian count of microseconds (10 ticks each).
                        uint ms = (uint)((buff[2] << 24) + (buff[3] << 16) + (buff[4] << 8) + (buff[5]));
                        int ms100 = (buff[6] << 24) + (buff[7] << 16) + (buff[8] << 8) + (buff[9]);
                        // ms is a uint and the constants are long, so both products are computed
                        // in 64 bits. For example, 1 second and 500000 microseconds give
                        // 10,000,000 + 5,000,000 ticks, which is 1.5 s after the epoch.
                        long temp = ms * 10000000L + ms100 * 10L;

                        // The result has DateTimeKind.Utc, so callers must convert it themselves
                        // for local display.
                        c = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddTicks(temp);
                    }
                    return c;
                }
            }
            /// <summary>
            /// 初始化
            /// </summary>
            /// <param name="buff">内容</param>
            public ReceivedInfo(byte[] buff)
                :base(buff)
            {
            }
        }
    }
}
