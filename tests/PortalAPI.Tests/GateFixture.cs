/*
 * Starts a GateServer on a free loopback port and builds a CommonGate named Gate1 over a TcpPort
 * to it. The port can be wrapped so a test can inspect or reorder the bytes. Tests call Connect
 * themselves; Dispose disconnects the gate before it stops the server.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using GateSimulator;

namespace PortalAPI.Tests
{
    /// <summary>
    /// 在空闲的本机端口上启动门禁替身，并用CommonGate连接它
    /// </summary>
    public class GateFixture : IDisposable
    {
        public readonly GateServer Server;
        public readonly CommonGate Gate;

        /// <param name="wrap">测试可以把连接替身的端口包一层</param>
        public GateFixture(Func<IPort, IPort> wrap = null)
        {
            // Port 0 lets the OS pick a free port; the listener is stopped right away so the
            // GateServer can bind that number.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Server = new GateServer(port, null);
            Server.Start();
            IPort tcp = new TcpPort("127.0.0.1:" + port);
            Gate = new CommonGate("Gate1", wrap == null ? tcp : wrap(tcp));
        }

        public void Command(string line)
        {
            string errStr;
            if (!Server.Command(line, out errStr)) throw new InvalidOperationException(errStr);
        }

        /// <summary>
        /// 设置模块类型后重新连接，连接时读回模块类型
        /// </summary>
        public void UseModule(ProtocolVersion module)
        {
            string errStr;
            Gate.Connect();
            Xunit.Assert.True(Gate.Gate_Ctrb_SetModuleType(module, out errStr));
            Gate.Disconnect();
            Xunit.Assert.True(Gate.Connect());
            Xunit.Assert.Equal(module, Gate.ReaderProtocol);
        }

        /// <summary>
        /// 等待条件成立，最多2秒
        /// </summary>
        public static bool WaitFor(Func<bool> condition)
        {
            // 100 tries 20 ms apart give about 2 seconds. The condition is checked once more after
            // the loop, so a success on the last wait still counts.
            for (int i = 0; i < 100 && !condition(); i++) Thread.Sleep(20);
            return condition();
        }

        public void Dispose()
        {
            Gate.Disconnect();
            Server.Stop();
        }
    }
}
