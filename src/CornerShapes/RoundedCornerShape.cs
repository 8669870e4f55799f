/*
 * Builds the outline of a rectangle with two diagonally opposite corners rounded. BuildPath
 * derives up to two corner radii from the inherited ShapeContext adjustment values, or from a
 * default, then chooses a branch by which radii are nonzero and which diagonal preset is set. Each
 * branch adds arcs and lines clockwise from the top-left corner into one GraphicsPath.
 * GraphicsPath links consecutive segments with straight lines, and the final CloseFigure seals the
 * outline.
 */
using EngineCore;
using Styling4;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using RenderTargets;

namespace CornerShapes {
	internal class RoundedCornerShape : ShapeBase {
		internal RoundedCornerShape(RenderContext context, float width, float height, ShapeStyle style)
			: base(context, width, height, style) {
		}

		internal override GraphicsPath BuildPath(RectangleF bounds) {
			float primaryRadius = 0f;
			float secondaryRadius = 0f;
			PointF[] points = new PointF[6];
			GraphicsPath path = new GraphicsPath();
			if (ShapeContext.AdjustmentValues != null) {
				if (ShapeContext.AdjustmentValues.Values.Count > 0) {
					// Adjustment values are per-100000 of the shorter side; for bounds 200x100 and
					// a value of 25000, the radius is 100 * 25000 / 100000 = 25.
					primaryRadius = (Math.Min(bounds.Width, bounds.Height) * Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 100000f);
					secondaryRadius = ShapeContext.AdjustmentValues.Values.Count > 1
						? (Math.Min(bounds.Width, bounds.Height) * Convert.ToSingle(ShapeContext.AdjustmentValues.Values[1]) / 100000f)
						: 0f;
				} else {
					// With no adjustment values, only the primary corners round, at 16% of the
					// shorter side: 16 for a 100-high box.
					primaryRadius = (Math.Min(bounds.Width, bounds.Height) * 0.16f);
					secondaryRadius = 0f;
				}
			} else {
				primaryRadius = (Math.Min(bounds.Width, bounds.Height) * 0.16f);
				secondaryRadius = 0f;
			}
			// A radius at or below zero with no secondary radius yields a plain rectangle, and the
			// method returns early.
			if (primaryRadius <= 0f && secondaryRadius == 0f) {
				path.AddRectangle(bounds);
				path.CloseFigure();
				return path;
			}
			// Each ellipse rectangle is a square of side 2r placed at the top-left, so a 90-degree
			// arc on it traces one corner of radius r; later steps move X and Y to reach the other
			// corners.
			RectangleF curveEllipseRect = new RectangleF(bounds.Location, new SizeF(primaryRadius * 2f, primaryRadius * 2f));
			RectangleF curveEllipseRect2 = new RectangleF(bounds.Location, new SizeF(secondaryRadius * 2f, secondaryRadius * 2f));
			// When both radii are nonzero, only four arcs are added, and GraphicsPath draws the
			// straight edges between them. The TopLeft presets put the primary radius at top-left
			// and bottom-right and the secondary at the other two corners; the TopRight presets
			// swap them.
			if (primaryRadius != 0f && secondaryRadius != 0f) {
				// Preset values other than the four listed add no segments in this branch.
				switch (ShapeContext.PresetType) {
				case CornerPreset.TopLeftDiagonal:
				case CornerPreset.TopLeftDiagonalAlternate:
					path.AddArc(curveEllipseRect, 180f, 90f);
					curveEllipseRect2.X = (bounds.Right - secondaryRadius * 2f);
					path.AddArc(curveEllipseRect2, 270f, 90f);
					curveEllipseRect.X = (bounds.Right - primaryRadius * 2f);
					curveEllipseRect.Y = (bounds.Bottom - primaryRadius * 2f);
					path.AddArc(curveEllipseRect, 0f, 90f);
					curveEllipseRect2.X = bounds.Left;
					curveEllipseRect2.Y = (bounds.Bottom - secondaryRadius * 2f);
					path.AddArc(curveEllipseRect2, 90f, 90f);
					break;
				case CornerPreset.TopRightDiagonal:
				case CornerPreset.TopRightDiagonalAlternate:
					path.AddArc(curveEllipseRect2, 180f, 90f);
					curveEllipseRect.X = (bounds.Right - primaryRadius * 2f);
					path.AddArc(curveEllipseRect, 270f, 90f);
					curveEllipseRect2.X = (bounds.Right - secondaryRadius * 2f);
					curveEllipseRect2.Y = (bounds.Bottom - secondaryRadius * 2f);
					path.AddArc(curveEllipseRect2, 0f, 90f);
					curveEllipseRect.X = bounds.Left;
					curveEllipseRect.Y = (bounds.Bottom - primaryRadius * 2f);
					path.AddArc(curveEllipseRect, 90f, 90f);
					break;
				}
			} else if (primaryRadius != 0f && secondaryRadius == 0f) {
				switch (ShapeContext.PresetType) {
				case CornerPreset.TopLeftDiagonal:
				case CornerPreset.TopLeftDiagonalAlternate:
					// The six points are the arc endpoints and square corners around the outline,
					// listed clockwise from where the top-left arc ends.
					points[0] = new PointF(primaryRadius + bounds.X, bounds.Y);
					points[1] = new PointF(bounds.Right, bounds.Y);
					points[2] = new PointF(bounds.Right, bounds.Bottom - primaryRadius);
					points[3] = new PointF(bounds.Right - primaryRadius, bounds.Bottom);
					points[4] = new PointF(bounds.X, bounds.Bottom);
					points[5] = new PointF(bounds.X, primaryRadius + bounds.Y);
					path.AddArc(curveEllipseRect, 180f, 90f);
					path.AddLine(points[0], points[1]);
					path.AddLine(points[1], points[2]);
					curveEllipseRect.X = (bounds.Right - primaryRadius * 2f);
					curveEllipseRect.Y = (bounds.Bottom - primaryRadius * 2f);
					path.AddArc(curveEllipseRect, 0f, 90f);
					path.AddLine(points[3], points[4]);
					// The closing segment back to the first arc's start comes from CloseFigure,
					// not from an explicit line.
					path.AddLine(points[4], points[5]);
					break;
				case CornerPreset.TopRightDiagonal:
				case CornerPreset.TopRightDiagonalAlternate:
					// The TopRight presets round only the top-right and bottom-left corners; the
					// square top-left corner starts the outline, so an explicit final line returns
					// to it.
					points[0] = new PointF(bounds.X, bounds.Y);
					points[1] = new PointF(bounds.Right - primaryRadius, bounds.Y);
					points[2] = new PointF(bounds.Right, primaryRadius + bounds.Y);
					points[3] = new PointF(bounds.Right, bounds.Bottom);
					points[4] = new PointF(primaryRadius + bounds.X, bounds.Bottom);
					points[5] = new PointF(bounds.X, bounds.Bottom - primaryRadius);
					path.AddLine(points[0], points[1]);
					curveEllipseRect.X = (bounds.Right - primaryRadius * 2f);
					path.AddArc(curveEllipseRect, 270f, 90f);
					path.AddLine(points[2], points[3]);
					path.AddLine(points[3], points[4]);
					curveEllipseRect.X = bounds.Left;
					curveEllipseRect.Y = (bounds.Bottom - primaryRadius * 2f);
					path.AddArc(curveEllipseRect, 90f, 90f);
					path.AddLine(points[5], points[0]);
					break;
				}
			} else if (primaryRadius == 0f && secondaryRadius != 0f) {
				// Only the secondary radius is set, so the rounded diagonal is the opposite one:
				// the TopLeft presets here round top-right and bottom-left.
				switch (ShapeContext.PresetType) {
				case CornerPreset.TopLeftDiagonal:
				case CornerPreset.TopLeftDiagonalAlternate:
					points[0] = new PointF(bounds.X, bounds.Y);
					points[1] = new PointF(bounds.Right - secondaryRadius, bounds.Y);
					points[2] = new PointF(bounds.Right, secondaryRadius + bounds.Y);
					points[3] = new PointF(bounds.Right, bounds.Bottom);
					points[4] = new PointF(secondaryRadius + bounds.X, bounds.Bottom);
					points[5] = new PointF(bounds.X, bounds.Bottom - secondaryRadius);
					path.AddLine(points[0], points[1]);
					curveEllipseRect2.X = (bounds.Right - secondaryRadius * 2f);
					path.AddArc(curveEllipseRect2, 270f, 90f);
					path.AddLine(points[2], points[3]);
					path.AddLine(points[3], points[4]);
					curveEllipseRect2.X = bounds.Left;
					curveEllipseRect2.Y = (bounds.Bottom - secondaryRadius * 2f);
					path.AddArc(curveEllipseRect2, 90f, 90f);
					path.AddLine(points[5], points[0]);
					break;
				case CornerPreset.TopRightDiagonal:
				case CornerPreset.TopRightDiagonalAlternate:
					points[0] = new PointF(secondaryRadius + bounds.X, bounds.Y);
					points[1] = new PointF(bounds.Right, bounds.Y);
					points[2] = new PointF(bounds.Right, bounds.Bottom - secondaryRadius);
					points[3] = new PointF(bounds.Right - secondaryRadius, bounds.Bottom);
					points[4] = new PointF(bounds.X, bounds.Bottom);
					points[5] = new PointF(bounds.X, secondaryRadius + bounds.Y);
					path.AddArc(curveEllipseRect2, 180f, 90f);
					path.AddLine(points[0], points[1]);
					path.AddLine(points[1], points[2]);
					curveEllipseRect2.X = (bounds.Right - secondaryRadius * 2f);
					curveEllipseRect2.Y = (bounds.Bottom - secondaryRadius * 2f);
					path.AddArc(curveEllipseRect2, 0f, 90f);
					path.AddLine(points[3], points[4]);
					path.AddLine(points[4], points[5]);
					break;
				}
			}
			// CloseFigure joins the last point back to the figure's start, making the outline a
			// closed shape for filling.
			path.CloseFigure();
			return path;
		}
	}
}
