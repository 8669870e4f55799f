using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace WelsaTor.Tests.Skin
{
    /// <summary>
    /// Paints a control into a bitmap through its own paint methods, calls its protected mouse
    /// handlers, and counts pixels.
    /// </summary>
    internal static class SkinTestHelpers
    {
        internal static object Call(object target, string method, params object[] args)
        {
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null, args.Select(a => a.GetType()).ToArray(), null);
            return m.Invoke(target, args);
        }

        internal static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        internal static MouseEventArgs Mouse(int x, int y)
        {
            return new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
        }

        internal static Bitmap Render(Control control)
        {
            Bitmap bitmap = new Bitmap(control.Width, control.Height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                PaintEventArgs e = new PaintEventArgs(g, new Rectangle(Point.Empty, control.Size));
                Call(control, "OnPaintBackground", e);
                Call(control, "OnPaint", e);
            }
            return bitmap;
        }

        internal static Bitmap Solid(Color color, int width = 8, int height = 8)
        {
            Bitmap bitmap = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bitmap))
                g.Clear(color);
            return bitmap;
        }

        internal static int Count(Bitmap bitmap, Rectangle area, Func<Color, bool> match)
        {
            area.Intersect(new Rectangle(Point.Empty, bitmap.Size));
            int n = 0;
            for (int x = area.Left; x < area.Right; x++)
                for (int y = area.Top; y < area.Bottom; y++)
                    if (match(bitmap.GetPixel(x, y))) n++;
            return n;
        }

        internal static bool Reddish(Color c)
        {
            return c.R > 150 && c.R - c.G > 40 && c.R - c.B > 40;
        }
    }
}
