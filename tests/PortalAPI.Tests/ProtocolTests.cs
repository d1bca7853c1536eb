using System.Collections.Generic;
using PortalAPI;
using PortalAPI.Core;
using PortalAPI.Protocol.GRP;
using Xunit;

namespace PortalAPI.Tests
{
    public class ProtocolTests
    {
        [Fact]
        public void ConfigFileFindsShippedGate()
        {
            ConfigFileItem item = new ConfigFile().FindReaderItem("Gate1");
            Assert.Equal("GRP", item.Protocol);
            Assert.Null(new ConfigFile().FindReaderItem("NoSuchReader"));
        }
    }
}
