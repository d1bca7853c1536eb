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
            int sum = 0;
            foreach (byte b in frame) sum += b;
            Assert.Equal(0, sum & 0xFF);
        }

        [Fact]
        public void GrpReplyStatusByteGivesSuccessOrErrorText()
        {
            Gate_IrDelayQuery ok = new Gate_IrDelayQuery();
            ok.ReceivedData = new byte[] { 0xEA, 0x00, 0x05, 0x01, 0x56, 0x00, 0x07, 0xB3 };
            Assert.Equal(MsgStatusCode.Success, ok.StatusCode);
            Assert.Equal(7, ok.ReceivedMessage.Time);

            Gate_IrDelayQuery failed = new Gate_IrDelayQuery();
            failed.ReceivedData = new byte[] { 0xEA, 0x00, 0x05, 0x01, 0x56, 0x05, 0x00, 0xB5 };
            Assert.Equal(MsgStatusCode.Failure, failed.StatusCode);
            Assert.Equal("GRP05", failed.ErrInfo);

            // 没有应答
            Assert.Equal(ErrInfoList.ErrDictionary["GRP00"], new Gate_IrDelayQuery().ErrInfo);
        }

        [Fact]
        public void GrpDecodeJoinsSplitFrameAndSplitsTwoFrames()
        {
            IProcess decode = new Decode();
            byte[] a = new Gate_IrDelayConfig(5).TransmitterData;
            byte[] b = new Gate_IrDelayConfig(9).TransmitterData;
            List<byte[]> frames;

            decode.Parse(new byte[] { a[0], a[1], a[2] }, out frames);
            Assert.Empty(frames);
            // 下一帧的帧头是这次读到的最后一个字节
            decode.Parse(new byte[] { a[3], a[4], a[5], a[6], b[0] }, out frames);
            Assert.Equal(new[] { a }, frames);
            decode.Parse(new byte[] { b[1], b[2], b[3], b[4], b[5], b[6] }, out frames);
            Assert.Equal(new[] { b }, frames);

            byte[] both = new byte[a.Length + b.Length];
            a.CopyTo(both, 0);
            b.CopyTo(both, a.Length);
            decode.Parse(both, out frames);
            Assert.Equal(new[] { a, b }, frames);
            Assert.Equal(0x55u, decode.GetMessageID(frames[1]));
        }

        [Fact]
        public void ZaltazoCrcAcceptsBuiltFrameAndRefusesChangedByte()
        {
            byte[] frame = new Protocol.ZALTAZO.MsgReaderInfoQuery().TransmitterData;
            Assert.True(Protocol.ZALTAZO.Checksum.CheckCRC(frame));
            frame[2] ^= 0x01;
            Assert.False(Protocol.ZALTAZO.Checksum.CheckCRC(frame));
        }

        [Fact]
        public void RrpErrorFrameDecodesAsErrorMessage()
        {
            // A5 5A, 总长度9, 类型FF, 错误码01, 异或校验, 0D 0A
            byte[] frame = { 0xA5, 0x5A, 0x00, 0x09, 0xFF, 0x01, 0x00, 0x0D, 0x0A };
            frame[6] = Protocol.RRP.Checksum.ComputeCRC(frame, 6);
            Assert.IsType<Protocol.RRP.RXDErrMsg>(new Protocol.RRP.Decode().ParseMessageNotification(frame));
        }

        [Fact]
        public void ConfigFileFindsShippedGate()
        {
            ConfigFileItem item = new ConfigFile().FindReaderItem("Gate1");
            Assert.Equal("GRP", item.Protocol);
            Assert.IsType<TcpPort>(item.CreatePort());
            Assert.Null(new ConfigFile().FindReaderItem("NoSuchReader"));
        }
    }
}
