using PortalAPI.Core;
using System;

namespace PortalAPI.Protocol.LRP
{
    /// <summary>
    /// EPC匹配配置，UHF专用 LRP 扩展
    /// </summary>
    public class EpcMatchConfig : BaseMessage
    {
        /// <summary>
        /// 消息解析结果
        /// </summary>
        public override MsgStatusCode StatusCode
        {
            get
            {
                if (rxData == null)
                {
                    // FFF00 means no reply yet; a reply with an empty body makes ReceivedMessage
                    // null, which is an error below.
                    return MsgStatusCode.FFF00;
                }
                if (ReceivedMessage != null && ReceivedMessage.ConfigResult == 0x10)
                {
                    statusCode = MsgStatusCode.Ok;
                }
                else
                {
                    statusCode = MsgStatusCode.Err;
                }
                return statusCode;
            }

            set
            {
                statusCode = value;
            }
        }

        /// <summary>
        /// 解析消息体后的消息
        /// </summary>
        public ReceivedInfo ReceivedMessage
        {
            get
            {
                byte[] buff = Decode.getRxMessageData(rxData);
                return (buff == null) ? null : new ReceivedInfo(buff);
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="mode">匹配模式</param>
        /// <param name="epc">epc 数据</param>
        public EpcMatchConfig(byte mode,byte[] epc)
        {
            int bodyLen=2;
            if(epc!=null)
            {
                // The body is mode, EPC length, then the EPC bytes. With a null epc, byte 1 stays
                // 0 and the body is 2 bytes.
                bodyLen+=epc.Length;
            }
            msgBody=new byte[bodyLen];
            msgBody[0]=mode;
            if(epc!=null)
            {
                // The length is stored in one byte, so an EPC over 255 bytes wraps.
                msgBody[1]=(byte)epc.Length;
                Array.Copy(epc,0, msgBody,2, epc.Length);
            }
        }

        /// <summary>
        /// EPC匹配配置回复，UHF专用（设备回复的消息）
        /// </summary>
        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            /// <summary>
            /// 配置是否成功
            /// </summary>
            public byte ConfigResult
            {
                get
                {
                    byte result = 0x00;
                    if (buff.Length >= 1)
                    {
                        result = buff[0];
                    }
                    return result;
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
