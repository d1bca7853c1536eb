/*
 * Notification for an error the device sends on its own. ReceivedMessage wraps msgBody, inherited
 * from MessageFrame, rather than ReceivedData. ErrCode formats the first two body bytes through
 * Util.ConvertByteArrayToHexString.
 */
using PortalAPI.Core;
using System;
namespace PortalAPI.Protocol.RRP
{
    /// <summary>
    /// 错误消息（设备主动上传的消息）
    /// </summary>
    public class RXDErrMsg: BaseMessageNotification
    {
        /// <summary>
        /// 解析消息体后的消息
        /// </summary>
        public ReceivedInfo ReceivedMessage
        {
            get
            {
                // Null while msgBody has not been set.
                return (this.msgBody == null) ? null : new ReceivedInfo(msgBody);
            }
        }

        /// <summary>
        /// 错误消息
        /// </summary>
        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            /// <summary>
            /// 错误代码
            /// </summary>
            public string ErrCode
            {
                get
                {
                    // A body shorter than 2 bytes leaves the code as two zero bytes, which are
                    // still formatted.
                    byte[] code = new byte[2];
                    if (buff.Length >= 2)
                    {
                        Array.Copy(buff, 0, code, 0, 2);
                    }
                    return Util.ConvertByteArrayToHexString(code);
                }
            }

            /// <summary>
            /// 接收的消息解析
            /// </summary>
            /// <param name="buff">接收的数据</param>
            public ReceivedInfo(byte[] buff)
                : base(buff)
            { }
        }
    }
}
