/*
 * Decodes the reader's RF capability reply. Minimum power, maximum power and antenna count are
 * single bytes at offsets 0 to 2. Two length-prefixed lists follow. Each property parses the
 * buffer on its own, and the protocol list's position depends on the frequency-list length stored
 * at offsets 3 and 4.
 */
using System;
using PortalAPI.Core;

namespace PortalAPI.Protocol.ZALTAZO
{
    /// <summary>
    /// 射频参数查询命令，既能传送发送命令，也能解析接收命令
    /// 接收结构体:{MinPower(1byte),MaxPower(1byte),AntennaCount(1byte),FreqListLen(2bytes),FreqList(N bytes),RfidProtocolListLen(2bytes),RfidProtocolList(N bytes)}
    /// </summary>
    public class MsgRfidCapabilityQuery : BaseMessage
    {
        /// <summary>
        /// 接收到的参数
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
        public MsgRfidCapabilityQuery()
        {
        }

        //11 04 00 15 00 09 02 03 56 02 dc 02 09 02 10 01 00 93
        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            /// <summary>
            /// 最小功率
            /// </summary>
            public byte MinPower
            {
                get
                {
                    byte v = 0;
                    // A buffer too short for a fixed field gives 0 instead of throwing. MaxPower
                    // and AntennaCount do the same.
                    if (buff.Length >= 1)
                        v = buff[0];
                    return v;
                }
            }
            /// <summary>
            /// 最大功率
            /// </summary>
            public byte MaxPower
            {
                get
                {
                    byte v = 0;
                    if (buff.Length >= 2)
                        v = buff[1];
                    return v;
                }
            }
            /// <summary>
            /// 天线数量
            /// </summary>
            public byte AntennaCount
            {
                get
                {
                    byte v = 0;
                    if (buff.Length >= 3)
                        v = buff[2];
                    return v;
                }
            }
            /// <summary>
            /// 频率列表
            /// </summary>
            public byte[] FreqList
            {
                get
                {
                    byte[] v = null;
                    // Under five bytes there is no length field and the result is null.
                    if (buff.Length >= 5)
                    {
                        // The length is big-endian. Bytes 00 09 give 9, so the list occupies
                        // offsets 5 to 13.
                        int len = (buff[3] << 8) + buff[4];
                        v = new byte[len];
                        // The data is copied only when the whole list is present. Otherwise the
                        // array keeps its declared length and is all zero.
                        if (buff.Length >= (len + 5))
                            Array.Copy(buff, 5, v, 0, len);
                    }
                    return v;
                }
            }
            /// <summary>
            /// RfidProtocol列表[[保留 (4Bits )||UHF标准(4 Bits)],[保留 (4Bits )||UHF标准(4 Bits)]]
            /// </summary>
            public byte[] RfidProtocolList
            {
                get
                {
                    byte[] v = null;
                    if (buff.Length >= 5)
                    {
                        // The protocol list sits after the frequency list. With a frequency length
                        // of 9, its two-byte length is at offsets 14 and 15 and its data starts at
                        // offset 16.
                        int len = (buff[3] << 8) + buff[4];
                        v = new byte[len];
                        if (buff.Length >= (len + 7))
                        {
                            int rfidlen = (buff[len+5] << 8) + buff[len+6];
                            v = new byte[rfidlen];

                            // The data is copied only if the whole protocol list fits. Otherwise a
                            // zero-filled array of the declared protocol length is returned.
                            if (buff.Length >= (rfidlen + len + 7))
                                Array.Copy(buff, len + 7, v, 0, rfidlen);
                        }
                    }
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
