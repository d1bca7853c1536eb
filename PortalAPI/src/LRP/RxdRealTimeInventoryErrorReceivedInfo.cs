/*
 * Error payload for real-time inventory. Its first byte is the error code.
 */
using PortalAPI.Protocol.GRP;
using PortalAPI.EntityClass;
using PortalAPI.Model;
using PortalAPI.Tools;
using PortalAPI.Core;

namespace PortalAPI.Protocol.LRP
{
    public partial class RxdRealTimeInventoryError
    {
        #region LRP通过此头描述标签数据
        /// <summary>
        /// 盘存返回结果
        /// <para>3.2.3.1</para>
        /// 错误码 1	0x1C 以下双天线的断路检测功能超过一个天线处于断
        /// </summary>
        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            /// <summary>
            /// 错误码
            /// </summary>
            public byte ErrCode
            {
                get
                {
                    byte retVal = 0;
                    // An empty payload yields 0, so a code of 0 may mean there was no data.
                    if (buff.Length >= 1)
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
