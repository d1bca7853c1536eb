using System;
using System.Xml.Serialization;
using PortalAPI.Core;
namespace PortalAPI.Protocol.ZALTAZO
{
	/// <summary>
	/// Base for notifications the reader sends unprompted; the frame fields it fills come from
	/// MessageFrame when ReceivedData is set.
	/// </summary>
	public abstract class BaseMessageNotification : MessageFrame, IMessageNotification 
	{
        /// <summary>
        /// 通知消息ID
        /// </summary>
        protected uint msgID = 0;

        protected event EventHandler OnExecuting;

        protected event EventHandler OnExecuted;

        /// <summary>
        /// 接收的数据
        /// </summary>
        public Byte[] ReceivedData
        {
            get
            { return rxData; }
            set
            {
                // The raw bytes are kept even when validation or the type check fails, so
                // StatusCode still reports OK for any non-null input.
                rxData = value;
                if (ZALTAZO.Common.Validate(value))
                {
                    IsRS485 = ZALTAZO.Common.IsRS485(value);
                    // Only a frame whose type matches this class's msgType fills address, body and
                    // crc; others leave the earlier field values untouched. An RS485 frame's ID
                    // carries the address in its low byte, so that byte is shifted off first.
                    if ((ZALTAZO.Common.GetMessageID(value) >> (IsRS485 ? 8 : 0)) == this.msgType)
                    {
                        if (IsRS485)
                            address = value[3];
                        // Body starts after header, two type bytes and two length bytes, plus one
                        // address byte for RS485 frames: 5 or 6.
                        int offset=5+(IsRS485?1:0);
                        bodyLength = (ushort)((value[offset-2]<<8)+ value[offset-1] );
                        msgBody = new byte[bodyLength];
                        Array.Copy(value, offset, msgBody, 0, bodyLength);
                        // The last two bytes of the frame are the CRC, high byte first.
                        crc = (ushort)((value[value.Length - 2] << 8) + value[value.Length - 1]);
                    }
                }
            }
        }

        /// <summary>
        /// 通知消息ID
        /// </summary>
        public uint MessageID
        {
            get { return this.msgID; }
        }


        /// <summary>
        /// 解析结果
        /// </summary>
        public virtual MsgStatusCode StatusCode
        {
            // Any received data counts as OK here; an unset result stays Undefine.
            get {
                if (rxData != null)
                { statusCode = MsgStatusCode.OK; }
                return statusCode; 
            }
            set
            { statusCode = value; }
        }

        public virtual string ErrInfo
        {
            get { return errInfo; }
        }
        /// <summary>
        /// 待解析的byte数组
        /// </summary>
        protected byte[] rxData = null;

        /// <summary>
        /// 解析结果
        /// </summary>
        protected MsgStatusCode statusCode = MsgStatusCode.Undefine;

        /// <summary>
        /// 解析出错原因
        /// </summary>
        protected string errInfo = "";
        /// <summary>
        /// RFID消息基类。
        /// </summary>
        public BaseMessageNotification()
        {
            // The type-name suffix after the last dot must match a key in MessageType.msgClass, or
            // msgType stays 0.
            string msgType = this.GetMessageType();
            msgType = msgType.Substring(msgType.LastIndexOf('.') + 1);
            if(MessageType.msgClass.ContainsKey(msgType))
              this.msgType = MessageType.msgClass[msgType];
        }

        public string GetMessageType() 
        {
            return this.GetType().ToString();
        }

        /// <summary>
        /// Returns this same instance after resetting its result, not a new object, so callers
        /// share state.
        /// </summary>
        public IMessageNotification Clone() 
        {
            statusCode = MsgStatusCode.Undefine;
            rxData = null;
           return this;
        }

        public ReceivedInfo ReceivedMessage
        {
            get { return null; }
        }
	}
}
