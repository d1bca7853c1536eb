namespace PortalAPI
{
    /// <summary>
    /// 协议版本；ZALTAZO、LRP、RRP也是门禁读写器模块的类型，按字节传输
    /// </summary>
    public enum ProtocolVersion
    {
        None = 0,
        ZALTAZO,
        LRP,
        RRP,
        GRP,
        Unknown
    }

    /// <summary>
    /// 消息执行状态：成功为0，失败为1，尚未应答为2
    /// </summary>
    public enum MsgStatusCode
    {
        Success = 0,
        MsgStatusCode_Normal = 0,
        Ok = 0,
        OK = 0,
        Succeed = 0,
        Successful = 0,
        successful = 0,
        success = 0,
        MSG_ERR_SUCCESS = 0,
        None = 0,

        Failure = 1,
        Fail = 1,
        fail = 1,
        Err = 1,
        Error = 1,
        CommandError = 1,
        readerFailToExecute = 1,
        TimeOut = 1,
        MSG_ERR_UNDEFINED = 1,

        ExecutionProcess = 2,
        FFF00 = 2,
        NotSet = 2,
        Null = 2,
        Undefine = 2,
        unprocessed = 2,
        ReceivedEmpty = 2
    }

    /// <summary>
    /// 波特率，值为每秒位数
    /// </summary>
    public enum BaudRate
    {
        R1200 = 1200,
        Baud1200 = 1200,
        R2400 = 2400,
        Baud2400 = 2400,
        R9600 = 9600,
        BR9600 = 9600,
        Baud9600 = 9600,
        Kps9_6 = 9600,
        R19200 = 19200,
        BR19200 = 19200,
        Baud19200 = 19200,
        Br19200 = 19200,
        Kps19_2 = 19200,
        R38400 = 38400,
        BR38400 = 38400,
        Baud38400 = 38400,
        BAUDRATE_38400 = 38400,
        Kps38_4 = 38400,
        R57600 = 57600,
        BR57600 = 57600,
        Baud57600 = 57600,
        BAUDRATE_57600 = 57600,
        Kps57_6 = 57600,
        R115200 = 115200,
        BR115200 = 115200,
        Baud115200 = 115200,
        BAUDRATE_115200 = 115200,
        BaudRate_115200 = 115200,
        BaudeRate115200 = 115200,
        Br115200 = 115200,
        Kps115_2 = 115200,
        R230400 = 230400,
        BAUDRATE_230400 = 230400,
        R460800 = 460800,
        BAUDRATE_460800 = 460800,
        Baud460800 = 460800
    }

    /// <summary>
    /// 端口类型
    /// </summary>
    public enum PortType
    {
        Tcp,
        Serial
    }
}

// 以下命名空间只被using引用
namespace PortalAPI.Tools { }
namespace PortalAPI.Model { }
namespace PortalAPI.Driver { }
namespace PortalAPI.Common { }
namespace PortalAPI.Protocol.RFID { }
