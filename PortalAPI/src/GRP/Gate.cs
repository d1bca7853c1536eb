/*
 * Host-side controller for a gate box that has its own configuration commands and also forwards
 * commands to up to two attached reader modules. Most public operations build a message object and
 * hand it to the inherited Send. On failure they copy the message's ErrInfo into the out string
 * and return false, null, or a fixed default. Reader-level operations wrap an inner LRP, ZALTAZO
 * or RRP message in Gate_PassingMessages addressed to reader 1 or 2, choosing the inner protocol
 * from ReaderProtocolVer. Unsolicited frames come in through the base notification event and are
 * turned into the public events. The reader-enable flags, isLrp8 and scanTag are shared between
 * configuration calls, the power-table methods and the TID scan thread.
 */
using System;
using System.Collections.Generic;
using PortalAPI.Core;
using PortalAPI.EntityClass;
using PortalAPI.Protocol.LRP;
using PortalAPI.Protocol.RFID;

namespace PortalAPI.Protocol.GRP
{
    /// <summary>
    /// 定义透明通道代理的主机侧外部接口。
    /// </summary>
    public class Gate : BaseReader,IGate
    {
        /// <summary>
        /// The public events are raised from Reader_OnMessageNotificationReceived;
        /// OnTagDataReceived is also raised by the scanTid thread. Each one is raised only when it
        /// has at least one subscriber, and always with the name of the notifying reader, so a
        /// caller with no handler attached simply loses those notifications.
        /// </summary>
        public event TagDataReceivedHandle OnTagDataReceived;
        public event GateRxdBuffDataReceivedHandle OnGateBuffTagDataReceived;
        public event TriggerRxdDataStateHandle OnTriggerRxdDataState;
        public event RxdIrTriggerStateHandle OnRxdIrTriggerState;
        public event RxdInOutStateHandle OnRxdInOutState;
        public event RxdGpiTriggerStateHandle OnRxdGpiTriggerState;

        /// <summary>
        /// Link-confirm counter. Gate_Ctrb_LinkConfirm increments it before sending and accepts the
        /// reply only if the reply echoes the new value. Starting from 0, the first confirmation
        /// sends 1, the second sends 2, and so on. The notification handler's echo of a
        /// gate-initiated confirm does not touch this counter.
        /// </summary>
        private volatile uint serialNumber = 0;
        /// <summary>
        /// Protocol of the attached reader modules, separate from the gate's own ProtocolVer. It is
        /// only set through ReaderProtocolVer. It decides which inner messages ScanTID,
        /// GetPowerList, SetPowerList, GetFrequency, SetFrequency, TestLrp8, GateBasebandUpgrade
        /// and ModuleReset build. With a value those methods do not handle, they send nothing and
        /// return their default result.
        /// </summary>
        private ProtocolVersion readerProtocolVer;
        /// <summary>
        /// Whether reader address 1 (and, below, address 2) is in use. The flags change only
        /// through the properties, or after Gate_SetWorkReader or Gate_GetWorkReader succeeds.
        /// GetPowerList and TestLrp8 read them to decide which pass-through addresses to query, so
        /// they must match the gate before those methods are called.
        /// </summary>
        private bool reader1Enable = false;
        private bool reader2Enable = false;
        /// <summary>
        /// Run flag for the TID scan thread. ScanTID sets it for LRP, and Gate_ManualInventory sets
        /// it to its isStart argument. scanTid keeps looping, and raising tag events, only while it
        /// stays true. Gate_ManualInventory(false) or ScanTag = false is therefore what ends a
        /// running scan.
        /// </summary>
        private bool scanTag = false;
        /// <summary>
        /// Selects the 8-antenna LRP power query in GetPowerList. Only TestLrp8 sets it, and
        /// nothing in this class clears it, so once detected it stays true for the life of the
        /// instance.
        /// </summary>
        private bool isLrp8 = false;

        #region IGate 成员
        /// <summary>
        /// The explicit IGate members forward to the inherited BaseReader members, so port,
        /// connection, protocol and name are the same state whichever view of the object is used.
        /// GateName reads and writes ReaderName.
        /// </summary>
        IPort IGate.CommPort
        {
            get
            {
                return this.CommPort;
            }
            set
            {
                this.CommPort = value;
            }
        }

        bool IGate.IsConnected
        {
            get
            {
                return base.IsConnected;
            }
        }

        ProtocolVersion IGate.ProtocolVer
        {
            get
            {
                return this.ProtocolVer;
            }
            set
            {
                this.ProtocolVer = value;
            }
        }

        string IGate.GateName
        {
            get
            {
                return this.ReaderName;
            }
            set
            {
                this.ReaderName = value;
            }
        }
        /// <summary>
        /// Plain storage with no device traffic. The caller must set it to match the modules
        /// actually attached before using the protocol-dependent reader methods.
        /// Gate_Ctrb_SetModuleType does not update it.
        /// </summary>
        public ProtocolVersion ReaderProtocolVer
        {
            get
            {
                return readerProtocolVer;
            }
            set
            {
                readerProtocolVer = value;
            }
        }

        /// <summary>
        /// Setting this or Reader2Enable directly changes only the local flag, not the gate's
        /// configuration. Gate_SetWorkReader changes both at once.
        /// </summary>
        public bool Reader1Enable
        {
            get
            {
                return reader1Enable;
            }
            set
            {
                reader1Enable = value;
            }
        }

        public bool Reader2Enable
        {
            get
            {
                return reader2Enable;
            }
            set
            {
                reader2Enable = value;
            }
        }

        /// <summary>
        /// Setting this to false ends a running scanTid loop at its next check. Setting it to true
        /// does not start a scan; ScanTID does that.
        /// </summary>
        public bool ScanTag
        {
            get
            {
                return scanTag;
            }
            set
            {
                scanTag = value;
            }
        }


        #endregion

        /// <summary>
        /// This constructor does not subscribe Reader_OnMessageNotificationReceived, so an instance
        /// created this way raises none of the notification-driven events and sends no
        /// acknowledgements or link-confirm echoes.
        /// </summary>
        public Gate()
            : base()
        {

        }

        /// <summary>
        /// Subscribing here routes every unsolicited frame the base reader decodes through the
        /// handler below, which is what feeds the public events and the automatic replies.
        /// </summary>
        public Gate(string readerName)
            : base(readerName)
        {
            //注册阅读器消息通知回调。
            this.OnMessageNotificationReceived += new MessageNotificationReceivedHandle(Reader_OnMessageNotificationReceived);
        }

        /// <summary>
        /// Same subscription as the name-only constructor. The port given here is passed to the
        /// base class, so the instance can connect without setting CommPort first.
        /// </summary>
        public Gate(string gateName, IPort commPort)
            : base(gateName, commPort)
        {
            //注册阅读器消息通知回调。
            this.OnMessageNotificationReceived += new MessageNotificationReceivedHandle(Reader_OnMessageNotificationReceived);
        }

        /// <summary>
        /// 触发阅读器触发数据变更委托。
        /// </summary>
        /// <param name="reader">阅读器基础类实例。</param>
        /// <param name="msg">消息通知。</param>
        private void Reader_OnMessageNotificationReceived(BaseReader reader, IMessageNotification msg)
        {

            // Dispatches on the runtime type of the notification; the first matching branch wins
            // and unmatched types are ignored. In each branch the 'as' cast follows a passing 'is'
            // test, so the typed reference is never null. The reader argument supplies the name
            // passed to subscribers.
            if (msg is Gate_TriggerRxdDataState)
            {
                Gate_TriggerRxdDataState m = msg as Gate_TriggerRxdDataState;
                if (this.OnTriggerRxdDataState != null)
                {
                    OnTriggerRxdDataState(reader.ReaderName, m.ReceivedMessage.TriggerState);
                }
            }
            else if (msg is Gate_RxdTagData)
            {
                Gate_RxdTagData m = msg as Gate_RxdTagData;
                if (this.OnTagDataReceived != null)
                {
                    OnTagDataReceived(reader.ReaderName, m.ReceivedMessage.TagData);
                }
            }
            else if (msg is Gate_RxdBufData)
            {
                Gate_RxdBufData m = msg as Gate_RxdBufData;
                // Buffered tag records are copied field by field into the public Gate_RxdBuffData
                // type, so subscribers never receive the protocol message object itself.
                Gate_RxdBuffData data = new Gate_RxdBuffData();
                data.Antenna = m.ReceivedMessage.Antenna;
                data.EPC = m.ReceivedMessage.EPC;
                data.RSSI = m.ReceivedMessage.RSSI;
                data.Chanel = m.ReceivedMessage.Chanel;
                data.PC = m.ReceivedMessage.PC;
                data.Time = m.ReceivedMessage.Time;
                data.InOutState = m.ReceivedMessage.InOutState;
                data.TagNUM = m.ReceivedMessage.TagNUM;
                data.TID = m.ReceivedMessage.TID;
                // The received message is sent back as an acknowledgement only after a handler has
                // been called. With no subscriber the record is neither delivered nor
                // acknowledged. A handler that throws prevents the acknowledgement as well.
                if (this.OnGateBuffTagDataReceived != null)
                {
                    OnGateBuffTagDataReceived(reader.ReaderName, data);
                    //应答
                    this.Send(m);
                }
            }
            else if (msg is Gate_RxdTagData_SmartContainer)
            {
                // Smart-container inventory reads share OnTagDataReceived with ordinary tag data,
                // so a subscriber cannot tell the two sources apart by the event alone.
                Gate_RxdTagData_SmartContainer m = msg as Gate_RxdTagData_SmartContainer;
                if (this.OnTagDataReceived != null)
                {
                    OnTagDataReceived(reader.ReaderName, m.ReceivedMessage.TagData);
                }
            }
            else if (msg is Gate_RxdGpiTriggerState)
            {
                Gate_RxdGpiTriggerState m = msg as Gate_RxdGpiTriggerState;
                if (this.OnRxdGpiTriggerState != null)
                {
                    OnRxdGpiTriggerState(reader.ReaderName, m.ReceivedMessage.GpiState);
                }
            }
            else if (msg is Gate_RxdIrTriggerState)
            {
                Gate_RxdIrTriggerState m = msg as Gate_RxdIrTriggerState;
                if (this.OnRxdIrTriggerState != null)
                {
                    OnRxdIrTriggerState(reader.ReaderName, m.ReceivedMessage.IrState);
                }
            }
            else if (msg is Gate_RxdInOutResult)
            {
                Gate_RxdInOutResult m = msg as Gate_RxdInOutResult;
                if (this.OnRxdInOutState != null)
                {
                    OnRxdInOutState(reader.ReaderName, m.ReceivedMessage.State);
                }
            }
            else if (msg is Gate_PassingMessages)
            {
                Gate_PassingMessages m = msg as Gate_PassingMessages;
                // A pass-through frame carries another protocol's frame, which Decode rebuilds
                // using the carried MType. The three following type tests are independent ifs,
                // each converting its sub-message into RxdTagData for OnTagDataReceived. A
                // sub-message of any other type is dropped.
                IMessageNotification submsg = Decode.ParseSubMessageNotification(m.ReceivedMessage.MessageFrame, m.ReceivedMessage.MType);
                if (submsg is ZALTAZO.MsgRxdTagData)
                {
                    RxdTagData data = new RxdTagData();
                    ZALTAZO.MsgRxdTagData subm = submsg as ZALTAZO.MsgRxdTagData;
                    data.Antenna = subm.ReceivedMessage.Antenna;
                    data.EPC = subm.ReceivedMessage.EPC;
                    data.RSSI = subm.ReceivedMessage.RSSI;
                    data.TID = subm.ReceivedMessage.TID;
                    data.UserData = subm.ReceivedMessage.UserData;
                    if (this.OnTagDataReceived != null)
                    {
                        OnTagDataReceived(reader.ReaderName, data);
                    }
                }
                if (submsg is LRP.RxdRealTimeInventory)
                {
                    RxdTagData data = new RxdTagData();
                    LRP.RxdRealTimeInventory subm = submsg as LRP.RxdRealTimeInventory;
                    // The LRP antenna value is raised by one before delivery, so antenna 0 in the
                    // frame is reported as 1. Unlike the ZALTAZO and RRP branches, TID is not
                    // filled for this type.
                    data.Antenna = (byte)(subm.ReceivedMessage.Antenna + 1);
                    data.EPC = subm.ReceivedMessage.EPC;
                    data.RSSI = subm.ReceivedMessage.RSSI;
                    if (this.OnTagDataReceived != null)
                    {
                        this.OnTagDataReceived(reader.ReaderName, data);
                    }
                }
                if (submsg is RRP.MsgTagInventory)
                {
                    // RRP inventory frames of 8 bytes or fewer are skipped without raising an
                    // event; only longer frames are turned into tag data.
                    if (submsg.ReceivedData.Length > 8)
                    {
                        RxdTagData data = new RxdTagData();
                        RRP.MsgTagInventory subm = submsg as RRP.MsgTagInventory;
                        data.Antenna = subm.ReceivedMessage.Antenna;
                        data.EPC = subm.ReceivedMessage.EPC;
                        data.RSSI = subm.ReceivedMessage.RSSI;
                        data.TID = subm.ReceivedMessage.TID;
                        if (this.OnTagDataReceived != null)
                        {
                            OnTagDataReceived(reader.ReaderName, data);
                        }
                    }
                    
                }
            }
            else if (msg is Gate_CtrbLinkConfirm)
            {
                // Only a 10-byte link-confirm frame from the gate is answered. The reply reuses
                // the serial number the gate sent and has IsReturn cleared, as
                // SmartContainer_StopInventory also does. Frames of any other length are ignored.
                if (msg.ReceivedData.Length == 10)
                {
                    Gate_CtrbLinkConfirm m = msg as Gate_CtrbLinkConfirm;
                    Gate_CtrbLinkConfirm confirm = new Gate_CtrbLinkConfirm(m.ReceivedMessage.SerialNumber);
                    confirm.IsReturn = false;
                    Send(confirm);
                }
            }
        }

        /// <summary>
        /// 销毁阅读器基础类实例。
        /// </summary>
        ~Gate()
        {
            // The delegate built here removes the constructor's subscription because delegate
            // equality compares target and method, not the delegate instance.
            this.OnMessageNotificationReceived -= new MessageNotificationReceivedHandle(Reader_OnMessageNotificationReceived);
        }

        public bool Gate_PassingMessages(ProtocolVersion pVer, byte address, IMessage msg, out string errStr)
        {
            // Wraps any inner message for the given reader address. Success needs both a completed
            // Send and a sub-message status code not above zero. When the inner reader reports a
            // positive status, the out text is taken from the caller's msg; a transport failure
            // takes it from the wrapper instead.
            bool result = true;
            errStr = "";
            Gate_PassingMessages m = new Gate_PassingMessages(pVer, address, msg);
            if (Send(m))
            {
                if (m.ReceivedMessage.SubMessage.StatusCode > 0)
                {
                    errStr = msg.ErrInfo;
                    result = false;
                }
            }
            else
            {
                errStr = m.ErrInfo;
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Gate通信盒重启
        /// </summary>
        /// <param name="errStr"></param>
        /// <returns></returns>
        public bool Gate_Ctrb_Restart(out string errStr)
        {
            // Success means only that Send reported success; nothing in the reply is inspected.
            // The other setter-style gate commands below follow the same shape unless noted.
            bool result = true;
            errStr = "";
            Gate_CtrbRestart m = new Gate_CtrbRestart();
            if (!Send(m))
            {
                errStr = m.ErrInfo;
                result = false;
            }
            return result;
        }

        /// <summary>
        /// 设置Gate的UTC时间
        /// </summary>
        /// <param name="utc"></param>
        /// <param name="errStr"></param>
        /// <returns></returns>
        public bool Gate_Ctrb_SetUtcTime(DateTime utc, out string errStr)
        {
            bool result = true;
            errStr = "";
            // The DateTime is handed to the config message as given. Any conversion to UTC or to
            // wire format happens in Gate_CtrbUtcTimeConfig, not here.
            Gate_CtrbUtcTimeConfig m = new Gate_CtrbUtcTimeConfig(utc);
            if (!Send(m))
            {
                errStr = m.ErrInfo;
                result = false;
            }
            return result;
        }

        /// <summary>
        /// 获取Gate的UTC时间
        /// </summary>
        /// <returns></returns>
        public DateTime Gate_Ctrb_GetUtcTime(out string errStr)
        {
            errStr = "";
            // DateTime.MinValue is the failure result. Callers can tell a failed query only by
            // that value or by a non-empty errStr.
            DateTime utc = DateTime.MinValue;
            Gate_CtrbUtcTimeQuery m = new Gate_CtrbUtcTimeQuery();
            if (Send(m))
            {
                utc = m.ReceivedMessage.UTC;
            }
            else
            {
                errStr = m.ErrInfo;
            }
            return utc;
        }

        /// <summary>
        /// 连接确认的操作
        /// 1.序列号提前加1，并且把序列号发给对方
        /// 2.应答后,检查序列号是否一致
        /// </summary>
        /// <returns></returns>
        public bool Gate_Ctrb_LinkConfirm(out string errStr)
        {
            errStr = "";
            bool result = false;
            // A reply that arrives but echoes a different serial number returns false with errStr
            // left empty. An empty errStr therefore does not mean the link was confirmed; only the
            // return value does.
            serialNumber++;
            Gate_CtrbLinkConfirm m = new Gate_CtrbLinkConfirm(serialNumber);
            if (Send(m))
            {
                if (serialNumber == m.ReceivedMessage.SerialNumber)
                {
                    result = true;   
                }
            }
            else
            {
                errStr = m.ErrInfo;
            }
            return result;
        }

        /// <summary>
        /// 设置Gate通信盒目的MAC
        /// </summary>
        /// <param name="mac"></param>
        /// <param name="errStr"></param>
        /// <returns></returns>
        public bool Gate_Ctrb_SetMac(byte[] mac, out string errStr)
        {
            bool result = true;
            errStr = "";
            // The MAC bytes are passed to the message without any length check here. Their
            // expected length and layout are defined by Gate_CtrbMacConfig.
            Gate_CtrbMacConfig m = new Gate_CtrbMacConfig(mac);
            if (!Send(m))
            {
                errStr = m.ErrInfo;
                result = false;
            }
            return result;
        }

        /// <summary>
        /// 获取Gate通信盒目的MAC
        /// </summary>
        /// <returns></returns>
        public byte[] Gate_Ctrb_GetMac(out string errStr)
        {
            errStr = "";
            // Null on failure. On success this is the array held by the reply message.
            byte[] mac = null;
            Gate_CtrbMacQuery m = new Gate_CtrbMacQuery();
            if (Send(m))
            {
                mac = m.ReceivedMessage.MAC;
            }
            else
            {
                errStr = m.ErrInfo;
            }
            return mac;
        }

        /// <summary>
        /// 设置IP参数
        /// </summary>
        /// <param name="ipParam"></param>
        /// <param name="errStr"></param>
        /// <returns></returns>
        public bool Gate_Ctrb_SetIP(Gate_IpParameter ipParam, out string errStr)
        {
            bool result = true;
            errStr = "";
            // The whole IP parameter object is sent in one message. Null is rejected or accepted
            // by Gate_CtrbIPConfig, not here.
            Gate_CtrbIPConfig m = new Gate_CtrbIPConfig(ipParam);
            if (!Send(m))
            {
                errStr = m.ErrInfo;
                result = false;
            }
            return result;
        }

        /// <summary>
        /// 获取IP参数
        /// </summary>
        /// <returns></returns>
        public Gate_IpParameter Gate_Ctrb_GetIP(out string errStr)
        {
            errStr = "";
            // Null on failure, otherwise the parameter object parsed from the reply.
            Gate_IpParameter ipParam = null;
            Gate_CtrbIPQuery m = new Gate_CtrbIPQuery();
            if (Send(m))
            {
                ipParam = m.ReceivedMessage.IPParam;
            }
            else
            {
                errStr = m.ErrInfo;
            }
            return ipParam;
        }
        /// <summary>
        /// 通信盒恢复默认参数设置
        /// </summary>
        /// <param name="errStr"></param>
        /// <returns></returns>
        public bool Gate_Ctrb_DefaultParam(out string errStr)
        {
            bool result = true;
            errStr = "";
            // Only the gate is reset. Local state such as the reader flags, isLrp8 and
            // ReaderProtocolVer keeps its previous values and may no longer match the gate
            // afterwards.
            Gate_CtrbDefaultParam m = new Gate_CtrbDefaultParam();
            if (!Send(m))
            {
                errStr = m.ErrInfo;
                result = false;
            }
            return result;
        }

        /// <summary>
        /// 设置模块类型
        /// </summary>
        /// <param name="protocol"></param>
        /// <param name="errStr"></param>
        /// <returns></returns>
        public bool Gate_Ctrb_SetModuleType(ProtocolVersion protocol, out string errStr)
        {
            bool result = true;
            errStr = "";
            // Changes the module type on the gate only. ReaderProtocolVer in this object is not
            // updated and must be set separately before using the protocol-dependent reader
            // methods.
            Gate_CtrbModuleTypeConfig m = new Gate_CtrbModuleTypeConfig(protocol);
            if (!Send(m))
            {
                errStr = m.ErrInfo;
                result = false;
            }
            return result;
        }

        /// <summary>
        /// 查询模块类型
        /// </summary>
        /// <param name="errStr"></param>
        /// <returns></returns>
        public ProtocolVersion Gate_Ctrb_GetModuleType(out string errStr)
        {
            errStr = "";
            // None is returned on failure.
            ProtocolVersion protocol = ProtocolVersion.None;
            Gate_CtrbModuleTypeQuery m = new Gate_CtrbModuleTypeQuery();
            if (Send(m))
            {
                protocol = m.ReceivedMessage.Protocol;
            }
            else
            {
                errStr = m.ErrInfo;
            }
            return protocol;
        }
        /// <summary>
        /// Gate通信盒应用程序升级
        /// </summary>
        /// <param name="package"></param>
        /// <param name="errStr"></param>
        /// <returns></returns>
        public bool Gate_Ctrb_UpdataApp(Gate_CtrbUpdataAppPackage package, out string errStr)
        {
            errStr = "";
            bool result = false;
            // The package is sent as one message, and its SerialNumber is kept for comparison with
            // the reply. result starts false, so only the fully matching path below returns true.
            Gate_CtrbUpdataApp m = new Gate_CtrbUpdataApp(package);
            if (Send(m))
            {
                // Success needs both the success flag and the echoed package serial number; either
                // failing gives the "SerialNumber error." text.
                if (m.ReceivedMessage.IsSuccessded)
                {
                    if (package.SerialNumber == m.ReceivedMessage.SerialNumber)
                    {
                        result = true;
                    }
                    else
                    {
                        errStr = "SerialNumber error.";
                    }
                }
                else
                {
                    errStr = "SerialNumber error.";
                }
            }
            else
            {
                errStr = m.ErrInfo;
            }
            return result;
        }
        /// <summary>
        /// 设置Eas告警参数信息
        /// </summary>
        /// <param name="param"></param>
        /// <param name="errStr"></param>
        /// <returns></returns>
        public bool Gate_SetEas(EasParameter param, out string errStr)
        {
            bool result = true;
            errStr = "";
            // Success is judged by Send alone, as for the other gate setters.
            Gate_EasConfig m = new Gate_EasConfig(param);
            if (!Send(m))
            {
                errStr = m.ErrInfo;
                result = false;
            }
            return result;
        }
        
        /// <summary>
        /// Gate版本查询
        /// </summary>
        /// <returns></returns>
        public string Gate_CtrbVersionQuery(out string errStr)
        {
            errStr = "";
            // Empty string on failure, and also when the gate reports an empty version; errStr
            // tells the two cases apart.
            string version = "";
            Gate_CtrbVersionQuery m = new Gate_CtrbVersionQuery();
            if (Send(m))
            {
                version = m.ReceivedMessage.Version;
            }
            else
            {
                errStr = m.ErrInfo;
            }
            return version;
        }


        /// <summary>
        /// 查询Eas告警参数信息
        /// </summary>
        /// <returns></returns>
        public EasParameter Gate_GetEas(out string errStr)
        {
            errStr = "";
            // Null on failure, otherwise the EAS parameters parsed from the reply.
            EasParameter param = null;
            Gate_EasQuery m = new Gate_EasQuery();
            if (Send(m))
            {
                param = m.ReceivedMessage.EasParam;
            }
            else
            {
                errStr = m.ErrInfo;
            }
            return param;
        }

        /// <summary>
        /// 设置Gate工作阅读器
        /// </summary>
        /// <param name="param"></param>
        /// <param name="errStr"></param>
        /// <returns></returns>
        public bool Gate_SetWorkReader(byte[] param, out string errStr)
        {
            errStr = "";
            // param must have at least three bytes, because bytes 1 and 2 are read after success.
            // A value of exactly 1 enables that reader; any other value disables it. Example: {x,
            // 1, 0} enables reader 1 only. The flags are left unchanged if Send fails.
            Gate_WorkReaderConfig m = new Gate_WorkReaderConfig(param);
            bool result = Send(m);
            if (result)
            {
                this.reader1Enable = param[1] == 1;
                this.reader2Enable = param[2] == 1;
            }
            else
            {
                errStr = m.ErrInfo;
            }
            return result;
        }

        /// <summary>
        /// 查询Gate工作阅读器
        /// </summary>
        /// <param name="errStr"></param>
        /// <returns></returns>
        public byte[] Gate_GetWorkReader(out string errStr)
        {
            errStr = "";
            byte[] param = null;
            Gate_WorkReaderQuery m = new Gate_WorkReaderQuery();
            if (Send(m))
            {
                // The reply refreshes the local reader flags the same way Gate_SetWorkReader does.
                // Calling this after connecting brings GetPowerList and TestLrp8 in line with the
                // gate's actual configuration.
                param = m.ReceivedMessage.ConfigParam;
                this.reader1Enable = param[1] == 1;
                this.reader2Enable = param[2] == 1;
            }
            else
            {
                errStr = m.ErrInfo;
            }
            return param;
        }

        /// <summary>
        /// 设置Gate的IR延时参数
        /// </summary>
        /// <param name="sec"></param>
        /// <param name="errStr"></param>
        /// <returns></returns>
        public bool Gate_SetIrDelay(byte sec, out string errStr)
        {
            bool result = true;
            errStr = "";
            // sec is one byte, so the delay can only range from 0 to 255.
            Gate_IrDelayConfig m = new Gate_IrDelayConfig(sec);
            if (!Send(m))
            {
                errStr = m.ErrInfo;
                result = false;
            }
            return result;
        }



        /// <summary>
        /// 获取Gate的IR的延时时间
        /// </summary>
        /// <param name="errStr"></param>
        /// <returns></returns>
        public byte Gate_GetIrDelay(out string errStr)
        {
            errStr = "";
            // 0 is returned on failure, which is also a valid delay, so callers must check errStr.
            byte sec = 0;
            Gate_IrDelayQuery m = new Gate_IrDelayQuery();
            if (Send(m))
            {
                sec = m.ReceivedMessage.Time;
            }
            else
            {
                errStr = m.ErrInfo;
            }
            return sec;
        }

        /// <summary>
        /// Gate手动模式开启关闭盘点
        /// </summary>
        /// <param name="isStart"></param>
        /// <param name="errStr"></param>
        /// <returns></returns>
        public bool Gate_ManualInventory(bool isStart, out string errStr)
        {
            bool result = true;
            errStr = "";
            // scanTag is updated before the command is sent and is not rolled back on failure.
            // Gate_ManualInventory(false) therefore stops a running scanTid thread even when the
            // gate cannot be reached.
            this.scanTag = isStart;
            Gate_ManualInventory m = new Gate_ManualInventory(isStart);
            if (!Send(m))
            {
                errStr = m.ErrInfo;
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Gate扫描TID
        /// </summary>
        /// <returns></returns>
        public bool ScanTID(uint antenna, bool isLoop, byte maxLenght, out string errStr)
        {
            bool result = true;
            errStr = "";
            // For LRP nothing is sent here. A new thread runs scanTid with the antenna mask, and
            // this method returns true at once; only a failure to create or start the thread is
            // logged and reported. A Thread is a foreground thread by default, so it keeps running
            // until scanTag becomes false.
            if (readerProtocolVer == ProtocolVersion.LRP)
            {
                this.scanTag = true;
                try
                {
                    System.Threading.Thread t = new System.Threading.Thread(scanTid);
                    t.Start(antenna);
                    result = true;
                }
                catch (Exception e)
                {
                    Log.Error(e.Message);
                    errStr = e.Message;
                    result = false;
                }
            }
            else if (readerProtocolVer == ProtocolVersion.ZALTAZO)
            {
                List<byte> antList = new List<byte>();
                // For ZALTAZO the mask is passed on as a byte, so only the low 8 bits reach the
                // reader.
                if ((antenna & 0x01) != 0) antList.Add(0x00);
                if ((antenna & 0x02) != 0) antList.Add(0x01);
                if ((antenna & 0x04) != 0) antList.Add(0x02);
                if ((antenna & 0x08) != 0) antList.Add(0x03);
                if(result)
                 {
                    // Builds one ZALTAZO inventory for the masked antennas, with isLoop passed
                    // through, and forwards it to reader address 1 in pass-through form.
                    Protocol.ZALTAZO.ScanTagParameter p = new Protocol.ZALTAZO.ScanTagParameter();
                    p.Antenna = (byte)antenna;
                    p.IsLoop = isLoop;
                    // A 2-byte TID parameter with the second byte set to 6 is passed to the ZALTAZO
                    // inventory message. Its meaning is defined by that message.
                    p.TidParameter = new byte[2];
                    p.TidParameter[1] = 6;
                    PortalAPI.Protocol.ZALTAZO.MsgTagInventory m = new Protocol.ZALTAZO.MsgTagInventory(p);
                    Gate_PassingMessages cm = new Gate_PassingMessages(ProtocolVersion.ZALTAZO, 1, m);
                    if (!Send(cm))
                    {
                        // On failure the reply's ConfigResult, formatted as two hex digits, is
                        // given to getErrInfo so that the sub-message fills its ErrInfo before it
                        // is copied. If there is no sub-message, reading ErrInfo throws and the
                        // empty catch leaves errStr empty, while result still becomes false.
                        try
                        {
                            if (cm.ReceivedMessage.SubMessage != null)
                                (cm.ReceivedMessage.SubMessage as Protocol.ZALTAZO.MsgTagInventory).getErrInfo((cm.ReceivedMessage.SubMessage as Protocol.ZALTAZO.MsgTagInventory).ReceivedMessage.ConfigResult.ToString("X2"));
                            errStr = cm.ReceivedMessage.SubMessage.ErrInfo;
                        }
                        catch (Exception)
                        {
                        }
                        result = false;
                    }
                }
            }
            // Protocols other than LRP and ZALTAZO fall through and return true without sending
            // anything.
            return result;
        }
        /// <summary>
        /// Thread body started by ScanTID. The boxed mask is converted to a byte and expanded into
        /// zero-based antenna indices. For example, 0x05 gives antennas 0 and 2, and 0 gives an
        /// empty list, so the loop only yields until scanTag is cleared.
        /// </summary>
        private void scanTid(object obj)
        {
            byte antenna = Convert.ToByte(obj);
            List<byte> antennas = new List<byte>();
            if ((antenna & 0x01) > 0) antennas.Add(0);
            if ((antenna & 0x02) > 0) antennas.Add(1);
            if ((antenna & 0x04) > 0) antennas.Add(2);
            if ((antenna & 0x08) > 0) antennas.Add(3);
            if ((antenna & 0x10) > 0) antennas.Add(4);
            if ((antenna & 0x20) > 0) antennas.Add(5);
            if ((antenna & 0x40) > 0) antennas.Add(6);
            if ((antenna & 0x80) > 0) antennas.Add(7);
            // Each pass selects one antenna with WorkAntennaConfig, then reads the TID bank from
            // offset 0 with length 6 through reader address 1. A failed antenna switch skips the
            // read for that antenna, and the round continues with the next one.
            while (scanTag)
            {
                foreach (byte ant in antennas)
                {
                    if (!scanTag)
                    {
                        break;
                    }
                    WorkAntennaConfig m = new WorkAntennaConfig(ant);
                    Gate_PassingMessages cm = new Gate_PassingMessages(ProtocolVersion.LRP, 1, m);
                    if (Send(cm))
                    {
                        ReadTagParameter para = new ReadTagParameter();
                        para.MemoryBank = MemoryBank.TIDMemory;
                        para.MemoryBankPtr = 0;
                        para.MemoryBankLen = 6;
                        // readerProtocolVer is checked again on every pass. If it is changed away
                        // from LRP while the thread runs, antennas are still switched but no reads
                        // are made.
                        if (readerProtocolVer == ProtocolVersion.LRP)
                        {
                            ReadTag mRT = new ReadTag(para);
                            Gate_PassingMessages cmRT = new Gate_PassingMessages(ProtocolVersion.LRP, 1, mRT);
                            if (Send(cmRT))
                            {
                                if (cmRT.ReceivedMessage.SubMessage is ReadTag)
                                {
                                    try
                                    {
                                        // Exceptions while reading the reply, such as a missing
                                        // TagData or TID, are swallowed so that one bad reply does
                                        // not end the thread. The event is raised only if scanTag
                                        // is still true, so no tag is reported after a stop that
                                        // arrives during the read.
                                        int tidLength = (cmRT.ReceivedMessage.SubMessage as ReadTag).ReceivedMessage.TagData.TID.Length;
                                        Console.WriteLine(tidLength);
                                        if (this.scanTag && this.OnTagDataReceived!=null)
                                            OnTagDataReceived(this.ReaderName, (cmRT.ReceivedMessage.SubMessage as ReadTag).ReceivedMessage.TagData);
                                    }
                                    catch
                                    { }
                                }
                            }
                        }
                    }
                }
                // Yields the processor between full rounds. There is no delay, so rounds run back
                // to back while scanning.
                System.Threading.Thread.Yield();
            }
        }

        /// <summary>
        /// Gate设置阅读器工作模式
        /// </summary>
        /// <param name="param"></param>
        /// <param name="errStr"></param>
        /// <returns></returns>
        public bool Gate_SetInventoryMode(GateInventoryModeParameter param, out string errStr)
        {
            bool result = true;
            errStr = "";
            // The inventory mode parameter object is sent as a whole, and success is judged by
            // Send alone.
            Gate_InventoryModeConfig m = new Gate_InventoryModeConfig(param);
            if (!Send(m))
            {
                errStr = m.ErrInfo;
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Gate查询阅读器工作模式
        /// </summary>
        /// <param name="address"></param>
        /// <param name="errStr"></param>
        /// <returns></returns>
        public GateInventoryModeParameter Gate_GetInventoryMode(byte address, out string errStr)
        {
            errStr = "";
            GateInventoryModeParameter param = null;
            // address chooses which reader's mode the gate reports. The result is null on failure.
            Gate_InventoryModeQuery m = new Gate_InventoryModeQuery(address);
            if (Send(m))
            {
                param = m.ReceivedMessage.GateInventoryModeParam;
            }
            else
            {
                errStr = m.ErrInfo;
            }
            return param;
        }

        /// <summary>
        /// 设置人流量参数
        /// </summary>
        /// <param name="param"></param>
        /// <param name="errStr"></param>
        /// <returns></returns>
        public bool Gate_SetPeopleCount(Gate_PeopleCountConfigParameter param, out string errStr)
        {
            bool result = true;
            errStr = "";
            // Success is judged by Send alone. The query below returns a different parameter type
            // from the one this setter accepts.
            Gate_PeopleCountConfig m = new Gate_PeopleCountConfig(param);
            if (!Send(m))
            {
                errStr = m.ErrInfo;
                result = false;
            }
            return result;
        }

        /// <summary>
        /// 获取人流量参数
        /// </summary>
        /// <param name="errStr"></param>
        /// <returns></returns>
        public Gate_PeopleCountQueryParameter Gate_GetPeopleCount(out string errStr)
        {
            errStr = "";
            Gate_PeopleCountQueryParameter param = null;
            // Null on failure, otherwise the people-count data from the reply.
            Gate_PeopleCountQuery m = new Gate_PeopleCountQuery();
            if (Send(m))
            {
                param = m.ReceivedMessage.Gate_PeopleCountParam;
            }
            else
            {
                errStr = m.ErrInfo;
            }
            return param;
        }

        /// <summary>
        /// 设置Gate的人流量模式
        /// </summary>
        /// <param name="bufMode"></param>
        /// <param name="errStr"></param>
        /// <returns></returns>
        public bool Gate_SetBufMode(Gate_BufModeInfo bufMode, out string errStr)
        {
            bool result = true;
            errStr = "";
            // Success is judged by Send alone, as for the other gate setters.
            Gate_BufModeConfig m = new Gate_BufModeConfig(bufMode);
            if (!Send(m))
            {
                errStr = m.ErrInfo;
                result = false;
            }
            return result;
        }

        /// <summary>
        /// 查询Gate的人流量模式
        /// </summary>
        /// <returns></returns>
        public Gate_BufModeInfo Gate_GetBufMode(out string errStr)
        {
            errStr = "";
            // Null on failure, otherwise the buffer mode parsed from the reply.
            Gate_BufModeQuery m = new Gate_BufModeQuery();
            Gate_BufModeInfo param = null;
            if (Send(m))
            {
                param = m.ReceivedMessage.BufMode;
            }
            else
            {
                errStr = m.ErrInfo;
            }
            return param;
        }
        /// <summary>
        /// 设置Gate的服务器通道主机作为客户端的参数
        /// </summary>
        /// <param name="param"></param>
        /// <param name="errStr"></param>
        /// <returns></returns>
        public bool Gate_SetReaderClient(Gate_ReaderClientParameter param, out string errStr)
        {
            bool result = true;
            errStr = "";
            // Configures how the gate's server channel connects out as a client; success is judged
            // by Send alone.
            Gate_ReaderClientConfig m = new Gate_ReaderClientConfig(param);
            if (!Send(m))
            {
                errStr = m.ErrInfo;
                result = false;
            }
            return result;
        }

        /// <summary>
        /// 查询Gate的服务器通道主机作为客户端的参数
        /// </summary>
        /// <param name="errStr"></param>
        /// <returns></returns>
        public Gate_ReaderClientParameter Gate_GetReaderClient(out string errStr)
        {
            errStr = "";
            Gate_ReaderClientParameter param = null;
            // Null on failure.
            Gate_ReaderClientQuery m = new Gate_ReaderClientQuery();
            if (Send(m))
            {
                param = m.ReceivedMessage.Gate_ReaderClientParam;
            }
            else
            {
                errStr = m.ErrInfo;
            }
            return param;
        }

        /// <summary>
        /// 设置Gate的通用输出端口
        /// </summary>
        /// <param name="port"></param>
        /// <param name="level"></param>
        /// <param name="errStr"></param>
        /// <returns></returns>
        public bool Gate_SetGpo(byte port, byte level, out string errStr)
        {
            bool result = true;
            errStr = "";
            // port and level are passed as raw bytes. Their valid ranges are checked, if at all,
            // by Gate_GpoConfig or the gate.
            Gate_GpoConfig m = new Gate_GpoConfig(port, level);
            if (!Send(m))
            {
                errStr = m.ErrInfo;
                result = false;
            }
            return result;
        }


        /// <summary>
        /// 查询Gate的通用输入端口
        /// </summary>
        /// <param name="port"></param>
        /// <param name="errStr"></param>
        /// <returns></returns>
        public Dictionary<byte, byte> Gate_GetGpi(byte port, out string errStr)
        {
            errStr = "";
            Dictionary<byte, byte> param = null;
            // The result holds exactly one entry, keyed by the port given in the reply rather than
            // the requested port, with that port's level. It is null on failure.
            Gate_GpiQuery m = new Gate_GpiQuery(port);
            if (Send(m))
            {
                param = new Dictionary<byte, byte>();
                param.Add(m.ReceivedMessage.Port, m.ReceivedMessage.Level);
            }
            else
            {
                errStr = m.ErrInfo;
            }
            return param;
        }


        /// <summary>
        /// 设置线圈触发延时和触发电平
        /// </summary>
        /// <param name="param"></param>
        /// <param name="errStr"></param>
        /// <returns></returns>
        public bool Gate_SetGpiTrigger(Gate_GpiTriggerParameter param, out string errStr)
        {
            bool result = true;
            errStr = "";
            // Trigger delay and level for a coil input; success is judged by Send alone.
            Gate_GpiTriggerConfig m = new Gate_GpiTriggerConfig(param);
            if (!Send(m))
            {
                errStr = m.ErrInfo;
                result = false;
            }
            return result;
        }


        /// <summary>
        /// 查询线圈触发延时和触发电平
        /// </summary>
        /// <param name="port"></param>
        /// <returns></returns>
        public Gate_GpiTriggerParameter Gate_GetGpiTrigger(byte port, out string errStr)
        {
            errStr = "";
            Gate_GpiTriggerParameter param = null;
            // port selects which input's trigger settings are returned; null on failure.
            Gate_GpiTriggerQuery m = new Gate_GpiTriggerQuery(port);
            if (Send(m))
            {
                param = m.ReceivedMessage.Gate_GpiTriggerParam;
            }
            else
            {
                errStr = m.ErrInfo;
            }
            return param;
        }
        /// <summary>
        /// 设置触发方式参数
        /// </summary>
        /// <param name="param"></param>
        /// <param name="errStr"></param>
        /// <returns></returns>
        public bool Gate_SetTriggerFrame(Gate_TriggerFrameParameter param, out string errStr)
        {
            bool result = true;
            errStr = "";
            // Success is judged by Send alone, as for the other gate setters.
            Gate_TriggerFrameConfig m = new Gate_TriggerFrameConfig(param);
            if (!Send(m))
            {
                errStr = m.ErrInfo;
                result = false;
            }
            return result;
        }

        /// <summary>
        /// 查询触发方式参数
        /// </summary>
        /// <param name="protocol"></param>
        /// <returns></returns>
        public Gate_TriggerFrameParameter Gate_GetTriggerFrame(byte protocol, out string errStr)
        {
            errStr = "";
            Gate_TriggerFrameParameter param = null;
            // protocol is a raw byte selecting which trigger frame setting the gate reports; null
            // on failure.
            Gate_TriggerFrameQuery m = new Gate_TriggerFrameQuery(protocol);
            if (Send(m))
            {
                param = m.ReceivedMessage.Gate_TriggerFrameParam;
            }
            else
            {
                errStr = m.ErrInfo;
            }
            return param;
        }

        /// <summary>
        /// 设置进出方向参数
        /// </summary>
        /// <param name="param"></param>
        /// <param name="errStr"></param>
        /// <returns></returns>
        public bool Gate_SetTriggerInOut(IODirectionParameter[] param, out string errStr)
        {
            bool result = true;
            errStr = "";
            // The whole direction array is sent in one message, so entries left out of it are not
            // preserved by this call.
            Gate_TriggerInOutConfig m = new Gate_TriggerInOutConfig(param);
            if (!Send(m))
            {
                errStr = m.ErrInfo;
                result = false;
            }
            return result;
        }

        /// <summary>
        /// 查询进出方向参数
        /// </summary>
        /// <param name="errStr"></param>
        /// <returns></returns>
        public IODirectionParameter[] Gate_GetTriggerInOut(out string errStr)
        {
            errStr = "";
            IODirectionParameter[] param = null;
            // Null on failure, otherwise the direction array from the reply.
            Gate_TriggerInOutQuery m = new Gate_TriggerInOutQuery();
            if (Send(m))
            {
                param = m.ReceivedMessage.IODirectionParam;
            }
            else
            {
                errStr = m.ErrInfo;
            }
            return param;
        }

        /// <summary>
        /// 设置EAS匹配规则参数
        /// </summary>
        /// <param name="param"></param>
        /// <param name="errStr"></param>
        /// <returns></returns>
        public bool Gate_SetEasMaskMatch(EasMatchParameter param, out string errStr)
        {
            bool result = true;
            errStr = "";
            // One match rule per call; the rule's own fields identify which slot it fills.
            Gate_EasMaskMatchConfig m = new Gate_EasMaskMatchConfig(param);
            if (!Send(m))
            {
                errStr = m.ErrInfo;
                result = false;
            }
            return result;
        }


        /// <summary>
        /// 查询EAS匹配规则参数
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public EasMatchParameter Gate_GetEasMaskMatch(byte index, out string errStr)
        {
            errStr = "";
            EasMatchParameter param = null;
            // index selects which stored match rule is returned; null on failure.
            Gate_EasMaskMatchQuery m = new Gate_EasMaskMatchQuery(index);
            if (Send(m))
            {
                param = m.ReceivedMessage.EasMatchParam;
            }
            else
            {
                errStr = m.ErrInfo;
            }
            return param;
        }


        /// <summary>
        /// 智能柜开始阅读
        /// </summary>
        /// <param name="portNum"></param>
        /// <param name="loopCount">如果为0xff,则一直循环</param>
        /// <param name="errStr"></param>
        /// <returns></returns>
        public bool SmartContainer_Inventory(UInt16 portNum, byte loopCount, out string errStr)
        {
            bool result = true;
            errStr = "";
            // true starts the inventory. Tags read while it runs arrive as
            // Gate_RxdTagData_SmartContainer notifications and are raised through
            // OnTagDataReceived.
            Gate_SmartContainerInventory m = new Gate_SmartContainerInventory(true, portNum, loopCount);
            if (!Send(m))
            {
                errStr = m.ErrInfo;
                result = false;
            }
            return result;
        }

        /// <summary>
        /// 智能柜盘点停止
        /// </summary>
        /// <returns></returns>
        public bool SmartContainer_StopInventory(out string errStr)
        {
            bool result = true;
            errStr = "";
            // Stop uses the same message type with start set to false and zeroed port and count.
            // IsReturn is cleared, matching the link-confirm echo in the notification handler.
            Gate_SmartContainerInventory m = new Gate_SmartContainerInventory(false, 0, 0);
            m.IsReturn = false;
            if (!Send(m))
            {
                errStr = m.ErrInfo;
                result = false;
            }
            return result;
        }

        /// <summary>
        /// 设置智能柜阅读器配置
        /// </summary>
        /// <param name="param"></param>
        /// <param name="errStr"></param>
        /// <returns></returns>
        public bool SmartContainer_SetInventoryPorts(InventoryPortsParameter param, out string errStr)
        {
            bool result = true;
            errStr = "";
            // Only Time and Ports of the parameter object are sent, so param must not be null.
            Gate_InventoryPortConfig m = new Gate_InventoryPortConfig(param.Time, param.Ports);
            if (!Send(m))
            {
                errStr = m.ErrInfo;
                result = false;
            }
            return result;
        }

        /// <summary>
        /// 查询智能柜阅读器配置
        /// </summary>
        /// <param name="errStr"></param>
        /// <returns></returns>
        public InventoryPortsParameter SmartContainer_GetInventoryPorts(out string errStr)
        {
            errStr = "";
            InventoryPortsParameter param = null;
            Gate_InventoryPortQuery m = new Gate_InventoryPortQuery();
            if (Send(m))
            {
                // A new parameter object is assembled from the two reply fields. It is null on
                // failure.
                param = new InventoryPortsParameter();
                param.Time = m.ReceivedMessage.InventoryTime;
                param.Ports = m.ReceivedMessage.InventoryPorts;
            }
            else
            {
                errStr = m.ErrInfo;
            }
            return param;
        }

        /// <summary>
        /// 功率可变时获取功率列表
        /// </summary>
        /// <param name="errStr"></param>
        /// <returns></returns>
        public Dictionary<byte, Dictionary<byte, byte>> GetPowerList(out string errStr)
        {
            errStr = "";
            // Builds a table keyed by reader address (1 or 2) whose values map antenna number to
            // power. Only enabled readers are queried, each independently, so a failure on one
            // still leaves the other's entry in the table. errStr keeps the most recent failure
            // and is not cleared by a later success. With neither reader enabled, or an unhandled
            // protocol, the table is empty.
            Dictionary<byte, Dictionary<byte, byte>> powerTable = new Dictionary<byte, Dictionary<byte, byte>>();
            switch (this.ReaderProtocolVer)
            {
                case ProtocolVersion.ZALTAZO:
                    if (this.reader1Enable)
                    {
                        PortalAPI.Protocol.ZALTAZO.MsgPowerQuery m = new Protocol.ZALTAZO.MsgPowerQuery();
                        Gate_PassingMessages cm = new Gate_PassingMessages(this.ReaderProtocolVer, 1, m);
                        // IsReturn is set explicitly only for the reader-1 ZALTAZO query; the
                        // reader-2 query below leaves the wrapper's default.
                        cm.IsReturn = true;
                        if (Send(cm))
                        {
                            if (cm.ReceivedMessage.SubMessage.StatusCode == MsgStatusCode.MsgStatusCode_Normal)
                            {
                                Dictionary<Byte, Byte> powerList = (cm.ReceivedMessage.SubMessage as Protocol.ZALTAZO.MsgPowerQuery).ReceivedMessage.PowerList;
                                powerTable.Add(1, powerList);
                            }
                            else
                            {
                                errStr = cm.ReceivedMessage.SubMessage.ErrInfo;
                            }
                        }
                        else
                        {
                            errStr = cm.ErrInfo;
                        }
                    }
                    if (this.reader2Enable)
                    {
                        Protocol.ZALTAZO.MsgPowerQuery m = new Protocol.ZALTAZO.MsgPowerQuery();
                        Gate_PassingMessages cm = new Gate_PassingMessages(this.ReaderProtocolVer, 2, m);
                        if (Send(cm))
                        {
                            if (cm.ReceivedMessage.SubMessage.StatusCode == MsgStatusCode.MsgStatusCode_Normal)
                            {
                                Dictionary<Byte, Byte> powerList = (cm.ReceivedMessage.SubMessage as Protocol.ZALTAZO.MsgPowerQuery).ReceivedMessage.PowerList;
                                powerTable.Add(2, powerList);
                            }
                            else
                            {
                                errStr = cm.ReceivedMessage.SubMessage.ErrInfo;
                            }
                        }
                        else
                        {
                            errStr = cm.ErrInfo;
                        }
                    }
                    break;
                case ProtocolVersion.LRP:
                    if (this.reader1Enable)
                    {
                        // isLrp8 chooses between the 8-antenna and the 4-antenna LRP query. It is
                        // true only after TestLrp8 has detected an 8-antenna reply, so skipping
                        // TestLrp8 always uses the 4-antenna path.
                        if (this.isLrp8)
                        {
                            Protocol.LRP.PowerQuery8Ant m = new Protocol.LRP.PowerQuery8Ant();
                            Gate_PassingMessages cm = new Gate_PassingMessages(this.ReaderProtocolVer, 1, m);
                            if (Send(cm))
                            {
                                if (cm.ReceivedMessage.SubMessage.StatusCode == MsgStatusCode.MsgStatusCode_Normal)
                                {
                                    Dictionary<Byte, Byte> powerList = new Dictionary<byte, byte>();
                                    // A single-value reply is copied to antennas 1 to 8. Otherwise
                                    // each byte gets the next antenna number, starting from 1.
                                    // Example: {20} gives antennas 1 to 8 all at 20, while {20,
                                    // 22, 25} gives 1→20, 2→22, 3→25.
                                    if ((cm.ReceivedMessage.SubMessage as Protocol.LRP.PowerQuery8Ant).ReceivedMessage.Power.Length == 1)
                                    {
                                        for (int j = 1; j <= 8; j++)
                                        {
                                            powerList.Add((byte)j, (cm.ReceivedMessage.SubMessage as Protocol.LRP.PowerQuery8Ant).ReceivedMessage.Power[0]);
                                        }
                                    }
                                    else
                                    {
                                        byte[] powerInfo = (cm.ReceivedMessage.SubMessage as Protocol.LRP.PowerQuery8Ant).ReceivedMessage.Power;
                                        byte sequence = 1;
                                        foreach (byte i in powerInfo)
                                        {
                                            powerList.Add(sequence, i);
                                            sequence++;
                                        }
                                    }
                                    powerTable.Add(1, powerList);
                                }
                                else
                                {
                                    errStr = cm.ReceivedMessage.SubMessage.ErrInfo;
                                }
                            }
                            else
                            {
                                errStr = cm.ErrInfo;
                            }
                        }
                        else
                        {
                            Protocol.LRP.PowerQuery m = new Protocol.LRP.PowerQuery();
                            Gate_PassingMessages cm = new Gate_PassingMessages(this.ReaderProtocolVer, 1, m);
                            if (Send(cm))
                            {
                                if (cm.ReceivedMessage.SubMessage.StatusCode == MsgStatusCode.MsgStatusCode_Normal)
                                {
                                    Dictionary<Byte, Byte> powerList = new Dictionary<byte, byte>();
                                    // Same expansion as the 8-antenna path, but only to four
                                    // antennas: a reply of {30} becomes antennas 1 to 4 at 30.
                                    if ((cm.ReceivedMessage.SubMessage as Protocol.LRP.PowerQuery).ReceivedMessage.Power.Length == 1)
                                    {
                                        for (int j = 1; j <= 4; j++)
                                        {
                                            powerList.Add((byte)j, (cm.ReceivedMessage.SubMessage as Protocol.LRP.PowerQuery).ReceivedMessage.Power[0]);
                                        }
                                    }
                                    else
                                    {
                                        byte[] powerInfo = (cm.ReceivedMessage.SubMessage as Protocol.LRP.PowerQuery).ReceivedMessage.Power;
                                        byte sequence = 1;
                                        foreach (byte i in powerInfo)
                                        {
                                            powerList.Add(sequence, i);
                                            sequence++;
                                        }
                                    }
                                    powerTable.Add(1, powerList);
                                }
                                else
                                {
                                    errStr = cm.ReceivedMessage.SubMessage.ErrInfo;
                                }
                            }
                            else
                            {
                                errStr = cm.ErrInfo;
                            }
                        }
                    }
                    // Reader 2 repeats the reader-1 logic with pass-through address 2 and table
                    // key 2.
                    if (this.reader2Enable)
                    {
                        if (this.isLrp8)
                        {
                            Protocol.LRP.PowerQuery8Ant m = new Protocol.LRP.PowerQuery8Ant();
                            Gate_PassingMessages cm = new Gate_PassingMessages(this.ReaderProtocolVer, 2, m);
                            if (Send(cm))
                            {
                                if (cm.ReceivedMessage.SubMessage.StatusCode == MsgStatusCode.MsgStatusCode_Normal)
                                {
                                    Dictionary<Byte, Byte> powerList = new Dictionary<byte, byte>();
                                    if ((cm.ReceivedMessage.SubMessage as Protocol.LRP.PowerQuery8Ant).ReceivedMessage.Power.Length == 1)
                                    {
                                        for (int j = 1; j <= 8; j++)
                                        {
                                            powerList.Add((byte)j, (cm.ReceivedMessage.SubMessage as Protocol.LRP.PowerQuery8Ant).ReceivedMessage.Power[0]);
                                        }
                                    }
                                    else
                                    {
                                        byte[] powerInfo = (cm.ReceivedMessage.SubMessage as Protocol.LRP.PowerQuery8Ant).ReceivedMessage.Power;
                                        byte sequence = 1;
                                        foreach (byte i in powerInfo)
                                        {
                                            powerList.Add(sequence, i);
                                            sequence++;
                                        }
                                    }
                                    powerTable.Add(2, powerList);
                                }
                                else
                                {
                                    errStr = cm.ReceivedMessage.SubMessage.ErrInfo;
                                }
                            }
                            else
                            {
                                errStr = cm.ErrInfo;
                            }
                        }
                        else
                        {
                            Protocol.LRP.PowerQuery m = new Protocol.LRP.PowerQuery();
                            Gate_PassingMessages cm = new Gate_PassingMessages(this.ReaderProtocolVer, 2, m);
                            if (Send(cm))
                            {
                                if (cm.ReceivedMessage.SubMessage.StatusCode == MsgStatusCode.MsgStatusCode_Normal)
                                {
                                    Dictionary<Byte, Byte> powerList = new Dictionary<byte, byte>();
                                    if ((cm.ReceivedMessage.SubMessage as Protocol.LRP.PowerQuery).ReceivedMessage.Power.Length == 1)
                                    {
                                        for (int j = 1; j <= 4; j++)
                                        {
                                            powerList.Add((byte)j, (cm.ReceivedMessage.SubMessage as Protocol.LRP.PowerQuery).ReceivedMessage.Power[0]);
                                        }
                                    }
                                    else
                                    {
                                        byte[] powerInfo = (cm.ReceivedMessage.SubMessage as Protocol.LRP.PowerQuery).ReceivedMessage.Power;
                                        byte sequence = 1;
                                        foreach (byte i in powerInfo)
                                        {
                                            powerList.Add(sequence, i);
                                            sequence++;
                                        }
                                    }
                                    powerTable.Add(2, powerList);
                                }
                                else
                                {
                                    errStr = cm.ReceivedMessage.SubMessage.ErrInfo;
                                }
                            }
                            else
                            {
                                errStr = cm.ErrInfo;
                            }
                        }
                    }
                    break;
                case ProtocolVersion.RRP:
                    if (this.reader1Enable)
                    {
                        PortalAPI.Protocol.RRP.MsgPowerQuery m = new Protocol.RRP.MsgPowerQuery();
                        Gate_PassingMessages cm = new Gate_PassingMessages(this.ReaderProtocolVer, 1, m);
                        if (Send(cm))
                        {
                            if (cm.ReceivedMessage.SubMessage.StatusCode == MsgStatusCode.MsgStatusCode_Normal)
                            {
                                // RRP returns a power structure per antenna. ReadPower is divided
                                // by 100 with integer division and stored, so 3050 becomes 30, and
                                // the antenna keys are kept exactly as RRP reports them.
                                Dictionary<Byte, PortalAPI.Protocol.RRP.PowerInfo> powerList = (cm.ReceivedMessage.SubMessage as PortalAPI.Protocol.RRP.MsgPowerQuery).ReceivedMessage.PowerList;
                                Dictionary<Byte, Byte> powerDictionary = new Dictionary<byte, byte>();
                                foreach (Byte key in powerList.Keys)
                                {
                                    powerDictionary.Add(key, (byte)(powerList[key].ReadPower / 100));
                                }
                                powerTable.Add(1, powerDictionary);
                            }
                            else
                            {
                                errStr = cm.ReceivedMessage.SubMessage.ErrInfo;
                            }
                        }
                        else
                        {
                            errStr = cm.ErrInfo;
                        }

                    }
                    if (this.reader2Enable)
                    {
                        // Same conversion for reader 2, stored under table key 2.
                        PortalAPI.Protocol.RRP.MsgPowerQuery m = new Protocol.RRP.MsgPowerQuery();
                        Gate_PassingMessages cm = new Gate_PassingMessages(this.ReaderProtocolVer, 2, m);
                        if (Send(cm))
                        {
                            if (cm.ReceivedMessage.SubMessage.StatusCode == MsgStatusCode.MsgStatusCode_Normal)
                            {
                                Dictionary<Byte, Protocol.RRP.PowerInfo> powerList = (cm.ReceivedMessage.SubMessage as Protocol.RRP.MsgPowerQuery).ReceivedMessage.PowerList;
                                Dictionary<Byte, Byte> powerDictionary = new Dictionary<byte, byte>();
                                foreach (Byte key in powerList.Keys)
                                {
                                    powerDictionary.Add(key, (byte)(powerList[key].ReadPower / 100));
                                }
                                powerTable.Add(2, powerDictionary);
                            }
                            else
                            {
                                errStr = cm.ReceivedMessage.SubMessage.ErrInfo;
                            }
                        }
                        else
                        {
                            errStr = cm.ErrInfo;
                        }
                    }
                    break;
            }
            return powerTable;
        }

        /// <summary>
        /// 功率可变时，设置功率列表
        /// </summary>
        /// <param name="powerList"></param>
        /// <param name="errStr"></param>
        /// <returns></returns>
        public bool SetPowerList(Dictionary<byte, Dictionary<byte, byte>> powerList, out string errStr)
        {
            errStr = "";
            bool result = true;
            // The outer key is used directly as the pass-through address, and the inner
            // dictionaries follow the layout GetPowerList returns. Every entry is attempted even
            // after a failure. Failures only turn result false and are logged, and errStr is never
            // filled here. An empty table sends nothing and returns true.
            switch (this.ReaderProtocolVer)
            {
                case ProtocolVersion.ZALTAZO:
                    foreach (byte key in powerList.Keys)
                    {
                        // ZALTAZO takes a reader's whole antenna-to-power dictionary in a single
                        // config message.
                        Protocol.ZALTAZO.MsgPowerConfig m = new Protocol.ZALTAZO.MsgPowerConfig(powerList[key]);
                        Gate_PassingMessages cm = new Gate_PassingMessages(ProtocolVersion.ZALTAZO, key, m);
                        if (Send(cm))
                        {
                            if (cm.ReceivedMessage.SubMessage.StatusCode != MsgStatusCode.MsgStatusCode_Normal)
                            {
                                result = false;
                            }
                        }
                        else
                        {
                            Log.Info(cm.ErrInfo);
                            result = false;
                        }
                    }
                    break;
                case ProtocolVersion.LRP:
                    foreach (byte key in powerList.Keys)
                    {
                        // LRP takes only the power values as a byte array, in the inner
                        // dictionary's enumeration order. The antenna keys are not sent, so the
                        // entries must be added from antenna 1 upward. Example: {1→30, 2→28}
                        // becomes {30, 28}.
                        byte[] power = new byte[powerList[key].Count];
                        int sequence = 0;
                        foreach (byte i in powerList[key].Keys)
                        {
                            power[sequence++] = powerList[key][i];
                        }
                        Protocol.LRP.PowerConfig m = new Protocol.LRP.PowerConfig(power);
                        Gate_PassingMessages cm = new Gate_PassingMessages(ProtocolVersion.LRP, key, m);
                        Log.Debug("LRP设置功率");
                        if (Send(cm))
                        {
                            if (cm.ReceivedMessage.SubMessage.StatusCode != MsgStatusCode.MsgStatusCode_Normal)
                            {
                                result = false;
                            }
                            else
                            {
                                Log.Debug("LRP设置功率成功");
                            }
                        }
                        else
                        {
                            Log.Info(cm.ErrInfo);
                            result = false;
                        }
                    }
                    break;
                case ProtocolVersion.RRP:
                    foreach (byte key in powerList.Keys)
                    {
                        // RRP is configured one antenna per message, so a reader with four entries
                        // costs four round trips. A byte power times 100 is at most 25500, which
                        // fits in UInt16.
                        foreach (byte ant in powerList[key].Keys)
                        {
                            // This is the inverse of the /100 in GetPowerList: 30 is sent as 3000
                            // for both arguments that take the power value.
                            PortalAPI.Protocol.RRP.MsgPowerConfig m = new PortalAPI.Protocol.RRP.MsgPowerConfig(true, true, ant, (UInt16)(powerList[key][ant] * 100), (UInt16)(powerList[key][ant] * 100));
                            Gate_PassingMessages cm = new Gate_PassingMessages(ProtocolVersion.RRP, key, m);
                            if (Send(cm))
                            {
                                if (cm.ReceivedMessage.SubMessage.StatusCode != MsgStatusCode.MsgStatusCode_Normal)
                                {
                                    result = false;
                                }
                            }
                            else
                            {
                                Log.Info(cm.ErrInfo);
                                result = false;
                            }
                        }
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// Gate设置IR使能
        /// </summary>
        /// <param name="enable"></param>
        /// <param name="errStr"></param>
        /// <returns></returns>
        public bool Set_IR_Enable(bool enable, out string errStr)
        {
            bool result = true;
            errStr = "";
            // Get_IR_Enable returns the raw byte rather than a bool, so callers compare its result
            // against these same two values.
            byte inable = (byte)(enable ? 0x01 : 0x00);
            Gate_IrEnableConfig m = new Gate_IrEnableConfig(inable);
            if (!Send(m))
            {
                errStr = m.ErrInfo;
                result = false;
            }
            return result;
        }

        /// <summary>
        /// 获取Gate的IR使能
        /// </summary>
        /// <param name="errStr"></param>
        /// <returns></returns>
        public byte Get_IR_Enable(out string errStr)
        {
            errStr = "";
            // 0 on failure, which reads the same as disabled, so callers must check errStr.
            byte enable = 0;
            Gate_IrEnableQuery m = new Gate_IrEnableQuery();
            if (Send(m))
            {
                enable = m.ReceivedMessage.Enable;
            }
            else
            {
                errStr = m.ErrInfo;
            }
            return enable;
        }

        /// <summary>
        /// 读取一轮标签的TID,需提前配置好天线，顺序，TID起始地址，TID长度
        /// </summary>
        /// <param name="errStr"></param>
        /// <returns></returns>
        public RxdTagData ReadTag(ReadTagParameter param, out string errStr)
        {
            errStr = "";
            RxdTagData tag = null;
            // Always uses LRP to reader address 1, regardless of ReaderProtocolVer. Returns null
            // if Send fails or if the reply's sub-message is not a ReadTag. Only the Send failure
            // fills errStr.
            Protocol.LRP.ReadTag m = new Protocol.LRP.ReadTag(param);
            Gate_PassingMessages cm = new Gate_PassingMessages(ProtocolVersion.LRP, 1, m);
            if (Send(cm))
            {
                if (cm.ReceivedMessage.SubMessage is Protocol.LRP.ReadTag)
                {
                    tag = (cm.ReceivedMessage.SubMessage as Protocol.LRP.ReadTag).ReceivedMessage.TagData;
                }
            }
            else
            {
                errStr = cm.ErrInfo;
            }
            return tag;
        }

        /// <summary>
        /// 设置阅读器射频链路配置参数
        /// </summary>
        /// <param name="profileid"></param>
        /// <returns></returns>
        public bool SetRFLinkProfile(byte profileid, out string errStr)
        {
            // Also fixed to LRP and reader address 1. Success requires the sub-message to be an
            // RfLinkProfileConfig with normal status. A reply of another type returns false with
            // an empty errStr.
            bool result = false;
            errStr = "";
            Protocol.LRP.RfLinkProfileConfig m = new PortalAPI.Protocol.LRP.RfLinkProfileConfig(profileid);
            Gate_PassingMessages cm = new Gate_PassingMessages(ProtocolVersion.LRP, 1, m);
            if (Send(cm))
            {
                if (cm.ReceivedMessage.SubMessage is Protocol.LRP.RfLinkProfileConfig)
                {
                    errStr = cm.ReceivedMessage.SubMessage.ErrInfo;
                    result = cm.ReceivedMessage.SubMessage.StatusCode == MsgStatusCode.MsgStatusCode_Normal;
                }
            }
            else
            {
                errStr = cm.ErrInfo;
            }
            return result;
        }

        /// <summary>
        /// 获取阅读器射频链路配置参数
        /// </summary>
        /// <returns></returns>
        public byte GetRFLinkProfile(out string errStr)
        {
            // 0xff is the not-obtained value. It is returned both when Send fails and when the
            // reply is of another type; only the first case sets errStr.
            byte profileid = 0xff;
            errStr = "";
            Protocol.LRP.RfLinkProfileQuery m = new PortalAPI.Protocol.LRP.RfLinkProfileQuery();
            Gate_PassingMessages cm = new Gate_PassingMessages(ProtocolVersion.LRP, 1, m);
            if (Send(cm))
            {
                if (cm.ReceivedMessage.SubMessage is Protocol.LRP.RfLinkProfileQuery)
                {
                    profileid = (cm.ReceivedMessage.SubMessage as Protocol.LRP.RfLinkProfileQuery).ReceivedMessage.ProfileID;
                }
            }
            else
            {
                errStr = cm.ErrInfo;
            }
            return profileid;
        }

        /// <summary>
        /// 获取阅读器当前频点
        /// </summary>
        /// <returns></returns>
        public FrequencyParameter GetFrequency(out string errStr)
        {
            errStr = "";
            FrequencyParameter freqParam = new FrequencyParameter();
            if (readerProtocolVer == ProtocolVersion.LRP)
            {
                Protocol.LRP.FrequencyQuery m = new Protocol.LRP.FrequencyQuery();
                Gate_PassingMessages cm = new Gate_PassingMessages(ProtocolVersion.LRP, 1, m);
                if (Send(cm))
                {
                    if (cm.ReceivedMessage.SubMessage is Protocol.LRP.FrequencyQuery)
                    {

                        // LRP band codes 1, 2 and 3 map to FCC, ETSI and CN1. The reply gives a
                        // start and an end index. After subtracting the band offset (7 for FCC,
                        // none for ETSI, 43 for CN1), every index in between is listed. Example
                        // for FCC: start 10 and end 12 give {3, 4, 5}. SetFrequency adds the same
                        // offsets back.
                        switch ((cm.ReceivedMessage.SubMessage as Protocol.LRP.FrequencyQuery).ReceivedMessage.FrequencyBand)
                        {
                            case 1:
                                freqParam.FrequencyBand = FrequencyArea.FCC;
                                byte startFCC = (byte)((cm.ReceivedMessage.SubMessage as Protocol.LRP.FrequencyQuery).ReceivedMessage.StartFreqIndex - 7);
                                byte endFCC = (byte)((cm.ReceivedMessage.SubMessage as Protocol.LRP.FrequencyQuery).ReceivedMessage.EndFreqIndex - 7);
                                freqParam.FrequencyList = new byte[endFCC - startFCC + 1];
                                int n = 0;
                                for (byte i = startFCC; i <= endFCC; i++)
                                {
                                    freqParam.FrequencyList[n++] = i;
                                }
                                break;
                            case 2:
                                freqParam.FrequencyBand = FrequencyArea.ETSI;
                                byte startETSI = (cm.ReceivedMessage.SubMessage as Protocol.LRP.FrequencyQuery).ReceivedMessage.StartFreqIndex;
                                byte endETSI = (cm.ReceivedMessage.SubMessage as Protocol.LRP.FrequencyQuery).ReceivedMessage.EndFreqIndex;
                                freqParam.FrequencyList = new byte[endETSI - startETSI + 1];
                                int m2 = 0;
                                for (byte i = startETSI; i <= endETSI; i++)
                                {
                                    freqParam.FrequencyList[m2++] = i;
                                }
                                break;
                            case 3:
                                freqParam.FrequencyBand = FrequencyArea.CN1;
                                byte startCN = (byte)((cm.ReceivedMessage.SubMessage as Protocol.LRP.FrequencyQuery).ReceivedMessage.StartFreqIndex - 43);
                                byte endCN = (byte)((cm.ReceivedMessage.SubMessage as Protocol.LRP.FrequencyQuery).ReceivedMessage.EndFreqIndex - 43);
                                freqParam.FrequencyList = new byte[endCN - startCN + 1];
                                int n2 = 0;
                                for (byte i = startCN; i <= endCN; i++)
                                {
                                    freqParam.FrequencyList[n2++] = i;
                                }
                                break;
                            case 4:
                                // Band code 4 yields null with a message. Any other code leaves
                                // the empty parameter created above, as does a reply of another
                                // message type or a failed Send, the last with errStr set.
                                freqParam = null;
                                errStr = "无法获取自定义频点";
                                break;
                        }
                    }
                }
                else
                {
                    errStr = cm.ErrInfo;
                }
            }
            else if (readerProtocolVer == ProtocolVersion.ZALTAZO)
            {
                // If the band query fails or returns another type, FCC is kept as the band with no
                // error reported. Only a transport failure of the frequency query sets errStr.
                FrequencyArea bandParam = FrequencyArea.FCC;
                Protocol.ZALTAZO.MsgFrequencyBandQuery m = new Protocol.ZALTAZO.MsgFrequencyBandQuery();
                Gate_PassingMessages cm = new Gate_PassingMessages(ProtocolVersion.ZALTAZO, 1, m);
                if (Send(cm))
                {
                    if (cm.ReceivedMessage.SubMessage is Protocol.ZALTAZO.MsgFrequencyBandQuery)
                    {
                        bandParam = (cm.ReceivedMessage.SubMessage as Protocol.ZALTAZO.MsgFrequencyBandQuery).ReceivedMessage.FrequencyBand;
                    }
                }
                Protocol.ZALTAZO.MsgFrequencyQuery m2 = new Protocol.ZALTAZO.MsgFrequencyQuery();
                Gate_PassingMessages cm2 = new Gate_PassingMessages(ProtocolVersion.ZALTAZO, 1, m2);
                if (Send(cm2))
                {
                    if (cm2.ReceivedMessage.SubMessage is Protocol.ZALTAZO.MsgFrequencyQuery)
                    {
                        // The band is copied onto the returned frequency parameter because the ZALTAZO
                        // frequency reply carries no band of its own.
                        freqParam = (cm2.ReceivedMessage.SubMessage as Protocol.ZALTAZO.MsgFrequencyQuery).ReceivedMessage.FrequencyParam;
                        freqParam.FrequencyBand = bandParam; 
                    }
                }
                else
                {
                    errStr = cm2.ErrInfo;
                }
            }
            return freqParam;
        }

        /// <summary>
        /// 设置阅读器频点
        /// </summary>
        /// <param name="freqParam"></param>
        /// <returns></returns>
        public bool SetFrequency(FrequencyParameter freqParam, out string errStr)
        {
            bool result = true;
            errStr = "";
            byte startFreq = 0;
            byte endFreq = 0;
            // The list is reduced to its minimum and maximum, and only those two go to LRP. A list
            // with gaps such as {2, 9} therefore becomes the whole range 2 to 9, and an empty list
            // gives 0 to 0. endFreq can start at 0 because it only ever grows to the true maximum.
            if (freqParam.FrequencyList.Length > 0) startFreq = freqParam.FrequencyList[0];
            for (int i = 0; i < freqParam.FrequencyList.Length; i++)
            {
                if (freqParam.FrequencyList[i] < startFreq) startFreq = freqParam.FrequencyList[i];
                if (freqParam.FrequencyList[i] > endFreq) endFreq = freqParam.FrequencyList[i];
            }
            byte freqArea = 1;
            // Offsets are added for the wire format, FCC +7 and CN1 +43, so FCC {3, 5} goes out as
            // 10 to 12. Any other band keeps code 1 and gets no offset. ZALTAZO below ignores
            // these values and sends the whole parameter.
            switch (freqParam.FrequencyBand)
            {
                case FrequencyArea.FCC:
                    freqArea = 1;
                    startFreq += 7;
                    endFreq += 7;
                    break;
                case FrequencyArea.ETSI:
                    freqArea = 2;
                    break;
                case FrequencyArea.CN1:
                    freqArea = 3;
                    startFreq += 43;
                    endFreq += 43;
                    break;
            }
            if (readerProtocolVer == ProtocolVersion.LRP)
            {
                Protocol.LRP.FrequencyConfig m = new Protocol.LRP.FrequencyConfig(freqArea, startFreq, endFreq);
                Gate_PassingMessages cm = new Gate_PassingMessages(ProtocolVersion.LRP, 1, m);
                if (Send(cm))
                {
                    if (cm.ReceivedMessage.SubMessage is Protocol.LRP.FrequencyConfig)
                    {
                        // Any ConfigResult other than 0x10 is treated as failure and reported
                        // through the sub-message's ErrInfo. A reply of another message type
                        // leaves result at its initial true.
                        if ((cm.ReceivedMessage.SubMessage as Protocol.LRP.FrequencyConfig).ReceivedMessage.ConfigResult != 0x10)
                        {
                            errStr = (cm.ReceivedMessage.SubMessage as Protocol.LRP.FrequencyConfig).ErrInfo;
                            result = false;
                        }
                        else
                        {
                            result = true;
                        }
                    }
                }
                else
                {
                    errStr = cm.ErrInfo;
                    result = false;
                }


            }
            else if (readerProtocolVer == ProtocolVersion.ZALTAZO)
            {
                // For ZALTAZO the band must be set first. The frequency list is sent only after the
                // band reply arrives as the expected message type.
                Protocol.ZALTAZO.MsgFrequencyBandConfig m_b = new Protocol.ZALTAZO.MsgFrequencyBandConfig(freqParam.FrequencyBand);
                Gate_PassingMessages cm_b = new Gate_PassingMessages(ProtocolVersion.ZALTAZO, 1, m_b);
                if (Send(cm_b))
                {
                    if (cm_b.ReceivedMessage.SubMessage is Protocol.ZALTAZO.MsgFrequencyBandConfig)
                    {
                        Protocol.ZALTAZO.MsgFrequencyConfig m_f = new Protocol.ZALTAZO.MsgFrequencyConfig(freqParam);
                        Gate_PassingMessages cm_f = new Gate_PassingMessages(ProtocolVersion.ZALTAZO, 1, m_f);
                        // The frequency step counts as success once Send succeeds; its reply
                        // status is not inspected.
                        if (Send(cm_f))
                        {
                            result = true;
                        }
                        else
                        {
                            errStr = cm_f.ErrInfo;
                            result = false;
                        }
                    }
                    else
                    {
                        errStr = cm_b.ReceivedMessage.SubMessage.ErrInfo;
                        result = false;
                    }
                }
                else
                {
                    errStr = cm_b.ErrInfo;
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Gate通信盒升级基频模块
        /// </summary>
        /// <returns></returns>
        public bool GateBasebandUpgrade(byte module, Gate_CtrbUpdataAppPackage package, out string errStr)
        {
            bool result = true;
            errStr = "";
            // Only ZALTAZO modules are handled. For any other protocol nothing is sent and true is
            // returned. module is the pass-through address of the reader being upgraded.
            if (readerProtocolVer == ProtocolVersion.ZALTAZO)
            {
                Protocol.ZALTAZO.MsgBasebandUpgrade m = new Protocol.ZALTAZO.MsgBasebandUpgrade(package);
                Gate_PassingMessages cm = new Gate_PassingMessages(ProtocolVersion.ZALTAZO, module, m);
                if (Send(cm))
                {
                    // Success requires the reply to be a MsgBasebandUpgrade with normal status.
                    // Otherwise its ConfigResult, formatted as two hex digits, is turned into
                    // ErrInfo before it is copied out.
                    if (cm.ReceivedMessage.SubMessage is Protocol.ZALTAZO.MsgBasebandUpgrade
                        && (cm.ReceivedMessage.SubMessage as Protocol.ZALTAZO.MsgBasebandUpgrade).StatusCode == MsgStatusCode.MsgStatusCode_Normal)
                    {
                        //升级成功
                    }
                    else
                    {
                        (cm.ReceivedMessage.SubMessage as Protocol.ZALTAZO.MsgBasebandUpgrade).getErrInfo((cm.ReceivedMessage.SubMessage as Protocol.ZALTAZO.MsgBasebandUpgrade).ReceivedMessage.ConfigResult.ToString("X2"));
                        errStr = (cm.ReceivedMessage.SubMessage as Protocol.ZALTAZO.MsgBasebandUpgrade).ErrInfo;
                        result = false;
                    }
                }
                else
                {
                    errStr = cm.ErrInfo;
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Gate通信盒让基频模块复位，需要进行链路确认
        /// </summary>
        /// <returns></returns>
        public bool ModuleReset(byte module, out string errStr)
        {
            bool result = true;
            errStr = "";
            // Only ZALTAZO; other protocols return true without sending. Success rests on Send
            // alone, because the pass-through reply is not examined.
            if (readerProtocolVer == ProtocolVersion.ZALTAZO)
            {
                Protocol.ZALTAZO.MsgReaderReset m = new Protocol.ZALTAZO.MsgReaderReset();
                Gate_PassingMessages cm = new Gate_PassingMessages(ProtocolVersion.ZALTAZO, module, m);
                if (Send(cm))
                {
                    //透传消息应答不做任何处理
                }
                else
                {
                    result = false;
                    errStr = cm.ErrInfo;
                }
            }
            return result;
        }

        /// <summary>
        /// 设置Gate的服务器模式IP端口参数
        /// </summary>
        /// <param name="param"></param>
        /// <param name="errStr"></param>
        /// <returns></returns>
        public bool SetServerParameter(RemoteServerParam param, out string errStr)
        {
            bool result = true;
            errStr = "";
            // Unlike the earlier setters, success also requires the message's own StatusCode to be
            // normal. errStr is copied even on success, so it may hold text when true is returned.
            // The three access-EPC methods below follow the same pattern.
            Gate_CtrbServerConfig m=new Gate_CtrbServerConfig(param);
            if (Send(m))
            {
                errStr = m.ErrInfo;
                result = m.StatusCode == MsgStatusCode.MsgStatusCode_Normal;
            }
            else
            {
                errStr = m.ErrInfo;
                result = false;
            }
            return result;
        }
        /// <summary>
        /// 添加访问过滤EPC
        /// </summary>
        /// <param name="epc"></param>
        /// <param name="errStr"></param>
        /// <returns></returns>
        public bool AddAccessEpc(byte[] epc, out string errStr)
        {
            bool result = true;
            errStr = "";
            // The EPC bytes are passed through unchanged; success again depends on both Send and
            // the message's status.
            Gate_AddAccessEpc m = new Gate_AddAccessEpc(epc);
            if (Send(m))
            {
                errStr = m.ErrInfo;
                result = m.StatusCode == MsgStatusCode.MsgStatusCode_Normal;
            }
            else
            {
                errStr = m.ErrInfo;
                result = false;
            }
            return result;
        }
        /// <summary>
        /// 访问过滤删除指定EPC
        /// </summary>
        /// <param name="epc"></param>
        /// <param name="errStr"></param>
        /// <returns></returns>
        public bool DeleteAccessEpc(byte[] epc, out string errStr)
        {
            bool result = true;
            errStr = "";
            // Removes one EPC from the gate's access filter, using the same success rule as
            // AddAccessEpc.
            Gate_DeleteAccessEpc m = new Gate_DeleteAccessEpc(epc);
            if (Send(m))
            {
                errStr = m.ErrInfo;
                result = m.StatusCode == MsgStatusCode.MsgStatusCode_Normal;
            }
            else
            {
                errStr = m.ErrInfo;
                result = false;
            }
            return result;
        }
        /// <summary>
        /// 清空访问过滤EPC
        /// </summary>
        /// <returns></returns>
        public bool CleanAccessEpc(out string errStr)
        {
            bool result = true;
            errStr = "";
            // Clears the whole access filter in one message, using the same success rule.
            Gate_CleanAccessEpc m = new Gate_CleanAccessEpc();
            if (Send(m))
            {
                errStr = m.ErrInfo;
                result = m.StatusCode == MsgStatusCode.MsgStatusCode_Normal;
            }
            else
            {
                errStr = m.ErrInfo;
                result = false;
            }
            return result;
        }
        /// <summary>
        /// 设置设备ID号
        /// </summary>
        /// <param name="deviceid"></param>
        /// <returns></returns>
        public bool SetDeviceID(byte[] deviceid, out string errStr)
        {
            bool result = true;
            errStr = "";
            // Success is judged by Send alone; the device ID bytes are passed to the command
            // unchanged.
            CMD_SetDeviceID m = new CMD_SetDeviceID(deviceid);
            if (!Send(m))
            {
                result = false;
                errStr = m.ErrInfo;
            }
            return result;
        }
        /// <summary>
        /// 获取设备ID号
        /// </summary>
        /// <returns></returns>
        public byte[] GetDeviceID(out string errStr)
        {
            errStr = "";
            // Returns null on failure; on success, the reply's DeviceID array.
            CMD_GetDeviceID m = new CMD_GetDeviceID();
            if (Send(m))
            {
               return m.ReceivedMessage.DeviceID;
            }
            else
            {
                errStr = m.ErrInfo;
                return null;
            }
        }
        public void TestLrp8()
        {
            // Probes with the 8-antenna LRP power query at reader 1, or at reader 2 if only it is
            // enabled; address 1 is also used when neither is enabled. A normal reply with 1 or 8
            // power values sets isLrp8, and any other outcome leaves it unchanged. Call it after
            // the reader flags and ReaderProtocolVer are set and before GetPowerList.
            if (this.ReaderProtocolVer == ProtocolVersion.LRP)
            {
                byte address = 0x01;
                if (this.reader1Enable)
                {
                    address = 0x01;
                }
                else if (this.reader2Enable)
                {
                    address = 0x02;
                }

                Protocol.LRP.PowerQuery8Ant m = new Protocol.LRP.PowerQuery8Ant();
                Gate_PassingMessages cm = new Gate_PassingMessages(this.ReaderProtocolVer, address, m);
                if (Send(cm))
                {
                    if (cm.ReceivedMessage.SubMessage.StatusCode == MsgStatusCode.MsgStatusCode_Normal)
                    {
                        int length = (cm.ReceivedMessage.SubMessage as Protocol.LRP.PowerQuery8Ant).ReceivedMessage.Power.Length;
                        if (length == 1 || length == 8)
                        {
                            this.isLrp8 = true;
                        }
                    }
                }
            }
        }
        #region IGate 成员


        /// <summary>
        /// Connect and Disconnect in the IGate view forward to BaseReader. Neither runs
        /// Gate_GetWorkReader or TestLrp8, so the reader flags and isLrp8 must be refreshed
        /// separately after connecting.
        /// </summary>
        bool IGate.Connect()
        {
            return base.Connect();
        }

        void IGate.Disconnect()
        {
            base.Disconnect();
        }

        #endregion
    }
}
