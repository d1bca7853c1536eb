/*
 * Reads back antenna power settings from a reply; no request body is built here. ReceivedMessage
 * wraps the current msgBody. Its first byte holds open and save flags, and the rest is split into
 * per-antenna records by PowerList.
 */
using System.Collections.Generic;

namespace PortalAPI.Protocol.RRP
{
    public class MsgPowerQuery : BaseMessage
    {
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
            public bool IsOpen
            {
                get
                {
                    bool result = false;
                    if (buff != null && buff.Length >= 1)
                    {
                        // Open is the inverse of bit 0, matching the inverted flag written by the
                        // power config request; a null or empty buffer gives false.
                        result = (buff[0] & 0x01) <= 0;
                    }
                    return result;
                }
            }

            public bool IsSave
            {
                get
                {
                    bool result = false;
                    if (buff != null && buff.Length >= 1)
                    {
                        result = (buff[0] & 0x02) > 0;
                    }
                    return result;
                }
            }

            public Dictionary<byte, PowerInfo> PowerList
            {
                get
                {
                    Dictionary<byte, PowerInfo> powerList = new Dictionary<byte, PowerInfo>();

                    // Each five-byte record is an antenna byte, the read power (big-endian) and
                    // the write power (big-endian). The loop expects whole records after the flag
                    // byte.
                    for (int i = 1; i < buff.Length; i += 5)
                    {
                        PowerInfo powerInfo = new PowerInfo();
                        powerInfo.ReadPower = (ushort)((buff[i + 1] << 8) + buff[i + 2]);
                        powerInfo.WritePower = (ushort)((buff[i + 3] << 8) + buff[i + 4]);
                        // Antenna 0 fills antennas 1 to 4 with the same PowerInfo object, so those
                        // keys share one instance. Keys already present are kept, so for any
                        // antenna the earliest record wins.
                        if (buff[i] == 0)
                        {
                            for (int x = 1; x <= 4; x++)
                            {
                                if (!powerList.ContainsKey((byte)x))
                                {
                                    powerList.Add((byte)x, powerInfo);
                                }
                            }
                        }
                        else
                        {
                            if (!powerList.ContainsKey(buff[i]))
                            {
                                powerList.Add(buff[i], powerInfo);
                            }
                        }
                    }
                    return powerList;
                }
            }

            public ReceivedInfo(byte[] buff)
                : base(buff)
            { }
        }
    }

    /// <summary>
    /// Holds one antenna's read and write power as decoded from the reply, without scaling.
    /// </summary>
    public class PowerInfo
    {
        public ushort ReadPower;
        public ushort WritePower;
    }
}
