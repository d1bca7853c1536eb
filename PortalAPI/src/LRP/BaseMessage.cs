/*
 * Base class for LRP request messages. It builds the outgoing frame from the fields inherited from
 * MessageFrame (head, address, msgType, msgBody) and stores the device's reply. It then turns that
 * reply into a status code and an error text. The constructor looks up msgType from the class's
 * own short name, so a subclass normally only fills msgBody. Once a reply is assigned to
 * ReceivedData, StatusCode and ErrInfo read it, and Clone resets the status and the reply so the
 * same instance can be sent again.
 */
using PortalAPI.Core;
using PortalAPI.EntityClass;
using System;

namespace PortalAPI.Protocol.LRP
{
    /// <summary>
    /// 基础消息（不需要等待设备回复的消息）
    /// </summary>
    public abstract class BaseMessage : MessageFrame,IMessage
    {
        /// <summary>
        /// 消息是否需要等待设备回复
        /// </summary>
        protected bool isReturn = true;

        /// <summary>
        /// 消息超时时间
        /// </summary>
        protected int timeout = 1000;

        /// <summary>
        /// 接收的数据
        /// </summary>
        protected byte[] rxData = null;

        /// <summary>
        /// 消息解析结果
        /// </summary>
        protected MsgStatusCode statusCode = MsgStatusCode.FFF00;

        /// <summary>
        /// 准备发送的数据
        /// </summary>
        protected byte[] txData = null;

        /// <summary>
        /// 错误信息
        /// </summary>
        protected string errInfo;

        /// <summary>
        /// 执行消息前触发
        /// </summary>
        protected event EventHandler OnExecuting;

        /// <summary>
        /// 执行消息后触发
        /// </summary>
        protected event EventHandler OnExecuted;

        /// <summary>
        /// 构造函数
        /// </summary>
        public BaseMessage()
        {
            // GetMessageType gives the full name, for example
            // "PortalAPI.Protocol.LRP.FrequencyQuery". The text after the last dot
            // ("FrequencyQuery") is the key into MessageType.msgClass. If the key is absent,
            // msgType is left unchanged.
            String strName = GetMessageType();//从PortalAPI下开始计数
            //截取type类型
            strName = strName.Substring(strName.LastIndexOf('.') + 1);
            if (MessageType.msgClass.ContainsKey(strName))
            {
                msgType = MessageType.msgClass[strName];
            }
        }

        /// <summary>
        /// 将xml字符串转换为发送的数据
        /// </summary>
        /// <param name="xmlStr">xml字符串</param>
        /// <returns>发送的数据</returns>
        public virtual byte[] FromXml(string xmlStr)
        {
            // Returns null unless a subclass overrides it.
            return null;
        }

        /// <summary>
        /// Both events are raised with the caller's obj as sender, not this, and only when at least
        /// one handler is attached.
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

        /// <summary>
        /// 获取消息类型
        /// </summary>
        /// <returns></returns>
        public string GetMessageType()
        {
            // Includes the namespace, which the constructors strip before the lookup.
            return this.GetType().ToString();
        }

        /// <summary>
        /// 消息类转换为xml字符串
        /// </summary>
        /// <returns></returns>
        public virtual string ToXml()
        {
            // Returns an empty string unless a subclass overrides it.
            return "";
        }

        /// <summary>
        /// 是否等待设备回复（如果消息属于异步消息，则返回false;如果是同步消息返回true）
        /// </summary>
        public bool IsReturn
        {
            get
            {
                return isReturn;
            }
            set
            {
                isReturn = value;
            }
        }

        /// <summary>
        /// 消息超时时间
        /// </summary>
        public int Timeout
        {
            get
            {
                return timeout;
            }
            set
            {
                timeout = value;
            }
        }

        /// <summary>
        /// 发送的数据
        /// </summary>
        public byte[] TransmitterData
        {
            get
            {
                // The frame is head, length, address, type, body and checksum, so there are 5
                // fixed bytes. For example, a 3-byte body gives length 8 and msgLength 6, which
                // counts every byte after the head and the length byte.
                int length = 5;
                if (msgBody != null)
                {
                    length += msgBody.Length;
                }
                msgLength = (byte)(length - 2);
                txData = new byte[length];
                int i = 0;
                txData[i] = head;
                i++;
                txData[i] = msgLength;
                i++;
                txData[i] = address;
                i++;
                txData[i] = (byte)msgType;
                i++;
                if (msgBody != null)
                {
                    Array.Copy(msgBody, 0, txData, i, msgBody.Length);
                    i += msgBody.Length;
                }
                // The checksum covers every byte except its own last slot.
                byte[] tmpData = new byte[length - 1];
                Array.Copy(txData, tmpData, tmpData.Length);
                crc = CRCClass.GetCRC(tmpData);
                txData[i] = crc;
                i++;

                // The frame is rebuilt on every read, so any array assigned through the setter is
                // replaced the next time the getter runs.
                return txData;
            }

            set
            {
                txData = value;
            }
        }

        /// <summary>
        /// 接收的数据
        /// </summary>
        public byte[] ReceivedData
        {
            get
            {
                return rxData;
            }
            set
            {
                rxData = value;
            }
        }

        /// <summary>
        /// 消息id
        /// </summary>
        public uint MessageID
        {
            get
            {
                uint type = msgType;
                // The ID is the type shifted left 8 bits plus the address, for example type 0x81
                // and address 0x01 give 0x8101. This matches Decode.getRxMessageID on the reply.
                // Type 0x89 is replaced by 0x890A first, giving 0x890A00 plus the address.
                if (msgType == 0x89)
                {
                    type = 0x890A;
                }
                return (type << 8) + address;
            }
        }

        /// <summary>
        /// 消息状态码
        /// </summary>
        public virtual MsgStatusCode StatusCode
        {
            get
            {
                // A 6-byte reply (head, length, address, type, one body byte, checksum) is Ok only
                // when that body byte is 0x10. Any longer reply is Ok. In every other case the
                // stored value stays as it is, which is FFF00 until something is assigned. The
                // getter itself never produces Err.
                if (rxData != null)
                {
                    if (rxData.Length == 6)
                    {
                        if (rxData[4] == 0x10)
                        {
                            statusCode = MsgStatusCode.Ok;
                        }
                    }
                    else if (rxData.Length > 6)
                    {
                        statusCode = MsgStatusCode.Ok;
                    }
                }
                return statusCode;
            }

            set
            {
                statusCode = value;
            }
        }

        /// <summary>
        /// 解析后的错误信息
        /// </summary>
        public virtual string ErrInfo
        {
            get
            {
                // For Err, the code is "LRP" plus the first body byte in hex, for example 0x41
                // gives "LRP41". It is looked up in ErrInfoList, and the raw code is used when
                // there is no entry. When the status is Ok, the previous errInfo is returned,
                // which is null if it was never set.
                if (StatusCode == MsgStatusCode.Err)
                {
                    string errCode = "LRP" + rxData[4].ToString("X2");
                    if (ErrInfoList.ErrDictionary.ContainsKey(errCode))
                    {
                        errInfo = ErrInfoList.ErrDictionary[errCode];
                    }
                    else
                    {
                        errInfo = errCode;
                    }
                }
                else if (StatusCode == MsgStatusCode.FFF00)
                {
                    string errCode = "FFF00";
                    if (ErrInfoList.ErrDictionary.ContainsKey(errCode))
                    {
                        errInfo = ErrInfoList.ErrDictionary[errCode];
                    }
                    else
                    {
                        errInfo = errCode;
                    }
                }
                return errInfo;
            }
        }

        /// <summary>
        /// Always null here. The subclasses shown declare their own ReceivedMessage with a nested
        /// ReceivedInfo type, which hides this one, so a read through a BaseMessage reference still
        /// gets null.
        /// </summary>
        public ReceivedInfo ReceivedMessage
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Returns this same instance, not a copy, after clearing the reply and resetting the
        /// status to FFF00.
        /// </summary>
        public IMessageNotification Clone()
        {
            statusCode = MsgStatusCode.FFF00;
            rxData = null;
            return this;
        }
    }
}
