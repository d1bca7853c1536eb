using System;
using PortalAPI.Core;
using PortalAPI.Protocol;
namespace PortalAPI.EntityClass
{
    public class EasMatchParameter
    {
        #region 属性
        public byte NO = 0;
        public bool Enabled = false;
        /// <summary>
        /// Both arrays start as 16 zero bytes, not null. A new instance therefore holds an all-zero
        /// EPC and mask.
        /// </summary>
        public byte[] EPC = new byte[16];
        public byte[] Mask = new byte[16];
        #endregion
        #region 构造
        #endregion
        #region 方法
        #endregion
    }
    public class EasParameter
    {
        #region 属性
        /// <summary>
        /// 模式
        /// </summary>
        public byte Mode = 2;
        /// <summary>
        /// 持续时间，单位10ms
        /// </summary>
        public byte Time = 0;
        /// <summary>
        /// 匹配EPC
        /// </summary>
        public byte[] EPC = null;
        /// <summary>
        /// EPC匹配掩码
        /// </summary>
        public byte[] Mask = null;
        #endregion
        #region 构造
        #endregion
        #region 方法
        #endregion
    }
    public class FrequencyParameter
    {
        public FrequencyArea FrequencyBand;
        public bool IsAutoSet;
        public byte[] FrequencyList;
    }
    /// <summary>
    /// 门禁盘点模式
    /// </summary>
    public class GateInventoryModeParameter
    {
        public byte Address;
        public byte Mode;
        public byte Session = 0;
        public byte Target;
        public byte Repeat;
    }
    public class Gate_BufModeInfo
    {
        public bool IsEnable;
        public UInt16 OffLineDataCount;
    }
    public class Gate_CtrbUpdataAppPackage
    {
        /// <summary>
        /// Defaults to UInt32.MaxValue, so an instance whose serial number was never set still has
        /// a recognizable value.
        /// </summary>
        public UInt32 SerialNumber = UInt32.MaxValue;
        public byte[] UpdataPackage;
    }
    /// <summary>
    /// Gpi触发参数，只在1356M有效
    /// </summary>
    public class Gate_GpiTriggerParameter
    {
        /// <summary>
        /// 端口
        /// </summary>
        public byte Port;
        /// <summary>
        /// 开始，0不触发盘点，1触发盘点
        /// </summary>
        public byte Start;
        /// <summary>
        /// 结束触发，0不触发结束，1触发结束
        /// </summary>
        public byte Stop;
        /// <summary>
        /// 超时，与开始对应有效，单位10ms
        /// </summary>
        public UInt16 Delay;
    }
    public class Gate_GpiTriggerStateParameter
    {
        /// <summary>
        /// Port端口号
        /// </summary>
        public byte Port;
        /// <summary>
        /// IP触发电平
        /// </summary>
        public byte Trigger;
        /// <summary>
        /// 发当前电平
        /// </summary>
        public byte Level;
        /// <summary>
        /// 时间
        /// </summary>
        public DateTime Time;
    }
    public class Gate_InOutStateParameter
    {
        /// <summary>
        /// 进出方向是否相同
        /// </summary>
        public Int32 Inter;
        /// <summary>
        /// 进
        /// </summary>
        public Int32 In;
        /// <summary>
        /// 出
        /// </summary>
        public Int32 Out;
        /// <summary>
        /// 进出状态1进/2出/其它无意义
        /// </summary>
        public byte State;
    }
    public class Gate_IpParameter
    {
        /// <summary>
        /// IP地址
        /// </summary>
        public String IP;
        /// <summary>
        /// TCP数据监听端口
        /// </summary>
        public UInt16 Port;
        /// <summary>
        /// 子网掩码
        /// </summary>
        public String Subnet;
        /// <summary>
        /// 网关
        /// </summary>
        public String Gateway;

        /// <summary>
        /// Reads a 14-byte frame laid out as IP, subnet and gateway, four bytes each, followed by
        /// the port as two bytes, high byte first. If the frame is shorter than 14 bytes the method
        /// returns at once, so every field keeps its previous value.
        /// </summary>
        internal void setData(byte[] data)
        {
            // The loop below only reads indexes 0 to 13. Any bytes past index 13 are ignored.
            if (data.Length < 14) return;
            string[] ipsegment = new string[3];
            // The index i runs from 0 to 11. i / 4 chooses the segment (0 is IP, 1 is subnet, 2 is
            // gateway), and each byte is added as a decimal number followed by a dot.
            for (int i = 0; i < 12; i++)
            {
                ipsegment[i / 4] += data[i].ToString() + ".";
                if (i % 4 == 3)
                {
                    ipsegment[i / 4] = ipsegment[i / 4].Trim('.');
                }
            }
            IP = ipsegment[0];
            Subnet = ipsegment[1];
            Gateway = ipsegment[2];
            // The port is big-endian. For example, data[12]=0x1F and data[13]=0x90 give 0x1F90,
            // which is 8080.
            Port = (UInt16)((data[12] << 8) + data[13]);
        }
        /// <summary>
        /// Builds the same 14-byte frame that setData reads: three dotted addresses, then the port,
        /// high byte first.
        /// </summary>
        internal byte[] getData()
        {
            // The buffer is fixed at 14 bytes, so each address must have exactly four parts.
            byte[] data = new byte[14];
            try
            {
                // j is one cursor shared across all three addresses. Each address only lands at
                // its expected offset if the addresses before it had exactly four parts.
                int j = 0;
                foreach (var item in IP.Split('.'))
                {
                    data[j] = byte.Parse(item);
                    j++;
                }
                if (j != 4) throw new FormatException("IP");
                foreach (var item in Subnet.Split('.'))
                {
                    data[j] = byte.Parse(item);
                    j++;
                }
                if (j != 8) throw new FormatException("Subnet");
                foreach (var item in Gateway.Split('.'))
                {
                    data[j] = byte.Parse(item);
                    j++;
                }
                if (j != 12) throw new FormatException("Gateway");
                // The port is written high byte first. For example, 8080 (0x1F90) becomes 0x1F
                // followed by 0x90.
                data[j] = (byte)(Port >> 8);
                j++;
                data[j] = (byte)(Port & 0xff);
                j++;
            }
            catch (Exception ex)
            {
                // 地址为空、不是数字、超过255或不是四段时不组帧，以免把错误的地址发给设备
                throw new FormatException("IP参数格式错误：" + ex.Message, ex);
            }
            return data;
        }
    }
    public class Gate_PeopleCountConfigParameter
    {
        /// <summary>
        /// 进出方向是否相同
        /// </summary>
        public Int32 Inter;
        /// <summary>
        /// 是否配置进出方向是否相同
        /// </summary>
        public bool IsConfigInter;
        /// <summary>
        /// 进
        /// </summary>
        public Int32 In;
        /// <summary>
        /// 是否配置进方向
        /// </summary>
        public bool IsConfigIn;
        /// <summary>
        /// 出
        /// </summary>
        public Int32 Out;
        /// <summary>
        /// 是否配置出方向
        /// </summary>
        public bool IsConfigOut;
        /// <summary>
        /// ControlHub
        /// 显示模式，高三位指示数码管的高三位是否显示
        /// 低2位。00显示进出方向是否相同/01显示进去往外/10显示出来往里
        /// </summary>
        public byte DisplayMode;

        /// <summary>
        /// 是否配置显示模式
        /// </summary>
        public bool IsConfigDisplayMode;
    }
    public class Gate_PeopleCountQueryParameter
    {
        /// <summary>
        /// 进出方向是否相同
        /// </summary>
        public Int32 Inter;
        /// <summary>
        /// 进
        /// </summary>
        public Int32 In;
        /// <summary>
        /// 出
        /// </summary>
        public Int32 Out;
        /// <summary>
        /// 显示模式，高三位指示数码管的高三位是否显示
        /// 低2位。00显示进出方向是否相同/01显示进去往外/10显示出来往里
        /// </summary>
        public byte DisplayMode;
    }
    public class Gate_ReaderClientParameter
    {
        /// <summary>
        /// 是否开启客户端
        /// </summary>
        public bool IsEnable = false;
        /// <summary>
        /// 客户端希望连接到的IP地址
        /// </summary>
        public String IP;
        /// <summary>
        /// 客户端希望连接到的端口
        /// </summary>
        public UInt16 Port;
    }
    public class Gate_RxdBuffData
    {
        /// <summary>
        /// 总标签数量
        /// </summary>
        public UInt16 TagNUM;
        /// <summary>
        /// 接收时间
        /// </summary>
        public DateTime Time;
        /// <summary>
        /// 通道
        /// </summary>
        public byte Chanel;
        /// <summary>
        /// 进出状态
        /// </summary>
        public byte InOutState;
        /// <summary>
        /// EPC
        /// </summary>
        public byte[] EPC;
        /// <summary>
        /// PC
        /// </summary>
        public byte[] PC;
        /// <summary>
        /// TID
        /// </summary>
        public byte[] TID;
        /// <summary>
        /// 天线号
        /// </summary>
        public byte Antenna;
        /// <summary>
        /// RSSI
        /// </summary>
        public double RSSI;
    }
    public class Gate_TriggerFrameParameter
    {
        /// <summary>
        /// 协议
        /// </summary>
        public byte Protocol;
        /// <summary>
        /// 配置数据，帧内容
        /// </summary>
        public byte[] ConfigData;
    }
    public class Gate_TriggerRxdDataStateParameter
    {
        /// <summary>
        /// 通道编号
        /// </summary>
        public byte Channel;
        /// <summary>
        /// 状态
        /// </summary>
        public bool IsStart;
    }
    public class GpioParameter
    {
        /// <summary>
        /// GPIO端口
        /// </summary>
        public enum GpioPort
        {
            /// <summary>
            /// 端口1
            /// </summary>
            Port1 = 0,
            /// <summary>
            /// 端口2
            /// </summary>
            Port2,
            /// <summary>
            /// 端口3
            /// </summary>
            Port3,
            /// <summary>
            /// 端口4
            /// </summary>
            Port4
        }
        /// <summary>
        /// GPIO电平
        /// </summary>
        public enum GpioLevel
        {
            /// <summary>
            /// 低电平
            /// </summary>
            Low = 0,
            /// <summary>
            /// 高电平
            /// </summary>
            High = 1
        }
        /// <summary>
        /// 端口
        /// </summary>
        public GpioPort Port;
        /// <summary>
        /// 电平
        /// </summary>
        public GpioLevel Level;
    }
    /// <summary>
    /// 智能柜可配置的盘查端口
    /// </summary>
    public class InventoryPortsParameter
    {
        /// <summary>
        /// 盘查时长
        /// </summary>
        public byte Time;
        /// <summary>
        /// 盘查端口数组
        /// </summary>
        public byte[] Ports;
    }
    public class IODirectionParameter
    {
        #region 属性
        public bool Direction = true;
        public bool IsConfig = false;
        #endregion
        #region 构造
        #endregion
        #region 方法
        #endregion
    }
    public class IpParameter
    {
        /// <summary>
        /// IP地址
        /// </summary>
        public String IP;
        /// <summary>
        /// 子网掩码
        /// </summary>
        public String Subnet;
        /// <summary>
        /// 网关
        /// </summary>
        public String Gateway;
        /// <summary>
        /// Splits a byte frame into IP, subnet and gateway, four bytes each. The length is not
        /// checked against 12. A shorter frame leaves the later fields null or incomplete.
        /// </summary>
        internal void setData(byte[] data)
        {
            string[] ipsegment = new string[3];
            // The loop walks the whole array. Any data past index 11 gives a segment index of 3,
            // which is out of range, and an exception is thrown.
            for (int i = 0; i < data.Length; i++)
            {
                // The bytes are added in decimal with a dot after each. The dot after the fourth
                // byte of each group is removed below.
                ipsegment[i / 4] += data[i].ToString() + ".";
                if (i % 4 == 3)
                {
                    ipsegment[i / 4] = ipsegment[i / 4].Trim('.');
                }
            }
            IP = ipsegment[0];
            Subnet = ipsegment[1];
            Gateway = ipsegment[2];
        }
        /// <summary>
        /// Builds the same 12-byte IP, subnet and gateway frame that setData reads, with no port
        /// field.
        /// </summary>
        internal byte[] getData()
        {
            // j is shared across the three addresses. Each address must have exactly four parts
            // for the next one to start at offset 4 or 8.
            byte[] data = new byte[12];
            try
            {
                int j = 0;
                foreach (var item in IP.Split('.'))
                {
                    data[j] = byte.Parse(item);
                    j++;
                }
                if (j != 4) throw new FormatException("IP");
                foreach (var item in Subnet.Split('.'))
                {
                    data[j] = byte.Parse(item);
                    j++;
                }
                if (j != 8) throw new FormatException("Subnet");
                foreach (var item in Gateway.Split('.'))
                {
                    data[j] = byte.Parse(item);
                    j++;
                }
                if (j != 12) throw new FormatException("Gateway");
            }
            catch (Exception ex)
            {
                // 地址为空、不是数字、超过255或不是四段时不组帧，以免把错误的地址发给设备
                throw new FormatException("IP参数格式错误：" + ex.Message, ex);
            }
            return data;
        }
    }
    public class RemoteServerParam
    {
        #region 属性
        public string ip;
        public ushort port;
        public bool islongconnect;
        public bool copy2server;
        public bool sendheartbeat;
        public int deviceid;
        public int interval;
        #endregion
        #region 构造
        #endregion
        #region 方法
        #endregion
    }

    public class KillTagParameter
    {
        /// <summary>
        /// 读写器天线
        /// </summary>
        public byte Antenna = 0x01;
        /// <summary>
        /// 销毁密码
        /// </summary>
        public Byte[] KillPassword = new Byte[4];
        /// <summary>
        /// 符合过滤条件的标签进行操作，如果没有条件，全部操作
        /// </summary>
        public Byte[] SelectTagParameter = null;
    }
    /// <summary>
    /// 锁标签参数
    /// </summary>
    public class LockTagParameter
    {
        /// <summary>
        /// 读写器天线
        /// </summary>
        public byte Antenna = 0x01;
        /// <summary>
        /// 锁定空间
        /// </summary>
        public LockMemory LockMemory;
        /// <summary>
        /// 锁定类型
        /// </summary>
        public LockType LockType;
        /// <summary>
        /// 符合过滤条件的标签进行操作，如果没有条件，全部操作
        /// </summary>
        public Byte[] SelectTagParameter = null;
        /// <summary>
        /// 访问密码
        /// </summary>
        public Byte[] AccessPassword = null;
    }
    /// <summary>
    /// 读芯片（标签）中数据的参数
    /// </summary>
    public class ReadTagParameter
    {
        /// <summary>
        /// 天线
        /// </summary>
        public Byte Antenna = 0x01;
        /// <summary>
        /// 读取存储区域
        /// </summary>
        public MemoryBank MemoryBank = MemoryBank.EPCMemory;
        /// <summary>
        /// 存储地址
        /// </summary>
        public UInt16 MemoryBankPtr = 0;
        /// <summary>
        /// 读取长度，单位word
        /// </summary>
        public byte MemoryBankLen = 0;
        /// <summary>
        /// 读取符合过滤条件的标签，如果没有设置过滤条件，全部读取
        /// </summary>
        public Byte[] SelectTagParameter = null;
        /// <summary>
        /// 访问密码
        /// </summary>
        public Byte[] AccessPassword = null;
    }
    /// <summary>
    /// 读写器射频能力
    /// </summary>
    public class RfidCapabilityQueryResponse
    {
        public byte MinPower;
        public byte MaxPower;
        public byte AntennaCount;
        public byte[] FreqList;
        public byte[] RfidProtocolList;
    }
    public class RS485Parameter
    {
        #region 属性
        public BaudRate BaudRate;
        /// <summary>
        /// 地址
        /// </summary>
        public byte Address;
        #endregion
        #region 构造
        #endregion
        #region 方法
        #endregion
    }
    /// <summary>
    /// Gpi触发参数，只在1356M有效
    /// </summary>
    public class RxdGpiTriggerParameter
    {
        /// <summary>
        /// UTC时间
        /// </summary>
        public DateTime UTC;
        /// <summary>
        /// GPIO信息
        /// </summary>
        public GpioParameter GpioInfo = new GpioParameter();
    }
    public class RxdTagData
    {
        /// <summary>
        /// These are plain backing fields. The properties below only get and set them, with no
        /// copying or checking.
        /// </summary>
        byte antenna;
        byte[] epc;
        byte[] tid;
        byte[] userData;
        double rssi;
        ushort portNum;
        byte[] deviceid;
        /// <summary>
        /// EPC数据
        /// </summary>
        public Byte[] EPC
        {
            get { return epc; }
            set { epc = value; }
        }
        public byte Antenna
        {
            get { return antenna; }
            set { antenna = value; }
        }
        /// <summary>
        /// TID数据
        /// </summary>
        public Byte[] TID
        {
            get { return tid; }
            set { tid = value; }
        }
        /// <summary>
        /// 用户数据
        /// </summary>
        public Byte[] UserData
        {
            get { return userData; }
            set { userData = value; }
        }
        /// <summary>
        /// RSSI
        /// </summary>
        public double RSSI
        {
            get { return rssi; }
            set { rssi = value; }
        }
        /// <summary>
        /// 端口
        /// </summary>
        public UInt16 PortNum
        {
            get { return portNum; }
            set { portNum = value; }
        }
        /// <summary>
        /// 设备ID
        /// </summary>
        public byte[] DeviceID
        {
            get { return deviceid; }
            set { deviceid = value; }
        }
    }
    /// <summary>
    /// 盘点参数
    /// </summary>
    public class ScanTagParameter
    {
        /// <summary>
        /// 天线
        /// </summary>
        public Byte Antenna = 0x01;
        /// <summary>
        /// 是否循环盘查
        /// </summary>
        public bool IsLoop = true;
        /// <summary>
        /// TID寻址参数
        /// </summary>
        public Byte[] TidParameter = null;
        /// <summary>
        /// 用户数据
        /// </summary>
        public Byte[] UserDataParameter = null;
        /// <summary>
        /// 过滤条件
        /// </summary>
        public Byte[] SelectTagParameter = null;
    }
    public class TriggerFrameParameter
    {
        #region 属性
        /// <summary>
        /// 协议
        /// </summary>
        public ProtocolVersion Protocol;
        /// <summary>
        /// 盘点参数
        /// </summary>
        public ScanTagParameter ScanParam;
        /// <summary>
        /// 读写器地址
        /// </summary>
        public byte Address;
        #endregion
        #region 构造
        #endregion
        #region 方法
        #endregion
    }
    /// <summary>
    /// 写入芯片中的参数
    /// </summary>
    public class WriteTagParameter
    {
        /// <summary>
        /// 读写器天线号
        /// </summary>
        public Byte Antenna = 0x01;
        /// <summary>
        /// 存储区域
        /// </summary>
        public MemoryBank MemoryBank = MemoryBank.EPCMemory;
        /// <summary>
        /// 存储地址
        /// </summary>
        public UInt16 MemoryBankPtr = 0;
        /// <summary>
        /// 写入符合过滤条件的标签，如果没有设置过滤条件，全部写入
        /// </summary>
        public Byte[] SelectTagParameter = null;
        /// <summary>
        /// 访问密码
        /// </summary>
        public Byte[] AccessPassword = null;
        /// <summary>
        /// 写入的数据
        /// </summary>
        public Byte[] WriteData;
        /// <summary>
        /// 是否在写之前删除
        /// </summary>
        public Byte BlockWriteParameter = 0;
    }
    /// <summary>
    /// EPC标签基带参数
    /// </summary>
    public enum EpcBasebandParam
    {
        /// <summary>
        /// 基带速率
        /// </summary>
        BasebandRate = 1,
        /// <summary>
        /// Q值
        /// </summary>
        Q = 2,
        /// <summary>
        /// Session
        /// </summary>
        Session = 3,
        /// <summary>
        /// Flag
        /// </summary>
        Flag = 4
    }
    /// <summary>
    /// 频段
    /// </summary>
    public enum FrequencyArea
    {
        /// <summary>
        /// The numeric values are part of the enum's contract. Reordering the members would change
        /// the number each region maps to.
        /// </summary>
        CN1 = 0,
        CN2 = 1,
        CN3 = 2,
        ETSI = 3,
        FCC = 4,
        KR = 5,
        JP = 6
    }
    /// <summary>
    /// 锁定空间
    /// </summary>
    public enum LockMemory
    {
        /// <summary>
        /// 销毁密码
        /// </summary>
        KillPassword = 0,
        /// <summary>
        /// 访问密码
        /// </summary>
        AccessPassword = 1,
        /// <summary>
        /// EPC
        /// </summary>
        EPC = 2,
        /// <summary>
        /// TID
        /// </summary>
        TID = 3,
        /// <summary>
        /// 用户数据
        /// </summary>
        User = 4
    }
    /// <summary>
    /// 锁定类型
    /// </summary>
    public enum LockType
    {
        /// <summary>
        /// 解锁
        /// </summary>
        UnLock = 0,
        /// <summary>
        /// 锁定
        /// </summary>
        Lock = 1,
        /// <summary>
        /// 永久解锁
        /// </summary>
        PermanentUnLock = 2,
        /// <summary>
        /// 永久锁定
        /// </summary>
        PermanentLock = 3
    }
    /// <summary>
    /// 存储区域
    /// </summary>
    public enum MemoryBank
    {
        /// <summary>
        /// 保留区
        /// </summary>
        ReservedMemory = 0,
        /// <summary>
        /// EPC区
        /// </summary>
        EPCMemory = 1,
        /// <summary>
        /// TID区
        /// </summary>
        TIDMemory = 2,
        /// <summary>
        /// 用户区
        /// </summary>
        UserMemory = 3
    }
    /// <summary>
    /// 网络工作模式
    /// </summary>
    public enum NetWorkMode
    {
        /// <summary>
        /// Each member has an explicit value, so the numeric mapping stays the same even if the
        /// members are reordered.
        /// </summary>
        UDP = 0,
        TcpClient = 1,
        UdpServer = 2,
        TcpServer = 3
    }
}
