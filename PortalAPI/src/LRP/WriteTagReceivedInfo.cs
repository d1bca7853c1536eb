/*
 * Decodes the write-tag reply payload. Only ConfigResult is read from it, and its position depends
 * on the payload length.
 */
using System.Collections.Generic;
using PortalAPI.Protocol.GRP;
using PortalAPI.EntityClass;
using PortalAPI.Model;
using PortalAPI.Tools;
using PortalAPI.Core;

namespace PortalAPI.Protocol.LRP
{
    public partial class WriteTag
    {
        #region LRP通过此头描述标签数据
        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            #region 返回数据格式控制
            private MemoryBank memoryBank;
            #endregion 

            #region 标签数据
            private int tagCount = 0;   //适读标签数 = 标签 EPC 数量 + sio 数量
            private int readCount = 0;
            private List<RxdTagData> lst = new List<RxdTagData>();
            internal RxdTagData TagData;
            #endregion 

            #region 返回的数据对象
            /// <summary>
            /// 配置结果
            /// </summary>
            /// <value></value>
            public byte ConfigResult
            {
                get
                {
                    // Payloads of two or three bytes yield 0x10, so they count as success.
                    byte retVal = 0x10;
                    if (buff.Length == 1)
                    {
                        retVal = buff[0];  //0x10成功,0x11ID号等参数错误,0x08天线连接检测错误
                    }
                    else if (buff.Length > 3)
                    {
                        // Longer payloads take the third byte from the end; a 6-byte payload uses
                        // buff[3].
                        retVal = buff[buff.Length - 3];
                    }
                    return retVal;
                }
            }
            #endregion

            #region 构造函数
            /// <summary>
            /// The payload is kept as given and parsed only when ConfigResult is read.
            /// </summary>
            public ReceivedInfo(byte[] buff)
                : base(buff)
            {
            }
            #endregion
        }
        #endregion

    }
}
