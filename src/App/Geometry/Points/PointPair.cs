using System.Drawing;

namespace App.Geometry.Points
{
	/// <summary>
	/// Two points, a start and an end; the text rectangle table of a shape uses one pair per
	/// rectangle.
	/// </summary>
	internal struct PointPair
	{
		public PointPair(Point start, Point end)
		{
			this.Start = start;
			this.End = end;
		}

		public PointPair(int x1, int y1, int x2, int y2)
		{
			this.Start = new Point(x1, y1);
			this.End = new Point(x2, y2);
		}

		public Point Start;

		public Point End;
	}
}
