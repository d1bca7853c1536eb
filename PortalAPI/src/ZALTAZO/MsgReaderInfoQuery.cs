/*
 * Queries reader information and decodes three fields from the reply. Bytes 0–3 give a version
 * string, and bytes 4–5 give the big-endian length of an ASCII name that follows. A 4-byte
 * big-endian powered-on time comes right after the name. Each field checks the buffer length on
 * its own and falls back to an empty string or 0.
 */
namespace PortalAPI.Protocol.ZALTAZO
{
    public class MsgReaderInfoQuery : BaseMessage
    {
        public ReceivedInfo ReceivedMessage
        {
            get
            {
                if (msgBody == null)
                {
                    return null;
                }
                else
                {
                    return new ReceivedInfo(msgBody);
                }
            }
        }

        public MsgReaderInfoQuery()
        {
        }

        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            public string Version
            {
                get
                {
                    string ret = "";
                    if (buff.Length >= 4)
                    {
                        // Bytes 0–1 become unpadded hex, and bytes 2–3 become four hex digits,
                        // each followed by a dot. For example, 00 01 12 34 gives "1.1.2.3.4."
                        // before trimming.
                        ret = ((buff[0] << 8) + buff[1]).ToString("X") + ".";
                        string version = ((buff[2] << 8) + buff[3]).ToString("X4");
                        for (int i = 0; i < version.Length; ++i)
                        {
                            ret = ret + version.Substring(i, 1) + ".";
                        }
                        // Trim removes the trailing dot. The leading part is never empty, so no
                        // leading dot is lost.
                        ret = ret.Trim(new char[] { '.' });
                    }
                    return ret;
                }
            }

            public string Name
            {
                get
                {
                    string ret = "";
                    if (buff.Length >= 6)
                    {
                        int len = (buff[4] << 8) + buff[5];
                        if (buff.Length >= len + 6)
                        {
                            byte[] name = new byte[len];
                            System.Array.Copy(buff, 6, name, 0, len);
                            ret = System.Text.Encoding.ASCII.GetString(name);
                        }
                    }
                    return ret;
                }
            }

            public int PoweredOnTime
            {
                get
                {
                    int ret = 0;
                    if (buff.Length >= 6)
                    {
                        int len = (buff[4] << 8) + buff[5];
                        if (buff.Length >= len + 10)
                        {
                            // The time sits at offset len + 6. A 3-byte name puts it at bytes
                            // 9–12, which needs a 13-byte reply.
                            ret = (buff[len + 6] << 24) + (buff[len + 7] << 16) + (buff[len + 8] << 8) + buff[len + 9];
                        }
                    }
                    return ret;
                }
            }

            public ReceivedInfo(byte[] buff) : base(buff) { }
        }
    }
}
