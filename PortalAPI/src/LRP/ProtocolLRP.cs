/*
 * Defines reader command messages for GPI/GPO, IP settings, tag kill and lock, and antenna power,
 * plus the table that maps message class names to command codes. Each message class stores its
 * outgoing payload in msgBody and decodes the reply held in rxData through Decode.getRxMessageData
 * into its own nested ReceivedInfo. Most classes derive StatusCode from a one-byte ConfigResult in
 * that reply, where 0x10 means success. KillTag and LockTag also hook the OnExecuting and
 * OnExecuted events so that, around the main command, the reader first selects an antenna and an
 * EPC match filter and then clears the filter.
 */
using System;
using System.Collections.Generic;
using PortalAPI.Core;
using PortalAPI.EntityClass;

namespace PortalAPI.Protocol.LRP
{
    /// <summary>
    /// Query message with no body set here; its reply is read only through ReceivedMessage.
    /// </summary>
    public class GpiQuery : BaseMessage
    {
        /// <summary>
        /// 获取接收到的消息类型
        /// </summary>
        public new ReceivedInfo ReceivedMessage
        {
            get
            {
                // Each access decodes rxData again and builds a new wrapper, so a null decode
                // result gives a null ReceivedMessage rather than an empty one.
                byte[] msgData = Decode.getRxMessageData(rxData);
                return (msgData == null ? null : new ReceivedInfo(msgData));
            }
        }

        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            /// <summary>
            /// Returns the whole decoded payload as is, with no length check or splitting into
            /// per-pin values.
            /// </summary>
            public byte[] GpiLevels { get { return buff; } }

            public ReceivedInfo(byte[] buff) : base(buff) { }
        }
    }

    /// <summary>
    /// Sets one output pin to a level; the reader answers with a single result byte.
    /// </summary>
    public class GpoConfig : BaseMessage
    {
        /// <summary>
        /// 获取消息执行情况
        /// </summary>
        public override MsgStatusCode StatusCode
        {
            get
            {
                // With no reply stored yet, the cast value -1 is returned, which sits outside the
                // named status values.
                if (rxData == null)
                    return (MsgStatusCode)(-1);
                // ReceivedMessage is read twice here, so the reply is decoded twice; a null decode
                // counts as failure, like any result byte other than 0x10.
                if (ReceivedMessage != null && ReceivedMessage.ConfigResult == 0x10)
                    statusCode = MsgStatusCode.successful;
                else statusCode = MsgStatusCode.readerFailToExecute;
                return statusCode;
            }
            // The getter never returns the value stored here: it returns -1 or recomputes from
            // rxData.
            set
            {
                statusCode = value;
            }
        }

        /// <summary>
        /// 获取接收到的消息类型
        /// </summary>
        public new ReceivedInfo ReceivedMessage
        {
            get
            {
                byte[] msgData = Decode.getRxMessageData(rxData);
                return (msgData == null ? null : new ReceivedInfo(msgData));
            }
        }

        /// <summary>
        /// GPO参数设置
        /// </summary>
        /// <param name="port">通用输出引脚号（GPO1 或 GPO2）</param>
        /// <param name="level">高低平：0 ，1</param>
        public GpoConfig(byte port, byte level)
        {
            // The body is exactly two bytes, port then level, in that order.
            this.msgBody = new byte[] { port, level };
        }

        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            public byte ConfigResult
            {
                get
                {
                    // An empty reply yields 0x00, which StatusCode treats as failure.
                    byte result = 0x00;
                    if (buff.Length >= 1)
                        result = buff[0];
                    return result;
                }
            }

            public ReceivedInfo(byte[] buff) : base(buff) { }
        }
    }

    /// <summary>
    /// Sends the byte form of an IpParameter, taken from getData, as the whole body.
    /// </summary>
    public class IPConfig : BaseMessage
    {
        /// <summary>
        /// 获取消息执行情况
        /// </summary>
        public override MsgStatusCode StatusCode
        {
            get
            {
                if (rxData == null)
                    return (MsgStatusCode)(-1);
                if (ReceivedMessage != null && ReceivedMessage.ConfigResult == 0x10)
                    statusCode = MsgStatusCode.successful;
                else statusCode = MsgStatusCode.readerFailToExecute;
                return statusCode;
            }
            set
            {
                statusCode = value;
            }
        }

        /// <summary>
        /// 获取接收到的消息类型
        /// </summary>
        public new ReceivedInfo ReceivedMessage
        {
            get
            {
                byte[] msgData = Decode.getRxMessageData(rxData);
                return (msgData == null ? null : new ReceivedInfo(msgData));
            }
        }

        /// <summary>
        /// IP参数设置
        /// </summary>
        /// <param name="ipParam">IP参数对象</param>
        public IPConfig(IpParameter ipParam)
        {
            // ipParam is read once here, so later changes to the object do not reach this message.
            this.msgBody = ipParam.getData();
        }

        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            public byte ConfigResult
            {
                get
                {
                    byte result = 0x00;
                    if (buff.Length >= 1)
                        result = buff[0];
                    return result;
                }
            }

            public ReceivedInfo(byte[] buff) : base(buff) { }
        }
    }

    /// <summary>
    /// Unlike IPConfig, a reply to this query carries either a one-byte error code or a full
    /// parameter block.
    /// </summary>
    public class IPQuery : BaseMessage
    {
        /// <summary>
        /// 获取消息执行情况
        /// </summary>
        public override MsgStatusCode StatusCode
        {
            get
            {
                if (rxData == null)
                    return (MsgStatusCode)(-1);
                // A reply longer than one byte makes ConfigResult default to 0x10, so a parameter
                // block counts as success.
                if (ReceivedMessage != null && ReceivedMessage.ConfigResult == 0x10)
                    statusCode = MsgStatusCode.successful;
                else statusCode = MsgStatusCode.readerFailToExecute;
                return statusCode;
            }
            set
            {
                statusCode = value;
            }
        }

        /// <summary>
        /// 获取接收到的消息类型
        /// </summary>
        public new ReceivedInfo ReceivedMessage
        {
            get
            {
                byte[] msgData = Decode.getRxMessageData(rxData);
                return (msgData == null ? null : new ReceivedInfo(msgData));
            }
        }

        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            /// <summary>
            /// IP参数数组
            /// </summary>
            public IpParameter IPParam
            {
                get
                {
                    IpParameter param = null;
                    // Fewer than 12 bytes gives null, so callers must check before use; a 12-byte
                    // or longer payload is handed whole to setData.
                    if (buff.Length >= 12)
                    {
                        param = new IpParameter();
                        param.setData(buff);
                    }
                    return param;
                }
            }

            /// <summary>
            /// IP参数返回值（0x10）
            /// </summary>
            public byte ConfigResult
            {
                get
                {
                    // Only a reply of exactly one byte is read as a result code; e.g. a 12-byte
                    // parameter block returns 0x10.
                    byte result = 0x10;
                    if (buff.Length == 1)
                        result = buff[0];
                    return result;
                }
            }

            public ReceivedInfo(byte[] buff) : base(buff) { }
        }
    }

    /// <summary>
    /// Kills a tag; killParam is kept so the event handlers can read its antenna and selection data
    /// when the reader executes the message.
    /// </summary>
    public class KillTag : BaseMessage
    {
        private KillTagParameter killParam;

        /// <summary>
        /// 获取消息执行情况
        /// </summary>
        public override MsgStatusCode StatusCode
        {
            get
            {
                if (rxData == null)
                    return (MsgStatusCode)(-1);
                if (ReceivedMessage != null && ReceivedMessage.ConfigResult == 0x10)
                    statusCode = MsgStatusCode.successful;
                else statusCode = MsgStatusCode.readerFailToExecute;
                return statusCode;
            }
            set
            {
                statusCode = value;
            }
        }

        /// <summary>
        /// 获取接收到的消息类型
        /// </summary>
        public new ReceivedInfo ReceivedMessage
        {
            get
            {
                byte[] msgData = Decode.getRxMessageData(rxData);
                return (msgData == null ? null : new ReceivedInfo(msgData));
            }
        }

        /// <summary>
        /// Leaves killParam null and registers no handlers, so the selection steps do not run for
        /// such an instance.
        /// </summary>
        public KillTag() { }

        public KillTag(KillTagParameter killParam)
        {
            this.killParam = killParam;
            // The body is only the kill password, or an empty array when there is none.
            int size = 0;
            if (killParam.KillPassword != null)
                size += killParam.KillPassword.Length;
            int startIndex = 0;
            msgBody = new byte[size];
            if (killParam.KillPassword != null)
            {
                Array.Copy(killParam.KillPassword, 0, msgBody, startIndex,
                    killParam.KillPassword.Length);
            }
            // Registered once per instance here; the reader raises OnExecuting before sending and
            // OnExecuted after, with itself as sender.
            this.OnExecuting += new EventHandler(KillTag_OnExecuting);
            this.OnExecuted += new EventHandler(KillTag_OnExecuted);
        }

        void KillTag_OnExecuting(object sender, EventArgs e)
        {
            // The sender must be a Reader, since the cast is unchecked.
            Reader reader = (Reader)sender;
            // The checks run from the lowest bit to the highest, so the highest set bit wins; e.g.
            // Antenna 0x05 sets ant to 0 and then to 2. With no bits set, ant stays 0.
            byte ant = 0;
            if ((killParam.Antenna & 0x01) > 0)
                ant = 0x00;
            if ((killParam.Antenna & 0x02) > 0)
                ant = 0x01;
            if ((killParam.Antenna & 0x04) > 0)
                ant = 0x02;
            if ((killParam.Antenna & 0x08) > 0)
                ant = 0x03;
            if ((killParam.Antenna & 0x10) > 0)
                ant = 0x04;
            if ((killParam.Antenna & 0x20) > 0)
                ant = 0x05;
            if ((killParam.Antenna & 0x40) > 0)
                ant = 0x06;
            if ((killParam.Antenna & 0x80) > 0)
                ant = 0x07;
            // The match filter is only set when the antenna command succeeds.
            if (reader.Send(new WorkAntennaConfig(ant)))
            {
                // The first four bytes of SelectTagParameter are skipped and the rest becomes the
                // EPC match data; with exactly four bytes, no match command is sent.
                byte[] data = new byte[killParam.SelectTagParameter.Length - 4];
                if (data.Length != 0)
                {
                    Array.Copy(killParam.SelectTagParameter, 4, data, 0,
                        killParam.SelectTagParameter.Length - 4);
                    EpcMatchConfig command = new EpcMatchConfig(0x00, data);
                    reader.Send(command);
                }
            }
        }

        /// <summary>
        /// Sends EpcMatchConfig with mode 0x01 and no data after the command, so the filter set
        /// before it does not stay on later commands.
        /// </summary>
        void KillTag_OnExecuted(object sender, EventArgs e)
        {
            Reader reader = (Reader)sender;
            EpcMatchConfig command = new EpcMatchConfig(0x01, null);
            reader.Send(command);
        }

        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            private MemoryBank memoryBank;
            private int tagCount = 0;
            private int readCount = 0;
            private List<RxdTagData> lst = new List<RxdTagData>();

            internal RxdTagData TagData;

            public byte ConfigResult
            {
                get
                {
                    // A one-byte reply is itself the result; a longer reply of more than three
                    // bytes holds it third from the end, e.g. buff[3] of a 6-byte reply; two or
                    // three bytes default to 0x10.
                    byte result = 0x10;
                    if (buff.Length == 1)
                        result = buff[0];
                    else if (buff.Length > 3)
                        result = buff[buff.Length - 3];
                    return result;
                }
            }

            public ReceivedInfo(byte[] buff) : base(buff) { }
        }
    }

    /// <summary>
    /// Locks a tag memory area, with the same antenna and EPC match steps around execution as
    /// KillTag.
    /// </summary>
    public class LockTag : BaseMessage
    {
        LockTagParameter lockParam;

        public override MsgStatusCode StatusCode
        {
            get
            {
                if (rxData == null)
                    return (MsgStatusCode)(-1);
                if (ReceivedMessage != null && ReceivedMessage.ConfigResult == 0x10)
                    statusCode = MsgStatusCode.successful;
                else statusCode = MsgStatusCode.readerFailToExecute;
                return statusCode;
            }
            set
            {
                statusCode = value;
            }
        }

        /// <summary>
        /// 获取接收到的消息类型
        /// </summary>
        public new ReceivedInfo ReceivedMessage
        {
            get
            {
                byte[] msgData = Decode.getRxMessageData(rxData);
                return (msgData == null ? null : new ReceivedInfo(msgData));
            }
        }

        public LockTag() { }

        public LockTag(LockTagParameter lockParam)
        {
            this.lockParam = lockParam;
            // Two bytes are reserved for the memory and lock-type codes after the optional access
            // password; e.g. a 4-byte password gives a 6-byte body.
            int size = 2;
            if (lockParam.AccessPassword != null)
                size += lockParam.AccessPassword.Length;
            int startIndex = 0;
            msgBody = new byte[size];
            if (lockParam.AccessPassword != null)
            {
                Array.Copy(lockParam.AccessPassword, 0, msgBody, startIndex,
                    lockParam.AccessPassword.Length);
                startIndex += lockParam.AccessPassword.Length;
            }
            // The memory code is written as 5 minus the LockMemory value, e.g. value 1 is sent as
            // 4.
            msgBody[startIndex] = (byte)(5 - (int)lockParam.LockMemory);
            startIndex++;
            msgBody[startIndex] = (byte)lockParam.LockType;
            startIndex++;
            this.OnExecuting += new EventHandler(LockTag_OnExecuting);
            this.OnExecuted += new EventHandler(LockTag_OnExecuted);
        }

        /// <summary>
        /// Same steps as KillTag_OnExecuting: pick the highest set antenna bit, then set the match
        /// filter from SelectTagParameter past its first four bytes.
        /// </summary>
        void LockTag_OnExecuting(object sender, EventArgs e)
        {
            Reader reader = (Reader)sender;
            byte ant = 0;
            if ((lockParam.Antenna & 0x01) > 0)
                ant = 0x00;
            if ((lockParam.Antenna & 0x02) > 0)
                ant = 0x01;
            if ((lockParam.Antenna & 0x04) > 0)
                ant = 0x02;
            if ((lockParam.Antenna & 0x08) > 0)
                ant = 0x03;
            if ((lockParam.Antenna & 0x10) > 0)
                ant = 0x04;
            if ((lockParam.Antenna & 0x20) > 0)
                ant = 0x05;
            if ((lockParam.Antenna & 0x40) > 0)
                ant = 0x06;
            if ((lockParam.Antenna & 0x80) > 0)
                ant = 0x07;
            if (reader.Send(new WorkAntennaConfig(ant)))
            {
                byte[] data = new byte[lockParam.SelectTagParameter.Length - 4];
                if (data.Length != 0)
                {
                    Array.Copy(lockParam.SelectTagParameter, 4, data, 0,
                        lockParam.SelectTagParameter.Length - 4);
                    EpcMatchConfig command = new EpcMatchConfig(0x00, data);
                    reader.Send(command);
                }
            }
        }

        /// <summary>
        /// Clears the match filter after the lock command with mode 0x01 and null data.
        /// </summary>
        void LockTag_OnExecuted(object sender, EventArgs e)
        {
            Reader reader = (Reader)sender;
            EpcMatchConfig command = new EpcMatchConfig(0x01, null);
            reader.Send(command);
        }


        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            private MemoryBank memoryBank;
            private int tagCount = 0;
            private int readCount = 0;
            private List<RxdTagData> lst = new List<RxdTagData>();

            internal RxdTagData TagData;

            /// <summary>
            /// Same rule as KillTag's ConfigResult: exactly one byte, otherwise the third byte from
            /// the end when the reply is longer than three bytes, otherwise 0x10.
            /// </summary>
            public byte ConfigResult
            {
                get
                {
                    byte result = 0x10;
                    if (buff.Length == 1)
                        result = buff[0];
                    else if (buff.Length > 3)
                        result = buff[buff.Length - 3];
                    return result;
                }
            }

            public ReceivedInfo(byte[] buff) : base(buff) { }
        }
    }

    /// <summary>
    /// Fields of one frame: length, 32-bit type code, body and check byte, with defaults for the
    /// head byte and address.
    /// </summary>
    public abstract class MessageFrame
    {
        protected byte msgLength;
        protected UInt32 msgType;
        protected byte[] msgBody;
        protected byte crc;

        protected byte head = 0xa0;
        internal protected byte address = 0x01;

        protected MessageFrame() { }
    }

    /// <summary>
    /// Two lookup tables filled once by the static constructor: class name to command code, and the
    /// reverse.
    /// </summary>
    public class MessageType
    {
        /// <summary>
        /// Built before first use of the class; Dictionary.Add throws on a repeated key, so every
        /// name and every code must be unique or the type fails to initialize.
        /// </summary>
        public static readonly Dictionary<string, UInt32> msgClass = null;
        public static readonly Dictionary<UInt32, string> msgType = null;

        static MessageType()
        {
            msgClass = new Dictionary<string, UInt32>();
            msgClass.Add("ResetReader", (UInt32)0x70);
            msgClass.Add("ComBaudrateConfig", (UInt32)0x71);
            msgClass.Add("IPConfig", (UInt32)0x5C);
            msgClass.Add("IPQuery", (UInt32)0x5D);
            msgClass.Add("GpoConfig", (UInt32)0x61);
            msgClass.Add("GpiQuery", (UInt32)0x60);
            msgClass.Add("RfLinkProfileConfig", (UInt32)0x69);
            msgClass.Add("RfLinkProfileQuery", (UInt32)0x6A);
            msgClass.Add("ReaderAddressConfig", (UInt32)0x73);
            msgClass.Add("WorkAntennaConfig", (UInt32)0x74);
            msgClass.Add("WorkAntennaQuery", (UInt32)0x75);
            msgClass.Add("PowerConfig", (UInt32)0x76);
            msgClass.Add("PowerQuery", (UInt32)0x77);
            msgClass.Add("PowerQuery8Ant", (UInt32)0x97);
            msgClass.Add("FrequencyConfig", (UInt32)0x78);
            msgClass.Add("FrequencyQuery", (UInt32)0x79);
            msgClass.Add("RealTimeInventory", (UInt32)0x89);
            // Reply codes such as these use a second byte, so they do not collide with the
            // one-byte command codes.
            msgClass.Add("RxdRealTimeInventory", (UInt32)0x8900);
            msgClass.Add("RxdRealTimeInventoryError", (UInt32)0x8904);
            msgClass.Add("ReadTag", (UInt32)0x81);
            msgClass.Add("WriteTag", (UInt32)0x82);
            msgClass.Add("LockTag", (UInt32)0x83);
            msgClass.Add("KillTag", (UInt32)0x84);
            msgClass.Add("EpcMatchConfig", (UInt32)0x85);
            msgClass.Add("EpcMatchQuery", (UInt32)0x86);
            msgClass.Add("CustomizedSessionTargetInventory", (UInt32)0x8b);
            msgClass.Add("FastTidConfig", (UInt32)0x8c);
            msgClass.Add("FastTidSaveAndConfig", (UInt32)0x8d);
            msgClass.Add("FastTidQuery", (UInt32)0x8e);
            msgClass.Add("UpdateStartByNet", (UInt32)0xF0);
            msgClass.Add("UpdateStartByCom", (UInt32)0xF1);
            msgClass.Add("UpdateComData", (UInt32)0xF2);
            msgClass.Add("UpdateGetCtrlBoardVer", (UInt32)0xF3);

            // The reverse map is derived from msgClass, so adding an entry above updates both
            // tables.
            msgType = new Dictionary<UInt32, string>();
            foreach (string key in msgClass.Keys)
            {
                msgType.Add(msgClass[key], key);
            }

        }
    }

    /// <summary>
    /// Sends the caller's power bytes as the whole body; their layout is decided by the caller.
    /// </summary>
    public class PowerConfig : BaseMessage
    {
        /// <summary>
        /// 获取消息执行情况
        /// </summary>
        public override MsgStatusCode StatusCode
        {
            get
            {
                if (rxData == null)
                    return (MsgStatusCode)(-1);
                if (ReceivedMessage != null && ReceivedMessage.ConfigResult == 0x10)
                    statusCode = MsgStatusCode.successful;
                else statusCode = MsgStatusCode.readerFailToExecute;
                return statusCode;
            }
            set
            {
                statusCode = value;
            }
        }

        /// <summary>
        /// 获取接收到的消息类型
        /// </summary>
        public new ReceivedInfo ReceivedMessage
        {
            get
            {
                byte[] msgData = Decode.getRxMessageData(rxData);
                return (msgData == null ? null : new ReceivedInfo(msgData));
            }
        }

        /// <summary>
        /// 功率参数设置
        /// </summary>
        /// <param name="powers">功率设置列表对象</param>
        public PowerConfig(byte[] powers)
        {
            // The array is assigned by reference, so changes the caller makes to it before sending
            // change the body.
            msgBody = powers;
        }

        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            public byte ConfigResult
            {
                get
                {
                    byte result = 0x00;
                    if (buff.Length >= 1)
                        result = buff[0];
                    return result;
                }
            }

            public ReceivedInfo(byte[] buff) : base(buff) { }
        }
    }

    public class PowerQuery : BaseMessage
    {
        /// <summary>
        /// 获取消息执行情况
        /// </summary>
        public override MsgStatusCode StatusCode
        {
            // Any stored reply counts as success; the payload is not checked.
            get
            {
                if (rxData == null)
                    return (MsgStatusCode)(-1);
                statusCode = MsgStatusCode.successful;
                return statusCode;
            }
            set
            {
                statusCode = value;
            }
        }

        /// <summary>
        /// 获取接收到的消息类型
        /// </summary>
        public new ReceivedInfo ReceivedMessage
        {
            get
            {
                byte[] msgData = Decode.getRxMessageData(rxData);
                return (msgData == null ? null : new ReceivedInfo(msgData));
            }
        }

        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            /// <summary>
            /// Raw decoded power bytes, returned with no length check.
            /// </summary>
            public byte[] Power { get { return buff; } }

            public ReceivedInfo(byte[] buff) : base(buff) { }
        }
    }

    /// <summary>
    /// Same handling as PowerQuery, under its own command code 0x97 in MessageType.
    /// </summary>
    public class PowerQuery8Ant : BaseMessage
    {
        /// <summary>
        /// 获取消息执行情况
        /// </summary>
        public override MsgStatusCode StatusCode
        {
            get
            {
                if (rxData == null)
                    return (MsgStatusCode)(-1);
                statusCode = MsgStatusCode.successful;
                return statusCode;
            }
            set
            {
                statusCode = value;
            }
        }

        /// <summary>
        /// 获取接收到的消息类型
        /// </summary>
        public new ReceivedInfo ReceivedMessage
        {
            get
            {
                byte[] msgData = Decode.getRxMessageData(rxData);
                return (msgData == null ? null : new ReceivedInfo(msgData));
            }
        }

        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            /// <summary>
            /// Returns the decoded reply bytes unparsed, so the number of entries depends on what
            /// the reader sent.
            /// </summary>
            public byte[] Power { get { return buff; } }

            public ReceivedInfo(byte[] buff) : base(buff) { }
        }
    }
}
