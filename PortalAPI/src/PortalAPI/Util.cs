using System;
using System.Text;
using System.Text.RegularExpressions;

namespace PortalAPI
{
    /// <summary>
    /// 数据转换工具
    /// </summary>
    public class Util
    {
        /// <summary>
        /// 字节数组转十六进制字符串，如"EA0007"
        /// </summary>
        public static string ConvertByteArrayToHexString(byte[] data)
        {
            if (data == null)
            {
                return "";
            }
            return BitConverter.ToString(data).Replace("-", "");
        }

        /// <summary>
        /// 字节数组转十六进制字符串，每两个字节一组，以空格分隔，如"3000 1122"
        /// </summary>
        public static string ConvertByteArrayToHexWordString(byte[] data)
        {
            StringBuilder sb = new StringBuilder();
            if (data != null)
            {
                for (int i = 0; i < data.Length; i++)
                {
                    if (i > 0 && i % 2 == 0)
                    {
                        sb.Append(' ');
                    }
                    sb.Append(data[i].ToString("X2"));
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 十六进制字符串转字节数组，忽略空格
        /// </summary>
        public static byte[] ConvertHexStringToByteArray(string hex)
        {
            hex = hex.Replace(" ", "");
            byte[] data = new byte[hex.Length / 2];
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            return data;
        }

        /// <summary>
        /// 是否为十六进制字符串（忽略空格，偶数个字符）
        /// </summary>
        public static bool IsHexString(string hex)
        {
            hex = hex.Replace(" ", "");
            return hex.Length % 2 == 0 && Regex.IsMatch(hex, "^[0-9A-Fa-f]+$");
        }

        /// <summary>
        /// 大端4字节转int
        /// </summary>
        public static int BytesToInt32(byte[] buff, int startIndex)
        {
            return (buff[startIndex] << 24) + (buff[startIndex + 1] << 16) + (buff[startIndex + 2] << 8) + buff[startIndex + 3];
        }

        /// <summary>
        /// int转大端4字节
        /// </summary>
        public static byte[] Int32ToBytes(int value)
        {
            return new byte[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }

        /// <summary>
        /// 8字节时间：前4字节为1970年以来的秒数，后4字节为微秒，均为大端
        /// </summary>
        public static DateTime GetUTC(byte[] timeData)
        {
            uint sec = (uint)BytesToInt32(timeData, 0);
            int us = BytesToInt32(timeData, 4);
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(sec).AddTicks(us * 10L);
        }
    }
}
