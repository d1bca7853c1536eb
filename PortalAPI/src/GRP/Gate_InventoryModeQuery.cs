using PortalAPI.Core;
using PortalAPI.EntityClass;

namespace PortalAPI.Protocol.GRP
{
    /// <summary>
    /// Queries the inventory mode. The body is a single reader address byte.
    /// </summary>
    public class Gate_InventoryModeQuery : BaseMessage
    {
        /// <summary>
        /// Retrieve the information returned by the Gate 4.0 device inventory mode setting command message.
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
        /// Constructs a new instance of the Gate_InventoryModeQuery object.
        /// </summary>
        public Gate_InventoryModeQuery()
        {
            // The parameterless form always queries address 0x01.
            this.msgBody = new byte[] { 0x01 };
        }
        /// <summary>
        /// Constructs a new instance of the Gate_InventoryModeQuery object.
        /// </summary>
        /// <param name="address">readerAddress</param>
        public Gate_InventoryModeQuery(byte address)
        {
            this.msgBody = new byte[] { address };
        }
        /// <summary>
        /// Obtaining source inventory pattern query command message information.
        /// </summary>
        public class ReceivedInfo : Core.ReceivedInfo
        {
            /// <summary>
            /// Inventory mode parameters
            /// </summary>
            public GateInventoryModeParameter GateInventoryModeParam
            {
                get
                {
                    GateInventoryModeParameter result = null;
                    // The reply mirrors the config layout, starting at offset 1. If fewer than 6
                    // bytes arrive, the result is null rather than partly filled.
                    if (this.buff.Length >= 6)
                    {
                        result = new GateInventoryModeParameter();
                        result.Address = this.buff[1];
                        result.Mode = this.buff[2];
                        result.Session = this.buff[3];
                        result.Target = this.buff[4];
                        result.Repeat = this.buff[5];
                    }
                    return result;
                }
            }
            public ReceivedInfo(byte[] buff) : base(buff) { }
        }
    }
}
