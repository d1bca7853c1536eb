/*
 * Sets and queries the reader's frequency hopping table. The config message sends either a single
 * 0x01 to request an automatic table, or 0x00 optionally followed by a tagged, length-prefixed
 * list of frequency bytes. StatusCode reads the reply's first byte, where 0 means success. The
 * query sends no body, and its ReceivedInfo splits the reply into the auto flag and the remaining
 * bytes.
 */
namespace PortalAPI.Protocol.ZALTAZO
{
    public class MsgFrequencyConfig : BaseMessage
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

        public MsgFrequencyConfig(PortalAPI.EntityClass.FrequencyParameter freqParam)
        {
            // Automatic mode ignores FrequencyList entirely, so the body is always exactly one
            // byte.
            if (freqParam.IsAutoSet)
            {
                // 自动设置跳频表
                msgBody = new byte[] { 0x01 };
            }
            else
            {
                // 手动设置跳频表
                int len = 1;

                if (freqParam.FrequencyList != null)
                {
                    // The body is one mode byte plus a tag byte, two length bytes and the list. A
                    // 3-byte list gives 1 + 3 + 3 = 7 bytes, laid out as 00 01 00 03 followed by
                    // the three list bytes. A null list leaves only the 0x00 mode byte.
                    len += freqParam.FrequencyList.Length + 3;
                }

                msgBody = new byte[len];
                msgBody[0] = 0x00;
                if (freqParam.FrequencyList != null)
                {
                    int i = 1;
                    msgBody[i] = 0x01; ++i;
                    // The length field is big-endian and keeps only the low 16 bits of the list
                    // length.
                    msgBody[i] = (byte)((freqParam.FrequencyList.Length >> 8) & 0xFF); ++i;
                    msgBody[i] = (byte)(freqParam.FrequencyList.Length & 0xFF); ++i;
                    System.Array.Copy(freqParam.FrequencyList, 0, msgBody, i, freqParam.FrequencyList.Length);
                }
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
                    // An empty reply reads as 0, which counts as success.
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

    public class MsgFrequencyQuery : BaseMessage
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

        public MsgFrequencyQuery()
        {
        }

        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            public PortalAPI.EntityClass.FrequencyParameter FrequencyParam
            {
                get
                {
                    PortalAPI.EntityClass.FrequencyParameter param = new PortalAPI.EntityClass.FrequencyParameter();
                    if (buff.Length >= 1)
                    {
                        // Only 0x01 means automatic. Any other first byte, including 0x00, reads
                        // as manual.
                        param.IsAutoSet = buff[0] == 0x01;
                    }
                    if (buff.Length > 1)
                    {
                        // Every byte after the first is copied raw into FrequencyList, without
                        // parsing any tag or length prefix. A one-byte reply leaves FrequencyList
                        // at its default.
                        param.FrequencyList = new byte[buff.Length - 1];
                        System.Array.Copy(buff, 1, param.FrequencyList, 0, param.FrequencyList.Length);
                    }
                    return param;
                }
            }

            public ReceivedInfo(byte[] buff) : base(buff) { }
        }
    }
}
