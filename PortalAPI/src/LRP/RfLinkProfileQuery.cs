/*
 * Command that queries the current RF link profile. It has no body and no StatusCode override, so
 * BaseMessage judges success from the raw frame. The profile is read from the decoded payload.
 */
using PortalAPI.Protocol.GRP;
using PortalAPI.EntityClass;
using PortalAPI.Model;
using PortalAPI.Tools;
using PortalAPI.Core;

namespace PortalAPI.Protocol.LRP
{
    /// <summary>
    /// LRP读取 RF 链路模式
    /// <para>系统命令【0x22,查询RF Link Profile】</para>
    /// </summary>
    public partial class RfLinkProfileQuery : BaseMessage
    {
        #region 构造函数
        public RfLinkProfileQuery()
            : base()
        {
        }
        #endregion

        #region 返回的数据对象
        public ReceivedInfo ReceivedMessage
        {
            get
            {
                // Yields null when no reply is stored or no payload can be extracted.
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
