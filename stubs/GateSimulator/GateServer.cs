// Stand-in for the gate device (GRP control board, stubs/GateSimulator): TCP server, links, standard-input
// events and the tag report loop. Not the device's firmware: every answer is computed from what it was sent or told.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace GateSimulator
{
    /// <summary>
    /// 门禁模拟器：127.0.0.1:port 上的GRP服务端
    /// </summary>
    public partial class GateServer
    {
        #region 字段
        private readonly int port;
        private readonly object sync = new object();
        private TcpListener listener;
        private volatile bool running;
        private readonly List<Link> links = new List<Link>();
        private Link clientLink;
        private readonly List<Tag> tags = new List<Tag>();
        private readonly Dictionary<string, Report> reports = new Dictionary<string, Report>();
        private readonly List<string> lines = new List<string>();

        /// <summary>
        /// 一条与主机的连接（本机服务端收到的，或客户端模式连出的）
        /// </summary>
        private class Link
        {
            public string Name;
            public TcpClient Client;
            public readonly object WriteLock = new object();
            public readonly List<byte> Rx = new List<byte>();
        }

        /// <summary>
        /// 一个正在进行的盘点：每约300ms把标签列表按Build的格式上报一遍
        /// </summary>
        private class Report
        {
            public Func<Tag, byte[]> Build;
            public Func<Tag, bool> Reads;
            public int Rounds;      // <0 一直上报直到停止
            public DateTime Due;
        }
        #endregion

        #region 构造
        /// <summary>
        /// port: 监听端口；tagsFile: 标签文件（每行 EPC [TID] ant rssi），可为null
        /// </summary>
        public GateServer(int port, string tagsFile)
        {
            this.port = port;
            ResetSettings();
            if (tagsFile != null)
            {
                string errStr;
                tags.AddRange(Tag.Load(tagsFile, out errStr));
                if (errStr.Length > 0) Print(errStr.TrimEnd());
            }
        }
        #endregion

        #region 测试可读的状态
        /// <summary>
        /// 保存的设置：键为配置命令号(十六进制)，按地址/端口/编号分开的加 ".n"，如 "F4"、"58.1"、"68.3"；
        /// 读写器模块的为 "M1.ZALTAZO.0201"、"M2.LRP.76"、"M1.RRP.10"。值为查询应答里的数据
        /// </summary>
        public Dictionary<string, byte[]> Settings
        {
            get { lock (sync) return new Dictionary<string, byte[]>(settings); }
        }

        /// <summary>
        /// 0x63给出的GPO电平，键为端口
        /// </summary>
        public Dictionary<byte, byte> GpoLevels
        {
            get { lock (sync) return new Dictionary<byte, byte>(gpo); }
        }

        /// <summary>
        /// 0x92/0x93/0x94维护的通行EPC列表
        /// </summary>
        public List<byte[]> AccessEpcs
        {
            get { lock (sync) return accessEpcs.ToList(); }
        }

        /// <summary>
        /// 0xFB固件升级收到的包数和数据字节数
        /// </summary>
        public int UpgradePackets
        {
            get { lock (sync) return upgradePackets; }
        }

        public int UpgradeBytes
        {
            get { lock (sync) return upgradeBytes; }
        }

        /// <summary>
        /// 模块类型码：ZALTAZO=1, LRP=2, RRP=3
        /// </summary>
        public byte ModuleType
        {
            get { lock (sync) return settings["F9"][0]; }
        }

        /// <summary>
        /// 打印过的行
        /// </summary>
        public List<string> Lines
        {
            get { lock (lines) return lines.ToList(); }
        }
        #endregion

        #region 启动、停止
        public void Start()
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            running = true;
            Print("GateSimulator listening on 127.0.0.1:" + port + ", " + tags.Count + " tag(s)");
            new Thread(AcceptLoop) { IsBackground = true }.Start();
            new Thread(ReportLoop) { IsBackground = true }.Start();
        }

        /// <summary>
        /// 关闭监听和所有连接，主机会看到断线
        /// </summary>
        public void Stop()
        {
            running = false;
            try { if (listener != null) listener.Stop(); } catch (Exception) { }
            List<Link> all;
            lock (sync) all = links.ToList();
            foreach (Link l in all) Close(l);
            Print("stopped");
        }

        private void AcceptLoop()
        {
            while (running)
            {
                try
                {
                    TcpClient c = listener.AcceptTcpClient();
                    AddLink(c, "host " + c.Client.RemoteEndPoint);
                }
                catch (Exception)
                {
                    // 监听关闭
                }
            }
        }
        #endregion

        #region 连接
        private Link AddLink(TcpClient c, string name)
        {
            c.NoDelay = true;
            Link link = new Link { Name = name, Client = c };
            lock (sync) links.Add(link);
            Print(name + " connected");
            new Thread(() => ReceiveLoop(link)) { IsBackground = true }.Start();
            return link;
        }

        private void ReceiveLoop(Link link)
        {
            byte[] buff = new byte[4096];
            try
            {
                NetworkStream s = link.Client.GetStream();
                while (running)
                {
                    int n = s.Read(buff, 0, buff.Length);
                    if (n <= 0) break;
                    List<byte[]> frames;
                    lock (link.Rx)
                    {
                        link.Rx.AddRange(buff.Take(n));
                        frames = readerProto != null ? SplitReaderFrames(link.Rx) : SplitFrames(link.Rx);
                    }
                    foreach (byte[] frame in frames)
                    {
                        Print("<- " + link.Name + " " + FrameName(frame) + ": " + Hex.Text(frame));
                        byte[] reply;
                        try
                        {
                            reply = readerProto != null ? HandleReaderFrame(frame) : HandleFrame(link, frame);
                        }
                        catch (Exception e)
                        {
                            Print("error: " + e.Message);
                            reply = GrpFrame(frame[3], frame[4], new byte[] { 0x01 });
                        }
                        if (reply != null) Send(link, reply);
                    }
                }
            }
            catch (Exception)
            {
                // 连接断开
            }
            Close(link);
        }

        private void Send(Link link, byte[] frame)
        {
            Print("-> " + link.Name + " " + FrameName(frame) + ": " + Hex.Text(frame));
            try
            {
                // 一帧一次写出
                lock (link.WriteLock) link.Client.GetStream().Write(frame, 0, frame.Length);
            }
            catch (Exception)
            {
                Close(link);
            }
        }

        /// <summary>
        /// 设备主动发的帧，发给所有连接
        /// </summary>
        internal void Broadcast(byte[] frame)
        {
            if (readerProto != null && (frame = ReaderFrame(frame)) == null) return;
            List<Link> all;
            lock (sync) all = links.ToList();
            if (all.Count == 0) Print("-> (no host) " + FrameName(frame) + ": " + Hex.Text(frame));
            foreach (Link l in all) Send(l, frame);
        }

        private void Close(Link link)
        {
            bool had;
            lock (sync)
            {
                had = links.Remove(link);
                if (clientLink == link) clientLink = null;
            }
            try { link.Client.Close(); } catch (Exception) { }
            if (had) Print(link.Name + " disconnected");
        }

        /// <summary>
        /// 客户端模式：连到主机给的IP和端口，在那条连接上同样应答
        /// </summary>
        private void ConnectOut(string ip, int toPort)
        {
            new Thread(() =>
            {
                try
                {
                    TcpClient c = new TcpClient();
                    c.Connect(ip, toPort);
                    Link l = AddLink(c, "client " + ip + ":" + toPort);
                    lock (sync) clientLink = l;
                }
                catch (Exception e)
                {
                    Print("client mode: cannot connect to " + ip + ":" + toPort + ": " + e.Message);
                }
            }) { IsBackground = true }.Start();
        }

        private void CloseClientLink()
        {
            Link l;
            lock (sync) l = clientLink;
            if (l != null) Close(l);
        }
        #endregion

        #region 盘点上报
        /// <summary>
        /// 开始按build格式上报标签；loop=false 只上报一遍；reads为空时上报全部标签
        /// </summary>
        internal void StartReport(string key, Func<Tag, byte[]> build, int rounds, Func<Tag, bool> reads = null)
        {
            lock (sync) reports[key] = new Report { Build = build, Reads = reads, Rounds = rounds, Due = DateTime.Now.AddMilliseconds(100) };
            Print("inventory " + key + " started" + (rounds < 0 ? "" : ", " + rounds + " round(s)"));
        }

        /// <summary>
        /// 门禁的天线号跨两个模块：1-4为模块1的天线1-4，5-8为模块2的1-4，9-12为模块1的5-8，13-16为模块2的5-8；
        /// 标签在模块module上且其天线在掩码mask中时被读到
        /// </summary>
        internal static bool OnModule(Tag t, byte module, byte mask)
        {
            int a = t.Antenna - 1;
            return (a / 4) % 2 == module - 1 && (mask & (1 << ((a / 8) * 4 + a % 4))) != 0;
        }

        internal void StopReport(string key)
        {
            bool had;
            lock (sync) had = reports.Remove(key);
            if (had) Print("inventory " + key + " stopped");
        }

        internal void StopAllReports()
        {
            List<string> keys;
            lock (sync) keys = reports.Keys.ToList();
            foreach (string k in keys) StopReport(k);
        }

        private bool Inventorying
        {
            get { lock (sync) return reports.Count > 0; }
        }

        internal List<Tag> TagList
        {
            get { lock (sync) return tags.ToList(); }
        }

        private void ReportLoop()
        {
            while (running)
            {
                Thread.Sleep(50);
                List<Report> due = new List<Report>();
                List<string> ended = new List<string>();
                List<Tag> ts;
                lock (sync)
                {
                    ts = tags.ToList();
                    foreach (KeyValuePair<string, Report> kv in reports)
                    {
                        if (kv.Value.Due > DateTime.Now) continue;
                        due.Add(kv.Value);
                        kv.Value.Due = DateTime.Now.AddMilliseconds(300);
                        if (kv.Value.Rounds > 0 && --kv.Value.Rounds == 0) ended.Add(kv.Key);
                    }
                }
                foreach (Report r in due)
                    foreach (Tag t in ts)
                        if (r.Reads == null || r.Reads(t)) Broadcast(r.Build(t));
                foreach (string k in ended) StopReport(k);
            }
        }
        #endregion

        #region 标准输入命令
        private static readonly string[] Usage =
        {
            "commands:",
            "  tag EPC [TID] ant rssi                 add a tag (sent once as A3 when no inventory runs)",
            "  ir 1,3                                 IR beams 1 and 3 triggered (5A)",
            "  inout inter in out state               people counts and state, e.g. 0x10 in / 0x20 out (5B)",
            "  trigger channel start|stop             trigger state (6A)",
            "  buf EPC [TID] ant rssi channel inout   buffered record (60)",
            "  gpi port level                         GPI level (answered by 64, sent as 67)",
            "  help | quit",
        };

        /// <summary>
        /// 执行一行命令，与标准输入的一行相同
        /// </summary>
        public bool Command(string line, out string errStr)
        {
            errStr = "";
            string[] p = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (p.Length == 0) return true;
            int a, b, c, d;
            switch (p[0].ToLowerInvariant())
            {
                case "help":
                    foreach (string s in Usage) Print(s);
                    return true;
                case "quit":
                    Stop();
                    return true;
                case "tag":
                    {
                        Tag tag = Tag.Parse(p, 1, p.Length - 1, out errStr);
                        if (tag == null) return false;
                        bool idle = !Inventorying;
                        lock (sync) tags.Add(tag);
                        Print("tag added: " + tag);
                        if (idle) Broadcast(GrpFrame(0x01, 0xA3, TagBody(tag)));
                        return true;
                    }
                case "ir":
                    {
                        byte[] beams = new byte[8];
                        foreach (string s in string.Join(",", p.Skip(1)).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            if (!Hex.TryNum(s, out a) || a < 1 || a > 8)
                            {
                                errStr = "IR beams are 1..8, e.g. ir 1,3";
                                return false;
                            }
                            beams[a - 1] = 1;
                        }
                        Broadcast(GrpFrame(0x01, 0x5A, beams));
                        return true;
                    }
                case "inout":
                    {
                        int st;
                        if (p.Length != 5 || !Hex.TryNum(p[1], out a) || !Hex.TryNum(p[2], out b) || !Hex.TryNum(p[3], out c) || !Hex.TryNum(p[4], out st))
                        {
                            errStr = "usage: inout inter in out state";
                            return false;
                        }
                        byte[] body = Concat(Int32Bytes(a), Int32Bytes(b), Int32Bytes(c), new byte[] { (byte)st });
                        // 计数也记入人数设置，0x5D查询得到
                        lock (sync) Array.Copy(body, 0, settings["5C"], 0, 12);
                        Broadcast(GrpFrame(0x01, 0x5B, body));
                        return true;
                    }
                case "trigger":
                    {
                        string st = p.Length == 3 ? p[2].ToLowerInvariant() : "";
                        if (!Hex.TryNum(p.Length > 1 ? p[1] : "", out a) || (st != "start" && st != "stop"))
                        {
                            errStr = "usage: trigger channel start|stop";
                            return false;
                        }
                        Broadcast(GrpFrame(0x01, 0x6A, new byte[] { (byte)a, (byte)(st == "start" ? 0 : 1) }));
                        return true;
                    }
                case "buf":
                    {
                        if (p.Length != 6 && p.Length != 7)
                        {
                            errStr = "usage: buf EPC [TID] ant rssi channel inout";
                            return false;
                        }
                        Tag tag = Tag.Parse(p, 1, p.Length - 3, out errStr);
                        if (tag == null) return false;
                        if (!Hex.TryNum(p[p.Length - 2], out c) || !Hex.TryNum(p[p.Length - 1], out d))
                        {
                            errStr = "channel and inout must be numbers";
                            return false;
                        }
                        Broadcast(GrpFrame(0x01, 0x60, BufBody(tag, (byte)c, (byte)d)));
                        return true;
                    }
                case "gpi":
                    {
                        if (p.Length != 3 || !Hex.TryNum(p[1], out a) || !Hex.TryNum(p[2], out b))
                        {
                            errStr = "usage: gpi port level";
                            return false;
                        }
                        Broadcast(GrpFrame(0x01, 0x67, GpiBody((byte)a, (byte)b)));
                        return true;
                    }
                default:
                    errStr = "unknown command: " + p[0] + " (try help)";
                    return false;
            }
        }
        #endregion

        #region 打印
        internal void Print(string s)
        {
            string line = DateTime.Now.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture) + " " + s;
            lock (lines)
            {
                lines.Add(line);
                Console.WriteLine(line);
            }
        }
        #endregion
    }
}
