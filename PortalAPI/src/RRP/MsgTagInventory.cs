/*
 * Starts a continuous tag inventory and decodes each tag report. The request is a 16-bit count,
 * zero by default, and both constructors clear isReturn. A report has two leading bytes, the first
 * holding the EPC length in words. Then come the EPC, an optional TID, a two-byte RSSI and a final
 * antenna byte. ReceivedInfo computes the EPC length once in its constructor, and its properties
 * slice around it.
 */
using System;

namespace PortalAPI.Protocol.RRP
{
    public class MsgTagInventory : BaseMessage
    {
        public ReceivedInfo ReceivedMessage
        {
            get
            {
                if (this.msgBody == null)
                {
                    return null;
                }
                else
                {
                    return new ReceivedInfo(this.msgBody); ;
                }
            }
        }
        #region 构造函数
        public MsgTagInventory()
        {
            this.msgBody = new byte[2];
            this.msgBody[0] = 0x00;
            this.msgBody[1] = 0x00;

            this.isReturn = false;
        }

        /// <summary>
        /// The count is written big-endian, so 300 (0x012C) becomes 0x01, 0x2C.
        /// </summary>
        public MsgTagInventory(ushort inventoryCount)
        {
            this.msgBody = new byte[2];
            this.msgBody[0] = (byte)(inventoryCount >> 8);
            this.msgBody[1] = (byte)(inventoryCount & 0xff);

            this.isReturn = false;
        }
        #endregion

        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            private int epcLen = 0;

            public byte[] EPC
            {
                get
                {
                    byte[] EpcData = new byte[epcLen];
                    // If the report is too short, an all-zero array of full EPC length is returned
                    // instead of null.
                    if (buff.Length >= 2 + epcLen)
                    {
                        Array.Copy(buff, 2, EpcData, 0, epcLen);
                    }
                    return EpcData;
                }
            }

            public byte[] TID
            {
                get
                {
                    byte[] result = null;

                    // The TID is whatever lies between the EPC and the last three bytes. A 29-byte
                    // report with a 12-byte EPC gives 29 - 12 - 5 = 12 bytes; with nothing in
                    // between, the result is null.
                    if (this.epcLen + 5 < buff.Length)
                    {
                        result = new byte[buff.Length - this.epcLen - 5];
                        Array.Copy(buff, 2 + epcLen, result, 0, result.Length);
                    }
                    return result;
                }
            }

            public double RSSI
            {
                get
                {
                    double rssi = 0;
                    if (buff.Length >= 3)
                    {
                        // The byte three from the end is the high byte and the next one is the low
                        // byte, read as a signed value in tenths: 0xFE, 0x0C is -500, which gives
                        // -50.0. This byte order assumes a little-endian host, since BitConverter
                        // follows the machine order.
                        Int16 n = BitConverter.ToInt16(new byte[] { this.buff[this.buff.Length - 2], this.buff[this.buff.Length - 3] }, 0);

                        rssi = n / 10.0;
                    }
                    return rssi;
                }
            }
            public byte Antenna
            {
                get
                {
                    byte antenna = 0;
                    if (buff.Length >= 1)
                    {
                        // The last byte of the report is the antenna number.
                        antenna = buff[buff.Length - 1];
                    }
                    return antenna;
                }
            }

            public ReceivedInfo(byte[] buff)
                : base(buff)
            {
                if (buff.Length >= 2)
                {
                    // The top five bits of the first byte give the EPC length in words: 0x30 >> 3
                    // is 6 words, so 12 bytes. With fewer than two bytes the length stays 0.
                    epcLen = (buff[0] >> 3) * 2;
                }
            }
        }
    }
}
