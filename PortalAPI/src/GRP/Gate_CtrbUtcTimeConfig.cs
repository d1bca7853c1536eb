/*
 * Converts a DateTime into an eight-byte time body and reads a one-byte result from the reply. The
 * body holds whole seconds since the Unix epoch followed by a sub-second field. ReceivedMessage
 * wraps the decoded payload as in the other GRP messages.
 */
using System;

namespace PortalAPI.Protocol.GRP
{
    public class Gate_CtrbUtcTimeConfig : BaseMessage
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
        /// <summary>
        /// 控制器事件时间修改
        /// </summary>
        public Gate_CtrbUtcTimeConfig(DateTime utc)
        {
            msgBody = new byte[8];

            // Subtract does not look at Kind, so utc is measured against the epoch exactly as
            // given, with no conversion.
            double utcsec = utc.Subtract(new DateTime(1970, 1, 1)).TotalMilliseconds;

            int sec = (int)(utcsec / 1000.0);

            // The millisecond remainder is multiplied by 1000 before encoding. At 1.5 s after the
            // epoch, utcsec is 1500, sec is 1 and ms is 500000. These are written as 00 00 00 01
            // and 00 07 A1 20.
            int ms = (int)(utcsec % 1000.0) * 1000;

            // Both fields go high byte first, seconds in bytes 0–3 and the sub-second field in
            // bytes 4–7.
            msgBody[0] = (byte)((sec >> 24) & 0xff);
            msgBody[1] = (byte)((sec >> 16) & 0xff);
            msgBody[2] = (byte)((sec >> 8) & 0xff);
            msgBody[3] = (byte)((sec) & 0xff);

            msgBody[4] = (byte)((ms >> 24) & 0xff);
            msgBody[5] = (byte)((ms >> 16) & 0xff);
            msgBody[6] = (byte)((ms >> 8) & 0xff);
            msgBody[7] = (byte)((ms) & 0xff);
        }
    }
}
