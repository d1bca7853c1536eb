/*
 * Wrapper for a real-time inventory statistics frame. The constructor resolves its type code, and
 * ReceivedMessage decodes antenna, read rate and total count from the payload.
 */
using PortalAPI.Protocol.GRP;
using PortalAPI.EntityClass;
using PortalAPI.Model;
using PortalAPI.Tools;
using PortalAPI.Core;

namespace PortalAPI.Protocol.LRP
{
    /// <summary>
    /// 实时盘存状态返回数据 0x84
    /// <para>3.2.4</para>
    /// </summary>
    public partial class RxdRealTimeInventoryStat : BaseMessage
    {
        #region 构造函数
        public RxdRealTimeInventoryStat()
            : base()
        {
        }
        #endregion

        #region 返回的数据对象
        public ReceivedInfo ReceivedMessage
        {
            get
            {
                // Returns null when nothing can be extracted. Otherwise each read returns a newly
                // built decoder.
                byte[] buff = Decode.getRxMessageData(rxData);
                if (buff == null)
                {
                    return null;
                }
                else
                {
                    return new ReceivedInfo(buff);
                }
            }
        }
        #endregion
    }
}
