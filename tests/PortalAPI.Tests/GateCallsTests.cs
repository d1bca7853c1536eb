/*
 * The tests cover the control box's access EPC list and MAC, GPI trigger settings and events, the
 * stored trigger frame, radio settings and tag reads through a reader module, and smart cabinet
 * ports and inventory. A test either calls f.Gate.Connect or first picks a module protocol with
 * f.UseModule, and the Theory tests run once for each ProtocolVersion in their InlineData. Results
 * are checked by reading the value back or by inspecting f.Server. For tag and trigger events, a
 * test attaches a handler and waits with GateFixture.WaitFor until the handler has filled its
 * result.
 */
using System.Collections.Generic;
using PortalAPI.EntityClass;
using Xunit;

namespace PortalAPI.Tests
{
    /// <summary>
    /// CommonGate中没有窗口使用的公开调用，对门禁替身
    /// </summary>
    public class GateCallsTests
    {
        #region 控制盒
        [Fact]
        public void AccessEpcListFollowsAddDeleteClean()
        {
            using (GateFixture f = new GateFixture())
            {
                string errStr;
                // The two EPCs differ in length, four and six bytes, so the list must keep each
                // entry at its own length.
                byte[] a = { 0x30, 0x00, 0x12, 0x34 };
                byte[] b = { 0xE2, 0x00, 0x56, 0x78, 0x9A, 0xBC };
                f.Gate.Connect();
                Assert.True(f.Gate.Gate_AddAccessEpc(a, out errStr));
                Assert.True(f.Gate.Gate_AddAccessEpc(b, out errStr));
                Assert.True(f.Gate.Gate_DeleteAccessEpc(a, out errStr));
                // After a and b are added and a is deleted, the list on f.Server must hold only b.
                // xUnit compares the byte arrays by content. Cleaning then must leave the list
                // empty.
                Assert.Equal(new List<byte[]> { b }, f.Server.AccessEpcs);
                Assert.True(f.Gate.Gate_CleanAccessEpc(out errStr));
                Assert.Empty(f.Server.AccessEpcs);
            }
        }

        [Fact]
        public void MacSetThenQueried()
        {
            using (GateFixture f = new GateFixture())
            {
                string errStr;
                byte[] mac = { 0x02, 0x4B, 0x11, 0xA0, 0x7C, 0x3D };
                f.Gate.Connect();
                Assert.True(f.Gate.Gate_Ctrb_SetMac(mac, out errStr));
                Assert.Equal(mac, f.Gate.Gate_Ctrb_GetMac(out errStr));
            }
        }
        #endregion

        #region GPI触发
        [Fact]
        public void GpiTriggerSetThenQueried()
        {
            using (GateFixture f = new GateFixture())
            {
                string errStr;
                f.Gate.Connect();
                Assert.True(f.Gate.Gate_SetGpiTrigger(new Gate_GpiTriggerParameter { Port = 2, Start = 1, Stop = 1, Delay = 450 }, out errStr));
                Gate_GpiTriggerParameter p = f.Gate.Gate_GetGpiTrigger(2, out errStr);
                // Delay is cast so that all four values fit one int array. The query for port 2
                // must return the start, stop and delay of 450 that were set.
                Assert.Equal(new[] { 2, 1, 1, 450 }, new[] { p.Port, p.Start, p.Stop, (int)p.Delay });
            }
        }

        [Fact]
        public void GpiTriggerEventReachesHandler()
        {
            using (GateFixture f = new GateFixture())
            {
                Gate_GpiTriggerStateParameter state = null;
                f.Gate.Connect();
                // The handler is attached after Connect and before the command, so it catches the
                // event for gpi 3 2. Only the handler fills state, so the test waits until state
                // is non-null before reading it.
                f.Gate.OnRxdGpiTriggerState += (name, s) => state = s;
                f.Command("gpi 3 2");
                Assert.True(GateFixture.WaitFor(() => state != null));
                // From gpi 3 2, the event is expected to carry port 3 and level 2, with Trigger 1.
                Assert.Equal(new byte[] { 3, 1, 2 }, new[] { state.Port, state.Trigger, state.Level });
            }
        }
        #endregion

        #region 触发帧
        [Fact]
        public void TriggerFrameBuffReadsStoredFrame()
        {
            using (GateFixture f = new GateFixture())
            {
                string errStr;
                ScanTagParameter scan = new ScanTagParameter { Antenna = 0x05, IsLoop = false };
                f.Gate.Connect();
                Assert.True(f.Gate.Gate_SetTriggerFrame(new TriggerFrameParameter { Protocol = ProtocolVersion.ZALTAZO, Address = 2, ScanParam = scan }, out errStr));
                // The expected bytes are built separately, by the ZALTAZO inventory message, from
                // a scan parameter with the same Antenna 0x05 and IsLoop false. The buffer stored
                // for address 2 must equal that TransmitterData byte for byte.
                byte[] frame = new Protocol.ZALTAZO.MsgTagInventory(new Protocol.ZALTAZO.ScanTagParameter { Antenna = 0x05, IsLoop = false }).TransmitterData;
                Assert.Equal(frame, f.Gate.Gate_GetTriggerFrameBuff(2, out errStr));
            }
        }
        #endregion

        #region 经模块的射频
        [Theory]
        [InlineData(ProtocolVersion.ZALTAZO)]
        [InlineData(ProtocolVersion.LRP)]
        [InlineData(ProtocolVersion.RRP)]
        public void PowerListSetThenQueried(ProtocolVersion module)
        {
            using (GateFixture f = new GateFixture())
            {
                string errStr;
                f.UseModule(module);
                // The outer key 2 selects one table entry, and its inner keys 1 to 4 map to 18,
                // 22, 25 and 27. Only these keys are checked, so extra entries in the query result
                // do not fail the test.
                Dictionary<byte, byte> powers = new Dictionary<byte, byte> { { 1, 18 }, { 2, 22 }, { 3, 25 }, { 4, 27 } };
                Assert.True(f.Gate.Gate_SetPowerList(new Dictionary<byte, Dictionary<byte, byte>> { { 2, powers } }, out errStr));
                Dictionary<byte, Dictionary<byte, byte>> table = f.Gate.Gate_GetPowerList(out errStr);
                foreach (KeyValuePair<byte, byte> p in powers) Assert.Equal(p.Value, table[2][p.Key]);
            }
        }

        [Theory]
        [InlineData(ProtocolVersion.ZALTAZO)]
        [InlineData(ProtocolVersion.LRP)]
        public void FrequencySetThenQueried(ProtocolVersion module)
        {
            using (GateFixture f = new GateFixture())
            {
                string errStr;
                f.UseModule(module);
                // This test runs only for ZALTAZO and LRP. The band and the list 4, 5, 6 must both
                // come back unchanged.
                Assert.True(f.Gate.SetFrequency(new FrequencyParameter { FrequencyBand = FrequencyArea.FCC, FrequencyList = new byte[] { 4, 5, 6 } }, out errStr));
                FrequencyParameter p = f.Gate.GetFrequency(out errStr);
                Assert.Equal(FrequencyArea.FCC, p.FrequencyBand);
                Assert.Equal(new byte[] { 4, 5, 6 }, p.FrequencyList);
            }
        }

        [Fact]
        public void SetFrequencyFailsWithErrorWhenGateIsGone()
        {
            using (GateFixture f = new GateFixture())
            {
                string errStr;
                f.Gate.Connect();
                f.Server.Stop();
                // The test waits until IsConnected turns false, so the set call runs only after
                // the gate has noticed that the server stopped. The call must then return false
                // with a non-empty error text.
                Assert.True(GateFixture.WaitFor(() => !f.Gate.IsConnected));
                Assert.False(f.Gate.SetFrequency(new FrequencyParameter { FrequencyBand = FrequencyArea.ETSI, FrequencyList = new byte[] { 1 } }, out errStr));
                Assert.NotEqual("", errStr);
            }
        }

        [Fact]
        public void ReadTagReadsTidThroughLrpModule()
        {
            using (GateFixture f = new GateFixture())
            {
                string errStr;
                f.UseModule(ProtocolVersion.LRP);
                f.Command("tag 300055556666 E2801170A1B2 2 -58");
                // The tag command places one tag with its EPC, TID, antenna 2 and a signal value.
                // A MemoryBankLen of 3 is expected to give six TID bytes, which shows that the
                // length counts two-byte words: 3 × 2 = 6.
                RxdTagData tag = f.Gate.ReadTag(new ReadTagParameter { MemoryBank = MemoryBank.TIDMemory, MemoryBankPtr = 0, MemoryBankLen = 3 }, out errStr);
                Assert.Equal(new byte[] { 0xE2, 0x80, 0x11, 0x70, 0xA1, 0xB2 }, tag.TID);
                Assert.Equal(2, tag.Antenna);
            }
        }
        #endregion

        #region 经模块的盘点
        [Fact]
        public void RrpSingleInventoryWithoutTagRaisesNoTag()
        {
            using (GateFixture f = new GateFixture())
            {
                string errStr;
                List<RxdTagData> tags = new List<RxdTagData>();
                f.UseModule(ProtocolVersion.RRP);
                f.Gate.OnTagDataReceived += (name, t) => { lock (tags) tags.Add(t); };
                // No tag command comes first, so the single non-looping inventory finds nothing.
                // The call must still succeed, with errStr as the failure message, and no tag
                // event may have been recorded by the time it returns.
                Assert.True(f.Gate.Gate_Inventory(new ScanTagParameter { Antenna = 0x0F, IsLoop = false }, 1, out errStr), errStr);
                Assert.Empty(tags);
            }
        }
        #endregion

        #region 智能柜
        [Fact]
        public void InventoryPortsSetThenQueried()
        {
            using (GateFixture f = new GateFixture())
            {
                string errStr;
                // Only indexes 4 and 17 of the 40-byte array are set to 1. The whole array is
                // compared, so the query must return all 40 bytes, along with Time 12.
                byte[] ports = new byte[40];
                ports[4] = 1;
                ports[17] = 1;
                f.Gate.Connect();
                Assert.True(f.Gate.SmartContainer_SetInventoryPorts(new InventoryPortsParameter { Time = 12, Ports = ports }, out errStr));
                InventoryPortsParameter p = f.Gate.SmartContainer_GetInventoryPorts(out errStr);
                Assert.Equal(12, p.Time);
                Assert.Equal(ports, p.Ports);
            }
        }

        [Fact]
        public void SmartContainerInventoryTagsArriveWithPortAndDevice()
        {
            using (GateFixture f = new GateFixture())
            {
                string errStr;
                List<RxdTagData> tags = new List<RxdTagData>();
                f.Gate.Connect();
                Assert.True(f.Gate.SetDeviceID(new byte[] { 0x0A, 0x0B, 0x0C, 0x0D }, out errStr));
                f.Command("tag 3000ABCD1234 E28068940001 4 -61.5");
                // The handler keeps only tags with a non-zero PortNum, so tag events without a
                // cabinet port are not counted. Additions to the list are taken under a lock.
                f.Gate.OnTagDataReceived += (name, t) => { if (t.PortNum != 0) lock (tags) tags.Add(t); };
                Assert.True(f.Gate.SmartContainer_Inventory(9, 1, out errStr));
                // Inventory runs on port 9 with a count of 1. The test waits for exactly one tag,
                // then stops the inventory before checking that tag's fields.
                Assert.True(GateFixture.WaitFor(() => tags.Count == 1));
                Assert.True(f.Gate.SmartContainer_StopInventory(out errStr));
                Assert.Equal(9, tags[0].PortNum);
                // The tag must carry the device id set above and the values from the tag command.
                // The hex 3000ABCD1234 gives EPC bytes 30 00 AB CD 12 34, along with antenna 4 and
                // RSSI -61.5.
                Assert.Equal(new byte[] { 0x0A, 0x0B, 0x0C, 0x0D }, tags[0].DeviceID);
                Assert.Equal(new byte[] { 0x30, 0x00, 0xAB, 0xCD, 0x12, 0x34 }, tags[0].EPC);
                Assert.Equal(new byte[] { 0xE2, 0x80, 0x68, 0x94, 0x00, 0x01 }, tags[0].TID);
                Assert.Equal(4, tags[0].Antenna);
                Assert.Equal(-61.5, tags[0].RSSI);
            }
        }
        #endregion
    }
}
