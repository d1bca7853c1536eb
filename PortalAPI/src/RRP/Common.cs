/*
 * Checks at frame level for RRP messages received from the reader.
 */
using PortalAPI.EntityClass;

namespace PortalAPI.Protocol.RRP
{
    class Common
    {
        internal static bool IsRS485(byte[] recvMsg)
        {
            if (recvMsg.Length < 2)
            {
                return false;
            }
            else
            {
                // Tests bit 0x20 of the second byte; for example, 0x7A gives true and 0x5A gives
                // false.
                return (recvMsg[1] & 0x20) > 0;
            }
        }

        internal static bool ValidateMessage(byte[] msgBuff)
        {
            // More than 8 bytes are required, so a frame with an empty body is rejected.
            if ((msgBuff == null) || (msgBuff.Length <= 8))
            {
                return false;
            }
            if ((msgBuff[0] == 0xA5) && (msgBuff[1] == 0x5A) && (msgBuff[msgBuff.Length - 2] == 0x0D) && (msgBuff[msgBuff.Length - 1] == 0x0A))
            {
                // The declared big-endian length must equal the actual array length exactly (for
                // example 00 09 for a 9-byte frame) before the checksum is tried.
                if ((((msgBuff[2] << 8) + msgBuff[3]) == msgBuff.Length))
                {
                    return Checksum.CheckCRC(msgBuff);
                }
            }

            return false;
        }
    }
}
