/*
 * Holds an IP address, subnet mask and gateway as dotted strings and converts them to and from the
 * reader's 12-byte form, four bytes each in that order.
 */
using System;

namespace PortalAPI.Protocol.ZALTAZO
{
    public class IpParameter
    {
        public string IP;
        public string Subnet;
        public string Gateway;
        internal void setData(byte[] data)
        {
            string[] tmpValues = new String[3];
            for (int i = 0; i < data.Length; i++)
            {
                tmpValues[i / 4] += data[i].ToString() + ".";
                if (i % 4 == 3)
                {
                    tmpValues[i / 4] = tmpValues[i / 4].Trim(new char[] { '.' });
                }
            }
            this.IP = tmpValues[0];
            this.Subnet = tmpValues[1];
            this.Gateway = tmpValues[2];
        }

        /// <summary>
        /// Packs the three dotted strings into 12 bytes in IP, subnet, gateway order. An address
        /// that is not four numbers 0-255 throws FormatException, so nothing wrong is sent.
        /// </summary>
        internal Byte[] getData()
        {
            Byte[] data = new byte[12];
            try
            {
                int i = 0;
                string[] tmpSplit1 = this.IP.Split(new char[] { '.' });
                // A wrong part count becomes a FormatException, and Byte.Parse rejects text that
                // is not a number from 0 to 255. The catch rewraps every failure, including a null
                // field, as FormatException.
                if (tmpSplit1.Length != 4) throw new FormatException();
                foreach (string str in tmpSplit1)
                {
                    data[i] = Byte.Parse(str);
                    i++;
                }
                string[] tmpSplit2 = this.Subnet.Split(new char[] { '.' });
                if (tmpSplit2.Length != 4) throw new FormatException();
                foreach (string str in tmpSplit2)
                {
                    data[i] = Byte.Parse(str);
                    i++;
                }
                string[] tmpSplit3 = this.Gateway.Split(new char[] { '.' });
                if (tmpSplit3.Length != 4) throw new FormatException();
                foreach (string str in tmpSplit3)
                {
                    data[i] = Byte.Parse(str);
                    i++;
                }
            }
            catch (Exception ex) { throw new FormatException("IP地址格式错误", ex); }
            return data;
        }
    }
}
