/*
 * Command that selects the reader's working antenna with a one-byte body. ReadTag and WriteTag
 * send it from their pre-send handlers. Its status stays pending until a reply is stored, then
 * becomes Success only when the reply's ConfigResult is 0x10.
 */
using PortalAPI.Protocol.GRP;
using PortalAPI.EntityClass;
using PortalAPI.Model;
using PortalAPI.Tools;
using PortalAPI.Core;

namespace PortalAPI.Protocol.LRP
{
    /// <summary>
    /// LRP设置工作天线
    /// <para>系统命令【0x25,配置Work Antenna】</para>
    /// </summary>
    public partial class WorkAntennaConfig : BaseMessage
    {
        #region 构造函数
        /// <summary>
        /// LRP设置工作天线（盘存终止）
        /// </summary>
        public WorkAntennaConfig()
            : base()
        {
            // A fresh byte array is all zeros, so this overload sends antenna byte 0.
            msgBody = new byte[1];
        }

        /// <summary>
        /// LRP设置工作天线
        /// <para>3.5.1</para>
        /// </summary>
        /// <param name="antenna">天线端口</param>
        public WorkAntennaConfig(byte antenna)
            : base()
        {
            // The port is zero-based. ReadTag passes its 1-based Antenna minus 1, and WriteTag
            // passes a bit index from 0 to 7.
            msgBody = new byte[] { antenna };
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
                // Reports pending without changing the cached status.
                if (rxData == null)
                {
                    return MsgStatusCode.ExecutionProcess;
                }
                else
                {
                    // ReadTag and WriteTag set the EPC match only when Reader.Send of this command
                    // returns true. Any result other than 0x10, or an unreadable payload, counts
                    // as failure here.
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
                // Decoded anew on every read.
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
