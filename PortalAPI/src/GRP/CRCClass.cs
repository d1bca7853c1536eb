/*
 * Computes and checks the one-byte two's-complement checksum that ends every frame. The checksum
 * is chosen so that all frame bytes, checksum included, sum to zero modulo 256.
 */
using System;


namespace PortalAPI.Protocol.GRP
{
    public class CRCClass
    {
        /// <summary>
        /// 求校验码
        /// </summary>
        /// <param name="buff">Head+Len+Addr+Cmd+Data</param>
        /// <returns></returns>
        public static byte GetCRC(byte[] buff)
        {
            uint sum = 0;
            foreach (byte valueb in buff)
            {
                sum += valueb;
            }
            // Only the low byte of the sum matters; overflow into higher bits is discarded here.
            byte crc = (byte)(sum & 0x000000FF);
            // The result is the negated sum. For bytes 0x01 and 0x02 the sum is 3, ~3 + 1 is -3,
            // and the cast gives 0xFD; 3 + 0xFD = 0x100, which is 0 modulo 256.
            return (byte)(~crc + 0x01);
        }

        /// <summary>
        /// 检查消息校验是否符合详规范
        /// </summary>
        /// <param name="msgBuff"></param>
        /// <returns></returns>
        public static bool ValidateCRC(byte[] msgBuff)
        {
            // Anything shorter than 5 bytes is rejected without being summed.
            if (msgBuff.Length < 5)
                return false;
            // Every byte but the last is summed, and the result is compared with the last byte.
            byte[] buff = new byte[msgBuff.Length - 1];
            Array.Copy(msgBuff, 0, buff, 0, buff.Length);
            byte crc = GetCRC(buff);
            return crc == msgBuff[msgBuff.Length - 1];
        }
    }
}
