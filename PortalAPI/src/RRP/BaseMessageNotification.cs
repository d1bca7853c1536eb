/*
 * Base for RRP messages that arrive from the reader. It parses the same frame layout as
 * BaseMessage, but its constructor takes the ResponeseID from MessageType.msgClass rather than the
 * request ID. Decode.ParseMessageNotification creates subclasses by reflection and then assigns
 * the raw frame to ReceivedData. Status, error text and Clone behave as they do in BaseMessage.
 */
using System;
using PortalAPI.Core;

namespace PortalAPI.Protocol.RRP
{
    public abstract class BaseMessageNotification : MessageFrame, IMessageNotification
    {
        protected uint msgID;

        protected event EventHandler OnExecuting;
        protected event EventHandler OnExecuted;

        public byte[] ReceivedData
        {
            get { return rxData; }
            set
            {
                // Same parsing as BaseMessage.ReceivedData: sizes come from the header, so the
                // frame must already be validated.
                this.rxData = value;
                this.msgLength = (ushort)((rxData[2] << 8) + rxData[3]);
                this.msgType = rxData[4];
                this.msgBody = new byte[this.msgLength - 8];
                Array.Copy(rxData, 5, msgBody, 0, msgBody.Length);
                this.crc = rxData[rxData.Length - 3];
            }
        }

        public uint MessageID
        {
            get { return msgID; }
        }

        public virtual MsgStatusCode StatusCode
        {
            get
            {
                if (rxData != null)
                {
                    statusCode = MsgStatusCode.success;
                }
                return statusCode;
            }
            set
            {
                statusCode = value;
            }
        }

        public virtual string ErrInfo
        {
            get
            {
                // Error keys are built as in BaseMessage: "RRP" plus the hex of the first body
                // byte, or "FFF00" while unprocessed.
                if ((StatusCode == MsgStatusCode.fail) && (rxData != null))
                {
                    string tempStr = "RRP" + rxData[5].ToString("X2");
                    if (ErrInfoList.ErrDictionary.ContainsKey(tempStr))
                    {
                        errInfo = ErrInfoList.ErrDictionary[tempStr];
                    }
                    else
                    {
                        errInfo = tempStr;
                    }
                }
                else if (StatusCode == MsgStatusCode.unprocessed)
                {
                    string tempStr = "FFF00";
                    if (ErrInfoList.ErrDictionary.ContainsKey(tempStr))
                    {
                        errInfo = ErrInfoList.ErrDictionary[tempStr];
                    }
                    else
                    {
                        errInfo = tempStr;
                    }
                }
                Log.Debug("errInfo:" + errInfo);
                return errInfo;
            }
        }

        public ReceivedInfo ReceivedMessage
        {
            get { return null; }
        }

        protected byte[] rxData = null;
        protected MsgStatusCode statusCode = MsgStatusCode.unprocessed;

        /// <summary>
        /// Starting at an empty string means ErrInfo on a successful message returns "" rather than
        /// null.
        /// </summary>
        protected string errInfo = "";

        public BaseMessageNotification()
        {
            string msgType = this.GetMessageType();
            msgType = msgType.Substring(msgType.LastIndexOf('.') + 1);

            if (MessageType.msgClass.ContainsKey(msgType))
            {
                // The key is the class's short name, as in BaseMessage; an unknown class keeps
                // msgType at 0.
                this.msgType = MessageType.msgClass[msgType].ResponeseID;
            }
        }

        public string GetMessageType()
        {
            return this.GetType().ToString();
        }

        /// <summary>
        /// Returns the same instance after resetting its status and received bytes.
        /// </summary>
        public IMessageNotification Clone()
        {
            statusCode = MsgStatusCode.unprocessed;
            rxData = null;
            return this;
        }

      
    }
}
