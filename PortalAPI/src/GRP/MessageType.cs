/*
 * Holds the two lookup tables between message class names and their one-byte type codes. The
 * static constructor fills the name-to-code table by hand and then builds the code-to-name table
 * by inverting it, so both hold the same pairs. readonly fixes only the field references; the
 * dictionaries themselves stay writable.
 */
using System.Collections.Generic;

namespace PortalAPI.Protocol.GRP
{
    /// <summary>
    /// 消息类型
    /// </summary>
    public class MessageType
    {
        /// <summary>
        /// 消息类名与消息类型关系
        /// </summary>
        public static readonly Dictionary<string, uint> msgClass = null;
        /// <summary>
        /// 消息类型与名称表
        /// </summary>
        public static readonly Dictionary<uint, string> msgType = null;

        /// <summary>
        /// Runs once, before the first use of either field, so the tables are complete whenever
        /// they are read.
        /// </summary>
        static MessageType()
        {
            // Keys are bare class names without a namespace. Dictionary.Add throws on a repeated
            // name, which would make the static constructor fail and leave MessageType unusable.
            msgClass = new Dictionary<string, uint>();
            //通用读写器模块
            msgClass.Add("Gate_PassingMessages", 0XA1);
            // Gate_RxdTagData and Gate_RxdTagData_SmartContainer are separate keys with separate
            // codes, 0xA3 and 0xA4.
            msgClass.Add("Gate_RxdTagData", 0XA3);
            msgClass.Add("Gate_RxdTagData_SmartContainer", 0xA4);

            // Codes 0xEE to 0xFE are consecutive, one per entry.
            msgClass.Add("Gate_CtrbServerConfig", 0xEE);
            msgClass.Add("Gate_CtrbHeartbeat", 0xEF);
            msgClass.Add("Gate_CtrbRestart", 0xF0);
            msgClass.Add("Gate_CtrbUtcTimeConfig", 0XF1);
            msgClass.Add("Gate_CtrbUtcTimeQuery", 0XF2);
            msgClass.Add("Gate_CtrbLinkConfirm", 0XF3);
            msgClass.Add("Gate_CtrbMacConfig", 0XF4);
            msgClass.Add("Gate_CtrbMacQuery", 0XF5);
            msgClass.Add("Gate_CtrbIPConfig", 0XF6);
            msgClass.Add("Gate_CtrbIPQuery", 0XF7);
            msgClass.Add("Gate_CtrbDefaultParam", 0XF8);
            msgClass.Add("Gate_CtrbModuleTypeConfig", 0XF9);
            msgClass.Add("Gate_CtrbModuleTypeQuery", 0XFA);
            msgClass.Add("Gate_CtrbUpdataApp", 0XFB);
            msgClass.Add("Gate_CtrbComParamConfig", 0XFC);
            msgClass.Add("Gate_CtrbComParamQuery", 0XFD);
            msgClass.Add("Gate_CtrbVersionQuery", 0XFE);

            msgClass.Add("Gate_EasConfig", 0X50);
            msgClass.Add("Gate_EasQuery", 0X51);

            //EPC工作
            msgClass.Add("Gate_WorkReaderConfig", 0X52);
            // As with every Config and Query pair in this table, the configuration code is one
            // less than its query code.
            msgClass.Add("Gate_WorkReaderQuery", 0X53);

            msgClass.Add("Gate_IrDelayConfig", 0X55);
            msgClass.Add("Gate_IrDelayQuery", 0X56);

            msgClass.Add("Gate_ManualInventory", 0X57);

            msgClass.Add("Gate_InventoryModeConfig", 0X58);
            msgClass.Add("Gate_InventoryModeQuery", 0X59);
            msgClass.Add("Gate_RxdIrTriggerState", 0X5a);
            msgClass.Add("Gate_RxdInOutResult", 0X5b);
            msgClass.Add("Gate_PeopleCountConfig", 0X5c);
            msgClass.Add("Gate_PeopleCountQuery", 0X5d);

            msgClass.Add("Gate_BufModeConfig", 0X5e);
            msgClass.Add("Gate_BufModeQuery", 0X5f);
            msgClass.Add("Gate_RxdBufData", 0X60);

            msgClass.Add("Gate_ReaderClientConfig", 0X61);
            msgClass.Add("Gate_ReaderClientQuery", 0X62);

            msgClass.Add("Gate_GpoConfig", 0X63);
            msgClass.Add("Gate_GpiQuery", 0X64);

            msgClass.Add("Gate_GpiTriggerConfig", 0X65);
            msgClass.Add("Gate_GpiTriggerQuery", 0X66);
            msgClass.Add("Gate_RxdGpiTriggerState", 0X67);

            msgClass.Add("Gate_TriggerFrameConfig", 0X68);
            msgClass.Add("Gate_TriggerFrameQuery", 0X69);
            msgClass.Add("Gate_TriggerRxdDataState", 0X6a);

            msgClass.Add("Gate_TriggerInOutConfig", 0X6c);
            msgClass.Add("Gate_TriggerInOutQuery", 0X6d);

            msgClass.Add("Gate_EasMaskMatchConfig", 0X6e);
            msgClass.Add("Gate_EasMaskMatchQuery", 0X6f);

            msgClass.Add("Gate_SmartContainerInventory", 0X70);
            msgClass.Add("Gate_InventoryPortConfig", 0X71);
            msgClass.Add("Gate_InventoryPortQuery", 0X72);

            msgClass.Add("Gate_IrEnableConfig", 0x73);
            msgClass.Add("Gate_IrEnableQuery", 0X74);

            msgClass.Add("Gate_AddAccessEpc", 0X92);
            msgClass.Add("Gate_DeleteAccessEpc", 0X93);
            msgClass.Add("Gate_CleanAccessEpc", 0X94);
            // These two keys have no Gate_ prefix and match the CMD_SetDeviceID and
            // CMD_GetDeviceID class names exactly.
            msgClass.Add("CMD_SetDeviceID", 0x95);
            msgClass.Add("CMD_GetDeviceID", 0x96);

            // The reverse table is built from the forward one, so every code must be unique; two
            // names with one code would make Add throw here.
            msgType = new Dictionary<uint, string>();
            foreach (string str in msgClass.Keys)
            {
                // For example, the entry "Gate_WorkReaderQuery" to 0x53 becomes 0x53 to
                // "Gate_WorkReaderQuery".
                msgType.Add(msgClass[str], str);
            }
        }
    }
}
