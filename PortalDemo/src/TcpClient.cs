using System.Net;
using System.Net.Sockets;

namespace PortalDemo
{
    public class TcpClient
    {
        /// <summary>
        /// Returns true only when the TCP connect succeeds; any exception gives false. The socket
        /// is closed again either way, so the link is a reachability probe only.
        /// </summary>
        public bool ConnectServer()
        {
            bool result = false;
            try
            {
                using (Socket mSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))//接受任何ipv4的连接
                {
                    IPAddress iPAddress = IPAddress.Parse("192.168.1.12");
                    IPEndPoint iPEndPoint = new IPEndPoint(iPAddress, 18080);
                    mSocket.Connect(iPEndPoint);
                    result = true;
                }
            }
            catch
            {
                
            }
            return result;
        }
    }
}
