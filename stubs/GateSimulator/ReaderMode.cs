// Stand-in for a standalone UHF reader (stubs/GateSimulator, reader mode): one reader of the ZALTAZO, LRP or
// RRP protocol, its frames directly over TCP. Not the reader's firmware: every answer is computed from what
// it was sent or told. The commands its modules answer go to ZaltazoModule/LrpModule/RrpModule (module 1);
// the ones only a standalone reader is sent are answered here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace GateSimulator
{
    public partial class GateServer
    {
        #region 读写器模式
        /// <summary>
        /// 读写器模式可选的协议
        /// </summary>
        public static readonly string[] ReaderProtocols = { "ZALTAZO", "LRP", "RRP" };

        // null为门禁模式
        private readonly string readerProto;
        private readonly DateTime started = DateTime.Now;

        /// <summary>
        /// reader: 读写器模式的协议（ZALTAZO、LRP、RRP），null为门禁
        /// </summary>
        public GateServer(int port, string tagsFile, string reader)
            : this(port, tagsFile)
        {
            if (reader != null && !ReaderProtocols.Contains(reader))
                throw new ArgumentException("reader protocol must be ZALTAZO, LRP or RRP: " + reader);
            readerProto = reader;
            if (reader != null) Print("standalone " + reader + " reader");
        }

        /// <summary>
        /// 从接收缓存中切出本协议的完整帧，帧头不对的字节丢掉
        /// </summary>
        private List<byte[]> SplitReaderFrames(List<byte> buf)
        {
            List<byte[]> frames = new List<byte[]>();
            while (buf.Count > 0)
            {
                int len = ReaderFrameLength(buf);
                if (len < 0)
                {
                    buf.RemoveAt(0);
                    continue;
                }
                if (len == 0 || buf.Count < len) break;
                frames.Add(buf.GetRange(0, len).ToArray());
                buf.RemoveRange(0, len);
            }
            return frames;
        }

        /// <summary>
        /// 帧长：-1帧头不对，0还不知道
        /// </summary>
        private int ReaderFrameLength(List<byte> b)
        {
            switch (readerProto)
            {
                case "ZALTAZO": // AA TYPE_H TYPE_L [ADDR] LEN_H LEN_L BODY CRC2
                    {
                        if (b[0] != 0xAA) return -1;
                        if (b.Count < 2) return 0;
                        int i = (b[1] & 0x20) != 0 ? 4 : 3;
                        return b.Count < i + 2 ? 0 : i + 4 + (b[i] << 8) + b[i + 1];
                    }
                case "LRP": // A0 LEN ...，LEN为之后的字节数
                    if (b[0] != 0xA0) return -1;
                    return b.Count < 2 ? 0 : b[1] < 3 ? -1 : b[1] + 2;
                default: // A5 5A LEN_H LEN_L ...，LEN为整帧长度
                    {
                        if (b[0] != 0xA5 || (b.Count > 1 && b[1] != 0x5A)) return -1;
                        if (b.Count < 4) return 0;
                        int n = (b[2] << 8) + b[3];
                        return n < 8 ? -1 : n;
                    }
            }
        }

        /// <summary>
        /// 处理主机发来的一帧，返回应答帧（无需应答或帧错误时为null）
        /// </summary>
        private byte[] HandleReaderFrame(byte[] f)
        {
            try
            {
                switch (readerProto)
                {
                    case "ZALTAZO": return ZaltazoReader(f);
                    case "LRP": return LrpReader(f);
                    default: return RrpReader(f);
                }
            }
            catch (Exception e)
            {
                Print("error: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// 设备主动发的帧：透传帧A2取出子帧，门禁自己的帧读写器不发
        /// </summary>
        private static byte[] ReaderFrame(byte[] frame)
        {
            if (frame == null || frame[0] != 0xEA) return frame;
            return frame[4] == 0xA2 ? frame.Skip(9).Take(frame.Length - 10).ToArray() : null;
        }
        #endregion

        #region ZALTAZO
        private static readonly ushort[] ZaltazoCommands =
        {
            0x0100, 0x0102, 0x0103, 0x0104, 0x0105, 0x0109, 0x010A, 0x010B, 0x010C, 0x0112, 0x0115, 0x0116,
            0x0200, 0x0207, 0x020B, 0x020C, 0x0210, 0x0211, 0x0212, 0x0213, 0x0400,
        };

        // 标签操作结果：0成功，1没有符合的标签，2拒绝（密码、锁定或只读）
        private const byte NoTag = 1;
        private const byte Refused = 2;

        private byte[] ZaltazoReader(byte[] f)
        {
            if (ZaltazoModule.Crc16(f, 1, f.Length - 3) != (f[f.Length - 2] << 8) + f[f.Length - 1])
            {
                Print("ZALTAZO CRC wrong");
                return null;
            }
            ushort type = (ushort)(((f[1] & 0x1F) << 8) + f[2]);
            int idx = (f[1] & 0x20) != 0 ? 6 : 5;
            byte[] body = f.Skip(idx).Take(f.Length - idx - 2).ToArray();
            if (!ZaltazoCommands.Contains(type))
            {
                string errStr;
                byte[] reply = ZaltazoModule.Handle(this, 1, f, out errStr);
                if (reply == null) Print(errStr);
                return reply;
            }
            return ZaltazoModule.Frame(type, ZaltazoCommand(type, body));
        }

        /// <summary>
        /// 应答数据体：配置存下并回 [0]（参数不对回 [1]），查询回存下的值
        /// </summary>
        private byte[] ZaltazoCommand(ushort type, byte[] body)
        {
            string key = "M1.ZALTAZO.";
            byte[] ok = { 0x00 };
            byte[] fail = { 0x01 };
            switch (type)
            {
                case 0x0100: // 读写器信息：[版本4][名称长2][名称][上电秒数4]
                    {
                        byte[] name = Encoding.ASCII.GetBytes("GateSimulator");
                        // The version bytes and the name "GateSimulator" are fixed here, whereas a
                        // real reader reports its own firmware version and name; only the uptime
                        // is computed, from when this GateServer was created.
                        return Concat(new byte[] { 0x00, 0x01, 0x01, 0x00, 0x00, (byte)name.Length }, name, Int32Bytes((int)(DateTime.Now - started).TotalSeconds));
                    }
                case 0x0102: // 串口波特率码0..4，默认2(115200)
                    if (body.Length < 1 || body[0] > 4) return fail;
                    // Baud rate and network settings (0x0102, 0x0104, 0x0115) are only stored and
                    // read back; the TCP listener keeps its port and address, whereas a real
                    // reader applies them to its serial port or network.
                    Set(key + "0102", new byte[] { body[0] });
                    return ok;
                case 0x0103:
                    return Get(key + "0102") ?? new byte[] { 0x02 };
                case 0x0104: // IP、掩码、网关各4字节
                    if (body.Length < 12) return fail;
                    Set(key + "0104", body.Take(12).ToArray());
                    return ok;
                case 0x0105:
                    return Get(key + "0104") ?? DefaultIp;
                case 0x0109: // GPO：[端口][电平]...
                    for (int i = 0; i + 1 < body.Length; i += 2) SetGpo(body[i], body[i + 1]);
                    return ok;
                case 0x010A: // GPI：[端口][1高/0低]，端口1-4
                    return new byte[] { 1, GpiHigh(1), 2, GpiHigh(2), 3, GpiHigh(3), 4, GpiHigh(4) };
                case 0x010B: // GPI触发：[端口0..3][启动条件][触发指令：类型2 长度2 数据][停止条件][停止时间2]
                    if (body.Length < 9 || body[0] > 3 || (body[4] << 8) + body[5] != body.Length - 9) return fail;
                    Set(key + "010B." + body[0], body);
                    return ok;
                case 0x010C: // [端口] -> [启动条件][指令长度2][指令][停止条件][停止时间2]，未设置时全为0
                    {
                        byte[] t = body.Length < 1 ? null : Get(key + "010B." + body[0]);
                        if (t == null) return new byte[6];
                        return Concat(new byte[] { t[1], (byte)((t.Length - 5) >> 8), (byte)(t.Length - 5) }, t.Skip(2).ToArray());
                    }
                case 0x0112: // 心跳：回显序列号
                    return body;
                case 0x0115: // RS485：[地址][模式][波特率码0..4]
                    if (body.Length < 3 || body[2] > 4) return fail;
                    Set(key + "0115", new byte[] { body[0], body[2] });
                    return ok;
                case 0x0116: // [地址][波特率码]，默认地址1、115200(4)
                    return Get(key + "0115") ?? new byte[] { 0x01, 0x04 };
                case 0x0200: // 射频能力：[最小功率][最大功率][天线数][频段表长2][频段码0..4][协议表长2][协议0=EPC C1G2]
                    // The RF capabilities are a fixed answer: power 0 to 33, four antennas, band
                    // codes 0 to 4 and protocol 0. They ignore every stored setting, whereas a
                    // real reader reports its own hardware.
                    return new byte[] { 0, 33, 4, 0x00, 0x05, 0, 1, 2, 3, 4, 0x00, 0x01, 0x00 };
                case 0x0207: // 天线：[天线位]
                    if (body.Length < 1 || body[0] == 0) return fail;
                    Set(key + "0207", new byte[] { body[0] });
                    return ok;
                case 0x020B: // 基带参数：[参数号1..4][值]...，参数号依次为速率、Q、Session、Flag
                    {
                        byte[] p = (byte[])(Get(key + "020B") ?? new byte[] { 0x00, 0x04, 0x00, 0x00 }).Clone();
                        for (int i = 0; i + 1 < body.Length; i += 2)
                        {
                            if (body[i] < 1 || body[i] > 4) return fail;
                            p[body[i] - 1] = body[i + 1];
                        }
                        Set(key + "020B", p);
                        return ok;
                    }
                case 0x020C:
                    return Get(key + "020B") ?? new byte[] { 0x00, 0x04, 0x00, 0x00 };
                case 0x0210:
                    return ZaltazoInventory(body);
                case 0x0211:
                    return new byte[] { ZaltazoWrite(body) };
                case 0x0212: // 锁：[天线][区][类型]，可选 01选择、02访问密码4
                    {
                        Dictionary<byte, byte[]> o = body.Length < 3 ? null : ZaltazoOptions(body, 3, 4, 0);
                        if (o == null) return fail;
                        Tag t = SelectedTag(Option(o, 0x01));
                        return new byte[] { t == null ? NoTag : LockArea(t, body[1], body[2] == 1 || body[2] == 3, Option(o, 0x02)) };
                    }
                case 0x0213: // 灭活：[天线][灭活密码4]，可选 01选择
                    {
                        Dictionary<byte, byte[]> o = body.Length < 5 ? null : ZaltazoOptions(body, 5, 0, 0);
                        if (o == null) return fail;
                        Tag t = SelectedTag(Option(o, 0x01));
                        return new byte[] { t == null ? NoTag : KillTag(t, body.Skip(1).Take(4).ToArray()) };
                    }
                default: // 0x0400 固件升级包
                    return Firmware(body);
            }
        }

        /// <summary>
        /// 盘点：[天线][1循环/0单次]，可选 01选择 [长2][区 位地址2 位长 数据]、02 TID [起始字][字数]、03用户区 [字地址2][字数]；
        /// 上报符合选择的标签，TID、用户区按参数截取
        /// </summary>
        private byte[] ZaltazoInventory(byte[] body)
        {
            Dictionary<byte, byte[]> o = body.Length < 2 ? null : ZaltazoOptions(body, 2, 2, 3);
            if (o == null) return new byte[] { 0x01 };
            byte[] sel = Option(o, 0x01);
            byte[] tid = Option(o, 0x02);
            byte[] user = Option(o, 0x03);
            Set("M1.ZALTAZO.0210", body);
            StartReport("ZALTAZO 1", t =>
            {
                if (sel != null && !Matches(t, sel)) return null;
                Tag r = new Tag { EPC = t.EPC, Antenna = t.Antenna, RSSI = t.RSSI };
                if (tid != null) r.TID = ReadWords(t, 2, tid[0], tid[1] == 0 ? (Bank(t, 2).Length + 1) / 2 - tid[0] : tid[1]);
                byte[] frame = ZaltazoModule.TagFrame(r);
                if (user == null) return frame;
                byte[] data = ReadWords(t, 3, (user[0] << 8) + user[1], user[2]);
                byte[] tagBody = Concat(frame.Skip(5).Take(frame.Length - 7).ToArray(), new byte[] { 0x04, (byte)(data.Length >> 8), (byte)data.Length }, data);
                return ZaltazoModule.Frame(0x1200, tagBody);
            }, body[1] == 1 ? -1 : 1);
            return new byte[] { 0x00 };
        }

        /// <summary>
        /// 写：[天线][区][字地址2][字节数2][数据]，可选 01选择、02访问密码4、03块写1
        /// </summary>
        private byte ZaltazoWrite(byte[] body)
        {
            if (body.Length < 6) return 0x03;
            int len = (body[4] << 8) + body[5];
            Dictionary<byte, byte[]> o = body.Length < 6 + len ? null : ZaltazoOptions(body, 6 + len, 4, 1);
            if (o == null) return 0x03;
            Tag t = SelectedTag(Option(o, 0x01));
            if (t == null) return NoTag;
            return WriteBank(t, body[1], (body[2] << 8) + body[3], body.Skip(6).Take(len).ToArray(), Option(o, 0x02));
        }

        /// <summary>
        /// 可选参数 [号][内容]：01为 [长2][内容]，02、03的长度由命令定；格式不对时返回null
        /// </summary>
        private static Dictionary<byte, byte[]> ZaltazoOptions(byte[] body, int pos, int size2, int size3)
        {
            Dictionary<byte, byte[]> o = new Dictionary<byte, byte[]>();
            while (pos < body.Length)
            {
                byte id = body[pos++];
                int n = id == 0x02 ? size2 : id == 0x03 ? size3 : -1;
                if (id == 0x01 && pos + 1 < body.Length)
                {
                    n = (body[pos] << 8) + body[pos + 1];
                    pos += 2;
                }
                if (n <= 0 || pos + n > body.Length) return null;
                o[id] = body.Skip(pos).Take(n).ToArray();
                pos += n;
            }
            return o;
        }

        private static byte[] Option(Dictionary<byte, byte[]> o, byte id)
        {
            byte[] v;
            return o.TryGetValue(id, out v) ? v : null;
        }

        private int firmwarePackets, firmwareBytes;

        /// <summary>
        /// 固件升级包：[序列号4][数据]，回 [序列号4][0]；FFFFFFFF为结束包，打印总数
        /// </summary>
        private byte[] Firmware(byte[] body)
        {
            if (body.Length < 4) return new byte[] { 0x01 };
            lock (sync)
            {
                if (Int32Of(body, 0) != -1)
                {
                    firmwarePackets++;
                    firmwareBytes += body.Length - 4;
                    return Concat(body.Take(4).ToArray(), new byte[] { 0x00 });
                }
                // Packets are only counted and their data dropped; unlike a real reader, nothing
                // is installed. After the end packet the simulator goes on answering as before,
                // with the counters back at zero.
                Print("reader firmware upgrade end: " + firmwarePackets + " packet(s), " + firmwareBytes + " byte(s)");
                firmwarePackets = firmwareBytes = 0;
            }
            return Concat(body.Take(4).ToArray(), new byte[] { 0x00 });
        }
        #endregion

        #region LRP
        private static readonly byte[] LrpCommands = { 0x5C, 0x5D, 0x60, 0x61, 0x70, 0x71, 0x73, 0x81, 0x82, 0x83, 0x84, 0x89 };

        // LRP结果码：0x10成功，0x11参数不对或没有符合的标签，0x12拒绝
        private const byte LrpOk = 0x10;
        private const byte LrpFail = 0x11;

        private byte[] LrpReader(byte[] f)
        {
            if (f.Length < 5 || SumCheck(f, f.Length - 1) != f[f.Length - 1])
            {
                Print("LRP checksum wrong");
                return null;
            }
            byte cmd = f[3];
            if (!LrpCommands.Contains(cmd))
            {
                string errStr;
                byte[] reply = LrpModule.Handle(this, 1, f, out errStr);
                if (reply == null) Print(errStr);
                return reply;
            }
            byte[] r = LrpCommand(cmd, f.Skip(4).Take(f.Length - 5).ToArray());
            return r == null ? null : LrpModule.Frame(f[2], cmd, r);
        }

        private byte[] LrpCommand(byte cmd, byte[] data)
        {
            string key = "M1.LRP.";
            byte[] ok = { LrpOk };
            byte[] fail = { LrpFail };
            switch (cmd)
            {
                case 0x5C: // IP、掩码、网关各4字节
                    if (data.Length < 12) return fail;
                    Set(key + "5C", data.Take(12).ToArray());
                    return ok;
                case 0x5D:
                    return Get(key + "5C") ?? DefaultIp;
                case 0x60: // GPI1、GPI2电平
                    return new byte[] { GpiHigh(1), GpiHigh(2) };
                case 0x61: // GPO：[端口][电平]
                    if (data.Length < 2) return fail;
                    SetGpo(data[0], data[1]);
                    return ok;
                case 0x70: // 复位，不应答
                    // A reset here only prints a line and sends no reply. Stored settings and the
                    // tag list stay as they were, whereas a real reader restarts.
                    Print("reader (LRP) reset");
                    return null;
                case 0x71: // 波特率码：3为19200，4为115200
                    if (data.Length < 1 || (data[0] != 3 && data[0] != 4)) return fail;
                    Set(key + "71", new byte[] { data[0] });
                    return ok;
                case 0x73: // 读写器地址
                    if (data.Length < 1) return fail;
                    Set(key + "73", new byte[] { data[0] });
                    Print("reader (LRP) address " + data[0]);
                    return ok;
                case 0x81: // 读：[区][字地址][字数][访问密码4]
                    {
                        if (data.Length < 3) return fail;
                        Tag t = LrpTag();
                        return t == null ? fail : LrpTagReply(t, ReadWords(t, data[0], data[1], data[2]));
                    }
                case 0x82: // 写：[访问密码4][区][字地址][EPC区为2][字数][数据]
                    {
                        int p = data.Length >= 4 && data.Length == 4 + data[3] * 2 ? 0 : 4;
                        if (data.Length < p + 4 || data.Length != p + 4 + data[p + 3] * 2) return fail;
                        Tag t = LrpTag();
                        if (t == null) return fail;
                        byte r = WriteBank(t, data[p], data[p + 1] + data[p + 2], data.Skip(p + 4).ToArray(), p == 0 ? null : data.Take(4).ToArray());
                        return LrpResult(t, r);
                    }
                case 0x83: // 锁：[访问密码4][区码：1用户 2TID 3EPC 4访问密码 5灭活密码][类型]
                    {
                        int p = data.Length - 2;
                        if ((p != 0 && p != 4) || data[p] < 1 || data[p] > 5) return fail;
                        Tag t = LrpTag();
                        if (t == null) return fail;
                        return LrpResult(t, LockArea(t, 5 - data[p], data[p + 1] == 1 || data[p + 1] == 3, p == 0 ? null : data.Take(4).ToArray()));
                    }
                case 0x84: // 灭活：[灭活密码4]
                    {
                        if (data.Length < 4) return fail;
                        Tag t = LrpTag();
                        return t == null ? fail : LrpResult(t, KillTag(t, data.Take(4).ToArray()));
                    }
                default: // 0x89 实时盘点：上报工作天线上的标签一遍，不回统计帧
                    {
                        byte[] ant = Get(key + "74");
                        StartReport("LRP 1", t => ant == null || ant[0] > 7 || t.Antenna - 1 == ant[0] ? LrpModule.TagFrame(t) : null, 1);
                        return null;
                    }
            }
        }

        /// <summary>
        /// 操作的标签：与模块读标签相同，按工作天线和EPC匹配取第一个
        /// </summary>
        private Tag LrpTag()
        {
            byte[] ant = Get("M1.LRP.74");
            byte[] match = Get("M1.LRP.85");
            return TagList.FirstOrDefault(t =>
                (ant == null || ant[0] > 7 || t.Antenna - 1 == ant[0]) &&
                (match == null || match[0] != 0 || match.Length < 2 || t.EPC.SequenceEqual(match.Skip(2).Take(match[1]))));
        }

        /// <summary>
        /// [标签数2][数据长][PC EPC CRC 数据][数据长或结果][天线][次数]
        /// </summary>
        private static byte[] LrpTagReply(Tag t, byte[] read)
        {
            byte[] pcEpc = Concat(t.PC, t.EPC);
            ushort crc = (ushort)~ZaltazoModule.Crc16(pcEpc, 0, pcEpc.Length);
            byte[] tagData = Concat(pcEpc, new byte[] { (byte)(crc >> 8), (byte)crc }, read);
            return Concat(new byte[] { 0x00, 0x01, (byte)tagData.Length }, tagData, new byte[] { (byte)read.Length, (byte)((t.Antenna - 1) & 0x07), 0x01 });
        }

        /// <summary>
        /// 写、锁、灭活的应答：成功时带标签和结果0x10，否则一个结果码
        /// </summary>
        private static byte[] LrpResult(Tag t, byte r)
        {
            if (r != 0) return new byte[] { r == Refused ? (byte)0x12 : LrpFail };
            byte[] reply = LrpTagReply(t, new byte[0]);
            reply[reply.Length - 3] = LrpOk;
            return reply;
        }
        #endregion

        #region RRP
        private static readonly byte[] RrpCommands = { 0x02, 0x14, 0x16, 0x20, 0x22, 0x2C, 0x2E, 0x46, 0x48, 0x52, 0x54, 0x58, 0x66, 0x68, 0x84, 0x86, 0x88, 0x8A };

        // RRP结果：[1]成功，[0][错误标志]失败，标志1没有符合的标签、2拒绝
        private byte[] RrpReader(byte[] f)
        {
            byte x = 0;
            for (int i = 2; i < f.Length - 3; i++) x ^= f[i];
            if (x != f[f.Length - 3])
            {
                Print("RRP checksum wrong");
                return null;
            }
            byte type = f[4];
            if (!RrpCommands.Contains(type))
            {
                string errStr;
                byte[] reply = RrpModule.Handle(this, 1, f, out errStr);
                if (reply == null) Print(errStr);
                return reply;
            }
            return RrpModule.Frame((byte)(type + 1), RrpCommand(type, f.Skip(5).Take(f.Length - 8).ToArray()));
        }

        private byte[] RrpCommand(byte type, byte[] body)
        {
            string key = "M1.RRP.";
            byte[] ok = { 0x01 };
            byte[] fail = { 0x00 };
            switch (type)
            {
                case 0x02: // 固件版本 V1.0.0
                    // The version is fixed at 1.0.0 here, whereas a real reader reports its own
                    // firmware version.
                    return new byte[] { 1, 0, 0 };
                case 0x14: // 频点：[个数][频率3(kHz)]...
                    if (body.Length < 1 || body.Length != 1 + body[0] * 3) return fail;
                    Set(key + "14", body);
                    return ok;
                case 0x16: // 默认FCC 50个频点 902750 + i*500
                    {
                        byte[] s = Get(key + "14");
                        if (s != null) return s;
                        s = new byte[] { 50 };
                        for (int i = 0; i < 50; i++) s = Concat(s, Int32Bytes(902750 + i * 500).Skip(1).ToArray());
                        return s;
                    }
                case 0x20: // Gen2参数8字节
                    if (body.Length < 8) return fail;
                    Set(key + "20", body.Take(8).ToArray());
                    return ok;
                case 0x22: // 默认：自动Q，起始Q 4，最大Q 15，Session 0，Target A
                    return Get(key + "20") ?? new byte[] { 0x01, 0x40, 0xF0, 0x00, 0, 0, 0, 0 };
                case 0x2C: // 区域：[保存][码 1 CN2、2 CN1、4 ETSI、8 FCC、0x16 KR、0x32 JP]
                    if (body.Length < 2 || !new byte[] { 0x01, 0x02, 0x04, 0x08, 0x16, 0x32 }.Contains(body[1])) return fail;
                    Set(key + "2C", new byte[] { body[1] });
                    return ok;
                case 0x2E:
                    return Concat(ok, Get(key + "2C") ?? new byte[] { 0x08 });
                case 0x46: // GPIO：[端口位][电平位]，端口1-8
                    if (body.Length < 2) return fail;
                    for (int i = 0; i < 8; i++)
                        if ((body[0] & (1 << i)) != 0) SetGpo((byte)(i + 1), (byte)((body[1] >> i) & 1));
                    return ok;
                case 0x48: // 查询：[端口位] → [1][端口位][电平位]；端口1-4为输出，5-8为GPI1-4
                    {
                        if (body.Length < 1) return fail;
                        byte levels = 0;
                        lock (sync)
                            for (int i = 0; i < 8; i++)
                            {
                                byte v;
                                bool high = i < 4 ? gpo.TryGetValue((byte)(i + 1), out v) && v == 1 : gpi.TryGetValue((byte)(i - 3), out v) && v == 1;
                                if ((body[0] & (1 << i)) != 0 && high) levels |= (byte)(1 << i);
                            }
                        return new byte[] { 0x01, body[0], levels };
                    }
                case 0x52: // 射频参数：[保存][0][参数]
                    if (body.Length < 3) return fail;
                    Set(key + "52", new byte[] { body[2] });
                    return ok;
                case 0x54:
                    return Concat(ok, new byte[] { 0x00 }, Get(key + "52") ?? new byte[] { 0x00 });
                case 0x58: // 网络：[服务端IP4 端口2][读写器IP4 端口2][网关4][模式]，IP低字节在前
                    if (body.Length < 17) return fail;
                    Set(key + "58", body);
                    return ok;
                case 0x66: // 串口波特率码0..7
                    if (body.Length < 1 || body[0] > 7) return fail;
                    Set(key + "66", new byte[] { body[0] });
                    return ok;
                case 0x68:
                    // As with the LRP reset, this only prints a line, but it does answer success.
                    // Settings and tags are kept, whereas a real reader restarts.
                    Print("reader (RRP) reset");
                    return ok;
                case 0x84: // 读：[访问密码4][过滤5][过滤数据][区][字地址2][0][字数]
                    {
                        Tag t;
                        int p = RrpFilter(body, out t);
                        if (p < 0 || body.Length < p + 5) return fail;
                        if (t == null) return new byte[] { 0x00, NoTag };
                        byte[] data = ReadWords(t, body[p], (body[p + 1] << 8) + body[p + 2], body[p + 4]);
                        return Concat(new byte[] { 0x01, 0x00, 0x00, (byte)(data.Length / 2) }, data);
                    }
                case 0x86: // 写：[访问密码4][过滤5][过滤数据][区][字地址2][字数2][数据]
                    {
                        Tag t;
                        int p = RrpFilter(body, out t);
                        if (p < 0 || body.Length < p + 5) return fail;
                        if (t == null) return new byte[] { 0x00, NoTag };
                        int words = (body[p + 3] << 8) + body[p + 4];
                        return RrpResult(WriteBank(t, body[p], (body[p + 1] << 8) + body[p + 2], body.Skip(p + 5).Take(words * 2).ToArray(), body.Take(4).ToArray()));
                    }
                case 0x88: // 锁：[访问密码4][过滤5][过滤数据][锁定载荷3：屏蔽10位、动作10位]
                    {
                        Tag t;
                        int p = RrpFilter(body, out t);
                        if (p < 0 || body.Length < p + 3) return fail;
                        if (t == null) return new byte[] { 0x00, NoTag };
                        int op = (body[p] << 16) + (body[p + 1] << 8) + body[p + 2];
                        byte r = Refused;
                        // 区依次为灭活密码、访问密码、EPC、TID、用户区
                        for (int area = 0; area < 5; area++)
                            if (((op >> (18 - 2 * area)) & 3) != 0)
                                r = LockArea(t, area, ((op >> (8 - 2 * area)) & 2) != 0, body.Take(4).ToArray());
                        return RrpResult(r);
                    }
                default: // 0x8A 灭活：[灭活密码4][过滤5][过滤数据]
                    {
                        Tag t;
                        if (RrpFilter(body, out t) < 0) return fail;
                        if (t == null) return new byte[] { 0x00, NoTag };
                        return RrpResult(KillTag(t, body.Take(4).ToArray()));
                    }
            }
        }

        /// <summary>
        /// 过滤 [区][位地址2][位长2][数据]，在访问密码之后；返回过滤之后的位置（格式不对为-1）和符合的第一个标签
        /// </summary>
        private int RrpFilter(byte[] body, out Tag tag)
        {
            tag = null;
            if (body.Length < 9) return -1;
            int bits = (body[7] << 8) + body[8];
            int p = 9 + (bits + 7) / 8;
            if (body.Length < p) return -1;
            tag = SelectedTag(Concat(new byte[] { body[4], body[5], body[6], (byte)bits }, body.Skip(9).Take(p - 9).ToArray()));
            return p;
        }

        private static byte[] RrpResult(byte r)
        {
            return r == 0 ? new byte[] { 0x01 } : new byte[] { 0x00, r };
        }
        #endregion

        #region 标签存储区
        // 保留区（灭活密码4、访问密码4）和用户区，没写过时全0；EPC区为 CRC PC EPC，TID区为标签的TID
        private readonly Dictionary<Tag, byte[]> reservedBanks = new Dictionary<Tag, byte[]>();
        private readonly Dictionary<Tag, byte[]> userBanks = new Dictionary<Tag, byte[]>();
        // 锁定的区：0灭活密码、1访问密码、2 EPC、3 TID、4用户区
        private readonly Dictionary<Tag, HashSet<int>> lockedAreas = new Dictionary<Tag, HashSet<int>>();

        private static readonly byte[] DefaultIp = { 127, 0, 0, 1, 255, 0, 0, 0, 127, 0, 0, 1 };

        private byte[] Bank(Tag t, int mb)
        {
            lock (sync)
            {
                byte[] v;
                switch (mb)
                {
                    case 0:
                        return reservedBanks.TryGetValue(t, out v) ? v : new byte[8];
                    case 1:
                        {
                            byte[] pcEpc = Concat(t.PC, t.EPC);
                            ushort crc = (ushort)~ZaltazoModule.Crc16(pcEpc, 0, pcEpc.Length);
                            return Concat(new byte[] { (byte)(crc >> 8), (byte)crc }, pcEpc);
                        }
                    case 2:
                        return t.TID ?? new byte[0];
                    default:
                        return userBanks.TryGetValue(t, out v) ? v : new byte[0];
                }
            }
        }

        /// <summary>
        /// 从字地址读若干字，超出存储区的部分为0
        /// </summary>
        private byte[] ReadWords(Tag t, int mb, int wordPtr, int words)
        {
            // Reads check no lock and no password. A Gen2 tag, by contrast, refuses to read a
            // read-locked kill or access password unless the access password has been given first.
            return Fit(Bank(t, mb).Skip(wordPtr * 2).ToArray(), Math.Max(0, words) * 2);
        }

        /// <summary>
        /// 写存储区：TID区只读，锁定的区要访问密码；EPC区写后EPC长度按PC字的高5位
        /// </summary>
        private byte WriteBank(Tag t, int mb, int wordPtr, byte[] data, byte[] password)
        {
            int area = mb == 0 ? (wordPtr < 2 ? 0 : 1) : mb + 1;
            if (mb == 2 || mb > 3 || (IsLocked(t, area) && !PasswordOk(t, password))) return Refused;
            byte[] old = Bank(t, mb);
            byte[] b = Fit(old, Math.Max(old.Length, wordPtr * 2 + data.Length));
            Array.Copy(data, 0, b, wordPtr * 2, data.Length);
            lock (sync)
            {
                if (mb == 0) reservedBanks[t] = b;
                else if (mb == 3) userBanks[t] = b;
                else t.EPC = Fit(b.Skip(4).ToArray(), (b[2] >> 3) * 2);
            }
            Print("tag " + Hex.Text(t.EPC) + " bank " + mb + " word " + wordPtr + " written: " + Hex.Text(data));
            return 0;
        }

        private byte LockArea(Tag t, int area, bool locked, byte[] password)
        {
            if (area < 0 || area > 4 || !PasswordOk(t, password)) return Refused;
            lock (sync)
            {
                HashSet<int> s;
                if (!lockedAreas.TryGetValue(t, out s)) lockedAreas[t] = s = new HashSet<int>();
                // The callers pass true for lock types 1 and 3. Nothing records that a lock is
                // permanent, so an area can be unlocked again later, unlike a Gen2 tag, where a
                // permalock cannot be undone.
                if (locked) s.Add(area);
                else s.Remove(area);
            }
            Print("tag " + Hex.Text(t.EPC) + " area " + area + (locked ? " locked" : " unlocked"));
            return 0;
        }

        /// <summary>
        /// 灭活：灭活密码不为0且相同时，标签从列表中去掉
        /// </summary>
        private byte KillTag(Tag t, byte[] password)
        {
            byte[] kill = Bank(t, 0).Take(4).ToArray();
            if (kill.All(b => b == 0) || !kill.SequenceEqual(password)) return Refused;
            lock (sync) tags.Remove(t);
            Print("tag killed: " + t);
            return 0;
        }

        private bool IsLocked(Tag t, int area)
        {
            lock (sync)
            {
                HashSet<int> s;
                return lockedAreas.TryGetValue(t, out s) && s.Contains(area);
            }
        }

        /// <summary>
        /// 访问密码为0时不用密码，否则要相同
        /// </summary>
        private bool PasswordOk(Tag t, byte[] password)
        {
            byte[] access = Bank(t, 0).Skip(4).Take(4).ToArray();
            return access.All(b => b == 0) || (password != null && access.SequenceEqual(password.Take(4)));
        }

        /// <summary>
        /// 选择参数 [区][位地址2][位长][数据]：null时为第一个标签
        /// </summary>
        private Tag SelectedTag(byte[] sel)
        {
            return TagList.FirstOrDefault(t => sel == null || Matches(t, sel));
        }

        private bool Matches(Tag t, byte[] sel)
        {
            if (sel.Length < 4) return false;
            byte[] bank = Bank(t, sel[0]);
            int ptr = (sel[1] << 8) + sel[2];
            for (int i = 0; i < sel[3]; i++)
            {
                int b = ptr + i;
                if (b / 8 >= bank.Length || 4 + i / 8 >= sel.Length) return false;
                if (((bank[b / 8] >> (7 - b % 8)) & 1) != ((sel[4 + i / 8] >> (7 - i % 8)) & 1)) return false;
            }
            return true;
        }
        #endregion

        #region GPIO
        private void SetGpo(byte port, byte level)
        {
            // The level is only recorded, for the GPIO query, and printed; no output pin is
            // driven, as it would be on a real reader.
            lock (sync) gpo[port] = level;
            Print("GPO " + port + " level " + level);
        }

        /// <summary>
        /// GPI电平（gpi命令给出）：1为高
        /// </summary>
        private byte GpiHigh(byte port)
        {
            lock (sync)
            {
                byte level;
                return (byte)(gpi.TryGetValue(port, out level) && level == 1 ? 1 : 0);
            }
        }
        #endregion
    }
}
