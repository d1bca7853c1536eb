using System.Collections.Generic;

namespace PortalAPI.Core
{
    /// <summary>
    /// 消息通知接口（设备上报或应答的消息）
    /// </summary>
    public interface IMessageNotification
    {
        /// <summary>
        /// 接收的数据
        /// </summary>
        byte[] ReceivedData { get; set; }

        /// <summary>
        /// 消息ID，与IProcess.GetMessageID比较以匹配应答
        /// </summary>
        uint MessageID { get; }

        /// <summary>
        /// 执行结果状态
        /// </summary>
        MsgStatusCode StatusCode { get; }

        /// <summary>
        /// 错误信息
        /// </summary>
        string ErrInfo { get; }

        /// <summary>
        /// 复位状态与接收数据
        /// </summary>
        IMessageNotification Clone();
    }

    /// <summary>
    /// 主动发送的消息接口
    /// </summary>
    public interface IMessage : IMessageNotification
    {
        /// <summary>
        /// 是否等待设备应答
        /// </summary>
        bool IsReturn { get; }

        /// <summary>
        /// 等待应答的最长时间（毫秒）
        /// </summary>
        int Timeout { get; }

        /// <summary>
        /// 发送的数据
        /// </summary>
        byte[] TransmitterData { get; }

        /// <summary>
        /// 发送前触发，obj为发送的阅读器
        /// </summary>
        void TrigerOnExecuting(object obj);

        /// <summary>
        /// 发送完成后触发，obj为发送的阅读器
        /// </summary>
        void TrigerOnExecuted(object obj);
    }

    /// <summary>
    /// 协议解析接口（各协议的Decode）
    /// </summary>
    public interface IProcess
    {
        /// <summary>
        /// 连接时发送的消息
        /// </summary>
        IMessage ConnectMessage { get; }

        /// <summary>
        /// 断开连接时发送的消息
        /// </summary>
        IMessage DisconnectMessage { get; }

        /// <summary>
        /// 把收到的字节流拆分成完整的帧，不完整的部分留到下一次
        /// </summary>
        void Parse(byte[] buff, out List<byte[]> msgAry);

        /// <summary>
        /// 把一帧数据转换为消息通知，未知的消息返回null
        /// </summary>
        IMessageNotification ParseMessageNotification(byte[] recvMsg);

        /// <summary>
        /// 一帧数据的消息ID
        /// </summary>
        uint GetMessageID(byte[] rxMsg);
    }

    /// <summary>
    /// 接收数据解析基类
    /// </summary>
    public abstract class ReceivedInfo
    {
        /// <summary>
        /// 消息体数据
        /// </summary>
        protected byte[] buff;

        public ReceivedInfo(byte[] buff)
        {
            this.buff = buff;
        }
    }
}
