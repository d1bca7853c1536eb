using System;
using PortalAPI.Core;
using PortalAPI.Protocol.LRP;

namespace PortalAPI.Protocol.GRP
{
    /// <summary>
    /// Gate4.0 device transparent message command.
    /// </summary>
    public class Gate_PassingMessages : BaseMessage
    {
        /// <summary>
        /// Keeps the wrapped sub-command so that its reply can be decoded and so the execute hooks
        /// can see its type.
        /// </summary>
        private IMessage msg;
        /// <summary>
        /// Gate4.0 device transparent message command message.
        /// </summary>
        public ReceivedInfo ReceivedMessage
        {
            get
            {
                byte[] msgbuff = Decode.getRxMessageData(this.rxData);

                // The sub-command is handed to the reply wrapper so SubMessage can return it
                // filled with the reply frame.
                return msgbuff == null ? null : new ReceivedInfo(msgbuff, this.msg);
            }
        }
        /// <summary>
        /// Constructs a new instance of the Gate_PassingMessages object.
        /// </summary>
        public Gate_PassingMessages()
        {
        }
        /// <summary>
        /// Constructs a new instance of the Gate_PassingMessages object.
        /// </summary>
        /// <param name="mType">Protocol version</param>
        /// <param name="mAddr">address code</param>
        /// <param name="mMsgFrame">Message frame</param>
        public Gate_PassingMessages(ProtocolVersion mType, byte mAddr, byte[] mMsgFrame)
        {
            // There is a 4-byte header: protocol, address, and two bytes that stay zero. The frame
            // is copied after it, starting at offset 4.
            int length = 4;
            if (mMsgFrame != null)
            {
                length += mMsgFrame.Length;
            }
            this.msgBody = new byte[length];
            // A protocol value not listed leaves the first byte at 0.
            switch (mType)
            {
                case ProtocolVersion.LRP:
                    this.msgBody[0] = 0x01;
                    break;
                case ProtocolVersion.ZALTAZO:
                    this.msgBody[0] = 0x02;
                    break;
                case ProtocolVersion.RRP:
                    this.msgBody[0] = 0x03;
                    break;
            }

            this.msgBody[1] = mAddr;
            if (mMsgFrame != null)
            {
                Array.Copy(mMsgFrame, 0, this.msgBody, 4, mMsgFrame.Length);
            }
        }
        /// <summary>
        /// Constructs a new instance of the Gate_PassingMessages object.
        /// </summary>
        /// <param name="mType">Protocol version</param>
        /// <param name="mAddr">address code</param>
        /// <param name="subMsg">subcommand object</param>
        public Gate_PassingMessages(ProtocolVersion mType, byte mAddr, IMessage subMsg)
        {
            this.msg = subMsg;
            // The same layout as the raw-frame constructor, but the frame comes from the
            // sub-command's TransmitterData.
            int length = 4;
            byte[] frameData = null;
            if (this.msg != null)
            {
                frameData = this.msg.TransmitterData;
                length += frameData.Length;
            }
            this.msgBody = new byte[length];
            switch (mType)
            {
                case ProtocolVersion.LRP:
                    this.msgBody[0] = 0x01;
                    break;
                case ProtocolVersion.ZALTAZO:
                    this.msgBody[0] = 0x02;
                    break;
                case ProtocolVersion.RRP:
                    this.msgBody[0] = 0x03;
                    break;
            }

            this.msgBody[1] = mAddr;
            if (frameData != null)
            {
                Array.Copy(frameData, 0, this.msgBody, 4, frameData.Length);
            }
            // Only this constructor wires the hooks, so raw-frame messages never send the extra
            // LRP commands around themselves.
            OnExecuted += new EventHandler(PassingMessages_OnExecuted);
            OnExecuting += new EventHandler(PassingMessages_OnExecuting);
        }
        /// <summary>
        /// Before a WriteTag or ReadTag passes through, an antenna config with 0xFF is sent to the
        /// LRP reader at address 0x01. The sender must be a Gate, or the cast throws.
        /// </summary>
        void PassingMessages_OnExecuting(object sender, EventArgs e)
        {
            if (this.msg is WriteTag)
            {
                ((Gate)sender).Send(new Gate_PassingMessages(ProtocolVersion.LRP, 0x01, new WorkAntennaConfig(0xFF)));
            }
            else if (this.msg is ReadTag)
            {
                ((Gate)sender).Send(new Gate_PassingMessages(ProtocolVersion.LRP, 0x01, new WorkAntennaConfig(0xFF)));
            }
        }
        /// <summary>
        /// After a WriteTag or ReadTag, an EPC match config of (1, null) is sent to the same
        /// reader.
        /// </summary>
        void PassingMessages_OnExecuted(object sender, EventArgs e)
        {
            if (this.msg is WriteTag)
            {
                ((Gate)sender).Send(new Gate_PassingMessages(ProtocolVersion.LRP, 0x01, new EpcMatchConfig(1, null)));
            }
            else if (this.msg is ReadTag)
            {
                ((Gate)sender).Send(new Gate_PassingMessages(ProtocolVersion.LRP, 0x01, new EpcMatchConfig(1, null)));
            }
        }
        /// <summary>
        /// Get a message that returns a transparent command message to the Gate4.0 device.
        /// </summary>
        public class ReceivedInfo : Core.ReceivedInfo
        {
            private IMessage msg;
            /// <summary>
            /// Value command object
            /// </summary>
            public ProtocolVersion MType
            {
                get
                {
                    // An unknown or missing protocol byte yields the enum's default value.
                    ProtocolVersion returnVal = default(ProtocolVersion);
                    if (this.buff.Length >= 1)
                    {
                        switch (this.buff[0])
                        {
                            case 0x01:
                                returnVal = ProtocolVersion.LRP;
                                break;
                            case 0x02:
                                returnVal = ProtocolVersion.ZALTAZO;
                                break;
                            case 0x03:
                                returnVal = ProtocolVersion.RRP;
                                break;
                        }
                    }
                    return returnVal;
                }
            }
            /// <summary>
            /// Target Reader Address
            /// </summary>
            public byte MAddress
            {
                get
                {
                    byte returnVal = 0;
                    if (this.buff.Length >= 2)
                    {
                        returnVal = this.buff[1];
                    }
                    return returnVal;
                }
            }
            /// <summary>
            /// The command frame after the data link layer encapsulation of the target reader
            /// </summary>
            public byte[] MessageFrame
            {
                get
                {
                    byte[] returnVal = null;
                    // At least one frame byte is needed past the 4-byte header. Otherwise the
                    // frame is null.
                    if (this.buff.Length >= 5)
                    {
                        returnVal = new byte[this.buff.Length - 4];
                        Array.Copy(this.buff, 4, returnVal, 0, returnVal.Length);
                    }
                    return returnVal;
                }
            }
            /// <summary>
            /// A specific LRP Gate command message generic object.
            /// </summary>
            public IMessage SubMessage
            {
                // Each read pushes MessageFrame into the sub-command. When no sub-command was
                // given, msg is null and this getter throws.
                get
                {
                    msg.ReceivedData = this.MessageFrame;
                    return msg;
                }
            }
            public ReceivedInfo(byte[] buff, IMessage msg) : base(buff) { this.msg = msg; }
        }
    }
}
