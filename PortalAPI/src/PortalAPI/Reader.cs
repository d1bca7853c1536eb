using System;
using System.Collections.Generic;
using PortalAPI.Core;
using PortalAPI.EntityClass;
namespace PortalAPI
{
    /// <summary>
    /// 标签数据接收事件
    /// </summary>
    /// <param name="gateName">名称</param>
    /// <param name="tagData">标签数据</param>
    public delegate void TagDataReceivedHandle(string gateName, RxdTagData tagData);
    /// <summary>
    /// 网络断开事件
    /// </summary>
    /// <param name="readerName">读写器名称</param>
    /// <param name="errInfo">错误信息</param>
    public delegate void BrokenNetworkHandle(string readerName, string errInfo);
    /// <summary>
    /// Gpi触发事件
    /// </summary>
    /// <param name="readerName">读写器名称</param>
    /// <param name="triggerInfo">触发信息</param>
    public delegate void RxdGpiTriggerHandle(string readerName, RxdGpiTriggerParameter triggerInfo);
    #region 接口
    /// <summary>
    /// 读写器接口
    /// </summary>
    public interface IReader
    {
        #region 事件
        /// <summary>
        /// Raised for each tag the reader reports. The handler receives the reader name and the tag
        /// data.
        /// </summary>
        event TagDataReceivedHandle OnTagDataReceived;
        /// <summary>
        /// Raised when the link to the reader is lost. The handler receives the reader name and the
        /// error text.
        /// </summary>
        event BrokenNetworkHandle OnBrokenNetwork;
        /// <summary>
        /// There are two GPI events, one for trigger start and one for trigger stop, and both use
        /// the same handler signature.
        /// </summary>
        event RxdGpiTriggerHandle OnGpiTriggerStartReceived;
        event RxdGpiTriggerHandle OnGpiTriggerStopReceived;
        #endregion
        #region 属性
        /// <summary>
        /// 是否已连接
        /// </summary>
        bool IsConnected { get; }
        /// <summary>
        /// 读写器名称
        /// </summary>
        string ReaderName { get; set; }
        /// <summary>
        /// 端口
        /// </summary>
        IPort CommPort { get; set; }
        /// <summary>
        /// 协议版本
        /// </summary>
        ProtocolVersion ProtocolVer { get; set; }
        #endregion
        #region API接口
        /// <summary>
        /// 连接方法
        /// </summary>
        bool Connect(out String errStr);
        /// <summary>
        /// 断开连接方法
        /// </summary>
        void Disconnect(out String errStr);
        /// <summary>
        /// 复位读写器
        /// </summary>
        bool ResetReader(out String errStr);
        /// <summary>
        /// 获取读写器IP参数
        /// </summary>
        IpParameter GetIpParameter(out String errStr);
        /// <summary>
        /// 设置读写器IP参数
        /// </summary>
        bool SetIpParameter(IpParameter ipParam, out String errStr);
        /// <summary>
        /// 获取串口参数
        /// </summary>
        BaudRate GetComParameter(out String errStr);
        /// <summary>
        /// 设置串口参数
        /// </summary>
        bool SetComParameter(BaudRate baudRate, out String errStr);
        /// <summary>
        /// 获取RS485配置
        /// </summary>
        RS485Parameter GetRS485Parameter(out String errStr);
        /// <summary>
        /// 设置RS485配置
        /// </summary>
        bool SetRS485Parameter(RS485Parameter param, out String errStr);
        /// <summary>
        /// 设置读写器地址
        /// </summary>
        bool SetReaderAddress(byte address, out String errStr);
        /// <summary>
        /// 获取功率表
        /// </summary>
        Dictionary<byte, byte> GetPowerList(out String errStr);
        /// <summary>
        /// 设置功率表
        /// </summary>
        bool SetPowerList(Dictionary<byte, byte> powerList, out String errStr);
        /// <summary>
        /// 获取输出频率参数
        /// </summary>
        FrequencyParameter GetFrequency(out String errStr);
        /// <summary>
        /// 设置频率
        /// </summary>
        bool SetFrequency(FrequencyParameter freqParam, out String errStr);
        /// <summary>
        /// 保持心跳
        /// </summary>
        bool KeepAlive(int msgSerialNumber, out String errStr);
        /// <summary>
        /// 查询读写器的射频能力
        /// </summary>
        RfidCapabilityQueryResponse GetRfidCapability(out String errStr);
        /// <summary>
        /// 盘点EPC标签
        /// </summary>
        /// <param name="antenna">指定的天线号</param>
        /// <param name="isLoop">是否连续盘查</param>
        bool ScanEPC(byte antenna, bool isLoop, out String errStr);
        /// <summary>
        /// 盘点TID标签
        /// </summary>
        /// <param name="antenna">指定的天线号</param>
        /// <param name="isLoop">是否连续盘查</param>
        /// <param name="maxLenght">盘点TID标签，读取TID的长度</param>
        bool ScanTID(byte antenna, bool isLoop, byte maxLenght, out String errStr);
        /// <summary>
        /// 标签盘查，协议1、2使用
        /// </summary>
        bool TagInventory(ScanTagParameter param, out String errStr);
        /// <summary>
        /// 写入芯片中的数据，协议1、2使用
        /// </summary>
        bool WriteTag(WriteTagParameter param, out String errStr);
        /// <summary>
        /// 锁芯片，协议1、2使用
        /// </summary>
        bool LockTag(LockTagParameter param, out String errStr);
        /// <summary>
        /// 销毁芯片，协议1、2使用
        /// </summary>
        bool KillTag(KillTagParameter param, out String errStr);
        /// <summary>
        /// 设置EPC标签基带参数
        /// </summary>
        bool SetEpcBasebandParameter(Dictionary<EpcBasebandParam, byte> paramList, out String errStr);
        /// <summary>
        /// 获取EPC标签基带参数
        /// </summary>
        Dictionary<EpcBasebandParam, byte> GetEpcBasebandParameter(out String errStr);
        /// <summary>
        /// 暂停，指令之间要停止1ms
        /// </summary>
        bool Stop(out String errStr);
        /// <summary>
        /// 查询GPIO端口芯片
        /// </summary>
        /// <returns>端口，电平</returns>
        Dictionary<byte, byte> GetGpiLevel(out String errStr);
        /// <summary>
        /// 设置GPIO端口芯片
        /// </summary>
        bool SetGpoLevel(Dictionary<byte, byte> gpoLevel, out String errStr);
        /// <summary>
        /// 读芯片中数据
        /// </summary>
        RxdTagData ReadTag(ReadTagParameter param, out String errStr);
        /// <summary>
        /// 升级固件，协议1、2使用
        /// </summary>
        bool FirmwareUpgrade(Gate_CtrbUpdataAppPackage package, out String errStr);
        /// <summary>
        /// 升级基带，协议1、2使用
        /// </summary>
        bool BasebandUpgrade(Gate_CtrbUpdataAppPackage package, out String errStr);
        #endregion
    }
    #endregion
}
