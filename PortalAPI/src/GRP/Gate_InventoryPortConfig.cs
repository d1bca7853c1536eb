using System;
using PortalAPI.Core;

namespace PortalAPI.Protocol.GRP
{
    /// <summary>
    /// Gate4.0 device inventory antenna port settings command message.
    /// </summary>
    public class Gate_InventoryPortConfig : BaseMessage
    {
        /// <summary>
        /// Gate4.0 device inventory antenna port settings command message.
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
        /// Constructs a new instance of the Gate_InventoryPortConfig object.
        /// </summary>
        /// <param name="time">Inventory time</param>
        /// <param name="ports">antenna port status</param>
        public Gate_InventoryPortConfig(byte time, byte[] ports)
        {
            // The port table must be exactly 40 bytes. Any other length, or null, throws before
            // the body is built.
            if ((ports == null) || (ports.Length != 40))
            {
                throw new ArgumentException("Invalid argument");
            }
            // The body is the time byte followed by the 40 port bytes, 41 bytes in all.
            this.msgBody = new byte[41];
            this.msgBody[0] = time;
            Array.Copy(ports, 0, this.msgBody, 1, 40);
        }
        /// <summary>
        /// Returned information for the Gate4.0 device inventory antenna port setting command message.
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
