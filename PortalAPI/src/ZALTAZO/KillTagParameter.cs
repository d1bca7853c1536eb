using System;
using PortalAPI.Core;
using PortalAPI.EntityClass;


namespace PortalAPI.Protocol.ZALTAZO
{
    public class KillTagParameter
    {
        //天线号         Byte     1
        public Byte Antenna = 1;     //default

        //Kill Password         4 Byte   
        public Byte[] KillPassword = new Byte[4] { 0, 0, 0, 0 };       //default


        /// <summary>
        /// Null means no tag selection parameter.
        /// </summary>
        public Byte[] SelectTagParameter = null;      //default
    }
}
