/*
 * Provides a dialog that queries and sets a gate control board through the shared Common.Gate
 * object. Each button handler makes one call with an out error string, then either shows the
 * result in a control or shows the error in a message box. Two uploads, firmware and reader
 * module, run on worker threads. Each reads the chosen file whole, splits it into numbered
 * packets, sends them in order and ends with an end packet. While an upload runs its button is
 * disabled, which both blocks a second start and keeps the form from closing, and the worker
 * reaches controls only through Invoke.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CCWin;
using PortalAPI.EntityClass;
using PortalAPI;
using System.Threading;

namespace PortalDemo
{
    /// <summary>
    /// Settings window for the gate control board: clock, MAC, network settings, factory reset,
    /// reader protocol, firmware and reader-module upgrades, all through Common.Gate.
    /// </summary>
    public class FormGateCtrb : CCSkinMain
    {
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtUtcTime;
        private System.Windows.Forms.Button btnUtcConfig;
        private System.Windows.Forms.Button btnUtcQuery;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox txtMac;
        private System.Windows.Forms.Button btnMacQuery;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox txtIp;
        private System.Windows.Forms.Button btnIpConfig;
        private System.Windows.Forms.Button btnIpQuery;
        private System.Windows.Forms.TextBox txtGateway;
        private System.Windows.Forms.TextBox txtSubnet;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button btnDefaultParam;
        private System.Windows.Forms.GroupBox groupBox5;
        /// <summary>
        /// Protocol list: btnProtocolQuery_Click fills it from an enum name, and
        /// btnProtocolConfig_Click parses its selected item text back into ProtocolVersion.
        /// </summary>
        private System.Windows.Forms.ComboBox cbProtocol;
        private System.Windows.Forms.Button btnProtocolConfig;
        private System.Windows.Forms.Button btnProtocolQuery;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.NumericUpDown numPort;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnFUp;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.TextBox txtFileName;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ProgressBar progressBar1;
        private Button btnClose;
        private Button btnVerQuery;
        private TextBox txtVer;
        private Label label8;
        private GroupBox groupBox7;
        private Label label9;
        private ProgressBar pbBasebandUp;
        private TextBox txtBasebandUp;
        private Button btnBasebandUp;
        private Button btnBasebandUpBrow;
        /// <summary>
        /// Picks which reader module bUp upgrades. bUp sends the selected index plus one, so the
        /// order of the items matters, not their text.
        /// </summary>
        private ComboBox cbReader;
        private Label label16;
        /// <summary>
        /// Designer container. Dispose releases it only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only builds the controls and wires the handlers. Nothing is read from the board until a
        /// button is pressed.
        /// </summary>
        public FormGateCtrb()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Success is judged by an empty error string, not by the returned value, so whatever
        /// DateTime comes back with no error is displayed.
        /// </summary>
        private void btnUtcQuery_Click(object sender, EventArgs e)
        {
            string strErr;
            DateTime dtUTC = Common.Gate.Gate_Ctrb_GetUtcTime(out strErr);
            // The board's time is shown as it is returned, without converting it to local time.
            if (strErr == "")
                txtUtcTime.Text = dtUTC.ToString("yyyy-MM-dd HH:mm:ss");
            else
                MessageBox.Show("查询失败:" + strErr);
        }

        private void btnUtcConfig_Click(object sender, EventArgs e)
        {
            string strErr;
            // The time is taken at the moment of the click, and the delay before the board
            // receives it is not accounted for.
            DateTime dtNow = DateTime.Now;
            // The board's clock is set in UTC, converted from this PC's local time.
            if (Common.Gate.Gate_Ctrb_SetUtcTime(dtNow.ToUniversalTime(), out strErr))
                MessageBox.Show("设置成功");
            else
                MessageBox.Show("设置失败:" + strErr);
        }

        private void btnMacQuery_Click(object sender, EventArgs e)
        {
            string strErr;
            // A null array means failure, with the reason in strErr. A non-null array of any
            // length is formatted, so an empty array leaves the box empty.
            byte[] byData = Common.Gate.Gate_Ctrb_GetMac(out strErr);
            string strMac = "";
            if (byData != null)
            {
                foreach (byte by in byData)
                {
                    // Each byte becomes two uppercase hex digits plus ':'. The trim removes the
                    // final colon, so 6 bytes give 17 characters, which matches txtMac.MaxLength.
                    strMac += by.ToString("X2") + ":";
                }
                txtMac.Text = strMac.Trim(new char[] { ':' });
            }
            else
                MessageBox.Show("查询失败:" + strErr);
        }

        private void btnIpQuery_Click(object sender, EventArgs e)
        {
            string strErr;
            // A null result means failure. Otherwise all four fields overwrite whatever the user
            // had typed in the boxes.
            Gate_IpParameter ipParam = Common.Gate.Gate_Ctrb_GetIP(out strErr);
            if (ipParam != null)
            {
                txtIp.Text = ipParam.IP;
                txtSubnet.Text = ipParam.Subnet;
                txtGateway.Text = ipParam.Gateway;
                numPort.Value = ipParam.Port;
            }
            else
                MessageBox.Show("查询失败:" + strErr);

        }

        private void btnIpConfig_Click(object sender, EventArgs e)
        {
            // All three addresses must pass Util.IsIP before anything is sent. The port needs no
            // check because numPort only allows 0 to 65535, which always fits in a ushort.
            if (Util.IsIP(txtIp.Text.Trim()) && Util.IsIP(txtSubnet.Text.Trim()) && Util.IsIP(txtGateway.Text.Trim()))
            {
                string strErr;
                Gate_IpParameter ipParam = new Gate_IpParameter();
                // The values sent are the same trimmed strings that passed validation above.
                ipParam.IP = txtIp.Text.Trim();
                ipParam.Subnet = txtSubnet.Text.Trim();
                ipParam.Gateway = txtGateway.Text.Trim();
                ipParam.Port = (ushort)numPort.Value;
                if (Common.Gate.Gate_Ctrb_SetIP(ipParam, out strErr))
                    MessageBox.Show("设置成功");
                else
                    MessageBox.Show("设置失败:" + strErr);
            }
            else
            {
                MessageBox.Show("网口参数不合法，请检查！");
            }
        }

        private void btnDefaultParam_Click(object sender, EventArgs e)
        {
            string strErr;
            // The reset is sent at once, with no confirmation and no refresh of the other boxes,
            // so earlier query results stay on screen.
            if (Common.Gate.Gate_Ctrb_DefaultParam(out strErr))
                MessageBox.Show("设置成功");
            else
                MessageBox.Show("设置失败:" + strErr);
        }

        /// <summary>
        /// As with the clock query, success is judged by an empty error string rather than by the
        /// returned value.
        /// </summary>
        private void btnProtocolQuery_Click(object sender, EventArgs e)
        {
            string strErr;
            ProtocolVersion pVersion = Common.Gate.Gate_Ctrb_GetModuleType(out strErr);
            // The protocol is shown by its enum name, which only appears in the list when it is
            // one of the listed items.
            if (strErr == "")
                cbProtocol.Text = pVersion.ToString();
            else
                MessageBox.Show("查询失败:" + strErr);
        }

        private void btnProtocolConfig_Click(object sender, EventArgs e)
        {
            // cbProtocol is a DropDownList, so the user cannot type free text, and -1 only means
            // nothing has been picked.
            if (cbProtocol.SelectedIndex == -1)
                MessageBox.Show("请选择查询参数");
            else
            {
                string strErr;
                // The list items must match ProtocolVersion member names exactly (ZALTAZO, LRP, RRP),
                // or Enum.Parse throws.
                ProtocolVersion p = (ProtocolVersion)Enum.Parse(typeof(ProtocolVersion), cbProtocol.Items[cbProtocol.SelectedIndex].ToString());
                if (Common.Gate.Gate_Ctrb_SetModuleType(p, out strErr))
                    MessageBox.Show("设置成功");
                else
                    MessageBox.Show("设置失败:" + strErr);
            }
        }     

        private void btnOpen_Click(object sender, EventArgs e)
        {
            // No filter is set, so any file can be picked. Cancelling keeps the previous path.
            OpenFileDialog file = new OpenFileDialog();
            DialogResult ret = file.ShowDialog();
            if (ret == DialogResult.OK)
            {
                // txtFileName is read-only, so this dialog is the only way the user sets the
                // firmware path.
                txtFileName.Text = file.FileName;

            }
        }

        private void btnFUp_Click(object sender, EventArgs e)
        {
            // A file moved or deleted since it was chosen counts as no file.
            if (!System.IO.File.Exists(txtFileName.Text))
                MessageBox.Show("请选择升级文件");
            else
            {
                // The button stays disabled until the upload ends, so a second upload cannot start
                // over the first. It is enabled again through Invoke because this runs on the
                // worker thread.
                btnFUp.Enabled = false;
                // A new Thread is a foreground thread by default, so the process stays alive until
                // the upload ends. Completion is signalled only by fUp enabling btnFUp again.
                Thread t = new Thread(fUp);
                t.Start();
            }
        }

        private void fUp()
        {
            string filename = "";
            // fUp runs on a worker thread, so it reads the text box and updates the progress bar
            // through Invoke on the UI thread.
            this.Invoke(new MethodInvoker(delegate()
            {
                filename = txtFileName.Text;
            }));

            // The whole file is held in memory before the first packet is sent.
            byte[] fileContent = GetFileContent(filename);

            int fileSize = fileContent.Length;
            int position = 0;
            uint packetIndex = 0;
            int contentSize = 1024;
            // Packets are 1024 bytes, rounded up. For example, 2500 bytes gives 3 packets of 1024,
            // 1024 and 452, which also sets the progress bar maximum.
            int pCount = fileSize / contentSize;
            if (fileSize % contentSize != 0)
                pCount++;

            this.Invoke(new MethodInvoker(delegate()
            {
                progressBar1.Maximum = pCount;
                progressBar1.Value = 0;
            }));
            bool bRs = true;
            string strErr;
            do
            {
                byte[] data = null;
                // The test is strictly greater, so a remainder of exactly 1024 bytes takes the
                // second branch. That branch gives the same size and makes it the last packet.
                if ((fileSize - position) > contentSize)
                    data = new byte[contentSize];
                else
                    data = new byte[fileSize - position];
                // Copies the next chunk starting at position. data.Length is the smaller of 1024
                // and the bytes still left.
                Array.Copy(fileContent, position, data, 0, data.Length);
                Gate_CtrbUpdataAppPackage packet = new Gate_CtrbUpdataAppPackage();
                // Serials start at 0 and rise by one per packet, so a 3-packet file is sent as 0,
                // 1 and 2.
                packet.SerialNumber = packetIndex;
                packet.UpdataPackage = data;
                // The firmware loop stops at the first rejected packet. No retries are made here,
                // unlike the reader-module upgrade.
                if (!Common.Gate.Gate_Ctrb_UpdataApp(packet, out strErr))
                {
                    bRs = false;
                    // Breaking leaves bRs false, which skips the end packet and reports the error
                    // from the rejected packet.
                    break;
                }
                this.Invoke(new MethodInvoker(delegate()
                {
                    // The bar advances only after a packet is accepted, so it counts accepted
                    // packets.
                    progressBar1.Value++;
                }));
                position += data.Length;
                packetIndex++;
            }
            while (position < fileSize);
            if (bRs)
            {
                Gate_CtrbUpdataAppPackage packetEnd = new Gate_CtrbUpdataAppPackage();
                // Serial 0xFFFFFFFF with no payload ends the firmware transfer. It is sent only if
                // every data packet succeeded.
                packetEnd.SerialNumber = 0xFFFFFFFF;
                if (!Common.Gate.Gate_Ctrb_UpdataApp(packetEnd, out strErr))
                    bRs = false;
            }
            // The message box is shown from the worker thread before btnFUp is enabled again, so
            // the form cannot be closed until the message is dismissed.
            if (bRs)
                MessageBox.Show("设置成功！请重启设备，本软件重新建立连接。");
            else
                MessageBox.Show("设置失败:" + strErr);
            this.Invoke(new MethodInvoker(delegate()
            {
                btnFUp.Enabled = true;
            }));

        }

        /// <summary>
        /// Returns the whole file as bytes, or null when the file does not exist.
        /// </summary>
        private byte[] GetFileContent(string filename)
        {
            // Reads the file in one ReadBytes call sized by the stream length. The using block
            // closes the stream even if reading throws.
            byte[] byData = null;
            if (System.IO.File.Exists(filename))
            {
                using (System.IO.FileStream readStream = new System.IO.FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    System.IO.BinaryReader rd = new System.IO.BinaryReader(readStream);
                    byData = rd.ReadBytes((int)readStream.Length);
                    rd.Close();
                }
            }
            return byData;
        }

        private void btnVerQuery_Click(object sender, EventArgs e)
        {
            string strErr;
            // Success is judged by an empty error string, and the returned text is shown
            // unchanged.
            string strVer = Common.Gate.Gate_Ctrb_VersionQuery(out strErr);
            if (strErr == "")
                txtVer.Text = strVer;
            else
                MessageBox.Show("查询失败:" + strErr);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closing goes through FormGateCtrb_FormClosing, which cancels it while either upload
            // runs.
            this.Close();
        }

        private void FormGateCtrb_FormClosing(object sender, FormClosingEventArgs e)
        {
            // An upgrade thread reaches the controls through Invoke until it ends, so the dialog
            // stays open while either upgrade button is disabled.
            if (!btnFUp.Enabled || !btnBasebandUp.Enabled)
                e.Cancel = true;
        }

        private void btnBasebandUpBrow_Click(object sender, EventArgs e)
        {
            OpenFileDialog file = new OpenFileDialog();
            DialogResult ret = file.ShowDialog();
            if (ret == DialogResult.OK)
            {
                txtBasebandUp.Text = file.FileName;
            }
        }

        private void btnBasebandUp_Click(object sender, EventArgs e)
        {
            // Both the file and the module choice are checked here on the UI thread. bUp reads
            // them again through Invoke when it starts.
            if (!System.IO.File.Exists(txtBasebandUp.Text))
                MessageBox.Show("请选择升级文件");
            else if (cbReader.SelectedIndex == -1)
                MessageBox.Show("请选择升级的读写器模块");
            else
            {
                // As with the firmware upload, the button stays disabled until the upgrade ends,
                // and bUp runs on a worker thread, reaching the controls through Invoke.
                btnBasebandUp.Enabled = false;
                Thread t = new Thread(bUp);
                t.Start();
            }
        }

        private void bUp()
        {
            string filename = "";
            byte module = 0;
            this.Invoke(new MethodInvoker(delegate()
            {
                filename = txtBasebandUp.Text;
                // The module number sent is the list index plus one, so "1" and "2" go out as 1
                // and 2.
                module = (byte)(cbReader.SelectedIndex + 1);
            }));
            // The file is read whole, as in fUp, before the start packet is sent.
            byte[] fileContent = GetFileContent(filename);

            int fileSize = fileContent.Length;
            int position = 0;
            uint packetIndex = 0;
            int contentSize = 200;
            // Packets are 200 bytes of data, rounded up. For example, 450 bytes gives 3 packets of
            // 200, 200 and 50.
            int pCount = fileSize / contentSize;
            if (fileSize % contentSize != 0)
                pCount++;
            this.Invoke(new MethodInvoker(delegate()
            {
                pbBasebandUp.Maximum = pCount;
                pbBasebandUp.Value = 0;
            }));
            bool bRs = true;
            string strErr = "";
            Gate_CtrbUpdataAppPackage packetStart = new Gate_CtrbUpdataAppPackage();
            packetStart.SerialNumber = packetIndex;
            packetStart.UpdataPackage=new byte[2];

            // The reader-module upgrade opens with a start packet: serial 0 and a 2-byte zero
            // payload.
            bRs = Common.Gate.GateBasebandUpgrade(module, packetStart, out strErr);
            // One first attempt plus up to four retries, 100 ms apart, so at most five sends per
            // packet before giving up.
            int retry = 0;
            // The same packet object is resent unchanged on each retry. If every attempt fails,
            // bRs stays false, the data loop and end packet are skipped, and the failure message
            // shows the last error.
            while (!bRs)
            {
                if (retry > 3)
                {
                    bRs = false;
                    break;
                }
                Thread.Sleep(100);
                bRs = Common.Gate.GateBasebandUpgrade(module, packetStart, out strErr);
                retry++;
            }
            // Short pause after the start packet before the first data packet is sent.
            Thread.Sleep(100);
            if (bRs)
            {
                // Data packets start at serial 1 because serial 0 was used by the start packet.
                packetIndex++;
                do
                {
                    byte[] data = null;
                    Gate_CtrbUpdataAppPackage packet;
                    // Strictly greater again. For a 400-byte file the first chunk is 200; the
                    // remaining 200 is not greater than 200, so the second branch builds the last
                    // packet with the same 0x00,0xC8 header.
                    if ((fileSize - position) > contentSize)
                    {
                        data = new byte[contentSize + 2];
                        // Each reader-module packet starts with a 2-byte big-endian payload
                        // length, then the data. A full 200-byte chunk is 0x00,0xC8; a last chunk
                        // of 37 bytes is 0x00,0x25.
                        data[0] = (byte)((contentSize>>8)&0xFF);
                        data[1] = (byte)((contentSize)&0xFF);
                    }
                    else
                    {
                        int Temp = fileSize - position;
                        data = new byte[Temp + 2];
                        data[0] = (byte)((Temp >> 8) & 0xFF);
                        data[1] = (byte)((Temp) & 0xFF);
                    }
                    // The payload is copied after the 2 header bytes. data.Length - 2 equals the
                    // chunk size in both branches.
                    Array.Copy(fileContent, position, data, 2, data.Length - 2);
                    packet = new Gate_CtrbUpdataAppPackage();
                    packet.SerialNumber = packetIndex;
                    packet.UpdataPackage = data;

                    bRs = Common.Gate.GateBasebandUpgrade(module, packet, out strErr);
                    // retry is reset so that each packet gets its own five attempts.
                    retry = 0;
                    while (!bRs)
                    {
                        if (retry > 3)
                        {
                            bRs = false;
                            break;
                        }
                        Thread.Sleep(100);
                        bRs = Common.Gate.GateBasebandUpgrade(module, packet, out strErr);
                        retry++;
                    }
                    if (!bRs)
                    {
                        // Leaving with bRs false skips the end packet and reports the last error
                        // for this packet.
                        break;
                    }
                    this.Invoke(new MethodInvoker(delegate()
                    {
                        pbBasebandUp.Value++;
                    }));
                    // Advance by the payload only, without the 2 length bytes, so position stays
                    // an offset into the file.
                    position += (data.Length - 2);
                    packetIndex++;
                    // 10 ms gap between data packets sent to the reader module.
                    Thread.Sleep(10);
                }
                while (position < fileSize);
            }

            if (bRs)
            {
                Gate_CtrbUpdataAppPackage packetEnd = new Gate_CtrbUpdataAppPackage();
                // Serial 0xFFFFFFFF marks the end of the transfer. It is sent only after every
                // data packet was accepted.
                packetEnd.SerialNumber = 0xFFFFFFFF;
                // Unlike the firmware end packet, this one carries a 2-byte zero payload, matching
                // the start packet.
                packetEnd.UpdataPackage = new byte[2];

                bRs = Common.Gate.GateBasebandUpgrade(module, packetEnd, out strErr);
                retry = 0;
                while (!bRs)
                {
                    if (retry > 3)
                    {
                        bRs = false;
                        break;
                    }
                    Thread.Sleep(100);
                    bRs = Common.Gate.GateBasebandUpgrade(module, packetEnd, out strErr);
                    retry++;
                }
            }

            // Shown from the worker thread while btnBasebandUp is still disabled, so closing stays
            // blocked until the message is dismissed.
            if (bRs)
                MessageBox.Show("升级成功");
            else
                MessageBox.Show("升级失败：" + strErr);

            // The button is enabled before ModuleReset runs, so FormClosing no longer holds the
            // form open during the reset. The reset's error text is not shown.
            this.Invoke(new MethodInvoker(delegate()
            {
                btnBasebandUp.Enabled = true;
            }));
            // The module is reset after the upgrade, whether it succeeded or failed.
            Common.Gate.ModuleReset(module, out strErr);
            
        }

        /// <summary>
        /// Standard disposal: releases the components container if it exists, then lets CCSkinMain
        /// dispose the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control, sets its position and caption, and wires each button's Click and
        /// the form's FormClosing to the handlers above, with layout suspended until all are added.
        /// Other methods depend on several settings here. cbProtocol and cbReader are DropDownList
        /// with fixed items, and numPort's maximum is 65535. The file path boxes are read-only, so
        /// paths come only from the browse dialogs.
        /// </summary>
        private void InitializeComponent()
        {
            panel1 = new System.Windows.Forms.Panel();
            groupBox7 = new System.Windows.Forms.GroupBox();
            label9 = new System.Windows.Forms.Label();
            pbBasebandUp = new System.Windows.Forms.ProgressBar();
            txtBasebandUp = new System.Windows.Forms.TextBox();
            btnBasebandUp = new System.Windows.Forms.Button();
            btnBasebandUpBrow = new System.Windows.Forms.Button();
            groupBox6 = new System.Windows.Forms.GroupBox();
            progressBar1 = new System.Windows.Forms.ProgressBar();
            btnFUp = new System.Windows.Forms.Button();
            btnVerQuery = new System.Windows.Forms.Button();
            btnOpen = new System.Windows.Forms.Button();
            txtVer = new System.Windows.Forms.TextBox();
            label8 = new System.Windows.Forms.Label();
            txtFileName = new System.Windows.Forms.TextBox();
            label7 = new System.Windows.Forms.Label();
            groupBox5 = new System.Windows.Forms.GroupBox();
            cbProtocol = new System.Windows.Forms.ComboBox();
            btnProtocolConfig = new System.Windows.Forms.Button();
            btnProtocolQuery = new System.Windows.Forms.Button();
            label5 = new System.Windows.Forms.Label();
            groupBox4 = new System.Windows.Forms.GroupBox();
            btnDefaultParam = new System.Windows.Forms.Button();
            groupBox3 = new System.Windows.Forms.GroupBox();
            numPort = new System.Windows.Forms.NumericUpDown();
            txtIp = new System.Windows.Forms.TextBox();
            btnIpConfig = new System.Windows.Forms.Button();
            btnIpQuery = new System.Windows.Forms.Button();
            txtGateway = new System.Windows.Forms.TextBox();
            txtSubnet = new System.Windows.Forms.TextBox();
            label3 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            groupBox2 = new System.Windows.Forms.GroupBox();
            txtMac = new System.Windows.Forms.TextBox();
            btnMacQuery = new System.Windows.Forms.Button();
            groupBox1 = new System.Windows.Forms.GroupBox();
            txtUtcTime = new System.Windows.Forms.TextBox();
            btnUtcConfig = new System.Windows.Forms.Button();
            btnUtcQuery = new System.Windows.Forms.Button();
            label2 = new System.Windows.Forms.Label();
            btnClose = new System.Windows.Forms.Button();
            cbReader = new System.Windows.Forms.ComboBox();
            label16 = new System.Windows.Forms.Label();
            panel1.SuspendLayout();
            groupBox7.SuspendLayout();
            groupBox6.SuspendLayout();
            groupBox5.SuspendLayout();
            groupBox4.SuspendLayout();
            groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(numPort)).BeginInit();
            groupBox2.SuspendLayout();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.Color.White;
            panel1.Controls.Add(groupBox7);
            panel1.Controls.Add(groupBox6);
            panel1.Controls.Add(groupBox5);
            panel1.Controls.Add(groupBox4);
            panel1.Controls.Add(groupBox3);
            panel1.Controls.Add(groupBox2);
            panel1.Controls.Add(groupBox1);
            panel1.Location = new System.Drawing.Point(6, 32);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(400, 451);
            panel1.TabIndex = 0;
            // 
            // groupBox7
            // 
            groupBox7.Controls.Add(txtBasebandUp);
            groupBox7.Controls.Add(cbReader);
            groupBox7.Controls.Add(label16);
            groupBox7.Controls.Add(label9);
            groupBox7.Controls.Add(pbBasebandUp);
            groupBox7.Controls.Add(btnBasebandUp);
            groupBox7.Controls.Add(btnBasebandUpBrow);
            groupBox7.Location = new System.Drawing.Point(8, 363);
            groupBox7.Name = "groupBox7";
            groupBox7.Size = new System.Drawing.Size(384, 81);
            groupBox7.TabIndex = 7;
            groupBox7.TabStop = false;
            groupBox7.Text = "基带软件升级：";
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new System.Drawing.Point(117, 25);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(65, 12);
            label9.TabIndex = 0;
            label9.Text = "升级文件：";
            // 
            // pbBasebandUp
            // 
            pbBasebandUp.Location = new System.Drawing.Point(7, 47);
            pbBasebandUp.Name = "pbBasebandUp";
            pbBasebandUp.Size = new System.Drawing.Size(290, 23);
            pbBasebandUp.TabIndex = 3;
            // 
            // txtBasebandUp
            // 
            txtBasebandUp.Location = new System.Drawing.Point(179, 20);
            txtBasebandUp.Name = "txtBasebandUp";
            txtBasebandUp.ReadOnly = true;
            txtBasebandUp.Size = new System.Drawing.Size(167, 21);
            txtBasebandUp.TabIndex = 1;
            // 
            // btnBasebandUp
            // 
            btnBasebandUp.Location = new System.Drawing.Point(303, 47);
            btnBasebandUp.Name = "btnBasebandUp";
            btnBasebandUp.Size = new System.Drawing.Size(75, 23);
            btnBasebandUp.TabIndex = 2;
            btnBasebandUp.Text = "基带升级";
            btnBasebandUp.UseVisualStyleBackColor = true;
            btnBasebandUp.Click += new System.EventHandler(btnBasebandUp_Click);
            // 
            // btnBasebandUpBrow
            // 
            btnBasebandUpBrow.Location = new System.Drawing.Point(351, 20);
            btnBasebandUpBrow.Name = "btnBasebandUpBrow";
            btnBasebandUpBrow.Size = new System.Drawing.Size(27, 23);
            btnBasebandUpBrow.TabIndex = 2;
            btnBasebandUpBrow.Text = "…";
            btnBasebandUpBrow.UseVisualStyleBackColor = true;
            btnBasebandUpBrow.Click += new System.EventHandler(btnBasebandUpBrow_Click);
            // 
            // groupBox6
            // 
            groupBox6.Controls.Add(progressBar1);
            groupBox6.Controls.Add(btnFUp);
            groupBox6.Controls.Add(btnVerQuery);
            groupBox6.Controls.Add(btnOpen);
            groupBox6.Controls.Add(txtVer);
            groupBox6.Controls.Add(label8);
            groupBox6.Controls.Add(txtFileName);
            groupBox6.Controls.Add(label7);
            groupBox6.Location = new System.Drawing.Point(8, 251);
            groupBox6.Name = "groupBox6";
            groupBox6.Size = new System.Drawing.Size(384, 106);
            groupBox6.TabIndex = 6;
            groupBox6.TabStop = false;
            groupBox6.Text = "固件升级：";
            // 
            // progressBar1
            // 
            progressBar1.Location = new System.Drawing.Point(14, 47);
            progressBar1.Name = "progressBar1";
            progressBar1.Size = new System.Drawing.Size(283, 23);
            progressBar1.TabIndex = 7;
            // 
            // btnFUp
            // 
            btnFUp.Location = new System.Drawing.Point(303, 47);
            btnFUp.Name = "btnFUp";
            btnFUp.Size = new System.Drawing.Size(75, 23);
            btnFUp.TabIndex = 5;
            btnFUp.Text = "升级";
            btnFUp.UseVisualStyleBackColor = true;
            btnFUp.Click += new System.EventHandler(btnFUp_Click);
            // 
            // btnVerQuery
            // 
            btnVerQuery.Location = new System.Drawing.Point(303, 76);
            btnVerQuery.Name = "btnVerQuery";
            btnVerQuery.Size = new System.Drawing.Size(75, 23);
            btnVerQuery.TabIndex = 2;
            btnVerQuery.Text = "查询";
            btnVerQuery.UseVisualStyleBackColor = true;
            btnVerQuery.Click += new System.EventHandler(btnVerQuery_Click);
            // 
            // btnOpen
            // 
            btnOpen.Location = new System.Drawing.Point(352, 18);
            btnOpen.Name = "btnOpen";
            btnOpen.Size = new System.Drawing.Size(26, 23);
            btnOpen.TabIndex = 2;
            btnOpen.Text = "…";
            btnOpen.UseVisualStyleBackColor = true;
            btnOpen.Click += new System.EventHandler(btnOpen_Click);
            // 
            // txtVer
            // 
            txtVer.Location = new System.Drawing.Point(83, 78);
            txtVer.Name = "txtVer";
            txtVer.ReadOnly = true;
            txtVer.Size = new System.Drawing.Size(214, 21);
            txtVer.TabIndex = 1;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(12, 81);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(65, 12);
            label8.TabIndex = 0;
            label8.Text = "当前版本：";
            // 
            // txtFileName
            // 
            txtFileName.Location = new System.Drawing.Point(51, 20);
            txtFileName.Name = "txtFileName";
            txtFileName.ReadOnly = true;
            txtFileName.Size = new System.Drawing.Size(295, 21);
            txtFileName.TabIndex = 1;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(12, 23);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(41, 12);
            label7.TabIndex = 0;
            label7.Text = "文件：";
            // 
            // groupBox5
            // 
            groupBox5.Controls.Add(cbProtocol);
            groupBox5.Controls.Add(btnProtocolConfig);
            groupBox5.Controls.Add(btnProtocolQuery);
            groupBox5.Controls.Add(label5);
            groupBox5.Location = new System.Drawing.Point(203, 170);
            groupBox5.Name = "groupBox5";
            groupBox5.Size = new System.Drawing.Size(189, 75);
            groupBox5.TabIndex = 5;
            groupBox5.TabStop = false;
            groupBox5.Text = "门禁模块协议：";
            // 
            // cbProtocol
            // 
            cbProtocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbProtocol.FormattingEnabled = true;
            cbProtocol.Items.AddRange(new object[] { "ZALTAZO", "LRP", "RRP" });
            cbProtocol.Location = new System.Drawing.Point(77, 20);
            cbProtocol.Name = "cbProtocol";
            cbProtocol.Size = new System.Drawing.Size(106, 20);
            cbProtocol.TabIndex = 1;
            // 
            // btnProtocolConfig
            // 
            btnProtocolConfig.Location = new System.Drawing.Point(108, 46);
            btnProtocolConfig.Name = "btnProtocolConfig";
            btnProtocolConfig.Size = new System.Drawing.Size(75, 23);
            btnProtocolConfig.TabIndex = 0;
            btnProtocolConfig.Text = "设置";
            btnProtocolConfig.UseVisualStyleBackColor = true;
            btnProtocolConfig.Click += new System.EventHandler(btnProtocolConfig_Click);
            // 
            // btnProtocolQuery
            // 
            btnProtocolQuery.Location = new System.Drawing.Point(27, 46);
            btnProtocolQuery.Name = "btnProtocolQuery";
            btnProtocolQuery.Size = new System.Drawing.Size(75, 23);
            btnProtocolQuery.TabIndex = 0;
            btnProtocolQuery.Text = "查询";
            btnProtocolQuery.UseVisualStyleBackColor = true;
            btnProtocolQuery.Click += new System.EventHandler(btnProtocolQuery_Click);
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(6, 23);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(65, 12);
            label5.TabIndex = 0;
            label5.Text = "选择协议：";
            // 
            // groupBox4
            // 
            groupBox4.Controls.Add(btnDefaultParam);
            groupBox4.Location = new System.Drawing.Point(8, 8);
            groupBox4.Name = "groupBox4";
            groupBox4.Size = new System.Drawing.Size(189, 69);
            groupBox4.TabIndex = 4;
            groupBox4.TabStop = false;
            groupBox4.Text = "恢复出厂设置：";
            // 
            // btnDefaultParam
            // 
            btnDefaultParam.Location = new System.Drawing.Point(6, 20);
            btnDefaultParam.Name = "btnDefaultParam";
            btnDefaultParam.Size = new System.Drawing.Size(177, 43);
            btnDefaultParam.TabIndex = 5;
            btnDefaultParam.Text = "恢复";
            btnDefaultParam.UseVisualStyleBackColor = true;
            btnDefaultParam.Click += new System.EventHandler(btnDefaultParam_Click);
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(numPort);
            groupBox3.Controls.Add(txtIp);
            groupBox3.Controls.Add(btnIpConfig);
            groupBox3.Controls.Add(btnIpQuery);
            groupBox3.Controls.Add(txtGateway);
            groupBox3.Controls.Add(txtSubnet);
            groupBox3.Controls.Add(label3);
            groupBox3.Controls.Add(label1);
            groupBox3.Controls.Add(label6);
            groupBox3.Controls.Add(label4);
            groupBox3.Location = new System.Drawing.Point(203, 8);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new System.Drawing.Size(189, 156);
            groupBox3.TabIndex = 3;
            groupBox3.TabStop = false;
            groupBox3.Text = "网口设置：";
            // 
            // numPort
            // 
            numPort.Location = new System.Drawing.Point(77, 47);
            numPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            numPort.Name = "numPort";
            numPort.Size = new System.Drawing.Size(106, 21);
            numPort.TabIndex = 2;
            // 
            // txtIp
            // 
            txtIp.Location = new System.Drawing.Point(77, 20);
            txtIp.Name = "txtIp";
            txtIp.Size = new System.Drawing.Size(106, 21);
            txtIp.TabIndex = 1;
            // 
            // btnIpConfig
            // 
            btnIpConfig.Location = new System.Drawing.Point(108, 128);
            btnIpConfig.Name = "btnIpConfig";
            btnIpConfig.Size = new System.Drawing.Size(75, 23);
            btnIpConfig.TabIndex = 0;
            btnIpConfig.Text = "设置";
            btnIpConfig.UseVisualStyleBackColor = true;
            btnIpConfig.Click += new System.EventHandler(btnIpConfig_Click);
            // 
            // btnIpQuery
            // 
            btnIpQuery.Location = new System.Drawing.Point(27, 128);
            btnIpQuery.Name = "btnIpQuery";
            btnIpQuery.Size = new System.Drawing.Size(75, 23);
            btnIpQuery.TabIndex = 0;
            btnIpQuery.Text = "查询";
            btnIpQuery.UseVisualStyleBackColor = true;
            btnIpQuery.Click += new System.EventHandler(btnIpQuery_Click);
            // 
            // txtGateway
            // 
            txtGateway.Location = new System.Drawing.Point(77, 101);
            txtGateway.Name = "txtGateway";
            txtGateway.Size = new System.Drawing.Size(106, 21);
            txtGateway.TabIndex = 1;
            // 
            // txtSubnet
            // 
            txtSubnet.Location = new System.Drawing.Point(77, 74);
            txtSubnet.Name = "txtSubnet";
            txtSubnet.Size = new System.Drawing.Size(106, 21);
            txtSubnet.TabIndex = 1;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(6, 104);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(41, 12);
            label3.TabIndex = 0;
            label3.Text = "网关：";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(6, 77);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(65, 12);
            label1.TabIndex = 0;
            label1.Text = "子网掩码：";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(6, 52);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(41, 12);
            label6.TabIndex = 0;
            label6.Text = "端口：";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(6, 23);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(53, 12);
            label4.TabIndex = 0;
            label4.Text = "IP地址：";
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(txtMac);
            groupBox2.Controls.Add(btnMacQuery);
            groupBox2.Location = new System.Drawing.Point(8, 167);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(189, 78);
            groupBox2.TabIndex = 2;
            groupBox2.TabStop = false;
            groupBox2.Text = "MAC地址：";
            // 
            // txtMac
            // 
            txtMac.Location = new System.Drawing.Point(14, 20);
            txtMac.MaxLength = 17;
            txtMac.Name = "txtMac";
            txtMac.ReadOnly = true;
            txtMac.Size = new System.Drawing.Size(169, 21);
            txtMac.TabIndex = 2;
            // 
            // btnMacQuery
            // 
            btnMacQuery.Location = new System.Drawing.Point(108, 47);
            btnMacQuery.Name = "btnMacQuery";
            btnMacQuery.Size = new System.Drawing.Size(75, 23);
            btnMacQuery.TabIndex = 0;
            btnMacQuery.Text = "查询";
            btnMacQuery.UseVisualStyleBackColor = true;
            btnMacQuery.Click += new System.EventHandler(btnMacQuery_Click);
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(txtUtcTime);
            groupBox1.Controls.Add(btnUtcConfig);
            groupBox1.Controls.Add(btnUtcQuery);
            groupBox1.Controls.Add(label2);
            groupBox1.Location = new System.Drawing.Point(8, 83);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(189, 78);
            groupBox1.TabIndex = 1;
            groupBox1.TabStop = false;
            groupBox1.Text = "UTC时间：";
            // 
            // txtUtcTime
            // 
            txtUtcTime.Location = new System.Drawing.Point(57, 20);
            txtUtcTime.MaxLength = 8;
            txtUtcTime.Name = "txtUtcTime";
            txtUtcTime.ReadOnly = true;
            txtUtcTime.Size = new System.Drawing.Size(126, 21);
            txtUtcTime.TabIndex = 2;
            // 
            // btnUtcConfig
            // 
            btnUtcConfig.Location = new System.Drawing.Point(108, 47);
            btnUtcConfig.Name = "btnUtcConfig";
            btnUtcConfig.Size = new System.Drawing.Size(75, 23);
            btnUtcConfig.TabIndex = 0;
            btnUtcConfig.Text = "同步时间";
            btnUtcConfig.UseVisualStyleBackColor = true;
            btnUtcConfig.Click += new System.EventHandler(btnUtcConfig_Click);
            // 
            // btnUtcQuery
            // 
            btnUtcQuery.Location = new System.Drawing.Point(27, 47);
            btnUtcQuery.Name = "btnUtcQuery";
            btnUtcQuery.Size = new System.Drawing.Size(75, 23);
            btnUtcQuery.TabIndex = 0;
            btnUtcQuery.Text = "查询";
            btnUtcQuery.UseVisualStyleBackColor = true;
            btnUtcQuery.Click += new System.EventHandler(btnUtcQuery_Click);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(4, 23);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(59, 12);
            label2.TabIndex = 1;
            label2.Text = "UTC时间：";
            // 
            // btnClose
            // 
            btnClose.Location = new System.Drawing.Point(317, 489);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(75, 23);
            btnClose.TabIndex = 1;
            btnClose.Text = "关闭";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += new System.EventHandler(btnClose_Click);
            // 
            // cbReader
            // 
            cbReader.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbReader.FormattingEnabled = true;
            cbReader.Items.AddRange(new object[] { "1", "2" });
            cbReader.Location = new System.Drawing.Point(47, 20);
            cbReader.Name = "cbReader";
            cbReader.Size = new System.Drawing.Size(64, 20);
            cbReader.TabIndex = 5;
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Location = new System.Drawing.Point(12, 23);
            label16.Name = "label16";
            label16.Size = new System.Drawing.Size(41, 12);
            label16.TabIndex = 4;
            label16.Text = "模块：";
            // 
            // FormGateCtrb
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb(193, 235, 253);
            ClientSize = new System.Drawing.Size(413, 518);
            Controls.Add(btnClose);
            Controls.Add(panel1);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormGateCtrb";
            ShowDrawIcon = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "门禁控制板";
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(FormGateCtrb_FormClosing);
            panel1.ResumeLayout(false);
            groupBox7.ResumeLayout(false);
            groupBox7.PerformLayout();
            groupBox6.ResumeLayout(false);
            groupBox6.PerformLayout();
            groupBox5.ResumeLayout(false);
            groupBox5.PerformLayout();
            groupBox4.ResumeLayout(false);
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(numPort)).EndInit();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
