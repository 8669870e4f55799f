using System.Drawing;

namespace RectangleExpansion
{
	/// <summary>
	/// These methods only ever grow the rectangle so that it covers a point. They never shrink it.
	/// </summary>
	internal struct RectangleClamp
	{
		// Adjust rectangle size and location to fit to specified point.
		public static void ExpandToPoint(ref RectangleF a, PointF b)
		{
			// For X axis
			ExpandHorizontally(ref a, b.X);

			// For Y axis
			ExpandVertically(ref a, b.Y);
		}

		// Adjusts X axis for the rectangle.
		public static void ExpandHorizontally(ref RectangleF a, float b)
		{
			// Check is to left
			if(b < a.X) { a.Width = a.Right - b; a.X = b; return; }
			
			// Check if in right
			if(b > a.Right) a.Width = b - a.X;
		}

		// Adjusts Y axis for the reactangle
		public static void ExpandVertically(ref RectangleF a, float b)
		{
			// Check is to top
			if(b < a.Y) { a.Height = a.Bottom - b; a.Y = b; return; }

			// Check if to bottom
			if(b > a.Bottom) a.Height = b - a.Y;
		}
	}
}
