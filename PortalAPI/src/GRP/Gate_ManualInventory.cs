using PortalAPI.Core;

namespace PortalAPI.Protocol.GRP
{
    /// <summary>
    /// Gate4.0 device manual reading switch control command message.
    /// </summary>
    public class Gate_ManualInventory : BaseMessage
    {
        /// <summary>
        /// Constructs a new instance of the Gate_ManualInventory object.
        /// </summary>
        public Gate_ManualInventory()
        {
            // This sends a zero body byte, the same as constructing with false.
            this.msgBody = new byte[1];
            // isReturn is false, so no reply is awaited for this command.
            this.isReturn = false;
        }
        /// <summary>
        /// Constructs a new instance of the Gate_ManualInventory object.
        /// </summary>
        /// <param name="isStart">Whether the reader is read, true: read, false: stop read</param>
        public Gate_ManualInventory(bool isStart)
        {
            msgBody = new byte[1] { (byte)(isStart ? 1 : 0) };
            this.isReturn = false;
        }
    }
}
