/*
 * Sets the controller's serial-port parameters with a two-byte body: a baud-rate code, then the
 * address. The constructor maps the BaudRate enum to the controller's own codes.
 * Gate_CtrbComParamQuery decodes the same codes the other way, so the two tables must change
 * together. ReceivedMessage decodes rxData and exposes the first payload byte as ConfigResult, or
 * returns null when no payload is found.
 */
namespace PortalAPI.Protocol.GRP
{
    public class Gate_CtrbComParamConfig : BaseMessage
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

                    // The length guard stops an empty payload from throwing; it then reads as 0.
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
        /// Each read builds a fresh ReceivedInfo from rxData. A null result means
        /// Decode.getRxMessageData found no payload.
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
        /// The wire codes are not in baud order: 115200 is 0x02, while 19200, 38400 and 57600 are
        /// 0x03 to 0x05.
        /// </summary>
        public Gate_CtrbComParamConfig(BaudRate baudrate, byte address)
        {
            // Index 0 holds the baud code chosen below and index 1 holds the address, so the body
            // is always two bytes long.
            msgBody = new byte[2];
            // A value not listed here leaves byte 0 as 0x00.
            switch (baudrate)
            {
                case BaudRate.BR9600:
                    msgBody[0] = 0x01;
                    break;
                case BaudRate.BR19200:
                    msgBody[0] = 0x03;
                    break;
                case BaudRate.BR38400:
                    msgBody[0] = 0x04;
                    break;
                case BaudRate.BR57600:
                    msgBody[0] = 0x05;
                    break;
                case BaudRate.BR115200:
                    msgBody[0] = 0x02;
                    break;
            }

            // The second byte is the serial address, sent as given.
            msgBody[1] = address;
        }
    }
}
