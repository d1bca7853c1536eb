// Stand-in for the gate device (stubs/GateSimulator): an RRP reader module behind the gate, reached by
// pass-through (A1). Not the module's firmware: every answer is computed from what it was sent or told.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GateSimulator
{
    /// <summary>
    /// RRP读写器模块：A5 5A LEN_H LEN_L TYPE BODY CS 0D 0A，LEN为整帧长度，CS为[2..n-4]的异或；应答TYPE = 请求TYPE + 1
    /// </summary>
    internal static class RrpModule
    {
        #region 帧
        internal static byte[] Frame(byte type, byte[] body)
        {
            int len = body.Length + 8;
            byte[] f = GateServer.Concat(new byte[] { 0xA5, 0x5A, (byte)(len >> 8), (byte)len, type }, body, new byte[] { 0x00, 0x0D, 0x0A });
            f[len - 3] = Xor(f, len - 3);
            return f;
        }

        private static byte Xor(byte[] f, int end)
        {
            byte x = 0;
            for (int i = 2; i < end; i++) x ^= f[i];
            return x;
        }

        private static readonly Dictionary<byte, string> Names = new Dictionary<byte, string>
        {
            {0x10,"MsgPowerConfig"},{0x12,"MsgPowerQuery"},{0x28,"MsgAntennaConfig"},{0x2A,"MsgAntennaQuery"},
            {0x6E,"MsgTagFilter"},{0x70,"MsgEpcTidInventoryConfig"},{0x72,"MsgEpcTidInventoryQuery"},
            {0x80,"MsgTagInventory_Single"},{0x82,"MsgTagInventory"},{0x8C,"MsgStop"},
        };

        internal static string Name(byte[] sub)
        {
            // 应答类型为请求类型+1
            string name;
            byte type = sub[4];
            return type.ToString("X2") + " " + (Names.TryGetValue((byte)(type & 0xFE), out name) ? name + ((type & 1) != 0 ? " reply" : "") : "unknown");
        }
        #endregion

        #region 应答
        private const byte Ok = 0x01;
        private const byte Fail = 0x00;

        /// <summary>
        /// 处理一帧，返回应答帧；帧错误时返回null
        /// </summary>
        internal static byte[] Handle(GateServer gate, byte module, byte[] sub, out string errStr)
        {
            errStr = "";
            if (sub.Length < 8 || (sub[2] << 8) + sub[3] != sub.Length || Xor(sub, sub.Length - 3) != sub[sub.Length - 3])
            {
                errStr = "RRP frame length or checksum wrong";
                return null;
            }
            byte type = sub[4];
            byte[] body = sub.Skip(5).Take(sub.Length - 8).ToArray();
            string key = "M" + module + ".RRP.";
            byte[] r = { Ok };
            switch (type)
            {
                case 0x10: // 功率：[标志][天线][读功率2][写功率2]，天线0为全部(1-4)
                    {
                        if (body.Length < 6) { r = new byte[] { Fail }; break; }
                        byte[] old = gate.Get(key + "10") ?? DefaultPower;
                        SortedDictionary<byte, byte[]> p = new SortedDictionary<byte, byte[]>();
                        for (int i = 1; i + 4 < old.Length; i += 5) p[old[i]] = old.Skip(i + 1).Take(4).ToArray();
                        byte[] pw = body.Skip(2).Take(4).ToArray();
                        if (body[1] == 0)
                            foreach (byte a in p.Keys.ToList()) p[a] = pw;
                        else
                            p[body[1]] = pw;
                        gate.Set(key + "10", GateServer.Concat(new byte[] { body[0] }, p.SelectMany(kv => GateServer.Concat(new byte[] { kv.Key }, kv.Value)).ToArray()));
                    }
                    break;
                case 0x12: // [标志][天线][读功率2][写功率2]...
                    r = gate.Get(key + "10") ?? DefaultPower;
                    break;
                case 0x28: // [保存][天线H][天线L]
                    if (body.Length < 3) { r = new byte[] { Fail }; break; }
                    gate.Set(key + "28", body.Skip(1).Take(2).ToArray());
                    break;
                case 0x2A:
                    r = gate.Get(key + "28") ?? new byte[] { 0x00, 0x0F };
                    break;
                case 0x70: // [保存][EPC+TID使能]
                    if (body.Length < 2) { r = new byte[] { Fail }; break; }
                    gate.Set(key + "70", new byte[] { body[1] });
                    break;
                case 0x72:
                    r = GateServer.Concat(new byte[] { Ok }, gate.Get(key + "70") ?? new byte[] { 0x00 });
                    break;
                case 0x6E:
                    if (body.Length < 6) { r = new byte[] { Fail }; break; }
                    gate.Set(key + "6E", body);
                    break;
                case 0x80: // 单次盘点：应答里带一个标签，没有标签时为空
                    {
                        List<Tag> tags = gate.TagList;
                        r = tags.Count > 0 ? TagBody(tags[0]) : new byte[0];
                    }
                    break;
                case 0x82: // 盘点：[次数2]，0为一直盘点；先回一个空的应答
                    {
                        int count = body.Length >= 2 ? (body[0] << 8) + body[1] : 0;
                        byte mask = (gate.Get(key + "28") ?? new byte[] { 0x00, 0x0F })[1];
                        bool tid = (gate.Get(key + "70") ?? new byte[] { 0x00 })[0] == 1;
                        gate.StartReport("RRP " + module, t => GateServer.WrapA2(0x03, module, TagFrame(t, tid)), count == 0 ? -1 : count, t => GateServer.OnModule(t, module, mask));
                        r = new byte[0];
                    }
                    break;
                case 0x8C:
                    gate.StopReport("RRP " + module);
                    break;
                default:
                    r = new byte[] { Fail };
                    break;
            }
            return Frame((byte)(type + 1), r);
        }

        // 默认功率：天线1-4读写各3000(30.00dBm)，开启
        private static readonly byte[] DefaultPower =
        {
            0x00, 1, 0x0B, 0xB8, 0x0B, 0xB8, 2, 0x0B, 0xB8, 0x0B, 0xB8, 3, 0x0B, 0xB8, 0x0B, 0xB8, 4, 0x0B, 0xB8, 0x0B, 0xB8,
        };
        #endregion

        #region 标签上报
        /// <summary>
        /// 盘点应答(0x83)：[PC2][EPC][TID][RSSI2 ×10][ant]；EPC+TID模式时才带TID
        /// </summary>
        internal static byte[] TagFrame(Tag t, bool withTid = true)
        {
            return Frame(0x83, TagBody(t, withTid));
        }

        private static byte[] TagBody(Tag t, bool withTid = true)
        {
            return GateServer.Concat(t.PC, t.EPC, (withTid ? t.TID : null) ?? new byte[0], t.Rssi10, new byte[] { t.Antenna });
        }
        #endregion
    }
}
