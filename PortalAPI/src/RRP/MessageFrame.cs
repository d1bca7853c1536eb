/*
 * Defines the RRP frame fields and builds a complete outgoing frame from them.
 */
using System;

namespace PortalAPI.Protocol.RRP
{
    public abstract class MessageFrame
    {
        protected byte[] msgHeader = new byte[] { 0xA5, 0x5A };

        protected ushort msgLength;                 // 消息长度
        protected byte msgType;                     // 消息类型
        protected byte[] msgBody = new byte[0];     // 消息体
        protected byte crc;                         // CRC校验
        protected byte[] msgEnd = new byte[] { 0x0D, 0x0A };     // 消息结尾

        public byte[] GetMsgBuff()
        {
            // Length is the body size plus 8 bytes of overhead (2 header, 2 length, 1 type, 1
            // checksum, 2 trailer); for example, a 3-byte body gives 11, written as 00 0B.
            this.msgLength = (ushort)(8 + this.msgBody.Length);

            byte[] MsgBuf = new byte[this.msgLength];

            int index = 0;

            Array.Copy(msgHeader, 0, MsgBuf, 0, 2);//RRP消息头
            index += 2;
            MsgBuf[index] = (byte)(msgLength >> 8);
            index++;
            MsgBuf[index] = (byte)(msgLength & 0xFF);
            index++;
            MsgBuf[index] = msgType;
            index++;
            Array.Copy(msgBody, 0, MsgBuf, index, msgBody.Length);
            index += msgBody.Length;
            // Computed only after the length, type and body are in place, over indices 2 up to the
            // checksum slot. For the 3-byte body, that is indices 2..7, with the result stored at
            // index 8.
            crc = Checksum.ComputeCRC(MsgBuf, MsgBuf.Length - 3);
            MsgBuf[index] = crc;
            index++;
            Array.Copy(msgEnd, 0, MsgBuf, index, 2);

            return MsgBuf;
        }
    }
}
