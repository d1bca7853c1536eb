/*
 * Runs the reader-module calls of CommonGate with the gate switched to an LRP or RRP module,
 * against one GateServer per test. InventoryTags places a tag on the server and switches the
 * module with UseModule. It then starts an inventory on module 1 and stops it once a tag event
 * arrives. The other tests set and read back trigger frames and the RF link profile.
 */
using System.Collections.Generic;
using PortalAPI.EntityClass;
using Xunit;

namespace PortalAPI.Tests
{
    /// <summary>
    /// 门禁后面的LRP和RRP读写器模块，经CommonGate与门禁替身
    /// </summary>
    public class ModuleTests
    {
        /// <summary>
        /// Builds a ScanTagParameter with only its Antenna value set.
        /// </summary>
        private static ScanTagParameter Scan(byte antenna)
        {
            ScanTagParameter scan = new ScanTagParameter();
            scan.Antenna = antenna;
            return scan;
        }

        /// <summary>
        /// 标签在连接前加入替身（不会作为门禁自己的标签帧立即发出），开始盘点后收到的标签
        /// </summary>
        private static List<RxdTagData> InventoryTags(GateFixture f, ProtocolVersion module)
        {
            string errStr;
            List<RxdTagData> tags = new List<RxdTagData>();
            // The tag sits on antenna 2, which both inventory tests expect to see in the event.
            f.Command("tag 3000ABCD 2 -50");
            f.UseModule(module);
            // Events come from the gate's reading side, so the list is locked both here and in the
            // wait.
            f.Gate.OnTagDataReceived += (gateName, tag) => { lock (tags) tags.Add(tag); };
            Assert.True(f.Gate.Gate_Inventory(Scan(0x0F), 1, out errStr), errStr);
            Assert.True(GateFixture.WaitFor(() => { lock (tags) return tags.Count > 0; }));
            // Stopping inside the helper leaves no inventory running when the fixture is disposed.
            Assert.True(f.Gate.Gate_StopInventory(out errStr), errStr);
            return tags;
        }

        [Fact]
        public void LrpTagsArriveAsRealTimeInventory()
        {
            using (GateFixture f = new GateFixture())
            {
                RxdTagData tag = InventoryTags(f, ProtocolVersion.LRP)[0];
                Assert.Equal(new byte[] { 0x30, 0x00, 0xAB, 0xCD }, tag.EPC);
                Assert.Equal(2, tag.Antenna);
            }
        }

        [Fact]
        public void RrpTagsArriveAsInventoryReplies()
        {
            using (GateFixture f = new GateFixture())
            {
                RxdTagData tag = InventoryTags(f, ProtocolVersion.RRP)[0];
                Assert.Equal(new byte[] { 0x30, 0x00, 0xAB, 0xCD }, tag.EPC);
                Assert.Equal(2, tag.Antenna);
            }
        }

        [Fact]
        public void RrpInventoryFailsWhenModuleDoesNotAnswer()
        {
            using (GateFixture f = new GateFixture())
            {
                string errStr;
                f.UseModule(ProtocolVersion.RRP);
                // With the server gone, the RRP inventory gets no module answer and must return
                // false.
                f.Server.Stop();
                Assert.False(f.Gate.Gate_Inventory(Scan(0x0F), 1, out errStr));
            }
        }

        [Fact]
        public void LrpAntennaChoiceRewritesWorkReaderSlots()
        {
            using (GateFixture f = new GateFixture())
            {
                string errStr;
                f.UseModule(ProtocolVersion.LRP);
                TriggerFrameParameter param = new TriggerFrameParameter();
                param.Protocol = ProtocolVersion.LRP;
                param.Address = 2;
                param.ScanParam = Scan(0x05);
                // The setting goes to address 2, and the read-back below asks for slot 4 and
                // expects the same antenna value 0x05.
                Assert.True(f.Gate.Gate_SetTriggerFrame(param, out errStr), errStr);
                Assert.Equal(0x05, f.Gate.Gate_GetTriggerFrame(4, out errStr).ScanParam.Antenna);
            }
        }

        [Fact]
        public void RrpAntennaChoiceGoesToModule()
        {
            using (GateFixture f = new GateFixture())
            {
                string errStr;
                f.UseModule(ProtocolVersion.RRP);
                TriggerFrameParameter param = new TriggerFrameParameter();
                param.Protocol = ProtocolVersion.RRP;
                param.Address = 1;
                param.ScanParam = Scan(0x03);
                // Here address 1 is read back through slot 5, with antenna value 0x03.
                Assert.True(f.Gate.Gate_SetTriggerFrame(param, out errStr), errStr);
                Assert.Equal(0x03, f.Gate.Gate_GetTriggerFrame(5, out errStr).ScanParam.Antenna);
            }
        }

        [Fact]
        public void RfLinkProfileSetThenQueried()
        {
            using (GateFixture f = new GateFixture())
            {
                string errStr;
                f.UseModule(ProtocolVersion.LRP);
                // The profile is set while the gate is switched to an LRP module; 0xD1 must come
                // back unchanged.
                Assert.True(f.Gate.SetRFLinkProfile(0xD1, out errStr), errStr);
                Assert.Equal(0xD1, f.Gate.GetRFLinkProfile(out errStr));
            }
        }
    }
}
