// Stand-in for the gate device (stubs/GateSimulator): the tags its readers "see". Not the device's firmware.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace GateSimulator
{
    /// <summary>
    /// 一个标签：EPC、可选TID、天线号(从1起)、RSSI(dBm)
    /// </summary>
    public class Tag
    {
        public byte[] EPC;
        public byte[] TID;
        public byte Antenna;
        public double RSSI;

        #region 解析
        /// <summary>
        /// 解析 "EPC [TID] ant rssi"（十六进制EPC/TID，天线号，带符号RSSI）
        /// </summary>
        public static Tag Parse(string[] parts, int start, int count, out string errStr)
        {
            errStr = "";
            if (count != 3 && count != 4)
            {
                errStr = "expected: EPC [TID] ant rssi";
                return null;
            }
            Tag tag = new Tag();
            tag.EPC = Hex.Parse(parts[start]);
            if (tag.EPC == null || tag.EPC.Length == 0 || tag.EPC.Length % 2 != 0)
            {
                errStr = "EPC must be hex, a whole number of words: " + parts[start];
                return null;
            }
            int i = start + 1;
            if (count == 4)
            {
                tag.TID = Hex.Parse(parts[i++]);
                if (tag.TID == null)
                {
                    errStr = "TID must be hex: " + parts[i - 1];
                    return null;
                }
            }
            int ant;
            if (!Hex.TryNum(parts[i++], out ant) || ant < 1 || ant > 255)
            {
                errStr = "antenna must be 1..255: " + parts[i - 1];
                return null;
            }
            tag.Antenna = (byte)ant;
            if (!double.TryParse(parts[i], NumberStyles.Float, CultureInfo.InvariantCulture, out tag.RSSI))
            {
                errStr = "RSSI must be a number: " + parts[i];
                return null;
            }
            return tag;
        }

        /// <summary>
        /// 读标签文件，每行一个标签；空行和#开头的行跳过
        /// </summary>
        public static List<Tag> Load(string file, out string errStr)
        {
            errStr = "";
            List<Tag> tags = new List<Tag>();
            int n = 0;
            foreach (string line in File.ReadAllLines(file))
            {
                n++;
                string s = line.Trim();
                if (s.Length == 0 || s.StartsWith("#")) continue;
                string[] parts = s.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                string err;
                Tag tag = Parse(parts, 0, parts.Length, out err);
                if (tag == null)
                    errStr += file + ":" + n + ": " + err + "\n";
                else
                    tags.Add(tag);
            }
            return tags;
        }
        #endregion

        /// <summary>
        /// PC字：EPC字数放在高5位
        /// </summary>
        public byte[] PC
        {
            get { return new byte[] { (byte)((EPC.Length / 2) << 3), 0x00 }; }
        }

        /// <summary>
        /// RSSI按0.1dBm的有符号16位数，高字节在前
        /// </summary>
        public byte[] Rssi10
        {
            get
            {
                short v = (short)Math.Round(RSSI * 10);
                return new byte[] { (byte)(v >> 8), (byte)v };
            }
        }

        public override string ToString()
        {
            return Hex.Text(EPC) + (TID != null ? " TID " + Hex.Text(TID) : "") + " ant " + Antenna + " rssi " + RSSI.ToString(CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// 十六进制与数字的小工具
    /// </summary>
    public static class Hex
    {
        public static string Text(byte[] data)
        {
            if (data == null) return "";
            StringBuilder sb = new StringBuilder();
            foreach (byte b in data)
            {
                if (sb.Length > 0) sb.Append(' ');
                sb.Append(b.ToString("X2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// "3000AABB" 或 "30 00 AA BB" 转字节；不是十六进制时返回null
        /// </summary>
        public static byte[] Parse(string s)
        {
            s = s.Replace(" ", "").Replace("-", "");
            if (s.Length % 2 != 0) return null;
            byte[] data = new byte[s.Length / 2];
            for (int i = 0; i < data.Length; i++)
            {
                if (!byte.TryParse(s.Substring(i * 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out data[i]))
                    return null;
            }
            return data;
        }

        /// <summary>
        /// 十进制或0x开头的十六进制整数
        /// </summary>
        public static bool TryNum(string s, out int v)
        {
            if (s.StartsWith("0x") || s.StartsWith("0X"))
                return int.TryParse(s.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out v);
            return int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out v);
        }
    }
}
