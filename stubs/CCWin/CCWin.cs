// 替身：代替CSkin皮肤库（命名空间CCWin、CCWin.SkinControl、CCWin.SkinClass），该库不在任何包源中。
// 只有PortalDemo的窗体设置的成员；CCSkinMain是普通的Form，SkinToolStrip是普通的ToolStrip，皮肤属性只保存值，不绘制。
using System.Drawing;
using System.Windows.Forms;

namespace CCWin
{
    /// <summary>
    /// 皮肤窗体
    /// </summary>
    public class CCSkinMain : Form
    {
        public bool ShowDrawIcon { get; set; }

        public Color EffectBack { get; set; }

        public Font CaptionFont { get; set; }
    }
}

namespace CCWin.SkinClass
{
    /// <summary>
    /// 圆角样式
    /// </summary>
    public enum RoundStyle
    {
        None,
        All
    }
}

namespace CCWin.SkinControl
{
    using CCWin.SkinClass;

    /// <summary>
    /// 皮肤工具栏
    /// </summary>
    public class SkinToolStrip : ToolStrip
    {
        #region 颜色
        public Color Arrow { get; set; }
        public Color Back { get; set; }
        public Color Base { get; set; }
        public Color BaseFore { get; set; }
        public Color BaseForeAnamorphosisColor { get; set; }
        public Color BaseHoverFore { get; set; }
        public Color BaseItemBorder { get; set; }
        public Color BaseItemHover { get; set; }
        public Color BaseItemPressed { get; set; }
        public Color BaseItemSplitter { get; set; }
        public Color DropDownImageSeparator { get; set; }
        public Color Fore { get; set; }
        public Color HoverFore { get; set; }
        public Color ItemBorder { get; set; }
        public Color ItemHover { get; set; }
        public Color ItemPressed { get; set; }
        public Color TitleColor { get; set; }
        #endregion

        #region 圆角与形状
        public int BackRadius { get; set; }
        public int BaseForeAnamorphosisBorder { get; set; }
        public int BaseItemRadius { get; set; }
        public int ItemRadius { get; set; }
        public int TitleRadius { get; set; }
        public Rectangle BackRectangle { get; set; }
        public RoundStyle BaseItemRadiusStyle { get; set; }
        public RoundStyle ItemRadiusStyle { get; set; }
        public RoundStyle RadiusStyle { get; set; }
        public RoundStyle TitleRadiusStyle { get; set; }
        #endregion

        #region 开关
        public bool BaseForeAnamorphosis { get; set; }
        public bool BaseItemAnamorphosis { get; set; }
        public bool BaseItemBorderShow { get; set; }
        public bool ItemAnamorphosis { get; set; }
        public bool ItemBorderShow { get; set; }
        public bool TitleAnamorphosis { get; set; }
        #endregion

        #region 图片
        public Image BaseItemDown { get; set; }
        public Image BaseItemMouse { get; set; }
        #endregion
    }
}
