using System;
using System.Collections.Generic;
using System.Linq;
using PortalAPI.Core;

namespace PortalAPI.Protocol.RRP
{
    /// <summary>
    /// Reassembles RRP frames from a byte stream; an incomplete tail is kept in recvbuff and joined
    /// with the next chunk.
    /// </summary>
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
                // New bytes are appended after any tail left over from the previous call.
                if (recvbuff == null)
                {
                    recvbuff = buff;
                }
                else
                {
                    //接收数据不为空
                    byte[] arr3 = new byte[buff.Length + recvbuff.Length];
                    Array.Copy(recvbuff, 0, arr3, 0, recvbuff.Length);
                    Array.Copy(buff, 0, arr3, recvbuff.Length, buff.Length);
                    recvbuff = arr3;
                }
                // Below 8 bytes nothing is parsed and everything is kept for the next call.
                if (recvbuff.Length >= 8)
                {
                    //保存接收到的原始数据
                    byte[] recvBuff = recvbuff;

                    //信息清零
                    recvbuff = null;

                    // i is the scan position; flag marks the end of the last consumed frame, so
                    // bytes between flag and a resync point are logged as dropped.
                    int i = 0, flag = 0;

                    while (i < recvBuff.Length - 1)
                    {
                        if ((recvBuff[i] == 0xA5) && (recvBuff[i + 1] == 0x5A))//判断帧头
                        {
                            //帧长度至少为8个字符
                            if (i >= recvBuff.Length - 8)
                            {
                                recvbuff = new byte[recvBuff.Length - i];
                                Array.Copy(recvBuff, i, recvbuff, 0, recvbuff.Length);
                                if (i != flag)
                                {
                                    byte[] tempBuff = new byte[i - flag];
                                    Array.Copy(recvBuff, flag, tempBuff, 0, tempBuff.Length);
                                    Log.Debug("丢失的数据2：" + Util.ConvertByteArrayToHexString(tempBuff));
                                }
                                break;
                            }
                            int tempLen = (recvBuff[i + 2] << 8) + recvBuff[i + 3];// 求得帧长度
                            // Lengths of 8 or less or over 500 are treated as a false header;
                            // scanning moves one byte on.
                            if ((tempLen > 500) || (tempLen <= 8))//丢弃长度为0或者大于500的
                            {
                                i++;
                                continue;
                            }
                            // A partial frame is kept for the next call, but if it claims over 50
                            // bytes and more than 10 are buffered, a valid frame starting inside
                            // it is looked for first in case the claimed length was corrupt.
                            if (tempLen > recvBuff.Length - i)// 如果数据不全
                            {
                                recvbuff = new byte[recvBuff.Length - i];
                                Array.Copy(recvBuff, i, recvbuff, 0, recvbuff.Length);
                                if ((tempLen > 50) && (recvbuff.Length > 10))
                                {
                                    bool flag1 = false;
                                    for (int j = 1; j < recvbuff.Length - 1; j++)
                                    {
                                        if ((recvbuff[j] == 0xA5) && (recvbuff[j + 1] == 0x5A))
                                        {
                                            int tempCrcLen = 0;
                                            if (j <= recvbuff.Length - 8)
                                            {
                                                tempCrcLen = (recvbuff[j + 2] << 8) + recvbuff[j + 3];
                                            }
                                            // When j is too near the end, tempCrcLen stays 0 and
                                            // ValidateMessage rejects the empty buffer.
                                            if (tempCrcLen <= recvbuff.Length - j)
                                            {
                                                byte[] crcBuff = new byte[tempCrcLen];
                                                Array.Copy(recvbuff, j, crcBuff, 0, crcBuff.Length);
                                                if (Common.ValidateMessage(crcBuff))
                                                {
                                                    msgAry.Add(crcBuff);
                                                    // The embedded frame's end in the original buffer is
                                                    // i + j + its length, since j counts from i.
                                                    i = i + j + crcBuff.Length;
                                                    flag = i;
                                                    byte[] tempBuff = new byte[j];
                                                    Array.Copy(recvbuff, 0, tempBuff, 0, tempBuff.Length);
                                                    Log.Debug("丢失的数据5：" + Util.ConvertByteArrayToHexString(tempBuff));
                                                    flag1 = true;
                                                    //清空数据等待重新组包
                                                    recvbuff = null;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    if (flag1)
                                    {
                                        continue;
                                    }
                                }
                                break;
                            }
                            byte[] buffer = new byte[tempLen];
                            Array.Copy(recvBuff, i, buffer, 0, buffer.Length);
                            if (Common.ValidateMessage(buffer))//crc校验
                            {
                                msgAry.Add(buffer);
                                i += buffer.Length;
                                flag = i;
                            }
                            else
                            {
                                bool flag1 = false;
                                // On a failed CRC, resync at the next header inside the claimed
                                // frame; if none, skip the whole claimed length.
                                for (int j = i + 1; j < tempLen + i; j++)
                                {
                                    if ((recvBuff[j] == 0xA5) && ((j + 1 == recvBuff.Length) || (recvBuff[j + 1] == 0x5A)))
                                    {
                                        flag1 = true; 
                                        byte[] tempBuff = new byte[j - flag];
                                        Array.Copy(recvBuff, flag, tempBuff, 0, tempBuff.Length);
                                        Log.Debug("丢失的数据3：" + Util.ConvertByteArrayToHexString(tempBuff));
                                        i = j;
                                        flag = j;
                                        break;
                                    }
                                }
                                if (!flag1)
                                {
                                    byte[] tempBuff = new byte[recvBuff.Length - flag];
                                    Array.Copy(recvBuff, flag, tempBuff, 0, tempBuff.Length);
                                    Log.Debug("丢失的数据4：" + Util.ConvertByteArrayToHexString(tempBuff));
                                    i = flag = tempLen + i; 
                                }
                            }
                        }
                        else
                        {
                            // Reaching the last byte without a header logs everything since flag
                            // as dropped; that last byte is kept below only if it is 0xA5.
                            if (i == recvBuff.Length - 1)
                            {
                                byte[] tempBuff = new byte[recvBuff.Length - flag];
                                Array.Copy(recvBuff, flag, tempBuff, 0, tempBuff.Length);
                                Log.Debug("丢失的数据1：" + Util.ConvertByteArrayToHexString(tempBuff));
                            }
                            i++;
                        }
                    }
                    // 最后一个字节是帧头的第一个字节时留到下一次
                    if ((i == recvBuff.Length - 1) && (recvBuff[i] == 0xA5))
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
            IMessageNotification msgNotification = null;
            // The type byte is first mapped to its request ID, then truncated to a byte and looked
            // up again in the same table.
            byte tempMsgType = (byte)getMessageID(recvMsg);

            if (MessageType.msgType.ContainsKey(tempMsgType))
            {
                System.Type type = Type.GetType("PortalAPI.Protocol.RRP." + 
                    MessageType.msgType[tempMsgType].Name, true);

                // The type is built by reflection from the table entry's Name, and needs a public
                // parameterless constructor.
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
            // MaxValue means too short to hold a type byte; cast to byte it becomes 0xFF for the
            // lookup below.
            uint msgID = UInt32.MaxValue;

            if (recvMsg.Length >= 5)
            {
                //非错误信息，消息ID，直接取出
                msgID = recvMsg[4];
            }

            //检测该相应消息是否为Reply消息
            if (MessageType.msgType.ContainsKey((byte)msgID))
            {
                // A known reply type is reported as the ID of the request it answers.
                msgID = MessageType.msgType[(byte)msgID].RequestID;
            }
            return msgID;
        }

    }
}
