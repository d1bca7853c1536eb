/*
 * Builds the request that kills a tag and interprets the reply. The request is a kill password
 * followed by an optional tag filter. The constructor sizes msgBody for a four-byte password, a
 * five-byte filter header and any filter data, then fills them in that order. ReceivedMessage
 * wraps the current msgBody. StatusCode turns its first byte into Successful (1) or TimeOut
 * (anything else), and Errflag exposes the second byte.
 */
using System;

namespace PortalAPI.Protocol.RRP
{
    public class MsgKillTag : BaseMessage
    {
        /// <summary>
        /// Gives -1 cast to MsgStatusCode before any reply exists; afterwards it overwrites
        /// statusCode from the reply's first byte, discarding a value set earlier.
        /// </summary>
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

            /// <summary>
            /// Second reply byte, or 0 when the reply is shorter than two bytes, which cannot be
            /// told apart from a real 0 flag.
            /// </summary>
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

        public MsgKillTag(KillTagParameter param)
        {
            // 9 is 4 password bytes plus 5 filter header bytes. The header offsets assume a
            // four-byte KillPassword; a longer one pushes later writes past the end of the array.
            int l = 9;

            if (param.TagFilterParame != null && param.TagFilterParame.FilterData != null)
            {
                l += param.TagFilterParame.FilterData.Length;
            }

            int index = 0;

            this.msgBody = new byte[l];

            Array.Copy(param.KillPassword, 0, this.msgBody, index, param.KillPassword.Length);

            index += param.KillPassword.Length;

            // The filter header is a bank byte, then a 16-bit pointer and a 16-bit length, both
            // big-endian; Ptr 0x0120 becomes 0x01, 0x20.
            if (param.TagFilterParame != null)
            {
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
                // Without a filter the five header bytes stay zero, so the body remains 9 bytes.
                index += 5;
            }
        }

    }
}
