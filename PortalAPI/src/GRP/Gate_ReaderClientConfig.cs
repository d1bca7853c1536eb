/*
 * Builds the command body that switches the reader's client mode on, with a server IPv4 address
 * and port, or off, and reads a one-byte configuration result from the reply. Enabling gives 7
 * bytes: 0x01, four address octets, then the port high byte and low byte. Disabling gives 0x02
 * followed by six zero bytes.
 */
using System;
using PortalAPI.Core;
using PortalAPI.EntityClass;

namespace PortalAPI.Protocol.GRP
{
    public class Gate_ReaderClientConfig : BaseMessage
    {
        /// <summary>
        /// Received command message returned.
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
        /// Constructs a new instance of the Gate_ReaderClientConfig object.
        /// </summary>
        /// <param name="param">Gate 4.0 Device Reader as client-side parameters</param>
        public Gate_ReaderClientConfig(Gate_ReaderClientParameter param)
        {
            if (param.IsEnable)
            {
                this.msgBody = new byte[7];
                int i = 0;
                msgBody[i] = 0x01;
                i++;
                // The layout expects exactly four dotted decimal parts. byte.Parse throws on a
                // part that is not a number from 0 to 255.
                string[] ips = param.IP.Split('.');
                foreach (string s in ips)
                {
                    msgBody[i] = byte.Parse(s);
                    i++;
                }
                // The port is written big-endian. For example, port 8080 (0x1F90) becomes 0x1F,
                // 0x90.
                msgBody[i] = (byte)(param.Port >> 8);
                i++;
                msgBody[i] = (byte)(param.Port & 0XFF);
            }
            else
            { 
                this.msgBody = new byte[7];
                msgBody[0] = 0x02;
            }
        }
        public class ReceivedInfo : Core.ReceivedInfo
        {
            public byte ConfigResult
            {
                get
                {
                    byte returnVal = 0;
                    // An empty reply yields 0, the same value as success.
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
