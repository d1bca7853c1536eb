using PortalAPI.Core;
using PortalAPI.EntityClass;

namespace PortalAPI.Protocol.GRP
{
    /// <summary>
    /// Reads back the trigger settings of one GPI port. The reply uses the same field order as the
    /// config message, shifted by one leading byte.
    /// </summary>
    public class Gate_GpiTriggerQuery : BaseMessage
    {
        /// <summary>
        /// Returned information for the Gate 4.0 GPI input signal trigger reader parameter query command message.
        /// </summary>
        public ReceivedInfo ReceivedMessage
        {
            get
            {
                byte[] msgbuff = Decode.getRxMessageData(this.rxData);
                return msgbuff == null ? null : new ReceivedInfo(msgbuff);
            }
        }
        /// <summary>
        /// Constructs a new instance of the Gate_GpiTriggerQuery object.
        /// </summary>
        /// <param name="port">GPIO port</param>
        public Gate_GpiTriggerQuery(byte port)
        {
            msgBody = new byte[] { port };
        }
        /// <summary>
        /// Encapsulated Gate 4.0 GPI trigger signal trigger reader parameter query command to return information.
        /// </summary>
        public class ReceivedInfo : Core.ReceivedInfo
        {
            /// <summary>
            /// GPIO port state parameter
            /// </summary>
            public Gate_GpiTriggerParameter Gate_GpiTriggerParam
            {
                get
                {
                    Gate_GpiTriggerParameter result = null;
                    // All six bytes are needed, otherwise the result is null. The delay is rebuilt
                    // big-endian from offsets 4 and 5, so 0x01, 0x2C gives 300.
                    if (this.buff.Length >= 6)
                    {
                        result = new Gate_GpiTriggerParameter();
                        result.Port = this.buff[1];
                        result.Start = this.buff[2];
                        result.Stop = this.buff[3];
                        result.Delay = (ushort)((this.buff[4] << 8) + this.buff[5]);
                    }
                    return result;
                }
            }
            public ReceivedInfo(byte[] buff) : base(buff) { }
        }
    }
}
