/*
 * Sets and reads the reader's network parameters. The config message takes its body whole from
 * IpParameter.getData and reports success when the first reply byte is 0. The query sends no body
 * and passes the entire reply buffer to IpParameter.setData. The byte layout in both directions is
 * therefore defined by IpParameter, not here.
 */
namespace PortalAPI.Protocol.ZALTAZO
{
    public class MsgIpParamConfig : BaseMessage
    {
        /// <summary>
        /// Returns Null until rxData is set. After that it re-derives the status from the reply on
        /// every read, overwriting any value assigned through the setter.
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

        public MsgIpParamConfig(IpParameter ipParam)
        {
            msgBody = ipParam.getData();
        }

        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            // 配置结果 0-配置成功 其他值-配置失败
            public byte ConfigResult
            {
                get
                {
                    byte ret = 0;
                    // An empty reply reads as 0 and so counts as success.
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

    public class MsgIpParamQuery : BaseMessage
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

        public MsgIpParamQuery()
        {
        }

        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            public IpParameter IpParam
            {
                get
                {
                    // A new IpParameter is created and filled from buff on every access. The whole
                    // buffer is passed, with no length check here.
                    IpParameter param = new IpParameter();
                    param.setData(buff);
                    return param;
                }
            }

            public ReceivedInfo(byte[] buff) : base(buff) { }
        }
    }
}
