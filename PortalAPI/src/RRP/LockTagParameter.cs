/*
 * Plain holder for a tag lock request: memory area, lock type, an optional filter and the access
 * password.
 */
using PortalAPI.EntityClass;

namespace PortalAPI.Protocol.RRP
{
    public class LockTagParameter
    {
        public LockMemory LockMemory;

        public LockType LockType;

        public TagFilterParameter TagFilterParame = null;

        public byte[] AccessPassword = null;// 4 bytes       
    }
}
