/*
 * Asks the controller to restore its default parameters; the request has no body and the reply
 * carries one result byte. ReceivedMessage decodes the payload from rxData with
 * Decode.getRxMessageData. It returns null when none is present, and otherwise wraps the payload
 * in ReceivedInfo, where ConfigResult reads it.
 */
namespace PortalAPI.Protocol.GRP
{
    public class Gate_CtrbDefaultParam : BaseMessage
    {
        #region kernel
        #region kernel-member
        /// <summary>
        /// Callers must test for null before reading ConfigResult, because a missing payload gives
        /// null, not an empty ReceivedInfo.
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

        /// <summary>
        /// The reset reply carries only a result byte, read as 0 when it is empty.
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
        #endregion

        /// <summary>
        /// The reset-to-defaults request has no body.
        /// </summary>
        public Gate_CtrbDefaultParam()
        {
        }
    }
}
