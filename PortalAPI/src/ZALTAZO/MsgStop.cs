/*
 * Sends a stop command with no body and reads the first reply byte as the outcome. Reply byte 0
 * counts as success and any other value as MSG_ERR_UNDEFINED. While rxData is null, StatusCode
 * reports -1.
 */
using PortalAPI.Core;

namespace PortalAPI.Protocol.ZALTAZO
{
    /// <summary>
    /// 停止读写操作，既能传送发送命令，也能解析接收命令
    /// 发送结构体:{none}
    /// 接收结构体:{SubcontractFlag(1 byte) = 0x01}
    /// 状态码解析:SubcontractFlag=0x01
    /// </summary>
    public class MsgStop : BaseMessage
    {
        /// <summary>
        /// 读写操作状态码，由框架自动构造
        /// </summary>
        public override MsgStatusCode StatusCode
        {
            get
            {
                // -1 cast to the enum marks that no reply has been taken yet.
                if (rxData == null)                
                    return (MsgStatusCode)(-1);                
                // The result is stored in statusCode, replacing any value written through the
                // setter.
                if (ReceivedMessage.ConfigResult == 0)                
                    statusCode = MsgStatusCode.MSG_ERR_SUCCESS;                
                else                
                    statusCode = MsgStatusCode.MSG_ERR_UNDEFINED;                
                return statusCode;
            }
            set { statusCode = value; }
        }

        /// <summary>
        /// 接收到的数据
        /// </summary>
        public ReceivedInfo ReceivedMessage
        {
            get
            {
                if (msgBody == null)
                    return null;
                else
                    return new ReceivedInfo(msgBody);
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public MsgStop()
        {
            // The inherited isReturn flag is cleared for this command only.
            isReturn = false;
        }

       
        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            /// <summary>
            /// 配置结果
            /// </summary>
            public byte ConfigResult
            {
                get
                {
                    byte v = 0;
                    // An empty reply gives 0, which StatusCode treats as success.
                    if (buff.Length >= 1)
                        v = buff[0];
                    return v;
                }
            }
             /// <summary>
            /// 初始化
            /// </summary>
            /// <param name="buff">内容</param>
            public ReceivedInfo(byte[] buff)
                :base(buff)
            {
            }
        }
    }
}
