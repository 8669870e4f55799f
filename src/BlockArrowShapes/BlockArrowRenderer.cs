/*
 * Draws a box with bevelled depth: a front rectangle plus a slanted horizontal face and a slanted
 * vertical face, whose thickness comes from the first shape adjustment. DrawShape stores that
 * thickness in the depth field, fills the three faces, strokes all their edges with one dashed
 * pen, and then calls DrawLabel, which reads depth to shift and narrow the text area. Position
 * comes from Left and Top, and size comes from Style.GetBounds. The canvas smoothing mode is
 * switched to anti-aliasing for the whole pass and restored only after the label is drawn.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Adjustments;
using ChartGraphics;
using EngineCore;
using ShapeKind;
using Styling4;

namespace BlockArrowShapes
{
	/// <summary>
	/// Renders the bevelled box in place of the base drawing, and replaces the base label placement
	/// with one that accounts for the bevel depth.
	/// </summary>
	internal class BlockArrowRenderer : ShapeBase
	{
		/// <summary>
		/// Bevel thickness in drawing units. It is written by DrawShape and read by DrawLabel, so
		/// it keeps its field default of 0 until DrawShape has run once.
		/// </summary>
		private float depth;

		internal BlockArrowRenderer(RenderTargets.RenderContext a, float b, float c, ShapeStyle e)
			: base(a, b, c, e)
		{
		}

		/// <summary>
		/// Fills and outlines use separately built geometry, so a change to a corner point in a
		/// fill case must also be made in the matching outline case.
		/// </summary>
		internal override void DrawShape()
		{
			// The box is placed at the shape's position, but its size comes from GetBounds, so the
			// rect passed in elsewhere does not affect this drawing.
			var left = Left;
			var top = Top;
			var x = Style.GetBounds().Width;
			var x2 = Style.GetBounds().Height;
			var rect = new RectangleF(left, top, x, x2);
			// The previous mode is saved here and put back only after DrawLabel, so the label is
			// also drawn anti-aliased.
			var smoothingMode = Canvas.GetSmoothingMode();
			Canvas.SetSmoothingMode(SmoothingMode.AntiAlias);
			// The pen is built before any branching but is used only by the outline step.
			var p = GraphicsHelper.CreateDashedPen(Style.GetLine());
			// Seven corner points are enough for any of the four layouts. Each case rewrites all
			// seven before using them.
			var array = new PointF[7];
			// The adjustment is read on a 0 to 21600 scale of the box height. For example, a
			// height of 100 with a value of 5400 gives 100 * 5400 / 21600 = 25. With no
			// adjustment, the fallback is 24% of the height, which gives 24.
			if (Style.ShapeAdjustments.Values.Count > 0)
			{
				depth = rect.Height * Convert.ToSingle(((ShapeAdjustment)Style.ShapeAdjustments.Values[0]).GetValue()) / 21600f;
			}
			else
			{
				depth = rect.Height * 0.24f;
			}
			if (!Style.GetFill().IsUnfilled())
			{
				// A zero depth skips the faceted drawing and fills the whole box with a solid
				// white brush, not with the style's fill.
				if (depth == 0f)
				{
					Canvas.FillRectangle(new SolidBrush(Color.White), rect);
				}
				else
				{
					// PresetType chooses the corner the bevel cuts into. A value outside 1 to 4
					// fills nothing and outlines nothing, though the label is still drawn.
					switch (Style.PresetType)
					{
					// The front face is points 0,3,5,6, at the lower left. The top face is 0,1,2,3
					// and the right face is 3,2,4,5. In every case, the front rectangle uses the
					// plain path brush, the horizontal face uses the offset brush with 1 and 20,
					// and the vertical face uses it with 0.8 and 0.
					case 1:
					{
						array[0] = new PointF(Left, depth + Top);
						array[1] = new PointF(depth + Left, Top);
						array[2] = new PointF(rect.Width + Left, Top);
						array[3] = new PointF(rect.Width - depth + Left, depth + Top);
						array[4] = new PointF(rect.Width + Left, rect.Height - depth + Top);
						array[5] = new PointF(rect.Width - depth + Left, rect.Height + Top);
						array[6] = new PointF(Left, rect.Height + Top);
						var graphicsPath2 = new GraphicsPath();
						graphicsPath2.AddLine(array[0], array[1]);
						graphicsPath2.AddLine(array[1], array[2]);
						graphicsPath2.AddLine(array[2], array[3]);
						graphicsPath2.AddLine(array[3], array[0]);
						graphicsPath2.CloseFigure();
						var brush3 = GraphicsHelper.CreatePathBrushWithOffset(Style.GetFill(), graphicsPath2, 1f, 20f);
						Canvas.FillPath(brush3, graphicsPath2);
						var graphicsPath3 = new GraphicsPath();
						graphicsPath3.AddLine(array[0], array[3]);
						graphicsPath3.AddLine(array[3], array[5]);
						graphicsPath3.AddLine(array[5], array[6]);
						graphicsPath3.AddLine(array[6], array[0]);
						graphicsPath3.CloseFigure();
						var brush4 = GraphicsHelper.CreatePathBrush(Style.GetFill(), graphicsPath3);
						Canvas.FillPath(brush4, graphicsPath3);
						var graphicsPath4 = new GraphicsPath();
						graphicsPath4.AddLine(array[3], array[2]);
						graphicsPath4.AddLine(array[2], array[4]);
						graphicsPath4.AddLine(array[4], array[5]);
						graphicsPath4.AddLine(array[5], array[3]);
						graphicsPath4.CloseFigure();
						var brush5 = GraphicsHelper.CreatePathBrushWithOffset(Style.GetFill(), graphicsPath4, 0.8f, 0f);
						Canvas.FillPath(brush5, graphicsPath4);
						break;
					}
					// The front face is points 0,1,2,3, at the upper left. The right face is
					// 3,2,4,5 and the bottom face is 0,3,5,6, so the depth runs to the right and
					// downward.
					case 2:
					{
						array[0] = new PointF(Left, rect.Height - depth + Top);
						array[1] = new PointF(Left, Top);
						array[2] = new PointF(rect.Width - depth + Left, Top);
						array[3] = new PointF(rect.Width - depth + Left, rect.Height - depth + Top);
						array[4] = new PointF(rect.Width + Left, depth + Top);
						array[5] = new PointF(rect.Width + Left, rect.Height + Top);
						array[6] = new PointF(depth + Left, rect.Height + Top);
						var graphicsPath5 = new GraphicsPath();
						graphicsPath5.AddLine(array[0], array[1]);
						graphicsPath5.AddLine(array[1], array[2]);
						graphicsPath5.AddLine(array[2], array[3]);
						graphicsPath5.AddLine(array[3], array[0]);
						graphicsPath5.CloseFigure();
						var brush6 = GraphicsHelper.CreatePathBrush(Style.GetFill(), graphicsPath5);
						Canvas.FillPath(brush6, graphicsPath5);
						var graphicsPath6 = new GraphicsPath();
						graphicsPath6.AddLine(array[3], array[2]);
						graphicsPath6.AddLine(array[2], array[4]);
						graphicsPath6.AddLine(array[4], array[5]);
						graphicsPath6.AddLine(array[5], array[3]);
						graphicsPath6.CloseFigure();
						var brush7 = GraphicsHelper.CreatePathBrushWithOffset(Style.GetFill(), graphicsPath6, 0.8f, 0f);
						Canvas.FillPath(brush7, graphicsPath6);
						var graphicsPath7 = new GraphicsPath();
						graphicsPath7.AddLine(array[0], array[3]);
						graphicsPath7.AddLine(array[3], array[5]);
						graphicsPath7.AddLine(array[5], array[6]);
						graphicsPath7.AddLine(array[6], array[0]);
						graphicsPath7.CloseFigure();
						var brush8 = GraphicsHelper.CreatePathBrushWithOffset(Style.GetFill(), graphicsPath7, 1f, 20f);
						Canvas.FillPath(brush8, graphicsPath7);
						break;
					}
					// The front face is points 1,2,3,4, at the upper right. The left face is
					// 1,4,5,0 and the bottom face is 4,5,6,3, so the depth runs to the left and
					// downward.
					case 3:
					{
						array[0] = new PointF(Left, depth + Top);
						array[1] = new PointF(depth + Left, Top);
						array[2] = new PointF(rect.Width + Left, Top);
						array[3] = new PointF(rect.Width + Left, rect.Height - depth + Top);
						array[4] = new PointF(depth + Left, rect.Height - depth + Top);
						array[5] = new PointF(Left, rect.Height + Top);
						array[6] = new PointF(rect.Width - depth + Left, rect.Height + Top);
						var graphicsPath8 = new GraphicsPath();
						graphicsPath8.AddLine(array[1], array[2]);
						graphicsPath8.AddLine(array[2], array[3]);
						graphicsPath8.AddLine(array[3], array[4]);
						graphicsPath8.AddLine(array[4], array[1]);
						graphicsPath8.CloseFigure();
						var brush9 = GraphicsHelper.CreatePathBrush(Style.GetFill(), graphicsPath8);
						Canvas.FillPath(brush9, graphicsPath8);
						var graphicsPath9 = new GraphicsPath();
						graphicsPath9.AddLine(array[1], array[4]);
						graphicsPath9.AddLine(array[4], array[5]);
						graphicsPath9.AddLine(array[5], array[0]);
						graphicsPath9.AddLine(array[0], array[1]);
						graphicsPath9.CloseFigure();
						var brush10 = GraphicsHelper.CreatePathBrushWithOffset(Style.GetFill(), graphicsPath9, 0.8f, 0f);
						Canvas.FillPath(brush10, graphicsPath9);
						var graphicsPath10 = new GraphicsPath();
						graphicsPath10.AddLine(array[4], array[5]);
						graphicsPath10.AddLine(array[5], array[6]);
						graphicsPath10.AddLine(array[6], array[3]);
						graphicsPath10.AddLine(array[3], array[4]);
						graphicsPath10.CloseFigure();
						var brush11 = GraphicsHelper.CreatePathBrushWithOffset(Style.GetFill(), graphicsPath10, 1f, 20f);
						Canvas.FillPath(brush11, graphicsPath10);
						break;
					}
					// The top face is points 0,1,2,3, the left face is 3,0,6,5, and the front face
					// is 3,2,4,5, at the lower right. The depth runs to the left and upward.
					case 4:
					{
						array[0] = new PointF(Left, Top);
						array[1] = new PointF(rect.Width - depth + Left, Top);
						array[2] = new PointF(rect.Width + Left, depth + Top);
						array[3] = new PointF(depth + Left, depth + Top);
						array[4] = new PointF(rect.Width + Left, rect.Height + Top);
						array[5] = new PointF(depth + Left, rect.Height + Top);
						array[6] = new PointF(Left, rect.Height - depth + Top);
						var graphicsPath = new GraphicsPath();
						graphicsPath.AddLine(array[0], array[1]);
						graphicsPath.AddLine(array[1], array[2]);
						graphicsPath.AddLine(array[2], array[3]);
						graphicsPath.AddLine(array[3], array[0]);
						graphicsPath.CloseFigure();
						var brush = GraphicsHelper.CreatePathBrushWithOffset(Style.GetFill(), graphicsPath, 1f, 20f);
						Canvas.FillPath(brush, graphicsPath);
						var graphicsPath11 = new GraphicsPath();
						graphicsPath11.AddLine(array[3], array[0]);
						graphicsPath11.AddLine(array[0], array[6]);
						graphicsPath11.AddLine(array[6], array[5]);
						graphicsPath11.AddLine(array[5], array[3]);
						graphicsPath11.CloseFigure();
						var brush2 = GraphicsHelper.CreatePathBrushWithOffset(Style.GetFill(), graphicsPath11, 0.8f, 0f);
						Canvas.FillPath(brush2, graphicsPath11);
						var graphicsPath12 = new GraphicsPath();
						graphicsPath12.AddLine(array[3], array[2]);
						graphicsPath12.AddLine(array[2], array[4]);
						graphicsPath12.AddLine(array[4], array[5]);
						graphicsPath12.AddLine(array[5], array[3]);
						graphicsPath12.CloseFigure();
						var brush12 = GraphicsHelper.CreatePathBrush(Style.GetFill(), graphicsPath12);
						Canvas.FillPath(brush12, graphicsPath12);
						break;
					}
					}
				}
			}
			// The outline is drawn after all fills, so the strokes sit on top of the face colors.
			if (!Style.GetLine().IsNone())
			{
				if (depth == 0f)
				{
					// With no depth, the pen and the box go to akt with each coordinate truncated
					// to an int.
					Canvas.akt(p, (int) left, (int) top, (int) x, (int) x2);
				}
				else
				{
					switch (Style.PresetType)
					{
					// All three faces go into a single figure, and shared edges are added twice.
					// GraphicsPath joins each AddLine to the previous end point and CloseFigure
					// joins back to the first point, and in every case these joins land on
					// existing face edges, so no stray diagonal appears.
					case 1:
					{
						var graphicsPath15 = new GraphicsPath();
						array[0] = new PointF(Left, depth + Top);
						array[1] = new PointF(depth + Left, Top);
						array[2] = new PointF(rect.Width + Left, Top);
						array[3] = new PointF(rect.Width - depth + Left, depth + Top);
						array[4] = new PointF(rect.Width + Left, rect.Height - depth + Top);
						array[5] = new PointF(rect.Width - depth + Left, rect.Height + Top);
						array[6] = new PointF(Left, rect.Height + Top);
						graphicsPath15.AddLine(array[0], array[1]);
						graphicsPath15.AddLine(array[1], array[2]);
						graphicsPath15.AddLine(array[2], array[3]);
						graphicsPath15.AddLine(array[3], array[0]);
						graphicsPath15.AddLine(array[0], array[3]);
						graphicsPath15.AddLine(array[3], array[5]);
						graphicsPath15.AddLine(array[5], array[6]);
						graphicsPath15.AddLine(array[6], array[0]);
						graphicsPath15.AddLine(array[3], array[2]);
						graphicsPath15.AddLine(array[2], array[4]);
						graphicsPath15.AddLine(array[4], array[5]);
						graphicsPath15.AddLine(array[5], array[3]);
						graphicsPath15.CloseFigure();
						Canvas.DrawPath(p, graphicsPath15);
						break;
					}
					case 2:
					{
						var graphicsPath13 = new GraphicsPath();
						array[0] = new PointF(Left, rect.Height - depth + Top);
						array[1] = new PointF(Left, Top);
						array[2] = new PointF(rect.Width - depth + Left, Top);
						array[3] = new PointF(rect.Width - depth + Left, rect.Height - depth + Top);
						array[4] = new PointF(rect.Width + Left, depth + Top);
						array[5] = new PointF(rect.Width + Left, rect.Height + Top);
						array[6] = new PointF(depth + Left, rect.Height + Top);
						graphicsPath13.AddLine(array[0], array[1]);
						graphicsPath13.AddLine(array[1], array[2]);
						graphicsPath13.AddLine(array[2], array[3]);
						graphicsPath13.AddLine(array[3], array[0]);
						graphicsPath13.AddLine(array[3], array[2]);
						graphicsPath13.AddLine(array[2], array[4]);
						graphicsPath13.AddLine(array[4], array[5]);
						graphicsPath13.AddLine(array[5], array[3]);
						graphicsPath13.AddLine(array[0], array[3]);
						graphicsPath13.AddLine(array[3], array[5]);
						graphicsPath13.AddLine(array[5], array[6]);
						graphicsPath13.AddLine(array[6], array[0]);
						graphicsPath13.CloseFigure();
						Canvas.DrawPath(p, graphicsPath13);
						break;
					}
					case 3:
					{
						var graphicsPath14 = new GraphicsPath();
						array[0] = new PointF(Left, depth + Top);
						array[1] = new PointF(depth + Left, Top);
						array[2] = new PointF(rect.Width + Left, Top);
						array[3] = new PointF(rect.Width + Left, rect.Height - depth + Top);
						array[4] = new PointF(depth + Left, rect.Height - depth + Top);
						array[5] = new PointF(Left, rect.Height + Top);
						array[6] = new PointF(rect.Width - depth + Left, rect.Height + Top);
						graphicsPath14.AddLine(array[1], array[2]);
						graphicsPath14.AddLine(array[2], array[3]);
						graphicsPath14.AddLine(array[3], array[4]);
						graphicsPath14.AddLine(array[4], array[1]);
						graphicsPath14.AddLine(array[1], array[4]);
						graphicsPath14.AddLine(array[4], array[5]);
						graphicsPath14.AddLine(array[5], array[0]);
						graphicsPath14.AddLine(array[0], array[1]);
						graphicsPath14.AddLine(array[4], array[5]);
						graphicsPath14.AddLine(array[5], array[6]);
						graphicsPath14.AddLine(array[6], array[3]);
						graphicsPath14.AddLine(array[3], array[4]);
						graphicsPath14.CloseFigure();
						Canvas.DrawPath(p, graphicsPath14);
						break;
					}
					case 4:
					{
						var graphicsPath16 = new GraphicsPath();
						array[0] = new PointF(Left, Top);
						array[1] = new PointF(rect.Width - depth + Left, Top);
						array[2] = new PointF(rect.Width + Left, depth + Top);
						array[3] = new PointF(depth + Left, depth + Top);
						array[4] = new PointF(rect.Width + Left, rect.Height + Top);
						array[5] = new PointF(depth + Left, rect.Height + Top);
						array[6] = new PointF(Left, rect.Height - depth + Top);
						graphicsPath16.AddLine(array[0], array[1]);
						graphicsPath16.AddLine(array[1], array[2]);
						graphicsPath16.AddLine(array[2], array[3]);
						graphicsPath16.AddLine(array[3], array[0]);
						graphicsPath16.AddLine(array[3], array[0]);
						graphicsPath16.AddLine(array[0], array[6]);
						graphicsPath16.AddLine(array[6], array[5]);
						graphicsPath16.AddLine(array[5], array[3]);
						graphicsPath16.AddLine(array[3], array[2]);
						graphicsPath16.AddLine(array[2], array[4]);
						graphicsPath16.AddLine(array[4], array[5]);
						graphicsPath16.AddLine(array[5], array[3]);
						graphicsPath16.CloseFigure();
						Canvas.DrawPath(p, graphicsPath16);
						break;
					}
					}
				}
			}
			// This is called while anti-aliasing is still active. It also depends on depth having
			// just been set above.
			DrawLabel();
			Canvas.SetSmoothingMode(smoothingMode);
		}

		/// <summary>
		/// Builds the text rectangle from the style bounds, adjusted for the bevel, the line width,
		/// alignment padding and the text margins, then hands it to GraphicsHelper.DrawLabel.
		/// </summary>
		internal override void DrawLabel()
		{
			// The transform is cleared first, so the label is positioned in untransformed canvas
			// coordinates.
			Canvas.ResetTransform();
			var bounds = Style.GetBounds();
			// The width is reduced by the full depth, and the top is moved down by the same depth
			// further below. The height is not reduced.
			bounds.Width -= depth;
			if (!Style.GetLine().IsNone())
			{
				// A negative inflate moves each edge inward by half the line width, so the text
				// stays clear of the stroke. For example, a width-4 line trims 2 from every side.
				bounds.Inflate(-(Style.GetLine().GetWidth() / 2f), -(Style.GetLine().GetWidth() / 2f));
			}
			// Left-aligned labels move right by this padding, and right-aligned labels lose it
			// from their width. Any other alignment gets no padding.
			var num = GraphicsHelper.GetQuarterFontSize(Style.GetFont());
			if (Style.GetHorizontalAlignment() == LabelAlignment.Left || Style.GetHorizontalAlignment() == LabelAlignment.BottomLeft)
			{
				bounds.X += num;
			}
			else if (Style.GetHorizontalAlignment() == LabelAlignment.Right || Style.GetHorizontalAlignment() == LabelAlignment.BottomRight)
			{
				bounds.Width -= num;
			}
			// Only the left and top margins are applied here.
			bounds.X += Style.GetTextMargins().GetLeft();
			bounds.Y += Style.GetTextMargins().GetTop() + depth;
			// A box shorter than one line of text is grown to the font height and stays centred on
			// its old middle. For example, a height of 10 with a font height of 16 gives an offset
			// of 3, so Y moves up 3 and the height becomes 16.
			if (bounds.Height < Style.GetFont().Height)
			{
				var offset = (Style.GetFont().Height - bounds.Height) / 2f;
				bounds = new RectangleF(bounds.X, bounds.Y - offset, bounds.Width, Style.GetFont().Height);
			}
			GraphicsHelper.DrawLabel(Canvas, Style, bounds, Style.GetText(), Style.GetTextDirection(), Style.GetFont(), Style.GetTextColor(), Style.GetHorizontalAlignment(), Style.GetVerticalAlignment());
		}
	}
}
