/*
 * Builds the one-byte command that selects the reader's frequency band and interprets its one-byte
 * result. The constructor maps each FrequencyArea to a wire code. StatusCode reports Null before
 * rxData is set, then success when the reply's first byte is 0 and failure otherwise.
 */
namespace PortalAPI.Protocol.ZALTAZO
{
    public class MsgFrequencyBandConfig : BaseMessage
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
                    // Each read re-parses msgBody and stores the result in statusCode, so any
                    // value given to the setter is overwritten whenever rxData is non-null.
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

        public MsgFrequencyBandConfig(PortalAPI.EntityClass.FrequencyArea frequencyBand)
        {
            msgBody = new byte[1];
            // The codes are CN1 0, CN2 1, CN3 2, FCC 3 and ETSI 4. MsgFrequencyBandQuery decodes
            // replies with the same table.
            switch (frequencyBand)
            {
                case PortalAPI.EntityClass.FrequencyArea.CN1:
                    msgBody[0] = 0;
                    break;
                case PortalAPI.EntityClass.FrequencyArea.CN2:
                    msgBody[0] = 1;
                    break;
                case PortalAPI.EntityClass.FrequencyArea.CN3:
                    msgBody[0] = 2;
                    break;
                // ETSI and FCC are not in numeric order here: ETSI is 4 and FCC is 3.
                case PortalAPI.EntityClass.FrequencyArea.ETSI:
                    msgBody[0] = 4;
                    break;
                case PortalAPI.EntityClass.FrequencyArea.FCC:
                    msgBody[0] = 3;
                    break;
                // Any other area is sent as 3, the same code as FCC.
                default:
                    msgBody[0] = 3;
                    break;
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
                    // An empty reply counts as 0 and therefore as success.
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
