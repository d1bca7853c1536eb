/*
 * Builds the EAS configuration request, whose body layout depends on the mode byte in
 * EasParameter, and reads a one-byte result from the reply. The constructor picks one of three
 * layouts. Mode 1 packs mode, time, EPC and Mask back to back. Mode 2 sends a fixed 26-byte body,
 * and modes 0x12 to 0x14 send two bytes. Gate_EasQuery reads the settings back and decodes EPC and
 * Mask only for mode 1, as two 16-byte fields. ReceivedMessage decodes rxData through
 * Decode.getRxMessageData and returns null when there is no payload.
 */
using System;
using PortalAPI.EntityClass;

namespace PortalAPI.Protocol.GRP
{
    public class Gate_EasConfig : BaseMessage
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

        public Gate_EasConfig(EasParameter param)
        {


            // A mode not listed here leaves msgBody unset.
            switch (param.Mode)
            {
                // Mode 1 sends mode, time, then EPC and Mask with no padding, so their lengths
                // decide the body size.
                case 0x01:
                    {
                        // The count starts at 2 for the mode and time bytes, and each non-null
                        // array adds its length. For example, a 12-byte EPC and a 12-byte Mask
                        // make 26 bytes.
                        int bodyMinLen = 2;
                        if (param.EPC != null)
                        {
                            bodyMinLen += param.EPC.Length;
                        }
                        if (param.Mask != null)
                        {
                            bodyMinLen += param.Mask.Length;
                        }
                        msgBody = new byte[bodyMinLen];
                        int index = 0;
                        msgBody[index] = param.Mode;
                        index++;
                        msgBody[index] = param.Time;
                        index++;
                        // A null EPC or Mask is skipped, so the body then holds only the parts
                        // that are present.
                        if (param.EPC != null)
                        {
                            Array.Copy(param.EPC, 0, msgBody, index, param.EPC.Length);
                            index += param.EPC.Length;
                        }
                        if (param.Mask != null)
                        {
                            Array.Copy(param.Mask, 0, msgBody, index, param.Mask.Length);
                            // index ends equal to bodyMinLen, because the same lengths were added
                            // when the array was sized.
                            index += param.Mask.Length;
                        }
                    }
                    break;
                // Mode 2 sends a fixed 26-byte body; only the mode and time bytes are filled and
                // the rest stay zero.
                case 0x02:
                    {
                        msgBody = new byte[26];
                        msgBody[0] = param.Mode;
                        msgBody[1] = param.Time;
                    }
                    break;
                // Modes 0x12 to 0x14 send only mode and time.
                case 0x12:
                case 0x13:
                case 0x14:
                    {
                        // This two-byte layout is the same as mode 1 with both EPC and Mask null.
                        msgBody = new byte[2];
                        msgBody[0] = param.Mode;
                        msgBody[1] = param.Time;
                    }
                    break;
            }
        }

    }
}
