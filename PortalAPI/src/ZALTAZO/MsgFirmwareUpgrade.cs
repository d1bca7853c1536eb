/*
 * Builds the firmware upgrade command, which sends an upgrade package together with its serial
 * number, and parses a reply that carries a serial number and a result byte. The body starts with
 * the serial number as four big-endian bytes, followed by the package bytes. Once rxData is set,
 * StatusCode turns the reply's result byte into success when it is 0 and failure otherwise.
 */
using PortalAPI.EntityClass;
using System;

namespace PortalAPI.Protocol.ZALTAZO
{
    // [命令分类, 命令子分类, 状态码, 时间戳(6 bytes), 编码信息字段长度(2 bytes), 编码信息字段, 发送数据长度, 发送数据, 接收机状态字, 响应数据长度, 响应数据]
    public class MsgFirmwareUpgrade : BaseMessage
    {
        public override MsgStatusCode StatusCode
        {
            get
            {
                if (rxData == null)
                {
                    return MsgStatusCode.Null;
                }
                else
                {
                    if (ReceivedMessage.ConfigResult == 0)
                    {
                        statusCode = MsgStatusCode.Success;
                    }
                    else
                    {
                        statusCode = MsgStatusCode.Fail;
                    }
                    return statusCode;
                }
            }
            set
            {
                statusCode = value;
            }
        }

        public ReceivedInfo ReceivedMessage
        {
            get
            {
                if (msgBody == null)
                {
                    return null;
                }
                else
                {
                    return new ReceivedInfo(msgBody);
                }
            }
        }

        public MsgFirmwareUpgrade(Gate_CtrbUpdataAppPackage package)
        {
            // A null package still produces a 4-byte body that carries only the serial number.
            int dataLength = 4; // 升级包序列号4字节
            if (package.UpdataPackage != null)
            {
                dataLength += package.UpdataPackage.Length;
            }
            msgBody = new byte[dataLength];
            // The serial is written big-endian: 0x01020304 becomes 01 02 03 04, and the package
            // bytes start at offset 4.
            msgBody[0] = (byte)((package.SerialNumber >> 24) & 0xFF);
            msgBody[1] = (byte)((package.SerialNumber >> 16) & 0xFF);
            msgBody[2] = (byte)((package.SerialNumber >> 8) & 0xFF);
            msgBody[3] = (byte)(package.SerialNumber & 0XFF);
            if (package.UpdataPackage != null)
            {
                Array.Copy(package.UpdataPackage, 0, msgBody, 4, package.UpdataPackage.Length);
            }
        }

        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            //升级包序列号
            public UInt32 SerialNumber
            {
                get
                {
                    uint result = 0;
                    if (buff.Length >= 4)
                    {
                        // Rebuilds the serial from bytes 0–3 high byte first, matching the send
                        // order. Fewer than 4 bytes gives 0.
                        result = (uint)((uint)(buff[0] << 24) + (uint)(buff[1] << 16) + (uint)(buff[2] << 8) + (uint)buff[3]);
                    }
                    return result;
                }
            }
            
            // 配置结果
            public byte ConfigResult
            {
                get
                {
                    byte ret = 0;
                    // The result byte follows the serial at offset 4. A reply of 4 bytes or fewer
                    // reads as 0, which counts as success.
                    if (buff.Length >= 5)
                    {
                        ret = buff[4];
                    }
                    return ret;
                }
            }

            public ReceivedInfo(byte[] buff) : base(buff) { }
        }
    }
}
