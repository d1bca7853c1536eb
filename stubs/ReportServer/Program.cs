// 替身：代替标签上报Web服务（PortalDemo的Common.httpurl）。用法：ReportServer.exe <port> [statesFile]
using System;
using System.Threading;

namespace ReportServer
{
    class Program
    {
        static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: ReportServer.exe <port> [statesFile]   (statesFile: lines \"EPC state\")");
                return;
            }
            ReportService service = new ReportService();
            service.Start(int.Parse(args[0]), args.Length > 1 ? args[1] : null);
            Console.WriteLine("ReportServer listening on http://127.0.0.1:" + args[0] + "/");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
