using System;
using PortalAPI.Core;

namespace PortalAPI.Protocol.GRP
{
    /// <summary>
    /// Gate4.0 device inventory antenna port query command message.
    /// </summary>
    public class Gate_InventoryPortQuery : BaseMessage
    {
        /// <summary>
        /// Gate4.0 device inventory antenna port query command message.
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
        /// Constructs a new instance of the Gate_InventoryPortQuery object.
        /// </summary>
        public Gate_InventoryPortQuery()
        {
            // The request carries no body bytes.
            msgBody = new byte[0];
        }
        /// <summary>
        /// Get the message of Gate 4.0 device inventory antenna port query command message returned.
        /// </summary>
        public class ReceivedInfo : Core.ReceivedInfo
        {
            /// <summary>
            /// Inventory time
            /// </summary>
            public byte InventoryTime
            {
                get
                {
                    byte returnVal = 0;
                    // This class, unlike its siblings, also tolerates a null buffer.
                    if (this.buff != null && this.buff.Length >= 2)
                    {
                        returnVal = this.buff[1];
                    }
                    return returnVal;
                }
            }
            /// <summary>
            /// antenna port status
            /// </summary>
            public byte[] InventoryPorts
            {
                get
                {
                    // A reply shorter than 42 bytes yields 40 zero bytes, never null, so a short
                    // reply looks like all ports being 0.
                    byte[] returnVal = new byte[40];
                    if (this.buff != null && this.buff.Length >= 42)
                    {
                        Array.Copy(this.buff, 2, returnVal,0, 40);
                    }
                    return returnVal;
                }
            }
            public ReceivedInfo(byte[] buff) : base(buff) { }
        }
    }
}
