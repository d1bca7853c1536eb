using System.Collections.Generic;

namespace PortalAPI.Core
{
    /// <summary>
    /// API异常通知
    /// </summary>
    public delegate void ApiExceptionHandle(string senderName, ErrInfo e);

    /// <summary>
    /// 消息通知到达
    /// </summary>
    public delegate void MessageNotificationReceivedHandle(BaseReader reader, IMessageNotification msg);

    /// <summary>
    /// 错误信息
    /// </summary>
    public class ErrInfo
    {
        /// <summary>
        /// 错误码，FFF22为网络断开
        /// </summary>
        public string ErrCode;

        /// <summary>
        /// 错误描述
        /// </summary>
        public string ErrMsg;
    }

    /// <summary>
    /// 错误码与错误描述对照表
    /// </summary>
    public static class ErrInfoList
    {
        public static Dictionary<string, string> ErrDictionary = new Dictionary<string, string>
        {
            {"GRP00", "设备无应答"},
            {"FFF00", "设备无应答"},
            {"FFF22", "网络连接已断开"}
        };
    }
}
