/*
 * Splits the incoming byte stream into LRP frames and maps them to notification objects. Parse
 * appends each chunk to recvbuff and scans it for frames that start with 0xa0 and whose length
 * byte and checksum agree. It returns the finished frames and keeps a partial trailing frame in
 * recvbuff for the next call. ParseMessageNotification takes the ID from a frame and creates the
 * class named in MessageType.msgType by reflection. The static helpers getRxMessageID and
 * getRxMessageData are also used by message classes to match replies and extract their bodies.
 */
using PortalAPI.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PortalAPI.Protocol.LRP
{
    /// <summary>
    /// rx接收的数据进行解析成对应的MessageNotification类
    /// </summary>
    class Decode : IProcess
    {
        /// <summary>
        /// 未解析完的接收数据
        /// </summary>
        private Byte[] recvbuff;

        /// <summary>
        /// 解析后的数据缓存
        /// </summary>
        List<Byte> buffList = new List<byte>();

        /// <summary>
        /// 连接时发送的消息
        /// </summary>
        public IMessage ConnectMessage
        {
            // A new instance is created on each access, and DisconnectMessage returns the same
            // kind of message.
            get { return new WorkAntennaQuery(); }
        }

        /// <summary>
        /// 断开连接时发送的消息
        /// </summary>
        public IMessage DisconnectMessage
        {
            get { return new WorkAntennaQuery(); }
        }

        /// <summary>
        /// 将接收的数据转换为MessageNotification
        /// </summary>
        /// <param name="recvMsg">接收的数据</param>
        /// <returns>MessageNotification</returns>
        public IMessageNotification ParseMessageNotification(byte[] recvMsg)
        {
            // Stays null when the ID has no entry in MessageType.msgType.
            IMessageNotification msgNot = null;
            //计算消息的rxid
            uint rxID = getRxMessageID(recvMsg) >> 8;
            // 0x89的上报按长度区分：长度4为错误(0x8904)，其余为标签数据(0x8900)
            if (rxID == 0x89)
            {
                // For example, a frame with type 0x89 and length byte 0x04 gives 0x8904, and any
                // other length gives 0x8900.
                rxID = (rxID << 8) + (uint)(recvMsg[1] == 0x04 ? 0x04 : 0x00);
            }

            if (MessageType.msgType.ContainsKey(rxID))
            {
                //根据不同rxID类型创建对应类的实例
                Type type = Type.GetType("PortalAPI.Protocol.LRP." + MessageType.msgType[rxID], true);
                // Type.GetType is called with throwOnError true, so a mapped name with no class in
                // this namespace throws. CreateInstance needs a public parameterless constructor.
                msgNot = (IMessageNotification)Activator.CreateInstance(type);
                msgNot.ReceivedData = recvMsg;
            }
            return msgNot;
        }

        /// <summary>
        /// 解析接收到的数据
        /// </summary>
        /// <param name="buff">接收到的数据</param>
        /// <param name="msgAry">解析完成的消息</param>
        void IProcess.Parse(Byte[] buff, out List<Byte[]> msgAry)
        {
            // msgAry is always a non-null list, empty when buff is null or no frame is complete.
            msgAry = new List<Byte[]>();
            //数据为null退出
            if (buff == null)
            {
                return;
            }

            #region 添加至接收缓存中
            // New data is appended behind any leftover bytes from the previous call.
            if (recvbuff == null)
            {
                recvbuff = buff;
            }
            else
            {
                Byte[] tmp = new Byte[buff.Length + recvbuff.Length];
                Array.Copy(recvbuff, 0, tmp, 0, recvbuff.Length);
                Array.Copy(buff, 0, tmp, recvbuff.Length, buff.Length);
                recvbuff = tmp;
            }
            #endregion

            #region 解析数据
            //判断消息是否可用
            if (recvbuff.Length >= 5)
            {
                // Under 5 bytes nothing is scanned and everything stays in recvbuff. Once scanning
                // starts, recvbuff is rebuilt only from the leftovers.
                Byte[] tmp = recvbuff;
                recvbuff = null;
                // This local list, not the field of the same name, collects the bytes of the frame
                // being built.
                List<Byte> buffList = new List<byte>();
                //循环解析数据
                foreach (byte elem in tmp)
                {
                    //消息头
                    if (elem == 0xa0 && buffList.Count > 0)
                    {
                        //不是新消息
                        if (buffList[0] != 0xa0)
                        {
                            // A header byte arriving while the collected bytes do not start with
                            // 0xa0 discards those bytes, and the new frame starts with this byte.
                            buffList.Clear();
                        }
                        else
                        {
                            //计算数据
                            if (checkData(buffList.ToArray()))
                            {
                                // The collected bytes are emitted as a frame only when they
                                // validate at the moment the next 0xa0 arrives.
                                msgAry.Add(buffList.ToArray());
                                buffList.Clear();
                            }
                            else
                            {
                                //继续消息头 是0xa0 但未解析出来
                                if (buffList.Count <= 1 || (buffList[1] + 2) <= buffList.Count)
                                {
                                    buffList.Clear();
                                }
                            }
                        }
                    }
                    // Every byte is appended after the header checks, so a discarded run is
                    // replaced by a run starting at the current byte.
                    buffList.Add(elem);
                }

                //处理最后buffList剩余的数据
                if (buffList.Count > 0 && buffList[0] == 0xa0)
                {
                    if (buffList.Count > 1)
                    {
                        // Only the first length + 2 bytes are checked, and the whole list is
                        // cleared afterwards, so extra bytes past that frame are dropped. An
                        // incomplete frame is kept.
                        int length = buffList[1];
                        if (buffList.Count >= (length + 2))
                        {
                            Byte[] frame = new Byte[length + 2];
                            Byte[] tmpArray = buffList.ToArray();
                            Array.Copy(tmpArray, 0, frame, 0, frame.Length);
                            if (checkData(frame))
                            {
                                msgAry.Add(frame);
                            }
                            buffList.Clear();
                        }
                    }
                }
                else
                {
                    // Trailing bytes that do not start with 0xa0 are discarded.
                    buffList.Clear();
                }

                //将未解析的数据放到buff中
                if (buffList.Count > 0)
                {
                    // A partial frame becomes the start of the buffer for the next Parse call.
                    recvbuff = buffList.ToArray();
                }
            }
            #endregion
        }

        /// <summary>
        /// 检验数据是否符合消息格式
        /// </summary>
        /// <param name="msg">接收的数据</param>
        /// <returns>是否符合格式</returns>
        private bool checkData(byte[] msg)
        {
            // A frame must have at least 5 bytes, header 0xa0, a length byte equal to the count of
            // bytes after the first two, and a matching checksum.
            bool flag = false;
            if (msg != null && msg.Length >= 5)
            {
                if (msg[0] == 0xa0)
                {
                    if (msg[1] == (msg.Length - 2))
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
        /// 获取消息id
        /// </summary>
        /// <param name="rxMsg">消息数据</param>
        /// <returns>消息id</returns>
        uint IProcess.GetMessageID(byte[] rxMsg)
        {
            return getRxMessageID(rxMsg);
        }

        /// <summary>
        /// 获取消息id
        /// </summary>
        /// <param name="msg">消息数据</param>
        /// <returns>消息id</returns>
        internal static uint getRxMessageID(byte[] msg)
        {
            // The ID is the type byte shifted left 8 bits plus the address byte, matching
            // BaseMessage.MessageID. For example, A0 04 01 81 gives 0x8101. For fewer than 4 bytes
            // the type part stays 0.
            uint id = 0;
            if (msg != null && msg.Length >= 4)
            {
                id = msg[3];
            }
            return (id << 8) + msg[2];
        }

        /// <summary>
        /// 获取消息数据
        /// </summary>
        /// <param name="msg">消息数据</param>
        /// <returns>消息体数据</returns>
        internal static byte[] getRxMessageData(byte[] msg)
        {
            // The body is the bytes from index 4 up to the checksum, so a 7-byte frame gives the 2
            // bytes at indexes 4 and 5. Frames of 5 bytes or fewer give null.
            if (msg == null || msg.Length <= 5)
            {
                return null;
            }
            byte[] data = new byte[msg.Length - 5];
            Array.Copy(msg, 4, data, 0, data.Length);
            return data;
        }
    }
}
