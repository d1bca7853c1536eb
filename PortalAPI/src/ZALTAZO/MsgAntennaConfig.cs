/*
 * Command that sets the reader's antenna. The one-byte body holds the antenna number, and the
 * one-byte reply is read as the configuration result.
 */
using System;
using PortalAPI.Core;

namespace PortalAPI.Protocol.ZALTAZO
{
    public class MsgAntennaConfig : BaseMessage
    {
        public override MsgStatusCode StatusCode
        {
            get
            {
                // Stays Undefine until a reply is stored. After that, a result byte of 0 means OK
                // and any other value means Error, and the outcome is kept in statusCode.
                if (rxData == null)
                {
                    return MsgStatusCode.Undefine;
                }
                else if (ReceivedMessage.ConfigResult == 0)
                {
                    statusCode = MsgStatusCode.OK;
                }
                else
                {
                    statusCode = MsgStatusCode.Error;
                }
                return statusCode;
            }
            set
            {
                statusCode = value;
            }
        }

        public MsgAntennaConfig.ReceivedInfo ReceivedMessage
        {
            get 
            {
                // A new ReceivedInfo wraps the current body on each read.
                if (msgBody == null)
                    return null;
                else
                    return new MsgAntennaConfig.ReceivedInfo(msgBody);
            }
        }
        /// <summary>
        /// 天线配置协议
        /// </summary>
        /// <param name="antenna">待配置的天线号</param>
        public MsgAntennaConfig(byte antenna) {
            msgBody = new Byte[]{
                antenna
            };
        }


        /// <summary>
        /// 天线配置结果反馈对象
        /// </summary>
        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {        
            /// <summary>
            /// 配置是否成功
            /// </summary>
            public Byte ConfigResult 
            { 
                get {
                    Byte result = 0;
                    // An empty body reads as 0, the same value that counts as success.
                    if (buff.Length >= 1)
                    {
                        result = buff[0];
                    }
                    return result;
                } 
            }

            public ReceivedInfo(Byte[] buff)
                : base(buff) { }
        }
    }
}
