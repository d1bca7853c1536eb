/*
 * Wrapper for a real-time inventory error frame. The constructor resolves its type code, and
 * ReceivedMessage exposes the error code from the payload.
 */
using PortalAPI.Protocol.GRP;
using PortalAPI.EntityClass;
using PortalAPI.Model;
using PortalAPI.Tools;
using PortalAPI.Core;

namespace PortalAPI.Protocol.LRP
{
    /// <summary>
    /// ERP 实时盘存返回错误数据 0x83
    /// <para>3.2.3</para>
    /// </summary>
    public partial class RxdRealTimeInventoryError : BaseMessage
    {
        #region 构造函数
        public RxdRealTimeInventoryError()
            : base()
        {
        }
        #endregion

        #region 返回的数据对象
        public ReceivedInfo ReceivedMessage
        {
            get
            {
                // Returns null when no payload can be extracted. Otherwise each read builds a
                // fresh ReceivedInfo.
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
