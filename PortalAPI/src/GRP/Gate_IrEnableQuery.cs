using PortalAPI.Core;

namespace PortalAPI.Protocol.GRP
{
    /// <summary>
    /// Gate4.0 device retry repeat query command message.
    /// </summary>
    public class Gate_IrEnableQuery : BaseMessage
    {
        /// <summary>
        /// Gate4.0 device retry repeat query command message received information.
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
        /// Constructs a new instance of the Gate_IrEnableQuery object.
        /// </summary>
        public Gate_IrEnableQuery()
        {
        }
        /// <summary>
        /// Get a message of the returned Gate4.0 device return repeat query command message.
        /// </summary>
        public class ReceivedInfo : Core.ReceivedInfo
        {
            /// <summary>
            /// Back to the extension status
            /// 0: not allowed / 1: allowed
            /// </summary>
            public byte Enable
            {
                get
                {
                    byte returnVal = 0;
                    // The allowed flag is at offset 1. A short reply gives 0, which means not
                    // allowed.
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
