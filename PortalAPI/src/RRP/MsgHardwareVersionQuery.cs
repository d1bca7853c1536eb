/*
 * Requests the hardware version and formats the reply bytes as a dotted string such as V1.2.10,
 * the same way MsgFirmwareVersionQuery does.
 */
using System;
using PortalAPI.Driver;
using PortalAPI.Core;
namespace PortalAPI.Protocol.RRP
{
    public class MsgHardwareVersionQuery : BaseMessage
    {
        public ReceivedInfo ReceivedMessage
        {
            get
            {
                if (msgBody != null)
                {
                    return new ReceivedInfo(msgBody);
                }
                return null;
            }
        }

        public MsgHardwareVersionQuery()
        {
        }

        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            public string Version
            {
                get {
                    string result = "";
                    // Fewer than three bytes gives an empty string. Otherwise every byte is
                    // printed in decimal, and Trim drops the trailing dot.
                    if (buff.Length >= 3)
                    {
                        result = "V";
                        for (int i = 0; i < buff.Length; i++)
                        {
                            result += buff[i].ToString() + ".";
                        }
                        result = result.Trim('.');
                    }
                    return result;
                }
            }

            public ReceivedInfo(byte[] buff)
                : base(buff)
            {
            }
        }
    }

}
