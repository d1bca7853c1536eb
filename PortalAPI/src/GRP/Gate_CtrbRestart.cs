/*
 * Sends the controller a restart command with an empty body and reads a one-byte result. After the
 * exchange, ReceivedMessage passes rxData to Decode.getRxMessageData. A null result there makes
 * ReceivedMessage null, which callers must check; otherwise the payload is wrapped in ReceivedInfo
 * so ConfigResult can read its first byte.
 */
namespace PortalAPI.Protocol.GRP
{
    /// <summary>
    /// 控制器重启
    /// </summary>
    public class Gate_CtrbRestart : BaseMessage
    {
        #region kernel
        #region kernel-member
        /// <summary>
        /// Every read builds a new ReceivedInfo from the current rxData.
        /// </summary>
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
        #region kernel-infoclass

        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            public byte ConfigResult
            {
                get
                {
                    byte result = 0;
                    // The restart reply is a single result byte, or 0 when it is empty.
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
        #endregion

        /// <summary>
        /// The restart request has no body.
        /// </summary>
        public Gate_CtrbRestart()
        {
        }
    }
}
