/*
 * Decodes the payload of a read-tag reply. A one-byte payload is a bare result code, read through
 * ConfigResult. A longer payload carries a two-byte tag count, a data length, the tag bytes, their
 * length, an antenna byte and a read count. The constructor turns one such record into an
 * RxdTagData, stores it in the list and in TagData, and files the bytes under the memory bank
 * passed in.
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
    public partial class ReadTag
    {
        #region LRP通过此头描述标签数据
        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            #region 返回数据格式控制
            /// <summary>
            /// Set only when the payload is longer than one byte.
            /// </summary>
            private MemoryBank memoryBank;
            #endregion 

            #region 标签数据
            private int tagCount = 0;   //适读标签数 = 标签 EPC 数量 + sio 数量
            private int readCount = 0;
            private List<RxdTagData> lst = new List<RxdTagData>();
            /// <summary>
            /// The record parsed by the constructor, or null when the payload was too short or its
            /// lengths did not agree.
            /// </summary>
            internal RxdTagData TagData;
            #endregion 

            #region 返回的数据对象
            public int TagCount
            {
                get
                {
                    return tagCount;
                }
            }

            public int ReadCount
            {
                get
                {
                    return readCount;
                }
            }

            public List<RxdTagData> TagDataList
            {
                get
                {
                    return lst;
                }
            }

            /// <summary>
            /// 配置结果
            /// </summary>
            /// <value></value>
            public byte ConfigResult
            {
                get
                {
                    byte retVal = 0x10;
                    // Any payload that is not exactly one byte yields 0x10, so a decoded tag
                    // record counts as success in ReadTag.StatusCode.
                    if (buff.Length == 1)
                    {
                        retVal = buff[0];  //0x10成功,0x11ID号等参数错误,0x08天线连接检测错误,0x17配置条件同身份编号全F
                    }
                    return retVal;
                }
            }
            #endregion

            #region 构造函数
            public ReceivedInfo(byte[] buff, MemoryBank memoryBank)
            : base(buff)
            {
                if (buff.Length > 1)
                {
                    this.memoryBank = memoryBank;
                    // Big-endian count; bytes 0x00 0x02 give 2.
                    tagCount = (buff[0] << 8) + buff[1];
                    readCount = buff[buff.Length - 1];
                    int dataLen = buff[2];
                    // Three leading bytes (count and data length) plus three trailing bytes (data
                    // length, antenna, read count) make the 6. With dataLen 4 the payload must be
                    // exactly 10 bytes; otherwise no record is added.
                    if (dataLen + 6 == buff.Length)   //6是报文结构中除了条码数据以外的长度
                    {
                        byte epcLen = buff[buff.Length - 3];  //EPCdata
                        byte[] epcBuff = new byte[epcLen];
                        // The tag bytes end just before the length byte. With a 10-byte payload
                        // and epcLen 4 they are bytes 3 to 6.
                        Array.Copy(buff, buff.Length - 3 - epcLen, epcBuff, 0, epcLen);
                        RxdTagData tagData = new RxdTagData();
                        // The low two bits are made 1-based, so 0x02 gives antenna 3.
                        tagData.Antenna = (byte)((buff[buff.Length - 2] & 0x03) + 1);
                        // Any other bank value still adds a record, but with no data field set.
                        switch (memoryBank)
                        {
                            case MemoryBank.EPCMemory:
                                tagData.EPC = epcBuff;
                                break;
                            case MemoryBank.TIDMemory:
                                tagData.TID = epcBuff;
                                break;
                            case MemoryBank.UserMemory:
                                tagData.UserData = epcBuff;
                                break;
                        }
                        lst.Add(tagData);
                        TagData = tagData;
                    }
                }
            }
            #endregion

            /// <summary>
            /// Appends to the list only. TagData, TagCount and ReadCount are left unchanged.
            /// </summary>
            internal void SetTagData(RxdTagData tagData)
            {
                lst.Add(tagData);
            }
        }
        #endregion

    }
}
