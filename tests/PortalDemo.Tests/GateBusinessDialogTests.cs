/*
 * Drives the gate business dialog against a gate stub listening on the port configured for Gate1,
 * through the shared static Common.Gate connection. xUnit builds a new instance for each test, so
 * every test gets its own stub, connection and shown dialog, and Dispose tears them down in
 * reverse order. Query tests seed the stub, click a query button and read control texts.
 * Set-button tests run inside MessagesDuring and check the prompts and that the stub's stored
 * settings did not change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GateSimulator;
using PortalAPI;
using PortalAPI.EntityClass;
using Xunit;

namespace PortalDemo.Tests
{
    /// <summary>
    /// 门禁业务对话框的输入检查和映射，经Common.Gate与门禁替身（在配置给Gate1的端口上）。
    /// 设置类按钮无论成败都弹MessageBox（会阻塞测试）：要看提示的用例经MessagesDuring运行，
    /// 期间弹出的框都被点掉；设置成功时的提示和对话框写的天线槽由手工运行检查
    /// </summary>
    public class GateBusinessDialogTests : IDisposable
    {
        /// <summary>
        /// ConnStr is read as host:port, so the part after the colon is the stub's port. The field
        /// is static, so every instance uses the same port.
        /// </summary>
        private static readonly int port = int.Parse(new ConfigFile().FindReaderItem("Gate1").ConnStr.Split(':')[1]);
        private readonly GateServer gate = new GateServer(port, null);
        private readonly FormGateBusiness dialog = new FormGateBusiness();
        private string errStr;

        /// <summary>
        /// The stub must be listening before Connect is called, and the dialog is shown only once
        /// the connection exists.
        /// </summary>
        public GateBusinessDialogTests()
        {
            gate.Start();
            Assert.True(Common.Gate.Connect());
            dialog.Show();
        }

        public void Dispose()
        {
            dialog.Close();
            Common.Gate.Disconnect();
            gate.Stop();
        }

        #region 辅助
        private T Find<T>(string name) where T : Control
        {
            return (T)dialog.Controls.Find(name, true)[0];
        }

        private string[] Texts(params string[] names)
        {
            return names.Select(n => Find<Control>(n).Text).ToArray();
        }

        private void Click(string button)
        {
            Find<Button>(button).PerformClick();
        }

        /// <summary>
        /// 在匹配/掩码框里按下一个键，返回这个字符是否被丢弃
        /// </summary>
        private bool Dropped(Keys key, char c)
        {
            BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
            KeyPressEventArgs press = new KeyPressEventArgs(c);
            // The two handlers run in the order a real keystroke raises them, KeyDown then
            // KeyPress, both on the EAS data box. The result is the Handled value the KeyPress
            // handler leaves.
            typeof(FormGateBusiness).GetMethod("textBox_KeyDown", flags).Invoke(dialog, new object[] { Find<TextBox>("txtEasData"), new KeyEventArgs(key) });
            typeof(FormGateBusiness).GetMethod("textBox_KeyPress", flags).Invoke(dialog, new object[] { Find<TextBox>("txtEasData"), press });
            return press.Handled;
        }

        /// <summary>
        /// 运行action，再处理窗口消息直到until成立（最多10秒）；期间任何线程弹出的MessageBox都点掉，
        /// 按弹出顺序返回它们的文字
        /// </summary>
        internal static List<string> MessagesDuring(Action action, Func<bool> until = null)
        {
            List<string> texts = new List<string>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            // A Forms timer ticks only while a message loop runs, which is either the modal loop
            // of an open MessageBox or the DoEvents loop below. Each tick reads a box's text from
            // a private field by reflection and closes the box, which ends its modal loop.
            timer.Tick += delegate
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible).ToList())
                {
                    texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    box.Close();
                }
            };
            timer.Start();
            try
            {
                action();
                // When until is null the loop is skipped, so only boxes raised during action are
                // caught. Otherwise the loop pumps messages in 20 ms steps until until holds or
                // ten seconds pass, and a timeout does not fail the test.
                DateTime end = DateTime.Now.AddSeconds(10);
                while (until != null && !until() && DateTime.Now < end)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
            }
            finally
            {
                // The timer is disposed in finally, so a failing action cannot leave it closing
                // boxes during later tests.
                timer.Dispose();
            }
            return texts;
        }
        #endregion

        [Fact]
        public void EasQueryMapsDeviceModesToModeItems()
        {
            // 设备模式 1、18、19、20 对应模式列表的 "1".."4"；模式2为关闭EAS，只清除"启用"
            byte[] modes = { 1, 18, 19, 20 };
            for (int i = 0; i < modes.Length; i++)
            {
                Assert.True(Common.Gate.Gate_SetEas(new EasParameter { Mode = modes[i], Time = 3 }, out errStr));
                Click("btnEasQuery");
                // Item i matches modes[i]; for example, mode 19 selects index 2.
                Assert.Equal(i, Find<ComboBox>("cbEasMode").SelectedIndex);
                Assert.True(Find<CheckBox>("ckbEas").Checked);
                Assert.Equal(modes[i], Common.easMode);
            }
            Assert.True(Common.Gate.Gate_SetEas(new EasParameter { Mode = 2, Time = 3 }, out errStr));
            Click("btnEasQuery");
            Assert.False(Find<CheckBox>("ckbEas").Checked);
            // Mode 2 clears the check box but is still stored in Common.easMode.
            Assert.Equal(2, Common.easMode);
        }

        [Fact]
        public void EasQueryOfALostGateShowsTheFailure()
        {
            // 门禁断开后查询无应答：提示失败，不再访问空的查询结果
            gate.Stop();
            // No until is given, so the single failure prompt must appear while the click itself
            // runs.
            List<string> shown = MessagesDuring(() => Click("btnEasQuery"));
            Assert.Single(shown);
            Assert.StartsWith("查询失败:", shown[0]);
        }

        [Fact]
        public void EasGroupsUnlockWhenALaterReplyHasNoSinglePair()
        {
            // 模式1带匹配数据的应答锁住十个匹配组和"修改"；之后其他模式的应答再解锁
            Assert.True(Common.Gate.Gate_SetEas(new EasParameter { Mode = 1, Time = 3, EPC = new byte[] { 0xE2, 0x00 }, Mask = new byte[] { 0xFF, 0x00 } }, out errStr));
            Click("btnEasQuery");
            Assert.False(Find<CheckedListBox>("lstEas").Enabled);
            Assert.False(Find<Button>("btnEasModify").Enabled);
            Assert.True(Common.Gate.Gate_SetEas(new EasParameter { Mode = 18, Time = 3 }, out errStr));
            Click("btnEasQuery");
            Assert.True(Find<CheckedListBox>("lstEas").Enabled);
            Assert.True(Find<Button>("btnEasModify").Enabled);
        }

        [Fact]
        public void TickingAGroupWritesThatGroupNotTheSelectedOne()
        {
            // The EPC and mask are sixteen bytes each, with only the first byte set, and are
            // written to group 2 before the dialog touches the list.
            byte[] epc = new byte[16], mask = new byte[16];
            epc[0] = 0xE2;
            mask[0] = 0xFF;
            Assert.True(Common.Gate.Gate_SetEasMaskMatch(new EasMatchParameter { NO = 2, EPC = epc, Mask = mask }, out errStr));
            CheckedListBox groups = Find<CheckedListBox>("lstEas");
            // Item 7 is selected but item 2 is ticked. Reading back both groups shows that the
            // write follows the ticked index.
            groups.SelectedIndex = 7;
            groups.SetItemChecked(2, true);
            EasMatchParameter ticked = Common.Gate.Gate_GetEasMaskMatch(2, out errStr);
            Assert.True(ticked.Enabled);
            Assert.Equal(epc, ticked.EPC);
            Assert.Equal(mask, ticked.Mask);
            Assert.False(Common.Gate.Gate_GetEasMaskMatch(7, out errStr).Enabled);
        }

        [Fact]
        public void InventoryModeQueryMapsModuleSessionAndFlag()
        {
            // 模块列表第n项为地址n+1；设备的盘存标记3显示为AB，0、1为A、B
            Assert.True(Common.Gate.Gate_SetInventoryMode(new GateInventoryModeParameter { Address = 1, Mode = 0, Session = 1, Target = 1, Repeat = 2 }, out errStr));
            Assert.True(Common.Gate.Gate_SetInventoryMode(new GateInventoryModeParameter { Address = 2, Mode = 1, Session = 3, Target = 3, Repeat = 4 }, out errStr));
            Find<ComboBox>("cbReader").SelectedIndex = 0;
            Click("btnInventoryModeQuery");
            // Module 1 was given mode 0, session 1, flag 1 and repeat 2, which show as the first
            // mode name, 1, B and 2.
            Assert.Equal(new[] { "快速切换天线盘存", "1", "B", "2" }, Texts("cbInventoryMode", "cbInventoryModeSession", "cbInventoryModeFlag", "numInventoryModeRepeat"));
            Find<ComboBox>("cbReader").SelectedIndex = 1;
            Click("btnInventoryModeQuery");
            // Module 2 has flag 3, which shows as AB, and mode 1, which shows as the custom mode
            // name.
            Assert.Equal(new[] { "自定义通话盘存", "3", "AB", "4" }, Texts("cbInventoryMode", "cbInventoryModeSession", "cbInventoryModeFlag", "numInventoryModeRepeat"));
        }

        [Fact]
        public void WorkReaderQueryShowsAntennasTheLibraryWroteAsSlots()
        {
            // 库把天线掩码写成工作读写器的天线槽（LRP），槽值为天线序号，FF为不轮询
            TriggerFrameParameter param = new TriggerFrameParameter { Protocol = ProtocolVersion.LRP, Address = 1, ScanParam = new ScanTagParameter { Antenna = 0x05 } };
            Assert.True(Common.Gate.Gate_SetTriggerFrame(param, out errStr), errStr);
            Click("btnWorkReaderQuery");
            // Mask 0x05 is binary 0101. Bits 0 and 2 put antenna 1 in slot 1 and antenna 3 in slot
            // 3, and the other two slots are not polled.
            Assert.Equal(new[] { "天线1", "不轮询", "天线3", "不轮询" }, Texts("cbR1Ant1", "cbR1Ant2", "cbR1Ant3", "cbR1Ant4"));
        }

        [Fact]
        public void GpiQueryShowsHighOnlyForLevelOne()
        {
            // 电平 0无、1高、2低、3沿；列表只有 低/高
            foreach (string line in new[] { "gpi 1 1", "gpi 2 2", "gpi 3 3" })
                Assert.True(gate.Command(line, out errStr), errStr);
            // GPI 4 is never set by the stub commands and also shows low.
            Click("btnGpiQuery");
            Assert.Equal(new[] { "高", "低", "低", "低" }, Texts("cbGPI1", "cbGPI2", "cbGPI3", "cbGPI4"));
        }

        [Fact]
        public void MalformedClientIpOrDeviceIdIsRefusedBeforeSending()
        {
            // 开启客户端模式时IP须合法，设备ID须为8位十六进制；否则只提示，门禁上的设置不变
            Find<RadioButton>("rbClientModeEnable").Checked = true;
            Find<TextBox>("txtClientModeIP").Text = "192.168.1";
            Find<TextBox>("txtDevicdID").Text = "0A0B0C0G";
            // The stub's stored bytes under keys 61 and 95 are saved first, so the test can show
            // that neither refused click changed them.
            byte[] client = gate.Settings["61"], id = gate.Settings["95"];
            // The prompts come in click order. 192.168.1 has only three parts, and 0A0B0C0G
            // contains G.
            Assert.Equal(new[] { "请完成配置参数", "设备ID为8位十六进制字符串，请正确输入！" }, MessagesDuring(() =>
            {
                Click("btnClientNodeConfig");
                Click("btnDeviceidSet");
            }));
            Assert.Equal(client, gate.Settings["61"]);
            Assert.Equal(id, gate.Settings["95"]);
        }

        [Fact]
        public void HexBoxesDropKeysThatAreNotHexDigits()
        {
            // Hex letters, keypad digits and Backspace pass; non-hex letters and Space are
            // dropped.
            Assert.False(Dropped(Keys.F, 'F'));
            Assert.False(Dropped(Keys.NumPad7, '7'));
            Assert.False(Dropped(Keys.Back, '\b'));
            Assert.True(Dropped(Keys.G, 'G'));
            Assert.True(Dropped(Keys.Space, ' '));
        }
    }
}
