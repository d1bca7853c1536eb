/*
 * Command that sets the RF link profile from one body byte. Its status is Success only when the
 * decoded reply's ConfigResult is 0x10, and it stays ExecutionProcess until a reply frame is
 * stored.
 */
using PortalAPI.Protocol.GRP;
using PortalAPI.EntityClass;
using PortalAPI.Model;
using PortalAPI.Tools;
using PortalAPI.Core;

namespace PortalAPI.Protocol.LRP
{
    /// <summary>
    /// LRP设置 RF 链路模式
    /// <para>系统命令【0x21,配置RF Link Profile】</para>
    /// </summary>
    public partial class RfLinkProfileConfig : BaseMessage
    {
        #region 构造函数
        public RfLinkProfileConfig(byte profileID)
            : base()
        {
            // The body is just the profile ID byte, passed through unchecked.
            msgBody = new byte[] { profileID };
        }
        #endregion

        #region 返回码
        /// <summary>
        /// 状态查询
        /// </summary>
        public override MsgStatusCode StatusCode
        {
            get
            {
                // No stored reply means the command is still pending; the cached status is left as
                // it was.
                if (rxData == null)
                {
                    return MsgStatusCode.ExecutionProcess;
                }
                else
                {
                    // A payload that cannot be extracted, or any result byte other than 0x10,
                    // counts as failure.
                    if (ReceivedMessage != null && ReceivedMessage.ConfigResult == 0x10)
                    {
                        statusCode = MsgStatusCode.Success;  //0x10代表成功
                    }
                    else
                    {
                        statusCode = MsgStatusCode.Failure;  //其它值代表失败
                    }
                    return statusCode;
                }
            }
            set
            {
                statusCode = value;
            }
        }

        /// <summary>
        /// 返回的数据
        /// </summary>
        public ReceivedInfo ReceivedMessage
        {
            get
            {
                // A fresh ReceivedInfo is built on each read, so StatusCode decodes the payload
                // twice.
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
