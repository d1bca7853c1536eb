/*
 * Builds the request that reads words from a tag's memory bank and decodes the reply. The
 * constructor lays the access password, an optional select filter packed as raw bytes, and the
 * bank, word pointer and word count into msgBody. The chosen bank is kept in rmb and handed to
 * every ReceivedInfo that ReceivedMessage builds. StatusCode maps the first reply byte to
 * Successful or TimeOut. Errflag exposes the second byte, and Data returns what follows the first
 * four.
 */
using System;
using PortalAPI.EntityClass;

namespace PortalAPI.Protocol.RRP
{
    public class MsgReadTag : BaseMessage
    {
        public override MsgStatusCode StatusCode
        {
            get
            {
                if (rxData == null)
                {
                    return (MsgStatusCode)(-1);
                }
                if (this.ReceivedMessage.Result)
                {
                    statusCode = MsgStatusCode.Successful;
                }
                else
                {
                    statusCode = MsgStatusCode.TimeOut;
                }
                return statusCode;
            }
            set
            {
                statusCode = value;
            }
        }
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
                    return new ReceivedInfo(this.msgBody, rmb);
                }
            }
        }

        /// <summary>
        /// Defaults to the EPC bank when the parameterless constructor is used.
        /// </summary>
        MemoryBank rmb = MemoryBank.EPCMemory;

        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            public bool Result
            {
                get
                {
                    bool result = false;
                    if (buff.Length >= 1)
                    {
                        if (buff[0] == 1)
                        {
                            result = true;
                        }
                    }
                    return result;
                }
            }

            public byte Errflag
            {
                get
                {
                    byte errflag = 0;
                    if (buff.Length >= 2)
                    {
                        errflag = buff[1];
                    }
                    return errflag;
                }
            }

            public byte[] Data
            {
                get
                {
                    byte[] data = null;
                    // Returns a copy of the bytes from offset 4 onward; a reply of four bytes or
                    // fewer gives null rather than an empty array.
                    if (buff.Length > 4)
                    {
                        data = new byte[buff.Length - 4];
                        Array.Copy(buff, 4, data, 0, data.Length);
                    }
                    return data;
                }
            }

            MemoryBank rmb = MemoryBank.EPCMemory;

            public ReceivedInfo(byte[] buff, MemoryBank rmb)
                : base(buff)
            {
                this.rmb = rmb;
            }
        }

        /// <summary>
        /// Leaves msgBody unset, so ReceivedMessage returns null until msgBody holds bytes.
        /// </summary>
        public MsgReadTag()
        { }

        public MsgReadTag(ReadTagParameter rtParam)
        {
            rmb = rtParam.MemoryBank;
            #region 发送指令
            // 14 is 4 password bytes plus 5 filter header bytes plus 5 read bytes (bank, 16-bit
            // pointer, 16-bit count), with any filter data added on top.
            int l = 14;

            byte[] TagFilterData = null;
            // SelectTagParameter is read as bank, pointer high, pointer low and length, with
            // filter data from offset 4. With four bytes or fewer there is no filter data.
            if (rtParam.SelectTagParameter != null)
            {
                int ls = rtParam.SelectTagParameter.Length - 4;
                if (ls > 0)
                {
                    TagFilterData = new byte[ls];
                    Array.Copy(rtParam.SelectTagParameter, 4, TagFilterData, 0, ls);
                }
            }

            if (TagFilterData != null)
            {
                l += TagFilterData.Length;
            }

            int index = 0;

            this.msgBody = new byte[l];

            Array.Copy(rtParam.AccessPassword, 0, this.msgBody, index, rtParam.AccessPassword.Length);

            index += rtParam.AccessPassword.Length;

            if (rtParam.SelectTagParameter != null)
            {
                this.msgBody[index] = rtParam.SelectTagParameter[0];
                index++;

                this.msgBody[index] = rtParam.SelectTagParameter[1];
                index++;

                this.msgBody[index] = rtParam.SelectTagParameter[2];
                index++;

                // The one-byte filter length is widened to 16 bits by writing a zero high byte
                // first.
                this.msgBody[index] = 0;
                index++;

                this.msgBody[index] = rtParam.SelectTagParameter[3];
                index++;


                if (TagFilterData != null)
                {
                    Array.Copy(TagFilterData, 0, this.msgBody, index, TagFilterData.Length);
                    index += TagFilterData.Length;
                }
            }
            else
            {
                // Without a filter the five header bytes stay zero.
                index += 5;
            }

            int wordPtr = rtParam.MemoryBankPtr;

            // For the EPC bank the pointer is shifted by two words, so a caller's pointer 0
            // addresses word 2 of the bank.
            if (rtParam.MemoryBank == MemoryBank.EPCMemory)
            {
                wordPtr += 2;
            }
            this.msgBody[index] = (byte)rtParam.MemoryBank;
            index++;

            this.msgBody[index] = (byte)(wordPtr >> 8);
            index++;

            this.msgBody[index] = (byte)(wordPtr & 0xff);
            index++;

            // The count is also a 16-bit field with a zero high byte, so at most 255 words can be
            // requested.
            this.msgBody[index] = 0;
            index++;

            this.msgBody[index] = rtParam.MemoryBankLen;
            index++;
            #endregion
        }
    }
}
