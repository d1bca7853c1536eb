/*
 * Edits the shared EPC filter. The box opens with Common.epcFilter, and OK writes the trimmed,
 * upper-cased text back before the dialog closes with OK. Cancel leaves the filter unchanged.
 */
using System;
using System.Windows.Forms;
using CCWin;

namespace PortalDemo
{
    /// <summary>
    /// 标签过滤：只显示EPC含过滤串的标签，空串为不过滤
    /// </summary>
    public class FormFilterSet : CCSkinMain
    {
        private Label label1;
        private TextBox txtFilter;
        private Button btnOK;
        private Button btnCancel;

        public FormFilterSet()
        {
            InitializeComponent();
            txtFilter.Text = Common.epcFilter;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // EPC按"3000 1122"的大写形式显示，过滤串也转为大写
            Common.epcFilter = txtFilter.Text.Trim().ToUpper();
        }

        private void InitializeComponent()
        {
            label1 = new System.Windows.Forms.Label();
            txtFilter = new System.Windows.Forms.TextBox();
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
            label1.TabIndex = 0;
            label1.Text = "EPC包含：";
            // 
            // txtFilter
            // 
            txtFilter.Location = new System.Drawing.Point(80, 20);
            txtFilter.Name = "txtFilter";
            txtFilter.Size = new System.Drawing.Size(220, 21);
            txtFilter.TabIndex = 1;
            // 
            // btnOK
            // 
            btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            btnOK.Location = new System.Drawing.Point(80, 55);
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
            btnCancel.Location = new System.Drawing.Point(180, 55);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 3;
            btnCancel.Text = "取消";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // FormFilterSet
            // 
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb(193, 235, 253);
            ClientSize = new System.Drawing.Size(320, 95);
            Controls.Add(label1);
            Controls.Add(txtFilter);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormFilterSet";
            ShowDrawIcon = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "标签过滤";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
