/*
 * Reads the inventory summary payload. Byte 0 is the antenna, bytes 1-2 are the read rate, and
 * bytes 3-6 are the total read count, all big-endian. Each property checks the payload length
 * first and returns 0 when its bytes are missing, so a short payload never throws.
 */
using System;
using PortalAPI.Protocol.GRP;
using PortalAPI.EntityClass;
using PortalAPI.Model;
using PortalAPI.Tools;
using PortalAPI.Core;

namespace PortalAPI.Protocol.LRP
{
    public partial class RealTimeInventory
    {
        #region LRP通过此头描述标签数据
        /// <summary>
        /// 盘存返回结果
        /// <para>3.2.1.1</para>
        /// </summary>
        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            /// <summary>
            /// 读天线端口编号
            /// </summary>
            public byte Antenna
            {
                get
                {
                    byte retVal = 0;
                    // The byte is returned as received, without conversion to a 1-based number.
                    if (buff.Length >= 1)
                    {
                        retVal = buff[0];
                    }
                    return retVal;
                }
            }

            /// <summary>
            /// 读取速率
            /// </summary>
            public UInt16 ReadRate
            {
                get
                {
                    UInt16 retVal = 0;
                    if (buff.Length >= 3)
                    {
                        // 0x01 0x2C gives 300.
                        retVal = (UInt16)((buff[1] << 8) + buff[2]);
                    }
                    return retVal;
                }
            }

            /// <summary>
            /// 总读取数量
            /// </summary>
            public UInt32 TotalRead
            {
                get
                {
                    UInt32 retVal = 0;
                    if (buff.Length >= 7)
                    {
                        // Four bytes, most significant first: 00 00 01 00 gives 256.
                        retVal = (UInt32)((buff[3] << 24) + (buff[4] << 16) + (buff[5] << 8) + buff[6]);
                    }
                    return retVal;
                }
            }

            public ReceivedInfo(byte[] buff)
                : base(buff)
            {
            }
        }
        #endregion
    }
}
