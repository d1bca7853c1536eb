/*
 * Requests one EAS match entry by index and decodes the reply into an EasMatchParameter. That
 * object holds a number, an enabled flag, and a 16-byte EPC and mask. The constructor makes the
 * index the whole body. EasMatchParam fills each field only when the payload is long enough to
 * hold it.
 */
using System;
using PortalAPI.EntityClass;

namespace PortalAPI.Protocol.GRP
{
    public class Gate_EasMaskMatchQuery : BaseMessage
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
            public EasMatchParameter EasMatchParam
            {
                get
                {
                    EasMatchParameter result = null;

                    // Any non-null payload yields an object, even an empty one. Fields past the
                    // payload's length keep EasMatchParameter's own defaults.
                    if (buff != null)
                    {
                        result = new EasMatchParameter();

                        if (buff.Length >= 2)
                        {
                            result.NO = buff[1];
                        }
                        if (buff.Length >= 3)
                        {
                            // Any nonzero byte counts as enabled.
                            result.Enabled = buff[2] != 0;
                        }
                        // The EPC comes from bytes 3–18 and the mask from bytes 19–34. The copies
                        // write into arrays already held by result, so those arrays must exist and
                        // hold at least 16 bytes or Array.Copy throws.
                        if (buff.Length >= 35)
                        {
                            Array.Copy(buff, 3, result.EPC, 0, 16);
                            Array.Copy(buff, 19, result.Mask, 0, 16);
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
        public Gate_EasMaskMatchQuery(byte index)
        {
            // The body is the single index byte, so index 2 sends 0x02.
            msgBody = new byte[] { index };
        }
    }
}
