/*
 * Builds a tag write request with a fixed header of antenna, memory bank, a two-byte word address
 * and a two-byte data length, followed by the data. After the data come an optional select block
 * (ID 1), an optional password block (ID 2) and a block-write setting (ID 3). Writes to EPC memory
 * move the address up by one and put two extra bytes before the data. The reply gives a result
 * byte and, when flagged, a failed address.
 */
using System;
using PortalAPI.EntityClass;
using PortalAPI.Core;

namespace PortalAPI.Protocol.ZALTAZO
{
    /// <summary>
    /// 写标签操作，既能传送发送命令，也能解析接收命令
    /// 发送结构体:{AntennaEnable(1 byte),MemoryBank(1 byte),MemoryAddress(2 bytes),WriteDataSubcontractFlag=1(1 byte),WriteDataContent(N bytes),TagSubcontractFlag=1(1 byte),TagLen(2 bytes),Tag(N bytes),PwdSubcontractFlag=2(1 byte),PwdLen(4 bytes),PwdContent(1 bytes),BlockWriteFlag(1 bytes),TTO(2 bytes)}
    /// 接收结构体:{WriteResult(1 byte),WriteFailedAddressSubcontractFlag=1(1 bytes << 3),WriteFailedAddressContent(2 bytes)}
    /// 状态码解析:WriteResult::\00标记成功，\01校验或访问密码错误，\10内存越界或被锁定,\11 Power-Reset only,
    ///            WriteFailedAddressSubcontractFlag::bit1标记写失败地址长度，bit0标志是否返回写失败地址
    /// </summary>
    public class MsgWriteTag : BaseMessage
    {
        /// <summary>
        /// 写操作状态码，由框架自动解析
        /// </summary>
        public override MsgStatusCode StatusCode
        {
            get
            {
                // With no reply yet, -1 cast to the enum is returned and statusCode is left as it
                // was.
                if (rxData == null)                
                    return (MsgStatusCode)(-1);
                // Only a write result of 0 counts as success.
                if (ReceivedMessage.WriteResult == 0)                
                    statusCode = MsgStatusCode.MSG_ERR_SUCCESS;                
                else                
                    statusCode = MsgStatusCode.MSG_ERR_UNDEFINED;                
                return statusCode;
            }
            set { statusCode = value; }
        }

        /// <summary>
        /// 收到的消息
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
        public MsgWriteTag()
        {
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="param">参数</param>
        public MsgWriteTag(WriteTagParameter param)
        {
            // The base size of 6 covers four header bytes and two length bytes. The block-write ID
            // and value add 2 more below. Four user-bank data bytes with no select or password
            // give 12 bytes.
            int len = 6;
            if (param.WriteData != null)
                len += param.WriteData.Length;
            if (param.MemoryBank == MemoryBank.EPCMemory)
                len += 2;

            if (param.SelectTagParameter != null)
                len += 3 + param.SelectTagParameter.Length;
            // Room is kept for a four-byte password plus its ID. The copy below uses the array's
            // own length, so the password must be exactly four bytes.
            if (param.AccessPassword != null)
                len += 5;
            len += 2;
            msgBody = new byte[len];
            msgBody[0] = param.Antenna;
            msgBody[1] = (byte)(param.MemoryBank);
            // The address is big-endian. For EPC writes it is replaced below.
            msgBody[2] = (byte)(param.MemoryBankPtr >> 8);
            msgBody[3] = (byte)(param.MemoryBankPtr & 0xFF);

            int pos = 4;
            if (param.WriteData != null)
            {
                int wlen = param.WriteData.Length;
                if (param.MemoryBank == MemoryBank.EPCMemory)
                {
                    // For example, pointer 2 becomes word address 3.
                    int startAddress = param.MemoryBankPtr + 1;
                    msgBody[2] = (byte)(startAddress >> 8);
                    msgBody[3] = (byte)(startAddress & 0xFF);
                    // Byte 6 holds the data word count shifted left by three. Four data bytes are
                    // 2 words, giving 0x10. Byte 7 stays 0.
                    msgBody[6] = (byte)((param.WriteData.Length >> 1) << 3);
                    pos += 2;
                    wlen += 2;
                }
                // wlen includes the two extra EPC bytes. Four EPC data bytes are sent as length 6
                // and copied from offset 8.
                msgBody[4] = (byte)(wlen >> 8);
                ++pos;
                msgBody[5] = (byte)(wlen & 0xFF);
                ++pos;
                Array.Copy(param.WriteData, 0, msgBody, pos, param.WriteData.Length);
                pos += param.WriteData.Length;
            }
            if (param.SelectTagParameter != null)
            {
                msgBody[pos] = 0x01;
                ++pos;
                msgBody[pos] = (byte)((param.SelectTagParameter.Length >> 8) & 0xFF);
                ++pos;
                msgBody[pos] = (byte)(param.SelectTagParameter.Length & 0xFF);
                ++pos;
                Array.Copy(param.SelectTagParameter, 0, msgBody, pos, param.SelectTagParameter.Length);
                pos += param.SelectTagParameter.Length;
            }
            if (param.AccessPassword != null)
            {
                msgBody[pos] = 0x02;
                ++pos;
                Array.Copy(param.AccessPassword, 0, msgBody, pos, param.AccessPassword.Length);
                pos += param.AccessPassword.Length;
            }
            msgBody[pos] = 0x03;
            ++pos;
            // The block-write setting is cast to a single byte after ID 3.
            msgBody[pos] = (byte)param.BlockWriteParameter;
            ++pos;
        }

        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            /// <summary>
            /// 写结果
            /// </summary>
            public byte WriteResult
            {
                get
                {
                    byte v = 0;
                    // An empty reply gives 0, which StatusCode reads as success.
                    if (buff.Length >= 1)
                        v = buff[0];
                    return v;
                }
            }
            /// <summary>
            /// 失败地址
            /// </summary>
            public UInt16 WriteFailedAddress
            {
                get
                {
                    UInt16 v = 0;
                    if (buff.Length >= 4)
                    {
                        // The address is decoded only when byte 1 is exactly 0x01 and four bytes
                        // are present. For example, 01 01 00 06 gives 6. Otherwise the result is
                        // 0.
                        if (buff[1] == 0x01)
                            v = (UInt16)((buff[2] << 8) + buff[3]);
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
