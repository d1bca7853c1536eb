using System;
using System.Windows.Forms;
using PortalAPI;
using Xunit;

namespace PortalDemo.Tests
{
    /// <summary>
    /// 门禁控制板对话框发送前对输入做的检查。检查不通过时对话框弹出MessageBox（会阻塞测试），
    /// 所以这里只测弹框之前的判断；"请选择升级文件"、"请选择查询参数"两个提示只由手工运行检查
    /// </summary>
    public class GateCtrbDialogTests
    {
        [Fact]
        public void MalformedAddressFailsNetworkCheck()
        {
            // 设置网口参数前，IP、子网掩码、网关三个框(去空格后)都要通过Util.IsIP，否则只提示不发送
            foreach (string bad in new[] { "192.168.1.300", "10.20.0", "abc", "" })
                Assert.False(Util.IsIP(bad), bad);
            Assert.True(Util.IsIP("10.20.30.40"));
        }

        [Fact]
        public void ModuleListItemsParseAsProtocolNames()
        {
            // 设置模块类型时对选中项做Enum.Parse，查询时把枚举名写回列表
            using (FormGateCtrb dialog = new FormGateCtrb())
            {
                ComboBox list = (ComboBox)dialog.Controls.Find("cbProtocol", true)[0];
                foreach (object item in list.Items)
                    Assert.Equal(item.ToString(), Enum.Parse(typeof(ProtocolVersion), item.ToString()).ToString());
            }
        }
    }
}
