/*
 * Represents the reset request, which has no body built here, and reports its outcome. StatusCode
 * gives -1 cast to MsgStatusCode before any reply. After that it gives Successful when the reply's
 * first byte is 1 and TimeOut otherwise.
 */
namespace PortalAPI.Protocol.RRP
{
    public class MsgReaderReset : BaseMessage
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
        /// Wraps the current msgBody in a new ReceivedInfo on each read; it is null while msgBody
        /// is unset.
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

        public class ReceivedInfo : PortalAPI.Core.ReceivedInfo
        {
            public bool Result
            {
                get
                {
                    bool result = false;
                    // An empty reply counts as false, which StatusCode reports as TimeOut.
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
