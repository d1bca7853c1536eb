// 例子：按名称连接一个读写器（名称、协议和端口在ReaderConfig.xml中），盘点EPC几秒并打印标签，然后停止、断开
// 用法：mono ReaderExample.exe [读写器名称] [秒数]
using System;
using System.Threading;
using PortalAPI;

namespace ReaderExample
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            string name = args.Length > 0 ? args[0] : "Reader_ZALTAZO";
            int seconds = args.Length > 1 ? int.Parse(args[1]) : 3;
            string errStr;

            CommonReader reader = new CommonReader(name);
            // 标签在接收线程上到达
            reader.OnTagDataReceived += (readerName, tag) =>
                Console.WriteLine(readerName + ": EPC " + BitConverter.ToString(tag.EPC) + ", antenna " + tag.Antenna + ", RSSI " + tag.RSSI.ToString("0.0"));
            reader.OnBrokenNetwork += (readerName, errInfo) => Console.WriteLine(readerName + ": " + errInfo);

            if (!reader.Connect(out errStr))
            {
                Console.WriteLine(name + ": connect failed " + errStr);
                return 1;
            }
            Console.WriteLine(name + ": connected, protocol " + reader.Protocol);

            // 天线1-4，连续盘点
            if (!reader.ScanEPC(0x0F, true, out errStr)) Console.WriteLine(name + ": ScanEPC failed " + errStr);
            Thread.Sleep(seconds * 1000);
            if (!reader.Stop(out errStr)) Console.WriteLine(name + ": Stop failed " + errStr);

            reader.Disconnect(out errStr);
            Console.WriteLine(name + ": disconnected");
            return 0;
        }
    }
}
