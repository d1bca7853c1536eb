/*
 * Write-tag command. The body is the optional access password first, then bank, pointer, a flag
 * byte that is 2 for the EPC bank, the word count and the data, rounded down to whole words. Both
 * handlers are always attached. Before sending, one picks an antenna from the bit mask in the
 * write parameter and sets an EPC match from the selection data. After sending, the other clears
 * the match. Success requires ConfigResult 0x10 from the nested ReceivedInfo.
 */
using System;
using PortalAPI.Protocol.GRP;
using PortalAPI.EntityClass;
using PortalAPI.Model;
using PortalAPI.Tools;
using PortalAPI.Core;

namespace PortalAPI.Protocol.LRP
{
    /// <summary>
    /// LRP标签写入
    /// </summary>
    public partial class WriteTag : BaseMessage
    {
        /// <summary>
        /// Null when the parameterless constructor is used. The handlers and the body layout need
        /// the parameterized one.
        /// </summary>
        private WriteTagParameter writeParam;

        #region 构造函数
        public WriteTag()
        {
        }

        public WriteTag(WriteTagParameter writeParam)
        {
            this.writeParam = writeParam;
            // Four header bytes (bank, pointer, EPC flag, word count) plus the password and data lengths.
            int count = 4;
            if (writeParam.AccessPassword != null)
            {
                count += writeParam.AccessPassword.Length;
            }
            if (writeParam.WriteData != null)
            {
                count += writeParam.WriteData.Length;
            }
            int index = 0;
            msgBody = new byte[count];
            // Unlike ReadTag, the password comes before the bank and pointer bytes.
            if (writeParam.AccessPassword != null)
            {
                Array.Copy(writeParam.AccessPassword, 0, msgBody, index, writeParam.AccessPassword.Length);
                index += writeParam.AccessPassword.Length;
            }
            msgBody[index++] = (byte)writeParam.MemoryBank;
            // The pointer is truncated to its low 8 bits.
            msgBody[index++] = (byte)(writeParam.MemoryBankPtr);
            if (writeParam.MemoryBank == MemoryBank.EPCMemory)
            {
                // This slot is still zero from allocation, so it becomes 2 for the EPC bank and
                // stays 0 otherwise.
                msgBody[index]+=2;
            }
            // Moves past the flag slot whatever the bank is.
            index++;
            if (writeParam.WriteData != null)
            {
                // The word count rounds down; 5 data bytes give 2 words. Without data, this slot
                // stays 0.
                msgBody[index++] = (byte)(writeParam.WriteData.Length / 2);
                int len = writeParam.WriteData.Length;
                // An odd trailing byte is not copied. Because the body was sized for the full data
                // length, it ends with one zero byte; 5 data bytes leave the last slot empty.
                if (len % 2 == 1)
                {
                    len -= 1;
                }
                Array.Copy(writeParam.WriteData, 0, msgBody, index, len);
            }

            // The handlers are attached unconditionally, so SelectTagParameter must be non-null
            // and at least 4 bytes long when they run.
            OnExecuting += new EventHandler(WriteTag_OnExecuting);
            OnExecuted += new EventHandler(WriteTag_OnExecuted);
        }
        #endregion

        #region 返回码
        /// <summary>
        /// 状态查询
        /// </summary>
        public override MsgStatusCode StatusCode
        {
            get
            {
                if (rxData == null)
                {
                    return MsgStatusCode.ExecutionProcess;
                }
                else
                {
                    // The result byte comes from WriteTag.ReceivedInfo.ConfigResult, whose
                    // position depends on the payload length.
                    if (ReceivedMessage != null && ReceivedMessage.ConfigResult == 0x10)
                    {
                        statusCode = MsgStatusCode.Success;  //0x10代表成功
                    }
                    else
                    {
                        statusCode = MsgStatusCode.Failure;  //其它值代表失败
                    }
                    return statusCode;
                }
            }
            set
            {
                statusCode = value;
            }
        }

        /// <summary>
        /// 返回的数据
        /// </summary>
        public ReceivedInfo ReceivedMessage
        {
            get
            {
                // A new decoder is built per read.
                byte[] buff = Decode.getRxMessageData(rxData);
                if (buff == null)
                {
                    return null;
                }
                else
                {
                    return new ReceivedInfo(buff);
                }
            }
        }
        #endregion

        #region 指令处理事件中的预处理操作
        /// <summary>
        /// 指令执行前的处理操作
        /// </summary>
        void WriteTag_OnExecuting(object sender, EventArgs e)
        {
            Reader reader = (Reader)sender;
            // Each set bit overwrites the choice, so the highest set bit wins. A mask of 0x06
            // selects port 2, and a mask of 0 selects port 0.
            byte antenna=0;
            if ((writeParam.Antenna & 0x01) > 0)
            {
                antenna = 0;
            }
            if ((writeParam.Antenna & 0x02) > 0)
            {
                antenna = 1;
            }
            if ((writeParam.Antenna & 0x04) > 0)
            {
                antenna = 2;
            }
            if ((writeParam.Antenna & 0x08) > 0)
            {
                antenna = 3;
            }
            if ((writeParam.Antenna & 0x10) > 0)
            {
                antenna = 4;
            }
            if ((writeParam.Antenna & 0x20) > 0)
            {
                antenna = 5;
            }
            if ((writeParam.Antenna & 0x40) > 0)
            {
                antenna = 6;
            }
            if ((writeParam.Antenna & 0x80) > 0)
            {
                antenna = 7;
            }
            // The match filter is set only if the antenna command is reported as sent. The first
            // four selection bytes are skipped, and exactly four bytes means no filter is sent.
            if (reader.Send(new WorkAntennaConfig(antenna)))
            {
                byte[] buff = new byte[writeParam.SelectTagParameter.Length - 4];
                if (buff.Length != 0)
                {
                    Array.Copy(writeParam.SelectTagParameter, 4, buff, 0, buff.Length);
                    EpcMatchConfig epcMatch = new EpcMatchConfig(0, buff);
                    reader.Send(epcMatch);
                }
            }
        }
        #endregion

        #region 指令处理事件中的后处理操作
        /// <summary>
        /// 指令执行过程中的事件处理（指令执行后）
        /// </summary>
        void WriteTag_OnExecuted(object sender, EventArgs e)
        {
            Reader reader = (Reader)sender;
            // Clears the match filter after the write; the send result is ignored.
            EpcMatchConfig epcMatch = new EpcMatchConfig(1, null);
            reader.Send(epcMatch);
        }
        #endregion
    }
}
