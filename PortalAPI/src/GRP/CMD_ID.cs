/*
 * Builds the set and get device-ID commands and parses their replies. The set command carries
 * exactly four ID bytes as its body, and the get command sends an empty body. Each class reads its
 * reply through ReceivedMessage, which extracts the message data from the stored raw reply and
 * wraps it in a nested ReceivedInfo. The set reply exposes its first byte as a result code, and
 * the get reply exposes the four bytes after that first byte as the ID.
 */
using System;
using PortalAPI.Core;

namespace PortalAPI.Protocol.GRP
{
    /// <summary>
    /// 设置设备ID
    /// </summary>
    public class CMD_SetDeviceID : BaseMessage
    {
        /// <summary>
        /// 设置设备ID
        /// </summary>
        /// <param name="deviceid">设备id</param>
        public CMD_SetDeviceID(byte[] deviceid)
        {
            // Anything other than exactly four bytes, including null, is rejected before a body is
            // built.
            if(deviceid == null || deviceid.Length !=4)throw new ArgumentException("Invalid argument");
            msgBody = new byte[4];
            // The bytes are copied, so later changes to the caller's array do not alter the body.
            Array.Copy(deviceid, 0, msgBody, 0, 4);
        }

        /// <summary>
        /// 返回值
        /// </summary>
        public ReceivedInfo ReceivedMessage
        {
            get
            {
                // The reply is decoded again on each read; if Decode.getRxMessageData finds no
                // message data, the property returns null rather than an empty wrapper.
                byte[] rxMessageData = Decode.getRxMessageData(rxData);
                if (rxMessageData == null) return null;
                else return new ReceivedInfo(rxMessageData);
            }
        }
        /// <summary>
        /// 回复消息信息
        /// </summary>
        public class ReceivedInfo : Core.ReceivedInfo
        {
            public ReceivedInfo(byte[] buff)
                : base(buff)
            {

            }

            /// <summary>
            /// 配置结果
            /// </summary>
            public byte ConfigResult
            {
                get
                {
                    // An empty reply yields 0, the same value a reply of {0x00} gives, so the two
                    // cannot be told apart here.
                    byte val = 0;
                    if (this.buff.Length >= 1)
                    {
                        val = this.buff[0];
                    }
                    return val;
                }
            }
        }
    }


    /// <summary>
    /// 获取设备ID
    /// </summary>
    public class CMD_GetDeviceID : BaseMessage
    {
       /// <summary>
        /// 获取设备ID
        /// </summary>
        public CMD_GetDeviceID()
        {
            msgBody = new byte[0];
        }

        /// <summary>
        /// 返回值
        /// </summary>
        public ReceivedInfo ReceivedMessage
        {
            get
            {
                byte[] rxMessageData = Decode.getRxMessageData(rxData);
                if (rxMessageData == null) return null;
                else return new ReceivedInfo(rxMessageData);
            }
        }
        /// <summary>
        /// 回复消息信息
        /// </summary>
        public class ReceivedInfo : Core.ReceivedInfo
        {
            public ReceivedInfo(byte[] buff)
                : base(buff)
            {

            }

            /// <summary>
            /// 获取设备ID
            /// </summary>
            public byte[] DeviceID
            {
                get
                {
                    // Starts as four zero bytes, which is what the caller gets when the reply is
                    // shorter than five bytes.
                    byte[] val = new byte[4];

                    if (this.buff != null && this.buff.Length >= 5)
                    {
                        // Byte 0 is skipped and bytes 1 to 4 are the ID; for example a reply
                        // {0x00, 0x0A, 0x0B, 0x0C, 0x0D} gives {0x0A, 0x0B, 0x0C, 0x0D}, and any
                        // bytes after the fifth are ignored.
                        Array.Copy(this.buff, 1, val, 0, 4);
                    }
                    return val;
                }
            }
        }
    }
}
