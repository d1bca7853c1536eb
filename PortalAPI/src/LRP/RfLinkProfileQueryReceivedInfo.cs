/*
 * Profile-query result. The first payload byte is the profile ID.
 */
using PortalAPI.Protocol.GRP;
using PortalAPI.EntityClass;
using PortalAPI.Model;
using PortalAPI.Tools;
using PortalAPI.Core;

namespace PortalAPI.Protocol.LRP
{
    public partial class RfLinkProfileQuery
    {
        #region 返回结果描述
        /// <summary>
        /// 返回结果
        /// <para>3.1.2.1</para>
        /// Profile ID  1	0x00=模式0; 0x01=模式1; 0x02=模式2; 0x03=模式3; 
        /// </summary>
        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            public byte ProfileID
            {
                get
                {
                    byte retVal = 0x00;
                    // Unlike the other result classes, this also guards against a null buffer.
                    // Missing data reads as profile 0x00, which cannot be told apart from a real
                    // profile 0.
                    if ((buff != null) && (buff.Length>0))
                    {
                        retVal = buff[0];
                    }
                    return retVal;
                }
            }

            public ReceivedInfo(byte[] buff)
                : base(buff)
            {
            }
        }
        #endregion
    }
}
