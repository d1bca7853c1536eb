using System;
using PortalAPI.Core;
using PortalAPI.EntityClass;

namespace PortalAPI.Protocol.ZALTAZO
{
    public class LockTagParameter
    {
        /// <summary>
        /// 锁类型
        /// </summary>
        public LockMemory LockMemory;

        /// <summary>
        /// 锁操作类型
        /// </summary>
        public LockType LockType;

        /// <summary>
        /// 天线号         Byte     
        /// </summary>
        public Byte Antenna = 1;     //default

        /// <summary>
        /// 选择标签参数
        /// </summary>
        public Byte[] SelectTagParameter = null; 

        /// <summary>
        /// 访问密码
        /// </summary>
        public Byte[] AccessPassword = null;
    }
}
