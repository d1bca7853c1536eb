/*
 * Reads and writes the settings of a gate device through the shared Common.Gate object, with one
 * group box per setting. Each query handler calls a getter, turns device codes into list indexes
 * and fills the controls. Each configure handler checks the controls, maps indexes back to device
 * codes, calls the matching setter and reports the result in a message box. Two configure paths
 * depend on an earlier query: the EAS handler sends the single match pair only while a query has
 * locked the group list, and the work-reader handler picks an 11- or 19-byte frame from whether a
 * query filled the antenna 5–8 boxes. Successful EAS calls refresh Common.easMode and
 * Common.easParam, a successful work-reader write updates the reader enable flags on Common.Gate,
 * and a successful people-count write is passed to FrmMain, which must be assigned before then.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using PortalAPI;
using System.Collections.Generic;
using PortalAPI.EntityClass;

namespace PortalDemo
{
	/// <summary>
	/// 门禁业务。
	/// </summary>
	public class FormGateBusiness : CCWin.CCSkinMain
	{
        /// <summary>
        /// 主窗体
        /// </summary>
        public FormMain FrmMain;

        //------------------------------------
        #region "Windows 窗体设计器生成的代码"
        
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox8;
        /// <summary>
        /// The two reader panels start disabled in the designer and are enabled only through the
        /// reader check boxes, so antenna choices can be changed only for a ticked reader.
        /// </summary>
        private System.Windows.Forms.Panel pReader2;
        /// <summary>
        /// Each antenna box has two items: index 0 names the antenna and index 1 is 不轮询. The
        /// work-reader handlers translate between these indexes and the antenna bytes.
        /// </summary>
        private System.Windows.Forms.ComboBox cbR2Ant1;
        private System.Windows.Forms.ComboBox cbR2Ant2;
        private System.Windows.Forms.ComboBox cbR2Ant4;
        private System.Windows.Forms.ComboBox cbR2Ant3;
        private System.Windows.Forms.Panel pReader1;
        private System.Windows.Forms.ComboBox cbR1Ant1;
        private System.Windows.Forms.ComboBox cbR1Ant2;
        private System.Windows.Forms.ComboBox cbR1Ant3;
        private System.Windows.Forms.ComboBox cbR1Ant4;
        private System.Windows.Forms.Button btnWorkReaderConfig;
        private System.Windows.Forms.Button btnWorkReaderQuery;
        private System.Windows.Forms.CheckBox ckbReader2;
        private System.Windows.Forms.CheckBox ckbReader1;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Button btnEasConfig;
        private System.Windows.Forms.Button btnEasQuery;
        /// <summary>
        /// Limited to 0–255 in the designer, so the byte casts in the EAS configure handler keep
        /// the chosen alarm time.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numEasTime;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtEasMask;
        private System.Windows.Forms.TextBox txtEasData;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.NumericUpDown numIrTime;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnIrConfig;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnIrQuery;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox ckbPeopleDisplay;
        private System.Windows.Forms.CheckBox ckbPeopleOut;
        private System.Windows.Forms.ComboBox cbPeopleDisplay;
        private System.Windows.Forms.CheckBox ckbPeopleIn;
        private System.Windows.Forms.CheckBox ckbPeopleInter;
        /// <summary>
        /// The three counter boxes span the full int range, matching the int fields they fill in
        /// the people-count request.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numPeopleOut;
        private System.Windows.Forms.NumericUpDown numPeopleIn;
        private System.Windows.Forms.NumericUpDown numPeopleInter;
        private System.Windows.Forms.Button btnPeopleConfig;
        private System.Windows.Forms.Button btnPeopleQuery;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnClientNodeConfig;
        private System.Windows.Forms.Button btnClientNodeQuery;
        private System.Windows.Forms.RadioButton rbClientModeClose;
        private System.Windows.Forms.RadioButton rbClientModeEnable;
        private System.Windows.Forms.NumericUpDown numClientModePort;
        private System.Windows.Forms.TextBox txtClientModeIP;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.CheckBox ckbGPO4;
        private System.Windows.Forms.CheckBox ckbGPO3;
        private System.Windows.Forms.CheckBox ckbGPO2;
        private System.Windows.Forms.CheckBox ckbGPO1;
        private System.Windows.Forms.Button btnGpoConfig;
        private System.Windows.Forms.ComboBox cbGPO4;
        private System.Windows.Forms.ComboBox cbGPO3;
        private System.Windows.Forms.ComboBox cbGPO2;
        private System.Windows.Forms.ComboBox cbGPO1;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Button btnGpiQuery;
        private System.Windows.Forms.ComboBox cbGPI4;
        private System.Windows.Forms.ComboBox cbGPI3;
        private System.Windows.Forms.ComboBox cbGPI2;
        private System.Windows.Forms.ComboBox cbGPI1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.Button btnInventoryModeConfig;
        /// <summary>
        /// The repeat count is capped at 255 in the designer to fit the byte Repeat field.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numInventoryModeRepeat;
        private System.Windows.Forms.Button btnInventoryModeQuery;
        private System.Windows.Forms.ComboBox cbInventoryModeFlag;
        private System.Windows.Forms.ComboBox cbInventoryModeSession;
        private System.Windows.Forms.ComboBox cbInventoryMode;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.GroupBox groupBox11;
        private System.Windows.Forms.Button btnBufModeConfig;
        private System.Windows.Forms.Button btnBufModeQuery;
        private System.Windows.Forms.RadioButton rbBufModeOpen;
        private System.Windows.Forms.RadioButton rbBufModeClose;
        private System.Windows.Forms.Label label23;
        /// <summary>
        /// Capped at 65535 in the designer, so the ushort cast in the buffer-mode configure handler
        /// keeps the value.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numBuffModeCount;
        private System.Windows.Forms.RadioButton rbWorkReader;
        private System.Windows.Forms.RadioButton rbWorkReaderLoop;
        /// <summary>
        /// Holds 不清空 at index 0 and 清空 at index 1. It decides whether the offline count is sent.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button btnBin;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label22;
        /// <summary>
        /// Hidden in the designer. txtEasData_TextChanged keeps its bit count current anyway.
        /// </summary>
        private System.Windows.Forms.Label lblLen;
        private System.Windows.Forms.Label label13;
        /// <summary>
        /// Two items, 1 and 2. The selected index plus one gives the reader module address.
        /// </summary>
        private System.Windows.Forms.ComboBox cbReader;
        private System.Windows.Forms.Label label16;
        /// <summary>
        /// Unlike the other lists, this box is not a drop-down list and accepts typed text. That is
        /// why a missing selection (-1) is checked before configuring.
        /// </summary>
        private System.Windows.Forms.ComboBox cbEasMode;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ComboBox cbR2Ant5;
        private System.Windows.Forms.ComboBox cbR2Ant6;
        private System.Windows.Forms.ComboBox cbR2Ant8;
        private System.Windows.Forms.ComboBox cbR2Ant7;
        private System.Windows.Forms.ComboBox cbR1Ant5;
        private System.Windows.Forms.ComboBox cbR1Ant6;
        private System.Windows.Forms.ComboBox cbR1Ant7;
        private System.Windows.Forms.ComboBox cbR1Ant8;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.Button btnIODirectionQuery;
        private System.Windows.Forms.Button btnIODirectionConfig;
        private System.Windows.Forms.ComboBox cbDiretion4;
        private System.Windows.Forms.ComboBox cbDiretion3;
        private System.Windows.Forms.ComboBox cbDiretion2;
        private System.Windows.Forms.ComboBox cbDiretion1;
        private System.Windows.Forms.Button btnEasModify;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.CheckBox ckbDiretion4;
        private System.Windows.Forms.CheckBox ckbDiretion3;
        private System.Windows.Forms.CheckBox ckbDiretion2;
        private System.Windows.Forms.CheckBox ckbDiretion1;
        private System.Windows.Forms.Label label21;
        /// <summary>
        /// Ten items at indexes 0–9. Each index is used directly as the number of an EAS match
        /// group.
        /// </summary>
        private System.Windows.Forms.CheckedListBox lstEas;
        private System.Windows.Forms.CheckBox ckbEas;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.ComboBox cbIREnable;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Button btnIREnableSet;
        private System.Windows.Forms.Button btnIRENableQuery;
        private System.Windows.Forms.CheckBox ckbGPO8;
        private System.Windows.Forms.CheckBox ckbGPO7;
        private System.Windows.Forms.CheckBox ckbGPO6;
        private System.Windows.Forms.CheckBox ckbGPO5;
        private System.Windows.Forms.ComboBox cbGPO8;
        private System.Windows.Forms.ComboBox cbGPO7;
        private System.Windows.Forms.ComboBox cbGPO6;
        private System.Windows.Forms.ComboBox cbGPO5;
        private System.Windows.Forms.ComboBox cbGPI8;
        private System.Windows.Forms.ComboBox cbGPI7;
        private System.Windows.Forms.ComboBox cbGPI6;
        private System.Windows.Forms.ComboBox cbGPI5;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label30;
        private GroupBox groupBox13;
        /// <summary>
        /// Four profile entries. Adding 208 to the index gives the device code.
        /// </summary>
        private ComboBox cmbRFLinkProfile;
        private Label label31;
        private Button btnSetRFLink;
        private Button btnGetRFLink;
        private GroupBox groupBox14;
        private Button btnDeviceidSet;
        private Button btnDeviceidQuery;
        /// <summary>
        /// No length limit is set on this box. The set handler enforces exactly 8 hex characters.
        /// </summary>
        private TextBox txtDevicdID;
        private Label label32;

        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Constructor for the FormGateBusiness class.
        /// </summary>
        public FormGateBusiness()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

        /// <summary>
        /// Fills the EAS controls from one device read. Depending on what the reply carries, it
        /// then either shows the single match pair or reads the enabled state of all ten match
        /// groups.
        /// </summary>
        private void btnEasQuery_Click(object sender, EventArgs e)
        {
            string error;
            bool CodeEnable = false;
            // A null reply means the read failed. error then holds the reason, and no control is
            // changed.
            EasParameter temp = Common.Gate.Gate_GetEas(out error);
            if (temp == null)
            {
                MessageBox.Show("查询失败:" + error);
                return;
            }

            // The enable box starts ticked and is cleared below only for mode 2.
            ckbEas.Checked = true;
            // The shared mode is recorded even for mode 2, so Common.easMode also reflects the
            // disabled state.
            Common.easMode = temp.Mode;
            // The cached EAS parameters are refreshed only while EAS is enabled (mode not 2). They
            // are fetched a second time here rather than taken from temp.
            if (Common.easMode != 2)
            {
                Common.easParam = Common.Gate.Gate_GetEas(out error);
            }
            // Device mode codes map to combo indexes as 1→0, 18→1, 19→2, 20→3. Mode 2 means EAS is
            // disabled and only clears the enable box. Other codes leave the mode box unchanged.
            switch (temp.Mode)
            {
                case 1:
                    cbEasMode.SelectedIndex = 0;
                    // Only a mode-1 reply with EPC data switches the form to single-pair mode. A
                    // mode-1 reply without it falls through to the group view below.
                    if (temp.EPC != null)
                    {
                        CodeEnable = true;
                        // Match and mask are shown as hex text, which the configure handler
                        // converts back to bytes.
                        txtEasData.Text = Util.ConvertByteArrayToHexString(temp.EPC);
                        txtEasMask.Text = Util.ConvertByteArrayToHexString(temp.Mask);
                    }
                    break;
                case 2:
                    ckbEas.Checked = false;
                    break;
                case 18:
                    cbEasMode.SelectedIndex = 1;
                    break;
                case 19:
                    cbEasMode.SelectedIndex = 2;
                    break;
                case 20:
                    cbEasMode.SelectedIndex = 3;
                    break;
                default:
                    break;
            }
            // The alarm time is copied for every mode, including mode 2.
            numEasTime.Value = temp.Time;

            // A mode-1 reply that carries EPC data shows the single match/mask pair, and the ten
            // match groups are locked. Otherwise the groups are unlocked again and each group's
            // enabled state is read.
            if (CodeEnable)
            {
                btnEasModify.Enabled = false;
                lstEas.Enabled = false;
            }
            else
            {
                btnEasModify.Enabled = true;
                lstEas.Enabled = true;
                // Ten groups, numbered 0–9, match the ten items in lstEas. A group whose read
                // returns null keeps its current check state.
                for (int i = 0; i < 10; i++)
                {
                    // Ten separate device reads follow. error is overwritten each time and never
                    // shown, so a failed group read gives no message.
                    EasMatchParameter temp2 = Common.Gate.Gate_GetEasMaskMatch((byte)i,out error);
                    if (temp2 != null)
                        lstEas.SetItemChecked(i, temp2.Enabled);
                }
            }
        }

        /// <summary>
        /// Builds one EasParameter from the mode box, enable box, alarm time and text boxes, and
        /// writes it in a single call. Which fields are set depends on the mode and on whether a
        /// query has locked the group list.
        /// </summary>
        private void btnEasConfig_Click(object sender, EventArgs e)
        {
            // The mode box is not a drop-down list, so it can have no selection. It must be chosen
            // before configuring while the enable box is usable.
            if (cbEasMode.SelectedIndex == -1 && ckbEas.Enabled)
            {
                MessageBox.Show("请完成模式配置参数");
                return;
            }

            string error;
            // Fields not assigned below keep their defaults. In mode 1 with the list unlocked, the
            // request therefore carries no EPC or mask.
            EasParameter temp = new EasParameter();

            if (ckbEas.Checked)
            {
                // The combo index maps back to device codes 0→1, 1→18, 2→19, 3→20, mirroring the
                // query mapping.
                switch (cbEasMode.SelectedIndex)
                {
                    case 0:
                        temp.Mode = 1;
                        // Both boxes are checked as hex before anything else. Non-hex text in
                        // either box stops mode 1 even when the list is unlocked and that text
                        // would not be sent.
                        if (Util.IsHexString(txtEasData.Text.Trim()) && Util.IsHexString(txtEasMask.Text.Trim()))
                        {
                            // The EPC and mask go into the single-pair request only while the
                            // group list is locked. Otherwise they stay unset and groups are
                            // edited through the modify button.
                            if (!lstEas.Enabled)
                            {
                                if (txtEasData.Enabled && ((txtEasData.Text.Trim() == "") || (txtEasMask.Text.Trim() == "")))
                                {
                                    MessageBox.Show("请完成配置匹配和掩码参数");
                                    return;
                                }
                                // Match data and mask must have the same number of hex characters,
                                // so they convert to byte arrays of equal length.
                                if (txtEasData.Text.Trim().Length != txtEasMask.Text.Trim().Length)
                                {
                                    MessageBox.Show("匹配数据和掩码长度需一致");
                                    return;
                                }
                                temp.EPC = Util.ConvertHexStringToByteArray(txtEasData.Text.Trim());
                                temp.Mask = Util.ConvertHexStringToByteArray(txtEasMask.Text.Trim());
                            }
                            // In mode 1 the alarm time is set whether or not the match pair is
                            // included.
                            temp.Time = (byte)numEasTime.Value;
                        }
                        else
                        {
                            MessageBox.Show("请输入16进制数据");
                            return;
                        }
                        break;
                    case 1:
                        temp.Mode = 18;
                        temp.Time = (byte)numEasTime.Value;
                        break;
                    case 2:
                        temp.Mode = 19;
                        temp.Time = (byte)numEasTime.Value;
                        break;
                    case 3:
                        temp.Mode = 20;
                        temp.Time = (byte)numEasTime.Value;
                        break;
                }
            }
            else
            {
                // Unticking the enable box sends mode 2, which disables EAS, but it still carries
                // the alarm time.
                temp.Mode = 2;
                temp.Time = (byte)numEasTime.Value;
            }
            // error matters only when the call returns false. It is then shown in the failure
            // message.
            if (Common.Gate.Gate_SetEas(temp, out error))
            {
                Common.easMode = temp.Mode;
                // As in the query handler, the cached parameters are reloaded from the device only
                // when EAS stays enabled.
                if (Common.easMode != 2)
                {
                    Common.easParam = Common.Gate.Gate_GetEas(out error);
                }
                MessageBox.Show("设置成功");
            }
            else
                MessageBox.Show("设置失败:" + error);
        }       

        /// <summary>
        /// Loads the selected group's EPC and mask into the text boxes, so the modify button starts
        /// from the values stored on the device. The change to txtEasData also refreshes the bit
        /// count.
        /// </summary>
        private void lstEas_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected. Reading a group then would cast -1 to
            // byte 255.
            if (lstEas.SelectedIndex == -1)
                return;

            string error;
            // A failed read leaves both text boxes unchanged.
            EasMatchParameter temp = Common.Gate.Gate_GetEasMaskMatch((byte)lstEas.SelectedIndex, out error);
            if (temp != null)
            {
                txtEasData.Text = Util.ConvertByteArrayToHexString(temp.EPC);
                txtEasMask.Text = Util.ConvertByteArrayToHexString(temp.Mask);
            }
        }

        /// <summary>
        /// Writes the selected group's number, enabled state, EPC and mask in one request. The
        /// checks below apply only to the selected item.
        /// </summary>
        private void btnEasModify_Click(object sender, EventArgs e)
        {
            if (lstEas.SelectedIndex == -1)
            {
                MessageBox.Show("请选择修改的鉴权匹配组");
                return;
            }
            if (txtEasData.Enabled && ((txtEasData.Text.Trim() == "") || (txtEasMask.Text.Trim() == "")))
            {
                MessageBox.Show("请完成配置参数");
                return;
            }
            // The lengths are compared before padding. For example, data "AB" with mask "FF"
            // passes, while "AB" with "F" is rejected.
            if (txtEasData.Text.Trim().Length != txtEasMask.Text.Trim().Length)
            {
                MessageBox.Show("匹配数据和掩码长度需一致");
                return;
            }
            string error;
            EasMatchParameter temp = new EasMatchParameter();
            // The zero-based list index is sent as the group number, the same index the query loop
            // reads with.
            temp.NO = (byte)lstEas.SelectedIndex;
            temp.Enabled = lstEas.GetItemChecked(lstEas.SelectedIndex);
            // An unchecked group is written with 16-byte empty EPC and mask buffers. Only a
            // checked group takes the text box values, padded with zeros to the 16-byte EPC and
            // mask fields that the group query reads back.
            temp.EPC = new byte[16];
            temp.Mask = new byte[16];
            if (lstEas.GetItemChecked(lstEas.SelectedIndex))
            {
                // For example, "E2" is extended with thirty '0' characters to 32 hex characters,
                // the size of a 16-byte field whose first byte comes from "E2".
                temp.EPC = Util.ConvertHexStringToByteArray(txtEasData.Text.Trim().PadRight(32, '0'));
                temp.Mask = Util.ConvertHexStringToByteArray(txtEasMask.Text.Trim().PadRight(32, '0'));
            }
            // On success the form does not read the group back. The list and text boxes keep what
            // the user entered.
            if (Common.Gate.Gate_SetEasMaskMatch(temp, out error))
            {
                MessageBox.Show("设置成功");
            }
            else
                MessageBox.Show("设置失败:" + error);
        }

        /// <summary>
        /// Toggling a group's check box writes that group's enabled flag to the device at once,
        /// separately from the modify button. SetItemChecked in the query handler also raises
        /// ItemCheck for each item whose state changes, so a query run while an item is selected
        /// writes those groups back.
        /// </summary>
        private void lstEas_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // The ticked item's group (e.Index) is read and written, whichever item is selected.
            // Nothing is written while no item is selected.
            if (lstEas.SelectedIndex == -1)
                return;

            string error;
            // A failed read skips the write and shows no message.
            EasMatchParameter temp = Common.Gate.Gate_GetEasMaskMatch((byte)e.Index, out error);
            if (temp != null)
            {
                // ItemCheck fires before the item's state changes, so the new state comes from
                // e.NewValue rather than GetItemChecked.
                temp.Enabled = e.NewValue == CheckState.Checked;
                // The group is read first and written back, so only its enabled flag changes while
                // its EPC and mask are kept.
                if (Common.Gate.Gate_SetEasMaskMatch(temp, out error))
                {
                }
                else
                    MessageBox.Show("设置匹配组启用状态失败:" + error);
            }
        }

        /// <summary>
        /// KeyPress cannot see the KeyCode, so KeyDown records whether the key was a hex digit or
        /// Backspace. KeyPress then drops the character. The flag is only valid between each key's
        /// KeyDown and KeyPress.
        /// </summary>
        bool nonNumberEntered = false;
        /// <summary>
        /// Handles KeyDown for both txtEasData and txtEasMask, which share the flag. KeyCode
        /// carries no modifier state, so the letter test accepts a–f with or without Shift.
        /// </summary>
        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter returns without resetting the flag, so it keeps whatever the previous key set.
            if (e.KeyCode == Keys.Return)
            {
                return;
            }
            // Clearing the flag first makes each key count on its own, so it does not inherit the
            // previous key's rejection.
            nonNumberEntered = false;
            //only hex digit keys and "Backspace" are valid. 
            if (
                    (
                        (e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9)
                            &&
                        (e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9)
                            &&
                        (e.KeyCode < Keys.A || e.KeyCode > Keys.F)
                    )
                    && e.KeyCode != Keys.Back
                )
            {
                nonNumberEntered = true;
            }
        }

        private void textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (nonNumberEntered)
            {
                // Marking the event handled stops the character from reaching the box, so rejected
                // keys never appear in the text.
                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// Failure is detected here by a non-empty error, not by a null reply. On success the reply
        /// is assumed to hold at least the 11 bytes indexed below.
        /// </summary>
        private void btnWorkReaderQuery_Click(object sender, EventArgs e)
        {
            string error;
            byte[] temp = Common.Gate.Gate_GetWorkReader(out error);
            if (!string.IsNullOrEmpty(error))
            {
                MessageBox.Show(error);
            }
            else
            {
                // Byte 0 is the polling flag: 1 means polling and any other value means no
                // polling. Bytes 1 and 2 are the reader 1 and reader 2 enable flags.
                rbWorkReaderLoop.Checked = temp[0] == 1 ? true : false;
                // The two radio buttons are set as a pair, so exactly one is checked after a
                // query.
                rbWorkReader.Checked = temp[0] == 1 ? false : true;
                ckbReader1.Checked = temp[1] == 1 ? true : false;
                ckbReader2.Checked = temp[2] == 1 ? true : false;
                // Any byte above 7 (for example 255) selects "不轮询"; any lower value selects the
                // antenna itself.
                cbR1Ant1.SelectedIndex = temp[3] > 7 ? 1 : 0;
                cbR1Ant2.SelectedIndex = temp[4] > 7 ? 1 : 0;
                cbR1Ant3.SelectedIndex = temp[5] > 7 ? 1 : 0;
                cbR1Ant4.SelectedIndex = temp[6] > 7 ? 1 : 0;
                cbR2Ant1.SelectedIndex = temp[7] > 7 ? 1 : 0;
                cbR2Ant2.SelectedIndex = temp[8] > 7 ? 1 : 0;
                cbR2Ant3.SelectedIndex = temp[9] > 7 ? 1 : 0;
                cbR2Ant4.SelectedIndex = temp[10] > 7 ? 1 : 0;
                // A reply longer than 11 bytes carries antennas 5–8 for both readers in bytes
                // 11–18. That makes 19 bytes, so indexing up to 18 assumes the full length.
                if (temp.Length > 11)
                {
                    cbR1Ant5.SelectedIndex = temp[11] > 7 ? 1 : 0;
                    cbR1Ant6.SelectedIndex = temp[12] > 7 ? 1 : 0;
                    cbR1Ant7.SelectedIndex = temp[13] > 7 ? 1 : 0;
                    cbR1Ant8.SelectedIndex = temp[14] > 7 ? 1 : 0;
                    cbR2Ant5.SelectedIndex = temp[15] > 7 ? 1 : 0;
                    cbR2Ant6.SelectedIndex = temp[16] > 7 ? 1 : 0;
                    cbR2Ant7.SelectedIndex = temp[17] > 7 ? 1 : 0;
                    cbR2Ant8.SelectedIndex = temp[18] > 7 ? 1 : 0;
                }else
                {
                    // On an 11-byte reply, the antenna 5–8 boxes are disabled. The config handler
                    // checks this state to decide the frame length.
                    this.cbR1Ant5.Enabled = this.cbR1Ant6.Enabled = this.cbR1Ant7.Enabled = this.cbR1Ant8.Enabled = false;
                    this.cbR2Ant5.Enabled = this.cbR2Ant6.Enabled = this.cbR2Ant7.Enabled = this.cbR2Ant8.Enabled = false;
                }
            }                
        }

        /// <summary>
        /// Encodes the polling choice, the reader enables and each antenna choice into the byte
        /// layout the query reads, then writes it in one call.
        /// </summary>
        private void btnWorkReaderConfig_Click(object sender, EventArgs e)
        {
            string error;
            // Starts as an 11-byte frame and is replaced by a 19-byte one when the longer layout
            // applies.
            byte[] temp = new byte[11];
            // The frame length follows the last query: 19 bytes once the antenna 5–8 boxes hold a
            // choice (a 19-byte reply fills them), 11 bytes otherwise. Their Enabled state is not
            // used, since it also goes false when reader 1 is unticked.
            if (cbR1Ant5.SelectedIndex != -1)
                temp = new byte[19];
            // Example: polling on, reader 1 ticked, reader 2 unticked and all four reader-1
            // antennas polled give 1, 1, 0, 0, 1, 2, 3 as the first seven bytes.
            temp[0] = (byte)(rbWorkReaderLoop.Checked ? 1 : 0);
            temp[1] = (byte)(ckbReader1.Checked ? 1 : 0);
            temp[2] = (byte)(ckbReader2.Checked ? 1 : 0);
            // Each antenna byte is the antenna's index within its reader (0-7) when it is polled,
            // as CommonGate reads a slot, and 255 when it is set to not poll (list index 1). The
            // query side reads any value above 7 as not polled.
            temp[3] = (byte)(cbR1Ant1.SelectedIndex == 1 ? 255 : 0);
            temp[4] = (byte)(cbR1Ant2.SelectedIndex == 1 ? 255 : 1);
            temp[5] = (byte)(cbR1Ant3.SelectedIndex == 1 ? 255 : 2);
            temp[6] = (byte)(cbR1Ant4.SelectedIndex == 1 ? 255 : 3);
            temp[7] = (byte)(cbR2Ant1.SelectedIndex == 1 ? 255 : 0);
            temp[8] = (byte)(cbR2Ant2.SelectedIndex == 1 ? 255 : 1);
            temp[9] = (byte)(cbR2Ant3.SelectedIndex == 1 ? 255 : 2);
            temp[10] = (byte)(cbR2Ant4.SelectedIndex == 1 ? 255 : 3);
            // Bytes 11–18 are filled only in the 19-byte frame, with reader 1 first and then
            // reader 2, the same order the query reads.
            if (temp.Length > 11)
            {
                temp[11] = (byte)(cbR1Ant5.SelectedIndex == 1 ? 255 : 4);
                temp[12] = (byte)(cbR1Ant6.SelectedIndex == 1 ? 255 : 5);
                temp[13] = (byte)(cbR1Ant7.SelectedIndex == 1 ? 255 : 6);
                temp[14] = (byte)(cbR1Ant8.SelectedIndex == 1 ? 255 : 7);
                temp[15] = (byte)(cbR2Ant5.SelectedIndex == 1 ? 255 : 4);
                temp[16] = (byte)(cbR2Ant6.SelectedIndex == 1 ? 255 : 5);
                temp[17] = (byte)(cbR2Ant7.SelectedIndex == 1 ? 255 : 6);
                temp[18] = (byte)(cbR2Ant8.SelectedIndex == 1 ? 255 : 7);
            }

            // If the write fails, the cached enable flags keep their previous values.
            if (Common.Gate.Gate_SetWorkReader(temp, out error))
            {
                // The cached reader enable flags on Common.Gate change only after the device
                // accepts the new setting.
                Common.Gate.Reader1Enable = ckbReader1.Checked;
                Common.Gate.Reader2Enable = ckbReader2.Checked;
                MessageBox.Show("设置成功");
            }
            else
                MessageBox.Show("设置失败:" + error);
        }

        /// <summary>
        /// Wired to both CheckedChanged and Click, so the antenna panel follows the checkbox state
        /// either way it changes.
        /// </summary>
        private void ckbReader1_CheckedChanged(object sender, EventArgs e)
        {   
            // Disabling the panel keeps the antenna selections, which are still sent by the
            // configure handler.
            pReader1.Enabled = ckbReader1.Checked;
        }

        private void ckbReader2_CheckedChanged(object sender, EventArgs e)
        {
            // Does the same as the reader 1 handler, but for reader 2's panel. It is also wired to
            // both CheckedChanged and Click.
            pReader2.Enabled = ckbReader2.Checked;
        }

        private void btnIrQuery_Click(object sender, EventArgs e)
        {
            string error;
            // The returned delay goes into the box before error is checked, so the box is updated
            // even when the call reports an error.
            numIrTime.Value = Common.Gate.Gate_GetIrDelay(out error);
            if (!string.IsNullOrEmpty(error))
            {
                MessageBox.Show(error);
            }
        }

        private void btnIrConfig_Click(object sender, EventArgs e)
        {
            string error;
            // numIrTime is capped at 255 in the designer, so the byte cast keeps the chosen delay.
            if (Common.Gate.Gate_SetIrDelay((byte)numIrTime.Value, out error))
                MessageBox.Show("设置成功");
            else
                MessageBox.Show("设置失败:" + error);
        }

        /// <summary>
        /// Loads the three counters and the display mode, then unticks every configure box. A
        /// following configure therefore changes nothing until the user ticks the fields to send.
        /// </summary>
        private void btnPeopleQuery_Click(object sender, EventArgs e)
        {
            string error;
            // A null reply signals failure, and error explains it.
            Gate_PeopleCountQueryParameter temp = Common.Gate.Gate_GetPeopleCount(out error);
            if (temp != null)
            {
                // Each "configure" checkbox is cleared after a query. The next configure sends a
                // counter only if the user ticks it again.
                ckbPeopleInter.Checked = false;
                numPeopleInter.Value = temp.Inter;
                ckbPeopleIn.Checked = false;
                numPeopleIn.Value = temp.In;
                ckbPeopleOut.Checked = false;
                numPeopleOut.Value = temp.Out;
                ckbPeopleDisplay.Checked = false;
                // The device display mode is 1-based and the list is 0-based. For example, mode 1
                // shows "在馆人数" at index 0.
                cbPeopleDisplay.SelectedIndex = temp.DisplayMode - 1;
            }
            else
                MessageBox.Show("查询失败:" + error);
        }

        /// <summary>
        /// Sends every counter along with a flag for each field. Only ticked fields are flagged for
        /// configuration.
        /// </summary>
        private void btnPeopleConfig_Click(object sender, EventArgs e)
        {
            // Only the display mode needs a selection, and only when it is ticked. The counter
            // boxes always hold a value.
            if (ckbPeopleDisplay.Checked && cbPeopleDisplay.SelectedIndex == -1)
            {
                MessageBox.Show("请完成配置参数");
                return;
            }
            string error;
            Gate_PeopleCountConfigParameter temp = new Gate_PeopleCountConfigParameter();
            temp.IsConfigInter = ckbPeopleInter.Checked;
            temp.Inter = (int)numPeopleInter.Value;
            temp.IsConfigIn = ckbPeopleIn.Checked;
            temp.In = (int)numPeopleIn.Value;
            temp.IsConfigOut = ckbPeopleOut.Checked;
            temp.Out = (int)numPeopleOut.Value;
            temp.IsConfigDisplayMode = ckbPeopleDisplay.Checked;
            // Converts back to 1-based. With no selection and display unticked, this sends 0, but
            // IsConfigDisplayMode is false then.
            temp.DisplayMode = (byte)(cbPeopleDisplay.SelectedIndex + 1);
            // The request is sent even when nothing is ticked. Every configure flag is then false.
            if (Common.Gate.Gate_SetPeopleCount(temp, out error))
            {
                // The main form's counter display is updated only after the device accepts the
                // values.
                FrmMain.SetInOutState(temp);
                MessageBox.Show("设置成功");
            }               
            else
                MessageBox.Show("设置失败:" + error);
        }

        /// <summary>
        /// Sets the client-mode radio, IP and port from the device. A non-empty error marks
        /// failure.
        /// </summary>
        private void btnClientNodeQuery_Click(object sender, EventArgs e)
        {
            string error;
            Gate_ReaderClientParameter temp = Common.Gate.Gate_GetReaderClient(out error);
            if (!string.IsNullOrEmpty(error))
            {
                MessageBox.Show(error);
            }
            else
            {
                // The device flag selects one of the two radio buttons, so after a query one of
                // them is always checked.
                if (temp.IsEnable)
                    rbClientModeEnable.Checked = true;
                else
                    rbClientModeClose.Checked = true;
                txtClientModeIP.Text = temp.IP;
                numClientModePort.Value = temp.Port;
            }
        }

        /// <summary>
        /// Requires one radio to be chosen and some IP text. It then sends the enable flag, and
        /// also the IP and port only when enabling.
        /// </summary>
        private void btnClientNodeConfig_Click(object sender, EventArgs e)
        {
            if (!rbClientModeEnable.Checked && !rbClientModeClose.Checked)
            {
                MessageBox.Show("请完成配置参数");
                return;
            }
            // The IP text must be non-empty even when the mode is being disabled, though it is
            // only sent when enabled, and then it must be a valid address.
            if (txtClientModeIP.Text.Trim() == "" || (rbClientModeEnable.Checked && !Util.IsIP(txtClientModeIP.Text.Trim())))
            {
                MessageBox.Show("请完成配置参数");
                return;
            }                
            string error;
            Gate_ReaderClientParameter temp = new Gate_ReaderClientParameter();
            temp.IsEnable = rbClientModeEnable.Checked;
            // IP and port are filled only when the mode is enabled. When disabled, the request
            // keeps its default IP and port.
            if (temp.IsEnable)//启用时再非空
            {
                temp.IP = txtClientModeIP.Text.Trim();
                // numClientModePort is capped at 65535 in the designer, so the ushort cast keeps
                // the port.
                temp.Port = (ushort)numClientModePort.Value;
            }              
            if (Common.Gate.Gate_SetReaderClient(temp, out error))
                MessageBox.Show("设置成功");
            else
                MessageBox.Show("设置失败:" + error);
        }

        /// <summary>
        /// Reads each of the eight inputs with its own call. A port whose reply is null keeps its
        /// previous selection, and no message is shown.
        /// </summary>
        private void btnGpiQuery_Click(object sender, EventArgs e)
        {
            string error;
            // Each reply is keyed by port number, so port n's level is read at key n. Level 1
            // (high) shows 高 and any other level (0 none, 2 low, 3 edge) shows 低, so a level
            // above 1 does not throw on the two-item list.
            Dictionary<byte, byte> temp = Common.Gate.Gate_GetGpi(1, out error);
            if(temp != null)
                this.cbGPI1.SelectedIndex = temp[1] == 1 ? 1 : 0;
            Dictionary<byte, byte> temp2 = Common.Gate.Gate_GetGpi(2, out error);
            if (temp2 != null)
                this.cbGPI2.SelectedIndex = temp2[2] == 1 ? 1 : 0;
            Dictionary<byte, byte> temp3 = Common.Gate.Gate_GetGpi(3, out error);
            if (temp3 != null)
                this.cbGPI3.SelectedIndex = temp3[3] == 1 ? 1 : 0;
            Dictionary<byte, byte> temp4 = Common.Gate.Gate_GetGpi(4, out error);
            if (temp4 != null)
                this.cbGPI4.SelectedIndex = temp4[4] == 1 ? 1 : 0;
            Dictionary<byte, byte> temp5 = Common.Gate.Gate_GetGpi(5, out error);
            if (temp5 != null)
                this.cbGPI5.SelectedIndex = temp5[5] == 1 ? 1 : 0;
            Dictionary<byte, byte> temp6 = Common.Gate.Gate_GetGpi(6, out error);
            if (temp6 != null)
                this.cbGPI6.SelectedIndex = temp6[6] == 1 ? 1 : 0;
            Dictionary<byte, byte> temp7 = Common.Gate.Gate_GetGpi(7, out error);
            if (temp7 != null)
                this.cbGPI7.SelectedIndex = temp7[7] == 1 ? 1 : 0;
            Dictionary<byte, byte> temp8 = Common.Gate.Gate_GetGpi(8, out error);
            if (temp8 != null)
                this.cbGPI8.SelectedIndex = temp8[8] == 1 ? 1 : 0;
        }

        /// <summary>
        /// Writes each ticked output separately and collects the port numbers into success and
        /// failure lists for one summary message. The error text from each call is not shown.
        /// </summary>
        private void btnGpoConfig_Click(object sender, EventArgs e)
        {   
            string error;
            string portOkStr = "端口";
            string succeedStr =  "";
            string inputErrorStr = "";
            // A port is written only if its box is ticked and a level is chosen. Level index 0 is
            // low and 1 is high. Each port is sent separately, so some can succeed while others
            // fail.
            if (this.ckbGPO1.Checked && this.cbGPO1.SelectedIndex != -1)
            {
                if (Common.Gate.Gate_SetGpo(1, (byte)this.cbGPO1.SelectedIndex, out error))
                    succeedStr += "1,";
                else
                    inputErrorStr += "1,";
            }
            if (this.ckbGPO2.Checked && this.cbGPO2.SelectedIndex != -1)
            {
                if (Common.Gate.Gate_SetGpo(2, (byte)this.cbGPO2.SelectedIndex, out error))
                    succeedStr += "2,";
                else
                    inputErrorStr += "2,";
            }
            if (this.ckbGPO3.Checked && this.cbGPO3.SelectedIndex != -1)
            {
                if (Common.Gate.Gate_SetGpo(3, (byte)this.cbGPO3.SelectedIndex, out error))
                    succeedStr += "3,";
                else
                    inputErrorStr += "3,";
            }
            if (this.ckbGPO4.Checked && this.cbGPO4.SelectedIndex != -1)
            {
                if (Common.Gate.Gate_SetGpo(4, (byte)this.cbGPO4.SelectedIndex, out error))
                    succeedStr += "4,";
                else
                    inputErrorStr += "4,";
            }
            if (this.ckbGPO5.Checked && this.cbGPO5.SelectedIndex != -1)
            {
                if (Common.Gate.Gate_SetGpo(5, (byte)this.cbGPO5.SelectedIndex, out error))
                    succeedStr += "5,";
                else
                    inputErrorStr += "5,";
            }
            if (this.ckbGPO6.Checked && this.cbGPO6.SelectedIndex != -1)
            {
                if (Common.Gate.Gate_SetGpo(6, (byte)this.cbGPO6.SelectedIndex, out error))
                    succeedStr += "6,";
                else
                    inputErrorStr += "6,";
            }
            if (this.ckbGPO7.Checked && this.cbGPO7.SelectedIndex != -1)
            {
                if (Common.Gate.Gate_SetGpo(7, (byte)this.cbGPO7.SelectedIndex, out error))
                    succeedStr += "7,";
                else
                    inputErrorStr += "7,";
            }
            if (this.ckbGPO8.Checked && this.cbGPO8.SelectedIndex != -1)
            {
                if (Common.Gate.Gate_SetGpo(8, (byte)this.cbGPO8.SelectedIndex, out error))
                    succeedStr += "8";
                else
                    inputErrorStr += "8";
            }
            string endInfo = "";
            if (succeedStr != "")
                endInfo = portOkStr + succeedStr.Trim(new char[] { ',' }) + "设置成功" + "\r\n";
            if (inputErrorStr != "")
                endInfo += portOkStr + inputErrorStr.Trim(new char[] { ',' }) + "设置失败";
            // The final Trim drops the line break when no port failed. With no port ticked and
            // given a level, the message box is empty.
            MessageBox.Show(endInfo.Trim());
        }

        private void btnGpiTriggerQuery_Click(object sender, EventArgs e)
        {

        }

        private void btnGpiTriggerConfig_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reads the inventory settings of the chosen reader module and maps them onto the three
        /// lists and the repeat box.
        /// </summary>
        private void btnInventoryModeQuery_Click(object sender, EventArgs e)
        {
            if (cbReader.SelectedIndex == -1)
            {
                MessageBox.Show("请选择查询的读写器模块");
                return;
            }
            // Setting an index past a list's end, or a repeat count outside 0–255, throws
            // ArgumentOutOfRangeException, and the catch turns it into a failure message.
            try {
                string error;
                // Reader module addresses are 1-based: list index 0 is reader 1. A failed call or
                // a value the lists cannot show is reported, and the controls keep whatever was
                // already set.
                GateInventoryModeParameter temp = Common.Gate.Gate_GetInventoryMode((byte)(cbReader.SelectedIndex + 1), out error);
                if (temp == null)
                {
                    MessageBox.Show("查询失败:" + error);
                    return;
                }
                // Mode indexes 0–1 and session indexes 0–3 are used as device values unchanged.
                cbInventoryMode.SelectedIndex = temp.Mode;
                cbInventoryModeSession.SelectedIndex = temp.Session;
                // The device uses 3 for the AB flag, which sits at list index 2. Values 0 and 1 (A
                // and B) map directly.
                cbInventoryModeFlag.SelectedIndex = temp.Target == 3 ? 2 : temp.Target;
                numInventoryModeRepeat.Value = temp.Repeat;
            }catch(Exception ex){
                MessageBox.Show("查询失败:" + ex.Message);
            }
            
        }

        /// <summary>
        /// Requires a reader and all three lists to be chosen, then sends the list indexes as
        /// device values.
        /// </summary>
        private void btnInventoryModeConfig_Click(object sender, EventArgs e)
        {
            if (cbReader.SelectedIndex == -1)
            {
                MessageBox.Show("请选择设置的读写器模块");
                return;
            }
            if (cbInventoryMode.SelectedIndex == -1 || cbInventoryModeFlag.SelectedIndex == -1 || cbInventoryModeSession.SelectedIndex == -1)
            {
                MessageBox.Show("请完成设置参数");
                return;
            }
            string error;
            GateInventoryModeParameter temp = new GateInventoryModeParameter();
            // Example: list index 1 selects reader 2, so Address is 2.
            temp.Address = (byte)(cbReader.SelectedIndex + 1);
            temp.Mode = (byte)cbInventoryMode.SelectedIndex;
            temp.Session = (byte)cbInventoryModeSession.SelectedIndex;
            temp.Target = (byte)cbInventoryModeFlag.SelectedIndex;
            // Maps the AB list entry (index 2) back to device value 3.
            if (temp.Target == 2)
                temp.Target = 3;
            // The repeat box is capped at 255 in the designer, so the byte cast keeps the value.
            temp.Repeat = (byte)numInventoryModeRepeat.Value;
            if (Common.Gate.Gate_SetInventoryMode(temp, out error))
                MessageBox.Show("设置成功");
            else
                MessageBox.Show("设置失败:" + error);
        }

        /// <summary>
        /// Selects the open or closed radio and derives the clear choice from the returned offline
        /// count.
        /// </summary>
        private void btnBufModeQuery_Click(object sender, EventArgs e)
        {
            string error;
            Gate_BufModeInfo temp = Common.Gate.Gate_GetBufMode(out error);
            if (temp != null)
            {
                if (temp.IsEnable)
                    rbBufModeOpen.Checked = true;
                else
                    rbBufModeClose.Checked = true;
                // The count box is disabled in the designer, so only a query changes its value.
                numBuffModeCount.Value = temp.OffLineDataCount;
                // An offline count of 0 selects "不清空" (index 0); any other count selects "清空".
                if (temp.OffLineDataCount == 0)
                    comboBox1.SelectedIndex = 0;
                else
                    comboBox1.SelectedIndex = 1;
            }
            else
            {
                MessageBox.Show("查询失败:" + error);
            }
        }

        /// <summary>
        /// Requires one radio to be chosen. It then sends the enable flag and an offline count that
        /// depends on the clear choice.
        /// </summary>
        private void btnBufModeConfig_Click(object sender, EventArgs e)
        {
            if (!rbBufModeOpen.Checked && !rbBufModeClose.Checked)
            {
                MessageBox.Show("请完成配置参数");
                return;
            }
            string error;
            Gate_BufModeInfo temp = new Gate_BufModeInfo();
            // Since one radio must be checked, a checked close radio gives false.
            temp.IsEnable = rbBufModeOpen.Checked;
            // With "不清空", or no choice, the count sent is 0 regardless of the count box. Otherwise
            // the box value, at most 65535, is sent.
            if (comboBox1.SelectedIndex == 0)
                temp.OffLineDataCount = 0;
            else
                temp.OffLineDataCount = (ushort)numBuffModeCount.Value;
            if (Common.Gate.Gate_SetBufMode(temp, out error))
                MessageBox.Show("设置成功");
            else
                MessageBox.Show("设置失败:" + error);
        }

        /// <summary>
        /// Opens FormBin as a modal dialog, filled with the current match and mask text.
        /// </summary>
        private void btnBin_Click(object sender, System.EventArgs e)
        {
            FormBin bin = new FormBin();
            bin.HexData = txtEasData.Text;
            bin.HexMask = txtEasMask.Text;
            // The edited values come back only when the dialog closes with OK. Cancel leaves both
            // text boxes unchanged.
            DialogResult result = bin.ShowDialog();
            if (result == DialogResult.OK)
            {
                txtEasData.Text = bin.HexData;
                txtEasMask.Text = bin.HexMask;
            }
        }

        /// <summary>
        /// Recomputes the bit length whenever the match text changes, including changes made by
        /// queries, group selection and the binary dialog.
        /// </summary>
        private void txtEasData_TextChanged(object sender, EventArgs e)
        {
            string easData = txtEasData.Text.Trim().Replace(" ","");
            // Each hex character is 4 bits, and spaces are ignored. For example, "A1 B2" shows 16.
            lblLen.Text = (easData.Length * 4).ToString();
        }

        /// <summary>
        /// Reads direction entries for the four infrared channels. A null or shorter reply is
        /// reported as a failure and leaves the boxes unchanged.
        /// </summary>
        private void btnIODirectionQuery_Click(object sender, EventArgs e)
        {
            string error;
            IODirectionParameter[] result = Common.Gate.Gate_GetTriggerInOut(out error);
            if (result != null && result.Length >= 4)
            {                
                // Direction true shows as "正向" (index 0) and false as "逆向" (index 1). At least
                // four entries are required before indexing.
                cbDiretion1.SelectedIndex = result[0].Direction ? 0 : 1;
                cbDiretion2.SelectedIndex = result[1].Direction ? 0 : 1;
                cbDiretion3.SelectedIndex = result[2].Direction ? 0 : 1;
                cbDiretion4.SelectedIndex = result[3].Direction ? 0 : 1;
            }
            else
            {
                MessageBox.Show("查询失败:" + error);
            }
        }

        /// <summary>
        /// Checks only the ticked channels, then sends all four entries in one call.
        /// </summary>
        private void btnIODirectionConfig_Click(object sender, EventArgs e)
        {
            if ((ckbDiretion1.Checked && cbDiretion1.SelectedIndex == -1) || (ckbDiretion2.Checked && cbDiretion2.SelectedIndex == -1) || (ckbDiretion3.Checked && cbDiretion3.SelectedIndex == -1) || (ckbDiretion4.Checked && cbDiretion4.SelectedIndex == -1))
            {
                MessageBox.Show("请完成配置参数");
                return;
            } 
            string error;
            // All four entries are always sent. Unticked channels keep IsConfig false, so only
            // ticked channels carry a direction.
            IODirectionParameter[] temp = new IODirectionParameter[4];
            temp[0] = new IODirectionParameter();
            temp[1] = new IODirectionParameter();
            temp[2] = new IODirectionParameter();
            temp[3] = new IODirectionParameter();
            if (ckbDiretion1.Checked)
            {
                temp[0].IsConfig = true;
                temp[0].Direction = cbDiretion1.SelectedIndex == 0 ? true : false;
            }
            if (ckbDiretion2.Checked)
            {
                temp[1].IsConfig = true;
                temp[1].Direction = cbDiretion2.SelectedIndex == 0 ? true : false;
            }
            if (ckbDiretion3.Checked)
            {
                temp[2].IsConfig = true;
                temp[2].Direction = cbDiretion3.SelectedIndex == 0 ? true : false;
            }
            if (ckbDiretion4.Checked)
            {
                temp[3].IsConfig = true;
                temp[3].Direction = cbDiretion4.SelectedIndex == 0 ? true : false;
            }
            if (Common.Gate.Gate_SetTriggerInOut(temp, out error))
                MessageBox.Show("设置成功");
            else
                MessageBox.Show("设置失败:" + error);
        }

        /// <summary>
        /// The returned value is assigned before the error check, so the list takes it even when
        /// error is set.
        /// </summary>
        private void btnIRENableQuery_Click(object sender, EventArgs e)
        {
            string error;
            // The returned value is used directly as the list index: 0 is "关闭" and 1 is "打开".
            cbIREnable.SelectedIndex = Common.Gate.Get_IR_Enable(out error);
            if (!string.IsNullOrEmpty(error))
            {
                MessageBox.Show(error);
            }
        }

        /// <summary>
        /// Converts the list choice to an on/off flag and writes it.
        /// </summary>
        private void btnIREnableSet_Click(object sender, EventArgs e)
        {
            string error;
            // Index 0 means off. Any other index, including -1 with nothing selected, sends on.
            bool temp = cbIREnable.SelectedIndex == 0 ? false : true;
            if (Common.Gate.Set_IR_Enable(temp, out error))
                MessageBox.Show("设置成功！");
            else
                MessageBox.Show("设置失败：" + error);
        }

        private void btnSetRFLink_Click(object sender, EventArgs e)
        {
            // If nothing is selected, or the index is outside the four profiles, the third profile
            // (index 2) is selected and sent, so the code written is always in 208–211.
            if (cmbRFLinkProfile.SelectedIndex < 0 || cmbRFLinkProfile.SelectedIndex > 3)
                cmbRFLinkProfile.SelectedIndex = 2;
            string error;
            // The device code is 208 plus the list index. The four list entries map to 208–211;
            // for example, index 2 gives 210.
            byte profileCode = (byte)(208 + cmbRFLinkProfile.SelectedIndex);
            // The call reports failure by returning false with error set.
            bool success = Common.Gate.SetRFLinkProfile(profileCode, out error);
            if (success)
            {
                MessageBox.Show("设置成功");
            }
            else
            {
                MessageBox.Show("设置失败:"+ error);
            }
        }

        private void btnGetRFLink_Click(object sender, EventArgs e)
        {
            string error;
            // Failure is signalled either by a non-empty error or by the code 255.
            byte profileCode = Common.Gate.GetRFLinkProfile(out error);
            // Even after a failure message, the code falls through so the combo box still gets a
            // valid selection.
            if (error != "" || profileCode == 255)
            {
                MessageBox.Show("获取射频通信速率失败：" + error);
            }
            // A code outside 208–211, including the 255 failure value, is shown as 210 after the
            // message. The list therefore always gets a valid index.
            profileCode = profileCode >= 208 && profileCode <= 211 ? profileCode : (byte)210;
            // Turns the device code back into a list index. For example, 209 becomes 1.
            profileCode = (byte)(profileCode - 208);
            cmbRFLinkProfile.SelectedIndex = profileCode;
        }

        /// <summary>
        /// Shows the returned bytes as hex. A null reply signals failure.
        /// </summary>
        private void btnDeviceidQuery_Click(object sender, EventArgs e)
        {
            string error = "";
            // The box displays whatever bytes come back; a failed query shows its error text.
            byte[] devecieID = Common.Gate.GetDeviceID(out error);
            if (devecieID != null)
                txtDevicdID.Text = Util.ConvertByteArrayToHexString(devecieID);
            else
                MessageBox.Show("查询失败:" + error);
        }

        /// <summary>
        /// Example: "0011AABB" passes both checks and converts to four bytes, while "ABC" fails the
        /// length check and nothing is sent.
        /// </summary>
        private void btnDeviceidSet_Click(object sender, EventArgs e)
        {
            string error = "";
            // The ID must be exactly 8 hex characters after trimming, which converts to 4 bytes.
            if (txtDevicdID.Text.Trim().Length != 8 || !Util.IsHexString(txtDevicdID.Text.Trim()))
            {
                MessageBox.Show("设备ID为8位十六进制字符串，请正确输入！");
            }
            else
            {
                string newDeviecIDstr = this.txtDevicdID.Text.Trim();
                if (Common.Gate.SetDeviceID(Util.ConvertHexStringToByteArray(newDeviecIDstr), out error))
                {
                    MessageBox.Show("设置成功！");
                }
                else
                {
                    MessageBox.Show("设置失败:" + error);
                }
            }
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit dispose, not during
			// finalization.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base class dispose runs on both paths, after the designer components have been
			// released.
			base.Dispose( disposing );
		}

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.cmbRFLinkProfile = new System.Windows.Forms.ComboBox();
            this.label31 = new System.Windows.Forms.Label();
            this.btnSetRFLink = new System.Windows.Forms.Button();
            this.btnGetRFLink = new System.Windows.Forms.Button();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.cbIREnable = new System.Windows.Forms.ComboBox();
            this.label25 = new System.Windows.Forms.Label();
            this.btnIREnableSet = new System.Windows.Forms.Button();
            this.btnIRENableQuery = new System.Windows.Forms.Button();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.btnBufModeConfig = new System.Windows.Forms.Button();
            this.btnBufModeQuery = new System.Windows.Forms.Button();
            this.rbBufModeOpen = new System.Windows.Forms.RadioButton();
            this.rbBufModeClose = new System.Windows.Forms.RadioButton();
            this.numBuffModeCount = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.btnInventoryModeConfig = new System.Windows.Forms.Button();
            this.numInventoryModeRepeat = new System.Windows.Forms.NumericUpDown();
            this.btnInventoryModeQuery = new System.Windows.Forms.Button();
            this.cbInventoryModeFlag = new System.Windows.Forms.ComboBox();
            this.cbInventoryModeSession = new System.Windows.Forms.ComboBox();
            this.cbReader = new System.Windows.Forms.ComboBox();
            this.cbInventoryMode = new System.Windows.Forms.ComboBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.ckbDiretion4 = new System.Windows.Forms.CheckBox();
            this.btnIODirectionQuery = new System.Windows.Forms.Button();
            this.ckbDiretion3 = new System.Windows.Forms.CheckBox();
            this.btnIODirectionConfig = new System.Windows.Forms.Button();
            this.ckbDiretion2 = new System.Windows.Forms.CheckBox();
            this.cbDiretion4 = new System.Windows.Forms.ComboBox();
            this.ckbDiretion1 = new System.Windows.Forms.CheckBox();
            this.cbDiretion3 = new System.Windows.Forms.ComboBox();
            this.cbDiretion2 = new System.Windows.Forms.ComboBox();
            this.cbDiretion1 = new System.Windows.Forms.ComboBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.ckbGPO8 = new System.Windows.Forms.CheckBox();
            this.ckbGPO7 = new System.Windows.Forms.CheckBox();
            this.ckbGPO6 = new System.Windows.Forms.CheckBox();
            this.ckbGPO5 = new System.Windows.Forms.CheckBox();
            this.cbGPO8 = new System.Windows.Forms.ComboBox();
            this.cbGPO7 = new System.Windows.Forms.ComboBox();
            this.cbGPO6 = new System.Windows.Forms.ComboBox();
            this.cbGPO5 = new System.Windows.Forms.ComboBox();
            this.ckbGPO4 = new System.Windows.Forms.CheckBox();
            this.ckbGPO3 = new System.Windows.Forms.CheckBox();
            this.ckbGPO2 = new System.Windows.Forms.CheckBox();
            this.ckbGPO1 = new System.Windows.Forms.CheckBox();
            this.btnGpoConfig = new System.Windows.Forms.Button();
            this.cbGPO4 = new System.Windows.Forms.ComboBox();
            this.cbGPO3 = new System.Windows.Forms.ComboBox();
            this.cbGPO2 = new System.Windows.Forms.ComboBox();
            this.cbGPO1 = new System.Windows.Forms.ComboBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.cbGPI8 = new System.Windows.Forms.ComboBox();
            this.cbGPI7 = new System.Windows.Forms.ComboBox();
            this.cbGPI6 = new System.Windows.Forms.ComboBox();
            this.cbGPI5 = new System.Windows.Forms.ComboBox();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.btnGpiQuery = new System.Windows.Forms.Button();
            this.cbGPI4 = new System.Windows.Forms.ComboBox();
            this.cbGPI3 = new System.Windows.Forms.ComboBox();
            this.cbGPI2 = new System.Windows.Forms.ComboBox();
            this.cbGPI1 = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnClientNodeConfig = new System.Windows.Forms.Button();
            this.btnClientNodeQuery = new System.Windows.Forms.Button();
            this.rbClientModeClose = new System.Windows.Forms.RadioButton();
            this.rbClientModeEnable = new System.Windows.Forms.RadioButton();
            this.numClientModePort = new System.Windows.Forms.NumericUpDown();
            this.txtClientModeIP = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnPeopleConfig = new System.Windows.Forms.Button();
            this.btnPeopleQuery = new System.Windows.Forms.Button();
            this.ckbPeopleDisplay = new System.Windows.Forms.CheckBox();
            this.ckbPeopleOut = new System.Windows.Forms.CheckBox();
            this.cbPeopleDisplay = new System.Windows.Forms.ComboBox();
            this.ckbPeopleIn = new System.Windows.Forms.CheckBox();
            this.ckbPeopleInter = new System.Windows.Forms.CheckBox();
            this.numPeopleOut = new System.Windows.Forms.NumericUpDown();
            this.numPeopleIn = new System.Windows.Forms.NumericUpDown();
            this.numPeopleInter = new System.Windows.Forms.NumericUpDown();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.numIrTime = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.btnIrConfig = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.btnIrQuery = new System.Windows.Forms.Button();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.pReader2 = new System.Windows.Forms.Panel();
            this.cbR2Ant5 = new System.Windows.Forms.ComboBox();
            this.cbR2Ant6 = new System.Windows.Forms.ComboBox();
            this.cbR2Ant1 = new System.Windows.Forms.ComboBox();
            this.cbR2Ant8 = new System.Windows.Forms.ComboBox();
            this.cbR2Ant2 = new System.Windows.Forms.ComboBox();
            this.cbR2Ant7 = new System.Windows.Forms.ComboBox();
            this.cbR2Ant4 = new System.Windows.Forms.ComboBox();
            this.cbR2Ant3 = new System.Windows.Forms.ComboBox();
            this.pReader1 = new System.Windows.Forms.Panel();
            this.cbR1Ant5 = new System.Windows.Forms.ComboBox();
            this.cbR1Ant6 = new System.Windows.Forms.ComboBox();
            this.cbR1Ant1 = new System.Windows.Forms.ComboBox();
            this.cbR1Ant7 = new System.Windows.Forms.ComboBox();
            this.cbR1Ant2 = new System.Windows.Forms.ComboBox();
            this.cbR1Ant8 = new System.Windows.Forms.ComboBox();
            this.cbR1Ant3 = new System.Windows.Forms.ComboBox();
            this.cbR1Ant4 = new System.Windows.Forms.ComboBox();
            this.rbWorkReader = new System.Windows.Forms.RadioButton();
            this.btnWorkReaderConfig = new System.Windows.Forms.Button();
            this.rbWorkReaderLoop = new System.Windows.Forms.RadioButton();
            this.btnWorkReaderQuery = new System.Windows.Forms.Button();
            this.ckbReader2 = new System.Windows.Forms.CheckBox();
            this.ckbReader1 = new System.Windows.Forms.CheckBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.ckbEas = new System.Windows.Forms.CheckBox();
            this.lstEas = new System.Windows.Forms.CheckedListBox();
            this.btnEasModify = new System.Windows.Forms.Button();
            this.label29 = new System.Windows.Forms.Label();
            this.cbEasMode = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.lblLen = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.numEasTime = new System.Windows.Forms.NumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.btnBin = new System.Windows.Forms.Button();
            this.btnEasConfig = new System.Windows.Forms.Button();
            this.btnEasQuery = new System.Windows.Forms.Button();
            this.txtEasMask = new System.Windows.Forms.TextBox();
            this.txtEasData = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.btnDeviceidSet = new System.Windows.Forms.Button();
            this.btnDeviceidQuery = new System.Windows.Forms.Button();
            this.txtDevicdID = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.groupBox13.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.groupBox11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numBuffModeCount)).BeginInit();
            this.groupBox10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numInventoryModeRepeat)).BeginInit();
            this.groupBox9.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numClientModePort)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPeopleOut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPeopleIn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPeopleInter)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numIrTime)).BeginInit();
            this.groupBox8.SuspendLayout();
            this.pReader2.SuspendLayout();
            this.pReader1.SuspendLayout();
            this.groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numEasTime)).BeginInit();
            this.groupBox14.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            // 当前工作读写器 (groupBox8) sits right of the panel's width, so the panel scrolls to it.
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.groupBox14);
            this.panel1.Controls.Add(this.groupBox13);
            this.panel1.Controls.Add(this.groupBox12);
            this.panel1.Controls.Add(this.groupBox11);
            this.panel1.Controls.Add(this.groupBox10);
            this.panel1.Controls.Add(this.groupBox9);
            this.panel1.Controls.Add(this.groupBox4);
            this.panel1.Controls.Add(this.groupBox3);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.groupBox8);
            this.panel1.Controls.Add(this.groupBox7);
            this.panel1.Location = new System.Drawing.Point(10, 27);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(710, 627);
            this.panel1.TabIndex = 0;
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.cmbRFLinkProfile);
            this.groupBox13.Controls.Add(this.label31);
            this.groupBox13.Controls.Add(this.btnSetRFLink);
            this.groupBox13.Controls.Add(this.btnGetRFLink);
            this.groupBox13.Location = new System.Drawing.Point(486, 171);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(219, 76);
            this.groupBox13.TabIndex = 19;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = "射频通信速率设置";
            // 
            // cmbRFLinkProfile
            // 
            this.cmbRFLinkProfile.DisplayMember = "Disable";
            this.cmbRFLinkProfile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRFLinkProfile.FormattingEnabled = true;
            this.cmbRFLinkProfile.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cmbRFLinkProfile.Items.AddRange(new object[] {
            "Tari 25uS，FM0 40KHz",
            "Tari 25uS，Miller 4 250KHz",
            "Tari 25uS，Miller 4 300KHz",
            "Tari 6.25uS，FM0 400KHz"});
            this.cmbRFLinkProfile.Location = new System.Drawing.Point(62, 21);
            this.cmbRFLinkProfile.Name = "cmbRFLinkProfile";
            this.cmbRFLinkProfile.Size = new System.Drawing.Size(149, 20);
            this.cmbRFLinkProfile.TabIndex = 20;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(10, 24);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(65, 12);
            this.label31.TabIndex = 19;
            this.label31.Text = "射频速率：";
            // 
            // btnSetRFLink
            // 
            this.btnSetRFLink.Location = new System.Drawing.Point(137, 48);
            this.btnSetRFLink.Name = "btnSetRFLink";
            this.btnSetRFLink.Size = new System.Drawing.Size(75, 23);
            this.btnSetRFLink.TabIndex = 5;
            this.btnSetRFLink.Text = "设置";
            this.btnSetRFLink.UseVisualStyleBackColor = true;
            this.btnSetRFLink.Click += new System.EventHandler(this.btnSetRFLink_Click);
            // 
            // btnGetRFLink
            // 
            this.btnGetRFLink.Location = new System.Drawing.Point(36, 48);
            this.btnGetRFLink.Name = "btnGetRFLink";
            this.btnGetRFLink.Size = new System.Drawing.Size(75, 23);
            this.btnGetRFLink.TabIndex = 5;
            this.btnGetRFLink.Text = "查询";
            this.btnGetRFLink.UseVisualStyleBackColor = true;
            this.btnGetRFLink.Click += new System.EventHandler(this.btnGetRFLink_Click);
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.cbIREnable);
            this.groupBox12.Controls.Add(this.label25);
            this.groupBox12.Controls.Add(this.btnIREnableSet);
            this.groupBox12.Controls.Add(this.btnIRENableQuery);
            this.groupBox12.Location = new System.Drawing.Point(15, 485);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(251, 76);
            this.groupBox12.TabIndex = 18;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "红外功能设置";
            // 
            // cbIREnable
            // 
            this.cbIREnable.DisplayMember = "Disable";
            this.cbIREnable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbIREnable.FormattingEnabled = true;
            this.cbIREnable.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbIREnable.Items.AddRange(new object[] {
            "关闭",
            "打开"});
            this.cbIREnable.Location = new System.Drawing.Point(118, 21);
            this.cbIREnable.Name = "cbIREnable";
            this.cbIREnable.Size = new System.Drawing.Size(93, 20);
            this.cbIREnable.TabIndex = 20;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(41, 24);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(41, 12);
            this.label25.TabIndex = 19;
            this.label25.Text = "状态：";
            // 
            // btnIREnableSet
            // 
            this.btnIREnableSet.Location = new System.Drawing.Point(137, 48);
            this.btnIREnableSet.Name = "btnIREnableSet";
            this.btnIREnableSet.Size = new System.Drawing.Size(75, 23);
            this.btnIREnableSet.TabIndex = 5;
            this.btnIREnableSet.Text = "设置";
            this.btnIREnableSet.UseVisualStyleBackColor = true;
            this.btnIREnableSet.Click += new System.EventHandler(this.btnIREnableSet_Click);
            // 
            // btnIRENableQuery
            // 
            this.btnIRENableQuery.Location = new System.Drawing.Point(36, 48);
            this.btnIRENableQuery.Name = "btnIRENableQuery";
            this.btnIRENableQuery.Size = new System.Drawing.Size(75, 23);
            this.btnIRENableQuery.TabIndex = 5;
            this.btnIRENableQuery.Text = "查询";
            this.btnIRENableQuery.UseVisualStyleBackColor = true;
            this.btnIRENableQuery.Click += new System.EventHandler(this.btnIRENableQuery_Click);
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.comboBox1);
            this.groupBox11.Controls.Add(this.btnBufModeConfig);
            this.groupBox11.Controls.Add(this.btnBufModeQuery);
            this.groupBox11.Controls.Add(this.rbBufModeOpen);
            this.groupBox11.Controls.Add(this.rbBufModeClose);
            this.groupBox11.Controls.Add(this.numBuffModeCount);
            this.groupBox11.Controls.Add(this.label12);
            this.groupBox11.Controls.Add(this.label23);
            this.groupBox11.Location = new System.Drawing.Point(272, 385);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(208, 131);
            this.groupBox11.TabIndex = 16;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "缓存模式：";
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "不清空",
            "清空"});
            this.comboBox1.Location = new System.Drawing.Point(95, 47);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(104, 20);
            this.comboBox1.TabIndex = 18;
            // 
            // btnBufModeConfig
            // 
            this.btnBufModeConfig.Location = new System.Drawing.Point(124, 100);
            this.btnBufModeConfig.Name = "btnBufModeConfig";
            this.btnBufModeConfig.Size = new System.Drawing.Size(75, 23);
            this.btnBufModeConfig.TabIndex = 17;
            this.btnBufModeConfig.Text = "配置";
            this.btnBufModeConfig.UseVisualStyleBackColor = true;
            this.btnBufModeConfig.Click += new System.EventHandler(this.btnBufModeConfig_Click);
            // 
            // btnBufModeQuery
            // 
            this.btnBufModeQuery.Location = new System.Drawing.Point(42, 100);
            this.btnBufModeQuery.Name = "btnBufModeQuery";
            this.btnBufModeQuery.Size = new System.Drawing.Size(75, 23);
            this.btnBufModeQuery.TabIndex = 16;
            this.btnBufModeQuery.Text = "查询";
            this.btnBufModeQuery.UseVisualStyleBackColor = true;
            this.btnBufModeQuery.Click += new System.EventHandler(this.btnBufModeQuery_Click);
            // 
            // rbBufModeOpen
            // 
            this.rbBufModeOpen.AutoSize = true;
            this.rbBufModeOpen.Location = new System.Drawing.Point(14, 20);
            this.rbBufModeOpen.Name = "rbBufModeOpen";
            this.rbBufModeOpen.Size = new System.Drawing.Size(47, 16);
            this.rbBufModeOpen.TabIndex = 3;
            this.rbBufModeOpen.TabStop = true;
            this.rbBufModeOpen.Text = "开启";
            this.rbBufModeOpen.UseVisualStyleBackColor = true;
            // 
            // rbBufModeClose
            // 
            this.rbBufModeClose.AutoSize = true;
            this.rbBufModeClose.Location = new System.Drawing.Point(67, 20);
            this.rbBufModeClose.Name = "rbBufModeClose";
            this.rbBufModeClose.Size = new System.Drawing.Size(47, 16);
            this.rbBufModeClose.TabIndex = 3;
            this.rbBufModeClose.TabStop = true;
            this.rbBufModeClose.Text = "关闭";
            this.rbBufModeClose.UseVisualStyleBackColor = true;
            // 
            // numBuffModeCount
            // 
            this.numBuffModeCount.Enabled = false;
            this.numBuffModeCount.Location = new System.Drawing.Point(95, 73);
            this.numBuffModeCount.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numBuffModeCount.Name = "numBuffModeCount";
            this.numBuffModeCount.Size = new System.Drawing.Size(104, 21);
            this.numBuffModeCount.TabIndex = 2;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(12, 50);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(89, 12);
            this.label12.TabIndex = 0;
            this.label12.Text = "清空离线数据：";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(13, 76);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(77, 12);
            this.label23.TabIndex = 0;
            this.label23.Text = "离线数据量：";
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.btnInventoryModeConfig);
            this.groupBox10.Controls.Add(this.numInventoryModeRepeat);
            this.groupBox10.Controls.Add(this.btnInventoryModeQuery);
            this.groupBox10.Controls.Add(this.cbInventoryModeFlag);
            this.groupBox10.Controls.Add(this.cbInventoryModeSession);
            this.groupBox10.Controls.Add(this.cbReader);
            this.groupBox10.Controls.Add(this.cbInventoryMode);
            this.groupBox10.Controls.Add(this.label20);
            this.groupBox10.Controls.Add(this.label19);
            this.groupBox10.Controls.Add(this.label16);
            this.groupBox10.Controls.Add(this.label18);
            this.groupBox10.Controls.Add(this.label17);
            this.groupBox10.Location = new System.Drawing.Point(486, 1);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(208, 161);
            this.groupBox10.TabIndex = 15;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "盘存模式：";
            // 
            // btnInventoryModeConfig
            // 
            this.btnInventoryModeConfig.Location = new System.Drawing.Point(124, 130);
            this.btnInventoryModeConfig.Name = "btnInventoryModeConfig";
            this.btnInventoryModeConfig.Size = new System.Drawing.Size(75, 23);
            this.btnInventoryModeConfig.TabIndex = 15;
            this.btnInventoryModeConfig.Text = "配置";
            this.btnInventoryModeConfig.UseVisualStyleBackColor = true;
            this.btnInventoryModeConfig.Click += new System.EventHandler(this.btnInventoryModeConfig_Click);
            // 
            // numInventoryModeRepeat
            // 
            this.numInventoryModeRepeat.Location = new System.Drawing.Point(81, 103);
            this.numInventoryModeRepeat.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numInventoryModeRepeat.Name = "numInventoryModeRepeat";
            this.numInventoryModeRepeat.Size = new System.Drawing.Size(118, 21);
            this.numInventoryModeRepeat.TabIndex = 2;
            // 
            // btnInventoryModeQuery
            // 
            this.btnInventoryModeQuery.Location = new System.Drawing.Point(43, 129);
            this.btnInventoryModeQuery.Name = "btnInventoryModeQuery";
            this.btnInventoryModeQuery.Size = new System.Drawing.Size(75, 23);
            this.btnInventoryModeQuery.TabIndex = 15;
            this.btnInventoryModeQuery.Text = "查询";
            this.btnInventoryModeQuery.UseVisualStyleBackColor = true;
            this.btnInventoryModeQuery.Click += new System.EventHandler(this.btnInventoryModeQuery_Click);
            // 
            // cbInventoryModeFlag
            // 
            this.cbInventoryModeFlag.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbInventoryModeFlag.FormattingEnabled = true;
            this.cbInventoryModeFlag.Items.AddRange(new object[] {
            "A",
            "B",
            "AB"});
            this.cbInventoryModeFlag.Location = new System.Drawing.Point(162, 77);
            this.cbInventoryModeFlag.Name = "cbInventoryModeFlag";
            this.cbInventoryModeFlag.Size = new System.Drawing.Size(37, 20);
            this.cbInventoryModeFlag.TabIndex = 1;
            // 
            // cbInventoryModeSession
            // 
            this.cbInventoryModeSession.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbInventoryModeSession.FormattingEnabled = true;
            this.cbInventoryModeSession.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3"});
            this.cbInventoryModeSession.Location = new System.Drawing.Point(62, 77);
            this.cbInventoryModeSession.Name = "cbInventoryModeSession";
            this.cbInventoryModeSession.Size = new System.Drawing.Size(37, 20);
            this.cbInventoryModeSession.TabIndex = 1;
            // 
            // cbReader
            // 
            this.cbReader.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbReader.FormattingEnabled = true;
            this.cbReader.Items.AddRange(new object[] {
            "1",
            "2"});
            this.cbReader.Location = new System.Drawing.Point(81, 22);
            this.cbReader.Name = "cbReader";
            this.cbReader.Size = new System.Drawing.Size(118, 20);
            this.cbReader.TabIndex = 1;
            // 
            // cbInventoryMode
            // 
            this.cbInventoryMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbInventoryMode.FormattingEnabled = true;
            this.cbInventoryMode.Items.AddRange(new object[] {
            "快速切换天线盘存",
            "自定义通话盘存"});
            this.cbInventoryMode.Location = new System.Drawing.Point(81, 48);
            this.cbInventoryMode.Name = "cbInventoryMode";
            this.cbInventoryMode.Size = new System.Drawing.Size(118, 20);
            this.cbInventoryMode.TabIndex = 1;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(10, 105);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(65, 12);
            this.label20.TabIndex = 0;
            this.label20.Text = "盘存次数：";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(105, 80);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(65, 12);
            this.label19.TabIndex = 0;
            this.label19.Text = "盘存标记：";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(10, 28);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(77, 12);
            this.label16.TabIndex = 0;
            this.label16.Text = "读写器模块：";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(10, 80);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(59, 12);
            this.label18.TabIndex = 0;
            this.label18.Text = "Session：";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(10, 54);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(65, 12);
            this.label17.TabIndex = 0;
            this.label17.Text = "盘存模式：";
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.ckbDiretion4);
            this.groupBox9.Controls.Add(this.btnIODirectionQuery);
            this.groupBox9.Controls.Add(this.ckbDiretion3);
            this.groupBox9.Controls.Add(this.btnIODirectionConfig);
            this.groupBox9.Controls.Add(this.ckbDiretion2);
            this.groupBox9.Controls.Add(this.cbDiretion4);
            this.groupBox9.Controls.Add(this.ckbDiretion1);
            this.groupBox9.Controls.Add(this.cbDiretion3);
            this.groupBox9.Controls.Add(this.cbDiretion2);
            this.groupBox9.Controls.Add(this.cbDiretion1);
            this.groupBox9.Location = new System.Drawing.Point(15, 314);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(251, 163);
            this.groupBox9.TabIndex = 14;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "红外进出方向：";
            // 
            // ckbDiretion4
            // 
            this.ckbDiretion4.AutoSize = true;
            this.ckbDiretion4.Location = new System.Drawing.Point(12, 110);
            this.ckbDiretion4.Name = "ckbDiretion4";
            this.ckbDiretion4.Size = new System.Drawing.Size(78, 16);
            this.ckbDiretion4.TabIndex = 1;
            this.ckbDiretion4.Text = "4#:(预留)";
            this.ckbDiretion4.UseVisualStyleBackColor = true;
            // 
            // btnIODirectionQuery
            // 
            this.btnIODirectionQuery.Location = new System.Drawing.Point(43, 133);
            this.btnIODirectionQuery.Name = "btnIODirectionQuery";
            this.btnIODirectionQuery.Size = new System.Drawing.Size(75, 23);
            this.btnIODirectionQuery.TabIndex = 1;
            this.btnIODirectionQuery.Text = "查询";
            this.btnIODirectionQuery.UseVisualStyleBackColor = true;
            this.btnIODirectionQuery.Click += new System.EventHandler(this.btnIODirectionQuery_Click);
            // 
            // ckbDiretion3
            // 
            this.ckbDiretion3.AutoSize = true;
            this.ckbDiretion3.Location = new System.Drawing.Point(12, 81);
            this.ckbDiretion3.Name = "ckbDiretion3";
            this.ckbDiretion3.Size = new System.Drawing.Size(78, 16);
            this.ckbDiretion3.TabIndex = 1;
            this.ckbDiretion3.Text = "3#:(预留)";
            this.ckbDiretion3.UseVisualStyleBackColor = true;
            // 
            // btnIODirectionConfig
            // 
            this.btnIODirectionConfig.Location = new System.Drawing.Point(124, 133);
            this.btnIODirectionConfig.Name = "btnIODirectionConfig";
            this.btnIODirectionConfig.Size = new System.Drawing.Size(75, 23);
            this.btnIODirectionConfig.TabIndex = 1;
            this.btnIODirectionConfig.Text = "配置";
            this.btnIODirectionConfig.UseVisualStyleBackColor = true;
            this.btnIODirectionConfig.Click += new System.EventHandler(this.btnIODirectionConfig_Click);
            // 
            // ckbDiretion2
            // 
            this.ckbDiretion2.AutoSize = true;
            this.ckbDiretion2.Location = new System.Drawing.Point(12, 52);
            this.ckbDiretion2.Name = "ckbDiretion2";
            this.ckbDiretion2.Size = new System.Drawing.Size(78, 16);
            this.ckbDiretion2.TabIndex = 1;
            this.ckbDiretion2.Text = "2#:(副门)";
            this.ckbDiretion2.UseVisualStyleBackColor = true;
            // 
            // cbDiretion4
            // 
            this.cbDiretion4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDiretion4.FormattingEnabled = true;
            this.cbDiretion4.Items.AddRange(new object[] {
            "正向",
            "逆向"});
            this.cbDiretion4.Location = new System.Drawing.Point(96, 107);
            this.cbDiretion4.Name = "cbDiretion4";
            this.cbDiretion4.Size = new System.Drawing.Size(103, 20);
            this.cbDiretion4.TabIndex = 2;
            // 
            // ckbDiretion1
            // 
            this.ckbDiretion1.AutoSize = true;
            this.ckbDiretion1.Location = new System.Drawing.Point(12, 23);
            this.ckbDiretion1.Name = "ckbDiretion1";
            this.ckbDiretion1.Size = new System.Drawing.Size(78, 16);
            this.ckbDiretion1.TabIndex = 1;
            this.ckbDiretion1.Text = "1#:(主门)";
            this.ckbDiretion1.UseVisualStyleBackColor = true;
            // 
            // cbDiretion3
            // 
            this.cbDiretion3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDiretion3.FormattingEnabled = true;
            this.cbDiretion3.Items.AddRange(new object[] {
            "正向",
            "逆向"});
            this.cbDiretion3.Location = new System.Drawing.Point(96, 78);
            this.cbDiretion3.Name = "cbDiretion3";
            this.cbDiretion3.Size = new System.Drawing.Size(103, 20);
            this.cbDiretion3.TabIndex = 2;
            // 
            // cbDiretion2
            // 
            this.cbDiretion2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDiretion2.FormattingEnabled = true;
            this.cbDiretion2.Items.AddRange(new object[] {
            "正向",
            "逆向"});
            this.cbDiretion2.Location = new System.Drawing.Point(96, 49);
            this.cbDiretion2.Name = "cbDiretion2";
            this.cbDiretion2.Size = new System.Drawing.Size(103, 20);
            this.cbDiretion2.TabIndex = 2;
            // 
            // cbDiretion1
            // 
            this.cbDiretion1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDiretion1.FormattingEnabled = true;
            this.cbDiretion1.Items.AddRange(new object[] {
            "正向",
            "逆向"});
            this.cbDiretion1.Location = new System.Drawing.Point(96, 20);
            this.cbDiretion1.Name = "cbDiretion1";
            this.cbDiretion1.Size = new System.Drawing.Size(103, 20);
            this.cbDiretion1.TabIndex = 2;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.groupBox5);
            this.groupBox4.Controls.Add(this.groupBox6);
            this.groupBox4.Location = new System.Drawing.Point(486, 273);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(219, 300);
            this.groupBox4.TabIndex = 14;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "GPIO：";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.ckbGPO8);
            this.groupBox5.Controls.Add(this.ckbGPO7);
            this.groupBox5.Controls.Add(this.ckbGPO6);
            this.groupBox5.Controls.Add(this.ckbGPO5);
            this.groupBox5.Controls.Add(this.cbGPO8);
            this.groupBox5.Controls.Add(this.cbGPO7);
            this.groupBox5.Controls.Add(this.cbGPO6);
            this.groupBox5.Controls.Add(this.cbGPO5);
            this.groupBox5.Controls.Add(this.ckbGPO4);
            this.groupBox5.Controls.Add(this.ckbGPO3);
            this.groupBox5.Controls.Add(this.ckbGPO2);
            this.groupBox5.Controls.Add(this.ckbGPO1);
            this.groupBox5.Controls.Add(this.btnGpoConfig);
            this.groupBox5.Controls.Add(this.cbGPO4);
            this.groupBox5.Controls.Add(this.cbGPO3);
            this.groupBox5.Controls.Add(this.cbGPO2);
            this.groupBox5.Controls.Add(this.cbGPO1);
            this.groupBox5.Location = new System.Drawing.Point(109, 13);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(100, 275);
            this.groupBox5.TabIndex = 2;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "IO输出：";
            // 
            // ckbGPO8
            // 
            this.ckbGPO8.AutoSize = true;
            this.ckbGPO8.Location = new System.Drawing.Point(6, 230);
            this.ckbGPO8.Name = "ckbGPO8";
            this.ckbGPO8.Size = new System.Drawing.Size(42, 16);
            this.ckbGPO8.TabIndex = 21;
            this.ckbGPO8.Text = "8#:";
            this.ckbGPO8.UseVisualStyleBackColor = true;
            // 
            // ckbGPO7
            // 
            this.ckbGPO7.AutoSize = true;
            this.ckbGPO7.Location = new System.Drawing.Point(6, 201);
            this.ckbGPO7.Name = "ckbGPO7";
            this.ckbGPO7.Size = new System.Drawing.Size(42, 16);
            this.ckbGPO7.TabIndex = 22;
            this.ckbGPO7.Text = "7#:";
            this.ckbGPO7.UseVisualStyleBackColor = true;
            // 
            // ckbGPO6
            // 
            this.ckbGPO6.AutoSize = true;
            this.ckbGPO6.Location = new System.Drawing.Point(6, 172);
            this.ckbGPO6.Name = "ckbGPO6";
            this.ckbGPO6.Size = new System.Drawing.Size(42, 16);
            this.ckbGPO6.TabIndex = 19;
            this.ckbGPO6.Text = "6#:";
            this.ckbGPO6.UseVisualStyleBackColor = true;
            // 
            // ckbGPO5
            // 
            this.ckbGPO5.AutoSize = true;
            this.ckbGPO5.Location = new System.Drawing.Point(6, 143);
            this.ckbGPO5.Name = "ckbGPO5";
            this.ckbGPO5.Size = new System.Drawing.Size(42, 16);
            this.ckbGPO5.TabIndex = 20;
            this.ckbGPO5.Text = "5#:";
            this.ckbGPO5.UseVisualStyleBackColor = true;
            // 
            // cbGPO8
            // 
            this.cbGPO8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGPO8.FormattingEnabled = true;
            this.cbGPO8.Items.AddRange(new object[] {
            "低",
            "高"});
            this.cbGPO8.Location = new System.Drawing.Point(48, 228);
            this.cbGPO8.Name = "cbGPO8";
            this.cbGPO8.Size = new System.Drawing.Size(50, 20);
            this.cbGPO8.TabIndex = 15;
            // 
            // cbGPO7
            // 
            this.cbGPO7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGPO7.FormattingEnabled = true;
            this.cbGPO7.Items.AddRange(new object[] {
            "低",
            "高"});
            this.cbGPO7.Location = new System.Drawing.Point(48, 199);
            this.cbGPO7.Name = "cbGPO7";
            this.cbGPO7.Size = new System.Drawing.Size(50, 20);
            this.cbGPO7.TabIndex = 16;
            // 
            // cbGPO6
            // 
            this.cbGPO6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGPO6.FormattingEnabled = true;
            this.cbGPO6.Items.AddRange(new object[] {
            "低",
            "高"});
            this.cbGPO6.Location = new System.Drawing.Point(48, 170);
            this.cbGPO6.Name = "cbGPO6";
            this.cbGPO6.Size = new System.Drawing.Size(50, 20);
            this.cbGPO6.TabIndex = 17;
            // 
            // cbGPO5
            // 
            this.cbGPO5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGPO5.FormattingEnabled = true;
            this.cbGPO5.Items.AddRange(new object[] {
            "低",
            "高"});
            this.cbGPO5.Location = new System.Drawing.Point(48, 141);
            this.cbGPO5.Name = "cbGPO5";
            this.cbGPO5.Size = new System.Drawing.Size(50, 20);
            this.cbGPO5.TabIndex = 18;
            // 
            // ckbGPO4
            // 
            this.ckbGPO4.AutoSize = true;
            this.ckbGPO4.Location = new System.Drawing.Point(6, 113);
            this.ckbGPO4.Name = "ckbGPO4";
            this.ckbGPO4.Size = new System.Drawing.Size(42, 16);
            this.ckbGPO4.TabIndex = 1;
            this.ckbGPO4.Text = "4#:";
            this.ckbGPO4.UseVisualStyleBackColor = true;
            // 
            // ckbGPO3
            // 
            this.ckbGPO3.AutoSize = true;
            this.ckbGPO3.Location = new System.Drawing.Point(6, 84);
            this.ckbGPO3.Name = "ckbGPO3";
            this.ckbGPO3.Size = new System.Drawing.Size(42, 16);
            this.ckbGPO3.TabIndex = 1;
            this.ckbGPO3.Text = "3#:";
            this.ckbGPO3.UseVisualStyleBackColor = true;
            // 
            // ckbGPO2
            // 
            this.ckbGPO2.AutoSize = true;
            this.ckbGPO2.Location = new System.Drawing.Point(6, 55);
            this.ckbGPO2.Name = "ckbGPO2";
            this.ckbGPO2.Size = new System.Drawing.Size(42, 16);
            this.ckbGPO2.TabIndex = 1;
            this.ckbGPO2.Text = "2#:";
            this.ckbGPO2.UseVisualStyleBackColor = true;
            // 
            // ckbGPO1
            // 
            this.ckbGPO1.AutoSize = true;
            this.ckbGPO1.Location = new System.Drawing.Point(6, 26);
            this.ckbGPO1.Name = "ckbGPO1";
            this.ckbGPO1.Size = new System.Drawing.Size(42, 16);
            this.ckbGPO1.TabIndex = 1;
            this.ckbGPO1.Text = "1#:";
            this.ckbGPO1.UseVisualStyleBackColor = true;
            // 
            // btnGpoConfig
            // 
            this.btnGpoConfig.Location = new System.Drawing.Point(19, 252);
            this.btnGpoConfig.Name = "btnGpoConfig";
            this.btnGpoConfig.Size = new System.Drawing.Size(75, 23);
            this.btnGpoConfig.TabIndex = 1;
            this.btnGpoConfig.Text = "配置";
            this.btnGpoConfig.UseVisualStyleBackColor = true;
            this.btnGpoConfig.Click += new System.EventHandler(this.btnGpoConfig_Click);
            // 
            // cbGPO4
            // 
            this.cbGPO4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGPO4.FormattingEnabled = true;
            this.cbGPO4.Items.AddRange(new object[] {
            "低",
            "高"});
            this.cbGPO4.Location = new System.Drawing.Point(48, 111);
            this.cbGPO4.Name = "cbGPO4";
            this.cbGPO4.Size = new System.Drawing.Size(50, 20);
            this.cbGPO4.TabIndex = 2;
            // 
            // cbGPO3
            // 
            this.cbGPO3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGPO3.FormattingEnabled = true;
            this.cbGPO3.Items.AddRange(new object[] {
            "低",
            "高"});
            this.cbGPO3.Location = new System.Drawing.Point(48, 82);
            this.cbGPO3.Name = "cbGPO3";
            this.cbGPO3.Size = new System.Drawing.Size(50, 20);
            this.cbGPO3.TabIndex = 2;
            // 
            // cbGPO2
            // 
            this.cbGPO2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGPO2.FormattingEnabled = true;
            this.cbGPO2.Items.AddRange(new object[] {
            "低",
            "高"});
            this.cbGPO2.Location = new System.Drawing.Point(48, 53);
            this.cbGPO2.Name = "cbGPO2";
            this.cbGPO2.Size = new System.Drawing.Size(50, 20);
            this.cbGPO2.TabIndex = 2;
            // 
            // cbGPO1
            // 
            this.cbGPO1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGPO1.FormattingEnabled = true;
            this.cbGPO1.Items.AddRange(new object[] {
            "低",
            "高"});
            this.cbGPO1.Location = new System.Drawing.Point(48, 24);
            this.cbGPO1.Name = "cbGPO1";
            this.cbGPO1.Size = new System.Drawing.Size(50, 20);
            this.cbGPO1.TabIndex = 2;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.cbGPI8);
            this.groupBox6.Controls.Add(this.cbGPI7);
            this.groupBox6.Controls.Add(this.cbGPI6);
            this.groupBox6.Controls.Add(this.cbGPI5);
            this.groupBox6.Controls.Add(this.label26);
            this.groupBox6.Controls.Add(this.label27);
            this.groupBox6.Controls.Add(this.label28);
            this.groupBox6.Controls.Add(this.label30);
            this.groupBox6.Controls.Add(this.btnGpiQuery);
            this.groupBox6.Controls.Add(this.cbGPI4);
            this.groupBox6.Controls.Add(this.cbGPI3);
            this.groupBox6.Controls.Add(this.cbGPI2);
            this.groupBox6.Controls.Add(this.cbGPI1);
            this.groupBox6.Controls.Add(this.label5);
            this.groupBox6.Controls.Add(this.label9);
            this.groupBox6.Controls.Add(this.label10);
            this.groupBox6.Controls.Add(this.label11);
            this.groupBox6.Location = new System.Drawing.Point(6, 13);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(100, 275);
            this.groupBox6.TabIndex = 1;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "IO输入：";
            // 
            // cbGPI8
            // 
            this.cbGPI8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGPI8.FormattingEnabled = true;
            this.cbGPI8.Items.AddRange(new object[] {
            "低",
            "高"});
            this.cbGPI8.Location = new System.Drawing.Point(43, 228);
            this.cbGPI8.Name = "cbGPI8";
            this.cbGPI8.Size = new System.Drawing.Size(50, 20);
            this.cbGPI8.TabIndex = 15;
            // 
            // cbGPI7
            // 
            this.cbGPI7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGPI7.FormattingEnabled = true;
            this.cbGPI7.Items.AddRange(new object[] {
            "低",
            "高"});
            this.cbGPI7.Location = new System.Drawing.Point(43, 199);
            this.cbGPI7.Name = "cbGPI7";
            this.cbGPI7.Size = new System.Drawing.Size(50, 20);
            this.cbGPI7.TabIndex = 16;
            // 
            // cbGPI6
            // 
            this.cbGPI6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGPI6.FormattingEnabled = true;
            this.cbGPI6.Items.AddRange(new object[] {
            "低",
            "高"});
            this.cbGPI6.Location = new System.Drawing.Point(43, 170);
            this.cbGPI6.Name = "cbGPI6";
            this.cbGPI6.Size = new System.Drawing.Size(50, 20);
            this.cbGPI6.TabIndex = 17;
            // 
            // cbGPI5
            // 
            this.cbGPI5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGPI5.FormattingEnabled = true;
            this.cbGPI5.Items.AddRange(new object[] {
            "低",
            "高"});
            this.cbGPI5.Location = new System.Drawing.Point(43, 141);
            this.cbGPI5.Name = "cbGPI5";
            this.cbGPI5.Size = new System.Drawing.Size(50, 20);
            this.cbGPI5.TabIndex = 18;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(14, 231);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(23, 12);
            this.label26.TabIndex = 12;
            this.label26.Text = "8#:";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(14, 202);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(23, 12);
            this.label27.TabIndex = 11;
            this.label27.Text = "7#:";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(14, 173);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(23, 12);
            this.label28.TabIndex = 13;
            this.label28.Text = "6#:";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(14, 144);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(23, 12);
            this.label30.TabIndex = 14;
            this.label30.Text = "5#:";
            // 
            // btnGpiQuery
            // 
            this.btnGpiQuery.Location = new System.Drawing.Point(16, 252);
            this.btnGpiQuery.Name = "btnGpiQuery";
            this.btnGpiQuery.Size = new System.Drawing.Size(75, 23);
            this.btnGpiQuery.TabIndex = 1;
            this.btnGpiQuery.Text = "查询";
            this.btnGpiQuery.UseVisualStyleBackColor = true;
            this.btnGpiQuery.Click += new System.EventHandler(this.btnGpiQuery_Click);
            // 
            // cbGPI4
            // 
            this.cbGPI4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGPI4.FormattingEnabled = true;
            this.cbGPI4.Items.AddRange(new object[] {
            "低",
            "高"});
            this.cbGPI4.Location = new System.Drawing.Point(43, 111);
            this.cbGPI4.Name = "cbGPI4";
            this.cbGPI4.Size = new System.Drawing.Size(50, 20);
            this.cbGPI4.TabIndex = 2;
            // 
            // cbGPI3
            // 
            this.cbGPI3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGPI3.FormattingEnabled = true;
            this.cbGPI3.Items.AddRange(new object[] {
            "低",
            "高"});
            this.cbGPI3.Location = new System.Drawing.Point(43, 82);
            this.cbGPI3.Name = "cbGPI3";
            this.cbGPI3.Size = new System.Drawing.Size(50, 20);
            this.cbGPI3.TabIndex = 2;
            // 
            // cbGPI2
            // 
            this.cbGPI2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGPI2.FormattingEnabled = true;
            this.cbGPI2.Items.AddRange(new object[] {
            "低",
            "高"});
            this.cbGPI2.Location = new System.Drawing.Point(43, 53);
            this.cbGPI2.Name = "cbGPI2";
            this.cbGPI2.Size = new System.Drawing.Size(50, 20);
            this.cbGPI2.TabIndex = 2;
            // 
            // cbGPI1
            // 
            this.cbGPI1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGPI1.FormattingEnabled = true;
            this.cbGPI1.Items.AddRange(new object[] {
            "低",
            "高"});
            this.cbGPI1.Location = new System.Drawing.Point(43, 24);
            this.cbGPI1.Name = "cbGPI1";
            this.cbGPI1.Size = new System.Drawing.Size(50, 20);
            this.cbGPI1.TabIndex = 2;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(14, 114);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(23, 12);
            this.label5.TabIndex = 1;
            this.label5.Text = "4#:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(14, 85);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(23, 12);
            this.label9.TabIndex = 1;
            this.label9.Text = "3#:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(14, 56);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(23, 12);
            this.label10.TabIndex = 1;
            this.label10.Text = "2#:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(14, 27);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(23, 12);
            this.label11.TabIndex = 1;
            this.label11.Text = "1#:";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnClientNodeConfig);
            this.groupBox3.Controls.Add(this.btnClientNodeQuery);
            this.groupBox3.Controls.Add(this.rbClientModeClose);
            this.groupBox3.Controls.Add(this.rbClientModeEnable);
            this.groupBox3.Controls.Add(this.numClientModePort);
            this.groupBox3.Controls.Add(this.txtClientModeIP);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Location = new System.Drawing.Point(272, 155);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(208, 129);
            this.groupBox3.TabIndex = 13;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "读写器客户端模式：";
            // 
            // btnClientNodeConfig
            // 
            this.btnClientNodeConfig.Location = new System.Drawing.Point(124, 96);
            this.btnClientNodeConfig.Name = "btnClientNodeConfig";
            this.btnClientNodeConfig.Size = new System.Drawing.Size(75, 23);
            this.btnClientNodeConfig.TabIndex = 17;
            this.btnClientNodeConfig.Text = "配置";
            this.btnClientNodeConfig.UseVisualStyleBackColor = true;
            this.btnClientNodeConfig.Click += new System.EventHandler(this.btnClientNodeConfig_Click);
            // 
            // btnClientNodeQuery
            // 
            this.btnClientNodeQuery.Location = new System.Drawing.Point(42, 96);
            this.btnClientNodeQuery.Name = "btnClientNodeQuery";
            this.btnClientNodeQuery.Size = new System.Drawing.Size(75, 23);
            this.btnClientNodeQuery.TabIndex = 16;
            this.btnClientNodeQuery.Text = "查询";
            this.btnClientNodeQuery.UseVisualStyleBackColor = true;
            this.btnClientNodeQuery.Click += new System.EventHandler(this.btnClientNodeQuery_Click);
            // 
            // rbClientModeClose
            // 
            this.rbClientModeClose.AutoSize = true;
            this.rbClientModeClose.Location = new System.Drawing.Point(66, 20);
            this.rbClientModeClose.Name = "rbClientModeClose";
            this.rbClientModeClose.Size = new System.Drawing.Size(47, 16);
            this.rbClientModeClose.TabIndex = 3;
            this.rbClientModeClose.TabStop = true;
            this.rbClientModeClose.Text = "关闭";
            this.rbClientModeClose.UseVisualStyleBackColor = true;
            // 
            // rbClientModeEnable
            // 
            this.rbClientModeEnable.AutoSize = true;
            this.rbClientModeEnable.Location = new System.Drawing.Point(13, 20);
            this.rbClientModeEnable.Name = "rbClientModeEnable";
            this.rbClientModeEnable.Size = new System.Drawing.Size(47, 16);
            this.rbClientModeEnable.TabIndex = 3;
            this.rbClientModeEnable.TabStop = true;
            this.rbClientModeEnable.Text = "开启";
            this.rbClientModeEnable.UseVisualStyleBackColor = true;
            // 
            // numClientModePort
            // 
            this.numClientModePort.Location = new System.Drawing.Point(58, 69);
            this.numClientModePort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numClientModePort.Name = "numClientModePort";
            this.numClientModePort.Size = new System.Drawing.Size(141, 21);
            this.numClientModePort.TabIndex = 2;
            // 
            // txtClientModeIP
            // 
            this.txtClientModeIP.Location = new System.Drawing.Point(58, 42);
            this.txtClientModeIP.Name = "txtClientModeIP";
            this.txtClientModeIP.Size = new System.Drawing.Size(141, 21);
            this.txtClientModeIP.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(11, 71);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "端口：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(11, 45);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "IP：";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnPeopleConfig);
            this.groupBox2.Controls.Add(this.btnPeopleQuery);
            this.groupBox2.Controls.Add(this.ckbPeopleDisplay);
            this.groupBox2.Controls.Add(this.ckbPeopleOut);
            this.groupBox2.Controls.Add(this.cbPeopleDisplay);
            this.groupBox2.Controls.Add(this.ckbPeopleIn);
            this.groupBox2.Controls.Add(this.ckbPeopleInter);
            this.groupBox2.Controls.Add(this.numPeopleOut);
            this.groupBox2.Controls.Add(this.numPeopleIn);
            this.groupBox2.Controls.Add(this.numPeopleInter);
            this.groupBox2.Location = new System.Drawing.Point(15, 155);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(251, 158);
            this.groupBox2.TabIndex = 12;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "设置人数：";
            // 
            // btnPeopleConfig
            // 
            this.btnPeopleConfig.Location = new System.Drawing.Point(89, 127);
            this.btnPeopleConfig.Name = "btnPeopleConfig";
            this.btnPeopleConfig.Size = new System.Drawing.Size(75, 23);
            this.btnPeopleConfig.TabIndex = 15;
            this.btnPeopleConfig.Text = "配置";
            this.btnPeopleConfig.UseVisualStyleBackColor = true;
            this.btnPeopleConfig.Click += new System.EventHandler(this.btnPeopleConfig_Click);
            // 
            // btnPeopleQuery
            // 
            this.btnPeopleQuery.Location = new System.Drawing.Point(8, 126);
            this.btnPeopleQuery.Name = "btnPeopleQuery";
            this.btnPeopleQuery.Size = new System.Drawing.Size(75, 23);
            this.btnPeopleQuery.TabIndex = 15;
            this.btnPeopleQuery.Text = "查询";
            this.btnPeopleQuery.UseVisualStyleBackColor = true;
            this.btnPeopleQuery.Click += new System.EventHandler(this.btnPeopleQuery_Click);
            // 
            // ckbPeopleDisplay
            // 
            this.ckbPeopleDisplay.AutoSize = true;
            this.ckbPeopleDisplay.Location = new System.Drawing.Point(8, 102);
            this.ckbPeopleDisplay.Name = "ckbPeopleDisplay";
            this.ckbPeopleDisplay.Size = new System.Drawing.Size(72, 16);
            this.ckbPeopleDisplay.TabIndex = 14;
            this.ckbPeopleDisplay.Text = "显示模式";
            this.ckbPeopleDisplay.UseVisualStyleBackColor = true;
            // 
            // ckbPeopleOut
            // 
            this.ckbPeopleOut.AutoSize = true;
            this.ckbPeopleOut.Location = new System.Drawing.Point(8, 76);
            this.ckbPeopleOut.Name = "ckbPeopleOut";
            this.ckbPeopleOut.Size = new System.Drawing.Size(72, 16);
            this.ckbPeopleOut.TabIndex = 14;
            this.ckbPeopleOut.Text = "出馆人数";
            this.ckbPeopleOut.UseVisualStyleBackColor = true;
            // 
            // cbPeopleDisplay
            // 
            this.cbPeopleDisplay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPeopleDisplay.FormattingEnabled = true;
            this.cbPeopleDisplay.Items.AddRange(new object[] {
            "在馆人数",
            "进馆人数",
            "出馆人数",
            "在馆人数+进馆人数",
            "进馆人数+出馆人数"});
            this.cbPeopleDisplay.Location = new System.Drawing.Point(90, 101);
            this.cbPeopleDisplay.Name = "cbPeopleDisplay";
            this.cbPeopleDisplay.Size = new System.Drawing.Size(154, 20);
            this.cbPeopleDisplay.TabIndex = 1;
            // 
            // ckbPeopleIn
            // 
            this.ckbPeopleIn.AutoSize = true;
            this.ckbPeopleIn.Location = new System.Drawing.Point(8, 50);
            this.ckbPeopleIn.Name = "ckbPeopleIn";
            this.ckbPeopleIn.Size = new System.Drawing.Size(72, 16);
            this.ckbPeopleIn.TabIndex = 14;
            this.ckbPeopleIn.Text = "进馆人数";
            this.ckbPeopleIn.UseVisualStyleBackColor = true;
            // 
            // ckbPeopleInter
            // 
            this.ckbPeopleInter.AutoSize = true;
            this.ckbPeopleInter.Location = new System.Drawing.Point(8, 24);
            this.ckbPeopleInter.Name = "ckbPeopleInter";
            this.ckbPeopleInter.Size = new System.Drawing.Size(72, 16);
            this.ckbPeopleInter.TabIndex = 14;
            this.ckbPeopleInter.Text = "在馆人数";
            this.ckbPeopleInter.UseVisualStyleBackColor = true;
            // 
            // numPeopleOut
            // 
            this.numPeopleOut.Location = new System.Drawing.Point(90, 75);
            this.numPeopleOut.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numPeopleOut.Minimum = new decimal(new int[] {
            -2147483648,
            0,
            0,
            -2147483648});
            this.numPeopleOut.Name = "numPeopleOut";
            this.numPeopleOut.Size = new System.Drawing.Size(154, 21);
            this.numPeopleOut.TabIndex = 13;
            // 
            // numPeopleIn
            // 
            this.numPeopleIn.Location = new System.Drawing.Point(90, 49);
            this.numPeopleIn.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numPeopleIn.Minimum = new decimal(new int[] {
            -2147483648,
            0,
            0,
            -2147483648});
            this.numPeopleIn.Name = "numPeopleIn";
            this.numPeopleIn.Size = new System.Drawing.Size(154, 21);
            this.numPeopleIn.TabIndex = 13;
            // 
            // numPeopleInter
            // 
            this.numPeopleInter.Location = new System.Drawing.Point(90, 23);
            this.numPeopleInter.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numPeopleInter.Minimum = new decimal(new int[] {
            -2147483648,
            0,
            0,
            -2147483648});
            this.numPeopleInter.Name = "numPeopleInter";
            this.numPeopleInter.Size = new System.Drawing.Size(154, 21);
            this.numPeopleInter.TabIndex = 13;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.numIrTime);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.btnIrConfig);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.btnIrQuery);
            this.groupBox1.Location = new System.Drawing.Point(272, 290);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(208, 88);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "延时关闭读卡（红外线）：";
            // 
            // numIrTime
            // 
            this.numIrTime.Location = new System.Drawing.Point(89, 20);
            this.numIrTime.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numIrTime.Name = "numIrTime";
            this.numIrTime.Size = new System.Drawing.Size(87, 21);
            this.numIrTime.TabIndex = 13;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(182, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 12;
            this.label2.Text = "秒";
            // 
            // btnIrConfig
            // 
            this.btnIrConfig.Location = new System.Drawing.Point(124, 54);
            this.btnIrConfig.Name = "btnIrConfig";
            this.btnIrConfig.Size = new System.Drawing.Size(75, 23);
            this.btnIrConfig.TabIndex = 5;
            this.btnIrConfig.Text = "配置";
            this.btnIrConfig.UseVisualStyleBackColor = true;
            this.btnIrConfig.Click += new System.EventHandler(this.btnIrConfig_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 12;
            this.label1.Text = "延时时长：";
            // 
            // btnIrQuery
            // 
            this.btnIrQuery.Location = new System.Drawing.Point(43, 54);
            this.btnIrQuery.Name = "btnIrQuery";
            this.btnIrQuery.Size = new System.Drawing.Size(75, 23);
            this.btnIrQuery.TabIndex = 5;
            this.btnIrQuery.Text = "查询";
            this.btnIrQuery.UseVisualStyleBackColor = true;
            this.btnIrQuery.Click += new System.EventHandler(this.btnIrQuery_Click);
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.pReader2);
            this.groupBox8.Controls.Add(this.pReader1);
            this.groupBox8.Controls.Add(this.rbWorkReader);
            this.groupBox8.Controls.Add(this.btnWorkReaderConfig);
            this.groupBox8.Controls.Add(this.rbWorkReaderLoop);
            this.groupBox8.Controls.Add(this.btnWorkReaderQuery);
            this.groupBox8.Controls.Add(this.ckbReader2);
            this.groupBox8.Controls.Add(this.ckbReader1);
            this.groupBox8.Location = new System.Drawing.Point(724, 133);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(465, 147);
            this.groupBox8.TabIndex = 10;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "当前工作读写器：";
            // 
            // pReader2
            // 
            this.pReader2.Controls.Add(this.cbR2Ant5);
            this.pReader2.Controls.Add(this.cbR2Ant6);
            this.pReader2.Controls.Add(this.cbR2Ant1);
            this.pReader2.Controls.Add(this.cbR2Ant8);
            this.pReader2.Controls.Add(this.cbR2Ant2);
            this.pReader2.Controls.Add(this.cbR2Ant7);
            this.pReader2.Controls.Add(this.cbR2Ant4);
            this.pReader2.Controls.Add(this.cbR2Ant3);
            this.pReader2.Enabled = false;
            this.pReader2.Location = new System.Drawing.Point(87, 69);
            this.pReader2.Name = "pReader2";
            this.pReader2.Size = new System.Drawing.Size(369, 48);
            this.pReader2.TabIndex = 9;
            // 
            // cbR2Ant5
            // 
            this.cbR2Ant5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbR2Ant5.FormattingEnabled = true;
            this.cbR2Ant5.Items.AddRange(new object[] {
            "天线1",
            "不轮询"});
            this.cbR2Ant5.Location = new System.Drawing.Point(3, 25);
            this.cbR2Ant5.Name = "cbR2Ant5";
            this.cbR2Ant5.Size = new System.Drawing.Size(86, 20);
            this.cbR2Ant5.TabIndex = 1;
            // 
            // cbR2Ant6
            // 
            this.cbR2Ant6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbR2Ant6.FormattingEnabled = true;
            this.cbR2Ant6.Items.AddRange(new object[] {
            "天线2",
            "不轮询"});
            this.cbR2Ant6.Location = new System.Drawing.Point(95, 25);
            this.cbR2Ant6.Name = "cbR2Ant6";
            this.cbR2Ant6.Size = new System.Drawing.Size(86, 20);
            this.cbR2Ant6.TabIndex = 1;
            // 
            // cbR2Ant1
            // 
            this.cbR2Ant1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbR2Ant1.FormattingEnabled = true;
            this.cbR2Ant1.Items.AddRange(new object[] {
            "天线1",
            "不轮询"});
            this.cbR2Ant1.Location = new System.Drawing.Point(3, 3);
            this.cbR2Ant1.Name = "cbR2Ant1";
            this.cbR2Ant1.Size = new System.Drawing.Size(86, 20);
            this.cbR2Ant1.TabIndex = 1;
            // 
            // cbR2Ant8
            // 
            this.cbR2Ant8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbR2Ant8.FormattingEnabled = true;
            this.cbR2Ant8.Items.AddRange(new object[] {
            "天线4",
            "不轮询"});
            this.cbR2Ant8.Location = new System.Drawing.Point(279, 25);
            this.cbR2Ant8.Name = "cbR2Ant8";
            this.cbR2Ant8.Size = new System.Drawing.Size(86, 20);
            this.cbR2Ant8.TabIndex = 1;
            // 
            // cbR2Ant2
            // 
            this.cbR2Ant2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbR2Ant2.FormattingEnabled = true;
            this.cbR2Ant2.Items.AddRange(new object[] {
            "天线2",
            "不轮询"});
            this.cbR2Ant2.Location = new System.Drawing.Point(95, 3);
            this.cbR2Ant2.Name = "cbR2Ant2";
            this.cbR2Ant2.Size = new System.Drawing.Size(86, 20);
            this.cbR2Ant2.TabIndex = 1;
            // 
            // cbR2Ant7
            // 
            this.cbR2Ant7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbR2Ant7.FormattingEnabled = true;
            this.cbR2Ant7.Items.AddRange(new object[] {
            "天线3",
            "不轮询"});
            this.cbR2Ant7.Location = new System.Drawing.Point(187, 25);
            this.cbR2Ant7.Name = "cbR2Ant7";
            this.cbR2Ant7.Size = new System.Drawing.Size(86, 20);
            this.cbR2Ant7.TabIndex = 1;
            // 
            // cbR2Ant4
            // 
            this.cbR2Ant4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbR2Ant4.FormattingEnabled = true;
            this.cbR2Ant4.Items.AddRange(new object[] {
            "天线4",
            "不轮询"});
            this.cbR2Ant4.Location = new System.Drawing.Point(279, 3);
            this.cbR2Ant4.Name = "cbR2Ant4";
            this.cbR2Ant4.Size = new System.Drawing.Size(86, 20);
            this.cbR2Ant4.TabIndex = 1;
            // 
            // cbR2Ant3
            // 
            this.cbR2Ant3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbR2Ant3.FormattingEnabled = true;
            this.cbR2Ant3.Items.AddRange(new object[] {
            "天线3",
            "不轮询"});
            this.cbR2Ant3.Location = new System.Drawing.Point(187, 3);
            this.cbR2Ant3.Name = "cbR2Ant3";
            this.cbR2Ant3.Size = new System.Drawing.Size(86, 20);
            this.cbR2Ant3.TabIndex = 1;
            // 
            // pReader1
            // 
            this.pReader1.Controls.Add(this.cbR1Ant5);
            this.pReader1.Controls.Add(this.cbR1Ant6);
            this.pReader1.Controls.Add(this.cbR1Ant1);
            this.pReader1.Controls.Add(this.cbR1Ant7);
            this.pReader1.Controls.Add(this.cbR1Ant2);
            this.pReader1.Controls.Add(this.cbR1Ant8);
            this.pReader1.Controls.Add(this.cbR1Ant3);
            this.pReader1.Controls.Add(this.cbR1Ant4);
            this.pReader1.Enabled = false;
            this.pReader1.Location = new System.Drawing.Point(87, 14);
            this.pReader1.Name = "pReader1";
            this.pReader1.Size = new System.Drawing.Size(369, 48);
            this.pReader1.TabIndex = 9;
            // 
            // cbR1Ant5
            // 
            this.cbR1Ant5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbR1Ant5.FormattingEnabled = true;
            this.cbR1Ant5.Items.AddRange(new object[] {
            "天线1",
            "不轮询"});
            this.cbR1Ant5.Location = new System.Drawing.Point(3, 25);
            this.cbR1Ant5.Name = "cbR1Ant5";
            this.cbR1Ant5.Size = new System.Drawing.Size(86, 20);
            this.cbR1Ant5.TabIndex = 1;
            // 
            // cbR1Ant6
            // 
            this.cbR1Ant6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbR1Ant6.FormattingEnabled = true;
            this.cbR1Ant6.Items.AddRange(new object[] {
            "天线2",
            "不轮询"});
            this.cbR1Ant6.Location = new System.Drawing.Point(95, 25);
            this.cbR1Ant6.Name = "cbR1Ant6";
            this.cbR1Ant6.Size = new System.Drawing.Size(86, 20);
            this.cbR1Ant6.TabIndex = 1;
            // 
            // cbR1Ant1
            // 
            this.cbR1Ant1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbR1Ant1.FormattingEnabled = true;
            this.cbR1Ant1.Items.AddRange(new object[] {
            "天线1",
            "不轮询"});
            this.cbR1Ant1.Location = new System.Drawing.Point(3, 3);
            this.cbR1Ant1.Name = "cbR1Ant1";
            this.cbR1Ant1.Size = new System.Drawing.Size(86, 20);
            this.cbR1Ant1.TabIndex = 1;
            // 
            // cbR1Ant7
            // 
            this.cbR1Ant7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbR1Ant7.FormattingEnabled = true;
            this.cbR1Ant7.Items.AddRange(new object[] {
            "天线3",
            "不轮询"});
            this.cbR1Ant7.Location = new System.Drawing.Point(187, 25);
            this.cbR1Ant7.Name = "cbR1Ant7";
            this.cbR1Ant7.Size = new System.Drawing.Size(86, 20);
            this.cbR1Ant7.TabIndex = 1;
            // 
            // cbR1Ant2
            // 
            this.cbR1Ant2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbR1Ant2.FormattingEnabled = true;
            this.cbR1Ant2.Items.AddRange(new object[] {
            "天线2",
            "不轮询"});
            this.cbR1Ant2.Location = new System.Drawing.Point(95, 3);
            this.cbR1Ant2.Name = "cbR1Ant2";
            this.cbR1Ant2.Size = new System.Drawing.Size(86, 20);
            this.cbR1Ant2.TabIndex = 1;
            // 
            // cbR1Ant8
            // 
            this.cbR1Ant8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbR1Ant8.FormattingEnabled = true;
            this.cbR1Ant8.Items.AddRange(new object[] {
            "天线4",
            "不轮询"});
            this.cbR1Ant8.Location = new System.Drawing.Point(279, 25);
            this.cbR1Ant8.Name = "cbR1Ant8";
            this.cbR1Ant8.Size = new System.Drawing.Size(86, 20);
            this.cbR1Ant8.TabIndex = 1;
            // 
            // cbR1Ant3
            // 
            this.cbR1Ant3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbR1Ant3.FormattingEnabled = true;
            this.cbR1Ant3.Items.AddRange(new object[] {
            "天线3",
            "不轮询"});
            this.cbR1Ant3.Location = new System.Drawing.Point(187, 3);
            this.cbR1Ant3.Name = "cbR1Ant3";
            this.cbR1Ant3.Size = new System.Drawing.Size(86, 20);
            this.cbR1Ant3.TabIndex = 1;
            // 
            // cbR1Ant4
            // 
            this.cbR1Ant4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbR1Ant4.FormattingEnabled = true;
            this.cbR1Ant4.Items.AddRange(new object[] {
            "天线4",
            "不轮询"});
            this.cbR1Ant4.Location = new System.Drawing.Point(279, 3);
            this.cbR1Ant4.Name = "cbR1Ant4";
            this.cbR1Ant4.Size = new System.Drawing.Size(86, 20);
            this.cbR1Ant4.TabIndex = 1;
            // 
            // rbWorkReader
            // 
            this.rbWorkReader.AutoSize = true;
            this.rbWorkReader.Location = new System.Drawing.Point(61, 123);
            this.rbWorkReader.Name = "rbWorkReader";
            this.rbWorkReader.Size = new System.Drawing.Size(59, 16);
            this.rbWorkReader.TabIndex = 3;
            this.rbWorkReader.TabStop = true;
            this.rbWorkReader.Text = "不轮询";
            this.rbWorkReader.UseVisualStyleBackColor = true;
            // 
            // btnWorkReaderConfig
            // 
            this.btnWorkReaderConfig.Location = new System.Drawing.Point(381, 120);
            this.btnWorkReaderConfig.Name = "btnWorkReaderConfig";
            this.btnWorkReaderConfig.Size = new System.Drawing.Size(75, 23);
            this.btnWorkReaderConfig.TabIndex = 5;
            this.btnWorkReaderConfig.Text = "配置";
            this.btnWorkReaderConfig.UseVisualStyleBackColor = true;
            this.btnWorkReaderConfig.Click += new System.EventHandler(this.btnWorkReaderConfig_Click);
            // 
            // rbWorkReaderLoop
            // 
            this.rbWorkReaderLoop.AutoSize = true;
            this.rbWorkReaderLoop.Location = new System.Drawing.Point(8, 123);
            this.rbWorkReaderLoop.Name = "rbWorkReaderLoop";
            this.rbWorkReaderLoop.Size = new System.Drawing.Size(47, 16);
            this.rbWorkReaderLoop.TabIndex = 3;
            this.rbWorkReaderLoop.TabStop = true;
            this.rbWorkReaderLoop.Text = "轮询";
            this.rbWorkReaderLoop.UseVisualStyleBackColor = true;
            // 
            // btnWorkReaderQuery
            // 
            this.btnWorkReaderQuery.Location = new System.Drawing.Point(300, 120);
            this.btnWorkReaderQuery.Name = "btnWorkReaderQuery";
            this.btnWorkReaderQuery.Size = new System.Drawing.Size(75, 23);
            this.btnWorkReaderQuery.TabIndex = 5;
            this.btnWorkReaderQuery.Text = "查询";
            this.btnWorkReaderQuery.UseVisualStyleBackColor = true;
            this.btnWorkReaderQuery.Click += new System.EventHandler(this.btnWorkReaderQuery_Click);
            // 
            // ckbReader2
            // 
            this.ckbReader2.AutoSize = true;
            this.ckbReader2.Location = new System.Drawing.Point(8, 74);
            this.ckbReader2.Name = "ckbReader2";
            this.ckbReader2.Size = new System.Drawing.Size(66, 16);
            this.ckbReader2.TabIndex = 0;
            this.ckbReader2.Text = "读写器2";
            this.ckbReader2.UseVisualStyleBackColor = true;
            this.ckbReader2.CheckedChanged += new System.EventHandler(this.ckbReader2_CheckedChanged);
            this.ckbReader2.Click += new System.EventHandler(this.ckbReader2_CheckedChanged);
            // 
            // ckbReader1
            // 
            this.ckbReader1.AutoSize = true;
            this.ckbReader1.Location = new System.Drawing.Point(8, 20);
            this.ckbReader1.Name = "ckbReader1";
            this.ckbReader1.Size = new System.Drawing.Size(66, 16);
            this.ckbReader1.TabIndex = 0;
            this.ckbReader1.Text = "读写器1";
            this.ckbReader1.UseVisualStyleBackColor = true;
            this.ckbReader1.CheckedChanged += new System.EventHandler(this.ckbReader1_CheckedChanged);
            this.ckbReader1.Click += new System.EventHandler(this.ckbReader1_CheckedChanged);
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.ckbEas);
            this.groupBox7.Controls.Add(this.lstEas);
            this.groupBox7.Controls.Add(this.btnEasModify);
            this.groupBox7.Controls.Add(this.label29);
            this.groupBox7.Controls.Add(this.cbEasMode);
            this.groupBox7.Controls.Add(this.label15);
            this.groupBox7.Controls.Add(this.label14);
            this.groupBox7.Controls.Add(this.label22);
            this.groupBox7.Controls.Add(this.lblLen);
            this.groupBox7.Controls.Add(this.label24);
            this.groupBox7.Controls.Add(this.numEasTime);
            this.groupBox7.Controls.Add(this.label13);
            this.groupBox7.Controls.Add(this.label21);
            this.groupBox7.Controls.Add(this.label8);
            this.groupBox7.Controls.Add(this.btnBin);
            this.groupBox7.Controls.Add(this.btnEasConfig);
            this.groupBox7.Controls.Add(this.btnEasQuery);
            this.groupBox7.Controls.Add(this.txtEasMask);
            this.groupBox7.Controls.Add(this.txtEasData);
            this.groupBox7.Controls.Add(this.label7);
            this.groupBox7.Controls.Add(this.label6);
            this.groupBox7.Location = new System.Drawing.Point(15, 1);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(465, 153);
            this.groupBox7.TabIndex = 9;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "EAS：";
            // 
            // ckbEas
            // 
            this.ckbEas.AutoSize = true;
            this.ckbEas.Location = new System.Drawing.Point(145, 20);
            this.ckbEas.Name = "ckbEas";
            this.ckbEas.Size = new System.Drawing.Size(48, 16);
            this.ckbEas.TabIndex = 14;
            this.ckbEas.Text = "启用";
            this.ckbEas.UseVisualStyleBackColor = true;
            // 
            // lstEas
            // 
            this.lstEas.FormattingEnabled = true;
            this.lstEas.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
            this.lstEas.Location = new System.Drawing.Point(270, 45);
            this.lstEas.Name = "lstEas";
            this.lstEas.Size = new System.Drawing.Size(189, 100);
            this.lstEas.TabIndex = 13;
            this.lstEas.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lstEas_ItemCheck);
            this.lstEas.SelectedIndexChanged += new System.EventHandler(this.lstEas_SelectedIndexChanged);
            // 
            // btnEasModify
            // 
            this.btnEasModify.Location = new System.Drawing.Point(384, 18);
            this.btnEasModify.Name = "btnEasModify";
            this.btnEasModify.Size = new System.Drawing.Size(75, 23);
            this.btnEasModify.TabIndex = 11;
            this.btnEasModify.Text = "修改";
            this.btnEasModify.UseVisualStyleBackColor = true;
            this.btnEasModify.Click += new System.EventHandler(this.btnEasModify_Click);
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(269, 23);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(65, 12);
            this.label29.TabIndex = 9;
            this.label29.Text = "鉴权匹配组";
            // 
            // cbEasMode
            // 
            this.cbEasMode.FormattingEnabled = true;
            this.cbEasMode.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4"});
            this.cbEasMode.Location = new System.Drawing.Point(56, 18);
            this.cbEasMode.Name = "cbEasMode";
            this.cbEasMode.Size = new System.Drawing.Size(61, 20);
            this.cbEasMode.TabIndex = 8;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(231, 101);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(35, 12);
            this.label15.TabIndex = 7;
            this.label15.Text = "(Hex)";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(231, 74);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(35, 12);
            this.label14.TabIndex = 7;
            this.label14.Text = "(Hex)";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(246, 48);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(35, 12);
            this.label22.TabIndex = 7;
            this.label22.Text = "(Bit)";
            this.label22.Visible = false;
            // 
            // lblLen
            // 
            this.lblLen.AutoSize = true;
            this.lblLen.Location = new System.Drawing.Point(246, 48);
            this.lblLen.Name = "lblLen";
            this.lblLen.Size = new System.Drawing.Size(0, 12);
            this.lblLen.TabIndex = 7;
            this.lblLen.Visible = false;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(9, 22);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(41, 12);
            this.label24.TabIndex = 7;
            this.label24.Text = "模式：";
            // 
            // numEasTime
            // 
            this.numEasTime.Location = new System.Drawing.Point(78, 43);
            this.numEasTime.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numEasTime.Name = "numEasTime";
            this.numEasTime.Size = new System.Drawing.Size(67, 21);
            this.numEasTime.TabIndex = 4;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(199, 48);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(41, 12);
            this.label13.TabIndex = 7;
            this.label13.Text = "长度：";
            this.label13.Visible = false;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(164, 47);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(29, 12);
            this.label21.TabIndex = 3;
            this.label21.Text = "(秒)";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(9, 47);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 12);
            this.label8.TabIndex = 3;
            this.label8.Text = "报警时间：";
            // 
            // btnBin
            // 
            this.btnBin.Location = new System.Drawing.Point(170, 122);
            this.btnBin.Name = "btnBin";
            this.btnBin.Size = new System.Drawing.Size(75, 23);
            this.btnBin.TabIndex = 6;
            this.btnBin.Text = "二进制";
            this.btnBin.UseVisualStyleBackColor = true;
            this.btnBin.Click += new System.EventHandler(this.btnBin_Click);
            // 
            // btnEasConfig
            // 
            this.btnEasConfig.Location = new System.Drawing.Point(90, 122);
            this.btnEasConfig.Name = "btnEasConfig";
            this.btnEasConfig.Size = new System.Drawing.Size(75, 23);
            this.btnEasConfig.TabIndex = 5;
            this.btnEasConfig.Text = "配置";
            this.btnEasConfig.UseVisualStyleBackColor = true;
            this.btnEasConfig.Click += new System.EventHandler(this.btnEasConfig_Click);
            // 
            // btnEasQuery
            // 
            this.btnEasQuery.Location = new System.Drawing.Point(9, 122);
            this.btnEasQuery.Name = "btnEasQuery";
            this.btnEasQuery.Size = new System.Drawing.Size(75, 23);
            this.btnEasQuery.TabIndex = 5;
            this.btnEasQuery.Text = "查询";
            this.btnEasQuery.UseVisualStyleBackColor = true;
            this.btnEasQuery.Click += new System.EventHandler(this.btnEasQuery_Click);
            // 
            // txtEasMask
            // 
            this.txtEasMask.Location = new System.Drawing.Point(78, 96);
            this.txtEasMask.MaxLength = 60;
            this.txtEasMask.Name = "txtEasMask";
            this.txtEasMask.Size = new System.Drawing.Size(150, 21);
            this.txtEasMask.TabIndex = 2;
            this.txtEasMask.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            this.txtEasMask.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // txtEasData
            // 
            this.txtEasData.Location = new System.Drawing.Point(78, 69);
            this.txtEasData.MaxLength = 60;
            this.txtEasData.Name = "txtEasData";
            this.txtEasData.Size = new System.Drawing.Size(150, 21);
            this.txtEasData.TabIndex = 2;
            this.txtEasData.TextChanged += new System.EventHandler(this.txtEasData_TextChanged);
            this.txtEasData.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            this.txtEasData.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(9, 99);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 12);
            this.label7.TabIndex = 1;
            this.label7.Text = "掩码：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(9, 72);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 12);
            this.label6.TabIndex = 1;
            this.label6.Text = "匹配：";
            // 
            // groupBox14
            // 
            this.groupBox14.Controls.Add(this.btnDeviceidSet);
            this.groupBox14.Controls.Add(this.btnDeviceidQuery);
            this.groupBox14.Controls.Add(this.txtDevicdID);
            this.groupBox14.Controls.Add(this.label32);
            this.groupBox14.Location = new System.Drawing.Point(272, 522);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Size = new System.Drawing.Size(208, 89);
            this.groupBox14.TabIndex = 22;
            this.groupBox14.TabStop = false;
            this.groupBox14.Text = "设备ID";
            // 
            // btnDeviceidSet
            // 
            this.btnDeviceidSet.Location = new System.Drawing.Point(124, 49);
            this.btnDeviceidSet.Name = "btnDeviceidSet";
            this.btnDeviceidSet.Size = new System.Drawing.Size(75, 23);
            this.btnDeviceidSet.TabIndex = 6;
            this.btnDeviceidSet.Text = "设置";
            this.btnDeviceidSet.UseVisualStyleBackColor = true;
            this.btnDeviceidSet.Click += new System.EventHandler(this.btnDeviceidSet_Click);
            // 
            // btnDeviceidQuery
            // 
            this.btnDeviceidQuery.Location = new System.Drawing.Point(43, 49);
            this.btnDeviceidQuery.Name = "btnDeviceidQuery";
            this.btnDeviceidQuery.Size = new System.Drawing.Size(75, 23);
            this.btnDeviceidQuery.TabIndex = 7;
            this.btnDeviceidQuery.Text = "查询";
            this.btnDeviceidQuery.UseVisualStyleBackColor = true;
            this.btnDeviceidQuery.Click += new System.EventHandler(this.btnDeviceidQuery_Click);
            // 
            // txtDevicdID
            // 
            this.txtDevicdID.Location = new System.Drawing.Point(81, 22);
            this.txtDevicdID.Name = "txtDevicdID";
            this.txtDevicdID.Size = new System.Drawing.Size(102, 21);
            this.txtDevicdID.TabIndex = 4;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(10, 27);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(65, 12);
            this.label32.TabIndex = 3;
            this.label32.Text = "设备编号：";
            // 
            // FormGateBusiness
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(235)))), ((int)(((byte)(253)))));
            this.ClientSize = new System.Drawing.Size(729, 660);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormGateBusiness";
            this.ShowDrawIcon = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "门禁业务";
            this.panel1.ResumeLayout(false);
            this.groupBox13.ResumeLayout(false);
            this.groupBox13.PerformLayout();
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numBuffModeCount)).EndInit();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numInventoryModeRepeat)).EndInit();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numClientModePort)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPeopleOut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPeopleIn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPeopleInter)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numIrTime)).EndInit();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.pReader2.ResumeLayout(false);
            this.pReader1.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numEasTime)).EndInit();
            this.groupBox14.ResumeLayout(false);
            this.groupBox14.PerformLayout();
            this.ResumeLayout(false);
        }
	}
}
