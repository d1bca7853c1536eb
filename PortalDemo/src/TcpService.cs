/*
 * Runs a TCP server that serves one client at a time and splits its byte stream into frames.
 * OpenServer binds the port and starts two background threads. The accept thread puts each new
 * connection into socketclient, which the receive thread and SendData share. The receive thread
 * reads chunks and passes them to DataParse, which keeps incomplete data in recvbuff between
 * reads. Each frame is a 0xEA byte, a two-byte big-endian length n and n further bytes, and
 * checkData confirms it by length and CRC. getRxMessageID then picks which frames are echoed back
 * to the client and which are logged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Net;
using System.Threading;
using System.IO;
using PortalDemo;
using PortalAPI;

namespace PortalDemo
{
    /// <summary>
    /// Handlers take no arguments, so they learn that a client connected but not which socket; they
    /// run on the accept thread.
    /// </summary>
    public delegate void ClientConnectedHandle();
    /// <summary>
    /// power特定协议处理类
    /// </summary>
    public class TcpService
    {
        public event ClientConnectedHandle OnClientConnected;
        Socket ServerSocket = null;
        /// <summary>
        /// Holds the current client. The accept thread writes it, while the receive thread and
        /// SendData read it, so only the latest connection is served.
        /// </summary>
        Socket socketclient = null;
        bool Flag_Listen = true;
        /// <summary>
        /// Holds bytes left from earlier reads that do not yet form a whole frame; DataParse puts
        /// them in front of the next chunk, and a new client resets it to null.
        /// </summary>
        byte[] recvbuff;//接收缓存

        /// <summary>
        /// Returns false if the port cannot be bound, in which case the socket is closed first, or
        /// if any other setup step throws; it returns true once both threads are running.
        /// </summary>
        public bool OpenServer(int port)
        {
            try
            {
                Flag_Listen = true;
                ServerSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);//接受任何ipv4的连接
                IPEndPoint listenpoint = new IPEndPoint(IPAddress.Any, port);//绑定监听端口
                try
                {
                    ServerSocket.Bind(listenpoint);//绑定
                }
                catch
                {//绑定监听失败，端口已占用
                    ServerSocket.Close();
                    return false;
                }
                // A backlog of 1000 pending connections; they are still accepted only one per
                // second by ListenConnecting.
                ServerSocket.Listen(1000);//开始监听
                Thread aThread = new Thread(ListenConnecting);
                // Background threads do not keep the process alive once the foreground threads
                // end.
                aThread.IsBackground = true;//设置为后台线程
                aThread.Start();
                //开启接收线程
                Thread bThread = new Thread(ReceiveData);
                bThread.IsBackground = true;
                bThread.Start();
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Completes an asynchronous accept whose state object is the listening socket; the socket
        /// it yields is held only in a local.
        /// </summary>
        private void CallbackAccept(IAsyncResult iar)
        {
            Socket listener = (Socket)iar.AsyncState;//获取监听的Socket
            Socket socket = listener.EndAccept(iar);//创建与请求客户机通信的Socket
        }


        /// <summary>
        /// 关闭server
        /// </summary>
        /// <returns></returns>
        public void CloseServer()
        {
            // Clearing the flag stops the accept loop; Close makes a blocked Accept throw so the
            // loop can see the flag. The connected client is closed as well. It does not stop
            // ReceiveData.
            Flag_Listen = false;
            if (ServerSocket != null)
                ServerSocket.Close();
            if (socketclient != null)
                socketclient.Close();
        }


        /// <summary>
        /// Blocks in Accept while Flag_Listen is set. Errors, including the one Accept throws after
        /// CloseServer closes the listener, are printed, and the loop then checks the flag again.
        /// </summary>
        private void ListenConnecting()
        {
            while (Flag_Listen)
            {
                try
                {
                    // A new connection replaces socketclient; the earlier client is closed and its
                    // unparsed bytes are dropped.
                    Socket earlier = socketclient;
                    socketclient = ServerSocket.Accept();                    
                    if (earlier != null)
                        earlier.Close();//关闭之前的客户端
                    recvbuff = null;//丢弃之前客户端未解析完的数据
                    // A 100 ms receive timeout makes Receive throw when idle; the receive loop
                    // skips it and reads again, so it also moves on to a newer client.
                    socketclient.ReceiveTimeout = 100;
                    if (OnClientConnected != null)
                    {
                        OnClientConnected();//触发客户端连接事件
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
                // Pauses a second after every accept or failure, so at most one new client is
                // taken per second.
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Loops for the life of the thread and reads from whichever socket socketclient holds at
        /// that moment. All errors are caught inside the loop, so it keeps polling after timeouts
        /// and after client changes.
        /// </summary>
        private void ReceiveData()
        {
            try
            {
                bool flag = true;
                while (flag)
                {
                    // Each read takes at most 512 bytes; frames longer than that, or split across
                    // reads, are put back together by DataParse through recvbuff.
                    byte[] buffer = new byte[512];
                    int recv = -1;
                    try
                    {
                        if (socketclient != null)
                        {
                            recv = socketclient.Receive(buffer, SocketFlags.None);//从特定的Socket接收数据  
                            // A read of zero bytes, which Receive returns when the peer shuts
                            // down, leaves nothing to parse and the loop simply reads again.
                            if (recv > 0)
                            {
                                byte[] tempbuff = new byte[recv];
                                Array.Copy(buffer, 0, tempbuff, 0, recv);
                                List<byte[]> powerMsgList = null;
                                DataParse(tempbuff, out powerMsgList);//协议解析
                                foreach (byte[] powerMsg in powerMsgList)
                                {
                                    // For example, a frame whose fifth byte is 0xA2 yields 0xA1
                                    // here, so it compares equal to whatever enum member has that
                                    // value.
                                    uint rxMsgId = getRxMessageID(powerMsg);
                                    //应答PowerAPI 主从盘位通讯故障协议
                                    if (rxMsgId == (uint)PortStatusEnum.PortMasterSlaveCommunicationFailed)
                                    {
                                        // Sends the received frame back unchanged as the reply.
                                        socketclient.Send(powerMsg, powerMsg.Length, SocketFlags.None);
                                    }
                                    else if (rxMsgId == (uint)PortStatusEnum.PortPowerData)
                                    {
                                        // Frames of this type are written to the log as hex at
                                        // error level; frames with any other id are ignored.
                                        Log.Error(Util.ConvertByteArrayToHexString(powerMsg));
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                        // A receive or send error, including the 100 ms timeout, is skipped and
                        // the loop reads again.
                    }
                    // The 100 ms pause, together with the receive timeout, limits how fast an idle
                    // loop spins.
                    Thread.Sleep(100);
                    Thread.Yield();
                }
            }
            catch
            {
 
            }
        }

        /// <summary>
        /// 协议分段处理(解决粘包问题)
        /// </summary>
        /// <param name="buff">接受到数据包</param>
        /// <param name="msgAry">整包数据集合</param>
        private void DataParse(byte[] buff, out List<byte[]> msgAry)
        {
            // Always hands back a list, which is empty when buff is null or when no complete frame
            // is found, so callers can iterate it directly.
            msgAry = new List<byte[]>();
            if (buff != null)
            {
                if (recvbuff == null)
                {
                    recvbuff = buff;
                }
                else
                {
                    byte[] temp = new byte[buff.Length + recvbuff.Length];
                    Array.Copy(recvbuff, 0, temp, 0, recvbuff.Length);
                    Array.Copy(buff, 0, temp, recvbuff.Length, buff.Length);
                    recvbuff = temp;
                }
                // While fewer than six bytes are buffered in total, nothing is parsed and all of
                // them wait for the next call.
                if (recvbuff.Length >= 6)
                {
                    byte[] buf = recvbuff;
                    // The scan takes over the bytes and recvbuff stays null unless a branch below
                    // stores a tail, so bytes passed over before a header are not carried into the
                    // next call.
                    recvbuff = null;
                    int first = 0;
                    int start = 0;
                    while (first < buf.Length)
                    {
                        if (buf[first] == 0xEA)
                        {
                            // A start byte with six or fewer bytes after it up to the end waits
                            // for more data; for example, in a 10-byte buffer a 0xEA at index 4
                            // sends indexes 4 to 9 to recvbuff.
                            if (first >= buf.Length - 6)//第一个0xEA是协议最后一个字节(防止获取数据长度溢出)
                            {
                                recvbuff = new byte[buf.Length - first];
                                Array.Copy(buf, first, recvbuff, 0, recvbuff.Length);//获取前半截协议存到缓存
                                if (first != start)//表示是断开了包
                                {
                                    byte[] temp2 = new byte[first - start];
                                    Array.Copy(buf, start, temp2, 0, temp2.Length);//获取当前0xEA之前数据包
                                }
                                break;//跳出
                            }
                            // The length is big-endian, so 0x01 0x02 gives 258 and the whole frame
                            // is 261 bytes.
                            int len = (buf[first + 1] << 8) + buf[first + 2];//计算数据长度位

                            // A length outside 3..1100 means this 0xEA cannot be a header, so the
                            // scan moves on by one byte.
                            if (len > 1100 || len < 3)//数据位长度不合法（丢弃该buf 0xEA）
                            {
                                first++;
                                continue;//后移
                            }
                            // The frame runs past the end of the data, so the bytes from this
                            // header onward are kept in recvbuff and parsing stops, unless the
                            // check below finds a whole frame further in.
                            if (len + 3 > buf.Length - first)//数据超出接受buf(防止溢出)---解决客户端发送的消息一次性发送时溢出的问题
                            {
                                recvbuff = new byte[buf.Length - first];
                                Array.Copy(buf, first, recvbuff, 0, recvbuff.Length);//获取前半截协议存到缓存

                                // For a long pending frame, searches the held bytes from index 1
                                // for another 0xEA whose frame fits and passes checkData. For
                                // example, if 500 bytes are claimed, 40 are held and a valid
                                // 20-byte frame starts at offset 12, that frame is added and
                                // parsing resumes 32 bytes past first.
                                if (len > 200 && recvbuff.Length > 10)
                                {
                                    //补发的包过大---检测补发的数据包中是否有头尾完整数据包
                                    //若存在直接解析 不存在重新协议分段
                                    //检测数据包     -解决补发数据包过大导致协议解析错误问题          
                                    bool b = false;
                                    for (int i = 1; i < recvbuff.Length; i++)
                                    {
                                        if (recvbuff[i] == 0xEA)
                                        {
                                            int len1 = 0;
                                            // When i falls in the last five bytes, len1 stays 0,
                                            // giving a 3-byte candidate that checkData rejects
                                            // because it is shorter than 5 bytes.
                                            if (i <= recvbuff.Length - 6)
                                            {
                                                len1 = (recvbuff[i + 1] << 8) + recvbuff[i + 2];
                                            }
                                            if (len1 + 3 <= recvbuff.Length - i)
                                            {
                                                byte[] temp2 = new byte[len1 + 3];
                                                Array.Copy(recvbuff, i, temp2, 0, temp2.Length);
                                                if (checkData(temp2))//检验数据包是否合法
                                                {
                                                    msgAry.Add(temp2);//正整包
                                                    // i counts from the start of recvbuff, which begins
                                                    // at first in buf, so the new position is first plus
                                                    // i plus the frame length.
                                                    first = first + i + temp2.Length;
                                                    start = first;

                                                    byte[] temp3 = new byte[i];
                                                    Array.Copy(recvbuff, 0, temp3, 0, temp3.Length);//获取当前0xEA之前数据包

                                                    b = true;
                                                    recvbuff = null;//清空缓存
                                                    break;//跳出当前for循环
                                                }
                                            }
                                        }
                                    }
                                    if (b)
                                    {
                                        continue;//追加新的后半段数据包
                                    }
                                }

                                break;
                            }
                            // The frame fits inside buf and is copied out as exactly len + 3 bytes
                            // before it is checked.
                            byte[] temps = new byte[len + 3];
                            Array.Copy(buf, first, temps, 0, temps.Length);
                            bool datarst = checkData(temps);//检验数据包是否合法
                            if (datarst)
                            {
                                msgAry.Add(temps);//正整包
                                first = first + temps.Length;
                                start = first;
                            }
                            else//数据头0XEA发送丢失---获取后续数据头0XEA位置(防止字段中出现0xEA)
                            {
                                // A failed check means this 0xEA was not a real header. The scan
                                // jumps to the next 0xEA inside the claimed span if there is one;
                                // otherwise it skips the whole span of len + 3 bytes. Since the
                                // fit check above passed, k stays within buf.
                                bool blockfind = false;
                                for (int k = first + 1; k < len + 3 + first; k++)
                                {
                                    if (buf[k] == 0xEA)
                                    {
                                        blockfind = true;
                                        byte[] temp2 = new byte[k - start];
                                        Array.Copy(buf, start, temp2, 0, temp2.Length);//获取当前0xEA之前数据包
                                        first = k;//跳到第一个未检出的0xEA位置
                                        start = k;
                                        break;//跳出
                                    }
                                }
                                if (!blockfind)
                                {
                                    byte[] temp2 = new byte[buf.Length - start];
                                    Array.Copy(buf, start, temp2, 0, temp2.Length);//获取当前0xEA之前数据包
                                    first = start = (len + 3 + first);
                                }
                            }
                        }
                        else
                        {
                            // Bytes that are not a header are stepped over one at a time, and none
                            // of them are copied into recvbuff.
                            if (first == buf.Length - 1)//循环到最后一个字节时---表示前面一直未找到EA头
                            {
                                byte[] temp = new byte[buf.Length - start];
                                Array.Copy(buf, start, temp, 0, temp.Length);
                            }
                            first++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 检验数据包是否合法
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        private bool checkData(byte[] msg)
        {
            bool flag = false;
            // A valid frame has at least 5 bytes, starts with 0xEA, has a length field equal to
            // its total length minus 3 and passes CRCClass.ValidateCRC over the whole array; for
            // example, an 8-byte frame must carry 0x00 0x05.
            if (msg != null && msg.Length >= 5)
            {
                if (msg[0] == 0xEA)
                {
                    if ((msg[1] << 8) + msg[2] == msg.Length - 3)
                    {
                        if (PortalAPI.Protocol.GRP.CRCClass.ValidateCRC(msg))
                        {
                            flag = true;
                        }
                    }
                }
            }
            return flag;
        }
        /// <summary>
        /// 获取PowerAPI消息ID类型
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        private uint getRxMessageID(byte[] msg)
        {
            // Returns the fifth byte, with 0xA2 reported as 0xA1; input that is null or shorter
            // than 5 bytes gives 0.
            uint rxMessageID = 0;
            if (msg != null && msg.Length >= 5)
            {
                rxMessageID = msg[4];
                if (rxMessageID == 0xA2)
                {
                    rxMessageID = 0xA1;
                }
            }
            return rxMessageID;
        }

        /// <summary>
        /// Writes the whole buffer to the current client. Every normal return is true, so a failure
        /// reaches the caller only as an exception.
        /// </summary>
        public bool SendData(byte[] _buf)
        {
            socketclient.Send(_buf, _buf.Length, SocketFlags.None);
            return true;
        }
    }
}
