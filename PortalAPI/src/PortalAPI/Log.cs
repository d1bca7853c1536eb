using System;
using System.IO;

namespace PortalAPI
{
    /// <summary>
    /// 日志，写到程序目录下的PortalAPI.log
    /// </summary>
    public static class Log
    {
        private static readonly object lockFile = new object();
        private static readonly string fileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PortalAPI.log");

        public static void Debug(string msg)
        {
            Write("DEBUG", msg);
        }

        public static void Info(string msg)
        {
            Write("INFO", msg);
        }

        public static void Error(string msg)
        {
            Write("ERROR", msg);
        }

        private static void Write(string level, string msg)
        {
            try
            {
                lock (lockFile)
                {
                    File.AppendAllText(fileName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " [" + level + "] " + msg + Environment.NewLine);
                }
            }
            catch (IOException)
            {
            }
        }
    }
}
