using System;
using System.IO;
using System.Xml.Linq;

namespace PortalAPI
{
    /// <summary>
    /// 阅读器/门禁配置项
    /// </summary>
    public class ConfigFileItem
    {
        /// <summary>
        /// 协议（ProtocolVersion的名称）
        /// </summary>
        public string Protocol;

        /// <summary>
        /// 端口类型：TCP、Serial、RS485
        /// </summary>
        public string PortType;

        /// <summary>
        /// 连接字符串："127.0.0.1:9761"或"COM1,115200"
        /// </summary>
        public string ConnStr;

        /// <summary>
        /// RS485地址
        /// </summary>
        public byte Address;

        public bool IsRs485
        {
            get { return PortType == "RS485"; }
        }

        /// <summary>
        /// 按端口类型创建端口
        /// </summary>
        public IPort CreatePort()
        {
            if (IsRs485)
            {
                return new Rs485Port(ConnStr, Address);
            }
            if (PortType == "Serial")
            {
                return new ComPort(ConnStr);
            }
            return new TcpPort(ConnStr);
        }
    }

    /// <summary>
    /// 阅读器/门禁配置文件，程序目录下的ReaderConfig.xml
    /// </summary>
    public class ConfigFile
    {
        public static string FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ReaderConfig.xml");

        private XDocument doc;

        public ConfigFile()
        {
            doc = XDocument.Load(FileName);
        }

        /// <summary>
        /// 按名称查找配置项，没有时返回null
        /// </summary>
        public ConfigFileItem FindReaderItem(string readerName)
        {
            foreach (XElement e in doc.Root.Elements("Reader"))
            {
                if ((string)e.Attribute("Name") == readerName)
                {
                    ConfigFileItem item = new ConfigFileItem();
                    item.Protocol = (string)e.Attribute("Protocol");
                    item.PortType = (string)e.Attribute("PortType");
                    item.ConnStr = (string)e.Attribute("ConnStr");
                    item.Address = (byte)((int?)e.Attribute("Address") ?? 0);
                    return item;
                }
            }
            return null;
        }
    }
}
