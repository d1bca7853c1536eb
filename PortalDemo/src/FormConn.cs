/*
 * Modal choice between connecting and disconnecting the gates listed in Common.Gates. Each button
 * records its choice in StrConnType and closes, and the caller acts on it. Closing the window any
 * other way leaves the empty string.
 */
using System;
using System.Windows.Forms;
using CCWin;

namespace PortalDemo
{
    /// <summary>
    /// 门禁连接：选择连接或断开，FormMain按StrConnType执行
    /// </summary>
    public class FormConn : CCSkinMain
    {
        private Label lblGate;
        private Button btnConn;
        private Button btnDisconn;

        /// <summary>
        /// "Conn"或"Disconn"，直接关闭时为空
        /// </summary>
        public string StrConnType { get; private set; } = "";

        public FormConn()
        {
            InitializeComponent();
            lblGate.Text = "门禁：" + string.Join(", ", Common.Gates.Keys);
        }

        private void btnConn_Click(object sender, EventArgs e)
        {
            StrConnType = "Conn";
            Close();
        }

        private void btnDisconn_Click(object sender, EventArgs e)
        {
            StrConnType = "Disconn";
            Close();
        }

        private void InitializeComponent()
        {
            lblGate = new System.Windows.Forms.Label();
            btnConn = new System.Windows.Forms.Button();
            btnDisconn = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // lblGate
            // 
            lblGate.AutoSize = true;
            lblGate.ForeColor = System.Drawing.Color.Black;
            lblGate.Location = new System.Drawing.Point(20, 20);
            lblGate.Name = "lblGate";
            lblGate.TabIndex = 0;
            // 
            // btnConn
            // 
            btnConn.Location = new System.Drawing.Point(40, 55);
            btnConn.Name = "btnConn";
            btnConn.Size = new System.Drawing.Size(75, 23);
            btnConn.TabIndex = 1;
            btnConn.Text = "连接";
            btnConn.UseVisualStyleBackColor = true;
            btnConn.Click += new System.EventHandler(btnConn_Click);
            // 
            // btnDisconn
            // 
            btnDisconn.Location = new System.Drawing.Point(140, 55);
            btnDisconn.Name = "btnDisconn";
            btnDisconn.Size = new System.Drawing.Size(75, 23);
            btnDisconn.TabIndex = 2;
            btnDisconn.Text = "断开";
            btnDisconn.UseVisualStyleBackColor = true;
            btnDisconn.Click += new System.EventHandler(btnDisconn_Click);
            // 
            // FormConn
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb(193, 235, 253);
            ClientSize = new System.Drawing.Size(255, 95);
            Controls.Add(lblGate);
            Controls.Add(btnConn);
            Controls.Add(btnDisconn);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormConn";
            ShowDrawIcon = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "门禁连接";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
