/*
 * Wrapper for a real-time inventory data frame received from the reader. The constructor resolves
 * its type code from the class name, and ReceivedMessage decodes the payload into the nested
 * ReceivedInfo, which gives the EPC, antenna and signal strength.
 */
using PortalAPI.Protocol.GRP;
using PortalAPI.EntityClass;
using PortalAPI.Model;
using PortalAPI.Tools;
using PortalAPI.Core;

namespace PortalAPI.Protocol.LRP
{
    /// <summary>
    /// ERP 实时盘存返回数据 0x82
    /// <para>3.2.2</para>
    /// </summary>
    public partial class RxdRealTimeInventory : BaseMessage
    {
        #region 构造函数
        public RxdRealTimeInventory()
            : base()
        {
        }
        #endregion

        #region 返回的数据对象
        public ReceivedInfo ReceivedMessage
        {
            get
            {
                // Builds a new decoder on each read, or returns null when no payload can be
                // extracted.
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
