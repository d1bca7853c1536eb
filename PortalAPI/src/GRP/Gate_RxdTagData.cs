/*
 * Parses a tag data notification into an RxdTagData by walking an index through the reply. The
 * layout read is a two-byte big-endian EPC length, the EPC, two unread bytes, an antenna byte, a
 * two-byte big-endian RSSI in tenths, and an error byte. An optional TID block follows, marked by
 * 0x03 and carrying its own two-byte length. Each later field is filled only when the reply is
 * long enough for it.
 */
using System;

namespace PortalAPI.Protocol.GRP
{
    /// <summary>
    /// 收到标签数据通知
    /// </summary>
    public class Gate_RxdTagData : BaseMessageNotification
    {
        /// <summary>
        /// 标签信息
        /// </summary>
        public ReceivedInfo ReceivedMessage
        {
            get
            {
                byte[] rxMessageData = Decode.getRxMessageData(rxData);
                if (rxMessageData == null) return null;
                else return new ReceivedInfo(rxMessageData);
            }
        }

        /// <summary>
        /// 标签数据信息
        /// </summary>
        public class ReceivedInfo : Core.ReceivedInfo
        {
            public ReceivedInfo(byte[] buff)
                : base(buff)
            {

            }
            /// <summary>
            /// 标签数据
            /// </summary>
            public PortalAPI.EntityClass.RxdTagData TagData
            {
                get
                {
                    PortalAPI.EntityClass.RxdTagData tagData = null;

                    // Only a null buffer yields null; a buffer too short for the EPC still returns
                    // an empty RxdTagData.
                    if (this.buff != null)
                    {
                        int idx = 0;
                        tagData = new PortalAPI.EntityClass.RxdTagData();
                        // The declared EPC length must fit in the buffer; a header of 0x00 0x0C
                        // needs at least 14 bytes.
                        if (this.buff.Length >= 2 && this.buff.Length >= 2 + ((this.buff[0] << 8) + this.buff[1]))
                        {
                            tagData.EPC = new byte[(this.buff[0] << 8) + this.buff[1]];
                            idx += 2;
                            Array.Copy(this.buff, idx, tagData.EPC, 0, tagData.EPC.Length);
                            idx += tagData.EPC.Length;

                            // Two bytes after the EPC are skipped without being read.
                            idx += 2;
                            byte errCode = 0;
                            // EPC length plus 8 covers the length header, the EPC, the two skipped
                            // bytes, the antenna, the RSSI and the error byte.
                            if (this.buff.Length >= tagData.EPC.Length + 8)
                            {
                                tagData.Antenna = this.buff[idx];
                                idx += 1;
                                // The first RSSI byte goes to index 1 and the second to index 0,
                                // so on a little-endian machine BitConverter reads them as a
                                // big-endian signed value. For example, bytes 0xFF 0x38 give -200
                                // and an RSSI of -20.0.
                                byte[] rxdBytes = new byte[] { 0, this.buff[idx] };
                                idx += 1;
                                rxdBytes[0] = this.buff[idx];
                                idx += 1;
                                Int16 val = BitConverter.ToInt16(rxdBytes, 0);
                                tagData.RSSI = (double)val / 10;
                                errCode = this.buff[idx];
                                idx += 1;
                            }

                            // A TID is read only when the error byte was 0 and at least two bytes
                            // follow it. If the error byte was never read, errCode stays 0, but
                            // this length test then fails.
                            if (errCode == 0 && this.buff.Length >= tagData.EPC.Length + 10)
                            {
                                // The TID block is a 0x03 marker and a two-byte big-endian length,
                                // and it is skipped unless the whole declared TID fits.
                                if (this.buff.Length >= idx + 3 && this.buff[idx] == 0x03
                                    && this.buff.Length >= idx + 3 + ((this.buff[idx + 1] << 8) + this.buff[idx + 2]))
                                {
                                    tagData.TID = new byte[(this.buff[idx + 1] << 8) + this.buff[idx + 2]];
                                    idx += 3;
                                    Array.Copy(this.buff, idx, tagData.TID, 0, tagData.TID.Length);
                                    idx += tagData.TID.Length;
                                }
                            }

                        }
                    }
                    return tagData;
                }
            }
        }
    }
}
