/*
 * Exercises the demo's main window, several dialogs, the settings file and the CSV export
 * in-process, with no gate connected. Most tests create a form, show it, find controls by name,
 * press buttons with PerformClick and then close it. State in the static Common class is either
 * read after the form is built or put back by the test that changes it.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PortalDemo.Tests
{
    /// <summary>
    /// 程序：主窗口由配置建成、各对话框能打开、配置文件写后读回、CSV导出
    /// </summary>
    public class DemoTests
    {
        [Fact]
        public void MainWindowBuildsFromShippedSettings()
        {
            using (FormMain main = new FormMain())
            {
                // Reading Handle forces the window to be created, so a form that cannot be built
                // from the settings throws here.
                Assert.NotEqual(IntPtr.Zero, main.Handle);
                Assert.Equal("PortalDemo", main.Text);
            }
            // These checks run after the form is disposed, so the values loaded from the shipped
            // settings outlive the window.
            Assert.True(Common.IsSingleReader);
            Assert.Equal("Gate1", Common.Gate.GateName);
            Assert.Equal(new[] { "Gate1" }, Common.Gates.Keys);
            Assert.Equal("http://127.0.0.1:9780/report", Common.httpurl);
            Assert.Equal(9770, Common.DemoConfig.TcpServicePort);
        }

        /// <summary>
        /// Close on a form opened with Show also disposes it, which is what the last assertion
        /// relies on.
        /// </summary>
        private static void ShowAndClose(Form form)
        {
            form.Show();
            Assert.True(form.Visible);
            form.Close();
            Assert.True(form.IsDisposed);
        }

        private static void Click(Form form, string button)
        {
            ((Button)form.Controls.Find(button, true)[0]).PerformClick();
        }

        [Fact]
        public void ConnDialogTellsWhichButtonClosedIt()
        {
            FormConn conn = new FormConn();
            conn.Show();
            // StrConnType stays empty until a button closes the dialog; btnDisconn sets it to
            // Disconn, and that close disposes the form.
            Assert.Equal("", conn.StrConnType);
            Click(conn, "btnDisconn");
            Assert.Equal("Disconn", conn.StrConnType);
            Assert.True(conn.IsDisposed);
        }

        [Fact]
        public void ScanConfigDialogOpens()
        {
            using (FormMain main = new FormMain())
            {
                ShowAndClose(new FormScanConfig(main));
            }
        }

        [Fact]
        public void AboutDialogOpens()
        {
            ShowAndClose(new FormAbout());
        }

        [Fact]
        public void FilterDialogSetsEpcFilterOnOk()
        {
            string old = Common.epcFilter;
            FormFilterSet filter = new FormFilterSet();
            filter.Show();
            // On OK the spaces are trimmed and the hex letters upper-cased, so " 3000 ab " becomes
            // "3000 AB".
            filter.Controls.Find("txtFilter", true)[0].Text = " 3000 ab ";
            Click(filter, "btnOK");
            Assert.Equal("3000 AB", Common.epcFilter);
            filter.Close();
            // epcFilter is static and shared with other tests, so the earlier value is put back.
            Common.epcFilter = old;
        }

        [Fact]
        public void HeartBeatDialogOpens()
        {
            ShowAndClose(new FormHeartBeatSetting());
        }

        [Fact]
        public void BinDialogShowsHexAsBits()
        {
            FormBin bin = new FormBin();
            bin.HexData = "A3";
            bin.HexMask = "F0";
            bin.Show();
            // Each hex digit becomes four bits: A is 1010 and 3 is 0011, which gives 10100011. The
            // properties then read back in lower case.
            Assert.Equal("10100011", bin.Controls.Find("txtData", true)[0].Text);
            Assert.Equal("a3", bin.HexData);
            Assert.Equal("f0", bin.HexMask);
            bin.Close();
        }

        [Fact]
        public void SettingsFileReadsBackAsWritten()
        {
            // The edited settings are saved to a temporary file, so the shipped file that other
            // tests load stays unchanged.
            DemoConfig config = DemoConfig.Load(DemoConfig.FileName);
            config.IsBeep = true;
            config.GetScanParameterNode("Gate2").Antenna = "0F";
            string fileName = Path.GetTempFileName();
            config.Save(fileName);
            DemoConfig back = DemoConfig.Load(fileName);
            File.Delete(fileName);
            Assert.True(back.IsBeep);
            Assert.Equal("0F", back.GetScanParameterNode("Gate2").Antenna);
            // Gate2's IsLoop and ServerIP were not edited, so these checks show that untouched
            // values also survive the save and load.
            Assert.Equal("true", back.GetScanParameterNode("Gate2").IsLoop);
            Assert.Equal("127.0.0.1:9780", back.ServerIP);
        }

        [Fact]
        public void ExportWritesHeaderAndRows()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("EPC");
            dt.Columns.Add("TotalCount");
            dt.Rows.Add("3000 1122", "2");
            Assert.True(CSVHelper.ExportToCsv(dt));
            // ExportToCsv returns only success, so the test takes the Tags_*.csv name that sorts
            // last in the base directory as the file just written.
            string file = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "Tags_*.csv").OrderBy(f => f).Last();
            string[] lines = File.ReadAllLines(file);
            File.Delete(file);
            // The file holds a header line of column names, then one comma-joined line per row,
            // with the space inside the EPC kept.
            Assert.Equal(new[] { "EPC,TotalCount", "3000 1122,2" }, lines);
        }
    }
}
