/*
 * Builds a request whose body is a length-prefixed EPC and parses the reply into one result byte.
 * The caller constructs the message with the EPC and sends it through BaseMessage. Once rxData is
 * filled, ReceivedMessage wraps the decoded payload in ReceivedInfo.
 */
using System;

namespace PortalAPI.Protocol.GRP
{
    /// <summary>
    /// 添加特殊标签EPC
    /// </summary>
    public class Gate_AddAccessEpc : BaseMessage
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

                    // An empty payload gives 0, so a result of 0 cannot be told apart from a
                    // missing byte.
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
                // When the decoder yields no payload, this returns null rather than an empty
                // ReceivedInfo.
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

        public Gate_AddAccessEpc(byte[] epc)
        {
            // The body is one length byte followed by the EPC, so a 12-byte EPC gives a 13-byte
            // body starting with 0x0C. Only the low eight bits of epc.Length fit in the prefix.
            msgBody = new byte[epc.Length + 1];
            msgBody[0] = (byte)epc.Length;
            Array.Copy(epc, 0, msgBody, 1, epc.Length);
        }
    }
}
