/*
 * Holds pen settings as plain fields, so they can be read from a System.Drawing Pen and later
 * rebuilt into a new one. FromPen fills a descriptor from a pen, and CreatePen builds a pen from a
 * descriptor. The DashPattern property forces DashStyle to Custom whenever a non-null array is
 * set, so field order matters in both directions.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace PenModel
{
	internal class PenDescriptor
	{
		public Color Color;

		public float Width;

		public LineCap StartCap;

		public LineCap EndCap;

		public DashCap DashCap;

		public LineJoin LineJoin;

		public DashStyle DashStyle;

		private float[] dashPattern;

		public float MiterLimit;

		public PenType PenType;

		public Brush Brush;

		public float DashOffset;

		public bool IsDefined;

		internal static Pen CreatePen(PenDescriptor descriptor)
		{
			Pen pen = null;
			// Only SolidColor pens are built from Color; every other PenType is built from the
			// stored Brush.
			pen = ((descriptor.PenType != PenType.SolidColor) ? new Pen(descriptor.Brush) : new Pen(descriptor.Color));
			pen.Width = descriptor.Width;
			pen.StartCap = descriptor.StartCap;
			pen.EndCap = descriptor.EndCap;
			pen.DashCap = descriptor.DashCap;
			pen.LineJoin = descriptor.LineJoin;
			pen.MiterLimit = descriptor.MiterLimit;
			pen.DashOffset = descriptor.DashOffset;
			pen.DashStyle = descriptor.DashStyle;
			// DashPattern is copied only for the custom style; setting it on a pen also switches
			// that pen to a custom dash style.
			if (descriptor.DashStyle == DashStyle.Custom)
			{
				pen.DashPattern = descriptor.DashPattern;
			}
			return pen;
		}

		public static PenDescriptor FromPen(Pen pen)
		{
			// It is declared outside the try so the catch can return what was filled before a
			// property read threw. It is null if the constructor call itself failed.
			PenDescriptor descriptor = null;
			if (pen == null)
			{
				return null;
			}
			try
			{
				// LineJoin and MiterLimit are captured here and CreatePen applies them back
				// to the pen.
				descriptor = ((pen.PenType != PenType.SolidColor) ? new PenDescriptor(pen.Brush, pen.Width) : new PenDescriptor(pen.Color, pen.Width));
				if (pen.Brush != null)
				{
					descriptor.Brush = pen.Brush;
				}
				descriptor.StartCap = pen.StartCap;
				descriptor.EndCap = pen.EndCap;
				descriptor.DashCap = pen.DashCap;
				descriptor.DashOffset = pen.DashOffset;
				if (pen.DashStyle != DashStyle.Solid)
				{
					// The setter switches DashStyle to Custom. The assignment below then restores
					// the pen's actual style.
					descriptor.DashPattern = pen.DashPattern;
				}
				descriptor.DashStyle = pen.DashStyle;
				descriptor.LineJoin = pen.LineJoin;
				descriptor.MiterLimit = pen.MiterLimit;
				descriptor.PenType = pen.PenType;
				return descriptor;
			}
			catch
			{
				return descriptor;
			}
		}

		public PenDescriptor(Brush brush, float width)
		{
			IsDefined = true;
			Brush = brush;
			Width = width;
			StartCap = LineCap.Flat;
			EndCap = LineCap.Flat;
			DashCap = DashCap.Flat;
			LineJoin = LineJoin.Miter;
			DashStyle = DashStyle.Solid;
			// The setter ignores null, so this leaves dashPattern at its default of null.
			DashPattern = null;
			MiterLimit = 1f;
			PenType = PenType.SolidColor;
			DashOffset = 0f;
		}

		public PenDescriptor(Color color, float width)
		{
			IsDefined = true;
			Color = color;
			Width = width;
			StartCap = LineCap.Flat;
			EndCap = LineCap.Flat;
			DashCap = DashCap.Flat;
			LineJoin = LineJoin.Miter;
			DashStyle = DashStyle.Solid;
			DashPattern = null;
			MiterLimit = 1f;
			PenType = PenType.SolidColor;
			Brush = null;
			DashOffset = 0f;
		}

		public PenDescriptor(Color color)
		{
			IsDefined = true;
			Color = color;
			// Uses the same defaults as the other constructors, with the width fixed at 1.
			Width = 1f;
			StartCap = LineCap.Flat;
			EndCap = LineCap.Flat;
			DashCap = DashCap.Flat;
			LineJoin = LineJoin.Miter;
			DashStyle = DashStyle.Solid;
			DashPattern = null;
			MiterLimit = 1f;
			PenType = PenType.SolidColor;
			Brush = null;
			DashOffset = 0f;
		}

		public float[] DashPattern
		{
			get
			{
				return dashPattern;
			}
			set
			{
				// Null is dropped, so a stored pattern cannot be cleared through this setter, and
				// DashStyle stays as it was.
				if (value != null)
				{
					dashPattern = value;
					DashStyle = DashStyle.Custom;
				}
			}
		}

		internal void SetCaps(LineCap startCap, LineCap endCap, DashCap dashCap)
		{
			StartCap = startCap;
			EndCap = endCap;
			DashCap = dashCap;
		}
	}
}
