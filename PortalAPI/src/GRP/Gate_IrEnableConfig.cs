using PortalAPI.Core;

namespace PortalAPI.Protocol.GRP
{
    /// <summary>
    /// Gate4.0 device retry repeat setting command message.
    /// </summary>
    public class Gate_IrEnableConfig:BaseMessage
    {
        /// <summary>
        /// Gate4.0 device retry repeat setting command message returned.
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
        /// Constructs a new instance of the Gate_IrEnableConfig object.
        /// </summary>
        /// <param name="enable">Retry0: Repeat not allowed 1: Repeat allowed</param>
        public Gate_IrEnableConfig(byte enable)
        {
            // The body is a single byte: 0 means not allowed, 1 means allowed.
            this.msgBody = new byte[1];
            msgBody[0] = enable;
        }
        /// <summary>
        /// Gate 4.0 Video Repeat Setting Command Message Returned Message
        /// </summary>
        public class ReceivedInfo : Core.ReceivedInfo
        {
            /// <summary>
            /// Configuration results 0: Success / 1: Failure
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
