/*
 * Grows a RectangleF on each axis so it contains a point; despite the names, it never shrinks.
 */
using System.Drawing;

namespace RectangleClipping
{
	internal struct RectangleFClipper
	{
		public static void ClipToPoint(ref RectangleF rect, PointF point)
		{
			ClipX(ref rect, point.X);
			ClipY(ref rect, point.Y);
		}

		public static void ClipX(ref RectangleF rect, float x)
		{
			if (x < rect.X)
			{
				// Width is set before X moves so Right stays fixed: X 10 and width 20 with x 5
				// give X 5 and width 25.
				rect.Width = rect.Right - x;
				rect.X = x;
				return;
			}
			if (x > rect.Right)
			{
				rect.Width = x - rect.X;
			}
		}

		public static void ClipY(ref RectangleF rect, float y)
		{
			if (y < rect.Y)
			{
				rect.Height = rect.Bottom - y;
				rect.Y = y;
				return;
			}
			if (y > rect.Bottom)
			{
				rect.Height = y - rect.Y;
			}
		}
	}
}
