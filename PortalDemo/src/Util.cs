using System;
using PortalAPI;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace PortalDemo
{
    /// <summary>
    /// Adds string helpers to PortalAPI.Util: a check for dotted IPv4 text and conversions between
    /// hex digits and binary digit strings.
    /// </summary>
    public class Util : PortalAPI.Util
    {
        /// <summary>
        /// IP合法性检验
        /// </summary>
        /// <param name="ip"></param>
        /// <returns></returns>
        public static bool IsIP(string ip)
        {
            // Each of the four dot-separated parts must be 0 to 255 with at most three digits, so
            // "007" passes and "256" fails; a null string makes Regex.IsMatch throw.
            return Regex.IsMatch(ip, @"^((2[0-4]\d|25[0-5]|[01]?\d\d?)\.){3}(2[0-4]\d|25[0-5]|[01]?\d\d?)$");
        }

        public static string HexToBinString(String data)
        {
            string result = "";
            data = data.Replace(" ", "");
            for (int i = 0; i < data.Length; i++)
            {
                // Each hex digit becomes exactly four binary digits, so "A3" gives "10100011"; any
                // character that is not a hex digit makes Int32.Parse throw.
                result += Convert.ToString(Int32.Parse(data.Substring(i, 1), System.Globalization.NumberStyles.HexNumber), 2).PadLeft(4, '0');
            }
            return result;
        }

        public static string BinToHexString(string data)
        {
            string result = "";
            data = data.Replace(" ", "");
            int i = data.Length % 4;
            if (i > 0)
            {
                // Zeros are added on the right up to a multiple of four bits, so "101" becomes
                // "1010" and converts to "a"; output digits are lowercase.
                data = data.PadRight(data.Length + 4 - i, '0');
            }
            for (i = 0; i < data.Length; i += 4)
            {
                string tempstr = data.Substring(i, 4);
                result += String.Format("{0:x}", Convert.ToInt32(tempstr, 2));
            }
            return result;
        }

    }
}
