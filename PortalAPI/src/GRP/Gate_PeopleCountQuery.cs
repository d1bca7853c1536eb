using PortalAPI.Core;
using PortalAPI.EntityClass;

namespace PortalAPI.Protocol.GRP
{
    /// <summary>
    /// Queries the people counts. The request has no body of its own.
    /// </summary>
    public class Gate_PeopleCountQuery : BaseMessage
    {
        /// <summary>
        /// Gate4.0 device personnel statistics query command message returned.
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
        /// Constructs a new instance of the Gate_PeopleCountQuery object.
        /// </summary>
        public Gate_PeopleCountQuery()
        {
        }
        /// <summary>
        /// Encapsulation protocol Gate 4.0 Personnel Statistics Query command to query for returned messages.
        /// </summary>
        public class ReceivedInfo : Core.ReceivedInfo
        {
            /// <summary>
            /// Gate4.0 device personnel statistics query command message returned.
            /// </summary>
            public Gate_PeopleCountQueryParameter Gate_PeopleCountParam
            {
                get
                {
                    Gate_PeopleCountQueryParameter result = null;
                    // The reply holds three 4-byte counts at offsets 1, 5 and 9, then the display
                    // mode at offset 13, so 14 bytes are needed.
                    if (this.buff.Length >= 14)
                    {
                        result = new Gate_PeopleCountQueryParameter();
                        result.Inter = Util.BytesToInt32(this.buff, 1);
                        result.In = Util.BytesToInt32(this.buff, 5);
                        result.Out = Util.BytesToInt32(this.buff, 9);
                        result.DisplayMode = this.buff[13];
                    }
                    return result;
                }
            }
            public ReceivedInfo(byte[] buff) : base(buff) { }
        }
    }
}
