/*
 * Builds the command that sets EPC baseband parameters, the query that reads them back, and typed
 * views over the reply bytes. The config message encodes each parameter as an id byte followed by
 * its value, and the query sends no body. Both expose ReceivedMessage, which wraps msgBody in a
 * fresh ReceivedInfo on every access. Once rxData is set, the config message derives StatusCode
 * from that view's result byte.
 */
using System.Collections.Generic;
using PortalAPI.Core;

namespace PortalAPI.Protocol.ZALTAZO
{
    //[命令分类,命令子分类,状态码,时间戳(6 byte),编码信息字段长度(2 byte),编码信息字段,发送数据长度,发送数据,
    //接收机状态字,响应数据长度,响应数据]
    public class MsgEpcBasebandParameterConfig : BaseMessage
    {
        /// <summary>
        /// Returns Null while rxData is unset. Otherwise it returns success only when the result
        /// byte is 0, and it also caches the outcome in statusCode.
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
                    if (ReceivedMessage.ConfigResult == 0)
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
                    return new ReceivedInfo(msgBody);
                }
            }
        }

        /// <summary>
        /// Each dictionary entry becomes two bytes, parameter id then value, in the dictionary's
        /// enumeration order. For example, two entries give a 4-byte body, and an empty dictionary
        /// gives an empty one.
        /// </summary>
        public MsgEpcBasebandParameterConfig(Dictionary<EpcBasebandParam, byte> paramList)
        {
            msgBody = new byte[paramList.Count * 2];
            int i = 0;
            foreach (byte temp in paramList.Keys)
            {
                msgBody[i] = (byte)temp;
                ++i;
                msgBody[i] = paramList[(EpcBasebandParam)temp];
                ++i;
            }
        }

        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            // 配置结果
            public byte ConfigResult
            {
                get
                {
                    byte ret = 0;
                    // An empty reply reads as 0, which StatusCode treats as success.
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

    public class MsgEpcBasebandParameterQuery : BaseMessage
    {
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
                    return new ReceivedInfo(msgBody);
                }
            }
        }

        public MsgEpcBasebandParameterQuery()
        {
        }

        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            // EPC基带参数，类型为键值对
            public Dictionary<EpcBasebandParam, byte> ParamList
            {
                get
                {
                    Dictionary<EpcBasebandParam, byte> list = new Dictionary<EpcBasebandParam, byte>();
                    // The reply is positional: bytes 0–3 are rate, Q, session and flag. A shorter
                    // reply yields an empty dictionary, and any extra bytes are ignored.
                    if (buff.Length >= 4)
                    {
                        list.Add(EpcBasebandParam.BasebandRate, buff[0]);
                        list.Add(EpcBasebandParam.Q, buff[1]);
                        list.Add(EpcBasebandParam.Session, buff[2]);
                        list.Add(EpcBasebandParam.Flag, buff[3]);
                    }
                    return list;
                }
            }

            public ReceivedInfo(byte[] buff) : base(buff) { }
        }
    }
}
