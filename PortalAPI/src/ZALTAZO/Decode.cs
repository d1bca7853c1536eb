/*
 * Splits the raw byte stream from the reader into CRC-checked frames and turns one frame into a
 * typed notification object. Parse joins each chunk to the bytes left over from the previous call,
 * scans for 0xAA headers and emits each complete frame whose CRC passes. It keeps an incomplete
 * tail for the next call and logs the bytes it skips as lost. ParseMessageNotification maps a
 * frame's type through MessageType.msgType to a class name in this namespace, creates that class
 * by reflection and gives it the bytes. Connect and disconnect both use a reader info query.
 */
using System;
using System.Collections.Generic;
using PortalAPI.Core;
using PortalAPI.EntityClass;

namespace PortalAPI.Protocol.ZALTAZO
{
    class Decode : IProcess
    {

        /// <summary>
        /// Bytes not yet consumed, carried between Parse calls; null when nothing is pending. Parse
        /// clears it before scanning and refills it only with an incomplete trailing frame.
        /// </summary>
        private Byte[] recvbuff = null;

        public IMessage ConnectMessage
        {
            get
            {
                return new MsgReaderInfoQuery();
            }
        }

        public IMessage DisconnectMessage
        {
            get
            {
                return new MsgReaderInfoQuery();
            }
        }

        void IProcess.Parse(byte[] buff, out List<byte[]> msgAry)
        {
            // The caller always receives a new list, empty when buff is null or no complete frame
            // is found.
            msgAry = new List<byte[]>();
            if (buff != null)
            {
                if (recvbuff == null)
                {
                    recvbuff = buff;
                }
                else
                {
                    // New data goes after the pending bytes, so a frame split across two reads is
                    // put back together.
                    Byte[] temp = new byte[buff.Length + recvbuff.Length];
                    Array.Copy(recvbuff, 0, temp, 0, recvbuff.Length);
                    Array.Copy(buff, 0, temp, recvbuff.Length, buff.Length);
                    recvbuff = temp;
                }
                // Under 7 bytes no frame can be complete, so all data waits in recvbuff for the
                // next call.
                if (recvbuff.Length >= 7)
                {
                    Byte[] tmpBuff = recvbuff;
                    recvbuff = null;
                    int index = 0;
                    // lostIndex marks the end of the last consumed frame; the bytes between it and
                    // the next usable header are what gets logged as lost.
                    int lostIndex = 0;

                    while (index < tmpBuff.Length)
                    {
                        if (tmpBuff[index] == 0xAA)
                        {
                            int msgMinLength = 7;
                            // Length is read at offset 3; the minimum frame is 7 bytes (header, 2
                            // type, 2 length, 2 CRC). An RS485 frame (0x20 in the first type byte)
                            // has an address byte before the length: offset 4, at least 8 bytes.
                            int lengthOffset = 3;
                            if (index + 1 < tmpBuff.Length && (tmpBuff[index + 1] & 0x20) > 0)
                            {
                                lengthOffset = 4;
                                msgMinLength = 8;
                            }
                            // Too few bytes remain after this header to hold even a minimal frame,
                            // so the tail is kept for the next call and any skipped bytes before
                            // it are logged.
                            if (index > tmpBuff.Length - msgMinLength)
                            {
                                recvbuff = new byte[tmpBuff.Length - index];
                                Array.Copy(tmpBuff, index, recvbuff, 0, recvbuff.Length);
                                if (index != lostIndex)
                                {
                                    Byte[] d = new Byte[index - lostIndex];
                                    Array.Copy(tmpBuff, lostIndex, d, 0, d.Length);
                                    Log.Debug("丢失的数据2：" + Protocol.ZALTAZO.Util.ConvertByteArrayToHexString(d));
                                }
                                break;
                            }

                            int bodyLength = (tmpBuff[index + lengthOffset] << 8) + tmpBuff[index + lengthOffset + 1];
                            // A body over 1024 bytes is treated as a false header, and the search
                            // resumes one byte later.
                            if (bodyLength > 1024)      // 不应出现超长数据
                            {// 假帧头
                                index++;                // 向后移动一字节，继续寻找帧头
                                continue;
                            }
                            // Example: a plain header at index 0 with body length 10 needs 17
                            // bytes; if the buffer holds 12, those 12 are kept and scanning stops.
                            if (bodyLength + msgMinLength > tmpBuff.Length - index)        // 消息未接收完整
                            {
                                recvbuff = new byte[tmpBuff.Length - index];
                                Array.Copy(tmpBuff, index, recvbuff, 0, recvbuff.Length);

                                // For a long pending frame (body over 50), the held bytes are
                                // searched for a later 0xAA that starts a complete frame whose CRC
                                // passes. If one is found, the bytes before it are logged as lost,
                                // the frame is emitted and scanning resumes after it.
                                if (bodyLength > 50 && recvbuff.Length >= msgMinLength + 1)   // 开始校验数据是否已丢失
                                {
                                    bool successed = false;
                                    for (int tmpIndex = 1; tmpIndex < recvbuff.Length; tmpIndex++)
                                    {
                                        if (recvbuff[tmpIndex] == 0xAA)
                                        {
                                            int tmpBodyLength = 0;
                                            if (tmpIndex <= recvbuff.Length - msgMinLength)
                                                tmpBodyLength = (recvbuff[tmpIndex + lengthOffset] << 8) + recvbuff[tmpIndex + lengthOffset + 1];
                                            if (tmpBodyLength + msgMinLength <= recvbuff.Length - tmpIndex)
                                            {
                                                Byte[] tmpMsg = new byte[msgMinLength + tmpBodyLength];
                                                Array.Copy(recvbuff, tmpIndex, tmpMsg, 0, tmpMsg.Length);
                                                if (ZALTAZO.Checksum.CheckCRC(tmpMsg))
                                                {
                                                    msgAry.Add(tmpMsg);
                                                    // tmpIndex counts from the start of recvbuff, which
                                                    // begins at index, so adding both gives the position
                                                    // in tmpBuff just past the found frame.
                                                    index = index + tmpIndex + tmpMsg.Length;
                                                    lostIndex = index;
                                                    Byte[] d = new Byte[tmpIndex];
                                                    Array.Copy(recvbuff, 0, d, 0, d.Length);
                                                    Log.Debug("丢失的数据5：" + Protocol.ZALTAZO.Util.ConvertByteArrayToHexString(d));
                                                    successed = true;
                                                    // The held tail is dropped because scanning
                                                    // continues in tmpBuff from the new index.
                                                    recvbuff = null;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    if (successed)
                                        continue;
                                }
                                // No later frame was recovered, so the incomplete tail stays in
                                // recvbuff and the scan ends.
                                break;

                            }
                            else                                                // 完整消息
                            {
                                Byte[] tmpMsg = new byte[msgMinLength + bodyLength];
                                Array.Copy(tmpBuff, index, tmpMsg, 0, tmpMsg.Length);
                                // A frame whose CRC passes is emitted and the scan jumps past it.
                                if (ZALTAZO.Checksum.CheckCRC(tmpMsg))
                                {
                                    msgAry.Add(tmpMsg);
                                    index += tmpMsg.Length;
                                    lostIndex = index;
                                }
                                else
                                {
                                    // On a CRC failure the scan restarts at the next 0xAA inside
                                    // the claimed frame span and logs the bytes it skipped. If
                                    // there is no such byte, the whole span is logged and skipped.
                                    bool tmpFound = false;
                                    for (int tmpIndex = index + 1; tmpIndex < msgMinLength + bodyLength + index; tmpIndex++)
                                    {
                                        if (tmpBuff[tmpIndex] == 0xAA)
                                        {
                                            tmpFound = true;
                                            Byte[] d = new Byte[tmpIndex - lostIndex];
                                            Array.Copy(tmpBuff, lostIndex, d, 0, d.Length);
                                            Log.Debug("丢失的数据3：" + Protocol.ZALTAZO.Util.ConvertByteArrayToHexString(d));
                                            index = tmpIndex;
                                            lostIndex = tmpIndex;
                                            break;
                                        }
                                    }
                                    if (!tmpFound)
                                    {
                                        Byte[] d = new Byte[tmpBuff.Length - lostIndex];
                                        Array.Copy(tmpBuff, lostIndex, d, 0, d.Length);
                                        Log.Debug("丢失的数据4：" + Protocol.ZALTAZO.Util.ConvertByteArrayToHexString(d));
                                        index = lostIndex = msgMinLength + bodyLength + index;
                                    }
                                }

                            }
                        }
                        else
                        {
                            // Bytes that are not headers are skipped. If the buffer ends without
                            // another header, everything since the last consumed frame is logged
                            // as lost.
                            if (index == tmpBuff.Length - 1)
                            {
                                Byte[] d = new Byte[tmpBuff.Length - lostIndex];
                                Array.Copy(tmpBuff, lostIndex, d, 0, d.Length);
                                Log.Debug("丢失的数据1：" + Protocol.ZALTAZO.Util.ConvertByteArrayToHexString(d));
                            }
                            index++;
                        }
                    }
                }
            }
        }

        public IMessageNotification ParseMessageNotification(byte[] recvMsg)
        {
            // Returns null for a type that has no entry in MessageType.msgType.
            IMessageNotification notification = null;
            ushort msgType = GetMessageType(recvMsg);
            if (MessageType.msgType.ContainsKey(msgType))
            {
                // With throwOnError true, a mapped name that has no class in this namespace
                // throws. Activator then needs a parameterless constructor on that class.
                Type type = Type.GetType("PortalAPI.Protocol.ZALTAZO."+MessageType.msgType[msgType], true);
                notification = (IMessageNotification)Activator.CreateInstance(type, null);
                // Setting ReceivedData validates the frame and fills the body fields.
                notification.ReceivedData = recvMsg;
            }
            return notification;
        }

        public ushort GetMessageType(Byte[] msg)
        {
            ushort ret = 0;
            // Unlike GetMessageID, this leaves out the RS485 address byte and masks off the flag.
            // It returns 0 for frames shorter than 3 bytes.
            if (msg.Length >= 3)
                ret = (ushort)(((msg[1] & 0x1f) << 8) + msg[2]);
            return ret;
        }

        public uint GetMessageID(Byte[] msg)
        {
            return ZALTAZO.Common.GetMessageID(msg);
        }
    }
}
