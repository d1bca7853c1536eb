/*
 * Gathers a server IP, port, device ID, heartbeat interval and three flags into a
 * RemoteServerParam and sends it through Common.Gate.SetServerParameter. A message box reports
 * success or the returned error text. The window stays open after each attempt so the values can
 * be changed and sent again; only Close dismisses it.
 */
using System;
using System.Windows.Forms;
using CCWin;
using PortalAPI.EntityClass;

namespace PortalDemo
{
    /// <summary>
    /// 服务器连接心跳：门禁连接的远程服务器与心跳参数，经Common.Gate.SetServerParameter下发
    /// </summary>
    public class FormHeartBeatSetting : CCSkinMain
    {
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private TextBox txtIp;
        private NumericUpDown numPort;
        private NumericUpDown numDeviceId;
        private NumericUpDown numInterval;
        private CheckBox ckbLongConnect;
        private CheckBox ckbCopy2Server;
        private CheckBox ckbSendHeartbeat;
        private Button btnSet;
        private Button btnClose;

        public FormHeartBeatSetting()
        {
            InitializeComponent();
        }

        private void btnSet_Click(object sender, EventArgs e)
        {
            string errStr;
            if (!Util.IsIP(txtIp.Text.Trim()))
            {
                MessageBox.Show("服务器IP不合法，请检查！");
                return;
            }
            RemoteServerParam param = new RemoteServerParam();
            param.ip = txtIp.Text.Trim();
            // These casts cannot overflow: numPort stops at 65535, the other two spinners stop at
            // int.MaxValue, and all three keep the default minimum of 0.
            param.port = (ushort)numPort.Value;
            param.islongconnect = ckbLongConnect.Checked;
            param.copy2server = ckbCopy2Server.Checked;
            param.sendheartbeat = ckbSendHeartbeat.Checked;
            param.deviceid = (int)numDeviceId.Value;
            param.interval = (int)numInterval.Value;
            if (Common.Gate.SetServerParameter(param, out errStr))
                MessageBox.Show("设置成功");
            else
                MessageBox.Show("设置失败:" + errStr);
        }

        private void InitializeComponent()
        {
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            txtIp = new System.Windows.Forms.TextBox();
            numPort = new System.Windows.Forms.NumericUpDown();
            numDeviceId = new System.Windows.Forms.NumericUpDown();
            numInterval = new System.Windows.Forms.NumericUpDown();
            ckbLongConnect = new System.Windows.Forms.CheckBox();
            ckbCopy2Server = new System.Windows.Forms.CheckBox();
            ckbSendHeartbeat = new System.Windows.Forms.CheckBox();
            btnSet = new System.Windows.Forms.Button();
            btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(numPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(numDeviceId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(numInterval)).BeginInit();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.ForeColor = System.Drawing.Color.Black;
            label1.Location = new System.Drawing.Point(15, 23);
            label1.Name = "label1";
            label1.Text = "服务器IP：";
            // 
            // txtIp
            // 
            txtIp.Location = new System.Drawing.Point(100, 20);
            txtIp.Name = "txtIp";
            txtIp.Size = new System.Drawing.Size(150, 21);
            txtIp.TabIndex = 0;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.ForeColor = System.Drawing.Color.Black;
            label2.Location = new System.Drawing.Point(15, 53);
            label2.Name = "label2";
            label2.Text = "端口：";
            // 
            // numPort
            // 
            numPort.Location = new System.Drawing.Point(100, 50);
            numPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            numPort.Name = "numPort";
            numPort.Size = new System.Drawing.Size(150, 21);
            numPort.TabIndex = 1;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.ForeColor = System.Drawing.Color.Black;
            label3.Location = new System.Drawing.Point(15, 83);
            label3.Name = "label3";
            label3.Text = "设备ID：";
            // 
            // numDeviceId
            // 
            numDeviceId.Location = new System.Drawing.Point(100, 80);
            numDeviceId.Maximum = new decimal(new int[] { int.MaxValue, 0, 0, 0 });
            numDeviceId.Name = "numDeviceId";
            numDeviceId.Size = new System.Drawing.Size(150, 21);
            numDeviceId.TabIndex = 2;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.ForeColor = System.Drawing.Color.Black;
            label4.Location = new System.Drawing.Point(15, 113);
            label4.Name = "label4";
            label4.Text = "心跳间隔：";
            // 
            // numInterval
            // 
            numInterval.Location = new System.Drawing.Point(100, 110);
            numInterval.Maximum = new decimal(new int[] { int.MaxValue, 0, 0, 0 });
            numInterval.Name = "numInterval";
            numInterval.Size = new System.Drawing.Size(150, 21);
            numInterval.TabIndex = 3;
            // 
            // ckbLongConnect
            // 
            ckbLongConnect.AutoSize = true;
            ckbLongConnect.ForeColor = System.Drawing.Color.Black;
            ckbLongConnect.Location = new System.Drawing.Point(17, 143);
            ckbLongConnect.Name = "ckbLongConnect";
            ckbLongConnect.TabIndex = 4;
            ckbLongConnect.Text = "长连接";
            // 
            // ckbCopy2Server
            // 
            ckbCopy2Server.AutoSize = true;
            ckbCopy2Server.ForeColor = System.Drawing.Color.Black;
            ckbCopy2Server.Location = new System.Drawing.Point(17, 168);
            ckbCopy2Server.Name = "ckbCopy2Server";
            ckbCopy2Server.TabIndex = 5;
            ckbCopy2Server.Text = "数据复制到服务器";
            // 
            // ckbSendHeartbeat
            // 
            ckbSendHeartbeat.AutoSize = true;
            ckbSendHeartbeat.ForeColor = System.Drawing.Color.Black;
            ckbSendHeartbeat.Location = new System.Drawing.Point(17, 193);
            ckbSendHeartbeat.Name = "ckbSendHeartbeat";
            ckbSendHeartbeat.TabIndex = 6;
            ckbSendHeartbeat.Text = "发送心跳";
            // 
            // btnSet
            // 
            btnSet.Location = new System.Drawing.Point(175, 140);
            btnSet.Name = "btnSet";
            btnSet.Size = new System.Drawing.Size(75, 23);
            btnSet.TabIndex = 7;
            btnSet.Text = "设置";
            btnSet.UseVisualStyleBackColor = true;
            btnSet.Click += new System.EventHandler(btnSet_Click);
            // 
            // btnClose
            // 
            btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnClose.Location = new System.Drawing.Point(175, 190);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(75, 23);
            btnClose.TabIndex = 8;
            btnClose.Text = "关闭";
            btnClose.UseVisualStyleBackColor = true;
            // 
            // FormHeartBeatSetting
            // 
            CancelButton = btnClose;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb(193, 235, 253);
            ClientSize = new System.Drawing.Size(270, 230);
            Controls.Add(label1);
            Controls.Add(txtIp);
            Controls.Add(label2);
            Controls.Add(numPort);
            Controls.Add(label3);
            Controls.Add(numDeviceId);
            Controls.Add(label4);
            Controls.Add(numInterval);
            Controls.Add(ckbLongConnect);
            Controls.Add(ckbCopy2Server);
            Controls.Add(ckbSendHeartbeat);
            Controls.Add(btnSet);
            Controls.Add(btnClose);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormHeartBeatSetting";
            ShowDrawIcon = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "服务器连接心跳";
            ((System.ComponentModel.ISupportInitialize)(numPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(numDeviceId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(numInterval)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
