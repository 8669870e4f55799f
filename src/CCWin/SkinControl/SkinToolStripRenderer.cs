using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using CCWin.SkinClass;

namespace CCWin.SkinControl
{
    /// <summary>
    /// 按 SkinToolStrip 的颜色、圆角和图片绘制工具栏、它的项和下拉菜单
    /// </summary>
    internal class SkinToolStripRenderer : ToolStripProfessionalRenderer
    {
        private readonly SkinToolStrip skin;

        internal SkinToolStripRenderer(SkinToolStrip skin)
        {
            this.skin = skin;
        }

        private static bool IsDropDown(ToolStrip strip)
        {
            return strip is ToolStripDropDown;
        }

        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle rect = new Rectangle(Point.Empty, e.ToolStrip.Size);
            if (IsDropDown(e.ToolStrip))
            {
                using (Brush brush = new SolidBrush(skin.Back))
                    g.FillRectangle(brush, rect);
            }
            else if (e.ToolStrip.BackgroundImage != null)
                DrawHelper.DrawPalace(g, e.ToolStrip.BackgroundImage, rect, skin.BackRectangle);
            else
                Fill(g, new Rectangle(0, 0, rect.Width - 1, rect.Height - 1), skin.Base, skin.BackRadius, skin.RadiusStyle, false, Color.Empty);
        }

        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            if (!IsDropDown(e.ToolStrip)) return;
            using (Pen pen = new Pen(skin.ItemBorder))
                e.Graphics.DrawRectangle(pen, 0, 0, e.ToolStrip.Width - 1, e.ToolStrip.Height - 1);
        }

        protected override void OnRenderImageMargin(ToolStripRenderEventArgs e)
        {
            Rectangle r = e.AffectedBounds;
            using (Pen pen = new Pen(skin.DropDownImageSeparator))
                e.Graphics.DrawLine(pen, r.Right, r.Top + 2, r.Right, r.Bottom - 2);
        }

        protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
        {
            if (!RenderItemBack(e)) base.OnRenderButtonBackground(e);
        }

        protected override void OnRenderDropDownButtonBackground(ToolStripItemRenderEventArgs e)
        {
            if (!RenderItemBack(e)) base.OnRenderDropDownButtonBackground(e);
        }

        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
        {
            if (!RenderItemBack(e)) base.OnRenderMenuItemBackground(e);
        }

        /// <summary>
        /// 一级项：下拉打开时画 Title 底色，按下/悬停时画 BaseItemDown/BaseItemMouse 图（没有图时画底色），
        /// 平时画 BaseItemNorml 图；下拉项：悬停/按下时画 Item 底色。SkinAllColor 为假时交给系统样式。
        /// </summary>
        private bool RenderItemBack(ToolStripItemRenderEventArgs e)
        {
            if (!skin.SkinAllColor) return false;
            Graphics g = e.Graphics;
            ToolStripItem item = e.Item;
            Rectangle rect = new Rectangle(0, 0, item.Width - 1, item.Height - 1);
            if (IsDropDown(e.ToolStrip))
            {
                if (item.Selected || item.Pressed)
                    Fill(g, rect, item.Pressed ? skin.ItemPressed : skin.ItemHover, skin.ItemRadius, skin.ItemRadiusStyle,
                        skin.ItemAnamorphosis, skin.ItemBorderShow ? skin.ItemBorder : Color.Empty);
                return true;
            }
            if (item is ToolStripDropDownItem && item.Pressed)
            {
                Fill(g, rect, skin.TitleColor, skin.TitleRadius, skin.TitleRadiusStyle, skin.TitleAnamorphosis, Color.Empty);
                return true;
            }
            Image image = item.Pressed ? skin.BaseItemDown : item.Selected ? skin.BaseItemMouse : skin.BaseItemNorml;
            if (image != null)
                g.DrawImage(image, new Rectangle(Point.Empty, item.Size));
            else if (item.Pressed || item.Selected)
                Fill(g, rect, item.Pressed ? skin.BaseItemPressed : skin.BaseItemHover, skin.BaseItemRadius, skin.BaseItemRadiusStyle,
                    skin.BaseItemAnamorphosis, skin.BaseItemBorderShow ? skin.BaseItemBorder : Color.Empty);
            return true;
        }

        /// <summary>
        /// 圆角底色；gloss 为真时上半部叠一层白色光泽；border 不为空时描边
        /// </summary>
        private static void Fill(Graphics g, Rectangle rect, Color color, int radius, RoundStyle style, bool gloss, Color border)
        {
            if (rect.Width <= 0 || rect.Height <= 0) return;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (GraphicsPath path = DrawHelper.CreatePath(rect, radius, style))
            {
                using (Brush brush = new SolidBrush(color))
                    g.FillPath(brush, path);
                if (gloss)
                {
                    Region clip = g.Clip;
                    g.SetClip(path, CombineMode.Intersect);
                    using (Brush brush = new SolidBrush(Color.FromArgb(70, Color.White)))
                        g.FillRectangle(brush, rect.X, rect.Y, rect.Width + 1, rect.Height / 2);
                    g.Clip = clip;
                }
                if (border != Color.Empty)
                {
                    using (Pen pen = new Pen(border))
                        g.DrawPath(pen, path);
                }
            }
            g.SmoothingMode = SmoothingMode.Default;
        }

        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            bool hot = e.Item.Selected || e.Item.Pressed;
            if (IsDropDown(e.ToolStrip))
            {
                e.TextColor = hot ? skin.HoverFore : skin.Fore;
                base.OnRenderItemText(e);
                return;
            }
            e.TextColor = hot ? skin.BaseHoverFore : skin.BaseFore;
            Rectangle rect = e.TextRectangle;
            rect.Offset(skin.BaseForeOffset);
            e.TextRectangle = rect;
            if (skin.BaseForeAnamorphosis)
            {
                using (StringFormat format = new StringFormat())
                {
                    format.Alignment = StringAlignment.Center;
                    format.LineAlignment = StringAlignment.Center;
                    DrawHelper.DrawArtText(e.Graphics, e.Text, e.TextFont, rect, format, e.TextColor,
                        skin.BaseForeAnamorphosisColor, skin.BaseForeAnamorphosisBorder / 2, true);
                }
                return;
            }
            base.OnRenderItemText(e);
        }

        protected override void OnRenderArrow(ToolStripArrowRenderEventArgs e)
        {
            e.ArrowColor = skin.Arrow;
            base.OnRenderArrow(e);
        }

        protected override void OnRenderSeparator(ToolStripSeparatorRenderEventArgs e)
        {
            if (IsDropDown(e.ToolStrip))
            {
                base.OnRenderSeparator(e);
                return;
            }
            Rectangle r = e.Item.ContentRectangle;
            using (Pen pen = new Pen(skin.BaseItemSplitter))
            {
                if (e.Vertical) e.Graphics.DrawLine(pen, r.Width / 2, r.Top + 2, r.Width / 2, r.Bottom - 2);
                else e.Graphics.DrawLine(pen, r.Left + 2, r.Height / 2, r.Right - 2, r.Height / 2);
            }
        }
    }
}
