/*
 * Encodes remote server settings from a RemoteServerParam into a fixed 17-byte body and reads a
 * single result byte from the reply. The constructor walks a running index through the body.
 * ReceivedMessage and ReceivedInfo follow the same decode-then-wrap path as the other GRP
 * messages.
 */
using System;

namespace PortalAPI.Protocol.GRP
{
    /// <summary>
    /// 设置远程IP参数
    /// </summary>
    internal class Gate_CtrbServerConfig : BaseMessage
    {
        #region kernel

        #region kernel-infoclass

        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            public byte ConfigResult
            {
                get
                {
                    byte result = 0;

                    // An empty payload gives 0, the same as a real result of 0.
                    if (this.buff.Length >= 1)
                    {
                        result = this.buff[0];
                    }

                    return result;

                }
            }

            public ReceivedInfo(byte[] buff)
                : base(buff)
            {
            }
        }

        #endregion

        #region kernel-member
        public ReceivedInfo ReceivedMessage
        {
            get
            {
                byte[] receivedData = PortalAPI.Protocol.GRP.Decode.getRxMessageData(base.rxData);
                if (receivedData == null)
                {
                    return null;
                }
                else
                {
                    return new ReceivedInfo(receivedData);
                }
            }
        }
        #endregion

        #endregion

        public Gate_CtrbServerConfig(PortalAPI.EntityClass.RemoteServerParam param)
        {
            // 17 bytes = 1 heartbeat flag + 4 address octets + 2 port bytes + 4 device id bytes +
            // 4 interval bytes + 1 long-connection flag + 1 copy flag.
            msgBody = new byte[17];

            int mindex = 0;

            msgBody[mindex++] = (byte)(param.sendheartbeat ? 1 : 0);

            // The ip string must split into exactly four decimal parts of 0–255. byte.Parse throws
            // on anything else, and a fifth part would index past the 17-byte array.
            string[] iparray = param.ip.Split('.');

            foreach (String portstr in iparray)
            {
                msgBody[mindex++] = byte.Parse(portstr);
            }

            // Multi-byte fields are written high byte first, so port 8080 (0x1F90) becomes 0x1F
            // 0x90. Each cast keeps only the low eight bits of its shifted value.
            msgBody[mindex++] = (byte)(param.port >> 8);
            msgBody[mindex++] = (byte)(param.port);

            msgBody[mindex++] = (byte)(param.deviceid >> 24);
            msgBody[mindex++] = (byte)(param.deviceid >> 16);
            msgBody[mindex++] = (byte)(param.deviceid >> 8);
            msgBody[mindex++] = (byte)(param.deviceid);

            msgBody[mindex++] = (byte)(param.interval >> 24);
            msgBody[mindex++] = (byte)(param.interval >> 16);
            msgBody[mindex++] = (byte)(param.interval >> 8);
            msgBody[mindex++] = (byte)(param.interval);

            msgBody[mindex++] = (byte)(param.islongconnect ? 1 : 0);

            msgBody[mindex++] = (byte)(param.copy2server ? 1 : 0);
        }
    }
}
