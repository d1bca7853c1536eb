using System;
using PortalAPI.Core;
using PortalAPI.EntityClass;

namespace PortalAPI.Protocol.GRP
{
    /// <summary>
    /// Gate4.0 device people statistics configuration command message.
    /// </summary>
    public class Gate_PeopleCountConfig : BaseMessage
    {
        /// <summary>
        /// Gate4.0 device people statistics setting command message returned.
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
        /// Constructs a new instance of the Gate_PeopleCountConfig object.
        /// </summary>
        /// <param name="param">Gate bell personnel statistics configuration parameters</param>
        public Gate_PeopleCountConfig(Gate_PeopleCountConfigParameter param)
        {
            // The body is 17 bytes, written as four groups. Each group starts with a flag byte,
            // where 0x00 means set that field and 0x01 means leave it alone.
            this.msgBody = new byte[17];
            int i = 0;
            this.msgBody[i] = (byte)(param.IsConfigInter ? 0x00 : 0x01);
            i++;
            // Each count takes 4 bytes from Util.Int32ToBytes, so the groups take 1+4, 1+4, 1+4
            // and 1+1 bytes.
            byte[] intMsg = Util.Int32ToBytes(param.Inter);
            Array.Copy(intMsg, 0, this.msgBody, i, intMsg.Length);
            i += intMsg.Length;
            this.msgBody[i] = (byte)(param.IsConfigIn ? 0x00 : 0x01);
            i++;
            byte[] inMsg = Util.Int32ToBytes(param.In);
            Array.Copy(inMsg, 0, this.msgBody, i, inMsg.Length);
            i += inMsg.Length;
            this.msgBody[i] = (byte)(param.IsConfigOut ? 0x00 : 0x01);
            i++;
            byte[] outMsg = Util.Int32ToBytes(param.Out);
            Array.Copy(outMsg, 0, this.msgBody, i, outMsg.Length);
            i += outMsg.Length;
            // The last group is the display-mode flag followed by the mode byte itself, at offsets
            // 15 and 16.
            this.msgBody[i] = (byte)(param.IsConfigDisplayMode ? 0x00 : 0x01);
            i++;
            this.msgBody[i] = param.DisplayMode;
        }
        /// <summary>
        /// Gate4.0 device personnel statistics setting command message returned.
        /// </summary>
        public class ReceivedInfo : Core.ReceivedInfo
        {
            /// <summary>
            /// Configuration results
            /// 0: success / 1: failure
            /// </summary>
            public byte ConfigResult
            {
                get
                {
                    byte returnVal = 0;
                    // An empty reply reads as 0, the same as success.
                    if (this.buff.Length >= 1)
                    {
                        returnVal = this.buff[0];
                    }
                    return returnVal;
                }
            }
            public ReceivedInfo(byte[] buff) : base(buff) { }
        }
    }
}
