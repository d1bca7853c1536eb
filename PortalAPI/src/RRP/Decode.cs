/*
 * Rebuilds RRP frames from a byte stream that arrives in arbitrary chunks. Parse appends each
 * chunk to recvbuff and scans for A5 5A headers. It emits each frame that passes
 * Common.ValidateMessage and logs skipped bytes as lost. An incomplete tail is kept in recvbuff
 * for the next call. ParseMessageNotification turns one frame into a notification object by
 * reflection from its type byte. getMessageID maps reply type bytes to their request IDs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PortalAPI.Core;

namespace PortalAPI.Protocol.RRP
{
    class Decode : IProcess
    {
        /// <summary>
        /// net io byte[]
        /// </summary>
        byte[] recvbuff;

        /// <summary>
        /// always be Firmware version message.
        /// </summary>
        public IMessage ConnectMessage
        {
            // A new message object on every read, so callers never share one instance.
            get { return new MsgFirmwareVersionQuery(); }
        }

        /// <summary>
        /// always be Firmware version message.
        /// </summary>
        public IMessage DisconnectMessage
        {
            get { return new MsgFirmwareVersionQuery(); }
        }

        /// <summary>
        ///  read net buff and get response messages from the net.
        /// </summary>
        /// <param name="buff"></param>
        /// <returns></returns>
        void IProcess.Parse(byte[] buff, out List<byte[]> msgAry)
        {
            msgAry = new List<byte[]>();
            //接收数据不为空
            if (buff != null)
            {
                // New data is appended after any held tail, so a frame split across reads is
                // rebuilt in order.
                if (recvbuff == null)
                {
                    recvbuff = buff;
                }
                else
                {
                    //接收数据不为空
                    byte[] temp = new byte[buff.Length + recvbuff.Length];
                    Array.Copy(recvbuff, 0, temp, 0, recvbuff.Length);
                    Array.Copy(buff, 0, temp, recvbuff.Length, buff.Length);
                    recvbuff = temp;
                }
                // Below 8 bytes no frame can be complete, so everything stays buffered and msgAry
                // comes back empty.
                if (recvbuff.Length >= 8)
                {
                    //保存接收到的原始数据
                    byte[] data = recvbuff;

                    //信息清零
                    recvbuff = null;

                    // i is the scan position; lostIndex marks the end of the last consumed frame,
                    // so bytes between lostIndex and a resync point are logged as dropped.
                    int i = 0, lostIndex = 0;

                    // Stops one byte before the end because the header test reads data[i + 1].
                    while (i < data.Length - 1)
                    {
                        if ((data[i] == 0xA5) && (data[i + 1] == 0x5A))//判断帧头
                        {
                            //帧长度至少为8个字符
                            if (i >= data.Length - 8)
                            {
                                // A header with 8 or fewer bytes after its start is carried over
                                // whole. For example, with 20 bytes and a header at 12, bytes
                                // 12..19 are kept.
                                recvbuff = new byte[data.Length - i];
                                Array.Copy(data, i, recvbuff, 0, recvbuff.Length);
                                if (i != lostIndex)
                                {
                                    byte[] tempBuff = new byte[i - lostIndex];
                                    Array.Copy(data, lostIndex, tempBuff, 0, tempBuff.Length);
                                    Log.Debug("丢失的数据2：" + Util.ConvertByteArrayToHexString(tempBuff));
                                }
                                break;
                            }
                            // Big-endian total length; for example, 01 2C is 300.
                            int tempLen = (data[i + 2] << 8) + data[i + 3];// 求得帧长度
                            if ((tempLen > 500) || (tempLen <= 8))//丢弃长度为0或者大于500的
                            {
                                // A length of 8 or less, or over 500, marks a false header, so the
                                // scan moves on by one byte.
                                i++;
                                continue;
                            }
                            if (tempLen > data.Length - i)// 如果数据不全
                            {
                                // The frame runs past the data, so the tail from the header onward
                                // is kept for the next call.
                                recvbuff = new byte[data.Length - i];
                                Array.Copy(data, i, recvbuff, 0, recvbuff.Length);
                                // For a long declared length with more than 10 bytes held, the
                                // tail is searched for a later header that starts a complete,
                                // valid frame. If one is found, it is emitted, the bytes before it
                                // are logged as lost, the tail is discarded and scanning resumes
                                // after it.
                                if ((tempLen > 50) && (recvbuff.Length > 10))
                                {
                                    bool found = false;
                                    for (int j = 1; j < recvbuff.Length - 1; j++)
                                    {
                                        if ((recvbuff[j] == 0xA5) && (recvbuff[j + 1] == 0x5A))
                                        {
                                            int tempCrcLen = 0;
                                            // When fewer than 8 bytes follow j, the length stays
                                            // 0; the resulting empty buffer then fails validation.
                                            if (j <= recvbuff.Length - 8)
                                            {
                                                tempCrcLen = (recvbuff[j + 2] << 8) + recvbuff[j + 3];
                                            }
                                            if (tempCrcLen <= recvbuff.Length - j)
                                            {
                                                byte[] crcBuff = new byte[tempCrcLen];
                                                Array.Copy(recvbuff, j, crcBuff, 0, crcBuff.Length);
                                                if (Common.ValidateMessage(crcBuff))
                                                {
                                                    msgAry.Add(crcBuff);
                                                    // j counts from the start of recvbuff, which is
                                                    // data[i], so the frame ends at absolute index i + j
                                                    // + length.
                                                    i = i + j + crcBuff.Length;
                                                    lostIndex = i;
                                                    byte[] tempBuff = new byte[j];
                                                    Array.Copy(recvbuff, 0, tempBuff, 0, tempBuff.Length);
                                                    Log.Debug("丢失的数据5：" + Util.ConvertByteArrayToHexString(tempBuff));
                                                    found = true;
                                                    //清空数据等待重新组包
                                                    recvbuff = null;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    if (found)
                                    {
                                        continue;
                                    }
                                }
                                // No later frame was recovered, so the loop ends with the tail
                                // held.
                                break;
                            }
                            byte[] buffer = new byte[tempLen];
                            Array.Copy(data, i, buffer, 0, buffer.Length);
                            if (Common.ValidateMessage(buffer))//crc校验
                            {
                                msgAry.Add(buffer);
                                i += buffer.Length;
                                lostIndex = i;
                            }
                            else
                            {
                                bool found = false;
                                // On a checksum or framing failure, the declared span is searched
                                // for the next A5 followed by 5A, or an A5 that is the final byte.
                                // For example, with a bad 20-byte frame at 0 and a header at 7,
                                // bytes 0..6 are logged and scanning resumes at 7.
                                for (int j = i + 1; j < tempLen + i; j++)
                                {
                                    if ((data[j] == 0xA5) && ((j + 1 == data.Length) || (data[j + 1] == 0x5A)))
                                    {
                                        found = true; 
                                        byte[] tempBuff = new byte[j - lostIndex];
                                        Array.Copy(data, lostIndex, tempBuff, 0, tempBuff.Length);
                                        Log.Debug("丢失的数据3：" + Util.ConvertByteArrayToHexString(tempBuff));
                                        i = j;
                                        lostIndex = j;
                                        break;
                                    }
                                }
                                if (!found)
                                {
                                    byte[] tempBuff = new byte[data.Length - lostIndex];
                                    Array.Copy(data, lostIndex, tempBuff, 0, tempBuff.Length);
                                    Log.Debug("丢失的数据4：" + Util.ConvertByteArrayToHexString(tempBuff));
                                    // With no header inside the span, the scan jumps past the
                                    // whole declared length; the log shows every byte from
                                    // lostIndex to the end of the data.
                                    i = lostIndex = tempLen + i; 
                                }
                            }
                        }
                        else
                        {
                            // Reaching the last byte without a header logs everything since
                            // lostIndex as dropped; that last byte is kept below only if it is 0xA5.
                            if (i == data.Length - 1)
                            {
                                byte[] tempBuff = new byte[data.Length - lostIndex];
                                Array.Copy(data, lostIndex, tempBuff, 0, tempBuff.Length);
                                Log.Debug("丢失的数据1：" + Util.ConvertByteArrayToHexString(tempBuff));
                            }
                            i++;
                        }
                    }
                    // 最后一个字节是帧头的第一个字节时留到下一次
                    if ((i == data.Length - 1) && (data[i] == 0xA5))
                    {
                        recvbuff = new byte[] { 0xA5 };
                    }
                }
            }
        }

        /// <summary>
        /// parse byte array to IMessageNotification
        /// </summary>
        /// <param name="recvMsg"></param>
        /// <returns></returns>
        public IMessageNotification ParseMessageNotification(byte[] recvMsg)
        {
            // The type byte is first mapped through getMessageID, and that value is then looked up
            // again in MessageType.msgType for the class name. The class must exist in
            // PortalAPI.Protocol.RRP with a parameterless constructor. Unknown IDs give null.
            IMessageNotification msgNotification = null;
            byte tempMsgType = (byte)getMessageID(recvMsg);

            if (MessageType.msgType.ContainsKey(tempMsgType))
            {
                System.Type type = Type.GetType("PortalAPI.Protocol.RRP." + 
                    MessageType.msgType[tempMsgType].Name, true);

                msgNotification = (IMessageNotification)Activator.CreateInstance(type);
                msgNotification.ReceivedData = recvMsg;
            }

            return msgNotification;
        }

        /// <summary>
        /// get message id from bytes array.
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public uint GetMessageID(byte[] msg)
        {
            return getMessageID(msg);
        }

        /// <summary>
        /// get message id from bytes array.
        /// </summary>
        /// <param name="recvMsg"></param>
        /// <returns></returns>
        internal uint getMessageID(byte[] recvMsg)
        {
            // UInt32.MaxValue marks a frame too short to hold a type byte; cast to byte for the
            // lookup, it becomes 0xFF.
            uint msgID = UInt32.MaxValue;

            if (recvMsg.Length >= 5)
            {
                //非错误信息，消息ID，直接取出
                msgID = recvMsg[4];
            }

            //检测该相应消息是否为Reply消息
            if (MessageType.msgType.ContainsKey((byte)msgID))
            {
                // A reply's type byte is replaced by the ID of the request it answers, so replies
                // can be matched to pending requests.
                msgID = MessageType.msgType[(byte)msgID].RequestID;
            }
            return msgID;
        }

    }
}
