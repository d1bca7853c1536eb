/*
 * Request with an empty body that reads the EPC match setting. The reply body holds a status byte
 * at index 0 and the EPC bytes from index 2 onward. The status is decided by BaseMessage.
 */
using PortalAPI.Core;
using System;

namespace PortalAPI.Protocol.LRP
{
    /// <summary>
    /// 读取EPC匹配配置，基础消息 LRP 扩展 UHF专用
    /// </summary>
    public class EpcMatchQuery : BaseMessage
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
        public EpcMatchQuery()
        { }

        /// <summary>
        /// 读取EPC匹配配置回复（设备回复的消息）
        /// </summary>
        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            /// <summary>
            /// 状态(1 未开启 0 开启)
            /// </summary>
            public Byte Status
            {
                get 
                {
                    // Defaults to 1 when the body is empty.
                    byte result = 1;
                    if (buff.Length>=1)
                    {
                        result = buff[0]; 
                    }
                    return result;
                }
            }

            /// <summary>
            /// EPC数据
            /// </summary>
            public  byte[] EPC
            {
                get
                {
                    byte[] epcData = null;
                    // The byte at index 1 is skipped. For example, body 00 04 E2 00 11 22 gives
                    // EPC E2 00 11 22. A 2-byte body gives an empty array, and a shorter one gives
                    // null.
                    if (buff.Length>=2)
                    {
                        epcData = new byte[buff.Length - 2];
                        Array.Copy(buff, 2, epcData,0, epcData.Length);
                    }
                    return epcData;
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
