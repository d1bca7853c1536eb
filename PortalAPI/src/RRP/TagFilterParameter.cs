using System;
using PortalAPI.EntityClass;

namespace PortalAPI.Protocol.RRP
{
    /// <summary>
    /// Describes which tags an operation applies to: bank, start offset, length in bits and the
    /// data to match.
    /// </summary>
    public class TagFilterParameter
    {
        /// <summary>
        /// 过滤的存储区
        /// </summary>
        public MemoryBank MB;

        /// <summary>
        /// 地址偏移
        /// </summary>
        public UInt16 Ptr;

        /// <summary>
        /// 长度（位）
        /// </summary>
        public UInt16 Length;

        /// <summary>
        /// 掩码
        /// </summary>
        public Byte[] FilterData;
    }
}
