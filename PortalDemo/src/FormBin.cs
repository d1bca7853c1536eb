/*
 * Dialog for editing a data value and its mask bit by bit. The caller sets HexData and HexMask,
 * which Util turns into binary text in the two boxes. After OK, the caller reads them back,
 * converted to hex again.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using CCWin;

namespace PortalDemo
{
    /// <summary>
    /// 按位编辑EAS匹配数据与掩码：十六进制传入传出，窗口中为二进制
    /// </summary>
    public class FormBin : CCSkinMain
    {
        private Label label1;
        private Label label2;
        private TextBox txtData;
        private TextBox txtMask;
        private Button btnOK;
        private Button btnCancel;

        public FormBin()
        {
            InitializeComponent();
        }

        public string HexData
        {
            get { return Util.BinToHexString(txtData.Text); }
            set { txtData.Text = Util.HexToBinString(value); }
        }

        public string HexMask
        {
            get { return Util.BinToHexString(txtMask.Text); }
            set { txtMask.Text = Util.HexToBinString(value); }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // 只能是0和1（空格忽略）
            if (!Regex.IsMatch(txtData.Text + txtMask.Text, "^[01 ]*$"))
            {
                MessageBox.Show("请输入二进制数（0或1）！");
                return;
            }
            // OK is set only after the check passes; a failing input keeps the dialog open because
            // btnOK has no DialogResult of its own. Empty boxes pass, since the pattern allows
            // zero characters.
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            txtData = new System.Windows.Forms.TextBox();
            txtMask = new System.Windows.Forms.TextBox();
            btnOK = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.ForeColor = System.Drawing.Color.Black;
            label1.Location = new System.Drawing.Point(15, 23);
            label1.Name = "label1";
            label1.Text = "数据：";
            // 
            // txtData
            // 
            txtData.Location = new System.Drawing.Point(60, 20);
            txtData.Name = "txtData";
            txtData.Size = new System.Drawing.Size(620, 21);
            txtData.TabIndex = 0;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.ForeColor = System.Drawing.Color.Black;
            label2.Location = new System.Drawing.Point(15, 53);
            label2.Name = "label2";
            label2.Text = "掩码：";
            // 
            // txtMask
            // 
            txtMask.Location = new System.Drawing.Point(60, 50);
            txtMask.Name = "txtMask";
            txtMask.Size = new System.Drawing.Size(620, 21);
            txtMask.TabIndex = 1;
            // 
            // btnOK
            // 
            btnOK.Location = new System.Drawing.Point(500, 85);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 23);
            btnOK.TabIndex = 2;
            btnOK.Text = "确定";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new System.EventHandler(btnOK_Click);
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(605, 85);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 3;
            btnCancel.Text = "取消";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // FormBin
            // 
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb(193, 235, 253);
            ClientSize = new System.Drawing.Size(700, 125);
            Controls.Add(label1);
            Controls.Add(txtData);
            Controls.Add(label2);
            Controls.Add(txtMask);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormBin";
            ShowDrawIcon = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "按位编辑";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
