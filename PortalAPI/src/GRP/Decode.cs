/*
 * Splits a byte stream into frames and turns them into message objects. Parse joins each chunk
 * with the bytes left over from the last call, then walks for 0xEA headers with a two-byte
 * big-endian length, keeping frames that pass checkData and logging skipped bytes as lost. An
 * incomplete tail is held in recvbuff, so chunks must be passed in stream order to the same
 * instance. ParseMessageNotification maps byte 4 of a frame to a type name in MessageType.msgType
 * and creates that type, while ParseSubMessageNotification hands an inner message to the decoder
 * of another protocol.
 */
using System;
using System.Collections.Generic;

namespace PortalAPI.Protocol.GRP
{
    class Decode : PortalAPI.Core.IProcess
    {
        /// <summary>
        /// Leftover bytes carried between Parse calls: a partial header or a frame whose declared
        /// length is not yet all received.
        /// </summary>
        private byte[] recvbuff;
        List<byte> buffList = new List<byte>();
        public Core.IMessage ConnectMessage
        {
            // Builds a new Gate_CtrbLinkConfirm with argument 0 on each read; DisconnectMessage
            // returns the same kind of object.
            get { return new Gate_CtrbLinkConfirm(0); }
        }

        public Core.IMessage DisconnectMessage
        {
            get { return new Gate_CtrbLinkConfirm(0); }
        }
        /// <summary>
        /// Returns null when the ID from getRxMessageID is not in MessageType.msgType, so callers
        /// must handle an unknown message.
        /// </summary>
        public Core.IMessageNotification ParseMessageNotification(byte[] recvMsg)
        {
            Core.IMessageNotification msgNot = null;
            uint msgID = getRxMessageID(recvMsg);

            if (MessageType.msgType.ContainsKey(msgID))
            {
                // With throwOnError set to true, a map entry that names no type in this namespace
                // throws rather than returning null.
                Type msgType = Type.GetType("PortalAPI.Protocol.GRP." + MessageType.msgType[msgID], true);
                // The mapped type needs a parameterless constructor; the raw frame is then handed
                // over through ReceivedData.
                msgNot = (PortalAPI.Core.IMessageNotification)Activator.CreateInstance(msgType);
                msgNot.ReceivedData = recvMsg;
            }
            return msgNot;
        }

        /// <summary>
        /// Uses a new decoder of the given protocol for each call; a version with no case returns
        /// null.
        /// </summary>
        public static Core.IMessageNotification ParseSubMessageNotification(byte[] subMsg, ProtocolVersion pVer)
        {
            Core.IMessageNotification msgNot = null;
            switch (pVer)
            {
                case ProtocolVersion.ZALTAZO:
                    ZALTAZO.Decode decodeZaltazo = new PortalAPI.Protocol.ZALTAZO.Decode();
                    msgNot = decodeZaltazo.ParseMessageNotification(subMsg);
                    break;
                case ProtocolVersion.LRP:
                    LRP.Decode decodeLrp = new PortalAPI.Protocol.LRP.Decode();
                    msgNot = decodeLrp.ParseMessageNotification(subMsg);
                    break;
                case ProtocolVersion.RRP:
                    RRP.Decode decodeRrp = new PortalAPI.Protocol.RRP.Decode();
                    msgNot = decodeRrp.ParseMessageNotification(subMsg);
                    break;
                default:
                    break;
            }
            return msgNot;
        }

        void Core.IProcess.Parse(byte[] buff, out List<byte[]> msgAry)
        {
            // msgAry is always non-null; it is empty when buff is null or nothing complete has
            // arrived.
            msgAry = new List<byte[]>();
            if (buff != null)
            {
                if (recvbuff == null)
                {
                    recvbuff = buff;
                }
                else
                {
                    byte[] temp = new byte[buff.Length + recvbuff.Length];
                    Array.Copy(recvbuff, 0, temp, 0, recvbuff.Length);
                    Array.Copy(buff, 0, temp, recvbuff.Length, buff.Length);
                    recvbuff = temp;
                }
                // With fewer than 6 bytes buffered, nothing is parsed and all of them stay in
                // recvbuff for the next call.
                if (recvbuff.Length >= 6)
                {
                    byte[] ary = recvbuff;
                    // Cleared first so that only the tail saved in one of the branches below
                    // survives to the next call.
                    recvbuff = null;
                    int offset = 0;
                    // lossLen marks the start of bytes not yet taken into a frame or logged as
                    // lost, so each dropped range is logged once.
                    int lossLen = 0;
                    // The final byte is looked at too, so a trailing 0xEA is carried over.
                    while (offset < ary.Length)
                    {
                        if (ary[offset] == 0xEA)
                        {
                            // True when 6 or fewer bytes remain from this header, e.g. a 10-byte
                            // array with 0xEA at offset 4; the bytes are kept as a partial header.
                            if (offset >= ary.Length - 6)
                            {
                                recvbuff = new byte[ary.Length - offset];
                                Array.Copy(ary, offset, recvbuff, 0, recvbuff.Length);
                                if (offset != lossLen)
                                {
                                    byte[] t = new byte[offset - lossLen];
                                    Array.Copy(ary, lossLen, t, 0, t.Length);
                                    Log.Debug("丢失的数据2：" + Util.ConvertByteArrayToHexString(t));
                                }
                                break;
                            }
                            // Length is big-endian in bytes 1 and 2 and counts what follows them,
                            // so EA 00 05 gives l = 5 and a frame of 8 bytes.
                            int l = (ary[offset + 1] << 8) + ary[offset + 2];
                            if (l > 1100 || l < 3)//一帧数据的最大长度暂定为1100，3为命令+CRC，只有命令和CRC的情况暂时不存在
                            {
                                ++offset;
                                continue;//判断不为帧头，继续从下一个字节开始循环

                            }
                            if (l + 3 > ary.Length - offset)//获取的数据长度小于此包头所标识的长度，跳出循环等待下一次数据的到来
                            {
                                recvbuff = new byte[ary.Length - offset];
                                Array.Copy(ary, offset, recvbuff, 0, recvbuff.Length);
                                // A large declared length that is still incomplete may come from a
                                // false header, so the buffered tail is searched for a later 0xEA
                                // that starts a frame passing checkData.
                                if (l > 200 && recvbuff.Length > 10)
                                {
                                    bool isLossHead = false;
                                    for (int k = 1; k < recvbuff.Length; ++k)
                                    {

                                        if (recvbuff[k] == 0xEA)
                                        {
                                            int len = 0;
                                            if (k <= recvbuff.Length - 6)
                                            {
                                                len = (recvbuff[k + 1] << 8) + recvbuff[k + 2];
                                            }
                                            if (len + 3 <= recvbuff.Length - k)
                                            {
                                                byte[] temp = new byte[len + 3];
                                                Array.Copy(recvbuff, k, temp, 0, temp.Length);
                                                if (checkData(temp))//验证收到的数据是否正确
                                                {
                                                    msgAry.Add(temp);
                                                    // k is measured from the start of recvbuff, which
                                                    // began at offset, so this moves past the recovered
                                                    // frame; the bytes before it are logged as lost.
                                                    offset += k + temp.Length;
                                                    lossLen = offset;
                                                    byte[] lt = new byte[k];
                                                    Array.Copy(recvbuff, 0, lt, 0, lt.Length);
                                                    Log.Debug("丢失的数据5：" + Util.ConvertByteArrayToHexString(lt));
                                                    isLossHead = true;
                                                    recvbuff = null;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    // After a recovered frame the outer loop goes on from the new
                                    // offset; otherwise the tail stays in recvbuff and parsing
                                    // stops.
                                    if (isLossHead)
                                    {
                                        continue;
                                    }
                                }
                                break;
                            }
                            byte[] frame = new byte[l + 3];
                            Array.Copy(ary, offset, frame, 0, frame.Length);
                            //一帧数据处理
                            if (checkData(frame))//验证收到的数据是否正确
                            {
                                msgAry.Add(frame);
                                offset += frame.Length;
                                lossLen = offset;
                            }
                            else
                            {
                                bool isFind = false;
                                // On a failed check, the next 0xEA inside the declared span is
                                // tried as a new header, and the bytes before it are logged.
                                for (int z = offset + 1; z < l + 3 + offset; ++z)
                                {
                                    if (ary[z] == 0xEA)
                                    {
                                        isFind = true;
                                        byte[] t = new byte[z - lossLen];
                                        Array.Copy(ary, lossLen, t, 0, t.Length);
                                        Log.Debug("丢失的数据3：" + Util.ConvertByteArrayToHexString(t));
                                        offset = z;
                                        lossLen = z;
                                        break;
                                    }
                                }
                                if (!isFind)
                                {
                                    byte[] t = new byte[ary.Length - lossLen];
                                    Array.Copy(ary, lossLen, t, 0, t.Length);
                                    Log.Debug("丢失的数据4：" + Util.ConvertByteArrayToHexString(t));
                                    // With no 0xEA in the span, the whole declared frame is
                                    // skipped and logged.
                                    offset = lossLen = (l + 3 + offset);
                                }
                            }
                        }
                        else
                        {
                            // Bytes skipped while searching are only logged when the scan reaches
                            // the last byte.
                            if (offset == ary.Length - 1)
                            {
                                byte[] t = new byte[ary.Length - lossLen];
                                Array.Copy(ary, lossLen, t, 0, t.Length);
                                Log.Debug("丢失的数据1：" + Util.ConvertByteArrayToHexString(t));
                            }
                            ++offset;
                        }
                    }
                }
            }

        }
        /// <summary>
        /// 判断消息的数据堵头和长度以及crc校验
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        private bool checkData(byte[] msg)
        {
            bool flag = false;
            // Five bytes is the least a frame may hold to be checked: header, two length bytes and
            // at least two more.
            if (msg != null && msg.Length >= 5)
            {
                if (msg[0] == 0xEA)
                {
                    // The length field must match the real size, e.g. an 8-byte frame needs bytes
                    // 1 and 2 to read 5.
                    if (((msg[1] << 8) + msg[2]) == (msg.Length - 3))//判断数据长度
                    {
                        if (CRCClass.ValidateCRC(msg))
                        {
                            flag = true;
                        }
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// 应答按帧里的命令字匹配：模块上传的0xA2不是0xA1透传指令的应答
        /// </summary>
        uint Core.IProcess.GetMessageID(byte[] rxMsg)
        {
            // Reads byte 4 without a length check, so rxMsg needs at least five bytes, unlike
            // getRxMessageID, which returns 0 for shorter input.
            return rxMsg[4];
        }

        /// <summary>
        /// 解析出报文的MessageID
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        internal static uint getRxMessageID(byte[] msg)
        {
            uint messageID = 0;

            // A null or short message gives ID 0.
            if (msg != null && msg.Length >= 5)
            {
                messageID = msg[4];//协议版本low_address,messageID
                // ID 0xA2 is handled as 0xA1, so both map to the same message type (for decoding
                // only; replies are matched by IProcess.GetMessageID).
                if (messageID == 0xA2)
                {
                    messageID = 0xA1;
                }
            }
            return messageID;
        }
        /// <summary>
        /// 获取消息体中的数据
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        internal static byte[] getRxMessageData(byte[] msg)
        {
            // Returns null unless there is at least one byte between the 5-byte header and the
            // last byte.
            if (msg == null || msg.Length <= 6)
                return null;

            // Leaves out the first 5 bytes and the last one, so an 8-byte frame gives the 2 bytes
            // at indexes 5 and 6.
            byte[] data = new byte[msg.Length - 6];
            Array.Copy(msg, 5, data, 0, data.Length);
            return data;
        }
    }
}
