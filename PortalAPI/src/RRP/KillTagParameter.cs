/*
 * Plain holder for a tag kill request: a four-byte password and an optional tag filter.
 */
namespace PortalAPI.Protocol.RRP
{
    public class KillTagParameter
    {
        /// <summary>
        /// 4 bytes
        /// </summary>
        public byte[] KillPassword = new byte[4];

        public TagFilterParameter TagFilterParame = null;
    }
}
