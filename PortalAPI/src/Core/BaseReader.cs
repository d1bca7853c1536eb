using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;

namespace PortalAPI.Core
{
    /// <summary>
    /// 阅读器/门禁通讯基类：打开端口，按协议拆帧，发送消息并等待应答，其余的帧作为消息通知上报
    /// </summary>
    public class BaseReader
    {
        /// <summary>
        /// API异常（ErrCode为FFF22表示网络断开）
        /// </summary>
        public static event ApiExceptionHandle OnApiException;

        /// <summary>
        /// 收到的非应答消息
        /// </summary>
        public event MessageNotificationReceivedHandle OnMessageNotificationReceived;

        private IProcess process;
        private volatile bool isConnected = false;
        private Thread recvThread;
        private BlockingCollection<IMessageNotification> notifications;

        // 一次只等待一个应答
        private readonly object sendLock = new object();
        private readonly object writeLock = new object();
        private readonly object pendingLock = new object();
        private bool isPending = false;
        private uint pendingID;
        private byte[] pendingReply;
        private readonly AutoResetEvent replyEvent = new AutoResetEvent(false);

        #region 属性
        public string ReaderName { get; set; }

        public IPort CommPort { get; set; }

        public ProtocolVersion ProtocolVer { get; set; }

        public bool IsConnected
        {
            get { return isConnected; }
        }
        #endregion

        #region 构造函数
        public BaseReader()
        {
        }

        /// <summary>
        /// 端口从配置文件中按名称查找
        /// </summary>
        public BaseReader(string readerName)
        {
            this.ReaderName = readerName;
            ConfigFileItem item = new ConfigFile().FindReaderItem(readerName);
            if (item != null)
            {
                this.CommPort = item.CreatePort();
            }
        }

        public BaseReader(string readerName, IPort commPort)
        {
            this.ReaderName = readerName;
            this.CommPort = commPort;
        }
        #endregion

        #region 连接
        /// <summary>
        /// 打开端口，按ProtocolVer选择解析类，发送连接消息；收到应答才算连接成功
        /// </summary>
        public bool Connect()
        {
            if (isConnected)
            {
                return true;
            }
            try
            {
                Type type = Type.GetType("PortalAPI.Protocol." + ProtocolVer + ".Decode", true);
                process = (IProcess)Activator.CreateInstance(type);
                CommPort.Open();
            }
            catch (Exception ex)
            {
                Log.Error(ReaderName + " 连接失败：" + ex.Message);
                return false;
            }
            isConnected = true;
            notifications = new BlockingCollection<IMessageNotification>();
            recvThread = new Thread(ReceiveThread);
            recvThread.IsBackground = true;
            recvThread.Start();
            Thread dispatchThread = new Thread(DispatchThread);
            dispatchThread.IsBackground = true;
            dispatchThread.Start(notifications);
            if (!Send(process.ConnectMessage))
            {
                Log.Error(ReaderName + " 连接失败：设备无应答");
                Close();
                return false;
            }
            return true;
        }

        /// <summary>
        /// 发送断开消息并关闭端口
        /// </summary>
        public void Disconnect()
        {
            if (isConnected)
            {
                Send(process.DisconnectMessage);
            }
            Close();
        }

        private void Close()
        {
            isConnected = false;
            try
            {
                CommPort.Close();
            }
            catch (Exception ex)
            {
                Log.Error(ReaderName + " 关闭端口：" + ex.Message);
            }
            if (notifications != null)
            {
                notifications.CompleteAdding();
            }
        }
        #endregion

        #region 发送
        /// <summary>
        /// 发送消息。IsReturn为true时等待应答，收到成功的应答返回true；否则写出即返回true
        /// </summary>
        public virtual bool Send(IMessage msg)
        {
            if (msg == null || !isConnected)
            {
                return false;
            }
            msg.TrigerOnExecuting(this);
            bool result;
            if (!msg.IsReturn)
            {
                result = Write(msg.TransmitterData);
            }
            else
            {
                lock (sendLock)
                {
                    msg.Clone();
                    byte[] data = msg.TransmitterData;
                    lock (pendingLock)
                    {
                        pendingID = msg.MessageID;
                        pendingReply = null;
                        isPending = true;
                        replyEvent.Reset();
                    }
                    result = Write(data) && replyEvent.WaitOne(msg.Timeout);
                    byte[] reply;
                    lock (pendingLock)
                    {
                        isPending = false;
                        reply = pendingReply;
                    }
                    if (reply != null)
                    {
                        msg.ReceivedData = reply;
                    }
                    result = reply != null && msg.StatusCode == MsgStatusCode.Success;
                }
            }
            msg.TrigerOnExecuted(this);
            return result;
        }

        private bool Write(byte[] data)
        {
            try
            {
                lock (writeLock)
                {
                    CommPort.Write(data);
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.Error(ReaderName + " 发送失败：" + ex.Message);
                return false;
            }
        }
        #endregion

        #region 接收
        private void ReceiveThread()
        {
            byte[] buffer = new byte[4096];
            IProcess proc = process;
            BlockingCollection<IMessageNotification> queue = notifications;
            while (isConnected)
            {
                int count = 0;
                try
                {
                    count = CommPort.Read(buffer);
                }
                catch (Exception ex)
                {
                    if (isConnected)
                    {
                        Log.Error(ReaderName + " 接收失败：" + ex.Message);
                    }
                }
                if (count <= 0)
                {
                    // 连接被对方关闭或出错
                    if (isConnected)
                    {
                        Close();
                        RaiseApiException("FFF22");
                    }
                    break;
                }
                byte[] data = new byte[count];
                Array.Copy(buffer, data, count);
                List<byte[]> frames;
                proc.Parse(data, out frames);
                foreach (byte[] frame in frames)
                {
                    lock (pendingLock)
                    {
                        if (isPending && pendingReply == null && proc.GetMessageID(frame) == pendingID)
                        {
                            pendingReply = frame;
                            replyEvent.Set();
                            continue;
                        }
                    }
                    try
                    {
                        IMessageNotification msg = proc.ParseMessageNotification(frame);
                        if (msg != null && !queue.IsAddingCompleted)
                        {
                            queue.Add(msg);
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.Error(ReaderName + " 解析消息失败：" + ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// 消息通知在单独的线程上报，处理函数可以再发送需要应答的消息
        /// </summary>
        private void DispatchThread(object obj)
        {
            BlockingCollection<IMessageNotification> queue = (BlockingCollection<IMessageNotification>)obj;
            foreach (IMessageNotification msg in queue.GetConsumingEnumerable())
            {
                try
                {
                    MessageNotificationReceivedHandle handler = OnMessageNotificationReceived;
                    if (handler != null)
                    {
                        handler(this, msg);
                    }
                }
                catch (Exception ex)
                {
                    Log.Error(ReaderName + " 处理消息通知失败：" + ex.Message);
                }
            }
        }

        private void RaiseApiException(string errCode)
        {
            ErrInfo e = new ErrInfo();
            e.ErrCode = errCode;
            e.ErrMsg = ErrInfoList.ErrDictionary[errCode];
            Log.Error(ReaderName + " " + e.ErrMsg);
            ApiExceptionHandle handler = OnApiException;
            if (handler != null)
            {
                handler(ReaderName, e);
            }
        }
        #endregion
    }
}
