/*
 * Removes one special-tag EPC from the gate by sending a length byte followed by the EPC bytes,
 * and reads a one-byte result. ReceivedMessage decodes rxData through Decode.getRxMessageData and
 * returns null when no payload comes back. Otherwise ConfigResult gives the first payload byte, or
 * 0 for an empty payload.
 */
using System;

namespace PortalAPI.Protocol.GRP
{
    /// <summary>
    /// 删除特殊标签EPC
    /// </summary>
    public class Gate_DeleteAccessEpc : BaseMessage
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

        public Gate_DeleteAccessEpc(byte[] epc)
        {
            // Same layout as Gate_AddAccessEpc: one length byte then the EPC bytes.
            msgBody = new byte[epc.Length + 1];
            // For example, a 12-byte EPC gives a 13-byte body that starts with 0x0C.
            msgBody[0] = (byte)epc.Length;
            // The EPC bytes start at index 1, right after the length byte. A null epc throws at
            // epc.Length above, before this copy runs.
            Array.Copy(epc, 0, msgBody, 1, epc.Length);
        }
    }
}
