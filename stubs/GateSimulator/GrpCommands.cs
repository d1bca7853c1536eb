// Stand-in for the gate device (GRP control board, stubs/GateSimulator): GRP frames, the gate's settings and its
// answers to every GRP command. Not the device's firmware: every answer is computed from what it was sent or told.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace GateSimulator
{
    public partial class GateServer
    {
        #region 设置
        private readonly Dictionary<string, byte[]> settings = new Dictionary<string, byte[]>();
        private readonly Dictionary<byte, byte> gpo = new Dictionary<byte, byte>();
        private readonly Dictionary<byte, byte> gpi = new Dictionary<byte, byte>();
        private readonly List<byte[]> accessEpcs = new List<byte[]>();
        private int upgradePackets, upgradeBytes;
        private bool upgradeEnded;
        private DateTime clockSetAt;
        private ushort bufTagNum;
        private int bufCount;

        /// <summary>
        /// 门禁设置回到出厂值（读写器模块的设置 "M..."、GPO/GPI电平不动）
        /// </summary>
        private void ResetSettings()
        {
            lock (sync)
            {
                foreach (string k in settings.Keys.Where(k => !k.StartsWith("M")).ToList()) settings.Remove(k);
                settings["F4"] = new byte[6];
                settings["F6"] = Concat(new byte[] { 127, 0, 0, 1, 255, 0, 0, 0, 127, 0, 0, 1 }, new byte[] { (byte)(port >> 8), (byte)port });
                settings["F9"] = new byte[] { 0x01 };
                settings["FC"] = new byte[] { 0x02, 0x01 };
                settings["EE"] = new byte[17];
                settings["50"] = new byte[] { 0x02, 0x00 };
                // 两个读写器都启用，天线槽 0,1,2,3，其余 FF
                settings["52"] = new byte[] { 0x00, 0x01, 0x01, 0, 1, 2, 3, 0, 1, 2, 3, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF };
                settings["55"] = new byte[] { 0x00 };
                settings["5C"] = new byte[13];
                settings["5E"] = new byte[] { 0x02, 0x01 };
                settings["61"] = new byte[] { 0x02, 0, 0, 0, 0, 0, 0 };
                settings["6C"] = new byte[4];
                settings["71"] = new byte[41];
                settings["73"] = new byte[] { 0x01 };
                settings["95"] = new byte[4];
                // 触发帧默认：ZALTAZO盘点(天线1-4,循环)、GRP手动盘点、RRP循环盘点
                for (byte code = 1; code <= 6; code++)
                {
                    byte[] f;
                    if (code <= 2) f = ZaltazoModule.Frame(0x0210, new byte[] { 0x0F, 0x01 });
                    else if (code <= 4) f = GrpFrame(0x01, 0x57, new byte[] { 0x01 });
                    else f = RrpModule.Frame(0x82, new byte[2]);
                    settings["68." + code] = f;
                }
            }
        }

        internal byte[] Get(string key)
        {
            lock (sync)
            {
                byte[] v;
                return settings.TryGetValue(key, out v) ? v : null;
            }
        }

        internal void Set(string key, byte[] value)
        {
            lock (sync) settings[key] = value;
        }
        #endregion

        #region GRP帧
        /// <summary>
        /// EA LEN_H LEN_L ADDR CMD BODY CS；LEN = 3 + 体长，CS为之前所有字节和的补码
        /// </summary>
        internal static byte[] GrpFrame(byte addr, byte cmd, byte[] body)
        {
            byte[] f = new byte[6 + body.Length];
            f[0] = 0xEA;
            f[1] = (byte)((body.Length + 3) >> 8);
            f[2] = (byte)(body.Length + 3);
            f[3] = addr;
            f[4] = cmd;
            Array.Copy(body, 0, f, 5, body.Length);
            f[f.Length - 1] = SumCheck(f, f.Length - 1);
            return f;
        }

        internal static byte SumCheck(byte[] data, int len)
        {
            int sum = 0;
            for (int i = 0; i < len; i++) sum += data[i];
            return (byte)(-sum);
        }

        /// <summary>
        /// 从接收缓存中切出完整的帧，不完整的留待下次
        /// </summary>
        private static List<byte[]> SplitFrames(List<byte> buf)
        {
            List<byte[]> frames = new List<byte[]>();
            while (buf.Count > 0)
            {
                if (buf[0] != 0xEA)
                {
                    buf.RemoveAt(0);
                    continue;
                }
                if (buf.Count < 3) break;
                int len = (buf[1] << 8) + buf[2];
                if (len < 3 || len > 1100)
                {
                    buf.RemoveAt(0);
                    continue;
                }
                if (buf.Count < len + 3) break;
                byte[] f = buf.GetRange(0, len + 3).ToArray();
                if (SumCheck(f, f.Length - 1) != f[f.Length - 1])
                {
                    buf.RemoveAt(0);
                    continue;
                }
                buf.RemoveRange(0, f.Length);
                frames.Add(f);
            }
            return frames;
        }

        private static readonly Dictionary<byte, string> GrpNames = new Dictionary<byte, string>
        {
            {0xA1,"Gate_PassingMessages"},{0xA2,"Gate_PassingMessages"},{0xA3,"Gate_RxdTagData"},{0xA4,"Gate_RxdTagData_SmartContainer"},
            {0xEE,"Gate_CtrbServerConfig"},{0xF0,"Gate_CtrbRestart"},{0xF1,"Gate_CtrbUtcTimeConfig"},{0xF2,"Gate_CtrbUtcTimeQuery"},
            {0xF3,"Gate_CtrbLinkConfirm"},{0xF4,"Gate_CtrbMacConfig"},{0xF5,"Gate_CtrbMacQuery"},{0xF6,"Gate_CtrbIPConfig"},
            {0xF7,"Gate_CtrbIPQuery"},{0xF8,"Gate_CtrbDefaultParam"},{0xF9,"Gate_CtrbModuleTypeConfig"},{0xFA,"Gate_CtrbModuleTypeQuery"},
            {0xFB,"Gate_CtrbUpdataApp"},{0xFC,"Gate_CtrbComParamConfig"},{0xFD,"Gate_CtrbComParamQuery"},{0xFE,"Gate_CtrbVersionQuery"},
            {0x50,"Gate_EasConfig"},{0x51,"Gate_EasQuery"},{0x52,"Gate_WorkReaderConfig"},{0x53,"Gate_WorkReaderQuery"},
            {0x55,"Gate_IrDelayConfig"},{0x56,"Gate_IrDelayQuery"},{0x57,"Gate_ManualInventory"},{0x58,"Gate_InventoryModeConfig"},
            {0x59,"Gate_InventoryModeQuery"},{0x5A,"Gate_RxdIrTriggerState"},{0x5B,"Gate_RxdInOutResult"},{0x5C,"Gate_PeopleCountConfig"},
            {0x5D,"Gate_PeopleCountQuery"},{0x5E,"Gate_BufModeConfig"},{0x5F,"Gate_BufModeQuery"},{0x60,"Gate_RxdBufData"},
            {0x61,"Gate_ReaderClientConfig"},{0x62,"Gate_ReaderClientQuery"},{0x63,"Gate_GpoConfig"},{0x64,"Gate_GpiQuery"},
            {0x65,"Gate_GpiTriggerConfig"},{0x66,"Gate_GpiTriggerQuery"},{0x67,"Gate_RxdGpiTriggerState"},{0x68,"Gate_TriggerFrameConfig"},
            {0x69,"Gate_TriggerFrameQuery"},{0x6A,"Gate_TriggerRxdDataState"},{0x6C,"Gate_TriggerInOutConfig"},{0x6D,"Gate_TriggerInOutQuery"},
            {0x6E,"Gate_EasMaskMatchConfig"},{0x6F,"Gate_EasMaskMatchQuery"},{0x70,"Gate_SmartContainerInventory"},
            {0x71,"Gate_InventoryPortConfig"},{0x72,"Gate_InventoryPortQuery"},{0x73,"Gate_IrEnableConfig"},{0x74,"Gate_IrEnableQuery"},
            {0x92,"Gate_AddAccessEpc"},{0x93,"Gate_DeleteAccessEpc"},{0x94,"Gate_CleanAccessEpc"},{0x95,"CMD_SetDeviceID"},{0x96,"CMD_GetDeviceID"},
        };

        /// <summary>
        /// 打印用的命令名；透传帧加上子协议的消息名
        /// </summary>
        private static string FrameName(byte[] f)
        {
            if (f[0] != 0xEA) return SubName(f);
            string name;
            if (!GrpNames.TryGetValue(f[4], out name)) name = "unknown";
            name = f[4].ToString("X2") + " " + name;
            if ((f[4] == 0xA1 || f[4] == 0xA2) && f.Length > 10)
                name += " " + SubName(f.Skip(9).Take(f.Length - 10).ToArray());
            return name;
        }
        #endregion

        #region GRP命令
        /// <summary>
        /// 处理主机发来的一帧，返回应答帧（无需应答时为null）
        /// </summary>
        private byte[] HandleFrame(Link link, byte[] f)
        {
            byte addr = f[3];
            byte cmd = f[4];
            byte[] body = f.Skip(5).Take(f.Length - 6).ToArray();
            byte[] ok = { 0x00 };
            byte[] fail = { 0x01 };
            byte[] r = ok;
            switch (cmd)
            {
                case 0xF3: // 连接确认：回显序列号
                    r = Concat(ok, body.Take(4).ToArray());
                    break;
                // Restart is only printed here: the link stays open and no setting or report
                // changes, whereas the gate itself restarts on this command.
                case 0xF0:
                    Print("restart requested");
                    break;
                case 0xF1:
                    if (body.Length < 8) { r = fail; break; }
                    lock (sync)
                    {
                        settings["F1"] = body.Take(8).ToArray();
                        clockSetAt = DateTime.UtcNow;
                    }
                    break;
                case 0xF2:
                    r = Concat(ok, TimeBytes(Now));
                    break;
                case 0xF4:
                    Set("F4", body);
                    break;
                case 0xF5:
                    r = Concat(ok, Fit(Get("F4"), 6));
                    break;
                case 0xF6:
                    if (body.Length < 14) { r = fail; break; }
                    Set("F6", body.Take(14).ToArray());
                    break;
                case 0xF7:
                    r = Concat(ok, Get("F6"));
                    break;
                case 0xF8:
                    ResetSettings();
                    Print("factory defaults restored");
                    break;
                case 0xF9:
                    if (body.Length < 1 || body[0] < 1 || body[0] > 3) { r = fail; break; }
                    Set("F9", new byte[] { body[0] });
                    break;
                case 0xFA:
                    r = Concat(ok, Get("F9"));
                    break;
                // Firmware packets are only counted here and nothing is written or applied,
                // whereas the gate itself stores the image it is sent.
                case 0xFB:
                    r = Upgrade(body);
                    break;
                case 0xFC:
                    if (body.Length < 2) { r = fail; break; }
                    Set("FC", body.Take(2).ToArray());
                    break;
                case 0xFD:
                    r = Concat(ok, Get("FC"));
                    break;
                case 0xFE:
                    // The version answer is fixed text here, whereas the gate itself reports its
                    // own firmware version.
                    r = Concat(ok, Encoding.ASCII.GetBytes("GateSimulator 1.0"));
                    break;
                case 0xEE:
                    if (body.Length < 17) { r = fail; break; }
                    Set("EE", body.Take(17).ToArray());
                    Print(string.Format("server parameters: heartbeat {0}, {1}.{2}.{3}.{4}:{5}, device id {6}, interval {7}, long connection {8}, copy {9}",
                        body[0], body[1], body[2], body[3], body[4], (body[5] << 8) + body[6], Hex.Text(body.Skip(7).Take(4).ToArray()),
                        Int32Of(body, 11), body[15], body[16]));
                    break;
                case 0x50:
                    if (body.Length < 2) { r = fail; break; }
                    Set("50", body);
                    break;
                case 0x51:
                    r = EasAnswer(Get("50"));
                    break;
                case 0x52:
                    if (body.Length < 3) { r = fail; break; }
                    Set("52", body);
                    break;
                case 0x53:
                    r = Concat(ok, Get("52"));
                    break;
                case 0x55:
                case 0x73:
                    if (body.Length < 1) { r = fail; break; }
                    Set(cmd.ToString("X2"), new byte[] { body[0] });
                    break;
                case 0x56:
                    r = Concat(ok, Get("55"));
                    break;
                case 0x74:
                    r = Concat(ok, Get("73"));
                    break;
                case 0x57: // 手动盘点，主机不等应答
                    ManualInventory(body.Length > 0 && body[0] == 1);
                    r = null;
                    break;
                case 0x58:
                    if (body.Length < 5) { r = fail; break; }
                    Set("58." + body[0], body.Take(5).ToArray());
                    break;
                case 0x59:
                    {
                        byte a = body.Length > 0 ? body[0] : (byte)1;
                        r = Concat(ok, Get("58." + a) ?? new byte[] { a, 0, 0, 0, 0 });
                    }
                    break;
                case 0x5C:
                    if (body.Length < 17) { r = fail; break; }
                    lock (sync)
                    {
                        // 每组标志为0时才设置该项
                        byte[] pc = settings["5C"];
                        if (body[0] == 0) Array.Copy(body, 1, pc, 0, 4);
                        if (body[5] == 0) Array.Copy(body, 6, pc, 4, 4);
                        if (body[10] == 0) Array.Copy(body, 11, pc, 8, 4);
                        if (body[15] == 0) pc[12] = body[16];
                    }
                    break;
                case 0x5D:
                    r = Concat(ok, Get("5C"));
                    break;
                case 0x5E:
                    if (body.Length < 2) { r = fail; break; }
                    Set("5E", body.Take(2).ToArray());
                    // 第二字节0表示清空缓存
                    if (body[1] == 0) lock (sync) bufCount = 0;
                    break;
                case 0x5F:
                    lock (sync) r = new byte[] { 0x00, settings["5E"][0], (byte)(bufCount >> 8), (byte)bufCount };
                    break;
                case 0x60: // 主机对缓存记录的应答
                    r = null;
                    break;
                case 0x61:
                    if (body.Length < 7) { r = fail; break; }
                    Set("61", body.Take(7).ToArray());
                    CloseClientLink();
                    if (body[0] == 1)
                        ConnectOut(body[1] + "." + body[2] + "." + body[3] + "." + body[4], (body[5] << 8) + body[6]);
                    break;
                case 0x62:
                    r = Concat(ok, Get("61"));
                    break;
                case 0x63:
                    if (body.Length < 2) { r = fail; break; }
                    lock (sync) gpo[body[0]] = body[1];
                    Print("GPO " + body[0] + " level " + body[1]);
                    break;
                case 0x64:
                    if (body.Length < 1) { r = fail; break; }
                    lock (sync)
                    {
                        byte level;
                        gpi.TryGetValue(body[0], out level);
                        r = new byte[] { 0x00, body[0], level };
                    }
                    break;
                case 0x65:
                    if (body.Length < 5) { r = fail; break; }
                    Set("65." + body[0], body.Take(5).ToArray());
                    break;
                case 0x66:
                    if (body.Length < 1) { r = fail; break; }
                    r = Concat(ok, Get("65." + body[0]) ?? new byte[] { body[0], 0, 0, 0, 0 });
                    break;
                case 0x68:
                    if (body.Length < 1) { r = fail; break; }
                    Set("68." + body[0], body.Skip(1).ToArray());
                    break;
                case 0x69:
                    if (body.Length < 1 || Get("68." + body[0]) == null) { r = fail; break; }
                    r = Concat(ok, new byte[] { body[0] }, Get("68." + body[0]));
                    break;
                case 0x6C:
                    lock (sync)
                    {
                        // 每项 [0=设置][方向]
                        byte[] dirs = settings["6C"];
                        if (dirs.Length < body.Length / 2) Array.Resize(ref dirs, body.Length / 2);
                        for (int i = 0; i + 1 < body.Length; i += 2)
                            if (body[i] == 0) dirs[i / 2] = body[i + 1];
                        settings["6C"] = dirs;
                    }
                    break;
                case 0x6D:
                    r = Concat(ok, Get("6C"));
                    break;
                case 0x6E:
                    if (body.Length < 2) { r = fail; break; }
                    Set("6E." + body[0], Fit(body, 34));
                    break;
                case 0x6F:
                    if (body.Length < 1) { r = fail; break; }
                    {
                        byte[] none = new byte[34];
                        none[0] = body[0];
                        r = Concat(ok, Get("6E." + body[0]) ?? none);
                    }
                    break;
                case 0x70: // 智能柜盘点：开始存参数应答并上报A4，停止不等应答
                    if (body.Length < 4) { r = fail; break; }
                    Set("70", body.Take(4).ToArray());
                    SmartContainerInventory(body);
                    if (body[0] == 0) r = null;
                    break;
                case 0x71:
                    if (body.Length < 41) { r = fail; break; }
                    Set("71", body.Take(41).ToArray());
                    break;
                case 0x72:
                    r = Concat(ok, Get("71"));
                    break;
                case 0x92:
                case 0x93:
                    if (body.Length < 1 || body.Length < 1 + body[0]) { r = fail; break; }
                    {
                        byte[] epc = body.Skip(1).Take(body[0]).ToArray();
                        lock (sync)
                        {
                            accessEpcs.RemoveAll(e => e.SequenceEqual(epc));
                            if (cmd == 0x92) accessEpcs.Add(epc);
                        }
                        Print((cmd == 0x92 ? "access EPC added: " : "access EPC deleted: ") + Hex.Text(epc) + " (" + AccessEpcs.Count + " in list)");
                    }
                    break;
                case 0x94:
                    lock (sync) accessEpcs.Clear();
                    Print("access EPC list cleared");
                    break;
                case 0x95:
                    if (body.Length < 4) { r = fail; break; }
                    Set("95", body.Take(4).ToArray());
                    break;
                case 0x96:
                    r = Concat(ok, Get("95"));
                    break;
                case 0xA1:
                    r = PassThrough(body);
                    break;
                default:
                    r = fail;
                    break;
            }
            return r == null ? null : GrpFrame(addr, cmd, r);
        }

        /// <summary>
        /// 0x51应答：[st][mode][time]，模式1再加EPC16和Mask16
        /// </summary>
        private static byte[] EasAnswer(byte[] eas)
        {
            byte[] r = { 0x00, eas[0], eas[1] };
            if (eas[0] == 0x01)
            {
                // EPC和Mask等长，各补到16字节
                int half = (eas.Length - 2) / 2;
                r = Concat(r, Fit(eas.Skip(2).Take(half).ToArray(), 16), Fit(eas.Skip(2 + half).Take(half).ToArray(), 16));
            }
            return r;
        }

        /// <summary>
        /// 0xFB固件包：计数，回 [st][序列号][0]；序列号FFFFFFFF为结束包，打印总数
        /// </summary>
        private byte[] Upgrade(byte[] body)
        {
            if (body.Length < 4) return new byte[] { 0x01 };
            uint serial = (uint)Int32Of(body, 0);
            lock (sync)
            {
                if (upgradeEnded)
                {
                    upgradePackets = upgradeBytes = 0;
                    upgradeEnded = false;
                }
                if (serial == 0xFFFFFFFF)
                    upgradeEnded = true;
                else
                {
                    upgradePackets++;
                    upgradeBytes += body.Length - 4;
                }
            }
            if (serial == 0xFFFFFFFF) Print("firmware upgrade end: " + UpgradePackets + " packet(s), " + UpgradeBytes + " byte(s)");
            return Concat(new byte[] { 0x00 }, body.Take(4).ToArray(), new byte[] { 0x00 });
        }

        /// <summary>
        /// 0x57：LRP模块时上报LRP实时盘点帧(透传A2)，否则上报A3
        /// </summary>
        private void ManualInventory(bool start)
        {
            if (!start)
            {
                StopAllReports();
                return;
            }
            if (ModuleType == 2)
            {
                byte[] wr = Get("52");
                byte module = (byte)(wr[1] == 1 || wr[2] != 1 ? 1 : 2);
                StartReport("57 LRP", t => WrapA2(0x01, module, LrpModule.TagFrame(t)), -1);
            }
            else
                StartReport("57", t => GrpFrame(0x01, 0xA3, TagBody(t)), -1);
        }

        /// <summary>
        /// 0x70 [1/0][端口2][次数]：开始时每个端口把标签列表作为A4上报，端口FFFF为0x71端口表里非0的各端口(从1起)，
        /// 次数FF为一直上报；停止时结束所有上报
        /// </summary>
        private void SmartContainerInventory(byte[] body)
        {
            if (body[0] == 0)
            {
                StopAllReports();
                return;
            }
            int port = (body[1] << 8) + body[2];
            List<int> ports = new List<int> { port };
            if (port == 0xFFFF)
            {
                byte[] table = Get("71");
                ports = Enumerable.Range(1, 40).Where(i => table[i] != 0).ToList();
            }
            byte[] devid = Get("95");
            foreach (int p in ports)
                StartReport("70 port " + p, t => GrpFrame(0x01, 0xA4, SmartContainerBody(t, p, devid)), body[3] == 0xFF ? -1 : body[3]);
        }
        #endregion

        #region 透传
        /// <summary>
        /// 0xA1 [proto][addr][00][00][子帧]：按子帧头分到 ZALTAZO(AA)、LRP(A0)、RRP(A5 5A) 模块
        /// </summary>
        private byte[] PassThrough(byte[] body)
        {
            if (body.Length < 5) return new byte[] { 0x01 };
            byte addr = body[1];
            byte module = (byte)(addr < 1 ? 1 : (addr - 1) % 2 + 1);
            byte[] sub = body.Skip(4).ToArray();
            byte proto;
            byte[] reply;
            string errStr;
            // 协议字节须与子帧的协议一致，否则门禁不转给模块
            byte subProto = (byte)(sub[0] == 0xAA ? 0x02 : sub[0] == 0xA0 ? 0x01 : sub[0] == 0xA5 ? 0x03 : body[0]);
            if (body[0] != subProto)
            {
                Print("pass-through: protocol byte " + body[0].ToString("X2") + " does not match the sub-frame");
                return new byte[] { 0x01 };
            }
            if (sub[0] == 0xAA)
            {
                proto = 0x02;
                reply = ZaltazoModule.Handle(this, module, sub, out errStr);
            }
            else if (sub[0] == 0xA0)
            {
                proto = 0x01;
                reply = LrpModule.Handle(this, module, sub, out errStr);
            }
            else if (sub.Length > 1 && sub[0] == 0xA5 && sub[1] == 0x5A)
            {
                proto = 0x03;
                reply = RrpModule.Handle(this, module, sub, out errStr);
            }
            else
            {
                proto = 0;
                reply = null;
                errStr = "unknown sub-frame header";
            }
            if (reply == null)
            {
                Print("pass-through: " + errStr);
                return new byte[] { 0x01 };
            }
            return Concat(new byte[] { proto, addr, 0x00, 0x00 }, reply);
        }

        private static string SubName(byte[] sub)
        {
            if (sub[0] == 0xAA) return "ZALTAZO " + ZaltazoModule.Name(sub);
            if (sub[0] == 0xA0) return "LRP " + LrpModule.Name(sub);
            if (sub.Length > 4 && sub[0] == 0xA5 && sub[1] == 0x5A) return "RRP " + RrpModule.Name(sub);
            return "?";
        }

        internal static byte[] WrapA2(byte proto, byte addr, byte[] sub)
        {
            return GrpFrame(0x01, 0xA2, Concat(new byte[] { proto, addr, 0x00, 0x00 }, sub));
        }
        #endregion

        #region 设备主动帧的数据体
        /// <summary>
        /// A3：[epcLen2][EPC][PC2][ant][rssi2][err=0]，有TID时再加 [03][tidLen2][TID]
        /// </summary>
        internal static byte[] TagBody(Tag t)
        {
            byte[] r = Concat(new byte[] { (byte)(t.EPC.Length >> 8), (byte)t.EPC.Length }, t.EPC, t.PC, new byte[] { t.Antenna }, t.Rssi10, new byte[] { 0x00 });
            if (t.TID != null) r = Concat(r, new byte[] { 0x03, (byte)(t.TID.Length >> 8), (byte)t.TID.Length }, t.TID);
            return r;
        }

        /// <summary>
        /// A4：[epcLen2][EPC][PC2][ant][rssi2][port2][devid4][00 00][err=0]，有TID时再加 [03][tidLen2][TID]
        /// </summary>
        private static byte[] SmartContainerBody(Tag t, int port, byte[] devid)
        {
            byte[] r = Concat(new byte[] { (byte)(t.EPC.Length >> 8), (byte)t.EPC.Length }, t.EPC, t.PC, new byte[] { t.Antenna }, t.Rssi10,
                new byte[] { (byte)(port >> 8), (byte)port }, devid, new byte[] { 0x00, 0x00, 0x00 });
            if (t.TID != null) r = Concat(r, new byte[] { 0x03, (byte)(t.TID.Length >> 8), (byte)t.TID.Length }, t.TID);
            return r;
        }

        /// <summary>
        /// 60：[tagNum2][utcSec4][channel][inOut][epcLen2][EPC][PC2][ant][rssi2]，有TID时再加 [00][03][tidLen2][TID]
        /// </summary>
        private byte[] BufBody(Tag t, byte channel, byte inOut)
        {
            ushort num;
            lock (sync)
            {
                num = ++bufTagNum;
                bufCount++;
            }
            byte[] r = Concat(new byte[] { (byte)(num >> 8), (byte)num }, TimeBytes(Now).Take(4).ToArray(), new byte[] { channel, inOut },
                new byte[] { (byte)(t.EPC.Length >> 8), (byte)t.EPC.Length }, t.EPC, t.PC, new byte[] { t.Antenna }, t.Rssi10);
            if (t.TID != null) r = Concat(r, new byte[] { 0x00, 0x03, (byte)(t.TID.Length >> 8), (byte)t.TID.Length }, t.TID);
            return r;
        }

        /// <summary>
        /// 67：[port][trigger][level][time8]，电平有变化时trigger=1；0x64此后答这个电平
        /// </summary>
        private byte[] GpiBody(byte port, byte level)
        {
            byte old;
            lock (sync)
            {
                gpi.TryGetValue(port, out old);
                gpi[port] = level;
            }
            return Concat(new byte[] { port, (byte)(old != level ? 1 : 0), level }, TimeBytes(Now));
        }
        #endregion

        #region 小工具
        /// <summary>
        /// 门禁时钟：设置过则为设置值加上经过的时间，否则为本机UTC时间
        /// </summary>
        private DateTime Now
        {
            get
            {
                lock (sync)
                {
                    byte[] t;
                    if (!settings.TryGetValue("F1", out t)) return DateTime.UtcNow;
                    DateTime set = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds((uint)Int32Of(t, 0)).AddTicks(Int32Of(t, 4) * 10L);
                    return set + (DateTime.UtcNow - clockSetAt);
                }
            }
        }

        /// <summary>
        /// [秒4][微秒4]，1970年起，高字节在前
        /// </summary>
        private static byte[] TimeBytes(DateTime utc)
        {
            TimeSpan span = utc - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            long sec = (long)span.TotalSeconds;
            int us = (int)((span.Ticks % TimeSpan.TicksPerSecond) / 10);
            return Concat(Int32Bytes((int)sec), Int32Bytes(us));
        }

        internal static byte[] Int32Bytes(int v)
        {
            return new byte[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };
        }

        internal static int Int32Of(byte[] b, int i)
        {
            return (b[i] << 24) + (b[i + 1] << 16) + (b[i + 2] << 8) + b[i + 3];
        }

        internal static byte[] Concat(params byte[][] parts)
        {
            return parts.SelectMany(p => p).ToArray();
        }

        /// <summary>
        /// 截断或补零到len字节
        /// </summary>
        internal static byte[] Fit(byte[] data, int len)
        {
            byte[] r = new byte[len];
            Array.Copy(data, r, Math.Min(len, data.Length));
            return r;
        }
        #endregion
    }
}
