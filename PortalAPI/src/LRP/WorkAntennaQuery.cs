/*
 * Command that asks which antenna is currently working. It has no body. Any stored reply counts as
 * success, and the antenna value is read from the decoded payload.
 */
using PortalAPI.Protocol.GRP;
using PortalAPI.EntityClass;
using PortalAPI.Model;
using PortalAPI.Tools;
using PortalAPI.Core;

namespace PortalAPI.Protocol.LRP
{
    /// <summary>
    /// LRP查询工作天线
    /// <para>系统命令【0x24,查询Work Antenna】</para>
    /// </summary>
    public partial class WorkAntennaQuery : BaseMessage
    {
        #region 构造函数
        public WorkAntennaQuery()
            : base()
        {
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
                if (rxData == null)
                {
                    return MsgStatusCode.ExecutionProcess;     //在查询中，默认查询中是不会加入到容器中的
                }
                else
                {
                    // The payload is not inspected, so even an unreadable reply reports Success.
                    statusCode = MsgStatusCode.Success;  //有返回即代表成功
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
                // Null when no payload can be extracted.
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
