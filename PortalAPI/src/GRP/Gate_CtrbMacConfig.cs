/*
 * Sets the controller's MAC address by sending the given byte array unchanged as the message body,
 * and reads a one-byte result from the reply. ReceivedMessage runs rxData through
 * Decode.getRxMessageData and returns null when no payload comes back. Otherwise it returns a
 * ReceivedInfo that exposes ConfigResult.
 */
namespace PortalAPI.Protocol.GRP
{
    public class Gate_CtrbMacConfig : BaseMessage
    {
        #region kernel
        #region kernel-infoclass

        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            public byte ConfigResult
            {
                get
                {
                    byte result = 0;

                    if (this.buff.Length >= 1)
                    {
                        result = this.buff[0];
                    }

                    return result;

                }
            }

            public ReceivedInfo(byte[] buff)
                : base(buff)
            {
            }
        }

        #endregion
        #region kernel-member
        public ReceivedInfo ReceivedMessage
        {
            get
            {
                byte[] receivedData = PortalAPI.Protocol.GRP.Decode.getRxMessageData(base.rxData);
                if (receivedData == null)
                {
                    return null;
                }
                else
                {
                    return new ReceivedInfo(receivedData);
                }
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// The length is not checked here, so an array of any length is sent as it is.
        /// </summary>
        public Gate_CtrbMacConfig(byte[] mac)
        {
            // The caller's array is used as the body directly, so changing it afterwards changes
            // the message.
            msgBody = mac;
        }
    }
}
