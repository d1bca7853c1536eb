/*
 * Builds the request that sets a tag filter and reports whether the reader accepted it. The body
 * is a save flag followed by the same bank, pointer, length and data fields that the kill, lock
 * and write requests embed. Here they sit at fixed offsets, since no password precedes them.
 */
using System;

namespace PortalAPI.Protocol.RRP
{
    public class MsgTagFilter : BaseMessage
    {
        public override MsgStatusCode StatusCode
        {
            get
            {
                // Gives -1 cast to MsgStatusCode until rxData exists, then maps the reply's first
                // byte to Successful or TimeOut.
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

            public ReceivedInfo(byte[] buff)
                : base(buff)
            { }
        }

        public MsgTagFilter(
            bool isSave,
            TagFilterParameter param)
        {
            // 6 is a save flag, a bank byte, a 16-bit pointer and a 16-bit length; filter data is
            // appended from offset 6 when present.
            int l = 6;
            if (param.FilterData != null)
            {
                l += param.FilterData.Length;
            }
            this.msgBody = new byte[l];
            this.msgBody[0] = (byte)(isSave ? 1 : 0);
            this.msgBody[1] = (byte)param.MB;
            // Pointer and length are big-endian, so a length of 96 (0x0060) becomes 0x00, 0x60.
            this.msgBody[2] = (byte)(param.Ptr >> 8);
            this.msgBody[3] = (byte)(param.Ptr & 0xff);
            this.msgBody[4] = (byte)(param.Length >> 8);
            this.msgBody[5] = (byte)(param.Length & 0xff);

            // With no data the body stays six bytes, and the length field is still sent as given.
            if (param.FilterData != null)
            {
                Array.Copy(param.FilterData, 0, this.msgBody, 6, param.FilterData.Length);
            }
        }
    }


}
