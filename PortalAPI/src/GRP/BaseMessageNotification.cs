/*
 * Base class for unsolicited notifications from the reader. Like BaseMessage, its constructor
 * takes the type code from the class's short name, and StatusCode and ErrInfo classify the stored
 * frame by its type byte 4 and status byte 5. It builds no outgoing frame. Its success rule covers
 * type 0xa2 and a longer list of types that carry data. MessageID returns the msgID field rather
 * than the type code. Clone resets the status and reply and returns the same object.
 */
using System;
using PortalAPI.Core;
using PortalAPI.Tools;

namespace PortalAPI.Protocol.GRP
{
    /// <summary>
    /// 通告消息基类
    /// <para>通告消息需要派生此类</para>
    /// </summary>
    public abstract class BaseMessageNotification : MessageFrame, IMessageNotification
    {
        #region 构造函数
        public BaseMessageNotification()
        {
            string typeName = GetMessageType();
            typeName = typeName.Substring(typeName.LastIndexOf('.') + 1);
            // An unregistered class name leaves msgType as MessageFrame set it.
            if (MessageType.msgClass.ContainsKey(typeName))
            {
                this.msgType = MessageType.msgClass[typeName];
            }
        }
        #endregion

        #region 指令处理事件
        protected event EventHandler OnExecuting;

        protected event EventHandler OnExecuted;
        #endregion

        #region 串口属性
        /// <summary>
        /// Holds the notification frame. StatusCode needs at least 7 bytes of it before it judges
        /// anything.
        /// </summary>
        protected byte[] rxData = null;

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
            // Returns msgID, which nothing in this class assigns. It is not derived from msgType
            // as in BaseMessage.
            get { return msgID; }
        }
        /// <summary>
        /// 消息ID
        /// </summary>
        protected uint msgID;
        #endregion

        #region 返回执行结果状态
        protected MsgStatusCode statusCode = MsgStatusCode.ExecutionProcess;

        /// <summary>
        /// 状态查询
        /// </summary>
        public virtual MsgStatusCode StatusCode
        {
            get
            {
                // Success checks only ever raise the status. Failure is set only if the status is
                // still ExecutionProcess after all checks, so repeated reads of the same frame
                // return the same result.
                if ((rxData != null) && (rxData.Length >= 7))
                {
                    if (rxData[5] == 0x00) statusCode = MsgStatusCode.Success;  //状态位0x00代表成功
                    // A type 0xa2 notification longer than 10 bytes counts as success whatever its
                    // status byte holds.
                    if (rxData[4] == 0xa2 && rxData.Length > 10) statusCode = MsgStatusCode.Success;  //如果为0xa2读取标签数据，则代表盘存通知成功
                    // The 7-byte guard already ensures more than 6 bytes, so these six types
                    // always count as success.
                    if (rxData[4] == 0x5a || rxData[4] == 0x5b || rxData[4] == 0x60 || rxData[4] == 0x67 || rxData[4] == 0x6a || rxData[4] == 0xa3) if (rxData.Length > 6) statusCode = MsgStatusCode.Success;  //这些通知带有返回数据，则代表成功
                    if (statusCode == MsgStatusCode.ExecutionProcess)   //为正在执行则代表失败
                    {
                        statusCode = MsgStatusCode.Failure;
                        if (ErrInfoList.ErrDictionary.ContainsKey("GRP" + rxData[5].ToString("X2")))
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
        /// Starts as an empty string, so a notification that succeeds returns "" unless errInfo was
        /// filled earlier.
        /// </summary>
        protected string errInfo = "";

        /// <summary>
        /// 错误信息
        /// </summary>
        public virtual string ErrInfo
        {
            get
            {
                if (StatusCode == MsgStatusCode.Failure)
                {
                    // The key is "GRP" plus the status byte in uppercase hex. Unknown codes are
                    // returned as the key text itself.
                    string code = "GRP" + rxData[5].ToString("X2");
                    if (ErrInfoList.ErrDictionary.ContainsKey(code))
                        errInfo = ErrInfoList.ErrDictionary[code];
                    else
                        errInfo = code;
                }
                else if (StatusCode == MsgStatusCode.ExecutionProcess)
                {
                    // A still-pending notification is described by the "GRP00" entry.
                    string code = "GRP00";
                    if (ErrInfoList.ErrDictionary.ContainsKey(code))
                        errInfo = ErrInfoList.ErrDictionary[code];
                    else
                        errInfo = code;
                }
                return errInfo;
            }
        }
        #endregion

        #region 扩展方法
        /// <summary>
        /// 获取此对象的分类类型
        /// </summary>
        /// <returns>返回对象类型</returns>
        public string GetMessageType() { return GetType().ToString(); }

        /// <summary>
        /// 克隆IMessage对象
        /// </summary>
        /// <returns>克隆后的IMessage实例</returns>
        public IMessageNotification Clone()
        {
            // Returns this instance, not a copy, after clearing the status and frame so the object
            // can take a new notification.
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
                return null;
            }
        }
        #endregion
    }
}
