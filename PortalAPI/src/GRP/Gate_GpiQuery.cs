using PortalAPI.Core;

namespace PortalAPI.Protocol.GRP
{
    /// <summary>
    /// Query for the input level of one GPIO port. The request body is just the port number, and
    /// the reply echoes the port at offset 1 and gives the level at offset 2.
    /// </summary>
    public class Gate_GpiQuery : BaseMessage
    {
        /// <summary>
        /// Returned information for the Gate 4.0 GPI input detection level query message.
        /// </summary>
        public ReceivedInfo ReceivedMessage
        {
            get
            {
                byte[] msgbuff = Decode.getRxMessageData(this.rxData);
                // A null from the decoder means there is no usable reply payload, so callers must
                // check for null before reading fields.
                return msgbuff == null ? null : new ReceivedInfo(msgbuff);
            }
        }
        /// <summary>
        /// Constructs a new instance of the Gate_GpiQuery object.
        /// </summary>
        /// <param name="port">GPIO port</param>
        public Gate_GpiQuery(byte port)
        {
            msgBody = new byte[] { port };
        }
        /// <summary>
        /// Encapsulation protocol Gate 4.0 GPI input detection level query returned
        /// </summary>
        public class ReceivedInfo : Core.ReceivedInfo
        {
            /// <summary>
            /// GPIO port
            /// </summary>
            public byte Port
            {
                get
                {
                    byte returnVal = 0;
                    // A short reply yields 0 rather than throwing. Zero is also the NONE level, so
                    // a missing byte cannot be told apart from a real value.
                    if (this.buff.Length >= 2)
                    {
                        returnVal = this.buff[1];
                    }
                    return returnVal;
                }
            }
            /// <summary>
            /// Level state
            /// 00：NONE
            /// 01：HIGH LEVEL
            /// 02：LOW LEVEL
            /// 03：EDGE
            /// </summary>
            public byte Level
            {
                get
                {
                    byte returnVal = 0;
                    // Offset 0 of the reply is not read by this class. The level byte sits at
                    // offset 2, after the echoed port.
                    if (this.buff.Length >= 3)
                    {
                        returnVal = this.buff[2];
                    }
                    return returnVal;
                }
            }
            public ReceivedInfo(byte[] buff) : base(buff) { }
        }
    }
}
