/*
 * Represents the stop request and its outcome. The constructor sets no body and clears isReturn.
 * StatusCode gives -1 cast to MsgStatusCode while rxData is null, then Successful or TimeOut from
 * the reply's first byte.
 */
namespace PortalAPI.Protocol.RRP
{
    public class MsgStop : BaseMessage
    {
        public override MsgStatusCode StatusCode
        {
            get
            {
                if (rxData == null)
                {
                    return (MsgStatusCode)(-1);
                }
                if (this.ReceivedMessage.Result)
                {
                    statusCode = MsgStatusCode.Successful;
                }
                else
                {
                    statusCode = MsgStatusCode.TimeOut;
                }
                return statusCode;
            }
            set
            {
                statusCode = value;
            }
        }
        /// <summary>
        /// Rebuilt from msgBody on each read; it is null when no body is held.
        /// </summary>
        public ReceivedInfo ReceivedMessage
        {
            get
            {
                if (this.msgBody == null)
                {
                    return null;
                }
                else
                {
                    return new ReceivedInfo(this.msgBody);
                }
            }
        }
        #region 构造函数

        public MsgStop()
        {
            isReturn = false;
        }
        #endregion

        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            public bool Result
            {
                get
                {
                    bool result = false;
                    // True only for a non-empty reply whose first byte is 1.
                    if (buff.Length >= 1)
                    {
                        if (buff[0] == 1)
                        {
                            result = true;
                        }
                    }
                    return result;
                }
            }
            public ReceivedInfo(byte[] buff)
                : base(buff)
            { }
        }
    }
}
