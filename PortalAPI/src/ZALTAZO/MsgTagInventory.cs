/*
 * Builds a tag inventory request: an antenna byte, a loop flag, then optional filter blocks, each
 * led by an ID byte. These are 1 for a length-prefixed select filter, 2 for two TID bytes and 3
 * for three user-data bytes. The blocks are always written in that order. The reply's first byte
 * sets the status code.
 */
using System;
using PortalAPI.Core;

namespace PortalAPI.Protocol.ZALTAZO
{
    /// <summary>
    /// 识别标签操作，既能传送发送命令，也能解析接收命令
    /// 扫描单个或全部标签,每次最多可返回30个标签，过滤时可对标签的EPC，TID，User数据进行过滤，
    /// 发送结构体:{AntennaEnable(1 byte),IsLoop(1 byte),Option Parameters(N bytes)}
    /// (1).{SelectAntenna(1 byte),IsLoop(1 byte),SelectSubcontractFlag(1 byte),SelectTagLen(2 bytes),SelectTagContent(N bytes),SerialNumber(4 bytes)} SelectSubcontractFlag=1 select标签过滤模式
    /// (2).{SelectAntenna(1 byte),IsLoop(1 byte),TIDSubcontractFlag(1 byte),TIDContent(2 bytes),SerialNumber(4 bytes)} TIDSubcontractFlag=2 TID+Mask过滤模式
    /// (3).{SelectAntenna(1 byte),IsLoop(1 byte),UserDataSubcontractFlag(1 byte),UserDataContent(3 bytes),SerialNumber(4 bytes)} UserDataSubcontractFlag=3 User+Mask过滤模式
    /// (1),(2) and(3) can add together
    /// 接收结构体:(1).{UploadSubcontractFlag=1(1 byte),RssiSubcontractFlag(1 bytes),RSSI(1 byte),TagSubcontractFlag(1 byte),TagLen(2 bytes),TAG(N bytes),SerialNumber(4 bytes)}
    ///             (2).{UploadSubcontractFlag=2(1 byte),TidtSubcontractFlag(1 byte),TidLen(2 bytes),TID(N bytes),SerialNumber(4 bytes)}
    ///             (3).{UploadSubcontractFlag=3(1 byte),UserdataSubcontractFlag(1 byte),UserdataLen(2 bytes),USER(N bytes),SerialNumber(4 bytes)}
    ///             SerialNumber:从1开始计数
    /// 状态码解析:UploadSubcontractFlag=0x01 数据上传中，UploadSubcontractFlag=0x02 读标签操作完成，InventoryResult-0x00成功，注意：如果只识别一个标签，此时状态码直接返回0，没有通知消息
    /// 
    /// </summary>
    public class MsgTagInventory : BaseMessage
    {
        /// <summary>
        /// 读取状态码
        /// </summary>
        public override MsgStatusCode StatusCode
        {
            get
            {
                // Unlike the other messages, a null rxData returns whatever statusCode last held
                // instead of -1.
                if (rxData != null)
                {
                    if (ReceivedMessage.ConfigResult == 0)
                        statusCode = MsgStatusCode.MSG_ERR_SUCCESS;
                    else
                        statusCode = MsgStatusCode.MSG_ERR_UNDEFINED;
                }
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
        public MsgTagInventory()
        {
            // The parameterless form writes antenna byte 0x01 and loop flag 1, with no filters.
            msgBody = new byte[2];
            msgBody[0] = 0x01;
            msgBody[1] = 0x01;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="param">参数</param>
        public MsgTagInventory(ScanTagParameter param)
        {
            // The size must match the writes below. For example, a 4-byte select plus TID plus
            // user filter gives 2 + 7 + 3 + 4 = 16 bytes.
            int len = 2;
            if (param.SelectTagParameter != null)
            {
                len += 3 + param.SelectTagParameter.Length;
            }
            if (param.TidParameter != null)
            {
                len += 3;
            }
            if (param.UserDataParameter != null)
            {
                len += 4;
            }
            msgBody = new byte[len];
            msgBody[0] = param.Antenna;
            msgBody[1] = (byte)(param.IsLoop ? 1 : 0);
            int pos = 2;
            if (param.SelectTagParameter != null)
            {
                msgBody[pos] = 0x01;
                ++pos;
                // The select length is written big-endian in two bytes, so a 300-byte filter gives
                // 01 2C.
                msgBody[pos] = (byte)((param.SelectTagParameter.Length >> 8) & 0xFF);
                ++pos;
                msgBody[pos] = (byte)(param.SelectTagParameter.Length & 0xFF);
                ++pos;
                Array.Copy(param.SelectTagParameter, 0, msgBody, pos, param.SelectTagParameter.Length);
                pos += param.SelectTagParameter.Length;
            }
            if (param.TidParameter != null)
            {
                msgBody[pos] = 0x02;
                ++pos;
                // Exactly two bytes are copied, so TidParameter must hold at least two bytes or
                // Array.Copy throws.
                Array.Copy(param.TidParameter, 0, msgBody, pos, 2);
                pos += 2;
            }
            if (param.UserDataParameter != null)
            {
                msgBody[pos] = 0x03;
                ++pos;
                // Exactly three bytes are copied, so UserDataParameter needs at least three bytes.
                Array.Copy(param.UserDataParameter, 0, msgBody, pos, 3);
                pos += 3;
            }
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
                    // Needs a non-empty body. There is no fallback to 0 here, so an empty buffer
                    // throws IndexOutOfRangeException.
                    return buff[0];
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
