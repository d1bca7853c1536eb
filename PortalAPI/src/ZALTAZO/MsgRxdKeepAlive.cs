/*
 * Carries a four-byte big-endian serial number in both directions. The int constructor encodes it
 * into msgBody and ReceivedInfo decodes it back. The parameterless constructor leaves msgBody
 * unset, so ReceivedMessage is null until a body is present.
 */
using System;
using PortalAPI.Core;

namespace PortalAPI.Protocol.ZALTAZO
{
    /// <summary>
    /// 连接保持通知消息，既能传送发送命令，也能解析接收命令
    /// 发送结构体:{MsgSerialNumber(4 bytes)}
    /// 接收结构体:{MsgSerialNumber(4 bytes)}
    /// </summary>
    public class MsgRxdKeepAlive : BaseMessage
    {
        /// <summary>
        /// 接收到的数据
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
        public MsgRxdKeepAlive()
        {
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="msgSerialNumber">序列号</param>
        public MsgRxdKeepAlive(int msgSerialNumber)
        {
            msgBody = new byte[4];
            // No mask is needed here because the byte cast keeps only the low eight bits. For
            // example, 0x01020304 becomes 01 02 03 04.
            msgBody[0] = (byte)((msgSerialNumber >> 24));
            msgBody[1] = (byte)((msgSerialNumber >> 16) & 0xFF);
            msgBody[2] = (byte)((msgSerialNumber >> 8) & 0xFF);
            msgBody[3] = (byte)(msgSerialNumber & 0xFF);
        }

        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            /// <summary>
            /// 序列号
            /// </summary>
            public Int32 MsgSerialNumber
            {
                get
                {
                    Int32 v = 0;
                    // A body under four bytes reads as serial number 0.
                    if (buff.Length >= 4)
                        v = (Int32)((buff[0] << 24) + (buff[1] << 16) + (buff[2] << 8) + buff[3]);
                    return v;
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
