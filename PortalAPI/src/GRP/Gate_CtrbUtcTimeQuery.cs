/*
 * Queries the device clock with an empty body and converts the reply's eight time bytes into a
 * DateTime through Util.GetUTC. ReceivedMessage gives null when no payload is decoded.
 */
using System;

namespace PortalAPI.Protocol.GRP
{
    public class Gate_CtrbUtcTimeQuery : BaseMessage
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
            public DateTime UTC
            {
                get
                {
                    DateTime result = DateTime.MinValue;

                    // Only a payload of exactly nine bytes is decoded: byte 0 is skipped and bytes
                    // 1–8 go to GetUTC. Any other length gives DateTime.MinValue, which callers
                    // can test for as no time.
                    if (this.buff.Length == 9)
                    {
                        byte[] timeData = new byte[8];
                        Array.Copy(this.buff, 1, timeData, 0, 8);
                        result = Util.GetUTC(timeData);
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

        public Gate_CtrbUtcTimeQuery()
        {
        }
    }
}
