/*
 * Builds the request body that sets a reader's network parameters and interprets the one-byte
 * reply. The constructor packs three IPv4 addresses and two ports into msgBody. After a reply,
 * ReceivedMessage wraps whatever msgBody then holds in a ReceivedInfo. StatusCode reads its Result
 * and reports Successful for a first byte of 1 and TimeOut for anything else.
 */
using System;
using System.Net;
using PortalAPI.EntityClass;

namespace PortalAPI.Protocol.RRP
{
    public class MsgIpParamConfig : BaseMessage
    {
        /// <summary>
        /// Returns -1 cast to MsgStatusCode while rxData is null, meaning no reply has arrived.
        /// Otherwise it recomputes statusCode from the reply, so a value set through the setter is
        /// replaced on the next read once rxData exists.
        /// </summary>
        public override MsgStatusCode StatusCode
        {
            get
            {
                if (rxData == null)
                {
                    return (MsgStatusCode)(-1);
                }
                if (this.ReceivedMessage.Result)
                {
                    statusCode = MsgStatusCode.Successful;
                }
                else
                {
                    statusCode = MsgStatusCode.TimeOut;
                }

                return statusCode;
            }
            set
            {
                statusCode = value;
            }
        }
        /// <summary>
        /// Builds a fresh ReceivedInfo around the current msgBody on each read, so callers see the
        /// bytes as they are at that moment; it is null when msgBody is null.
        /// </summary>
        public ReceivedInfo ReceivedMessage
        {
            get
            {
                if (this.msgBody == null)
                {
                    return null;
                }
                else
                {
                    return new ReceivedInfo(this.msgBody);
                }
            }
        }

        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            /// <summary>
            /// True only when the reply has at least one byte and that byte equals 1; an empty
            /// reply gives false.
            /// </summary>
            public bool Result
            {
                get
                {
                    bool result = false;
                    if (buff.Length >= 1)
                    {
                        if (buff[0] == 1)
                        {
                            result = true;
                        }
                    }
                    return result;
                }
            }

            public ReceivedInfo(byte[] buff)
                : base(buff)
            { }
        }

        /// <summary>
        /// Addresses must be IPv4: each is split on dots and its four parts are parsed as bytes, so
        /// any other form breaks the layout or throws.
        /// </summary>
        public MsgIpParamConfig(IPEndPoint remoteIpEndPoint, IPEndPoint readerIpEndPoint, IPAddress readerGateway, NetWorkMode mode)
        {
            // Layout is remote IP (4), remote port (2), reader IP (4), reader port (2), gateway
            // (4) and mode (1). That makes 17 bytes, so the last of the 18 stays 0.
            this.msgBody = new byte[18];

            int index = 0;

            string[] ipaddr = remoteIpEndPoint.Address.ToString().Split('.');
            // Octets are written in reverse order, so a.b.c.d is stored as d, c, b, a.
            for (int i = ipaddr.Length - 1; i >= 0; i--)
            {
                this.msgBody[index] = byte.Parse(ipaddr[i]);
                index++;
            }

            // Ports are little-endian: 5000 (0x1388) is stored as 0x88 then 0x13.
            this.msgBody[index] = (byte)(remoteIpEndPoint.Port & 0xff);
            index++;

            this.msgBody[index] = (byte)((remoteIpEndPoint.Port >> 8) & 0xff);
            index++;

            ipaddr = readerIpEndPoint.Address.ToString().Split('.');
            for (int i = ipaddr.Length - 1; i >= 0; i--)
            {
                this.msgBody[index] = byte.Parse(ipaddr[i]);
                index++;
            }

            this.msgBody[index] = (byte)(readerIpEndPoint.Port & 0xff);
            index++;

            this.msgBody[index] = (byte)((readerIpEndPoint.Port >> 8) & 0xff);
            index++;

            ipaddr = readerGateway.ToString().Split('.');
            for (int i = ipaddr.Length - 1; i >= 0; i--)
            {
                this.msgBody[index] = byte.Parse(ipaddr[i]);
                index++;
            }

            // The mode is cast to one byte and written at offset 16.
            this.msgBody[index] = (byte)mode;
        }
    }
}
