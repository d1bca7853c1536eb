/*
 * Adapts a reader device to the IReader interface: each public operation builds a protocol
 * message, sends it through the overridden Send, and turns the reply or its failure into a return
 * value plus an error string. Send stamps RS-485 framing and the port address on outgoing frames.
 * The notification handler drops incoming frames addressed elsewhere, answers keep-alives, and
 * raises tag and GPI trigger events. ReadTag shares the stInventory slot with that handler, so a
 * single inventory report is handed back to the caller instead of being raised as an event.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using PortalAPI.Core;

namespace PortalAPI.Protocol.ZALTAZO
{
    /// <summary>
    /// Most set and command methods follow one pattern. They return true with an empty errStr on
    /// success. When Send fails and a reply was received, the reply's result byte is formatted as
    /// two uppercase hex digits (for example 10 becomes "0A") and passed to getErrInfo before the
    /// message's ErrInfo is copied into errStr. Query methods instead return a default or empty
    /// value on failure and copy ErrInfo directly.
    /// </summary>
    public class Reader : BaseReader, IReader
    {
        /// <summary>
        /// Non-null only while ReadTag holds lockStInventory. The notification handler reads it
        /// without the lock to decide whether a tag report goes to ReadTag or to OnTagDataReceived.
        /// </summary>
        private SingleTagInventoryInfo stInventory = null;
        /// <summary>
        /// Serializes ReadTag calls, so only one single-tag read owns stInventory at a time.
        /// </summary>
        private object lockStInventory = new object();
        /// <summary>
        /// Hand-off between ReadTag and the notification handler. The handler stores TagData before
        /// setting ev, and ReadTag reads TagData only after its wait on ev succeeds.
        /// </summary>
        private class SingleTagInventoryInfo
        {
            public AutoResetEvent ev = null;
            public PortalAPI.EntityClass.RxdTagData TagData = null;
        }

        /// <summary>
        /// Raised with the reader's name for tag reports that arrive while no ReadTag is in
        /// progress.
        /// </summary>
        public event TagDataReceivedHandle OnTagDataReceived;
        /// <summary>
        /// Raised only from Reader_OnApiException.
        /// </summary>
        public event BrokenNetworkHandle OnBrokenNetwork;
        public event RxdGpiTriggerHandle OnGpiTriggerStartReceived;
        public event RxdGpiTriggerHandle OnGpiTriggerStopReceived;

        /// <summary>
        /// The explicit IReader members forward to the inherited properties. IsConnected is
        /// read-only through the interface.
        /// </summary>
        IPort IReader.CommPort
        {
            get
            {
                return base.CommPort;
            }
            set
            {
                base.CommPort = value;
            }
        }

        ProtocolVersion IReader.ProtocolVer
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

        string IReader.ReaderName
        {
            get
            {
                return base.ReaderName;
            }
            set
            {
                this.ReaderName = value;
            }
        }

        bool IReader.IsConnected
        {
            get
            {
                return base.IsConnected;
            }
        }

        /// <summary>
        /// Each constructor subscribes to the static OnApiException and to this instance's
        /// notification event. Connect later re-subscribes the static one without doubling it.
        /// </summary>
        public Reader()
        {
            BaseReader.OnApiException += new ApiExceptionHandle(Reader_OnApiException);
            base.OnMessageNotificationReceived += new MessageNotificationReceivedHandle(Reader_OnMessageNotificationReceived);
        }

        public Reader(string readerName, IPort commPort)
            : base(readerName, commPort)
        {
            BaseReader.OnApiException += new ApiExceptionHandle(Reader_OnApiException);
            base.OnMessageNotificationReceived += new MessageNotificationReceivedHandle(Reader_OnMessageNotificationReceived);
        }

        public Reader(string readerName)
            : base(readerName)
        {
            BaseReader.OnApiException += new ApiExceptionHandle(Reader_OnApiException);
            base.OnMessageNotificationReceived += new MessageNotificationReceivedHandle(Reader_OnMessageNotificationReceived);
        }

        /// <summary>
        /// Runs for every notification the base reader delivers. The type checks are separate ifs
        /// rather than else-ifs, so a message is tested against each type in turn. Only the RS-485
        /// address check and the hand-off to ReadTag return early.
        /// </summary>
        private void Reader_OnMessageNotificationReceived(BaseReader reader, IMessageNotification msg)
        {
            // On an RS-485 port, frames carrying another device's address are dropped; this
            // matches the address Send stamps on outgoing frames. Non-frame notifications and
            // other port types pass through unfiltered.
            if (reader.CommPort is Rs485Port)
            {
                if (msg is MessageFrame)
                {
                    byte address = (reader.CommPort as Rs485Port).Address;
                    byte rxdAddr = (msg as MessageFrame).address;
                    if (address != rxdAddr)
                    {
                        return;
                    }
                }
            }

            // The keep-alive is answered at once by echoing the received serial number, with
            // IsReturn set false. The reply goes through this class's Send, so RS-485 addressing
            // is applied to it.
            if (msg is MsgRxdKeepAlive)
            {
                MsgRxdKeepAlive msgrxd = msg as MsgRxdKeepAlive;

                MsgKeepAlive msgsnd = new MsgKeepAlive(msgrxd.ReceivedMessage.MsgSerialNumber);
                msgsnd.IsReturn = false;
                this.Send(msgsnd);
            }

            // Copies antenna, EPC, RSSI, TID and user data into a new RxdTagData, so receivers get
            // an entity-class object rather than the protocol message.
            if (msg is MsgRxdTagData)
            {
                PortalAPI.EntityClass.RxdTagData tagData = new PortalAPI.EntityClass.RxdTagData();
                MsgRxdTagData msgrxd = msg as MsgRxdTagData;
                tagData.Antenna = msgrxd.ReceivedMessage.Antenna;
                tagData.EPC = msgrxd.ReceivedMessage.EPC;
                tagData.RSSI = msgrxd.ReceivedMessage.RSSI;
                tagData.TID = msgrxd.ReceivedMessage.TID;
                tagData.UserData = msgrxd.ReceivedMessage.UserData;

                // While a ReadTag is in progress, no tag report raises OnTagDataReceived, even one
                // arriving after its result was taken. ReadTag clears the slot and its event on
                // its own thread, so both are read once into locals.
                SingleTagInventoryInfo info = this.stInventory;
                if (info != null)
                {
                    AutoResetEvent ev = info.ev;
                    if (ev != null)
                    {
                        info.TagData = tagData;
                        ev.Set();
                    }
                    return;
                }

                // With no subscriber the report is simply dropped.
                if (OnTagDataReceived != null)
                {
                    OnTagDataReceived(reader.ReaderName, tagData);
                }
            }

            // Port and level are cast numerically from the message fields into the entity-class
            // enums, so both enums must share underlying values. The start and stop branches
            // differ only in which event they raise.
            if (msg is MsgRxdGpiTriggerStart)
            {
                PortalAPI.EntityClass.RxdGpiTriggerParameter triggerInfo = new PortalAPI.EntityClass.RxdGpiTriggerParameter();
                MsgRxdGpiTriggerStart msgrxd = msg as MsgRxdGpiTriggerStart;

                triggerInfo.GpioInfo.Port = (PortalAPI.EntityClass.GpioParameter.GpioPort)msgrxd.ReceivedMessage.GpiPort;
                triggerInfo.GpioInfo.Level = (PortalAPI.EntityClass.GpioParameter.GpioLevel)msgrxd.ReceivedMessage.Level;
                triggerInfo.UTC = msgrxd.ReceivedMessage.UTC;
                if (OnGpiTriggerStartReceived != null)
                {
                    OnGpiTriggerStartReceived(reader.ReaderName, triggerInfo);
                }
            }

            if (msg is MsgRxdGpiTriggerStop)
            {
                PortalAPI.EntityClass.RxdGpiTriggerParameter triggerInfo = new PortalAPI.EntityClass.RxdGpiTriggerParameter();
                MsgRxdGpiTriggerStop msgrxd = msg as MsgRxdGpiTriggerStop;

                triggerInfo.GpioInfo.Port = (PortalAPI.EntityClass.GpioParameter.GpioPort)msgrxd.ReceivedMessage.GpiPort;
                triggerInfo.GpioInfo.Level = (PortalAPI.EntityClass.GpioParameter.GpioLevel)msgrxd.ReceivedMessage.Level;
                triggerInfo.UTC = msgrxd.ReceivedMessage.UTC;
                if (OnGpiTriggerStopReceived != null)
                {
                    OnGpiTriggerStopReceived(reader.ReaderName, triggerInfo);
                }
            }
        }

        /// <summary>
        /// Returns IsConnected after the attempt rather than whether base.Connect threw. errStr
        /// holds the exception message when it threw and stays empty otherwise.
        /// </summary>
        public bool Connect(out String errStr)
        {
            errStr = "";
            // Disconnect drops the static subscription so a dropped reader can be collected;
            // it is taken again here, once.
            BaseReader.OnApiException -= new ApiExceptionHandle(Reader_OnApiException);
            BaseReader.OnApiException += new ApiExceptionHandle(Reader_OnApiException);
            try
            {
                base.Connect();
            }
            catch (Exception ex)
            {
                errStr = ex.Message;
            }

            return base.IsConnected;
        }

        /// <summary>
        /// OnApiException is static, so errors from any BaseReader arrive here. Only code "FFF22"
        /// from this reader is forwarded, as OnBrokenNetwork, with the sender's name. All other
        /// codes are ignored by this handler.
        /// </summary>
        private void Reader_OnApiException(String senderName, ErrInfo e)
        {
            if (e.ErrCode == "FFF22" && senderName == this.ReaderName)
            {
                if (OnBrokenNetwork != null)
                {
                    OnBrokenNetwork(senderName, e.ErrMsg);
                }
            }

        }

        /// <summary>
        /// Unsubscribes from the static error event before disconnecting, so a broken-network error
        /// raised during or after the disconnect is not forwarded. Exceptions from base.Disconnect
        /// become errStr; no success flag is returned.
        /// </summary>
        public void Disconnect(out String errStr)
        {
            errStr = "";
            BaseReader.OnApiException -= new ApiExceptionHandle(Reader_OnApiException);
            try
            {
                base.Disconnect();
            }
            catch (Exception ex)
            {
                errStr = ex.Message;
            }
        }

        /// <summary>
        /// Every message from this class passes through here. A null message returns false without
        /// reaching the base. Frames sent over an Rs485Port are marked as RS-485 and given the
        /// port's address before the base sends them. The base result is what every caller uses to
        /// decide success and whether to read ReceivedMessage.
        /// </summary>
        public override bool Send(IMessage msg)
        {
            if (msg == null)
            {
                return false;
            }

            if (msg is MessageFrame)
            {
                if (this.CommPort != null)
                {
                    if (this.CommPort is Rs485Port)
                    {
                        (msg as MessageFrame).IsRS485 = true;
                        (msg as MessageFrame).address = (this.CommPort as Rs485Port).Address;
                    }
                }
            }

            return base.Send(msg);
        }

        /// <summary>
        /// Drops both subscriptions made by the constructors.
        /// </summary>
        ~Reader()
        {
            base.OnMessageNotificationReceived -= new MessageNotificationReceivedHandle(Reader_OnMessageNotificationReceived);
            BaseReader.OnApiException -= new ApiExceptionHandle(Reader_OnApiException);
        }

        /// <summary>
        /// On failure the 115200 default is still returned, so callers must check errStr to tell a
        /// real reading from the fallback.
        /// </summary>
        public BaudRate GetComParameter(out String errStr)
        {
            errStr = "";

            BaudRate br = BaudRate.BaudRate_115200;

            MsgComParamQuery msg = new MsgComParamQuery();

            if (Send(msg))
            {
                br = msg.ReceivedMessage.BaudRate;
            }
            else
            {
                errStr = msg.ErrInfo;
            }

            return br;
        }

        /// <summary>
        /// Returns an empty dictionary on failure. On success it returns the reply's own PowerList
        /// instance, not a copy.
        /// </summary>
        public Dictionary<byte, byte> GetPowerList(out String errStr)
        {
            errStr = "";
            Dictionary<byte, byte> powerList = new Dictionary<byte, byte>();

            MsgPowerQuery msg = new MsgPowerQuery();

            if (Send(msg))
            {
                powerList = msg.ReceivedMessage.PowerList;
            }
            else
            {
                errStr = msg.ErrInfo;
            }

            return powerList;
        }

        /// <summary>
        /// The dictionary is handed to MsgPowerConfig as given, with no conversion or checks here.
        /// </summary>
        public bool SetPowerList(Dictionary<byte, byte> powerList, out String errStr)
        {
            bool ret = true;

            errStr = "";
            MsgPowerConfig msg = new MsgPowerConfig(powerList);

            if (!Send(msg))
            {
                if (msg.ReceivedMessage != null)
                {
                    msg.getErrInfo(msg.ReceivedMessage.ConfigResult.ToString("X2"));
                }

                errStr = msg.ErrInfo;
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Copies the entity-class parameter into the protocol type field by field. The failure
        /// code is read from KillResult rather than ConfigResult.
        /// </summary>
        public bool KillTag(PortalAPI.EntityClass.KillTagParameter param, out String errStr)
        {
            bool ret = true;
            errStr = "";
            KillTagParameter mParam = new KillTagParameter();
            mParam.Antenna = param.Antenna;
            mParam.KillPassword = param.KillPassword;
            mParam.SelectTagParameter = param.SelectTagParameter;

            MsgKillTag msg = new MsgKillTag(mParam);

            if (!Send(msg))
            {
                if (msg.ReceivedMessage != null)
                {
                    msg.getErrInfo(msg.ReceivedMessage.KillResult.ToString("X2"));
                }

                errStr = msg.ErrInfo;
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// LockMemory and LockType are cast numerically between the entity and protocol enums. The
        /// failure code is read from WriteResult, the same field WriteTag uses.
        /// </summary>
        public bool LockTag(PortalAPI.EntityClass.LockTagParameter param, out String errStr)
        {
            bool ret = true;
            errStr = "";
            LockTagParameter mParam = new LockTagParameter();
            mParam.Antenna = param.Antenna;
            mParam.LockMemory = (LockMemory)param.LockMemory;
            mParam.LockType = (LockType)param.LockType;
            mParam.SelectTagParameter = param.SelectTagParameter;
            mParam.AccessPassword = param.AccessPassword;

            MsgLockTag msg = new MsgLockTag(mParam);

            if (!Send(msg))
            {
                if (msg.ReceivedMessage != null)
                {
                    msg.getErrInfo(msg.ReceivedMessage.WriteResult.ToString("X2"));
                }

                errStr = msg.ErrInfo;
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Works in two steps. The antenna is configured first, and the inventory is sent only if
        /// that succeeds, so errStr describes whichever step failed. The inventory sets no TID,
        /// user-data or selection parameters. Tag reports come through OnTagDataReceived, not the
        /// return value.
        /// </summary>
        public bool ScanEPC(byte antenna, bool isLoop, out String errStr)
        {
            bool ret = true;

            errStr = "";
            MsgAntennaConfig msg = new MsgAntennaConfig(antenna);
            if (Send(msg))
            {
                ScanTagParameter param = new ScanTagParameter();
                param.Antenna = antenna;
                param.IsLoop = isLoop;
                MsgTagInventory msgScan = new MsgTagInventory(param);

                if (!Send(msgScan))
                {
                    if (msgScan.ReceivedMessage != null)
                    {
                        msgScan.getErrInfo(msgScan.ReceivedMessage.ConfigResult.ToString("X2"));
                    }

                    errStr = msgScan.ErrInfo;
                    ret = false;
                }
            }
            else
            {
                if (msg.ReceivedMessage != null)
                {
                    msg.getErrInfo(msg.ReceivedMessage.ConfigResult.ToString("X2"));
                }

                errStr = msg.ErrInfo;
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Uses the same two steps as ScanEPC, with TidParameter set to {0, maxLenght}. ReadTag
        /// builds its TID request the same way, with byte 0 left zero; for example, maxLenght 6
        /// gives {0x00, 0x06}.
        /// </summary>
        public bool ScanTID(byte antenna, bool isLoop, byte maxLenght, out String errStr)
        {
            bool ret = true;

            errStr = "";
            MsgAntennaConfig msg = new MsgAntennaConfig(antenna);
            if (Send(msg))
            {
                ScanTagParameter param = new ScanTagParameter();
                param.Antenna = antenna;
                param.IsLoop = isLoop;
                param.TidParameter = new byte[] { 0, maxLenght };
                MsgTagInventory msgScan = new MsgTagInventory(param);

                if (!Send(msgScan))
                {
                    if (msgScan.ReceivedMessage != null)
                    {
                        msgScan.getErrInfo(msgScan.ReceivedMessage.ConfigResult.ToString("X2"));
                    }

                    errStr = msgScan.ErrInfo;
                    ret = false;
                }
            }
            else
            {
                if (msg.ReceivedMessage != null)
                {
                    msg.getErrInfo(msg.ReceivedMessage.ConfigResult.ToString("X2"));
                }

                errStr = msg.ErrInfo;
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Sends the baud-rate setting with the shared failure handling.
        /// </summary>
        public bool SetComParameter(BaudRate baudRate, out String errStr)
        {
            bool ret = true;

            errStr = "";
            MsgComParamConfig msg = new MsgComParamConfig(baudRate);

            if (!Send(msg))
            {
                if (msg.ReceivedMessage != null)
                {
                    msg.getErrInfo(msg.ReceivedMessage.ConfigResult.ToString("X2"));
                }

                errStr = msg.ErrInfo;
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Each key is cast from the entity enum to the protocol enum into a new dictionary. The
        /// cast keeps each underlying value, so keys stay distinct and Add does not throw. A null
        /// paramList throws before anything is sent.
        /// </summary>
        public bool SetEpcBasebandParameter(Dictionary<PortalAPI.EntityClass.EpcBasebandParam, byte> paramList, out String errStr)
        {
            bool ret = true;

            errStr = "";
            Dictionary<EpcBasebandParam, byte> mList = new Dictionary<EpcBasebandParam, byte>();
            foreach (PortalAPI.EntityClass.EpcBasebandParam p in paramList.Keys)
            {
                mList.Add((EpcBasebandParam)p, paramList[p]);
            }

            MsgEpcBasebandParameterConfig msg = new MsgEpcBasebandParameterConfig(mList);

            if (!Send(msg))
            {
                if (msg.ReceivedMessage != null)
                {
                    msg.getErrInfo(msg.ReceivedMessage.ConfigResult.ToString("X2"));
                }

                errStr = msg.ErrInfo;
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Only IP, Subnet and Gateway are copied into the protocol parameter.
        /// </summary>
        public bool SetIpParameter(PortalAPI.EntityClass.IpParameter ipParam, out String errStr)
        {
            bool ret = true;

            errStr = "";
            IpParameter mParam = new IpParameter();
            mParam.IP = ipParam.IP;
            mParam.Subnet = ipParam.Subnet;
            mParam.Gateway = ipParam.Gateway;

            MsgIpParamConfig msg = new MsgIpParamConfig(mParam);

            if (!Send(msg))
            {
                if (msg.ReceivedMessage != null)
                {
                    msg.getErrInfo(msg.ReceivedMessage.ConfigResult.ToString("X2"));
                }

                errStr = msg.ErrInfo;
                ret = false;
            }

            return ret;
        }

        public bool Stop(out String errStr)
        {
            bool ret = true;

            errStr = "";
            MsgStop msg = new MsgStop();

            if (!Send(msg))
            {
                if (msg.ReceivedMessage != null)
                {
                    msg.getErrInfo(msg.ReceivedMessage.ConfigResult.ToString("X2"));
                }

                errStr = msg.ErrInfo;
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// General form of ScanEPC and ScanTID. The antenna is configured first, then the caller's
        /// loop flag and its TID, user-data and selection parameters are passed through unchanged.
        /// </summary>
        public bool TagInventory(PortalAPI.EntityClass.ScanTagParameter param, out String errStr)
        {
            bool ret = true;

            errStr = "";
            MsgAntennaConfig msg = new MsgAntennaConfig(param.Antenna);
            if (Send(msg))
            {
                ScanTagParameter tagparam = new ScanTagParameter();
                tagparam.Antenna = param.Antenna;
                tagparam.IsLoop = param.IsLoop;
                tagparam.TidParameter = param.TidParameter;
                tagparam.UserDataParameter = param.UserDataParameter;
                tagparam.SelectTagParameter = param.SelectTagParameter;
                MsgTagInventory msgScan = new MsgTagInventory(tagparam);

                if (!Send(msgScan))
                {
                    if (msgScan.ReceivedMessage != null)
                    {
                        msgScan.getErrInfo(msgScan.ReceivedMessage.ConfigResult.ToString("X2"));
                    }

                    errStr = msgScan.ErrInfo;
                    ret = false;
                }
            }
            else
            {
                if (msg.ReceivedMessage != null)
                {
                    msg.getErrInfo(msg.ReceivedMessage.ConfigResult.ToString("X2"));
                }

                errStr = msg.ErrInfo;
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Every field of the entity parameter, including the block-write settings, is copied into
        /// the protocol parameter. The failure code is read from WriteResult.
        /// </summary>
        public bool WriteTag(PortalAPI.EntityClass.WriteTagParameter param, out String errStr)
        {
            bool ret = true;

            errStr = "";
            WriteTagParameter mParam = new WriteTagParameter();
            mParam.Antenna = param.Antenna;
            mParam.MemoryBank = param.MemoryBank;
            mParam.MemoryBankPtr = param.MemoryBankPtr;
            mParam.WriteData = param.WriteData;
            mParam.SelectTagParameter = param.SelectTagParameter;
            mParam.AccessPassword = param.AccessPassword;
            mParam.BlockWriteParameter = param.BlockWriteParameter;

            MsgWriteTag msg = new MsgWriteTag(mParam);

            if (!Send(msg))
            {
                if (msg.ReceivedMessage != null)
                {
                    msg.getErrInfo(msg.ReceivedMessage.WriteResult.ToString("X2"));
                }

                errStr = msg.ErrInfo;
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Converts each protocol-enum key back to the entity enum. Returns an empty dictionary on
        /// failure, so an empty result can mean an error or no parameters; errStr tells the two
        /// apart.
        /// </summary>
        public Dictionary<PortalAPI.EntityClass.EpcBasebandParam, byte> GetEpcBasebandParameter(out String errStr)
        {
            errStr = "";
            Dictionary<PortalAPI.EntityClass.EpcBasebandParam, byte> paramList = new Dictionary<PortalAPI.EntityClass.EpcBasebandParam, byte>();

            MsgEpcBasebandParameterQuery msg = new MsgEpcBasebandParameterQuery();

            if (Send(msg))
            {
                Dictionary<EpcBasebandParam, byte> mList = msg.ReceivedMessage.ParamList;

                foreach (EpcBasebandParam p in mList.Keys)
                {
                    paramList.Add((PortalAPI.EntityClass.EpcBasebandParam)p, mList[p]);
                }
            }
            else
            {
                errStr = msg.ErrInfo;
            }

            return paramList;
        }

        /// <summary>
        /// On failure a new, unfilled IpParameter is returned with errStr set.
        /// </summary>
        public PortalAPI.EntityClass.IpParameter GetIpParameter(out String errStr)
        {
            errStr = "";
            PortalAPI.EntityClass.IpParameter ipParam = new PortalAPI.EntityClass.IpParameter();

            MsgIpParamQuery msg = new MsgIpParamQuery();

            if (Send(msg))
            {
                IpParameter mParam = msg.ReceivedMessage.IpParam;

                ipParam.IP = mParam.IP;
                ipParam.Subnet = mParam.Subnet;
                ipParam.Gateway = mParam.Gateway;
            }
            else
            {
                errStr = msg.ErrInfo;
            }

            return ipParam;
        }

        /// <summary>
        /// The lists from the reply are assigned into the response object, not copied. On failure
        /// the response keeps its default values.
        /// </summary>
        public PortalAPI.EntityClass.RfidCapabilityQueryResponse GetRfidCapability(out String errStr)
        {
            errStr = "";
            PortalAPI.EntityClass.RfidCapabilityQueryResponse msgRsp = new PortalAPI.EntityClass.RfidCapabilityQueryResponse();

            MsgRfidCapabilityQuery msg = new MsgRfidCapabilityQuery();

            if (Send(msg))
            {
                msgRsp.AntennaCount = msg.ReceivedMessage.AntennaCount;

                msgRsp.FreqList = msg.ReceivedMessage.FreqList;

                msgRsp.MaxPower = msg.ReceivedMessage.MaxPower;
                msgRsp.MinPower = msg.ReceivedMessage.MinPower;
                msgRsp.RfidProtocolList = msg.ReceivedMessage.RfidProtocolList;
            }
            else
            {
                errStr = msg.ErrInfo;
            }

            return msgRsp;
        }

        /// <summary>
        /// Sends the given serial number and compares it with the one echoed back. A failed Send
        /// returns false with errStr set. A mismatched echo also returns false but leaves errStr
        /// empty. For example, sending 7 and receiving 7 returns true.
        /// </summary>
        public bool KeepAlive(int msgSerialNumber, out String errStr)
        {
            errStr = "";
            int rxdSerialNumber = 0;

            MsgKeepAlive msg = new MsgKeepAlive(msgSerialNumber);

            if (Send(msg))
            {
                rxdSerialNumber = msg.ReceivedMessage.MsgSerialNumber;
            }
            else
            {
                errStr = msg.ErrInfo;
                return false;
            }

            return (msgSerialNumber == rxdSerialNumber);
        }

        /// <summary>
        /// Unlike the other commands, no result code is decoded here; errStr is the message's
        /// ErrInfo as it stands.
        /// </summary>
        public bool ResetReader(out String errStr)
        {
            bool ret = true;

            errStr = "";
            MsgReaderReset msg = new MsgReaderReset();

            if (!Send(msg))
            {
                errStr = msg.ErrInfo;
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Sends nothing and always returns false with a fixed error text.
        /// </summary>
        public bool SetReaderAddress(byte address, out String errStr)
        {
            errStr = "不支持的指令";

            return false;
        }

        /// <summary>
        /// Maps each reported port to a key from 1 to 4, with level 1 for High and 0 for anything
        /// else. Ports outside Port1 to Port4 are skipped. A port reported twice would make
        /// Dictionary.Add throw. The result is empty on failure.
        /// </summary>
        public Dictionary<byte, byte> GetGpiLevel(out String errStr)
        {
            errStr = "";
            Dictionary<byte, byte> retList = new Dictionary<byte, byte>();

            MsgGpiQuery msg = new MsgGpiQuery();

            if (Send(msg))
            {
                List<GpioParameter> gpiList = msg.ReceivedMessage.GpiParams;
                foreach (GpioParameter gpio in gpiList)
                {
                    switch (gpio.Port)
                    {
                        case GpioParameter.GpioPort.Port1:
                            retList.Add(1, gpio.Level == GpioParameter.GpioLevel.High ? (byte)1 : (byte)0);
                            break;
                        case GpioParameter.GpioPort.Port2:
                            retList.Add(2, gpio.Level == GpioParameter.GpioLevel.High ? (byte)1 : (byte)0);
                            break;
                        case GpioParameter.GpioPort.Port3:
                            retList.Add(3, gpio.Level == GpioParameter.GpioLevel.High ? (byte)1 : (byte)0);
                            break;
                        case GpioParameter.GpioPort.Port4:
                            retList.Add(4, gpio.Level == GpioParameter.GpioLevel.High ? (byte)1 : (byte)0);
                            break;
                    }
                }
            }
            else
            {
                errStr = msg.ErrInfo;
            }

            return retList;
        }

        /// <summary>
        /// Keys are port numbers shifted down by one into the enum, so key 1 becomes GpioPort value
        /// 0 and key 4 becomes 3. Each level byte is cast directly into GpioLevel. An empty
        /// dictionary still sends a configuration with no ports.
        /// </summary>
        public bool SetGpoLevel(Dictionary<byte, byte> gpoLevel, out String errStr)
        {
            errStr = "";
            List<GpioParameter> GpoParamList = new List<GpioParameter>();

            foreach (byte port in gpoLevel.Keys)
            {
                GpoParamList.Add(new GpioParameter() { Port = (GpioParameter.GpioPort)(port - 1), Level = (GpioParameter.GpioLevel)gpoLevel[port] });
            }

            MsgGpoConfig msg = new MsgGpoConfig(GpoParamList);

            if (Send(msg))
            {
                return true;
            }
            else
            {
                if (msg.ReceivedMessage != null)
                {
                    msg.getErrInfo(msg.ReceivedMessage.ConfigResult.ToString("X2"));
                }

                errStr = msg.ErrInfo;
                return false;
            }
        }

        /// <summary>
        /// Runs a single non-looping inventory and returns the first tag report that arrives within
        /// one second, or null with errStr set. The data comes from the notification handler
        /// through stInventory, not from the inventory reply itself.
        /// </summary>
        public PortalAPI.EntityClass.RxdTagData ReadTag(PortalAPI.EntityClass.ReadTagParameter param, out String errStr)
        {
            errStr = "";
            PortalAPI.EntityClass.RxdTagData tagData = null;

            ScanTagParameter mParam = new ScanTagParameter();
            mParam.Antenna = param.Antenna;
            mParam.IsLoop = false;
            mParam.SelectTagParameter = param.SelectTagParameter;
            // TID reads send {0, length}. User-memory reads send the 16-bit pointer high byte
            // first, then the length; pointer 0x0102 with length 4 gives {0x01, 0x02, 0x04}. Any
            // other bank sets neither parameter.
            switch (param.MemoryBank)
            {
                case PortalAPI.EntityClass.MemoryBank.TIDMemory:
                    mParam.TidParameter = new byte[2];
                    mParam.TidParameter[1] = param.MemoryBankLen;
                    break;
                case PortalAPI.EntityClass.MemoryBank.UserMemory:
                    mParam.UserDataParameter = new byte[3];
                    mParam.UserDataParameter[0] = (byte)(param.MemoryBankPtr >> 8);
                    mParam.UserDataParameter[1] = (byte)(param.MemoryBankPtr & 0xff);
                    mParam.UserDataParameter[2] = param.MemoryBankLen;
                    break;
            }

            MsgTagInventory msg = new MsgTagInventory(mParam);

            // The slot and its event are created before Send. A tag report that arrives while Send
            // is still waiting for its reply is therefore already captured.
            lock (this.lockStInventory)
            {
                this.stInventory = new SingleTagInventoryInfo();
                this.stInventory.ev = new AutoResetEvent(false);

                if (Send(msg))
                {
                    // Waits at most 1000 ms for the handler's signal. After the data is taken, ev
                    // is cleared first, so the handler stops storing later reports. The slot
                    // itself stays set for another 200 ms, so reports arriving in that window are
                    // neither stored nor raised.
                    if (this.stInventory.ev.WaitOne(1000, true))
                    {
                        tagData = this.stInventory.TagData;
                        this.stInventory.ev = null;
                        Thread.Sleep(200);
                        this.stInventory = null;
                    }
                    else
                    {
                        // A timeout is reported through the inventory reply's result code and
                        // ErrInfo; no separate timeout text is set here.
                        if (msg.ReceivedMessage != null)
                        {
                            msg.getErrInfo(msg.ReceivedMessage.ConfigResult.ToString("X2"));
                        }
                        errStr = msg.ErrInfo;
                    }
                }
                else
                {
                    if (msg.ReceivedMessage != null)
                    {
                        msg.getErrInfo(msg.ReceivedMessage.ConfigResult.ToString("X2"));
                    }
                    errStr = msg.ErrInfo;
                }

                // Clears the slot after a timeout or a failed Send, so the handler goes back to
                // raising OnTagDataReceived.
                if (this.stInventory != null)
                {
                    this.stInventory.ev = null;
                    this.stInventory = null;
                }
            }

            return tagData;
        }

        /// <summary>
        /// Runs two queries. The band is read first, and if that query fails FCC is used without
        /// setting errStr. The frequency query decides the outcome, and null is returned if it
        /// fails. The band is written into the reply's FrequencyParam object, which is the object
        /// returned.
        /// </summary>
        public PortalAPI.EntityClass.FrequencyParameter GetFrequency(out String errStr)
        {
            errStr = "";
            PortalAPI.EntityClass.FrequencyArea band = PortalAPI.EntityClass.FrequencyArea.FCC;

            MsgFrequencyBandQuery msgBand = new MsgFrequencyBandQuery();
            if (Send(msgBand))
            {
                band = msgBand.ReceivedMessage.FrequencyBand;
            }

            PortalAPI.EntityClass.FrequencyParameter param = null;
            MsgFrequencyQuery msg = new MsgFrequencyQuery();

            if (Send(msg))
            {
                param = msg.ReceivedMessage.FrequencyParam;
                param.FrequencyBand = band;
            }
            else
            {
                errStr = msg.ErrInfo;
            }

            return param;
        }

        /// <summary>
        /// Sets the band before the frequency parameters. If the band fails, the frequency message
        /// is never sent. Returns true only when both succeed.
        /// </summary>
        public bool SetFrequency(PortalAPI.EntityClass.FrequencyParameter freqParam, out String errStr)
        {
            bool ret = false;

            errStr = "";
            MsgFrequencyBandConfig msgBand = new MsgFrequencyBandConfig(freqParam.FrequencyBand);

            if (Send(msgBand))
            {
                MsgFrequencyConfig msg = new MsgFrequencyConfig(freqParam);

                if (Send(msg))
                {
                    ret = true;
                }
                else
                {
                    if (msg.ReceivedMessage != null)
                    {
                        msg.getErrInfo(msg.ReceivedMessage.ConfigResult.ToString("X2"));
                    }
                    errStr = msg.ErrInfo;
                }
            }
            else
            {
                if (msgBand.ReceivedMessage != null)
                {
                    msgBand.getErrInfo(msgBand.ReceivedMessage.ConfigResult.ToString("X2"));
                }
                errStr = msgBand.ErrInfo;
            }

            return ret;
        }

        /// <summary>
        /// Uses the shared failure handling; BasebandUpgrade differs only in its message type.
        /// </summary>
        public bool FirmwareUpgrade(PortalAPI.EntityClass.Gate_CtrbUpdataAppPackage package, out String errStr)
        {
            bool ret = true;

            errStr = "";
            MsgFirmwareUpgrade msg = new MsgFirmwareUpgrade(package);

            if (!Send(msg))
            {
                if (msg.ReceivedMessage != null)
                {
                    msg.getErrInfo(msg.ReceivedMessage.ConfigResult.ToString("X2"));
                }

                errStr = msg.ErrInfo;
                ret = false;
            }

            return ret;
        }

        public bool BasebandUpgrade(PortalAPI.EntityClass.Gate_CtrbUpdataAppPackage package, out String errStr)
        {
            bool ret = true;

            errStr = "";
            MsgBasebandUpgrade msg = new MsgBasebandUpgrade(package);

            if (!Send(msg))
            {
                if (msg.ReceivedMessage != null)
                {
                    msg.getErrInfo(msg.ReceivedMessage.ConfigResult.ToString("X2"));
                }

                errStr = msg.ErrInfo;
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Returns null on failure, unlike the IP and capability queries, which return an unfilled
        /// object.
        /// </summary>
        public PortalAPI.EntityClass.RS485Parameter GetRS485Parameter(out String errStr)
        {
            errStr = "";
            PortalAPI.EntityClass.RS485Parameter rs485Param = null;

            MsgRS485ParamQuery msg = new MsgRS485ParamQuery();

            if (Send(msg))
            {
                rs485Param = msg.ReceivedMessage.RS485Param;
            }
            else
            {
                errStr = msg.ErrInfo;
            }

            return rs485Param;
        }

        /// <summary>
        /// The entity-class parameter is passed to the message without conversion.
        /// </summary>
        public bool SetRS485Parameter(PortalAPI.EntityClass.RS485Parameter param, out String errStr)
        {
            bool ret = true;

            errStr = "";
            MsgRS485ParamConfig msg = new MsgRS485ParamConfig(param);

            if (!Send(msg))
            {
                if (msg.ReceivedMessage != null)
                {
                    msg.getErrInfo(msg.ReceivedMessage.ConfigResult.ToString("X2"));
                }

                errStr = msg.ErrInfo;
                ret = false;
            }

            return ret;
        }
    }
}
