/*
 * Runs CommonReader and the protocol reader classes against a GateServer that answers in the
 * protocol it is given. The server listens on the port the config file sets for that reader name.
 * Stand sets up each test: it reads the port from the config entry, starts the server with one tag
 * (Epc, Tid) on antenna 1 and builds a CommonReader by name. The tests cover connecting, protocol
 * detection, link loss, inventory, tag memory, RF, communication settings, GPIO and upgrades, and
 * most run once per protocol. Tag events come from the reading side, so lists are locked and
 * waited on with GateFixture.WaitFor.
 */
using System;
using System.Collections.Generic;
using GateSimulator;
using PortalAPI.EntityClass;
using Xunit;

namespace PortalAPI.Tests
{
    /// <summary>
    /// CommonReader按名称连接读写器替身（ZALTAZO、LRP、RRP），替身在设置给该读写器的端口上
    /// </summary>
    public class ReaderTests
    {
        /// <summary>
        /// 12 bytes, the 96-bit EPC of the Stand's tag that Select matches.
        /// </summary>
        private static readonly byte[] Epc = { 0x30, 0x00, 0x11, 0x22, 0x33, 0x44, 0x55, 0x66, 0x77, 0x88, 0x99, 0xAA };
        /// <summary>
        /// Tid is 12 bytes, so the TID reads below ask for 6 words.
        /// </summary>
        private static readonly byte[] Tid = { 0xE2, 0x80, 0x11, 0x60, 0x20, 0x00, 0x74, 0xCF, 0x08, 0x5C, 0x00, 0x01 };
        // 选择参数：EPC区，位地址0x20（CRC、PC之后），96位，EPC
        private static readonly byte[] Select = { 0x01, 0x00, 0x20, 0x60, 0x30, 0x00, 0x11, 0x22, 0x33, 0x44, 0x55, 0x66, 0x77, 0x88, 0x99, 0xAA };

        /// <summary>
        /// 读写器替身（天线1上一个标签）和按名称建的CommonReader
        /// </summary>
        private sealed class Stand : IDisposable
        {
            public readonly GateServer Server;
            public readonly CommonReader Reader;
            /// <summary>
            /// One error text shared as the out argument of every call, so it holds only the last
            /// call's message.
            /// </summary>
            public string ErrStr;

            public Stand(string name, string protocol)
            {
                // The text after ':' in the config connection string is the port number, so the
                // server listens where the reader of that name will connect.
                string connStr = new ConfigFile().FindReaderItem(name).ConnStr;
                Server = new GateServer(int.Parse(connStr.Split(':')[1]), null, protocol);
                Server.Start();
                // BitConverter.ToString gives dash-separated hex, so the dashes are removed to
                // form the command "tag <EPC hex> <TID hex> 1 -60".
                Server.Command("tag " + BitConverter.ToString(Epc).Replace("-", "") + " " + BitConverter.ToString(Tid).Replace("-", "") + " 1 -60", out ErrStr);
                // The reader is built last and left unconnected; tests call Connect once their own
                // setup is done.
                Reader = new CommonReader(name);
            }

            /// <summary>
            /// The per-protocol config entries are named Reader_ plus the protocol text, for
            /// example Reader_LRP.
            /// </summary>
            public Stand(string protocol)
                : this("Reader_" + protocol, protocol)
            {
            }

            public bool Connect()
            {
                return Reader.Connect(out ErrStr);
            }

            /// <summary>
            /// Disconnect comes before Stop, the same order GateFixture uses.
            /// </summary>
            public void Dispose()
            {
                Reader.Disconnect(out ErrStr);
                Server.Stop();
            }
        }

        #region 连接
        [Theory]
        [InlineData("ZALTAZO")]
        [InlineData("LRP")]
        [InlineData("RRP")]
        public void ConnectByNameThenDisconnect(string protocol)
        {
            using (Stand s = new Stand(protocol))
            {
                Assert.True(s.Connect());
                // The enum name of the reader's protocol must equal the theory's protocol text.
                Assert.Equal(protocol, s.Reader.Protocol.ToString());
                // The explicit Disconnect is what is checked; Dispose then disconnects a second
                // time.
                s.Reader.Disconnect(out s.ErrStr);
                Assert.False(s.Reader.IsConnected);
            }
        }

        [Theory]
        [InlineData("ZALTAZO")]
        [InlineData("LRP")]
        [InlineData("RRP")]
        public void ConnectWithoutProtocolDetectsIt(string protocol)
        {
            // Every run uses the Reader_Auto entry, with the server answering in the theory's
            // protocol on its port. Connect has to report that protocol.
            using (Stand s = new Stand("Reader_Auto", protocol))
            {
                Assert.True(s.Connect());
                Assert.Equal(protocol, s.Reader.Protocol.ToString());
            }
        }

        [Theory]
        [InlineData("ZALTAZO")]
        [InlineData("LRP")]
        [InlineData("RRP")]
        public void StoppedReaderRaisesBrokenNetwork(string protocol)
        {
            using (Stand s = new Stand(protocol))
            {
                string errInfo = null;
                // Filtering by name counts only this reader's event.
                s.Reader.OnBrokenNetwork += (name, e) => { if (name == "Reader_" + protocol) errInfo = e; };
                s.Connect();
                s.Server.Stop();
                Assert.True(GateFixture.WaitFor(() => errInfo != null));
                Assert.Equal("网络连接已断开", errInfo);
            }
        }

        [Fact]
        public void ReaderNameNotInSettingsThrows()
        {
            // The name is looked up when the CommonReader is built, so an unknown name fails at
            // construction rather than at Connect.
            Assert.Throws<NullReferenceException>(() => new CommonReader("NoSuchReader"));
        }

        [Fact]
        public void ConnectWithoutProtocolFailsWhenNoReaderAnswers()
        {
            string errStr;
            // No server is started on the Reader_Auto port, so no protocol can answer.
            CommonReader reader = new CommonReader("Reader_Auto");
            Assert.False(reader.Connect(out errStr));
            Assert.False(reader.IsConnected);
        }

        [Theory]
        [InlineData(typeof(Protocol.ZALTAZO.Reader))]
        [InlineData(typeof(Protocol.LRP.Reader))]
        [InlineData(typeof(Protocol.RRP.Reader))]
        public void ReaderBuiltThroughSettersReportsTags(Type type)
        {
            // 无参构造，再经IReader设置名称、协议和端口
            string protocol = type.Namespace.Substring(type.Namespace.LastIndexOf('.') + 1);
            // protocol is the last segment of the reader type's namespace (…LRP gives LRP). The
            // Stand, the config name and the ProtocolVersion value all follow from it.
            using (Stand s = new Stand(protocol))
            {
                List<RxdTagData> tags = new List<RxdTagData>();
                // Needs a parameterless constructor; the name, protocol and port are all set
                // before Connect.
                IReader reader = (IReader)Activator.CreateInstance(type);
                reader.ReaderName = "Reader_" + protocol;
                reader.ProtocolVer = (ProtocolVersion)Enum.Parse(typeof(ProtocolVersion), protocol);
                // CreatePort builds the port from the same config entry the Stand took its port
                // number from.
                reader.CommPort = new ConfigFile().FindReaderItem(reader.ReaderName).CreatePort();
                reader.OnTagDataReceived += (name, tag) => { lock (tags) tags.Add(tag); };
                Assert.True(reader.Connect(out s.ErrStr));
                Assert.True(reader.ScanEPC(0x01, true, out s.ErrStr));
                Assert.True(GateFixture.WaitFor(() => { lock (tags) return tags.Count > 0; }));
                // Stop and Disconnect run before the EPC check, so the reader is closed even if
                // that assertion fails.
                reader.Stop(out s.ErrStr);
                reader.Disconnect(out s.ErrStr);
                Assert.Equal(Epc, tags[0].EPC);
            }
        }
        #endregion

        #region 盘点
        [Theory]
        [InlineData("ZALTAZO")]
        [InlineData("LRP")]
        [InlineData("RRP")]
        public void ScanEpcReportsTagThenStops(string protocol)
        {
            using (Stand s = new Stand(protocol))
            {
                List<RxdTagData> tags = new List<RxdTagData>();
                s.Reader.OnTagDataReceived += (name, tag) => { lock (tags) tags.Add(tag); };
                s.Connect();
                // Antenna value 0x01 with true keeps scanning until Stop; LrpScanOnceMakesOnePass
                // passes false for a single pass.
                Assert.True(s.Reader.ScanEPC(0x01, true, out s.ErrStr));
                Assert.True(GateFixture.WaitFor(() => { lock (tags) return tags.Count > 0; }));
                Assert.True(s.Reader.Stop(out s.ErrStr));
                Assert.Equal(Epc, tags[0].EPC);
                Assert.Equal(1, tags[0].Antenna);
            }
        }

        [Theory]
        [InlineData("ZALTAZO")]
        [InlineData("LRP")]
        [InlineData("RRP")]
        public void ScanTidReportsTid(string protocol)
        {
            using (Stand s = new Stand(protocol))
            {
                List<RxdTagData> tags = new List<RxdTagData>();
                s.Reader.OnTagDataReceived += (name, tag) => { lock (tags) tags.Add(tag); };
                s.Connect();
                // 6 is the TID length in 16-bit words, the 12 bytes of Tid.
                Assert.True(s.Reader.ScanTID(0x01, true, 6, out s.ErrStr));
                Assert.True(GateFixture.WaitFor(() => { lock (tags) return tags.Count > 0; }));
                s.Reader.Stop(out s.ErrStr);
                Assert.Equal(Tid, tags[0].TID);
            }
        }

        [Fact]
        public void LrpScanOnceMakesOnePass()
        {
            using (Stand s = new Stand("LRP"))
            {
                int count = 0;
                s.Reader.OnTagDataReceived += (name, tag) => count++;
                s.Connect();
                Assert.True(s.Reader.ScanEPC(0x01, false, out s.ErrStr));
                // With false the scan makes a single pass, so one tag gives one event.
                Assert.True(GateFixture.WaitFor(() => count == 1));
            }
        }
        #endregion

        #region 标签存储区
        [Theory]
        [InlineData("ZALTAZO")]
        [InlineData("LRP")]
        [InlineData("RRP")]
        public void UserMemoryWrittenReadsBackAndLocks(string protocol)
        {
            using (Stand s = new Stand(protocol))
            {
                // The same four-byte access password is passed to write, read and lock.
                byte[] password = new byte[4];
                s.Connect();
                // Two bytes go to the user memory of the tag chosen by Select.
                Assert.True(s.Reader.WriteTag(new WriteTagParameter { MemoryBank = MemoryBank.UserMemory, WriteData = new byte[] { 0x12, 0x34 }, SelectTagParameter = Select, AccessPassword = password }, out s.ErrStr));
                // MemoryBankLen 1 reads one 16-bit word, the two bytes just written.
                RxdTagData read = s.Reader.ReadTag(new ReadTagParameter { MemoryBank = MemoryBank.UserMemory, MemoryBankLen = 1, SelectTagParameter = Select, AccessPassword = password }, out s.ErrStr);
                Assert.Equal(new byte[] { 0x12, 0x34 }, read.UserData);
                // Lock comes last, so the write and read above run on unlocked memory.
                Assert.True(s.Reader.LockTag(new LockTagParameter { LockMemory = LockMemory.User, LockType = LockType.Lock, SelectTagParameter = Select, AccessPassword = password }, out s.ErrStr));
            }
        }

        [Fact]
        public void LrpReadTagReadsSelectedTagOnGivenAntenna()
        {
            using (Stand s = new Stand("LRP"))
            {
                // A second tag on antenna 2, so the read has to pick it by select and antenna
                // instead of taking the Stand's tag.
                s.Server.Command("tag 300055667788 E28011602000AABBCCDD0002 2 -50", out s.ErrStr);
                s.Connect();
                // Same layout as Select: bank 01, bit address 0x0020, 0x30 = 48 bits, then the 6
                // EPC bytes of the second tag.
                byte[] select = { 0x01, 0x00, 0x20, 0x30, 0x30, 0x00, 0x55, 0x66, 0x77, 0x88 };
                RxdTagData read = s.Reader.ReadTag(new ReadTagParameter { Antenna = 2, MemoryBank = MemoryBank.TIDMemory, MemoryBankLen = 6, SelectTagParameter = select }, out s.ErrStr);
                // Getting the second tag's TID rather than Tid shows the right tag was read.
                Assert.Equal(new byte[] { 0xE2, 0x80, 0x11, 0x60, 0x20, 0x00, 0xAA, 0xBB, 0xCC, 0xDD, 0x00, 0x02 }, read.TID);
            }
        }

        [Theory]
        [InlineData("ZALTAZO", "ZALTAZO021302")]
        [InlineData("LRP", "LRP12")]
        [InlineData("RRP", "RRP00")]
        public void RefusedKillGivesErrorText(string protocol, string errText)
        {
            using (Stand s = new Stand(protocol))
            {
                s.Connect();
                // 标签的灭活密码为0，灭活被拒绝
                Assert.False(s.Reader.KillTag(new KillTagParameter { KillPassword = new byte[] { 1, 2, 3, 4 }, SelectTagParameter = Select }, out s.ErrStr));
                // Each protocol reports the refusal with its own error text, given by the
                // InlineData.
                Assert.Equal(errText, s.ErrStr);
            }
        }
        #endregion

        #region 射频
        [Theory]
        [InlineData("ZALTAZO")]
        [InlineData("LRP")]
        [InlineData("RRP")]
        public void PowerAndFrequencySetThenQueried(string protocol)
        {
            using (Stand s = new Stand(protocol))
            {
                s.Connect();
                // Power 25 is set for antenna 2 only, and the read-back list is indexed by
                // antenna.
                Assert.True(s.Reader.SetPowerList(new Dictionary<byte, byte> { { 2, 25 } }, out s.ErrStr));
                Assert.Equal(25, s.Reader.GetPowerList(out s.ErrStr)[2]);
                // The list 1, 2, 3 must come back in the same order, together with the band.
                Assert.True(s.Reader.SetFrequency(new FrequencyParameter { FrequencyBand = FrequencyArea.ETSI, FrequencyList = new byte[] { 1, 2, 3 } }, out s.ErrStr));
                FrequencyParameter f = s.Reader.GetFrequency(out s.ErrStr);
                Assert.Equal(FrequencyArea.ETSI, f.FrequencyBand);
                Assert.Equal(new byte[] { 1, 2, 3 }, f.FrequencyList);
            }
        }

        [Theory]
        [InlineData("ZALTAZO")]
        [InlineData("RRP")]
        public void EpcBasebandSetThenQueried(string protocol)
        {
            using (Stand s = new Stand(protocol))
            {
                Dictionary<EpcBasebandParam, byte> p = new Dictionary<EpcBasebandParam, byte>
                {
                    { EpcBasebandParam.BasebandRate, 2 }, { EpcBasebandParam.Q, 5 }, { EpcBasebandParam.Session, 1 }, { EpcBasebandParam.Flag, 1 },
                };
                s.Connect();
                Assert.True(s.Reader.SetEpcBasebandParameter(p, out s.ErrStr));
                // xUnit compares dictionaries by keys and values, so the reply must hold exactly
                // these four entries.
                Assert.Equal(p, s.Reader.GetEpcBasebandParameter(out s.ErrStr));
            }
        }

        [Fact]
        public void ZaltazoReportsRfCapability()
        {
            using (Stand s = new Stand("ZALTAZO"))
            {
                s.Connect();
                RfidCapabilityQueryResponse c = s.Reader.GetRfidCapability(out s.ErrStr);
                // Success leaves ErrStr empty, and the server reports four antennas.
                Assert.Equal("", s.ErrStr);
                Assert.Equal(4, c.AntennaCount);
                Assert.True(c.MaxPower > c.MinPower);
            }
        }
        #endregion

        #region 通讯参数
        [Fact]
        public void ZaltazoCommunicationSettings()
        {
            using (Stand s = new Stand("ZALTAZO"))
            {
                s.Connect();
                // Each protocol has its own BaudRate members: BAUDRATE_57600 here, Br115200 for
                // LRP and Baud57600 for RRP.
                Assert.True(s.Reader.SetIpParameter(new IpParameter { IP = "192.168.1.50", Subnet = "255.255.255.0", Gateway = "192.168.1.1" }, out s.ErrStr));
                Assert.Equal("192.168.1.50", s.Reader.GetIpParameter(out s.ErrStr).IP);
                Assert.True(s.Reader.SetComParameter(BaudRate.BAUDRATE_57600, out s.ErrStr));
                Assert.Equal(BaudRate.BAUDRATE_57600, s.Reader.GetComParameter(out s.ErrStr));
                // Address and baud are set together, but only the address is read back.
                Assert.True(s.Reader.SetRS485Parameter(new RS485Parameter { Address = 3, BaudRate = BaudRate.Kps19_2 }, out s.ErrStr));
                Assert.Equal(3, s.Reader.GetRS485Parameter(out s.ErrStr).Address);
                Assert.True(s.Reader.KeepAlive(1234, out s.ErrStr));
                Assert.True(s.Reader.ReaderReset(out s.ErrStr));
            }
        }

        [Fact]
        public void LrpCommunicationSettings()
        {
            using (Stand s = new Stand("LRP"))
            {
                s.Connect();
                Assert.True(s.Reader.SetIpParameter(new IpParameter { IP = "192.168.1.50", Subnet = "255.255.255.0", Gateway = "192.168.1.1" }, out s.ErrStr));
                Assert.Equal("192.168.1.1", s.Reader.GetIpParameter(out s.ErrStr).Gateway);
                Assert.True(s.Reader.SetComParameter(BaudRate.Br115200, out s.ErrStr));
                Assert.True(s.Reader.SetReaderAddress(5, out s.ErrStr));
                Assert.True(s.Reader.SetRS485Parameter(new RS485Parameter { Address = 3 }, out s.ErrStr));
                Assert.True(s.Reader.ReaderReset(out s.ErrStr));
            }
        }

        [Fact]
        public void RrpCommunicationSettings()
        {
            using (Stand s = new Stand("RRP"))
            {
                s.Connect();
                Assert.True(s.Reader.SetIpParameter(new IpParameter { IP = "192.168.1.50", Subnet = "255.255.255.0", Gateway = "192.168.1.1" }, out s.ErrStr));
                Assert.True(s.Reader.SetComParameter(BaudRate.Baud57600, out s.ErrStr));
                Assert.True(s.Reader.ReaderReset(out s.ErrStr));
            }
        }

        [Fact]
        public void LrpMalformedAddressIsRefusedAndNotSent()
        {
            using (Stand s = new Stand("LRP"))
            {
                s.Connect();
                // A valid setting comes first, so the read-back below has a known gateway.
                Assert.True(s.Reader.SetIpParameter(new IpParameter { IP = "192.168.1.50", Subnet = "255.255.255.0", Gateway = "192.168.1.1" }, out s.ErrStr));
                // The x makes the gateway unparsable, and the call throws before anything is sent.
                Assert.Throws<FormatException>(() => s.Reader.SetIpParameter(new IpParameter { IP = "192.168.1.50", Subnet = "255.255.255.0", Gateway = "192.168.1.x" }, out s.ErrStr));
                // Still the first gateway, which shows the refused call changed nothing.
                Assert.Equal("192.168.1.1", s.Reader.GetIpParameter(out s.ErrStr).Gateway);
            }
        }
        #endregion

        #region GPIO、升级
        [Theory]
        [InlineData("ZALTAZO")]
        [InlineData("LRP")]
        [InlineData("RRP")]
        public void GpiLevelQueriedAndGpoSet(string protocol)
        {
            using (Stand s = new Stand(protocol))
            {
                s.Connect();
                // GPI 2 goes high on the server side, while GPI 1 stays at its starting 0.
                s.Server.Command("gpi 2 1", out s.ErrStr);
                Dictionary<byte, byte> gpi = s.Reader.GetGpiLevel(out s.ErrStr);
                Assert.Equal(0, gpi[1]);
                Assert.Equal(1, gpi[2]);
                Assert.True(s.Reader.SetGpoLevel(new Dictionary<byte, byte> { { 1, 1 } }, out s.ErrStr));
                // GpoLevels on the server shows the level the reader wrote to GPO 1.
                Assert.Equal(1, s.Server.GpoLevels[1]);
            }
        }

        [Fact]
        public void ZaltazoFirmwareAndBasebandUpgrade()
        {
            using (Stand s = new Stand("ZALTAZO"))
            {
                s.Connect();
                // Each upgrade sends one 64-byte data packet with serial 0, followed by a
                // default-constructed package.
                Assert.True(s.Reader.FirmwareUpgrade(new Gate_CtrbUpdataAppPackage { SerialNumber = 0, UpdataPackage = new byte[64] }, out s.ErrStr));
                Assert.True(s.Reader.FirmwareUpgrade(new Gate_CtrbUpdataAppPackage(), out s.ErrStr));
                Assert.True(s.Reader.BasebandUpgrade(new Gate_CtrbUpdataAppPackage { SerialNumber = 0, UpdataPackage = new byte[64] }, out s.ErrStr));
                Assert.True(s.Reader.BasebandUpgrade(new Gate_CtrbUpdataAppPackage(), out s.ErrStr));
            }
        }
        #endregion

        #region ZALTAZO
        [Fact]
        public void ZaltazoGpiTriggerSetThenQueried()
        {
            using (Stand s = new Stand("ZALTAZO"))
            {
                // A ZALTAZO reader is built directly so raw trigger messages can go through Send.
                // It connects to the same server, while the Stand's reader stays unconnected.
                Protocol.ZALTAZO.Reader reader = new Protocol.ZALTAZO.Reader("Reader_ZALTAZO") { ProtocolVer = ProtocolVersion.ZALTAZO };
                Assert.True(reader.Connect(out s.ErrStr));
                Protocol.ZALTAZO.GpiTrigerParameter p = new Protocol.ZALTAZO.GpiTrigerParameter
                {
                    Port = Protocol.ZALTAZO.GpiTrigerParameter.GpiPort.GPI2,
                    StartCondition = Protocol.ZALTAZO.GpiTrigerParameter.TriggerStartCondition.HighLevel,
                    Msg = new Protocol.ZALTAZO.MsgTagInventory(new Protocol.ZALTAZO.ScanTagParameter()),
                    StopCondition = Protocol.ZALTAZO.GpiTrigerParameter.TriggerStopCondition.Delay,
                    StopTime = 300,
                };
                Assert.True(reader.Send(new Protocol.ZALTAZO.MsgGpiTriggerConfig(p)));
                Protocol.ZALTAZO.MsgGpiTriggerQuery query = new Protocol.ZALTAZO.MsgGpiTriggerQuery(Protocol.ZALTAZO.GpiTrigerParameter.GpiPort.GPI2);
                // Once Send returns true, query.ReceivedMessage holds the decoded reply.
                Assert.True(reader.Send(query));
                Protocol.ZALTAZO.GpiTrigerParameter q = query.ReceivedMessage.GpiTriggerParam;
                // Disconnect comes before the asserts, so the reader is closed even if one of them
                // fails.
                reader.Disconnect(out s.ErrStr);
                Assert.Equal(p.StartCondition, q.StartCondition);
                Assert.Equal(p.StopCondition, q.StopCondition);
                Assert.Equal(300, q.StopTime);
            }
        }

        [Fact]
        public void ZaltazoReadTagAfterLinkLostGivesError()
        {
            using (Stand s = new Stand("ZALTAZO"))
            {
                bool broken = false;
                s.Reader.OnBrokenNetwork += (name, e) => broken = true;
                s.Connect();
                s.Server.Stop();
                Assert.True(GateFixture.WaitFor(() => broken));
                // Once the broken-network event has fired, ReadTag gives no tag and the FFF00
                // dictionary text.
                Assert.Null(s.Reader.ReadTag(new ReadTagParameter { Antenna = 1 }, out s.ErrStr));
                Assert.Equal(Core.ErrInfoList.ErrDictionary["FFF00"], s.ErrStr);
            }
        }

        [Fact]
        public void ZaltazoBadIpAddressIsNotSent()
        {
            using (Stand s = new Stand("ZALTAZO"))
            {
                s.Connect();
                // The current IP is kept so the test can show the refused calls left it unchanged.
                string ip = s.Reader.GetIpParameter(out s.ErrStr).IP;
                // The octet 300 does not fit in a byte.
                Assert.Throws<FormatException>(() => s.Reader.SetIpParameter(new IpParameter { IP = "192.168.1.300", Subnet = "255.255.255.0", Gateway = "192.168.1.1" }, out s.ErrStr));
                // Five parts in the IP and three in the subnet are refused as well.
                Assert.Throws<FormatException>(() => s.Reader.SetIpParameter(new IpParameter { IP = "192.168.1.50.1", Subnet = "255.255.255", Gateway = "192.168.1.1" }, out s.ErrStr));
                Assert.Equal(ip, s.Reader.GetIpParameter(out s.ErrStr).IP);
            }
        }
        #endregion

        #region RRP
        [Fact]
        public void RrpScanOnceReportsOnlyAnsweredTag()
        {
            // No Stand here, because its constructor adds a tag and this test first needs a server
            // without one.
            string connStr = new ConfigFile().FindReaderItem("Reader_RRP").ConnStr;
            GateServer server = new GateServer(int.Parse(connStr.Split(':')[1]), null, "RRP");
            server.Start();
            CommonReader reader = new CommonReader("Reader_RRP");
            // No using block owns the server, so try/finally stops it even when an assertion
            // fails.
            try
            {
                string errStr;
                List<RxdTagData> tags = new List<RxdTagData>();
                reader.OnTagDataReceived += (name, tag) => { lock (tags) tags.Add(tag); };
                Assert.True(reader.Connect(out errStr));
                // 没有标签：单次盘点得不到标签，不应报出标签
                reader.ScanEPC(0x01, false, out errStr);
                reader.ScanTID(0x01, false, 6, out errStr);
                reader.TagInventory(new ScanTagParameter { Antenna = 0x01 }, out errStr);
                // This is checked at once, without WaitFor, so the single-pass calls are expected
                // to have raised any events before they return.
                Assert.Empty(tags);
                // 没有TID的标签
                server.Command("tag " + BitConverter.ToString(Epc).Replace("-", "") + " 1 -60", out errStr);
                Assert.True(reader.ScanEPC(0x01, false, out errStr), errStr);
                Assert.True(reader.ScanTID(0x01, false, 6, out errStr), errStr);
                // One event from each single-pass scan; the second comes from ScanTID and carries
                // the EPC but no TID.
                Assert.Equal(2, tags.Count);
                Assert.Equal(Epc, tags[1].EPC);
                Assert.Null(tags[1].TID);
            }
            finally
            {
                string errStr;
                reader.Disconnect(out errStr);
                server.Stop();
            }
        }

        [Fact]
        public void RrpDecodeKeepsHeaderByteAtChunkEnd()
        {
            // Like the GRP decoder, the RRP decoder has to keep a trailing header byte for the
            // next Parse call.
            Core.IProcess decode = new Protocol.RRP.Decode();
            byte[] a = new Protocol.RRP.MsgAntennaConfig(1, false).TransmitterData;
            byte[] b = new Protocol.RRP.MsgAntennaConfig(2, false).TransmitterData;
            List<byte[]> frames;
            // 一次读到一帧和下一帧帧头的第一个字节
            byte[] first = new byte[a.Length + 1];
            a.CopyTo(first, 0);
            // This chunk ends with only b's first byte, which must be kept rather than dropped.
            first[a.Length] = b[0];
            decode.Parse(first, out frames);
            Assert.Equal(new[] { a }, frames);
            byte[] rest = new byte[b.Length - 1];
            Array.Copy(b, 1, rest, 0, rest.Length);
            // The rest of b joins the kept byte into one whole frame.
            decode.Parse(rest, out frames);
            Assert.Equal(new[] { b }, frames);
        }
        #endregion

        #region LRP
        [Fact]
        public void LrpNewScanStopsTheRunningOne()
        {
            using (Stand s = new Stand("LRP"))
            {
                List<RxdTagData> tags = new List<RxdTagData>();
                // A second tag on antenna 2, beside the Stand's tag on antenna 1.
                s.Server.Command("tag 300055667788 2 -50", out s.ErrStr);
                s.Reader.OnTagDataReceived += (name, tag) => { lock (tags) tags.Add(tag); };
                s.Connect();
                Assert.True(s.Reader.ScanEPC(0x01, true, out s.ErrStr));
                Assert.True(GateFixture.WaitFor(() => { lock (tags) return tags.Count > 0; }));
                // 改盘天线2：之前天线1的盘点不再继续
                Assert.True(s.Reader.ScanEPC(0x02, true, out s.ErrStr));
                // The list is cleared after the new scan starts, so only tags reported from then
                // on are collected.
                lock (tags) tags.Clear();
                Assert.True(GateFixture.WaitFor(() => { lock (tags) return tags.Count > 1; }));
                s.Reader.Stop(out s.ErrStr);
                // Every collected tag has to come from antenna 2, which shows the antenna-1 scan
                // did not go on.
                lock (tags) Assert.All(tags, t => Assert.Equal(2, t.Antenna));
            }
        }

        [Fact]
        public void LrpReadTagReturnsWhenTheReplyArrives()
        {
            using (Stand s = new Stand("LRP"))
            {
                s.Connect();
                System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
                // 两次读取，每次一个标签一帧应答，不等满超时（1秒）
                for (int i = 0; i < 2; i++)
                {
                    // With no select and no antenna given, the Stand's only tag answers with Tid.
                    RxdTagData read = s.Reader.ReadTag(new ReadTagParameter { MemoryBank = MemoryBank.TIDMemory, MemoryBankLen = 6 }, out s.ErrStr);
                    Assert.Equal(Tid, read.TID);
                }
                Assert.True(watch.ElapsedMilliseconds < 1000, watch.ElapsedMilliseconds + " ms");
            }
        }

        [Fact]
        public void LrpReplyWithoutBodyIsFailure()
        {
            // A0 03 01 81 DB：读标签的应答帧没有数据
            Protocol.LRP.ReadTag read = new Protocol.LRP.ReadTag(new ReadTagParameter());
            // A read reply that carries no data must not count as success.
            read.ReceivedData = new byte[] { 0xA0, 0x03, 0x01, 0x81, 0xDB };
            Assert.Equal(MsgStatusCode.Failure, read.StatusCode);
            // WriteTag is built with write data and Select; its reply without data is a failure
            // too.
            Protocol.LRP.WriteTag write = new Protocol.LRP.WriteTag(new WriteTagParameter { WriteData = new byte[2], SelectTagParameter = Select });
            write.ReceivedData = new byte[] { 0xA0, 0x03, 0x01, 0x82, 0xDA };
            Assert.Equal(MsgStatusCode.Failure, write.StatusCode);
        }
        #endregion
    }
}
