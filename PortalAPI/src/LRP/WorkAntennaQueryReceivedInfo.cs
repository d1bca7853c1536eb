/*
 * Antenna-query result. The first payload byte is the working antenna port.
 */
using PortalAPI.Protocol.GRP;
using PortalAPI.EntityClass;
using PortalAPI.Model;
using PortalAPI.Tools;
using PortalAPI.Core;

namespace PortalAPI.Protocol.LRP
{
    public partial class WorkAntennaQuery
    {
        #region 返回结果描述
        /// <summary>
        /// 返回结果
        /// <para>3.5.2.1</para>
        /// 天线端口 1	0x00 天线端口 1;  0x01 天线端口 2
        /// </summary>
        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            public byte Antenna
            {
                get
                {
                    byte retVal = 0x00;
                    // An empty payload reads as port 0x00, the same as a real reply naming the
                    // first port.
                    if (buff.Length > 0)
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
