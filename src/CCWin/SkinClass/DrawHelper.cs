using System.Drawing;
using System.Drawing.Drawing2D;

namespace CCWin.SkinClass
{
    /// <summary>
    /// 皮肤控件共用的绘制方法：圆角路径、九宫格贴图和描边/发光文字
    /// </summary>
    internal static class DrawHelper
    {
        /// <summary>
        /// 按 RoundStyle 在指定的角上画半径为 radius 的圆角
        /// </summary>
        internal static GraphicsPath CreatePath(Rectangle r, int radius, RoundStyle style)
        {
            GraphicsPath path = new GraphicsPath();
            int d = radius * 2;
            if (style == RoundStyle.None || radius <= 0 || d > r.Width || d > r.Height)
            {
                path.AddRectangle(r);
                return path;
            }
            bool all = style == RoundStyle.All;
            bool top = all || style == RoundStyle.Top, bottom = all || style == RoundStyle.Bottom;
            bool left = all || style == RoundStyle.Left, right = all || style == RoundStyle.Right;
            if (top || left) path.AddArc(r.X, r.Y, d, d, 180, 90); else path.AddLine(r.X, r.Y, r.X + 1, r.Y);
            if (top || right) path.AddArc(r.Right - d, r.Y, d, d, 270, 90); else path.AddLine(r.Right - 1, r.Y, r.Right, r.Y);
            if (bottom || right) path.AddArc(r.Right - d, r.Bottom - d, d, d, 0, 90); else path.AddLine(r.Right, r.Bottom, r.Right - 1, r.Bottom);
            if (bottom || left) path.AddArc(r.X, r.Bottom - d, d, d, 90, 90); else path.AddLine(r.X + 1, r.Bottom, r.X, r.Bottom);
            path.CloseFigure();
            return path;
        }

        /// <summary>
        /// 九宫格绘制：margins 的 X、Y、Width、Height 是左、上、右、下四边不拉伸的宽度
        /// </summary>
        internal static void DrawPalace(Graphics g, Image img, Rectangle dest, Rectangle margins)
        {
            int[] sx = { 0, margins.X, img.Width - margins.Width, img.Width };
            int[] sy = { 0, margins.Y, img.Height - margins.Height, img.Height };
            int[] dx = { dest.X, dest.X + margins.X, dest.Right - margins.Width, dest.Right };
            int[] dy = { dest.Y, dest.Y + margins.Y, dest.Bottom - margins.Height, dest.Bottom };
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    Rectangle s = Rectangle.FromLTRB(sx[i], sy[j], sx[i + 1], sy[j + 1]);
                    Rectangle d = Rectangle.FromLTRB(dx[i], dy[j], dx[i + 1], dy[j + 1]);
                    if (s.Width > 0 && s.Height > 0 && d.Width > 0 && d.Height > 0)
                        g.DrawImage(img, d, s, GraphicsUnit.Pixel);
                }
            }
        }

        /// <summary>
        /// 艺术字：先在四周 width 像素内画边框色（glow 为真时半透明，成发光效果），再画文字
        /// </summary>
        internal static void DrawArtText(Graphics g, string text, Font font, Rectangle rect, StringFormat format,
            Color fore, Color border, int width, bool glow)
        {
            using (Brush brush = new SolidBrush(glow ? Color.FromArgb(60, border) : border))
            {
                for (int x = -width; x <= width; x++)
                {
                    for (int y = -width; y <= width; y++)
                    {
                        if (x == 0 && y == 0) continue;
                        Rectangle r = rect;
                        r.Offset(x, y);
                        g.DrawString(text, font, brush, r, format);
                    }
                }
            }
            using (Brush brush = new SolidBrush(fore))
                g.DrawString(text, font, brush, rect, format);
        }

        /// <summary>
        /// ContentAlignment 对应的 StringFormat
        /// </summary>
        internal static StringFormat FormatOf(ContentAlignment align)
        {
            int v = (int)align;
            StringFormat format = new StringFormat();
            format.Alignment = (v & 0x222) != 0 ? StringAlignment.Center : (v & 0x444) != 0 ? StringAlignment.Far : StringAlignment.Near;
            format.LineAlignment = (v & 0x070) != 0 ? StringAlignment.Center : (v & 0x700) != 0 ? StringAlignment.Far : StringAlignment.Near;
            return format;
        }
    }
}
