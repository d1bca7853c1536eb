/*
 * Exposes an LRP-protocol RFID reader through IReader. Each operation builds a protocol message,
 * passes it through Send, and turns the reply into a return value plus an error text. Send stamps
 * RS-485 addresses on outgoing frames. For ReadTag messages, Send also registers a shared
 * messageInfo so the notification handler can collect the extra tag frames that arrive after the
 * first reply and wake Send when all have come. Incoming notifications are filtered by RS-485
 * address and raised as OnTagDataReceived. Scans run on one background thread that walks an
 * antenna bit mask until isStop is set; Connect should run first because it decides isLrp8.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using PortalAPI.EntityClass;
using PortalAPI.Core;

namespace PortalAPI.Protocol.LRP
{
    public class Reader : BaseReader, IReader
    {
        /// <summary>
        /// lockEvent is held for a whole ReadTag exchange in Send. lockinfo guards the info field,
        /// which the notification handler reads from another thread.
        /// </summary>
        private object lockEvent = new object();
        private object lockinfo = new object();
        /// <summary>
        /// The pending ReadTag exchange. It is non-null only between the setup and the cleanup
        /// inside Send's ReadTag branch.
        /// </summary>
        private messageInfo info;
        /// <summary>
        /// Set to true only in Connect and never set back to false, so it stays true for the life
        /// of the instance once any probe has matched.
        /// </summary>
        private bool isLrp8 = false;
        /// <summary>
        /// Volatile because scan threads poll it while Stop and the scan-starting methods write it
        /// from the caller's thread.
        /// </summary>
        private volatile bool isStop = false;
        /// <summary>
        /// The most recently started scan thread; each scan-starting method joins it before
        /// replacing it.
        /// </summary>
        private Thread scanThread;

        /// <summary>
        /// Chains to the connection-string constructor with both arguments null.
        /// </summary>
        public Reader() : this(null, null) { }
        /// <summary>
        /// Subscribes to the static BaseReader.OnApiException, so every instance hears every
        /// reader's API errors. The handler forwards only this reader's, with its name.
        /// </summary>
        public Reader(string readerName) : base(readerName) { BaseReader.OnApiException += new ApiExceptionHandle(Reader_OnApiException); base.OnMessageNotificationReceived += new MessageNotificationReceivedHandle(Reader_OnMessageNotificationReceived); }
        public Reader(string connStr, IPort commPort) : base(connStr, commPort)
        {
            BaseReader.OnApiException += new ApiExceptionHandle(Reader_OnApiException);
            base.OnMessageNotificationReceived += new MessageNotificationReceivedHandle(Reader_OnMessageNotificationReceived);
        }

        public bool Connect(out string errStr)
        {
            errStr = "";
            // Disconnect drops the static subscription so a dropped reader can be collected;
            // it is taken again here, once.
            BaseReader.OnApiException -= new ApiExceptionHandle(Reader_OnApiException);
            BaseReader.OnApiException += new ApiExceptionHandle(Reader_OnApiException);
            try
            {
                // Both base.Connect and the probe below may throw; the exception is caught and its
                // message goes to errStr.
                base.Connect();
                // Probe: a successful reply carrying 1 or 8 power values marks the reader as
                // 8-antenna. Any other length, or a failed send, leaves isLrp8 unchanged.
                PowerQuery8Ant msg = new PowerQuery8Ant();
                if (Send(msg))
                {
                    int power_n = msg.ReceivedMessage.Power.Length;
                    if (power_n == 1 || power_n == 8)
                    {
                        isLrp8 = true;
                    }
                }
            }
            catch (Exception ex)
            {
                errStr = ex.Message;
            }
            // The result comes only from IsConnected. If the probe throws after a successful
            // connect, the method returns true with errStr filled.
            return base.IsConnected;
        }
        /// <summary>
        /// Only error code "FFF22" from this reader is raised as OnBrokenNetwork. All other API
        /// errors are dropped here.
        /// </summary>
        private void Reader_OnApiException(string senderName, ErrInfo e) { if (e.ErrCode == "FFF22" && senderName == this.ReaderName) { if (OnBrokenNetwork != null) { OnBrokenNetwork(senderName, e.ErrMsg); } } }
        /// <summary>
        /// Only the static API-error subscription is dropped. The notification subscription stays,
        /// so tag events resume after a later Connect.
        /// </summary>
        public void Disconnect(out string errStr)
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
        /// Raised from Reader_OnMessageNotificationReceived for real-time inventory frames, and for
        /// ReadTag frames whose pending request has IsReturn false.
        /// </summary>
        public event TagDataReceivedHandle OnTagDataReceived;
        public event BrokenNetworkHandle OnBrokenNetwork;
        public event RxdGpiTriggerHandle OnGpiTriggerStartReceived;
        public event RxdGpiTriggerHandle OnGpiTriggerStopReceived;
        /// <summary>
        /// Runs for every notification the base reader delivers. It filters by bus address, then
        /// turns inventory frames into events and routes ReadTag frames to the pending Send.
        /// </summary>
        private void Reader_OnMessageNotificationReceived(BaseReader reader, IMessageNotification msg)
        {
            if (reader.CommPort is Rs485Port)
            {
                if (msg is MessageFrame)
                {
                    byte readerAdr = ((Rs485Port)reader.CommPort).Address;
                    byte adrReceived = ((MessageFrame)msg).address;
                    // On an RS-485 bus, frames for other readers are ignored; address 0xff passes
                    // for every reader. Example: with reader address 3, a frame for 5 is dropped,
                    // while frames for 3 or 0xff are kept.
                    if (adrReceived != 0xff && readerAdr != adrReceived) { return; }
                }
            }

            if (msg is RxdRealTimeInventory)
            {
                RxdTagData tagData = new RxdTagData();
                RxdRealTimeInventory rt = msg as RxdRealTimeInventory;
                // The frame's antenna number is zero-based and the event's is one-based, so
                // antenna 0 is reported as 1. This matches the scan loops, which turn mask bit
                // 0x01 into antenna 0.
                tagData.Antenna = (byte)(rt.ReceivedMessage.Antenna + 1);
                tagData.EPC = rt.ReceivedMessage.EPC;
                tagData.RSSI = rt.ReceivedMessage.RSSI;

                if (OnTagDataReceived != null)
                {
                    OnTagDataReceived(reader.ReaderName, tagData);
                }
            }
            if (msg is ReadTag)
            {
                // info is null when no ReadTag is waiting in Send. Unsolicited ReadTag frames are
                // then dropped. It is read once, because Send clears it when its wait ends.
                messageInfo info;
                lock (lockinfo) { info = this.info; }
                if (info != null)
                {
                    ReadTag readTag = (ReadTag)msg;
                    // The received frame takes the pending request's read parameters before its
                    // TagData is read below.
                    readTag.readParam = info.msg.readParam;
                    // With IsReturn, later frames add their tag data to the reply object the
                    // caller will read from the request. Without IsReturn, each frame is raised as
                    // its own event.
                    if (info.msg.IsReturn) { info.msg.ReceivedMessage?.SetTagData(readTag.ReceivedMessage.TagData); }
                    else { if (OnTagDataReceived != null) { OnTagDataReceived(reader.ReaderName, readTag.ReceivedMessage.TagData); } }
                    info.readCount++;
                    // Only an exact match with the frame's TagCount wakes Send; otherwise Send
                    // waits out msg.Timeout. Example: IsReturn with TagCount 3 starts readCount at
                    // 1, and the second extra frame makes it 3.
                    if (info.readCount == readTag.ReceivedMessage.TagCount) { info.ev.Set(); }
                }
            }
        }

        public override bool Send(IMessage msg)
        {
            // A null message returns false without touching the port.
            if (msg == null) { return false; }
            // On RS-485 every MessageFrame is stamped with the port's address here, so callers
            // never set it themselves.
            if (CommPort != null && CommPort is Rs485Port)
            {
                if (msg is MessageFrame)
                {
                    ((MessageFrame)msg).address = ((Rs485Port)CommPort).Address;
                }
            }
            if (msg is ReadTag)
            {
                ReadTag tmpMsg = (ReadTag)msg;

                bool b;
                // lockEvent makes concurrent ReadTag calls take turns, sending included, so there
                // is only one pending info at a time, and it is there before any reply frame.
                // lockinfo guards only the swap of the shared info field.
                lock (lockEvent)
                {
                    lock (lockinfo)
                    {
                        info = new messageInfo();
                        info.msg = tmpMsg;
                        info.ev = new AutoResetEvent(false);
                        // With IsReturn the first frame is the reply that base.Send takes.
                        info.readCount = tmpMsg.IsReturn ? 1 : 0;
                    }
                    b = base.Send(msg);
                    // Waits at most msg.Timeout for the other tag frames and returns b whether or
                    // not every tag frame arrived. Partial results therefore still count as success.
                    if (b && (!tmpMsg.IsReturn || tmpMsg.ReceivedMessage.TagCount > 1))
                    {
                        // Reached when the send succeeded and either base.Send took no reply
                        // (IsReturn false, readCount starting at 0) or the reply announced more
                        // than one tag. IsReturn with TagCount 1 therefore skips the wait.
                        info.ev.WaitOne(msg.Timeout, true);
                    }
                    lock (lockinfo)
                    {
                        // Once info is cleared, the handler drops ReadTag frames that arrive after
                        // the timeout.
                        info = null;
                    }
                }
                return b;
            }
            else
            {
                // Every other message type goes straight to the base with no waiting on extra
                // frames.
                return base.Send(msg);
            }
        }

        /// <summary>
        /// Removes both handlers that the constructors add.
        /// </summary>
        ~Reader()
        {
            base.OnMessageNotificationReceived -= new MessageNotificationReceivedHandle(Reader_OnMessageNotificationReceived);
            BaseReader.OnApiException -= new ApiExceptionHandle(Reader_OnApiException);
        }

        /// <summary>
        /// The explicit interface members forward to the inherited properties of the same names.
        /// </summary>
        IPort IReader.CommPort { get { return CommPort; } set { CommPort = value; } }
        bool IReader.IsConnected { get { return IsConnected; } }
        ProtocolVersion IReader.ProtocolVer { get { return ProtocolVer; } set { ProtocolVer = value; } }
        string IReader.ReaderName { get { return ReaderName; } set { ReaderName = value; } }

        /// <summary>
        /// For a serial port, the second comma-separated field of ConnStr names the baud rate:
        /// "COM1,115200" becomes "R115200" and so BaudRate.R115200. Other port types return R19200.
        /// A field with no matching enum member makes Enum.Parse throw, which is not caught here.
        /// </summary>
        public BaudRate GetComParameter(out string errStr)
        {
            errStr = "";
            BaudRate baudRate = BaudRate.R19200;
            if (CommPort.Port == PortType.Serial)
            {
                string[] tmpStr = CommPort.ConnStr.Split(new char[] { ',' });
                baudRate = (BaudRate)Enum.Parse(typeof(BaudRate), "R" + tmpStr[1]);
            }
            return baudRate;
        }
        /// <summary>
        /// Always returns null with the fixed error text, without contacting the reader.
        /// </summary>
        System.Collections.Generic.Dictionary<EpcBasebandParam, byte> IReader.GetEpcBasebandParameter(out string errStr)
        {
            errStr = "不支持的指令";
            return null;
        }
        /// <summary>
        /// Keys are one-based antenna numbers. A reply with one value is copied to all 8 antennas,
        /// or 4 on the older query. Otherwise values map in order, e.g. {30,28} gives {1:30, 2:28}.
        /// A failed send returns an empty dictionary with errStr set.
        /// </summary>
        public Dictionary<byte, byte> GetPowerList(out string errStr)
        {
            errStr = "";
            Dictionary<byte, byte> retVal = new Dictionary<byte, byte>();
            if (isLrp8)
            {
                PowerQuery8Ant msg = new PowerQuery8Ant();
                if (Send(msg))
                {
                    if (msg.ReceivedMessage.Power.Length == 1)
                    {
                        for (int i = 1; i <= 8; i++)
                        {
                            retVal.Add((byte)i, msg.ReceivedMessage.Power[0]);
                        }
                    }
                    else
                    {
                        byte i = 1;
                        foreach (byte b in msg.ReceivedMessage.Power)
                        {
                            retVal.Add(i, b);
                            i++;
                        }
                    }
                }
                else
                {
                    errStr = msg.ErrInfo;
                }
            }
            else
            {
                PowerQuery msg = new PowerQuery();
                if (Send(msg))
                {
                    if (msg.ReceivedMessage.Power.Length == 1)
                    {
                        for (int i = 1; i <= 4; i++)
                        {
                            retVal.Add((byte)i, msg.ReceivedMessage.Power[0]);
                        }
                    }
                    else
                    {
                        byte i = 1;
                        foreach (byte b in msg.ReceivedMessage.Power)
                        {
                            retVal.Add(i, b);
                            i++;
                        }
                    }
                }
                else
                {
                    errStr = msg.ErrInfo;
                }
            }
            return retVal;
        }
        /// <summary>
        /// Returns null with msg.ErrInfo in errStr when the query fails.
        /// </summary>
        PortalAPI.EntityClass.IpParameter IReader.GetIpParameter(out string errStr)
        {
            errStr = "";
            IpParameter retVal = null;
            IPQuery msg = new IPQuery();
            if (Send(msg))
            {
                retVal = msg.ReceivedMessage.IPParam;
            }
            else
            {
                errStr = msg.ErrInfo;
            }
            return retVal;
        }
        /// <summary>
        /// Returns null with an empty errStr.
        /// </summary>
        PortalAPI.EntityClass.RfidCapabilityQueryResponse IReader.GetRfidCapability(out string errStr)
        {
            errStr = "";
            return null;
        }
        /// <summary>
        /// Returns true while still filling errStr with the fixed text.
        /// </summary>
        bool IReader.KeepAlive(int msgSerialNumber, out string errStr)
        {
            errStr = "不支持的指令";
            return true;
        }
        /// <summary>
        /// Returns true unless Send fails, in which case errStr takes the message's ErrInfo.
        /// LockTag, WriteTag and SetRS485Parameter follow the same shape.
        /// </summary>
        public bool KillTag(KillTagParameter param, out string errStr)
        {
            bool bRt = true;
            errStr = "";
            KillTag msg = new KillTag(param);
            if (!Send(msg))
            {
                errStr = msg.ErrInfo;
                bRt = false;
            }
            return bRt;
        }
        public bool LockTag(LockTagParameter param, out string errStr)
        {
            bool bRt = true;
            errStr = "";
            LockTag msg = new LockTag(param);
            if (!Send(msg))
            {
                errStr = msg.ErrInfo;
                bRt = false;
            }
            return bRt;
        }
        /// <summary>
        /// Sends the reset command; on failure errStr takes the message's ErrInfo.
        /// </summary>
        public bool ResetReader(out string errStr)
        {
            bool bRt = false;
            errStr = "";
            ResetReader msg = new ResetReader();
            if (Send(msg))
            {
                bRt = true;
            }
            else
            {
                errStr = msg.ErrInfo;
            }
            return bRt;
        }
        /// <summary>
        /// isStop is shared by all scan loops. Starting any scan first stops the loop that is still
        /// running and waits for it, so only one loop sends at a time. With isLoop false, isStop
        /// starts true and the loop keeps that as once, so one whole pass is made over the antennas.
        /// </summary>
        public bool ScanEPC(byte antenna, bool isLoop, out string errStr)
        {
            bool bRt = false;
            errStr = "";
            isStop = true;
            // The current-thread check matters when a scan is started from inside the scan thread,
            // as tagInventory does through ScanEPC. A thread joining itself would block forever.
            if (scanThread != null && scanThread != Thread.CurrentThread) { scanThread.Join(); }
            // Set after the join and before the new thread starts, so the new loop's first read of
            // isStop sees this call's mode.
            isStop = !isLoop;
            try
            {
                // If creating or starting the thread throws, the error is logged, copied to
                // errStr, and false is returned.
                scanThread = new Thread(new ParameterizedThreadStart(scanEpc));
                scanThread.Start(antenna);
                bRt = true;
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                errStr = ex.Message;
                bRt = false;
            }
            return bRt;
        }
        /// <summary>
        /// Turns each set bit n of the mask into antenna index n. For example, 0x05 gives antennas
        /// 0 and 2. A mask of 0 gives an empty list, so no command is sent.
        /// </summary>
        private void scanEpc(object obj)
        {
            //1:1, 2:2, 3:1+2, 4:3, 5:1+3, 6:2+3, 7:1+2+3
            byte antenna = (byte)obj;
            List<byte> ant = new List<byte>();
            if ((antenna & 0x01) > 0) { ant.Add(0); }
            if ((antenna & 0x02) > 0) { ant.Add(1); }
            if ((antenna & 0x04) > 0) { ant.Add(2); }
            if ((antenna & 0x08) > 0) { ant.Add(3); }
            if ((antenna & 0x10) > 0) { ant.Add(4); }
            if ((antenna & 0x20) > 0) { ant.Add(5); }
            if ((antenna & 0x40) > 0) { ant.Add(6); }
            if ((antenna & 0x80) > 0) { ant.Add(7); }
            // Captured once at thread start. True means single-pass mode, and then the break check
            // below can never fire.
            bool once = isStop;
            do
            {
                #region inventory
                foreach (byte a in ant)
                {
                    // In loop mode, Stop ends the pass before the next antenna, and the while test
                    // then ends the loop.
                    if (isStop && !once) { break; }
                    WorkAntennaConfig setAnt = new WorkAntennaConfig(a);
                    // The antenna is switched first, and the inventory is sent only if the switch
                    // succeeded. The inventory's Send result is not checked.
                    if (Send(setAnt))
                    {
                        RealTimeInventory inv = new RealTimeInventory(0x01);
                        Send(inv);
                    }
                }
                #endregion
            }
            while (!isStop);
        }
        /// <summary>
        /// Starts and stops exactly like ScanEPC but runs scanTid on the shared scan thread.
        /// </summary>
        public bool ScanTID(byte antenna, bool isLoop, byte maxLenght, out string errStr)
        {
            bool bRt = false;
            errStr = "";
            isStop = true;
            if (scanThread != null && scanThread != Thread.CurrentThread) { scanThread.Join(); }
            isStop = !isLoop;
            try
            {
                scanThread = new Thread(new ParameterizedThreadStart(scanTid));
                scanThread.Start(antenna);
                bRt = true;
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                errStr = ex.Message;
                bRt = false;
            }
            return bRt;
        }
        /// <summary>
        /// Uses the same antenna-mask decoding and single-pass rule as scanEpc, but reads TID
        /// memory instead of running an inventory.
        /// </summary>
        private void scanTid(object obj)
        {
            //1:1, 2:2, 3:1+2, 4:3, 5:1+3, 6:2+3, 7:1+2+3
            byte antenna = (byte)obj;
            List<byte> ant = new List<byte>();
            if ((antenna & 0x01) > 0) { ant.Add(0); }
            if ((antenna & 0x02) > 0) { ant.Add(1); }
            if ((antenna & 0x04) > 0) { ant.Add(2); }
            if ((antenna & 0x08) > 0) { ant.Add(3); }
            if ((antenna & 0x10) > 0) { ant.Add(4); }
            if ((antenna & 0x20) > 0) { ant.Add(5); }
            if ((antenna & 0x40) > 0) { ant.Add(6); }
            if ((antenna & 0x80) > 0) { ant.Add(7); }
            bool once = isStop;
            do
            {
                #region inventory
                foreach (byte a in ant)
                {
                    if (isStop && !once) { break; }
                    WorkAntennaConfig setAnt = new WorkAntennaConfig(a);
                    if (Send(setAnt))
                    {
                        // Reads TID memory from offset 0 with length 6. IsReturn false makes Send
                        // route every tag frame to OnTagDataReceived and wait for all of them or
                        // the timeout.
                        ReadTag tIdReadTag = new ReadTag(new ReadTagParameter() { MemoryBank = MemoryBank.TIDMemory, MemoryBankPtr = 0, MemoryBankLen = 6 });
                        tIdReadTag.IsReturn = false;
                        Send(tIdReadTag);
                    }
                }
                #endregion
            }
            while (!isStop);
        }
        public bool SetComParameter(BaudRate baudRate, out string errStr)
        {
            bool bRt = false;
            errStr = "";
            ComBaudrateConfig msg = new ComBaudrateConfig(baudRate);
            if (Send(msg))
            {
                bRt = true;
            }
            else
            {
                errStr = msg.ErrInfo;
            }
            return bRt;
        }
        public bool SetEpcBasebandParameter(System.Collections.Generic.Dictionary<EpcBasebandParam, byte> paramList, out string errStr)
        {
            errStr = "不支持的指令";
            return false;
        }
        public bool SetIpParameter(IpParameter ipParam, out string errStr)
        {
            bool bRt = false;
            errStr = "";
            IPConfig msg = new IPConfig(ipParam);
            if (Send(msg))
            {
                bRt = true;
            }
            else
            {
                errStr = msg.ErrInfo;
            }
            return bRt;
        }
        /// <summary>
        /// Fewer or more than 8 entries are merged over the current list, so only the given
        /// antennas change. Exactly 8 entries replace the list. Values are sent in antenna order.
        /// </summary>
        public bool SetPowerList(Dictionary<byte, byte> powerList, out string errStr)
        {
            bool bRt = false;
            errStr = "";
            Dictionary<byte, byte> pwrL = new Dictionary<byte, byte>();
            if (powerList.Count != 8)
            {
                // If this query fails, nothing is sent.
                pwrL = GetPowerList(out errStr);
                if (errStr != "") { return false; }
                foreach (byte k in powerList.Keys)
                {
                    pwrL[k] = powerList[k];
                }
            }
            else
            {
                foreach (byte k in powerList.Keys)
                {
                    pwrL.Add(k, powerList[k]);
                }
            }
            byte[] pwr = new byte[pwrL.Count];
            int i = 0;
            List<byte> keys = new List<byte>(pwrL.Keys);
            keys.Sort();
            foreach (byte k in keys)
            {
                pwr[i++] = pwrL[k];
            }
            PowerConfig msg = new PowerConfig(pwr);

            if (Send(msg))
            {
                bRt = true;
            }
            else
            {
                errStr = msg.ErrInfo;
            }
            return bRt;
        }
        public bool Stop(out string errStr)
        {

            isStop = true;
            errStr = "";
            return true;
        }
        /// <summary>
        /// The loop flag comes from param.IsLoop; otherwise starts exactly like ScanEPC.
        /// </summary>
        public bool TagInventory(PortalAPI.EntityClass.ScanTagParameter param, out string errStr)
        {
            bool bRt = false;
            errStr = "";
            isStop = true;
            if (scanThread != null && scanThread != Thread.CurrentThread) { scanThread.Join(); }
            isStop = !param.IsLoop;
            try
            {
                scanThread = new Thread(new ParameterizedThreadStart(tagInventory));
                scanThread.Start(param);
                bRt = true;
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                errStr = ex.Message;
                bRt = false;
            }
            return bRt;
        }
        private void tagInventory(object obj)
        {
            //1:1, 2:2, 3:1+2, 4:3, 5:1+3, 6:2+3, 7:1+2+3
            string errStr = "";
            ScanTagParameter param = (ScanTagParameter)obj;
            if (param.TidParameter == null && param.UserDataParameter == null)
            {
                // With no TID or user-data parameters this hands over to ScanEPC. Because it runs
                // on the scan thread, ScanEPC skips the join, starts a new thread, and this thread
                // then ends.
                ScanEPC(param.Antenna, param.IsLoop, out errStr);
            }
            else
            {
                #region ant
                List<byte> ant = new List<byte>();
                if ((param.Antenna & 0x01) > 0) { ant.Add(0); }
                if ((param.Antenna & 0x02) > 0) { ant.Add(1); }
                if ((param.Antenna & 0x04) > 0) { ant.Add(2); }
                if ((param.Antenna & 0x08) > 0) { ant.Add(3); }
                if ((param.Antenna & 0x10) > 0) { ant.Add(4); }
                if ((param.Antenna & 0x20) > 0) { ant.Add(5); }
                if ((param.Antenna & 0x40) > 0) { ant.Add(6); }
                if ((param.Antenna & 0x80) > 0) { ant.Add(7); }
                #endregion
                bool once = isStop;
                do
                {
                    #region inventory
                    foreach (byte a in ant)
                    {
                        if (isStop && !once) { break; }
                        WorkAntennaConfig setAnt = new WorkAntennaConfig(a);
                        if (Send(setAnt))
                        {
                            if (param.TidParameter != null)
                            {
                                // Only element 1 of TidParameter is read, as the length. For
                                // UserDataParameter, elements 1 and 2 are the pointer and the
                                // length.
                                ReadTag tIdReadTag = new ReadTag(new ReadTagParameter() { MemoryBank = MemoryBank.TIDMemory, MemoryBankPtr = 0, MemoryBankLen = param.TidParameter[1] });
                                tIdReadTag.IsReturn = false;
                                // Each ReadTag waits in Send for its frames, so on each antenna
                                // the TID read finishes before the user-memory read starts.
                                Send(tIdReadTag);
                            }
                            if (param.UserDataParameter != null)
                            {
                                ReadTag userReadTag = new ReadTag(new ReadTagParameter() { MemoryBank = MemoryBank.UserMemory, MemoryBankPtr = param.UserDataParameter[1], MemoryBankLen = param.UserDataParameter[2] });
                                userReadTag.IsReturn = false;
                                Send(userReadTag);
                            }
                        }
                    }
                    #endregion
                }
                while (!isStop);
            }
        }
        public bool WriteTag(WriteTagParameter param, out string errStr)
        {
            bool bRt = true;
            errStr = "";
            WriteTag msg = new WriteTag(param);
            if (!Send(msg))
            {
                errStr = msg.ErrInfo;
                bRt = false;
            }
            return bRt;
        }

        /// <summary>
        /// tagCount is not used. readCount is set before sending and then written only on the
        /// receive thread.
        /// </summary>
        public class messageInfo
        {
            /// <summary>
            /// Set by the notification handler when readCount reaches the frame's TagCount; Send
            /// waits on it.
            /// </summary>
            public AutoResetEvent ev = null;
            /// <summary>
            /// The request being served. The handler copies its readParam onto received frames and
            /// may add tag data to its reply.
            /// </summary>
            public ReadTag msg = null;
            public int tagCount = 0;
            public volatile int readCount = 0;
        }
        #region Portal
        /// <summary>
        /// This changes only the device's address. The Rs485Port.Address that Send stamps and the
        /// handler filters on is left as it was.
        /// </summary>
        public bool SetReaderAddress(byte address, out string errStr)
        {
            bool bRt = false;
            errStr = "";
            ReaderAddressConfig msg = new ReaderAddressConfig(address);
            if (Send(msg))
            {
                bRt = true;
            }
            else
            {
                errStr = msg.ErrInfo;
            }
            return bRt;
        }
        /// <summary>
        /// Maps GPI 1 and 2 to the first two levels in the reply. Returns null with errStr set if
        /// the query fails.
        /// </summary>
        public Dictionary<byte, byte> GetGpiLevel(out string errStr)
        {
            errStr = "";
            Dictionary<byte, byte> gpiRet = null;
            GpiQuery msg = new GpiQuery();
            if (Send(msg))
            {
                gpiRet = new Dictionary<byte, byte>();
                byte[] level = msg.ReceivedMessage.GpiLevels;
                gpiRet.Add(1, level[0]);
                gpiRet.Add(2, level[1]);
            }
            else
            {
                errStr = msg.ErrInfo;
            }
            return gpiRet;

        }
        /// <summary>
        /// Sends one GpoConfig per entry and keeps going after a failure. errStr holds the last
        /// failure's text, and an empty dictionary returns true without sending anything.
        /// </summary>
        public bool SetGpoLevel(Dictionary<byte, byte> gpoLevel, out string errStr)
        {
            bool bRt = true;
            errStr = "";
            foreach (byte key in gpoLevel.Keys)
            {
                GpoConfig msg = new GpoConfig(key, gpoLevel[key]);
                if (!Send(msg))
                {
                    bRt = false;
                    errStr = msg.ErrInfo;
                }
            }
            return bRt;
        }
        /// <summary>
        /// Goes through Send's ReadTag branch, so extra tag frames are gathered before TagData is
        /// read. Returns null with errStr set on failure.
        /// </summary>
        public RxdTagData ReadTag(ReadTagParameter param, out string errStr)
        {
            errStr = "";
            RxdTagData retVal = null;
            ReadTag msg = new ReadTag(param);
            if (Send(msg))
            {
                retVal = msg.ReceivedMessage.TagData;
            }
            else
            {
                errStr = msg.ErrInfo;
            }
            return retVal;
        }
        public FrequencyParameter GetFrequency(out string errStr)
        {
            errStr = "";
            FrequencyParameter freq = new FrequencyParameter();
            FrequencyQuery msg = new FrequencyQuery();
            if (Send(msg))
            {
                // Band codes 0x01 to 0x04 are handled. Any other code returns a default
                // FrequencyParameter with an empty errStr.
                switch (msg.ReceivedMessage.FrequencyBand)
                {
                    case 0x01://fcc
                        {
                            freq.FrequencyBand = FrequencyArea.FCC;
                            // FCC indices are shifted down by 7 and CN indices by 43; ETSI is used
                            // as received. Example: FCC start 10 and end 12 give the list {3, 4,
                            // 5}.
                            byte from = (byte)(msg.ReceivedMessage.StartFreqIndex - 7);
                            byte to = (byte)(msg.ReceivedMessage.EndFreqIndex - 7);
                            freq.FrequencyList = new byte[to - from + 1];
                            int j = 0;
                            for (byte i = from; i <= to; i++)
                            {
                                freq.FrequencyList[j++] = i;
                            }
                            break;
                        }
                    case 0x02://ETSI
                        {
                            freq.FrequencyBand = FrequencyArea.ETSI;
                            byte from = msg.ReceivedMessage.StartFreqIndex;
                            byte to = msg.ReceivedMessage.EndFreqIndex;
                            freq.FrequencyList = new byte[to - from + 1];
                            int j = 0;
                            for (byte i = from; i <= to; i++)
                            {
                                freq.FrequencyList[j++] = i;
                            }
                            break;
                        }
                    case 0x03://CN
                        {
                            freq.FrequencyBand = FrequencyArea.CN1;
                            byte from = (byte)(msg.ReceivedMessage.StartFreqIndex - 43);
                            byte to = (byte)(msg.ReceivedMessage.EndFreqIndex - 43);
                            freq.FrequencyList = new byte[to - from + 1];
                            int j = 0;
                            for (byte i = from; i <= to; i++)
                            {
                                freq.FrequencyList[j++] = i;
                            }
                            break;
                        }
                    case 0x04://自定义
                        {
                            // Band 0x04 returns null together with the fixed error text.
                            freq = null; errStr = "无法获取自定义频点";
                            break;
                        }
                }
            }
            else
            {
                errStr = msg.ErrInfo;
            }
            return freq;
        }

        /// <summary>
        /// Only the smallest and largest list entries are sent as a range, so {2, 5} configures 2
        /// through 5. An empty list sends 0 for both.
        /// </summary>
        public bool SetFrequency(FrequencyParameter freqParam, out string errStr)
        {
            bool bRt = true;
            errStr = "";
            byte min = freqParam.FrequencyList.Length > 0 ? freqParam.FrequencyList[0] : (byte)0; byte max = 0;
            for (int i = 0; i < freqParam.FrequencyList.Length; i++)
            {
                if (freqParam.FrequencyList[i] < min) { min = freqParam.FrequencyList[i]; }
                if (freqParam.FrequencyList[i] > max) { max = freqParam.FrequencyList[i]; }
            }
            //fcc
            byte band = 0x01;
            switch (freqParam.FrequencyBand)
            {
                case FrequencyArea.CN1://CN
                    {
                        band = 0x03;
                        // These offsets undo the ones in GetFrequency: FCC {3, 5} is sent as 10
                        // and 12.
                        min += 43;
                        max += 43;
                        break;
                    }
                case FrequencyArea.ETSI://ETSI
                    {
                        band = 0x02;
                        break;
                    }
                case FrequencyArea.FCC://fcc
                    {
                        band = 0x01;
                        min += 7;
                        max += 7;
                        break;
                    }
            }
            FrequencyConfig msg = new FrequencyConfig(band, min, max);
            if (!Send(msg))
            {
                errStr = msg.ErrInfo;
                bRt = false;
            }
            return bRt;
        }
        #endregion

        /// <summary>
        /// FirmwareUpgrade and BasebandUpgrade never contact the reader; both return false with the
        /// fixed error text.
        /// </summary>
        public bool FirmwareUpgrade(Gate_CtrbUpdataAppPackage package, out string errStr)
        {
            errStr = "不支持的指令";
            return false;
        }

        public bool BasebandUpgrade(Gate_CtrbUpdataAppPackage package, out string errStr)
        {
            errStr = "不支持的指令";
            return false;
        }

        /// <summary>
        /// Returns null with the fixed error text without querying the reader.
        /// </summary>
        public RS485Parameter GetRS485Parameter(out string errStr)
        {
            errStr = "不支持的指令";
            return null;
        }

        public bool SetRS485Parameter(RS485Parameter param, out string errStr)
        {
            bool bRt = true;
            errStr = "";
            // Of the parameter, only Address is used, sent with the same command as
            // SetReaderAddress.
            ReaderAddressConfig msg = new ReaderAddressConfig(param.Address);
            if (!Send(msg))
            {
                errStr = msg.ErrInfo;
                bRt = false;
            }
            return bRt;
        }
    }
}
