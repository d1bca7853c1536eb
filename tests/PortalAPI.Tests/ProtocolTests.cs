/*
 * Checks frame building and parsing without any link. It covers GRP frames and reply status, the
 * splitting of byte streams into frames by the GRP, ZALTAZO and RRP decoders, and ZALTAZO
 * checksums and notices. It also covers reader lookup in the config file. Each test builds a frame
 * from a message class or from literal bytes, then asserts on what the classes decode.
 */
using System;
using System.Collections.Generic;
using PortalAPI.Core;
using PortalAPI.Protocol.GRP;
using Xunit;

namespace PortalAPI.Tests
{
    /// <summary>
    /// 协议规则：GRP帧的组装与应答状态、拆帧、ZALTAZO校验、配置文件
    /// </summary>
    public class ProtocolTests
    {
        [Fact]
        public void GrpFrameCarriesLengthAndChecksum()
        {
            byte[] frame = new Gate_IrDelayConfig(5).TransmitterData;
            // EA, 长度3+1, 地址, 命令, 消息体, 校验使全帧之和为0
            Assert.Equal(new byte[] { 0xEA, 0x00, 0x04, 0x01, 0x55, 0x05, 0xB7 }, frame);
            // Trace: 0xEA + 0x04 + 0x01 + 0x55 + 0x05 = 0x149, and adding 0xB7 gives 0x200, whose
            // low byte is 0.
            int sum = 0;
            foreach (byte b in frame) sum += b;
            Assert.Equal(0, sum & 0xFF);
        }

        [Fact]
        public void GrpReplyStatusByteGivesSuccessOrErrorText()
        {
            Gate_IrDelayQuery ok = new Gate_IrDelayQuery();
            // Status byte 0x00 at index 5 means success, and the next byte 0x07 is read as the
            // delay 7. These bytes also sum to 0x200.
            ok.ReceivedData = new byte[] { 0xEA, 0x00, 0x05, 0x01, 0x56, 0x00, 0x07, 0xB3 };
            Assert.Equal(MsgStatusCode.Success, ok.StatusCode);
            Assert.Equal(7, ok.ReceivedMessage.Time);

            Gate_IrDelayQuery failed = new Gate_IrDelayQuery();
            // Status 0x05 gives a failure whose ErrInfo is the bare code GRP05 rather than
            // dictionary text.
            failed.ReceivedData = new byte[] { 0xEA, 0x00, 0x05, 0x01, 0x56, 0x05, 0x00, 0xB5 };
            Assert.Equal(MsgStatusCode.Failure, failed.StatusCode);
            Assert.Equal("GRP05", failed.ErrInfo);

            // 没有应答
            Assert.Equal(ErrInfoList.ErrDictionary["GRP00"], new Gate_IrDelayQuery().ErrInfo);
        }

        [Fact]
        public void GrpDecodeJoinsSplitFrameAndSplitsTwoFrames()
        {
            // The decoder keeps unfinished bytes between Parse calls, so one instance has to see
            // the chunks in order.
            IProcess decode = new Decode();
            byte[] a = new Gate_IrDelayConfig(5).TransmitterData;
            byte[] b = new Gate_IrDelayConfig(9).TransmitterData;
            List<byte[]> frames;

            decode.Parse(new byte[] { a[0], a[1], a[2] }, out frames);
            // Three bytes are not yet a frame, so nothing comes back and the bytes wait for the
            // rest.
            Assert.Empty(frames);
            // 下一帧的帧头是这次读到的最后一个字节
            decode.Parse(new byte[] { a[3], a[4], a[5], a[6], b[0] }, out frames);
            // a comes back whole, while b's header byte stays buffered for the next call.
            Assert.Equal(new[] { a }, frames);
            decode.Parse(new byte[] { b[1], b[2], b[3], b[4], b[5], b[6] }, out frames);
            Assert.Equal(new[] { b }, frames);

            byte[] both = new byte[a.Length + b.Length];
            a.CopyTo(both, 0);
            b.CopyTo(both, a.Length);
            // Two whole frames in one read come back as two separate frames, in order.
            decode.Parse(both, out frames);
            Assert.Equal(new[] { a, b }, frames);
            // Both frames are IR delay configs, so the message ID is their command byte 0x55.
            Assert.Equal(0x55u, decode.GetMessageID(frames[1]));
        }

        [Fact]
        public void ZaltazoCrcAcceptsBuiltFrameAndRefusesChangedByte()
        {
            byte[] frame = new Protocol.ZALTAZO.MsgReaderInfoQuery().TransmitterData;
            Assert.True(Protocol.ZALTAZO.Checksum.CheckCRC(frame));
            // Flipping one bit of the third byte must make the CRC check fail.
            frame[2] ^= 0x01;
            Assert.False(Protocol.ZALTAZO.Checksum.CheckCRC(frame));
        }

        [Fact]
        public void RrpErrorFrameDecodesAsErrorMessage()
        {
            // A5 5A, 总长度9, 类型FF, 错误码01, 异或校验, 0D 0A
            byte[] frame = { 0xA5, 0x5A, 0x00, 0x09, 0xFF, 0x01, 0x00, 0x0D, 0x0A };
            // The checksum byte is computed from the frame and stored at index 6 before decoding,
            // which is why the literal holds 0x00 there.
            frame[6] = Protocol.RRP.Checksum.ComputeCRC(frame, 6);
            // The decoder picks the message class from the frame, and this one has to come back as
            // RXDErrMsg.
            Assert.IsType<Protocol.RRP.RXDErrMsg>(new Protocol.RRP.Decode().ParseMessageNotification(frame));
        }

        [Fact]
        public void ConfigFileFindsShippedGate()
        {
            // Reads the config file shipped with the tests, where Gate1 must be listed with
            // protocol GRP and a TCP connection.
            ConfigFileItem item = new ConfigFile().FindReaderItem("Gate1");
            Assert.Equal("GRP", item.Protocol);
            Assert.IsType<TcpPort>(item.CreatePort());
            // An unknown name gives null here, not an exception.
            Assert.Null(new ConfigFile().FindReaderItem("NoSuchReader"));
        }

        [Fact]
        public void ZaltazoRs485FramesSplitAndDecoded()
        {
            // RS485天线（类型带0x20，地址3）的GPI触发开始通知：端口2、高电平、时间8字节；接着一帧RS485心跳
            byte[] notice = { 0xAA, 0x31, 0x00, 0x03, 0x00, 0x0A, 0x01, 0x01, 0x65, 0x53, 0xF1, 0x00, 0x00, 0x07, 0xA1, 0x20, 0xD6, 0xED };
            // Built through the class, so the keep-alive frame carries the RS485 flag and address
            // 3 as well.
            byte[] keepAlive = new Protocol.ZALTAZO.MsgRxdKeepAlive(258) { IsRS485 = true, address = 3 }.TransmitterData;
            byte[] both = new byte[notice.Length + keepAlive.Length];
            notice.CopyTo(both, 0);
            keepAlive.CopyTo(both, notice.Length);
            IProcess decode = new Protocol.ZALTAZO.Decode();
            List<byte[]> frames;
            // The joined buffer must split back into the two input frames, byte for byte.
            decode.Parse(both, out frames);
            Assert.Equal(new[] { notice, keepAlive }, frames);

            Protocol.ZALTAZO.MsgRxdGpiTriggerStart start = (Protocol.ZALTAZO.MsgRxdGpiTriggerStart)decode.ParseMessageNotification(frames[0]);
            Assert.Equal(3, start.address);
            Assert.Equal(Protocol.ZALTAZO.GpioParameter.GpioLevel.High, start.ReceivedMessage.Level);
            // The serial 258 set on the keep-alive has to come back after encoding and decoding.
            Assert.Equal(258, ((Protocol.ZALTAZO.MsgRxdKeepAlive)decode.ParseMessageNotification(frames[1])).ReceivedMessage.MsgSerialNumber);
        }

        [Fact]
        public void ZaltazoGpiTriggerNoticesGiveEpochTime()
        {
            // 开始、停止通知：端口2，时间为1700000000秒、500000微秒，即2023-11-14 22:13:20.5 UTC
            byte[] start = { 0xAA, 0x11, 0x00, 0x00, 0x0A, 0x01, 0x01, 0x65, 0x53, 0xF1, 0x00, 0x00, 0x07, 0xA1, 0x20, 0x3E, 0x15 };
            byte[] stop = { 0xAA, 0x11, 0x01, 0x00, 0x0A, 0x01, 0x00, 0x65, 0x53, 0xF1, 0x00, 0x00, 0x07, 0xA1, 0x20, 0x90, 0x55 };
            DateTime utc = new DateTime(2023, 11, 14, 22, 13, 20, 500, DateTimeKind.Utc);
            Protocol.ZALTAZO.Decode decode = new Protocol.ZALTAZO.Decode();
            // Both the seconds and the microseconds must survive decoding: 500000 microseconds
            // becomes the 500 ms part of utc.
            Assert.Equal(utc, ((Protocol.ZALTAZO.MsgRxdGpiTriggerStart)decode.ParseMessageNotification(start)).ReceivedMessage.UTC);
            Assert.Equal(utc, ((Protocol.ZALTAZO.MsgRxdGpiTriggerStop)decode.ParseMessageNotification(stop)).ReceivedMessage.UTC);
        }

        [Fact]
        public void ZaltazoTagNoticeWithoutRssiReadsZero()
        {
            // EPC长度4、EPC、PC、天线2，后面没有可选字段
            byte[] frame = { 0xAA, 0x12, 0x00, 0x00, 0x09, 0x00, 0x04, 0x30, 0x00, 0x11, 0x22, 0x20, 0x00, 0x02, 0x15, 0x39 };
            Protocol.ZALTAZO.MsgRxdTagData tag = (Protocol.ZALTAZO.MsgRxdTagData)new Protocol.ZALTAZO.Decode().ParseMessageNotification(frame);
            Assert.Equal(2, tag.ReceivedMessage.Antenna);
            // Without the optional RSSI field the value reads 0 instead of the parse failing.
            Assert.Equal(0, tag.ReceivedMessage.RSSI);
        }

        [Fact]
        public void ZaltazoReaderInfoVersionIsDotted()
        {
            // 版本00 01 01 23，名称长度0，上电5秒
            Protocol.ZALTAZO.MsgReaderInfoQuery info = new Protocol.ZALTAZO.MsgReaderInfoQuery();
            info.ReceivedData = new byte[] { 0xAA, 0x01, 0x00, 0x00, 0x0A, 0x00, 0x01, 0x01, 0x23, 0x00, 0x00, 0x00, 0x00, 0x00, 0x05, 0x9A, 0x17 };
            // The version text is built from the four version bytes and must come out in this
            // dotted form.
            Assert.Equal("1.0.1.2.3", info.ReceivedMessage.Version);
        }
    }
}
