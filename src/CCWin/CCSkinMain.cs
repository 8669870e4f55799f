using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using CCWin.SkinClass;

namespace CCWin
{
    /// <summary>
    /// 换肤窗体：去掉系统边框，在客户区顶部自画标题栏、图标和控制按钮（最小化、最大化/还原、关闭），
    /// 并绘制背景、边框、阴影和圆角。窗体上的控件应放在标题栏（CaptionHeight）以下。
    /// </summary>
    public class CCSkinMain : Form
    {
        private const int WM_NCHITTEST = 0x84, WM_NCLBUTTONDOWN = 0xA1, WM_POPUPSYSTEMMENU = 0x313, HTCAPTION = 2;
        private const int WS_CAPTION = 0xC00000, WS_THICKFRAME = 0x40000, WS_SYSMENU = 0x80000;
        private const int WS_EX_DLGMODALFRAME = 0x1, WS_EX_WINDOWEDGE = 0x100, WS_EX_CLIENTEDGE = 0x200;
        private const int ResizeBorder = 4, Radius = 6;

        private enum SysBox { None, Close, Max, Mini }

        private SysBox hotBox, downBox;
        private bool dragging;
        private Point dragStart;
        private Image lastBack;

        public CCSkinMain()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            UpdateStyles();
        }

        /// <summary>
        /// 背景图改变后触发，带改变前后的图片
        /// </summary>
        public event EventHandler<BackEventArgs> BackChanged;

        #region 标题栏
        private Font captionFont = SystemFonts.CaptionFont;
        [Category("Caption"), Description("标题字体")]
        public Font CaptionFont { get { return captionFont; } set { captionFont = value; Invalidate(); } }

        private int captionHeight = 24;
        [DefaultValue(24), Category("Caption"), Description("标题栏高度")]
        public int CaptionHeight
        {
            get { return captionHeight; }
            set { bool keep = Padding == DefaultPadding; captionHeight = value; if (keep) Padding = DefaultPadding; Invalidate(); }
        }

        /// <summary>
        /// 停靠的控件留在标题栏以下、边框以内
        /// </summary>
        protected override System.Windows.Forms.Padding DefaultPadding
        {
            get { return new System.Windows.Forms.Padding(ResizeBorder, captionHeight + ResizeBorder, ResizeBorder, ResizeBorder); }
        }

        private Color titleColor = Color.Black;
        [Category("Caption"), Description("标题颜色，也是无图片时控制按钮符号的颜色")]
        public Color TitleColor { get { return titleColor; } set { titleColor = value; Invalidate(); } }

        private bool titleCenter;
        [DefaultValue(false), Category("Caption"), Description("标题是否居中")]
        public bool TitleCenter { get { return titleCenter; } set { titleCenter = value; Invalidate(); } }

        private Point titleOffset = Point.Empty;
        [Category("Caption"), Description("标题的偏移")]
        public Point TitleOffset { get { return titleOffset; } set { titleOffset = value; Invalidate(); } }

        private TitleType effectCaption = TitleType.EffectTitle;
        [DefaultValue(typeof(TitleType), "EffectTitle"), Category("Caption"), Description("标题的绘制方式")]
        public TitleType EffectCaption { get { return effectCaption; } set { effectCaption = value; Invalidate(); } }

        private Point icoOffset = Point.Empty;
        [Category("Caption"), Description("图标的偏移")]
        public Point ICoOffset { get { return icoOffset; } set { icoOffset = value; Invalidate(); } }
        #endregion

        #region 控制按钮
        private Size closeBoxSize = new Size(32, 18);
        [Category("ControlBox"), Description("关闭按钮大小")]
        public Size CloseBoxSize { get { return closeBoxSize; } set { closeBoxSize = value; Invalidate(); } }

        private Size maxSize = new Size(32, 18);
        [Category("ControlBox"), Description("最大化按钮大小")]
        public Size MaxSize { get { return maxSize; } set { maxSize = value; Invalidate(); } }

        private Size miniSize = new Size(32, 18);
        [Category("ControlBox"), Description("最小化按钮大小")]
        public Size MiniSize { get { return miniSize; } set { miniSize = value; Invalidate(); } }

        private Point controlBoxOffset = new Point(6, 0);
        [Category("ControlBox"), Description("关闭按钮离右上角的距离")]
        public Point ControlBoxOffset { get { return controlBoxOffset; } set { controlBoxOffset = value; Invalidate(); } }

        private int controlBoxSpace;
        [DefaultValue(0), Category("ControlBox"), Description("控制按钮之间的间距")]
        public int ControlBoxSpace { get { return controlBoxSpace; } set { controlBoxSpace = value; Invalidate(); } }

        private Image closeNormlBack, closeMouseBack, closeDownBack;
        [Category("ControlBox"), Description("关闭按钮普通状态图")]
        public Image CloseNormlBack { get { return closeNormlBack; } set { closeNormlBack = value; Invalidate(); } }
        [Category("ControlBox"), Description("关闭按钮悬停状态图")]
        public Image CloseMouseBack { get { return closeMouseBack; } set { closeMouseBack = value; Invalidate(); } }
        [Category("ControlBox"), Description("关闭按钮按下状态图")]
        public Image CloseDownBack { get { return closeDownBack; } set { closeDownBack = value; Invalidate(); } }

        private Image maxNormlBack, maxMouseBack, maxDownBack;
        [Category("ControlBox"), Description("最大化按钮普通状态图")]
        public Image MaxNormlBack { get { return maxNormlBack; } set { maxNormlBack = value; Invalidate(); } }
        [Category("ControlBox"), Description("最大化按钮悬停状态图")]
        public Image MaxMouseBack { get { return maxMouseBack; } set { maxMouseBack = value; Invalidate(); } }
        [Category("ControlBox"), Description("最大化按钮按下状态图")]
        public Image MaxDownBack { get { return maxDownBack; } set { maxDownBack = value; Invalidate(); } }

        private Image restoreNormlBack, restoreMouseBack, restoreDownBack;
        [Category("ControlBox"), Description("还原按钮普通状态图")]
        public Image RestoreNormlBack { get { return restoreNormlBack; } set { restoreNormlBack = value; Invalidate(); } }
        [Category("ControlBox"), Description("还原按钮悬停状态图")]
        public Image RestoreMouseBack { get { return restoreMouseBack; } set { restoreMouseBack = value; Invalidate(); } }
        [Category("ControlBox"), Description("还原按钮按下状态图")]
        public Image RestoreDownBack { get { return restoreDownBack; } set { restoreDownBack = value; Invalidate(); } }

        private Image miniNormlBack, miniMouseBack, miniDownBack;
        [Category("ControlBox"), Description("最小化按钮普通状态图")]
        public Image MiniNormlBack { get { return miniNormlBack; } set { miniNormlBack = value; Invalidate(); } }
        [Category("ControlBox"), Description("最小化按钮悬停状态图")]
        public Image MiniMouseBack { get { return miniMouseBack; } set { miniMouseBack = value; Invalidate(); } }
        [Category("ControlBox"), Description("最小化按钮按下状态图")]
        public Image MiniDownBack { get { return miniDownBack; } set { miniDownBack = value; Invalidate(); } }
        #endregion

        #region 外形与背景
        private RoundStyle roundStyle = RoundStyle.All;
        [DefaultValue(typeof(RoundStyle), "All"), Category("Skin"), Description("窗体圆角的位置")]
        public RoundStyle RoundStyle { get { return roundStyle; } set { roundStyle = value; UpdateRegion(); } }


        private Color shadowColor = Color.Black;
        [Category("Skin"), Description("阴影颜色")]
        public Color ShadowColor { get { return shadowColor; } set { shadowColor = value; Invalidate(); } }

        private int shadowWidth = 4;
        [DefaultValue(4), Category("Skin"), Description("阴影宽度，沿窗体边缘由深到浅")]
        public int ShadowWidth { get { return shadowWidth; } set { shadowWidth = value; Invalidate(); } }

        private Image backPalace;
        [Category("Skin"), Description("背景图，按 BackRectangle 九宫格铺满窗体")]
        public Image BackPalace { get { return backPalace; } set { backPalace = value; Invalidate(); } }

        private Image borderPalace;
        [Category("Skin"), Description("边框图，按 BackRectangle 九宫格画在最上层")]
        public Image BorderPalace { get { return borderPalace; } set { borderPalace = value; Invalidate(); } }

        private Rectangle backRectangle = new Rectangle(10, 10, 10, 10);
        [Category("Skin"), Description("九宫格的左、上、右、下边宽")]
        public Rectangle BackRectangle { get { return backRectangle; } set { backRectangle = value; Invalidate(); } }

        private bool backToColor = true;
        [DefaultValue(true), Category("Skin"), Description("换背景图时，背景色取图片的平均色")]
        public bool BackToColor { get { return backToColor; } set { backToColor = value; } }

        private bool backShade = true;
        [DefaultValue(true), Category("Skin"), Description("标题栏上是否加一层渐变的白色光泽")]
        public bool BackShade { get { return backShade; } set { backShade = value; Invalidate(); } }
        #endregion

        #region 行为
        private bool showSystemMenu;
        [DefaultValue(false), Category("Behavior"), Description("右击标题栏是否弹出系统菜单")]
        public bool ShowSystemMenu { get { return showSystemMenu; } set { showSystemMenu = value; } }

        private bool canResize = true;
        [DefaultValue(true), Category("Behavior"), Description("可调大小的窗体能否拖边框改变大小")]
        public bool CanResize { get { return canResize; } set { canResize = value; } }

        private MobileStyle mobile = MobileStyle.Mobile;
        [DefaultValue(typeof(MobileStyle), "Mobile"), Category("Behavior"), Description("窗体的拖动方式")]
        public MobileStyle Mobile { get { return mobile; } set { mobile = value; } }

        private bool mobileApi = true;
        [DefaultValue(true), Category("Behavior"), Description("拖动交给系统（标题栏消息），否则由窗体跟随鼠标移动")]
        public bool MobileApi { get { return mobileApi; } set { mobileApi = value; } }
        #endregion

        /// <summary>
        /// 去掉系统标题栏和边框，系统菜单随 ShowSystemMenu
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.Style &= ~(WS_CAPTION | WS_THICKFRAME);
                if (showSystemMenu && ControlBox) cp.Style |= WS_SYSMENU;
                else cp.Style &= ~WS_SYSMENU;
                cp.ExStyle &= ~(WS_EX_DLGMODALFRAME | WS_EX_WINDOWEDGE | WS_EX_CLIENTEDGE);
                return cp;
            }
        }

        #region 控制按钮的位置
        internal Rectangle CloseBoxRect
        {
            get
            {
                if (!ControlBox) return Rectangle.Empty;
                return new Rectangle(ClientSize.Width - ControlBoxOffset.X - CloseBoxSize.Width, ControlBoxOffset.Y, CloseBoxSize.Width, CloseBoxSize.Height);
            }
        }

        internal Rectangle MaxBoxRect
        {
            get
            {
                if (!ControlBox || !MaximizeBox) return Rectangle.Empty;
                return new Rectangle(CloseBoxRect.X - ControlBoxSpace - MaxSize.Width, ControlBoxOffset.Y, MaxSize.Width, MaxSize.Height);
            }
        }

        internal Rectangle MiniBoxRect
        {
            get
            {
                if (!ControlBox || !MinimizeBox) return Rectangle.Empty;
                int right = (MaximizeBox ? MaxBoxRect.X : CloseBoxRect.X) - ControlBoxSpace;
                return new Rectangle(right - MiniSize.Width, ControlBoxOffset.Y, MiniSize.Width, MiniSize.Height);
            }
        }

        private Rectangle IconRect
        {
            get { return new Rectangle(6 + ICoOffset.X, (CaptionHeight - 16) / 2 + ICoOffset.Y, 16, 16); }
        }

        private SysBox BoxAt(Point p)
        {
            if (CloseBoxRect.Contains(p)) return SysBox.Close;
            if (MaxBoxRect.Contains(p)) return SysBox.Max;
            if (MiniBoxRect.Contains(p)) return SysBox.Mini;
            return SysBox.None;
        }

        private ControlState BoxState(SysBox box)
        {
            if (box != hotBox) return ControlState.Normal;
            return box == downBox ? ControlState.Pressed : ControlState.Hover;
        }
        #endregion

        #region 绘制
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            Graphics g = e.Graphics;
            if (BackPalace != null)
                DrawHelper.DrawPalace(g, BackPalace, ClientRectangle, BackRectangle);
            if (BackShade && CaptionHeight > 0 && ClientSize.Width > 0)
            {
                Rectangle caption = new Rectangle(0, 0, ClientSize.Width, CaptionHeight);
                using (Brush shade = new LinearGradientBrush(caption, Color.FromArgb(90, Color.White), Color.FromArgb(0, Color.White), LinearGradientMode.Vertical))
                    g.FillRectangle(shade, caption);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            if (BorderPalace != null)
                DrawHelper.DrawPalace(g, BorderPalace, ClientRectangle, BackRectangle);
            for (int i = 0; i < ShadowWidth; i++)
            {
                using (Pen pen = new Pen(Color.FromArgb(100 * (ShadowWidth - i) / ShadowWidth, ShadowColor)))
                    g.DrawRectangle(pen, i, i, ClientSize.Width - 1 - 2 * i, ClientSize.Height - 1 - 2 * i);
            }
            int left = 6;
            if (ShowIcon && Icon != null)
            {
                g.DrawIcon(Icon, IconRect);
                left = IconRect.Right + 4;
            }
            DrawTitle(g, left);
            bool max = WindowState == FormWindowState.Maximized;
            DrawBox(g, CloseBoxRect, SysBox.Close, CloseNormlBack, CloseMouseBack, CloseDownBack);
            DrawBox(g, MaxBoxRect, SysBox.Max, max ? RestoreNormlBack : MaxNormlBack, max ? RestoreMouseBack : MaxMouseBack, max ? RestoreDownBack : MaxDownBack);
            DrawBox(g, MiniBoxRect, SysBox.Mini, MiniNormlBack, MiniMouseBack, MiniDownBack);
            base.OnPaint(e);
        }

        private void DrawTitle(Graphics g, int left)
        {
            if (EffectCaption == TitleType.None || string.IsNullOrEmpty(Text)) return;
            int right = ClientSize.Width;
            foreach (Rectangle box in new Rectangle[] { CloseBoxRect, MaxBoxRect, MiniBoxRect })
            {
                if (box.Width > 0) right = Math.Min(right, box.X);
            }
            Rectangle rect = TitleCenter ? new Rectangle(0, 0, ClientSize.Width, CaptionHeight) : Rectangle.FromLTRB(left, 0, right, CaptionHeight);
            rect.Offset(TitleOffset);
            using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
            {
                format.Alignment = TitleCenter ? StringAlignment.Center : StringAlignment.Near;
                format.LineAlignment = StringAlignment.Center;
                format.Trimming = StringTrimming.EllipsisCharacter;
                DrawHelper.DrawArtText(g, Text, CaptionFont, rect, format, TitleColor, Color.White,
                    EffectCaption == TitleType.EffectTitle ? 2 : 0, true);
            }
        }

        /// <summary>
        /// 按状态画按钮图片；没有图片时画底色和符号（×、□、_）
        /// </summary>
        private void DrawBox(Graphics g, Rectangle rect, SysBox box, Image normal, Image hover, Image down)
        {
            if (rect.Width <= 0 || rect.Height <= 0) return;
            ControlState state = BoxState(box);
            Image image = state == ControlState.Pressed ? down : state == ControlState.Hover ? hover : normal;
            if (image != null)
            {
                g.DrawImage(image, rect);
                return;
            }
            if (state != ControlState.Normal)
            {
                Color back = box == SysBox.Close ? Color.Red : Color.Gray;
                using (Brush brush = new SolidBrush(Color.FromArgb(state == ControlState.Pressed ? 160 : 80, back)))
                    g.FillRectangle(brush, rect);
            }
            Rectangle s = new Rectangle(rect.X + rect.Width / 2 - 4, rect.Y + rect.Height / 2 - 4, 8, 8);
            using (Pen pen = new Pen(TitleColor, 1.5f))
            {
                if (box == SysBox.Close)
                {
                    g.DrawLine(pen, s.Left, s.Top, s.Right, s.Bottom);
                    g.DrawLine(pen, s.Left, s.Bottom, s.Right, s.Top);
                }
                else if (box == SysBox.Mini)
                    g.DrawLine(pen, s.Left, s.Bottom, s.Right, s.Bottom);
                else if (WindowState == FormWindowState.Maximized)
                {
                    g.DrawRectangle(pen, s.X + 2, s.Y, 6, 6);
                    g.DrawRectangle(pen, s.X, s.Y + 2, 6, 6);
                }
                else
                    g.DrawRectangle(pen, s);
            }
        }

        private void UpdateRegion()
        {
            Region old = Region;
            if (RoundStyle == RoundStyle.None || WindowState == FormWindowState.Maximized)
                Region = null;
            else
            {
                using (GraphicsPath path = DrawHelper.CreatePath(new Rectangle(Point.Empty, Size), Radius, RoundStyle))
                    Region = new Region(path);
            }
            if (old != null) old.Dispose();
            Invalidate();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            UpdateRegion();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnBackgroundImageChanged(EventArgs e)
        {
            base.OnBackgroundImageChanged(e);
            Bitmap bitmap = BackgroundImage as Bitmap;
            if (BackToColor && bitmap != null)
                BackColor = BitmapHelper.GetImageAverageColor(bitmap);
            if (BackChanged != null)
                BackChanged(this, new BackEventArgs(lastBack, BackgroundImage));
            lastBack = BackgroundImage;
        }
        #endregion

        #region 鼠标：控制按钮、拖动、系统菜单
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragging)
            {
                Location = new Point(Left + e.X - dragStart.X, Top + e.Y - dragStart.Y);
                return;
            }
            SysBox box = BoxAt(e.Location);
            if (box != hotBox)
            {
                hotBox = box;
                Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            hotBox = SysBox.None;
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            SysBox box = BoxAt(e.Location);
            bool onCaption = e.Y < CaptionHeight;
            if (e.Button == MouseButtons.Left && box != SysBox.None)
            {
                hotBox = downBox = box;
                Invalidate();
            }
            else if (e.Button == MouseButtons.Right && onCaption && ShowSystemMenu)
            {
                Point p = PointToScreen(e.Location);
                Message m = Message.Create(Handle, WM_POPUPSYSTEMMENU, IntPtr.Zero, (IntPtr)((p.Y << 16) | (p.X & 0xFFFF)));
                DefWndProc(ref m);
            }
            else if (e.Button == MouseButtons.Left && WindowState != FormWindowState.Maximized
                && (Mobile == MobileStyle.Mobile || (Mobile == MobileStyle.TitleMobile && onCaption)))
            {
                if (MobileApi)
                {
                    // 交给系统：当作按在标题栏上，由系统拖动窗体
                    Capture = false;
                    Message m = Message.Create(Handle, WM_NCLBUTTONDOWN, (IntPtr)HTCAPTION, IntPtr.Zero);
                    WndProc(ref m);
                }
                else
                {
                    dragging = true;
                    dragStart = e.Location;
                }
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            dragging = false;
            SysBox box = downBox;
            downBox = SysBox.None;
            Invalidate();
            if (e.Button != MouseButtons.Left || box == SysBox.None || box != BoxAt(e.Location)) return;
            if (box == SysBox.Close)
                Close();
            else if (box == SysBox.Mini)
                WindowState = FormWindowState.Minimized;
            else if (WindowState == FormWindowState.Maximized)
                WindowState = FormWindowState.Normal;
            else
            {
                MaximizedBounds = Screen.FromHandle(Handle).WorkingArea;
                WindowState = FormWindowState.Maximized;
            }
        }

        /// <summary>
        /// 可调大小时，把边缘 4 像素报告为边框，系统据此拖动改变大小
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_NCHITTEST && CanResize && WindowState == FormWindowState.Normal
                && (FormBorderStyle == FormBorderStyle.Sizable || FormBorderStyle == FormBorderStyle.SizableToolWindow))
            {
                int lParam = (int)(long)m.LParam;
                int code = ResizeHitTest(PointToClient(new Point((short)(lParam & 0xFFFF), (short)(lParam >> 16))));
                if (code != 0)
                {
                    m.Result = (IntPtr)code;
                    return;
                }
            }
            base.WndProc(ref m);
        }

        // HTLEFT 10, HTRIGHT 11, HTTOP 12, HTTOPLEFT 13, HTTOPRIGHT 14, HTBOTTOM 15, HTBOTTOMLEFT 16, HTBOTTOMRIGHT 17
        private int ResizeHitTest(Point p)
        {
            bool left = p.X < ResizeBorder, right = p.X >= ClientSize.Width - ResizeBorder;
            if (p.Y < ResizeBorder) return left ? 13 : right ? 14 : 12;
            if (p.Y >= ClientSize.Height - ResizeBorder) return left ? 16 : right ? 17 : 15;
            return left ? 10 : right ? 11 : 0;
        }
        #endregion
    }
}
