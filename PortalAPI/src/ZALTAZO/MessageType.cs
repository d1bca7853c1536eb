/*
 * Builds the two-way lookup between message class names and their 16-bit type codes once, in the
 * static constructor. msgClass maps a class name to its code, and BaseMessageNotification uses it
 * to set msgType from the class name. msgType is the reverse map built from msgClass; Decode uses
 * it to choose the class to create for a received frame's type.
 */
using System;
using System.Collections.Generic;

namespace PortalAPI.Protocol.ZALTAZO
{
    public class MessageType
    {
        public static readonly Dictionary<string, UInt16> msgClass;
        public static readonly Dictionary<UInt16, string> msgType;

        static MessageType()
        {
            msgClass = new Dictionary<string, UInt16>();

            // Codes starting 0x01 are reader settings, 0x02 tag and RF operations and 0x04
            // upgrades; the 0x11xx and 0x12xx codes belong to the MsgRxd names.
            msgClass.Add("MsgReaderInfoQuery", 0x0100);
            msgClass.Add("MsgComParamConfig", 0x0102);
            msgClass.Add("MsgComParamQuery", 0x0103);
            msgClass.Add("MsgRS485ParamConfig", 0x0115);
            msgClass.Add("MsgRS485ParamQuery", 0x0116);

            msgClass.Add("MsgIpParamConfig", 0x0104);
            msgClass.Add("MsgIpParamQuery", 0x0105);

            msgClass.Add("MsgGpoConfig", 0x0109);
            msgClass.Add("MsgGpiQuery", 0x010A);

            msgClass.Add("MsgGpiTriggerConfig", 0x010B);
            msgClass.Add("MsgGpiTriggerQuery", 0x010C);
            msgClass.Add("MsgRxdGpiTriggerStart", 0x1100);
            msgClass.Add("MsgRxdGpiTriggerStop", 0x1101);

            msgClass.Add("MsgReaderReset", 0x010F);

            msgClass.Add("MsgKeepAlive", 0x0112);
            msgClass.Add("MsgRxdKeepAlive", 0x1112);

            msgClass.Add("MsgRfidCapabilityQuery", 0x0200);
            msgClass.Add("MsgPowerConfig", 0x0201);
            msgClass.Add("MsgPowerQuery", 0x0202);
            msgClass.Add("MsgFrequencyBandConfig", 0x0203);
            msgClass.Add("MsgFrequencyBandQuery", 0x0204);
            msgClass.Add("MsgFrequencyConfig", 0x0205);
            msgClass.Add("MsgFrequencyQuery", 0x0206);
            msgClass.Add("MsgAntennaConfig", 0x0207);

            msgClass.Add("MsgTagInventory", 0x0210);
            msgClass.Add("MsgWriteTag", 0x0211);
            msgClass.Add("MsgLockTag", 0x0212);
            msgClass.Add("MsgKillTag", 0x0213);

            msgClass.Add("MsgEpcBasebandParameterConfig", 0x020B);
            msgClass.Add("MsgEpcBasebandParameterQuery", 0x020C);

            msgClass.Add("MsgStop", 0x02FF);

            msgClass.Add("MsgRxdTagData", 0x1200);

            msgClass.Add("MsgFirmwareUpgrade", 0x0400);
            msgClass.Add("MsgBasebandUpgrade", 0x0401);

            msgType = new Dictionary<ushort, string>();
            // Add throws if two names share a code, so every code must be unique. A duplicate
            // would fail the type initializer and leave MessageType unusable.
            foreach (String msg in msgClass.Keys)
            {
                msgType.Add(msgClass[msg], msg);
            }
        }
    }
}
