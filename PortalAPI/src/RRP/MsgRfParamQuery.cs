/*
 * Sends a two-byte request of zeros and reads back the stored RF parameter. Success comes from the
 * first reply byte and the value from the third.
 */
namespace PortalAPI.Protocol.RRP
{
    public class MsgRfParamQuery : BaseMessage
    {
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
        public MsgRfParamQuery()
        {
            // Both request bytes are left at zero.
            this.msgBody = new byte[2];
        }
        #endregion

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
            public byte RFParam
            {
                get
                {
                    byte result = 0;
                    // Gives 0 when the reply is null or shorter than three bytes, which looks the
                    // same as a stored 0.
                    if (buff != null && buff.Length >= 3)
                    {
                        result = buff[2];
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
