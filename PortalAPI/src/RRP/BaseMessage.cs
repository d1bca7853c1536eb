/*
 * Base for RRP request messages. Subclasses fill msgBody, and TransmitterData frames it through
 * MessageFrame.GetMsgBuff. Assigning the matching reply to ReceivedData parses that reply into the
 * same object, overwriting its length, type, body and checksum fields. StatusCode turns to success
 * once reply bytes are stored, and ErrInfo turns a fail or unprocessed state into text through
 * ErrInfoList. Clone resets the reply state so the same instance can be sent again.
 */
using System;
using PortalAPI.Core;

namespace PortalAPI.Protocol.RRP
{
    public abstract class BaseMessage : MessageFrame, IMessage, IMessageNotification
    {
        protected bool isReturn = true;
        protected int timeout = 1000;
        protected byte[] rxData = null;
        protected byte[] txData = null;
        protected string errInfo;
        protected MsgStatusCode statusCode = MsgStatusCode.unprocessed;

        protected event EventHandler OnExecuting;
        protected event EventHandler OnExecuted;

        public bool IsReturn
        {
            get { return isReturn; }
            set { isReturn = value; }
        }

        public int Timeout
        {
            get { return timeout; }
            set { timeout = value; }
        }

        public byte[] TransmitterData
        {
            get
            {
                // Rebuilt on every read from the current msgBody and msgType, so body changes made
                // before sending are picked up; a value assigned through the setter is replaced on
                // the next read.
                this.txData = GetMsgBuff();
                return this.txData;
            }
            set { txData = value; }
        }

        public byte[] ReceivedData
        {
            get { return rxData; }
            set
            {
                this.rxData = value;
                // Frame layout: A5 5A, a two-byte big-endian total length, a type byte, the body,
                // a checksum byte and 0D 0A. For example, length bytes 00 0C give 12 bytes in all:
                // a 4-byte body at [5..8] and the checksum at [9]. The sizes come from the header,
                // so the frame must already have passed Common.ValidateMessage.
                this.msgLength = (ushort)((rxData[2] << 8) + rxData[3]);
                this.msgType = rxData[4];
                this.msgBody = new byte[this.msgLength - 8];
                Array.Copy(rxData, 5, msgBody, 0, msgBody.Length);
                this.crc = rxData[rxData.Length - 3];
            }
        }

        public uint MessageID
        {
            // Holds the request ID set by the constructor until ReceivedData overwrites msgType
            // with the reply's type byte.
            get { return msgType; }
        }

        public virtual MsgStatusCode StatusCode
        {
            get
            {
                // Any stored reply counts as success whatever it contains; fail can only come
                // through the setter or an override.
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
                // On fail, the first body byte gives the key "RRP" plus two hex digits; for
                // example 0x1F becomes "RRP1F". Keys missing from ErrInfoList are returned as they
                // are. On success errInfo keeps its previous value, which starts as null here.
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

        /// <summary>
        /// GetType().ToString() gives the full name, for example
        /// PortalAPI.Protocol.RRP.MsgFirmwareVersionQuery, and only the part after the last dot is
        /// looked up. A class not in msgClass keeps msgType at 0.
        /// </summary>
        public BaseMessage()
        {
            string msgType = this.GetMessageType();
            msgType = msgType.Substring(msgType.LastIndexOf('.') + 1);

            if (MessageType.msgClass.ContainsKey(msgType))
            {
                this.msgType = MessageType.msgClass[msgType].RequestID;
            }
        }

        public virtual byte[] FromXml(string xmlStr)
        {
            return null;
      }

        /// <summary>
        /// Both explicit interface methods raise the protected events with obj as the sender and
        /// empty arguments.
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

        public string GetMessageType()
        {
            return this.GetType().ToString();
        }

        public virtual string ToXml()
        {
            return "";
        }

        /// <summary>
        /// Returns this same instance, not a copy, after resetting the status to unprocessed and
        /// clearing the stored reply.
        /// </summary>
        public IMessageNotification Clone()
        {
            statusCode = MsgStatusCode.unprocessed;
            rxData = null;
            return this;
        }
    }
}
