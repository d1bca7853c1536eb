/*
 * Builds the body of a tag-kill request from a KillTagParameter and decodes the reply, whose first
 * byte is the kill result. StatusCode is Null while rxData is null. Otherwise it reads that byte
 * through ReceivedMessage, which wraps msgBody, and reports Success for 0 and Fail for any other
 * value.
 */
using System;
using PortalAPI.EntityClass;

namespace PortalAPI.Protocol.ZALTAZO
{
    // [命令分类,命令子分类,状态码,时间戳(6 byte),编码信息字段长度(2 byte),编码信息字段,发送数据长度,发送数据,接收机状态字,响应数据长度,响应数据]
    public class MsgKillTag : BaseMessage
    {
        /// <summary>
        /// The getter stores its answer in statusCode. Once rxData is non-null, any value assigned
        /// through the setter is replaced on the next read.
        /// </summary>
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
                    if (ReceivedMessage.KillResult == 0)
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

        public ReceivedInfo ReceivedMessage
        {
            get
            {
                if (msgBody == null)
                {
                    return null;
                }
                else
                {
                    // A new wrapper is built on every read, so nothing is cached between calls.
                    return new ReceivedInfo(msgBody);
                }
            }
        }

        public MsgKillTag()
        {
        }

        /// <summary>
        /// Body layout: antenna, then the kill password at offsets 1 to 4, then optionally a 0x01
        /// tag with a 2-byte length and the select data.
        /// </summary>
        public MsgKillTag(KillTagParameter param)
        {
            // The five fixed bytes are the antenna and four password bytes. A select parameter
            // adds three header bytes plus its data, so 12 select bytes give 5 + 3 + 12 = 20.
            int bodyLen = 5;
            if (param.SelectTagParameter != null)
            {
                bodyLen += 3 + param.SelectTagParameter.Length;
            }
            msgBody = new byte[bodyLen];
            msgBody[0] = param.Antenna;
            // The body holds four password bytes; a longer password overruns into the select area
            // or throws.
            Array.Copy(param.KillPassword, 0, msgBody, 1, param.KillPassword.Length);
            int i = 5;
            if (param.SelectTagParameter != null)
            {
                msgBody[i] = 0x01; ++i;
                // The length is big-endian, so 300 bytes give 0x01, 0x2C.
                msgBody[i] = (byte)((param.SelectTagParameter.Length >> 8) & 0xFF); ++i;
                msgBody[i] = (byte)(param.SelectTagParameter.Length & 0xFF); ++i;
                Array.Copy(param.SelectTagParameter, 0, msgBody, i, param.SelectTagParameter.Length);
                i += param.SelectTagParameter.Length;
            }
        }

        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            // 灭活结果
            public byte KillResult
            {
                get
                {
                    byte ret = 0;
                    // An empty reply yields 0, the same value as a successful kill.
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
