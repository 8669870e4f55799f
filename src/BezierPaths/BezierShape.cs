/*
 * Wraps a GDI+ path holding one cubic Bezier segment, optionally closed, and draws it with fill
 * and outline chosen per data point. Each shape copies the static point-type template and owns its
 * path, released through the dispose pattern.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
namespace BezierPaths
{
	internal class BezierShape : IDisposable
	{
		private GraphicsPath path;
		private bool disposed;
		private static byte[] pointTypes;
		public static readonly BezierShape Empty;
		protected BezierShape()
		{
			path = new GraphicsPath();
		}
		public BezierShape(PointF start, PointF control1, PointF control2, PointF end, bool closed)
		{
			path = new GraphicsPath();
			// Cloned so setting the close flag leaves the shared template unchanged for later
			// shapes.
			byte[] array = (byte[])pointTypes.Clone();
			if (closed)
			{
				// 128 is the GDI+ close-subpath flag, applied to the last point.
				array[3] |= 128;
			}
			path = new GraphicsPath(new PointF[4] { start, control1, control2, end }, array);
		}
		~BezierShape()
		{
			Dispose(disposing: false);
		}
		public void Dispose()
		{
			Dispose(disposing: true);
			GC.SuppressFinalize(this);
		}
		protected virtual void Dispose(bool disposing)
		{
			// The flag makes repeat calls no-ops; finalizer calls skip the managed path.
			if (!disposed)
			{
				if (disposing)
				{
					path.Dispose();
				}
				disposed = true;
			}
		}
		/// <summary>
		/// A null point draws nothing, since every step checks it.
		/// </summary>
		public void Draw(RenderTargets.RenderContext context, Pen pen, Brush brush, ChartDataPoints.DataPoint point)
		{
			if (point != null && point.method_3().method_2())
			{
				brush = Brushes.BrushFactory.CreateFadedBrush(point.method_3(), PathBoundsHelpers.PathBounds.E1lZEIVSc(path), 0.5f);
			}
			if (point != null && point.method_3().Formatting != 0)
			{
				context.FillPath(brush, path);
			}
			if (point != null && point.method_4().BNfuvV6Za())
			{
				context.DrawPath(pen, path);
			}
		}
		static BezierShape()
		{
			// Type byte 0 starts the figure and 3 marks a Bezier point; the close flag is added per
			// shape.
			pointTypes = new byte[4] { 0, 3, 3, 3 };
			Empty = new BezierShape();
		}
	}
}
