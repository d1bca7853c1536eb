/*
 * Read-tag command. The body is built from a ReadTagParameter as memory bank, start pointer,
 * length, then the optional access password. When the parameter carries tag-selection data, the
 * constructor attaches two handlers. Before sending, one selects the working antenna and sets an
 * EPC match filter. After sending, the other clears that filter. The result is judged by the
 * ConfigResult of the nested ReceivedInfo, which also decodes the tag data for the chosen memory
 * bank.
 */
using System;
using PortalAPI.Protocol.GRP;
using PortalAPI.EntityClass;
using PortalAPI.Model;
using PortalAPI.Tools;
using PortalAPI.Core;


namespace PortalAPI.Protocol.LRP
{
    /// <summary>
    /// LRP标签读取（选择性读取EPC&1-3区参数以后发送）
    /// <para>实现读取EPC号、TID以及用户区的功能</para>
    /// </summary>
    public partial class ReadTag : BaseMessage
    {
        /// <summary>
        /// Kept for the handlers and for ReceivedMessage. The parameterless constructor leaves it
        /// null, so ReceivedMessage and the handlers need the parameterized constructor.
        /// </summary>
        internal ReadTagParameter readParam;

        #region 构造函数
        /// <summary>
        /// 标签完整读取
        /// </summary>
        public ReadTag()
        {
        }

        /// <summary>
        /// 标签读取
        /// <para>按参数中的存储区、起始地址、长度以及访问密码生成指令</para>
        /// </summary>
        public ReadTag(ReadTagParameter param)
            : base()
        {
            this.readParam = param;
            this.readParam.MemoryBank = param.MemoryBank;
            // Three header bytes come before the password. A 4-byte password gives a 7-byte body:
            // bank, pointer, length, then the four password bytes.
            int count=3;
            if (param.AccessPassword != null)
            {
                count += param.AccessPassword.Length;
            }
            msgBody = new byte[count];
            msgBody[0] = (byte)param.MemoryBank;
            // The pointer is truncated to its low 8 bits.
            msgBody[1] = (byte)param.MemoryBankPtr;
            msgBody[2] = param.MemoryBankLen;
            if (param.AccessPassword != null)
            {
                Array.Copy(param.AccessPassword, 0, msgBody, 3, param.AccessPassword.Length);
            }
            // 带选择参数的读取先选天线和EPC匹配，读完清除匹配；盘点中的读取不带选择参数
            if (param.SelectTagParameter != null)
            {
                // Handlers are attached only when selection data is present. Without it, the read
                // is sent with no antenna switch and no match filter.
                OnExecuting += new EventHandler(ReadTag_OnExecuting);
                OnExecuted += new EventHandler(ReadTag_OnExecuted);
            }
        }
        #endregion

        #region 返回码
        /// <summary>
        /// 状态查询
        /// </summary>
        public override MsgStatusCode StatusCode
        {
            get
            {
                // Before any reply the status is reported without updating the cached field.
                if (rxData == null)
                {
                    return MsgStatusCode.ExecutionProcess;
                }
                else
                {
                    // If the reply data cannot be extracted, ReceivedMessage is null: a failure.
                    if (ReceivedMessage != null && ReceivedMessage.ConfigResult == 0x10)
                    {
                        statusCode = MsgStatusCode.Success;  //0x10代表成功
                    }
                    else
                    {
                        statusCode = MsgStatusCode.Failure;  //其它值代表失败
                    }
                    return statusCode;
                }
            }
            set
            {
                statusCode = value;
            }
        }

        /// <summary>
        /// 返回的数据
        /// </summary>
        public ReceivedInfo ReceivedMessage
        {
            get
            {
                // ReceivedMessage builds a new ReceivedInfo on every read. StatusCode reads it
                // twice, so the payload is parsed twice.
                byte[] buff = Decode.getRxMessageData(rxData);
                if (buff == null)
                {
                    return null;
                }
                else
                {
                    // The memory bank from readParam decides whether the decoded bytes go to EPC,
                    // TID or UserData.
                    return new ReceivedInfo(buff, readParam.MemoryBank);
                }
            }
        }
        #endregion

        #region 指令处理事件中的后处理操作
        /// <summary>
        /// 指令执行过程中的事件处理（指令执行后）
        /// </summary>
        void ReadTag_OnExecuted(object sender, EventArgs e)
        {
            // The sender must be the Reader passed to TrigerOnExecuted. Any other type makes this
            // cast throw.
            Reader reader = (Reader)sender;
            EpcMatchConfig epcMatch = new EpcMatchConfig(1, null);
            // The result of this send is not checked.
            reader.Send(epcMatch);
        }
        #endregion

        #region 指令处理事件中的预处理操作
        /// <summary>
        /// 指令执行前的处理操作
        /// <para>先通过WorkAntennaConfig选中要操作的天线，然后设置EPC匹配条件</para>
        /// </summary>
        void ReadTag_OnExecuting(object sender, EventArgs e)
        {
            Reader reader = (Reader)sender;
            // readParam.Antenna is treated as 1-based; Antenna 1 selects port 0. If the antenna
            // command fails, no match filter is set and no error is raised.
            if (reader.Send(new WorkAntennaConfig((byte)(readParam.Antenna - 1))))
            {
                // The first four bytes of the selection data are skipped, and the rest is the
                // match pattern. Exactly four bytes leaves nothing to match, so no filter is sent.
                // Fewer than four makes the array size negative, so the data must be at least four
                // bytes long.
                byte[] buff = new byte[readParam.SelectTagParameter.Length - 4];
                if (buff.Length != 0)
                {
                    Array.Copy(readParam.SelectTagParameter, 4, buff, 0, buff.Length);
                    EpcMatchConfig epcMatch = new EpcMatchConfig(0, buff);
                    reader.Send(epcMatch);
                }
            }
        }
        #endregion
    }
}
