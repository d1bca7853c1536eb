/*
 * Sets and reads power values per antenna. The config message serialises a dictionary of antenna
 * number to power value as consecutive byte pairs. The query decodes the same pair layout from its
 * reply back into a dictionary. On the config message, StatusCode reports success when the first
 * reply byte is 0.
 */
using System.Collections.Generic;
using PortalAPI.EntityClass;

namespace PortalAPI.Protocol.ZALTAZO
{
    // [命令分类,命令子分类,状态码,时间戳(6 byte),编码信息字段长度(2 byte),编码信息字段,发送数据长度,发送数据,
    // 接收机状态字,响应数据长度,响应数据]

    public class MsgPowerConfig : BaseMessage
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
                    // This is re-evaluated on every read while rxData is set, overwriting any
                    // value given to the setter.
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

        public MsgPowerConfig.ReceivedInfo ReceivedMessage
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

        public MsgPowerConfig(Dictionary<byte, byte> powerList)
        {
            // Each entry takes two bytes, antenna then power, in dictionary enumeration order: {1:
            // 30, 2: 25} becomes 01 1E 02 19. An empty dictionary gives an empty body.
            msgBody = new byte[powerList.Count * 2];
            int i = 0;
            foreach (byte antenna in powerList.Keys)
            {
                msgBody[i] = antenna;
                ++i;
                msgBody[i] = powerList[antenna];
                ++i;
            }
        }

        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {

            // 配置结果 0-配置成功 其他值-配置失败
            public byte ConfigResult
            {
                get
                {
                    byte ret = 0;
                    // An empty reply reads as 0 and thus as success.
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

    public class MsgPowerQuery : BaseMessage
    {
        public MsgPowerQuery.ReceivedInfo ReceivedMessage
        {
            get
            {
                // Each access builds a new ReceivedInfo and therefore a new dictionary. A null
                // msgBody gives null.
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

        public MsgPowerQuery()
        {
        }

        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            public Dictionary<byte, byte> PowerList
            {
                get
                {
                    Dictionary<byte, byte> list = new Dictionary<byte, byte>();
                    // Steps two bytes at a time, and a trailing odd byte is ignored.
                    for (int i = 0; i + 1 < buff.Length; i += 2)
                    {
                        // Dictionary.Add throws if the reply repeats an antenna number.
                        list.Add(buff[i], buff[i + 1]);
                    }
                    return list;
                }
            }

            public ReceivedInfo(byte[] buff) : base(buff) { }
        }
    }
}
