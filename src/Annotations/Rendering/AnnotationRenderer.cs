using System;

namespace Annotations.Rendering
{
	/// <summary>
	/// A struct with only static members and no instance state, so callers use it through the type
	/// name.
	/// </summary>
	internal struct AnnotationRenderer
	{
		/// <summary>
		/// Shared font set once by the static constructor; every caller gets the same Font
		/// instance, so disposing it would affect all of them.
		/// </summary>
		internal static System.Drawing.Font LabelFont;

		/// <summary>
		/// The pen of a line kept in the shape style's own line format.
		/// </summary>
		internal static System.Drawing.Pen CreatePen(App.ShapeLines.ShapeLine line)
		{
			return ChartGraphics.GraphicsHelper.CreateDashedPen(line);
		}

		/// <summary>
		/// The brush of a fill kept in the shape style's own fill.
		/// </summary>
		internal static System.Drawing.Brush CreatePathBrush(FillContext fill, System.Drawing.Drawing2D.GraphicsPath path)
		{
			return ChartGraphics.GraphicsHelper.CreatePathBrush(fill, path);
		}

		/// <summary>
		/// Builds a pen from a shape line format. A hidden line gets a pen of Color.Empty, so
		/// callers can still stroke without checking visibility. Otherwise ForeColor and Weight set
		/// up the pen. A nonzero Border skips the dash setup. The compound bands and then the
		/// arrowheads are applied on top, in that order.
		/// </summary>
		internal static System.Drawing.Pen CreatePen(LineFormatting.ShapeLineFormat style)
		{
			if (style.IsLineHidden)
			{
				return new System.Drawing.Pen(System.Drawing.Color.Empty);
			}
			System.Drawing.Pen pen = null;
			// When Border is nonzero the pen stays solid; only the zero case reads Alignment to
			// choose a dash style.
			if (style.Border != 0)
			{
				pen = new System.Drawing.Pen(style.ForeColor, style.Weight);
			}
			else
			{
				pen = new System.Drawing.Pen(style.ForeColor, style.Weight);
				switch (style.Alignment)
				{
				case PanelAlignmentModes.AlignmentMode.Dash:
					// Custom dash lengths are multiples of the pen width, so with Weight 2 this
					// gives 8-unit dashes separated by 8-unit gaps.
					pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
					pen.DashPattern = new float[2] { 4f, 4f };
					break;
				case PanelAlignmentModes.AlignmentMode.DashDot:
					pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
					// Dash, gap, dot, gap: 4, 3, 1 and 3 times the pen width.
					pen.DashPattern = new float[4] { 4f, 3f, 1f, 3f };
					break;
				case PanelAlignmentModes.AlignmentMode.Dot:
					pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
					break;
				// SquareDot, SystemDot and LongDot all map to the plain Dot style; only RoundDot
				// differs, by rounding each dash end.
				case PanelAlignmentModes.AlignmentMode.SquareDot:
					pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
					break;
				case PanelAlignmentModes.AlignmentMode.SystemDot:
					pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
					break;
				case PanelAlignmentModes.AlignmentMode.RoundDot:
					pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
					pen.DashCap = System.Drawing.Drawing2D.DashCap.Round;
					break;
				case PanelAlignmentModes.AlignmentMode.Solid:
					pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
					break;
				case PanelAlignmentModes.AlignmentMode.LongDot:
					pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
					break;
				}
			}
			// Compound arrays divide the pen width into bands, given as fractions from 0 to 1 and
			// read in pairs as the start and end of each drawn band. SingleLine fills the whole
			// width, and a compound type not listed here leaves the pen's default single band.
			switch (style.CompoundType)
			{
			case LineCompoundTypes.CompoundType.SingleLine:
				pen.CompoundArray = new float[2] { 0f, 1f };
				break;
			case LineCompoundTypes.CompoundType.ThickThin:
				// Bands 0–0.2 and 0.4–1: a thin band, a gap of 0.2, then a band three times as
				// wide.
				pen.CompoundArray = new float[4] { 0f, 0.2f, 0.4f, 1f };
				break;
			case LineCompoundTypes.CompoundType.ThinThick:
				// The reverse of ThickThin: a 0.6 band, a 0.2 gap, then a 0.2 band.
				pen.CompoundArray = new float[4] { 0f, 0.6f, 0.8f, 1f };
				break;
			case LineCompoundTypes.CompoundType.Triple:
				// Three bands separated by gaps of one sixth: the two outer bands are each one
				// sixth of the width and the middle one is a third.
				pen.CompoundArray = new float[6] { 0f, 1f / 6f, 1f / 3f, 2f / 3f, 5f / 6f, 1f };
				break;
			}
			// Caps are set last, on the otherwise finished pen; ApplyLineCaps only touches ends
			// whose arrowhead is not None.
			ApplyLineCaps(pen, style);
			return pen;
		}

		private static void ApplyLineCaps(System.Drawing.Pen pen, LineFormatting.ShapeLineFormat style)
		{
			// Begin arrowheads go on the pen's start cap and end arrowheads on its end cap, chosen
			// by the atStart flag passed to ApplyLineCap.
			if (style.BeginArrowhead != ArrowheadStyles.ArrowheadStyle.None)
			{
				ApplyLineCap(pen, style.BeginArrowhead, style.BeginArrowheadWidth, style.BeginArrowheadLength, true, style);
			}
			if (style.EndArrowhead != ArrowheadStyles.ArrowheadStyle.None)
			{
				ApplyLineCap(pen, style.EndArrowhead, style.EndArrowheadWidth, style.EndArrowheadLength, false, style);
			}
		}

		/// <summary>
		/// Creates a GDI+ cap for one line end from the arrowhead kind and its width and length
		/// settings. num is the cap width and num2 its length. Both come from fixed tables, chosen
		/// first by whether the line Weight is at most 1. A cap object of the matching kind is then
		/// built and set as the start or end cap. A kind other than the five listed leaves the pen
		/// unchanged.
		/// </summary>
		private static void ApplyLineCap(System.Drawing.Pen pen, ArrowheadStyles.ArrowheadStyle kind, ArrowheadSizes.ArrowheadSize width, ArrowheadLengths.CapLength length, bool atStart, LineFormatting.ShapeLineFormat style)
		{
			float num = 0f;
			float num2 = 0f;
			// For Weight at most 1 the size depends on kind. Every width branch gives 4 for
			// Triangle, Stealth, Diamond and Oval and 8 for Arrow. The length branches give 4, 4
			// and 6 for the closed shapes and 8, 10 and 10 for Arrow, across Short, Medium and any
			// other length.
			if (style.Weight <= 1f)
			{
				if (width == ArrowheadSizes.ArrowheadSize.Small)
				{
					switch (kind)
					{
					case ArrowheadStyles.ArrowheadStyle.Triangle:
					case ArrowheadStyles.ArrowheadStyle.Stealth:
					case ArrowheadStyles.ArrowheadStyle.Diamond:
					case ArrowheadStyles.ArrowheadStyle.Oval:
						num = 4f;
						break;
					case ArrowheadStyles.ArrowheadStyle.Arrow:
						num = 8f;
						break;
					}
				}
				else if (width == ArrowheadSizes.ArrowheadSize.Medium)
				{
					switch (kind)
					{
					case ArrowheadStyles.ArrowheadStyle.Triangle:
					case ArrowheadStyles.ArrowheadStyle.Stealth:
					case ArrowheadStyles.ArrowheadStyle.Diamond:
					case ArrowheadStyles.ArrowheadStyle.Oval:
						num = 4f;
						break;
					case ArrowheadStyles.ArrowheadStyle.Arrow:
						num = 8f;
						break;
					}
				}
				else
				{
					switch (kind)
					{
					case ArrowheadStyles.ArrowheadStyle.Triangle:
					case ArrowheadStyles.ArrowheadStyle.Stealth:
					case ArrowheadStyles.ArrowheadStyle.Diamond:
					case ArrowheadStyles.ArrowheadStyle.Oval:
						num = 4f;
						break;
					case ArrowheadStyles.ArrowheadStyle.Arrow:
						num = 8f;
						break;
					}
				}
				if (length == ArrowheadLengths.CapLength.Short)
				{
					switch (kind)
					{
					case ArrowheadStyles.ArrowheadStyle.Triangle:
					case ArrowheadStyles.ArrowheadStyle.Stealth:
					case ArrowheadStyles.ArrowheadStyle.Diamond:
					case ArrowheadStyles.ArrowheadStyle.Oval:
						num2 = 4f;
						break;
					case ArrowheadStyles.ArrowheadStyle.Arrow:
						num2 = 8f;
						break;
					}
				}
				else if (length == ArrowheadLengths.CapLength.Medium)
				{
					switch (kind)
					{
					case ArrowheadStyles.ArrowheadStyle.Triangle:
					case ArrowheadStyles.ArrowheadStyle.Stealth:
					case ArrowheadStyles.ArrowheadStyle.Diamond:
					case ArrowheadStyles.ArrowheadStyle.Oval:
						num2 = 4f;
						break;
					case ArrowheadStyles.ArrowheadStyle.Arrow:
						num2 = 10f;
						break;
					}
				}
				else
				{
					switch (kind)
					{
					case ArrowheadStyles.ArrowheadStyle.Triangle:
					case ArrowheadStyles.ArrowheadStyle.Stealth:
					case ArrowheadStyles.ArrowheadStyle.Diamond:
					case ArrowheadStyles.ArrowheadStyle.Oval:
						num2 = 6f;
						break;
					case ArrowheadStyles.ArrowheadStyle.Arrow:
						num2 = 10f;
						break;
					}
				}
			}
			else
			{
				// For heavier lines the kind plays no part: width and length are each 3 for Small
				// or Short and for Medium, and 5 otherwise. Custom caps scale with the pen, so on
				// a Weight 4 line a Large width gives a cap about 20 units wide.
				if (width == ArrowheadSizes.ArrowheadSize.Small)
				{
					num = 3f;
				}
				else if (width == ArrowheadSizes.ArrowheadSize.Medium)
				{
					num = 3f;
				}
				else
				{
					num = 5f;
				}
				if (length == ArrowheadLengths.CapLength.Short)
				{
					num2 = 3f;
				}
				else if (length == ArrowheadLengths.CapLength.Medium)
				{
					num2 = 3f;
				}
				else
				{
					num2 = 5f;
				}
			}
			switch (kind)
			{
			case ArrowheadStyles.ArrowheadStyle.Triangle:
			{
				// AdjustableArrowCap takes width, then height, so num spans the base and num2 the
				// depth; the cap is filled by default.
				System.Drawing.Drawing2D.AdjustableArrowCap adjustableArrowCap = new System.Drawing.Drawing2D.AdjustableArrowCap(num, num2);
				if (atStart)
				{
					pen.CustomStartCap = adjustableArrowCap;
				}
				else
				{
					pen.CustomEndCap = adjustableArrowCap;
				}
				break;
			}
			case ArrowheadStyles.ArrowheadStyle.Stealth:
			{
				System.Drawing.Drawing2D.AdjustableArrowCap adjustableArrowCap = new System.Drawing.Drawing2D.AdjustableArrowCap(num, num2);
				// A MiddleInset of 0.9 pushes the centre of the base toward the tip, giving a
				// notched stealth outline instead of a flat-based triangle.
				adjustableArrowCap.MiddleInset = 0.9f;
				if (atStart)
				{
					pen.CustomStartCap = adjustableArrowCap;
				}
				else
				{
					pen.CustomEndCap = adjustableArrowCap;
				}
				break;
			}
			case ArrowheadStyles.ArrowheadStyle.Diamond:
			{
				System.Drawing.Drawing2D.GraphicsPath graphicsPath = new System.Drawing.Drawing2D.GraphicsPath();
				// The diamond's vertices sit half the width left and right of the origin and half
				// the length above and below it, so the line endpoint is at the diamond's centre.
				// Example: num 4 and num2 6 give (-2,0), (0,-3), (2,0) and (0,3).
				System.Drawing.PointF[] points = new System.Drawing.PointF[4]
				{
					new System.Drawing.PointF((0f - num) / 2f, 0f),
					new System.Drawing.PointF(0f, (0f - num2) / 2f),
					new System.Drawing.PointF(num / 2f, 0f),
					new System.Drawing.PointF(0f, num2 / 2f)
				};
				graphicsPath.AddPolygon(points);
				// Passing the path as the fill path and null as the stroke path makes the diamond
				// solid.
				System.Drawing.Drawing2D.CustomLineCap customLineCap = new System.Drawing.Drawing2D.CustomLineCap(graphicsPath, null);
				if (atStart)
				{
					pen.CustomStartCap = customLineCap;
				}
				else
				{
					pen.CustomEndCap = customLineCap;
				}
				break;
			}
			case ArrowheadStyles.ArrowheadStyle.Oval:
			{
				System.Drawing.Drawing2D.GraphicsPath graphicsPath = new System.Drawing.Drawing2D.GraphicsPath();
				// The ellipse's rectangle is centred on the origin, so the oval is centred on the
				// line endpoint; num 4 and num2 6 give the rectangle (-2,-3,4,6).
				System.Drawing.RectangleF rect = new System.Drawing.RectangleF((0f - num) / 2f, (0f - num2) / 2f, num, num2);
				graphicsPath.AddEllipse(rect);
				System.Drawing.Drawing2D.CustomLineCap customLineCap = new System.Drawing.Drawing2D.CustomLineCap(graphicsPath, null);
				if (atStart)
				{
					pen.CustomStartCap = customLineCap;
				}
				else
				{
					pen.CustomEndCap = customLineCap;
				}
				break;
			}
			case ArrowheadStyles.ArrowheadStyle.Arrow:
			{
				// Half a unit is added to each size before the open arrow is built. Example:
				// Weight 1, Medium width and Long length give 8 and 10, which become 8.5 and 10.5,
				// so the two strokes run from (4.25,-10.5) and (-4.25,-10.5) to the origin.
				num += 0.5f;
				num2 += 0.5f;
				System.Drawing.Drawing2D.GraphicsPath graphicsPath = new System.Drawing.Drawing2D.GraphicsPath();
				graphicsPath.AddLine(new System.Drawing.PointF(num / 2f, 0f - num2), new System.Drawing.PointF(0f, 0f));
				graphicsPath.AddLine(new System.Drawing.PointF((0f - num) / 2f, 0f - num2), new System.Drawing.PointF(0f, 0f));
				// A null fill path with a stroke path makes an outline-only V. The round join and
				// round stroke caps soften where the two arms meet and end, and the flat base cap
				// joins the V to the line.
				System.Drawing.Drawing2D.CustomLineCap customLineCap = new System.Drawing.Drawing2D.CustomLineCap(null, graphicsPath);
				customLineCap.BaseCap = System.Drawing.Drawing2D.LineCap.Flat;
				customLineCap.StrokeJoin = System.Drawing.Drawing2D.LineJoin.Round;
				customLineCap.SetStrokeCaps(System.Drawing.Drawing2D.LineCap.Round, System.Drawing.Drawing2D.LineCap.Round);
				if (atStart)
				{
					pen.CustomStartCap = customLineCap;
				}
				else
				{
					pen.CustomEndCap = customLineCap;
				}
				break;
			}
			}
		}

		/// <summary>
		/// Draws a shape's label, switching anti-aliasing on first for both paths. When the shape
		/// carries text runs they take priority, and the text, format, font, colour and alignment
		/// arguments go unused. Otherwise non-empty text goes to DrawPlainLabel with a rotation
		/// angle taken from format, and null or empty text draws nothing.
		/// </summary>
		internal static void DrawLabel(RenderTargets.RenderContext context, Styling4.ShapeStyle shape, System.Drawing.RectangleF bounds, string text, LabelTextDirections.LabelTextDirection format, System.Drawing.Font font, System.Drawing.Color color, ShapeKind.LabelAlignment horizontal, ShapeKind.LabelAlignment vertical)
		{
			context.SetSmoothingMode(System.Drawing.Drawing2D.SmoothingMode.AntiAlias);
			if (shape.GetTextRuns().Count > 0)
			{
				DrawRichLabel(context, shape, bounds);
			}
			else if (text != null && text != "")
			{
				int num = 0;
				// Vertical270 maps to -90, Vertical to 90, and Horizontal, Stacked and any other
				// value to 0. DrawPlainLabel rotates by the negated angle, so Vertical text turns
				// a quarter turn counter-clockwise on screen.
				switch (format)
				{
				default:
					num = 0;
					break;
				case LabelTextDirections.LabelTextDirection.Vertical270:
					num = -90;
					break;
				case LabelTextDirections.LabelTextDirection.Vertical:
					num = 90;
					break;
				case LabelTextDirections.LabelTextDirection.Horizontal:
					num = 0;
					break;
				case LabelTextDirections.LabelTextDirection.Stacked:
					num = 0;
					break;
				}
				DrawPlainLabel(context, shape, bounds, text, num, font, color, horizontal, vertical);
			}
		}

		/// <summary>
		/// Lays out and draws the shape's text runs. The format options come from the shape's
		/// trimming, alignment and direction. For Vertical text the box width is replaced by the
		/// measured one-line width of the shape's text before the layout is built. For either
		/// vertical direction the context is given a rotation about the box centre, plus a
		/// translation chosen by the vertical and horizontal alignment pair, before layout.Draw
		/// paints.
		/// </summary>
		private static void DrawRichLabel(RenderTargets.RenderContext context, Styling4.ShapeStyle shape, System.Drawing.RectangleF bounds)
		{
			TextFormatting.TextFormatOptions options = new TextFormatting.TextFormatOptions();
			options.SetFormatFlags(shape.GetTrimming());
			// Alignments pass through ToStringAlignment, so Justify reaches the layout as Near.
			options.SetHorizontalAlignment(ToStringAlignment(shape.GetHorizontalAlignment()));
			options.SetPrefixMode(shape.GetTextDirection());
			options.SetVerticalAlignment(ToStringAlignment(shape.GetVerticalAlignment()));
			if (shape.GetTextDirection() == LabelTextDirections.LabelTextDirection.Vertical)
			{
				// The very large layout size, about 2^31 on each side, lets the text measure
				// without wrapping, so Width is the full line length.
				System.Drawing.SizeF sizeF = ChartGraphics.GraphicsHelper.MeasureText(context, shape.GetText(), shape.GetFont(), new System.Drawing.SizeF(2.1474836E+09f, 2.1474836E+09f));
				bounds = new System.Drawing.RectangleF(bounds.X, bounds.Y, sizeF.Width, bounds.Height);
			}
			// The layout is built from bounds after the Vertical width change, so the measured
			// width is what governs wrapping.
			WrappedTextLayout.TextFlowLayout layout = new WrappedTextLayout.TextFlowLayout(bounds, options, shape.GetTextRuns(), shape.GetFont());
			ShapeKind.LabelAlignment vertical = shape.GetVerticalAlignment();
			ShapeKind.LabelAlignment horizontal = shape.GetHorizontalAlignment();
			if (shape.GetTextDirection() == LabelTextDirections.LabelTextDirection.Vertical || shape.GetTextDirection() == LabelTextDirections.LabelTextDirection.Vertical270)
			{
				// Vertical rotates by -90 degrees and Vertical270 by +90, which are the same
				// directions DrawPlainLabel produces with RotateTransform(-angle).
				float x = -90f;
				if (shape.GetTextDirection() == LabelTextDirections.LabelTextDirection.Vertical270)
				{
					x = 90f;
				}
				// The centre is truncated to whole units; bounds of (10.7, 20, 40, 100) give (30,
				// 70).
				System.Drawing.Point point = new System.Drawing.Point((int)(bounds.Left + bounds.Width / 2f), (int)(bounds.Top + bounds.Height / 2f));
				System.Drawing.Drawing2D.Matrix matrix = new System.Drawing.Drawing2D.Matrix();
				// RotateAt and Translate prepend by default, so each translation below is given in
				// the text's own unrotated frame and is turned by the rotation along with it.
				matrix.RotateAt(x, new System.Drawing.PointF(point.X, point.Y));
				if (vertical == ShapeKind.LabelAlignment.Center && horizontal == ShapeKind.LabelAlignment.Center)
				{
					// Example: bounds (10,20,40,100) give the centre (30,70); with a shape width
					// of 40 the shift is -(30 - 20) = -10 across the rotated text.
					matrix.Translate(0f, 0f - ((float)point.X - shape.GetWidth() / 2f));
				}
				else if (vertical == ShapeKind.LabelAlignment.Top && horizontal == ShapeKind.LabelAlignment.Center)
				{
					// The top-aligned cases take 5 more off the second offset than the matching
					// centre cases.
					matrix.Translate(bounds.Height / 2f - bounds.Width / 2f, bounds.Height / 2f - ((float)point.X - shape.GetWidth() / 2f) - 5f);
				}
				else if (vertical == ShapeKind.LabelAlignment.Top && horizontal == ShapeKind.LabelAlignment.Left)
				{
					matrix.Translate(bounds.Height / 2f - bounds.Width / 4f, bounds.Height / 2f - (float)point.X - 5f);
				}
				else if (vertical == ShapeKind.LabelAlignment.Top && horizontal == ShapeKind.LabelAlignment.Right)
				{
					// Several alignment pairs choose a different offset depending on whether the
					// shape is wider than the text box, because the Vertical case narrowed the box
					// to the measured text width.
					if (shape.GetWidth() > bounds.Width)
					{
						matrix.Translate(bounds.Height / 2f - bounds.Width / 2f, shape.GetHeight() / 2f + shape.GetWidth() / 2f);
					}
					else
					{
						matrix.Translate(bounds.Height / 2f - bounds.Width / 2f, shape.GetHeight() / 2f - shape.GetWidth() / 2f);
					}
				}
				else if (vertical == ShapeKind.LabelAlignment.Top && horizontal == ShapeKind.LabelAlignment.Justify)
				{
					matrix.Translate(bounds.Height / 2f - bounds.Width / 4f, bounds.Height / 2f - (float)point.X - 5f);
				}
				else if (vertical == ShapeKind.LabelAlignment.Center && horizontal == ShapeKind.LabelAlignment.Left)
				{
					matrix.Translate(0f, 0f - ((float)point.X - bounds.Left));
				}
				else if (vertical == ShapeKind.LabelAlignment.Center && horizontal == ShapeKind.LabelAlignment.Right)
				{
					matrix.Translate(0f, 0f - ((float)point.X - shape.GetWidth() + bounds.Left));
				}
				else if (vertical == ShapeKind.LabelAlignment.Center && horizontal == ShapeKind.LabelAlignment.Justify)
				{
					matrix.Translate(0f, 0f - ((float)point.X - bounds.Left));
				}
				else if (vertical == ShapeKind.LabelAlignment.Bottom && horizontal == ShapeKind.LabelAlignment.Left)
				{
					if (bounds.Width > shape.GetWidth())
					{
						matrix.Translate(0f - (bounds.Height / 2f - bounds.Width / 2f), 0f - (bounds.Height / 2f + shape.GetWidth()));
					}
					else
					{
						matrix.Translate(0f - (bounds.Height / 2f - bounds.Width / 2f), 0f - (bounds.Height / 2f + bounds.Width / 2f - bounds.Left));
					}
				}
				else if (vertical == ShapeKind.LabelAlignment.Bottom && horizontal == ShapeKind.LabelAlignment.Center)
				{
					if (bounds.Width > shape.GetWidth())
					{
						matrix.Translate(0f - (bounds.Height / 2f - bounds.Width / 2f), 0f - (bounds.Height / 2f + shape.GetWidth() / 2f - bounds.Left));
					}
					else
					{
						matrix.Translate(0f - (bounds.Height / 2f - bounds.Width / 2f), 0f - (bounds.Height / 2f - (shape.GetWidth() / 2f - bounds.Width / 2f) - bounds.Left));
					}
				}
				else if (vertical == ShapeKind.LabelAlignment.Bottom && horizontal == ShapeKind.LabelAlignment.Right)
				{
					if (bounds.Width > shape.GetWidth())
					{
						matrix.Translate(0f - (bounds.Height / 2f - shape.GetWidth()), 0f - (bounds.Height / 2f + shape.GetWidth() / 2f + bounds.Left));
					}
					else
					{
						matrix.Translate(0f - (bounds.Height / 2f - (shape.GetWidth() - bounds.Width + 10f)), 0f - (bounds.Height / 2f - shape.GetWidth() / 2f - bounds.Left));
					}
				}
				else if (vertical == ShapeKind.LabelAlignment.Bottom && horizontal == ShapeKind.LabelAlignment.Justify)
				{
					if (bounds.Width > shape.GetWidth())
					{
						matrix.Translate(0f - (bounds.Height / 2f - bounds.Width / 2f), 0f - (bounds.Height / 2f + shape.GetWidth()));
					}
					else
					{
						matrix.Translate(0f - (bounds.Height / 2f - bounds.Width / 2f), 0f - (bounds.Height / 2f + bounds.Width / 2f - bounds.Left));
					}
				}
				else if (vertical == ShapeKind.LabelAlignment.Justify && horizontal == ShapeKind.LabelAlignment.Left)
				{
					// Justify rows shift by the centre minus half the box height on the first
					// axis, and by the centre minus half the box width on the second.
					matrix.Translate((float)point.X - bounds.Height / 2f, (float)point.Y - bounds.Width / 2f);
				}
				else if (vertical == ShapeKind.LabelAlignment.Justify && horizontal == ShapeKind.LabelAlignment.Center)
				{
					if (shape.GetWidth() < bounds.Width)
					{
						matrix.Translate((float)point.X - bounds.Height / 2f, (float)point.Y - shape.GetWidth() / 2f);
					}
					else
					{
						float num = (shape.GetWidth() - bounds.Width) / 4f;
						// A quarter of the extra shape width: with a shape width of 60 and a box
						// width of 20, num is 10, moving 10 one way on the first axis and 10 the
						// other way on the second.
						matrix.Translate((float)point.X - bounds.Height / 2f - num, (float)point.Y + num);
					}
				}
				else if (vertical == ShapeKind.LabelAlignment.Justify && horizontal == ShapeKind.LabelAlignment.Right)
				{
					if (shape.GetWidth() < bounds.Width)
					{
						matrix.Translate((float)point.X - bounds.Height / 2f, bounds.Height / 2f - bounds.Width / 2f + shape.GetWidth() / 2f);
					}
					else
					{
						float num2 = shape.GetWidth() - bounds.Width;
						matrix.Translate((float)point.X - bounds.Height / 2f - num2, (float)point.Y + shape.GetWidth() / 2f);
					}
				}
				else if (vertical == ShapeKind.LabelAlignment.Justify && horizontal == ShapeKind.LabelAlignment.Justify)
				{
					matrix.Translate((float)point.X - bounds.Height / 2f, (float)point.Y - bounds.Width / 2f);
				}
				// The combined rotation and translation are multiplied into the context; unlike
				// DrawPlainLabel, this method makes no ResetTransform call after drawing.
				context.MultiplyTransform(matrix);
			}
			// Horizontal and Stacked rich text draws with whatever transform the context already
			// had.
			layout.Draw(context);
		}

		/// <summary>
		/// Draws a plain string. It measures the text with MeasureText. It then either narrows
		/// bounds to a 12-unit column for Stacked text or maps the alignments onto the
		/// StringFormat. Finally it draws straight, rotated by a quarter turn, or rotated by some
		/// other angle around the box centre. The rotated branches call ResetTransform afterwards.
		/// </summary>
		private static void DrawPlainLabel(RenderTargets.RenderContext context, Styling4.ShapeStyle shape, System.Drawing.RectangleF bounds, string text, int angle, System.Drawing.Font font, System.Drawing.Color color, ShapeKind.LabelAlignment horizontal, ShapeKind.LabelAlignment vertical)
		{
			System.Drawing.StringFormat stringFormat = new System.Drawing.StringFormat(System.Drawing.StringFormat.GenericTypographic);
			// LineLimit keeps only whole lines inside the layout rectangle, so a partly clipped
			// last line is not drawn.
			stringFormat.FormatFlags |= System.Drawing.StringFormatFlags.LineLimit;
			// Measured once against an unbounded size; the Stacked branch uses this width to
			// estimate the column height.
			System.Drawing.SizeF sizeF = MeasureText(context, text, font, new System.Drawing.SizeF(2.1474836E+09f, 2.1474836E+09f));
			if (shape.GetTextDirection() == LabelTextDirections.LabelTextDirection.Stacked)
			{
				// Stacked text goes into a column a fixed 12 units wide, whatever the font size.
				float columnWidth = 12f;
				int length = text.Length;
				// num counts the character slots plus the gaps between them, 2n-1, and num2 scales
				// the average character width by that count. Example: "ABC" measuring 24 wide
				// gives an average of 8, num 5 and an estimated height of 40. The length is at
				// least 1 because DrawLabel filters out empty text.
				int num = length * 2 - 1;
				float num2 = sizeF.Width / (float)length * (float)num;
				if (vertical == ShapeKind.LabelAlignment.Center && horizontal == ShapeKind.LabelAlignment.Center)
				{
					// Horizontal positions use bounds.Width only. With a Width of 100, Center puts
					// the column's left edge at 44, Right at 94 and Justify at 88.
					bounds = new System.Drawing.RectangleF(bounds.Width / 2f - columnWidth / 2f, bounds.Y, columnWidth, bounds.Height);
				}
				else if (vertical == ShapeKind.LabelAlignment.Top && horizontal == ShapeKind.LabelAlignment.Left)
				{
					bounds = new System.Drawing.RectangleF(bounds.X, bounds.Y, columnWidth, bounds.Height);
				}
				else if (vertical == ShapeKind.LabelAlignment.Top && horizontal == ShapeKind.LabelAlignment.Center)
				{
					bounds = new System.Drawing.RectangleF(bounds.Width / 2f - columnWidth / 2f, bounds.Y, columnWidth, bounds.Height);
				}
				else if (vertical == ShapeKind.LabelAlignment.Top && horizontal == ShapeKind.LabelAlignment.Right)
				{
					bounds = new System.Drawing.RectangleF(bounds.Width - columnWidth / 2f, bounds.Y, columnWidth, bounds.Height);
				}
				else if (vertical == ShapeKind.LabelAlignment.Top && horizontal == ShapeKind.LabelAlignment.Justify)
				{
					bounds = new System.Drawing.RectangleF(bounds.Width - columnWidth, bounds.Y, columnWidth, bounds.Height);
				}
				else if (vertical == ShapeKind.LabelAlignment.Center && horizontal == ShapeKind.LabelAlignment.Left)
				{
					// Centre rows start the column at half the height minus half the estimated
					// text height. With a Height of 100 and an estimate of 40 the column begins at
					// 30 and keeps its full original height.
					bounds = new System.Drawing.RectangleF(bounds.X, bounds.Height / 2f - num2 / 2f, columnWidth, bounds.Height);
				}
				else if (vertical == ShapeKind.LabelAlignment.Center && horizontal == ShapeKind.LabelAlignment.Right)
				{
					bounds = new System.Drawing.RectangleF(bounds.Width - columnWidth / 2f, bounds.Height / 2f - num2 / 2f, columnWidth, bounds.Height);
				}
				else if (vertical == ShapeKind.LabelAlignment.Center && horizontal == ShapeKind.LabelAlignment.Justify)
				{
					bounds = new System.Drawing.RectangleF(bounds.Width - columnWidth, bounds.Height / 2f - num2 / 2f, columnWidth, bounds.Height);
				}
				else if (vertical == ShapeKind.LabelAlignment.Bottom && horizontal == ShapeKind.LabelAlignment.Left)
				{
					// Bottom rows start the column at half the box height.
					bounds = new System.Drawing.RectangleF(bounds.X, bounds.Height / 2f, columnWidth, bounds.Height);
				}
				else if (vertical == ShapeKind.LabelAlignment.Bottom && horizontal == ShapeKind.LabelAlignment.Center)
				{
					bounds = new System.Drawing.RectangleF(bounds.Width / 2f - columnWidth / 2f, bounds.Height / 2f, columnWidth, bounds.Height);
				}
				else if (vertical == ShapeKind.LabelAlignment.Bottom && horizontal == ShapeKind.LabelAlignment.Right)
				{
					bounds = new System.Drawing.RectangleF(bounds.Width - columnWidth / 2f, bounds.Height / 2f, columnWidth, bounds.Height);
				}
				else if (vertical == ShapeKind.LabelAlignment.Bottom && horizontal == ShapeKind.LabelAlignment.Justify)
				{
					bounds = new System.Drawing.RectangleF(bounds.Width - columnWidth, bounds.Height / 2f, columnWidth, bounds.Height);
				}
				else if (vertical == ShapeKind.LabelAlignment.Justify && horizontal == ShapeKind.LabelAlignment.Left)
				{
					bounds = new System.Drawing.RectangleF(bounds.X, bounds.Y, columnWidth, bounds.Height);
				}
				else if (vertical == ShapeKind.LabelAlignment.Justify && horizontal == ShapeKind.LabelAlignment.Center)
				{
					bounds = new System.Drawing.RectangleF(bounds.Width / 2f - columnWidth / 2f, bounds.Y, columnWidth, bounds.Height);
				}
				else if (vertical == ShapeKind.LabelAlignment.Justify && horizontal == ShapeKind.LabelAlignment.Right)
				{
					bounds = new System.Drawing.RectangleF(bounds.Width - columnWidth / 2f, bounds.Y, columnWidth, bounds.Height);
				}
				else if (vertical == ShapeKind.LabelAlignment.Justify && horizontal == ShapeKind.LabelAlignment.Justify)
				{
					bounds = new System.Drawing.RectangleF(bounds.Width - columnWidth, bounds.Y, columnWidth, bounds.Height);
				}
			}
			else
			{
				// Non-stacked text is positioned through the StringFormat; Stacked text leaves
				// Alignment and LineAlignment at the typographic defaults.
				stringFormat.Alignment = ToStringAlignment(horizontal);
				stringFormat.LineAlignment = ToStringAlignment(vertical);
			}
			// Only the magnitude chooses the branch, but the sign still drives
			// RotateTransform(-angle), so 90 and -90 share the swapped-box code while rotating in
			// opposite directions.
			switch (Math.Abs(angle))
			{
			case 90:
			{
				// Moving the origin to the box centre before rotating makes the text turn about
				// that centre.
				context.TranslateTransform(bounds.Left + bounds.Width / 2f, bounds.Top + bounds.Height / 2f);
				context.RotateTransform(-angle);
				// After a quarter turn the box's width and height swap, and the new rectangle is
				// centred on the origin. Example: a box 40 wide and 100 high becomes
				// (-50,-20,100,40).
				bounds = new System.Drawing.RectangleF((0f - bounds.Height) / 2f, (0f - bounds.Width) / 2f, bounds.Height, bounds.Width);
				context.DrawString(text, font, new System.Drawing.SolidBrush(color), bounds, stringFormat);
				context.ResetTransform();
				break;
			}
			default:
			{
				// For other angles the text may be as long as the box diagonal, for example 50 for
				// a 30 by 40 box. NoWrap replaces all earlier flags, LineLimit included, so the
				// string is measured as one line and centred on the rotated origin.
				double num5 = Math.Sqrt(Math.Pow(bounds.Width, 2.0) + Math.Pow(bounds.Height, 2.0));
				stringFormat.FormatFlags = System.Drawing.StringFormatFlags.NoWrap;
				System.Drawing.SizeF sizeF2 = context.MeasureString(text, font, (int)num5, stringFormat);
				context.TranslateTransform(bounds.Left + bounds.Width / 2f, bounds.Top + bounds.Height / 2f);
				context.RotateTransform(-angle);
				System.Drawing.RectangleF rect = new System.Drawing.RectangleF((0f - sizeF2.Width) / 2f, (0f - sizeF2.Height) / 2f, sizeF2.Width, sizeF2.Height);
				context.DrawString(text, font, new System.Drawing.SolidBrush(color), rect, stringFormat);
				context.ResetTransform();
				break;
			}
			case 0:
				// Angle 0 draws into bounds with no change to the transform.
				context.DrawString(text, font, new System.Drawing.SolidBrush(color), bounds, stringFormat);
				break;
			}
		}

		/// <summary>
		/// Maps a label alignment onto StringAlignment for either axis: Left and Top become Near,
		/// Right and Bottom become Far, Center stays Center, and any other value, such as Justify,
		/// falls back to Near.
		/// </summary>
		public static System.Drawing.StringAlignment ToStringAlignment(ShapeKind.LabelAlignment alignment)
		{
			switch (alignment)
			{
			case ShapeKind.LabelAlignment.Center:
				return System.Drawing.StringAlignment.Center;
			case ShapeKind.LabelAlignment.Left:
			case ShapeKind.LabelAlignment.Top:
				return System.Drawing.StringAlignment.Near;
			case ShapeKind.LabelAlignment.Bottom:
			case ShapeKind.LabelAlignment.Right:
				return System.Drawing.StringAlignment.Far;
			}
			return System.Drawing.StringAlignment.Near;
		}

		/// <summary>
		/// Rounds toward positive infinity before truncating: 12.1 gives 13 and -1.5 gives -1.
		/// </summary>
		internal static int CeilingInt(double value)
		{
			return (int)Math.Ceiling(value);
		}

		/// <summary>
		/// Measures text width more tightly than MeasureString does. Null or empty text returns
		/// zero width with the ceiling of the font height. Text containing a digit is measured by
		/// padding it with a zero on each side and subtracting the width of the two zeros. Other
		/// text is measured, then drawn right-aligned into a small white bitmap so that blank
		/// trailing columns can be counted off by scanning pixels from the right.
		/// </summary>
		public static System.Drawing.SizeF MeasureText(RenderTargets.RenderContext context, string text, System.Drawing.Font font, System.Drawing.SizeF layoutSize)
		{
			int num = CeilingInt(context.GetMeasurer().GetFontHeight(font));
			if (text == null || text.Length == 0)
			{
				return new System.Drawing.SizeF(0f, num);
			}
			// Any text with at least one digit takes the padded-measuring branch.
			System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("[0-9]+");
			if (regex.IsMatch(text) || regex.IsMatch(text.Substring(text.Length - 1)))
			{
				System.Drawing.SizeF sizeF2 = context.MeasureString(text, font, new System.Drawing.PointF(0f, 0f), new System.Drawing.StringFormat(System.Drawing.StringFormatFlags.MeasureTrailingSpaces));
				// A height above 1.5 font heights means the text spans several lines, so the raw
				// measurement is returned as it is.
				if (sizeF2.Height > (float)num * 1.5f)
				{
					return sizeF2;
				}
				string str = "0";
				string padded = str + text + str;
				System.Drawing.SizeF hugeSize = new System.Drawing.SizeF(2.1474836E+09f, 2.1474836E+09f);
				System.Drawing.StringFormat measureFormat = new System.Drawing.StringFormat(System.Drawing.StringFormat.GenericTypographic);
				measureFormat.FormatFlags |= System.Drawing.StringFormatFlags.MeasureTrailingSpaces;
				System.Drawing.SizeF sizeF3 = context.MeasureString(str, font, hugeSize, measureFormat);
				System.Drawing.SizeF sizeF4 = context.MeasureString(padded, font, hugeSize, measureFormat);
				// The width is the padded width minus two single zeros, which cancels the
				// padding's side bearings. Example: "12" padded to "0120" measuring 28, with "0"
				// measuring 7, gives 14. If the difference is zero or negative, a fifth of the
				// font height is used instead.
				float num7 = ((sizeF4.Width - 2f * sizeF3.Width > 0f) ? (sizeF4.Width - 2f * sizeF3.Width) : ((float)num / 5f));
				return new System.Drawing.SizeF(num7, sizeF2.Height);
			}
			System.Drawing.StringFormat stringFormat = new System.Drawing.StringFormat(System.Drawing.StringFormat.GenericTypographic);
			stringFormat.FormatFlags |= System.Drawing.StringFormatFlags.MeasureTrailingSpaces;
			System.Drawing.SizeF sizeF = context.MeasureString(text, font, layoutSize, stringFormat);
			bool flag = false;
			// Single-line text gets a trailing space and a layout one font height wider, and is
			// measured again; the flag switches the pixel scan below to its single-row form.
			if (sizeF.Height < (float)num * 1.5f)
			{
				text += " ";
				layoutSize.Width += num;
				sizeF = context.MeasureString(text, font, layoutSize, stringFormat);
				flag = true;
			}
			int num2 = CeilingInt(sizeF.Height);
			// Results less than 1 unit high or wide, or a NaN width, are returned unchanged, since
			// a bitmap needs a positive size.
			if (num2 < 1 || !(sizeF.Width >= 1f))
			{
				return sizeF;
			}
			// The bitmap covers only the right end of the text: a tenth of its width, but at least
			// 10 pixels. Example: a width of 240 gives 24 columns.
			int val = (int)(sizeF.Width * 0.1);
			val = Math.Max(10, val);
			// The bitmap is as tall as the rounded-up text height, so whole glyphs fit vertically.
			System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(val, num2);
			System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap);
			float num3 = CeilingInt(sizeF.Width);
			if (!flag)
			{
				graphics.Clear(System.Drawing.Color.White);
				// The layout rectangle ends exactly at the bitmap's right edge, so the right side
				// of the last drawn glyph falls inside the scanned strip.
				System.Drawing.RectangleF layoutRectangle = new System.Drawing.RectangleF((float)val - num3, 0f, num3, num2);
				graphics.DrawString(text, font, System.Drawing.Brushes.Black, layoutRectangle, stringFormat);
				// Walks the columns from right to left, taking one unit off the width for each
				// one. At the first column with any non-white pixel (red channel below 255) the
				// unit is given back and the scan stops. Example: a width of 100 with 3 blank
				// columns before the ink ends at 97.
				for (int num4 = val - 1; num4 >= 0; num4--)
				{
					num3 -= 1f;
					bool inked = false;
					for (int num5 = 0; num5 < num2; num5++)
					{
						if (bitmap.GetPixel(num4, num5).R != byte.MaxValue)
						{
							inked = true;
							break;
						}
					}
					if (inked)
					{
						num3 += 1f;
						break;
					}
				}
			}
			else
			{
				graphics.Clear(System.Drawing.Color.White);
				// The single-line branch draws at a point rather than into a rectangle, and tests
				// only the pixel row at half the font height.
				graphics.DrawString(text, font, System.Drawing.Brushes.Black, (float)val - num3, 0f, stringFormat);
				// Each column tested here takes one unit off, the inked one included: 3 blank
				// columns followed by ink take 4 off a width of 100, giving 96. If no column has
				// ink, the full bitmap width comes off.
				for (int num6 = val - 1; num6 >= 0; num6--)
				{
					num3 -= 1f;
					if (bitmap.GetPixel(num6, num / 2).R != byte.MaxValue)
					{
						break;
					}
				}
			}
			// Both GDI objects are released before returning; the result depends only on num3 and
			// num2.
			if (bitmap != null)
			{
				bitmap.Dispose();
			}
			if (graphics != null)
			{
				graphics.Dispose();
			}
			// The width is the trimmed ceiling of the measured width and the height is the ceiling
			// of the measured height, so both are whole numbers.
			return new System.Drawing.SizeF(num3, num2);
		}

		/// <summary>
		/// A quarter of the font's Size, in the font's own unit; a 10-point font gives 2.5.
		/// </summary>
		internal static float GetFontQuarterSize(System.Drawing.Font font)
		{
			return (float)((double)font.Size / 4.0);
		}

		/// <summary>
		/// Bounding rectangle of a straight connector line including its arrowheads. It starts from
		/// the four shape corners, and if the line is hidden those corners alone decide the result.
		/// Otherwise, for each end it works out the arrowhead width and length as multiples of
		/// Weight, finds where the cap base sits along the diagonal, and adds two points half a
		/// width either side of that base, across the line. Diamond and Oval ends also add a tip
		/// point beyond the corner, and GetPointsBounds bounds everything.
		/// </summary>
		internal static System.Drawing.RectangleF GetLinePathBounds(Styling4.ShapeStyle shape)
		{
			LineFormatting.ShapeLineFormat style = shape.GetLineFormat();
			System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
			arrayList.Add(new System.Drawing.PointF(shape.GetLeft(), shape.GetTop()));
			arrayList.Add(new System.Drawing.PointF(shape.GetLeft(), shape.GetBounds().Bottom));
			arrayList.Add(new System.Drawing.PointF(shape.GetBounds().Right, shape.GetTop()));
			arrayList.Add(new System.Drawing.PointF(shape.GetBounds().Right, shape.GetBounds().Bottom));
			if (style.IsLineHidden)
			{
				return GetPointsBounds(ToPointArray(arrayList));
			}
			float lineWidth = style.Weight;
			float startWidth = 0f;
			float startLength = 0f;
			// Begin lengths: Short is 3, Medium 4 and Long 6 times Weight; any other value leaves
			// 0.
			switch (style.BeginArrowheadLength)
			{
			case ArrowheadLengths.CapLength.Short:
				startLength = 3f * lineWidth;
				break;
			case ArrowheadLengths.CapLength.Medium:
				startLength = 4f * lineWidth;
				break;
			case ArrowheadLengths.CapLength.Long:
				startLength = 6f * lineWidth;
				break;
			}
			// Begin widths: Small is 5, Medium 4 and Large 6 times Weight.
			switch (style.BeginArrowheadWidth)
			{
			case ArrowheadSizes.ArrowheadSize.Small:
				startWidth = 5f * lineWidth;
				break;
			case ArrowheadSizes.ArrowheadSize.Medium:
				startWidth = 4f * lineWidth;
				break;
			case ArrowheadSizes.ArrowheadSize.Large:
				startWidth = 6f * lineWidth;
				break;
			}
			// An open Arrow adds two line weights to each size. Example: Weight 2 with Medium
			// length and width gives 8 and 8, which become 12 and 12.
			if (style.BeginArrowhead == ArrowheadStyles.ArrowheadStyle.Arrow)
			{
				startWidth += 2f * lineWidth;
				startLength += 2f * lineWidth;
			}
			// num5 is the diagonal length. Triangle, Stealth and Arrow move the cap base inward by
			// the cap length projected onto each axis. Example: a 30 by 40 shape has a diagonal of
			// 50, so a length of 12 gives offsets of 7.2 and 9.6. A shape with zero width and
			// height has a zero diagonal, which makes these offsets NaN.
			double num5 = Math.Sqrt(Math.Pow(shape.GetWidth(), 2.0) + Math.Pow(shape.GetHeight(), 2.0));
			double num6 = 0.0;
			double num7 = 0.0;
			switch (style.BeginArrowhead)
			{
			case ArrowheadStyles.ArrowheadStyle.Triangle:
			case ArrowheadStyles.ArrowheadStyle.Stealth:
			case ArrowheadStyles.ArrowheadStyle.Arrow:
				num6 = shape.GetWidth() * startLength / num5;
				num7 = shape.GetHeight() * startLength / num5;
				break;
			}
			// PresetType selects which corner the line starts from. Values 1 and 2 start at the
			// left, and 1 and 4 start at the top.
			double num8 = ((shape.PresetType == 1 || shape.PresetType == 2) ? (shape.GetLeft() + num6) : (shape.GetBounds().Right - num6));
			double num9 = ((shape.PresetType == 1 || shape.PresetType == 4) ? (shape.GetTop() + num7) : (shape.GetBounds().Bottom - num7));
			double num10;
			double num11;
			double num12;
			double num13;
			// Start and far corners by PresetType: 1 and any value not listed run top-left to
			// bottom-right, 2 runs bottom-left to top-right, 3 bottom-right to top-left, and 4
			// top-right to bottom-left.
			switch (shape.PresetType)
			{
			default:
				num10 = shape.GetBounds().X;
				num11 = shape.GetBounds().Y;
				num12 = shape.GetBounds().Right;
				num13 = shape.GetBounds().Bottom;
				break;
			case 1:
				num10 = shape.GetBounds().X;
				num11 = shape.GetBounds().Y;
				num12 = shape.GetBounds().Right;
				num13 = shape.GetBounds().Bottom;
				break;
			case 2:
				num10 = shape.GetBounds().X;
				num11 = shape.GetBounds().Bottom;
				num12 = shape.GetBounds().Right;
				num13 = shape.GetBounds().Y;
				break;
			case 3:
				num10 = shape.GetBounds().Right;
				num11 = shape.GetBounds().Bottom;
				num12 = shape.GetBounds().X;
				num13 = shape.GetBounds().Y;
				break;
			case 4:
				num10 = shape.GetBounds().Right;
				num11 = shape.GetBounds().Y;
				num12 = shape.GetBounds().X;
				num13 = shape.GetBounds().Bottom;
				break;
			}
			double capWidth = startWidth;
			// With no begin arrowhead, the cross points straddle the start corner at one line
			// width; otherwise they straddle the inset cap base at the cap width. The far corner
			// only fixes the line's direction for GetPerpendicularPoints.
			System.Drawing.PointF[] array = ((style.BeginArrowhead == ArrowheadStyles.ArrowheadStyle.None) ? GetPerpendicularPoints(num10, num11, num10, num11, lineWidth, num12, num13) : GetPerpendicularPoints(num10, num11, num8, num9, capWidth, num12, num13));
			arrayList.AddRange(array);
			if (style.BeginArrowhead == ArrowheadStyles.ArrowheadStyle.Diamond)
			{
				// Diamond and Oval caps are centred on the endpoint, so half their length sticks
				// out beyond the corner. Example: a length of 8 on a 30 by 40 shape moves the tip
				// 2.4 and 3.2 outward.
				double num14 = startLength / 2f;
				num6 = shape.GetWidth() * num14 / num5;
				num7 = shape.GetHeight() * num14 / num5;
				double tipX = ((shape.PresetType == 1 || shape.PresetType == 2) ? (shape.GetLeft() - num6) : (shape.GetBounds().Right + num6));
				double tipY = ((shape.PresetType == 1 || shape.PresetType == 4) ? (shape.GetTop() - num7) : (shape.GetBounds().Bottom + num7));
				arrayList.Add(new System.Drawing.PointF((float)tipX, (float)tipY));
			}
			else if (style.BeginArrowhead == ArrowheadStyles.ArrowheadStyle.Oval)
			{
				double num16 = startLength / 2f;
				num6 = shape.GetWidth() * num16 / num5;
				num7 = shape.GetHeight() * num16 / num5;
				double tipX = ((shape.PresetType == 1 || shape.PresetType == 2) ? (shape.GetLeft() - num6) : (shape.GetBounds().Right + num6));
				double tipY = ((shape.PresetType == 1 || shape.PresetType == 4) ? (shape.GetTop() - num7) : (shape.GetBounds().Bottom + num7));
				arrayList.Add(new System.Drawing.PointF((float)tipX, (float)tipY));
			}
			// The end arrowhead repeats the begin calculation, except that a Small width here is 3
			// times Weight instead of 5.
			float endWidth = 0f;
			float endLength = 0f;
			switch (style.EndArrowheadLength)
			{
			case ArrowheadLengths.CapLength.Short:
				endLength = 3f * lineWidth;
				break;
			case ArrowheadLengths.CapLength.Medium:
				endLength = 4f * lineWidth;
				break;
			case ArrowheadLengths.CapLength.Long:
				endLength = 6f * lineWidth;
				break;
			}
			switch (style.EndArrowheadWidth)
			{
			case ArrowheadSizes.ArrowheadSize.Small:
				endWidth = 3f * lineWidth;
				break;
			case ArrowheadSizes.ArrowheadSize.Medium:
				endWidth = 4f * lineWidth;
				break;
			case ArrowheadSizes.ArrowheadSize.Large:
				endWidth = 6f * lineWidth;
				break;
			}
			if (style.EndArrowhead == ArrowheadStyles.ArrowheadStyle.Arrow)
			{
				endWidth += 2f * lineWidth;
				endLength += 2f * lineWidth;
			}
			double num17 = Math.Sqrt(Math.Pow(shape.GetWidth(), 2.0) + Math.Pow(shape.GetHeight(), 2.0));
			double num18 = 0.0;
			double num19 = 0.0;
			switch (style.EndArrowhead)
			{
			case ArrowheadStyles.ArrowheadStyle.Triangle:
			case ArrowheadStyles.ArrowheadStyle.Stealth:
			case ArrowheadStyles.ArrowheadStyle.Arrow:
				num18 = shape.GetWidth() * endLength / num17;
				num19 = shape.GetHeight() * endLength / num17;
				break;
			}
			// The end cap base is inset from the right edge unless PresetType is 3 or 4, and from
			// the bottom edge unless it is 3 or 2.
			double num20 = ((shape.PresetType != 3 && shape.PresetType != 4) ? (shape.GetBounds().Right - num18) : (shape.GetLeft() + num18));
			double num21 = ((shape.PresetType != 3 && shape.PresetType != 2) ? (shape.GetBounds().Bottom - num19) : (shape.GetTop() + num19));
			double num22;
			double num23;
			double num24;
			double num25;
			// End corner and the point the line comes from, by PresetType: 1 ends bottom-right, 2
			// top-right, 3 top-left, 4 bottom-left, and any value not listed uses top-left as the
			// end point.
			switch (shape.PresetType)
			{
			default:
				num22 = shape.GetLeft();
				num23 = shape.GetTop();
				num24 = shape.GetBounds().Right;
				num25 = shape.GetBounds().Bottom;
				break;
			case 1:
				num22 = shape.GetBounds().Right;
				num23 = shape.GetBounds().Bottom;
				num24 = shape.GetLeft();
				num25 = shape.GetTop();
				break;
			case 2:
				num22 = shape.GetBounds().Right;
				num23 = shape.GetTop();
				num24 = shape.GetLeft();
				num25 = shape.GetBounds().Bottom;
				break;
			case 3:
				num22 = shape.GetLeft();
				num23 = shape.GetTop();
				num24 = shape.GetBounds().Right;
				num25 = shape.GetBounds().Bottom;
				break;
			case 4:
				num22 = shape.GetLeft();
				num23 = shape.GetBounds().Bottom;
				num24 = shape.GetBounds().Right;
				num25 = shape.GetTop();
				break;
			}
			double innerRadius = endWidth;
			System.Drawing.PointF[] array2;
			if (style.EndArrowhead == ArrowheadStyles.ArrowheadStyle.None)
			{
				array2 = GetPerpendicularPoints(num22, num23, num22, num23, lineWidth, num24, num25);
			}
			else
			{
				array2 = GetPerpendicularPoints(num22, num23, num20, num21, innerRadius, num24, num25);
			}
			arrayList.AddRange(array2);
			if (style.EndArrowhead == ArrowheadStyles.ArrowheadStyle.Diamond)
			{
				double num26 = endLength / 2f;
				num18 = shape.GetWidth() * num26 / num17;
				num19 = shape.GetHeight() * num26 / num17;
				num20 = ((shape.PresetType != 3 && shape.PresetType != 4) ? (shape.GetBounds().Right + num18) : (shape.GetLeft() - num18));
				num21 = ((shape.PresetType != 3 && shape.PresetType != 2) ? (shape.GetBounds().Bottom + num19) : (shape.GetTop() - num19));
				arrayList.Add(new System.Drawing.PointF((float)num20, (float)num21));
			}
			else if (style.EndArrowhead == ArrowheadStyles.ArrowheadStyle.Oval)
			{
				double num27 = endLength / 2f;
				num18 = shape.GetWidth() * num27 / num17;
				num19 = shape.GetHeight() * num27 / num17;
				num20 = ((shape.PresetType != 3 && shape.PresetType != 4) ? (shape.GetBounds().Right + num18) : (shape.GetLeft() - num18));
				num21 = ((shape.PresetType != 3 && shape.PresetType != 2) ? (shape.GetBounds().Bottom + num19) : (shape.GetTop() - num19));
				arrayList.Add(new System.Drawing.PointF((float)num20, (float)num21));
				// An end Oval also adds four points around the end corner: half the cap length to
				// the left and right, and half the cap width above and below. A begin Oval adds
				// only its tip.
				arrayList.Add(new System.Drawing.PointF((float)(num22 - endLength / 2f), (float)num23));
				arrayList.Add(new System.Drawing.PointF((float)(num22 + endLength / 2f), (float)num23));
				arrayList.Add(new System.Drawing.PointF((float)num22, (float)(num23 - endWidth / 2f)));
				arrayList.Add(new System.Drawing.PointF((float)num22, (float)(num23 + endWidth / 2f)));
			}
			// ToPointArray strips nulls from the list and unboxes the points, then GetPointsBounds
			// takes their extent.
			return GetPointsBounds(ToPointArray(arrayList));
		}

		/// <summary>
		/// Returns a rectangle with fixed padding for a line shape, chosen by arrowhead kind; when
		/// both ends have arrowheads, the end kind is used. Only lines with Weight at most 1 are
		/// handled. For heavier lines no case assigns the rectangle, so the result is the default
		/// RectangleF: zero size at the origin.
		/// </summary>
		internal static System.Drawing.RectangleF GetShapeBounds(Styling4.ShapeStyle shape)
		{
			System.Drawing.RectangleF rectangleF = default(System.Drawing.RectangleF);
			bool flag = false;
			bool flag2 = false;
			ArrowheadStyles.ArrowheadStyle kind = ArrowheadStyles.ArrowheadStyle.None;
			if (shape.GetLineFormat().BeginArrowhead != ArrowheadStyles.ArrowheadStyle.None)
			{
				kind = shape.GetLineFormat().BeginArrowhead;
				flag = true;
			}
			if (shape.GetLineFormat().EndArrowhead != ArrowheadStyles.ArrowheadStyle.None)
			{
				kind = shape.GetLineFormat().EndArrowhead;
				flag2 = true;
			}
			switch (kind)
			{
			default:
				if (shape.GetLineFormat().Weight <= 1f)
				{
					// A nearly horizontal line, one whose height is not above Weight, gets a fixed
					// height, here 2 Weights, and its width grows by half a Weight plus 1.
					// Example: Weight 1 and width 100 give 101.5 by 2.
					if (shape.GetBounds().Height <= shape.GetLineFormat().Weight)
					{
						float num = 2f * shape.GetLineFormat().Weight;
						rectangleF = new System.Drawing.RectangleF(shape.GetLeft(), shape.GetTop(), shape.GetBounds().Width + shape.GetLineFormat().Weight / 2f + 1f, num);
						break;
					}
					// A nearly vertical line keeps its height and gets a fixed width.
					if (shape.GetBounds().Width <= shape.GetLineFormat().Weight)
					{
						float num2 = 2f * shape.GetLineFormat().Weight;
						rectangleF = new System.Drawing.RectangleF(shape.GetLeft(), shape.GetTop(), num2, shape.GetBounds().Height);
						break;
					}
					// Diagonal lines grow in their shorter dimension by 4 Weights, or by 8 when
					// both ends carry arrowheads; a square box is left unchanged.
					if (shape.GetWidth() > shape.GetHeight())
					{
						if (flag && flag2)
						{
							rectangleF = new System.Drawing.RectangleF(shape.GetLeft(), shape.GetTop(), shape.GetBounds().Width, shape.GetBounds().Height + 2f * (4f * shape.GetLineFormat().Weight));
						}
						else
						{
							rectangleF = new System.Drawing.RectangleF(shape.GetLeft(), shape.GetTop(), shape.GetBounds().Width, shape.GetBounds().Height + 4f * shape.GetLineFormat().Weight);
						}
					}
					else if (shape.GetWidth() < shape.GetHeight())
					{
						if (flag && flag2)
						{
							rectangleF = new System.Drawing.RectangleF(shape.GetLeft(), shape.GetTop(), shape.GetBounds().Width + 2f * (4f * shape.GetLineFormat().Weight), shape.GetBounds().Height);
						}
						else
						{
							rectangleF = new System.Drawing.RectangleF(shape.GetLeft(), shape.GetTop(), shape.GetBounds().Width + 4f * shape.GetLineFormat().Weight, shape.GetBounds().Height);
						}
					}
					else
					{
						rectangleF = new System.Drawing.RectangleF(shape.GetLeft(), shape.GetTop(), shape.GetBounds().Width, shape.GetBounds().Height);
					}
				}
				break;
			case ArrowheadStyles.ArrowheadStyle.Triangle:
				if (shape.GetLineFormat().Weight <= 1f)
				{
					if (shape.GetBounds().Height <= shape.GetLineFormat().Weight)
					{
						// Triangle and Stealth use 9 Weights for the fixed dimension of a nearly
						// straight line.
						float num3 = 9f * shape.GetLineFormat().Weight;
						rectangleF = new System.Drawing.RectangleF(shape.GetLeft(), shape.GetTop(), shape.GetBounds().Width + shape.GetLineFormat().Weight / 2f + 1f, num3);
						break;
					}
					if (shape.GetBounds().Width <= shape.GetLineFormat().Weight)
					{
						float num4 = 9f * shape.GetLineFormat().Weight;
						rectangleF = new System.Drawing.RectangleF(shape.GetLeft(), shape.GetTop(), num4, shape.GetBounds().Height);
						break;
					}
					if (shape.GetWidth() > shape.GetHeight())
					{
						if (flag && flag2)
						{
							rectangleF = new System.Drawing.RectangleF(shape.GetLeft(), shape.GetTop(), shape.GetBounds().Width, shape.GetBounds().Height + 2f * (4f * shape.GetLineFormat().Weight));
						}
						else
						{
							rectangleF = new System.Drawing.RectangleF(shape.GetLeft(), shape.GetTop(), shape.GetBounds().Width, shape.GetBounds().Height + 4f * shape.GetLineFormat().Weight);
						}
					}
					else if (shape.GetWidth() < shape.GetHeight())
					{
						if (flag && flag2)
						{
							rectangleF = new System.Drawing.RectangleF(shape.GetLeft(), shape.GetTop(), shape.GetBounds().Width + 2f * (4f * shape.GetLineFormat().Weight), shape.GetBounds().Height);
						}
						else
						{
							rectangleF = new System.Drawing.RectangleF(shape.GetLeft(), shape.GetTop(), shape.GetBounds().Width + 4f * shape.GetLineFormat().Weight, shape.GetBounds().Height);
						}
					}
					else
					{
						rectangleF = new System.Drawing.RectangleF(shape.GetLeft(), shape.GetTop(), shape.GetBounds().Width, shape.GetBounds().Height);
					}
				}
				break;
			case ArrowheadStyles.ArrowheadStyle.Stealth:
				if (shape.GetLineFormat().Weight <= 1f)
				{
					if (shape.GetBounds().Height <= shape.GetLineFormat().Weight)
					{
						float num5 = 9f * shape.GetLineFormat().Weight;
						rectangleF = new System.Drawing.RectangleF(shape.GetLeft(), shape.GetTop(), shape.GetBounds().Width + shape.GetLineFormat().Weight / 2f + 1f, num5);
						break;
					}
					if (shape.GetBounds().Width <= shape.GetLineFormat().Weight)
					{
						float num6 = 9f * shape.GetLineFormat().Weight;
						rectangleF = new System.Drawing.RectangleF(shape.GetLeft(), shape.GetTop(), num6, shape.GetBounds().Height);
						break;
					}
					// Stealth always adds 8 Weights to the shorter dimension, whether one end or
					// both carry arrowheads.
					if (shape.GetWidth() > shape.GetHeight())
					{
						rectangleF = new System.Drawing.RectangleF(shape.GetLeft(), shape.GetTop(), shape.GetBounds().Width, shape.GetBounds().Height + 2f * (4f * shape.GetLineFormat().Weight));
					}
					else if (shape.GetWidth() < shape.GetHeight())
					{
						rectangleF = new System.Drawing.RectangleF(shape.GetLeft(), shape.GetTop(), shape.GetBounds().Width + 2f * (4f * shape.GetLineFormat().Weight), shape.GetBounds().Height);
					}
					else
					{
						rectangleF = new System.Drawing.RectangleF(shape.GetLeft(), shape.GetTop(), shape.GetBounds().Width, shape.GetBounds().Height);
					}
				}
				break;
			case ArrowheadStyles.ArrowheadStyle.Diamond:
				if (shape.GetLineFormat().Weight <= 1f)
				{
					if (shape.GetBounds().Height <= shape.GetLineFormat().Weight)
					{
						// Diamond and Oval use 12 Weights for the fixed dimension and lengthen the
						// line by 5 Weights for each end with an arrowhead. Example: Weight 1 and
						// a horizontal width of 100 with both ends give 110 by 12.
						float num7 = 12f * shape.GetLineFormat().Weight;
						if (flag && flag2)
						{
							rectangleF = new System.Drawing.RectangleF(shape.GetLeft(), shape.GetTop(), shape.GetBounds().Width + shape.GetLineFormat().Weight * 5f * 2f, num7);
						}
						else
						{
							rectangleF = new System.Drawing.RectangleF(shape.GetLeft(), shape.GetTop(), shape.GetBounds().Width + shape.GetLineFormat().Weight * 5f, num7);
						}
					}
					else if (shape.GetBounds().Width <= shape.GetLineFormat().Weight)
					{
						float num8 = 12f * shape.GetLineFormat().Weight;
						if (flag && flag2)
						{
							rectangleF = new System.Drawing.RectangleF(shape.GetLeft(), shape.GetTop(), num8, shape.GetBounds().Height + 5f * shape.GetLineFormat().Weight * 2f);
						}
						else
						{
							rectangleF = new System.Drawing.RectangleF(shape.GetLeft(), shape.GetTop(), num8, shape.GetBounds().Height + 5f * shape.GetLineFormat().Weight);
						}
					}
					else
					{
						// Diagonal Diamond lines grow by 8 Weights in both directions; Oval lines
						// grow by 10.
						rectangleF = new System.Drawing.RectangleF(shape.GetLeft(), shape.GetTop(), shape.GetBounds().Width + 2f * (4f * shape.GetLineFormat().Weight), shape.GetBounds().Height + 2f * (4f * shape.GetLineFormat().Weight));
					}
				}
				break;
			case ArrowheadStyles.ArrowheadStyle.Oval:
				if (shape.GetLineFormat().Weight <= 1f)
				{
					if (shape.GetBounds().Height <= shape.GetLineFormat().Weight)
					{
						float num9 = 12f * shape.GetLineFormat().Weight;
						if (flag && flag2)
						{
							rectangleF = new System.Drawing.RectangleF(shape.GetLeft(), shape.GetTop(), shape.GetBounds().Width + shape.GetLineFormat().Weight * 5f * 2f, num9);
						}
						else
						{
							rectangleF = new System.Drawing.RectangleF(shape.GetLeft(), shape.GetTop(), shape.GetBounds().Width + shape.GetLineFormat().Weight * 5f, num9);
						}
					}
					else if (shape.GetBounds().Width <= shape.GetLineFormat().Weight)
					{
						float num10 = 12f * shape.GetLineFormat().Weight;
						if (flag && flag2)
						{
							rectangleF = new System.Drawing.RectangleF(shape.GetLeft(), shape.GetTop(), num10, shape.GetBounds().Height + 5f * shape.GetLineFormat().Weight * 2f);
						}
						else
						{
							rectangleF = new System.Drawing.RectangleF(shape.GetLeft(), shape.GetTop(), num10, shape.GetBounds().Height + 5f * shape.GetLineFormat().Weight);
						}
					}
					else
					{
						rectangleF = new System.Drawing.RectangleF(shape.GetLeft(), shape.GetTop(), shape.GetBounds().Width + 2f * (5f * shape.GetLineFormat().Weight), shape.GetBounds().Height + 2f * (5f * shape.GetLineFormat().Weight));
					}
				}
				break;
			case ArrowheadStyles.ArrowheadStyle.Arrow:
				if (shape.GetLineFormat().Weight <= 1f)
				{
					if (shape.GetBounds().Height <= shape.GetLineFormat().Weight)
					{
						float num11 = 12f * shape.GetLineFormat().Weight;
						rectangleF = new System.Drawing.RectangleF(shape.GetLeft(), shape.GetTop(), shape.GetBounds().Width + shape.GetLineFormat().Weight / 2f + 1f, num11);
						break;
					}
					if (shape.GetBounds().Width <= shape.GetLineFormat().Weight)
					{
						float num12 = 12f * shape.GetLineFormat().Weight;
						rectangleF = new System.Drawing.RectangleF(shape.GetLeft(), shape.GetTop(), num12, shape.GetBounds().Height + shape.GetLineFormat().Weight / 2f + 1f);
						break;
					}
					if (shape.GetWidth() > shape.GetHeight())
					{
						// A wider-than-tall Arrow line adds a fixed 10 to the width, and 2 plus 8
						// Weights to the height.
						rectangleF = new System.Drawing.RectangleF(shape.GetLeft(), shape.GetTop(), shape.GetBounds().Width + 10f, shape.GetBounds().Height + 2f + 2f * (4f * shape.GetLineFormat().Weight));
					}
					else if (shape.GetWidth() < shape.GetHeight())
					{
						rectangleF = new System.Drawing.RectangleF(shape.GetLeft(), shape.GetTop(), shape.GetBounds().Width + 2f * (4f * shape.GetLineFormat().Weight), shape.GetBounds().Height);
					}
					else
					{
						rectangleF = new System.Drawing.RectangleF(shape.GetLeft(), shape.GetTop(), shape.GetBounds().Width, shape.GetBounds().Height);
					}
				}
				break;
			}
			return rectangleF;
		}

		/// <summary>
		/// Rectangle for a shape whose adjustment handle can extend past its box, plus room for
		/// arrowheads. num6 is the handle's offset from the middle, scaled by the longer side; the
		/// first adjustment entry is read as a fraction of 100000, with 50000 as the centre.
		/// Example: a 200 by 50 shape with Weight 1, a first entry of 150000 and Medium Triangle
		/// heads at both ends gives 300.5 by 63.
		/// </summary>
		internal static System.Drawing.RectangleF GetExpandedBounds(Styling4.ShapeStyle shape)
		{
			float num = 0f;
			float num2 = 0f;
			float num3 = 0f;
			float num4 = 0f;
			float num5 = 0f;
			float num6 = 0f;
			float num7 = shape.GetLineFormat().Weight;
			if (shape.ShapeAdjustments != null)
			{
				num6 = (shape.GetWidth() > shape.GetHeight() ? shape.GetWidth() : shape.GetHeight()) * (Convert.ToSingle(shape.ShapeAdjustments.rAXN0u5Ep[0]) - 50000f) / 100000f;
			}
			else
			{
				// Without adjustments num6 is half the longer side, which exactly reaches the
				// overhang threshold below and so adds half a Weight.
				num6 = (shape.GetWidth() > shape.GetHeight() ? shape.GetWidth() : shape.GetHeight()) * 50000f / 100000f;
			}
			if (shape.GetLineFormat().BeginArrowhead != ArrowheadStyles.ArrowheadStyle.None)
			{
				// Both calls write the cap width into num2; the begin length goes into num and the
				// end length into num3.
				GetCapSize(shape.GetLineFormat().BeginArrowhead, shape.GetLineFormat().BeginArrowheadWidth, shape.GetLineFormat().BeginArrowheadLength, shape.GetLineFormat(), ref num2, ref num);
			}
			if (shape.GetLineFormat().EndArrowhead != ArrowheadStyles.ArrowheadStyle.None)
			{
				GetCapSize(shape.GetLineFormat().EndArrowhead, shape.GetLineFormat().EndArrowheadWidth, shape.GetLineFormat().EndArrowheadLength, shape.GetLineFormat(), ref num2, ref num3);
			}
			// For a wider shape the height gains the Weight plus both cap lengths, and the width
			// gains any overhang beyond half the width; taller shapes swap these roles.
			if (shape.GetWidth() > shape.GetHeight())
			{
				num5 += num7 + num + num3;
				if (Math.Abs(num6) >= shape.GetWidth() / 2f)
				{
					num4 += num7 / 2f + Math.Abs(num6) - shape.GetWidth() / 2f;
				}
			}
			else
			{
				num4 = num7 + num + num3;
				if (Math.Abs(num6) >= shape.GetHeight() / 2f)
				{
					num5 += num7 / 2f + Math.Abs(num6) - shape.GetHeight() / 2f;
				}
			}
			// The origin stays at the shape's left and top, so all growth extends right and down.
			System.Drawing.RectangleF result = new System.Drawing.RectangleF(shape.GetLeft(), shape.GetTop(), shape.GetBounds().Width + num4, shape.GetBounds().Height + num5);
			return result;
		}

		/// <summary>
		/// Looks up an arrowhead's width and length into the ref arguments, using the same Weight
		/// split as ApplyLineCap, though the Medium length table here gives Triangle 6. Any kind or
		/// size a table does not list leaves the argument as it was passed in.
		/// </summary>
		private static void GetCapSize(ArrowheadStyles.ArrowheadStyle kind, ArrowheadSizes.ArrowheadSize width, ArrowheadLengths.CapLength length, LineFormatting.ShapeLineFormat style, ref float capWidth, ref float capLength)
		{
			if (style.Weight <= 1f)
			{
				if (width == ArrowheadSizes.ArrowheadSize.Small)
				{
					switch (kind)
					{
					case ArrowheadStyles.ArrowheadStyle.Triangle:
					case ArrowheadStyles.ArrowheadStyle.Stealth:
					case ArrowheadStyles.ArrowheadStyle.Diamond:
					case ArrowheadStyles.ArrowheadStyle.Oval:
						capWidth = 4f;
						break;
					case ArrowheadStyles.ArrowheadStyle.Arrow:
						capWidth = 8f;
						break;
					}
				}
				else if (width == ArrowheadSizes.ArrowheadSize.Medium)
				{
					switch (kind)
					{
					case ArrowheadStyles.ArrowheadStyle.Triangle:
					case ArrowheadStyles.ArrowheadStyle.Stealth:
					case ArrowheadStyles.ArrowheadStyle.Diamond:
					case ArrowheadStyles.ArrowheadStyle.Oval:
						capWidth = 4f;
						break;
					case ArrowheadStyles.ArrowheadStyle.Arrow:
						capWidth = 8f;
						break;
					}
				}
				else
				{
					switch (kind)
					{
					case ArrowheadStyles.ArrowheadStyle.Triangle:
					case ArrowheadStyles.ArrowheadStyle.Stealth:
					case ArrowheadStyles.ArrowheadStyle.Diamond:
					case ArrowheadStyles.ArrowheadStyle.Oval:
						capLength = 4f;
						break;
					case ArrowheadStyles.ArrowheadStyle.Arrow:
						capLength = 8f;
						break;
					}
				}
				if (length == ArrowheadLengths.CapLength.Short)
				{
					switch (kind)
					{
					case ArrowheadStyles.ArrowheadStyle.Triangle:
					case ArrowheadStyles.ArrowheadStyle.Stealth:
					case ArrowheadStyles.ArrowheadStyle.Diamond:
					case ArrowheadStyles.ArrowheadStyle.Oval:
						capLength = 4f;
						break;
					case ArrowheadStyles.ArrowheadStyle.Arrow:
						capLength = 8f;
						break;
					}
				}
				else if (length == ArrowheadLengths.CapLength.Medium)
				{
					switch (kind)
					{
					case ArrowheadStyles.ArrowheadStyle.Triangle:
						capLength = 6f;
						break;
					case ArrowheadStyles.ArrowheadStyle.Stealth:
					case ArrowheadStyles.ArrowheadStyle.Diamond:
					case ArrowheadStyles.ArrowheadStyle.Oval:
						capLength = 4f;
						break;
					case ArrowheadStyles.ArrowheadStyle.Arrow:
						capLength = 10f;
						break;
					}
				}
				else
				{
					switch (kind)
					{
					case ArrowheadStyles.ArrowheadStyle.Triangle:
					case ArrowheadStyles.ArrowheadStyle.Stealth:
					case ArrowheadStyles.ArrowheadStyle.Diamond:
					case ArrowheadStyles.ArrowheadStyle.Oval:
						capLength = 6f;
						break;
					case ArrowheadStyles.ArrowheadStyle.Arrow:
						capLength = 10f;
						break;
					}
				}
				return;
			}
			// For Weight above 1 the kind plays no part: width and length are each 3 for Small or
			// Short and for Medium, and 5 otherwise.
			if (width == ArrowheadSizes.ArrowheadSize.Small)
			{
				capWidth = 3f;
			}
			else if (width == ArrowheadSizes.ArrowheadSize.Medium)
			{
				capWidth = 3f;
			}
			else
			{
				capWidth = 5f;
			}
			if (length == ArrowheadLengths.CapLength.Short)
			{
				capLength = 3f;
			}
			else if (length == ArrowheadLengths.CapLength.Medium)
			{
				capLength = 3f;
			}
			else
			{
				capLength = 5f;
			}
		}

		/// <summary>
		/// Bounds for a callout whose pointer is set by the first two adjustment entries, read as
		/// fractions of 100000 of width and height, measured from the centre. num and num2 are how
		/// far the pointer reaches from the left and top edges, and a side grows to that reach only
		/// when the reach exceeds the shape. Example: with no adjustments, a 100 by 50 shape gives
		/// 70.47 and 55.98, so only the height grows, to 55.98.
		/// </summary>
		internal static System.Drawing.RectangleF GetCalloutBounds(Styling4.ShapeStyle shape)
		{
			float num = 0f;
			float num2 = 0f;
			if (shape.ShapeAdjustments != null)
			{
				num = shape.GetWidth() / 2f + Math.Abs(shape.GetWidth() * (Convert.ToSingle(shape.ShapeAdjustments.rAXN0u5Ep[0]) / 100000f));
				num2 = shape.GetHeight() / 2f + Math.Abs(shape.GetHeight() * (Convert.ToSingle(shape.ShapeAdjustments.rAXN0u5Ep[1]) / 100000f));
			}
			else
			{
				num = shape.GetWidth() / 2f + Math.Abs(shape.GetWidth() * -0.20473f);
				num2 = shape.GetHeight() / 2f + Math.Abs(shape.GetHeight() * 0.61957f);
			}
			System.Drawing.RectangleF rectangleF = default(System.Drawing.RectangleF);
			// A reach exactly equal to a side matches none of the four branches, which leaves the
			// default zero rectangle at the origin before the inflate.
			if (num > shape.GetWidth() && num2 > shape.GetHeight())
			{
				rectangleF = new System.Drawing.RectangleF(shape.GetLeft(), shape.GetTop(), num, num2);
			}
			else if (num > shape.GetWidth() && num2 < shape.GetHeight())
			{
				rectangleF = new System.Drawing.RectangleF(shape.GetLeft(), shape.GetTop(), num, shape.GetBounds().Height);
			}
			else if (num < shape.GetWidth() && num2 > shape.GetHeight())
			{
				rectangleF = new System.Drawing.RectangleF(shape.GetLeft(), shape.GetTop(), shape.GetBounds().Width, num2);
			}
			else if (num < shape.GetWidth() && num2 < shape.GetHeight())
			{
				rectangleF = new System.Drawing.RectangleF(shape.GetLeft(), shape.GetTop(), shape.GetBounds().Width, shape.GetBounds().Height);
			}
			// Half the line Weight is added on every side, so the width and height each grow by
			// one Weight and the origin moves half a Weight up and left.
			rectangleF.Inflate(shape.GetLineFormat().Weight / 2f, shape.GetLineFormat().Weight / 2f);
			return rectangleF;
		}

		/// <summary>
		/// Extent of the shape after rotation: width |w·cosθ| + |h·sinθ| and height |w·sinθ| +
		/// |h·cosθ|, using cos(90°-θ) = sinθ. The top-left corner stays at the unrotated Left and
		/// Top. Example: 100 by 50 at 30° gives about 111.6 by 93.3, and Inflate by Weight then
		/// adds one Weight on every side.
		/// </summary>
		internal static System.Drawing.RectangleF GetRotatedBounds(Styling4.ShapeStyle shape)
		{
			System.Drawing.RectangleF result = default(System.Drawing.RectangleF);
			float num = 0f;
			float num2 = 0f;
			float num3 = 0f;
			float num4 = 0f;
			double num5 = Angles.AngleMath.DegreesToRadians(shape.GetRotation());
			double num6 = Angles.AngleMath.DegreesToRadians(90 - shape.GetRotation());
			num = (float)(shape.GetWidth() * Math.Sin(num5));
			num2 = (float)(shape.GetWidth() * Math.Cos(num5));
			num3 = (float)(shape.GetHeight() * Math.Cos(num6));
			num4 = (float)(shape.GetHeight() * Math.Sin(num6));
			float num7 = 0f;
			float num8 = 0f;
			num7 = Math.Abs(num2) + Math.Abs(num3);
			num8 = Math.Abs(num) + Math.Abs(num4);
			result = new System.Drawing.RectangleF(shape.GetLeft(), shape.GetTop(), num7, num8);
			result.Inflate(shape.GetLineFormat().Weight, shape.GetLineFormat().Weight);
			return result;
		}

		/// <summary>
		/// The same rotated extent as GetRotatedBounds, then 4 extra units on the smaller dimension
		/// when either end has an arrowhead.
		/// </summary>
		internal static System.Drawing.RectangleF GetRotatedBoundsWithMargin(Styling4.ShapeStyle shape)
		{
			System.Drawing.RectangleF result = default(System.Drawing.RectangleF);
			float num = 0f;
			float num2 = 0f;
			float num3 = 0f;
			float num4 = 0f;
			double num5 = Angles.AngleMath.DegreesToRadians(shape.GetRotation());
			double num6 = Angles.AngleMath.DegreesToRadians(90 - shape.GetRotation());
			num = (float)(shape.GetWidth() * Math.Sin(num5));
			num2 = (float)(shape.GetWidth() * Math.Cos(num5));
			num3 = (float)(shape.GetHeight() * Math.Cos(num6));
			num4 = (float)(shape.GetHeight() * Math.Sin(num6));
			float num7 = 0f;
			float num8 = 0f;
			num7 = Math.Abs(num2) + Math.Abs(num3);
			num8 = Math.Abs(num) + Math.Abs(num4);
			result = new System.Drawing.RectangleF(shape.GetLeft(), shape.GetTop(), num7, num8);
			result.Inflate(shape.GetLineFormat().Weight, shape.GetLineFormat().Weight);
			if (shape.GetLineFormat().BeginArrowhead != ArrowheadStyles.ArrowheadStyle.None || shape.GetLineFormat().EndArrowhead != ArrowheadStyles.ArrowheadStyle.None)
			{
				if (result.Width < result.Height)
				{
					result.Width += 4f;
				}
				else
				{
					result.Height += 4f;
				}
			}
			return result;
		}

		/// <summary>
		/// Computes the same rotated, Weight-inflated rectangle as GetRotatedBounds.
		/// </summary>
		internal static System.Drawing.RectangleF GetBoundingBox(Styling4.ShapeStyle shape)
		{
			System.Drawing.RectangleF result = default(System.Drawing.RectangleF);
			float num = 0f;
			float num2 = 0f;
			float num3 = 0f;
			float num4 = 0f;
			double num5 = Angles.AngleMath.DegreesToRadians(shape.GetRotation());
			double num6 = Angles.AngleMath.DegreesToRadians(90 - shape.GetRotation());
			num = (float)(shape.GetWidth() * Math.Sin(num5));
			num2 = (float)(shape.GetWidth() * Math.Cos(num5));
			num3 = (float)(shape.GetHeight() * Math.Cos(num6));
			num4 = (float)(shape.GetHeight() * Math.Sin(num6));
			float num7 = 0f;
			float num8 = 0f;
			num7 = Math.Abs(num2) + Math.Abs(num3);
			num8 = Math.Abs(num) + Math.Abs(num4);
			result = new System.Drawing.RectangleF(shape.GetLeft(), shape.GetTop(), num7, num8);
			result.Inflate(shape.GetLineFormat().Weight, shape.GetLineFormat().Weight);
			return result;
		}

		/// <summary>
		/// Shifts each colour channel by the offset truncated to an integer, clamps the result to
		/// 0–255, then scales it by factor; alpha is kept. Example: red 200, offset 30.7 and factor
		/// 0.8 give 230, then 184. A factor above 1 or below 0 can leave the 0–255 range, and
		/// Color.FromArgb then throws ArgumentException.
		/// </summary>
		private static System.Drawing.Color AdjustColor(Diagrams.Styling.NodeStyle style, float factor, float offset)
		{
			System.Drawing.Color color = style.FillColor;
			float a = color.A;
			float num = color.R + (int)offset;
			num = (float)(Math.Max(0f, Math.Min(num, 255f)) * factor);
			float num2 = color.G + (int)offset;
			num2 = (float)(Math.Max(0f, Math.Min(num2, 255f)) * factor);
			float num3 = color.B + (int)offset;
			num3 = (float)(Math.Max(0f, Math.Min(num3, 255f)) * factor);
			return System.Drawing.Color.FromArgb((int)a, (int)num, (int)num2, (int)num3);
		}

		/// <summary>
		/// Hidden styles get a brush of Color.Empty, so callers can still fill. A style host
		/// supplies its own brush sized to bounds, and factor and offset are not applied in that
		/// case; otherwise a solid brush uses the adjusted fill colour.
		/// </summary>
		internal static System.Drawing.Brush CreateFillBrush(Diagrams.Styling.NodeStyle style, System.Drawing.RectangleF bounds, float factor, float offset)
		{
			if (style.Hidden)
			{
				return new System.Drawing.SolidBrush(System.Drawing.Color.Empty);
			}
			System.Drawing.Brush result = null;
			if (style.HasStyleHost)
			{
				result = style.StyleHost.GetBrush(bounds);
			}
			else
			{
				result = new System.Drawing.SolidBrush(AdjustColor(style, factor, offset));
			}
			return result;
		}

		/// <summary>
		/// Makes the same choice as CreateFillBrush, but the solid brush uses FillColor unchanged.
		/// </summary>
		internal static System.Drawing.Brush CreateSolidOrStyleBrush(Diagrams.Styling.NodeStyle style, System.Drawing.RectangleF bounds)
		{
			if (style.Hidden)
			{
				return new System.Drawing.SolidBrush(System.Drawing.Color.Empty);
			}
			System.Drawing.Brush result = null;
			if (style.HasStyleHost)
			{
				result = style.StyleHost.GetBrush(bounds);
			}
			else
			{
				result = new System.Drawing.SolidBrush(style.FillColor);
			}
			return result;
		}

		/// <summary>
		/// Host-styled fills get an outline brush built from the path; plain fills ignore the path.
		/// </summary>
		internal static System.Drawing.Brush CreatePathBrush(Diagrams.Styling.NodeStyle style, System.Drawing.Drawing2D.GraphicsPath path)
		{
			if (style.Hidden)
			{
				return new System.Drawing.SolidBrush(System.Drawing.Color.Empty);
			}
			System.Drawing.Brush result = null;
			if (style.HasStyleHost)
			{
				result = style.StyleHost.GetOutlineBrush(path, null, false, 1f);
			}
			else
			{
				result = new System.Drawing.SolidBrush(style.FillColor);
			}
			return result;
		}

		/// <summary>
		/// Bounds for a shape with two handle points, taken from adjustment entries 0 to 3 as y, x,
		/// y, x fractions of 100000 of height and width. Any handle left of 0 or right of the width
		/// adds its overshoot to the width, and likewise vertically; half the Weight is then added
		/// on each side. Example: no adjustments on a 120 by 80 shape give x values of -10 and -46
		/// and y values of 15 and 90, so the box grows by 46 and 10, to 166 by 90.
		/// </summary>
		internal static System.Drawing.RectangleF GetLabelBounds(Styling4.ShapeStyle shape)
		{
			float num = 0f;
			float num2 = 0f;
			float num3 = 0f;
			float num4 = 0f;
			if (shape.ShapeAdjustments != null)
			{
				// Each entry is divided by 100000 and multiplied by the side it measures: 50000 on
				// a height of 80 gives 40.
				num = Convert.ToSingle(shape.ShapeAdjustments.rAXN0u5Ep[0]) / 100000f * shape.GetHeight();
				num2 = Convert.ToSingle(shape.ShapeAdjustments.rAXN0u5Ep[1]) / 100000f * shape.GetWidth();
				num3 = Convert.ToSingle(shape.ShapeAdjustments.rAXN0u5Ep[2]) / 100000f * shape.GetHeight();
				num4 = Convert.ToSingle(shape.ShapeAdjustments.rAXN0u5Ep[3]) / 100000f * shape.GetWidth();
			}
			else
			{
				num = 0.1875f * shape.GetHeight();
				num2 = -0.08333f * shape.GetWidth();
				num3 = 1.125f * shape.GetHeight();
				num4 = -0.38333f * shape.GetWidth();
			}
			float num5 = 0f;
			float num6 = num2;
			float num7 = num4;
			// num8 and num9 are the smaller and larger x values; both overshoots can apply at
			// once.
			float num8 = ((num6 > num7) ? num7 : num6);
			float num9 = ((num6 < num7) ? num7 : num6);
			if (num8 < 0f)
			{
				num5 += 0f - num8;
			}
			if (num9 > shape.GetWidth())
			{
				num5 += num9 - shape.GetWidth();
			}
			float num10 = 0f;
			float num11 = num;
			float num12 = num3;
			float num13 = ((num11 > num12) ? num12 : num11);
			float num14 = ((num11 < num12) ? num12 : num11);
			if (num13 < 0f)
			{
				num10 += 0f - num13;
			}
			if (num14 > shape.GetHeight())
			{
				num10 += num14 - shape.GetHeight();
			}
			System.Drawing.RectangleF result = new System.Drawing.RectangleF(shape.GetLeft(), shape.GetTop(), shape.GetWidth() + num5, shape.GetHeight() + num10);
			result.Inflate(shape.GetLineFormat().Weight / 2f, shape.GetLineFormat().Weight / 2f);
			return result;
		}

		/// <summary>
		/// The same overshoot rule as GetLabelBounds, with three handle points: x from entries 5, 1
		/// and 3, y from 4, 0 and 2. With the defaults on a 120 by 80 shape, the x values are -56,
		/// -10 and -20, so the width grows by 56; the y values are 90, 15 and 15, so the height
		/// grows by 10.
		/// </summary>
		internal static System.Drawing.RectangleF GetStrokeBounds(Styling4.ShapeStyle shape)
		{
			float num = 0f;
			float num2 = 0f;
			float num3 = 0f;
			float num4 = 0f;
			float num5 = 0f;
			float num6 = 0f;
			if (shape.ShapeAdjustments != null)
			{
				num = Convert.ToSingle(shape.ShapeAdjustments.rAXN0u5Ep[5]) / 100000f * shape.GetWidth();
				num2 = Convert.ToSingle(shape.ShapeAdjustments.rAXN0u5Ep[4]) / 100000f * shape.GetHeight();
				num3 = Convert.ToSingle(shape.ShapeAdjustments.rAXN0u5Ep[1]) / 100000f * shape.GetWidth();
				num4 = Convert.ToSingle(shape.ShapeAdjustments.rAXN0u5Ep[0]) / 100000f * shape.GetHeight();
				num5 = Convert.ToSingle(shape.ShapeAdjustments.rAXN0u5Ep[3]) / 100000f * shape.GetWidth();
				num6 = Convert.ToSingle(shape.ShapeAdjustments.rAXN0u5Ep[2]) / 100000f * shape.GetHeight();
			}
			else
			{
				num = -0.46667f * shape.GetWidth();
				num2 = 1.125f * shape.GetHeight();
				num3 = -0.08333f * shape.GetWidth();
				num4 = 0.1875f * shape.GetHeight();
				num5 = -0.16667f * shape.GetWidth();
				num6 = 0.1875f * shape.GetHeight();
			}
			float num7 = 0f;
			float num8 = num;
			float num9 = num3;
			float num10 = num5;
			// Nested conditionals give the minimum of the three values here, and the maximum on
			// the next line.
			float num11 = ((num10 > ((num8 > num9) ? num9 : num8)) ? ((num8 > num9) ? num9 : num8) : num10);
			float num12 = ((num10 < ((num8 < num9) ? num9 : num8)) ? ((num8 < num9) ? num9 : num8) : num10);
			if (num11 < 0f)
			{
				num7 += 0f - num11;
			}
			if (num12 > shape.GetWidth())
			{
				num7 += num12 - shape.GetWidth();
			}
			float num13 = 0f;
			float num14 = num2;
			float num15 = num4;
			float num16 = num6;
			float num17 = ((num16 > ((num14 > num15) ? num15 : num14)) ? ((num14 > num15) ? num15 : num14) : num16);
			float num18 = ((num16 < ((num14 < num15) ? num15 : num14)) ? ((num14 < num15) ? num15 : num14) : num16);
			if (num17 < 0f)
			{
				num13 += 0f - num17;
			}
			if (num18 > shape.GetHeight())
			{
				num13 += num18 - shape.GetHeight();
			}
			System.Drawing.RectangleF result = new System.Drawing.RectangleF(shape.GetLeft(), shape.GetTop(), shape.GetWidth() + num7, shape.GetHeight() + num13);
			result.Inflate(shape.GetLineFormat().Weight / 2f, shape.GetLineFormat().Weight / 2f);
			return result;
		}

		/// <summary>
		/// Overshoot bounds over four handle points: x from entries 1, 3, 5 and 7 and y from 0, 2,
		/// 4 and 6, with each set reduced to a minimum and a maximum in two steps.
		/// </summary>
		internal static System.Drawing.RectangleF GetDoubleArrowBounds(Styling4.ShapeStyle shape)
		{
			float num = 0f;
			float num2 = 0f;
			float num3 = 0f;
			float num4 = 0f;
			float num5 = 0f;
			float num6 = 0f;
			float num7 = 0f;
			float num8 = 0f;
			if (shape.ShapeAdjustments != null)
			{
				num = Convert.ToSingle(shape.ShapeAdjustments.rAXN0u5Ep[1]) / 100000f * shape.GetWidth();
				num2 = Convert.ToSingle(shape.ShapeAdjustments.rAXN0u5Ep[0]) / 100000f * shape.GetHeight();
				num3 = Convert.ToSingle(shape.ShapeAdjustments.rAXN0u5Ep[3]) / 100000f * shape.GetWidth();
				num4 = Convert.ToSingle(shape.ShapeAdjustments.rAXN0u5Ep[2]) / 100000f * shape.GetHeight();
				num5 = Convert.ToSingle(shape.ShapeAdjustments.rAXN0u5Ep[5]) / 100000f * shape.GetWidth();
				num6 = Convert.ToSingle(shape.ShapeAdjustments.rAXN0u5Ep[4]) / 100000f * shape.GetHeight();
				num7 = Convert.ToSingle(shape.ShapeAdjustments.rAXN0u5Ep[7]) / 100000f * shape.GetWidth();
				num8 = Convert.ToSingle(shape.ShapeAdjustments.rAXN0u5Ep[6]) / 100000f * shape.GetHeight();
			}
			else
			{
				num = -0.08333f * shape.GetWidth();
				num2 = 0.1875f * shape.GetHeight();
				num3 = -0.16667f * shape.GetWidth();
				num4 = 0.1875f * shape.GetHeight();
				num5 = -0.16667f * shape.GetWidth();
				num6 = 1f * shape.GetHeight();
				num7 = -0.08333f * shape.GetWidth();
				num8 = 1.12963f * shape.GetHeight();
			}
			float num9 = 0f;
			float num10 = num;
			float num11 = num3;
			float num12 = num5;
			float num13 = num7;
			float num14 = ((num12 > ((num10 > num11) ? num11 : num10)) ? ((num10 > num11) ? num11 : num10) : num12);
			// The second step folds the fourth value into the running minimum; the same is done
			// for the maximum below.
			num14 = ((num13 > num14) ? num14 : num13);
			float num15 = ((num12 < ((num10 < num11) ? num11 : num10)) ? ((num10 < num11) ? num11 : num10) : num12);
			num15 = ((num13 < num15) ? num15 : num13);
			if (num14 < 0f)
			{
				num9 += 0f - num14;
			}
			if (num15 > shape.GetWidth())
			{
				num9 += num15 - shape.GetWidth();
			}
			float num16 = 0f;
			float num17 = num2;
			float num18 = num4;
			float num19 = num6;
			float num20 = num8;
			float num21 = ((num19 > ((num17 > num18) ? num18 : num17)) ? ((num17 > num18) ? num18 : num17) : num19);
			num21 = ((num20 > num21) ? num21 : num20);
			float num22 = ((num19 < ((num17 < num18) ? num18 : num17)) ? ((num17 < num18) ? num18 : num17) : num19);
			num22 = ((num20 < num22) ? num22 : num20);
			if (num21 < 0f)
			{
				num16 += 0f - num21;
			}
			if (num22 > shape.GetHeight())
			{
				num16 += num22 - shape.GetHeight();
			}
			System.Drawing.RectangleF result = new System.Drawing.RectangleF(shape.GetLeft(), shape.GetTop(), shape.GetWidth() + num9, shape.GetHeight() + num16);
			result.Inflate(shape.GetLineFormat().Weight / 2f, shape.GetLineFormat().Weight / 2f);
			return result;
		}

		/// <summary>
		/// Overshoot bounds from three adjustment entries: entries 1 and 3 are scaled by the width
		/// and entry 0 by the height.
		/// </summary>
		internal static System.Drawing.RectangleF GetSimpleBounds(Styling4.ShapeStyle shape)
		{
			float num = 0f;
			float num2 = 0f;
			float num3 = 0f;
			if (shape.ShapeAdjustments != null)
			{
				num = Convert.ToSingle(shape.ShapeAdjustments.rAXN0u5Ep[1]) / 100000f * shape.GetWidth();
				num2 = Convert.ToSingle(shape.ShapeAdjustments.rAXN0u5Ep[3]) / 100000f * shape.GetWidth();
				num3 = Convert.ToSingle(shape.ShapeAdjustments.rAXN0u5Ep[0]) / 100000f * shape.GetHeight();
			}
			else
			{
				num = -0.08333f * shape.GetWidth();
				num2 = -0.38333f * shape.GetWidth();
				num3 = 0.1875f * shape.GetHeight();
			}
			float num4 = 0f;
			float num5 = num;
			float num6 = num2;
			float num7 = ((num5 > num6) ? num6 : num5);
			float num8 = ((num5 < num6) ? num6 : num5);
			if (num7 < 0f)
			{
				num4 += 0f - num7;
			}
			if (num8 > shape.GetWidth())
			{
				num4 += num8 - shape.GetWidth();
			}
			float num9 = 0f;
			float num10 = num;
			float num11 = num3;
			float num12 = ((num10 > num11) ? num11 : num10);
			float num13 = ((num10 < num11) ? num11 : num10);
			if (num12 < 0f)
			{
				num9 += 0f - num12;
			}
			if (num13 > shape.GetHeight())
			{
				num9 += num13 - shape.GetHeight();
			}
			System.Drawing.RectangleF result = new System.Drawing.RectangleF(shape.GetLeft(), shape.GetTop(), shape.GetWidth() + num4, shape.GetHeight() + num9);
			result.Inflate(shape.GetLineFormat().Weight / 2f, shape.GetLineFormat().Weight / 2f);
			return result;
		}

		/// <summary>
		/// The same calculation as GetStrokeBounds, with the same entries and defaults.
		/// </summary>
		internal static System.Drawing.RectangleF GetStrokeBoundsAlt(Styling4.ShapeStyle shape)
		{
			float num = 0f;
			float num2 = 0f;
			float num3 = 0f;
			float num4 = 0f;
			float num5 = 0f;
			float num6 = 0f;
			if (shape.ShapeAdjustments != null)
			{
				num = Convert.ToSingle(shape.ShapeAdjustments.rAXN0u5Ep[5]) / 100000f * shape.GetWidth();
				num2 = Convert.ToSingle(shape.ShapeAdjustments.rAXN0u5Ep[4]) / 100000f * shape.GetHeight();
				num3 = Convert.ToSingle(shape.ShapeAdjustments.rAXN0u5Ep[1]) / 100000f * shape.GetWidth();
				num4 = Convert.ToSingle(shape.ShapeAdjustments.rAXN0u5Ep[0]) / 100000f * shape.GetHeight();
				num5 = Convert.ToSingle(shape.ShapeAdjustments.rAXN0u5Ep[3]) / 100000f * shape.GetWidth();
				num6 = Convert.ToSingle(shape.ShapeAdjustments.rAXN0u5Ep[2]) / 100000f * shape.GetHeight();
			}
			else
			{
				num = -0.46667f * shape.GetWidth();
				num2 = 1.125f * shape.GetHeight();
				num3 = -0.08333f * shape.GetWidth();
				num4 = 0.1875f * shape.GetHeight();
				num5 = -0.16667f * shape.GetWidth();
				num6 = 0.1875f * shape.GetHeight();
			}
			float num7 = 0f;
			float num8 = num;
			float num9 = num3;
			float num10 = num5;
			float num11 = ((num10 > ((num8 > num9) ? num9 : num8)) ? ((num8 > num9) ? num9 : num8) : num10);
			float num12 = ((num10 < ((num8 < num9) ? num9 : num8)) ? ((num8 < num9) ? num9 : num8) : num10);
			if (num11 < 0f)
			{
				num7 += 0f - num11;
			}
			if (num12 > shape.GetWidth())
			{
				num7 += num12 - shape.GetWidth();
			}
			float num13 = 0f;
			float num14 = num2;
			float num15 = num4;
			float num16 = num6;
			float num17 = ((num16 > ((num14 > num15) ? num15 : num14)) ? ((num14 > num15) ? num15 : num14) : num16);
			float num18 = ((num16 < ((num14 < num15) ? num15 : num14)) ? ((num14 < num15) ? num15 : num14) : num16);
			if (num17 < 0f)
			{
				num13 += 0f - num17;
			}
			if (num18 > shape.GetHeight())
			{
				num13 += num18 - shape.GetHeight();
			}
			System.Drawing.RectangleF result = new System.Drawing.RectangleF(shape.GetLeft(), shape.GetTop(), shape.GetWidth() + num7, shape.GetHeight() + num13);
			result.Inflate(shape.GetLineFormat().Weight / 2f, shape.GetLineFormat().Weight / 2f);
			return result;
		}

		/// <summary>
		/// The same four-point overshoot calculation as GetDoubleArrowBounds; only the defaults
		/// used without adjustments differ, in the second and fourth x values.
		/// </summary>
		internal static System.Drawing.RectangleF GetDoubleArrowAltBounds(Styling4.ShapeStyle shape)
		{
			float num = 0f;
			float num2 = 0f;
			float num3 = 0f;
			float num4 = 0f;
			float num5 = 0f;
			float num6 = 0f;
			float num7 = 0f;
			float num8 = 0f;
			if (shape.ShapeAdjustments != null)
			{
				num = Convert.ToSingle(shape.ShapeAdjustments.rAXN0u5Ep[1]) / 100000f * shape.GetWidth();
				num2 = Convert.ToSingle(shape.ShapeAdjustments.rAXN0u5Ep[0]) / 100000f * shape.GetHeight();
				num3 = Convert.ToSingle(shape.ShapeAdjustments.rAXN0u5Ep[3]) / 100000f * shape.GetWidth();
				num4 = Convert.ToSingle(shape.ShapeAdjustments.rAXN0u5Ep[2]) / 100000f * shape.GetHeight();
				num5 = Convert.ToSingle(shape.ShapeAdjustments.rAXN0u5Ep[5]) / 100000f * shape.GetWidth();
				num6 = Convert.ToSingle(shape.ShapeAdjustments.rAXN0u5Ep[4]) / 100000f * shape.GetHeight();
				num7 = Convert.ToSingle(shape.ShapeAdjustments.rAXN0u5Ep[7]) / 100000f * shape.GetWidth();
				num8 = Convert.ToSingle(shape.ShapeAdjustments.rAXN0u5Ep[6]) / 100000f * shape.GetHeight();
			}
			else
			{
				num = -0.08333f * shape.GetWidth();
				num2 = 0.1875f * shape.GetHeight();
				num3 = -0.08333f * shape.GetWidth();
				num4 = 0.1875f * shape.GetHeight();
				num5 = -0.16667f * shape.GetWidth();
				num6 = 1f * shape.GetHeight();
				num7 = -0.08918f * shape.GetWidth();
				num8 = 1.12963f * shape.GetHeight();
			}
			float num9 = 0f;
			float num10 = num;
			float num11 = num3;
			float num12 = num5;
			float num13 = num7;
			float num14 = ((num12 > ((num10 > num11) ? num11 : num10)) ? ((num10 > num11) ? num11 : num10) : num12);
			num14 = ((num13 > num14) ? num14 : num13);
			float num15 = ((num12 < ((num10 < num11) ? num11 : num10)) ? ((num10 < num11) ? num11 : num10) : num12);
			num15 = ((num13 < num15) ? num15 : num13);
			if (num14 < 0f)
			{
				num9 += 0f - num14;
			}
			if (num15 > shape.GetWidth())
			{
				num9 += num15 - shape.GetWidth();
			}
			float num16 = 0f;
			float num17 = num2;
			float num18 = num4;
			float num19 = num6;
			float num20 = num8;
			float num21 = ((num19 > ((num17 > num18) ? num18 : num17)) ? ((num17 > num18) ? num18 : num17) : num19);
			num21 = ((num20 > num21) ? num21 : num20);
			float num22 = ((num19 < ((num17 < num18) ? num18 : num17)) ? ((num17 < num18) ? num18 : num17) : num19);
			num22 = ((num20 < num22) ? num22 : num20);
			if (num21 < 0f)
			{
				num16 += 0f - num21;
			}
			if (num22 > shape.GetHeight())
			{
				num16 += num22 - shape.GetHeight();
			}
			System.Drawing.RectangleF result = new System.Drawing.RectangleF(shape.GetLeft(), shape.GetTop(), shape.GetWidth() + num9, shape.GetHeight() + num16);
			result.Inflate(shape.GetLineFormat().Weight / 2f, shape.GetLineFormat().Weight / 2f);
			return result;
		}

		/// <summary>
		/// Bounds for a wedge whose tip is given by the first two adjustment entries, as offsets
		/// from the centre. A side grows only when the tip passes beyond half of it, by the
		/// overshoot plus a thirty-sixth of the side. Example: no adjustments on a 144 by 72 shape
		/// give an x offset of -30, inside 72, and a y offset of 45, past 36, so the height grows
		/// by 9 + 2 to 83.
		/// </summary>
		internal static System.Drawing.RectangleF GetWedgeBounds(Styling4.ShapeStyle shape)
		{
			float num = shape.GetWidth();
			float num2 = shape.GetHeight();
			float num3 = 0f;
			float num4 = 0f;
			float num5 = 0f;
			float num6 = 0f;
			if (shape.ShapeAdjustments != null)
			{
				num3 = Convert.ToSingle(shape.ShapeAdjustments.rAXN0u5Ep[0]) / 100000f * num;
				num4 = Convert.ToSingle(shape.ShapeAdjustments.rAXN0u5Ep[1]) / 100000f * num2;
			}
			else
			{
				num3 = -0.20833f * num;
				num4 = 0.625f * num2;
			}
			if (Math.Abs(num3) > num / 2f)
			{
				num5 = Math.Abs(num3) - num / 2f + num / 36f;
			}
			else
			{
				num5 = 0f;
			}
			if (Math.Abs(num4) > num2 / 2f)
			{
				num6 = Math.Abs(num4) - num2 / 2f + num2 / 36f;
			}
			else
			{
				num6 = 0f;
			}
			System.Drawing.RectangleF result = new System.Drawing.RectangleF(shape.GetLeft(), shape.GetTop(), shape.GetWidth() + num5, shape.GetHeight() + num6);
			result.Inflate(shape.GetLineFormat().Weight / 2f, shape.GetLineFormat().Weight / 2f);
			return result;
		}

		/// <summary>
		/// Returns the two points at a distance of length/2 either side of (centerX, centerY), on
		/// the line through that centre perpendicular to the start-to-end direction. Horizontal and
		/// vertical directions are handled directly. Other directions intersect the perpendicular
		/// line with a circle of radius length/2, using the quadratic formula.
		/// </summary>
		private static System.Drawing.PointF[] GetPerpendicularPoints(double startX, double startY, double centerX, double centerY, double length, double endX, double endY)
		{
			// Equal y values mean a horizontal direction, so the points lie straight above and
			// below the centre. This check comes first, so a zero-length segment also ends up
			// here.
			if (endY == startY)
			{
				return new System.Drawing.PointF[2]
				{
					new System.Drawing.PointF((float)centerX, (float)(centerY - length / 2.0)),
					new System.Drawing.PointF((float)centerX, (float)(centerY + length / 2.0))
				};
			}
			if (endX == startX)
			{
				return new System.Drawing.PointF[2]
				{
					new System.Drawing.PointF((float)(centerX - length / 2.0), (float)centerY),
					new System.Drawing.PointF((float)(centerX + length / 2.0), (float)centerY)
				};
			}
			// num3 is the slope, num4 the perpendicular slope and num5 its intercept; num6, num7
			// and num8 are the quadratic's a, b and c in x. Example: start (0,0), end (4,4),
			// centre (0,0) and length 2 give a = 2, b = 0, c = -1, and the points (-0.707, 0.707)
			// and (0.707, -0.707).
			double num3 = (endY - startY) / (endX - startX);
			double num4 = -1.0 / num3;
			double num5 = centerY - num4 * centerX;
			double num6 = 1.0 + num4 * num4;
			double num7 = 2.0 * num4 * num5 - 2.0 * centerX - 2.0 * centerY * num4;
			double num8 = centerX * centerX + centerY * centerY + num5 * num5 - length / 2.0 * (length / 2.0) - 2.0 * centerY * num5;
			double num9 = (0.0 - num7 - Math.Sqrt(num7 * num7 - 4.0 * num6 * num8)) / (2.0 * num6);
			double num10 = (0.0 - num7 + Math.Sqrt(num7 * num7 - 4.0 * num6 * num8)) / (2.0 * num6);
			double num11 = num4 * num9 + num5;
			double num12 = num4 * num10 + num5;
			return new System.Drawing.PointF[2]
			{
				new System.Drawing.PointF((float)num9, (float)num11),
				new System.Drawing.PointF((float)num10, (float)num12)
			};
		}

		/// <summary>
		/// Rounds the extent of the points out to whole units. The first point always seeds the
		/// extent, while later points equal to (0,0) are skipped. x and y are truncated toward
		/// zero, so a minimum of -1.5 becomes -1; width and height are the ceilings of the spans,
		/// forced to at least 1. Example: (1.5, 2.2) and (4.1, 3.0) give (1, 2, 4, 1). An empty
		/// array gives (0, 0, 1, 1).
		/// </summary>
		internal static System.Drawing.RectangleF GetPointsBounds(System.Drawing.PointF[] points)
		{
			float num = 0f;
			float num2 = 0f;
			float num3 = 0f;
			float num4 = 0f;
			if (points.Length > 0)
			{
				num = points[0].X;
				num2 = points[0].X;
				num3 = points[0].Y;
				num4 = points[0].Y;
			}
			for (int i = 1; i < points.Length; i++)
			{
				System.Drawing.PointF pointF = points[i];
				if (pointF == System.Drawing.PointF.Empty)
				{
					continue;
				}
				if (pointF.X < num)
				{
					num = pointF.X;
				}
				if (pointF.X > num2)
				{
					num2 = pointF.X;
				}
				if (pointF.Y < num3)
				{
					num3 = pointF.Y;
				}
				if (pointF.Y > num4)
				{
					num4 = pointF.Y;
				}
			}
			float x = (int)num;
			float y = (int)num3;
			float width = (int)Math.Ceiling(num2 - x);
			if (width == 0f)
			{
				width = 1f;
			}
			float height = (int)Math.Ceiling(num4 - y);
			if (height == 0f)
			{
				height = 1f;
			}
			return new System.Drawing.RectangleF(x, y, width, height);
		}

		internal static System.Drawing.PointF[] ToPointArray(System.Collections.ArrayList list)
		{
			// Removes null entries from the caller's list in place, stepping the index back after
			// each removal so the item that shifts into that slot is not skipped.
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i] == null)
				{
					list.RemoveAt(i);
					i--;
				}
			}
			System.Drawing.PointF[] array = new System.Drawing.PointF[list.Count];
			for (int i = 0; i < list.Count; i++)
			{
				// Each remaining entry is unboxed as a PointF; an entry of any other type throws
				// InvalidCastException.
				array[i] = (System.Drawing.PointF)list[i];
			}
			return array;
		}

		/// <summary>
		/// Builds the shape's outline path with Glyphs.PathBuilder from one parameter, one
		/// template, one bounds record and a four-command move-and-line program, then returns the
		/// bounds of the first path. The parameter holds the first adjustment entry, or 50000 when
		/// there are no adjustments or the list is empty.
		/// </summary>
		internal static System.Drawing.RectangleF GetOutlineBounds(Styling4.ShapeStyle shape)
		{
			long num = 0L;
			if (shape.ShapeAdjustments == null || shape.ShapeAdjustments.rAXN0u5Ep.Count <= 0)
			{
				num = 50000L;
			}
			else
			{
				num = Convert.ToInt64(shape.ShapeAdjustments.rAXN0u5Ep[0]);
			}
			NamedValues.NamedParameter[] parameters = new NamedValues.NamedParameter[1]
			{
				new NamedValues.NamedParameter(Resources2.FeatureFlags.IUuZohKNx(26336), num)
			};
			ItemTemplates.ItemTemplate[] templates = new ItemTemplates.ItemTemplate[1]
			{
				new ItemTemplates.ItemTemplate("$adj", j483CcucB0cdNM0uXjs.RuleKind.Pin, -27273042329602L, 27273042316901L, 100000L, false)
			};
			Bounds.BoundsRecord[] records = new Bounds.BoundsRecord[1]
			{
				new Bounds.BoundsRecord(false, 27273042316901L, -2147483647L, 2147483647L, long.MaxValue, long.MaxValue, long.MaxValue, -27273042329612L, -27273042329607L)
			};
			Glyphs.PathBuilder builder = new Glyphs.PathBuilder(parameters, templates, (Placements.WeightedPoint[])null, records, new PathOutline.PathProgram[1]
			{
				new PathOutline.PathProgram(new PathCommands.PathPointType[4]
				{
					PathCommands.PathPointType.MoveTo,
					PathCommands.PathPointType.LineTo,
					PathCommands.PathPointType.LineTo,
					PathCommands.PathPointType.LineTo
				}, new long[8]
				{
					-27273042329608L,
					-27273042329609L,
					-27273042329612L,
					-27273042329609L,
					-27273042329612L,
					-27273042329611L,
					-27273042329610L,
					-27273042329611L
				}, 0L, 0L, PathFillModes.PathFillKind.None, true, true)
			}, new Coordinates.LongPoint(-27273042329608L, -27273042329609L), new Coordinates.LongPoint(-27273042329610L, -27273042329611L));
			// The source mode is set before BuildPaths, which lays the program out over the
			// shape's left, top, width and height.
			builder.SetSource(PathStyle.RenderMode.Normal);
			float x = shape.GetLeft();
			float y = shape.GetTop();
			float width = shape.GetBounds().Width;
			float height = shape.GetBounds().Height;
			System.Drawing.RectangleF r = new System.Drawing.RectangleF(x, y, width, height);
			System.Drawing.Drawing2D.GraphicsPath[] array = builder.BuildPaths(r.X, r.Y, r.Width, r.Height);
			// Only the first built path is measured.
			return PathBoundsHelpers.PathBounds.E1lZEIVSc(array[0]);
		}

		/// <summary>
		/// Like GetOutlineBounds, but with two parameters from the first two adjustment entries,
		/// four templates, two bounds records and a five-command program; the path bounds are then
		/// inflated by the full Weight on every side. The 50000 defaults apply only when
		/// ShapeAdjustments is null.
		/// </summary>
		internal static System.Drawing.RectangleF GetInflatedOutlineBounds(Styling4.ShapeStyle shape)
		{
			long num = 0L;
			long num2 = 0L;
			if (shape.ShapeAdjustments == null)
			{
				num = 50000L;
				num2 = 50000L;
			}
			else
			{
				num = Convert.ToInt64(shape.ShapeAdjustments.rAXN0u5Ep[0]);
				num2 = Convert.ToInt64(shape.ShapeAdjustments.rAXN0u5Ep[1]);
			}
			NamedValues.NamedParameter[] parameters = new NamedValues.NamedParameter[2]
			{
				new NamedValues.NamedParameter(Resources2.FeatureFlags.IUuZohKNx(26356), num),
				new NamedValues.NamedParameter(Resources2.FeatureFlags.IUuZohKNx(26368), num2)
			};
			ItemTemplates.ItemTemplate[] templates = new ItemTemplates.ItemTemplate[4]
			{
				new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(26380), j483CcucB0cdNM0uXjs.RuleKind.Pin, -27273042329602L, 27273042316901L, 100000L, false),
				new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(26388), j483CcucB0cdNM0uXjs.RuleKind.Divide, -27273042329612L, -27273042329610L, 2L, false),
				new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(26396), j483CcucB0cdNM0uXjs.RuleKind.Pin, -27273042329603L, 27273042316902L, 100000L, false),
				new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(26404), j483CcucB0cdNM0uXjs.RuleKind.Divide, -27273042329609L, -27273042329614L, 2L, false)
			};
			Bounds.BoundsRecord[] records = new Bounds.BoundsRecord[2]
			{
				new Bounds.BoundsRecord(false, 27273042316901L, -2147483647L, 2147483647L, long.MaxValue, long.MaxValue, long.MaxValue, -27273042329612L, -27273042329615L),
				new Bounds.BoundsRecord(false, long.MaxValue, long.MaxValue, long.MaxValue, 27273042316902L, -2147483647L, 2147483647L, -27273042329613L, -27273042329614L)
			};
			Glyphs.PathBuilder builder = new Glyphs.PathBuilder(parameters, templates, (Placements.WeightedPoint[])null, records, new PathOutline.PathProgram[1]
			{
				new PathOutline.PathProgram(new PathCommands.PathPointType[5]
				{
					PathCommands.PathPointType.MoveTo,
					PathCommands.PathPointType.LineTo,
					PathCommands.PathPointType.LineTo,
					PathCommands.PathPointType.LineTo,
					PathCommands.PathPointType.LineTo
				}, new long[10]
				{
					-27273042329608L,
					-27273042329609L,
					-27273042329612L,
					-27273042329609L,
					-27273042329612L,
					-27273042329614L,
					-27273042329610L,
					-27273042329614L,
					-27273042329610L,
					-27273042329611L
				}, 0L, 0L, PathFillModes.PathFillKind.None, true, true)
			}, new Coordinates.LongPoint(-27273042329608L, -27273042329609L), new Coordinates.LongPoint(-27273042329610L, -27273042329611L));
			builder.SetSource(PathStyle.RenderMode.Normal);
			float x = shape.GetLeft();
			float y = shape.GetTop();
			float width = shape.GetBounds().Width;
			float height = shape.GetBounds().Height;
			System.Drawing.RectangleF r = new System.Drawing.RectangleF(x, y, width, height);
			System.Drawing.Drawing2D.GraphicsPath[] array = builder.BuildPaths(r.X, r.Y, r.Width, r.Height);
			System.Drawing.RectangleF rectangleF = PathBoundsHelpers.PathBounds.E1lZEIVSc(array[0]);
			rectangleF.Inflate(shape.GetLineFormat().Weight, shape.GetLineFormat().Weight);
			return new System.Drawing.RectangleF(rectangleF.X, rectangleF.Y, rectangleF.Width, rectangleF.Height);
		}

		/// <summary>
		/// Runs once, before the type is first used, and creates the shared 8-point label font.
		/// </summary>
		static AnnotationRenderer()
		{
			LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 8f);
		}
	}
}
