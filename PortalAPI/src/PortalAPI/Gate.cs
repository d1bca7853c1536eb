using System;
using System.Collections.Generic;
using PortalAPI.EntityClass;
using PortalAPI.Core;
namespace PortalAPI
{
    /// <summary>
    /// 门禁协议的IP触发状态事件
    /// </summary>
    /// <param name="gateName">网关名称</param>
    /// <param name="irState">触发状态</param>
    public delegate void RxdIrTriggerStateHandle(string gateName, Dictionary<byte, bool> irState);
    /// <summary>
    /// 门禁协议的进出触发事件
    /// </summary>
    /// <param name="gateName">网关名称</param>
    /// <param name="state">进出信息</param>
    public delegate void RxdInOutStateHandle(string gateName, Gate_InOutStateParameter state);
    /// <summary>
    /// 门禁协议的Gpi触发状态事件
    /// </summary>
    /// <param name="gateName">网关名称</param>
    /// <param name="gpiState">Gpi触发状态信息</param>
    public delegate void RxdGpiTriggerStateHandle(string gateName, Gate_GpiTriggerStateParameter gpiState);
    /// <summary>
    /// 非实时标签数据接收事件，无论实时还是缓存主动上报的均触发此事件
    /// </summary>
    /// <param name="gateName">网关名称</param>
    /// <param name="tagData">标签数据</param>
    public delegate void GateRxdBuffDataReceivedHandle(string gateName, Gate_RxdBuffData tagData);
    /// <summary>
    /// 缓存触发状态
    /// </summary>
    /// <param name="gateName">网关名称</param>
    /// <param name="state">触发状态</param>
    public delegate void TriggerRxdDataStateHandle(string gateName, Gate_TriggerRxdDataStateParameter state);
    #region 接口
    /// <summary>
    /// 门禁通用API
    /// </summary>
    public interface IGate
    {
        #region 事件
        #region 标签
        /// <summary>
        /// 标签数据接收事件
        /// </summary>
        event TagDataReceivedHandle OnTagDataReceived;
        /// <summary>
        /// 红外触发状态接收事件
        /// </summary>
        event RxdIrTriggerStateHandle OnRxdIrTriggerState;
        /// <summary>
        /// 进出数据接收事件
        /// </summary>
        event RxdInOutStateHandle OnRxdInOutState;
        /// <summary>
        /// Gpi触发电平改变事件
        /// </summary>
        event RxdGpiTriggerStateHandle OnRxdGpiTriggerState;
        #endregion
        #region CtrbHub
        /// <summary>
        /// 接收标签数组是实时数据还是缓存数据要看当前触发数据，有温度传感器还要看温度传感器当前数据
        /// Gpi触发，同IP触发
        /// </summary>
        event GateRxdBuffDataReceivedHandle OnGateBuffTagDataReceived;
        /// <summary>
        /// 缓存状态获取
        /// </summary>
        event TriggerRxdDataStateHandle OnTriggerRxdDataState;
        #endregion
        #endregion
        #region 属性
        /// <summary>
        /// 是否已连接
        /// </summary>
        bool IsConnected { get; }
        /// <summary>
        /// 网关名称
        /// </summary>
        String GateName { get; set; }
        /// <summary>
        /// 端口
        /// </summary>
        IPort CommPort { get; set; }
        /// <summary>
        /// 协议版本，网关的协议版本，386/384/902/2DE都是Ctrb
        /// </summary>
        ProtocolVersion ProtocolVer { get; set; }
        /// <summary>
        /// 读写器协议版本
        /// </summary>
        ProtocolVersion ReaderProtocolVer { get; set; }
        /// <summary>
        /// ZALTAZO&&Ctrb读写器1有效
        /// </summary>
        bool Reader1Enable { get; set; }
        /// <summary>
        /// ZALTAZO&&Ctrb读写器2有效
        /// </summary>
        bool Reader2Enable { get; set; }
        /// <summary>
        /// ZALTAZO&&Ctrb门禁协议使用，读芯片连续盘存状态
        /// </summary>
        bool ScanTag { get; set; }
        #endregion
        #region API接口
        #region 公共
        /// <summary>
        /// 连接方法
        /// </summary>
        bool Connect();
        /// <summary>
        /// 断开连接方法
        /// </summary>
        void Disconnect();
        #endregion
        #region Gate
        /// <summary>
        /// 透传协议，网关命令
        /// </summary>
        bool Gate_PassingMessages(ProtocolVersion pVer, byte address, IMessage msg, out String errStr);
        /// <summary>
        /// 设置EAS参数
        /// </summary>
        bool Gate_SetEas(EasParameter param, out String errStr);
        /// <summary>
        /// 获取EAS参数
        /// </summary>
        EasParameter Gate_GetEas(out String errStr);
        /// <summary>
        /// 设置启用的读写器数量
        /// </summary>
        /// <param name="param">数量</param>
        bool Gate_SetWorkReader(byte[] param, out String errStr);
        /// <summary>
        /// 获取启用的读写器数量
        /// </summary>
        /// <returns>数量</returns>
        byte[] Gate_GetWorkReader(out String errStr);
        /// <summary>
        /// 设置红外延时
        /// </summary>
        /// <param name="sec">延时</param>
        bool Gate_SetIrDelay(byte sec, out String errStr);
        /// <summary>
        /// 获取红外延时
        /// </summary>
        /// <returns>延时</returns>
        byte Gate_GetIrDelay(out String errStr);
        /// <summary>
        /// 临时开启或关闭实时盘点
        /// </summary>
        bool Gate_ManualInventory(bool isStart, out String errStr);
        /// <summary>
        /// 盘点TID
        /// </summary>
        bool ScanTID(UInt32 antenna, bool isLoop, byte maxLenght, out String errStr);
        /// <summary>
        /// 设置网关盘点方式
        /// </summary>
        bool Gate_SetInventoryMode(GateInventoryModeParameter param, out String errStr);
        /// <summary>
        /// 获取网关盘点方式
        /// </summary>
        GateInventoryModeParameter Gate_GetInventoryMode(byte address, out String errStr);
        /// <summary>
        /// 设置客流统计参数
        /// </summary>
        bool Gate_SetPeopleCount(Gate_PeopleCountConfigParameter param, out String errStr);
        /// <summary>
        /// 查询客流统计参数
        /// </summary>
        Gate_PeopleCountQueryParameter Gate_GetPeopleCount(out String errStr);
        /// <summary>
        /// 设置脱机模式
        /// </summary>
        bool Gate_SetBufMode(Gate_BufModeInfo bufMode, out String errStr);
        /// <summary>
        /// 获取脱机模式
        /// </summary>
        Gate_BufModeInfo Gate_GetBufMode(out String errStr);
        /// <summary>
        /// 设置客户端参数
        /// </summary>
        bool Gate_SetReaderClient(Gate_ReaderClientParameter param, out String errStr);
        /// <summary>
        /// 获取客户端参数
        /// </summary>
        Gate_ReaderClientParameter Gate_GetReaderClient(out String errStr);
        /// <summary>
        /// 设置Gpo
        /// </summary>
        /// <param name="port">GPO端口</param>
        /// <param name="level">电平</param>
        bool Gate_SetGpo(byte port, byte level, out String errStr);
        /// <summary>
        /// 获取Gpi
        /// </summary>
        /// <param name="port">GPI端口</param>
        /// <returns>端口，电平</returns>
        Dictionary<byte, byte> Gate_GetGpi(byte port, out String errStr);
        /// <summary>
        /// 设置GPIO触发
        /// </summary>
        bool Gate_SetGpiTrigger(Gate_GpiTriggerParameter param, out String errStr);
        /// <summary>
        /// 获取GPIO触发
        /// </summary>
        Gate_GpiTriggerParameter Gate_GetGpiTrigger(byte port, out String errStr);
        /// <summary>
        /// 设置触发参数
        /// </summary>
        bool Gate_SetTriggerFrame(Gate_TriggerFrameParameter param, out String errStr);
        /// <summary>
        /// 获取触发参数
        /// </summary>
        Gate_TriggerFrameParameter Gate_GetTriggerFrame(byte protocol, out String errStr);
        /// <summary>
        /// 设置触发方向配置
        /// </summary>
        bool Gate_SetTriggerInOut(IODirectionParameter[] param, out String errStr);
        /// <summary>
        /// 获取触发方向配置
        /// </summary>
        IODirectionParameter[] Gate_GetTriggerInOut(out String errStr);
        /// <summary>
        /// 设置掩码匹配
        /// </summary>
        bool Gate_SetEasMaskMatch(EasMatchParameter param, out String errStr);
        /// <summary>
        /// 获取掩码匹配
        /// </summary>
        EasMatchParameter Gate_GetEasMaskMatch(byte index, out String errStr);
        #endregion
        #region Ctrb
        /// <summary>
        /// 重启网关
        /// </summary>
        bool Gate_Ctrb_Restart(out String errStr);
        /// <summary>
        /// 设置系统UTC时间
        /// </summary>
        /// <param name="utc">UTC时间</param>
        bool Gate_Ctrb_SetUtcTime(DateTime utc, out String errStr);
        /// <summary>
        /// 获取系统时间
        /// </summary>
        /// <returns>系统的UTC时间</returns>
        DateTime Gate_Ctrb_GetUtcTime(out String errStr);
        /// <summary>
        /// 保活
        /// </summary>
        bool Gate_Ctrb_LinkConfirm(out String errStr);
        /// <summary>
        /// 配置网关MAC地址
        /// </summary>
        bool Gate_Ctrb_SetMac(byte[] mac, out String errStr);
        /// <summary>
        /// 获取网关MAC地址
        /// </summary>
        byte[] Gate_Ctrb_GetMac(out String errStr);
        /// <summary>
        /// 配置网关的IP地址
        /// </summary>
        bool Gate_Ctrb_SetIP(Gate_IpParameter ipParam, out String errStr);
        /// <summary>
        /// 获取网关的IP地址
        /// </summary>
        Gate_IpParameter Gate_Ctrb_GetIP(out String errStr);
        /// <summary>
        /// 参数恢复默认
        /// </summary>
        /// <param name="errStr">错误信息</param>
        bool Gate_Ctrb_DefaultParam(out String errStr);
        /// <summary>
        /// 设置模组类型
        /// </summary>
        bool Gate_Ctrb_SetModuleType(ProtocolVersion protocol, out String errStr);
        /// <summary>
        /// 获取模组类型
        /// </summary>
        ProtocolVersion Gate_Ctrb_GetModuleType(out String errStr);
        /// <summary>
        /// 网关升级
        /// </summary>
        /// <param name="package">固件包</param>
        bool Gate_Ctrb_UpdataApp(Gate_CtrbUpdataAppPackage package, out String errStr);
        /// <summary>
        /// 版本号查询
        /// </summary>
        string Gate_CtrbVersionQuery(out String errStr);
        #endregion
        #region 智能柜
        /// <summary>
        /// 指定端口开始盘点
        /// </summary>
        bool SmartContainer_Inventory(UInt16 portNum, byte loopCount, out String errStr);
        /// <summary>
        /// 停止盘点
        /// </summary>
        bool SmartContainer_StopInventory(out String errStr);
        /// <summary>
        /// 设置盘点端口列表
        /// </summary>
        bool SmartContainer_SetInventoryPorts(InventoryPortsParameter param, out String errStr);
        /// <summary>
        /// 获取盘点端口列表
        /// </summary>
        InventoryPortsParameter SmartContainer_GetInventoryPorts(out String errStr);
        #endregion
        #region RFID通用
        /// <summary>
        /// 读写器功率列表
        /// </summary>
        /// <param name="errStr">错误信息</param>
        /// <returns>读写器实际有效功率</returns>
        Dictionary<byte, Dictionary<byte, byte>> GetPowerList(out String errStr);
        /// <summary>
        /// 设置读写器功率
        /// </summary>
        /// <param name="powerList">要设置的功率</param>
        /// <param name="errStr">错误信息</param>
        /// <returns>成功/失败</returns>
        bool SetPowerList(Dictionary<byte, Dictionary<byte, byte>> powerList, out String errStr);
        /// <summary>
        /// 设置读写器红外盘点
        /// </summary>
        bool Set_IR_Enable(bool enable, out String errStr);
        /// <summary>
        /// 获取读写器红外盘点
        /// </summary>
        byte Get_IR_Enable(out String errStr);
        /// <summary>
        /// 读芯片中数据
        /// </summary>
        RxdTagData ReadTag(ReadTagParameter param, out String errStr);
        /// <summary>
        /// 设置链路配置参数
        /// </summary>
        /// <param name="profileid">当前使用链路数</param>
        /// <param name="errStr">错误信息</param>
        /// <returns>成功/失败</returns>
        bool SetRFLinkProfile(byte profileid, out String errStr);
        /// <summary>
        /// 获取链路配置参数
        /// </summary>
        /// <param name="errStr">错误信息</param>
        byte GetRFLinkProfile(out String errStr);
        /// <summary>
        /// 获取输出频率参数
        /// </summary>
        FrequencyParameter GetFrequency(out String errStr);
        /// <summary>
        /// 设置频率
        /// </summary>
        bool SetFrequency(FrequencyParameter freqParam, out String errStr);
        #endregion
        #region CtgUhfGateMPOne
        /// <summary>
        /// 透传升级，用于MPOne模块升级
        /// </summary>
        /// <param name="package">固件包</param>
        /// <param name="errStr">错误信息</param>
        bool GateBasebandUpgrade(byte module, Gate_CtrbUpdataAppPackage package, out String errStr);
        /// <summary>
        /// The methods from here down work on a module index or a device ID. Every method that can
        /// fail returns false and puts the reason in errStr.
        /// </summary>
        bool ModuleReset(byte module, out String errStr);
        /// <summary>
        /// Adds one EPC to the access list. DeleteAccessEpc removes a single EPC, and
        /// CleanAccessEpc clears the whole list.
        /// </summary>
        bool AddAccessEpc(byte[] epc, out String errStr);
        bool DeleteAccessEpc(byte[] epc, out String errStr);
        bool CleanAccessEpc(out String errStr);
        /// <summary>
        /// The device ID is passed as raw bytes. GetDeviceID returns it in the same form.
        /// </summary>
        bool SetDeviceID(byte[] deviceid, out String errStr);
        byte[] GetDeviceID(out String errStr);
        /// <summary>
        /// Sends the remote-server settings in one call. Every field of RemoteServerParam is part
        /// of that request.
        /// </summary>
        bool SetServerParameter(RemoteServerParam param, out String errStr);
        /// <summary>
        /// This member takes no arguments and returns nothing, so it gives no error feedback to the
        /// caller.
        /// </summary>
        void TestLrp8();
        #endregion
        #endregion
    }
    #endregion
}
