/*
 * Puts one protocol-specific reader, chosen from the reader's config entry, behind a single facade
 * with a fixed set of methods. The constructor reads the protocol and RS485 flag from that entry.
 * Connect then either builds the reader for a fixed protocol through ReaderFactory or tries
 * protocols in enum order. On success it subscribes to the inner reader's tag-data and
 * broken-network events and re-raises them to its own subscribers. Disconnect removes those
 * handlers and drops the inner reader. Every other public method passes straight through to the
 * inner reader, so Connect must have assigned it first; while the field is null those calls throw
 * NullReferenceException.
 */
using System;
using System.Collections.Generic;
using PortalAPI.EntityClass;

namespace PortalAPI
{
    public class CommonReader
    {
        //定义委托事件
        public delegate void BrokenNetworkHandle(string readerName, string errInfo);
        /// <summary>
        /// Relayed from the inner reader with that reader's name and error text passed on
        /// unchanged.
        /// </summary>
        public event BrokenNetworkHandle OnBrokenNetwork;

        //标签数据到达委托
        public delegate void TagDataReceivedHandle(string readerName, RxdTagData tagData);
        /// <summary>
        /// Relayed from the inner reader, but with this wrapper's readerName in place of the name
        /// the inner reader reported.
        /// </summary>
        public event TagDataReceivedHandle OnTagDataReceived;

        /// <summary>
        /// Inner protocol reader assigned by Connect; every pass-through method dereferences it,
        /// and Disconnect sets it back to null.
        /// </summary>
        private IReader reader = null;
        private string readerName;
        private string modelNumber;
        private bool isConnected;
        /// <summary>
        /// None means Connect must probe for a protocol; once a probe succeeds, Connect stores the
        /// protocol that worked here.
        /// </summary>
        private ProtocolVersion protocol = ProtocolVersion.None;
        private IPort commPort;

        private bool isRs485;
        private byte rs485Address;//reader address in rs485 networking
        public string ReaderName
        {
            get { return readerName; }
            set { readerName = value; }
        }

        public string ModelNumber
        {
            get { return modelNumber; }
            set { modelNumber = value; }
        }

        public bool IsConnected
        {
            get { return isConnected; }
            set { isConnected = value; }
        }

        public ProtocolVersion Protocol
        {
            get { return protocol; }
            set { protocol = value; }
        }

        public IPort CommPort
        {
            get { return commPort; }
            set { commPort = value; }
        }

        public bool IsRs485
        {
            get { return isRs485; }
            set { isRs485 = value; }
        }

        public byte Rs485Address
        {
            get { return rs485Address; }
            set { rs485Address = value; }
        }
        /// <summary>
        /// Only loads settings and does not connect. cfi.Protocol must be the exact, case-sensitive
        /// name (or a number) of a ProtocolVersion value, or Enum.Parse throws. For example "RRP"
        /// becomes ProtocolVersion.RRP.
        /// </summary>
        public CommonReader(string readerName)
        {
            this.readerName = readerName;
            ConfigFile configFile = new ConfigFile();
            ConfigFileItem cfi = configFile.FindReaderItem(readerName);
            protocol = (ProtocolVersion)Enum.Parse(typeof(ProtocolVersion), cfi.Protocol);
            isRs485 = cfi.IsRs485;
        }

        /// <summary>
        /// connect to reader here all protocol will be match.
        /// (to find the right one)
        /// </summary>
        /// <param name="errStr"></param>
        /// <returns></returns>
        public bool Connect(out string errStr)
        {
            errStr = "";
            // if it's already connected. we should call disconnect first then call connect.
            if (isConnected)
            {
                // Tearing down first means the event handlers are never attached twice to a live
                // reader; the errStr from this call is overwritten by the connect attempts that
                // follow.
                Disconnect(out errStr);
            }

            // if specific protocol is chossen. we don't have to loop and find it.
            if (protocol > ProtocolVersion.None)
            {
                // ReaderFactory turns the enum name into a type name, for example RRP into
                // PortalAPI.Protocol.RRP.Reader, and throws if that type is not found.
                this.reader = ReaderFactory.CreateReader(this.protocol.ToString(), this.readerName);
                this.reader.ProtocolVer = this.protocol;
                if (reader.Connect(out errStr))
                {
                    this.isConnected = true;
                    // Handlers are attached only after a successful connect, so a failed attempt
                    // raises no events through this wrapper.
                    reader.OnTagDataReceived += Reader_OnMsgTagDataReceived;
                    reader.OnBrokenNetwork += Reader_OnBrokenNetwork;
                }
            }
            else
            {
                // Tries the reader protocols (ZALTAZO, LRP, RRP; the later names have no Reader
                // class) in enum order and keeps the first one that connects; the detected
                // protocol is stored so later reconnects skip the search.
                foreach (ProtocolVersion item in Enum.GetValues(typeof(ProtocolVersion)))
                {
                    if (item != ProtocolVersion.None && item <= ProtocolVersion.RRP)
                    {
                        this.reader = ReaderFactory.CreateReader(item.ToString(), this.readerName);
                        this.reader.ProtocolVer = item;
                        if (reader.Connect(out errStr))
                        {
                            this.isConnected = true;
                            protocol = item;
                            reader.OnTagDataReceived += Reader_OnMsgTagDataReceived;
                            reader.OnBrokenNetwork += Reader_OnBrokenNetwork;
                            break;
                        }
                        else
                        {
                            // A failed candidate is disconnected and dropped before the next is
                            // tried, so at most one reader is live at a time and reader is null if
                            // none connect. errStr keeps the connect error.
                            string disconnectErr;
                            reader.Disconnect(out disconnectErr);
                            reader = null;
                        }
                    }
                }
            }
            // When false, errStr holds the message from the last failed attempt; in probe mode
            // that is the last protocol tried. When true, it holds whatever the successful Connect
            // wrote.
            return isConnected;
        }

        /// <summary>
        /// reader broken network.
        /// </summary>
        /// <param name="readerName"></param>
        /// <param name="errInfo"></param>
        private void Reader_OnBrokenNetwork(string readerName, string errInfo)
        {
            // The null check skips raising the event when nothing has subscribed, which would
            // otherwise throw NullReferenceException.
            if (OnBrokenNetwork != null)
            {
                OnBrokenNetwork(readerName, errInfo);
            }
        }

        /// <summary>
        /// when tagdata is comminag.
        /// </summary>
        /// <param name="tagData"></param>
        private void Reader_OnMsgTagDataReceived(string readerName, RxdTagData tagData)
        {
            if (OnTagDataReceived != null)
            {
                OnTagDataReceived(this.readerName, tagData);
            }
        }

        /// <summary>
        /// Does nothing and leaves errStr empty unless a reader exists and is marked connected. The
        /// flag is cleared and the handlers removed before the inner Disconnect, so events the
        /// inner reader raises while shutting down are not relayed.
        /// </summary>
        public void Disconnect(out string errStr)
        {
            errStr = "";
            if ((reader != null) && isConnected)
            {
                this.isConnected = false;
                reader.OnTagDataReceived -= Reader_OnMsgTagDataReceived;
                reader.OnBrokenNetwork -= Reader_OnBrokenNetwork;
                reader.Disconnect(out errStr);
                reader = null;
            }
        }

        /// <summary>
        /// This method and all those below return the inner reader's own result and error text
        /// unchanged; none checks isConnected.
        /// </summary>
        public IpParameter GetIpParameter(out string errStr)
        {
            return reader.GetIpParameter(out errStr);
        }

        public bool SetIpParameter(IpParameter ipParam, out string errStr)
        {
            return reader.SetIpParameter(ipParam, out errStr);
        }

        public BaudRate GetComParameter(out string errStr)
        {
            return reader.GetComParameter(out errStr);
        }

        public bool SetComParameter(BaudRate baudRate, out string errStr)
        {
            return reader.SetComParameter(baudRate, out errStr);
        }

        public RS485Parameter GetRS485Parameter(out string errStr)
        {
            return reader.GetRS485Parameter(out errStr);
        }

        public bool SetRS485Parameter(RS485Parameter param, out string errStr)
        {
            return reader.SetRS485Parameter(param, out errStr);
        }

        public bool SetReaderAddress(byte address, out string errStr)
        {
            return reader.SetReaderAddress(address, out errStr);
        }

        public Dictionary<byte, byte> GetPowerList(out string errStr)
        {
            return reader.GetPowerList(out errStr);
        }

        public bool SetPowerList(Dictionary<byte, byte> powerList, out string errStr)
        {
            return reader.SetPowerList(powerList, out errStr);
        }

        public bool KeepAlive(int msgSerialNumber, out string errStr)
        {
            return reader.KeepAlive(msgSerialNumber, out errStr);
        }

        public RfidCapabilityQueryResponse GetRfidCapability(out string errStr)
        {
            return reader.GetRfidCapability(out errStr);
        }

        public bool ScanEPC(byte antenna, bool isLoop, out string errStr)
        {
            return reader.ScanEPC(antenna, isLoop, out errStr);
        }

        public bool ScanTID(byte antenna, bool isLoop, byte maxLength, out string errStr)
        {
            return reader.ScanTID(antenna, isLoop, maxLength, out errStr);
        }

        public bool TagInventory(ScanTagParameter param, out string errStr)
        {
            return reader.TagInventory(param, out errStr);
        }

        public RxdTagData ReadTag(ReadTagParameter param, out string errStr)
        {
            return reader.ReadTag(param, out errStr);
        }

        public bool WriteTag(WriteTagParameter param, out string errStr)
        {
            return reader.WriteTag(param, out errStr);
        }

        public bool LockTag(LockTagParameter param, out string errStr)
        {
            return reader.LockTag(param, out errStr);
        }

        public bool KillTag(KillTagParameter param, out string errStr)
        {
            return reader.KillTag(param, out errStr);
        }

        public bool SetEpcBasebandParameter(Dictionary<EpcBasebandParam, byte> paramList, out string errStr)
        {
            return reader.SetEpcBasebandParameter(paramList, out errStr);
        }

        public Dictionary<EpcBasebandParam, byte> GetEpcBasebandParameter(out string errStr)
        {
            return reader.GetEpcBasebandParameter(out errStr);
        }

        public bool Stop(out string errStr)
        {
            return reader.Stop(out errStr);
        }

        public Dictionary<byte, byte> GetGpiLevel(out string errStr)
        {
            return reader.GetGpiLevel(out errStr);
        }

        public bool SetGpoLevel(Dictionary<byte, byte> gpoLevel, out string errStr)
        {
            return reader.SetGpoLevel(gpoLevel, out errStr);
        }

        public FrequencyParameter GetFrequency(out string errStr)
        {
            return reader.GetFrequency(out errStr);
        }

        public bool SetFrequency(FrequencyParameter freqParam, out string errStr)
        {
            return reader.SetFrequency(freqParam, out errStr);
        }



        public bool FirmwareUpgrade(Gate_CtrbUpdataAppPackage package, out string errStr)
        {
            return reader.FirmwareUpgrade(package, out errStr);
        }
        public bool BasebandUpgrade(Gate_CtrbUpdataAppPackage package, out string errStr)
        {
            return reader.BasebandUpgrade(package, out errStr);
        }

        /// <summary>
        /// The only pass-through whose name differs from the inner method: it calls ResetReader.
        /// </summary>
        public bool ReaderReset(out string errStr)
        {
            return reader.ResetReader(out errStr);
        }

    }
}
