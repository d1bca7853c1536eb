/*
 * Decodes one real-time inventory tag record. The payload starts with an antenna byte whose low
 * two bits are used, followed by two more leading bytes. The EPC comes next, and a final byte ends
 * the record. Bit 7 of that final byte extends the antenna number, and its low seven bits are the
 * raw signal value looked up in RSSIDictionary.
 */
using System;
using System.Collections.Generic;
using PortalAPI.Protocol.GRP;
using PortalAPI.EntityClass;
using PortalAPI.Model;
using PortalAPI.Tools;
using PortalAPI.Core;

namespace PortalAPI.Protocol.LRP
{
    public partial class RxdRealTimeInventory
    {
        #region LRP通过此头描述标签数据
        /// <summary>
        /// 盘存返回结果
        /// <para>3.2.2.1</para>
        /// </summary>
        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            public byte[] EPC
            {
                get
                {
                    byte[] retVal = null;
                    if (buff.Length > 4)
                    {
                        // Three leading bytes and the final byte are excluded. A 16-byte payload
                        // gives a 12-byte EPC starting at index 3. Payloads of 4 bytes or fewer
                        // give null.
                        int epcLen = buff.Length - 4;
                        retVal = new byte[epcLen];
                        Array.Copy(buff, 3, retVal, 0, epcLen);
                    }
                    return retVal;
                }
            }

            public byte Antenna
            {
                get
                {
                    byte retVal = 0;
                    if (buff.Length >= 1)
                    {
                        // Only the low two bits are kept, giving 0 to 3.
                        retVal = (byte)(buff[0] & 0x03);
                    }
                    // The last byte is read even when the length check above failed, so an empty
                    // payload throws here.
                    byte rssi = buff[buff.Length - 1];
                    if ((rssi&0x80)>0)
                    {
                        // The high bit of the last byte adds 4, giving a zero-based antenna from 0
                        // to 7. For example, buff[0] 0x01 with a final byte of 0xC1 gives 5.
                        retVal += 0x04;
                    }
                    return retVal;
                }
            }

            /// <summary>
            /// 信号强度
            /// 不建议转换成绝对值 [int32] -63 数值越大，信号越强
            /// [uint32] 65  数值越大，信号越弱
            /// </summary>
            public int RSSI
            {
                get
                {
                    byte tempVal = buff[buff.Length - 1];
                    if ((tempVal & 0x80) > 0)
                    {
                        // Bit 7 belongs to the antenna number, so it is cleared before the lookup;
                        // 0xC1 becomes 0x41 (65).
                        tempVal = (byte)(tempVal & 0x7f);
                    }
                    // A raw value outside 31..98 is not in the table and throws
                    // KeyNotFoundException.
                    return RSSIDictionary.List[tempVal];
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
