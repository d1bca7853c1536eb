/*
 * Static lookup table from the raw signal byte reported with inventory data to a signal strength
 * value, used by RxdRealTimeInventory.ReceivedInfo.RSSI. The static constructor fills it once,
 * before first use. Its keys run without gaps from 31 to 98, 68 entries, and each maps to a
 * negative number. Dictionary.Add throws on a repeated key, so each raw value appears once.
 * Looking up any byte outside 31..98 throws KeyNotFoundException. Callers must mask off bit 7
 * before looking a value up.
 */
using System.Collections.Generic;

namespace PortalAPI.Protocol.LRP
{
    /// <summary>
    /// RSSI原始值与信号强度（dBm）的对照表
    /// </summary>
    public class RSSIDictionary
    {
        /// <summary>
        /// Public and mutable. Whatever it holds at lookup time decides the result.
        /// </summary>
        public static Dictionary<byte, int> List;

        static RSSIDictionary()
        {
            List = new Dictionary<byte, int>();
            List.Add(98, -31);
            List.Add(64, -66);
            List.Add(97, -32);
            List.Add(63, -67);
            List.Add(96, -33);
            List.Add(62, -68);
            List.Add(95, -34);
            List.Add(61, -69);
            List.Add(94, -35);
            List.Add(60, -70);
            List.Add(93, -36);
            List.Add(59, -71);
            List.Add(92, -37);
            List.Add(58, -72);
            List.Add(91, -38);
            List.Add(57, -73);
            List.Add(90, -39);
            List.Add(56, -74);
            List.Add(89, -41);
            List.Add(55, -75);
            List.Add(88, -42);
            List.Add(54, -76);
            List.Add(87, -43);
            List.Add(53, -77);
            List.Add(86, -44);
            List.Add(52, -78);
            List.Add(85, -45);
            List.Add(51, -79);
            List.Add(84, -46);
            List.Add(50, -80);
            List.Add(83, -47);
            List.Add(49, -81);
            List.Add(82, -48);
            List.Add(48, -82);
            List.Add(81, -49);
            List.Add(47, -83);
            List.Add(80, -50);
            List.Add(46, -84);
            List.Add(79, -51);
            List.Add(45, -85);
            List.Add(78, -52);
            List.Add(44, -86);
            List.Add(77, -53);
            List.Add(43, -87);
            List.Add(76, -54);
            List.Add(42, -88);
            List.Add(75, -55);
            List.Add(41, -89);
            List.Add(74, -56);
            List.Add(40, -90);
            List.Add(73, -57);
            List.Add(39, -91);
            List.Add(72, -58);
            List.Add(38, -92);
            List.Add(71, -59);
            List.Add(37, -93);
            List.Add(70, -60);
            List.Add(36, -94);
            List.Add(69, -61);
            List.Add(35, -95);
            List.Add(68, -62);
            List.Add(34, -96);
            List.Add(67, -63);
            List.Add(33, -97);
            List.Add(66, -64);
            List.Add(32, -98);
            List.Add(65, -65);
            List.Add(31, -99);
        }
    }
}
