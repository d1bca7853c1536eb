using System;
using PortalAPI.EntityClass;
using PortalAPI.Core;
namespace PortalAPI.Protocol.ZALTAZO
{
    /// <summary>
    /// CRP标签扫描参数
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
}
