/*
 * Defines the command that clears the gate's special-tag EPC list; it sends no body and checks a
 * one-byte result. After the exchange, ReceivedMessage pulls the reply payload from rxData through
 * Decode.getRxMessageData and wraps it in ReceivedInfo. A null return means no payload could be
 * extracted, so callers must test for null before reading ConfigResult.
 */
namespace PortalAPI.Protocol.GRP
{
    /// <summary>
    /// 清除特殊标签EPC
    /// </summary>
    public class Gate_CleanAccessEpc : BaseMessage
    {
        #region kernel
        #region kernel-infoclass

        /// <summary>
        /// ConfigResult is the first reply byte, or 0 when the reply is empty.
        /// </summary>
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
        /// <summary>
        /// rxData is decoded again on each read, so the value only means something after a reply
        /// has been stored.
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
        #endregion

        /// <summary>
        /// Clear command carries no body.
        /// </summary>
        public Gate_CleanAccessEpc()
        {
        }
    }
}
