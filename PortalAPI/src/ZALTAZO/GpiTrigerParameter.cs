/*
 * Plain data describing a GPI trigger: the input port, the level or edge that starts it, the
 * message to run when it fires, and the condition that ends it, with StopTime as a 16-bit value
 * kept next to the stop condition.
 */
using System;
using PortalAPI.Core;
using PortalAPI.EntityClass;

namespace PortalAPI.Protocol.ZALTAZO
{
    public class GpiTrigerParameter
    {
        /// <summary>
        /// Ports are numbered from 0, so GPI1 is 0 and GPI4 is 3.
        /// </summary>
        public enum GpiPort : int
        {

            GPI1 = 0,


            GPI2 = 1,


            GPI3 = 2,


            GPI4 = 3
        }

        public enum TriggerStartCondition : int
        {
            
            /// <summary>
            /// 0 turns the trigger off for the port.
            /// </summary>
            Disable = 0,

            
            LowLevel = 1,

            
            HighLevel = 2,

            
            RisingEdge = 3,

            FallingEdge = 4,

            AnyEdge = 5
        }

        public enum TriggerStopCondition : int
        {
            
            HoldOn = 0,

            
            LowLevel = 1,

            
            HighLevel = 2,

            
            RisingEdge = 3,

            
            FallingEdge = 4,

            
            /// <summary>
            /// Delay is the only stop condition that is not a pin level or edge.
            /// </summary>
            Delay = 5
        }

        /// <summary>
        /// 触发端口
        /// </summary>
        public GpiTrigerParameter.GpiPort Port;

        /// <summary>
        /// 触发端口起始条件
        /// </summary>
        public GpiTrigerParameter.TriggerStartCondition StartCondition;

        /// <summary>
        /// 触发端口触发后需要执行的指令
        /// </summary>
        public IMessage Msg;

        /// <summary>
        /// 触发端口上的触发停止条件
        /// </summary>
        public GpiTrigerParameter.TriggerStopCondition StopCondition;

        /// <summary>
        /// 停止时间
        /// </summary>
        public UInt16 StopTime;
    }
}
