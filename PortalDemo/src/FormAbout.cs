using System;
using System.Windows.Forms;
using CCWin;

namespace PortalDemo
{
    /// <summary>
    /// 关于：程序名与版本
    /// </summary>
    public class FormAbout : CCSkinMain
    {
        private Label lblName;
        private Label lblVersion;
        private Button btnOK;

        public FormAbout()
        {
            InitializeComponent();
            lblVersion.Text = "版本：" + typeof(FormAbout).Assembly.GetName().Version;
        }

        private void InitializeComponent()
        {
            lblName = new System.Windows.Forms.Label();
            lblVersion = new System.Windows.Forms.Label();
            btnOK = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // lblName
            // 
            lblName.AutoSize = true;
            lblName.ForeColor = System.Drawing.Color.Black;
            lblName.Location = new System.Drawing.Point(20, 20);
            lblName.Name = "lblName";
            lblName.TabIndex = 0;
            lblName.Text = "PortalDemo  UHF RFID门禁演示程序";
            // 
            // lblVersion
            // 
            lblVersion.AutoSize = true;
            lblVersion.ForeColor = System.Drawing.Color.Black;
            lblVersion.Location = new System.Drawing.Point(20, 45);
            lblVersion.Name = "lblVersion";
            lblVersion.TabIndex = 1;
            // 
            // btnOK
            // 
            btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            btnOK.Location = new System.Drawing.Point(95, 75);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 23);
            btnOK.TabIndex = 2;
            btnOK.Text = "确定";
            btnOK.UseVisualStyleBackColor = true;
            // 
            // FormAbout
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb(193, 235, 253);
            ClientSize = new System.Drawing.Size(265, 115);
            Controls.Add(lblName);
            Controls.Add(lblVersion);
            Controls.Add(btnOK);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormAbout";
            ShowDrawIcon = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "关于";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
