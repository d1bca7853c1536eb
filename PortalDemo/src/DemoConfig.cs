using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace PortalDemo
{
    /// <summary>
    /// 程序配置，程序目录下的DemoConfig.xml
    /// </summary>
    public class DemoConfig
    {
        public static string FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DemoConfig.xml");

        #region 属性
        /// <summary>
        /// 单门禁：true时只用Gates中的第一个门禁
        /// </summary>
        public bool IsSingleReader = true;
        /// <summary>
        /// 读到标签时提示音
        /// </summary>
        public bool IsBeep;
        /// <summary>
        /// 服务器"IP:端口"
        /// </summary>
        public string ServerIP = "";
        /// <summary>
        /// 标签上报地址
        /// </summary>
        public string HttpUrl = "";
        /// <summary>
        /// TCP服务端口，门禁客户端模式连接到此端口
        /// </summary>
        public int TcpServicePort;
        /// <summary>
        /// EPC过滤，只显示EPC含此串的标签
        /// </summary>
        public string EpcFilter = "";
        /// <summary>
        /// 门禁及其扫描参数，门禁名在库的ReaderConfig.xml中
        /// </summary>
        [XmlArrayItem("Gate")]
        public List<ScanParameterNode> Gates = new List<ScanParameterNode>();
        #endregion

        #region 方法
        /// <summary>
        /// 按门禁名取扫描参数，没有时返回null
        /// </summary>
        public ScanParameterNode GetScanParameterNode(string gateName)
        {
            return Gates.Find(n => n.GateName == gateName);
        }

        public static DemoConfig Load(string fileName)
        {
            using (FileStream fs = File.OpenRead(fileName))
            {
                return (DemoConfig)new XmlSerializer(typeof(DemoConfig)).Deserialize(fs);
            }
        }

        public void Save(string fileName)
        {
            using (FileStream fs = File.Create(fileName))
            {
                new XmlSerializer(typeof(DemoConfig)).Serialize(fs, this);
            }
        }
        #endregion
    }

    /// <summary>
    /// 一个门禁的扫描参数
    /// </summary>
    public class ScanParameterNode
    {
        [XmlAttribute]
        public string GateName;
        /// <summary>
        /// 天线掩码，十六进制，如"0F"为天线1-4
        /// </summary>
        [XmlAttribute]
        public string Antenna = "01";
        /// <summary>
        /// 循环扫描，"true"或"false"
        /// </summary>
        [XmlAttribute]
        public string IsLoop = "true";
    }
}
