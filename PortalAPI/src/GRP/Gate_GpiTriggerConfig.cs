using PortalAPI.Core;
using PortalAPI.EntityClass;

namespace PortalAPI.Protocol.GRP
{
    /// <summary>
    /// Sets how a GPI port triggers reading. The body is 5 bytes: port, start, stop, then a 16-bit
    /// delay with the high byte first.
    /// </summary>
    public class Gate_GpiTriggerConfig : BaseMessage
    {
        /// <summary>
        /// Returned information for the Gate4.0 device GPI signal trigger reading set command message.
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
        /// Constructs a new instance of the Gate_GpiTriggerConfig object.
        /// </summary>
        /// <param name="param">GPIO port state parameter</param>
        public Gate_GpiTriggerConfig(Gate_GpiTriggerParameter param)
        {
            this.msgBody = new byte[5];
            this.msgBody[0] = param.Port;
            this.msgBody[1] = param.Start;
            this.msgBody[2] = param.Stop;
            // The delay is big-endian. For example, 300 (0x012C) is sent as 0x01 then 0x2C.
            this.msgBody[3] = (byte)(param.Delay >> 8);
            this.msgBody[4] = (byte)(param.Delay & 0xFF);
        }
        /// <summary>
        /// Repackages the Packaged Gate 4.0 device GPI signal triggered reading message.
        /// </summary>
        public class ReceivedInfo : Core.ReceivedInfo
        {
            /// <summary>
            /// Configuration results
            /// 0: success
            /// 1: failure
            /// </summary>
            public byte ConfigResult
            {
                get
                {
                    byte returnVal = 0;
                    // An empty reply reads as 0, which is the same value as success. Check the
                    // reply length if failure must be detected.
                    if (this.buff.Length >= 1)
                    {
                        returnVal = this.buff[0];
                    }
                    return returnVal;
                }
            }
            public ReceivedInfo(byte[] buff) : base(buff) { }
        }
    }
}
