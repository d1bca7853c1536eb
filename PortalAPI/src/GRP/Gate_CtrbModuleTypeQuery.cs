/*
 * Asks the controller which module protocol type it uses; the request has no body. ReceivedMessage
 * decodes rxData through Decode.getRxMessageData and returns null when no payload is found.
 * Otherwise ReceivedInfo.Protocol casts byte 1 of the reply to ProtocolVersion, the same numeric
 * value that Gate_CtrbModuleTypeConfig sends.
 */
namespace PortalAPI.Protocol.GRP
{
    public class Gate_CtrbModuleTypeQuery : BaseMessage
    {
        #region kernel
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
        #region kernel-infoclass

        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            public ProtocolVersion Protocol
            {
                get
                {
                    ProtocolVersion result = ProtocolVersion.None;

                    // Only an exact 2-byte reply is read, from byte 1; otherwise the value is
                    // None.
                    if (this.buff.Length == 2)
                    {
                        // A code outside the enum's named members still casts, and gives an
                        // unnamed ProtocolVersion value.
                        result = (ProtocolVersion)(this.buff[1]);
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

        public Gate_CtrbModuleTypeQuery()
        {
        }
    }
}
