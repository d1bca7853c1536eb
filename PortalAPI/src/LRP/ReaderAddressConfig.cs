/*
 * Builds the one-byte command that sets a reader's bus address and interprets its reply. The
 * message body is the address, and the first byte of the decoded reply data decides the status
 * code.
 */
using PortalAPI.Core;

namespace PortalAPI.Protocol.LRP
{
    public class ReaderAddressConfig : BaseMessage
    {
        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            public byte ConfigResult
            {
                get
                {
                    byte b = 0;
                    // Reply data with no bytes yields 0, which StatusCode treats as a command
                    // error.
                    if (buff.Length >= 1)
                    {
                        b = buff[0];
                    }
                    return b;
                }
            }

            public ReceivedInfo(byte[] buff) : base(buff) { }
        }

        /// <summary>
        /// With no received data the getter returns -1 cast to the enum. Otherwise a result byte of
        /// 0x10 gives None and anything else gives CommandError, replacing whatever the setter
        /// stored.
        /// </summary>
        public override MsgStatusCode StatusCode { get { if (rxData == null) { return (MsgStatusCode)(-1); } else if (ReceivedMessage != null && ReceivedMessage.ConfigResult == 0x10) { statusCode = MsgStatusCode.None; } else { statusCode = MsgStatusCode.CommandError; } return statusCode; } set { statusCode = value; } }
        public ReaderAddressConfig.ReceivedInfo ReceivedMessage
        {
            get
            {
                // The reply is decoded from rxData on every access, so each read returns a new
                // ReceivedInfo, or null if decoding yields nothing.
                byte[] buff = Decode.getRxMessageData(rxData);
                if (buff == null)
                {
                    return null;
                }
                else
                {
                    return new ReaderAddressConfig.ReceivedInfo(buff);
                }
            }
        }
        public ReaderAddressConfig(byte address)
        {
            msgBody = new byte[] { address };
        }
    }
}
