/*
 * Exercises the control-board calls of CommonGate against a GateServer that GateFixture starts for
 * each test. The calls covered are clock, network settings, factory reset, module type, version
 * query and firmware or baseband upgrade. Each test connects first, then checks either values read
 * back from the gate or the packet counters and log lines the server keeps. SendInPackets drives
 * the upgrade tests: it splits a byte array into numbered packets and closes with a packet whose
 * serial is 0xFFFFFFFF.
 */
using System;
using System.Linq;
using PortalAPI.EntityClass;
using Xunit;

namespace PortalAPI.Tests
{
    /// <summary>
    /// 门禁控制板对话框的各项工作，经CommonGate对门禁替身
    /// </summary>
    public class GateCtrbTests
    {
        /// <summary>
        /// 像对话框那样按size字节分包发出，再发结束包；lengthPrefix时每包数据前加2字节长度（基带升级）
        /// </summary>
        private static bool SendInPackets(Func<Gate_CtrbUpdataAppPackage, bool> send, byte[] file, int size, bool lengthPrefix, uint firstSerial)
        {
            // Serials count up from firstSerial, one per data packet; the end packet below does
            // not use this counter.
            uint serial = firstSerial;
            // The last chunk may be shorter than size. An empty file sends no data packet, only
            // the end packet.
            for (int pos = 0; pos < file.Length; pos += size)
            {
                byte[] data = file.Skip(pos).Take(size).ToArray();
                // The prefix is the chunk length, high byte first. A 200-byte chunk gets 0x00,
                // 0xC8 and becomes 202 bytes; a 50-byte chunk becomes 52.
                if (lengthPrefix) data = new byte[] { (byte)(data.Length >> 8), (byte)data.Length }.Concat(data).ToArray();
                // serial++ hands out firstSerial to the first packet. The first failed send
                // returns false at once, so no end packet follows a failure.
                if (!send(new Gate_CtrbUpdataAppPackage { SerialNumber = serial++, UpdataPackage = data })) return false;
            }
            // With a length prefix the end packet carries two zero bytes, that is length 0;
            // without one its body is null.
            return send(new Gate_CtrbUpdataAppPackage { SerialNumber = 0xFFFFFFFF, UpdataPackage = lengthPrefix ? new byte[2] : null });
        }

        [Fact]
        public void ClockSetThenQueried()
        {
            using (GateFixture f = new GateFixture())
            {
                string errStr;
                DateTime utc = new DateTime(2021, 3, 4, 5, 6, 7, DateTimeKind.Utc);
                f.Gate.Connect();
                Assert.True(f.Gate.Gate_Ctrb_SetUtcTime(utc, out errStr));
                // The gate clock keeps running after it is set, so the read-back may be up to 2
                // seconds later than utc but may not be earlier.
                TimeSpan ahead = f.Gate.Gate_Ctrb_GetUtcTime(out errStr) - utc;
                Assert.InRange(ahead.TotalSeconds, 0, 2);
            }
        }

        [Fact]
        public void NetworkSetThenQueried()
        {
            using (GateFixture f = new GateFixture())
            {
                string errStr;
                f.Gate.Connect();
                Assert.True(f.Gate.Gate_Ctrb_SetIP(new Gate_IpParameter { IP = "172.16.5.9", Subnet = "255.255.240.0", Gateway = "172.16.0.1", Port = 4001 }, out errStr));
                // 某段超过255、少一段：都不能组帧，门禁上的地址不变
                Assert.Throws<FormatException>(() => f.Gate.Gate_Ctrb_SetIP(new Gate_IpParameter { IP = "172.16.5.300", Subnet = "255.255.240.0", Gateway = "172.16.0.1", Port = 4001 }, out errStr));
                Assert.Throws<FormatException>(() => f.Gate.Gate_Ctrb_SetIP(new Gate_IpParameter { IP = "172.16.5", Subnet = "255.255.240.0", Gateway = "172.16.0.1", Port = 4001 }, out errStr));
                // The read-back must still be the first, valid setting, which shows the two
                // refused calls changed nothing on the gate.
                Gate_IpParameter p = f.Gate.Gate_Ctrb_GetIP(out errStr);
                // Port is compared as a ushort because object.Equals on a boxed int and a boxed
                // ushort is false even for the same number.
                Assert.Equal(new object[] { "172.16.5.9", "255.255.240.0", "172.16.0.1", (ushort)4001 }, new object[] { p.IP, p.Subnet, p.Gateway, p.Port });
            }
        }

        [Fact]
        public void FactoryResetBringsBackNetworkAndModuleType()
        {
            using (GateFixture f = new GateFixture())
            {
                string errStr;
                f.Gate.Connect();
                // Each fixture starts a fresh GateServer, so the values read here are the starting
                // values that the reset is expected to bring back.
                Gate_IpParameter before = f.Gate.Gate_Ctrb_GetIP(out errStr);
                ProtocolVersion module = f.Gate.Gate_Ctrb_GetModuleType(out errStr);
                f.Gate.Gate_Ctrb_SetIP(new Gate_IpParameter { IP = "10.20.30.40", Subnet = "255.255.0.0", Gateway = "10.20.0.254", Port = 65535 }, out errStr);
                f.Gate.Gate_Ctrb_SetModuleType(ProtocolVersion.LRP, out errStr);
                // DefaultParam has to undo both the network change and the module type change made
                // just above.
                Assert.True(f.Gate.Gate_Ctrb_DefaultParam(out errStr));
                Gate_IpParameter after = f.Gate.Gate_Ctrb_GetIP(out errStr);
                Assert.Equal(new object[] { before.IP, before.Subnet, before.Gateway, before.Port }, new object[] { after.IP, after.Subnet, after.Gateway, after.Port });
                Assert.Equal(module, f.Gate.Gate_Ctrb_GetModuleType(out errStr));
            }
        }

        [Fact]
        public void ModuleTypeSetChangesReaderProtocol()
        {
            using (GateFixture f = new GateFixture())
            {
                string errStr;
                f.Gate.Connect();
                // Connect reads the module type from the gate, and a fresh GateServer answers
                // ZALTAZO.
                Assert.Equal(ProtocolVersion.ZALTAZO, f.Gate.ReaderProtocol);
                Assert.True(f.Gate.Gate_Ctrb_SetModuleType(ProtocolVersion.RRP, out errStr));
                // ReaderProtocol follows the newly set module type without a reconnect.
                Assert.Equal(ProtocolVersion.RRP, f.Gate.ReaderProtocol);
                Assert.Equal(ProtocolVersion.RRP, f.Gate.Gate_Ctrb_GetModuleType(out errStr));
            }
        }

        [Fact]
        public void VersionQueried()
        {
            using (GateFixture f = new GateFixture())
            {
                string errStr;
                f.Gate.Connect();
                Assert.Equal("GateSimulator 1.0", f.Gate.Gate_Ctrb_VersionQuery(out errStr));
            }
        }

        [Fact]
        public void FirmwareGoesIn1024BytePacketsThenEndPacket()
        {
            using (GateFixture f = new GateFixture())
            {
                string errStr;
                f.Gate.Connect();
                // 2500 bytes at 1024 per packet gives data packets of 1024, 1024 and 452 bytes
                // with serials 0, 1 and 2, then the end packet.
                Assert.True(SendInPackets(p => f.Gate.Gate_Ctrb_UpdataApp(p, out errStr), new byte[2500], 1024, false, 0));
                // The expected counts match the data packets only: three packets, 1024 + 1024 +
                // 452 = 2500 bytes.
                Assert.Equal(3, f.Server.UpgradePackets);
                Assert.Equal(2500, f.Server.UpgradeBytes);
                // The log line is matched by its ending, so any text the server writes before it
                // does not matter.
                Assert.Contains(f.Server.Lines, l => l.EndsWith("firmware upgrade end: 3 packet(s), 2500 byte(s)"));
            }
        }

        [Fact]
        public void BasebandUpgradeReachesModuleThenModuleIsReset()
        {
            using (GateFixture f = new GateFixture())
            {
                string errStr;
                f.Gate.Connect();
                // 开始包：序列号0、2个0字节；数据包每包200字节，带2字节长度
                Assert.True(f.Gate.GateBasebandUpgrade(2, new Gate_CtrbUpdataAppPackage { SerialNumber = 0, UpdataPackage = new byte[2] }, out errStr));
                // Data serials start at 1 because the start packet above used serial 0. 250 bytes
                // at 200 per packet gives chunks of 200 and 50, sent as 202 and 52 bytes after the
                // length prefix.
                Assert.True(SendInPackets(p => f.Gate.GateBasebandUpgrade(2, p, out errStr), new byte[250], 200, true, 1));
                // The reset is sent after the end packet; the log line names module 2 and its
                // protocol.
                Assert.True(f.Gate.ModuleReset(2, out errStr));
                Assert.Contains(f.Server.Lines, l => l.EndsWith("reader module 2 baseband upgrade end: 3 packet(s), 256 byte(s)"));
                Assert.Contains(f.Server.Lines, l => l.EndsWith("reader module 2 (ZALTAZO) reset"));
            }
        }
    }
}
