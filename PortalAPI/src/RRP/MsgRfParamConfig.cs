/*
 * Builds the three-byte request that writes a single RF parameter byte. From the reply it reports
 * whether the reader accepted it, mapping a first byte of 1 to Successful and anything else to
 * TimeOut.
 */
namespace PortalAPI.Protocol.RRP
{
    public class MsgRfParamConfig : BaseMessage
    {
        public override MsgStatusCode StatusCode
        {
            get
            {
                // Before any reply this gives -1 cast to MsgStatusCode instead of a named status.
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

        public MsgRfParamConfig(
            byte param,
            bool isSave
            )
        {
            // Byte 0 is 1 to save and 0 otherwise, byte 1 stays 0, and byte 2 carries the
            // parameter. The RF query reply is read back from the same offset 2.
            this.msgBody = new byte[3];
            if (isSave)
            {
                this.msgBody[0] = 1;
            }
            this.msgBody[2] = param;
        }
    }
}
