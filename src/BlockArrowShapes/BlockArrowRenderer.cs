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
	/// Draws a box with a front face and two bevelled faces, each shaded with its own brush, then
	/// an outline and a label. The bevel size is kept in a field because DrawLabel reads it after
	/// DrawShape has set it.
	/// </summary>
	internal class BlockArrowRenderer : ShapeBase
	{
		private float depth;

		internal BlockArrowRenderer(RenderTargets.RenderContext a, float b, float c, ShapeStyle e)
			: base(a, b, c, e)
		{
		}

		internal override void DrawShape()
		{
			// The box is placed at the shape's position, but its size comes from method_7, so the
			// rect passed in elsewhere does not affect this drawing.
			var left = pDnoXbw3Z;
			var top = uqfc7CLWq;
			var x = ama.method_7().Width;
			var x2 = ama.method_7().Height;
			var rect = new RectangleF(left, top, x, x2);
			// The current smoothing mode is saved here and restored at the end so that the
			// anti-aliasing set below does not carry over to later shapes.
			var smoothingMode = aly.GetSmoothingMode();
			aly.SetSmoothingMode(SmoothingMode.AntiAlias);
			var p = GraphicsHelper.CreateDashedPen(ama.VyWqTodJk());
			var array = new PointF[7];
			if (ama.X0wN7CuYMH.Values.Count > 0)
			{
				// The first adjustment value is scaled against 21600, so the bevel is a fraction
				// of the height. For example, a value of 5400 on a height of 100 gives a depth of
				// 25.
				depth = rect.Height * Convert.ToSingle(((ShapeAdjustment)ama.X0wN7CuYMH.Values[0]).GetValue()) / 21600f;
			}
			else
			{
				// With no adjustment the bevel defaults to 24% of the height. For example, a
				// height of 50 gives a depth of 12.
				depth = rect.Height * 0.24f;
			}
			if (!ama.alj().IsUnfilled())
			{
				// A zero bevel leaves no side faces, so a plain white rectangle is filled in their
				// place.
				if (depth == 0f)
				{
					aly.FillRectangle(new SolidBrush(Color.White), rect);
				}
				else
				{
					// DleNBfNX8c chooses the corner the bevel cuts into. A value outside 1 to 4
					// fills nothing and outlines nothing, though the label is still drawn.
					switch (ama.DleNBfNX8c)
					{
					case 1:
					{
						// Point 3 is the inner corner that all three faces share. The other points
						// lie on the outer edge, offset by depth from the corners they replace.
						array[0] = new PointF(pDnoXbw3Z, depth + uqfc7CLWq);
						array[1] = new PointF(depth + pDnoXbw3Z, uqfc7CLWq);
						array[2] = new PointF(rect.Width + pDnoXbw3Z, uqfc7CLWq);
						array[3] = new PointF(rect.Width - depth + pDnoXbw3Z, depth + uqfc7CLWq);
						array[4] = new PointF(rect.Width + pDnoXbw3Z, rect.Height - depth + uqfc7CLWq);
						array[5] = new PointF(rect.Width - depth + pDnoXbw3Z, rect.Height + uqfc7CLWq);
						array[6] = new PointF(pDnoXbw3Z, rect.Height + uqfc7CLWq);
						var graphicsPath2 = new GraphicsPath();
						graphicsPath2.AddLine(array[0], array[1]);
						graphicsPath2.AddLine(array[1], array[2]);
						graphicsPath2.AddLine(array[2], array[3]);
						graphicsPath2.AddLine(array[3], array[0]);
						graphicsPath2.CloseFigure();
						// Each face gets its own brush. The 1/20 and 0.8/0 offsets shade the bevel
						// faces differently from the face that uses the plain brush, and this
						// gives the depth effect.
						var brush3 = GraphicsHelper.CreatePathBrushWithOffset(ama.alj(), graphicsPath2, 1f, 20f);
						aly.FillPath(brush3, graphicsPath2);
						var graphicsPath3 = new GraphicsPath();
						graphicsPath3.AddLine(array[0], array[3]);
						graphicsPath3.AddLine(array[3], array[5]);
						graphicsPath3.AddLine(array[5], array[6]);
						graphicsPath3.AddLine(array[6], array[0]);
						graphicsPath3.CloseFigure();
						var brush4 = GraphicsHelper.CreatePathBrush(ama.alj(), graphicsPath3);
						aly.FillPath(brush4, graphicsPath3);
						var graphicsPath4 = new GraphicsPath();
						graphicsPath4.AddLine(array[3], array[2]);
						graphicsPath4.AddLine(array[2], array[4]);
						graphicsPath4.AddLine(array[4], array[5]);
						graphicsPath4.AddLine(array[5], array[3]);
						graphicsPath4.CloseFigure();
						var brush5 = GraphicsHelper.CreatePathBrushWithOffset(ama.alj(), graphicsPath4, 0.8f, 0f);
						aly.FillPath(brush5, graphicsPath4);
						break;
					}
					case 2:
					{
						// In this layout points 0 to 3 form the front face, and the bevels run
						// along the right and bottom edges.
						array[0] = new PointF(pDnoXbw3Z, rect.Height - depth + uqfc7CLWq);
						array[1] = new PointF(pDnoXbw3Z, uqfc7CLWq);
						array[2] = new PointF(rect.Width - depth + pDnoXbw3Z, uqfc7CLWq);
						array[3] = new PointF(rect.Width - depth + pDnoXbw3Z, rect.Height - depth + uqfc7CLWq);
						array[4] = new PointF(rect.Width + pDnoXbw3Z, depth + uqfc7CLWq);
						array[5] = new PointF(rect.Width + pDnoXbw3Z, rect.Height + uqfc7CLWq);
						array[6] = new PointF(depth + pDnoXbw3Z, rect.Height + uqfc7CLWq);
						var graphicsPath5 = new GraphicsPath();
						graphicsPath5.AddLine(array[0], array[1]);
						graphicsPath5.AddLine(array[1], array[2]);
						graphicsPath5.AddLine(array[2], array[3]);
						graphicsPath5.AddLine(array[3], array[0]);
						graphicsPath5.CloseFigure();
						var brush6 = GraphicsHelper.CreatePathBrush(ama.alj(), graphicsPath5);
						aly.FillPath(brush6, graphicsPath5);
						var graphicsPath6 = new GraphicsPath();
						graphicsPath6.AddLine(array[3], array[2]);
						graphicsPath6.AddLine(array[2], array[4]);
						graphicsPath6.AddLine(array[4], array[5]);
						graphicsPath6.AddLine(array[5], array[3]);
						graphicsPath6.CloseFigure();
						var brush7 = GraphicsHelper.CreatePathBrushWithOffset(ama.alj(), graphicsPath6, 0.8f, 0f);
						aly.FillPath(brush7, graphicsPath6);
						var graphicsPath7 = new GraphicsPath();
						graphicsPath7.AddLine(array[0], array[3]);
						graphicsPath7.AddLine(array[3], array[5]);
						graphicsPath7.AddLine(array[5], array[6]);
						graphicsPath7.AddLine(array[6], array[0]);
						graphicsPath7.CloseFigure();
						var brush8 = GraphicsHelper.CreatePathBrushWithOffset(ama.alj(), graphicsPath7, 1f, 20f);
						aly.FillPath(brush8, graphicsPath7);
						break;
					}
					case 3:
					{
						// In this layout the shared inner edge runs from point 1 to point 4, and
						// point 3 sits on the right edge instead of inside the box.
						array[0] = new PointF(pDnoXbw3Z, depth + uqfc7CLWq);
						array[1] = new PointF(depth + pDnoXbw3Z, uqfc7CLWq);
						array[2] = new PointF(rect.Width + pDnoXbw3Z, uqfc7CLWq);
						array[3] = new PointF(rect.Width + pDnoXbw3Z, rect.Height - depth + uqfc7CLWq);
						array[4] = new PointF(depth + pDnoXbw3Z, rect.Height - depth + uqfc7CLWq);
						array[5] = new PointF(pDnoXbw3Z, rect.Height + uqfc7CLWq);
						array[6] = new PointF(rect.Width - depth + pDnoXbw3Z, rect.Height + uqfc7CLWq);
						var graphicsPath8 = new GraphicsPath();
						graphicsPath8.AddLine(array[1], array[2]);
						graphicsPath8.AddLine(array[2], array[3]);
						graphicsPath8.AddLine(array[3], array[4]);
						graphicsPath8.AddLine(array[4], array[1]);
						graphicsPath8.CloseFigure();
						var brush9 = GraphicsHelper.CreatePathBrush(ama.alj(), graphicsPath8);
						aly.FillPath(brush9, graphicsPath8);
						var graphicsPath9 = new GraphicsPath();
						graphicsPath9.AddLine(array[1], array[4]);
						graphicsPath9.AddLine(array[4], array[5]);
						graphicsPath9.AddLine(array[5], array[0]);
						graphicsPath9.AddLine(array[0], array[1]);
						graphicsPath9.CloseFigure();
						var brush10 = GraphicsHelper.CreatePathBrushWithOffset(ama.alj(), graphicsPath9, 0.8f, 0f);
						aly.FillPath(brush10, graphicsPath9);
						var graphicsPath10 = new GraphicsPath();
						graphicsPath10.AddLine(array[4], array[5]);
						graphicsPath10.AddLine(array[5], array[6]);
						graphicsPath10.AddLine(array[6], array[3]);
						graphicsPath10.AddLine(array[3], array[4]);
						graphicsPath10.CloseFigure();
						var brush11 = GraphicsHelper.CreatePathBrushWithOffset(ama.alj(), graphicsPath10, 1f, 20f);
						aly.FillPath(brush11, graphicsPath10);
						break;
					}
					case 4:
					{
						// In this layout the bevels run along the top and left, so the front face
						// is the lower right part from point 3 to point 4.
						array[0] = new PointF(pDnoXbw3Z, uqfc7CLWq);
						array[1] = new PointF(rect.Width - depth + pDnoXbw3Z, uqfc7CLWq);
						array[2] = new PointF(rect.Width + pDnoXbw3Z, depth + uqfc7CLWq);
						array[3] = new PointF(depth + pDnoXbw3Z, depth + uqfc7CLWq);
						array[4] = new PointF(rect.Width + pDnoXbw3Z, rect.Height + uqfc7CLWq);
						array[5] = new PointF(depth + pDnoXbw3Z, rect.Height + uqfc7CLWq);
						array[6] = new PointF(pDnoXbw3Z, rect.Height - depth + uqfc7CLWq);
						var graphicsPath = new GraphicsPath();
						graphicsPath.AddLine(array[0], array[1]);
						graphicsPath.AddLine(array[1], array[2]);
						graphicsPath.AddLine(array[2], array[3]);
						graphicsPath.AddLine(array[3], array[0]);
						graphicsPath.CloseFigure();
						var brush = GraphicsHelper.CreatePathBrushWithOffset(ama.alj(), graphicsPath, 1f, 20f);
						aly.FillPath(brush, graphicsPath);
						var graphicsPath11 = new GraphicsPath();
						graphicsPath11.AddLine(array[3], array[0]);
						graphicsPath11.AddLine(array[0], array[6]);
						graphicsPath11.AddLine(array[6], array[5]);
						graphicsPath11.AddLine(array[5], array[3]);
						graphicsPath11.CloseFigure();
						var brush2 = GraphicsHelper.CreatePathBrushWithOffset(ama.alj(), graphicsPath11, 0.8f, 0f);
						aly.FillPath(brush2, graphicsPath11);
						var graphicsPath12 = new GraphicsPath();
						graphicsPath12.AddLine(array[3], array[2]);
						graphicsPath12.AddLine(array[2], array[4]);
						graphicsPath12.AddLine(array[4], array[5]);
						graphicsPath12.AddLine(array[5], array[3]);
						graphicsPath12.CloseFigure();
						var brush12 = GraphicsHelper.CreatePathBrush(ama.alj(), graphicsPath12);
						aly.FillPath(brush12, graphicsPath12);
						break;
					}
					}
				}
			}
			// The outline is drawn after all fills so that the face shading does not cover it.
			if (!ama.VyWqTodJk().IsNone())
			{
				if (depth == 0f)
				{
					// The outline here is drawn with int casts, so fractional positions are
					// truncated. For example, a left of 10.7 becomes 10.
					aly.akt(p, (int) left, (int) top, (int) x, (int) x2);
				}
				else
				{
					switch (ama.DleNBfNX8c)
					{
					case 1:
					{
						// All three face outlines go into one path and are stroked once. The
						// shared edges appear twice, and the corner points must match the fill
						// layout for the same value.
						var graphicsPath15 = new GraphicsPath();
						array[0] = new PointF(pDnoXbw3Z, depth + uqfc7CLWq);
						array[1] = new PointF(depth + pDnoXbw3Z, uqfc7CLWq);
						array[2] = new PointF(rect.Width + pDnoXbw3Z, uqfc7CLWq);
						array[3] = new PointF(rect.Width - depth + pDnoXbw3Z, depth + uqfc7CLWq);
						array[4] = new PointF(rect.Width + pDnoXbw3Z, rect.Height - depth + uqfc7CLWq);
						array[5] = new PointF(rect.Width - depth + pDnoXbw3Z, rect.Height + uqfc7CLWq);
						array[6] = new PointF(pDnoXbw3Z, rect.Height + uqfc7CLWq);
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
						aly.DrawPath(p, graphicsPath15);
						break;
					}
					case 2:
					{
						var graphicsPath13 = new GraphicsPath();
						array[0] = new PointF(pDnoXbw3Z, rect.Height - depth + uqfc7CLWq);
						array[1] = new PointF(pDnoXbw3Z, uqfc7CLWq);
						array[2] = new PointF(rect.Width - depth + pDnoXbw3Z, uqfc7CLWq);
						array[3] = new PointF(rect.Width - depth + pDnoXbw3Z, rect.Height - depth + uqfc7CLWq);
						array[4] = new PointF(rect.Width + pDnoXbw3Z, depth + uqfc7CLWq);
						array[5] = new PointF(rect.Width + pDnoXbw3Z, rect.Height + uqfc7CLWq);
						array[6] = new PointF(depth + pDnoXbw3Z, rect.Height + uqfc7CLWq);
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
						aly.DrawPath(p, graphicsPath13);
						break;
					}
					case 3:
					{
						var graphicsPath14 = new GraphicsPath();
						array[0] = new PointF(pDnoXbw3Z, depth + uqfc7CLWq);
						array[1] = new PointF(depth + pDnoXbw3Z, uqfc7CLWq);
						array[2] = new PointF(rect.Width + pDnoXbw3Z, uqfc7CLWq);
						array[3] = new PointF(rect.Width + pDnoXbw3Z, rect.Height - depth + uqfc7CLWq);
						array[4] = new PointF(depth + pDnoXbw3Z, rect.Height - depth + uqfc7CLWq);
						array[5] = new PointF(pDnoXbw3Z, rect.Height + uqfc7CLWq);
						array[6] = new PointF(rect.Width - depth + pDnoXbw3Z, rect.Height + uqfc7CLWq);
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
						aly.DrawPath(p, graphicsPath14);
						break;
					}
					case 4:
					{
						var graphicsPath16 = new GraphicsPath();
						array[0] = new PointF(pDnoXbw3Z, uqfc7CLWq);
						array[1] = new PointF(rect.Width - depth + pDnoXbw3Z, uqfc7CLWq);
						array[2] = new PointF(rect.Width + pDnoXbw3Z, depth + uqfc7CLWq);
						array[3] = new PointF(depth + pDnoXbw3Z, depth + uqfc7CLWq);
						array[4] = new PointF(rect.Width + pDnoXbw3Z, rect.Height + uqfc7CLWq);
						array[5] = new PointF(depth + pDnoXbw3Z, rect.Height + uqfc7CLWq);
						array[6] = new PointF(pDnoXbw3Z, rect.Height - depth + uqfc7CLWq);
						graphicsPath16.AddLine(array[0], array[1]);
						graphicsPath16.AddLine(array[1], array[2]);
						graphicsPath16.AddLine(array[2], array[3]);
						graphicsPath16.AddLine(array[3], array[0]);
						// This edge is added twice in a row, unlike the other layouts. It is
						// traced over the same segment and leaves the outline unchanged.
						graphicsPath16.AddLine(array[3], array[0]);
						graphicsPath16.AddLine(array[0], array[6]);
						graphicsPath16.AddLine(array[6], array[5]);
						graphicsPath16.AddLine(array[5], array[3]);
						graphicsPath16.AddLine(array[3], array[2]);
						graphicsPath16.AddLine(array[2], array[4]);
						graphicsPath16.AddLine(array[4], array[5]);
						graphicsPath16.AddLine(array[5], array[3]);
						graphicsPath16.CloseFigure();
						aly.DrawPath(p, graphicsPath16);
						break;
					}
					}
				}
			}
			// The label is drawn after the depth has been computed above, because DrawLabel
			// depends on it.
			DrawLabel();
			aly.SetSmoothingMode(smoothingMode);
		}

		/// <summary>
		/// The label is fitted to the front face. The bevel depth is removed from the width and
		/// added to the top.
		/// </summary>
		internal override void DrawLabel()
		{
			// This is called before any label layout. What it does is not visible in this code.
			aly.ResetTransform();
			var bounds = ama.method_7();
			bounds.Width -= depth;
			if (!ama.VyWqTodJk().IsNone())
			{
				// Half the pen width is trimmed from each side so the text stays inside the
				// stroke. For example, a 4-unit pen trims 2 units on each edge.
				bounds.Inflate(-(ama.VyWqTodJk().GetWidth() / 2f), -(ama.VyWqTodJk().GetWidth() / 2f));
			}
			// The text is kept a quarter of the font size away from whichever side it is aligned
			// to.
			var num = GraphicsHelper.GetQuarterFontSize(ama.gU2i2WrH6());
			if (ama.HyDCShUaW() == LabelAlignment.Left || ama.HyDCShUaW() == LabelAlignment.BottomLeft)
			{
				bounds.X += num;
			}
			else if (ama.HyDCShUaW() == LabelAlignment.Right || ama.HyDCShUaW() == LabelAlignment.BottomRight)
			{
				bounds.Width -= num;
			}
			// The user's label offsets are applied last, after padding, so they move the final
			// text box.
			bounds.X += (float) ama.alf().Q7kNNBZsV();
			bounds.Y += (float) ama.alf().amc() + depth;
			// A box shorter than one line of text is grown to the font height and kept centred.
			// For example, a height of 10 with a font height of 16 moves Y up by 3.
			if (bounds.Height < ama.gU2i2WrH6().Height)
			{
				var offset = (ama.gU2i2WrH6().Height - bounds.Height) / 2f;
				bounds = new RectangleF(bounds.X, bounds.Y - offset, bounds.Width, ama.gU2i2WrH6().Height);
			}
			GraphicsHelper.DrawLabel(aly, ama, bounds, ama.BpN0ZYODf(), ama.GetTextDirection(), ama.gU2i2WrH6(), ama.RbOwrQjRt(), ama.HyDCShUaW(), ama.alk());
		}
	}
}
