/*
 * Builds the two-byte request that sets the gate's buffer mode and reads the controller's reply.
 * The constructor fills msgBody from a Gate_BufModeInfo. After the exchange, ReceivedMessage takes
 * the reply payload out of rxData through Decode.getRxMessageData and wraps it in ReceivedInfo,
 * whose ConfigResult is the first payload byte.
 */
using PortalAPI.EntityClass;

namespace PortalAPI.Protocol.GRP
{
    public class Gate_BufModeConfig : BaseMessage
    {
        #region kernel
        #region kernel-member
        /// <summary>
        /// A new ReceivedInfo is built from the current rxData on every read, so a null result
        /// means no payload could be taken from it. Callers must check for null before reading
        /// ConfigResult.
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

                    // A zero-length payload reads as 0 instead of raising an index error.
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
        /// Sends enable as 1 and disable as 2, not 0.
        /// </summary>
        public Gate_BufModeConfig(Gate_BufModeInfo bufMode)
        {
            // The body is exactly two bytes: the enable flag at index 0 and the offline-count flag
            // at index 1.
            msgBody = new byte[2];
            msgBody[0] = (byte)(bufMode.IsEnable ? 1 : 2);
            // Only a zero or non-zero count is sent: a non-zero OffLineDataCount becomes 0 and
            // zero becomes 1, so the exact count is never sent.
            msgBody[1] = (byte)(bufMode.OffLineDataCount != 0 ? 0 : 1);
        }
    }
}
