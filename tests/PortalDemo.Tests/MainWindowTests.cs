/*
 * Drives the main window's handlers by reflection against a gate simulator that listens on the
 * port configured for Gate1, and checks both the grid and labels and the commands the simulator
 * logged. xUnit builds a new instance for each test. The constructor starts the simulator and
 * creates the form's handle, and Dispose disconnects the shared Common.Gate and then stops the
 * simulator. Handlers update the window through its message queue, so assertions wait in Pump.
 * Some tests change static Common settings and put them back in finally blocks, because every test
 * shares them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GateSimulator;
using PortalAPI;
using PortalAPI.EntityClass;
using Xunit;

// 各测试共用Common中的门禁与TCP服务端口，依次运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PortalDemo.Tests
{
    /// <summary>
    /// 主窗口的各项工作：经FormMain的处理函数、CommonGate与门禁替身（在配置给Gate1的端口上）
    /// </summary>
    public class MainWindowTests : IDisposable
    {
        /// <summary>
        /// Takes the text after the first colon of Gate1's connection string, so "host:port" gives
        /// port; the simulator must listen where the form will connect.
        /// </summary>
        private static readonly int port = int.Parse(new ConfigFile().FindReaderItem("Gate1").ConnStr.Split(':')[1]);
        /// <summary>
        /// Not readonly because KeepAliveReconnectsToRestartedGate replaces it with a new server on
        /// the same port, so that Dispose stops the running one.
        /// </summary>
        private GateServer gate = new GateServer(port, null);
        private readonly FormMain main = new FormMain();

        public MainWindowTests()
        {
            gate.Start();
            // Reading Handle creates the window handle, so the form's cross-thread updates have a
            // thread to run on even though it is never shown.
            Assert.NotEqual(IntPtr.Zero, main.Handle);
        }

        public void Dispose()
        {
            // Common.Gate is static and outlives the form, so a connection left open would carry
            // into the next test; it is closed before the simulator stops.
            if (Common.Gate.IsConnected) Call("tBtnDisconn_Click", null, EventArgs.Empty);
            main.Dispose();
            gate.Stop();
        }

        #region 辅助
        internal static object Call(FormMain form, string method, params object[] args)
        {
            // Looks up a private instance handler by name; an exception thrown inside it comes
            // back wrapped in TargetInvocationException.
            return typeof(FormMain).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        private object Call(string method, params object[] args)
        {
            return Call(main, method, args);
        }

        private T Get<T>(string name) where T : class
        {
            FieldInfo field = typeof(FormMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
            // Private fields such as mDt or the tool strip buttons come first; otherwise the first
            // control with that name anywhere in the form's tree is used, and a missing name
            // throws.
            return field != null ? (T)field.GetValue(main) : (T)(object)main.Controls.Find(name, true)[0];
        }

        private DataTable Rows
        {
            get { return Get<DataTable>("mDt"); }
        }

        private void Say(string line)
        {
            string errStr;
            // Sends a script line to the simulator; a rejected line fails the test with the
            // simulator's error text.
            Assert.True(gate.Command(line, out errStr), errStr);
        }

        /// <summary>
        /// 处理窗口消息，直到条件成立（最多seconds秒）
        /// </summary>
        private static bool Pump(Func<bool> condition, int seconds = 3)
        {
            // The window is updated through posted messages, so this loop runs DoEvents on the
            // test thread until the condition holds or the time runs out. The condition is checked
            // once more after the deadline.
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return condition();
        }

        private void Connect()
        {
            Call("tBtnConn_Click", null, EventArgs.Empty);
            Assert.True(Common.Gate.IsConnected);
            // The scan button is enabled by a queued update, so it is awaited rather than asserted
            // at once.
            Assert.True(Pump(() => Get<ToolStripButton>("tBtnScan").Enabled));
        }

        private void Tag(string epc, byte antenna, string tid = null, string reader = "Gate1")
        {
            RxdTagData tag = new RxdTagData();
            tag.EPC = Util.ConvertHexStringToByteArray(epc);
            tag.TID = tid == null ? null : Util.ConvertHexStringToByteArray(tid);
            tag.Antenna = antenna;
            // Feeds a read straight to the tag handler without the simulator. A null tid leaves
            // TID null, which keeps the row apart from rows that carry a TID.
            Call("IReader_OnTagDataReceived", reader, tag);
        }

        private DataRow Row(string epc)
        {
            // The grid shows EPCs as groups of four hex digits separated by spaces, so "3000AAAA"
            // is looked up as "3000 AAAA"; returns null when absent.
            return Rows.Rows.Cast<DataRow>().FirstOrDefault(r => r["EPC"].ToString() == epc);
        }
        #endregion

        [Fact]
        public void ConnectFollowsGateThenDisconnects()
        {
            Connect();
            // 替身的触发帧：模块1、2天线1-4，ZALTAZO模块显示UserData
            Assert.True(Get<CheckBox>("ckbAnt14").Checked);
            Assert.True(Get<CheckBox>("ckbAnt21").Checked);
            Assert.True(Get<DataGridView>("dataGridView1").Columns["ANT11"].Visible);
            // Antenna 5 of reader 1 is not in the simulator's trigger frame, so its column stays
            // hidden.
            Assert.False(Get<DataGridView>("dataGridView1").Columns["ANT15"].Visible);
            Assert.True(Get<DataGridView>("dataGridView1").Columns["RSSI"].Visible);
            Assert.True(Get<DataGridView>("dataGridView1").Columns["UserData"].Visible);
            Assert.True(Pump(() => Get<Label>("lblMsg").Text == "运行消息：建立连接成功！"));
            Call("tBtnDisconn_Click", null, EventArgs.Empty);
            Assert.False(Common.Gate.IsConnected);
            Assert.True(Pump(() => Get<Label>("lblMsg").Text == "运行消息：断开连接"));
        }

        [Fact]
        public void ConnectFailsWithoutGate()
        {
            // With nothing listening on the port, the connect handler must report failure.
            gate.Stop();
            Call("tBtnConn_Click", null, EventArgs.Empty);
            Assert.True(Pump(() => Get<Label>("lblMsg").Text == "运行消息：建立连接失败！"));
        }

        [Fact]
        public void ScanFillsGridFromGateAndStopEndsIt()
        {
            Connect();
            Say("tag 3000AAAA 1 -50");
            Say("tag 3000BBBB 5 -60");
            Call("tBtnScan_Click", null, EventArgs.Empty);
            // 天线1在读写器1（ANT11），天线5在读写器2（ANT21），重复读取累加
            Assert.True(Pump(() => Row("3000 AAAA") != null && int.Parse(Row("3000 AAAA")["ANT11"].ToString()) >= 2 && Row("3000 BBBB") != null));
            // Antenna 5 belongs to reader 2, so tag BBBB counts only under ANT21 and leaves ANT11
            // at "0".
            Assert.Equal("0", Row("3000 BBBB")["ANT11"].ToString());
            Assert.NotEqual("0", Row("3000 BBBB")["ANT21"].ToString());
            Call("tBtnStop_Click", null, EventArgs.Empty);
            // The stop handler must send the inventory stop command, which appears in the
            // simulator's log.
            Assert.Contains(gate.Lines, l => l.EndsWith("inventory ZALTAZO 1 stopped"));
            Assert.True(Pump(() => Get<Label>("lblMsg").Text == "运行消息：停止扫描"));
        }

        [Fact]
        public void TidScanFillsTid()
        {
            Connect();
            Say("tag 3000AAAA E2801105 1 -50");
            Call("tBtnScanTID_Click", null, EventArgs.Empty);
            Assert.True(Pump(() => Row("3000 AAAA") != null));
            // The TID is grouped in fours like the EPC.
            Assert.Equal("E280 1105", Row("3000 AAAA")["TID"].ToString());
            Call("tBtnStop_Click", null, EventArgs.Empty);
        }

        [Fact]
        public void ScanAndTidScanFailWhenTriggerFrameQueryFails()
        {
            Connect();
            // 门禁断开：触发帧查询失败
            gate.Stop();
            Call("tBtnScan_Click", null, EventArgs.Empty);
            Assert.True(Pump(() => Get<Label>("lblMsg").Text == "运行消息：扫描标签失败"));
            Call("tBtnScanTID_Click", null, EventArgs.Empty);
            // The TID scan reports its failure with a different message from the plain scan.
            Assert.True(Pump(() => Get<Label>("lblMsg").Text.StartsWith("运行消息：发送扫描标签指令失败")));
        }

        [Fact]
        public void MultiGateTidScanTakesScanConfiguration()
        {
            Connect();
            // Multi-reader mode makes the TID scan take its antennas from the scan configuration;
            // "03" must reach the simulator's setting as the byte 0x03.
            Common.IsSingleReader = false;
            Common.DemoConfig.GetScanParameterNode("Gate1").Antenna = "03";
            try
            {
                Call("tBtnScanTID_Click", null, EventArgs.Empty);
                Assert.Equal(0x03, gate.Settings["M1.ZALTAZO.0210"][0]);
                Call("tBtnStop_Click", null, EventArgs.Empty);
            }
            finally
            {
                // The finally block puts back the shared settings so later tests run with
                // single-reader mode and antenna "01".
                Common.IsSingleReader = true;
                Common.DemoConfig.GetScanParameterNode("Gate1").Antenna = "01";
            }
        }

        [Fact]
        public void CleanEmptiesGridAndCounters()
        {
            // Works without a connection, because Tag calls the handler directly.
            Tag("3000AAAA", 1);
            Assert.Equal(1, Rows.Rows.Count);
            Call("tBtnClean_Click", null, EventArgs.Empty);
            Assert.True(Pump(() => Rows.Rows.Count == 0 && main.totalCount == 0));
        }

        [Fact]
        public void AntennaBoxStoresMaskInTriggerFrame()
        {
            Connect();
            CheckBox ant2 = Get<CheckBox>("ckbAnt12");
            ant2.Checked = false;
            Call("ckbReader1Ant_Click", ant2, EventArgs.Empty);
            string errStr;
            // Antennas 1-4 give mask 0x0F; clearing antenna 2 (bit 0x02) leaves 0x0D, which is
            // read back from the gate, so the handler must have written it.
            Assert.Equal(0x0D, Common.Gate.Gate_GetTriggerFrame(1, out errStr).ScanParam.Antenna);
            Assert.False(Get<DataGridView>("dataGridView1").Columns["ANT12"].Visible);
        }

        [Fact]
        public void EasBoxSwitchesGateAlarm()
        {
            Connect();
            string errStr;
            CheckBox eas = Get<CheckBox>("chbEasEnable");
            // Setting Checked raises the box's handler. Checking first makes sure the next line is
            // a real change to unchecked, whatever the starting state.
            eas.Checked = true;
            eas.Checked = false;
            Assert.Equal(2, Common.Gate.Gate_GetEas(out errStr).Mode);
            // 从关闭(2)打开时为模式1
            eas.Checked = true;
            Assert.Equal(1, Common.Gate.Gate_GetEas(out errStr).Mode);
        }

        [Fact]
        public void RowsMergeByReaderEpcTidAndCountByAntenna()
        {
            Tag("3000AAAA", 1);
            Tag("3000AAAA", 9);
            Tag("3000AAAA", 1, "E280");
            Tag("3000AAAA", 1, null, "Gate2");
            // Rows merge only when reader, EPC and TID all match. The two plain Gate1 reads share
            // a row, and the TID read and the Gate2 read each get their own row, so there are 3
            // rows.
            Assert.Equal(3, Rows.Rows.Count);
            DataRow first = Rows.Rows[0];
            Assert.Equal("2", first["TotalCount"].ToString());
            Assert.Equal("1", first["ANT11"].ToString());
            // 天线9为读写器1的第5根天线
            Assert.Equal("1", first["ANT15"].ToString());
        }

        [Fact]
        public void FilterKeepsOnlyMatchingEpcs()
        {
            Common.epcFilter = "BBBB";
            try
            {
                Tag("3000AAAA", 1);
                Tag("3000BBBB", 1);
            }
            finally
            {
                // The filter is cleared before the asserts so that a failure cannot leave it set
                // for other tests.
                Common.epcFilter = "";
            }
            Assert.Equal("3000 BBBB", Rows.Rows.Cast<DataRow>().Single()["EPC"].ToString());
            // Both reads are counted even though only one passes the filter, so counting comes
            // before filtering.
            Assert.Equal(2u, main.totalCount);
        }

        [Fact]
        public void StatisticsGiveAverageInstantRateAndTotal()
        {
            Tag("3000AAAA", 1);
            Tag("3000AAAA", 1);
            Tag("3000BBBB", 1);
            Tag("3000BBBB", 1);
            // 4次读取用时约1.9秒：平均每秒2次
            main.dateTime = DateTime.Now.AddMilliseconds(-1900);
            // Four reads over about 1.9 s give 4/1.9 ≈ 2.1, shown as 2; the instant rate is the 4
            // reads since the last tick, and the total is the 2 distinct EPCs.
            Call("myStatTimer_Elapsed", null, null);
            Assert.True(Pump(() => Get<Label>("lblAvgSpeed").Text == "   平均速率：2"));
            Assert.True(Pump(() => Get<Label>("lblSpeed").Text == "   即时速率：4"));
            Assert.True(Pump(() => Get<Label>("lblTagTotal").Text == "   标签总数：2"));
            Call("myStatTimer_Elapsed", null, null);
            // No reads arrive between the two ticks, so the instant rate drops to 0.
            Assert.True(Pump(() => Get<Label>("lblSpeed").Text == "   即时速率：0"));
        }

        [Fact]
        public void GateTriggerSwitchesWindowWithoutCommand()
        {
            Connect();
            ToolStripButton scan = Get<ToolStripButton>("tBtnScan");
            Say("trigger 1 start");
            Assert.True(Pump(() => !scan.Enabled));
            Say("trigger 1 stop");
            Assert.True(Pump(() => scan.Enabled));
            // The window follows the gate's own trigger; it sends no inventory command.
            Assert.DoesNotContain(gate.Lines, l => l.Contains("inventory"));
        }

        [Fact]
        public void GateEventsShowLampsBufferedRowsAndPeople()
        {
            Connect();
            Say("ir 2");
            Say("buf 3000CCCC 3 -58 1 1");
            Say("inout 7 4 3 0x30");
            PictureBox pic2 = Get<PictureBox>("pic2");
            // Images are compared by reference with the form's own pRed and pGray fields.
            Assert.True(Pump(() => pic2.Image == Get<System.Drawing.Image>("pRed")));
            Assert.True(Pump(() => Row("3000 CCCC") != null));
            // 缓存记录带有自己的日期时间
            Assert.Matches(@"^\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}$", Row("3000 CCCC")["Time"].ToString());
            Assert.Equal("1", Row("3000 CCCC")["ANT13"].ToString());
            Assert.True(Pump(() => Get<Label>("lblInter").Text == "   在馆人数：7" && Get<Label>("lblOut").Text == "   出馆人数：3"));
            // The lamp must turn back to gray by itself, so this wait is longer.
            Assert.True(Pump(() => pic2.Image == Get<System.Drawing.Image>("pGray"), 5));
        }

        [Fact]
        public void KeepAliveReconnectsToRestartedGate()
        {
            Connect();
            gate.Stop();
            gate = new GateServer(port, null);
            gate.Start();
            // Waits for the form to reconnect by itself, seen as the simulator logging the work
            // reader query after reconnection, with up to 15 s allowed.
            Assert.True(Pump(() => gate.Lines.Any(l => l.Contains("53 Gate_WorkReaderQuery")) && Common.Gate.IsConnected, 15));
        }
    }
}
