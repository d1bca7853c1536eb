/*
 * Computes and checks the one-byte XOR checksum that RRP frames carry just before their 0D 0A
 * trailer.
 */
namespace PortalAPI.Protocol.RRP
{
    public class Checksum
    {
        /// <summary>
        /// XORs bytes [0, len), starting at index 2 when the buffer opens with the A5 5A header.
        /// For example, for A5 5A 00 08 01 with len 5, the result is 00^08^01 = 0x09. data needs at
        /// least two bytes, and len must not exceed its length.
        /// </summary>
        public static byte ComputeCRC(byte[] data, int len)
        {
            byte crc = 0;
            int i = 0;
            if (data[0] == 0xA5 && data[1] == 0x5A)
            {
                i = 2;
            }
            for (; i < len; i++)
            {
                crc = (byte)(crc ^ data[i]);  // 协议要求	CRC8码
            }

            return crc;
        }

        public static bool CheckCRC(byte[] msgBuff)
        {
            if ((msgBuff != null) && (msgBuff.Length > 3))
            {
                // The checksum covers everything before its own slot, which is third from the end;
                // null or buffers of three bytes or fewer give false.
                byte tempBit = ComputeCRC(msgBuff, msgBuff.Length - 3);
                return tempBit == msgBuff[msgBuff.Length - 3];
            }

            return false;
        }
    }
}
