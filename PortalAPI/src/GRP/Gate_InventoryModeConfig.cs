using PortalAPI.Core;
using PortalAPI.EntityClass;

namespace PortalAPI.Protocol.GRP
{
    /// <summary>
    /// Sets the inventory mode. The body is 5 bytes in this order: address, mode, session, target,
    /// repeat.
    /// </summary>
    public class Gate_InventoryModeConfig : BaseMessage
    {
        /// <summary>
        /// Gate 4.0 inventory mode setting command returns the message's received information.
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
        /// Constructs a new instance of the Gate_InventoryModeConfig object.
        /// </summary>
        /// <param name="param">Gate bell inventory mode parameter</param>
        public Gate_InventoryModeConfig(GateInventoryModeParameter param)
        {
            this.msgBody = new byte[5];
            this.msgBody[0] = param.Address;
            this.msgBody[1] = param.Mode;
            this.msgBody[2] = param.Session;
            this.msgBody[3] = param.Target;
            this.msgBody[4] = param.Repeat;
        }
        /// <summary>
        /// Returned information for the Gate4.0 device inventory mode setting command message.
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
                    // A missing result byte reads as 0, the same value as success.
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
