/*
 * Covers the window's reports to a report server, the alarm decision taken from that server's
 * reply, the TCP service that gates connect to, and the whitelist frame sent to a connected gate.
 * Reports are made against a local ReportService started on the port of Common.httpurl. The TCP
 * tests act as the gate themselves: they connect a TcpClient to Common.tcpService, write GRP
 * frames built by Frame, and read the service's replies back byte by byte. Each report test stops
 * its server in a finally block before asserting on the last request.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using PortalAPI.EntityClass;
using PortalAPI.Protocol.GRP;
using ReportServer;
using Xunit;

namespace PortalDemo.Tests
{
    using TcpClient = System.Net.Sockets.TcpClient;

    /// <summary>
    /// 进出上报（对上报服务替身）、在线报警的判断、门禁客户端连入的TCP服务、设置白名单
    /// </summary>
    public class ReportTcpTests
    {
        /// <summary>
        /// Runs once per process, when the class is first used, so the shared TCP service is opened
        /// a single time; ConnectGate asserts that this succeeded.
        /// </summary>
        static readonly bool serviceOpen = Common.tcpService.OpenServer(Common.DemoConfig.TcpServicePort);

        //主窗口，表格中是门禁读到的这些标签
        private static FormMain MainWithTags(params string[] epcs)
        {
            // The caller owns and disposes the form; creating its handle lets the tag handler's
            // updates run on this thread.
            FormMain main = new FormMain();
            Assert.NotEqual(IntPtr.Zero, main.Handle);
            foreach (string epc in epcs)
            {
                RxdTagData tag = new RxdTagData();
                tag.EPC = Util.ConvertHexStringToByteArray(epc);
                tag.Antenna = 1;
                MainWindowTests.Call(main, "IReader_OnTagDataReceived", "Gate1", tag);
            }
            return main;
        }

        //上报服务替身，在配置的上报地址的端口上
        private static ReportService StartReportServer(string statesFile)
        {
            ReportService server = new ReportService();
            // A null states file is allowed, as in InEventPostsGridEpcsWithItsDirection.
            server.Start(new Uri(Common.httpurl).Port, statesFile);
            return server;
        }

        [Fact]
        public void InEventPostsGridEpcsWithItsDirection()
        {
            ReportService server = StartReportServer(null);
            Gate_InOutStateParameter state = new Gate_InOutStateParameter();
            state.State = 0x10;
            try
            {
                using (FormMain main = MainWithTags("30001111")) MainWindowTests.Call(main, "Gate_OnRxdInOutState", "Gate1", state);
            }
            finally
            {
                server.Stop();
            }
            // LastRequest is still readable after Stop; state 0x10 gives the "In" command with the
            // grid's spaced EPC.
            Assert.Equal("{\"cmd\":\"In\",\"epcs\":[\"3000 1111\"]}", server.LastRequest);
        }

        [Fact]
        public void ReportAsksForAlarmOnlyWhenATagIsMinusOne()
        {
            string states = Path.GetTempFileName();
            // The states file uses the grid's spaced EPC form; a -1 state for any tag in the grid
            // makes ReportTags return false.
            File.WriteAllText(states, "3000 1111 -1\n");
            ReportService server = StartReportServer(states);
            bool withMinusOne, without;
            try
            {
                using (FormMain main = MainWithTags("30001111", "30002222")) withMinusOne = (bool)MainWindowTests.Call(main, "ReportTags");
                using (FormMain main = MainWithTags("30002222")) without = (bool)MainWindowTests.Call(main, "ReportTags");
            }
            finally
            {
                server.Stop();
                File.Delete(states);
            }
            Assert.False(withMinusOne);
            Assert.True(without);
        }

        [Fact]
        public void InEventReportsWhileTagsAreStillAdded()
        {
            // The EPCs run from 30000000 to 30000063, since i = 99 is 0x63.
            string[] epcs = Enumerable.Range(0, 100).Select(i => "3000" + i.ToString("X4")).ToArray();
            ReportService server = StartReportServer(null);
            Gate_InOutStateParameter state = new Gate_InOutStateParameter();
            state.State = 0x10;
            Exception error = null;
            try
            {
                using (FormMain main = MainWithTags(epcs))
                {
                    // 进出事件在读写器线程上报，同时界面线程还在加入读到的标签
                    Thread reader = new Thread(() =>
                    {
                        // Exceptions on this thread would otherwise be lost, so the first one is
                        // kept, with TargetInvocationException unwrapped.
                        try { for (int n = 0; n < 20; n++) MainWindowTests.Call(main, "Gate_OnRxdInOutState", "Gate1", state); }
                        catch (Exception ex) { error = ex.InnerException ?? ex; }
                    });
                    reader.Start();
                    for (int i = 0; reader.IsAlive; i++)
                    {
                        RxdTagData tag = new RxdTagData();
                        // Masking with 0xFFFF keeps four hex digits if the loop passes 65535.
                        tag.EPC = Util.ConvertHexStringToByteArray("3001" + (i & 0xFFFF).ToString("X4"));
                        tag.Antenna = 1;
                        MainWindowTests.Call(main, "IReader_OnTagDataReceived", "Gate1", tag);
                    }
                }
            }
            finally
            {
                server.Stop();
            }
            Assert.Null(error);
            // Every event must still report the earlier tags, down to the last one, while the grid
            // keeps changing.
            Assert.Contains("\"3000 0063\"", server.LastRequest);
        }

        //门禁（客户端模式）连到程序的TCP服务，等服务接受
        private static TcpClient ConnectGate()
        {
            Assert.True(serviceOpen);
            ManualResetEvent accepted = new ManualResetEvent(false);
            ClientConnectedHandle handle = () => accepted.Set();
            // Subscribing before connecting makes sure the accept event cannot fire before the
            // handler is in place.
            Common.tcpService.OnClientConnected += handle;
            TcpClient gate = new TcpClient("127.0.0.1", Common.DemoConfig.TcpServicePort);
            Assert.True(accepted.WaitOne(3000));
            Common.tcpService.OnClientConnected -= handle;
            // A read timeout makes a missing reply fail the test with an exception instead of
            // hanging.
            gate.ReceiveTimeout = 3000;
            return gate;
        }

        //门禁发来的GRP帧：EA、长度、地址1、消息ID、消息体、校验
        private static byte[] Frame(byte id, params byte[] body)
        {
            byte[] frame = new byte[body.Length + 6];
            frame[0] = 0xEA;
            // The length counts the address, message ID and checksum on top of the body; for
            // example, a 2-byte body gives length 5 and an 8-byte frame. Byte 1 stays 0.
            frame[2] = (byte)(body.Length + 3);
            frame[3] = 1;
            frame[4] = id;
            Array.Copy(body, 0, frame, 5, body.Length);
            // The checksum covers every byte before it, the header included.
            frame[frame.Length - 1] = CRCClass.GetCRC(frame.Take(frame.Length - 1).ToArray());
            return frame;
        }

        private static byte[] Read(NetworkStream stream, int count)
        {
            byte[] buff = new byte[count];
            int n = 0, r;
            while (n < count && (r = stream.Read(buff, n, count - n)) > 0) n += r;
            return buff;
        }

        [Fact]
        public void ServiceEchoesFaultFrameSplitOrAfterPowerDataInOneWrite()
        {
            byte[] fault = Frame((byte)PortStatusEnum.PortMasterSlaveCommunicationFailed, 0x01, 0x02);
            byte[] power = Frame((byte)PortStatusEnum.PortPowerData, 0x12, 0x34);
            using (TcpClient gate = ConnectGate())
            {
                NetworkStream stream = gate.GetStream();
                // 静默超过100ms接收超时后仍然在读
                Thread.Sleep(300);
                stream.Write(fault, 0, 4);
                Thread.Sleep(300);
                stream.Write(fault, 4, fault.Length - 4);
                Assert.Equal(fault, Read(stream, fault.Length));
                // 电源数据只写日志，不应答：回来的是其后的故障帧
                byte[] two = power.Concat(fault).ToArray();
                stream.Write(two, 0, two.Length);
                Assert.Equal(fault, Read(stream, fault.Length));
                // 故障帧的帧头0xEA是这次收到的最后一个字节
                byte[] first = power.Concat(fault.Take(1)).ToArray();
                stream.Write(first, 0, first.Length);
                Thread.Sleep(300);
                stream.Write(fault, 1, fault.Length - 1);
                Assert.Equal(fault, Read(stream, fault.Length));
            }
        }

        [Fact]
        public void WhitelistButtonSendsSelectedEpcAsAccessFrame()
        {
            using (FormMain main = MainWithTags("30001122"))
            {
                Button button = (Button)main.Controls.Find("btnTest", true)[0];
                Assert.False(button.Enabled);
                using (TcpClient gate = ConnectGate())
                {
                    // 门禁连入后的处理，弹出的提示框由计时器关掉
                    using (System.Windows.Forms.Timer close = new System.Windows.Forms.Timer { Interval = 100 })
                    {
                        close.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(open => open != main).ToList()) f.Close(); };
                        close.Start();
                        // The handler shows a modal message box, and the WinForms timer ticks
                        // inside that box's message loop to close it, so this call returns.
                        MainWindowTests.Call(main, "OnClientConnected");
                    }
                    Assert.True(button.Enabled);
                    DataGridView grid = (DataGridView)main.Controls.Find("dataGridView1", true)[0];
                    grid.Rows[0].Selected = true;
                    // The selected row's EPC 3000 1122 must go out as the bytes 30 00 11 22.
                    MainWindowTests.Call(main, "btnTest_Click", null, EventArgs.Empty);
                    // EA、长度8、工作模式1、0x92、EPC长度4、EPC、校验
                    Assert.Equal(new byte[] { 0xEA, 0x00, 0x08, 0x01, 0x92, 0x04, 0x30, 0x00, 0x11, 0x22, 0x14 }, Read(gate.GetStream(), 11));
                }
            }
        }
    }
}
