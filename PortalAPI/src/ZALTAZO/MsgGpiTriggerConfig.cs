/*
 * Builds the request bodies for setting GPO output levels and GPI trigger parameters, and reads
 * the one-byte result the reader sends back for each. Each constructor fills msgBody directly.
 * ReceivedMessage wraps msgBody in a nested ReceivedInfo. Once rxData is set, StatusCode reads
 * ConfigResult from that wrapper and stores Success or Fail in statusCode before returning it.
 */
using PortalAPI.EntityClass;
using System;

namespace PortalAPI.Protocol.ZALTAZO
{
    public class MsgGpoConfig : BaseMessage
    {
        public override MsgStatusCode StatusCode
        {
            get
            {
                if (rxData == null)
                {
                    // Until reply data exists the getter reports Null without touching statusCode,
                    // so a value assigned through the setter is kept but not returned.
                    return MsgStatusCode.Null;
                }
                else
                {
                    // A result of 0 means success and any other byte means failure. The outcome
                    // overwrites statusCode on every read, so a value set through the setter lasts
                    // only until the next read after a reply.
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

        public MsgGpoConfig(System.Collections.Generic.List<GpioParameter> gpioParam)
        {
            // Each parameter takes a port byte and a level byte, so three ports give a 6-byte
            // body; an empty list gives an empty body.
            msgBody = new byte[gpioParam.Count * 2];
            int i = 0;
            foreach (GpioParameter param in gpioParam)
            {
                // The zero-based enum port is sent as a one-based wire number, so the first port
                // goes out as 1.
                msgBody[i] = (byte)((int)param.Port + 1); ++i;
                msgBody[i] = (byte)param.Level; ++i;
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
                    // An empty reply reads as 0, which StatusCode then treats as success.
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

    public class MsgGpiTriggerConfig : BaseMessage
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
                    // Same rule as for GPO configuration: 0 is success and any other value is
                    // failure, and the result is cached in statusCode.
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

        public MsgGpiTriggerConfig(GpiTrigerParameter triggerParam)
        {
            // TransmitterData is taken as a frame with one leading byte and two trailing bytes;
            // only the bytes between them are embedded.
            byte[] data = triggerParam.Msg.TransmitterData;
            // Port, start condition, stop condition and the 2-byte stop time take five bytes, so a
            // 10-byte frame gives 5 + 7 = 12 bytes.
            msgBody = new byte[5 + data.Length - 3];
            int i = 0;
            // The trigger port goes out as its enum value without the plus one used for GPO ports,
            // matching how the trigger query sends its port byte.
            msgBody[i] = (byte)triggerParam.Port; ++i;
            msgBody[i] = (byte)triggerParam.StartCondition; ++i;
            // This copies data[1] through data[Length - 3], and i moves past them so the stop
            // fields come directly after the embedded bytes.
            Array.Copy(data, 1, msgBody, i, data.Length - 3); i += data.Length - 3;
            msgBody[i] = (byte)triggerParam.StopCondition; ++i;
            // StopTime is sent as two bytes, high byte first, as the query reads it back.
            msgBody[i] = (byte)(triggerParam.StopTime >> 8); ++i;
            // The cast keeps only the low byte, completing the two-byte big-endian stop time.
            msgBody[i] = (byte)triggerParam.StopTime;
        }

        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            // 配置结果 0-配置成功 其他值-配置失败
            public byte ConfigResult
            {
                get
                {
                    byte ret = 0;
                    // As with GPO configuration, an empty reply gives 0 and so counts as success.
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
