/*
 * Base class for messages the device sends on its own. It handles replies the same way BaseMessage
 * does but builds no outgoing frame. Decode.ParseMessageNotification creates subclasses by
 * reflection and assigns the frame to ReceivedData, after which StatusCode and ErrInfo read it.
 * The constructor resolves msgType from the short class name, exactly as BaseMessage does.
 */
using PortalAPI.Core;
using PortalAPI.EntityClass;
using System;

namespace PortalAPI.Protocol.LRP
{
    /// <summary>
    /// 消息通知
    /// </summary>
    public abstract class BaseMessageNotification : MessageFrame,IMessageNotification
    {
        /// <summary>
        /// 消息id
        /// </summary>
        protected uint msgID;

        /// <summary>
        /// 接收到的数据
        /// </summary>
        protected byte[] rxData = null;

        /// <summary>
        /// 消息解析结果
        /// </summary>
        protected MsgStatusCode statusCode = MsgStatusCode.FFF00;

        /// <summary>
        /// 错误消息描述
        /// </summary>
        protected string errInfo = "";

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
        public BaseMessageNotification()
        {
            // The short class name after the last dot is the key into MessageType.msgClass. If the
            // key is absent, msgType is left unchanged.
            String strName = GetMessageType();//从PortalAPI下开始计数
            //截取type类型
            strName = strName.Substring(strName.LastIndexOf('.') + 1);
            if (MessageType.msgClass.ContainsKey(strName))
            {
                msgType = MessageType.msgClass[strName];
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
                // Returns the stored msgID field, which nothing in this class assigns.
                return msgID;
            }
        }

        /// <summary>
        /// 消息解析结果
        /// </summary>
        public virtual MsgStatusCode StatusCode
        {
            get
            {
                if (rxData != null)
                {
                    // A 6-byte frame is Ok only if its one body byte is 0x10, and a longer frame
                    // is always Ok. Otherwise the previous value is kept.
                    if (rxData.Length == 6 && rxData[4] == 0x10)
                    {
                        statusCode = MsgStatusCode.Ok;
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
                // Same lookup as BaseMessage, but errInfo starts as an empty string here rather
                // than null.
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

        public ReceivedInfo ReceivedMessage
        {
            get
            {
                return null;
            }
        }

        public string GetMessageType()
        {
            return this.GetType().ToString();
        }

        public string ToXml()
        {
            // Notifications cannot be serialized to XML; calling this always throws.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Resets and returns the same instance rather than a copy.
        /// </summary>
        public IMessageNotification Clone()
        {
            statusCode = MsgStatusCode.FFF00;
            rxData = null;
            return this;
        }
    }
}
