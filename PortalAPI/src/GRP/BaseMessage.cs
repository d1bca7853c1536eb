/*
 * Base class for commands the host sends to a reader. The constructor looks up the message type
 * code by the class's short name. TransmitterData builds the outgoing frame from that code and
 * msgBody and appends a checksum from CRCClass. The reply frame is stored through ReceivedData,
 * and StatusCode and ErrInfo read its type and status bytes. OnExecuting and OnExecuted are raised
 * through the explicit IMessage methods so derived commands can run steps before and after
 * sending. Clone resets the reply state and returns the same instance, so the object can be sent
 * again.
 */
using System;
using PortalAPI.Core;
using PortalAPI.Tools;


namespace PortalAPI.Protocol.GRP
{
    /// <summary>
    /// 主动发送的基类
    /// </summary>
    public abstract class BaseMessage : MessageFrame, IMessage, IMessageNotification
    {
        #region 外部扩展方法
        /// <summary>
        /// 返回消息内容（Xml格式）
        /// </summary>
        /// <returns></returns>
        public virtual string ToXml()
        {
            // The base version returns an empty string; derived messages that support XML override
            // it.
            return "";
        }

        /// <summary>
        /// Xml格式的数据的变换
        /// </summary>
        /// <param name="xmlStr"></param>
        /// <returns></returns>
        public virtual byte[] FromXml(string xmlStr)
        {
            // The base version returns null; derived messages override it to turn XML into body
            // bytes.
            return null;
        }
        #endregion

        #region 构造函数
        public BaseMessage()
        {
            // GetType().ToString() yields the namespace-qualified name, for example
            // "PortalAPI.Protocol.LRP.ReadTag". The next line keeps only the part after the last
            // dot, "ReadTag", which is the key used in MessageType.msgClass.
            string typeName = GetMessageType();
            typeName = typeName.Substring(typeName.LastIndexOf('.') + 1);
            // If the short name is not registered, msgType keeps whatever value MessageFrame gave
            // it, and the frame goes out with that type byte.
            if (MessageType.msgClass.ContainsKey(typeName))
            {
                this.msgType = MessageType.msgClass[typeName];
            }
        }

        /// <summary>
        /// 主动发送需要有返回
        /// </summary>
        protected bool isReturn = true;
        /// <summary>
        /// 主动发送需要有返回
        /// </summary>
        public bool IsReturn
        {
            get { return isReturn; }
            set { isReturn = value; }
        }

        /// <summary>
        /// 主动发送的方法执行最大的时间限制
        /// </summary>
        public int Timeout
        {
            get { return timeout; }
            set { timeout = value; }
        }

        /// <summary>
        /// 主动发送的方法执行最大的时间限制
        /// </summary>
        protected int timeout = 500;
        #endregion

        #region 串口属性
        /// <summary>
        /// Raw reply frame exactly as stored through ReceivedData. StatusCode and ErrInfo read byte
        /// 4 of it as the type and byte 5 as the status, and derived classes pass it to
        /// Decode.getRxMessageData to extract the payload.
        /// </summary>
        protected byte[] rxData = null;

        /// <summary>
        /// 发送的数据
        /// </summary>
        public byte[] TransmitterData
        {
            get
            {
                // Six fixed bytes: head, two length bytes, address, type and checksum. For
                // example, a 7-byte body gives len 13.
                int len = 6;
                if (msgBody != null) len += msgBody.Length;
                // The length field counts the address, type, body and checksum bytes, which is
                // everything after the head and the two length bytes. With len 13 it is 10.
                msgLength = (ushort)(len - 3);
                // A new array is built on every read, so the checksum always matches the current
                // msgBody. Any array stored through the setter is replaced the next time this
                // getter runs.
                txData = new byte[len];
                int retIndex = 0;
                txData[retIndex] = head;
                retIndex++;
                // The length is written big-endian, high byte first.
                txData[retIndex] = (byte)(msgLength >> 8);
                retIndex++;
                txData[retIndex] = (byte)(msgLength & 0xFF);
                retIndex++;
                txData[retIndex] = address;
                retIndex++;
                txData[retIndex] = (byte)msgType;
                retIndex++;
                if (msgBody != null)
                {
                    Array.Copy(msgBody, 0, txData, retIndex, msgBody.Length);
                    retIndex += msgBody.Length;
                }
                // The checksum covers every byte except the final slot, which is still empty at
                // this point.
                byte[] crcBytes = new byte[len - 1];
                Array.Copy(txData, 0, crcBytes, 0, crcBytes.Length);
                crc = CRCClass.GetCRC(crcBytes);
                // retIndex is len - 1 here, the last slot of the frame.
                txData[retIndex] = crc;
                retIndex++;
                return txData;
            }
            set
            {
                txData = value;
            }
        }

        /// <summary>
        /// 中间变量
        /// </summary>
        protected byte[] txData = null;

        /// <summary>
        /// 接收的数据对象
        /// </summary>
        public byte[] ReceivedData
        {
            get { return rxData; }
            set { rxData = value; }
        }

        /// <summary>
        /// 返回的消息ID
        /// </summary> 
        public uint MessageID
        {
            get
            {
                // A message whose type is 0xa2 reports ID 0xa1. Every other message reports its
                // own type code.
                uint retVal = msgType;
                if (msgType == 0xa2)
                {
                    retVal = 0xa1;
                }
                return retVal;
            }
        }
        #endregion

        #region 返回执行结果状态
        /// <summary>
        /// Cached result. It stays ExecutionProcess until a reply of at least 7 bytes is examined,
        /// the setter changes it, or Clone resets it.
        /// </summary>
        protected MsgStatusCode statusCode = MsgStatusCode.ExecutionProcess;

        /// <summary>
        /// 状态查询
        /// </summary>
        public virtual MsgStatusCode StatusCode
        {
            get
            {
                // Frames shorter than 7 bytes, and a null frame, leave the cached status
                // unchanged. The checks below can only move the status to Success. Failure is
                // chosen only when none of them matched and the status is still ExecutionProcess,
                // so a result persists across repeated reads until Clone or the setter resets it.
                if ((rxData != null) && (rxData.Length >= 7))
                {
                    if (rxData[5] == 0x00) statusCode = MsgStatusCode.Success;  //状态位0x00代表成功
                    // For type 0xa1, a reply longer than 10 bytes counts as success whatever byte
                    // 5 holds.
                    if (rxData[4] == 0xa1 && rxData.Length > 10) statusCode = MsgStatusCode.Success;  //如果为0xa1读取标签数据，则代表成功
                    // The length guard above already ensures more than 6 bytes, so these four
                    // types always count as success.
                    if (rxData[4] == 0x5a || rxData[4] == 0x5b || rxData[4] == 0x60 || rxData[4] == 0x67) if (rxData.Length > 6) statusCode = MsgStatusCode.Success;  //这些指令带有返回数据，则代表成功
                    if (statusCode == MsgStatusCode.ExecutionProcess)   //为正在执行则代表失败
                    {
                        statusCode = MsgStatusCode.Failure;
                        // The key is "GRP" plus the status byte in two uppercase hex digits;
                        // status 0x1C gives "GRP1C". An unknown code leaves errInfo unchanged.
                        if (ErrInfoList.ErrDictionary.ContainsKey("GRP"+rxData[5].ToString("X2")))
                            errInfo = ErrInfoList.ErrDictionary["GRP" + rxData[5].ToString("X2")];
                    }
                }
                return statusCode;
            }
            set
            {
                statusCode = value;
            }
        }              
        #endregion

        #region 错误信息
        /// <summary>
        /// Null until ErrInfo or StatusCode assigns it.
        /// </summary>
        protected string errInfo;

        /// <summary>
        /// 错误信息
        /// </summary>
        public virtual string ErrInfo
        {
            get
            {
                // Reading StatusCode here re-runs its evaluation, so reading ErrInfo can also
                // settle the status from ExecutionProcess to Success or Failure.
                Log.Debug(StatusCode.ToString());
                if (StatusCode == MsgStatusCode.Failure && rxData != null)
                {
                    // An unknown code is returned as the raw key text, such as "GRP1C", instead of
                    // a message.
                    string code = "GRP" + rxData[5].ToString("X2");
                    if (ErrInfoList.ErrDictionary.ContainsKey(code))
                        errInfo = ErrInfoList.ErrDictionary[code];
                    else
                        errInfo = code;
                } 
                else if (StatusCode == MsgStatusCode.ExecutionProcess)
                {
                    // A command still pending is described by the "GRP00" entry, or by that key
                    // itself if the entry is missing.
                    string code = "GRP00";
                    if (ErrInfoList.ErrDictionary.ContainsKey(code))
                        errInfo = ErrInfoList.ErrDictionary[code];
                    else
                        errInfo = code;
                }
                // On Success neither branch runs, so the value returned is whatever errInfo last
                // held, which may be null.
                Log.Debug("errInfo:" + errInfo);
                return errInfo;
            }
        }
        #endregion

        #region 指令处理事件
        /// <summary>
        /// Derived commands attach handlers in their constructors. Those handlers run when a caller
        /// invokes IMessage.TrigerOnExecuting.
        /// </summary>
        protected event EventHandler OnExecuting;

        protected event EventHandler OnExecuted;

        /// <summary>
        /// The obj argument becomes the handler's sender. The ReadTag and WriteTag handlers cast it
        /// to Reader, so the caller must pass the reader that sends this message.
        /// </summary>
        void IMessage.TrigerOnExecuting(object obj)
        {
            if (OnExecuting != null)
                OnExecuting(obj, EventArgs.Empty);
        }

        void IMessage.TrigerOnExecuted(object obj)
        {
            if (OnExecuted != null)
                OnExecuted(obj, EventArgs.Empty);
        }
        #endregion

        #region 克隆
        /// <summary>
        /// 克隆IMessage对象
        /// </summary>
        /// <returns>克隆后的IMessage实例</returns>
        public IMessageNotification Clone()
        {
            // No copy is made. The same instance is returned with its status and reply cleared,
            // while errInfo and msgBody keep their values.
            statusCode = MsgStatusCode.ExecutionProcess;
            rxData = null;
            return this;
        }
        #endregion

        #region 处理返回的数据
        public ReceivedInfo ReceivedMessage
        {
            get
            {
                // Derived commands declare their own ReceivedMessage properties, which hide this
                // one. Code that reads the property through a BaseMessage reference still gets
                // null.
                return null;
            }
        }
        #endregion

        #region 扩展方法
        /// <summary>
        /// 获取此对象的分类类型
        /// </summary>
        /// <returns>返回对象类型</returns>
        public string GetMessageType() { return GetType().ToString(); }
        #endregion
    }
}
