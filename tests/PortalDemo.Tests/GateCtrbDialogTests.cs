/*
 * Checks the input validation and module upgrades in the gate control-board dialog, using a new
 * gate stub on the Gate1 port, the shared Common.Gate connection and one temporary file per test.
 * Prompts are collected through the shared MessagesDuring helper, and outcomes are read from the
 * stub's logged Lines and its UpgradePackets count. Dispose frees the dialog, disconnects, stops
 * the stub and deletes the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GateSimulator;
using PortalAPI;
using Xunit;

namespace PortalDemo.Tests
{
    /// <summary>
    /// 门禁控制板对话框发送前对输入做的检查，和经Common.Gate与门禁替身（在配置给Gate1的端口上）的升级。
    /// 弹出的MessageBox经GateBusinessDialogTests.MessagesDuring点掉
    /// </summary>
    public class GateCtrbDialogTests : IDisposable
    {
        private static readonly int port = int.Parse(new ConfigFile().FindReaderItem("Gate1").ConnStr.Split(':')[1]);
        private readonly GateServer gate = new GateServer(port, null);
        private readonly FormGateCtrb dialog = new FormGateCtrb();
        /// <summary>
        /// GetTempFileName creates an empty file. The upgrade test fills it, and the missing-file
        /// test uses a name built from it that does not exist.
        /// </summary>
        private readonly string file = Path.GetTempFileName();

        public GateCtrbDialogTests()
        {
            gate.Start();
            Assert.True(Common.Gate.Connect());
            dialog.Show();
        }

        public void Dispose()
        {
            dialog.Dispose();
            Common.Gate.Disconnect();
            gate.Stop();
            File.Delete(file);
        }

        #region 辅助
        private T Find<T>(string name) where T : Control
        {
            return (T)dialog.Controls.Find(name, true)[0];
        }

        private void Click(string button)
        {
            Find<Button>(button).PerformClick();
        }

        private List<string> MessagesDuring(Action action, Func<bool> until = null)
        {
            return GateBusinessDialogTests.MessagesDuring(action, until);
        }
        #endregion

        [Fact]
        public void MalformedAddressFailsNetworkCheck()
        {
            // 设置网口参数前，IP、子网掩码、网关三个框(去空格后)都要通过Util.IsIP，否则只提示不发送
            foreach (string bad in new[] { "192.168.1.300", "10.20.0", "abc", "" })
                Assert.False(Util.IsIP(bad), bad);
            Assert.True(Util.IsIP("10.20.30.40"));
        }

        [Fact]
        public void ModuleListItemsParseAsProtocolNames()
        {
            // 设置模块类型时对选中项做Enum.Parse，查询时把枚举名写回列表
            using (FormGateCtrb dialog = new FormGateCtrb())
            {
                ComboBox list = (ComboBox)dialog.Controls.Find("cbProtocol", true)[0];
                foreach (object item in list.Items)
                    Assert.Equal(item.ToString(), Enum.Parse(typeof(ProtocolVersion), item.ToString()).ToString());
            }
        }

        [Fact]
        public void ModuleUpgradeRunsOffTheUiThreadToTheChosenModule()
        {
            // 未选模块时只提示；选模块2后点击即返回，升级在后台线程进行，结束前对话框关不掉
            File.WriteAllBytes(file, new byte[450]);
            Find<TextBox>("txtBasebandUp").Text = file;
            Assert.Equal(new[] { "请选择升级的读写器模块" }, MessagesDuring(() => Click("btnBasebandUp")));
            Assert.DoesNotContain(gate.Lines, l => l.Contains("MsgBasebandUpgrade"));

            // Index 1 is module 2, which is the module named in the stub's log lines.
            Find<ComboBox>("cbReader").SelectedIndex = 1;
            Assert.Equal(new[] { "升级成功" }, MessagesDuring(() =>
            {
                Click("btnBasebandUp");
                Assert.False(Find<Button>("btnBasebandUp").Enabled);
                dialog.Close();
                // Close is refused while the upgrade runs, so the dialog stays visible.
                Assert.True(dialog.Visible);
            }, () => gate.Lines.Any(l => l.Contains("reader module 2 (ZALTAZO) reset"))));
            Assert.Contains(gate.Lines, l => l.Contains("reader module 2 baseband upgrade end"));
            Assert.True(Find<Button>("btnBasebandUp").Enabled);
        }

        [Fact]
        public void UpgradeOfAFileGoneSinceItWasChosenIsRefused()
        {
            // 选好的文件在升级前被移走：两种升级都只提示，不发送，按钮仍可用
            Find<TextBox>("txtBasebandUp").Text = file + ".gone";
            Find<TextBox>("txtFileName").Text = file + ".gone";
            Find<ComboBox>("cbReader").SelectedIndex = 0;
            Assert.Equal(new[] { "请选择升级文件", "请选择升级文件" }, MessagesDuring(() =>
            {
                Click("btnBasebandUp");
                Click("btnFUp");
            }));
            Assert.DoesNotContain(gate.Lines, l => l.Contains("MsgBasebandUpgrade"));
            // UpgradePackets stays at zero, which shows that the file upgrade sent nothing either.
            Assert.Equal(0, gate.UpgradePackets);
            Assert.True(Find<Button>("btnFUp").Enabled);
        }
    }
}
