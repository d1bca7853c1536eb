/*
 * Parses a tag-read notification. The body starts with a two-byte big-endian EPC length and the
 * EPC, and holds an antenna byte at offset len+4. From offset len+5 comes a run of optional
 * fields, each led by an ID byte. EPC and Antenna are recomputed from buff on every read. RSSI,
 * TID, UserData, TagReadResult and Reserved are filled once by the constructor's parse. Because
 * ReceivedMessage builds a new ReceivedInfo on each access, that parse and its logging run again
 * every time.
 */
using System;
using PortalAPI.Core;

namespace PortalAPI.Protocol.ZALTAZO
{
    /// <summary>
    /// 读标签通知消息
    /// CRPLV2 1.04
    /// 接收结构体:(1).{PcLen(2byte),EPC(N byte),PrepLen(1byte),RSSI(1byte),TID(N+1 bytes),USER(N+1 bytes),Reserved(N+1 bytes)}
    /// (2).{PcLen(2byte),EPC(N byte),PrepLen(1byte),RSSI(1byte),TID(N+1 bytes),USER(N+1 bytes),READRESULT(N+1 bytes)}
    /// PrepLen(1byte) 1-RSSI 2-READRESULT 3-TID 4-USER 5-Reserved
    /// READRESULT \00标记成功、\01写失败、\10TAG丢失、\11读写器忙
    /// </summary>
    public class MsgRxdTagData : BaseMessageNotification
    {
        /// <summary>
        /// 接收到的信息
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
        public MsgRxdTagData()
        {
        }

        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            /// <summary>
            /// EPC
            /// </summary>
            public byte[] EPC
            {
                get
                {
                    byte[] v = null;
                    // Under two bytes, or when the body is shorter than the declared EPC, the
                    // result is null.
                    if (buff.Length >= 2)
                    {
                        // For example, 00 0C declares a 12-byte EPC at offsets 2 to 13.
                        int len = (buff[0] << 8) + buff[1];
                        if (buff.Length >= len + 2)
                        {
                            v = new byte[len];
                            Array.Copy(buff, 2, v, 0, len);
                        }
                    }
                    return v;
                }
            }

            /// <summary>
            /// 天线
            /// </summary>
            public byte Antenna
            {
                get
                {
                    byte v = 0;
                    if (buff.Length >= 2)
                    {
                        int len = (buff[0] << 8) + buff[1];
                        // With a 12-byte EPC the antenna byte is at offset 16, which needs at
                        // least 17 bytes. Shorter bodies give 0.
                        if (buff.Length >= len + 5)
                        {
                            v = buff[len + 4];
                        }
                    }
                    return v;
                }
            }

            /// <summary>
            /// Holds the single RSSI byte from field ID 1, or null when that field is absent.
            /// </summary>
            private byte[] rssi;

            /// <summary>
            /// RSSI信号强度
            /// </summary>
            public double RSSI
            {
                get
                {
                    // The RSSI byte holds a 3-bit mantissa and a 5-bit exponent. For example 0x58
                    // gives exponent 11 and mantissa 0, so 20*log10(2048) - 110 is about -43.8.
                    // A report without the optional RSSI field gives 0.
                    if (rssi == null)
                        return 0;
                    int Mantissa = rssi[0] & 0x07;
                    int Exponent = rssi[0] >> 3;
                    // Mantissa / 8 is the fraction added to 1. A byte of 0xFF (exponent 31,
                    // mantissa 7) gives the largest value.
                    return 20 * Math.Log10(Math.Pow(2, Exponent) * (1 + Mantissa / Math.Pow(2, 3))) - 110;
                }
            }

            private byte[] tid;

            /// <summary>
            /// TID数据
            /// </summary>
            public byte[] TID
            {
                get { return tid; }
                set { tid = value; }
            }

            private byte[] user;

            /// <summary>
            /// USER数据
            /// </summary>
            public byte[] UserData
            {
                get { return user; }
                set { user = value; }
            }

            /// <summary>
            /// Stays 0 when field ID 2 is absent, which cannot be told apart from a reported result
            /// of 0.
            /// </summary>
            private byte tagReadResult;

            /// <summary>
            /// 读取结果
            /// </summary>
            public byte TagReadResult
            {
                get { return tagReadResult; }
                set { tagReadResult = value; }
            }

            private byte[] reserved; //CRC+PC value

            /// <summary>
            /// CRC+PC数据
            /// </summary>
            public byte[] Reserved
            {
                get { return reserved; }
                set { reserved = value; }
            }

            /// <summary>
            /// 初始化
            /// </summary>
            /// <param name="buff">内容</param>
            public ReceivedInfo(byte[] buff)
                : base(buff)
            {
                // Bodies under two bytes skip all parsing, leaving every optional field null or 0.
                if(this.buff.Length >= 2)
                {
                    int epcLen = (this.buff[0] << 8) + this.buff[1];
                    // Logs the body length and EPC length at error level on every construction.
                    Log.Error("taginfo:" + this.buff.Length + ", " + epcLen);
                    // The optional fields are parsed only when bytes remain past offset len + 5.
                    // Without them, rssi stays null and RSSI reads 0.
                    if (this.buff.Length > (epcLen + 5))
                    {
                        process(epcLen + 5);
                    }
                }
                
            }

            /// <summary>
            /// 剖析接收到的信息
            /// </summary>
            /// <param name="p">起始位置</param>
            private void process(int p)
            {
                // Fields 1 and 2 carry one value byte. Fields 3 to 5 carry a two-byte big-endian
                // length, then that many bytes. For example, 03 00 04 AA BB CC DD sets a 4-byte
                // TID and advances p by 7. A repeated ID overwrites the earlier value.
                while(p < buff.Length)
                {
                    byte tagReadId = buff[p];
                    Log.Error("process:" + tagReadId);
                    p++;
                    switch(tagReadId) {
                        case 1://读取RSSI值
                            // A field cut off by the end of the body stops parsing, and fields
                            // already read are kept.
                            if (p >= buff.Length)
                                return;
                            rssi = new byte[]{buff[p]};
                            p++;
                            break;
                        case 2://读取TagRead
                            if (p >= buff.Length)
                                return;
                            tagReadResult = buff[p];
                            p++;
                            break;
                        case 3://读取TID
                            if (p + 2 > buff.Length)
                                return;
                            int tidLen = (buff[p] << 8) + buff[p+1];
                            p+=2;
                            // The declared length is checked against the bytes left before
                            // allocating, so a length running past the body stops the parse.
                            if (tidLen > buff.Length - p)
                                return;
                            tid = new byte[tidLen];
                            Array.Copy(buff, p, tid, 0, tidLen);
                            p+=tidLen;
                            break;
                        case 4://读取User
                            if (p + 2 > buff.Length)
                                return;
                            int userLen = (buff[p] << 8) + buff[p+1];
                            p+=2;
                            // The same bound check applies to user data.
                            if (userLen > buff.Length - p)
                                return;
                            user = new byte[userLen];
                            Array.Copy(buff, p, user, 0, userLen);
                            p+=userLen;
                            break;
                        case 5://读取CRC+PC
                            if (p + 2 > buff.Length)
                                return;
                            int rvdLen = (buff[p] << 8) + buff[p+1];
                            p+=2;
                            // The same bound check applies to the CRC+PC field.
                            if (rvdLen > buff.Length - p)
                                return;
                            reserved = new byte[rvdLen];
                            Array.Copy(buff, p, reserved, 0, rvdLen);
                            p+=rvdLen;
                            break;
                        // An unknown ID moves past only its ID byte, so the next byte is read as
                        // the next ID.
                        default:
                            break;
                    }
                }
              
            }
        }
    }
}
