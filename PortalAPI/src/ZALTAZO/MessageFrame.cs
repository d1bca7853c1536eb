/*
 * Base for every ZALTAZO message: it holds the frame fields and builds the outgoing bytes.
 * Subclasses set msgType and msgBody. GetMsgBuff lays out the header, the type (0x20 added to its
 * first byte for RS485), the optional address, the big-endian body length, the body and a CRC over
 * everything after the header. ERROR_DICTIONARY maps reader error codes to texts.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using PortalAPI.Core;

namespace PortalAPI.Protocol.ZALTAZO
{
	public abstract class MessageFrame
	{
        /// <summary>
        /// RFID消息类型
        /// </summary>
        protected UInt16 msgType;

        /// <summary>
        /// 消息头
        /// </summary>
        protected Byte msgHeader = 0xAA;

        /// <summary>
        /// 读写器地址
        /// </summary>
        internal protected Byte address = 0;

        /// <summary>
        /// 消息体长度
        /// </summary>
        protected UInt16 bodyLength;

        /// <summary>
        /// 消息体
        /// </summary>
        protected byte[] msgBody = new byte[0];


        /// <summary>
        /// CRC校验
        /// </summary>
        protected UInt16 crc;

        /// <summary>
        /// 消息是否同来自RS485（非直连供电）的天线
        /// </summary>
        public bool IsRS485 = false;

        /// <summary>
        /// 消息基类
        /// </summary>
        protected MessageFrame(){}


        /// <summary>
        /// 取得报文字节流
        /// </summary>
        /// <returns>报文字节流</returns>
        public Byte[] GetMsgBuff() {
            // 7 bytes cover the header, two type bytes, two length bytes and two CRC bytes, and
            // RS485 adds the address byte; a 1-byte body gives 8 bytes, or 9 over RS485.
            int length = 7 + msgBody.Length;
            if(IsRS485) length ++;
            Byte[] Buff = new Byte[length];
            int index=0;
            Buff[index] = msgHeader;index++;
            Buff[index] = (Byte)((this.msgType & 0xff00) >> 8);
            if (IsRS485)
                Buff[index] += 0x20;
            index++;
            Buff[index] = (Byte)(this.msgType & 0xff);index++;
            if (IsRS485)
            {
                Buff[index] = address;
                index++;
            }
            // The length written comes from msgBody.Length, not from the bodyLength field.
            Buff[index] = (Byte)((this.msgBody.Length & 0xff00) >> 8);index++;
            Buff[index] = (Byte)(this.msgBody.Length & 0xff);index++;

            System.Array.Copy(this.msgBody, 0, Buff, index, this.msgBody.Length);
            index += this.msgBody.Length;
            // length - 3 leaves out the header and the two CRC slots, so the CRC covers the type,
            // address, length and body.
            Byte[] tmpChecksum = new Byte[length-3];
            System.Array.Copy(Buff, 1, tmpChecksum, 0, tmpChecksum.Length);
            Byte[] checksum = Checksum.ComputeCRC(tmpChecksum, tmpChecksum.Length);
            System.Array.Copy(checksum, 0, Buff, index, 2);
            return Buff;
        }
        /// <summary>
        /// 标签协议:错误码对照
        /// </summary>
        public static Dictionary<byte, string> ERROR_DICTIONARY = new Dictionary<byte, string>
            {
              {0x00,"错误的类型号"},
              {0x01,"CRC校验错误"},
              {0x02,"错误的MID"},
              {0x03,"协议控制字其他错误"},
              {0x04,"当前状态无法执行该指令"},
              {0x05,"指令队列已满"},
              {0x06,"消息参数不完整"},
              {0x07,"帧长度超过限制"},
              {0x08,"其他错误"}
            };
	}
}
