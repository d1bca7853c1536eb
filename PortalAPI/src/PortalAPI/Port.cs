using System;
using System.Net.Sockets;

namespace PortalAPI
{
    /// <summary>
    /// 通讯端口
    /// </summary>
    public interface IPort
    {
        /// <summary>
        /// 连接字符串：网口为"IP:端口"，串口为"COM1,115200"
        /// </summary>
        string ConnStr { get; }

        PortType Port { get; }

        void Open();

        void Close();

        void Write(byte[] data);

        /// <summary>
        /// 阻塞读取，返回0表示连接已关闭
        /// </summary>
        int Read(byte[] buffer);
    }

    /// <summary>
    /// TCP网口（作为客户端连接设备）
    /// </summary>
    public class TcpPort : IPort
    {
        private TcpClient client;
        private NetworkStream stream;

        public TcpPort(string connStr)
        {
            ConnStr = connStr;
        }

        public string ConnStr { get; private set; }

        public PortType Port
        {
            get { return PortType.Tcp; }
        }

        public void Open()
        {
            string[] parts = ConnStr.Split(':');
            client = new TcpClient();
            client.NoDelay = true;
            client.Connect(parts[0], int.Parse(parts[1]));
            stream = client.GetStream();
        }

        public void Close()
        {
            if (client != null)
            {
                client.Close();
            }
        }

        public void Write(byte[] data)
        {
            stream.Write(data, 0, data.Length);
        }

        public int Read(byte[] buffer)
        {
            return stream.Read(buffer, 0, buffer.Length);
        }
    }

    /// <summary>
    /// 串口
    /// </summary>
    public class ComPort : IPort
    {
        private System.IO.Ports.SerialPort port;

        public ComPort(string connStr)
        {
            ConnStr = connStr;
        }

        public string ConnStr { get; private set; }

        public PortType Port
        {
            get { return PortType.Serial; }
        }

        public void Open()
        {
            string[] parts = ConnStr.Split(',');
            port = new System.IO.Ports.SerialPort(parts[0], int.Parse(parts[1]));
            port.ReadTimeout = 200;
            port.Open();
        }

        public void Close()
        {
            if (port != null)
            {
                port.Close();
            }
        }

        public void Write(byte[] data)
        {
            port.Write(data, 0, data.Length);
        }

        public int Read(byte[] buffer)
        {
            while (port.IsOpen)
            {
                try
                {
                    return port.Read(buffer, 0, buffer.Length);
                }
                catch (TimeoutException)
                {
                }
            }
            return 0;
        }
    }

    /// <summary>
    /// RS485总线上的串口，Address为设备地址
    /// </summary>
    public class Rs485Port : ComPort
    {
        public Rs485Port(string connStr, byte address)
            : base(connStr)
        {
            Address = address;
        }

        public byte Address { get; private set; }
    }
}
