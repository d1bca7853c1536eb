/*
 * Builds the tag lock command from a LockTagParameter. The body has three fixed bytes for antenna,
 * memory area and lock type, then an optional select block and an optional access password block.
 * The reply is parsed with MsgWriteTag.ReceivedInfo, and StatusCode reports success when its
 * WriteResult is 0.
 */
using System;
using PortalAPI.EntityClass;

namespace PortalAPI.Protocol.ZALTAZO
{
    public class MsgLockTag : BaseMessage
    {
        public override MsgStatusCode StatusCode
        {
            get
            {
                if (rxData == null)
                {
                    return MsgStatusCode.Null;
                }
                else
                {
                    if (ReceivedMessage.WriteResult == 0)
                    {
                        statusCode = MsgStatusCode.Success;
                    }
                    else
                    {
                        statusCode = MsgStatusCode.Fail;
                    }
                    return statusCode;
                }
            }
            set
            {
                statusCode = value;
            }
        }

        public MsgWriteTag.ReceivedInfo ReceivedMessage
        {
            get
            {
                if (msgBody == null)
                {
                    return null;
                }
                else
                {
                    return new MsgWriteTag.ReceivedInfo(msgBody);
                }
            }
        }

        public MsgLockTag()
        {
        }

        public MsgLockTag(LockTagParameter param)
        {
            // The size is computed before anything is written. Each optional block adds a tag byte
            // plus its content, and the select block also adds two length bytes.
            int bodyLen = 3;
            if (param.SelectTagParameter != null)
            {
                bodyLen += 3 + param.SelectTagParameter.Length;
            }
            if (param.AccessPassword != null)
            {
                // This reserves a tag byte plus four password bytes, so AccessPassword must be
                // exactly 4 bytes long to fit the copy below. With a 2-byte select parameter and a
                // password, the body is 3 + 5 + 5 = 13 bytes.
                bodyLen += 5;
            }
            msgBody = new byte[bodyLen];
            msgBody[0] = param.Antenna;
            msgBody[1] = (byte)param.LockMemory;
            msgBody[2] = (byte)param.LockType;
            int i = 3;
            if (param.SelectTagParameter != null)
            {
                // The select block is tag 0x01, a big-endian 2-byte length, then the select bytes.
                msgBody[i] = 0x01; ++i;
                msgBody[i] = (byte)((param.SelectTagParameter.Length >> 8) & 0xFF); ++i;
                msgBody[i] = (byte)(param.SelectTagParameter.Length & 0xFF); ++i;
                Array.Copy(param.SelectTagParameter, 0, msgBody, i, param.SelectTagParameter.Length);
                i += param.SelectTagParameter.Length;
            }
            if (param.AccessPassword != null)
            {
                // The password block is tag 0x02 followed directly by the password, with no length
                // field.
                msgBody[i] = 0x02; ++i;
                Array.Copy(param.AccessPassword, 0, msgBody, i, param.AccessPassword.Length);
                i += param.AccessPassword.Length;
            }
        }

        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            // 上锁结果
            public byte LockResult
            {
                get
                {
                    byte ret = 0;
                    if (buff.Length >= 1)
                    {
                        ret = buff[0];
                    }
                    return ret;
                }
            }

            public ReceivedInfo(byte[] buff) : base(buff) { }
        }
    }
}
