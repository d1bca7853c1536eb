namespace PortalDemo
{
    partial class FormMain
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.MI_Conn = new System.Windows.Forms.ToolStripMenuItem();
            this.MI_ReaderConn = new System.Windows.Forms.ToolStripMenuItem();
            this.MI_Gate = new System.Windows.Forms.ToolStripMenuItem();
            this.MI_GateBusiness = new System.Windows.Forms.ToolStripMenuItem();
            this.MI_GateCtrb = new System.Windows.Forms.ToolStripMenuItem();
            this.MI_GateFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.MI_HeartBeat = new System.Windows.Forms.ToolStripMenuItem();
            this.MI_SetOnlineAlarm = new System.Windows.Forms.ToolStripMenuItem();
            this.MI_Data = new System.Windows.Forms.ToolStripMenuItem();
            this.MI_Export = new System.Windows.Forms.ToolStripMenuItem();
            this.MI_Help = new System.Windows.Forms.ToolStripMenuItem();
            this.MI_Content = new System.Windows.Forms.ToolStripMenuItem();
            this.MI_About = new System.Windows.Forms.ToolStripMenuItem();
            this.MI_Beep = new System.Windows.Forms.ToolStripMenuItem();
            this.MI_Language = new System.Windows.Forms.ToolStripMenuItem();
            this.MI_Chinese = new System.Windows.Forms.ToolStripMenuItem();
            this.MI_English = new System.Windows.Forms.ToolStripMenuItem();
            this.tsBtn = new CCWin.SkinControl.SkinToolStrip();
            this.toolStripLabel7 = new System.Windows.Forms.ToolStripLabel();
            this.tBtnConn = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.tBtnDisconn = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel5 = new System.Windows.Forms.ToolStripLabel();
            this.tBtnScanConfig = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel4 = new System.Windows.Forms.ToolStripLabel();
            this.tBtnScanTID = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tBtnScan = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.tBtnStop = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel6 = new System.Windows.Forms.ToolStripLabel();
            this.tBtnClean = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel8 = new System.Windows.Forms.ToolStripLabel();
            this.tBtnResset = new System.Windows.Forms.ToolStripButton();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.EPC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UserData = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InOut = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ReadCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RSSI = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ANT11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ANT12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ANT13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ANT14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ANT15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ANT16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ANT17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ANT18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ANT21 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ANT22 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ANT23 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ANT24 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ANT25 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ANT26 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ANT27 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ANT28 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Reader = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.TSMI_EPC = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMI_TID = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMI_ReadCount = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMI_RSSI = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMI_Antenna = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMI_Time = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblTagTotal = new System.Windows.Forms.Label();
            this.lblAvgSpeed = new System.Windows.Forms.Label();
            this.lblSpeed = new System.Windows.Forms.Label();
            this.pRight = new System.Windows.Forms.Panel();
            this.pReader2 = new System.Windows.Forms.Panel();
            this.lblReader2 = new System.Windows.Forms.Label();
            this.ckbAnt25 = new System.Windows.Forms.CheckBox();
            this.ckbAnt26 = new System.Windows.Forms.CheckBox();
            this.ckbAnt21 = new System.Windows.Forms.CheckBox();
            this.ckbAnt27 = new System.Windows.Forms.CheckBox();
            this.ckbAnt22 = new System.Windows.Forms.CheckBox();
            this.ckbAnt28 = new System.Windows.Forms.CheckBox();
            this.ckbAnt23 = new System.Windows.Forms.CheckBox();
            this.ckbAnt24 = new System.Windows.Forms.CheckBox();
            this.pReader1 = new System.Windows.Forms.Panel();
            this.lblReader1 = new System.Windows.Forms.Label();
            this.ckbAnt15 = new System.Windows.Forms.CheckBox();
            this.ckbAnt16 = new System.Windows.Forms.CheckBox();
            this.ckbAnt11 = new System.Windows.Forms.CheckBox();
            this.ckbAnt17 = new System.Windows.Forms.CheckBox();
            this.ckbAnt12 = new System.Windows.Forms.CheckBox();
            this.ckbAnt18 = new System.Windows.Forms.CheckBox();
            this.ckbAnt13 = new System.Windows.Forms.CheckBox();
            this.ckbAnt14 = new System.Windows.Forms.CheckBox();
            this.pic8 = new System.Windows.Forms.PictureBox();
            this.pic7 = new System.Windows.Forms.PictureBox();
            this.pic6 = new System.Windows.Forms.PictureBox();
            this.pic5 = new System.Windows.Forms.PictureBox();
            this.pic4 = new System.Windows.Forms.PictureBox();
            this.pic3 = new System.Windows.Forms.PictureBox();
            this.pic2 = new System.Windows.Forms.PictureBox();
            this.pic1 = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblReadTime = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblInter = new System.Windows.Forms.Label();
            this.lblState = new System.Windows.Forms.Label();
            this.lblOut = new System.Windows.Forms.Label();
            this.lblIn = new System.Windows.Forms.Label();
            this.txtSuspTime = new System.Windows.Forms.TextBox();
            this.txtScanTime = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.lblMsg = new System.Windows.Forms.Label();
            this.txtEpcFilter = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.pHead = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chbEasEnable = new System.Windows.Forms.CheckBox();
            this.btnTest = new System.Windows.Forms.Button();
            this.menuStrip1.SuspendLayout();
            this.tsBtn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.pRight.SuspendLayout();
            this.pReader2.SuspendLayout();
            this.pReader1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic1)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.Color.Transparent;
            this.menuStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.menuStrip1.Font = new System.Drawing.Font("华文楷体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MI_Conn,
            this.MI_Gate,
            this.MI_Data,
            this.MI_Help,
            this.MI_Language});
            this.menuStrip1.Location = new System.Drawing.Point(6, 10);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new System.Windows.Forms.Padding(8, 2, 0, 2);
            this.menuStrip1.Size = new System.Drawing.Size(412, 26);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // MI_Conn
            // 
            this.MI_Conn.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MI_ReaderConn});
            this.MI_Conn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.MI_Conn.Name = "MI_Conn";
            this.MI_Conn.Size = new System.Drawing.Size(79, 22);
            this.MI_Conn.Text = "连接(&N)";
            // 
            // MI_ReaderConn
            // 
            this.MI_ReaderConn.Name = "MI_ReaderConn";
            this.MI_ReaderConn.Size = new System.Drawing.Size(167, 22);
            this.MI_ReaderConn.Text = "门禁连接(&C)";
            this.MI_ReaderConn.Click += new System.EventHandler(this.MI_ReaderConn_Click);
            // 
            // MI_Gate
            // 
            this.MI_Gate.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MI_GateBusiness,
            this.MI_GateCtrb,
            this.MI_GateFilter,
            this.MI_HeartBeat,
            this.MI_SetOnlineAlarm});
            this.MI_Gate.Enabled = false;
            this.MI_Gate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.MI_Gate.Name = "MI_Gate";
            this.MI_Gate.Size = new System.Drawing.Size(79, 22);
            this.MI_Gate.Text = "门禁(&G)";
            // 
            // MI_GateBusiness
            // 
            this.MI_GateBusiness.Name = "MI_GateBusiness";
            this.MI_GateBusiness.Size = new System.Drawing.Size(245, 22);
            this.MI_GateBusiness.Text = "门禁业务(&B)";
            this.MI_GateBusiness.Click += new System.EventHandler(this.MI_GateBusiness_Click);
            // 
            // MI_GateCtrb
            // 
            this.MI_GateCtrb.Name = "MI_GateCtrb";
            this.MI_GateCtrb.Size = new System.Drawing.Size(245, 22);
            this.MI_GateCtrb.Text = "门禁控制板(&C)";
            this.MI_GateCtrb.Click += new System.EventHandler(this.MI_GateCtrb_Click);
            // 
            // MI_GateFilter
            // 
            this.MI_GateFilter.Name = "MI_GateFilter";
            this.MI_GateFilter.Size = new System.Drawing.Size(245, 22);
            this.MI_GateFilter.Text = "标签过滤(&F)";
            this.MI_GateFilter.Click += new System.EventHandler(this.MI_GateFilter_Click);
            // 
            // MI_HeartBeat
            // 
            this.MI_HeartBeat.Name = "MI_HeartBeat";
            this.MI_HeartBeat.Size = new System.Drawing.Size(245, 22);
            this.MI_HeartBeat.Text = "服务器连接心跳(&H)";
            this.MI_HeartBeat.Click += new System.EventHandler(this.MI_HeartBeat_Click);
            // 
            // MI_SetOnlineAlarm
            // 
            this.MI_SetOnlineAlarm.Name = "MI_SetOnlineAlarm";
            this.MI_SetOnlineAlarm.Size = new System.Drawing.Size(245, 22);
            this.MI_SetOnlineAlarm.Text = "打开/关闭在线报警(&E)";
            this.MI_SetOnlineAlarm.Click += new System.EventHandler(this.MI_SetOnlineAlarm_Click);
            // 
            // MI_Data
            // 
            this.MI_Data.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MI_Export});
            this.MI_Data.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.MI_Data.Name = "MI_Data";
            this.MI_Data.Size = new System.Drawing.Size(79, 22);
            this.MI_Data.Text = "数据(&D)";
            // 
            // MI_Export
            // 
            this.MI_Export.Name = "MI_Export";
            this.MI_Export.Size = new System.Drawing.Size(134, 22);
            this.MI_Export.Text = "导出(&E)";
            this.MI_Export.Click += new System.EventHandler(this.MI_Export_Click);
            // 
            // MI_Help
            // 
            this.MI_Help.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MI_Content,
            this.MI_About,
            this.MI_Beep});
            this.MI_Help.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.MI_Help.Name = "MI_Help";
            this.MI_Help.Size = new System.Drawing.Size(79, 22);
            this.MI_Help.Text = "帮助(&H)";
            // 
            // MI_Content
            // 
            this.MI_Content.Name = "MI_Content";
            this.MI_Content.Size = new System.Drawing.Size(150, 22);
            this.MI_Content.Text = "内容(&C)";
            this.MI_Content.Click += new System.EventHandler(this.MI_Content_Click);
            // 
            // MI_About
            // 
            this.MI_About.Name = "MI_About";
            this.MI_About.Size = new System.Drawing.Size(150, 22);
            this.MI_About.Text = "关于(&A)";
            this.MI_About.Click += new System.EventHandler(this.MI_About_Click);
            // 
            // MI_Beep
            // 
            this.MI_Beep.CheckOnClick = true;
            this.MI_Beep.Name = "MI_Beep";
            this.MI_Beep.Size = new System.Drawing.Size(150, 22);
            this.MI_Beep.Text = "提示音(&B)";
            this.MI_Beep.Click += new System.EventHandler(this.MI_Beep_Click);
            // 
            // MI_Language
            // 
            this.MI_Language.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MI_Chinese,
            this.MI_English});
            this.MI_Language.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.MI_Language.Name = "MI_Language";
            this.MI_Language.Size = new System.Drawing.Size(86, 22);
            this.MI_Language.Text = "&Language";
            // 
            // MI_Chinese
            // 
            this.MI_Chinese.Name = "MI_Chinese";
            this.MI_Chinese.Size = new System.Drawing.Size(133, 22);
            this.MI_Chinese.Text = "中文(&C)";
            // 
            // MI_English
            // 
            this.MI_English.Name = "MI_English";
            this.MI_English.Size = new System.Drawing.Size(133, 22);
            this.MI_English.Text = "&English";
            // 
            // tsBtn
            // 
            this.tsBtn.Arrow = System.Drawing.Color.White;
            this.tsBtn.Back = System.Drawing.Color.White;
            this.tsBtn.BackColor = System.Drawing.Color.Transparent;
            this.tsBtn.BackRadius = 4;
            this.tsBtn.BackRectangle = new System.Drawing.Rectangle(10, 10, 10, 10);
            this.tsBtn.Base = System.Drawing.Color.Transparent;
            this.tsBtn.BaseFore = System.Drawing.Color.Black;
            this.tsBtn.BaseForeAnamorphosis = false;
            this.tsBtn.BaseForeAnamorphosisBorder = 4;
            this.tsBtn.BaseForeAnamorphosisColor = System.Drawing.Color.White;
            this.tsBtn.BaseHoverFore = System.Drawing.Color.White;
            this.tsBtn.BaseItemAnamorphosis = true;
            this.tsBtn.BaseItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(93)))), ((int)(((byte)(93)))));
            this.tsBtn.BaseItemBorderShow = true;
            this.tsBtn.BaseItemDown = ((System.Drawing.Image)(resources.GetObject("tsBtn.BaseItemDown")));
            this.tsBtn.BaseItemHover = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tsBtn.BaseItemMouse = ((System.Drawing.Image)(resources.GetObject("tsBtn.BaseItemMouse")));
            this.tsBtn.BaseItemPressed = System.Drawing.Color.Transparent;
            this.tsBtn.BaseItemRadius = 2;
            this.tsBtn.BaseItemRadiusStyle = CCWin.SkinClass.RoundStyle.All;
            this.tsBtn.BaseItemSplitter = System.Drawing.Color.Transparent;
            this.tsBtn.DropDownImageSeparator = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.tsBtn.Fore = System.Drawing.Color.Black;
            this.tsBtn.GripMargin = new System.Windows.Forms.Padding(2, 2, 4, 2);
            this.tsBtn.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsBtn.HoverFore = System.Drawing.Color.White;
            this.tsBtn.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsBtn.ItemAnamorphosis = false;
            this.tsBtn.ItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.tsBtn.ItemBorderShow = false;
            this.tsBtn.ItemHover = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.tsBtn.ItemPressed = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.tsBtn.ItemRadius = 1;
            this.tsBtn.ItemRadiusStyle = CCWin.SkinClass.RoundStyle.None;
            this.tsBtn.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel7,
            this.tBtnConn,
            this.toolStripLabel2,
            this.tBtnDisconn,
            this.toolStripLabel5,
            this.tBtnScanConfig,
            this.toolStripLabel4,
            this.tBtnScanTID,
            this.toolStripLabel1,
            this.tBtnScan,
            this.toolStripLabel3,
            this.tBtnStop,
            this.toolStripLabel6,
            this.tBtnClean,
            this.toolStripLabel8,
            this.tBtnResset});
            this.tsBtn.Location = new System.Drawing.Point(3, 51);
            this.tsBtn.Name = "tsBtn";
            this.tsBtn.RadiusStyle = CCWin.SkinClass.RoundStyle.All;
            this.tsBtn.Size = new System.Drawing.Size(1018, 39);
            this.tsBtn.Stretch = true;
            this.tsBtn.TabIndex = 125;
            this.tsBtn.Text = "skinToolStrip2";
            this.tsBtn.TitleAnamorphosis = false;
            this.tsBtn.TitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(228)))), ((int)(((byte)(236)))));
            this.tsBtn.TitleRadius = 4;
            this.tsBtn.TitleRadiusStyle = CCWin.SkinClass.RoundStyle.All;
            // 
            // toolStripLabel7
            // 
            this.toolStripLabel7.AutoSize = false;
            this.toolStripLabel7.Name = "toolStripLabel7";
            this.toolStripLabel7.Size = new System.Drawing.Size(22, 35);
            // 
            // tBtnConn
            // 
            this.tBtnConn.AutoSize = false;
            this.tBtnConn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tBtnConn.Image = ((System.Drawing.Image)(resources.GetObject("tBtnConn.Image")));
            this.tBtnConn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tBtnConn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnConn.Margin = new System.Windows.Forms.Padding(1);
            this.tBtnConn.Name = "tBtnConn";
            this.tBtnConn.Size = new System.Drawing.Size(36, 36);
            this.tBtnConn.Text = "建立连接";
            this.tBtnConn.Click += new System.EventHandler(this.tBtnConn_Click);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.AutoSize = false;
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(22, 35);
            // 
            // tBtnDisconn
            // 
            this.tBtnDisconn.AutoSize = false;
            this.tBtnDisconn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tBtnDisconn.Enabled = false;
            this.tBtnDisconn.Image = ((System.Drawing.Image)(resources.GetObject("tBtnDisconn.Image")));
            this.tBtnDisconn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tBtnDisconn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnDisconn.Margin = new System.Windows.Forms.Padding(1);
            this.tBtnDisconn.Name = "tBtnDisconn";
            this.tBtnDisconn.Size = new System.Drawing.Size(36, 36);
            this.tBtnDisconn.Text = "断开连接";
            this.tBtnDisconn.Click += new System.EventHandler(this.tBtnDisconn_Click);
            // 
            // toolStripLabel5
            // 
            this.toolStripLabel5.AutoSize = false;
            this.toolStripLabel5.Name = "toolStripLabel5";
            this.toolStripLabel5.Size = new System.Drawing.Size(22, 35);
            // 
            // tBtnScanConfig
            // 
            this.tBtnScanConfig.AutoSize = false;
            this.tBtnScanConfig.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tBtnScanConfig.Enabled = false;
            this.tBtnScanConfig.Image = ((System.Drawing.Image)(resources.GetObject("tBtnScanConfig.Image")));
            this.tBtnScanConfig.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tBtnScanConfig.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnScanConfig.Margin = new System.Windows.Forms.Padding(1);
            this.tBtnScanConfig.Name = "tBtnScanConfig";
            this.tBtnScanConfig.Size = new System.Drawing.Size(36, 36);
            this.tBtnScanConfig.Text = "扫描配置";
            this.tBtnScanConfig.Click += new System.EventHandler(this.tBtnScanConfig_Click);
            // 
            // toolStripLabel4
            // 
            this.toolStripLabel4.AutoSize = false;
            this.toolStripLabel4.Name = "toolStripLabel4";
            this.toolStripLabel4.Size = new System.Drawing.Size(22, 35);
            // 
            // tBtnScanTID
            // 
            this.tBtnScanTID.AutoSize = false;
            this.tBtnScanTID.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tBtnScanTID.Enabled = false;
            this.tBtnScanTID.Image = ((System.Drawing.Image)(resources.GetObject("tBtnScanTID.Image")));
            this.tBtnScanTID.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tBtnScanTID.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnScanTID.Name = "tBtnScanTID";
            this.tBtnScanTID.Size = new System.Drawing.Size(36, 36);
            this.tBtnScanTID.Text = "toolStripButton1";
            this.tBtnScanTID.Click += new System.EventHandler(this.tBtnScanTID_Click);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.AutoSize = false;
            this.toolStripLabel1.Enabled = false;
            this.toolStripLabel1.ForeColor = System.Drawing.Color.Transparent;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(22, 35);
            // 
            // tBtnScan
            // 
            this.tBtnScan.AutoSize = false;
            this.tBtnScan.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tBtnScan.Enabled = false;
            this.tBtnScan.Image = ((System.Drawing.Image)(resources.GetObject("tBtnScan.Image")));
            this.tBtnScan.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tBtnScan.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnScan.Margin = new System.Windows.Forms.Padding(1);
            this.tBtnScan.Name = "tBtnScan";
            this.tBtnScan.Size = new System.Drawing.Size(36, 36);
            this.tBtnScan.Text = "扫描标签";
            this.tBtnScan.Click += new System.EventHandler(this.tBtnScan_Click);
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.AutoSize = false;
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new System.Drawing.Size(22, 35);
            // 
            // tBtnStop
            // 
            this.tBtnStop.AutoSize = false;
            this.tBtnStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tBtnStop.Enabled = false;
            this.tBtnStop.Image = ((System.Drawing.Image)(resources.GetObject("tBtnStop.Image")));
            this.tBtnStop.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tBtnStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnStop.Margin = new System.Windows.Forms.Padding(1);
            this.tBtnStop.Name = "tBtnStop";
            this.tBtnStop.Size = new System.Drawing.Size(36, 36);
            this.tBtnStop.Text = "停止扫描";
            this.tBtnStop.Click += new System.EventHandler(this.tBtnStop_Click);
            // 
            // toolStripLabel6
            // 
            this.toolStripLabel6.AutoSize = false;
            this.toolStripLabel6.Name = "toolStripLabel6";
            this.toolStripLabel6.Size = new System.Drawing.Size(22, 35);
            // 
            // tBtnClean
            // 
            this.tBtnClean.AutoSize = false;
            this.tBtnClean.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tBtnClean.Image = ((System.Drawing.Image)(resources.GetObject("tBtnClean.Image")));
            this.tBtnClean.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tBtnClean.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnClean.Margin = new System.Windows.Forms.Padding(1);
            this.tBtnClean.Name = "tBtnClean";
            this.tBtnClean.Size = new System.Drawing.Size(36, 36);
            this.tBtnClean.Text = "清空显示";
            this.tBtnClean.Click += new System.EventHandler(this.tBtnClean_Click);
            // 
            // toolStripLabel8
            // 
            this.toolStripLabel8.AutoSize = false;
            this.toolStripLabel8.Enabled = false;
            this.toolStripLabel8.ForeColor = System.Drawing.Color.Transparent;
            this.toolStripLabel8.Name = "toolStripLabel8";
            this.toolStripLabel8.Size = new System.Drawing.Size(22, 35);
            // 
            // tBtnResset
            // 
            this.tBtnResset.AutoSize = false;
            this.tBtnResset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tBtnResset.Enabled = false;
            this.tBtnResset.Image = ((System.Drawing.Image)(resources.GetObject("tBtnResset.Image")));
            this.tBtnResset.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tBtnResset.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnResset.Margin = new System.Windows.Forms.Padding(1);
            this.tBtnResset.Name = "tBtnResset";
            this.tBtnResset.Size = new System.Drawing.Size(36, 36);
            this.tBtnResset.Text = "重启读写器";
            this.tBtnResset.Click += new System.EventHandler(this.tBtnResset_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.EPC,
            this.TID,
            this.UserData,
            this.InOut,
            this.ReadCount,
            this.RSSI,
            this.ANT11,
            this.ANT12,
            this.ANT13,
            this.ANT14,
            this.ANT15,
            this.ANT16,
            this.ANT17,
            this.ANT18,
            this.ANT21,
            this.ANT22,
            this.ANT23,
            this.ANT24,
            this.ANT25,
            this.ANT26,
            this.ANT27,
            this.ANT28,
            this.Time,
            this.Reader});
            this.dataGridView1.ContextMenuStrip = this.contextMenuStrip1;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(235)))), ((int)(((byte)(253)))));
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(3, 100);
            this.dataGridView1.Margin = new System.Windows.Forms.Padding(0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView1.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(738, 597);
            this.dataGridView1.TabIndex = 126;
            this.dataGridView1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
            this.dataGridView1.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dataGridView1_RowPostPaint);
            // 
            // EPC
            // 
            this.EPC.DataPropertyName = "EPC";
            this.EPC.HeaderText = "EPC";
            this.EPC.Name = "EPC";
            this.EPC.ReadOnly = true;
            // 
            // TID
            // 
            this.TID.DataPropertyName = "TID";
            this.TID.HeaderText = "TID";
            this.TID.Name = "TID";
            this.TID.ReadOnly = true;
            // 
            // UserData
            // 
            this.UserData.DataPropertyName = "UserData";
            this.UserData.HeaderText = "UserData";
            this.UserData.MinimumWidth = 100;
            this.UserData.Name = "UserData";
            this.UserData.ReadOnly = true;
            // 
            // InOut
            // 
            this.InOut.DataPropertyName = "InOut";
            this.InOut.HeaderText = "InOut";
            this.InOut.Name = "InOut";
            this.InOut.ReadOnly = true;
            this.InOut.ToolTipText = "InOut";
            // 
            // ReadCount
            // 
            this.ReadCount.DataPropertyName = "TotalCount";
            this.ReadCount.HeaderText = "ReadCount";
            this.ReadCount.Name = "ReadCount";
            this.ReadCount.ReadOnly = true;
            // 
            // RSSI
            // 
            this.RSSI.DataPropertyName = "RSSI";
            this.RSSI.HeaderText = "RSSI(dBm)";
            this.RSSI.Name = "RSSI";
            this.RSSI.ReadOnly = true;
            // 
            // ANT11
            // 
            this.ANT11.DataPropertyName = "ANT11";
            this.ANT11.HeaderText = "Ant1 R1";
            this.ANT11.Name = "ANT11";
            this.ANT11.ReadOnly = true;
            this.ANT11.Visible = false;
            // 
            // ANT12
            // 
            this.ANT12.DataPropertyName = "ANT12";
            this.ANT12.HeaderText = "Ant2 R1";
            this.ANT12.Name = "ANT12";
            this.ANT12.ReadOnly = true;
            this.ANT12.Visible = false;
            // 
            // ANT13
            // 
            this.ANT13.DataPropertyName = "ANT13";
            this.ANT13.HeaderText = "Ant3 R1";
            this.ANT13.Name = "ANT13";
            this.ANT13.ReadOnly = true;
            this.ANT13.Visible = false;
            // 
            // ANT14
            // 
            this.ANT14.DataPropertyName = "ANT14";
            this.ANT14.HeaderText = "Ant4 R1";
            this.ANT14.Name = "ANT14";
            this.ANT14.ReadOnly = true;
            this.ANT14.Visible = false;
            // 
            // ANT15
            // 
            this.ANT15.DataPropertyName = "ANT15";
            this.ANT15.HeaderText = "Ant5 R1";
            this.ANT15.Name = "ANT15";
            this.ANT15.ReadOnly = true;
            this.ANT15.Visible = false;
            // 
            // ANT16
            // 
            this.ANT16.DataPropertyName = "ANT16";
            this.ANT16.HeaderText = "Ant6 R1";
            this.ANT16.Name = "ANT16";
            this.ANT16.ReadOnly = true;
            this.ANT16.Visible = false;
            // 
            // ANT17
            // 
            this.ANT17.DataPropertyName = "ANT17";
            this.ANT17.HeaderText = "Ant7 R1";
            this.ANT17.Name = "ANT17";
            this.ANT17.ReadOnly = true;
            this.ANT17.Visible = false;
            // 
            // ANT18
            // 
            this.ANT18.DataPropertyName = "ANT18";
            this.ANT18.HeaderText = "Ant8 R1";
            this.ANT18.Name = "ANT18";
            this.ANT18.ReadOnly = true;
            this.ANT18.Visible = false;
            // 
            // ANT21
            // 
            this.ANT21.DataPropertyName = "ANT21";
            this.ANT21.HeaderText = "Ant1 R2";
            this.ANT21.Name = "ANT21";
            this.ANT21.ReadOnly = true;
            this.ANT21.Visible = false;
            // 
            // ANT22
            // 
            this.ANT22.DataPropertyName = "ANT22";
            this.ANT22.HeaderText = "Ant2 R2";
            this.ANT22.Name = "ANT22";
            this.ANT22.ReadOnly = true;
            this.ANT22.Visible = false;
            // 
            // ANT23
            // 
            this.ANT23.DataPropertyName = "ANT23";
            this.ANT23.HeaderText = "Ant3 R2";
            this.ANT23.Name = "ANT23";
            this.ANT23.ReadOnly = true;
            this.ANT23.Visible = false;
            // 
            // ANT24
            // 
            this.ANT24.DataPropertyName = "ANT24";
            this.ANT24.HeaderText = "Ant4 R2";
            this.ANT24.Name = "ANT24";
            this.ANT24.ReadOnly = true;
            this.ANT24.Visible = false;
            // 
            // ANT25
            // 
            this.ANT25.DataPropertyName = "ANT25";
            this.ANT25.HeaderText = "Ant5 R2";
            this.ANT25.Name = "ANT25";
            this.ANT25.ReadOnly = true;
            this.ANT25.Visible = false;
            // 
            // ANT26
            // 
            this.ANT26.DataPropertyName = "ANT26";
            this.ANT26.HeaderText = "Ant6 R2";
            this.ANT26.Name = "ANT26";
            this.ANT26.ReadOnly = true;
            this.ANT26.Visible = false;
            // 
            // ANT27
            // 
            this.ANT27.DataPropertyName = "ANT27";
            this.ANT27.HeaderText = "Ant7 R2";
            this.ANT27.Name = "ANT27";
            this.ANT27.ReadOnly = true;
            this.ANT27.Visible = false;
            // 
            // ANT28
            // 
            this.ANT28.DataPropertyName = "ANT28";
            this.ANT28.HeaderText = "Ant8 R2";
            this.ANT28.Name = "ANT28";
            this.ANT28.ReadOnly = true;
            this.ANT28.Visible = false;
            // 
            // Time
            // 
            this.Time.DataPropertyName = "Time";
            this.Time.HeaderText = "TimeStamp ";
            this.Time.Name = "Time";
            this.Time.ReadOnly = true;
            // 
            // Reader
            // 
            this.Reader.DataPropertyName = "Reader";
            this.Reader.HeaderText = "Portal";
            this.Reader.Name = "Reader";
            this.Reader.ReadOnly = true;
            this.Reader.Visible = false;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TSMI_EPC,
            this.TSMI_TID,
            this.TSMI_ReadCount,
            this.TSMI_RSSI,
            this.TSMI_Antenna,
            this.TSMI_Time});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(146, 136);
            // 
            // TSMI_EPC
            // 
            this.TSMI_EPC.Checked = true;
            this.TSMI_EPC.CheckOnClick = true;
            this.TSMI_EPC.CheckState = System.Windows.Forms.CheckState.Checked;
            this.TSMI_EPC.Name = "TSMI_EPC";
            this.TSMI_EPC.Size = new System.Drawing.Size(145, 22);
            this.TSMI_EPC.Text = "EPC";
            this.TSMI_EPC.CheckedChanged += new System.EventHandler(this.ToolStripMenuItem_CheckedChanged);
            // 
            // TSMI_TID
            // 
            this.TSMI_TID.Checked = true;
            this.TSMI_TID.CheckOnClick = true;
            this.TSMI_TID.CheckState = System.Windows.Forms.CheckState.Checked;
            this.TSMI_TID.Name = "TSMI_TID";
            this.TSMI_TID.Size = new System.Drawing.Size(145, 22);
            this.TSMI_TID.Text = "TID";
            this.TSMI_TID.CheckedChanged += new System.EventHandler(this.ToolStripMenuItem_CheckedChanged);
            // 
            // TSMI_ReadCount
            // 
            this.TSMI_ReadCount.Checked = true;
            this.TSMI_ReadCount.CheckOnClick = true;
            this.TSMI_ReadCount.CheckState = System.Windows.Forms.CheckState.Checked;
            this.TSMI_ReadCount.Name = "TSMI_ReadCount";
            this.TSMI_ReadCount.Size = new System.Drawing.Size(145, 22);
            this.TSMI_ReadCount.Text = "ReadCount";
            this.TSMI_ReadCount.CheckedChanged += new System.EventHandler(this.ToolStripMenuItem_CheckedChanged);
            // 
            // TSMI_RSSI
            // 
            this.TSMI_RSSI.Checked = true;
            this.TSMI_RSSI.CheckOnClick = true;
            this.TSMI_RSSI.CheckState = System.Windows.Forms.CheckState.Checked;
            this.TSMI_RSSI.Name = "TSMI_RSSI";
            this.TSMI_RSSI.Size = new System.Drawing.Size(145, 22);
            this.TSMI_RSSI.Text = "RSSI";
            this.TSMI_RSSI.CheckedChanged += new System.EventHandler(this.ToolStripMenuItem_CheckedChanged);
            // 
            // TSMI_Antenna
            // 
            this.TSMI_Antenna.Checked = true;
            this.TSMI_Antenna.CheckOnClick = true;
            this.TSMI_Antenna.CheckState = System.Windows.Forms.CheckState.Checked;
            this.TSMI_Antenna.Name = "TSMI_Antenna";
            this.TSMI_Antenna.Size = new System.Drawing.Size(145, 22);
            this.TSMI_Antenna.Text = "Antenna";
            this.TSMI_Antenna.CheckedChanged += new System.EventHandler(this.ToolStripMenuItem_CheckedChanged);
            // 
            // TSMI_Time
            // 
            this.TSMI_Time.Checked = true;
            this.TSMI_Time.CheckOnClick = true;
            this.TSMI_Time.CheckState = System.Windows.Forms.CheckState.Checked;
            this.TSMI_Time.Name = "TSMI_Time";
            this.TSMI_Time.Size = new System.Drawing.Size(145, 22);
            this.TSMI_Time.Text = "TimeStamp ";
            this.TSMI_Time.CheckedChanged += new System.EventHandler(this.ToolStripMenuItem_CheckedChanged);
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.Transparent;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(3, 722);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1018, 22);
            this.statusStrip1.TabIndex = 127;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.ForeColor = System.Drawing.Color.Black;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("华文楷体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.label6.Location = new System.Drawing.Point(205, 21);
            this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(61, 36);
            this.label6.TabIndex = 2;
            this.label6.Text = "Tag";
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Font = new System.Drawing.Font("华文楷体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.label5.Location = new System.Drawing.Point(189, 57);
            this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 46);
            this.label5.TabIndex = 3;
            this.label5.Text = "T/S";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("华文楷体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.label4.Location = new System.Drawing.Point(189, 107);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 46);
            this.label4.TabIndex = 4;
            this.label4.Text = "T/S";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTagTotal
            // 
            this.lblTagTotal.Font = new System.Drawing.Font("华文楷体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTagTotal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.lblTagTotal.Location = new System.Drawing.Point(2, 10);
            this.lblTagTotal.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTagTotal.Name = "lblTagTotal";
            this.lblTagTotal.Size = new System.Drawing.Size(276, 46);
            this.lblTagTotal.TabIndex = 1;
            this.lblTagTotal.Text = "   标签总数：";
            this.lblTagTotal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblAvgSpeed
            // 
            this.lblAvgSpeed.BackColor = System.Drawing.Color.Transparent;
            this.lblAvgSpeed.Font = new System.Drawing.Font("华文楷体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblAvgSpeed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.lblAvgSpeed.Location = new System.Drawing.Point(2, 58);
            this.lblAvgSpeed.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblAvgSpeed.Name = "lblAvgSpeed";
            this.lblAvgSpeed.Size = new System.Drawing.Size(276, 46);
            this.lblAvgSpeed.TabIndex = 1;
            this.lblAvgSpeed.Text = "   平均速率：";
            this.lblAvgSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSpeed
            // 
            this.lblSpeed.Font = new System.Drawing.Font("华文楷体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSpeed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.lblSpeed.Location = new System.Drawing.Point(2, 106);
            this.lblSpeed.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSpeed.Name = "lblSpeed";
            this.lblSpeed.Size = new System.Drawing.Size(276, 46);
            this.lblSpeed.TabIndex = 1;
            this.lblSpeed.Text = "   即时速率：";
            this.lblSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pRight
            // 
            this.pRight.Controls.Add(this.pReader2);
            this.pRight.Controls.Add(this.pReader1);
            this.pRight.Controls.Add(this.pic8);
            this.pRight.Controls.Add(this.pic7);
            this.pRight.Controls.Add(this.pic6);
            this.pRight.Controls.Add(this.pic5);
            this.pRight.Controls.Add(this.pic4);
            this.pRight.Controls.Add(this.pic3);
            this.pRight.Controls.Add(this.pic2);
            this.pRight.Controls.Add(this.pic1);
            this.pRight.Controls.Add(this.label3);
            this.pRight.Controls.Add(this.label8);
            this.pRight.Controls.Add(this.label1);
            this.pRight.Controls.Add(this.label6);
            this.pRight.Controls.Add(this.label5);
            this.pRight.Controls.Add(this.label4);
            this.pRight.Controls.Add(this.lblTagTotal);
            this.pRight.Controls.Add(this.lblAvgSpeed);
            this.pRight.Controls.Add(this.lblSpeed);
            this.pRight.Controls.Add(this.lblReadTime);
            this.pRight.Controls.Add(this.label2);
            this.pRight.Controls.Add(this.lblInter);
            this.pRight.Controls.Add(this.lblState);
            this.pRight.Controls.Add(this.lblOut);
            this.pRight.Controls.Add(this.lblIn);
            this.pRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pRight.Location = new System.Drawing.Point(741, 100);
            this.pRight.Name = "pRight";
            this.pRight.Size = new System.Drawing.Size(280, 622);
            this.pRight.TabIndex = 132;
            this.pRight.Paint += new System.Windows.Forms.PaintEventHandler(this.pRight_Paint);
            // 
            // pReader2
            // 
            this.pReader2.Controls.Add(this.lblReader2);
            this.pReader2.Controls.Add(this.ckbAnt25);
            this.pReader2.Controls.Add(this.ckbAnt26);
            this.pReader2.Controls.Add(this.ckbAnt21);
            this.pReader2.Controls.Add(this.ckbAnt27);
            this.pReader2.Controls.Add(this.ckbAnt22);
            this.pReader2.Controls.Add(this.ckbAnt28);
            this.pReader2.Controls.Add(this.ckbAnt23);
            this.pReader2.Controls.Add(this.ckbAnt24);
            this.pReader2.Location = new System.Drawing.Point(8, 431);
            this.pReader2.Name = "pReader2";
            this.pReader2.Size = new System.Drawing.Size(266, 61);
            this.pReader2.TabIndex = 143;
            // 
            // lblReader2
            // 
            this.lblReader2.AutoSize = true;
            this.lblReader2.ForeColor = System.Drawing.Color.Black;
            this.lblReader2.Location = new System.Drawing.Point(6, 3);
            this.lblReader2.Name = "lblReader2";
            this.lblReader2.Size = new System.Drawing.Size(47, 12);
            this.lblReader2.TabIndex = 141;
            this.lblReader2.Text = "Reader2";
            // 
            // ckbAnt25
            // 
            this.ckbAnt25.AutoSize = true;
            this.ckbAnt25.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbAnt25.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.ckbAnt25.Location = new System.Drawing.Point(6, 38);
            this.ckbAnt25.Name = "ckbAnt25";
            this.ckbAnt25.Size = new System.Drawing.Size(59, 20);
            this.ckbAnt25.TabIndex = 137;
            this.ckbAnt25.Text = "Ant5";
            this.ckbAnt25.UseVisualStyleBackColor = true;
            this.ckbAnt25.Click += new System.EventHandler(this.ckbReader2Ant_Click);
            // 
            // ckbAnt26
            // 
            this.ckbAnt26.AutoSize = true;
            this.ckbAnt26.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbAnt26.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.ckbAnt26.Location = new System.Drawing.Point(71, 38);
            this.ckbAnt26.Name = "ckbAnt26";
            this.ckbAnt26.Size = new System.Drawing.Size(59, 20);
            this.ckbAnt26.TabIndex = 137;
            this.ckbAnt26.Text = "Ant6";
            this.ckbAnt26.UseVisualStyleBackColor = true;
            this.ckbAnt26.Click += new System.EventHandler(this.ckbReader2Ant_Click);
            // 
            // ckbAnt21
            // 
            this.ckbAnt21.AutoSize = true;
            this.ckbAnt21.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbAnt21.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.ckbAnt21.Location = new System.Drawing.Point(6, 17);
            this.ckbAnt21.Name = "ckbAnt21";
            this.ckbAnt21.Size = new System.Drawing.Size(59, 20);
            this.ckbAnt21.TabIndex = 137;
            this.ckbAnt21.Text = "Ant1";
            this.ckbAnt21.UseVisualStyleBackColor = true;
            this.ckbAnt21.Click += new System.EventHandler(this.ckbReader2Ant_Click);
            // 
            // ckbAnt27
            // 
            this.ckbAnt27.AutoSize = true;
            this.ckbAnt27.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbAnt27.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.ckbAnt27.Location = new System.Drawing.Point(136, 38);
            this.ckbAnt27.Name = "ckbAnt27";
            this.ckbAnt27.Size = new System.Drawing.Size(59, 20);
            this.ckbAnt27.TabIndex = 137;
            this.ckbAnt27.Text = "Ant7";
            this.ckbAnt27.UseVisualStyleBackColor = true;
            this.ckbAnt27.Click += new System.EventHandler(this.ckbReader2Ant_Click);
            // 
            // ckbAnt22
            // 
            this.ckbAnt22.AutoSize = true;
            this.ckbAnt22.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbAnt22.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.ckbAnt22.Location = new System.Drawing.Point(71, 17);
            this.ckbAnt22.Name = "ckbAnt22";
            this.ckbAnt22.Size = new System.Drawing.Size(59, 20);
            this.ckbAnt22.TabIndex = 137;
            this.ckbAnt22.Text = "Ant2";
            this.ckbAnt22.UseVisualStyleBackColor = true;
            this.ckbAnt22.Click += new System.EventHandler(this.ckbReader2Ant_Click);
            // 
            // ckbAnt28
            // 
            this.ckbAnt28.AutoSize = true;
            this.ckbAnt28.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbAnt28.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.ckbAnt28.Location = new System.Drawing.Point(201, 38);
            this.ckbAnt28.Name = "ckbAnt28";
            this.ckbAnt28.Size = new System.Drawing.Size(59, 20);
            this.ckbAnt28.TabIndex = 137;
            this.ckbAnt28.Text = "Ant8";
            this.ckbAnt28.UseVisualStyleBackColor = true;
            this.ckbAnt28.Click += new System.EventHandler(this.ckbReader2Ant_Click);
            // 
            // ckbAnt23
            // 
            this.ckbAnt23.AutoSize = true;
            this.ckbAnt23.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbAnt23.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.ckbAnt23.Location = new System.Drawing.Point(136, 17);
            this.ckbAnt23.Name = "ckbAnt23";
            this.ckbAnt23.Size = new System.Drawing.Size(59, 20);
            this.ckbAnt23.TabIndex = 137;
            this.ckbAnt23.Text = "Ant3";
            this.ckbAnt23.UseVisualStyleBackColor = true;
            this.ckbAnt23.Click += new System.EventHandler(this.ckbReader2Ant_Click);
            // 
            // ckbAnt24
            // 
            this.ckbAnt24.AutoSize = true;
            this.ckbAnt24.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbAnt24.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.ckbAnt24.Location = new System.Drawing.Point(201, 17);
            this.ckbAnt24.Name = "ckbAnt24";
            this.ckbAnt24.Size = new System.Drawing.Size(59, 20);
            this.ckbAnt24.TabIndex = 137;
            this.ckbAnt24.Text = "Ant4";
            this.ckbAnt24.UseVisualStyleBackColor = true;
            this.ckbAnt24.Click += new System.EventHandler(this.ckbReader2Ant_Click);
            // 
            // pReader1
            // 
            this.pReader1.Controls.Add(this.lblReader1);
            this.pReader1.Controls.Add(this.ckbAnt15);
            this.pReader1.Controls.Add(this.ckbAnt16);
            this.pReader1.Controls.Add(this.ckbAnt11);
            this.pReader1.Controls.Add(this.ckbAnt17);
            this.pReader1.Controls.Add(this.ckbAnt12);
            this.pReader1.Controls.Add(this.ckbAnt18);
            this.pReader1.Controls.Add(this.ckbAnt13);
            this.pReader1.Controls.Add(this.ckbAnt14);
            this.pReader1.Location = new System.Drawing.Point(7, 364);
            this.pReader1.Name = "pReader1";
            this.pReader1.Size = new System.Drawing.Size(267, 61);
            this.pReader1.TabIndex = 144;
            // 
            // lblReader1
            // 
            this.lblReader1.AutoSize = true;
            this.lblReader1.ForeColor = System.Drawing.Color.Black;
            this.lblReader1.Location = new System.Drawing.Point(6, 2);
            this.lblReader1.Name = "lblReader1";
            this.lblReader1.Size = new System.Drawing.Size(47, 12);
            this.lblReader1.TabIndex = 141;
            this.lblReader1.Text = "Reader1";
            // 
            // ckbAnt15
            // 
            this.ckbAnt15.AutoSize = true;
            this.ckbAnt15.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbAnt15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.ckbAnt15.Location = new System.Drawing.Point(6, 37);
            this.ckbAnt15.Name = "ckbAnt15";
            this.ckbAnt15.Size = new System.Drawing.Size(59, 20);
            this.ckbAnt15.TabIndex = 137;
            this.ckbAnt15.Text = "Ant5";
            this.ckbAnt15.UseVisualStyleBackColor = true;
            this.ckbAnt15.Click += new System.EventHandler(this.ckbReader1Ant_Click);
            // 
            // ckbAnt16
            // 
            this.ckbAnt16.AutoSize = true;
            this.ckbAnt16.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbAnt16.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.ckbAnt16.Location = new System.Drawing.Point(71, 37);
            this.ckbAnt16.Name = "ckbAnt16";
            this.ckbAnt16.Size = new System.Drawing.Size(59, 20);
            this.ckbAnt16.TabIndex = 137;
            this.ckbAnt16.Text = "Ant6";
            this.ckbAnt16.UseVisualStyleBackColor = true;
            this.ckbAnt16.Click += new System.EventHandler(this.ckbReader1Ant_Click);
            // 
            // ckbAnt11
            // 
            this.ckbAnt11.AutoSize = true;
            this.ckbAnt11.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbAnt11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.ckbAnt11.Location = new System.Drawing.Point(6, 16);
            this.ckbAnt11.Name = "ckbAnt11";
            this.ckbAnt11.Size = new System.Drawing.Size(59, 20);
            this.ckbAnt11.TabIndex = 137;
            this.ckbAnt11.Text = "Ant1";
            this.ckbAnt11.UseVisualStyleBackColor = true;
            this.ckbAnt11.Click += new System.EventHandler(this.ckbReader1Ant_Click);
            // 
            // ckbAnt17
            // 
            this.ckbAnt17.AutoSize = true;
            this.ckbAnt17.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbAnt17.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.ckbAnt17.Location = new System.Drawing.Point(136, 37);
            this.ckbAnt17.Name = "ckbAnt17";
            this.ckbAnt17.Size = new System.Drawing.Size(59, 20);
            this.ckbAnt17.TabIndex = 137;
            this.ckbAnt17.Text = "Ant7";
            this.ckbAnt17.UseVisualStyleBackColor = true;
            this.ckbAnt17.Click += new System.EventHandler(this.ckbReader1Ant_Click);
            // 
            // ckbAnt12
            // 
            this.ckbAnt12.AutoSize = true;
            this.ckbAnt12.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbAnt12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.ckbAnt12.Location = new System.Drawing.Point(71, 16);
            this.ckbAnt12.Name = "ckbAnt12";
            this.ckbAnt12.Size = new System.Drawing.Size(59, 20);
            this.ckbAnt12.TabIndex = 137;
            this.ckbAnt12.Text = "Ant2";
            this.ckbAnt12.UseVisualStyleBackColor = true;
            this.ckbAnt12.Click += new System.EventHandler(this.ckbReader1Ant_Click);
            // 
            // ckbAnt18
            // 
            this.ckbAnt18.AutoSize = true;
            this.ckbAnt18.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbAnt18.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.ckbAnt18.Location = new System.Drawing.Point(201, 37);
            this.ckbAnt18.Name = "ckbAnt18";
            this.ckbAnt18.Size = new System.Drawing.Size(59, 20);
            this.ckbAnt18.TabIndex = 137;
            this.ckbAnt18.Text = "Ant8";
            this.ckbAnt18.UseVisualStyleBackColor = true;
            this.ckbAnt18.Click += new System.EventHandler(this.ckbReader1Ant_Click);
            // 
            // ckbAnt13
            // 
            this.ckbAnt13.AutoSize = true;
            this.ckbAnt13.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbAnt13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.ckbAnt13.Location = new System.Drawing.Point(136, 16);
            this.ckbAnt13.Name = "ckbAnt13";
            this.ckbAnt13.Size = new System.Drawing.Size(59, 20);
            this.ckbAnt13.TabIndex = 137;
            this.ckbAnt13.Text = "Ant3";
            this.ckbAnt13.UseVisualStyleBackColor = true;
            this.ckbAnt13.Click += new System.EventHandler(this.ckbReader1Ant_Click);
            // 
            // ckbAnt14
            // 
            this.ckbAnt14.AutoSize = true;
            this.ckbAnt14.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbAnt14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.ckbAnt14.Location = new System.Drawing.Point(201, 16);
            this.ckbAnt14.Name = "ckbAnt14";
            this.ckbAnt14.Size = new System.Drawing.Size(59, 20);
            this.ckbAnt14.TabIndex = 137;
            this.ckbAnt14.Text = "Ant4";
            this.ckbAnt14.UseVisualStyleBackColor = true;
            this.ckbAnt14.Click += new System.EventHandler(this.ckbReader1Ant_Click);
            // 
            // pic8
            // 
            this.pic8.Image = ((System.Drawing.Image)(resources.GetObject("pic8.Image")));
            this.pic8.Location = new System.Drawing.Point(245, 506);
            this.pic8.Margin = new System.Windows.Forms.Padding(0);
            this.pic8.Name = "pic8";
            this.pic8.Size = new System.Drawing.Size(16, 16);
            this.pic8.TabIndex = 139;
            this.pic8.TabStop = false;
            // 
            // pic7
            // 
            this.pic7.Image = ((System.Drawing.Image)(resources.GetObject("pic7.Image")));
            this.pic7.InitialImage = ((System.Drawing.Image)(resources.GetObject("pic7.InitialImage")));
            this.pic7.Location = new System.Drawing.Point(212, 506);
            this.pic7.Margin = new System.Windows.Forms.Padding(0);
            this.pic7.Name = "pic7";
            this.pic7.Size = new System.Drawing.Size(16, 16);
            this.pic7.TabIndex = 139;
            this.pic7.TabStop = false;
            // 
            // pic6
            // 
            this.pic6.Image = ((System.Drawing.Image)(resources.GetObject("pic6.Image")));
            this.pic6.Location = new System.Drawing.Point(179, 506);
            this.pic6.Margin = new System.Windows.Forms.Padding(0);
            this.pic6.Name = "pic6";
            this.pic6.Size = new System.Drawing.Size(16, 16);
            this.pic6.TabIndex = 139;
            this.pic6.TabStop = false;
            // 
            // pic5
            // 
            this.pic5.Image = ((System.Drawing.Image)(resources.GetObject("pic5.Image")));
            this.pic5.Location = new System.Drawing.Point(146, 506);
            this.pic5.Margin = new System.Windows.Forms.Padding(0);
            this.pic5.Name = "pic5";
            this.pic5.Size = new System.Drawing.Size(16, 16);
            this.pic5.TabIndex = 139;
            this.pic5.TabStop = false;
            // 
            // pic4
            // 
            this.pic4.Image = ((System.Drawing.Image)(resources.GetObject("pic4.Image")));
            this.pic4.InitialImage = ((System.Drawing.Image)(resources.GetObject("pic4.InitialImage")));
            this.pic4.Location = new System.Drawing.Point(113, 506);
            this.pic4.Margin = new System.Windows.Forms.Padding(0);
            this.pic4.Name = "pic4";
            this.pic4.Size = new System.Drawing.Size(16, 16);
            this.pic4.TabIndex = 139;
            this.pic4.TabStop = false;
            // 
            // pic3
            // 
            this.pic3.Image = ((System.Drawing.Image)(resources.GetObject("pic3.Image")));
            this.pic3.Location = new System.Drawing.Point(80, 506);
            this.pic3.Margin = new System.Windows.Forms.Padding(0);
            this.pic3.Name = "pic3";
            this.pic3.Size = new System.Drawing.Size(16, 16);
            this.pic3.TabIndex = 139;
            this.pic3.TabStop = false;
            // 
            // pic2
            // 
            this.pic2.Image = ((System.Drawing.Image)(resources.GetObject("pic2.Image")));
            this.pic2.InitialImage = ((System.Drawing.Image)(resources.GetObject("pic2.InitialImage")));
            this.pic2.Location = new System.Drawing.Point(47, 506);
            this.pic2.Margin = new System.Windows.Forms.Padding(0);
            this.pic2.Name = "pic2";
            this.pic2.Size = new System.Drawing.Size(16, 16);
            this.pic2.TabIndex = 139;
            this.pic2.TabStop = false;
            // 
            // pic1
            // 
            this.pic1.Image = ((System.Drawing.Image)(resources.GetObject("pic1.Image")));
            this.pic1.InitialImage = ((System.Drawing.Image)(resources.GetObject("pic1.InitialImage")));
            this.pic1.Location = new System.Drawing.Point(14, 506);
            this.pic1.Margin = new System.Windows.Forms.Padding(0);
            this.pic1.Name = "pic1";
            this.pic1.Size = new System.Drawing.Size(16, 16);
            this.pic1.TabIndex = 139;
            this.pic1.TabStop = false;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.White;
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(2, 210);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(276, 2);
            this.label3.TabIndex = 138;
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.White;
            this.label8.ForeColor = System.Drawing.Color.White;
            this.label8.Location = new System.Drawing.Point(3, 355);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(276, 2);
            this.label8.TabIndex = 138;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("华文楷体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.label1.Location = new System.Drawing.Point(193, 8);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 46);
            this.label1.TabIndex = 2;
            this.label1.Text = "Tag";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblReadTime
            // 
            this.lblReadTime.BackColor = System.Drawing.Color.Transparent;
            this.lblReadTime.Font = new System.Drawing.Font("华文楷体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblReadTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.lblReadTime.Location = new System.Drawing.Point(158, 153);
            this.lblReadTime.Margin = new System.Windows.Forms.Padding(0);
            this.lblReadTime.Name = "lblReadTime";
            this.lblReadTime.Size = new System.Drawing.Size(96, 46);
            this.lblReadTime.TabIndex = 136;
            this.lblReadTime.Text = "00:00:00";
            this.lblReadTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("华文楷体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.label2.Location = new System.Drawing.Point(2, 154);
            this.label2.Margin = new System.Windows.Forms.Padding(0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(276, 46);
            this.label2.TabIndex = 136;
            this.label2.Text = "   扫描时间：";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInter
            // 
            this.lblInter.BackColor = System.Drawing.Color.Transparent;
            this.lblInter.Enabled = false;
            this.lblInter.Font = new System.Drawing.Font("华文楷体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblInter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.lblInter.Location = new System.Drawing.Point(2, 216);
            this.lblInter.Margin = new System.Windows.Forms.Padding(0);
            this.lblInter.Name = "lblInter";
            this.lblInter.Size = new System.Drawing.Size(276, 30);
            this.lblInter.TabIndex = 136;
            this.lblInter.Text = "   在馆人数：0";
            this.lblInter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblState
            // 
            this.lblState.BackColor = System.Drawing.Color.Transparent;
            this.lblState.Enabled = false;
            this.lblState.Font = new System.Drawing.Font("华文楷体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblState.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.lblState.Location = new System.Drawing.Point(2, 320);
            this.lblState.Margin = new System.Windows.Forms.Padding(0);
            this.lblState.Name = "lblState";
            this.lblState.Size = new System.Drawing.Size(276, 30);
            this.lblState.TabIndex = 134;
            this.lblState.Text = "   进出状态：";
            this.lblState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOut
            // 
            this.lblOut.BackColor = System.Drawing.Color.Transparent;
            this.lblOut.Enabled = false;
            this.lblOut.Font = new System.Drawing.Font("华文楷体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblOut.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.lblOut.Location = new System.Drawing.Point(2, 285);
            this.lblOut.Margin = new System.Windows.Forms.Padding(0);
            this.lblOut.Name = "lblOut";
            this.lblOut.Size = new System.Drawing.Size(276, 30);
            this.lblOut.TabIndex = 135;
            this.lblOut.Text = "   出馆人数：0";
            this.lblOut.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblIn
            // 
            this.lblIn.BackColor = System.Drawing.Color.Transparent;
            this.lblIn.Enabled = false;
            this.lblIn.Font = new System.Drawing.Font("华文楷体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblIn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.lblIn.Location = new System.Drawing.Point(2, 251);
            this.lblIn.Margin = new System.Windows.Forms.Padding(0);
            this.lblIn.Name = "lblIn";
            this.lblIn.Size = new System.Drawing.Size(276, 30);
            this.lblIn.TabIndex = 129;
            this.lblIn.Text = "   进馆人数：0";
            this.lblIn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtSuspTime
            // 
            this.txtSuspTime.Location = new System.Drawing.Point(697, 57);
            this.txtSuspTime.Name = "txtSuspTime";
            this.txtSuspTime.Size = new System.Drawing.Size(74, 21);
            this.txtSuspTime.TabIndex = 140;
            this.txtSuspTime.Text = "500";
            this.txtSuspTime.Visible = false;
            // 
            // txtScanTime
            // 
            this.txtScanTime.Location = new System.Drawing.Point(558, 54);
            this.txtScanTime.Name = "txtScanTime";
            this.txtScanTime.Size = new System.Drawing.Size(74, 21);
            this.txtScanTime.TabIndex = 140;
            this.txtScanTime.Text = "2000";
            this.txtScanTime.Visible = false;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(774, 60);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(29, 12);
            this.label10.TabIndex = 139;
            this.label10.Text = "毫秒";
            this.label10.Visible = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(638, 60);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 12);
            this.label9.TabIndex = 139;
            this.label9.Text = "停顿时间";
            this.label9.Visible = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(499, 60);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 12);
            this.label7.TabIndex = 139;
            this.label7.Text = "扫描时间";
            this.label7.Visible = false;
            // 
            // button1
            // 
            this.button1.ForeColor = System.Drawing.Color.Black;
            this.button1.Location = new System.Drawing.Point(833, 55);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 139;
            this.button1.Text = "自定义扫描";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // lblMsg
            // 
            this.lblMsg.BackColor = System.Drawing.Color.White;
            this.lblMsg.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblMsg.Font = new System.Drawing.Font("华文楷体", 8.999999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMsg.ForeColor = System.Drawing.Color.Black;
            this.lblMsg.Location = new System.Drawing.Point(3, 697);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(738, 25);
            this.lblMsg.TabIndex = 138;
            this.lblMsg.Text = "运行消息：";
            this.lblMsg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtEpcFilter
            // 
            this.txtEpcFilter.Location = new System.Drawing.Point(508, 59);
            this.txtEpcFilter.Name = "txtEpcFilter";
            this.txtEpcFilter.Size = new System.Drawing.Size(92, 21);
            this.txtEpcFilter.TabIndex = 140;
            this.txtEpcFilter.Visible = false;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.ForeColor = System.Drawing.Color.Black;
            this.label11.Location = new System.Drawing.Point(450, 67);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(59, 12);
            this.label11.TabIndex = 139;
            this.label11.Text = "EPC过滤：";
            this.label11.Visible = false;
            // 
            // pHead
            // 
            this.pHead.Dock = System.Windows.Forms.DockStyle.Top;
            this.pHead.Location = new System.Drawing.Point(3, 24);
            this.pHead.Name = "pHead";
            this.pHead.Size = new System.Drawing.Size(1018, 27);
            this.pHead.TabIndex = 137;
            this.pHead.DoubleClick += new System.EventHandler(this.pHead_DoubleClick);
            this.pHead.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pHead_MouseDown);
            this.pHead.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pHead_MouseMove);
            this.pHead.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pHead_MouseUp);
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(3, 90);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1018, 10);
            this.panel1.TabIndex = 141;
            // 
            // chbEasEnable
            // 
            this.chbEasEnable.AutoSize = true;
            this.chbEasEnable.Enabled = false;
            this.chbEasEnable.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chbEasEnable.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chbEasEnable.Location = new System.Drawing.Point(498, 60);
            this.chbEasEnable.Name = "chbEasEnable";
            this.chbEasEnable.Size = new System.Drawing.Size(204, 25);
            this.chbEasEnable.TabIndex = 142;
            this.chbEasEnable.Text = "打开/关闭声光报警";
            this.chbEasEnable.UseVisualStyleBackColor = true;
            this.chbEasEnable.CheckedChanged += new System.EventHandler(this.chbEasEnable_CheckedChanged);
            // 
            // btnTest
            // 
            this.btnTest.Enabled = false;
            this.btnTest.ForeColor = System.Drawing.Color.Black;
            this.btnTest.Location = new System.Drawing.Point(920, 55);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(75, 23);
            this.btnTest.TabIndex = 143;
            this.btnTest.Text = "设置白名单";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(235)))), ((int)(((byte)(253)))));
            this.CaptionFont = new System.Drawing.Font("新宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ClientSize = new System.Drawing.Size(1024, 747);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.chbEasEnable);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.pRight);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.txtSuspTime);
            this.Controls.Add(this.txtScanTime);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.tsBtn);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.pHead);
            this.Controls.Add(this.txtEpcFilter);
            this.Controls.Add(this.label11);
            this.EffectBack = System.Drawing.Color.Transparent;
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(235)))), ((int)(((byte)(253)))));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "FormMain";
            this.ShowDrawIcon = false;
            this.Tag = "";
            this.Text = "PortalDemo";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormMain_KeyDown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.tsBtn.ResumeLayout(false);
            this.tsBtn.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.pRight.ResumeLayout(false);
            this.pReader2.ResumeLayout(false);
            this.pReader2.PerformLayout();
            this.pReader1.ResumeLayout(false);
            this.pReader1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem MI_Conn;
        private System.Windows.Forms.ToolStripMenuItem MI_ReaderConn;
        private System.Windows.Forms.ToolStripMenuItem MI_Gate;
        private System.Windows.Forms.ToolStripMenuItem MI_GateCtrb;
        private System.Windows.Forms.ToolStripMenuItem MI_GateBusiness;
        private System.Windows.Forms.ToolStripMenuItem MI_Data;
        private System.Windows.Forms.ToolStripMenuItem MI_Export;
        private System.Windows.Forms.ToolStripMenuItem MI_Help;
        private System.Windows.Forms.ToolStripMenuItem MI_Content;
        private System.Windows.Forms.ToolStripMenuItem MI_About;
        private System.Windows.Forms.ToolStripMenuItem MI_Beep;
        private System.Windows.Forms.ToolStripMenuItem MI_Language;
        private System.Windows.Forms.ToolStripMenuItem MI_Chinese;
        private System.Windows.Forms.ToolStripMenuItem MI_English;
        private CCWin.SkinControl.SkinToolStrip tsBtn;
        private System.Windows.Forms.ToolStripButton tBtnConn;
        private System.Windows.Forms.ToolStripButton tBtnDisconn;
        private System.Windows.Forms.ToolStripButton tBtnScanConfig;
        private System.Windows.Forms.ToolStripButton tBtnScan;
        private System.Windows.Forms.ToolStripButton tBtnStop;
        private System.Windows.Forms.ToolStripButton tBtnClean;
        private System.Windows.Forms.ToolStripButton tBtnResset;
        public System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblTagTotal;
        private System.Windows.Forms.Label lblAvgSpeed;
        private System.Windows.Forms.Label lblSpeed;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem TSMI_EPC;
        private System.Windows.Forms.ToolStripMenuItem TSMI_TID;
        private System.Windows.Forms.ToolStripMenuItem TSMI_ReadCount;
        private System.Windows.Forms.ToolStripMenuItem TSMI_RSSI;
        private System.Windows.Forms.ToolStripMenuItem TSMI_Antenna;
        private System.Windows.Forms.Panel pRight;
        private System.Windows.Forms.Label lblInter;
        private System.Windows.Forms.Label lblState;
        private System.Windows.Forms.Label lblOut;
        private System.Windows.Forms.Label lblIn;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.Label label1;       
        private System.Windows.Forms.ToolStripMenuItem TSMI_Time;
        private System.Windows.Forms.Label lblMsg;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pic1;
        private System.Windows.Forms.PictureBox pic3;
        private System.Windows.Forms.PictureBox pic2;
        private System.Windows.Forms.PictureBox pic5;
        private System.Windows.Forms.PictureBox pic4;
        private System.Windows.Forms.PictureBox pic7;
        private System.Windows.Forms.PictureBox pic6;
        private System.Windows.Forms.PictureBox pic8;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblReadTime;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Panel pReader2;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label lblReader2;
        private System.Windows.Forms.CheckBox ckbAnt26;
        private System.Windows.Forms.CheckBox ckbAnt21;
        private System.Windows.Forms.CheckBox ckbAnt22;
        private System.Windows.Forms.CheckBox ckbAnt23;
        private System.Windows.Forms.CheckBox ckbAnt24;
        private System.Windows.Forms.CheckBox ckbAnt25;
        private System.Windows.Forms.CheckBox ckbAnt27;
        private System.Windows.Forms.CheckBox ckbAnt28;
        private System.Windows.Forms.Panel pReader1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblReader1;
        private System.Windows.Forms.CheckBox ckbAnt11;
        private System.Windows.Forms.CheckBox ckbAnt12;
        private System.Windows.Forms.CheckBox ckbAnt13;
        private System.Windows.Forms.CheckBox ckbAnt14;
        private System.Windows.Forms.CheckBox ckbAnt16;
        private System.Windows.Forms.CheckBox ckbAnt17;
        private System.Windows.Forms.CheckBox ckbAnt18;
        private System.Windows.Forms.CheckBox ckbAnt15;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripLabel toolStripLabel5;
        private System.Windows.Forms.ToolStripLabel toolStripLabel4;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private System.Windows.Forms.ToolStripLabel toolStripLabel6;
        private System.Windows.Forms.ToolStripLabel toolStripLabel7;
        private System.Windows.Forms.TextBox txtSuspTime;
        private System.Windows.Forms.TextBox txtScanTime;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ToolStripMenuItem MI_GateFilter;
        private System.Windows.Forms.TextBox txtEpcFilter;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Panel pHead;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStripMenuItem MI_HeartBeat;
        private System.Windows.Forms.CheckBox chbEasEnable;
        private System.Windows.Forms.DataGridViewTextBoxColumn EPC;
        private System.Windows.Forms.DataGridViewTextBoxColumn TID;
        private System.Windows.Forms.DataGridViewTextBoxColumn UserData;
        private System.Windows.Forms.DataGridViewTextBoxColumn InOut;
        private System.Windows.Forms.DataGridViewTextBoxColumn ReadCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn RSSI;
        private System.Windows.Forms.DataGridViewTextBoxColumn ANT11;
        private System.Windows.Forms.DataGridViewTextBoxColumn ANT12;
        private System.Windows.Forms.DataGridViewTextBoxColumn ANT13;
        private System.Windows.Forms.DataGridViewTextBoxColumn ANT14;
        private System.Windows.Forms.DataGridViewTextBoxColumn ANT15;
        private System.Windows.Forms.DataGridViewTextBoxColumn ANT16;
        private System.Windows.Forms.DataGridViewTextBoxColumn ANT17;
        private System.Windows.Forms.DataGridViewTextBoxColumn ANT18;
        private System.Windows.Forms.DataGridViewTextBoxColumn ANT21;
        private System.Windows.Forms.DataGridViewTextBoxColumn ANT22;
        private System.Windows.Forms.DataGridViewTextBoxColumn ANT23;
        private System.Windows.Forms.DataGridViewTextBoxColumn ANT24;
        private System.Windows.Forms.DataGridViewTextBoxColumn ANT25;
        private System.Windows.Forms.DataGridViewTextBoxColumn ANT26;
        private System.Windows.Forms.DataGridViewTextBoxColumn ANT27;
        private System.Windows.Forms.DataGridViewTextBoxColumn ANT28;
        private System.Windows.Forms.DataGridViewTextBoxColumn Time;
        private System.Windows.Forms.DataGridViewTextBoxColumn Reader;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.ToolStripLabel toolStripLabel8;
        private System.Windows.Forms.ToolStripButton tBtnScanTID;
        private System.Windows.Forms.ToolStripMenuItem MI_SetOnlineAlarm;
    }
}
