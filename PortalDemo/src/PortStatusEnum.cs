namespace PortalDemo
{
    /// <summary>
    /// 门禁经客户端连接发来的PowerAPI消息ID（消息第4字节）。
    /// 取GRP消息表(MessageType.cs)未用的0x80、0x81。
    /// </summary>
    public enum PortStatusEnum : uint
    {
        /// <summary>
        /// 主从盘位通讯故障，原样应答
        /// </summary>
        PortMasterSlaveCommunicationFailed = 0x80,
        /// <summary>
        /// 电源数据，写日志
        /// </summary>
        PortPowerData = 0x81
    }
}
