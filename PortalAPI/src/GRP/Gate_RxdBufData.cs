/*
 * Reads stored tag records from the device's buffer one at a time and decodes each reply. The
 * body's byte 0 is zero, and bytes 1–2 hold a position. Before each send, the executing handler
 * copies that position from the previous raw reply into the body, so resending the same object
 * continues through the buffer. Replies are decoded by ReceivedInfo. The EPC length is read once
 * in its constructor, and the offsets of PC, antenna, RSSI and TID are all counted from it.
 */
using System;
using System.Linq;
using PortalAPI.Core;

namespace PortalAPI.Protocol.GRP
{
    /// <summary>
    /// Gate4.0 device buffer read data command message.
    /// </summary>
    public class Gate_RxdBufData : BaseMessage
    {
        /// <summary>
        /// Gate4.0 device buffer read data command message's reply message.
        /// </summary>
        public ReceivedInfo ReceivedMessage
        {
            get
            {
                byte[] msgbuff = Decode.getRxMessageData(this.rxData);

                return msgbuff == null ? null : new ReceivedInfo(msgbuff);
            }
        }
        /// <summary>
        /// Constructs a new instance of the Gate_RxdBufData object.
        /// </summary>
        public Gate_RxdBufData()
        {
            this.msgBody = new byte[3];
            msgBody[0] = 0x00;
            isReturn = false;
            // On the first send rxData is null, so the position stays at zero.
            OnExecuting += new EventHandler(Gate_RxdBufData_OnExecuting);
        }

        /// <summary>
        /// command message executes the event
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">Event parameters</param>
        void Gate_RxdBufData_OnExecuting(object sender, EventArgs e)
        {
            // Bytes 5 and 6 of the stored raw frame are copied, so a stored reply shorter than 7
            // bytes makes Array.Copy throw.
            if (this.rxData != null)
            { 
                //continue sending bufdata from currentIndex in last reply frame
                Array.Copy(rxData, 5, this.msgBody, 1, 2); 
            }
        }
        /// <summary>
        /// Gate4.0 device buffer read data command message returned.
        /// </summary>
        public class ReceivedInfo : Core.ReceivedInfo
        {
            /// <summary>
            /// EPC length
            /// </summary>
            private int epcLen;
            /// <summary>
            /// Total cache size
            /// </summary>
            public ushort TagNUM
            {
                get
                {
                    ushort returnVal = 0;
                    if (this.buff.Length >= 2)
                    {
                        // A big-endian 16-bit count. For example, 0x01 0x2C gives 300.
                        returnVal = (ushort)((this.buff[0] << 8) + this.buff[1]);
                    }
                    return returnVal;
                }
            }
            /// <summary>
            /// Reading the date and time
            /// </summary>
            public DateTime Time
            {
                get
                {
                    DateTime result = DateTime.MinValue;
                    if (this.buff.Length >= 6)
                    {
                        byte[] utc = new byte[4];
                        Array.Copy(this.buff, 2, utc, 0, 4);
                        // Four big-endian bytes are read as seconds since the Unix epoch. For
                        // example, 00 00 00 3C gives 60 seconds past it. If the reply is shorter
                        // than 6 bytes, DateTime.MinValue is returned.
                        int sec = (utc[0] << 24) + (utc[1] << 16) + (utc[2] << 8) + utc[3];
                        result = new DateTime(1970, 1, 1).AddSeconds(sec);
                    }
                    return result;
                }
            }
            /// <summary>
            /// Antenna channel
            /// </summary>
            public byte Chanel
            {
                get
                {
                    byte returnVal = 0;
                    if (this.buff.Length >= 7)
                    {
                        returnVal = this.buff[6];
                    }
                    return returnVal;
                }
            }
            /// <summary>
            /// Reader tag state
            /// 0: clear state / 1: previous state
            /// </summary>
            public byte InOutState
            {
                get
                {
                    byte returnVal = 0;
                    if (this.buff.Length >= 8)
                    {
                        returnVal = this.buff[7];
                    }
                    return returnVal;
                }
            }
            /// <summary>
            /// Read EPC
            /// </summary>
            public byte[] EPC 
            {
                get
                {
                    byte[] returnVal = null;
                    // The EPC starts at offset 10 and is epcLen bytes long. For example, with
                    // epcLen 12 it spans 10–21, the PC 22–23, the antenna 24 and the RSSI 25–26.
                    if (this.buff.Length >= 10 + epcLen)
                    {
                        returnVal = new byte[epcLen];
                        Array.Copy(this.buff, 10, returnVal, 0, returnVal.Length);
                    }
                    return returnVal;
                }
            }
            /// <summary>
            /// Read the PC
            /// </summary>
            public byte[] PC 
            { 
                get
                {
                    byte[] returnVal = null;
                    if (this.buff.Length >= 12 + epcLen)
                    {
                        returnVal = new byte[2];
                        Array.Copy(this.buff, 10 + epcLen, returnVal, 0, 2);
                    }
                    return returnVal;
                }
            }
            /// <summary>
            /// Antenna read label
            /// </summary>
            public byte Antenna 
            {
                get
                {
                    byte returnVal = 0;
                    if (this.buff.Length >= 13 + epcLen)
                    {
                        returnVal = this.buff[12 + epcLen];
                    }
                    return returnVal;
                }
            }
            /// <summary>
            /// Read RSSI signal strength
            /// </summary>
            public double RSSI 
            {
                get
                {
                    double returnVal = 0;
                    if (this.buff.Length >= 15 + epcLen)
                    {
                        // The two bytes are placed in reverse order before BitConverter reads
                        // them. On a little-endian host this reads them as a big-endian signed
                        // value in tenths. For example, 0xFC 0x18 gives -1000, which is -100.0.
                        byte[] rssiBytes = { 0x00, buff[13 + epcLen] };
                        rssiBytes[0] = buff[14 + epcLen];
                        short sRssi = BitConverter.ToInt16(rssiBytes, 0);
                        returnVal = sRssi / 10.0;
                    }
                    return returnVal;
                }
            }
            ///<summary>
            ///read TID
            ///</summary>
            public byte[] TID
            {
                get
                {
                    byte[] returnVal = null;
                    // The optional TID block follows the RSSI. It is a 0x00 byte, a 0x03 byte,
                    // then a big-endian length and the TID bytes. With epcLen 12 the marker is at
                    // 27, so at least 31 bytes are needed before it is examined.
                    if (buff.Length >= 19 + epcLen)
                    {
                        int index = 15 + epcLen;
                        if (buff[index] == 0x00)
                        {
                            index++;
                            if (buff[index] == 0x03)
                            {
                                int tidLen = (buff[index + 1] << 8) + buff[index + 2];
                                index += 3;
                                // The TID is returned only when the buffer holds all tidLen bytes
                                // after the length field. Otherwise the result stays null.
                                if (buff.Length - index >= tidLen)
                                {
                                    returnVal = new byte[tidLen];
                                    Array.Copy(buff, index, returnVal, 0, returnVal.Length);
                                }
                            }
                        }
                    }
                    return returnVal;
                }
            }
            public ReceivedInfo(byte[] buff) : base(buff) 
            {
                if (buff.Length >= 10)
                {
                    // The big-endian EPC length at offsets 8–9 sets every later offset. If the
                    // reply is shorter than 10 bytes, epcLen stays 0.
                    this.epcLen = (buff[8] << 8) + buff[9];
                }
            }
        }
    }
}
