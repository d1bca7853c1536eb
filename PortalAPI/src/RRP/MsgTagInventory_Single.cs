/*
 * Requests a single inventory round bounded by a 16-bit value. It decodes the tag report the same
 * way as the continuous inventory: the EPC length comes from the top five bits of the first byte,
 * the EPC starts at offset 2, and an optional TID runs up to the last three bytes, which hold the
 * RSSI and antenna. Unlike the continuous request, neither constructor changes isReturn.
 */
using System;

namespace PortalAPI.Protocol.RRP
{
    public class MsgTagInventory_Single : BaseMessage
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
                    return new ReceivedInfo(this.msgBody);
                }
            }
        }
        #region 构造函数
        public MsgTagInventory_Single()
        {
            this.msgBody = new byte[2];
            // The default value is 0x03E8, which is 1000, written big-endian.
            this.msgBody[0] = 0x03;
            this.msgBody[1] = 0xe8;
        }

        public MsgTagInventory_Single(ushort timeout)
        {
            this.msgBody = new byte[2];
            // The value is written big-endian, high byte first.
            this.msgBody[0] = (byte)(timeout >> 8);
            this.msgBody[1] = (byte)(timeout & 0xff);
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

                    // Null when no bytes lie between the EPC and the trailing RSSI and antenna
                    // bytes.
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
                        // A signed big-endian RSSI in tenths, decoded through BitConverter on a
                        // reversed pair, so a little-endian host is assumed; 0xFF, 0x9C gives
                        // -100, which is -10.0.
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
                    // (buff[0] >> 3) * 2 turns a first byte of 0x30 into 6 words, a 12-byte EPC.
                    epcLen = (buff[0] >> 3) * 2;
                }
            }
        }
    }
}
