/*
 * Holds the program's shared state as static fields, which the static constructor fills once from
 * DemoConfig when Common is first used. It copies the settings, then builds one CommonGate per
 * configured gate keyed by gate name, so other code reaches gates through Gates or Gate.
 */
using System;
using System.Collections.Generic;
using PortalAPI;
using PortalAPI.EntityClass;

namespace PortalDemo
{
    /// <summary>
    /// 全局数据，启动时由DemoConfig.xml填入
    /// </summary>
    public static class Common
    {
        #region 配置
        public static DemoConfig DemoConfig;
        /// <summary>
        /// 单门禁时只用Gate；多门禁时Gates为全部门禁，Gate为其中第一个
        /// </summary>
        public static bool IsSingleReader;
        public static bool IsBeep;
        public static string serverIP;
        public static string httpurl;
        public static string epcFilter;
        #endregion

        #region 门禁
        public static CommonGate Gate;
        public static Dictionary<string, CommonGate> Gates = new Dictionary<string, CommonGate>();
        /// <summary>
        /// Marked volatile so a write from one thread is seen by other threads that read it without
        /// a lock.
        /// </summary>
        public static volatile bool deviceConnected = false;
        /// <summary>
        /// EAS模式，2为关闭
        /// </summary>
        public static byte easMode = 2;
        public static EasParameter easParam = new EasParameter();
        /// <summary>
        /// 在线报警：上报失败时出馆打开GPO
        /// </summary>
        public static bool onlineAlarm = false;
        #endregion

        public static TcpService tcpService = new TcpService();
        /// <summary>
        /// 标签表格与统计的锁
        /// </summary>
        public static readonly object LockRxdTagData = new object();

        static Common()
        {
            DemoConfig = DemoConfig.Load(DemoConfig.FileName);
            IsSingleReader = DemoConfig.IsSingleReader;
            IsBeep = DemoConfig.IsBeep;
            serverIP = DemoConfig.ServerIP;
            httpurl = DemoConfig.HttpUrl;
            epcFilter = DemoConfig.EpcFilter;
            foreach (ScanParameterNode node in DemoConfig.Gates)
            {
                // Add throws on a repeated gate name; in single-reader mode the loop stops after
                // the first node.
                Gates.Add(node.GateName, new CommonGate(node.GateName));
                if (IsSingleReader) break;
            }
            // The first configured gate is in Gates in both modes; an empty gate list throws here.
            Gate = Gates[DemoConfig.Gates[0].GateName];
        }

        /// <summary>
        /// 提示音
        /// </summary>
        public static void MyBeep()
        {
            Console.Beep();
        }
    }
}
