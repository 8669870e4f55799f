using System.Drawing;
using System.Drawing.Drawing2D;

namespace PagePaths
{
	/// <summary>
	/// A filled and outlined path of a page, such as a cell's fill rectangle or a border line; it
	/// also serves as the clip of a graphics context.
	/// </summary>
	internal class PagePath : Elements.DiagramElement
	{
		private GraphicsPath path;

		private Brush brush;

		private PenModel.PenDescriptor pen;

		internal PagePath()
		{
			path = new GraphicsPath();
		}

		internal PagePath(RectangleF bounds)
		{
			path = new GraphicsPath();
			path.AddRectangle(bounds);
		}

		/// <summary>
		/// A rectangle path.
		/// </summary>
		internal static PagePath F1ouPwHoP(RectangleF bounds)
		{
			return new PagePath(bounds);
		}

		/// <summary>
		/// A straight line path from start to end.
		/// </summary>
		internal static PagePath fTCF23FIH(PointF start, PointF end)
		{
			PagePath line = new PagePath();
			line.path.AddLine(start, end);
			return line;
		}

		internal GraphicsPath GetPath()
		{
			return path;
		}

		/// <summary>
		/// The brush that fills the path; null leaves it unfilled.
		/// </summary>
		internal Brush GetBrush()
		{
			return brush;
		}

		internal void method_3(Brush value)
		{
			brush = value;
		}

		internal void SetBrush(Brush value)
		{
			method_3(value);
		}

		/// <summary>
		/// The pen that outlines the path; null leaves it unstroked.
		/// </summary>
		internal PenModel.PenDescriptor dkI98XJLd
		{
			get { return pen; }
			set { pen = value; }
		}

		public override void Accept(PageElementDrawing.DiagramVisitor visitor)
		{
			visitor.VisitBoundsWrapper(this);
		}
	}
}
