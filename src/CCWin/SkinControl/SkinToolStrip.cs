using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CCWin.SkinClass;

namespace CCWin.SkinControl
{
    /// <summary>
    /// 换肤工具栏。Base 开头的属性管工具栏本身和它上面的一级项，Item、Fore、HoverFore、Back 管下拉菜单，
    /// Title 开头的属性管下拉菜单打开时它的一级项；由 SkinToolStripRenderer 绘制。
    /// </summary>
    [ToolboxBitmap(typeof(ToolStrip))]
    public class SkinToolStrip : ToolStrip
    {
        public SkinToolStrip()
        {
            Renderer = new SkinToolStripRenderer(this);
        }

        #region 工具栏
        private Color baseColor = Color.FromArgb(105, 200, 254);
        [Category("Skin"), Description("工具栏的底色")]
        public Color Base { get { return baseColor; } set { baseColor = value; Invalidate(); } }

        private int backRadius = 4;
        [DefaultValue(4), Category("Skin"), Description("工具栏底色的圆角半径")]
        public int BackRadius { get { return backRadius; } set { backRadius = value; Invalidate(); } }

        private RoundStyle radiusStyle = RoundStyle.All;
        [DefaultValue(typeof(RoundStyle), "All"), Category("Skin"), Description("工具栏的圆角位置")]
        public RoundStyle RadiusStyle { get { return radiusStyle; } set { radiusStyle = value; Invalidate(); } }

        private Rectangle backRectangle = new Rectangle(10, 10, 10, 10);
        [Category("Skin"), Description("背景图九宫格的左、上、右、下边宽")]
        public Rectangle BackRectangle { get { return backRectangle; } set { backRectangle = value; Invalidate(); } }

        private bool skinAllColor = true;
        [DefaultValue(true), Category("Skin"), Description("项的底色也按皮肤绘制，否则用系统样式")]
        public bool SkinAllColor { get { return skinAllColor; } set { skinAllColor = value; Invalidate(); } }

        private TabControl bindTabControl;
        [Category("Skin"), Description("绑定的选项卡：单击第 n 项时选中第 n 页")]
        public TabControl BindTabControl { get { return bindTabControl; } set { bindTabControl = value; } }
        #endregion

        #region 一级项
        private Color baseFore = Color.Black, baseHoverFore = Color.White;
        [Category("Skin"), Description("一级项文字颜色")]
        public Color BaseFore { get { return baseFore; } set { baseFore = value; Invalidate(); } }
        [Category("Skin"), Description("一级项悬停时文字颜色")]
        public Color BaseHoverFore { get { return baseHoverFore; } set { baseHoverFore = value; Invalidate(); } }

        private Point baseForeOffset = Point.Empty;
        [Category("Skin"), Description("一级项文字的偏移")]
        public Point BaseForeOffset { get { return baseForeOffset; } set { baseForeOffset = value; Invalidate(); } }

        private bool baseForeAnamorphosis;
        [DefaultValue(false), Category("Skin"), Description("一级项文字是否发光")]
        public bool BaseForeAnamorphosis { get { return baseForeAnamorphosis; } set { baseForeAnamorphosis = value; Invalidate(); } }

        private int baseForeAnamorphosisBorder = 4;
        [DefaultValue(4), Category("Skin"), Description("一级项文字光晕的宽度")]
        public int BaseForeAnamorphosisBorder { get { return baseForeAnamorphosisBorder; } set { baseForeAnamorphosisBorder = value; Invalidate(); } }

        private Color baseForeAnamorphosisColor = Color.White;
        [Category("Skin"), Description("一级项文字光晕的颜色")]
        public Color BaseForeAnamorphosisColor { get { return baseForeAnamorphosisColor; } set { baseForeAnamorphosisColor = value; Invalidate(); } }

        private Color baseItemHover = Color.FromArgb(60, 148, 212), baseItemPressed = Color.FromArgb(60, 148, 212);
        [Category("Skin"), Description("一级项悬停时的底色")]
        public Color BaseItemHover { get { return baseItemHover; } set { baseItemHover = value; Invalidate(); } }
        [Category("Skin"), Description("一级项按下时的底色")]
        public Color BaseItemPressed { get { return baseItemPressed; } set { baseItemPressed = value; Invalidate(); } }

        private Image baseItemNorml, baseItemMouse, baseItemDown;
        [Category("Skin"), Description("一级项普通状态图")]
        public Image BaseItemNorml { get { return baseItemNorml; } set { baseItemNorml = value; Invalidate(); } }
        [Category("Skin"), Description("一级项悬停状态图，有图时代替悬停底色")]
        public Image BaseItemMouse { get { return baseItemMouse; } set { baseItemMouse = value; Invalidate(); } }
        [Category("Skin"), Description("一级项按下状态图，有图时代替按下底色")]
        public Image BaseItemDown { get { return baseItemDown; } set { baseItemDown = value; Invalidate(); } }

        private Color baseItemBorder = Color.FromArgb(60, 148, 212);
        [Category("Skin"), Description("一级项的边框色")]
        public Color BaseItemBorder { get { return baseItemBorder; } set { baseItemBorder = value; Invalidate(); } }

        private bool baseItemBorderShow = true;
        [DefaultValue(true), Category("Skin"), Description("是否画一级项的边框")]
        public bool BaseItemBorderShow { get { return baseItemBorderShow; } set { baseItemBorderShow = value; Invalidate(); } }

        private bool baseItemAnamorphosis = true;
        [DefaultValue(true), Category("Skin"), Description("一级项底色上半部是否加光泽")]
        public bool BaseItemAnamorphosis { get { return baseItemAnamorphosis; } set { baseItemAnamorphosis = value; Invalidate(); } }

        private int baseItemRadius = 4;
        [DefaultValue(4), Category("Skin"), Description("一级项的圆角半径")]
        public int BaseItemRadius { get { return baseItemRadius; } set { baseItemRadius = value; Invalidate(); } }

        private RoundStyle baseItemRadiusStyle = RoundStyle.All;
        [DefaultValue(typeof(RoundStyle), "All"), Category("Skin"), Description("一级项的圆角位置")]
        public RoundStyle BaseItemRadiusStyle { get { return baseItemRadiusStyle; } set { baseItemRadiusStyle = value; Invalidate(); } }

        private Color baseItemSplitter = Color.FromArgb(60, 148, 212);
        [Category("Skin"), Description("一级分隔线的颜色")]
        public Color BaseItemSplitter { get { return baseItemSplitter; } set { baseItemSplitter = value; Invalidate(); } }

        private Color arrow = Color.Black;
        [Category("Skin"), Description("下拉箭头的颜色")]
        public Color Arrow { get { return arrow; } set { arrow = value; Invalidate(); } }
        #endregion

        #region 下拉菜单与标题
        private Color back = Color.White;
        [Category("Skin"), Description("下拉菜单的底色")]
        public Color Back { get { return back; } set { back = value; Invalidate(); } }

        private Color fore = Color.Black, hoverFore = Color.White;
        [Category("Skin"), Description("下拉项文字颜色")]
        public Color Fore { get { return fore; } set { fore = value; Invalidate(); } }
        [Category("Skin"), Description("下拉项悬停时文字颜色")]
        public Color HoverFore { get { return hoverFore; } set { hoverFore = value; Invalidate(); } }

        private Color itemHover = Color.FromArgb(60, 148, 212), itemPressed = Color.FromArgb(60, 148, 212);
        [Category("Skin"), Description("下拉项悬停时的底色")]
        public Color ItemHover { get { return itemHover; } set { itemHover = value; Invalidate(); } }
        [Category("Skin"), Description("下拉项按下时的底色")]
        public Color ItemPressed { get { return itemPressed; } set { itemPressed = value; Invalidate(); } }

        private Color itemBorder = Color.FromArgb(60, 148, 212);
        [Category("Skin"), Description("下拉项和下拉菜单的边框色")]
        public Color ItemBorder { get { return itemBorder; } set { itemBorder = value; Invalidate(); } }

        private bool itemBorderShow = true;
        [DefaultValue(true), Category("Skin"), Description("是否画下拉项的边框")]
        public bool ItemBorderShow { get { return itemBorderShow; } set { itemBorderShow = value; Invalidate(); } }

        private bool itemAnamorphosis = true;
        [DefaultValue(true), Category("Skin"), Description("下拉项底色上半部是否加光泽")]
        public bool ItemAnamorphosis { get { return itemAnamorphosis; } set { itemAnamorphosis = value; Invalidate(); } }

        private int itemRadius = 4;
        [DefaultValue(4), Category("Skin"), Description("下拉项的圆角半径")]
        public int ItemRadius { get { return itemRadius; } set { itemRadius = value; Invalidate(); } }

        private RoundStyle itemRadiusStyle = RoundStyle.All;
        [DefaultValue(typeof(RoundStyle), "All"), Category("Skin"), Description("下拉项的圆角位置")]
        public RoundStyle ItemRadiusStyle { get { return itemRadiusStyle; } set { itemRadiusStyle = value; Invalidate(); } }

        private Color dropDownImageSeparator = Color.FromArgb(197, 197, 197);
        [Category("Skin"), Description("下拉菜单图标栏与文字之间的分隔线颜色")]
        public Color DropDownImageSeparator { get { return dropDownImageSeparator; } set { dropDownImageSeparator = value; Invalidate(); } }

        private Color titleColor = Color.FromArgb(209, 228, 236);
        [Category("Skin"), Description("下拉菜单打开时一级项的底色")]
        public Color TitleColor { get { return titleColor; } set { titleColor = value; Invalidate(); } }

        private bool titleAnamorphosis = true;
        [DefaultValue(true), Category("Skin"), Description("该底色上半部是否加光泽")]
        public bool TitleAnamorphosis { get { return titleAnamorphosis; } set { titleAnamorphosis = value; Invalidate(); } }

        private int titleRadius = 4;
        [DefaultValue(4), Category("Skin"), Description("该底色的圆角半径")]
        public int TitleRadius { get { return titleRadius; } set { titleRadius = value; Invalidate(); } }

        private RoundStyle titleRadiusStyle = RoundStyle.All;
        [DefaultValue(typeof(RoundStyle), "All"), Category("Skin"), Description("该底色的圆角位置")]
        public RoundStyle TitleRadiusStyle { get { return titleRadiusStyle; } set { titleRadiusStyle = value; Invalidate(); } }
        #endregion

        /// <summary>
        /// 下拉菜单也用本工具栏的绘制器
        /// </summary>
        protected override void OnItemAdded(ToolStripItemEventArgs e)
        {
            base.OnItemAdded(e);
            ToolStripDropDownItem item = e.Item as ToolStripDropDownItem;
            if (item != null) item.DropDown.Renderer = Renderer;
        }

        protected override void OnItemClicked(ToolStripItemClickedEventArgs e)
        {
            base.OnItemClicked(e);
            int index = Items.IndexOf(e.ClickedItem);
            if (BindTabControl != null && index < BindTabControl.TabCount)
                BindTabControl.SelectedIndex = index;
        }
    }
}
