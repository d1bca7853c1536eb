// Stand-in for the gate device (stubs/GateSimulator): an LRP reader module behind the gate, reached by
// pass-through (A1). Not the module's firmware: every answer is computed from what it was sent or told.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GateSimulator
{
    /// <summary>
    /// LRP读写器模块：A0 LEN ADDR CMD DATA CS，LEN为LEN之后的字节数，CS为之前所有字节和的补码
    /// </summary>
    internal static class LrpModule
    {
        #region 帧
        internal static byte[] Frame(byte addr, byte cmd, byte[] data)
        {
            byte[] f = GateServer.Concat(new byte[] { 0xA0, (byte)(data.Length + 3), addr, cmd }, data, new byte[1]);
            f[f.Length - 1] = GateServer.SumCheck(f, f.Length - 1);
            return f;
        }

        private static readonly Dictionary<byte, string> Names = new Dictionary<byte, string>
        {
            {0x69,"RfLinkProfileConfig"},{0x6A,"RfLinkProfileQuery"},{0x74,"WorkAntennaConfig"},{0x75,"WorkAntennaQuery"},
            {0x76,"PowerConfig"},{0x77,"PowerQuery"},{0x97,"PowerQuery8Ant"},{0x78,"FrequencyConfig"},{0x79,"FrequencyQuery"},
            {0x81,"ReadTag"},{0x85,"EpcMatchConfig"},{0x89,"RxdRealTimeInventory"},{0x8C,"FastTidConfig"},
            {0x8D,"FastTidSaveAndConfig"},{0x8E,"FastTidQuery"},
        };

        internal static string Name(byte[] sub)
        {
            if (sub.Length < 4) return "?";
            string name;
            return sub[3].ToString("X2") + " " + (Names.TryGetValue(sub[3], out name) ? name : "unknown");
        }
        #endregion

        #region 应答
        private const byte Ok = 0x10;
        private const byte Fail = 0x11;
        // 默认：8个天线功率各30，射频链路0xD2，FCC频点7..59
        private static readonly byte[] DefaultPower = { 30, 30, 30, 30, 30, 30, 30, 30 };
        private static readonly int[] readIndex = new int[3];

        /// <summary>
        /// 处理一帧，返回应答帧；帧错误时返回null
        /// </summary>
        internal static byte[] Handle(GateServer gate, byte module, byte[] sub, out string errStr)
        {
            errStr = "";
            if (sub.Length < 5 || sub[1] != sub.Length - 2 || GateServer.SumCheck(sub, sub.Length - 1) != sub[sub.Length - 1])
            {
                errStr = "LRP frame length or checksum wrong";
                return null;
            }
            byte addr = sub[2];
            byte cmd = sub[3];
            byte[] data = sub.Skip(4).Take(sub.Length - 5).ToArray();
            string key = "M" + module + ".LRP.";
            byte[] r = { Ok };
            switch (cmd)
            {
                case 0x74:
                case 0x69:
                case 0x8C:
                case 0x8D:
                    if (data.Length < 1) { r = new byte[] { Fail }; break; }
                    gate.Set(key + (cmd == 0x8C ? 0x8D : cmd).ToString("X2"), new byte[] { data[0] });
                    break;
                case 0x75:
                    r = gate.Get(key + "74") ?? new byte[] { 0x00 };
                    break;
                case 0x6A:
                    r = gate.Get(key + "69") ?? new byte[] { 0xD2 };
                    break;
                case 0x8E:
                    r = gate.Get(key + "8D") ?? new byte[] { 0x00 };
                    break;
                case 0x76: // 一个值为全部天线，否则依次为各天线
                    {
                        if (data.Length < 1) { r = new byte[] { Fail }; break; }
                        byte[] p = (byte[])(gate.Get(key + "76") ?? DefaultPower).Clone();
                        for (int i = 0; i < 8; i++)
                            if (data.Length == 1) p[i] = data[0];
                            else if (i < data.Length) p[i] = data[i];
                        // Power settings, like the frequency settings under 0x78, are only stored
                        // and returned by the queries; unlike a real module, they change neither
                        // which tags are read nor their RSSI.
                        gate.Set(key + "76", p);
                    }
                    break;
                case 0x77:
                    r = (gate.Get(key + "76") ?? DefaultPower).Take(4).ToArray();
                    break;
                case 0x97:
                    r = gate.Get(key + "76") ?? DefaultPower;
                    break;
                case 0x78:
                    if (data.Length < 3) { r = new byte[] { Fail }; break; }
                    gate.Set(key + "78", data);
                    break;
                case 0x79:
                    r = gate.Get(key + "78") ?? new byte[] { 0x01, 0x07, 0x3B };
                    break;
                case 0x85: // [0][len][EPC] 设匹配，[1] 取消
                    if (data.Length < 1) { r = new byte[] { Fail }; break; }
                    gate.Set(key + "85", data);
                    break;
                case 0x81:
                    r = ReadTag(gate, module, data);
                    break;
                default:
                    r = new byte[] { Fail };
                    break;
            }
            return Frame(addr, cmd, r);
        }

        /// <summary>
        /// 读标签：按工作天线和EPC匹配从标签列表轮流取一个，
        /// 回 [tagCount2][dataLen][PC EPC CRC 读出数据][readLen][ant][readCount]
        /// </summary>
        private static byte[] ReadTag(GateServer gate, byte module, byte[] data)
        {
            if (data.Length < 3) return new byte[] { Fail };
            byte[] ant = gate.Get("M" + module + ".LRP.74");
            byte[] match = gate.Get("M" + module + ".LRP.85");
            List<Tag> found = gate.TagList.Where(t =>
                (ant == null || ant[0] > 7 || t.Antenna - 1 == ant[0]) &&
                (match == null || match[0] != 0 || match.Length < 2 || t.EPC.SequenceEqual(match.Skip(2).Take(match[1])))).ToList();
            if (found.Count == 0) return new byte[] { Fail };
            Tag tag;
            lock (readIndex) tag = found[readIndex[module]++ % found.Count];
            byte[] pcEpc = GateServer.Concat(tag.PC, tag.EPC);
            ushort crc = (ushort)~ZaltazoModule.Crc16(pcEpc, 0, pcEpc.Length);
            byte[] bank;
            switch (data[0])
            {
                case 1: bank = GateServer.Concat(new byte[] { (byte)(crc >> 8), (byte)crc }, pcEpc); break;
                case 2: bank = tag.TID ?? new byte[0]; break;
                case 0: bank = new byte[8]; break;   // 密码区全0
                default: bank = new byte[0]; break;  // 用户区为空
            }
            byte[] read = GateServer.Fit(bank.Skip(data[1] * 2).ToArray(), data[2] * 2);
            byte[] tagData = GateServer.Concat(pcEpc, new byte[] { (byte)(crc >> 8), (byte)crc }, read);
            // The tag count and the read count at the end are fixed at 1, since one tag is
            // returned per call, whereas a real module reports how many tags it found and how
            // often it read this one.
            return GateServer.Concat(new byte[] { 0x00, 0x01, (byte)tagData.Length }, tagData, new byte[] { (byte)read.Length, (byte)((tag.Antenna - 1) & 0x07), 0x01 });
        }
        #endregion

        #region 标签上报
        /// <summary>
        /// 实时盘点(0x89)：[频点<<2|天线低2位][PC2][EPC][RSSI码，天线4-7时加0x80]，天线从0起
        /// </summary>
        internal static byte[] TagFrame(Tag t)
        {
            int ant = (t.Antenna - 1) & 0x07;
            // The frequency field is always 0 here, since only the antenna's low two bits are
            // sent, whereas a real module puts the channel it read the tag on into the upper bits.
            return Frame(0x01, 0x89, GateServer.Concat(new byte[] { (byte)(ant & 0x03) }, t.PC, t.EPC, new byte[] { (byte)(RssiCode(t.RSSI) | (ant >= 4 ? 0x80 : 0)) }));
        }

        /// <summary>
        /// RSSI码31..98对应-99..-31dBm：-41及以下为dBm+130，以上为dBm+129
        /// </summary>
        private static byte RssiCode(double rssi)
        {
            int v = (int)Math.Round(rssi);
            int c = v <= -41 ? v + 130 : v + 129;
            return (byte)Math.Max(31, Math.Min(98, c));
        }
        #endregion
    }
}
