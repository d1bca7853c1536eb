/*
 * Queries GPI input states and per-port trigger settings. MsgGpiQuery sends no body and reads the
 * reply as byte pairs, each becoming a GpioParameter. MsgGpiTriggerQuery sends a port number and
 * walks its reply in order, filling GpiTrigerParameter fields until the buffer runs short. A
 * truncated reply therefore returns a partly filled object rather than failing.
 */
using System;
using System.Collections.Generic;

namespace PortalAPI.Protocol.ZALTAZO
{
    public class MsgGpiQuery : BaseMessage
    {
        // [命令分类,命令子分类,状态码,时间戳(6 byte),编码信息字段长度(2 byte),编码信息字段,发送数据长度,发送数据,
        // 接收机状态字,响应数据长度,响应数据]
        // 响应数据格式：GPI 端口1状态（1字节）＋GPI 端口1电平（1字节）＋GPI端口2状态（1字节）＋GPI端口2电平（1字节）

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

        public MsgGpiQuery()
        {
        }

        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            public List<GpioParameter> GpiParams
            {
                get
                {
                    List<GpioParameter> gpiList = new List<GpioParameter>();
                    // The loop steps two bytes per pass: one from the loop header and one from
                    // buff[++i]. A trailing odd byte is skipped because i + 1 must still be in
                    // range.
                    for (int i = 0; i + 1 < buff.Length; ++i)
                    {
                        GpioParameter param = new GpioParameter();
                        // Port bytes are 1-based on the wire and are shifted to a 0-based enum
                        // value. For example, the reply 01 00 02 01 gives ports 0 and 1 with
                        // levels 0 and 1.
                        param.Port = (GpioParameter.GpioPort)(buff[i] - 1);
                        param.Level = (GpioParameter.GpioLevel)buff[++i];
                        gpiList.Add(param);
                    }
                    return gpiList;
                }
            }

            public ReceivedInfo(byte[] buff) : base(buff) { }
        }
    }

    public class MsgGpiTriggerQuery : BaseMessage
    {
        //[命令分类,命令子分类,状态码,时间戳(6 byte),编码信息字段长度(2 byte),编码信息字段,发送数据长度,发送数据,
        //接收机状态字,响应数据长度,响应数据]
        //查询触发参数：端口号(1字节）
        //响应数据格式：启动触发条件+启动触发参数 长度+启动触发参数+停止上报条件+停止上传参数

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

        public MsgGpiTriggerQuery(GpiTrigerParameter.GpiPort port)
        {
            // The body is a single byte, the port enum's numeric value.
            msgBody = new byte[] { (byte)port };
        }

        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            public GpiTrigerParameter GpiTriggerParam
            {
                get
                {
                    GpiTrigerParameter param = new GpiTrigerParameter();

                    int i = 0;
                    // With fewer than 3 bytes there is no start condition and length, so the
                    // default object is returned.
                    if (buff.Length < 3)
                    {
                        return param;
                    }
                    param.StartCondition = (GpiTrigerParameter.TriggerStartCondition)buff[i]; ++i;
                    // Bytes 1–2 give the big-endian length of the start parameter that follows
                    // them.
                    int len = (buff[i] << 8) + buff[i + 1]; i += 2;
                    if (buff.Length < i + len)
                    {
                        return param;
                    }
                    byte[] recvMsg = new byte[len + 3];
                    recvMsg[0] = 0xAA;
                    System.Array.Copy(buff, i, recvMsg, 1, len); i += len;
                    param.Msg = parseMessage(recvMsg);
                    // The stop fields need 3 more bytes: a condition byte, then a big-endian
                    // 2-byte StopTime. For example, 00 0A gives 10.
                    if (buff.Length < i + 3)
                    {
                        return param;
                    }
                    param.StopCondition = (GpiTrigerParameter.TriggerStopCondition)buff[i]; ++i;
                    param.StopTime = (ushort)((buff[i] << 8) + buff[i + 1]);

                    return param;
                }
            }

            public ReceivedInfo(byte[] buff) : base(buff) { }

            private PortalAPI.Core.IMessage parseMessage(byte[] recvMsg)
            {
                return null;
            }
        }
    }
}
