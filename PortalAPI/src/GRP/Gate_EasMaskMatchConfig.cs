/*
 * Builds a request that sets one EAS mask-match entry, picked by its NO byte, and reads a one-byte
 * result from the reply. The body is always 34 bytes. EPC and Mask are copied back to back from
 * index 2, and any bytes they leave unused stay zero. ReceivedMessage decodes rxData through
 * Decode.getRxMessageData and returns null when no payload is found.
 */
using System;
using PortalAPI.EntityClass;

namespace PortalAPI.Protocol.GRP
{
    public class Gate_EasMaskMatchConfig : BaseMessage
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

        public Gate_EasMaskMatchConfig(EasMatchParameter param)
        {
            // Fixed 34 bytes: number, enabled flag, then EPC and Mask; these must total no more
            // than 32 bytes or the copy throws.
            msgBody = new byte[34];
            msgBody[0] = param.NO;
            msgBody[1] = (byte)(param.Enabled ? 1 : 0);
            int index = 2;
            // EPC and Mask must not be null.
            Array.Copy(param.EPC, 0, msgBody, index, param.EPC.Length);
            index += param.EPC.Length;
            // The Mask starts right after the EPC with no padding. For example, a 12-byte EPC puts
            // the Mask at index 14, and with a 12-byte Mask bytes 26 to 33 stay zero.
            Array.Copy(param.Mask, 0, msgBody, index, param.Mask.Length);
            index += param.Mask.Length;
        }
    }
}
