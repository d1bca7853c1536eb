/*
 * Builds the four-byte body of the smart container inventory command: a start flag, a big-endian
 * port number and a loop count.
 */
namespace PortalAPI.Protocol.GRP
{
    /// <summary>
    /// 智能料箱盘点
    /// </summary>
    public class Gate_SmartContainerInventory : BaseMessage
    {
        /// <summary>
        /// 智能料箱盘点
        /// </summary>
        public Gate_SmartContainerInventory()
        {
            // The parameterless form sends four zero bytes.
            msgBody = new byte[4];
        }

        /// <summary>
        /// 智能料箱盘点配置
        /// </summary>
        /// <param name="isStart">启动or停止</param>
        /// <param name="portNum">端口标识</param>
        /// <param name="loopCount">循环次数</param>
        public Gate_SmartContainerInventory(bool isStart, ushort portNum, byte loopCount)
        {
            msgBody = new byte[4];
            msgBody[0] = (byte)(isStart ? 1 : 0);
            // Port 0 is sent as 0xFF 0xFF; other ports are split high byte first, so 0x0102
            // becomes 0x01 0x02.
            if (portNum == 0)
            {
                msgBody[1] = 0xFF;
                msgBody[2] = 0xFF;
            }
            else
            {
                msgBody[1] = (byte)(portNum >> 8);
                msgBody[2] = (byte)(portNum & 0xFF);
            }
            // A loop count of 0 is sent as 0xFF, and any other value is sent unchanged.
            msgBody[3] = (byte)(loopCount == 0 ? 0xff : loopCount);
        }
    }
}
