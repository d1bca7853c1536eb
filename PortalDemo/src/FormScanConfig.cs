/*
 * Shows one grid row per entry of Common.DemoConfig.Gates with its antenna mask and loop flag, and
 * validates each mask as one hex byte. It then writes both values back to the entries by row index
 * and saves the config file. With a single reader connected, it also has FormMain refresh its
 * antenna state.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using CCWin;

namespace PortalDemo
{
    /// <summary>
    /// 扫描配置：各门禁的天线掩码（十六进制）与循环扫描，保存到DemoConfig.xml
    /// </summary>
    public class FormScanConfig : CCSkinMain
    {
        private FormMain frmMain;
        private DataGridView dgvScan;
        private DataGridViewTextBoxColumn colGate;
        private DataGridViewTextBoxColumn colAntenna;
        private DataGridViewCheckBoxColumn colLoop;
        private Button btnOK;
        private Button btnCancel;

        public FormScanConfig(FormMain frmMain)
        {
            this.frmMain = frmMain;
            InitializeComponent();
            foreach (ScanParameterNode node in Common.DemoConfig.Gates)
            {
                dgvScan.Rows.Add(node.GateName, node.Antenna, node.IsLoop.ToLower() == "true");
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // EndEdit commits a cell still being edited, so the value just typed is the one
            // validated.
            dgvScan.EndEdit();
            byte[] antennas = new byte[dgvScan.Rows.Count];
            for (int i = 0; i < antennas.Length; i++)
            {
                // 天线掩码为一个字节，如"0F"为天线1-4
                if (!byte.TryParse(Convert.ToString(dgvScan.Rows[i].Cells[1].Value), NumberStyles.HexNumber, null, out antennas[i]))
                {
                    MessageBox.Show("天线掩码为两位十六进制，如0F为天线1-4！");
                    return;
                }
            }
            // Writing starts only after every mask has parsed, so one bad row leaves the whole
            // config untouched. Masks are normalised on the way back: "f" parses to 15 and is
            // stored as "0F".
            for (int i = 0; i < antennas.Length; i++)
            {
                Common.DemoConfig.Gates[i].Antenna = antennas[i].ToString("X2");
                Common.DemoConfig.Gates[i].IsLoop = ((bool)dgvScan.Rows[i].Cells[2].Value) ? "true" : "false";
            }
            Common.DemoConfig.Save(DemoConfig.FileName);
            //刷新主窗口天线状态
            if (Common.IsSingleReader && Common.Gate.IsConnected) frmMain.GetAntennaState();
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            dgvScan = new System.Windows.Forms.DataGridView();
            colGate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colAntenna = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colLoop = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            btnOK = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(dgvScan)).BeginInit();
            SuspendLayout();
            // 
            // dgvScan
            // 
            dgvScan.AllowUserToAddRows = false;
            dgvScan.AllowUserToDeleteRows = false;
            dgvScan.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { colGate, colAntenna, colLoop });
            dgvScan.Location = new System.Drawing.Point(12, 12);
            dgvScan.Name = "dgvScan";
            dgvScan.RowHeadersVisible = false;
            dgvScan.Size = new System.Drawing.Size(306, 120);
            dgvScan.TabIndex = 0;
            // 
            // colGate
            // 
            colGate.HeaderText = "门禁";
            colGate.Name = "colGate";
            colGate.ReadOnly = true;
            // 
            // colAntenna
            // 
            colAntenna.HeaderText = "天线掩码";
            colAntenna.Name = "colAntenna";
            // 
            // colLoop
            // 
            colLoop.HeaderText = "循环扫描";
            colLoop.Name = "colLoop";
            // 
            // btnOK
            // 
            btnOK.Location = new System.Drawing.Point(142, 142);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 23);
            btnOK.TabIndex = 1;
            btnOK.Text = "确定";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new System.EventHandler(btnOK_Click);
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(243, 142);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "取消";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // FormScanConfig
            // 
            CancelButton = btnCancel;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb(193, 235, 253);
            ClientSize = new System.Drawing.Size(330, 178);
            Controls.Add(dgvScan);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormScanConfig";
            ShowDrawIcon = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            Text = "扫描配置";
            ((System.ComponentModel.ISupportInitialize)(dgvScan)).EndInit();
            ResumeLayout(false);
        }
    }
}
