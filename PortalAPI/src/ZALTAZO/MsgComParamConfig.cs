/*
 * Command that changes the serial port baud rate. It sends the chosen BaudRate as a one-byte code
 * from 0x00 to 0x04 and reads the one-byte reply as the result, which StatusCode turns into OK or
 * Error once a reply has arrived.
 */
using System;
using PortalAPI.Core;

namespace PortalAPI.Protocol.ZALTAZO
{
    public class MsgComParamConfig : BaseMessage
    {

        public override MsgStatusCode StatusCode
        {
            get
            {
                // Undefine before a reply; after it, a result byte of 0 means OK and any other
                // value means Error.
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

        public MsgComParamConfig.ReceivedInfo ReceivedMessage
        {
            get 
            {
                if (msgBody == null)
                    return null;
                else
                    return new MsgComParamConfig.ReceivedInfo(msgBody);
            }
        }
        /// <summary>
        /// 串口波特率配置协议
        /// </summary>
        /// <param name="baudRate">待配置的波特率</param>
        public MsgComParamConfig(BaudRate baudRate) {
            msgBody = new Byte[1];
            // The codes rise with the rate: 38400 is 0x00, 57600 is 0x01, 115200 is 0x02, 230400
            // is 0x03 and 460800 is 0x04. MsgComParamQuery decodes the same table.
            switch(baudRate){
                case BaudRate.BAUDRATE_38400:
                    msgBody[0] = 0x00;
                    break;
                case BaudRate.BAUDRATE_57600:
                    msgBody[0] = 0x01;
                    break;
                case BaudRate.BAUDRATE_115200:
                    msgBody[0] = 0x02;
                    break;
                case BaudRate.BAUDRATE_230400:
                    msgBody[0] = 0x03;
                    break;
                case BaudRate.BAUDRATE_460800:
                    msgBody[0] = 0x04;
                    break;
                default:
                    msgBody[0] = 0x02;  // default配置spec里面已明确规定 默认波特率是115200 
                    break;
            }
        }

        /// <summary>
        /// 波特率修改结果反馈对象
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
                    // An empty reply body reads as 0, which StatusCode counts as success.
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
