using PortalAPI.Core;

namespace PortalAPI.Protocol.GRP
{
    /// <summary>
    /// Gate4.0 device retry delay setting command message.
    /// </summary>
    public class Gate_IrDelayConfig : BaseMessage
    {
        /// <summary>
        /// Gate4.0 device retry delay setting command message returned.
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
        /// Constructs a new instance of the Gate_IrDelayConfig object.
        /// </summary>
        /// <param name="time">Retry delay time</param>
        public Gate_IrDelayConfig(byte time)
        {
            // The body is the single delay byte.
            this.msgBody = new byte[1];
            this.msgBody[0] = time;
        }
        /// <summary>
        /// Get a message of the Gate4.0 device reply delay setting command message returned.
        /// </summary>
        public class ReceivedInfo : Core.ReceivedInfo
        {
            /// <summary>
            /// Configuration results
            /// 0: success / 1: failure
            /// </summary>
            public byte ConfigResult
            {
                get
                {
                    byte returnVal = 0;
                    // An empty reply reads as 0, the same as success.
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
