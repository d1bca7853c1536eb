/*
 * Queries the gate's EAS settings with an empty request and decodes the reply into an
 * EasParameter. ReceivedMessage decodes rxData through Decode.getRxMessageData and returns null
 * when no payload exists; EasParam then returns null for a payload shorter than two bytes. Byte 0
 * is skipped, byte 1 is the mode and byte 2 is the time, matching the first two body bytes
 * Gate_EasConfig sends. EPC and Mask come back as 16-byte arrays only in mode 1.
 */
using System;
using PortalAPI.EntityClass;

namespace PortalAPI.Protocol.GRP
{
    public class Gate_EasQuery : BaseMessage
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
            public EasParameter EasParam
            {
                get
                {
                    EasParameter result = null;

                    // A payload of exactly two bytes gives an EasParameter with Mode set and Time
                    // not assigned.
                    if (this.buff.Length >= 2)
                    {
                        result = new EasParameter();
                        // Mode and Time are read for every mode, mode 2 (EAS off) included.
                        if (buff != null)
                        {
                            if (buff.Length >= 2)
                            {
                                result.Mode = buff[1];
                            }
                        }
                        if (buff != null)
                        {
                            if (buff.Length >= 3)
                            {
                                result.Time = buff[2];
                            }
                        }
                        // EPC and Mask are decoded only in mode 1 from a reply of at least 35
                        // bytes, 16 bytes each starting at byte 3 and at byte 19.
                        if (buff[1] == 0x01)
                        {
                            // A mode-1 reply shorter than 35 bytes leaves EPC and Mask unassigned
                            // instead of reading partial data.
                            if (buff.Length >= 35)
                            {
                                // For example, a 35-byte reply gives the EPC from bytes 3 to 18
                                // and the Mask from bytes 19 to 34. Any bytes past 34 are ignored.
                                result.EPC = new byte[16];
                                Array.Copy(buff, 3, result.EPC, 0, 16);
                                result.Mask = new byte[16];
                                Array.Copy(buff, 19, result.Mask, 0, 16);
                            }
                        }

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

        public Gate_EasQuery()
        {
        }
    }
}
