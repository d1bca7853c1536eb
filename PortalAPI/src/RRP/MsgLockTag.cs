/*
 * Builds the request that locks or unlocks one memory area of a tag and interprets the reply. The
 * body is an access password, an optional tag filter in the same five-byte header form as the kill
 * and write requests, and a three-byte lock word. The lock word comes from two choices: LockType
 * picks a two-bit protection state, and LockMemory picks which pair of mask bits is set and where
 * that state is shifted. ReceivedMessage, StatusCode and Errflag read the reply as the other tag
 * requests do.
 */
using System;
using PortalAPI.EntityClass;

namespace PortalAPI.Protocol.RRP
{
    public class MsgLockTag : BaseMessage
    {
        /// <summary>
        /// Gives -1 cast to MsgStatusCode before any reply; otherwise Successful when the reply's
        /// first byte is 1 and TimeOut for anything else.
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

        public MsgLockTag(LockTagParameter param)
        {
            // 12 is 4 password bytes plus 5 filter header bytes plus 3 lock bytes, with any filter
            // data added on top.
            int l = 12;

            if (param.TagFilterParame != null && param.TagFilterParame.FilterData != null)
            {
                l += param.TagFilterParame.FilterData.Length;
            }

            int index = 0;

            this.msgBody = new byte[l];

            // The offsets that follow assume a four-byte AccessPassword; a longer one shifts every
            // later field past the allocated size.
            Array.Copy(param.AccessPassword, 0, this.msgBody, index, param.AccessPassword.Length);

            index += param.AccessPassword.Length;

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
                // Without a filter the five header bytes are left as zeros.
                index += 5;
            }
            int operate = 0;
            byte protectState = 0;
            // The two-bit state is 0 for unlock, 2 for lock, 1 for permanent unlock and 3 for
            // permanent lock; a LockType not listed leaves 0.
            switch (param.LockType)
            {
                case LockType.UnLock:
                    protectState = 0x00;
                    break;
                case LockType.Lock:
                    protectState = 0x02;
                    break;
                case LockType.PermanentUnLock:
                    protectState = 0x01;
                    break;
                case LockType.PermanentLock:
                    protectState = 0x03;
                    break;
            }
            // Builds a 20-bit value whose top ten bits are mask bits and whose low ten are action
            // bits, two bits per area. The pairs are kill password 19-18 and 9-8, access password
            // 17-16 and 7-6, EPC 15-14 and 5-4, TID 13-12 and 3-2, and user 11-10 and 1-0. For
            // example, Lock (2) on EPC gives 0xC000 + 0x20 = 0xC020. A LockMemory not listed
            // leaves the value 0.
            switch (param.LockMemory)
            {
                case LockMemory.KillPassword:
                    operate += 0x0C << 16;
                    operate += protectState << 8;
                    break;
                case LockMemory.AccessPassword:
                    operate += 0x03 << 16;
                    operate += protectState << 6;
                    break;
                case LockMemory.EPC:
                    operate += 0xC0 << 8;
                    operate += protectState << 4;
                    break;
                case LockMemory.TID:
                    operate += 0x03 << 12;
                    operate += protectState << 2;
                    break;
                case LockMemory.User:
                    operate += 0x0C << 8;
                    operate += protectState;
                    break;
            }
            // The value is sent big-endian in three bytes, so 0xC020 becomes 0x00, 0xC0, 0x20.
            this.msgBody[index] = (byte)((operate >> 16) & 0xff);
            index++;

            this.msgBody[index] = (byte)((operate >> 8) & 0xff);
            index++;

            this.msgBody[index] = (byte)((operate >> 0) & 0xff);
        }
    }
}
