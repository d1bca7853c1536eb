/*
 * Wraps one GRP gate connection and turns it into a command and event surface for a named gate.
 * Connect builds a PortalAPI.Protocol.GRP.Gate, either on a supplied port or from the name alone.
 * It then subscribes private forwarders that re-raise each gate event under this object's
 * gateName, and reads back the reader enable flags and the reader module protocol. Most command
 * methods pass straight through to that gate. Inventory, stop and trigger-frame commands branch on
 * the reader protocol and build ZALTAZO, LRP or RRP messages sent through Gate_PassingMessages.
 * The gate field exists only once Connect has run, and Disconnect sets it back to null, so
 * commands belong between those two calls.
 */
using System;
using System.Collections.Generic;
using PortalAPI.EntityClass;

namespace PortalAPI
{
    public class CommonGate
    {
        /// <summary>
        /// Cached connection flag. Connect sets it after a successful gate.Connect, and Disconnect
        /// clears it. The IsConnected getter overwrites it with the gate's own state whenever a
        /// gate exists.
        /// </summary>
        private bool isConnected=false;

        /// <summary>
        /// Exposed through the Protocol property. Connect does not read it and sets the gate's own
        /// ProtocolVer to GRP directly.
        /// </summary>
        private ProtocolVersion protocol = ProtocolVersion.GRP;

        /// <summary>
        /// Stays Unknown until Connect reads the module type or Gate_Ctrb_SetModuleType succeeds.
        /// Each of those writes the same value into gate.ReaderProtocolVer, which the inventory and
        /// stop methods switch on.
        /// </summary>
        private ProtocolVersion readerProtocol = ProtocolVersion.Unknown;

        /// <summary>
        /// Set by Connect from byte 1 of the work-reader reply (1 means enabled). The property
        /// setter changes only this field, not gate.Reader1Enable, which is the copy
        /// Gate_StopInventory reads.
        /// </summary>
        private bool reader1Enable=false;

        

        /// <summary>
        /// Same as reader1Enable but taken from byte 2 of the work-reader reply. Gate_StopInventory
        /// uses the gate's copy of this flag to decide whether to address reader 2.
        /// </summary>
        private bool reader2Enable=false;

        /// <summary>
        /// Created anew by every Connect call, even when gate.Connect then fails. Disconnect sets
        /// it to null only when the cached flag says connected.
        /// </summary>
        private IGate gate;

        private string gateName;

        private string modelNumber;

        /// <summary>
        /// When non-null at Connect time, the gate is built on this port. When null, the gate is
        /// built from gateName alone.
        /// </summary>
        private IPort commPort;

        /// <summary>
        /// Filled from the config entry by the name-only constructor, or by a type check on the
        /// port in the port constructor. It is not changed after that.
        /// </summary>
        private bool isRs485;

        private byte rs485Address;

        /// <summary>
        /// Raised with this object's gateName, whatever name the inner gate supplied.
        /// RrpTagInventory also raises it directly for a single-shot RRP read.
        /// </summary>
        public event TagDataReceivedHandle OnTagDataReceived;

        public event RxdIrTriggerStateHandle OnRxdIrTriggerState;

        public event RxdInOutStateHandle OnRxdInOutState;

        public event RxdGpiTriggerStateHandle OnRxdGpiTriggerState;

        public event GateRxdBuffDataReceivedHandle OnGateBuffTagDataReceived;

        public event TriggerRxdDataStateHandle OnTriggerRxdDataState;

        public string GateName
        {
            get { return gateName; }
            set { gateName = value; }
        }

        public string ModelNumber
        {
            get { return modelNumber; }
            set { modelNumber = value; }
        }

        /// <summary>
        /// 连接状态
        /// </summary>
        public bool IsConnected
        {
            // Reading the property also refreshes the cached field from the live gate. After
            // Disconnect nulls the gate, it returns whatever Disconnect left in the field.
            get
            {
                if (null != gate)
                {
                    isConnected = gate.IsConnected;
                }
                return isConnected;
            }
            // Writes only the cached field. While a gate exists, the next get replaces this value
            // with gate.IsConnected.
            set
            {
                isConnected = value;
            }
        }

        /// <summary>
        /// 协议
        /// </summary>
        public ProtocolVersion Protocol
        {
            get { return protocol; }
            set { protocol = value; }
        }

        /// <summary>
        /// 读写器协议
        /// </summary>
        public ProtocolVersion ReaderProtocol
        {
            get { return readerProtocol; }
            set { readerProtocol = value; }
        }

        /// <summary>
        /// 通讯端口
        /// </summary>
        public IPort CommPort
        {
            get { return commPort; }
            set { commPort = value; }
        }

        /// <summary>
        /// 是否是485
        /// </summary>
        public bool IsRs485
        {
            get
            {
                return isRs485;
            }
            set
            {
                isRs485 = value;
            }
        }

        /// <summary>
        /// RS485地址
        /// </summary>
        public byte Rs485Address
        {
            get { return rs485Address; }
            set { rs485Address = value; }
        }

        /// <summary>
        /// 启用路径一
        /// </summary>
        public bool Reader1Enable
        {
            get { return reader1Enable; }
            set { reader1Enable = value; }
        }

        /// <summary>
        /// 启用路径二
        /// </summary>
        public bool Reader2Enable
        {
            get { return reader2Enable; }
            set { reader2Enable = value; }
        }

        /// <summary>
        /// Looks up this gate's entry in ConfigFile and keeps only its IsRs485 flag. commPort stays
        /// null, so Connect later uses the name-only Gate constructor.
        /// </summary>
        public CommonGate(string gateName)
        {
            this.gateName = gateName;
            ConfigFile config = new ConfigFile();
            ConfigFileItem item = config.FindReaderItem(gateName);
            isRs485 = item.IsRs485;
        }

        /// <summary>
        /// Marks the gate as RS485 only when the supplied port is an Rs485Port. Any other port type
        /// leaves isRs485 at its default false.
        /// </summary>
        public CommonGate(string gateName, IPort commPort)
        {
            this.gateName = gateName;
            this.commPort = commPort;
            if (commPort is Rs485Port)
            {
                isRs485 = true;
            }
        }

        /// <summary>
        /// Returns true only when gate.Connect succeeds. Failures of the follow-up reader queries
        /// are logged and do not change the result. A connected instance is first torn down through
        /// Disconnect, so its old event subscriptions and gate are released before the new gate
        /// replaces the field.
        /// </summary>
        public bool Connect()
        {
            string errStr = "";
            // Checks the cached field, not the IsConnected property, so the old gate is not polled
            // here.
            if (isConnected)
            {
                Disconnect();
            }
            if (null != commPort)
            {
                gate = new PortalAPI.Protocol.GRP.Gate(gateName,commPort);
            }
            else
            {
                gate = new PortalAPI.Protocol.GRP.Gate(gateName);
            }
            // The control box itself always speaks GRP. The reader module protocol (ZALTAZO/LRP/RRP)
            // is queried separately below.
            gate.ProtocolVer = ProtocolVersion.GRP;
            // The forwarders are subscribed only after a successful connection. Disconnect removes
            // exactly this set of six handlers.
            if (gate.Connect())
            {
                isConnected = true;
                gate.OnTagDataReceived += new PortalAPI.TagDataReceivedHandle(Reader_OnMsgTagDataReceived);
                gate.OnRxdGpiTriggerState += new PortalAPI.RxdGpiTriggerStateHandle(Gate_OnRxdGpiTriggerState);
                gate.OnRxdInOutState += new PortalAPI.RxdInOutStateHandle(Gate_OnRxdInOutState);
                gate.OnRxdIrTriggerState += new PortalAPI.RxdIrTriggerStateHandle(Gate_OnRxdIrTriggerState);
                gate.OnGateBuffTagDataReceived += new GateRxdBuffDataReceivedHandle(Gate_OnGateBuffTagDataReceived);
                gate.OnTriggerRxdDataState += new TriggerRxdDataStateHandle(Gate_OnTriggerRxdDataState);
                try
                {
                    // Byte 1 and byte 2 of the reply are the reader 1 and reader 2 enable flags.
                    // For example, a reply starting {x, 1, 0} enables reader 1 and disables reader
                    // 2. A null reply leaves both flags at their previous values.
                    byte[] r = gate.Gate_GetWorkReader(out errStr);
                    if (r != null)
                    {
                        // The chained assignment keeps the gate's flag and the local flag equal.
                        // Gate_StopInventory reads the gate's copy.
                        gate.Reader1Enable = reader1Enable = r[1] == 1;
                        gate.Reader2Enable = reader2Enable = r[2] == 1;
                    }
                    
                    // The module type is read whether or not the work-reader reply was null. If
                    // the work-reader call throws, this line is skipped and readerProtocol keeps
                    // its earlier value.
                    gate.ReaderProtocolVer = readerProtocol = gate.Gate_Ctrb_GetModuleType(out errStr);
                }
                catch (Exception ext)
                {
                    // Any exception from the two queries ends here. The method still reports the
                    // connection as made.
                    Log.Error("查询工作读写器失败：" + ext.Message);
                }
            }
            // Reads the protocol the gate was just given, so this extra LRP step runs only when
            // the module query returned LRP.
            if (isConnected && gate.ReaderProtocolVer == ProtocolVersion.LRP)
            {
                gate.TestLrp8();
            }
            return isConnected;
        }




        /// <summary>
        /// Each forwarder below drops the name the gate passes and raises the public event with
        /// this object's gateName. Nothing is raised when no one is subscribed.
        /// </summary>
        private void Gate_OnTriggerRxdDataState(string readerName, Gate_TriggerRxdDataStateParameter state)
        {
            if (OnTriggerRxdDataState != null)
            {
                OnTriggerRxdDataState(gateName, state);
            }
        }

        private void Gate_OnGateBuffTagDataReceived(string readerName, Gate_RxdBuffData tagData)
        {
            if (OnGateBuffTagDataReceived != null)
            {
                OnGateBuffTagDataReceived(gateName, tagData);
            }
        }

        private void Gate_OnRxdInOutState(string name, Gate_InOutStateParameter state)
        {
            if (OnRxdInOutState != null)
            {
                OnRxdInOutState(gateName, state);
            }
        }

        private void Gate_OnRxdIrTriggerState(string readerName, Dictionary<byte, bool> irState)
        {
            if (OnRxdIrTriggerState != null)
            {
                OnRxdIrTriggerState(gateName, irState);
            }
        }

        private void Gate_OnRxdGpiTriggerState(string readerName, Gate_GpiTriggerStateParameter gpiState)
        {
            if (OnRxdGpiTriggerState != null)
            {
                OnRxdGpiTriggerState(gateName, gpiState);
            }
        }

        /// <summary>
        /// The parameter named gateName hides the field, so this.gateName is needed to report the
        /// wrapper's name rather than the name the gate sent.
        /// </summary>
        private void Reader_OnMsgTagDataReceived(string gateName, RxdTagData tagData)
        {
            if (OnTagDataReceived != null)
            {
                OnTagDataReceived(this.gateName, tagData);
            }
        }

        /// <summary>
        /// Acts only when a gate exists and the cached flag is true. A gate left over from a failed
        /// Connect is not disconnected here. The new delegates passed to -= still remove the
        /// earlier subscriptions, because delegate equality compares target and method.
        /// </summary>
        public void Disconnect()
        {
            if (gate != null)
            {
                if (isConnected)
                {
                    // The flag is cleared before teardown, so IsConnected no longer reports true
                    // once the gate is set to null.
                    isConnected = false;
                    gate.OnTagDataReceived -= new PortalAPI.TagDataReceivedHandle(Reader_OnMsgTagDataReceived);
                    gate.OnRxdGpiTriggerState -= new PortalAPI.RxdGpiTriggerStateHandle(Gate_OnRxdGpiTriggerState);
                    gate.OnRxdInOutState -= new PortalAPI.RxdInOutStateHandle(Gate_OnRxdInOutState);
                    gate.OnRxdIrTriggerState -= new PortalAPI.RxdIrTriggerStateHandle(Gate_OnRxdIrTriggerState);
                    gate.OnGateBuffTagDataReceived -= new GateRxdBuffDataReceivedHandle(Gate_OnGateBuffTagDataReceived);
                    gate.OnTriggerRxdDataState -= new TriggerRxdDataStateHandle(Gate_OnTriggerRxdDataState);
                    gate.Disconnect();
                    // From here until the next Connect, every command method that uses gate has
                    // nothing to call.
                    gate = null;
                }
            }
        }

        #region 控制盒命令

        /// <summary>
        /// 控制盒-重启
        /// </summary>
        /// <param name="errStr">失败原因</param>
        /// <returns>成功失败</returns>
        public bool Gate_Ctrb_Restart(out string errStr)
        {
            // This control-box region forwards each call to the gate unchanged and returns its
            // result and errStr.
            return gate.Gate_Ctrb_Restart(out errStr);
        }

        /// <summary>
        /// 控制盒-设置UTC时间
        /// </summary>
        /// <param name="utc">时间</param>
        /// <param name="errStr">失败原因</param>
        /// <returns>成功失败</returns>
        public bool Gate_Ctrb_SetUtcTime(DateTime utc, out string errStr)
        {
            return gate.Gate_Ctrb_SetUtcTime(utc, out errStr);
        }

        /// <summary>
        /// 控制盒-读取UTC时间
        /// </summary>
        /// <param name="errStr">失败原因</param>
        /// <returns>UTC时间</returns>
        public DateTime Gate_Ctrb_GetUtcTime(out string errStr)
        {
            return gate.Gate_Ctrb_GetUtcTime(out errStr);
        }

        /// <summary>
        /// 控制盒-链路确认
        /// </summary>
        /// <param name="errStr">失败原因</param>
        /// <returns>成功失败</returns>
        public bool Gate_Ctrb_LinkConfirm(out string errStr)
        {
            return gate.Gate_Ctrb_LinkConfirm(out errStr);
        }

        /// <summary>
        /// 控制盒-设置网关MAC
        /// </summary>
        /// <param name="mac">MAC</param>
        /// <param name="errStr">失败原因</param>
        /// <returns>成功失败</returns>
        public bool Gate_Ctrb_SetMac(byte[] mac, out string errStr)
        {
            return gate.Gate_Ctrb_SetMac(mac, out errStr);
        }

        /// <summary>
        /// 控制盒-读取网关MAC
        /// </summary>
        /// <param name="errStr">失败原因</param>
        /// <returns>MAC内容</returns>
        public byte[] Gate_Ctrb_GetMac(out string errStr)
        {
            return gate.Gate_Ctrb_GetMac(out errStr);
        }

        /// <summary>
        /// 控制盒-设置网关IP地址
        /// </summary>
        /// <param name="ipParam">IP参数</param>
        /// <param name="errStr">失败原因</param>
        /// <returns>成功失败</returns>
        public bool Gate_Ctrb_SetIP(Gate_IpParameter ipParam, out string errStr)
        {
            return gate.Gate_Ctrb_SetIP(ipParam, out errStr);
        }

        /// <summary>
        /// 读取网关IP地址
        /// </summary>
        /// <param name="errStr">失败原因</param>
        /// <returns>IP参数</returns>
        public Gate_IpParameter Gate_Ctrb_GetIP(out string errStr)
        {
            return gate.Gate_Ctrb_GetIP(out errStr);
        }

        /// <summary>
        /// 参数恢复默认值
        /// </summary>
        /// <param name="errStr">失败原因</param>
        /// <returns>成功失败</returns>
        public bool Gate_Ctrb_DefaultParam(out string errStr)
        {
            return gate.Gate_Ctrb_DefaultParam(out errStr);
        }

        /// <summary>
        /// 控制盒-选择读写器支持的模组类型
        /// </summary>
        /// <param name="protocol">读写器底层支持的协议</param>
        /// <param name="errStr">失败原因</param>
        /// <returns>成功失败</returns>
        public bool Gate_Ctrb_SetModuleType(ProtocolVersion protocol, out string errStr)
        {
            // The new module type is recorded both locally and in the gate only when the device
            // accepts it. After that, Gate_Inventory and Gate_StopInventory switch to the matching
            // message set.
            bool r = gate.Gate_Ctrb_SetModuleType(protocol, out errStr);
            if (r)
            {
                gate.ReaderProtocolVer = readerProtocol = protocol;
            }
            return r;
        }

        /// <summary>
        /// 控制盒-读取读写器支持的协议
        /// </summary>
        /// <param name="errStr">失败原因</param>
        /// <returns>读写器支持的协议</returns>
        public ProtocolVersion Gate_Ctrb_GetModuleType(out string errStr)
        {
            // Returns the device's answer without updating readerProtocol or
            // gate.ReaderProtocolVer. Only Connect and Gate_Ctrb_SetModuleType change those.
            return gate.Gate_Ctrb_GetModuleType(out errStr);
        }

        /// <summary>
        /// 控制盒-升级下位软件程序
        /// </summary>
        /// <param name="package">程序固件,取GateTxdUpdataAppPackage的rePackage属性</param>
        /// <param name="errStr">失败原因</param>
        /// <returns>成功失败</returns>
        public bool Gate_Ctrb_UpdataApp(Gate_CtrbUpdataAppPackage package, out string errStr)
        {
            return gate.Gate_Ctrb_UpdataApp(package, out errStr);
        }

        /// <summary>
        /// 控制盒-版本查询
        /// </summary>
        /// <param name="errStr">失败原因</param>
        /// <returns>版本信息</returns>
        public string Gate_Ctrb_VersionQuery(out string errStr)
        {
            return gate.Gate_CtrbVersionQuery(out errStr);
        }
        #endregion

        #region 网关命令
        /// <summary>
        /// 控制EAS状态
        /// </summary>
        /// <param name="param">EapParam</param>
        /// <param name="errStr">失败原因</param>
        /// <returns>成功失败</returns>
        public bool Gate_SetEas(EasParameter param, out string errStr)
        {
            // This gateway region mostly forwards to the gate. The methods that build protocol
            // messages themselves are Gate_Inventory, RrpTagInventory, Gate_StopInventory,
            // Gate_SetTriggerFrame and Gate_GetTriggerFrame.
            return gate.Gate_SetEas(param, out errStr);
        }

        /// <summary>
        /// 查询EAS状态
        /// </summary>
        /// <param name="errStr">失败原因</param>
        /// <returns>EAS状态</returns>
        public EasParameter Gate_GetEas(out string errStr)
        {
            return gate.Gate_GetEas(out errStr);
        }

        /// <summary>
        /// 识读天线工作开关控制
        /// </summary>
        /// <param name="param">天线开关状态</param>
        /// <param name="errStr">失败原因</param>
        /// <returns>成功失败</returns>
        public bool Gate_SetWorkReader(byte[] param, out string errStr)
        {
            // Sends the raw work-reader block unchanged. Gate_SetTriggerFrame edits the antenna
            // bytes of this same block (offsets 3 to 18) before writing it back through the gate.
            return gate.Gate_SetWorkReader(param, out errStr);
        }

        /// <summary>
        /// 识读天线工作开关状态查询
        /// </summary>
        /// <param name="errStr">失败原因</param>
        /// <returns>天线开关状态</returns>
        public byte[] Gate_GetWorkReader(out string errStr)
        {
            // Connect reads bytes 1 and 2 of this reply as the reader enable flags. The
            // trigger-frame methods read and write the antenna bytes of the same block.
            return gate.Gate_GetWorkReader(out errStr);
        }

        /// <summary>
        /// 人体感应延时时间设定
        /// </summary>
        /// <param name="sec">延时时间</param>
        /// <param name="errStr">失败原因</param>
        /// <returns>成功失败</returns>
        public bool Gate_SetIrDelay(byte sec, out string errStr)
        {
            return gate.Gate_SetIrDelay(sec, out errStr);
        }

        /// <summary>
        /// 人体感应延时时间查询
        /// </summary>
        /// <param name="errStr">失败原因</param>
        /// <returns>延时时间</returns>
        public byte Gate_GetIrDelay(out string errStr)
        {
            return gate.Gate_GetIrDelay(out errStr);
        }

        /// <summary>
        /// 控制读写器开始/停止工作
        /// </summary>
        /// <param name="isStart">值为TURE时开始工作，否则停止工作</param>
        /// <param name="errStr">失败原因</param>
        /// <returns>成功失败</returns>
        public bool Gate_ManualInventory(bool isStart, out string errStr)
        {
            // Used by the LRP branches: true starts inventory in Gate_Inventory, and false stops
            // it in Gate_StopInventory.
            return gate.Gate_ManualInventory(isStart, out errStr);
        }

        /// <summary>
        /// 盘存标签
        /// </summary>
        /// <param name="param">盘存参数</param>
        /// <param name="readerAddress">读写器地址</param>
        /// <param name="errStr">失败原因</param>
        /// <returns>成功失败</returns>
        public bool Gate_Inventory(ScanTagParameter param, byte readerAddress, out string errStr)
        {
            // Branches on the protocol the gate holds, not on anything in param. A protocol
            // outside the three cases sends nothing and returns true.
            errStr = "";
            
            switch (gate.ReaderProtocolVer)
            {
                case ProtocolVersion.ZALTAZO:
                    // Copies the caller's fields into the ZALTAZO ScanTagParameter type, then
                    // passes the inventory message to readerAddress through the gate.
                    PortalAPI.Protocol.ZALTAZO.MsgTagInventory inventory = new PortalAPI.Protocol.ZALTAZO.MsgTagInventory(new PortalAPI.Protocol.ZALTAZO.ScanTagParameter()
                    {
                        Antenna = param.Antenna,
                        IsLoop = param.IsLoop,
                        TidParameter=param.TidParameter,
                        UserDataParameter=param.UserDataParameter,
                        SelectTagParameter= param.SelectTagParameter
                    });
                    if (!gate.Gate_PassingMessages(ProtocolVersion.ZALTAZO, readerAddress, inventory, out errStr))
                    {
                        return false;
                    }
                    break;
                case ProtocolVersion.LRP:
                    // LRP ignores param and readerAddress and just starts manual inventory through
                    // the control box.
                    if (!Gate_ManualInventory(true, out errStr))
                    {
                        return false;
                    }
                    break;
                case ProtocolVersion.RRP:
                    // Any RRP failure, including a failed antenna setup, returns false with
                    // RrpTagInventory's errStr.
                    if (!RrpTagInventory(param, readerAddress, out errStr))
                    {
                        return false;
                    }
                    break;
            }
            
            return true;
        }

        /// <summary>
        /// 标签盘存
        /// </summary>
        /// <param name="param">盘存参数</param>
        /// <param name="errStr">失败原因</param>
        /// <returns>成功失败</returns>
        public bool RrpTagInventory(ScanTagParameter param, byte readerAddress, out string errStr)
        {
            // Sends, in order: the EPC/TID mode, the antenna set, an optional tag filter, then a
            // loop or single inventory. Only the antenna step and the inventory step decide the
            // result, so a failed mode or filter message does not stop the inventory. When the
            // antenna step fails, the method returns false without sending an inventory.
            errStr = "";
            // Copies array references, not array contents, so param2 shares TidParameter and the
            // other arrays with param.
            ScanTagParameter param2 = new ScanTagParameter();
            param2.Antenna = param.Antenna;
            param2.IsLoop = param.IsLoop;
            param2.TidParameter = param.TidParameter;
            param2.UserDataParameter = param.UserDataParameter;
            param2.SelectTagParameter = param.SelectTagParameter;
            //设置EPC,TID模式
            bool tid = false;
            // TID mode is on when the second byte of TidParameter is non-zero. For example, {0x00,
            // 0x06} gives tid = true. A non-null TidParameter needs at least two bytes here.
            if (param2.TidParameter != null && param2.TidParameter[1] > 0)
            {
                tid = true;
            }
            PortalAPI.Protocol.RRP.MsgEpcTidInventoryConfig config = new PortalAPI.Protocol.RRP.MsgEpcTidInventoryConfig(tid, false);
            // The result of this send is discarded. Its errStr is overwritten by the antenna step
            // that follows.
            gate.Gate_PassingMessages(ProtocolVersion.RRP, readerAddress, config, out errStr);
            bool result = false;
            //设置天线号
            PortalAPI.Protocol.RRP.MsgAntennaConfig antenna = new PortalAPI.Protocol.RRP.MsgAntennaConfig(param.Antenna, false);

            if (gate.Gate_PassingMessages(ProtocolVersion.RRP, readerAddress, antenna, out errStr))
            {
                //设置过滤条件
                if (param2.SelectTagParameter != null)
                {
                    PortalAPI.Protocol.RRP.TagFilterParameter filterParam = new PortalAPI.Protocol.RRP.TagFilterParameter();
                    // SelectTagParameter layout: byte 0 is the memory bank, bytes 1 and 2 are a
                    // big-endian pointer, byte 3 is the length, and the rest is filter data. For
                    // example, {1, 0x00, 0x20, 0x60, d0, d1, ...} gives MB 1, Ptr 32, Length 96
                    // and FilterData {d0, d1, ...}. The array needs at least four bytes.
                    filterParam.MB = (PortalAPI.EntityClass.MemoryBank)(param2.SelectTagParameter[0]);
                    filterParam.Ptr = (ushort)((param2.SelectTagParameter[1] << 8) + (param2.SelectTagParameter[2]));
                    filterParam.Length = param2.SelectTagParameter[3];
                    filterParam.FilterData = new byte[param2.SelectTagParameter.Length - 4];
                    Array.Copy(param2.SelectTagParameter, 4, filterParam.FilterData, 0, filterParam.FilterData.Length);
                    PortalAPI.Protocol.RRP.MsgTagFilter filter = new PortalAPI.Protocol.RRP.MsgTagFilter(false, filterParam);
                    // The filter result is not checked. Only the inventory send below sets the
                    // result.
                    gate.Gate_PassingMessages(ProtocolVersion.RRP, readerAddress, filter, out errStr);
                }
                //判断标签回数
                if (param2.IsLoop)
                {
                    // Loop mode returns as soon as the start message is accepted. The reply is not
                    // decoded here.
                    PortalAPI.Protocol.RRP.MsgTagInventory inventory = new PortalAPI.Protocol.RRP.MsgTagInventory(0);
                    result = gate.Gate_PassingMessages(ProtocolVersion.RRP, readerAddress, inventory, out errStr);
                }
                else
                {
                    PortalAPI.Protocol.RRP.MsgTagInventory_Single inventory = new PortalAPI.Protocol.RRP.MsgTagInventory_Single();
                    // Single mode waits for the one reply and turns it into a tag event below.
                    result = gate.Gate_PassingMessages(ProtocolVersion.RRP, readerAddress, inventory, out errStr);
                    // The event fires only for a reply that carries a tag (like the inventory
                    // frames, longer than 8 bytes) and only when someone is subscribed.
                    if (result && inventory.ReceivedData.Length > 8 && OnTagDataReceived != null)
                    {
                        // Copies the antenna, EPC, TID and RSSI from the decoded reply. The event
                        // is raised with the wrapper's gateName, because no parameter hides the
                        // field in this method.
                        RxdTagData tagData = new RxdTagData();
                        tagData.Antenna = inventory.ReceivedMessage.Antenna;
                        tagData.EPC = inventory.ReceivedMessage.EPC;
                        tagData.TID = inventory.ReceivedMessage.TID;
                        tagData.RSSI = inventory.ReceivedMessage.RSSI;
                        if (OnTagDataReceived != null)
                        {
                            OnTagDataReceived(gateName, tagData);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 扫描TID
        /// </summary>
        /// <param name="isLoop"></param>
        /// <param name="maxLength"></param>
        /// <param name="errStr"></param>
        /// <returns></returns>
        public bool ScanTID(uint antenna, bool isLoop, byte maxLength, out string errStr)
        {
            // Forwards to the gate unchanged. The antenna, loop and maxLength values are not
            // checked here.
            return gate.ScanTID(antenna, isLoop, maxLength, out errStr);
        }

        /// <summary>
        /// 中止盘点
        /// </summary>
        /// <param name="errStr">失败原因</param>
        /// <returns>成功失败</returns>
        public bool Gate_StopInventory(out string errStr)
        {
            // Stops each enabled reader for the gate's protocol and returns false at the first
            // failure. So when reader 1 fails to stop, no stop is sent to reader 2. A protocol
            // outside the three cases returns true.
            errStr = "";
            switch (gate.ReaderProtocolVer)
            {
                case ProtocolVersion.ZALTAZO:
                    // Uses the gate's enable flags, which Connect set from the work-reader reply.
                    // The local Reader1Enable property does not affect this.
                    if (gate.Reader1Enable)
                    {
                        PortalAPI.Protocol.ZALTAZO.MsgStop stop1 = new PortalAPI.Protocol.ZALTAZO.MsgStop();
                        if (!gate.Gate_PassingMessages(ProtocolVersion.ZALTAZO, 1, stop1, out errStr))
                        {
                            return false;
                        }
                    }
                    if (gate.Reader2Enable)
                    {
                        PortalAPI.Protocol.ZALTAZO.MsgStop stop2 = new PortalAPI.Protocol.ZALTAZO.MsgStop();
                        if (!gate.Gate_PassingMessages(ProtocolVersion.ZALTAZO, 2, stop2, out errStr))
                        {
                            return false;
                        }
                    }
                    break;
                case ProtocolVersion.LRP:
                    // The stop result is kept so that the ScanTag flag can be cleared first.
                    bool stopped = Gate_ManualInventory(false, out errStr);
                    // Cleared even when the stop command fails, so the gate's scan flag reads
                    // false after any LRP stop attempt.
                    gate.ScanTag = false;
                    if (!stopped)
                    {
                        return false;
                    }

                    break;
                case ProtocolVersion.RRP:
                    // RRP mirrors the ZALTAZO branch, sending an RRP stop message to address 1,
                    // then address 2, for each reader the gate marks as enabled.
                    if (gate.Reader1Enable)
                    {
                        PortalAPI.Protocol.RRP.MsgStop stop1 = new PortalAPI.Protocol.RRP.MsgStop();
                        if (!gate.Gate_PassingMessages(ProtocolVersion.RRP, 1, stop1, out errStr))
                        {
                            return false;
                        }
                    }
                    if (gate.Reader2Enable)
                    {
                        PortalAPI.Protocol.RRP.MsgStop stop2 = new PortalAPI.Protocol.RRP.MsgStop();
                        if (!gate.Gate_PassingMessages(ProtocolVersion.RRP, 2, stop2, out errStr))
                        {
                            return false;
                        }
                    }
                    break;
            }
            
            return true;
        }

        /// <summary>
        /// LRP8.0,设置标签盘存参数
        /// </summary>
        /// <param name="param"></param>
        /// <param name="errStr"></param>
        /// <returns>成功失败</returns>
        public bool Gate_SetInventoryMode(GateInventoryModeParameter param, out string errStr)
        {
            // The LRP8.0 and LRP868 methods below forward to the gate. Nothing here checks that
            // the reader protocol is LRP before sending.
            return gate.Gate_SetInventoryMode(param, out errStr);
        }

        /// <summary>
        /// LRP8.0,查询标签盘存参数
        /// </summary>
        /// <param name="errStr"></param>
        /// <returns></returns>
        public GateInventoryModeParameter Gate_GetInventoryMode(byte address, out string errStr)
        {
            // Unlike the setter, the query takes a reader address and passes it through to the
            // gate unchanged.
            return gate.Gate_GetInventoryMode(address, out errStr);
        }

        /// <summary>
        /// LRP8.0,设置人流计数参数
        /// </summary>
        /// <param name="param"></param>
        /// <param name="errStr"></param>
        /// <returns></returns>
        public bool Gate_SetPeopleCount(Gate_PeopleCountConfigParameter param, out string errStr)
        {
            return gate.Gate_SetPeopleCount(param, out errStr);
        }

        /// <summary>
        /// LRP8.0,查询人流计数
        /// </summary>
        /// <param name="errStr"></param>
        /// <returns></returns>
        public Gate_PeopleCountQueryParameter Gate_GetPeopleCount(out string errStr)
        {
            return gate.Gate_GetPeopleCount(out errStr);
        }

        /// <summary>
        /// LRP868，标签缓存设置模式
        /// </summary>
        /// <param name="errStr"></param>
        /// <returns>成功失败</returns>
        public bool Gate_SetBufMode(Gate_BufModeInfo bufMode, out string errStr)
        {
            return gate.Gate_SetBufMode(bufMode, out errStr);
        }

        /// <summary>
        /// LRP868查询标签缓存数据
        /// </summary>
        /// <param name="errStr">错误原因</param>
        /// <returns>标签缓存数据</returns>
        public Gate_BufModeInfo Gate_GetBufMode(out string errStr)
        {
            return gate.Gate_GetBufMode(out errStr);
        }

        /// <summary>
        /// LRP868主动传输服务器端设置
        /// </summary>
        /// <param name="errStr"></param>
        /// <returns>成功失败</returns>
        public bool Gate_SetReaderClient(Gate_ReaderClientParameter param, out string errStr)
        {
            return gate.Gate_SetReaderClient(param, out errStr);
        }

        /// <summary>
        /// LRP868查询主动传输服务器端设置
        /// </summary>
        /// <param name="errStr">错误原因</param>
        /// <returns>主动传输服务器端设置</returns>
        public Gate_ReaderClientParameter Gate_GetReaderClient(out string errStr)
        {
            return gate.Gate_GetReaderClient(out errStr);
        }

        /// <summary>
        /// 设置GPO
        /// </summary>
        /// <param name="port"></param>
        /// <param name="level"></param>
        /// <param name="errStr"></param>
        /// <returns>成功失败</returns>
        public bool Gate_SetGpo(byte port, byte level, out string errStr)
        {
            // Port and level are sent as given. Inputs raised by the device come back through
            // OnRxdGpiTriggerState.
            return gate.Gate_SetGpo(port, level, out errStr);
        }

        /// <summary>
        /// 读取GPI
        /// </summary>
        /// <param name="port"></param>
        /// <param name="errStr"></param>
        /// <returns></returns>
        public Dictionary<byte, byte> Gate_GetGpi(byte port, out string errStr)
        {
            return gate.Gate_GetGpi(port, out errStr);
        }
        /// <summary>
        /// 设置GPI触发器
        /// </summary>
        /// <param name="param"></param>
        /// <param name="errStr"></param>
        /// <returns></returns>
        public bool Gate_SetGpiTrigger(Gate_GpiTriggerParameter param, out string errStr)
        {
            return gate.Gate_SetGpiTrigger(param, out errStr);
        }
        /// <summary>
        /// 获取GPI触发器状态
        /// </summary>
        /// <param name="port"></param>
        /// <param name="errStr"></param>
        /// <returns></returns>
        public Gate_GpiTriggerParameter Gate_GetGpiTrigger(byte port, out string errStr)
        {
            return gate.Gate_GetGpiTrigger(port, out errStr);

        }

        /// <summary>
        /// 设置触发帧
        /// </summary>
        /// <param name="param"></param>
        /// <param name="errStr"></param>
        /// <returns>成功失败</returns>
        public bool Gate_SetTriggerFrame(TriggerFrameParameter param, out string errStr)
        {
            // The Protocol byte of triggerParam encodes both protocol and reader: ZALTAZO 1 or 2,
            // LRP 3 or 4, RRP 5 or 6. Address 2 picks the second value, and any other address
            // picks the first. ZALTAZO and RRP store a ready-made inventory frame in ConfigData
            // and send it as the trigger frame. LRP sends no frame and instead writes the antenna
            // map and fast-TID setting to the device.
            errStr = "";
            bool result = false;
            PortalAPI.EntityClass.Gate_TriggerFrameParameter triggerParam = new Gate_TriggerFrameParameter();
            switch (param.Protocol)
            {
                case ProtocolVersion.ZALTAZO:
                    PortalAPI.Protocol.ZALTAZO.MsgTagInventory inventory = new PortalAPI.Protocol.ZALTAZO.MsgTagInventory(new PortalAPI.Protocol.ZALTAZO.ScanTagParameter()
                    {
                        Antenna = param.ScanParam.Antenna,
                        IsLoop = param.ScanParam.IsLoop,
                        TidParameter = param.ScanParam.TidParameter,
                        UserDataParameter = param.ScanParam.UserDataParameter,
                        SelectTagParameter = param.ScanParam.SelectTagParameter
                    });
                    // Gate_GetTriggerFrame maps 1 back to address 1 and 2 back to address 2.
                    byte protocol = 1;
                    if (param.Address == 2)
                    {
                        protocol = 2;
                    }
                    triggerParam.Protocol = protocol;
                    // The stored bytes are the encoded inventory message. Gate_GetTriggerFrame
                    // reads them back by skipping 5 leading and 2 trailing bytes.
                    triggerParam.ConfigData = inventory.TransmitterData;
                    break;
                case ProtocolVersion.LRP:
                    byte protocol2 = 3;
                    if (param.Address == 2)
                    {
                        protocol2 = 4;
                    }
                    triggerParam.Protocol = protocol2;
                    //设置天线号
                    byte[] readerConfig = Gate_GetWorkReader(out errStr);
                    if (readerConfig != null)
                    {
                        // Each set bit i of the antenna mask becomes the value i in its slot, and
                        // each clear bit becomes 0xff. For reader 1, bits 0 to 3 fill bytes 3 to
                        // 6. For example, mask 0x05 writes {0, 0xff, 2, 0xff}.
                        byte antenna = param.ScanParam.Antenna;
                        if (param.Address == 1)
                        {
                            int index = 3;
                            for (int i = 0; i < 4; i++)
                            {
                                if ((antenna & (1 << i)) > 0)
                                {
                                    readerConfig[index] = (byte)i;
                                }
                                else
                                {
                                    readerConfig[index] = 0xff;
                                }
                                index++;
                            }
                            // Only a block longer than 11 bytes carries the slots for bits 4 to 7,
                            // which go to bytes 11 to 14. A shorter block keeps only the first
                            // four antennas.
                            if (readerConfig.Length > (3 + 8))
                            {
                                index = 11;
                                for (int i = 4; i < 8; i++)
                                {
                                    if ((antenna & (1 << i)) > 0)
                                    {
                                        readerConfig[index] = (byte)i;
                                    }
                                    else
                                    {
                                        readerConfig[index] = 0xff;
                                    }
                                    index++;
                                }
                            }
                        }
                        else if (param.Address == 2)
                        {
                            int index = 7;
                            for (int i = 0; i < 4; i++)
                            {
                                if ((antenna & (1 << i)) > 0)
                                {
                                    readerConfig[index] = (byte)i;
                                }
                                else
                                {
                                    readerConfig[index] = 0xff;
                                }
                                index++;
                            }
                            if (readerConfig.Length > (7 + 8))
                            {
                                index = 15;
                                for (int i = 4; i < 8; i++)
                                {
                                    if ((antenna & (1 << i)) > 0)
                                    {
                                        readerConfig[index] = (byte)i;
                                    }
                                    else
                                    {
                                        readerConfig[index] = 0xff;
                                    }
                                    index++;
                                }
                            }
                        }
                        // The whole block, including the enable flags read above, is written back.
                        // A refusal ends the method with false.
                        result = gate.Gate_SetWorkReader(readerConfig, out errStr);
                        if (!result)
                        {
                            return false;
                        }
                    }

                    //设置EPC,TID模式
                    if (param.ScanParam.TidParameter != null && param.ScanParam.TidParameter[1] > 0)
                    {
                        PortalAPI.Protocol.LRP.FastTidSaveAndConfig config = new PortalAPI.Protocol.LRP.FastTidSaveAndConfig(false);
                        result = gate.Gate_PassingMessages(ProtocolVersion.LRP, protocol2, config, out errStr);
                        if (!result)
                        {
                            return false;
                        }
                    }
                    break;
                case ProtocolVersion.RRP:
                    {
                    // The RRP code 5 or 6 serves both as the trigger protocol byte and as the
                    // address for the antenna and TID messages below. Each failed step returns
                    // false before any frame is stored.
                    byte readerAddress = 5;
                    if (param.Address == 2)
                    {
                        readerAddress = 6;
                    }
                    triggerParam.Protocol = readerAddress;
                    //设置天线号
                    PortalAPI.Protocol.RRP.MsgAntennaConfig antenna = new PortalAPI.Protocol.RRP.MsgAntennaConfig(param.ScanParam.Antenna, false);
                    result = gate.Gate_PassingMessages(ProtocolVersion.RRP, readerAddress, antenna, out errStr);
                    if (!result)
                    {
                        return false;
                    }
                    //设置EPC,TID模式
                    bool tid = false;
                    if (param.ScanParam.TidParameter != null && param.ScanParam.TidParameter[1] > 0)
                    {
                        tid = true;
                    }
                    PortalAPI.Protocol.RRP.MsgEpcTidInventoryConfig config = new PortalAPI.Protocol.RRP.MsgEpcTidInventoryConfig(tid, false);
                    result = gate.Gate_PassingMessages(ProtocolVersion.RRP, readerAddress, config, out errStr);
                    if (!result)
                    {
                        return false;
                    }
                    // ConfigData holds either the loop inventory frame or the single inventory
                    // frame. Gate_GetTriggerFrame tells them apart by byte 4, treating 0x82 as
                    // loop.
                    if (param.ScanParam.IsLoop)
                    {
                        PortalAPI.Protocol.RRP.MsgTagInventory inventory2 = new PortalAPI.Protocol.RRP.MsgTagInventory(0);
                        triggerParam.ConfigData = inventory2.TransmitterData;
                    }
                    else
                    {
                        PortalAPI.Protocol.RRP.MsgTagInventory_Single inventory2 = new PortalAPI.Protocol.RRP.MsgTagInventory_Single();
                        triggerParam.ConfigData = inventory2.TransmitterData;
                    }
                    break;
                    }
            }
            // Only LRP skips this call, so for LRP the result comes from the work-reader and TID
            // steps above.
            if (param.Protocol != ProtocolVersion.LRP)
            {
                result = gate.Gate_SetTriggerFrame(triggerParam, out errStr);
            }
            return result;
        }

        /// <summary>
        /// 获取触发帧
        /// </summary>
        /// <param name="protocolNum">=1：读写器 MC1.1  3：应答器 MC1.1</param>
        /// <returns>触发帧参数</returns>
        public TriggerFrameParameter Gate_GetTriggerFrame(byte protocolNum, out string errStr)
        {
            
            // Decodes the stored frame back into a TriggerFrameParameter, using the same protocol
            // codes 1 to 6 that Gate_SetTriggerFrame writes. When the read returns null, or the
            // protocol byte is not one of those codes, the method returns a parameter with default
            // fields only.
            TriggerFrameParameter param = new TriggerFrameParameter();
            Gate_TriggerFrameParameter p = gate.Gate_GetTriggerFrame(protocolNum, out errStr);
            
            if (p != null)
            {
                switch (p.Protocol)
                {
                    case 0x01:
                    case 0x02:
                        param.Protocol = ProtocolVersion.ZALTAZO;
                        param.Address = 0x01;
                        if (p.Protocol == 0x02)
                        {
                            param.Address = 0x02;
                        }
                        param.ScanParam = new ScanTagParameter();
                        if (p.ConfigData == null)
                        {
                            Log.Info("p.ConfigData=null");
                        }
                        else
                        {
                            Log.Info("p.ConfigData.Length=" + p.ConfigData.Length.ToString());
                        }
                        // The ZALTAZO settings sit in ConfigData after a 5-byte head and before a
                        // 2-byte tail. For example, a 12-byte frame gives 5 bytes starting at
                        // offset 5. Byte 0 of that block is the antenna mask, byte 1 is the loop
                        // flag (1 = loop), and the rest are tagged fields.
                        byte[] other = new byte[p.ConfigData.Length - 7];
                        Array.Copy(p.ConfigData, 5, other, 0, other.Length);
                        param.ScanParam.Antenna = other[0];
                        param.ScanParam.IsLoop = (other[1] == 1);
                        // The bytes after the antenna and loop flag are tagged fields, read until
                        // the end of the block. Tag 0x01 is the select data with a two-byte
                        // big-endian length. Tag 0x02 is two TID bytes. Tag 0x03 is three
                        // user-data bytes. For example, {0x03, 1, 0x02, 0x00, 0x06} gives antenna
                        // 3, loop on and TID {0x00, 0x06}.
                        if (other.Length > 2)
                        {
                            int index = 2;
                            do
                            {
                                switch (other[index])
                                {
                                    case 0x01:
                                        // The length is high byte times 256 plus low byte. For
                                        // example, 0x00, 0x07 gives a 7-byte array, copied from
                                        // just after the three header bytes.
                                        param.ScanParam.SelectTagParameter = new byte[other[index + 1] * 0x100 + other[index + 2]];
                                        index += 3;
                                        Array.Copy(other, index, param.ScanParam.SelectTagParameter, 0, param.ScanParam.SelectTagParameter.Length);
                                        index += param.ScanParam.SelectTagParameter.Length;
                                        break;
                                    case 0x02:
                                        param.ScanParam.TidParameter = new byte[] { other[index + 1], other[index + 2] };
                                        index += 3;
                                        break;
                                    case 0x03:
                                        param.ScanParam.UserDataParameter = new byte[] { other[index + 1], other[index + 2], other[index + 3] };
                                        index += 4;
                                        break;
                                }
                            } while (index < other.Length);
                        }
                        break;
                    case 0x03:
                    case 0x04:
                        param.Protocol = ProtocolVersion.LRP;
                        param.Address = 0x01;
                        if (p.Protocol == 0x04)
                        {
                            param.Address = 0x02;
                        }
                        param.ScanParam = new ScanTagParameter();
                        // The antenna mask is rebuilt from the work-reader slots, the reverse of
                        // Gate_SetTriggerFrame. Only slot values below 8 count, so 0xff slots are
                        // skipped. For example, bytes 3 to 6 = {0, 0xff, 2, 0xff} give 1 + 4 =
                        // 0x05.
                        param.ScanParam.Antenna = 0x00;
                        #region 分析天线端口
                        byte[] readerConfig = Gate_GetWorkReader(out errStr);
                        if (readerConfig != null)
                        {
                            if (param.Address == 1)
                            {
                                for (int i = 3; i <= 6; i++)
                                {
                                    if (readerConfig[i] < 8)
                                    {
                                        param.ScanParam.Antenna += (byte)(1 << readerConfig[i]);
                                    }
                                }
                                // As in the setter, the upper slots (bytes 11 to 14 for reader 1,
                                // bytes 15 to 18 for reader 2) are read only when the block is
                                // long enough.
                                if (readerConfig.Length > (3 + 8))
                                {
                                    for (int i = 11; i <= 14; i++)
                                    {
                                        if (readerConfig[i] < 8)
                                        {
                                            param.ScanParam.Antenna += (byte)(1 << readerConfig[i]);
                                        }
                                    }
                                }
                            }
                            else if (param.Address == 2)
                            {
                                for (int i = 7; i <= 10; i++)
                                {
                                    if (readerConfig[i] < 8)
                                    {
                                        param.ScanParam.Antenna += (byte)(1 << readerConfig[i]);
                                    }
                                }
                                if (readerConfig.Length > (7 + 8))
                                {
                                    for (int i = 15; i <= 18; i++)
                                    {
                                        if (readerConfig[i] < 8)
                                        {
                                            param.ScanParam.Antenna += (byte)(1 << readerConfig[i]);
                                        }
                                    }
                                }
                            }
                        }

                        #endregion

                        //判断TID保存和读取功能是否开启
                        PortalAPI.Protocol.LRP.FastTidQuery query = new PortalAPI.Protocol.LRP.FastTidQuery();
                        // Queries fast TID at reader address 1 or 2. When it is on, TidParameter
                        // becomes the fixed pair {0x00, 0x06}, whose non-zero second byte is what
                        // the set path tests. It is not a value read from the device.
                        if (gate.Gate_PassingMessages(ProtocolVersion.LRP, param.Address, query, out errStr))
                        {
                            if (query.ReceivedMessage.IsOpen)
                            {
                                param.ScanParam.TidParameter = new byte[] { 0x00, 0x06 };
                            }
                        }
                        PortalAPI.Protocol.GRP.Gate_ManualInventory gateInventory = new PortalAPI.Protocol.GRP.Gate_ManualInventory(true);
                        p.ConfigData = gateInventory.TransmitterData;
                        break;
                    case 0x05:
                    case 0x06:
                        param.Protocol = ProtocolVersion.RRP;
                        param.Address = 0x01;
                        if (p.Protocol == 0x06)
                        {
                            param.Address = 0x02;
                        }
                        param.ScanParam = new ScanTagParameter();
                        // Offset 4 of the stored frame tells the two RRP inventory frames apart:
                        // 0x82 means loop, and anything else means single.
                        param.ScanParam.IsLoop = (p.ConfigData[4] == 0x82);
                        PortalAPI.Protocol.RRP.MsgAntennaQuery antennaQuery = new PortalAPI.Protocol.RRP.MsgAntennaQuery();
                        Log.Debug("查询天线");
                        if (gate.Gate_PassingMessages(ProtocolVersion.RRP, param.Address, antennaQuery, out errStr))
                        {
                            // Only the low 8 bits of the reported antenna value fit in the
                            // byte-wide antenna mask.
                            param.ScanParam.Antenna = (byte)(antennaQuery.ReceivedMessage.Antenna & 0xff);
                            Log.Debug("天线号：" + param.ScanParam.Antenna.ToString("X2"));
                        }

                        PortalAPI.Protocol.RRP.MsgEpcTidInventoryQuery tidQuery = new PortalAPI.Protocol.RRP.MsgEpcTidInventoryQuery();
                        if (gate.Gate_PassingMessages(ProtocolVersion.RRP, param.Address, tidQuery, out errStr))
                        {
                            // As in the LRP branch, an enabled TID mode is reported as the fixed
                            // pair {0x00, 0x06}.
                            if (tidQuery.ReceivedMessage.IsEnable)
                            {
                                param.ScanParam.TidParameter = new byte[] { 0x00, 0x06 };
                            }
                        }
                        break;
                }
            }
            return param;
        }
        
        /// <summary>
        /// 设置输入输出口方向
        /// </summary>
        /// <param name="param"></param>
        /// <param name="errStr"></param>
        /// <returns></returns>
        public bool Gate_SetTriggerInOut(IODirectionParameter[] param,out string errStr)
        {
            // The direction array is forwarded unchanged. Inputs later raised by the device arrive
            // through OnRxdInOutState.
            return gate.Gate_SetTriggerInOut(param, out errStr);
        }

        /// <summary>
        /// 获取输入输出口方向
        /// </summary>
        /// <param name="errStr"></param>
        /// <returns></returns>
        public IODirectionParameter[] Gate_GetTriggerInOut(out string errStr)
        {
            return gate.Gate_GetTriggerInOut(out errStr);
        }

        /// <summary>
        /// 获取触发帧
        /// </summary>
        /// <param name="protocol"> =0x01读写器 MC1.1=0x03应答器 MC1.1</param>
        /// <returns>配置信息</returns>
        public byte[] Gate_GetTriggerFrameBuff(byte protocol, out string errStr)
        {
            // Returns the stored frame bytes without decoding them, or null when the gate returns
            // no frame.
            byte[] data = null;
            Gate_TriggerFrameParameter p = gate.Gate_GetTriggerFrame(protocol, out errStr);
            if (p != null)
            {
                data = p.ConfigData;
            }
            return data;
        }

        /// <summary>
        /// 标签输入触发检测帧组状态
        /// </summary>
        /// <param name="param"></param>
        /// <returns>成功失败</returns>
        public bool Gate_SetEasMaskMatch(EasMatchParameter param, out string errStr)
        {
            // The EAS match methods forward unchanged. The getter selects which match entry to
            // read by index.
            return gate.Gate_SetEasMaskMatch(param, out errStr);
        }

        /// <summary>
        /// 查询标签输入触发检测帧组状态
        /// </summary>
        /// <returns>检测帧组状态</returns>
        public EasMatchParameter Gate_GetEasMaskMatch(byte index, out string errStr)
        {
            return gate.Gate_GetEasMaskMatch(index, out errStr);
        }

        /// <summary>
        /// 开始盘点
        /// </summary>
        /// <param name="portNum"></param>
        /// <param name="loopCount"></param>
        /// <param name="errStr"></param>
        /// <returns></returns>
        public bool SmartContainer_Inventory(ushort portNum, byte loopCount, out string errStr)
        {
            // The SmartContainer methods forward port numbers, loop counts and port sets to the
            // gate unchanged.
            return gate.SmartContainer_Inventory(portNum, loopCount, out errStr);
        }

        /// <summary>
        /// 停止盘点
        /// </summary>
        /// <param name="errStr"></param>
        /// <returns></returns>
        public bool SmartContainer_StopInventory(out string errStr)
        {
            return gate.SmartContainer_StopInventory(out errStr);
        }

        /// <summary>
        /// 设置盘存端口
        /// </summary>
        /// <param name="param"></param>
        /// <param name="errStr"></param>
        /// <returns>成功失败</returns>
        public bool SmartContainer_SetInventoryPorts(InventoryPortsParameter param, out string errStr)
        {
            return gate.SmartContainer_SetInventoryPorts(param, out errStr);
        }

        /// <summary>
        /// 获取盘存端口
        /// </summary>
        /// <param name="errStr"></param>
        /// <returns></returns>
        public InventoryPortsParameter SmartContainer_GetInventoryPorts(out string errStr)
        {
            return gate.SmartContainer_GetInventoryPorts(out errStr);
        }

        /// <summary>
        /// LRP868（柔性通道CP30）查询功率表
        /// </summary>
        /// <param name="errStr">错误原因</param>
        /// <returns>功率表</returns>
        public Dictionary<byte, Dictionary<byte, byte>> Gate_GetPowerList(out string errStr)
        {
            // The nested power table is passed through as the gate returns it. The setter below
            // sends the same shape back.
            return gate.GetPowerList(out errStr);
        }

        /// <summary>
        /// LRP868（柔性通道CP30）设置功率表
        /// </summary>
        /// <param name="powerList">功率表</param>
        /// <param name="errStr">错误原因</param>
        /// <returns>成功失败</returns>
        public bool Gate_SetPowerList(Dictionary<byte, Dictionary<byte, byte>> powerList, out string errStr)
        {
            return gate.SetPowerList(powerList, out errStr);
        }

        /// <summary>
        /// LRP868（柔性通道CP30）？人体接近感应开关设置
        /// </summary>
        /// <param name="enable">TURE为打开感应，FALSE为关闭感应</param>
        /// <param name="errStr">错误原因</param>
        /// <returns>成功失败</returns>
        public bool Set_IR_Enable(bool enable, out string errStr)
        {
            return gate.Set_IR_Enable(enable, out errStr);
        }

        /// <summary>
        /// LRP868（柔性通道CP30）？人体接近感应开关查询
        /// </summary>
        /// <param name="errStr">错误原因</param>
        /// <returns>1为感应已开，2为感应已关</returns>
        public byte Get_IR_Enable(out string errStr)
        {
            return gate.Get_IR_Enable(out errStr);
        }

        /// <summary>
        /// 读取一次标签
        /// </summary>
        /// <param name="param"></param>
        /// <param name="errStr"></param>
        /// <returns>标签数据</returns>
        public RxdTagData ReadTag(ReadTagParameter param, out string errStr)
        {
            // Returns the gate's single read directly. Unlike RrpTagInventory's single mode, it
            // raises no OnTagDataReceived event here.
            return gate.ReadTag(param, out errStr);
        }

        /// <summary>
        /// 设置射频链特性
        /// </summary>
        /// <param name="profileid">射频链特性Id</param>
        /// <param name="errStr">失败原因</param>
        /// <returns>成功失败</returns>
        public bool SetRFLinkProfile(byte profileid, out string errStr) 
        {
            // The RF profile and frequency methods forward their ids and parameter objects to the
            // gate without checking them.
            return gate.SetRFLinkProfile(profileid, out errStr);
        }

        /// <summary>
        /// 获取射频链特性
        /// </summary>
        /// <param name="errStr">失败原因</param>
        /// <returns>射频链特性Id</returns>
        public byte GetRFLinkProfile(out string errStr) 
        {
            return gate.GetRFLinkProfile(out errStr);
        }

        /// <summary>
        /// 设置信道频率
        /// </summary>
        /// <param name="freqParam">信道频率参数</param>
        /// <param name="errStr">失败原因</param>
        /// <returns>成功失败</returns>
        public bool SetFrequency(FrequencyParameter freqParam,out string errStr) 
        {
            return gate.SetFrequency(freqParam,out errStr);
        }

        /// <summary>
        /// 获取信道频率
        /// </summary>
        /// <param name="errStr">失败原因</param>
        /// <returns>信道频率参数</returns>
        public FrequencyParameter GetFrequency(out string errStr) 
        {
            return gate.GetFrequency(out errStr);
        }

        /// <summary>
        /// GP基带软件升级
        /// </summary>
        /// <param name="module">模块地址</param>
        /// <param name="package">升级包</param>
        /// <param name="errStr">失败原因</param>
        /// <returns>成功失败</returns>
        public bool GateBasebandUpgrade(byte module, Gate_CtrbUpdataAppPackage package, out string errStr) 
        {
            // Upgrade and reset take a module address that is passed unchanged to the gate. The
            // package type is the same one Gate_Ctrb_UpdataApp uses.
            return gate.GateBasebandUpgrade(module,package,out errStr);
        }

        /// <summary>
        /// 模块重启
        /// </summary>
        /// <param name="module">模块地址</param>
        /// <param name="errStr">失败原因</param>
        /// <returns>成功失败</returns>
        public bool ModuleReset(byte module, out string errStr) 
        {
            return gate.ModuleReset(module,out errStr);
        }

        /// <summary>
        /// 设置IP地址
        /// </summary>
        /// <param name="param">IP参数</param>
        /// <param name="errStr">失败原因</param>
        /// <returns>成功失败</returns>
        public bool SetServerParameter(RemoteServerParam param, out string errStr) 
        {
            return gate.SetServerParameter(param,out errStr);
        }

        /// <summary>
        /// 添加允许接入的标签EPC
        /// </summary>
        /// <param name="epc">标签EPC自然顺序</param>
        /// <param name="errStr">失败原因</param>
        /// <returns>成功失败</returns>
        public bool Gate_AddAccessEpc(byte[] epc, out string errStr) 
        {
            // The access-list methods forward EPC bytes in their given order. Cleaning takes no
            // arguments and removes every entry the device holds.
            return gate.AddAccessEpc(epc,out errStr);
        }

        /// <summary>
        /// 删除允许接入的标签EPC
        /// </summary>
        /// <param name="epc">标签EPC自然顺序</param>
        /// <param name="errStr">失败原因</param>
        /// <returns>成功失败</returns>
        public bool Gate_DeleteAccessEpc(byte[] epc, out string errStr) 
        {
            return gate.DeleteAccessEpc(epc,out errStr);
        }

        /// <summary>
        /// 清空允许接入的标签EPC
        /// </summary>
        /// <param name="errStr">失败原因</param>
        /// <returns>成功失败</returns>
        public bool Gate_CleanAccessEpc(out string errStr) 
        {
            return gate.CleanAccessEpc(out errStr);
        }

        /// <summary>
        /// 设定WIFI MAC地址
        /// </summary>
        /// <param name="deviceid">MAC地址</param>
        /// <param name="errStr">失败原因</param>
        /// <returns>成功失败</returns>
        public bool SetDeviceID(byte[] deviceid, out string errStr) 
        {
            // The device ID is sent and returned as raw bytes with no length check here.
            return gate.SetDeviceID(deviceid,out errStr);
        }

        /// <summary>
        /// 查询WIFI MAC地址
        /// </summary>
        /// <param name="errStr">失败原因</param>
        /// <returns>MAC地址</returns>
        public byte[] GetDeviceID(out string errStr) 
        {
            return gate.GetDeviceID(out errStr);
        }

        #endregion
    }
}
