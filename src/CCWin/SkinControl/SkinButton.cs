using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using CCWin.SkinClass;

namespace CCWin.SkinControl
{
    /// <summary>
    /// 换肤按钮：随鼠标在普通、悬停、按下三种状态间切换，
    /// DrawType 为 Img 时画该状态的图片（Palace 为真时按 BackRectangle 九宫格），为 Draw 时用 BaseColor 画圆角底色。
    /// </summary>
    [ToolboxBitmap(typeof(Button))]
    public class SkinButton : Button
    {
        public SkinButton()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
        }

        private ControlState controlState;
        [DefaultValue(typeof(ControlState), "Normal"), Category("Skin"), Description("按钮的鼠标状态")]
        public ControlState ControlState { get { return controlState; } set { if (controlState != value) { controlState = value; Invalidate(); } } }

        private Image normlBack, mouseBack, downBack;
        [Category("Skin"), Description("普通状态图")]
        public Image NormlBack { get { return normlBack; } set { normlBack = value; Invalidate(); } }
        [Category("Skin"), Description("悬停状态图")]
        public Image MouseBack { get { return mouseBack; } set { mouseBack = value; Invalidate(); } }
        [Category("Skin"), Description("按下状态图")]
        public Image DownBack { get { return downBack; } set { downBack = value; Invalidate(); } }

        private DrawStyle drawType = DrawStyle.Draw;
        [DefaultValue(typeof(DrawStyle), "Draw"), Category("Skin"), Description("绘制方式")]
        public DrawStyle DrawType { get { return drawType; } set { drawType = value; Invalidate(); } }

        private bool palace;
        [DefaultValue(false), Category("Skin"), Description("状态图是否按九宫格绘制")]
        public bool Palace { get { return palace; } set { palace = value; Invalidate(); } }

        private Rectangle backRectangle = new Rectangle(10, 10, 10, 10);
        [Category("Skin"), Description("九宫格的左、上、右、下边宽")]
        public Rectangle BackRectangle { get { return backRectangle; } set { backRectangle = value; Invalidate(); } }

        private int radius = 8;
        [DefaultValue(8), Category("Skin"), Description("圆角半径")]
        public int Radius { get { return radius; } set { radius = value; Invalidate(); } }

        private RoundStyle roundStyle = RoundStyle.All;
        [DefaultValue(typeof(RoundStyle), "All"), Category("Skin"), Description("圆角的位置")]
        public RoundStyle RoundStyle { get { return roundStyle; } set { roundStyle = value; Invalidate(); } }

        // Draw 方式的底色，悬停变亮，按下变暗
        private static readonly Color BaseColor = Color.FromArgb(51, 161, 224);

        protected override void OnMouseEnter(System.EventArgs e)
        {
            base.OnMouseEnter(e);
            ControlState = ControlState.Hover;
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            base.OnMouseLeave(e);
            ControlState = ControlState.Normal;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left) ControlState = ControlState.Pressed;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left)
                ControlState = ClientRectangle.Contains(e.Location) ? ControlState.Hover : ControlState.Normal;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (DrawType == DrawStyle.None)
            {
                base.OnPaint(e);
                return;
            }
            Graphics g = e.Graphics;
            Rectangle rect = ClientRectangle;
            if (DrawType == DrawStyle.Img)
            {
                Image image = ControlState == ControlState.Pressed ? DownBack : ControlState == ControlState.Hover ? MouseBack : NormlBack;
                if (image == null) image = NormlBack;
                if (image != null && Palace) DrawHelper.DrawPalace(g, image, rect, BackRectangle);
                else if (image != null) g.DrawImage(image, rect);
            }
            else
            {
                Color color = ControlState == ControlState.Pressed ? ControlPaint.Dark(BaseColor, 0.1f)
                    : ControlState == ControlState.Hover ? ControlPaint.Light(BaseColor) : BaseColor;
                g.SmoothingMode = SmoothingMode.AntiAlias;
                using (GraphicsPath path = DrawHelper.CreatePath(new Rectangle(0, 0, Width - 1, Height - 1), Radius, RoundStyle))
                using (Brush brush = new SolidBrush(color))
                    g.FillPath(brush, path);
            }
            TextFormatFlags flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine;
            if (!UseMnemonic) flags |= TextFormatFlags.NoPrefix;
            TextRenderer.DrawText(g, Text, Font, rect, Enabled ? ForeColor : SystemColors.GrayText, flags);
        }
    }
}
