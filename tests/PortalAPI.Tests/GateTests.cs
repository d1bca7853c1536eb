/*
 * Checks CommonGate over a real TCP link to a GateServer: connecting, IR delay, tag events and
 * link loss. UploadBeforeReplyPort sits between the gate and its TcpPort and re-splits the byte
 * stream into whole GRP frames. It can also hold back one pass-through reply until a tag upload
 * has gone by. Tag and error events arrive off the test thread, so tests poll with
 * GateFixture.WaitFor.
 */
using System;
using System.Collections.Generic;
using PortalAPI.Core;
using PortalAPI.EntityClass;
using Xunit;

namespace PortalAPI.Tests
{
    /// <summary>
    /// CommonGate经BaseReader与门禁替身通讯
    /// </summary>
    public class GateTests
    {
        [Fact]
        public void ConnectReadsReaderFlagsAndModuleType()
        {
            using (GateFixture f = new GateFixture())
            {
                Assert.True(f.Gate.Connect());
                Assert.True(f.Gate.IsConnected);
                Assert.True(f.Gate.Reader1Enable);
                Assert.True(f.Gate.Reader2Enable);
                Assert.Equal(ProtocolVersion.ZALTAZO, f.Gate.ReaderProtocol);
            }
        }

        [Fact]
        public void ConnectFailsWithoutGate()
        {
            GateFixture f = new GateFixture();
            // Stopping the server before Connect leaves nothing listening on the port, so the
            // connection has to fail.
            f.Server.Stop();
            Assert.False(f.Gate.Connect());
            Assert.False(f.Gate.IsConnected);
        }

        [Fact]
        public void IrDelaySetThenQueried()
        {
            using (GateFixture f = new GateFixture())
            {
                string errStr;
                f.Gate.Connect();
                Assert.True(f.Gate.Gate_SetIrDelay(17, out errStr));
                Assert.Equal(17, f.Gate.Gate_GetIrDelay(out errStr));
            }
        }

        [Fact]
        public void TagFromGateArrivesWithEpcAndAntenna()
        {
            using (GateFixture f = new GateFixture())
            {
                List<RxdTagData> tags = new List<RxdTagData>();
                string name = null;
                f.Gate.Connect();
                // The tag is created on the server only after this handler is in place, so its
                // event cannot be missed.
                f.Gate.OnTagDataReceived += (gateName, tag) => { name = gateName; tags.Add(tag); };
                f.Command("tag 300011223344 2 -60");
                Assert.True(GateFixture.WaitFor(() => tags.Count == 1));
                Assert.Equal("Gate1", name);
                // The EPC hex text of the command comes back as bytes, two hex digits per byte.
                Assert.Equal(new byte[] { 0x30, 0x00, 0x11, 0x22, 0x33, 0x44 }, tags[0].EPC);
                Assert.Equal(2, tags[0].Antenna);
            }
        }

        /// <summary>
        /// 把下一个透传应答（A1）压到模块的标签上传（A2）之后，如同标签不断上传时那样
        /// </summary>
        private class UploadBeforeReplyPort : IPort
        {
            private readonly IPort inner;
            /// <summary>
            /// The decoder keeps partial frames between Read calls, so a frame split across TCP
            /// reads is joined before it is queued.
            /// </summary>
            private readonly IProcess decode = new Protocol.GRP.Decode();
            /// <summary>
            /// Whole frames waiting to be handed out, one per Read call.
            /// </summary>
            private readonly Queue<byte[]> frames = new Queue<byte[]>();
            /// <summary>
            /// The held pass-through reply, released right after the next tag upload.
            /// </summary>
            private byte[] held;
            /// <summary>
            /// Set by the test; Read clears it as soon as a reply is held, so each setting holds
            /// back at most one reply.
            /// </summary>
            public volatile bool Hold;

            public UploadBeforeReplyPort(IPort inner) { this.inner = inner; }
            public string ConnStr { get { return inner.ConnStr; } }
            public PortType Port { get { return inner.Port; } }
            public void Open() { inner.Open(); }
            public void Close() { inner.Close(); }
            public void Write(byte[] data) { inner.Write(data); }

            public int Read(byte[] buffer)
            {
                // Keeps reading the inner port until at least one whole frame is ready. A read
                // that returns 0 or less is passed on unchanged.
                while (frames.Count == 0)
                {
                    int n = inner.Read(buffer);
                    if (n <= 0) return n;
                    byte[] data = new byte[n];
                    Array.Copy(buffer, data, n);
                    List<byte[]> read;
                    decode.Parse(data, out read);
                    foreach (byte[] f in read)
                    {
                        // Byte 4 of a GRP frame is the command byte (EA, two length bytes,
                        // address, command). The first A1 frame after Hold is set is kept back.
                        if (Hold && f[4] == 0xA1) { held = f; Hold = false; continue; }
                        frames.Enqueue(f);
                        // The held reply is queued directly behind the next A2 frame, so the gate
                        // sees the upload first.
                        if (held != null && f[4] == 0xA2) { frames.Enqueue(held); held = null; }
                    }
                }
                byte[] next = frames.Dequeue();
                // The caller's buffer must be at least as long as the frame; each Read returns
                // exactly one frame.
                next.CopyTo(buffer, 0);
                return next.Length;
            }
        }

        [Fact]
        public void PassThroughReplyIsNotTakenFromTagUpload()
        {
            UploadBeforeReplyPort port = null;
            using (GateFixture f = new GateFixture(p => port = new UploadBeforeReplyPort(p)))
            {
                string errStr;
                List<RxdTagData> tags = new List<RxdTagData>();
                f.Command("tag 3000ABCD 5 -50");    // 模块2的天线1
                Assert.True(f.Gate.Connect());
                f.Gate.OnTagDataReceived += (gateName, tag) => { lock (tags) tags.Add(tag); };
                // Inventory runs on module 2 with antenna value 0x0F; errStr serves as the
                // assertion message.
                Assert.True(f.Gate.Gate_Inventory(new ScanTagParameter { Antenna = 0x0F }, 2, out errStr), errStr);
                Assert.True(GateFixture.WaitFor(() => { lock (tags) return tags.Count > 0; }));
                // Tags seen so far are dropped, so the wait below counts only uploads after the
                // stop request.
                lock (tags) tags.Clear();
                // 模块1的停止应答在模块2上传标签之后到达
                port.Hold = true;
                Assert.True(f.Gate.Gate_StopInventory(out errStr), errStr);
                // The upload that came just before the delayed stop reply must still be delivered
                // as a tag.
                Assert.True(GateFixture.WaitFor(() => { lock (tags) return tags.Count > 0; }));
            }
        }

        [Fact]
        public void StoppedGateDropsLinkAndReportsBrokenNetwork()
        {
            using (GateFixture f = new GateFixture())
            {
                string code = null;
                // OnApiException is static, so the handler filters on the gate name and is removed
                // at the end.
                ApiExceptionHandle handler = (sender, e) => { if (sender == "Gate1") code = e.ErrCode; };
                BaseReader.OnApiException += handler;
                f.Gate.Connect();
                f.Server.Stop();
                Assert.True(GateFixture.WaitFor(() => !f.Gate.IsConnected));
                Assert.True(GateFixture.WaitFor(() => code == "FFF22"));
                BaseReader.OnApiException -= handler;
            }
        }

        [Fact]
        public void LrpSetFrequencyFailsWithErrorWhenGateIsGone()
        {
            using (GateFixture f = new GateFixture())
            {
                string errStr;
                // UseModule reconnects after setting the module type, so ReaderProtocol is LRP
                // before the link is cut.
                f.UseModule(ProtocolVersion.LRP);
                f.Server.Stop();
                // Waits until the gate has noticed the closed link before SetFrequency is called.
                Assert.True(GateFixture.WaitFor(() => !f.Gate.IsConnected));
                Assert.False(f.Gate.SetFrequency(new FrequencyParameter { FrequencyBand = FrequencyArea.ETSI, FrequencyList = new byte[] { 1 } }, out errStr));
                Assert.NotEqual("", errStr);
            }
        }
    }
}
