/*
 * Defines a reader reset command that has no body and sets isReturn to false.
 */
namespace PortalAPI.Protocol.ZALTAZO
{
    public class MsgReaderReset : BaseMessage
    {
        public MsgReaderReset()
        {
            isReturn = false;
        }
    }
}
