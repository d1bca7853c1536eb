/*
 * Sets the controller's module protocol type with a one-byte body and reads a one-byte result.
 * Gate_CtrbModuleTypeQuery reads the same numeric value back as a ProtocolVersion from byte 1 of
 * its reply. ReceivedMessage decodes rxData through Decode.getRxMessageData and returns null when
 * there is no payload.
 */
namespace PortalAPI.Protocol.GRP
{
    public class Gate_CtrbModuleTypeConfig : BaseMessage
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
            public byte ConfigResult
            {
                get
                {
                    byte result = 0;

                    // An empty payload gives a ConfigResult of 0.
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

        public Gate_CtrbModuleTypeConfig(ProtocolVersion protocol)
        {
            // The body is one byte holding the enum's numeric value.
            msgBody = new byte[] { (byte)protocol };
        }
    }
}
