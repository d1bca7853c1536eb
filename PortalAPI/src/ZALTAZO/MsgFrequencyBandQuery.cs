/*
 * Queries the current frequency band. The request has no body, and ReceivedInfo decodes the first
 * reply byte back into a FrequencyArea using the same code table that MsgFrequencyBandConfig sends
 * (0 CN1, 1 CN2, 2 CN3, 3 FCC, 4 ETSI).
 */
using PortalAPI.EntityClass;

namespace PortalAPI.Protocol.ZALTAZO
{
    public class MsgFrequencyBandQuery : BaseMessage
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
                    // A new ReceivedInfo is built from msgBody on each access, and a null msgBody
                    // gives null rather than an empty view.
                    return new ReceivedInfo(msgBody);
                }
            }
        }

        public MsgFrequencyBandQuery()
        {
        }

        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            public PortalAPI.EntityClass.FrequencyArea FrequencyBand
            {
                get
                {
                    // FCC is the fallback: an empty reply and an unknown code such as 7 both yield
                    // FCC, matching the config message's default.
                    PortalAPI.EntityClass.FrequencyArea ret = PortalAPI.EntityClass.FrequencyArea.FCC;
                    if (buff.Length >= 1)
                    {
                        // Only the first byte is read, and any later bytes are ignored.
                        switch (buff[0])
                        {
                            case 0:
                                ret = PortalAPI.EntityClass.FrequencyArea.CN1;
                                break;
                            case 1:
                                ret = PortalAPI.EntityClass.FrequencyArea.CN2;
                                break;
                            case 2:
                                ret = PortalAPI.EntityClass.FrequencyArea.CN3;
                                break;
                            case 3:
                                ret = PortalAPI.EntityClass.FrequencyArea.FCC;
                                break;
                            case 4:
                                ret = PortalAPI.EntityClass.FrequencyArea.ETSI;
                                break;
                        }
                    }
                    return ret;
                }
            }

            public ReceivedInfo(byte[] buff) : base(buff) { }
        }
    }
}
