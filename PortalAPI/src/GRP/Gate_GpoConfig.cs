using PortalAPI.Core;

namespace PortalAPI.Protocol.GRP
{
    /// <summary>
    /// Gate4.0 device GPO signal set command message.
    /// </summary>
    public class Gate_GpoConfig : BaseMessage
    {
        /// <summary>
        /// Returned information for the Gate 4.0 device GPO signal setting command message.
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
        /// Constructs a new instance of the Gate_GpoConfig object.
        /// </summary>
        /// <param name="port">GPIO port</param>
        /// <param name="level">Output level</param>
        public Gate_GpoConfig(byte port, byte level)
        {
            // The body is 2 bytes: the port first, then the output level.
            this.msgBody = new byte[2];

            this.msgBody[0] = port;
            this.msgBody[1] = level;
        }
        /// <summary>
        /// Gate4.0 device GPO signal setting command message returned.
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
                    // An empty reply gives 0, which cannot be told apart from success.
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
