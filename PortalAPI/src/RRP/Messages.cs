/*
 * Defines the command catalogue and the message classes that build request bodies and decode reply
 * bodies for antenna, baud rate, EpcTid inventory, firmware version, frequency area, frequency
 * list, Gen2 and GPIO settings. MessageType builds two lookup tables once, in its static
 * constructor. One is keyed by message name. The other is keyed by either the request or the
 * response byte of each message. Each message class derives from BaseMessage and fills msgBody in
 * its constructor. It exposes a nested ReceivedInfo that decodes a byte buffer through read-only
 * properties, and config messages also override StatusCode to turn a reply into Succeed or Fail.
 */
using System;
using System.Collections.Generic;
using PortalAPI.Driver;
using PortalAPI.Core;
using PortalAPI.EntityClass;

namespace PortalAPI.Protocol.RRP
{
    /// <summary>
    /// Static catalogue that pairs each message name with its request and response command bytes.
    /// In every entry listed, the request byte is even and the response byte is the next value.
    /// </summary>
    public class MessageType
    {
        /// <summary>
        /// One catalogue entry. The same instance sits under both of its byte keys in msgType, so a
        /// lookup by either byte returns the same Name.
        /// </summary>
        public class MsgInfo {
            public string Name;
            public byte RequestID;
            public byte ResponeseID;

            public MsgInfo(string Name, byte RequestID, byte ResponeseID) {
                this.Name = Name;
                this.RequestID = RequestID;
                this.ResponeseID = ResponeseID;
            }
        }
        /// <summary>
        /// Lookup by message name. It is filled only in the static constructor, so it is complete
        /// before any code can read it.
        /// </summary>
        public static readonly Dictionary<string, MsgInfo> msgClass = null;
        /// <summary>
        /// Lookup by command byte. It holds two keys per entry, request and response, both pointing
        /// to the same MsgInfo.
        /// </summary>
        public static readonly Dictionary<byte, MsgInfo> msgType = null;

        static MessageType()
        {
            // Every byte used in this table must be unique across all entries. The loop below adds
            // both bytes of each entry to msgType, and Dictionary.Add throws on a repeated key,
            // which would make the type fail to initialize.
            msgClass = new Dictionary<string, MsgInfo>();
            msgClass.Add("MsgHardwareVersionQuery", new MsgInfo("MsgHardwareVersionQuery", 0x00, 0x01));
            msgClass.Add("MsgFirmwareVersionQuery", new MsgInfo("MsgFirmwareVersionQuery", 0x02, 0x03));
            // set power
            msgClass.Add("MsgPowerConfig", new MsgInfo("MsgPowerConfig", 0x10, 0x11));
            // get power
            msgClass.Add("MsgPowerQuery", new MsgInfo("MsgPowerQuery", 0x12, 0x13));
            // set freq
            msgClass.Add("MsgFreqConfig", new MsgInfo("MsgFreqConfig", 0x14, 0x15));
            // get freq
            msgClass.Add("MsgFreqQuery", new MsgInfo("MsgFreqQuery", 0x16, 0x17));
            // set gen2 param
            msgClass.Add("MsgGen2ParamConfig", new MsgInfo("MsgGen2ParamConfig", 0x20, 0x21));
            // get gen2 param

            msgClass.Add("MsgGen2ParamQuery", new MsgInfo("MsgGen2ParamQuery", 0x22, 0x23));
            // set antenna
            msgClass.Add("MsgAntennaConfig", new MsgInfo("MsgAntennaConfig", 0x28, 0x29));
            // get antenna
            msgClass.Add("MsgAntennaQuery", new MsgInfo("MsgAntennaQuery", 0x2a, 0x2b));
            // set freq area
            msgClass.Add("MsgFreqAreaConfig", new MsgInfo("MsgFreqAreaConfig", 0x2c, 0x2d));
            // get freq area
            msgClass.Add("MsgFreqAreaQuery", new MsgInfo("MsgFreqAreaQuery", 0x2e, 0x2f));

            // set gpio
            msgClass.Add("MsgGpioConfig", new MsgInfo("MsgGpioConfig", 0x46, 0x47));
            // get gpio
            msgClass.Add("MsgGpioQuery", new MsgInfo("MsgGpioQuery", 0x48, 0x49));

            // set rf mode
            msgClass.Add("MsgRfParamConfig", new MsgInfo("MsgRfParamConfig", 0x52, 0x53));
            // get rf mode
            msgClass.Add("MsgRfParamQuery", new MsgInfo("MsgRfParamQuery", 0x54, 0x55));

            // set ip
            msgClass.Add("MsgIpParamConfig", new MsgInfo("MsgIpParamConfig", 0x58, 0x59));

            // set com param
            msgClass.Add("MsgComParamConfig", new MsgInfo("MsgComParamConfig", 0x66, 0x67));
            // reset
            msgClass.Add("MsgReaderReset", new MsgInfo("MsgReaderReset", 0x68, 0x69));

            // filter
            msgClass.Add("MsgTagFilter", new MsgInfo("MsgTagFilter", 0x6e, 0x6f));

            // tid and user mem inventory set
            msgClass.Add("MsgEpcTidInventoryConfig", new MsgInfo("MsgEpcTidInventoryConfig", 0x70, 0x71));
            // tid and user mem inventory get
            msgClass.Add("MsgEpcTidInventoryQuery", new MsgInfo("MsgEpcTidInventoryQuery", 0x72, 0x73));

            // stop operating
            msgClass.Add("MsgStop", new MsgInfo("MsgStop", 0x8c, 0x8d));

            // tag operating
            msgClass.Add("MsgTagInventory_Single", new MsgInfo("MsgTagInventory_Single", 0x80, 0x81));
            msgClass.Add("MsgTagInventory", new MsgInfo("MsgTagInventory", 0x82, 0x83));
            msgClass.Add("MsgReadTag", new MsgInfo("MsgReadTag", 0x84, 0x85));
            msgClass.Add("MsgWriteTag", new MsgInfo("MsgWriteTag", 0x86, 0x87));
            msgClass.Add("MsgLockTag", new MsgInfo("MsgLockTag", 0x88, 0x89));
            msgClass.Add("MsgKillTag", new MsgInfo("MsgKillTag", 0x8a, 0x8b));

            // receive error msg
            msgClass.Add("RXDErrMsg", new MsgInfo("RXDErrMsg", 0xFE, 0xFF));

            // Built only after msgClass is complete, so msgType ends up with twice as many keys as
            // msgClass has entries.
            msgType = new Dictionary<byte, MsgInfo>();
            foreach (string key in msgClass.Keys)
            {
                msgType.Add(msgClass[key].RequestID, msgClass[key]);
                msgType.Add(msgClass[key].ResponeseID, msgClass[key]);
            }
        }
    }

    /// <summary>
    /// Sets the antenna value together with a save flag. The body is three bytes: the save flag,
    /// then the 16-bit antenna value high byte first.
    /// </summary>
    public class MsgAntennaConfig : BaseMessage
    {
        /// <summary>
        /// Once rxData is non-null, the outcome comes from ReceivedMessage.Result and is cached in
        /// statusCode. ReceivedMessage wraps msgBody, so the byte tested is msgBody's first byte.
        /// With rxData null, it returns ReceivedEmpty and leaves the cached value alone.
        /// </summary>
        public override MsgStatusCode StatusCode
        {
            get {
                if (rxData != null)
                {
                    bool result = this.ReceivedMessage.Result;
                    if (result)
                    {
                        this.statusCode = MsgStatusCode.Succeed; // 执行成功
                    }
                    else
                    {
                        this.statusCode = MsgStatusCode.Fail; // 执行失败
                    }
                    return this.statusCode;
                }
                return MsgStatusCode.ReceivedEmpty; // 未接收到
            }
            set { this.statusCode = value; }
        }

        /// <summary>
        /// Wraps msgBody in a new ReceivedInfo on every read, so the view always reflects the
        /// current body bytes. It returns null while msgBody is null.
        /// </summary>
        public ReceivedInfo ReceivedMessage
        {
            get {
                if (msgBody != null)
                {
                    return new ReceivedInfo(msgBody);
                }
                return null;
            }
        }
        public MsgAntennaConfig(UInt16 antenna, bool isSave)
        {
            // Example: antenna 0x0103 with isSave true gives the body {0x01, 0x01, 0x03}.
            msgBody = new byte[3];
            msgBody[0] = (byte)(isSave ? 1 : 0);
            msgBody[1] = (byte)(antenna >> 8);
            msgBody[2] = (byte)(antenna & 0xFF);
        }

        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            /// <summary>
            /// True only when the first byte is exactly 1. An empty buffer or any other value
            /// counts as failure.
            /// </summary>
            public bool Result
            {
                get {
                    bool result = false;
                    if (buff.Length >= 1)
                    {
                        result = buff[0] == 1;
                    }
                    return result;
                }
            }

            public ReceivedInfo(byte[] buff)
                : base(buff)
            {
            }
        }
    }

    /// <summary>
    /// Requests the current antenna value. It sends no body and reads a 16-bit value back.
    /// </summary>
    public class MsgAntennaQuery : BaseMessage
    {
        public ReceivedInfo ReceivedMessage
        {
            get {
                if (msgBody != null)
                {
                    return new ReceivedInfo(msgBody);
                }
                return null;
            }
        }

        public MsgAntennaQuery()
        {
        }

        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            public UInt16 Antenna
            {
                get {
                    UInt16 result = 0x0000;
                    if (buff.Length >= 2)
                    {
                        // Joins the first two bytes high byte first, e.g. {0x01, 0x03} gives
                        // 0x0103. A buffer shorter than two bytes yields 0.
                        result = (UInt16)((buff[0] << 8) + buff[1]);
                        Log.Debug("Antenna:" + result.ToString("X2"));
                    }
                    return result;
                }
            }

            public ReceivedInfo(byte[] buff)
                : base(buff)
            {
            }
        }
    }
    /// <summary>
    /// Sets the serial baud rate using a one-byte body that holds a rate code.
    /// </summary>
    public class MsgComParamConfig : BaseMessage
    {
        /// <summary>
        /// Same decision as in MsgAntennaConfig: Succeed only when the first byte of msgBody is 1,
        /// once rxData is set.
        /// </summary>
        public override MsgStatusCode StatusCode
        {
            get {
                if (rxData != null)
                {
                    bool result = this.ReceivedMessage.Result;
                    if (result)
                    {
                        this.statusCode = MsgStatusCode.Succeed; // 执行成功
                    }
                    else
                    {
                        this.statusCode = MsgStatusCode.Fail; // 执行失败
                    }
                    return this.statusCode;
                }
                return MsgStatusCode.ReceivedEmpty; // 未接收到
            }
            set { this.statusCode = value; }
        }

        public ReceivedInfo ReceivedMessage
        {
            get {
                if (msgBody != null)
                {
                    return new ReceivedInfo(msgBody);
                }
                return null;
            }
        }
        public MsgComParamConfig(BaudRate baudRate)
        {
            msgBody = new byte[1];
            // The codes do not follow rate order (57600 maps to 0x02 while 9600 maps to 0x04), so
            // each case must be matched by value, not position. A BaudRate not listed here leaves
            // the byte at 0x00, the same code as Baud1200.
            switch (baudRate)
            {
                case BaudRate.Baud1200:
                    msgBody[0] = 0x00;
                    break;
                case BaudRate.Baud2400:
                    msgBody[0] = 0x01;
                    break;
                case BaudRate.Baud9600:
                    msgBody[0] = 0x04;
                    break;
                case BaudRate.Baud19200:
                    msgBody[0] = 0x05;
                    break;
                case BaudRate.Baud38400:
                    msgBody[0] = 0x06;
                    break;
                case BaudRate.Baud57600:
                    msgBody[0] = 0x02;
                    break;
                case BaudRate.Baud115200:
                    msgBody[0] = 0x03;
                    break;
                case BaudRate.Baud460800:
                    msgBody[0] = 0x07;
                    break;
            }
        }

        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            public bool Result
            {
                get {
                    bool result = false;
                    if (buff.Length >= 1)
                    {
                        result = buff[0] == 1;
                    }
                    return result;
                }
            }

            public ReceivedInfo(byte[] buff)
                : base(buff)
            {
            }
        }
    }
    /// <summary>
    /// Turns EpcTid inventory on or off using a two-byte body.
    /// </summary>
    public class MsgEpcTidInventoryConfig : BaseMessage
    {
        /// <summary>
        /// Succeed only when the first byte of msgBody is 1 after rxData is set; ReceivedEmpty when
        /// rxData is null.
        /// </summary>
        public override MsgStatusCode StatusCode
        {
            get {
                if (rxData != null)
                {
                    bool result = this.ReceivedMessage.Result;
                    if (result)
                    {
                        this.statusCode = MsgStatusCode.Succeed; // 执行成功
                    }
                    else
                    {
                        this.statusCode = MsgStatusCode.Fail; // 执行失败
                    }
                    return this.statusCode;
                }
                return MsgStatusCode.ReceivedEmpty; // 未接收到
            }
            set { this.statusCode = value; }
        }

        public ReceivedInfo ReceivedMessage
        {
            get {
                if (msgBody != null)
                {
                    return new ReceivedInfo(msgBody);
                }
                return null;
            }
        }
        public MsgEpcTidInventoryConfig(bool isEnable, bool isSave)
        {
            msgBody = new byte[2];
            // The save flag goes first and the enable flag second, the reverse of the argument
            // order. For example, isEnable true with isSave false gives {0x00, 0x01}.
            msgBody[0] = (byte)(isSave ? 1 : 0);
            msgBody[1] = (byte)(isEnable ? 1 : 0);
        }

        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            public bool Result
            {
                get {
                    bool result = false;
                    if (buff.Length >= 1)
                    {
                        result = buff[0] == 1;
                    }
                    return result;
                }
            }

            public ReceivedInfo(byte[] buff)
                : base(buff)
            {
            }
        }
    }

    /// <summary>
    /// Reads back the EpcTid inventory setting. The first byte holds the result and the second the
    /// enable flag.
    /// </summary>
    public class MsgEpcTidInventoryQuery : BaseMessage
    {
        public ReceivedInfo ReceivedMessage
        {
            get {
                if (msgBody != null)
                {
                    return new ReceivedInfo(msgBody);
                }
                return null;
            }
        }

        public MsgEpcTidInventoryQuery()
        {
            // Starts with a two-byte zero body. Until msgBody is replaced, ReceivedMessage is
            // non-null and reports Result and IsEnable as false.
            msgBody = new byte[2];
        }

        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            public bool Result
            {
                get {
                    bool result = false;
                    if (buff.Length >= 1)
                    {
                        result = buff[0] == 1;
                    }
                    return result;
                }
            }

            /// <summary>
            /// Needs at least two bytes. A shorter buffer reports disabled instead of throwing.
            /// </summary>
            public bool IsEnable
            {
                get {
                    bool result = false;
                    if (buff.Length >= 2)
                    {
                        result = buff[1] == 1;
                    }
                    return result;
                }
            }


            public ReceivedInfo(byte[] buff)
                : base(buff)
            {
            }
        }
    }
    /// <summary>
    /// Requests the firmware version and formats the reply bytes as a dotted version string.
    /// </summary>
    public class MsgFirmwareVersionQuery : BaseMessage
    {
        public ReceivedInfo ReceivedMessage
        {
            get {
                if (msgBody != null)
                {
                    return new ReceivedInfo(msgBody);
                }
                return null;
            }
        }
        public MsgFirmwareVersionQuery()
        {
        }

        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            public string Version
            {
                get {
                    string result = "";
                    // Fewer than three bytes gives an empty string. Otherwise every byte is
                    // printed in decimal, not just the first three.
                    if (buff.Length >= 3)
                    {
                        result = "V";
                        for (int i = 0; i < buff.Length; i++)
                        {
                            result += buff[i].ToString() + ".";
                        }
                        // Trim drops the trailing dot left by the loop, so {1, 2, 10} gives
                        // V1.2.10.
                        result = result.Trim('.');
                    }
                    return result;
                }
            }

            public ReceivedInfo(byte[] buff)
                : base(buff)
            {
            }
        }
    }

    /// <summary>
    /// Sets the frequency area with the body {save flag, area code}.
    /// </summary>
    public class MsgFreqAreaConfig : BaseMessage
    {
        /// <summary>
        /// Succeed only when the first byte of msgBody is 1 once rxData is set.
        /// </summary>
        public override MsgStatusCode StatusCode
        {
            get {
                if (rxData != null)
                {
                    bool result = this.ReceivedMessage.Result;
                    if (result)
                    {
                        this.statusCode = MsgStatusCode.Succeed; // 执行成功
                    }
                    else
                    {
                        this.statusCode = MsgStatusCode.Fail; // 执行失败
                    }
                    return this.statusCode;
                }
                return MsgStatusCode.ReceivedEmpty; // 未接收到
            }
            set { this.statusCode = value; }
        }

        public ReceivedInfo ReceivedMessage
        {
            get {
                if (msgBody != null)
                {
                    return new ReceivedInfo(msgBody);
                }
                return null;
            }
        }
        public MsgFreqAreaConfig(FrequencyArea freqArea, bool isSave)
        {
            msgBody = new byte[2];
            msgBody[0] = (byte)(isSave ? 1 : 0);
            // These codes must stay the exact inverse of the switch in MsgFreqAreaQuery. An area
            // not listed leaves the code at 0x00, which the query does not map back.
            switch (freqArea)
            {
                case FrequencyArea.CN1:
                    msgBody[1] = 0x02;
                    break;
                case FrequencyArea.CN2:
                    msgBody[1] = 0x01;
                    break;
                case FrequencyArea.ETSI:
                    msgBody[1] = 0x04;
                    break;
                case FrequencyArea.FCC:
                    msgBody[1] = 0x08;
                    break;
                case FrequencyArea.KR:
                    msgBody[1] = 0x16;
                    break;
                case FrequencyArea.JP:
                    msgBody[1] = 0x32;
                    break;
            }
        }

        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            public bool Result
            {
                get {
                    bool result = false;
                    if (buff.Length >= 1)
                    {
                        result = buff[0] == 1;
                    }
                    return result;
                }
            }

            public ReceivedInfo(byte[] buff)
                : base(buff)
            {
            }
        }
    }

    /// <summary>
    /// Requests the frequency area. The reply carries a result byte and then the area code.
    /// </summary>
    public class MsgFreqAreaQuery : BaseMessage
    {
        public ReceivedInfo ReceivedMessage
        {
            get {
                if (msgBody != null)
                {
                    return new ReceivedInfo(msgBody);
                }
                return null;
            }
        }

        public MsgFreqAreaQuery()
        {
        }

        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            public bool Result
            {
                get {
                    bool result = false;
                    if (buff.Length >= 1)
                    {
                        result = buff[0] == 1;
                    }
                    return result;
                }
            }
            public FrequencyArea FreqArea
            {
                get {
                    // FCC is the fallback when the buffer is null, has fewer than two bytes, or
                    // holds a code not listed below. A result of FCC therefore does not prove that
                    // 0x08 was received.
                    FrequencyArea result = FrequencyArea.FCC;
                    if (buff != null && buff.Length > 1)
                    {
                        switch (buff[1])
                        {
                            case 0x01:
                                result = FrequencyArea.CN2;
                                break;
                            case 0x02:
                                result = FrequencyArea.CN1;
                                break;
                            case 0x04:
                                result = FrequencyArea.ETSI;
                                break;
                            case 0x08:
                                result = FrequencyArea.FCC;
                                break;
                            case 0x16:
                                result = FrequencyArea.KR;
                                break;
                            case 0x32:
                                result = FrequencyArea.JP;
                                break;
                        }
                    }
                    return result;
                }
            }

            public ReceivedInfo(byte[] buff)
                : base(buff)
            {
            }
        }
    }

    /// <summary>
    /// Sends a list of frequency values, each packed into three bytes.
    /// </summary>
    public class MsgFreqConfig : BaseMessage
    {
        /// <summary>
        /// Succeed only when the first byte of msgBody is 1 once rxData is set.
        /// </summary>
        public override MsgStatusCode StatusCode
        {
            get
            {
                if (rxData != null)
                {
                    bool result = this.ReceivedMessage.Result;
                    if (result)
                    {
                        this.statusCode = MsgStatusCode.Succeed; // 执行成功
                    }
                    else
                    {
                        this.statusCode = MsgStatusCode.Fail; // 执行失败
                    }
                    return this.statusCode;
                }
                return MsgStatusCode.ReceivedEmpty; // 未接收到
            }
            set { this.statusCode = value; }
        }

        public ReceivedInfo ReceivedMessage
        {
            get
            {
                if (msgBody != null)
                {
                    return new ReceivedInfo(msgBody);
                }
                return null;
            }
        }
        public MsgFreqConfig(int[] freqs)
        {
            // The body is one count byte plus three bytes per value. A null array sends just
            // {0x00}.
            int msgLength = 1;
            if (freqs != null)
            {
                msgLength += (freqs.Length) * 3;
            }
            msgBody = new byte[msgLength];
            // The count is cast to a byte, so more than 255 values wrap it (256 becomes 0) while
            // the body still holds every value.
            msgBody[0] = (byte)(freqs != null ? freqs.Length : 0);
            if (freqs != null)
            {
                for (int i = 0; i < freqs.Length; i++)
                {
                    // Each value is written high byte first from its low 24 bits, and any higher
                    // bits are dropped. For example, 920125 is 0x0E0A3D, giving 0x0E, 0x0A, 0x3D.
                    msgBody[3 * i + 1] = (byte)((freqs[i] & 0x00FF0000) >> 16);
                    msgBody[3 * i + 2] = (byte)((freqs[i] & 0x0000FF00) >> 8);
                    msgBody[3 * i + 3] = (byte)(freqs[i] & 0x000000FF);
                }
            }
        }

        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            public bool Result
            {
                get
                {
                    bool result = false;
                    if (buff.Length >= 1)
                    {
                        result = buff[0] == 1;
                    }
                    return result;
                }
            }

            public ReceivedInfo(byte[] buff)
                : base(buff)
            {
            }
        }
    }

    /// <summary>
    /// Requests the frequency list. The reply uses the same layout as the MsgFreqConfig body.
    /// </summary>
    public class MsgFreqQuery : BaseMessage
    {
        public ReceivedInfo ReceivedMessage
        {
            get
            {
                if (msgBody != null)
                {
                    return new ReceivedInfo(msgBody);
                }
                return null;
            }
        }
        public MsgFreqQuery()
        {
        }

        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            public int[] FreqList
            {
                get
                {
                    int[] result = null;
                    // Null when there are no bytes after the leading count byte. That count byte
                    // is skipped, never read.
                    if (buff != null && buff.Length > 1)
                    {
                        // The array size comes from the buffer length, not the count byte. For
                        // example, 7 bytes give (7-1)/3 = 2 values, read from indexes 1 and 4,
                        // which i/3 maps to slots 0 and 1.
                        result = new int[(buff.Length - 1) / 3];
                        for (int i = 1; i < buff.Length; i += 3)
                        {
                            result[i / 3] = (buff[i] << 16) + (buff[i + 1] << 8) + buff[i + 2];
                        }
                    }
                    return result;
                }
            }

            public ReceivedInfo(byte[] buff)
                : base(buff)
            {
            }
        }
    }
    /// <summary>
    /// Packs Gen2 parameters into bit fields of the body. MsgGen2ParamQuery decodes the same
    /// layout.
    /// </summary>
    public class MsgGen2ParamConfig : BaseMessage
    {
        /// <summary>
        /// Succeed only when the first byte of msgBody is 1 once rxData is set.
        /// </summary>
        public override MsgStatusCode StatusCode
        {
            get {
                if (rxData != null)
                {
                    bool result = this.ReceivedMessage.Result;
                    if (result)
                    {
                        this.statusCode = MsgStatusCode.Succeed; // 执行成功
                    }
                    else
                    {
                        this.statusCode = MsgStatusCode.Fail; // 执行失败
                    }
                    return this.statusCode;
                }
                return MsgStatusCode.ReceivedEmpty; // 未接收到
            }
            set { this.statusCode = value; }
        }

        public ReceivedInfo ReceivedMessage
        {
            get {
                if (msgBody != null)
                {
                    return new ReceivedInfo(msgBody);
                }
                return null;
            }
        }
        public MsgGen2ParamConfig(Gen2Param gen2Param)
        {
            // The body is eight bytes long, and bytes 4 to 7 are sent as zero. MsgGen2ParamQuery
            // likewise requires eight reply bytes.
            msgBody = new byte[8];
            // Byte 0 holds Select_Target in bits 7-5, Select_Action in bits 4-2, truncate in bit 1
            // and auto-Q in bit 0. Fields are joined with +, so each must fit its width or it
            // carries into the next. For example, target 1 and action 2 with both flags set give
            // 0x20+0x08+0x02+0x01 = 0x2B.
            msgBody[0] = (byte)((gen2Param.Select_Target << 5) + (gen2Param.Select_Action << 2)
                + (gen2Param.Select_IsTruncate ? 0x02 : 0) + (gen2Param.IsAutoQ ? 0x01 : 0));
            // StartQ goes in the high nibble and MinQ in the low nibble, so StartQ 4 with MinQ 0
            // gives 0x40.
            msgBody[1] = (byte)((gen2Param.StartQ << 4) + gen2Param.MinQ);
            // Byte 2 holds MaxQ in bits 7-4, Query_DR in bit 3, Query_M in bits 2-1 and
            // Query_TRext in bit 0.
            msgBody[2] = (byte)((gen2Param.MaxQ << 4) + (gen2Param.Query_DR << 3) + (gen2Param.Query_M << 1) + gen2Param.Query_TRext);
            // Byte 3 holds Query_Sel in bits 7-6, Query_Session in bits 5-4, Query_Target in bit 3
            // and LinkFrequency in bits 2-0.
            msgBody[3] = (byte)((gen2Param.Query_Sel << 6) + (gen2Param.Query_Session << 4) + (gen2Param.Query_Target << 3) + gen2Param.LinkFrequency);
        }

        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            public bool Result
            {
                get {
                    bool result = false;
                    if (buff.Length >= 1)
                    {
                        result = buff[0] == 1;
                    }
                    return result;
                }
            }

            public ReceivedInfo(byte[] buff)
                : base(buff)
            {
            }
        }
    }

    /// <summary>
    /// Requests the Gen2 parameters and unpacks them from the reply bytes.
    /// </summary>
    public class MsgGen2ParamQuery : BaseMessage
    {
        public ReceivedInfo ReceivedMessage
        {
            get {
                if (msgBody != null)
                {
                    return new ReceivedInfo(msgBody);
                }
                return null;
            }
        }

        public MsgGen2ParamQuery()
        {
        }

        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            public Gen2Param Gen2Param
            {
                get {
                    Gen2Param result = null;
                    // A buffer under eight bytes yields null rather than a partly filled object.
                    if (buff != null && buff.Length >= 8)
                    {
                        result = new Gen2Param();
                        // Each shift and mask inverts the packing in MsgGen2ParamConfig, so a
                        // value written there reads back unchanged when it fits its bit width.
                        result.Select_Target = (byte)(buff[0] >> 5);
                        result.Select_Action = (byte)((buff[0] >> 2) & 0x07);
                        result.Select_IsTruncate = (buff[0] & 0x02) > 0;
                        result.IsAutoQ = (buff[0] & 0x01) > 0;
                        result.StartQ = (byte)(buff[1] >> 4);
                        result.MinQ = (byte)(buff[1] & 0x0F);
                        result.MaxQ = (byte)(buff[2] >> 4);
                        result.Query_DR = (byte)((buff[2] >> 3) & 0x01);
                        result.Query_M = (byte)((buff[2] >> 1) & 0x03);
                        result.Query_TRext = (byte)(buff[2] & 0x01);
                        result.Query_Sel = (byte)(buff[3] >> 6);
                        result.Query_Session = (byte)((buff[3] >> 4) & 0x03);
                        result.Query_Target = (byte)((buff[3] >> 3) & 0x01);
                        result.LinkFrequency = (byte)(buff[3] & 0x07);
                    }
                    return result;
                }
            }

            public ReceivedInfo(byte[] buff)
                : base(buff)
            {
            }
        }
    }

    /// <summary>
    /// Sets output levels on GPIO ports 1 to 8 using a port mask byte and a level byte.
    /// </summary>
    public class MsgGpioConfig : BaseMessage
    {
        /// <summary>
        /// Succeed only when the first byte of msgBody is 1 once rxData is set.
        /// </summary>
        public override MsgStatusCode StatusCode
        {
            get
            {
                if (rxData != null)
                {
                    bool result = this.ReceivedMessage.Result;
                    if (result)
                    {
                        this.statusCode = MsgStatusCode.Succeed; // 执行成功
                    }
                    else
                    {
                        this.statusCode = MsgStatusCode.Fail; // 执行失败
                    }
                    return this.statusCode;
                }
                return MsgStatusCode.ReceivedEmpty; // 未接收到
            }
            set { this.statusCode = value; }
        }

        public ReceivedInfo ReceivedMessage
        {
            get
            {
                if (msgBody != null)
                {
                    return new ReceivedInfo(msgBody);
                }
                return null;
            }
        }
        public MsgGpioConfig(Dictionary<byte, bool> gpios)
        {
            msgBody = new byte[2];
            // Port n maps to bit n-1 in both bytes: byte 0 marks the ports being set and byte 1
            // their levels. Ports outside 1-8 are ignored, and dictionary keys are unique, so no
            // bit is added twice. For example, {1: true, 3: false} gives {0x05, 0x01}. gpios must
            // not be null.
            foreach (byte port in gpios.Keys)// relay
            {
                switch (port)
                {
                    case 0x01:
                        msgBody[0] += 0x01;
                        msgBody[1] += (byte)(gpios[port] ? 0x01 : 0x00);
                        break;
                    case 0x02:
                        msgBody[0] += 0x02;
                        msgBody[1] += (byte)(gpios[port] ? 0x02 : 0x00);
                        break;
                    case 0x03:
                        msgBody[0] += 0x04;
                        msgBody[1] += (byte)(gpios[port] ? 0x04 : 0x00);
                        break;
                    case 0x04:
                        msgBody[0] += 0x08;
                        msgBody[1] += (byte)(gpios[port] ? 0x08 : 0x00);
                        break;
                    case 0x05:
                        msgBody[0] += 0x10;
                        msgBody[1] += (byte)(gpios[port] ? 0x10 : 0x00);
                        break;
                    case 0x06:
                        msgBody[0] += 0x20;
                        msgBody[1] += (byte)(gpios[port] ? 0x20 : 0x00);
                        break;
                    case 0x07:
                        msgBody[0] += 0x40;
                        msgBody[1] += (byte)(gpios[port] ? 0x40 : 0x00);
                        break;
                    case 0x08:
                        msgBody[0] += 0x80;
                        msgBody[1] += (byte)(gpios[port] ? 0x80 : 0x00);
                        break;
                }
            }
        }

        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            public bool Result
            {
                get
                {
                    bool result = false;
                    if (buff.Length >= 1)
                    {
                        result = buff[0] == 1;
                    }
                    return result;
                }
            }

            public ReceivedInfo(byte[] buff)
                : base(buff)
            {
            }
        }
    }

    /// <summary>
    /// Reads GPIO levels for the chosen ports. The request sends a port mask, and the reply holds a
    /// result byte, a mask and the levels.
    /// </summary>
    public class MsgGpioQuery : BaseMessage
    {
        public ReceivedInfo ReceivedMessage
        {
            get
            {
                if (msgBody != null)
                {
                    return new ReceivedInfo(msgBody);
                }
                return null;
            }
        }
        public MsgGpioQuery(byte[] gpioPorts)
        {
            // Byte 1 stays 0; only byte 0 carries the port mask.
            msgBody = new byte[2];
            // Uses the same port-to-bit mapping as MsgGpioConfig, and ports outside 1-8 are
            // skipped. Bits are added, so a port listed twice adds its bit twice: {1, 1} gives
            // 0x02. Ports must therefore be distinct, and gpioPorts must not be null.
            for (int i = 0; i < gpioPorts.Length; i++)
            {
                switch (gpioPorts[i])
                {
                    case 0x01:
                        msgBody[0] += 0x01;
                        break;
                    case 0x02:
                        msgBody[0] += 0x02;
                        break;
                    case 0x03:
                        msgBody[0] += 0x04;
                        break;
                    case 0x04:
                        msgBody[0] += 0x08;
                        break;
                    case 0x05:
                        msgBody[0] += 0x10;
                        break;
                    case 0x06:
                        msgBody[0] += 0x20;
                        break;
                    case 0x07:
                        msgBody[0] += 0x40;
                        break;
                    case 0x08:
                        msgBody[0] += 0x80;
                        break;
                }
            }
        }

        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            public bool Result
            {
                get {
                    bool result = false;
                    if (buff.Length >= 1)
                    {
                        result = buff[0] == 1;
                    }
                    return result;
                }
            }

            /// <summary>
            /// Only ports whose bit is set in the mask at index 1 appear as keys, each mapped to
            /// its level bit at index 2. For example, mask 0x05 with levels 0x01 gives {1: true, 3:
            /// false}. Null when the buffer has at most one byte.
            /// </summary>
            public Dictionary<byte, bool> GpioInfo
            {
                get
                {
                    Dictionary<byte, bool> result = null;
                    if (buff != null && buff.Length > 1)
                    {
                        result = new Dictionary<byte, bool>();
                        if ((buff[1] & 0x01) > 0)
                        {
                            result.Add(0x01, (buff[2] & 0x01) > 0);
                        }
                        if ((buff[1] & 0x02) > 0)
                        {
                            result.Add(0x02, (buff[2] & 0x02) > 0);
                        }
                        if ((buff[1] & 0x04) > 0)
                        {
                            result.Add(0x03, (buff[2] & 0x04) > 0);
                        }
                        if ((buff[1] & 0x08) > 0)
                        {
                            result.Add(0x04, (buff[2] & 0x08) > 0);
                        }
                        if ((buff[1] & 0x10) > 0)
                        {
                            result.Add(0x05, (buff[2] & 0x10) > 0);
                        }
                        if ((buff[1] & 0x20) > 0)
                        {
                            result.Add(0x06, (buff[2] & 0x20) > 0);
                        }
                        if ((buff[1] & 0x40) > 0)
                        {
                            result.Add(0x07, (buff[2] & 0x40) > 0);
                        }
                        if ((buff[1] & 0x80) > 0)
                        {
                            result.Add(0x08, (buff[2] & 0x80) > 0);
                        }
                    }
                    return result;
                }
            }

            public ReceivedInfo(byte[] buff)
                : base(buff)
            {
            }
        }
    }
}
