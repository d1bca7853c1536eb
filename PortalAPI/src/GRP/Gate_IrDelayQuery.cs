using PortalAPI.Core;

namespace PortalAPI.Protocol.GRP
{
    /// <summary>
    /// Gate4.0 device retry delay query command message.
    /// </summary>
    public class Gate_IrDelayQuery : BaseMessage
    {
        /// <summary>
        /// Gate4.0 device retry delay query command message's received information.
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
        /// Constructs a new instance of the Gate_IrDelayQuery object.
        /// </summary>
        public Gate_IrDelayQuery()
        {
        }
        /// <summary>
        /// Get a message of the returned Gate4.0 device Repeat Delay Query command message.
        /// </summary>
        public class ReceivedInfo : Core.ReceivedInfo
        {
            /// <summary>
            /// Repeat delay time
            /// </summary>
            public byte Time
            {
                get
                {
                    byte returnVal = 0;
                    // The delay is at offset 1. A short reply gives 0.
                    if (this.buff.Length >= 2)
                    {
                        returnVal = this.buff[1];
                    }
                    return returnVal;
                }
            }
            public ReceivedInfo(byte[] buff) : base(buff) { }
        }
    }
}
