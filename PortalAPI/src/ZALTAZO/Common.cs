/*
 * Reads and checks the raw frame layout the ZALTAZO messages share: a 0xAA header, two type bytes
 * whose 0x20 bit marks an RS485 frame, an optional address byte, a two-byte big-endian body
 * length, the body and a two-byte CRC. Validate checks the header, then the declared length, then
 * the CRC, and skips any check the buffer is too short for.
 */
using System;

namespace PortalAPI.Protocol.ZALTAZO
{
    class Common
    {
        internal static uint GetMessageID(Byte[] recvMsg)
        {
            uint mid = uint.MaxValue;
            if (recvMsg.Length >= 3)
                mid = ((uint)(recvMsg[1] & 0x1f)<<8) + recvMsg[2];
            if (IsRS485(recvMsg))
                mid = (mid << 8) + recvMsg[3];
            return mid;
        }

        /// <summary>
        /// 指定的消息是否来自RS485供电的天线
        /// </summary>
        /// <param name="recvMsg">待分析的消息</param>
        /// <returns>true-来自RS485供电的天线 false-非RS485供电的天线</returns>
        internal static bool IsRS485(Byte[] recvMsg)
        {
            if (recvMsg.Length < 2)
                return false;
            else
                return (recvMsg[1] & 0x20) > 0;
        }

        internal static bool Validate(Byte[] msgbuff)
        {
            int index = 0;
            if (msgbuff.Length >= 1)
            {
                if (msgbuff[index] != 0xaa)
                    return false;
                index++;
            }
            if (msgbuff.Length >= 3)
            {
                if ((msgbuff[index] & 0x20) > 0)
                    index++;
                index += 2;
            }
            if (msgbuff.Length >= index + 2)
            {
                int bodyLength = (msgbuff[index] << 8) + msgbuff[index + 1];
                // index already counts the header, the type bytes and the address if present;
                // adding 2 length bytes and 2 CRC bytes gives index + 4 + body.
                if (bodyLength + index + 4 != msgbuff.Length)
                {
                    return false;
                }
            }
            return Checksum.CheckCRC(msgbuff);
        }
    }
}
