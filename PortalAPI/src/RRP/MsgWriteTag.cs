/*
 * Builds the request that writes data to a tag's memory bank and interprets the reply. The body is
 * the access password, an optional five-byte filter header with its data, then the bank, a 16-bit
 * word pointer, a 16-bit word count and the data itself. StatusCode turns the first reply byte
 * into Successful or TimeOut. Errflag exposes the second byte and gives 0 when it is absent.
 */
using System;

namespace PortalAPI.Protocol.RRP
{
    public class MsgWriteTag : BaseMessage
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
                    return new ReceivedInfo(this.msgBody);
                }
            }
        }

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

            public ReceivedInfo(byte[] buff)
                : base(buff)
            { }
        }

        public MsgWriteTag(WriteTagParameter param)
        {
            // 14 is 4 password bytes plus 5 filter header bytes plus a bank byte, 2 pointer bytes
            // and 2 count bytes, with filter data and write data added on top.
            int l = 14;

            if (param.TagFilterParame != null && param.TagFilterParame.FilterData != null)
            {
                l += param.TagFilterParame.FilterData.Length;
            }

            if (param.WriteData != null)
            {
                l += param.WriteData.Length;
            }

            int index = 0;

            this.msgBody = new byte[l];

            // The offsets assume a four-byte AccessPassword; a longer one moves every later field
            // and overruns the array.
            Array.Copy(param.AccessPassword, 0, this.msgBody, index, param.AccessPassword.Length);

            index += param.AccessPassword.Length;

            if (param.TagFilterParame != null)
            {
                // The header is the bank, then the pointer and the length, both big-endian,
                // followed by the filter data.
                this.msgBody[index] = (byte)param.TagFilterParame.MB;
                index++;

                this.msgBody[index] = (byte)(param.TagFilterParame.Ptr >> 8);
                index++;

                this.msgBody[index] = (byte)(param.TagFilterParame.Ptr & 0xff);
                index++;

                this.msgBody[index] = (byte)(param.TagFilterParame.Length >> 8);
                index++;

                this.msgBody[index] = (byte)(param.TagFilterParame.Length & 0xff);
                index++;


                if (param.TagFilterParame.FilterData != null)
                {
                    Array.Copy(param.TagFilterParame.FilterData, 0, this.msgBody, index, param.TagFilterParame.FilterData.Length);
                    index += param.TagFilterParame.FilterData.Length;
                }
            }
            else
            {
                // Without a filter the five header bytes stay zero.
                index += 5;
            }

            this.msgBody[index] = (byte)param.MemoryBank;
            index++;

            // The pointer is written big-endian exactly as given for every bank.
            this.msgBody[index] = (byte)(param.MemoryBankPtr >> 8);
            index++;

            this.msgBody[index] = (byte)(param.MemoryBankPtr & 0xff);
            index++;

            if (param.WriteData != null)
            {
                // The count is in 16-bit words: 6 data bytes give 3, sent as 0x00, 0x03. With an
                // odd length every byte is still copied, but the count rounds down.
                int wordLen = param.WriteData.Length / 2;
                this.msgBody[index] = (byte)(wordLen >> 8);
                index++;

                this.msgBody[index] = (byte)(wordLen & 0xff);
                index++;

                Array.Copy(param.WriteData, 0, this.msgBody, index, param.WriteData.Length);
            }
            else
            {
                // Without data the count is 0, and the body ends at 14 bytes plus any filter data.
                this.msgBody[index] = 0;
                index++;

                this.msgBody[index] = 0;
                index++;
            }
        }
    }
}
