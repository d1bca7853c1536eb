using System.Collections.Generic;
using PortalAPI.Core;
using PortalAPI.EntityClass;
using Xunit;

namespace PortalAPI.Tests
{
    /// <summary>
    /// CommonGate经BaseReader与门禁替身通讯
    /// </summary>
    public class GateTests
    {
        [Fact]
        public void ConnectReadsReaderFlagsAndModuleType()
        {
            using (GateFixture f = new GateFixture())
            {
                Assert.True(f.Gate.Connect());
                Assert.True(f.Gate.IsConnected);
                Assert.True(f.Gate.Reader1Enable);
                Assert.True(f.Gate.Reader2Enable);
                Assert.Equal(ProtocolVersion.ZALTAZO, f.Gate.ReaderProtocol);
            }
        }

        [Fact]
        public void ConnectFailsWithoutGate()
        {
            GateFixture f = new GateFixture();
            f.Server.Stop();
            Assert.False(f.Gate.Connect());
            Assert.False(f.Gate.IsConnected);
        }

        [Fact]
        public void IrDelaySetThenQueried()
        {
            using (GateFixture f = new GateFixture())
            {
                string errStr;
                f.Gate.Connect();
                Assert.True(f.Gate.Gate_SetIrDelay(17, out errStr));
                Assert.Equal(17, f.Gate.Gate_GetIrDelay(out errStr));
            }
        }

        [Fact]
        public void TagFromGateArrivesWithEpcAndAntenna()
        {
            using (GateFixture f = new GateFixture())
            {
                List<RxdTagData> tags = new List<RxdTagData>();
                string name = null;
                f.Gate.Connect();
                f.Gate.OnTagDataReceived += (gateName, tag) => { name = gateName; tags.Add(tag); };
                f.Command("tag 300011223344 2 -60");
                Assert.True(GateFixture.WaitFor(() => tags.Count == 1));
                Assert.Equal("Gate1", name);
                Assert.Equal(new byte[] { 0x30, 0x00, 0x11, 0x22, 0x33, 0x44 }, tags[0].EPC);
                Assert.Equal(2, tags[0].Antenna);
            }
        }

        [Fact]
        public void StoppedGateDropsLinkAndReportsBrokenNetwork()
        {
            using (GateFixture f = new GateFixture())
            {
                string code = null;
                ApiExceptionHandle handler = (sender, e) => { if (sender == "Gate1") code = e.ErrCode; };
                BaseReader.OnApiException += handler;
                f.Gate.Connect();
                f.Server.Stop();
                Assert.True(GateFixture.WaitFor(() => !f.Gate.IsConnected));
                Assert.True(GateFixture.WaitFor(() => code == "FFF22"));
                BaseReader.OnApiException -= handler;
            }
        }
    }
}
