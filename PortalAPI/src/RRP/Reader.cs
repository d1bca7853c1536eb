/*
 * Adapts the RRP message set to the IReader interface. Each public operation builds one or more
 * message objects and passes them, in a fixed order, through the inherited Send. It then maps the
 * reply into the library's entity types and reports failure through a false or null return plus
 * the errStr out parameter. Tag reports reach callers through OnTagDataReceived, either from the
 * base class's notification event during continuous inventory or raised directly after a single
 * inventory. Network loss reaches OnBrokenNetwork by filtering the static
 * BaseReader.OnApiException event by reader name and error code. Several members have no RRP
 * command and only return the fixed "不支持的指令" text.
 */
using PortalAPI.Core;
using PortalAPI.EntityClass;
using System;
using System.Collections.Generic;
using System.Net;

namespace PortalAPI.Protocol.RRP
{
    /// <summary>
    /// 读写器类
    /// </summary>
    public class Reader : BaseReader, IReader
    {
        /// <summary>
        /// 收到标签信息的事件通知
        /// </summary>
        public event TagDataReceivedHandle OnTagDataReceived;
        /// <summary>
        /// 连接异常的事件通知
        /// </summary>
        public event BrokenNetworkHandle OnBrokenNetwork;
        /// <summary>
        /// 收到GPI触发开始的事件通知
        /// </summary>
        public event RxdGpiTriggerHandle OnGpiTriggerStartReceived;
        /// <summary>
        /// 收到GPI触发结束的事件通知
        /// </summary>
        public event RxdGpiTriggerHandle OnGpiTriggerStopReceived;

        /// <summary>
        /// These explicit IReader members forward to the members inherited from BaseReader, so
        /// reading or writing through an IReader reference changes the same state as the base
        /// properties.
        /// </summary>
        IPort IReader.CommPort
        {
            get { return this.CommPort; }
            set { this.CommPort = value; }
        }

        bool IReader.IsConnected
        {
            get { return base.IsConnected; }
        }

        ProtocolVersion IReader.ProtocolVer
        {
            get { return this.ProtocolVer; }
            set { this.ProtocolVer = value; }
        }

        string IReader.ReaderName
        {
            get { return this.ReaderName; }
            set { this.ReaderName = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public Reader()
        {
            // Each constructor takes the same two subscriptions. The static event keeps a
            // reference to this reader until Disconnect(out) or the finalizer removes the handler.
            BaseReader.OnApiException += new ApiExceptionHandle(Reader_OnApiException);
            base.OnMessageNotificationReceived += new MessageNotificationReceivedHandle(Reader_OnMessageNotificationReceived);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="readerName">读写器名称</param>
        /// <param name="commPort">SPI通讯口</param>
        public Reader(string readerName, IPort commPort)
            : base(readerName, commPort)
        {
            // OnApiException is a static event on BaseReader, so this handler hears exceptions
            // from every reader, not just this one; it forwards only this reader's.
            BaseReader.OnApiException += new ApiExceptionHandle(Reader_OnApiException);
            // Only the per-instance notification event is used for tag data; the static exception
            // event is handled separately by Reader_OnApiException.
            base.OnMessageNotificationReceived += new MessageNotificationReceivedHandle(Reader_OnMessageNotificationReceived);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="readerName">读写器名称</param>
        public Reader(string readerName)
            : base(readerName)
        {
            // Same pair of subscriptions as the other constructors, so every construction path
            // reports tags and network loss the same way.
            BaseReader.OnApiException += new ApiExceptionHandle(Reader_OnApiException);
            base.OnMessageNotificationReceived += new MessageNotificationReceivedHandle(Reader_OnMessageNotificationReceived);
        }

        /// <summary>
        /// Turns base-class notifications into OnTagDataReceived during continuous inventory. Only
        /// MsgTagInventory frames with more than 8 received bytes produce a report; shorter frames
        /// and every other message type are dropped without an event. The name passed on is taken
        /// from the reader that raised the notification.
        /// </summary>
        void Reader_OnMessageNotificationReceived(BaseReader reader, IMessageNotification msg)
        {
            if (msg is MsgTagInventory && msg.ReceivedData.Length > 8)
            {
                RxdTagData tagData = new RxdTagData();
                MsgTagInventory m = msg as MsgTagInventory;
                tagData.Antenna = m.ReceivedMessage.Antenna;
                tagData.EPC = m.ReceivedMessage.EPC;
                tagData.RSSI = m.ReceivedMessage.RSSI;
                tagData.TID = m.ReceivedMessage.TID;
                // With no subscriber the decoded tag data is discarded.
                if (OnTagDataReceived != null)
                {
                    OnTagDataReceived(reader.ReaderName, tagData);
                }
            }
        }

        /// <summary>
        /// 连接读写器
        /// </summary>
        /// <param name="errStr">错误信息</param>
        /// <returns>执行状态</returns>
        public bool Connect(out string errStr)
        {
            errStr = "";
            // Disconnect drops the static subscription so a dropped reader can be collected;
            // it is taken again here, once.
            BaseReader.OnApiException -= new ApiExceptionHandle(Reader_OnApiException);
            BaseReader.OnApiException += new ApiExceptionHandle(Reader_OnApiException);
            // Exceptions from the base Connect become errStr instead of propagating. The return
            // value is read from IsConnected after the attempt, not from whether an exception was
            // thrown.
            try
            {
                this.Connect();
            }
            catch (Exception ex)
            {
                errStr = ex.Message;
            }
            return this.IsConnected;
        }

        void Reader_OnApiException(string senderName, ErrInfo e)
        {
            // Only this one error code from this reader becomes OnBrokenNetwork. Every other API
            // exception is ignored here.
            if (e.ErrCode == "FFF22" && senderName == this.ReaderName)
            {
                if (OnBrokenNetwork != null)
                {
                    // Subscribers receive the error message text, not the code, which is always
                    // "FFF22" at this point.
                    OnBrokenNetwork(senderName, e.ErrMsg);
                }
            }
        }

        /// <summary>
        /// 断开读写器
        /// </summary>
        /// <param name="errStr">错误信息</param>
        public void Disconnect(out string errStr)
        {
            errStr = "";
            // The static subscription is removed before disconnecting, so an API exception raised
            // during the disconnect no longer reaches OnBrokenNetwork. The notification
            // subscription stays, and Connect(out) takes the static one again, so a later
            // Connect(out) restores both.
            BaseReader.OnApiException -= new ApiExceptionHandle(Reader_OnApiException);
            try
            {
                // Exceptions from the base Disconnect are turned into errStr; the method itself
                // reports no success flag.
                this.Disconnect();
            }
            catch (Exception ex)
            {
                errStr = ex.Message;
            }
        }

        /// <summary>
        /// 析构函数
        /// </summary>
        ~Reader()
        {
            // Removes both subscriptions when the object is finalized.
            base.OnMessageNotificationReceived -= new MessageNotificationReceivedHandle(Reader_OnMessageNotificationReceived);
            BaseReader.OnApiException -= new ApiExceptionHandle(Reader_OnApiException);
        }

        /// <summary>
        /// 获取串行口参数
        /// </summary>
        /// <param name="errStr">错误信息</param>
        /// <returns>串行口波特率</returns>
        public BaudRate GetComParameter(out string errStr)
        {
            // No query is sent. The caller gets 115200 together with a non-empty errStr, so errStr
            // alone cannot be used to detect success here.
            errStr = "不支持的指令";
            return BaudRate.BaudeRate115200;
        }

        /// <summary>
        /// 获取输出功率
        /// </summary>
        /// <param name="errStr">错误信息</param>
        /// <returns>输出功率</returns>
        public Dictionary<byte, byte> GetPowerList(out string errStr)
        {
            // On failure the result is an empty dictionary, not null, with errStr set.
            errStr = "";
            Dictionary<byte, byte> powerList = new Dictionary<byte, byte>();
            MsgPowerQuery msg = new MsgPowerQuery();
            if (Send(msg))
            {
                Dictionary<byte, PowerInfo> list = msg.ReceivedMessage.PowerList;
                foreach (byte key in list.Keys)
                {
                    // Each antenna's ReadPower is divided by 100 with integer division and cast to
                    // byte: 3050 becomes 30, and 2999 becomes 29.
                    powerList.Add(key, (byte)(list[key].ReadPower / 100));
                }
            }
            else
            {
                errStr = msg.ErrInfo;
            }
            return powerList;
        }

        /// <summary>
        /// 设置输出功率
        /// </summary>
        /// <param name="powerList">输出功率</param>
        /// <param name="errStr">错误信息</param>
        /// <returns>执行状态</returns>
        public bool SetPowerList(Dictionary<byte, byte> powerList, out string errStr)
        {
            // Sends one MsgPowerConfig per antenna key, using value × 100 for both power arguments
            // (30 becomes 3000). A failure does not stop the loop, so earlier and later antennas
            // may still be set, and errStr keeps only the last failure's message. An empty
            // dictionary sends nothing and returns true.
            bool success = true;
            errStr = "";
            foreach (byte key in powerList.Keys)
            {
                MsgPowerConfig msg = new MsgPowerConfig(true, true, key, (ushort)(powerList[key] * 100), (ushort)(powerList[key] * 100));
                if (!Send(msg))
                {
                    errStr = msg.ErrInfo;
                    success = false;
                }
            }
            return success;
        }

        /// <summary>
        /// 销毁标签
        /// </summary>
        /// <param name="param">销毁标签参数</param>
        /// <param name="errStr">错误信息</param>
        /// <returns>执行状态</returns>
        public bool KillTag(PortalAPI.EntityClass.KillTagParameter param, out string errStr)
        {
            bool ret = false;
            errStr = "";
            // The tag operation runs only if the antenna configuration is accepted; otherwise its
            // error is returned and nothing else is sent.
            PortalAPI.Protocol.RRP.KillTagParameter killTagParam = new PortalAPI.Protocol.RRP.KillTagParameter();
            MsgAntennaConfig antennaConfigMsg = new MsgAntennaConfig(param.Antenna, false);
            if (Send(antennaConfigMsg))
            {
                killTagParam.KillPassword = param.KillPassword;
                killTagParam.TagFilterParame = new TagFilterParameter();
                // SelectTagParameter is laid out as: byte 0 memory bank, bytes 1–2 pointer, byte 3
                // length, and the rest filter data. An array shorter than 4 bytes throws before
                // any kill message is built.
                killTagParam.TagFilterParame.MB = (MemoryBank)param.SelectTagParameter[0];
                // Bytes 1 and 2 form a big-endian pointer: {x, 0x01, 0x20, …} gives Ptr = 256 + 32
                // = 288.
                killTagParam.TagFilterParame.Ptr = (ushort)((param.SelectTagParameter[1] << 8) + param.SelectTagParameter[2]);
                killTagParam.TagFilterParame.Length = param.SelectTagParameter[3];
                killTagParam.TagFilterParame.FilterData = new byte[param.SelectTagParameter.Length - 4];
                // The filter data is every byte after the first four, copied as-is. Its count does
                // not have to match the Length byte; with exactly four bytes it is empty.
                Array.Copy(param.SelectTagParameter, 4, killTagParam.TagFilterParame.FilterData, 0, killTagParam.TagFilterParame.FilterData.Length);
                MsgKillTag msg = new MsgKillTag(killTagParam);
                ret = Send(msg);
                if (!ret)
                {
                    errStr = msg.ErrInfo;
                }
            }
            else
            {
                errStr = antennaConfigMsg.ErrInfo;
            }
            return ret;
        }

        /// <summary>
        /// 锁定标签
        /// </summary>
        /// <param name="param">锁定标签参数</param>
        /// <param name="errStr">错误信息</param>
        /// <returns>执行状态</returns>
        public bool LockTag(PortalAPI.EntityClass.LockTagParameter param, out string errStr)
        {
            bool ret = false;
            errStr = "";
            // Follows the same antenna-then-filter sequence and SelectTagParameter layout as
            // KillTag, then wraps the lock fields and filter in one MsgLockTag.
            MsgAntennaConfig antennaConfigMsg = new MsgAntennaConfig(param.Antenna, false);
            if (Send(antennaConfigMsg))
            {
                TagFilterParameter tagFilterParam = new TagFilterParameter();
                tagFilterParam.MB = (MemoryBank)param.SelectTagParameter[0];
                tagFilterParam.Ptr = (ushort)((param.SelectTagParameter[1] << 8) + param.SelectTagParameter[2]);
                tagFilterParam.Length = param.SelectTagParameter[3];
                tagFilterParam.FilterData = new byte[param.SelectTagParameter.Length - 4];
                Array.Copy(param.SelectTagParameter, 4, tagFilterParam.FilterData, 0, tagFilterParam.FilterData.Length);
                MsgLockTag msg = new MsgLockTag(new PortalAPI.Protocol.RRP.LockTagParameter()
                    {
                        AccessPassword = param.AccessPassword,
                        LockMemory = param.LockMemory,
                        LockType = param.LockType,
                        TagFilterParame = tagFilterParam
                    });
                ret = Send(msg);
                if (!ret)
                {
                    errStr = msg.ErrInfo;
                }
            }
            else
            {
                errStr = antennaConfigMsg.ErrInfo;
            }
            return ret;
        }

        /// <summary>
        /// 扫描EPC标签
        /// </summary>
        /// <param name="antenna">天线; 0为轮询, 1-4为指定天线</param>
        /// <param name="isLoop">是否循环识别</param>
        /// <param name="errStr">错误信息</param>
        /// <returns>执行状态</returns>
        public bool ScanEPC(byte antenna, bool isLoop, out string errStr)
        {
            bool ret = false;
            errStr = "";
            //配置标签号查询的参数
            MsgEpcTidInventoryConfig epcTidConfigMsg = new MsgEpcTidInventoryConfig(false, false);
            // Unlike ScanTID, this configuration result is not checked. A failure here neither
            // stops the scan nor sets errStr.
            Send(epcTidConfigMsg);
            //配置天线
            MsgAntennaConfig antennaConfigMsg = new MsgAntennaConfig(antenna, false);
            // The antenna byte is passed straight through; per the parameter doc, 0 selects
            // polling and 1–4 a single antenna.
            if (Send(antennaConfigMsg))
            {
                if (isLoop)
                {
                    // Continuous mode returns as soon as the start message is accepted. Tags then
                    // arrive later through Reader_OnMessageNotificationReceived, so ret reflects
                    // only the start.
                    MsgTagInventory msg = new MsgTagInventory(0);
                    //异步
                    ret = Send(msg);
                    if (!ret)
                    {
                        errStr = msg.ErrInfo;
                    }
                }
                else
                {
                    // A single scan returns one result; when a tag answered, the event is raised on
                    // the caller's thread before this method returns.
                    MsgTagInventory_Single msg = new MsgTagInventory_Single();
                    ret = Send(msg);
                    if (!ret)
                    {
                        errStr = msg.ErrInfo;
                    }
                    else if (OnTagDataReceived != null)
                    {
                        RxdTagData tagData = new RxdTagData();
                        tagData.Antenna = msg.ReceivedMessage.Antenna;
                        tagData.EPC = msg.ReceivedMessage.EPC;
                        tagData.TID = msg.ReceivedMessage.TID;
                        tagData.RSSI = msg.ReceivedMessage.RSSI;
                        // This inner check repeats the outer one; the report is built only when
                        // someone is subscribed.
                        if (OnTagDataReceived != null)
                        {
                            OnTagDataReceived(ReaderName, tagData);
                        }
                    }
                }
            }
            else
            {
                errStr = antennaConfigMsg.ErrInfo;
            }
            return ret;
        }

        /// <summary>
        /// 扫描TID标签
        /// </summary>
        /// <param name="antenna">天线; 0为轮询, 1-4为指定天线</param>
        /// <param name="isLoop">是否循环识别</param>
        /// <param name="maxLength">TID的最大长度</param>
        /// <param name="errStr">错误信息</param>
        /// <returns>执行状态</returns>
        public bool ScanTID(byte antenna, bool isLoop, byte maxLength, out string errStr)
        {
            bool ret = false;
            errStr = "";
            //配置标签号查询的参数
            MsgEpcTidInventoryConfig epcTidConfigMsg = new MsgEpcTidInventoryConfig(true, false);
            // A TID scan depends on this configuration, so a failure here returns at once with its
            // error, and the antenna is never configured.
            if (!Send(epcTidConfigMsg))
            {
                errStr = epcTidConfigMsg.ErrInfo;
                return false;
            }
            //配置天线
            MsgAntennaConfig antennaConfigMsg = new MsgAntennaConfig(antenna, false);
            if (Send(antennaConfigMsg))
            {
                if (isLoop)
                {
                    // Continuous-mode TIDs come through the notification handler, which does not
                    // apply the maxLength trimming below.
                    MsgTagInventory msg = new MsgTagInventory(0);
                    //异步
                    ret = Send(msg);
                    if (!ret)
                    {
                        errStr = msg.ErrInfo;
                    }
                }
                else
                {
                    MsgTagInventory_Single msg = new MsgTagInventory_Single();
                    ret = Send(msg);
                    if (!ret)
                    {
                        errStr = msg.ErrInfo;
                    }
                    else if (OnTagDataReceived != null)
                    {
                        RxdTagData tagData = new RxdTagData();
                        tagData.Antenna = msg.ReceivedMessage.Antenna;
                        tagData.EPC = msg.ReceivedMessage.EPC;
                        tagData.TID = msg.ReceivedMessage.TID;
                        // maxLength counts 16-bit words, so the limit is maxLength × 2 bytes. With
                        // maxLength 6 a 16-byte TID is cut to its first 12 bytes. With maxLength 0
                        // any non-empty TID becomes an empty array. A null or shorter TID is left
                        // unchanged.
                        if (tagData.TID != null && tagData.TID.Length > maxLength * 2)
                        {
                            byte[] newTidData = new byte[maxLength * 2];
                            Array.Copy(tagData.TID, 0, newTidData, 0, newTidData.Length);
                            tagData.TID = newTidData;
                        }
                        tagData.RSSI = msg.ReceivedMessage.RSSI;
                        if (OnTagDataReceived != null)
                        {
                            OnTagDataReceived(ReaderName, tagData);
                        }
                    }
                }
            }
            else
            {
                errStr = antennaConfigMsg.ErrInfo;
            }
            return ret;
        }

        /// <summary>
        /// 设置串行口参数
        /// </summary>
        /// <param name="baudRate">串口波特率</param>
        /// <param name="errStr">错误信息</param>
        /// <returns>执行状态</returns>
        public bool SetComParameter(BaudRate baudRate, out string errStr)
        {
            bool success = true;
            errStr = "";
            // The baud rate is sent in one message, and errStr gets that message's error on
            // failure.
            MsgComParamConfig msg = new MsgComParamConfig(baudRate);
            if (!Send(msg))
            {
                errStr = msg.ErrInfo;
                success = false;
            }
            return success;
        }

        /// <summary>
        /// 设置EPC基带参数
        /// </summary>
        /// <param name="paramList">EPC基带参数列表</param>
        /// <param name="errStr">错误信息</param>
        /// <returns>执行状态</returns>
        public bool SetEpcBasebandParameter(Dictionary<EpcBasebandParam, byte> paramList, out string errStr)
        {
            bool success = false;
            errStr = "";
            // paramList must hold all four keys. A missing BasebandRate throws before anything is
            // sent; a missing Session, Q or Flag throws after the RF setting has already been
            // applied.
            MsgRfParamConfig rfConfig = new MsgRfParamConfig(paramList[EpcBasebandParam.BasebandRate], false);
            if (Send(rfConfig))
            {
                // Reads the current Gen2 settings so that fields not listed in paramList are
                // written back unchanged; only session, start Q and target are replaced.
                MsgGen2ParamQuery gen2Query = new MsgGen2ParamQuery();
                if (Send(gen2Query))
                {
                    Gen2Param gen2Param = gen2Query.ReceivedMessage.Gen2Param;
                    gen2Param.Query_Session = paramList[EpcBasebandParam.Session];
                    gen2Param.StartQ = paramList[EpcBasebandParam.Q];
                    gen2Param.Query_Target = paramList[EpcBasebandParam.Flag];
                    // Flag values of 2 or more are sent as 0: 3 becomes 0, while 0 and 1 pass
                    // through. A failure at a later step leaves the earlier RF change applied on
                    // the reader.
                    if (gen2Param.Query_Target >= 2)
                    {
                        gen2Param.Query_Target = 0;
                    }
                    MsgGen2ParamConfig gen2Config = new MsgGen2ParamConfig(gen2Param);
                    if (Send(gen2Config))
                    {
                        success = true;
                    }
                    else
                    {
                        errStr = gen2Config.ErrInfo;
                    }
                }
                else
                {
                    errStr = gen2Query.ErrInfo;
                }
            }
            else
            {
                errStr = rfConfig.ErrInfo;
            }
            return success;
        }

        /// <summary>
        /// 设置IP参数
        /// </summary>
        /// <param name="ipParam">IP参数</param>
        /// <param name="errStr">错误信息</param>
        /// <returns>执行状态</returns>
        public bool SetIpParameter(IpParameter ipParam, out string errStr)
        {
            bool success = true;
            errStr = "";
            // The port is fixed at 20108, and the same endpoint is passed for both endpoint
            // arguments, with TcpServer mode. An unparsable or null IP or gateway string throws
            // from IPAddress.Parse out of this method instead of filling errStr.
            System.Net.IPEndPoint ipep = new System.Net.IPEndPoint(
               System.Net.IPAddress.Parse(ipParam.IP), 20108);
            MsgIpParamConfig msg = new MsgIpParamConfig(ipep, ipep, IPAddress.Parse(ipParam.Gateway), PortalAPI.EntityClass.NetWorkMode.TcpServer);
            if (!Send(msg))
            {
                errStr = msg.ErrInfo;
                success = false;
            }
            return success;
        }

        /// <summary>
        /// 停止当前操作
        /// </summary>
        /// <param name="errStr">错误信息</param>
        /// <returns>执行状态</returns>
        public bool Stop(out string errStr)
        {
            bool success = true;
            errStr = "";
            // The result only says whether the reader accepted the stop message.
            MsgStop msg = new MsgStop();
            if (!Send(msg))
            {
                errStr = msg.ErrInfo;
                success = false;
            }
            return success;
        }

        /// <summary>
        /// 扫描标签值
        /// </summary>
        /// <param name="param">扫描标签值参数</param>
        /// <param name="errStr">错误信息</param>
        /// <returns>执行状态</returns>
        public bool TagInventory(ScanTagParameter param, out string errStr)
        {
            errStr = "";
            // The copy is made, but the antenna and loop flag used below are read from param
            // directly.
            ScanTagParameter config = new ScanTagParameter();
            config.Antenna = param.Antenna;
            config.IsLoop = param.IsLoop;
            config.TidParameter = param.TidParameter;
            config.UserDataParameter = param.UserDataParameter;
            config.SelectTagParameter = param.SelectTagParameter;
            //配置标签号查询的参数
            bool isReadTID = false;
            // TID reading is switched on only when TidParameter exists and its element at index 1
            // is above 0. A TidParameter with fewer than two elements throws here.
            if (config.TidParameter != null && config.TidParameter[1] > 0)
            {
                isReadTID = true;
            }
            MsgEpcTidInventoryConfig epcTidConfigMsg = new MsgEpcTidInventoryConfig(isReadTID, false);
            // A failed configuration aborts only when TID was requested; for an EPC-only inventory
            // the failure is ignored and errStr stays empty.
            if (!Send(epcTidConfigMsg) && isReadTID)
            {
                errStr = epcTidConfigMsg.ErrInfo;
                return false;
            }

            bool ret = false;
            //配置天线
            MsgAntennaConfig antennaConfigMsg = new MsgAntennaConfig(param.Antenna, false);
            if (Send(antennaConfigMsg))
            {
                // Same continuous/single split as ScanEPC. In single mode the TID is reported
                // untrimmed, whatever TidParameter asks for.
                if (param.IsLoop)
                {
                    MsgTagInventory msg = new MsgTagInventory(0);
                    ret = Send(msg);
                    if (!ret)
                    {
                        errStr = msg.ErrInfo;
                    }
                }
                else
                {
                    MsgTagInventory_Single msg = new MsgTagInventory_Single();
                    ret = Send(msg);
                    if (!ret)
                    {
                        errStr = msg.ErrInfo;
                    }
                    else if (OnTagDataReceived != null)
                    {
                        RxdTagData tagData = new RxdTagData();
                        tagData.Antenna = msg.ReceivedMessage.Antenna;
                        tagData.EPC = msg.ReceivedMessage.EPC;
                        tagData.TID = msg.ReceivedMessage.TID;
                        tagData.RSSI = msg.ReceivedMessage.RSSI;
                        if (OnTagDataReceived != null)
                        {
                            OnTagDataReceived(ReaderName, tagData);
                        }
                    }
                }
            }
            else
            {
                errStr = antennaConfigMsg.ErrInfo;
            }
            return ret;
        }

        /// <summary>
        /// 写入标签
        /// </summary>
        /// <param name="param">写入标签参数</param>
        /// <param name="errStr">错误信息</param>
        /// <returns>执行状态</returns>
        public bool WriteTag(PortalAPI.EntityClass.WriteTagParameter param, out string errStr)
        {
            bool ret = false;
            errStr = "";
            // Uses the same antenna check and SelectTagParameter layout as KillTag before building
            // the write.
            MsgAntennaConfig antennaConfigMsg = new MsgAntennaConfig(param.Antenna, false);
            if (Send(antennaConfigMsg))
            {
                TagFilterParameter tagFilterParam = new TagFilterParameter();
                tagFilterParam.MB = (MemoryBank)param.SelectTagParameter[0];
                tagFilterParam.Ptr = (ushort)((param.SelectTagParameter[1] << 8) + param.SelectTagParameter[2]);
                tagFilterParam.Length = param.SelectTagParameter[3];
                tagFilterParam.FilterData = new byte[param.SelectTagParameter.Length - 4];
                Array.Copy(param.SelectTagParameter, 4, tagFilterParam.FilterData, 0, tagFilterParam.FilterData.Length);
                PortalAPI.Protocol.RRP.WriteTagParameter writeTagParam = new PortalAPI.Protocol.RRP.WriteTagParameter();
                writeTagParam.AccessPassword = param.AccessPassword;
                writeTagParam.MemoryBank = param.MemoryBank;
                writeTagParam.MemoryBankPtr = param.MemoryBankPtr;
                // For the EPC bank the pointer is increased by one, and two bytes are put in front
                // of the data. The first byte holds the word count shifted left by 3, the second
                // is 0. Twelve data bytes give 6 words, so the prefix is 48 (0x30), 0 and 14 bytes
                // are sent.
                if (writeTagParam.MemoryBank == MemoryBank.EPCMemory)
                {
                    writeTagParam.MemoryBankPtr++;
                    byte[] newWritedata = new byte[param.WriteData.Length + 2];
                    // Division happens before the shift, so an odd byte count rounds down: 5 bytes
                    // give 2 words and 16. Counts of 32 words or more wrap in the byte cast (32
                    // words give 0).
                    newWritedata[0] = (byte)(param.WriteData.Length / 2 << 3);
                    Array.Copy(param.WriteData, 0, newWritedata, 2, param.WriteData.Length);
                    writeTagParam.WriteData = newWritedata;
                }
                else
                {
                    // Other banks get the caller's pointer and data unchanged.
                    writeTagParam.WriteData = param.WriteData;
                }
                writeTagParam.TagFilterParame = tagFilterParam;
                MsgWriteTag msg = new MsgWriteTag(writeTagParam);
                ret = Send(msg);
                if (!ret)
                {
                    errStr = msg.ErrInfo;
                }
            }
            else
            {
                errStr = antennaConfigMsg.ErrInfo;
            }
            return ret;
        }

        /// <summary>
        /// 获取EPC基带参数
        /// </summary>
        /// <param name="errStr">错误信息</param>
        /// <returns>EPC基带参数值</returns>
        public Dictionary<EpcBasebandParam, byte> GetEpcBasebandParameter(out string errStr)
        {
            errStr = "";
            // Null is returned only when the RF query fails. If the RF query succeeds but the Gen2
            // query fails, a dictionary with only BasebandRate comes back and errStr is set, so
            // callers must check errStr before reading the other keys.
            Dictionary<EpcBasebandParam, byte> paramList = null;
            MsgRfParamQuery rfQuery = new MsgRfParamQuery();
            if (Send(rfQuery))
            {
                paramList = new Dictionary<EpcBasebandParam, byte>();
                paramList.Add(EpcBasebandParam.BasebandRate, rfQuery.ReceivedMessage.RFParam);
                MsgGen2ParamQuery gen2Query = new MsgGen2ParamQuery();
                if (Send(gen2Query))
                {
                    paramList.Add(EpcBasebandParam.Session, gen2Query.ReceivedMessage.Gen2Param.Query_Session);
                    paramList.Add(EpcBasebandParam.Q, gen2Query.ReceivedMessage.Gen2Param.StartQ);
                    paramList.Add(EpcBasebandParam.Flag, gen2Query.ReceivedMessage.Gen2Param.Query_Target);
                }
                else
                {
                    errStr = gen2Query.ErrInfo;
                }
            }
            else
            {
                errStr = rfQuery.ErrInfo;
            }
            return paramList;
        }

        /// <summary>
        /// 获取IP参数
        /// </summary>
        /// <param name="errStr">错误信息</param>
        /// <returns>IP参数</returns>
        public IpParameter GetIpParameter(out string errStr)
        {
            // No query is sent: the result is null with the unsupported text.
            errStr = "不支持的指令";
            return null;
        }

        /// <summary>
        /// 获取RFID功能参数
        /// </summary>
        /// <param name="errStr">错误信息</param>
        /// <returns>RFID功能参数</returns>
        public RfidCapabilityQueryResponse GetRfidCapability(out string errStr)
        {
            // No query is sent; the result is null with the unsupported text.
            errStr = "不支持的指令";
            return null;
        }

        /// <summary>
        /// 发送心跳包
        /// </summary>
        /// <param name="msgSerialNumber">消息序列号，-1表示GPI触发自动上报心跳</param>
        /// <param name="errStr">错误信息</param>
        /// <returns>执行状态</returns>
        public bool KeepAlive(int msgSerialNumber, out string errStr)
        {
            // Returns true even though nothing is sent and errStr is non-empty, so callers that
            // check only the return value see success.
            errStr = "不支持的指令";
            return true;
        }

        /// <summary>
        /// 复位阅读器
        /// </summary>
        /// <param name="errStr">错误信息</param>
        /// <returns>执行状态</returns>
        public bool ResetReader(out string errStr)
        {
            bool success = true;
            errStr = "";
            // The reset request is sent once, and the reader's answer alone decides the result.
            MsgReaderReset msg = new MsgReaderReset();
            if (!Send(msg))
            {
                errStr = msg.ErrInfo;
                success = false;
            }
            return success;
        }

        /// <summary>
        /// 设置阅读器地址
        /// </summary>
        /// <param name="address">阅读器地址</param>
        /// <param name="errStr">错误信息</param>
        /// <returns>执行状态</returns>
        public bool SetReaderAddress(byte address, out string errStr)
        {
            // Returns false without contacting the reader.
            errStr = "不支持的指令";
            return false;
        }

        /// <summary>
        /// 获取应用输出端口数据
        /// </summary>
        /// <param name="errStr">错误信息</param>
        /// <returns>应用输出端口数据</returns>
        public Dictionary<byte, byte> GetGpiLevel(out string errStr)
        {
            errStr = "";
            Dictionary<byte, byte> value = null;
            MsgGpioQuery msg = new MsgGpioQuery(new byte[] { 5, 6, 7, 8 });
            if (Send(msg))
            {
                value = new Dictionary<byte, byte>();
                Dictionary<byte, bool> list = msg.ReceivedMessage.GpioInfo;
                foreach (byte key in list.Keys)
                {
                    if (key > 4)
                    {
                        value.Add((byte)(key - 4), (byte)(list[key] ? 1 : 0));
                    }
                }
            }
            else
            {
                errStr = msg.ErrInfo;
            }
            return value;
        }

        /// <summary>
        /// 设置通用输出口 (GPO0~3)输出电平
        /// </summary>
        /// <param name="gpoLevel">GPO电平参数; KeyValuePair的Key代表GPO编号(取值1、2、3、4，分别代表GPO0、GPO1、GPO2、GPO3); Value代表GPO电平(取值0、1; 为0代表低电平，为1代表高电平)</param>
        /// <param name="errStr">错误信息</param>
        /// <returns>执行状态</returns>
        public bool SetGpoLevel(Dictionary<byte, byte> gpoLevel, out string errStr)
        {
            bool success = true;
            errStr = "";
            // Only a value of exactly 1 means high. Any other byte, including 2 or 255, is sent as
            // low. Keys pass through unchanged, and all outputs go in one message, so they succeed
            // or fail together.
            Dictionary<byte, bool> list = new Dictionary<byte, bool>();
            foreach (byte key in gpoLevel.Keys)
            {
                list.Add(key, gpoLevel[key] == 1);
            }
            MsgGpioConfig msg = new MsgGpioConfig(list);
            if (!Send(msg))
            {
                errStr = msg.ErrInfo;
                success = false;
            }
            return success;
        }

        /// <summary>
        /// 读取标签数据
        /// </summary>
        /// <param name="param">读取标签参数</param>
        /// <param name="errStr">错误信息</param>
        /// <returns>标签数据</returns>
        public RxdTagData ReadTag(ReadTagParameter param, out string errStr)
        {
            errStr = "";
            RxdTagData data = null;
            // The caller's parameter object goes to the message unchanged; no antenna
            // configuration is sent first.
            MsgReadTag msg = new MsgReadTag(param);
            if (Send(msg))
            {
                data = new RxdTagData();
                // The data goes to the field matching the requested bank. For any bank not listed,
                // a non-null RxdTagData comes back with no data set.
                switch (param.MemoryBank)
                {
                    case MemoryBank.EPCMemory:
                        data.EPC = msg.ReceivedMessage.Data;
                        break;
                    case MemoryBank.TIDMemory:
                        data.TID = msg.ReceivedMessage.Data;
                        break;
                    case MemoryBank.UserMemory:
                        data.UserData = msg.ReceivedMessage.Data;
                        break;
                }
            }
            else
            {
                errStr = msg.ErrInfo;
            }
            return data;
        }

        /// <summary>
        /// GetFrequency:获取频点。(国家/地区和使用的频段查询)
        /// </summary>
        public FrequencyParameter GetFrequency(out string errStr)
        {
            errStr = "";
            FrequencyParameter param = null;
            // The area must be queried first, because turning frequencies into channel indexes
            // depends on it. Null is returned if either query fails.
            MsgFreqAreaQuery areaMsg = new MsgFreqAreaQuery();
            if (Send(areaMsg))
            {
                MsgFreqQuery freqMsg = new MsgFreqQuery();
                if (Send(freqMsg))
                {
                    param = new FrequencyParameter();
                    param.IsAutoSet = false;
                    param.FrequencyBand = areaMsg.ReceivedMessage.FreqArea;
                    int[] freqList = freqMsg.ReceivedMessage.FreqList;
                    // With a null or empty list FrequencyList is left unset; IsAutoSet is always
                    // false in this result.
                    if (freqList != null && freqList.Length > 0)
                    {
                        param.FrequencyList = new byte[freqList.Length];
                        for (int i = 0; i < freqList.Length; i++)
                        {
                            // Each frequency is turned back into its channel index; SetFrequency
                            // performs the inverse mapping.
                            param.FrequencyList[i] = getFreqIndex(freqList[i], param.FrequencyBand);
                        }
                    }
                }
                else
                {
                    errStr = freqMsg.ErrInfo;
                }
            }
            else
            {
                errStr = areaMsg.ErrInfo;
            }
            return param;
        }

        /// <summary>
        /// 根据频率和频段计算频点序号
        /// </summary>
        private byte getFreqIndex(int f, FrequencyArea fa)
        {
            // Computes (frequency − area base) / area step with integer division. For CN1, 921375
            // gives 750 / 250 = 3; a value between channels rounds down. An area not listed gives
            // 0, and frequencies below the base go negative and wrap in the byte cast.
            byte index = 0;
            switch (fa)
            {
                case FrequencyArea.CN1:
                    index = (byte)((f - 920625) / 250);
                    break;
                case FrequencyArea.CN2:
                    index = (byte)((f - 840625) / 250);
                    break;
                case FrequencyArea.ETSI:
                    index = (byte)((f - 866300) / 600);
                    break;
                case FrequencyArea.FCC:
                    index = (byte)((f - 902750) / 500);
                    break;
                case FrequencyArea.KR:
                    index = (byte)((f - 917100) / 200);
                    break;
                case FrequencyArea.JP:
                    index = (byte)((f - 952200) / 200);
                    break;
            }
            return index;
        }

        /// <summary>
        /// SetFrequency:设置频点。(国家/地区和使用的频段设置)
        /// </summary>
        public bool SetFrequency(FrequencyParameter freqParam, out string errStr)
        {
            errStr = "";
            // The area is configured first, and the frequency list is sent only if it succeeds. If
            // the later frequency message fails, the area change stays applied.
            MsgFreqAreaConfig areaMsg = new MsgFreqAreaConfig(freqParam.FrequencyBand, true);
            if (Send(areaMsg))
            {
                // A null FrequencyList throws here, after the area has already been sent.
                int[] freqList = new int[freqParam.FrequencyList.Length];
                for (int i = 0; i < freqParam.FrequencyList.Length; i++)
                {
                    // Inverse of getFreqIndex: base + index × step. For FCC, index 10 gives 902750
                    // + 5000 = 907750, which getFreqIndex maps back to 10. For an area not listed
                    // the entries stay 0.
                    switch (freqParam.FrequencyBand)
                    {
                        case FrequencyArea.CN1:
                            freqList[i] = 920625 + freqParam.FrequencyList[i] * 250;
                            break;
                        case FrequencyArea.CN2:
                            freqList[i] = 840625 + freqParam.FrequencyList[i] * 250;
                            break;
                        case FrequencyArea.ETSI:
                            freqList[i] = 866300 + freqParam.FrequencyList[i] * 600;
                            break;
                        case FrequencyArea.FCC:
                            freqList[i] = 902750 + freqParam.FrequencyList[i] * 500;
                            break;
                        case FrequencyArea.KR:
                            freqList[i] = 917100 + freqParam.FrequencyList[i] * 200;
                            break;
                        case FrequencyArea.JP:
                            freqList[i] = 952200 + freqParam.FrequencyList[i] * 200;
                            break;
                    }
                }

                MsgFreqConfig freqMsg = new MsgFreqConfig(freqList);
                bool success = true;
                if (!Send(freqMsg))
                {
                    success = false;
                    errStr = freqMsg.ErrInfo;
                }
                return success;
            }
            else
            {
                errStr = areaMsg.ErrInfo;
                return false;
            }
        }

        /// <summary>
        /// FirmwareUpgrade:固件升级(透明载波数据)
        /// </summary>
        public bool FirmwareUpgrade(Gate_CtrbUpdataAppPackage package, out string errStr)
        {
            // Returns false without sending any data to the reader.
            errStr = "不支持的指令";
            return false;
        }

        /// <summary>
        /// BasebandUpgrade:基带升级(透明载波数据) 
        /// </summary>
        public bool BasebandUpgrade(Gate_CtrbUpdataAppPackage package, out string errStr)
        {
            // Returns false without sending any data to the reader.
            errStr = "不支持的指令";
            return false;
        }

        #region 以下方法暂时未实现

        /// <summary>
        /// 获取RS232/RS485参数
        /// </summary>
        /// <param name="errStr">错误信息</param>
        /// <returns>RS232/RS485参数</returns>
        public RS485Parameter GetRS485Parameter(out string errStr)
        {
            // Both RS485 members answer without contacting the reader: null or false, with the
            // unsupported text.
            errStr = "不支持的指令";
            return null;
        }

        /// <summary>
        /// 设置RS232/RS485参数
        /// </summary>
        /// <param name="param">RS232/RS485参数</param>
        /// <param name="errStr">错误信息</param>
        /// <returns>执行状态</returns>
        public bool SetRS485Parameter(RS485Parameter param, out string errStr)
        {
            // Fails at once; the parameter is not read.
            errStr = "不支持的指令";
            return false;
        }
        
        #endregion
    }
}
