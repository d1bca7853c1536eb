/*
 * Reset command. It is sent with no body and marked as a command that expects no reply.
 */
using PortalAPI.Protocol.GRP;
using PortalAPI.EntityClass;
using PortalAPI.Model;
using PortalAPI.Tools;
using PortalAPI.Core;

namespace PortalAPI.Protocol.LRP
{
    /// <summary>
    /// LRP复位阅读器
    /// <para>系统命令【0x20,复位阅读器】,3.4.2</para>
    /// </summary>
    public partial class ResetReader : BaseMessage
    {
        #region 构造函数
        public ResetReader()
            : base()
        {
            // IsReturn now reports false for this command.
            this.isReturn = false;  //执行后不返回
        }
        #endregion

    }
}
