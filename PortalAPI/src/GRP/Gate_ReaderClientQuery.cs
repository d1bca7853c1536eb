using PortalAPI.Core;
using PortalAPI.EntityClass;

namespace PortalAPI.Protocol.GRP
{
    /// <summary>
    /// Queries the reader's client-mode settings. The request has no body.
    /// </summary>
    public class Gate_ReaderClientQuery : BaseMessage
    {
        /// <summary>
        /// Gate4.0 device Reader as a client-side query command message returned.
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
        /// Constructs a new instance of the Gate_ReaderClientQuery object.
        /// </summary>
        public Gate_ReaderClientQuery()
        {
        }
        /// <summary>
        /// Gate4.0 device Reader as a client-side query command message returned information.
        /// </summary>
        public class ReceivedInfo : Core.ReceivedInfo
        {
            /// <summary>
            /// Gate4.0 device Reader as client-side query command returns server-side information.
            /// </summary>
            public Gate_ReaderClientParameter Gate_ReaderClientParam
            {
                get
                {
                    Gate_ReaderClientParameter result = null;
                    // A 2-byte reply carries only the enable flag, so IP and Port stay unset.
                    // Replies of 3 to 7 bytes give null.
                    if (this.buff.Length == 2)
                    {
                        result = new Gate_ReaderClientParameter();
                        result.IsEnable = buff[1] == 0x01;
                    }
                    else if (this.buff.Length >= 8)
                    {
                        result = new Gate_ReaderClientParameter();
                        result.IsEnable = buff[1] == 0x01;
                        result.IP = buff[2].ToString() + "." + buff[3].ToString() + "." + buff[4].ToString() + "." + buff[5].ToString();
                        // The port is big-endian. For example, 0x1F, 0x90 gives 8080.
                        result.Port = (ushort)((this.buff[6] << 8) + this.buff[7]);
                    }
                    return result;
                }
            }
            public ReceivedInfo(byte[] buff) : base(buff) { }
        }
    }
}
