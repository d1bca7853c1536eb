using System.Linq;
using PortalAPI.Core;
using PortalAPI.EntityClass;

namespace PortalAPI.Protocol.GRP
{
    /// <summary>
    /// Gate 4.0 inbound and outbound event reporting class.
    /// </summary>
    public class Gate_RxdInOutResult : BaseMessageNotification
    {
        /// <summary>
        /// Receive the message returned by the Gate 4.0 device into and out of the message class.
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
        /// Constructs a new instance of the Gate_RxdInOutResult object.
        /// </summary>
        public Gate_RxdInOutResult()
        {
        }
        /// <summary>
        /// Represents a Gate 4.0 message returned from the device to the exit entry message returned.
        /// </summary>
        public class ReceivedInfo : Core.ReceivedInfo
        {
            /// <summary>
            /// Gate 4.0 inbound and outbound state parameters.
            /// </summary>
            public Gate_InOutStateParameter State
            {
                get
                {
                    Gate_InOutStateParameter result = null;
                    // There are three 4-byte counts at offsets 0, 4 and 8, then the state byte at
                    // offset 12. Shorter replies give null.
                    if (this.buff.Length >= 13)
                    {
                        result = new Gate_InOutStateParameter();
                        result.Inter = Util.BytesToInt32(this.buff, 0);
                        result.In = Util.BytesToInt32(this.buff, 4);
                        result.Out = Util.BytesToInt32(this.buff, 8);
                        result.State = this.buff[12];
                    }
                    return result;
                }
            }
            public ReceivedInfo(byte[] buff) : base(buff) { }
        }
    }
}
