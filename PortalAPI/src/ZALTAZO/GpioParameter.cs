/*
 * Pairs a port numbered from 0 with a low (0) or high (1) level; plain data with no logic.
 */
namespace PortalAPI.Protocol.ZALTAZO
{
    public class GpioParameter
    {
        public enum GpioPort : int
        {
            Port1 = 0,

            Port2 = 1,

            Port3 = 2,

            Port4 = 3
        }

        public enum GpioLevel : int
        {
            /// <summary>
            /// Low level.
            /// </summary>
            Low = 0,

            /// <summary>
            /// High level.
            /// </summary>
            High = 1
        }

        public GpioPort Port;

        public GpioLevel Level;
    }
}
