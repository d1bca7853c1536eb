/*
 * Command that sends one baseband upgrade package: a big-endian serial number in 4 bytes, then the
 * package bytes. The reply is read back as that serial number plus a result byte, and StatusCode
 * turns the result byte into OK or Error once a reply has arrived.
 */
using System;
using PortalAPI.Core;
using PortalAPI.EntityClass;

namespace PortalAPI.Protocol.ZALTAZO
{
    public class MsgBasebandUpgrade : BaseMessage
    {
        public override MsgStatusCode StatusCode
        {
            get
            {
                // Undefine before a reply; after it, a ConfigResult of 0 means OK and any other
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

        public MsgBasebandUpgrade.ReceivedInfo ReceivedMessage
        {
            get 
            {
                if (msgBody == null)
                    return null;
                else
                    return new MsgBasebandUpgrade.ReceivedInfo(msgBody);
            }
        }
        /// <summary>
        /// 基带固件远程更新协议
        /// </summary>
        public MsgBasebandUpgrade(Gate_CtrbUpdataAppPackage package) {
            // The body is the 4 serial bytes plus the package, and a null package sends the serial
            // alone. Serial 0x00000102 with a 3-byte package gives 00 00 01 02 followed by the 3
            // package bytes.
            int bodyLength = 4;
            if (package.UpdataPackage != null)
            {
                bodyLength += package.UpdataPackage.Length;
            }
            msgBody = new byte[bodyLength];
            msgBody[0] = (byte)((package.SerialNumber >> 24) & 0xff);
            msgBody[1] = (byte)((package.SerialNumber >> 16) & 0xff);
            msgBody[2] = (byte)((package.SerialNumber >> 8) & 0xff);
            msgBody[3] = (byte)((package.SerialNumber >> 0) & 0xff);
            if (package.UpdataPackage != null)
                Array.Copy(package.UpdataPackage, 0, msgBody, 4, package.UpdataPackage.Length);
        }


        /// <summary>
        /// 远程更新结果反馈对象
        /// </summary>
        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            /// <summary>
            /// 序列号
            /// </summary>
            public UInt32 SerialNumber 
            { 
                get {
                    UInt32 num = 0;
                    if (buff.Length >= 4)
                    {
                        // Rebuilds the big-endian serial from the first four bytes, so 00 00 01 02
                        // gives 258; a shorter body gives 0.
                        num = (UInt32)((UInt32)(buff[0] & 0xff) << 24)
                                +(UInt32)((UInt32)(buff[1] & 0xff) << 16)
                                +(UInt32)((UInt32)(buff[2] & 0xff) << 8)
                                +(UInt32)((UInt32)(buff[3] & 0xff));
                    }
                    return num;
                }
            }

            /// <summary>
            /// 配置是否成功
            /// </summary>
            public Byte ConfigResult
            {
                get
                {
                    Byte result = 0;
                    // The result byte follows the serial at offset 4. A reply of 4 bytes or fewer
                    // reads as 0, which StatusCode counts as OK.
                    if (buff.Length >= 5)
                    {
                        result = buff[4];
                    }
                    return result;
                }
            }

            public ReceivedInfo(Byte[] buff)
                : base(buff) { }
        }
    }
}
