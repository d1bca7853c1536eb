/*
 * Runs the main window of a tag-reading gate demo: it connects one gate or several, starts and
 * stops inventories, and shows each tag read in a grid bound to the DataTable mDt. Reader events
 * arrive off the UI thread and are passed through BeginInvoke, then merged into mDt under
 * Common.LockRxdTagData. The one-second statistics timer, the clear path and the in/out report
 * path take that same lock. changeState enables or disables the buttons, so a connect has to
 * succeed before scanning, stopping or configuring is possible. Trigger frames read from the gate
 * decide which antenna columns and checkboxes appear, and a 100 ms threading timer turns the eight
 * IR indicator pictures red and back to gray.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using PortalAPI;
using System.Xml;
using PortalAPI.EntityClass;
using CCWin;
using System.Threading;
using PortalAPI.Protocol;
using System.Net;
using System.IO;
using System.Xml.Serialization;
using System.Runtime.Serialization.Json;

namespace PortalDemo
{
    public partial class FormMain : CCSkinMain
    {
        /// <summary>
        /// Start of the current timing window; myStatTimer_Elapsed subtracts it from Now to get the
        /// elapsed scan time, and cleanDisplay and both scan buttons reset it.
        /// </summary>
        public DateTime dateTime;
        /// <summary>
        /// Counts every read, repeats included, so it grows faster than the row count. It is
        /// incremented under Common.LockRxdTagData and read by the statistics timer on a pool
        /// thread, which is why it is volatile.
        /// </summary>
        public volatile uint totalCount;//扫描到标签的总数量
        /// <summary>
        /// Snapshot of totalCount at the previous statistics tick; the difference between the two
        /// gives the reads of the last second.
        /// </summary>
        public volatile uint lastCount;
        private bool leavingGrid = false;//鼠标在标签数据列表上
        /// <summary>
        /// Loop flag for customScanThread; tBtnStop_Click clears it, which ends the loop after its
        /// current sleep.
        /// </summary>
        private bool customScan = false;
        /// <summary>
        /// Scan and pause lengths in milliseconds for the custom scan loop; button1_Click
        /// overwrites them from txtScanTime and txtSuspTime, whose designer defaults hold the same
        /// 2000 and 500.
        /// </summary>
        private int scantime = 2000;
        private int susptime = 500;
        /// <summary>
        /// Latest start/stop flag reported by each reader name through trigger events; a scan is
        /// kept running while any entry is true.
        /// </summary>
        private Dictionary<string, bool> gateState = new Dictionary<string, bool>();
        /// <summary>
        /// Set just before a trigger event calls the scan or stop handler, so that handler skips
        /// sending commands to the gate and clears the flag again.
        /// </summary>
        private volatile bool isTriggerScan = false;
        /// <summary>
        /// UI modes passed to changeState; Connected and Stop enable the same controls.
        /// </summary>
        private enum demoState { Connected, Disconnected, Scaning, Stop }
        /// <summary>
        /// Direction of the last in/out event; Idel leaves the grid's InOut column untouched.
        /// </summary>
        private enum InOutState { Idel, In, Out }

        //标准庵状态灯
        private System.Threading.Timer timer = null;
        /// <summary>
        /// Countdown per indicator picture in 100 ms ticks. An IR trigger sets 30, timer_Elapsed
        /// counts down to 0, so a picture stays red for about three seconds after the last trigger.
        /// The dictionary also serves as the lock shared by the IR event and the timer.
        /// </summary>
        Dictionary<string, Int32> dicTimer = new Dictionary<string, int>
        {
            {"pic1",0},{"pic2",0},{"pic3",0},{"pic4",0},{"pic5",0},{"pic6",0},{"pic7",0},{"pic8",0}
        };
        /// <summary>
        /// Both images are loaded once when the form is built; Image.FromFile throws if a file is
        /// missing, so the form cannot be constructed without them.
        /// </summary>
        Image pRed = Image.FromFile(Path.Combine(APIPath.folderName, "pRed.png"));
        Image pGray = Image.FromFile(Path.Combine(APIPath.folderName, "pGray.png"));
        /// <summary>
        /// Colour currently shown by each picture (true for red). It is passed as the timer state,
        /// and the UI callbacks check it so that an image is replaced only when the colour changes.
        /// </summary>
        Dictionary<string, bool> dicPicState = new Dictionary<string, bool>
        {
            {"pic1",false},{"pic2",false},{"pic3",false},{"pic4",false},{"pic5",false},{"pic6",false},{"pic7",false},{"pic8",false}
        };

        #region 变量
        /// <summary>
        /// Rebuilt by initTagDataTableMethod at construction and at each scan start, so any code
        /// holding the old instance keeps a detached table.
        /// </summary>
        DataTable mDt = null;//接收标签数据的表格
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, not the UI thread. Its
        /// handler therefore takes the tag lock and updates labels only through setText.
        /// </summary>
        public System.Timers.Timer myStatTimer = new System.Timers.Timer(1000);//扫描统计定时器
        private InOutState inoutState = InOutState.Idel;//进出状态
        #endregion

        /// <summary>
        /// Builds the controls, binds the empty table, then hooks the statistics tick. The timer is
        /// not started until a scan begins.
        /// </summary>
        public FormMain()
        {
            InitializeComponent();
            initTagDataTable();
            myStatTimer.Elapsed += new System.Timers.ElapsedEventHandler(myStatTimer_Elapsed);      //扫描统计定时器事件
            // With KeyPreview set, FormMain_KeyDown sees the space bar even while a child control
            // such as the grid has focus.
            this.KeyPreview = true;//获取键盘
        }

        //窗口加载界面
        private void FormMain_Load(object sender, EventArgs e)
        {
            // Changing this item's Checked value raises ToolStripMenuItem_CheckedChanged, which
            // touches antenna columns only for a connected gate.
            TSMI_Antenna.Checked = false;
            MI_Beep.Checked = Common.IsBeep;
            Log.Info("portal");
            //打开TCP服务，门禁客户端模式连接到此端口
            Common.tcpService.OnClientConnected += () => BeginInvoke(new MethodInvoker(OnClientConnected));
            // When the port cannot be opened the form still loads; the failure only shows in
            // lblMsg.
            if (!Common.tcpService.OpenServer(Common.DemoConfig.TcpServicePort)) setText(lblMsg, "运行消息：TCP服务端口" + Common.DemoConfig.TcpServicePort + "打开失败");
        }

        //窗口关闭时
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            //对选中的reader断开连接，释放相应的资源
            if (tBtnDisconn.Enabled) tBtnDisconn_Click(null, EventArgs.Empty);
            // Clearing the flag ends the DeviceConnectThread polling loop at its next pass.
            Common.deviceConnected = false;
            // Environment.Exit ends the whole process, including foreground threads such as
            // DeviceConnectThread or customScanThread that would otherwise keep it alive.
            System.Environment.Exit(System.Environment.ExitCode);
        }

        /// <summary>
        /// Space toggles scanning while connected (tBtnConn is disabled only in the connected,
        /// stopped and scanning states): it scans when the scan button is enabled, otherwise stops.
        /// </summary>
        private void FormMain_KeyDown(object sender, KeyEventArgs e)
        {
            if (!tBtnConn.Enabled && e.KeyCode == Keys.Space)
            {
                if (tBtnScan.Enabled)
                    tBtnScan_Click(null, EventArgs.Empty);
                else
                    tBtnStop_Click(null, EventArgs.Empty);
            }
        }

        //初始化标签数据表格
        private void initTagDataTable()
        {
            // The table is rebuilt on the UI thread because assigning DataSource touches the grid;
            // Invoke waits for that to finish before returning.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(initTagDataTableMethod));
            }
            else
            {
                initTagDataTableMethod();
            }
        }

        //初始化标签数据表格
        private void initTagDataTableMethod()
        {
            // The table's column order is not the grid's. Grid columns bind by DataPropertyName
            // (the ReadCount column reads TotalCount), while displayMethod writes rows by
            // position, so the Add order here fixes those positions: 0 EPC, 3 TotalCount, 4 to 19
            // the antenna counts, 20 RSSI, 21 Reader, 22 Time, 23 InOut.
            mDt = new DataTable();
            mDt.Columns.Add("EPC");//标签编号
            mDt.Columns.Add("TID");//标签TID
            mDt.Columns.Add("UserData");//标签uesrdata
            mDt.Columns.Add("TotalCount");//读到的次数
            mDt.Columns.Add("ANT11");//天线1读取的次数
            mDt.Columns.Add("ANT12");//天线2读取的次数
            mDt.Columns.Add("ANT13");//天线3读取的次数
            mDt.Columns.Add("ANT14");//天线4读取的次数
            mDt.Columns.Add("ANT21");//天线1读取的次数
            mDt.Columns.Add("ANT22");//天线2读取的次数
            mDt.Columns.Add("ANT23");//天线3读取的次数
            mDt.Columns.Add("ANT24");//天线4读取的次数
            mDt.Columns.Add("ANT15");//天线5读取的次数
            mDt.Columns.Add("ANT16");//天线6读取的次数
            mDt.Columns.Add("ANT17");//天线7读取的次数
            mDt.Columns.Add("ANT18");//天线8读取的次数
            mDt.Columns.Add("ANT25");//天线5读取的次数
            mDt.Columns.Add("ANT26");//天线6读取的次数
            mDt.Columns.Add("ANT27");//天线7读取的次数
            mDt.Columns.Add("ANT28");//天线8读取的次数
            mDt.Columns.Add("RSSI");//rssi
            mDt.Columns.Add("Reader");//读写器名称
            mDt.Columns.Add("Time");//读到的时间
            mDt.Columns.Add("InOut");//进出状态
            // AutoGenerateColumns is off, so only the designer's columns show; Reader is bound but
            // hidden by the designer.
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.DataSource = mDt;
            //序号列
            dataGridView1.TopLeftHeaderCell.Value = "NO.";
        }

        //datagridview菜单项
        private void ToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            // The item name minus its TSMI_ prefix is the grid column name for EPC, TID,
            // ReadCount, RSSI and Time. Antenna has no single column and is handled apart.
            ToolStripMenuItem tsmi = (ToolStripMenuItem)sender;
            String menuName = tsmi.Name.Replace("TSMI_", "");
            // The Antenna item shows or hides all eight columns of every enabled reader on a
            // connected gate; per-antenna choices are not kept here.
            if (menuName == "Antenna")
            {
                if (Common.IsSingleReader)
                {
                    if (Common.Gate.IsConnected)
                    {
                        //天线
                        if (Common.Gate.Reader1Enable)
                        {
                            dataGridView1.Columns["ANT11"].Visible = dataGridView1.Columns["ANT12"].Visible = dataGridView1.Columns["ANT13"].Visible = dataGridView1.Columns["ANT14"].Visible =
                            dataGridView1.Columns["ANT15"].Visible = dataGridView1.Columns["ANT16"].Visible = dataGridView1.Columns["ANT17"].Visible = dataGridView1.Columns["ANT18"].Visible = tsmi.Checked;
                        }
                        if (Common.Gate.Reader2Enable)
                        {
                            dataGridView1.Columns["ANT21"].Visible = dataGridView1.Columns["ANT22"].Visible = dataGridView1.Columns["ANT23"].Visible = dataGridView1.Columns["ANT24"].Visible =
                            dataGridView1.Columns["ANT25"].Visible = dataGridView1.Columns["ANT26"].Visible = dataGridView1.Columns["ANT27"].Visible = dataGridView1.Columns["ANT28"].Visible = tsmi.Checked;
                        }
                    }
                }
                else
                {
                    // In multi-gate mode the column set is shared, so any connected gate with a
                    // reader enabled toggles that reader's eight columns.
                    foreach (CommonGate gate in Common.Gates.Values)
                    {
                        //天线
                        if (gate.IsConnected)
                        {
                            if (gate.Reader1Enable)
                            {
                                dataGridView1.Columns["ANT11"].Visible = dataGridView1.Columns["ANT12"].Visible = dataGridView1.Columns["ANT13"].Visible = dataGridView1.Columns["ANT14"].Visible =
                                dataGridView1.Columns["ANT15"].Visible = dataGridView1.Columns["ANT16"].Visible = dataGridView1.Columns["ANT17"].Visible = dataGridView1.Columns["ANT18"].Visible = tsmi.Checked;
                            }
                            if (gate.Reader2Enable)
                            {
                                dataGridView1.Columns["ANT21"].Visible = dataGridView1.Columns["ANT22"].Visible = dataGridView1.Columns["ANT23"].Visible = dataGridView1.Columns["ANT24"].Visible =
                                dataGridView1.Columns["ANT25"].Visible = dataGridView1.Columns["ANT26"].Visible = dataGridView1.Columns["ANT27"].Visible = dataGridView1.Columns["ANT28"].Visible = tsmi.Checked;
                            }
                        }
                    }
                }
            }
            else
            {
                dataGridView1.Columns[menuName].Visible = tsmi.Checked;
            }
        }

        //连接
        private void tBtnConn_Click(object sender, EventArgs e)
        {
            // Becomes true if at least one connect succeeds; only then does the UI move to
            // Connected.
            bool conned = false;
            if (Common.IsSingleReader)
            {
                if (Common.Gate.Connect())
                {
                    conned = true;
                    // Every handler of the form is attached after a successful Connect, and
                    // tBtnDisconn_Click detaches the same set.
                    Common.Gate.OnTagDataReceived += new TagDataReceivedHandle(IReader_OnTagDataReceived);
                    Common.Gate.OnGateBuffTagDataReceived += new GateRxdBuffDataReceivedHandle(Gate_OnGateBuffTagDataReceived);
                    Common.Gate.OnRxdInOutState += new RxdInOutStateHandle(Gate_OnRxdInOutState);
                    Common.Gate.OnTriggerRxdDataState += new TriggerRxdDataStateHandle(Gate_OnTriggerRxdDataState);
                    Common.Gate.OnRxdIrTriggerState += new RxdIrTriggerStateHandle(Gate_OnRxdIrTriggerState);

                    //设置读写器扫描参数
                    getTriggerConfig(Common.Gate);

                    //获取天线状态
                    GetAntennaState();

                    // getTriggerConfig changes TSMI_Antenna.Checked, which raises
                    // ToolStripMenuItem_CheckedChanged and can show all eight antenna columns.
                    // GetAntennaState runs after it and sets each column from its checkbox, so the
                    // final visibility follows the trigger frame bits.
                    setText(lblMsg, "运行消息：建立连接成功！");

                    //获取Eas报警状态
                    string errString = "";
                    // Mode 2 means the alarm is off: the checkbox is cleared for 2 and set for any
                    // other mode. Changing Checked raises chbEasEnable_CheckedChanged, which
                    // writes Common.easParam back to the gate.
                    EasParameter eas = Common.Gate.Gate_GetEas(out errString);
                    if (eas != null)
                    {
                        Common.easMode = eas.Mode;
                        if (Common.easMode != 2)
                        {
                            Common.easParam = Common.Gate.Gate_GetEas(out errString);
                        }
                        chbEasEnable.Checked = eas.Mode == 2 ? false : true;
                    }

                    // The UserData column is shown only for the ZALTAZO module type; the call is
                    // repeated after the control-board dialog closes.
                    if (Common.Gate.Gate_Ctrb_GetModuleType(out errString) == ProtocolVersion.ZALTAZO)
                    {
                        dataGridView1.Columns["UserData"].Visible = true;
                    }

                    Common.deviceConnected = true;
                    // The link-check thread is started only in single-gate mode and runs until
                    // Common.deviceConnected is cleared.
                    Thread  thrConnectQuery = new Thread(new ThreadStart(DeviceConnectThread));
                    thrConnectQuery.Start();
                }
                else setText(lblMsg, "运行消息：建立连接失败！");
            }
            else
            {
                foreach (CommonGate gate in Common.Gates.Values)
                {
                    // Gates already connected are skipped, so pressing connect again only retries
                    // the ones that failed.
                    if (!gate.IsConnected)
                    {
                        if (gate.Connect())
                        {
                            conned = true;
                            gate.OnTagDataReceived += new TagDataReceivedHandle(IReader_OnTagDataReceived);
                            gate.OnGateBuffTagDataReceived += new GateRxdBuffDataReceivedHandle(Gate_OnGateBuffTagDataReceived);
                            gate.OnRxdInOutState += new RxdInOutStateHandle(Gate_OnRxdInOutState);
                            gate.OnTriggerRxdDataState += new TriggerRxdDataStateHandle(Gate_OnTriggerRxdDataState);
                            gate.OnRxdIrTriggerState += new RxdIrTriggerStateHandle(Gate_OnRxdIrTriggerState);

                            //设置读写器扫描参数
                            getTriggerConfig(gate);
                        }
                    }
                }
            }

            if (conned) changeState(demoState.Connected);
        }

        //断开连接
        private void tBtnDisconn_Click(object sender, EventArgs e)
        {
            // Cleared first so DeviceConnectThread does not try to reconnect a gate that is being
            // shut down.
            Common.deviceConnected = false;
            if (Common.IsSingleReader)
            {
                Common.Gate.Disconnect();
                // A fresh delegate of the same method and target compares equal to the one added
                // in tBtnConn_Click, so -= removes that subscription.
                Common.Gate.OnTagDataReceived -= new TagDataReceivedHandle(IReader_OnTagDataReceived);
                Common.Gate.OnGateBuffTagDataReceived -= new GateRxdBuffDataReceivedHandle(Gate_OnGateBuffTagDataReceived);
                Common.Gate.OnRxdInOutState -= new RxdInOutStateHandle(Gate_OnRxdInOutState);
                Common.Gate.OnTriggerRxdDataState -= new TriggerRxdDataStateHandle(Gate_OnTriggerRxdDataState);
                Common.Gate.OnRxdIrTriggerState -= new RxdIrTriggerStateHandle(Gate_OnRxdIrTriggerState);
                setText(lblMsg, "运行消息：断开连接");
            }
            else
            {
                foreach (CommonGate gate in Common.Gates.Values)
                {
                    if (gate.IsConnected)
                    {
                        gate.Disconnect();
                        gate.OnTagDataReceived -= new TagDataReceivedHandle(IReader_OnTagDataReceived);
                        gate.OnGateBuffTagDataReceived -= new GateRxdBuffDataReceivedHandle(Gate_OnGateBuffTagDataReceived);
                        gate.OnRxdInOutState -= new RxdInOutStateHandle(Gate_OnRxdInOutState);
                        gate.OnTriggerRxdDataState -= new TriggerRxdDataStateHandle(Gate_OnTriggerRxdDataState);
                        gate.OnRxdIrTriggerState -= new RxdIrTriggerStateHandle(Gate_OnRxdIrTriggerState);
                    }
                }
            }
            changeState(demoState.Disconnected);
        }

        //扫描配置
        private void tBtnScanConfig_Click(object sender, EventArgs e)
        {
            // The dialog receives this form and opens at the mouse position; it is disposed once
            // closed because ShowDialog does not dispose it.
            FormScanConfig fsc = new FormScanConfig(this);
            fsc.Location = Cursor.Position;
            fsc.ShowDialog();
            fsc.Dispose();
        }

        //扫描标签
        private void tBtnScan_Click(object sender, EventArgs e)
        {
            // A new table is bound for every scan, so rows from the previous run are dropped
            // rather than kept.
            bool scaned = false;
            //清空
            cleanDisplay();
            Log.Debug("清空数据");
            //显示列
            initTagDataTable();
            // The grid is locked while rows stream in; tBtnStop_Click or a failed start enables it
            // again.
            dataGridView1.Enabled = false;
            //设置最新时间
            dateTime = DateTime.Now;
            inoutState = InOutState.Idel;
            // When a trigger event started this call the gate is already scanning, so no command
            // is sent and the start counts as a success.
            if (!isTriggerScan)
            {
                if (Common.IsSingleReader)
                {
                    scaned = scan(Common.Gate);
                }
                else
                {
                    // scaned holds the result of the last connected gate in the loop.
                    foreach (CommonGate gate in Common.Gates.Values)
                    {
                        if (gate.IsConnected)
                        {
                            scaned = scan(gate);
                        }
                    }
                }
            }
            else
            {
                scaned = true;
                isTriggerScan = false;
            }
            if (scaned)
            {
                //统计计时器打开
                myStatTimer.Start();
                changeState(demoState.Scaning);
                setText(lblMsg, "运行消息：正在扫描标签...");
            }
            else
            {
                dataGridView1.Enabled = true;
                setText(lblMsg, "运行消息：扫描标签失败");
            }
        }

        //停止扫描
        private void tBtnStop_Click(object sender, EventArgs e)
        {
            // Stopping also ends the custom scan loop by clearing customScan.
            string errStr;
            bool stoped = false;
            customScan = false;
            if (!isTriggerScan)
            {
                if (Common.IsSingleReader)
                {
                    if (Common.Gate.Gate_StopInventory(out errStr))
                        stoped = true;
                }
                else
                {
                    foreach (CommonGate gate in Common.Gates.Values)
                    {
                        if (gate.IsConnected)
                        {
                            if (gate.Gate_StopInventory(out errStr))
                                stoped = true;
                        }
                    }
                }
            }
            else
            {
                stoped = true;
                isTriggerScan = false;
            }
            //统计计时器停止
            myStatTimer.Stop();
            myStatTimer_Stop();
            if (stoped)
            {

                dataGridView1.Enabled = true;
                changeState(demoState.Stop);
                setText(lblMsg, "运行消息：停止扫描");
            }
            else
                setText(lblMsg, "运行消息：停止扫描失败！");
        }

        //清空display
        private void tBtnClean_Click(object sender, EventArgs e)
        {
            // Posted to the grid's thread and run under the tag lock so no read is merged while
            // the rows are cleared; cleanDisplay's own Invoke runs inline because this already
            // runs on the UI thread.
            dataGridView1.BeginInvoke(new MethodInvoker(() =>
            {
                lock (Common.LockRxdTagData)
                {
                    cleanDisplay();
                }
            }));
        }

        //重启
        private void tBtnResset_Click(object sender, EventArgs e)
        {
            string errStr;
            // Restart is sent only to Common.Gate, even in multi-gate mode.
            if (Common.Gate.Gate_Ctrb_Restart(out errStr)) MessageBox.Show("重启成功");
            else MessageBox.Show("重启失败:" + errStr);
        }

        //获取触发扫描配置
        private void getTriggerConfig(CommonGate gate)
        {
            // TID and Antenna start unchecked and are set again only when a trigger frame reports
            // a TID parameter or any antenna bit, so a gate without a frame leaves them off.
            TSMI_TID.Checked = false;
            TSMI_Antenna.Checked = false;
            string errStr;
            // These indices address dataGridView1.Columns in designer order (0 EPC, 1 TID, 2
            // UserData, 3 InOut, 4 ReadCount, 5 RSSI, 6 ANT11 ...), not mDt's order. Indices 6 to
            // 13 cover ANT11 to ANT18.
            for (int i = 6; i <= 13; i++)
            {
                dataGridView1.Columns[i].Visible = false;
            }
            //reader1
            if (gate.Reader1Enable)
            {
                // The trigger-frame address for reader 1 depends on the protocol: ZALTAZO uses 1, LRP
                // uses 3 and RRP uses 5. Reader 2 uses the next address up (2, 4, 6). Any other
                // protocol value leaves the address at 0.
                byte add = 0;
                switch (gate.ReaderProtocol)
                {
                    case ProtocolVersion.ZALTAZO:
                        add = 1;
                        break;
                    case ProtocolVersion.LRP:
                        add = 3;
                        break;
                    case ProtocolVersion.RRP:
                        add = 5;
                        break;
                }
                // Each antenna bit maps to one column: bit value 1 is ANT11 and 128 is ANT18. For
                // example, Antenna 0x21 (33 = 32 + 1) shows ANT11 and ANT16.
                TriggerFrameParameter param = gate.Gate_GetTriggerFrame(add, out errStr);
                if (param != null && param.ScanParam != null)
                {
                    if (param.ScanParam.TidParameter != null) TSMI_TID.Checked = true;
                    if ((param.ScanParam.Antenna & 1) > 0) dataGridView1.Columns["ANT11"].Visible = true;
                    if ((param.ScanParam.Antenna & 2) > 0) dataGridView1.Columns["ANT12"].Visible = true;
                    if ((param.ScanParam.Antenna & 4) > 0) dataGridView1.Columns["ANT13"].Visible = true;
                    if ((param.ScanParam.Antenna & 8) > 0) dataGridView1.Columns["ANT14"].Visible = true;
                    if ((param.ScanParam.Antenna & 16) > 0) dataGridView1.Columns["ANT15"].Visible = true;
                    if ((param.ScanParam.Antenna & 32) > 0) dataGridView1.Columns["ANT16"].Visible = true;
                    if ((param.ScanParam.Antenna & 64) > 0) dataGridView1.Columns["ANT17"].Visible = true;
                    if ((param.ScanParam.Antenna & 128) > 0) dataGridView1.Columns["ANT18"].Visible = true;
                    if (param.ScanParam.Antenna > 0)
                    {
                        TSMI_Antenna.Checked = true;
                    }
                }
            }
            if (gate.Reader2Enable)
            {
                byte add = 0;
                switch (gate.ReaderProtocol)
                {
                    case ProtocolVersion.ZALTAZO:
                        add = 2;
                        break;
                    case ProtocolVersion.LRP:
                        add = 4;
                        break;
                    case ProtocolVersion.RRP:
                        add = 6;
                        break;
                }
                // Same bit layout as reader 1 but shown in the ANT21 to ANT28 columns. The columns
                // were not hidden first, so columns that are already visible stay visible.
                TriggerFrameParameter param = gate.Gate_GetTriggerFrame(add, out errStr);
                Log.Debug("查询触发配置");
                if (param != null && param.ScanParam != null)
                {
                    if (param.ScanParam.TidParameter != null) TSMI_TID.Checked = true;
                    if ((param.ScanParam.Antenna & 1) > 0) dataGridView1.Columns["ANT21"].Visible = true;
                    if ((param.ScanParam.Antenna & 2) > 0) dataGridView1.Columns["ANT22"].Visible = true;
                    if ((param.ScanParam.Antenna & 4) > 0) dataGridView1.Columns["ANT23"].Visible = true;
                    if ((param.ScanParam.Antenna & 8) > 0) dataGridView1.Columns["ANT24"].Visible = true;
                    if ((param.ScanParam.Antenna & 16) > 0) dataGridView1.Columns["ANT25"].Visible = true;
                    if ((param.ScanParam.Antenna & 32) > 0) dataGridView1.Columns["ANT26"].Visible = true;
                    if ((param.ScanParam.Antenna & 64) > 0) dataGridView1.Columns["ANT27"].Visible = true;
                    if ((param.ScanParam.Antenna & 128) > 0) dataGridView1.Columns["ANT28"].Visible = true;
                    if (param.ScanParam.Antenna > 0)
                    {
                        TSMI_Antenna.Checked = true;
                        Log.Debug("天线号：" + param.ScanParam.Antenna.ToString("X2"));
                    }
                }
            }
        }

        //扫描
        private bool scan(CommonGate gate)
        {
            // Returns true if at least one enabled reader, or the LRP manual inventory, started
            // scanning.
            string errStr;
            //reader1
            bool scaned = false;
            if (gate.Reader1Enable)
            {
                byte add = 0;
                switch (gate.ReaderProtocol)
                {
                    case ProtocolVersion.ZALTAZO:
                        add = 1;
                        break;
                    case ProtocolVersion.LRP:
                        add = 3;
                        break;
                    case ProtocolVersion.RRP:
                        add = 5;
                        break;
                }
                // Under the LRP protocol no per-reader inventory is sent. Instead one
                // Gate_ManualInventory call is made after both readers are handled. The ZALTAZO and
                // RRP protocols start each reader from its own stored trigger frame.
                if (gate.ReaderProtocol != ProtocolVersion.LRP)
                {
                    TriggerFrameParameter param = gate.Gate_GetTriggerFrame(add, out errStr);
                    // The return value is the reader number (1 or 2), not the trigger-frame
                    // address. A failure on reader 1, or no trigger frame for it, aborts at once
                    // and reader 2 is never started.
                    if (param != null && param.ScanParam != null && gate.Gate_Inventory(param.ScanParam, 1, out errStr))
                        scaned = true;
                    else
                        return false;
                }
            }
            //reader2
            if (gate.Reader2Enable)
            {
                byte add = 0;
                switch (gate.ReaderProtocol)
                {
                    case ProtocolVersion.ZALTAZO:
                        add = 2;
                        break;
                    case ProtocolVersion.LRP:
                        add = 4;
                        break;
                    case ProtocolVersion.RRP:
                        add = 6;
                        break;
                }
                if (gate.ReaderProtocol != ProtocolVersion.LRP)
                {
                    TriggerFrameParameter param = gate.Gate_GetTriggerFrame(add, out errStr);
                    // A failure on reader 2 does not undo a successful reader 1 start, so the
                    // method can report success with one reader running.
                    if (param != null && param.ScanParam != null && gate.Gate_Inventory(param.ScanParam, 2, out errStr))
                        scaned = true;
                }
            }
            // For LRP, the result of the manual inventory replaces whatever the reader blocks set.
            if (gate.ReaderProtocol == ProtocolVersion.LRP)
            {
                scaned = gate.Gate_ManualInventory(true, out errStr);
            }
            return scaned;
        }

        /// <summary>
        /// Cycles a manual inventory for scantime ms, stops it, pauses susptime ms and repeats
        /// until customScan is cleared. With the defaults each cycle lasts about 2.5 s.
        /// </summary>
        private void customScanThread()
        {
            customScan = true;
            string errStr;
            bool result;
            bool isConn = true;
            // cleanDisplay uses Invoke, so this worker waits until the rows and counters are reset
            // before it sends the first command.
            cleanDisplay();
            while(customScan)
            {
                result = Common.Gate.Gate_ManualInventory(true, out errStr);
                // isConn makes the timer start and the state change happen once, after the first
                // accepted inventory command.
                if (result && isConn)
                {
                    isConn = false;
                    //统计计时器打开
                    myStatTimer.Start();
                    changeState(demoState.Scaning);
                }
                Thread.Sleep(scantime);
                Common.Gate.Gate_StopInventory(out errStr);
                Thread.Sleep(susptime);
            }
        }

        /// <summary>
        /// The work is posted to the UI thread because it calls the toolbar handlers, and it takes
        /// the tag lock so the scan start and stop do not interleave with row updates.
        /// </summary>
        private void Gate_OnTriggerRxdDataState(string readerName, Gate_TriggerRxdDataStateParameter state)
        {
            BeginInvoke(new MethodInvoker(() =>
            {
                lock (Common.LockRxdTagData)
                {
                    string key = readerName;
                    // Each reader keeps only its latest flag. For example, reader A start then
                    // reader B start then A stop leaves B true, so the scan keeps running until B
                    // also stops.
                    if (gateState.ContainsKey(key)) gateState[key] = state.IsStart;
                    else gateState.Add(key, state.IsStart);
                    bool have = false;
                    foreach (string str in gateState.Keys)
                    {
                        if (gateState[str]) have = true;
                    }
                    isTriggerScan = true;
                    // The tBtnScan.Enabled checks prevent a second start while already scanning
                    // and a stop while idle.
                    if (have && tBtnScan.Enabled)
                        tBtnScan_Click(null, EventArgs.Empty);
                    else if (!have && !tBtnScan.Enabled)
                        tBtnStop_Click(null, EventArgs.Empty);
                }
            }));
        }

        /// <summary>
        /// Only true entries restart a picture's countdown; false entries let the current countdown
        /// run out. For example, {3: true, 5: false} sets pic3 to 30 and leaves pic5 as it was.
        /// </summary>
        private void Gate_OnRxdIrTriggerState(string name, Dictionary<byte, bool> irState)
        {
            // 与timer_Elapsed同一把锁，计时器不会在判断后被置空
            lock (dicTimer)
            {
                foreach (byte b in irState.Keys)
                {
                    if (irState[b])
                        dicTimer["pic" + b] = 30;
                }
                // The timer is created with no delay and a 100 ms period only when none is
                // running; timer_Elapsed disposes it once every countdown reaches 0.
                if (timer == null)
                    timer = new System.Threading.Timer(timer_Elapsed, dicPicState, 0, 100);
            }
        }

        private void timer_Elapsed(object obj)
        {
            // The state object is dicPicState, passed at timer creation.
            Dictionary<string, bool> picState = (Dictionary<string, bool>)obj;
            // 门禁事件线程也改写dicTimer和timer：同一把锁
            lock (dicTimer)
            {
                bool stop = true;
                List<string> keyList = new List<string>();
                // The keys are copied first because the loop writes to dicTimer, and assigning
                // through the indexer while enumerating the key collection would break the
                // enumeration.
                keyList.AddRange(dicTimer.Keys);
                foreach (var key in keyList)
                {
                    // A value of 30 means a fresh trigger: the picture turns red on the first tick
                    // after it, then the count runs down by one per tick.
                    if (dicTimer[key] == 30)
                    {
                        pRight.BeginInvoke(new MethodInvoker(() =>
                        {
                            if (!picState[key])
                            {
                                ((PictureBox)pRight.Controls.Find(key, false)[0]).Image = pRed;
                                picState[key] = true;

                            }
                        }));
                        stop = false;
                        dicTimer[key]--;
                    }
                    else if (dicTimer[key] == 0)
                    {
                        // A count of 0 turns the picture gray if it was red. It does not clear
                        // stop, so the timer ends once all eight are at 0.
                        pRight.BeginInvoke(new MethodInvoker(() =>
                        {
                            if (picState[key])
                            {
                                ((PictureBox)pRight.Controls.Find(key, false)[0]).Image = pGray;
                                picState[key] = false;

                            }
                        }));
                    }
                    else
                    {
                        stop = false;
                        dicTimer[key]--;
                    }
                }
                if (stop)
                {
                    // Change(-1, -1) halts further callbacks before Dispose, and clearing the
                    // field lets the next IR event create a new timer.
                    timer.Change(-1, -1);
                    timer.Dispose();
                    timer = null;
                }
            }
        }

        //连接
        private void MI_ReaderConn_Click(object sender, EventArgs e)
        {
            FormConn conn = new FormConn();
            conn.ShowDialog();
            // The dialog reports its choice through StrConnType after closing: Conn or Disconn run
            // the matching toolbar handler, and any other value does nothing.
            string connType = conn.StrConnType;
            conn.Dispose();
            if (connType == "Conn") tBtnConn_Click(null, EventArgs.Empty);
            if (connType == "Disconn") tBtnDisconn_Click(null, EventArgs.Empty);
        }

        //门禁控制板
        private void MI_GateCtrb_Click(object sender, EventArgs e)
        {
            // After the dialog closes the module type is read again, because it may have been
            // changed there.
            FormGateCtrb fgc = new FormGateCtrb();
            fgc.ShowDialog();
            fgc.Dispose();

            string errStr = "";
            // UserData列只在ZALTAZO模块时显示，随对话框里设置的模块类型变化
            dataGridView1.Columns["UserData"].Visible = Common.Gate.Gate_Ctrb_GetModuleType(out errStr) == ProtocolVersion.ZALTAZO;
        }

        //门禁业务
        private void MI_GateBusiness_Click(object sender, EventArgs e)
        {
            // The business dialog gets this form and may change Common.easMode. Syncing the
            // checkbox afterwards raises chbEasEnable_CheckedChanged if the value changes, which
            // writes the alarm mode to the gate.
            FormGateBusiness fgb = new FormGateBusiness();
            fgb.FrmMain = this;
            fgb.ShowDialog();
            fgb.Dispose();
            chbEasEnable.Checked = Common.easMode == 2 ? false : true;
        }

        //导出
        private void MI_Export_Click(object sender, EventArgs e)
        {
            // Exports the whole table, including hidden columns, as it stands at the moment of the
            // click.
            if (CSVHelper.ExportToCsv(mDt)) MessageBox.Show("导出成功");
            else MessageBox.Show("导出失败");
        }

        //内容
        private void MI_Content_Click(object sender, EventArgs e)
        {
        }

        //关于
        private void MI_About_Click(object sender, EventArgs e)
        {
            FormAbout fa = new FormAbout();
            fa.ShowDialog();
            fa.Dispose();
        }

        private void MI_Beep_Click(object sender, EventArgs e)
        {
            // CheckOnClick has already flipped Checked when Click runs, so the item's state is the
            // new setting; it is copied both to the runtime flag and to the saved config.
            Common.IsBeep = MI_Beep.Checked;
            Common.DemoConfig.IsBeep = Common.IsBeep;
        }

        /// <summary>
        /// Every 5 s posts a link check to the UI thread. If the gate does not confirm the link, it
        /// disconnects, waits 200 ms on the UI thread and connects again; exceptions from that
        /// attempt are swallowed so polling continues.
        /// </summary>
        private void DeviceConnectThread()
        {
            string errStr = "";
            while (Common.deviceConnected)
            {
                BeginInvoke(new MethodInvoker(() =>
                {
                    try
                    {
                        if (!Common.Gate.Gate_Ctrb_LinkConfirm(out errStr))
                        {
                            Common.Gate.Disconnect();
                            Thread.Sleep(200);
                            Common.Gate.Connect();
                        }
                    }
                    catch (Exception)
                    {
                    }
                }));
                Thread.Sleep(5000);
            }
        }

        //标签数据事件
        private void IReader_OnTagDataReceived(string readerName, RxdTagData tagData)
        {
            // Null events are ignored so the display code can assume a tag object.
            if (tagData != null) display(readerName, tagData);
        }

        private delegate void displayHandle(string readerName, RxdTagData tagData);
        //数据显示
        private void display(string readerName, RxdTagData tagData)
        {
            if (this.InvokeRequired)
            {
                displayHandle dh = new displayHandle(displayMethod);
                // BeginInvoke lets the reader thread return at once, and each read is merged on
                // the UI thread in the order it was posted.
                dataGridView1.BeginInvoke(dh, new object[] { readerName, tagData });
            }
            else
            {
                displayMethod(readerName, tagData);
            }
        }

        //将读取到的标签添加到标签列表
        private void displayMethod(string readerName, RxdTagData tagData)
        {
            // Held so the statistics timer, clear and report code never see the table in the
            // middle of an update.
            lock (Common.LockRxdTagData)
            {
                // totalCount is raised before the EPC filter check, so reads the filter drops
                // still count toward the speed figures.
                totalCount++;
                bool isAdd = true;

                byte antenna = tagData.Antenna;
                // Tags are told apart by reader name, EPC and TID together: the same EPC seen by
                // two readers, or with a different TID, gets its own row.
                string strEPC = Util.ConvertByteArrayToHexWordString(tagData.EPC);
                string strTID = Util.ConvertByteArrayToHexWordString(tagData.TID);
                string strUserData = Util.ConvertByteArrayToHexWordString(tagData.UserData);
                string strRssi = tagData.RSSI.ToString();
                string strTime = DateTime.Now.ToString("HH:mm:ss.fff");
                if (!strEPC.Contains(Common.epcFilter))
                {
                    return;
                }
                Log.Debug(strEPC + "-" + totalCount);
                if (mDt.Rows.Count > 0)
                {
                    // At the first matching row the counters are updated and the loop stops, so
                    // there is at most one update per read.
                    foreach (DataRow dr in mDt.Rows)
                    {
                        if ((dr["Reader"].ToString() == readerName) && dr["EPC"].ToString() == strEPC && dr["TID"].ToString() == strTID)
                            isAdd = false;
                        if (!isAdd)
                        {
                            dr["TotalCount"] = (int.Parse(dr["TotalCount"].ToString()) + 1);
                            // 3 + antenna picks the count column by position in mDt, so antenna 1
                            // lands on index 4 (ANT11). Counts are stored as strings and parsed
                            // back before each increment.
                            dr[3 + antenna] = (int.Parse(dr[3 + antenna].ToString()) + 1);
                            dr["RSSI"] = strRssi;
                            dr["Time"] = strTime;
                            if (inoutState != InOutState.Idel)
                            {
                                // The direction is written only after an in/out event has set it;
                                // rows read before that keep an empty InOut.
                                dr["InOut"] = inoutState == InOutState.In ? "入馆" : "出馆";
                            }
                            break;
                        }
                    }
                }
                if (isAdd)
                {
                    // A new row starts with count 1, every antenna column at 0 and then 1 for the
                    // reporting antenna, so TotalCount equals the sum of the antenna counts.
                    DataRow dr = mDt.NewRow();
                    dr[0] = strEPC;
                    dr[1] = strTID;
                    dr[2] = strUserData;
                    dr[3] = "1";
                    dr[4] = "0"; dr[5] = "0"; dr[6] = "0"; dr[7] = "0";
                    dr[8] = "0"; dr[9] = "0"; dr[10] = "0"; dr[11] = "0";
                    dr[12] = "0"; dr[13] = "0"; dr[14] = "0"; dr[15] = "0";
                    dr[16] = "0"; dr[17] = "0"; dr[18] = "0"; dr[19] = "0";
                    dr[3 + antenna] = "1";
                    dr[20] = strRssi;
                    dr[21] = readerName;
                    dr[22] = strTime;
                    if (inoutState != InOutState.Idel)
                    {
                        dr["InOut"] = inoutState == InOutState.In ? "入馆" : "出馆";
                    }
                    mDt.Rows.Add(dr);
                }
                // The beep plays for every accepted read, new or repeated, while the lock is held.
                if (Common.IsBeep) Common.MyBeep();
            }
        }

        //缓存区数据返回
        private void Gate_OnGateBuffTagDataReceived(string readerName, Gate_RxdBuffData tagData)
        {
            if (tagData != null)
                display(readerName, tagData);
        }

        //数据显示
        private void display(string readerName, Gate_RxdBuffData tagData)
        {
            // Unlike the live path, buffered records are always posted to the grid thread and keep
            // the time stored in the record, including the date. They skip the EPC filter, store
            // an empty UserData and never set InOut.
            dataGridView1.BeginInvoke(new MethodInvoker(() =>
            {
                lock (Common.LockRxdTagData)
                {
                    totalCount++;
                    bool isAdd = true;

                    byte antenna = tagData.Antenna;
                    string strEPC = Util.ConvertByteArrayToHexWordString(tagData.EPC);
                    string strTID = Util.ConvertByteArrayToHexWordString(tagData.TID);
                    string strRssi = tagData.RSSI.ToString();
                    string strTime = tagData.Time.ToString("yyyy-MM-dd HH:mm:ss");
                    if (mDt.Rows.Count > 0)
                    {
                        foreach (DataRow dr in mDt.Rows)
                        {
                            if ((dr["Reader"].ToString() == readerName) && dr["EPC"].ToString() == strEPC && dr["TID"].ToString() == strTID)
                                isAdd = false;
                            if (!isAdd)
                            {
                                dr["TotalCount"] = (int.Parse(dr["TotalCount"].ToString()) + 1);
                                dr[3 + antenna] = (int.Parse(dr[3 + antenna].ToString()) + 1);
                                dr["RSSI"] = strRssi;
                                dr["Time"] = strTime;
                                break;
                            }
                        }
                    }
                    if (isAdd)
                    {
                        DataRow dr = mDt.NewRow();
                        dr[0] = strEPC;
                        dr[1] = strTID;
                        dr[2] = "";
                        dr[3] = "1";
                        dr[4] = "0"; dr[5] = "0"; dr[6] = "0"; dr[7] = "0";
                        dr[8] = "0"; dr[9] = "0"; dr[10] = "0"; dr[11] = "0";
                        dr[12] = "0"; dr[13] = "0"; dr[14] = "0"; dr[15] = "0";
                        dr[16] = "0"; dr[17] = "0"; dr[18] = "0"; dr[19] = "0";
                        dr[3 + antenna] = "1";
                        dr[20] = strRssi;
                        dr[21] = readerName;
                        dr[22] = strTime;
                        mDt.Rows.Add(dr);
                    }
                    if (Common.IsBeep) Common.MyBeep();
                }
            }));
        }

        //清空标签显示
        private void cleanDisplay()
        {
            // Invoke blocks the caller until the reset is done, so a scan start never sees stale
            // rows or counters.
            Invoke((MethodInvoker)(() =>
            {
                mDt.Rows.Clear();
                totalCount = 0;
                Log.Debug("totalCount = 0");
                lastCount = 0;
                // The timing window starts again, so average speed and elapsed time count from the
                // clear.
                dateTime = DateTime.Now;

                setText(lblAvgSpeed, "   平均速率：0");
                setText(lblReadTime, "00:00:00");
                setText(lblSpeed, "   即时速率：0");
                setText(lblTagTotal, "   标签总数：0");
            }));
        }

        //每秒执行一次，统计
        private void myStatTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            lock (Common.LockRxdTagData)
            {
                TimeSpan ts;
                ts = DateTime.Now.Subtract(dateTime);
                // Days are folded into the hour field: 1 day 2 h 3 min 4 s shows as 26:03:04.
                string strTime = string.Format("{0}:{1}:{2}", (ts.Days * 24 + ts.Hours).ToString().PadLeft(2, '0'), ts.Minutes.ToString().PadLeft(2, '0'), ts.Seconds.ToString().PadLeft(2, '0'));
                setText(lblReadTime, strTime);
                //平均速率
                string strAvgSpeed = "0";
                if (totalCount > 0 && ts.TotalMilliseconds > 0)
                {
                    // Average reads per second over the whole window: 1500 reads after 3000 ms
                    // gives 1500 × 1000 / 3000 = 500. The label keeps its old value until the
                    // first read.
                    strAvgSpeed = string.Format("{0:D}", (long)(totalCount * 1000UL) / (long)ts.TotalMilliseconds);
                    setText(lblAvgSpeed, "   平均速率：" + strAvgSpeed);
                }
                //即时速率
                int i = (int)(totalCount - lastCount);
                if (i < 0) i = (int)totalCount;
                string strSpeed = string.Format("{0:D}", i);
                setText(lblSpeed, "   即时速率：" + strSpeed);
                //标签总数
                string strTagTotal = mDt.Rows.Count.ToString();
                setText(lblTagTotal, "   标签总数：" + strTagTotal);
                lastCount = totalCount;
            }
        }

        //统计计时器停止
        public void myStatTimer_Stop()
        {
            // Called after the timer stops, this refreshes the tag total once more so rows that
            // arrived after the last tick are counted.
            myStatTimer.Stop();
            setText(lblTagTotal, "   标签总数：" + mDt.Rows.Count.ToString());
            lastCount = totalCount;
        }

        /// <summary>
        /// 跨线程set Text
        /// </summary>
        /// <param name="ctrl">控件</param>
        /// <param name="txt">string</param>
        private void setText(System.Windows.Forms.Control ctrl, string txt)
        {
            // BeginInvoke returns without waiting, so labels change later, in the order the calls
            // were posted; it needs the form's window handle to exist.
            BeginInvoke(new MethodInvoker(() =>
            {
                ctrl.Text = txt;
            }));
        }

        private string Http(string url, string method = "GET", string contenttype = "application/json;charset=utf-8", Hashtable header = null, string data = null)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            // An empty or null method or content type falls back to GET and JSON, and a body is
            // written only when data is non-empty.
            request.Method = string.IsNullOrEmpty(method) ? "GET" : method;
            request.ContentType = string.IsNullOrEmpty(contenttype) ? "application/json;charset=utf-8" : contenttype;

            if (header != null)
            {
                foreach (var item in header.Keys)
                {
                    request.Headers.Add(item.ToString(), header[item].ToString());
                }
            }
            if (!string.IsNullOrEmpty(data))
            {
                Stream requestStream = request.GetRequestStream();
                byte[] buffer = Encoding.UTF8.GetBytes(data);
                requestStream.Write(buffer, 0, buffer.Length);
                requestStream.Close();
            }

            HttpWebResponse response = (HttpWebResponse)request.GetResponse();

            Stream responseStream = response.GetResponseStream();

            // The whole reply is read as UTF-8 text and returned; HTTP error statuses surface as
            // exceptions from GetResponse rather than as a result.
            StreamReader rd = new StreamReader(responseStream, Encoding.GetEncoding("utf-8"));
            string result = rd.ReadToEnd();

            rd.Close();
            responseStream.Close();

            return result;
        }

        //标签上报
        private bool ReportTags()
        {
            // Returns true unless the server accepts the report and marks some tag with state -1.
            // An empty table or a reply whose success is not "true" also gives true.
            bool needVoice = true;
            if (mDt.Rows.Count > 0)
            {
                ReportTagMsg report = new ReportTagMsg();
                // cmd is the direction itself: "In" or "Out".
                report.cmd = inoutState.ToString();
                // 在读写器线程上运行：与界面线程加入标签同一把锁
                lock (Common.LockRxdTagData)
                {
                    foreach (DataRow dr in mDt.Rows)
                    {
                        report.epcs.Add(dr["EPC"].ToString().Trim(' '));
                    }
                }
                MemoryStream Stream = new MemoryStream();
                DataContractJsonSerializer Serializer = new DataContractJsonSerializer(typeof(ReportTagMsg));
                Serializer.WriteObject(Stream, report);
                string jsonString = Encoding.UTF8.GetString(Stream.ToArray());

                // The JSON body is sent with POST. Any network or HTTP error thrown by Http
                // propagates out of this method to the in/out event handler.
                string result = Http(Common.httpurl, "POST", "application/json;charset=utf-8", null, jsonString);

                // The reply text goes back to UTF-8 bytes for the JSON parser.
                byte[] data = Encoding.UTF8.GetBytes(result);
                // The same reply bytes are parsed twice: first as HttpRsp to read success, then,
                // after rewinding, as ReportTagRspMsg for the per-tag states.
                Stream = new MemoryStream(data);
                DataContractJsonSerializer serializerrsp = new DataContractJsonSerializer(typeof(HttpRsp));
                HttpRsp p = (HttpRsp)serializerrsp.ReadObject(Stream);
                if (p.success.Equals("true"))
                {
                    Stream.Position = 0;
                    DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(ReportTagRspMsg));
                    ReportTagRspMsg rsp = (ReportTagRspMsg)serializer.ReadObject(Stream);
                    foreach (TagInfo tag in rsp.epcs)
                    {
                        // One tag with state -1 is enough to return false; the remaining tags are
                        // not checked.
                        if (tag.state.Equals("-1"))
                        {
                            needVoice = false;
                            break;
                        }
                    }
                }
            }
            return needVoice;
        }

        //Http服务器接受报文函数
        public string HttpPostWebService(string param)
        {
            // Posts the string form-encoded to the servlet on Common.serverIP and returns the
            // inner XML of the reply's root element. It returns an empty string if the request
            // stream or the response cannot be obtained.
            string res = string.Empty;      //返回结果
            byte[] bs = null;            //请求数据字节数组
            Stream reqStream = null;        //创建请求数据流
            HttpWebRequest request = null;  //请求对象
            HttpWebResponse response = null;//响应对象
            bs = System.Text.Encoding.UTF8.GetBytes(param);

            request = (HttpWebRequest)WebRequest.Create("http://" + Common.serverIP + "/ams-store-redirect/HttpDataServlet");
            request.Method = "POST";            //设置请求的方式
            request.ContentType = "application/x-www-form-urlencoded";  //设置数据类型
            // ContentLength is the UTF-8 byte count, not the character count, so multi-byte text
            // is sized correctly.
            request.ContentLength = bs.Length;  //设置请求数据的内容长度

            try
            {
                reqStream = request.GetRequestStream();
            }
            catch (Exception)
            {
                return "";
            }

            reqStream.Write(bs, 0, bs.Length);  //将请求信息写入请求对象中
            reqStream.Close();

            try
            {
                response = (HttpWebResponse)request.GetResponse(); //获取响应
            }
            catch (WebException)
            {
                return "";
            }
            //将响应的数据转换为字符串

            Stream streamReceive = response.GetResponseStream();
            XmlTextReader xmlReader = new XmlTextReader(streamReceive);
            // With no resolver the reader fetches no external DTDs or entities while parsing the
            // reply.
            xmlReader.XmlResolver = null;
            xmlReader.MoveToContent();
            res = xmlReader.ReadInnerXml();
            response.Close();
            xmlReader.Close();
            streamReceive.Dispose();
            streamReceive.Close();              //关闭所有对象
            return res;
        }

        //读写器的进出状态
        private void Gate_OnRxdInOutState(string name, Gate_InOutStateParameter state)
        {
            // The counts are updated for every event, including ones whose state code is neither
            // 0x10 nor 0x20.
            setText(lblInter, "   在馆人数：" + state.Inter);
            setText(lblIn, "   进馆人数：" + state.In);
            setText(lblOut, "   出馆人数：" + state.Out);
            string strState = "";
            // 0x10 sets the direction to In and 0x20 to Out, and each posts the current EPCs. Any
            // other code leaves inoutState unchanged, sends no report and shows an empty state.
            switch (state.State)
            {
                case 0x10:
                    strState = "进馆";
                    inoutState = InOutState.In;
                    ReportTags();
                    break;
                case 0x20:
                    strState = "出馆";
                    inoutState = InOutState.Out;
                    // The report is sent first; GPO 1 and 2 are set only when online alarm is on
                    // and the server marked a tag with state -1.
                    if (!ReportTags() && Common.onlineAlarm)
                    {
                        string errStr = "";
                        Common.Gate.Gate_SetGpo(1, 1, out errStr);
                        Common.Gate.Gate_SetGpo(2, 1, out errStr);
                    }
                    break;
            }
            setText(lblState, "   进出状态：" + strState);
        }

        /// <summary>
        /// Only the counts flagged as configured in param are shown, and the direction text is
        /// cleared.
        /// </summary>
        public void SetInOutState(Gate_PeopleCountConfigParameter param)
        {
            if (param.IsConfigInter) setText(lblInter, "   在馆人数：" + param.Inter);
            if (param.IsConfigIn) setText(lblIn, "   进馆人数：" + param.In);
            if (param.IsConfigOut) setText(lblOut, "   出馆人数：" + param.Out);
            setText(lblState, "   进出状态：");
        }

        private void dataGridView1_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            //序列号绘图
            Rectangle rectangle = new Rectangle(e.RowBounds.Location.X, e.RowBounds.Location.Y, dataGridView1.RowHeadersWidth - 4, e.RowBounds.Height);
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(),
                dataGridView1.RowHeadersDefaultCellStyle.Font, rectangle, dataGridView1.RowHeadersDefaultCellStyle.ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
        }

        //鼠标离开
        private void dataGridView1_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// False only when the current row's second cell (TID in the designer's order) is empty; no
        /// current row counts as valid.
        /// </summary>
        private bool IsCurrentRowValid
        {
            get
            {
                DataGridViewRow gridRow = dataGridView1.CurrentRow;
                if (gridRow != null)
                {
                    if (string.IsNullOrEmpty(gridRow.Cells[1].Value.ToString()))
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        private void dataGridView1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
        }

        private void dataGridView1_Leave(object sender, EventArgs e)
        {
        }

        private void dataGridView1_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
        }

        /// <summary>
        /// Invalid value exception framework for datagrid
        /// </summary>
        void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        //改变state
        private void changeState(demoState state)
        {
            // Posted to the UI thread so worker threads such as customScanThread can change the
            // mode. The antenna checkboxes follow Common.Gate's reader flags, also in multi-gate
            // mode.
            BeginInvoke(new MethodInvoker(() =>
            {
                switch (state)
                {
                    case demoState.Connected:
                    case demoState.Stop:
                        tBtnConn.Enabled = false;
                        tBtnDisconn.Enabled = true;
                        tBtnScanConfig.Enabled = true;
                        tBtnScan.Enabled = true;
                        tBtnScanTID.Enabled = true;
                        tBtnStop.Enabled = true;
                        tBtnResset.Enabled = true;
                        chbEasEnable.Enabled = true;
                        MI_Conn.Enabled = true;
                        MI_Gate.Enabled = true;
                        MI_Data.Enabled = true;
                        if (Common.Gate.Reader1Enable)
                        {
                            ckbAnt11.Enabled = ckbAnt12.Enabled = ckbAnt13.Enabled = ckbAnt14.Enabled =
                            ckbAnt15.Enabled = ckbAnt16.Enabled = ckbAnt17.Enabled = ckbAnt18.Enabled = true;
                        }
                        if (Common.Gate.Reader2Enable)
                        {
                            ckbAnt21.Enabled = ckbAnt22.Enabled = ckbAnt23.Enabled = ckbAnt24.Enabled =
                            ckbAnt25.Enabled = ckbAnt26.Enabled = ckbAnt27.Enabled = ckbAnt28.Enabled = true;

                        }
                        break;
                    case demoState.Disconnected:
                        tBtnConn.Enabled = true;
                        tBtnDisconn.Enabled = false;
                        tBtnScanConfig.Enabled = false;
                        tBtnScan.Enabled = false;
                        tBtnScanTID.Enabled = false;
                        tBtnStop.Enabled = false;
                        tBtnResset.Enabled = false;
                        chbEasEnable.Enabled = false;
                        MI_Conn.Enabled = true;
                        MI_Gate.Enabled = false;
                        MI_Data.Enabled = true;
                        if (Common.Gate.Reader1Enable)
                        {
                            ckbAnt11.Enabled = ckbAnt12.Enabled = ckbAnt13.Enabled = ckbAnt14.Enabled =
                            ckbAnt15.Enabled = ckbAnt16.Enabled = ckbAnt17.Enabled = ckbAnt18.Enabled = false;
                        }
                        if (Common.Gate.Reader2Enable)
                        {
                            ckbAnt21.Enabled = ckbAnt22.Enabled = ckbAnt23.Enabled = ckbAnt24.Enabled =
                            ckbAnt25.Enabled = ckbAnt26.Enabled = ckbAnt27.Enabled = ckbAnt28.Enabled = false;
                        }
                        break;
                    // While scanning, chbEasEnable keeps its previous state, and Disconnect and
                    // Stop stay available.
                    case demoState.Scaning:
                        tBtnConn.Enabled = false;
                        tBtnDisconn.Enabled = true;
                        tBtnScanConfig.Enabled = false;
                        tBtnScan.Enabled = false;
                        tBtnScanTID.Enabled = false;
                        tBtnStop.Enabled = true;
                        tBtnResset.Enabled = false;
                        MI_Conn.Enabled = false;
                        MI_Gate.Enabled = false;
                        MI_Data.Enabled = false;
                        if (Common.Gate.Reader1Enable)
                        {
                            ckbAnt11.Enabled = ckbAnt12.Enabled = ckbAnt13.Enabled = ckbAnt14.Enabled =
                            ckbAnt15.Enabled = ckbAnt16.Enabled = ckbAnt17.Enabled = ckbAnt18.Enabled = false;
                        }
                        if (Common.Gate.Reader2Enable)
                        {
                            ckbAnt21.Enabled = ckbAnt22.Enabled = ckbAnt23.Enabled = ckbAnt24.Enabled =
                            ckbAnt25.Enabled = ckbAnt26.Enabled = ckbAnt27.Enabled = ckbAnt28.Enabled = false;
                        }
                        break;
                }
            }));
        }

        private bool isMouseDown;
        private Point mouseOffset;
        private volatile bool isTopPoint = false;

        private void pHead_DoubleClick(object sender, EventArgs e)
        {
            switch (this.WindowState)
            {
                case FormWindowState.Maximized:
                    this.WindowState = FormWindowState.Normal;
                    break;
                case FormWindowState.Normal:
                    this.WindowState = FormWindowState.Maximized;
                    break;
                default:
                    break;
            }
        }

        private void pHead_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                int xOffset;
                int yOffset;

                // The offset is negative: the click point inside pHead plus the window frame.
                // Adding it to the screen position places the form's corner so the grabbed point
                // follows the mouse. For a click at (100, 10) with a 4 × 4 frame, the offset is
                // (−104, −14), and a mouse at (500, 300) puts the form at (396, 286).
                xOffset = -e.X - SystemInformation.FrameBorderSize.Width;
                yOffset = -e.Y - SystemInformation.FrameBorderSize.Height;
                this.mouseOffset = new Point(xOffset, yOffset);
                this.isMouseDown = true;
            }
        }

        private void pHead_MouseMove(object sender, MouseEventArgs e)
        {
            if (isMouseDown)
            {
                // Dragging a maximized window first restores it to Normal size so it can move.
                if (WindowState == FormWindowState.Maximized)
                    WindowState = FormWindowState.Normal;
                Point mousePos = Control.MousePosition;
                mousePos.Offset(mouseOffset.X, mouseOffset.Y);
                this.Location = mousePos;
                //获取鼠标Y坐标
                if (MousePosition.Y == 0)
                    isTopPoint = true;
                else
                    isTopPoint = false;
            }
        }

        private void pHead_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (isTopPoint && isMouseDown)
                    this.WindowState = FormWindowState.Maximized; 
                isMouseDown = false;
            }
        }

        //画白色边框
        private void pRight_Paint(object sender, PaintEventArgs e)
        {
            // A 2 px white line is drawn on all four sides of the right panel on every paint.
            ControlPaint.DrawBorder(e.Graphics, pRight.ClientRectangle, Color.White, 2, ButtonBorderStyle.Solid,
                Color.White, 2, ButtonBorderStyle.Solid, Color.White, 2, ButtonBorderStyle.Solid, Color.White, 2, ButtonBorderStyle.Solid);
        }

        //触发协议天线
        private void ckbReader1Ant_Click(object sender, EventArgs e)
        {
            string strException = "";
            string str = "";
            // The current frame is read from the gate only to get a parameter object; its scan
            // settings are replaced by a new ScanTagParameter that carries only the antenna mask.
            TriggerFrameParameter param = null;
            if (Common.Gate.Reader1Enable)
            {
                byte add = 0;
                switch (Common.Gate.ReaderProtocol)
                {
                    case ProtocolVersion.ZALTAZO:
                        add = 1;
                        break;
                    case ProtocolVersion.LRP:
                        add = 3;
                        break;
                    case ProtocolVersion.RRP:
                        add = 5;
                        break;
                }
                param = Common.Gate.Gate_GetTriggerFrame(add, out str);
                if (param != null)
                {
                    ScanTagParameter stp = new ScanTagParameter();
                    // Each checked box adds its bit: Ant1 and Ant3 checked give 1 + 4 = 0x05, and
                    // all eight give 0xFF.
                    byte ant = 0x00;
                    if (ckbAnt11.Checked) ant++;
                    if (ckbAnt12.Checked) ant += 2;
                    if (ckbAnt13.Checked) ant += 4;
                    if (ckbAnt14.Checked) ant += 8;
                    if (ckbAnt15.Checked) ant += 0x10;
                    if (ckbAnt16.Checked) ant += 0x20;
                    if (ckbAnt17.Checked) ant += 0x40;
                    if (ckbAnt18.Checked) ant += 0x80;
                    stp.Antenna = ant;
                    param.Protocol = Common.Gate.ReaderProtocol;
                    param.ScanParam = stp;
                    param.Address = 1;
                    // The grid columns follow the checkboxes only after the gate accepts the
                    // frame; on failure the columns stay as they were and a message is shown.
                    if (Common.Gate.Gate_SetTriggerFrame(param, out str))
                    {
                        dataGridView1.Columns["ANT11"].Visible = ckbAnt11.Checked;
                        dataGridView1.Columns["ANT12"].Visible = ckbAnt12.Checked;
                        dataGridView1.Columns["ANT13"].Visible = ckbAnt13.Checked;
                        dataGridView1.Columns["ANT14"].Visible = ckbAnt14.Checked;
                        dataGridView1.Columns["ANT15"].Visible = ckbAnt15.Checked;
                        dataGridView1.Columns["ANT16"].Visible = ckbAnt16.Checked;
                        dataGridView1.Columns["ANT17"].Visible = ckbAnt17.Checked;
                        dataGridView1.Columns["ANT18"].Visible = ckbAnt18.Checked;
                    }
                    else
                        strException = strException + "读写器模块1触发协议设置失败！\r\n";
                }
            }
            else
            {
                strException = strException + "读写器模块1触发协议设置失败！" + str + "\r\n";
            }
            if (strException != "")
            {
                MessageBox.Show(strException);
            }
        }

        //触发协议天线
        private void ckbReader2Ant_Click(object sender, EventArgs e)
        {
            string strException = "";
            string str = "";
            TriggerFrameParameter param = null;
            if (Common.Gate.Reader2Enable)
            {
                byte add = 0;
                switch (Common.Gate.ReaderProtocol)
                {
                    case ProtocolVersion.ZALTAZO:
                        add = 2;
                        break;
                    case ProtocolVersion.LRP:
                        add = 4;
                        break;
                    case ProtocolVersion.RRP:
                        add = 6;
                        break;
                }
                param = Common.Gate.Gate_GetTriggerFrame(add, out str);
                if (param != null)
                {
                    ScanTagParameter stp = new ScanTagParameter();
                    byte ant = 0x00;
                    // Same mask as reader 1: Ant2 and Ant8 checked give 2 + 0x80 = 0x82.
                    if (ckbAnt21.Checked) ant++;
                    if (ckbAnt22.Checked) ant += 2;
                    if (ckbAnt23.Checked) ant += 4;
                    if (ckbAnt24.Checked) ant += 8;
                    if (ckbAnt25.Checked) ant += 0x10;
                    if (ckbAnt26.Checked) ant += 0x20;
                    if (ckbAnt27.Checked) ant += 0x40;
                    if (ckbAnt28.Checked) ant += 0x80;
                    stp.Antenna = ant;
                    param.Protocol = Common.Gate.ReaderProtocol;
                    param.ScanParam = stp;
                    param.Address = 2;
                    if (Common.Gate.Gate_SetTriggerFrame(param, out str))
                    {
                        dataGridView1.Columns["ANT21"].Visible = ckbAnt21.Checked;
                        dataGridView1.Columns["ANT22"].Visible = ckbAnt22.Checked;
                        dataGridView1.Columns["ANT23"].Visible = ckbAnt23.Checked;
                        dataGridView1.Columns["ANT24"].Visible = ckbAnt24.Checked;
                        dataGridView1.Columns["ANT25"].Visible = ckbAnt25.Checked;
                        dataGridView1.Columns["ANT26"].Visible = ckbAnt26.Checked;
                        dataGridView1.Columns["ANT27"].Visible = ckbAnt27.Checked;
                        dataGridView1.Columns["ANT28"].Visible = ckbAnt28.Checked;
                    }
                    else
                        strException = strException + "读写器模块2触发协议设置失败！\r\n";
                }
                else
                    strException = strException + "读写器模块2触发协议设置失败！" + str + "\r\n";
            }
            if (strException != "")
            {
                MessageBox.Show(strException);
            }
        }

        //获取天线状态
        public void GetAntennaState()
        {
            string str;
            // Each powerList key is a reader module (1 or 2), and its entry count tells how many
            // antennas it has. With 4, the Ant5 to Ant8 boxes are hidden and cleared; with 8 they
            // are shown. Any other count leaves them as they are.
            Dictionary<byte, Dictionary<byte, byte>> powerList = Common.Gate.Gate_GetPowerList(out str);
            foreach (var key in powerList.Keys)
            {
                switch (key)
                {
                    case 1:
                        if (powerList[key].Count == 4)
                        {
                            ckbAnt15.Visible = ckbAnt16.Visible = ckbAnt17.Visible = ckbAnt18.Visible = false;
                            ckbAnt15.Checked = ckbAnt16.Checked = ckbAnt17.Checked = ckbAnt18.Checked = false;
                        }
                        else if (powerList[key].Count == 8)
                        {
                            ckbAnt15.Visible = ckbAnt16.Visible = ckbAnt17.Visible = ckbAnt18.Visible = true;
                        }
                        break;
                    case 2:
                        if (powerList[key].Count == 4)
                        {
                            ckbAnt25.Visible = ckbAnt26.Visible = ckbAnt27.Visible = ckbAnt28.Visible = false;
                            ckbAnt25.Checked = ckbAnt26.Checked = ckbAnt27.Checked = ckbAnt28.Checked = false;
                        }
                        else if (powerList[key].Count == 8)
                        {
                            ckbAnt25.Visible = ckbAnt26.Visible = ckbAnt27.Visible = ckbAnt28.Visible = true;
                        }
                        break;
                }
            }
            if (Common.Gate.Reader1Enable)
            {
                ckbAnt11.Enabled = true;
                ckbAnt12.Enabled = true;
                ckbAnt13.Enabled = true;
                ckbAnt14.Enabled = true;
                ckbAnt15.Enabled = true;
                ckbAnt16.Enabled = true;
                ckbAnt17.Enabled = true;
                ckbAnt18.Enabled = true;
                byte add = 0;
                switch (Common.Gate.ReaderProtocol)
                {
                    case ProtocolVersion.ZALTAZO:
                        add = 1;
                        break;
                    case ProtocolVersion.LRP:
                        add = 3;
                        break;
                    case ProtocolVersion.RRP:
                        add = 5;
                        break;
                }
                // The checkboxes take the antenna mask of the reader's trigger frame. For example,
                // 0x0B (binary 1011) checks Ant1, Ant2 and Ant4. Without a frame they keep their
                // earlier state, and the columns then follow the boxes.
                TriggerFrameParameter param = Common.Gate.Gate_GetTriggerFrame(add, out str);
                if (param != null && param.ScanParam != null)
                {
                    if ((param.ScanParam.Antenna & 1) > 0) ckbAnt11.Checked = true; else ckbAnt11.Checked = false;
                    if ((param.ScanParam.Antenna & 2) > 0) ckbAnt12.Checked = true; else ckbAnt12.Checked = false;
                    if ((param.ScanParam.Antenna & 4) > 0) ckbAnt13.Checked = true; else ckbAnt13.Checked = false;
                    if ((param.ScanParam.Antenna & 8) > 0) ckbAnt14.Checked = true; else ckbAnt14.Checked = false;
                    if ((param.ScanParam.Antenna & 16) > 0) ckbAnt15.Checked = true; else ckbAnt15.Checked = false;
                    if ((param.ScanParam.Antenna & 32) > 0) ckbAnt16.Checked = true; else ckbAnt16.Checked = false;
                    if ((param.ScanParam.Antenna & 64) > 0) ckbAnt17.Checked = true; else ckbAnt17.Checked = false;
                    if ((param.ScanParam.Antenna & 128) > 0) ckbAnt18.Checked = true; else ckbAnt18.Checked = false;
                }
                dataGridView1.Columns["ANT11"].Visible = ckbAnt11.Checked;
                dataGridView1.Columns["ANT12"].Visible = ckbAnt12.Checked;
                dataGridView1.Columns["ANT13"].Visible = ckbAnt13.Checked;
                dataGridView1.Columns["ANT14"].Visible = ckbAnt14.Checked;
                dataGridView1.Columns["ANT15"].Visible = ckbAnt15.Checked;
                dataGridView1.Columns["ANT16"].Visible = ckbAnt16.Checked;
                dataGridView1.Columns["ANT17"].Visible = ckbAnt17.Checked;
                dataGridView1.Columns["ANT18"].Visible = ckbAnt18.Checked;

            }
            else
            {
                ckbAnt11.Enabled = false;
                ckbAnt12.Enabled = false;
                ckbAnt13.Enabled = false;
                ckbAnt14.Enabled = false;
                ckbAnt15.Enabled = false;
                ckbAnt16.Enabled = false;
                ckbAnt17.Enabled = false;
                ckbAnt18.Enabled = false;
                dataGridView1.Columns["ANT11"].Visible = false;
                dataGridView1.Columns["ANT12"].Visible = false;
                dataGridView1.Columns["ANT13"].Visible = false;
                dataGridView1.Columns["ANT14"].Visible = false;
                dataGridView1.Columns["ANT15"].Visible = false;
                dataGridView1.Columns["ANT16"].Visible = false;
                dataGridView1.Columns["ANT17"].Visible = false;
                dataGridView1.Columns["ANT18"].Visible = false;
            }
            if (Common.Gate.Reader2Enable)
            {
                ckbAnt21.Enabled = true;
                ckbAnt22.Enabled = true;
                ckbAnt23.Enabled = true;
                ckbAnt24.Enabled = true;
                ckbAnt25.Enabled = true;
                ckbAnt26.Enabled = true;
                ckbAnt27.Enabled = true;
                ckbAnt28.Enabled = true;
                byte add = 0;
                switch (Common.Gate.ReaderProtocol)
                {
                    case ProtocolVersion.ZALTAZO:
                        add = 2;
                        break;
                    case ProtocolVersion.LRP:
                        add = 4;
                        break;
                    case ProtocolVersion.RRP:
                        add = 6;
                        break;
                }
                TriggerFrameParameter param = Common.Gate.Gate_GetTriggerFrame(add, out str);
                if (param != null && param.ScanParam != null)
                {
                    if ((param.ScanParam.Antenna & 1) > 0) ckbAnt21.Checked = true; else ckbAnt21.Checked = false;
                    if ((param.ScanParam.Antenna & 2) > 0) ckbAnt22.Checked = true; else ckbAnt22.Checked = false;
                    if ((param.ScanParam.Antenna & 4) > 0) ckbAnt23.Checked = true; else ckbAnt23.Checked = false;
                    if ((param.ScanParam.Antenna & 8) > 0) ckbAnt24.Checked = true; else ckbAnt24.Checked = false;
                    if ((param.ScanParam.Antenna & 16) > 0) ckbAnt25.Checked = true; else ckbAnt25.Checked = false;
                    if ((param.ScanParam.Antenna & 32) > 0) ckbAnt26.Checked = true; else ckbAnt26.Checked = false;
                    if ((param.ScanParam.Antenna & 64) > 0) ckbAnt27.Checked = true; else ckbAnt27.Checked = false;
                    if ((param.ScanParam.Antenna & 128) > 0) ckbAnt28.Checked = true; else ckbAnt28.Checked = false;
                }
                dataGridView1.Columns["ANT21"].Visible = ckbAnt21.Checked;
                dataGridView1.Columns["ANT22"].Visible = ckbAnt22.Checked;
                dataGridView1.Columns["ANT23"].Visible = ckbAnt23.Checked;
                dataGridView1.Columns["ANT24"].Visible = ckbAnt24.Checked;
                dataGridView1.Columns["ANT25"].Visible = ckbAnt25.Checked;
                dataGridView1.Columns["ANT26"].Visible = ckbAnt26.Checked;
                dataGridView1.Columns["ANT27"].Visible = ckbAnt27.Checked;
                dataGridView1.Columns["ANT28"].Visible = ckbAnt28.Checked;
            }
            else
            {
                ckbAnt21.Enabled = false;
                ckbAnt22.Enabled = false;
                ckbAnt23.Enabled = false;
                ckbAnt24.Enabled = false;
                ckbAnt25.Enabled = false;
                ckbAnt26.Enabled = false;
                ckbAnt27.Enabled = false;
                ckbAnt28.Enabled = false;
                dataGridView1.Columns["ANT21"].Visible = false;
                dataGridView1.Columns["ANT22"].Visible = false;
                dataGridView1.Columns["ANT23"].Visible = false;
                dataGridView1.Columns["ANT24"].Visible = false;
                dataGridView1.Columns["ANT25"].Visible = false;
                dataGridView1.Columns["ANT26"].Visible = false;
                dataGridView1.Columns["ANT27"].Visible = false;
                dataGridView1.Columns["ANT28"].Visible = false;
            }
        }

        //自定义扫描
        private void button1_Click(object sender, EventArgs e)
        {
            // int.Parse throws on empty or non-numeric text, in which case no scan starts.
            scantime = int.Parse(txtScanTime.Text);
            susptime = int.Parse(txtSuspTime.Text);
            string str;
            GateInventoryModeParameter param = Common.Gate.Gate_GetInventoryMode(1, out str);
            // The loop thread starts only when reader 1's inventory mode reads exactly Mode 1,
            // Session 2, Target 0; otherwise the click does nothing visible.
            if (param.Mode == 1 && param.Session == 2 && param.Target == 0)
            {
                Thread customThread = new Thread(new ThreadStart(customScanThread));
                customThread.Start();
            }
        }

        private void MI_GateFilter_Click(object sender, EventArgs e)
        {
            FormFilterSet filter = new FormFilterSet();
            // The dialog's OK result has no further effect here.
            if (filter.ShowDialog() == DialogResult.OK)
            {
            }
        }

        private void MI_HeartBeat_Click(object sender, EventArgs e)
        {
            FormHeartBeatSetting hb = new FormHeartBeatSetting();
            hb.ShowDialog();
        }

        private void chbEasEnable_CheckedChanged(object sender, EventArgs e)
        {
            string errString = "";
            EasParameter easParam = Common.easParam;
            byte oldMode = easParam.Mode;
            // Checking keeps a non-off mode as it is and turns mode 2 into 1; clearing always sets
            // 2. For example, mode 3 stays 3 when checked, goes to 2 when cleared, and becomes 1
            // when checked again.
            easParam.Mode = chbEasEnable.Checked ? (easParam.Mode == 2 ? (byte)1 : easParam.Mode) : (byte)2;
            bool result = Common.Gate.Gate_SetEas(easParam, out errString);
            if (!result)
            {
                Console.WriteLine(errString);
                // 门禁没有接受：模式和勾选恢复原样（恢复勾选时不再发送）
                easParam.Mode = oldMode;
                // The handler is detached during the revert because setting Checked would raise
                // this event again.
                chbEasEnable.CheckedChanged -= chbEasEnable_CheckedChanged;
                chbEasEnable.Checked = oldMode != 2;
                chbEasEnable.CheckedChanged += chbEasEnable_CheckedChanged;
                setText(lblMsg, "运行消息：声光报警设置失败：" + errString);
            }
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedRows.Count > 0)
            {
                // The selected row's EPC is sent as bytes. The frame is 0xEA, 0x00, a length of
                // EPC length + 4, work mode 1, command 0x92, the EPC length, the EPC bytes and a
                // trailing CRC over all earlier bytes. A 12-byte EPC gives a 19-byte frame with
                // byte 2 = 16, byte 5 = 12 and the CRC at index 18.
                string strEpc = dataGridView1.SelectedRows[0].Cells["EPC"].Value.ToString();
                byte[] data = Util.ConvertHexStringToByteArray(strEpc);
                byte[] sendData = new byte[data.Length + 7];
                sendData[0] = 0xEA;
                sendData[1] = 0x00;
                sendData[2] = (byte)(data.Length + 4);
                sendData[3] = 1; //工作模式1
                sendData[4] = 0x92;
                sendData[5] = (byte)data.Length;
                Array.Copy(data, 0, sendData, 6, data.Length);
                byte[] pre = new byte[sendData.Length - 1];
                Array.Copy(sendData, 0, pre, 0, pre.Length);
                sendData[sendData.Length - 1] = PortalAPI.Protocol.GRP.CRCClass.GetCRC(pre);
                // The frame goes to the device that connected to the local TCP service, not to the
                // gate link used elsewhere.
                Common.tcpService.SendData(sendData);
            }
        }

        private void OnClientConnected()
        {
            // btnTest starts disabled and is enabled here once a device connects, which gives
            // btnTest_Click somewhere to send.
            btnTest.Enabled = true;
            MessageBox.Show("设备已连接服务端！");
        }

        private void tBtnScanTID_Click(object sender, EventArgs e)
        {
            string errStr = "";
            bool scaned = false;
            cleanDisplay();
            initTagDataTable();
            dateTime = System.DateTime.Now;
            if (Common.IsSingleReader)
            {
                byte add = 0;
                switch (Common.Gate.ReaderProtocol)
                {
                    case ProtocolVersion.ZALTAZO:
                        add = 1;
                        break;
                    case ProtocolVersion.LRP:
                        add = 3;
                        break;
                    case ProtocolVersion.RRP:
                        add = 5;
                        break;
                }
                // In single-gate mode the antenna mask and loop flag come from reader 1's trigger
                // frame; without a frame nothing is sent and the failure message is shown.
                TriggerFrameParameter param = Common.Gate.Gate_GetTriggerFrame(add, out errStr);
                if (param != null && param.ScanParam != null)
                {
                    uint ant = param.ScanParam.Antenna;
                    bool isLoop = param.ScanParam.IsLoop;
                    if (Common.Gate.ScanTID(ant, isLoop, 6, out errStr))
                    {
                        scaned = true;
                    }
                }
            }
            else
            {
                foreach (CommonGate gate in Common.Gates.Values)
                {
                    if (gate.IsConnected)
                    {
                        ScanParameterNode spn = Common.DemoConfig.GetScanParameterNode(gate.GateName);
                        // In multi-gate mode the settings come from the saved config for each
                        // gate's name: Antenna is a hex string ("0F" gives 15) and IsLoop is
                        // "true" in any letter case.
                        byte ant = byte.Parse(spn.Antenna, System.Globalization.NumberStyles.HexNumber);
                        bool isLoop = spn.IsLoop.ToLower() == "true" ? true : false;
                        if (gate.ScanTID(ant, isLoop, 8, out errStr))
                        {
                            scaned = true;
                        }
                    }
                }
            }
            if (scaned)
            {
                dataGridView1.Enabled = false;
                changeState(demoState.Scaning);
                myStatTimer.Start();
                setText(lblMsg, "运行消息：正在扫描标签...");
            }
            else
            {
                // errStr holds the message from the last gate call, so with several gates it can
                // come from a gate other than the one that failed.
                setText(lblMsg, "运行消息：发送扫描标签指令失败：" + errStr);
            }
        }

        private void MI_SetOnlineAlarm_Click(object sender, EventArgs e)
        {
            // Toggles the flag that Gate_OnRxdInOutState checks before setting the GPOs on an Out
            // event, and shows the new state as the menu check mark.
            Common.onlineAlarm = !Common.onlineAlarm;
            MI_SetOnlineAlarm.Checked = Common.onlineAlarm;
        }
    }
}
