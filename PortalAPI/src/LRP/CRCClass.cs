/*
 * Computes and checks the one-byte frame checksum: the two's complement of the low byte of the sum
 * of all bytes, so all bytes of a valid frame, checksum included, add up to 0 modulo 256.
 */
using System;

namespace PortalAPI.Protocol.LRP
{
    internal class CRCClass
    {
        public static byte GetCRC(byte[] buff)
        {
            UInt32 sum = 0;
            for (int i = 0; i < buff.Length; i++)
            {
                sum += buff[i];
            }
            byte crc=(byte)(sum & 0xff);
            // For example, bytes A0 03 01 02 sum to 0xA6, and ~0xA6 + 1 gives 0x5A; 0xA6 + 0x5A =
            // 0x100.
            return (byte)(~crc + 1);
        }

        /// <summary>
        /// 检验CRC
        /// </summary>
        /// <param name="msgBuff">消息缓冲区</param>
        /// <returns>是否匹配</returns>
        public static bool ValidateCRC(byte[] msgBuff)
        {
            //长度不能少于5个字节
            if (msgBuff.Length < 5)
            {
                // Anything shorter than 5 bytes cannot be a complete frame.
                return false;
            }
            //移除最后一个字节
            byte[] buff = new byte[msgBuff.Length - 1];
            Array.Copy(msgBuff, 0, buff, 0, buff.Length);
            //计算校验和
            byte crc = GetCRC(buff);
            return crc == msgBuff[msgBuff.Length - 1];
        }
    }
}
