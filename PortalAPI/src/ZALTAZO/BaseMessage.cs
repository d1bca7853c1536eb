/*
 * Provides the shared command-and-reply base for ZALTAZO protocol messages. The constructor
 * resolves the message type code from the runtime class name, and TransmitterData builds the
 * outgoing bytes through GetMsgBuff. Assigning ReceivedData validates an incoming frame and, when
 * its ID matches this type, unpacks the address, body and CRC into the inherited frame fields.
 * StatusCode and ErrInfo report on the stored reply, and Clone resets that reply state so the same
 * instance can be sent again.
 */
using System;
using PortalAPI.Core;
using System.Threading;
using PortalAPI.Common;

namespace PortalAPI.Protocol.ZALTAZO
{
    /// <summary>
    /// 命令应答方式抽象基类
    /// </summary>
    public abstract class BaseMessage : MessageFrame, IMessage, IMessageNotification
    {
        /// <summary>
        /// 错误信息
        /// </summary>
        protected string errInfo;

        /// <summary>
        /// 正在转发消息通知事件
        /// </summary>
        protected event EventHandler OnExecuting;

        /// <summary>
        /// 转发完成消息通知事件
        /// </summary>
        protected event EventHandler OnExecuted;
        /// <summary>
        /// 是否存在返回帧
        /// </summary>
        protected bool isReturn = true;
        /// <summary>
        /// 命令超时时间
        /// </summary>
        protected int timeout = 1000;
        /// <summary>
        /// 原始返回数据
        /// </summary>
        protected byte[] rxData = null;

        /// <summary>
        /// 状态码缓冲
        /// </summary>
        protected MsgStatusCode statusCode = MsgStatusCode.NotSet;
        /// <summary>
        /// 原始发送数据
        /// </summary>
        protected byte[] txData = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public BaseMessage()
        {
            // GetType returns the most derived class even while this base constructor runs, so
            // each subclass resolves its own code.
            string msgClassName = GetMessageType();
            // Keeps only the text after the last dot, so PortalAPI.Protocol.ZALTAZO.Sample becomes
            // Sample. For a nested class, the result still contains the outer class name joined by
            // a plus sign.
            msgClassName = msgClassName.Substring(msgClassName.LastIndexOf('.') + 1);
            if (MessageType.msgClass.ContainsKey(msgClassName))
            {
                // When the name has no entry, msgType keeps its prior value and no error is
                // raised.
                msgType = MessageType.msgClass[msgClassName];
            }
        }

        #region IMessage 接口实现
        /// <summary>
        /// 是否返回
        /// </summary>
        public bool IsReturn 
        {
            get { return this.isReturn; }
            set { this.isReturn = value; }
        }
        /// <summary>
        /// 等待超时时间
        /// </summary>
        public int Timeout
        {
            get { return this.timeout; }
            set { this.timeout = value; }
        }
        /// <summary>
        /// 发送的数据
        /// </summary>
        public byte[] TransmitterData
        {
            get
            {
                // Each read rebuilds the bytes with GetMsgBuff and caches them, so a value
                // assigned through the setter is replaced on the next read.
                this.txData = this.GetMsgBuff();
                return this.txData;
            }
            set
            {
                this.txData = value;
            }
        }
        /// <summary>
        /// 这条消息收到的返回数据
        /// </summary>
        public byte[] ReceivedData
        {
            get
            {
                return this.rxData;
            }
            set
            {
                // The raw bytes are kept even when validation or the ID check below fails; only
                // the body, address and CRC fields depend on those checks.
                this.rxData = value;
                //如果消息正确，且消息ID与该消息实现类ID相同
                if (ZALTAZO.Common.Validate(value))
                {
                    this.IsRS485 = ZALTAZO.Common.IsRS485(value);
                    // RS485帧的ID低字节是地址，去掉后才是消息类型
                    if ((ZALTAZO.Common.GetMessageID(value) >> (IsRS485 ? 8 : 0)) == this.msgType)
                    {
                        if (IsRS485)
                        {
                            // In an RS485 frame byte 3 holds the address, and it is read only
                            // after the ID has matched.
                            this.address = value[3];
                        }
                        // The body starts at index 5, or at index 6 when the address byte is
                        // present. The two bytes just before it give the body length high byte
                        // first, so an RS485 frame reads the length from bytes 4 and 5.
                        int offset = 5 + (IsRS485 ? 1 : 0);
                        if (value.Length >= offset)
                        {
                            ushort length = (ushort)((value[offset - 2] << 8) + value[offset - 1]);
                            // The body plus two CRC bytes must fit; with offset 5 and length 3 the
                            // frame needs at least 10 bytes. A longer frame is accepted, and the
                            // CRC is still taken from its last two bytes.
                            if (offset + length + 2 <= value.Length)
                            {
                                this.bodyLength = length;
                                this.msgBody = new byte[this.bodyLength];
                                Array.Copy(value, offset, this.msgBody, 0, this.bodyLength);
                                this.crc = (ushort)((value[value.Length - 2] << 8) + value[value.Length - 1]);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 消息ID（这条消息的类型）
        /// </summary>
        public uint MessageID
        {
            get
            {
                uint id = msgType;
                if (this.IsRS485)
                {
                    // For RS485 frames the address fills the low byte, so type 0x53 with address
                    // 0x01 gives 0x5301, the same form the ReceivedData setter shifts away.
                    id = ((uint)(msgType << 8)) + this.address;
                }

                return id;
            }
        }
        /// <summary>
        /// 消息通知的状态代码
        /// </summary>
        public virtual MsgStatusCode StatusCode
        {
            get
            {
                // Any stored reply, even one that failed validation, makes this report Success and
                // overwrites a value set earlier. With no reply, the stored code is returned,
                // which is NotSet by default.
                if (rxData != null)
                {
                    statusCode = MsgStatusCode.Success;
                }
                return statusCode;
            }
            set
            {
                statusCode = value;
            }
        }
        /// <summary>
        /// 消息通知的错误信息
        /// </summary>
        public virtual string ErrInfo
        {
            get
            {
                // Only NotSet maps to the fixed code FFF00, which is looked up in ErrInfoList or
                // used as the text itself. For any other status the last stored text is returned,
                // which stays null if none was ever stored.
                if (this.StatusCode == MsgStatusCode.NotSet)
                {
                    string errcode = "FFF00";
                    if (ErrInfoList.ErrDictionary.ContainsKey(errcode))
                    {
                        errInfo = ErrInfoList.ErrDictionary[errcode];
                    }
                    else
                    {
                        errInfo = errcode;
                    }
                }
                // Every read is logged through Log.Debug.
                Log.Debug("errInfo:" + errInfo);
                return this.errInfo;
            }


        }
        /// <summary>
        /// 接收到的消息内容
        /// </summary>
        public ReceivedInfo ReceivedMessage
        {
            get
            {
                // Always null here. The property is not virtual, so a derived class's own
                // ReceivedMessage is seen only through a reference of that derived type.
                return null;
            }
        }
        #endregion

        #region 激活事件

        /// <summary>
        /// Both triggers raise their event only when a handler is attached, and the handler
        /// receives the passed object as sender, not this message.
        /// </summary>
        void IMessage.TrigerOnExecuting(object obj)
        {
            if (OnExecuting != null)
            {
                OnExecuting(obj, EventArgs.Empty);
            }
        }

        void IMessage.TrigerOnExecuted(object obj)
        {
            if (OnExecuted != null)
            {
                OnExecuted(obj, EventArgs.Empty);
            }
        }
        #endregion

        #region protected
        /// <summary>
        /// 获取错误信息
        /// </summary>
        /// <param name="errCode">错误码</param>
        protected internal void getErrInfo(string errCode)
        {
            // Builds the key as "ZALTAZO" plus the type in four hex digits plus the error code. For
            // example, type 0x53 with "01" gives "ZALTAZO005301". If the key has no entry, the key
            // itself becomes the message.
            string str = "ZALTAZO" + msgType.ToString("X4") + errCode;
            if (ErrInfoList.ErrDictionary.ContainsKey(str))
            {
                errInfo = ErrInfoList.ErrDictionary[str];
            }
            else
            {
                errInfo = str;
            }
        }
        #endregion

        #region virtual
        /// <summary>
        /// 根据XML参数，获取要发送的数据
        /// </summary>
        /// <param name="xmlStr"></param>
        /// <returns></returns>
        public virtual byte[] FromXml(string xmlStr)
        {
            // Returns null unless overridden.
            return null;
        }

        #endregion

        #region IMessageNotification 成员

        /// <summary>
        /// 消息类型
        /// </summary>
        /// <returns></returns>
        public string GetMessageType()
        {
            // Returns the full type name with its namespace, which the constructor trims to the
            // bare class name.
            return this.GetType().ToString();
        }
        /// <summary>
        /// 转换成XML格式
        /// </summary>
        /// <returns></returns>
        public virtual string ToXml()
        {
            // Returns an empty string unless overridden.
            return "";
        }
        #endregion


        #region IMessage 成员

        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns></returns>
        public IMessageNotification Clone()
        {
            // Returns this same instance rather than a copy, after clearing the status and the
            // stored reply. msgBody, txData and address are left as they are, so a reused message
            // keeps its last parsed body.
            this.statusCode = MsgStatusCode.NotSet;
            this.rxData = null;
            return this;
        }

        #endregion
    }
}
