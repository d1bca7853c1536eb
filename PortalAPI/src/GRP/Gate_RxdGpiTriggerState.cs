using System;
using PortalAPI.Core;
using PortalAPI.EntityClass;

namespace PortalAPI.Protocol.GRP
{
    /// <summary>
    /// The Gate 4.0 GPI trigger state report class.
    /// </summary>
    public class Gate_RxdGpiTriggerState : BaseMessageNotification
    {
        /// <summary>
        /// Returned during the Gate 4.0 GPI trigger reading sent is an important message class.
        /// </summary>
        public ReceivedInfo ReceivedMessage
        {
            get
            {
                byte[] msgbuff = Decode.getRxMessageData(this.rxData);

                return msgbuff == null ? null : new ReceivedInfo(msgbuff);
            }
        }
        /// <summary>
        /// Constructs a new instance of the Gate_RxdGpiTriggerState object.
        /// </summary>
        public Gate_RxdGpiTriggerState()
        {
        }
        /// <summary>
        /// Represents a Gate 4.0 GPI trigger read alert message returned.
        /// </summary>
        public class ReceivedInfo : Core.ReceivedInfo
        {
            /// <summary>
            /// GPIO port state parameter
            /// </summary>
            public Gate_GpiTriggerStateParameter GpiState
            {
                get
                {
                    Gate_GpiTriggerStateParameter result = null;
                    // The length must be exactly 11 bytes: port, trigger, level, then 8 bytes of
                    // time passed to Util.GetUTC. Any other length gives null.
                    if (this.buff.Length == 11)
                    {
                        result = new Gate_GpiTriggerStateParameter();
                        result.Port = this.buff[0];
                        result.Trigger = this.buff[1];
                        result.Level = this.buff[2];
                        byte[] time = new byte[8];
                        Array.Copy(this.buff, 3, time, 0, 8);
                        result.Time = Util.GetUTC(time);
                    }
                    return result;
                }
            }
            public ReceivedInfo(byte[] buff) : base(buff) { }
        }
    }
}
