// Stand-in for the gate device (stubs/GateSimulator): the console program. Not the device's firmware.
// Usage: mono GateSimulator.exe <port> [tagsFile] [--reader ZALTAZO|LRP|RRP]; then type commands (help) on standard input.
// With --reader it answers as one standalone reader of that protocol instead of a gate.
using System;
using System.Linq;
using System.Threading;

namespace GateSimulator
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            int port;
            int r = Array.IndexOf(args, "--reader");
            string reader = r > 0 && r + 1 < args.Length ? args[r + 1] : null;
            if (args.Length < 1 || !int.TryParse(args[0], out port) || port < 1 || port > 65535 || (r > 0 && !GateServer.ReaderProtocols.Contains(reader)))
            {
                Console.WriteLine("usage: GateSimulator.exe <port> [tagsFile] [--reader ZALTAZO|LRP|RRP]");
                return 2;
            }
            GateServer gate = new GateServer(port, args.Length > 1 && r != 1 ? args[1] : null, reader);
            try
            {
                gate.Start();
            }
            catch (Exception e)
            {
                Console.WriteLine("cannot listen on 127.0.0.1:" + port + ": " + e.Message);
                return 1;
            }
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string errStr;
                if (!gate.Command(line, out errStr)) Console.WriteLine(errStr);
                if (line.Trim().Equals("quit", StringComparison.OrdinalIgnoreCase)) return 0;
            }
            // 标准输入关闭（后台运行）时继续服务，直到进程被结束
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
