using System;
using PortalAPI.EntityClass;

namespace PortalAPI.Protocol.RRP
{
    /// <summary>
    /// Parameters for a tag write; AccessPassword and TagFilterParame may stay null.
    /// </summary>
    public class WriteTagParameter
    {
        /// <summary>
        /// 存储区编号，WRD等于0时为非法操作，只能是EPCMemory、UserMemory、ReservedMemory三种值
        /// </summary>
        public MemoryBank MemoryBank = PortalAPI.EntityClass.MemoryBank.EPCMemory;

        /// <summary>
        /// 指定存储区起始位置，Bit为单位
        /// </summary>
        public UInt16 MemoryBankPtr = 0;

        /// <summary>
        /// 要写入的值，WRD长度的整倍数
        /// </summary>
        public Byte[] WriteData;

        /// <summary>
        /// 过滤条件
        /// </summary>
        public TagFilterParameter TagFilterParame = null;

        /// <summary>
        /// 密码4字节
        /// </summary>
        public Byte[] AccessPassword = null;
    }
}
