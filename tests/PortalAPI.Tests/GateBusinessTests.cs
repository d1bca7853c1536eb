/*
 * Each test opens its own GateFixture in a using block, so it is disposed when the test ends, and
 * calls Connect on f.Gate before any other gate call. Most tests write one group of settings with
 * a Set call and read it back with the matching Get call, so the sending side and the parsing side
 * of each command must agree for the test to pass. Where the value starts on the gate side,
 * f.Command feeds it in first. Where only the gate side can see a value, the test inspects
 * f.Server instead of querying.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using PortalAPI.EntityClass;
using Xunit;

namespace PortalAPI.Tests
{
    /// <summary>
    /// 门禁业务对话框的各项工作经CommonGate对门禁替身：设置后查询得到所设的值
    /// </summary>
    public class GateBusinessTests
    {
        /// <summary>
        /// Returns a zero-filled 16-byte array that begins with head. For example, Bytes16(0x30,
        /// 0x00, 0xAC) gives 30 00 AC followed by 13 zeros. A head longer than 16 bytes makes
        /// CopyTo throw. Tests use it to build the expected value when a short EPC or mask is set
        /// and comes back at full width.
        /// </summary>
        private static byte[] Bytes16(params byte[] head)
        {
            byte[] b = new byte[16];
            head.CopyTo(b, 0);
            return b;
        }

        #region EAS
        [Fact]
        public void EasSingleMatchSetThenQueried()
        {
            using (GateFixture f = new GateFixture())
            {
                string errStr;
                f.Gate.Connect();
                // Only three EPC bytes and three mask bytes are sent. The asserts below expect
                // them back padded with zeros to 16 bytes, not as the three bytes that were set.
                EasParameter eas = new EasParameter { Mode = 1, Time = 6, EPC = new byte[] { 0x30, 0x00, 0xAC }, Mask = new byte[] { 0xFF, 0xFF, 0x00 } };
                Assert.True(f.Gate.Gate_SetEas(eas, out errStr));
                EasParameter back = f.Gate.Gate_GetEas(out errStr);
                Assert.Equal(new[] { 1, 6 }, new int[] { back.Mode, back.Time });
                Assert.Equal(Bytes16(0x30, 0x00, 0xAC), back.EPC);
                Assert.Equal(Bytes16(0xFF, 0xFF, 0x00), back.Mask);
            }
        }

        /// <summary>
        /// Mode 2 is set with no EPC or mask at all, so the set call runs with null arrays. The
        /// query must still return the Time of 9 that was sent with it.
        /// </summary>
        [Fact]
        public void EasOffSetThenQueriedKeepsTime()
        {
            using (GateFixture f = new GateFixture())
            {
                string errStr;
                f.Gate.Connect();
                Assert.True(f.Gate.Gate_SetEas(new EasParameter { Mode = 2, Time = 9 }, out errStr));
                EasParameter back = f.Gate.Gate_GetEas(out errStr);
                Assert.Equal(new[] { 2, 9 }, new int[] { back.Mode, back.Time });
            }
        }

        [Fact]
        public void EasMatchGroupSetThenQueried()
        {
            using (GateFixture f = new GateFixture())
            {
                string errStr;
                f.Gate.Connect();
                EasMatchParameter group = new EasMatchParameter { NO = 4, Enabled = true, EPC = Bytes16(0xE2, 0x00, 0x11, 0x22), Mask = Bytes16(0xFF, 0xFF, 0xFF, 0xFF) };
                Assert.True(f.Gate.Gate_SetEasMaskMatch(group, out errStr));
                EasMatchParameter back = f.Gate.Gate_GetEasMaskMatch(4, out errStr);
                Assert.True(back.Enabled);
                Assert.Equal(group.EPC, back.EPC);
                Assert.Equal(group.Mask, back.Mask);
                // Only group 4 was written, so reading group 3 and finding it disabled shows that
                // the set changes just the group named by NO.
                Assert.False(f.Gate.Gate_GetEasMaskMatch(3, out errStr).Enabled);
            }
        }
        #endregion

        [Fact]
        public void WorkReaderSetThenQueried()
        {
            using (GateFixture f = new GateFixture())
            {
                string errStr;
                f.Gate.Connect();
                // 轮询，只启用读写器2；读写器1天线1、3，读写器2天线2、4、5
                byte[] config = { 1, 0, 1, 0, 0xFF, 2, 0xFF, 0xFF, 1, 0xFF, 3, 0xFF, 0xFF, 0xFF, 0xFF, 4, 0xFF, 0xFF, 0xFF };
                // The whole 19-byte array is compared, so the query must return exactly the bytes
                // that were set, with the same length and order.
                Assert.True(f.Gate.Gate_SetWorkReader(config, out errStr));
                Assert.Equal(config, f.Gate.Gate_GetWorkReader(out errStr));
            }
        }

        #region 红外
        [Fact]
        public void IrDirectionChangesOnlyConfiguredChannels()
        {
            using (GateFixture f = new GateFixture())
            {
                string errStr;
                f.Gate.Connect();
                IODirectionParameter[] dirs = Enumerable.Range(0, 4).Select(i => new IODirectionParameter()).ToArray();
                // Only indexes 1 and 3 are flagged IsConfig. Index 2 is set to false but not
                // flagged, and the expected query still shows true there, so unflagged entries
                // stay unchanged. Index 1 is flagged and false, so it reads back false.
                dirs[1].IsConfig = dirs[3].IsConfig = true;
                dirs[1].Direction = false;
                dirs[2].Direction = false;
                Assert.True(f.Gate.Gate_SetTriggerInOut(dirs, out errStr));
                Assert.Equal(new[] { true, false, true, true }, f.Gate.Gate_GetTriggerInOut(out errStr).Select(d => d.Direction));
            }
        }

        [Fact]
        public void IrFunctionSetThenQueried()
        {
            using (GateFixture f = new GateFixture())
            {
                string errStr;
                f.Gate.Connect();
                // The flag is set as a bool but queried as an int, so false must read back as 0.
                Assert.True(f.Gate.Set_IR_Enable(false, out errStr));
                Assert.Equal(0, f.Gate.Get_IR_Enable(out errStr));
            }
        }
        #endregion

        [Fact]
        public void PeopleCountSetChangesOnlyFlaggedCounters()
        {
            using (GateFixture f = new GateFixture())
            {
                string errStr;
                f.Gate.Connect();
                // The first set flags all four fields, with the values 25, 40, 15 and 2. The
                // second set flags only In, with 7, and leaves Out 99 and DisplayMode 5 unflagged.
                // The query must therefore give 25, 7, 15, 2, so only In changes.
                Gate_PeopleCountConfigParameter p = new Gate_PeopleCountConfigParameter { IsConfigInter = true, Inter = 25, IsConfigIn = true, In = 40, IsConfigOut = true, Out = 15, IsConfigDisplayMode = true, DisplayMode = 2 };
                Assert.True(f.Gate.Gate_SetPeopleCount(p, out errStr));
                Assert.True(f.Gate.Gate_SetPeopleCount(new Gate_PeopleCountConfigParameter { IsConfigIn = true, In = 7, Out = 99, DisplayMode = 5 }, out errStr));
                Gate_PeopleCountQueryParameter back = f.Gate.Gate_GetPeopleCount(out errStr);
                Assert.Equal(new[] { 25, 7, 15, 2 }, new int[] { back.Inter, back.In, back.Out, back.DisplayMode });
            }
        }

        [Fact]
        public void ClientModeSetThenQueried()
        {
            using (GateFixture f = new GateFixture())
            {
                string errStr;
                // Port 0 lets the system pick a free loopback port. The port is read back from
                // LocalEndpoint and sent to the gate as its client target.
                TcpListener server = new TcpListener(IPAddress.Loopback, 0);
                server.Start();
                ushort port = (ushort)((IPEndPoint)server.LocalEndpoint).Port;
                f.Gate.Connect();
                Assert.True(f.Gate.Gate_SetReaderClient(new Gate_ReaderClientParameter { IsEnable = true, IP = "127.0.0.1", Port = port }, out errStr));
                Gate_ReaderClientParameter back = f.Gate.Gate_GetReaderClient(out errStr);
                // The listener is stopped before the asserts, because a failing assert would throw
                // and skip this line.
                server.Stop();
                Assert.True(back.IsEnable);
                Assert.Equal("127.0.0.1:" + port, back.IP + ":" + back.Port);
            }
        }

        #region GPIO
        [Fact]
        public void GpiLevelFromGateIsQueried()
        {
            using (GateFixture f = new GateFixture())
            {
                string errStr;
                f.Gate.Connect();
                // The command sets gate-side input 3 to level 1. Each query returns a one-entry
                // dictionary keyed by the input asked for. Input 4 is never set, so its query is
                // expected to give 0.
                f.Command("gpi 3 1");
                Assert.Equal(new Dictionary<byte, byte> { { 3, 1 } }, f.Gate.Gate_GetGpi(3, out errStr));
                Assert.Equal(new Dictionary<byte, byte> { { 4, 0 } }, f.Gate.Gate_GetGpi(4, out errStr));
            }
        }

        [Fact]
        public void GpoLevelReachesGate()
        {
            using (GateFixture f = new GateFixture())
            {
                string errStr;
                f.Gate.Connect();
                Assert.True(f.Gate.Gate_SetGpo(2, 1, out errStr));
                Assert.True(f.Gate.Gate_SetGpo(8, 0, out errStr));
                // The levels are read from f.Server, not through a query. This shows that both set
                // calls reached the gate with their port and level.
                Assert.Equal(new Dictionary<byte, byte> { { 2, 1 }, { 8, 0 } }, f.Server.GpoLevels);
            }
        }
        #endregion

        [Fact]
        public void InventoryModeSetThenQueriedPerModule()
        {
            using (GateFixture f = new GateFixture())
            {
                string errStr;
                f.Gate.Connect();
                Assert.True(f.Gate.Gate_SetInventoryMode(new GateInventoryModeParameter { Address = 1, Mode = 1, Session = 2, Target = 3, Repeat = 5 }, out errStr));
                Assert.True(f.Gate.Gate_SetInventoryMode(new GateInventoryModeParameter { Address = 2, Mode = 0, Session = 1, Target = 1, Repeat = 9 }, out errStr));
                // Modules 1 and 2 were given different values. Reading both back shows that the
                // second set did not overwrite the first.
                GateInventoryModeParameter m1 = f.Gate.Gate_GetInventoryMode(1, out errStr);
                GateInventoryModeParameter m2 = f.Gate.Gate_GetInventoryMode(2, out errStr);
                Assert.Equal(new[] { 1, 1, 2, 3, 5 }, new int[] { m1.Address, m1.Mode, m1.Session, m1.Target, m1.Repeat });
                Assert.Equal(new[] { 2, 0, 1, 1, 9 }, new int[] { m2.Address, m2.Mode, m2.Session, m2.Target, m2.Repeat });
            }
        }

        [Fact]
        public void BufferModeCountsRecordsUntilCleared()
        {
            using (GateFixture f = new GateFixture())
            {
                string errStr;
                f.Gate.Connect();
                // Buffering is enabled with a count of 0, so nothing is cleared. The buf command
                // then adds one record, which the query counts as 1.
                Assert.True(f.Gate.Gate_SetBufMode(new Gate_BufModeInfo { IsEnable = true, OffLineDataCount = 0 }, out errStr));
                f.Command("buf 3000AAAA 1 -50 1 1");
                Gate_BufModeInfo kept = f.Gate.Gate_GetBufMode(out errStr);
                Assert.True(kept.IsEnable);
                Assert.Equal(1, kept.OffLineDataCount);
                // 数量非0表示清空离线数据
                Assert.True(f.Gate.Gate_SetBufMode(new Gate_BufModeInfo { IsEnable = false, OffLineDataCount = 1 }, out errStr));
                // With IsEnable false and a count of 1, the set turns buffering off and also
                // empties the buffer, so the query gives false and 0.
                Gate_BufModeInfo cleared = f.Gate.Gate_GetBufMode(out errStr);
                Assert.False(cleared.IsEnable);
                Assert.Equal(0, cleared.OffLineDataCount);
            }
        }

        [Fact]
        public void DeviceIdSetThenQueried()
        {
            using (GateFixture f = new GateFixture())
            {
                string errStr;
                byte[] id = { 0x00, 0xC0, 0xFF, 0xEE };
                f.Gate.Connect();
                // A four-byte id with a zero first byte is written, and the query must return the
                // same four bytes.
                Assert.True(f.Gate.SetDeviceID(id, out errStr));
                Assert.Equal(id, f.Gate.GetDeviceID(out errStr));
            }
        }
    }
}
