/*
 * Command that starts a real-time inventory with a single repeat byte as its body. Its
 * ReceivedMessage decodes the reply payload into the nested ReceivedInfo, and status handling is
 * inherited from BaseMessage.
 */
using PortalAPI.Protocol.GRP;
using PortalAPI.EntityClass;
using PortalAPI.Model;
using PortalAPI.Tools;
using PortalAPI.Core;

namespace PortalAPI.Protocol.LRP
{
    /// <summary>
    /// LRP实时盘存
    /// <para>3.2.1</para>
    /// </summary>
    public partial class RealTimeInventory : BaseMessage
    {
        #region 构造函数
        public RealTimeInventory(byte repeat)
            : base()
        {
            // The whole body is the one repeat byte, so TransmitterData produces a 7-byte frame.
            msgBody = new byte[] { repeat };
        }
        #endregion

        #region 返回的数据对象
        public ReceivedInfo ReceivedMessage
        {
            get
            {
                // Yields null when no payload can be extracted, including before any reply
                // arrives.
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
