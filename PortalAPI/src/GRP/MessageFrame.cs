using PortalAPI.Core;

namespace PortalAPI.Protocol.GRP
{
    /// <summary>
    /// 消息帧
    /// </summary>
    public abstract class MessageFrame
    {
        /// <summary>
        /// 帧长度
        /// </summary>
        protected ushort msgLength;
        /// <summary>
        /// 消息类型ID
        /// </summary>
        protected uint msgType;
        /// <summary>
        /// 消息体
        /// </summary>
        protected byte[] msgBody;
        /// <summary>
        /// Crc 校验
        /// </summary>
        protected byte crc;
        /// <summary>
        ///协议头
        /// </summary>
        protected byte head = 0XEA;
        /// <summary>
        /// Rs485协议地址
        /// </summary>
        protected internal byte address = 0X01;
    }
}
