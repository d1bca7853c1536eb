/*
 * Result payload for the antenna-setting command. Its first byte is the result code.
 */
using PortalAPI.Protocol.GRP;
using PortalAPI.EntityClass;
using PortalAPI.Model;
using PortalAPI.Tools;
using PortalAPI.Core;

namespace PortalAPI.Protocol.LRP
{
    public partial class WorkAntennaConfig
    {
        #region 返回结果描述
        /// <summary>
        /// 返回结果
        /// <para>3.5.1.1</para>
        /// </summary>
        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            /// <summary>
            /// 配置结果
            /// </summary>
            /// <value></value>
            public byte ConfigResult
            {
                get
                {
                    // An empty payload yields 0x00, which the command treats as failure.
                    byte retVal = 0x00;
                    if (buff.Length >= 1)
                    {
                        retVal = buff[0];  //0x10成功,0x11ID号等参数错误,0x08天线连接检测错误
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
