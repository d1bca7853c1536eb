/*
 * Sends an update package prefixed with a serial number and decodes a reply holding a result byte,
 * a serial number and a status byte. The constructor lays out the serial and then the package
 * bytes. The three reply properties each read their own offset with their own length check.
 */
using System;

namespace PortalAPI.Protocol.GRP
{
    public class Gate_CtrbUpdataApp : BaseMessage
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

            public UInt32 SerialNumber
            {
                get
                {
                    UInt32 result = 0;

                    // Needs five bytes; bytes 1–4 are read high byte first. A shorter payload
                    // gives 0.
                    if (this.buff.Length >= 5)
                    {
                        result = (UInt32)((this.buff[1] << 24) + (this.buff[2] << 16) + (this.buff[3] << 8) + (this.buff[4]));
                    }

                    return result;

                }
            }

            public bool IsSuccessded
            {
                get
                {
                    bool result = false;

                    // Reports success only when byte 5 exists and is 0. A payload shorter than six
                    // bytes reports false, and so does any nonzero status.
                    if (this.buff.Length >= 6)
                    {
                        result = this.buff[5] == 0;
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

        public Gate_CtrbUpdataApp(PortalAPI.EntityClass.Gate_CtrbUpdataAppPackage package)
        {
            // The body is four serial bytes plus the package bytes. A 1024-byte package gives
            // 1028, and a null UpdataPackage leaves only the four serial bytes.
            int bodyCount = 4;
            if (package.UpdataPackage != null)
            {
                bodyCount += package.UpdataPackage.Length;
            }

            msgBody = new byte[bodyCount];

            // Shift binds tighter than &, so each line shifts first and then masks; serial
            // 0x0A0B0C0D gives 0A 0B 0C 0D.
            msgBody[0] = (byte)(package.SerialNumber >> 24 & 0xff);
            msgBody[1] = (byte)(package.SerialNumber >> 16 & 0xff);
            msgBody[2] = (byte)(package.SerialNumber >> 8 & 0xff);
            msgBody[3] = (byte)(package.SerialNumber & 0xff);

            if (package.UpdataPackage != null)
            {
                // The package starts at offset 4, directly after the serial number.
                Array.Copy(package.UpdataPackage, 0, msgBody, 4, package.UpdataPackage.Length);
            }
        }
    }
}
