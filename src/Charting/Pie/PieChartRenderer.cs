/*
 * Draws 2-D pie, exploded pie, pie-of-pie, bar-of-pie and doughnut series through a RenderContext,
 * together with their data labels and leader lines. RenderPieSeries is the entry point: only the
 * first series of its type in its axis group draws, and it dispatches by chart type. For plain and
 * exploded pies it first runs LayoutPieLabels, which places labels, may shrink the bounds passed
 * by reference and spreads apart overlapping best-fit labels; the render methods then read the
 * geometry stored on each DataLabel (Bounds, OriginalBounds, CustomBounds, AnchorPoint, Angle,
 * leader points). Slice paths use GDI+ angles measured clockwise from the x axis, while label and
 * explosion directions use counterclockwise polar angles whose y is subtracted from the centre.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using ChartDataPoints;
using Brushes;
using ChartEnums;
using Charting.DataLabels;
using Charting.Pens;
using SeriesDataPoints;
using RenderTargets;
using TextAlignments;
using AxisLayoutMath;
using GEAs0xkz3cwaYb2JOEg;
using ChartLineFormats;
using ChartAreaRendering;
using K4Ld4pbvwoO4Bpf2Sna;
using DataLabelPositions;
using mnuX5qtiU3hsUsdCJG8;
using Resources2;
using DataLabelSettings;
using TextMeasurement;
using ChartRenderModels;
using PathBoundsHelpers;
using YK30tDkiKuk6xm1ypoE;
using SeriesAxisGroups;
using ChartAxisModel;
using ChartSeriesLists;
using ChartLabelFormatting;

namespace Charting.Pie
{
	/// <summary>
	/// Holds only static members; the two float fields are tuning values set once by the static
	/// constructor at the end of the type.
	/// </summary>
	internal struct PieChartRenderer
	{
		/// <summary>
		/// Leader-line length as a fraction of the pie radius (0.05): a pie of radius 100 gets
		/// 5-pixel leader stubs and label offsets.
		/// </summary>
		private static float LeaderLineRatio;
		/// <summary>
		/// Pixel gap (0.6) kept between labels: Overlaps inflates both rectangles by half of it,
		/// and ResolveOverlapGroup adds it when stacking labels.
		/// </summary>
		private static float LabelSpacing;

		/// <summary>
		/// Dispatches one series by chart type. Doughnut types receive the whole same-type list so
		/// one call draws every ring; Pie3D and Pie3DExploded return without drawing anything here.
		/// </summary>
		internal static void RenderPieSeries(RenderContext context, Rectangle bounds, ChartSeries series)
		{
			ChartModel chart = series.GetChart();
			IList sameTypeSeries = chart.GetSeriesCollection().GetSeriesOfType(series.GetAxisGroup(), new ChartType2[] { series.Type });
			int seriesPosition = chart.GetSeriesCollection().IndexOfSeriesOfType(series, series.GetAxisGroup(), new ChartType2[] { series.Type });
			// Only the series at position 0 among its same-type siblings draws; later series of
			// that type fall through and do nothing, which keeps a doughnut from being drawn once
			// per ring.
			if (seriesPosition == 0)
			{
				switch (series.Type)
				{
					case ChartType2.Pie3D:
						return;
					case ChartType2.Pie3DExploded:
						return;
					case ChartType2.Pie:
						// Label layout has to come first because it may shrink bounds to make room
						// for outside labels; the plot area and the pie are then laid out in the
						// reduced rectangle.
						LayoutPieLabels(context, chart, ref bounds, series);
						chart.GetPlotArea().LayoutRect = new Rectangle(bounds.X, bounds.Y, bounds.Width, bounds.Height);
						// The plot area is rendered before the slices so its fill sits behind
						// them.
						AreaRenderer.Render(context, chart.GetPlotArea());
						RenderPie(context, chart, bounds, series);
						break;
					case ChartType2.PieOfPie:
						RenderPieOfPie(context, chart, bounds, series);
						break;
					case ChartType2.PieExploded:
						LayoutPieLabels(context, chart, ref bounds, series);
						chart.GetPlotArea().LayoutRect = new Rectangle(bounds.X, bounds.Y, bounds.Width, bounds.Height);
						AreaRenderer.Render(context, chart.GetPlotArea());
						RenderExplodedPie(context, chart, bounds, series);
						break;
					case ChartType2.BarOfPie:
						RenderBarOfPie(context, chart, bounds, series);
						break;
					case ChartType2.Doughnut:
						RenderDoughnut(context, chart, bounds, sameTypeSeries);
						break;
					case ChartType2.DoughnutExploded:
						RenderExplodedDoughnut(context, chart, bounds, sameTypeSeries);
						break;
				}
			}
		}

		/// <summary>
		/// Insets the pie rectangle in place when it is non-empty, the series shows data labels and
		/// the plot area size is automatic; otherwise bounds is left untouched.
		/// </summary>
		internal static void AdjustPieBounds(ChartModel chart, ref Rectangle bounds, ChartSeries series)
		{
			if (bounds.Width > 0 && bounds.Height > 0 && series.HasDataLabels())
			{
				if (chart.GetPlotArea().IsSizeAutomatic())
				{
					// A fixed 9-pixel margin on every side comes first, so a 300x200 rectangle
					// becomes 282x182 before the size-based inset.
					bounds.X += 9;
					bounds.Y += 9;
					bounds.Width -= 2 * 9;
					bounds.Height -= 2 * 9;
					int inset = 0;
					int size = bounds.Width;
					if (bounds.Width > bounds.Height) size = bounds.Height;
					// The extra inset depends on the smaller side. Below 80 it is negative and
					// grows the rectangle: size 50 gives -floor(30/100*6) = -1. From 80 to 199 it
					// rounds up: size 182 gives ceil(102/100*7) = 8, so 282x182 becomes 266x166.
					// At 200 or more it rounds down.
					if (size < 80) inset = -AxisMath.FloorToInt((80 - size) / 100f * 6f);
					else if (size < 200) inset = AxisMath.CeilingToInt((size - 80) / 100f * 7f);
					else inset = AxisMath.FloorToInt((size - 80) / 100f * 7f);
					bounds.X += inset;
					bounds.Y += inset;
					bounds.Width -= 2 * inset;
					bounds.Height -= 2 * inset;
					// The inset can drive the size to or below zero for small rectangles, so both
					// sides are clamped to at least 10 pixels.
					int minSize = 10;
					if (bounds.Width < 10) bounds.Width = minSize;
					if (bounds.Height < minSize) bounds.Height = minSize;
				}
			}
		}

		/// <summary>
		/// Draws a plain pie in three passes over the points: fills, then borders, then labels with
		/// leader lines. The passes recompute the same angles so that borders sit on top of every
		/// fill and labels on top of every border.
		/// </summary>
		private static void RenderPie(RenderContext context, ChartModel chart, Rectangle bounds, ChartSeries series)
		{
			int seriesIndex = series.GetIndex();
			double total = 0d;
			DataPointCollection points = series.GetPoints();
			// The total sums absolute values, so a negative point takes the same share of the pie
			// as its magnitude; with all values zero the total stays 0 and GetSweepAngle returns 0
			// for every slice.
			for (int i = 0; i < points.Count; i++) total += Math.Abs(points[i].YValue);
			// startAngle is the GDI+ angle (clockwise from the x axis) and polarAngle the matching
			// counterclockwise angle; first slice angle 30 gives -60 and 60, both pointing at the
			// same spot on the circle.
			double startAngle = series.GetFirstSliceAngle() - 90f;
			double sweep = 0d;
			double polarAngle = 90 - series.GetFirstSliceAngle();
			GraphicsPath allSlices = new GraphicsPath();
			ArrayList slicePaths = new ArrayList();
			// The radius leaves room for the series explosion: width 200 with explosion 25 gives
			// 100 / 1.25 = 80. Only the width is used, so the rectangle is assumed roughly square;
			// the pie is centred in it.
			double radius = bounds.Width / 2d / (1f + series.Explosion / 100f);
			double centerX = bounds.X + bounds.Width / 2d;
			double centerY = bounds.Y + bounds.Height / 2d;
			RectangleF pieRect = new RectangleF((float)(centerX - radius), (float)(centerY - radius), (float)(2d * radius), (float)(2d * radius));
			for (int i = 0; i < points.Count; i++)
			{
				DataPoint point = points.GetPoint(i);
				sweep = GetSweepAngle(points[i].YValue, total);
				GraphicsPath slice = new GraphicsPath();
				// A zero sweep is replaced by 0.01 degrees wherever it reaches GDI+ so that AddPie
				// and the outline always get a non-empty arc; the running angles still advance by
				// the true 0.
				slice.AddPie(pieRect.X, pieRect.Y, pieRect.Width, pieRect.Height, (float)startAngle, (float)(sweep == 0d ? 0.01 : sweep));
				RectangleF outline = GetSliceOutline(pieRect, (float)startAngle, (float)(sweep == 0d ? 0.01 : sweep));
				using (Brush brush = BrushFactory.CreateFillBrush(point.GetFill(), outline))
				{
					// An exploded slice is filled under a translation set by ApplyExplosionOffset
					// and the transform is reset right after; the stored path keeps its unshifted
					// coordinates because the shift lives only in the context transform.
					if (point.Explosion > 0f)
					{
						ApplyExplosionOffset(point, pieRect, startAngle, (float)(sweep == 0d ? 0.01 : sweep), polarAngle);
						context.FillPath(brush, slice);
						allSlices.AddPath(slice, false);
						// allSlices gives the overall pie bounds for leader lines, while
						// slicePaths keeps each slice separately so IsPathClear can test a leader
						// path against every slice.
						slicePaths.Add(slice);
						context.ResetTransform();
					}
					else
					{
						context.FillPath(brush, slice);
						allSlices.AddPath(slice, false);
						slicePaths.Add(slice);
					}
				}
				// GDI+ and polar angles move in opposite directions, so one grows by the sweep
				// while the other shrinks by it.
				startAngle += sweep;
				polarAngle -= sweep;
			}
			startAngle = series.GetFirstSliceAngle() - 90f;
			sweep = 0d;
			PointF arcStart = PointF.Empty;
			PointF arcEnd = PointF.Empty;
			PointF center = new PointF((float)centerX, (float)centerY);
			polarAngle = 90 - series.GetFirstSliceAngle();
			bool centerDrawn = false;
			for (int i = 0; i < points.Count; i++)
			{
				DataPoint point = points.GetPoint(i);
				using (Pen pen = PenRenderer.CreatePen(point.GetBorder()))
				{
					sweep = GetSweepAngle(points[i].YValue, total);
					// The first slice computes its starting edge point directly; every later slice
					// reuses the previous slice's end point (assigned at the bottom of the loop),
					// so neighbouring slices share the same radial edge.
					if (i == 0) arcStart = GetPointOnCircle(centerX, centerY, polarAngle, radius);
					arcEnd = GetPointOnCircle(centerX, centerY, polarAngle - sweep, radius);
					if (point.Explosion > 0f) ApplyExplosionOffset(point, pieRect, startAngle, (float)(sweep == 0d ? 0.01 : sweep), polarAngle);
					// A zero-value slice with a visible border is drawn as a single radius line
					// from the centre, since it has no arc to outline.
					if (sweep == 0d && point.GetBorder().IsVisible())
					{
						context.DrawLine(pen, center.X, center.Y, arcEnd.X, arcEnd.Y);
					}
					else if (point.GetBorder().IsVisible())
					{
						GraphicsPath border = new GraphicsPath();
						// A slice that fills the whole circle gets only its arc; radial lines to
						// the centre would draw a spurious seam.
						if (sweep == 360d)
						{
							border.AddArc(pieRect, (float)startAngle, (float)sweep);
						}
						else
						{
							border.AddLine(center, arcStart);
							border.AddArc(pieRect, (float)startAngle, (float)sweep);
							border.AddLine(arcEnd, center);
						}
						context.DrawPath(pen, border);
					}
				}
				// A 1-pixel black dot is filled at the centre once, for the first point that has a
				// visible border and no explosion.
				if (!centerDrawn && point.GetBorder().IsVisible() && point.Explosion <= 0f)
				{
					context.FillPie(new SolidBrush(Color.Black), center.X - 0.5f, center.Y - 0.5f, 1f, 1f, 0f, 360f);
					centerDrawn = true;
				}
				if (point.Explosion > 0f) context.ResetTransform();
				startAngle += sweep;
				polarAngle -= sweep;
				arcStart = arcEnd;
			}
			// The label pass walks polar angles downward from 90 minus the first slice angle; the
			// angle advances for every point whether or not its label is shown.
			startAngle = 90f - series.GetFirstSliceAngle();
			sweep = 0d;
			// Leader stubs are 5 percent of the radius, e.g. 4 pixels for radius 80.
			float leaderLength = (float)(radius * LeaderLineRatio);
			RectangleF pieBounds = PathBounds.GetBounds(allSlices);
			for (int i = 0; i < points.Count; i++)
			{
				DataPoint point = points.GetPoint(i);
				DataLabel label = point.GetDataLabel();
				sweep = GetSweepAngle(points[i].YValue, total);
				if (label.IsShown())
				{
					// Percentages are fractions of the absolute total; when the total is 0 each
					// label shows 0.01.
					double percentage = total == 0d ? 0.01 : Math.Abs(points[i].YValue) / total;
					double midAngle = (startAngle - sweep / 2d) * Math.PI / 180d % 6.283185307179586;
					double explosion = point.Explosion / 100f;
					// The anchor lies on the slice's middle ray at the outer edge pushed out by
					// the point's explosion: explosion 10 on radius 80 puts it 88 pixels from the
					// centre, with y subtracted for screen coordinates.
					double anchorX = (1d + explosion) * radius * Math.Cos(midAngle);
					double anchorY = (1d + explosion) * radius * Math.Sin(midAngle);
					label.AnchorPoint = new PointF((float)(centerX + anchorX), (float)(centerY - anchorY));
					RectangleF labelRect = label.Bounds;
					// The label is drawn at the Bounds computed during layout, not recomputed
					// here.
					DrawLabel(context, chart, seriesIndex, i, percentage, labelRect, 0d);
					// A leader line is drawn only when layout has set both the elbow and attach
					// points; ResolveOverlapGroups clears them for labels that could not be
					// placed, which suppresses their leaders.
					if (series.HasLeaderLines && !label.LeaderElbow.IsEmpty && !label.LeaderAttach.IsEmpty)
						DrawLeaderLine(context, pieBounds, slicePaths, series.GetLeaderLineFormat(), labelRect, label.AnchorPoint, leaderLength);
				}
				startAngle -= sweep;
			}
		}

		/// <summary>
		/// Draws a two-segment leader from a side of the label out to an elbow and on to the slice
		/// anchor. The side comes from GetLabelSide; for each candidate a widened copy of the path
		/// is tested against every slice and the line is drawn only when it misses them all and the
		/// elbow does not pass the anchor. Diagonal placements try a second edge when the first is
		/// blocked.
		/// </summary>
		private static void DrawLeaderLine(RenderContext context, RectangleF pieBounds, ArrayList slicePaths, ChartLineFormat lineFormat, RectangleF labelRect, PointF anchor, float length)
		{
			PointF pieCenter = new PointF(pieBounds.X + pieBounds.Width / 2f, pieBounds.Y + pieBounds.Height / 2f);
			PointF outerAnchor = anchor;
			// The tested path ends one pixel further from the pie centre than the drawn line, in
			// both x and y.
			if (anchor.X < pieCenter.X)
				outerAnchor.X -= 1f;
			else
				outerAnchor.X += 1f;
			if (anchor.Y < pieCenter.Y)
				outerAnchor.Y -= 1f;
			else
				outerAnchor.Y += 1f;
			PointF leftMid = new PointF(labelRect.Left, labelRect.Top + labelRect.Height / 2f);
			PointF topMid = new PointF(labelRect.Left + labelRect.Width / 2f, labelRect.Top);
			PointF rightMid = new PointF(labelRect.Right, labelRect.Top + labelRect.Height / 2f);
			PointF bottomMid = new PointF(labelRect.Left + labelRect.Width / 2f, labelRect.Bottom);
			// Side codes: 1, 2, 8 mean the label lies left of the anchor (level, above, below); 5,
			// 4, 6 right of it; 3 above and 7 below with horizontal overlap; 0 overlaps the anchor
			// and matches no case, so no leader is drawn.
			int side = GetLabelSide(anchor, labelRect);
			using (Pen pen = PenRenderer.CreatePen(lineFormat))
			{
				GraphicsPath testPath = new GraphicsPath();
				PointF elbow = PointF.Empty;
				switch (side)
				{
					// Label directly left of the anchor: the stub leaves the right edge middle and
					// runs right by the leader length.
					case 1:
						elbow = new PointF(rightMid.X + length, rightMid.Y);
						testPath.AddLine(rightMid, elbow);
						testPath.AddLine(elbow, outerAnchor);
						testPath.Widen(pen);
						// The elbow must not lie beyond the anchor horizontally, otherwise the
						// second segment would turn back toward the label.
						if (IsPathClear(context, testPath, slicePaths) && (elbow.X <= anchor.X))
						{
							GraphicsPath line = new GraphicsPath();
							line.AddLine(rightMid, elbow);
							line.AddLine(elbow, anchor);
							context.DrawPath(pen, line);
							line.Dispose();
						}
						break;
					// Label above-left: try the right edge first, then fall back to a stub going
					// down from the bottom edge middle.
					case 2:
						elbow = new PointF(rightMid.X + length, rightMid.Y);
						testPath.AddLine(rightMid, elbow);
						testPath.AddLine(elbow, outerAnchor);
						testPath.Widen(pen);
						if (IsPathClear(context, testPath, slicePaths) && (elbow.X <= anchor.X))
						{
							GraphicsPath line = new GraphicsPath();
							line.AddLine(rightMid, elbow);
							line.AddLine(elbow, anchor);
							context.DrawPath(pen, line);
							line.Dispose();
						}
						else
						{
							testPath = new GraphicsPath();
							elbow = new PointF(bottomMid.X, bottomMid.Y + length);
							testPath.AddLine(bottomMid, elbow);
							testPath.AddLine(elbow, outerAnchor);
							testPath.Widen(pen);
							if (IsPathClear(context, testPath, slicePaths) && (elbow.Y <= anchor.Y))
							{
								GraphicsPath line = new GraphicsPath();
								line.AddLine(bottomMid, elbow);
								line.AddLine(elbow, anchor);
								context.DrawPath(pen, line);
								line.Dispose();
							}
						}
						break;
					// Label above the anchor: a vertical stub down from the bottom edge middle,
					// accepted only while the elbow is not below the anchor.
					case 3:
						testPath = new GraphicsPath();
						elbow = new PointF(bottomMid.X, bottomMid.Y + length);
						testPath.AddLine(bottomMid, elbow);
						testPath.AddLine(elbow, outerAnchor);
						testPath.Widen(pen);
						if (IsPathClear(context, testPath, slicePaths) && (elbow.Y <= anchor.Y))
						{
							GraphicsPath line = new GraphicsPath();
							line.AddLine(bottomMid, elbow);
							line.AddLine(elbow, anchor);
							context.DrawPath(pen, line);
							line.Dispose();
						}
						break;
					// Label above-right: try a stub leftward from the left edge middle, then fall
					// back to the bottom edge.
					case 4:
						testPath = new GraphicsPath();
						elbow = new PointF(leftMid.X - length, leftMid.Y);
						testPath.AddLine(leftMid, elbow);
						testPath.AddLine(elbow, outerAnchor);
						testPath.Widen(pen);
						if (IsPathClear(context, testPath, slicePaths) && (elbow.X >= anchor.X))
						{
							GraphicsPath line = new GraphicsPath();
							line.AddLine(leftMid, elbow);
							line.AddLine(elbow, anchor);
							context.DrawPath(pen, line);
							line.Dispose();
						}
						else
						{
							testPath = new GraphicsPath();
							elbow = new PointF(bottomMid.X, bottomMid.Y + length);
							testPath.AddLine(bottomMid, elbow);
							testPath.AddLine(elbow, outerAnchor);
							testPath.Widen(pen);
							if (IsPathClear(context, testPath, slicePaths) && (elbow.Y <= anchor.Y))
							{
								GraphicsPath line = new GraphicsPath();
								line.AddLine(bottomMid, elbow);
								line.AddLine(elbow, anchor);
								context.DrawPath(pen, line);
								line.Dispose();
							}
						}
						break;
					// Label directly right of the anchor: the stub leaves the left edge middle and
					// runs left.
					case 5:
						testPath = new GraphicsPath();
						elbow = new PointF(leftMid.X - length, leftMid.Y);
						testPath.AddLine(leftMid, elbow);
						testPath.AddLine(elbow, outerAnchor);
						testPath.Widen(pen);
						if (IsPathClear(context, testPath, slicePaths) && (elbow.X >= anchor.X))
						{
							GraphicsPath line = new GraphicsPath();
							line.AddLine(leftMid, elbow);
							line.AddLine(elbow, anchor);
							context.DrawPath(pen, line);
							line.Dispose();
						}
						break;
					// Label below-right: try the left edge, then fall back to a stub going up from
					// the top edge middle.
					case 6:
						testPath = new GraphicsPath();
						elbow = new PointF(leftMid.X - length, leftMid.Y);
						testPath.AddLine(leftMid, elbow);
						testPath.AddLine(elbow, outerAnchor);
						testPath.Widen(pen);
						if (IsPathClear(context, testPath, slicePaths) && (elbow.X >= anchor.X))
						{
							GraphicsPath line = new GraphicsPath();
							line.AddLine(leftMid, elbow);
							line.AddLine(elbow, anchor);
							context.DrawPath(pen, line);
							line.Dispose();
						}
						else
						{
							testPath = new GraphicsPath();
							elbow = new PointF(topMid.X, topMid.Y - length);
							testPath.AddLine(topMid, elbow);
							testPath.AddLine(elbow, outerAnchor);
							testPath.Widen(pen);
							if (IsPathClear(context, testPath, slicePaths) && (elbow.Y >= anchor.Y))
							{
								GraphicsPath line = new GraphicsPath();
								line.AddLine(topMid, elbow);
								line.AddLine(elbow, anchor);
								context.DrawPath(pen, line);
								line.Dispose();
							}
						}
						break;
					// Label below the anchor: a vertical stub up from the top edge middle,
					// accepted only while the elbow is not above the anchor.
					case 7:
						testPath = new GraphicsPath();
						elbow = new PointF(topMid.X, topMid.Y - length);
						testPath.AddLine(topMid, elbow);
						testPath.AddLine(elbow, outerAnchor);
						testPath.Widen(pen);
						if (IsPathClear(context, testPath, slicePaths) && (elbow.Y >= anchor.Y))
						{
							GraphicsPath line = new GraphicsPath();
							line.AddLine(topMid, elbow);
							line.AddLine(elbow, anchor);
							context.DrawPath(pen, line);
							line.Dispose();
						}
						break;
					// Label below-left: try the right edge, then fall back to the top edge.
					case 8:
						testPath = new GraphicsPath();
						elbow = new PointF(rightMid.X + length, rightMid.Y);
						testPath.AddLine(rightMid, elbow);
						testPath.AddLine(elbow, outerAnchor);
						testPath.Widen(pen);
						if (IsPathClear(context, testPath, slicePaths) && (elbow.X <= anchor.X))
						{
							GraphicsPath line = new GraphicsPath();
							line.AddLine(rightMid, elbow);
							line.AddLine(elbow, anchor);
							context.DrawPath(pen, line);
							line.Dispose();
						}
						else
						{
							testPath = new GraphicsPath();
							elbow = new PointF(topMid.X, topMid.Y - length);
							testPath.AddLine(topMid, elbow);
							testPath.AddLine(elbow, outerAnchor);
							testPath.Widen(pen);
							if (IsPathClear(context, testPath, slicePaths) && (elbow.Y >= anchor.Y))
							{
								GraphicsPath line = new GraphicsPath();
								line.AddLine(topMid, elbow);
								line.AddLine(elbow, anchor);
								context.DrawPath(pen, line);
								line.Dispose();
							}
						}
						break;
				}
			}
		}

		/// <summary>
		/// Returns false as soon as the path's region intersects any slice, as judged by the
		/// drawing surface's emptiness test; an empty slice list yields true. A fresh region is
		/// built for each slice because Intersect modifies it in place.
		/// </summary>
		private static bool IsPathClear(RenderContext context, GraphicsPath path, ArrayList slicePaths)
		{
			for (int i = 0; i < slicePaths.Count; i++)
			{
				GraphicsPath slice = (GraphicsPath)slicePaths[i];
				using (Region region = new Region(path))
				{
					region.Intersect(slice);
					if (!context.GetSurface().IsRegionEmpty(region)) return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Classifies where the label rectangle lies relative to the anchor, first horizontally
		/// (wholly left, wholly right, or overlapping) and then vertically. For example a label
		/// with Right 40 and Bottom 50 against an anchor at (60, 70) is left and above, giving 2.
		/// </summary>
		private static int GetLabelSide(PointF anchor, RectangleF labelRect)
		{
			int side = 0;
			if (labelRect.Right < anchor.X)
			{
				if (labelRect.Bottom < anchor.Y)
					side = 2;
				else if (labelRect.Top > anchor.Y)
					side = 8;
				else
					side = 1;
			}
			else if (labelRect.Left > anchor.X)
			{
				if (labelRect.Bottom < anchor.Y)
					side = 4;
				else if (labelRect.Top > anchor.Y)
					side = 6;
				else
					side = 5;
			}
			else
			{
				if (labelRect.Bottom < anchor.Y)
					side = 3;
				else if (labelRect.Top > anchor.Y)
					side = 7;
				else
					side = 0;
			}
			return side;
		}

		/// <summary>
		/// Converts a polar angle in degrees (counterclockwise from +x) to a screen point; y is
		/// subtracted because screen y grows downward. Centre (100, 100), angle 90, radius 50 gives
		/// (100, 50).
		/// </summary>
		private static PointF GetPointOnCircle(double centerX, double centerY, double angle, double radius)
		{
			double radians = angle * Math.PI / 180d % 6.283185307179586;
			double x = radius * Math.Cos(radians);
			double y = radius * Math.Sin(radians);
			x = centerX + x;
			y = centerY - y;
			return new PointF((float)x, (float)y);
		}

		/// <summary>
		/// Widens the integer rectangle to float and defers to the containment test.
		/// </summary>
		private static bool IsInsideBounds(RectangleF inner, Rectangle outer)
		{
			RectangleF outerF = new RectangleF((float)outer.X, (float)outer.Y, (float)outer.Width, (float)outer.Height);
			return IsContainedIn(inner, outerF);
		}

		/// <summary>
		/// Containment is inclusive: a rectangle sharing an edge with the outer one still counts as
		/// inside.
		/// </summary>
		private static bool IsContainedIn(RectangleF inner, RectangleF outer)
		{
			if (inner.Left >= outer.Left && inner.Right <= outer.Right && inner.Top >= outer.Top && inner.Bottom <= outer.Bottom)
				return true;
			return false;
		}

		/// <summary>
		/// Applies a translation that moves one slice outward along its middle ray, measured with
		/// the polar angle, by radius times explosion / 100. While the widened outline of the moved
		/// slice is not inside the chart's full rectangle, the explosion steps by one toward zero
		/// and is retried. The matrix goes to the render context taken from the point's chart, even
		/// when the distance ends at zero, so callers reset the transform after drawing.
		/// </summary>
		private static void ApplyExplosionOffset(DataPoint point, RectangleF pieRect, double startAngle, double sweep, double polarAngle)
		{
			ChartModel chart = point.GetChart();
			RenderContext context = chart.GetRenderContext();
			Rectangle chartArea = new Rectangle(0, 0, chart.Width, chart.Height);
			float explosion = point.Explosion;
			double centerX = pieRect.X + pieRect.Width / 2d;
			double centerY = pieRect.Y + pieRect.Height / 2d;
			double radius = pieRect.Width / 2d;
			// Radius 100 and explosion 20 first try a 20-pixel shift; if that slice would leave
			// the chart, 19, 18 and so on are tried.
			double distance = radius * explosion / 100d;
			// The direction is the slice's mid polar angle, e.g. polar 60 with sweep 40 gives a
			// shift toward 40 degrees.
			PointF movedCenter = GetPointOnCircle(centerX, centerY, polarAngle - sweep / 2d, distance);
			RectangleF movedRect = new RectangleF((float)(movedCenter.X - radius), (float)(movedCenter.Y - radius), pieRect.Width, pieRect.Height);
			RectangleF outline = GetSliceOutline(movedRect, startAngle, sweep);
			if (explosion > 0f)
			{
				while (explosion > 0f)
				{
					if (IsInsideBounds(outline, chartArea))
						break;
					explosion -= 1;
					distance = radius * explosion / 100d;
					movedCenter = GetPointOnCircle(centerX, centerY, polarAngle - sweep / 2d, distance);
					movedRect = new RectangleF((float)(movedCenter.X - radius), (float)(movedCenter.Y - radius), pieRect.Width, pieRect.Height);
					outline = GetSliceOutline(movedRect, startAngle, sweep);
				}
			}
			else
			{
				while (explosion < 0f)
				{
					if (IsInsideBounds(outline, chartArea))
						break;
					explosion += 1;
					distance = radius * explosion / 100d;
					movedCenter = GetPointOnCircle(centerX, centerY, polarAngle - sweep / 2d, distance);
					movedRect = new RectangleF((float)(movedCenter.X - radius), (float)(movedCenter.Y - radius), pieRect.Width, pieRect.Height);
					outline = GetSliceOutline(movedRect, startAngle, sweep);
				}
			}
			// Only the offset between the moved and original centres is applied, so the caller's
			// slice path can be filled unchanged.
			Matrix matrix = new Matrix();
			matrix.Translate((float)(movedCenter.X - centerX), (float)(movedCenter.Y - centerY));
			context.ApplyTransform(matrix);
		}

		/// <summary>
		/// Draws an exploded pie without transforms: every slice gets its own rectangle whose
		/// centre is moved along the slice's mid ray by radius times its explosion, with no
		/// shrinking to fit the chart. Fill and border come from the same path, then a second pass
		/// records each label's angle and anchor, draws it at its laid-out Bounds, and adds leader
		/// lines for Custom and BestFit labels.
		/// </summary>
		private static void RenderExplodedPie(RenderContext context, ChartModel chart, Rectangle bounds, ChartSeries series)
		{
			chart.GetSeriesCollection();
			int seriesIndex = series.GetIndex();
			double total = 0d;
			DataPointCollection points = series.GetPoints();
			for (int i = 0; i < points.Count; i++) total += Math.Abs(points[i].YValue);
			double centerX = bounds.X + bounds.Width / 2d;
			double centerY = bounds.Y + bounds.Height / 2d;
			double startAngle = series.GetFirstSliceAngle() - 90f;
			double sweep = 0d;
			double polarAngle = 90f - series.GetFirstSliceAngle();
			GraphicsPath allSlices = new GraphicsPath();
			ArrayList slicePaths = new ArrayList();
			// The radius is reduced by the series explosion so exploded slices stay within the
			// width, as in RenderPie.
			double radius = bounds.Width / 2d / (1f + series.Explosion / 100f);
			for (int i = 0; i < points.Count; i++)
			{
				points.GetPoint(i).GetDataLabel();
				sweep = GetSweepAngle(points[i].YValue, total);
				double midAngle = (polarAngle - sweep / 2d) * Math.PI / 180d % 6.283185307179586;
				DataPoint point = points.GetPoint(i);
				double explosion = point.Explosion / 100f;
				double distance = radius * explosion;
				double offsetX = distance * Math.Cos(midAngle);
				double offsetY = distance * Math.Sin(midAngle);
				double sliceCenterX = centerX + offsetX;
				double sliceCenterY = centerY - offsetY;
				RectangleF sliceRect = new RectangleF((float)(sliceCenterX - radius), (float)(sliceCenterY - radius), (float)(2d * radius), (float)(2d * radius));
				// Here the 0.001 substitute also feeds the running angles, so each zero-value
				// slice shifts later slices by 0.001 degrees.
				if (sweep == 0d) sweep = 0.001;
				GraphicsPath slice = new GraphicsPath();
				slice.AddPie(sliceRect.X, sliceRect.Y, sliceRect.Width, sliceRect.Height, (float)startAngle, (float)sweep);
				RectangleF outline = GetSliceOutline(sliceRect, (float)startAngle, (float)sweep);
				using (Brush brush = BrushFactory.CreateFillBrush(point.GetFill(), outline))
				{
					context.FillPath(brush, slice);
				}
				allSlices.AddPath(slice, false);
				slicePaths.Add(slice);
				using (Pen pen = PenRenderer.CreatePen(point.GetBorder()))
				{
					context.DrawPath(pen, slice);
				}
				startAngle += sweep;
				polarAngle -= sweep;
			}
			polarAngle = 90f - series.GetFirstSliceAngle();
			RectangleF pieBounds = PathBounds.GetBounds(allSlices);
			for (int i = 0; i < points.Count; i++)
			{
				DataPoint point = points.GetPoint(i);
				DataLabel label = point.GetDataLabel();
				double percentage = total == 0d ? 0.01 : Math.Abs(point.YValue) / total;
				sweep = GetSweepAngle(points[i].YValue, total);
				double labelAngle = (polarAngle - sweep / 2d) % 360d;
				double midAngle = labelAngle * Math.PI / 180d;
				// Angle is stored in radians for later use by the leader and overlap logic.
				label.Angle = midAngle;
				double explosion = point.Explosion / 100f;
				double anchorX = (1d + explosion) * radius * Math.Cos(midAngle);
				double anchorY = (1d + explosion) * radius * Math.Sin(midAngle);
				anchorX = centerX + anchorX;
				anchorY = centerY - anchorY;
				RectangleF labelRect = label.Bounds;
				DrawLabel(context, chart, seriesIndex, i, percentage, labelRect, 0d);
				// AnchorPoint is set after the label is drawn and before the leader line, which is
				// the only consumer in this pass.
				label.AnchorPoint = new PointF((float)anchorX, (float)anchorY);
				float leaderLength = (float)(radius * LeaderLineRatio);
				if (series.HasLeaderLines)
					if (label.GetPosition() == LabelPosition.Custom || label.GetPosition() == LabelPosition.BestFit)
						DrawLeaderLine(context, pieBounds, slicePaths, series.GetLeaderLineFormat(), labelRect, label.AnchorPoint, leaderLength);
				polarAngle -= sweep;
			}
		}

		/// <summary>
		/// Draws a pie-of-pie. The last points move to a secondary pie on the right and the primary
		/// pie gets an extra first slot holding their sum. Passes run in order: primary fills,
		/// primary borders, secondary fills, secondary borders (recording slice angles), optional
		/// series lines joining the two pies, then labels for every slot.
		/// </summary>
		private static void RenderPieOfPie(RenderContext context, ChartModel chart, Rectangle bounds, ChartSeries series)
		{
			int primarySize = chart.GetPrimaryPieSize();
			int secondarySize = chart.GetSecondaryPieSize();
			chart.GetPieGap();
			DataPoint otherPoint = series.GetOtherPoint();
			// The primary centre sits primarySize to the right of the left edge, so primarySize
			// acts as the primary radius before explosion; the secondary centre sits secondarySize
			// in from the right edge, both vertically centred.
			int primaryX = bounds.X + primarySize;
			int primaryY = bounds.Y + bounds.Height / 2;
			int secondaryX = bounds.X + bounds.Width - secondarySize;
			int secondaryY = bounds.Y + bounds.Height / 2;
			chart.GetSeriesCollection();
			int seriesIndex = series.GetIndex();
			DataPointCollection points = series.GetPoints();
			int count = points.Count;
			int primaryCount = 0;
			int secondaryCount = 0;
			// With a single point both pies get one slot; that point goes to the secondary pie and
			// its value also fills primary slot 0, so both pies are drawn full.
			if (count == 1)
			{
				primaryCount = 1;
				secondaryCount = 1;
			}
			else
			{
				// A non-zero split type with a positive split value takes that many points for the
				// secondary pie, capped at the point count; otherwise a third of the points
				// rounded up goes there.
				if ((int)series.SplitType != 0 && series.SplitValue > 0d)
				{
					secondaryCount = (int)series.SplitValue;
					if (secondaryCount > count)
						secondaryCount = count;
				}
				else
				{
					secondaryCount = AxisMath.CeilingToInt(count / 3f);
				}
				// The extra 1 is slot 0 for the combined value. With 7 points: 3 secondary and 5
				// primary slots; points 0–3 fill slots 1–4 and points 4–6 fill secondary slots
				// 0–2.
				primaryCount = count - secondaryCount + 1;
			}
			double[] primaryValues = new double[primaryCount];
			double[] secondaryValues = new double[secondaryCount];
			double primaryTotal = 0d;
			double secondaryTotal = 0d;
			double grandTotal = 0d;
			for (int i = 0; i < count; i++)
			{
				// Point i maps to primary slot i + 1 while that slot exists; the remaining points
				// go to secondary slot i + 1 − primaryCount, so point 4 above lands in slot 0.
				if (i + 1 < primaryCount)
				{
					primaryValues[i + 1] = Math.Abs(points[i].YValue);
					primaryTotal += primaryValues[i + 1];
				}
				else
				{
					secondaryValues[i + 1 - primaryCount] = Math.Abs(points[i].YValue);
					secondaryTotal += secondaryValues[i + 1 - primaryCount];
				}
				grandTotal += Math.Abs(points[i].YValue);
			}
			// Slot 0 carries the secondary total, and primaryTotal includes it so the primary
			// sweeps add up to 360 degrees.
			primaryValues[0] = secondaryTotal;
			primaryTotal += secondaryTotal;
			// Starting at minus half the combined slice's sweep centres that slice on the +x axis
			// facing the secondary pie: a 30 percent share sweeps 108 degrees from -54 to 54. A
			// single-slot pie starts at 0.
			double startAngle = primaryTotal == 0d ? 0d : -Math.Abs(primaryValues[0]) / primaryTotal * 360d / 2d;
			if (primaryCount == 1)
				startAngle = 0d;
			double sweep = 0d;
			// The primary radius is reduced by the series explosion, e.g. primarySize 60 with
			// explosion 20 gives 50.
			double primaryRadius = (double)primarySize / (double)(1f + series.Explosion / 100f);
			RectangleF primaryRect = new RectangleF((float)(primaryX - primaryRadius), (float)(primaryY - primaryRadius), (float)(2d * primaryRadius), (float)(2d * primaryRadius));
			double polarAngle = -startAngle;
			Color color;
			for (int i = 0; i < primaryValues.Length; i++)
			{
				DataPoint point = null;
				// Zero-valued slots are skipped entirely and do not advance the angles.
				if (primaryValues[i] != 0d)
				{
					if (i == 0)
					{
						// The combined slice takes the palette colour at index count, one past the
						// last point's index, and writes it into the other point's fill; without
						// an other point a plain solid brush of that colour is used.
						color = chart.GetPalette(series.GetPaletteIndex()).GetColor(count);
						if (otherPoint != null)
						{
							otherPoint.GetFill().SetColor(color);
							point = otherPoint;
						}
					}
					else
					{
						point = points.GetPoint(i - 1);
						color = chart.GetPalette(series.GetPaletteIndex()).GetColor(i - 1);
					}
					sweep = GetSweepAngle(primaryValues[i], primaryTotal);
					if (sweep == 0d) sweep = 0.001;
					if (point != null && point.Explosion > 0f) ApplyExplosionOffset(point, primaryRect, startAngle, (float)(sweep == 0d ? 0.01 : sweep), polarAngle);
					GraphicsPath slice = new GraphicsPath();
					slice.AddPie(primaryRect.X, primaryRect.Y, primaryRect.Width, primaryRect.Height, (float)startAngle, (float)sweep);
					Brush brush;
					if (point != null)
					{
						RectangleF outline = GetSliceOutline(primaryRect, (float)startAngle, (float)sweep);
						brush = BrushFactory.CreateFillBrush(point.GetFill(), outline);
					}
					else
					{
						brush = new SolidBrush(color);
					}
					context.FillPath(brush, slice);
					if (brush != null) brush.Dispose();
					if (point != null && point.Explosion > 0f) context.ResetTransform();
					startAngle += sweep;
					polarAngle -= sweep;
				}
			}
			startAngle = primaryTotal == 0d ? 0d : -Math.Abs(primaryValues[0]) / primaryTotal * 360d / 2d;
			if (primaryCount == 1)
				startAngle = 0d;
			polarAngle = -startAngle;
			for (int i = 0; i < primaryValues.Length; i++)
			{
				DataPoint point = null;
				if (primaryValues[i] != 0d)
				{
					// In the border pass the combined slice's border colour is set to black on the
					// other point; without one, a black pen is used.
					if (i == 0)
					{
						color = Color.Black;
						if (otherPoint != null)
						{
							otherPoint.GetBorder().SetColor(color);
							point = otherPoint;
						}
					}
					else
					{
						point = points.GetPoint(i - 1);
						color = point.GetBorder().Color;
					}
					Pen pen;
					if (point != null)
						pen = PenRenderer.CreatePen(point.GetBorder());
					else
						pen = new Pen(color);
					sweep = GetSweepAngle(primaryValues[i], primaryTotal);
					if (sweep == 0d) sweep = 0.001;
					if (point != null && point.Explosion > 0f) ApplyExplosionOffset(point, primaryRect, startAngle, (float)(sweep == 0d ? 0.01 : sweep), polarAngle);
					GraphicsPath border = new GraphicsPath();
					if (sweep == 360d)
						border.AddArc(primaryRect, (float)startAngle, (float)sweep);
					else
						border.AddPie(primaryRect.X, primaryRect.Y, primaryRect.Width, primaryRect.Height, (float)startAngle, (float)sweep);
					context.DrawPath(pen, border);
					if (point != null && point.Explosion > 0f) context.ResetTransform();
					if (pen != null) pen.Dispose();
					startAngle += sweep;
					polarAngle -= sweep;
				}
			}
			// The secondary pie starts at plus half the combined slice's sweep in GDI+ terms; for
			// a 30 percent share that is 54 degrees.
			startAngle = primaryTotal == 0d ? 0d : Math.Abs(primaryValues[0]) / primaryTotal * 360d / 2d;
			if (primaryCount == 1)
				startAngle = 0d;
			double secondaryRadius = (double)secondarySize / (double)(1f + series.Explosion / 100f);
			RectangleF secondaryRect = new RectangleF((float)(secondaryX - secondaryRadius), (float)(secondaryY - secondaryRadius), (float)(2d * secondaryRadius), (float)(2d * secondaryRadius));
			polarAngle = -startAngle;
			for (int i = 0; i < secondaryValues.Length; i++)
			{
				if (secondaryValues[i] != 0d)
				{
					// Secondary slot i corresponds to point primaryCount − 1 + i, the inverse of
					// the split mapping: slot 0 of the 7-point example is point 4.
					int pointIndex = primaryValues.Length - 1 + i;
					DataPoint point = points.GetPoint(pointIndex);
					sweep = GetSweepAngle(secondaryValues[i], secondaryTotal);
					if (sweep == 0d) sweep = 0.001;
					if (point.Explosion > 0f) ApplyExplosionOffset(point, secondaryRect, startAngle, (float)(sweep == 0d ? 0.01 : sweep), polarAngle);
					GraphicsPath slice = new GraphicsPath();
					slice.AddPie(secondaryRect.X, secondaryRect.Y, secondaryRect.Width, secondaryRect.Height, (float)startAngle, (float)sweep);
					RectangleF outline = GetSliceOutline(secondaryRect, (float)startAngle, (float)sweep);
					using (Brush brush = BrushFactory.CreateFillBrush(point.GetFill(), outline))
					{
						context.FillPath(brush, slice);
					}
					if (point.Explosion > 0f) context.ResetTransform();
					startAngle += sweep;
					polarAngle -= sweep;
				}
			}
			startAngle = primaryTotal == 0d ? 0d : Math.Abs(primaryValues[0]) / primaryTotal * 360d / 2d;
			if (primaryCount == 1)
				startAngle = 0d;
			polarAngle = -startAngle;
			// Start and sweep of every secondary slice, in GDI+ degrees, are kept so series-line
			// endpoints can find the slice they touch; zero-valued slots keep 0.
			double[] sliceStarts = new double[secondaryValues.Length];
			double[] sliceSweeps = new double[secondaryValues.Length];
			for (int i = 0; i < secondaryValues.Length; i++)
			{
				if (secondaryValues[i] != 0d)
				{
					int pointIndex = primaryValues.Length - 1 + i;
					DataPoint point = points.GetPoint(pointIndex);
					using (Pen pen = PenRenderer.CreatePen(point.GetBorder()))
					{
						sweep = GetSweepAngle(secondaryValues[i], secondaryTotal);
						if (sweep == 0d) sweep = 0.001;
						if (point.Explosion > 0f) ApplyExplosionOffset(point, secondaryRect, startAngle, (float)(sweep == 0d ? 0.01 : sweep), polarAngle);
						GraphicsPath border = new GraphicsPath();
						if (sweep == 360d)
							border.AddArc(secondaryRect, (float)startAngle, (float)sweep);
						else
							border.AddPie(secondaryRect.X, secondaryRect.Y, secondaryRect.Width, secondaryRect.Height, (float)startAngle, (float)sweep);
						context.DrawPath(pen, border);
						if (point.Explosion > 0f) context.ResetTransform();
					}
					sliceStarts[i] = startAngle;
					sliceSweeps[i] = sweep;
					startAngle += sweep;
					polarAngle -= sweep;
				}
			}
			// Series lines connect the pies when enabled and the primary total is non-zero. The
			// endpoint construction depends on whether the combined slice covers more than half of
			// the primary pie.
			if (series.HasSeriesLines && primaryTotal != 0d)
			{
				if (Math.Abs(primaryValues[0]) / primaryTotal * 2d * Math.PI > Math.PI)
				{
					// For a combined slice larger than half the pie, both lines use the angle
					// acos((primaryRadius − secondarySize) / centre distance), placed
					// symmetrically above and below the x axis on each circle.
					double lineAngle = Math.Acos((primaryRadius - secondarySize) / (secondaryX - primaryX));
					PointF primaryTop = new PointF((float)(primaryX + primaryRadius * Math.Cos(lineAngle)), (float)(primaryY - primaryRadius * Math.Sin(lineAngle)));
					PointF secondaryTop = new PointF((float)(secondaryX + secondaryRadius * Math.Cos(lineAngle)), (float)(secondaryY - secondaryRadius * Math.Sin(lineAngle)));
					PointF primaryBottom = new PointF((float)(primaryX + primaryRadius * Math.Cos(-lineAngle)), (float)(primaryY - primaryRadius * Math.Sin(-lineAngle)));
					PointF secondaryBottom = new PointF((float)(secondaryX + secondaryRadius * Math.Cos(-lineAngle)), (float)(secondaryY - secondaryRadius * Math.Sin(-lineAngle)));
					// An exploded combined slice is centred on +x, so its line endpoints move
					// right by primaryRadius times its explosion.
					if (otherPoint != null && otherPoint.Explosion > 0f)
					{
						float shift = (float)(primaryRadius * otherPoint.Explosion / 100d);
						primaryTop.X += shift;
						primaryBottom.X += shift;
					}
					// A GDI+ angle of lineAngle degrees points below the x axis, so the slice
					// found there moves the bottom endpoint; 360 minus it is used for the top. An
					// exploded slice shifts the endpoint along its mid ray by secondaryRadius
					// times its explosion.
					int sliceIndex = FindSliceAtAngle(sliceStarts, sliceSweeps, lineAngle * 180d / Math.PI);
					DataPoint slicePoint = series.GetPoints().GetPoint(primaryValues.Length - 1 + sliceIndex);
					if (sliceIndex >= 0 && slicePoint.Explosion > 0f)
					{
						float shift = (float)(secondaryRadius * slicePoint.Explosion / 100d);
						double midAngle = (360d - sliceStarts[sliceIndex] - sliceSweeps[sliceIndex] / 2d) * Math.PI / 180d % 6.283185307179586;
						secondaryBottom.X += (float)(shift * Math.Cos(midAngle));
						secondaryBottom.Y -= (float)(shift * Math.Sin(midAngle));
					}
					sliceIndex = FindSliceAtAngle(sliceStarts, sliceSweeps, 360d - lineAngle * 180d / Math.PI);
					slicePoint = series.GetPoints().GetPoint(primaryValues.Length - 1 + sliceIndex);
					if (sliceIndex >= 0 && slicePoint.Explosion > 0f)
					{
						float shift = (float)(secondaryRadius * slicePoint.Explosion / 100d);
						double midAngle = (360d - sliceStarts[sliceIndex] - sliceSweeps[sliceIndex] / 2d) * Math.PI / 180d % 6.283185307179586;
						secondaryTop.X += (float)(shift * Math.Cos(midAngle));
						secondaryTop.Y -= (float)(shift * Math.Sin(midAngle));
					}
					PenRenderer.DrawLineBetween(context, primaryTop, secondaryTop, series.GetSeriesLineFormat());
					PenRenderer.DrawLineBetween(context, primaryBottom, secondaryBottom, series.GetSeriesLineFormat());
				}
				else
				{
					// For a smaller combined slice the primary endpoints are that slice's two
					// edges, at plus and minus its share times pi radians: a 30 percent share
					// gives about 0.94 radians (54 degrees).
					startAngle = primaryTotal == 0d ? 0d : Math.Abs(primaryValues[0]) / primaryTotal * Math.PI;
					if (primaryCount == 1)
						startAngle = 0d;
					double edgeX = primaryX + primaryRadius * Math.Cos(startAngle);
					double edgeY = primaryY - primaryRadius * Math.Sin(startAngle);
					double distance = Math.Sqrt(Math.Pow(edgeY - secondaryY, 2d) + Math.Pow(edgeX - secondaryX, 2d));
					// The secondary angle combines the direction from the upper edge point to the
					// secondary centre with acos(secondaryRadius / distance), the angle between
					// the centre line and a radius to a tangent point on the secondary circle.
					double lineAngle = Math.Acos((secondaryX - edgeX) / distance) + Math.Acos(secondaryRadius / distance);
					PointF primaryTop = new PointF((float)edgeX, (float)edgeY);
					PointF secondaryTop = new PointF((float)(secondaryX + secondaryRadius * Math.Cos(Math.PI - lineAngle)), (float)(secondaryY - secondaryRadius * Math.Sin(Math.PI - lineAngle)));
					PointF primaryBottom = new PointF((float)(primaryX + primaryRadius * Math.Cos(-startAngle)), (float)(primaryY - primaryRadius * Math.Sin(-startAngle)));
					PointF secondaryBottom = new PointF((float)(secondaryX + secondaryRadius * Math.Cos(lineAngle + Math.PI)), (float)(secondaryY - secondaryRadius * Math.Sin(lineAngle + Math.PI)));
					if (otherPoint != null && otherPoint.Explosion > 0f)
					{
						float shift = (float)(primaryRadius * otherPoint.Explosion / 100d);
						primaryTop.X += shift;
						primaryBottom.X += shift;
					}
					int sliceIndex = FindSliceAtAngle(sliceStarts, sliceSweeps, lineAngle * 180d / Math.PI);
					DataPoint slicePoint = series.GetPoints().GetPoint(primaryValues.Length - 1 + sliceIndex);
					if (sliceIndex >= 0 && slicePoint.Explosion > 0f)
					{
						float shift = (float)(secondaryRadius * slicePoint.Explosion / 100d);
						double midAngle = (360d - sliceStarts[sliceIndex] - sliceSweeps[sliceIndex] / 2d) * Math.PI / 180d % 6.283185307179586;
						secondaryBottom.X += (float)(shift * Math.Cos(midAngle));
						secondaryBottom.Y -= (float)(shift * Math.Sin(midAngle));
					}
					sliceIndex = FindSliceAtAngle(sliceStarts, sliceSweeps, 360d - lineAngle * 180d / Math.PI);
					slicePoint = series.GetPoints().GetPoint(primaryValues.Length - 1 + sliceIndex);
					if (sliceIndex >= 0 && slicePoint.Explosion > 0f)
					{
						float shift = (float)(secondaryRadius * slicePoint.Explosion / 100d);
						double midAngle = (360d - sliceStarts[sliceIndex] - sliceSweeps[sliceIndex] / 2d) * Math.PI / 180d % 6.283185307179586;
						secondaryTop.X += (float)(shift * Math.Cos(midAngle));
						secondaryTop.Y -= (float)(shift * Math.Sin(midAngle));
					}
					PenRenderer.DrawLineBetween(context, primaryTop, secondaryTop, series.GetSeriesLineFormat());
					PenRenderer.DrawLineBetween(context, primaryBottom, secondaryBottom, series.GetSeriesLineFormat());
				}
			}
			// Labels are placed slot by slot: slot 0 is the other point with point index -1, slot
			// i ≥ 1 is point i − 1. Without an other point, slot 0 keeps the series-wide label
			// settings.
			DataLabel label = series.GetDataLabels();
			// Label angles are polar and decrease; starting at the combined share times 180 makes
			// slot 0's mid angle 0, e.g. start 54 minus half of 108.
			startAngle = primaryTotal == 0d ? 0d : Math.Abs(primaryValues[0]) / primaryTotal * 180d;
			if (primaryCount == 1)
				startAngle = 0d;
			sweep = 0d;
			float maxHeight = chart.Height;
			for (int i = 0; i < primaryValues.Length + secondaryValues.Length; i++)
			{
				DataPoint point = null;
				double explosion = 0d;
				if (i == 0)
				{
					if (otherPoint != null) point = otherPoint;
				}
				else
				{
					point = points.GetPoint(i - 1);
				}
				if (point != null)
				{
					label = point.GetDataLabel();
					explosion = point.Explosion / 100f;
				}
				float maxWidth;
				// Label width is capped at 17.5 percent of the chart width when the frame border
				// is visible and 20 percent otherwise; height is capped at the chart height.
				if (label.GetFrame().GetBorder().IsVisible())
					maxWidth = chart.Width * 0.175f;
				else
					maxWidth = chart.Width * 0.2f;
				double percentage;
				SizeF labelSize = new SizeF(0f, 0f);
				double offsetX = 0d;
				double offsetY = 0d;
				double explosionOffset = 0d;
				double pieRadius;
				if (i < primaryCount)
				{
					// Percentages are relative to all points, while sweeps are relative to the pie
					// the slot belongs to.
					percentage = grandTotal == 0d ? 0.01 : primaryValues[i] / grandTotal;
					sweep = primaryTotal == 0d ? 0d : primaryValues[i] / primaryTotal * 360d;
					pieRadius = primaryRadius;
					explosionOffset = primaryRadius * explosion;
				}
				else
				{
					percentage = grandTotal == 0d ? 0.01 : secondaryValues[i - primaryCount] / grandTotal;
					// On the first secondary slot the angle restarts at minus half the combined
					// sweep, the polar equivalent of the secondary pie's GDI+ start.
					if (i == primaryCount)
					{
						startAngle = primaryTotal == 0d ? 0d : -Math.Abs(primaryValues[0]) / primaryTotal * 180d;
						if (primaryCount == 1)
							startAngle = 0d;
					}
					sweep = secondaryTotal == 0d ? 0d : secondaryValues[i - primaryCount] / secondaryTotal * 360d;
					pieRadius = secondaryRadius;
					explosionOffset = secondaryRadius * explosion;
				}
				labelSize = MeasureLabel(context, chart.GetSeriesCollection(), seriesIndex, i - 1, percentage, maxWidth, maxHeight, primaryValues[0]);
				// Zero-sweep slots get no label and leave the angle unchanged.
				if (sweep != 0d)
				{
					double labelAngle = (startAngle - sweep / 2d) % 360d;
					double midAngle = labelAngle * Math.PI / 180d;
					double distance;
					switch (label.GetPosition())
					{
						// Offsets are computed in y-up coordinates relative to the centre and
						// flipped afterwards; adding half the height here centres the label on the
						// point halfway out from the centre.
						case LabelPosition.Center:
							distance = explosionOffset + pieRadius * 0.5;
							offsetX = distance * Math.Cos(midAngle);
							offsetY = distance * Math.Sin(midAngle);
							offsetX -= labelSize.Width / 2f;
							offsetY += labelSize.Height / 2f;
							break;
						// Custom labels fall into this branch: after the outside-end placement, a
						// manual frame X rotates the ray by that many degrees and a manual frame Y
						// adds radius × Y / 500 to the distance, e.g. Y 50 on radius 100 adds 10
						// pixels.
						case LabelPosition.OutsideEnd:
						default:
							distance = explosionOffset + pieRadius * 1.03;
							offsetX = distance * Math.Cos(midAngle);
							offsetY = distance * Math.Sin(midAngle);
							OffsetOutsideLabel(ref offsetX, ref offsetY, labelAngle, labelSize);
							if (label.GetPosition() == LabelPosition.Custom)
							{
								if (!label.GetFrame().IsAutomatic())
								{
									midAngle -= label.GetFrame().X * Math.PI / 180d;
									midAngle %= 6.283185307179586;
								}
								if (!label.GetFrame().IsYAutomatic())
									distance += pieRadius * label.GetFrame().Y / 500d;
								offsetX = distance * Math.Cos(midAngle);
								offsetY = distance * Math.Sin(midAngle);
								OffsetOutsideLabel(ref offsetX, ref offsetY, labelAngle, labelSize);
							}
							break;
						// Inside-end labels hug the rim at 97 percent of the radius, shifted
						// inward by OffsetInsideLabel.
						case LabelPosition.InsideEnd:
							distance = explosionOffset + pieRadius * 0.97;
							offsetX = distance * Math.Cos(midAngle);
							offsetY = distance * Math.Sin(midAngle);
							OffsetInsideLabel(ref offsetX, ref offsetY, labelAngle, labelSize);
							break;
					}
					if (i < primaryCount)
					{
						offsetX = primaryX + offsetX;
						offsetY = primaryY - offsetY;
					}
					else
					{
						offsetX = secondaryX + offsetX;
						offsetY = secondaryY - offsetY;
					}
					RectangleF labelRect = new RectangleF((float)offsetX, (float)offsetY, labelSize.Width, labelSize.Height);
					DrawLabel(context, chart, seriesIndex, i - 1, percentage, labelRect, primaryValues[0]);
					startAngle -= sweep;
				}
			}
		}

		/// <summary>
		/// Returns the first slice whose range holds the angle: above starts[i] mod 360 and at most
		/// starts[i] plus (sweeps[i] mod 360). A second scan adds 360 to the angle for ranges that
		/// pass 360; -1 means no match.
		/// </summary>
		private static int FindSliceAtAngle(double[] starts, double[] sweeps, double angle)
		{
			for (int i = 0; i < starts.Length; i++)
				if (angle > starts[i] % 360d && angle <= starts[i] + sweeps[i] % 360d)
					return i;
			angle += 360d;
			for (int i = 0; i < starts.Length; i++)
				if (angle > starts[i] % 360d && angle <= starts[i] + sweeps[i] % 360d)
					return i;
			return -1;
		}

		/// <summary>
		/// Draws a bar-of-pie: the split of points and the primary pie with its combined slot work
		/// exactly as in RenderPieOfPie, but the secondary points become one stacked bar whose full
		/// height is 2 × secondarySize, joined to the primary pie by optional series lines. Labels
		/// are placed around the primary pie as in RenderPieOfPie and beside or inside each bar
		/// segment.
		/// </summary>
		private static void RenderBarOfPie(RenderContext context, ChartModel chart, Rectangle bounds, ChartSeries series)
		{
			int primarySize = chart.GetPrimaryPieSize();
			int secondarySize = chart.GetSecondaryPieSize();
			chart.GetPieGap();
			DataPoint otherPoint = series.GetOtherPoint();
			int primaryX = bounds.X + primarySize;
			int primaryY = bounds.Y + bounds.Height / 2;
			int secondaryX = bounds.X + bounds.Width - secondarySize;
			int secondaryY = bounds.Y + bounds.Height / 2;
			chart.GetSeriesCollection();
			int seriesIndex = series.GetIndex();
			DataPointCollection points = series.GetPoints();
			int count = points.Count;
			int primaryCount = 0;
			int secondaryCount = 0;
			if (count == 1)
			{
				primaryCount = 1;
				secondaryCount = 1;
			}
			else
			{
				if ((int)series.SplitType != 0 && series.SplitValue > 0d)
				{
					secondaryCount = (int)series.SplitValue;
					if (secondaryCount > count)
						secondaryCount = count;
				}
				else
				{
					secondaryCount = AxisMath.CeilingToInt(count / 3f);
				}
				primaryCount = count - secondaryCount + 1;
			}
			double[] primaryValues = new double[primaryCount];
			double[] secondaryValues = new double[secondaryCount];
			double primaryTotal = 0d;
			double secondaryTotal = 0d;
			double grandTotal = 0d;
			for (int i = 0; i < count; i++)
			{
				if (i + 1 < primaryCount)
				{
					primaryValues[i + 1] = Math.Abs(points[i].YValue);
					primaryTotal += primaryValues[i + 1];
				}
				else
				{
					secondaryValues[i + 1 - primaryCount] = Math.Abs(points[i].YValue);
					secondaryTotal += secondaryValues[i + 1 - primaryCount];
				}
				grandTotal += Math.Abs(points[i].YValue);
			}
			primaryValues[0] = secondaryTotal;
			primaryTotal += secondaryTotal;
			double startAngle = primaryTotal == 0d ? 0d : -Math.Abs(primaryValues[0]) / primaryTotal * 360d / 2d;
			if (primaryCount == 1)
				startAngle = 0d;
			double sweep = 0d;
			double primaryRadius = (double)primarySize / (double)(1f + series.Explosion / 100f);
			RectangleF primaryRect = new RectangleF((float)(primaryX - primaryRadius), (float)(primaryY - primaryRadius), (float)(2d * primaryRadius), (float)(2d * primaryRadius));
			double polarAngle = -startAngle;
			Color color;
			for (int i = 0; i < primaryValues.Length; i++)
			{
				DataPoint point = null;
				if (primaryValues[i] != 0d)
				{
					if (i == 0)
					{
						color = chart.GetPalette(series.GetPaletteIndex()).GetColor(count);
						if (otherPoint != null)
						{
							otherPoint.GetFill().SetColor(color);
							point = otherPoint;
						}
					}
					else
					{
						point = points.GetPoint(i - 1);
						color = chart.GetPalette(series.GetPaletteIndex()).GetColor(i - 1);
					}
					sweep = GetSweepAngle(primaryValues[i], primaryTotal);
					if (sweep == 0d) sweep = 0.001;
					if (point != null && point.Explosion > 0f) ApplyExplosionOffset(point, primaryRect, startAngle, (float)(sweep == 0d ? 0.01 : sweep), polarAngle);
					GraphicsPath slice = new GraphicsPath();
					slice.AddPie(primaryRect.X, primaryRect.Y, primaryRect.Width, primaryRect.Height, (float)startAngle, (float)sweep);
					Brush brush;
					if (point != null)
					{
						// Unlike the pie-of-pie primary fill, the brush rectangle is the plain
						// bounds of the slice path rather than its widened outline.
						brush = BrushFactory.CreateFillBrush(point.GetFill(), PathBounds.GetBounds(slice));
					}
					else
					{
						brush = new SolidBrush(color);
					}
					context.FillPath(brush, slice);
					if (brush != null) brush.Dispose();
					if (point != null && point.Explosion > 0f) context.ResetTransform();
					startAngle += sweep;
					polarAngle -= sweep;
				}
			}
			startAngle = primaryTotal == 0d ? 0d : -Math.Abs(primaryValues[0]) / primaryTotal * 360d / 2d;
			if (primaryCount == 1)
				startAngle = 0d;
			polarAngle = -startAngle;
			for (int i = 0; i < primaryValues.Length; i++)
			{
				DataPoint point = null;
				if (primaryValues[i] != 0d)
				{
					if (i == 0)
					{
						color = Color.Black;
						if (otherPoint != null)
						{
							otherPoint.GetBorder().SetColor(color);
							point = otherPoint;
						}
					}
					else
					{
						point = points.GetPoint(i - 1);
						color = point.GetBorder().Color;
					}
					Pen pen;
					if (point != null)
						pen = PenRenderer.CreatePen(point.GetBorder());
					else
						pen = new Pen(color);
					sweep = GetSweepAngle(primaryValues[i], primaryTotal);
					if (sweep == 0d) sweep = 0.001;
					if (point != null && point.Explosion > 0f) ApplyExplosionOffset(point, primaryRect, startAngle, (float)(sweep == 0d ? 0.01 : sweep), polarAngle);
					GraphicsPath border = new GraphicsPath();
					if (sweep == 360d)
						border.AddArc(primaryRect, (float)startAngle, (float)sweep);
					else
						border.AddPie(primaryRect.X, primaryRect.Y, primaryRect.Width, primaryRect.Height, (float)startAngle, (float)sweep);
					context.DrawPath(pen, border);
					if (pen != null) pen.Dispose();
					if (point != null && point.Explosion > 0f) context.ResetTransform();
					startAngle += sweep;
					polarAngle -= sweep;
				}
			}
			// Segments stack downward from the bar top at secondaryY − secondarySize, in point
			// order.
			double barTop = secondaryY - secondarySize;
			for (int i = 0; i < secondaryValues.Length; i++)
				if (secondaryValues[i] != 0d)
				{
					int pointIndex = primaryValues.Length - 1 + i;
					// Each bar segment's fill colour is overwritten with the palette colour for
					// its point index before drawing.
					color = chart.GetPalette(series.GetPaletteIndex()).GetColor(pointIndex);
					DataPoint point = points.GetPoint(pointIndex);
					point.GetFill().SetColor(color);
					// Heights are proportional to the secondary values: secondarySize 50 and
					// values 2, 3, 5 give segments of 20, 30 and 50 pixels.
					double barHeight = Math.Abs(secondaryValues[i]) / secondaryTotal * 2d * secondarySize;
					RectangleF barRect = new RectangleF((float)secondaryX, (float)barTop, (float)secondarySize, (float)barHeight);
					using (Brush brush = BrushFactory.CreateFillBrush(point.GetFill(), barRect))
					{
						context.FillRectangle(brush, barRect);
					}
					using (Pen pen = PenRenderer.CreatePen(point.GetBorder()))
					{
						context.DrawRectangle(pen, secondaryX, (float)barTop, secondarySize, (float)barHeight);
					}
					barTop += barHeight;
				}
			// Series lines end at the bar's top-left and bottom-left corners.
			if (series.HasSeriesLines && primaryTotal != 0d)
			{
				PointF barTopPoint = new PointF((float)secondaryX, (float)(secondaryY - secondarySize));
				PointF barBottomPoint = new PointF((float)secondaryX, (float)(secondaryY + secondarySize));
				if (Math.Abs(primaryValues[0]) / primaryTotal * 2d * Math.PI > Math.PI)
				{
					double distance = Math.Sqrt(Math.Pow((double)(secondaryY - primaryY), 2d) + Math.Pow((double)(secondaryX - primaryX), 2d));
					// For a combined slice larger than half the pie, the angle adds
					// acos(primaryRadius / d) and asin(secondarySize / d), where d is the distance
					// between the two centres.
					double lineAngle = Math.Acos(primaryRadius / distance) + Math.Asin(secondarySize / distance);
					PointF pieTop = new PointF((float)(primaryX + primaryRadius * Math.Cos(lineAngle)), (float)(primaryY - primaryRadius * Math.Sin(lineAngle)));
					PointF pieBottom = new PointF((float)(primaryX + primaryRadius * Math.Cos(-lineAngle)), (float)(primaryY - primaryRadius * Math.Sin(-lineAngle)));
					if (otherPoint != null && otherPoint.Explosion > 0f)
					{
						float shift = (float)(primaryRadius * otherPoint.Explosion / 100d);
						pieTop.X += shift;
						pieBottom.X += shift;
					}
					PenRenderer.DrawLineBetween(context, pieTop, barTopPoint, series.GetSeriesLineFormat());
					PenRenderer.DrawLineBetween(context, pieBottom, barBottomPoint, series.GetSeriesLineFormat());
				}
				else
				{
					// Otherwise the lines start at the combined slice's two edges, at plus and
					// minus its share times pi radians.
					double lineAngle = Math.Abs(primaryValues[0]) / primaryTotal * Math.PI;
					PointF pieTop = new PointF((float)(primaryX + primaryRadius * Math.Cos(lineAngle)), (float)(primaryY - primaryRadius * Math.Sin(lineAngle)));
					PointF pieBottom = new PointF((float)(primaryX + primaryRadius * Math.Cos(-lineAngle)), (float)(primaryY - primaryRadius * Math.Sin(-lineAngle)));
					if (otherPoint != null && otherPoint.Explosion > 0f)
					{
						float shift = (float)(primaryRadius * otherPoint.Explosion / 100d);
						pieTop.X += shift;
						pieBottom.X += shift;
					}
					PenRenderer.DrawLineBetween(context, pieTop, barTopPoint, series.GetSeriesLineFormat());
					PenRenderer.DrawLineBetween(context, pieBottom, barBottomPoint, series.GetSeriesLineFormat());
				}
			}
			DataLabel label = series.GetDataLabels();
			double percentage = primaryValues[0];
			SizeF labelSize = new SizeF(0f, 0f);
			double offsetX = 0d;
			double offsetY = 0d;
			startAngle = primaryTotal == 0d ? 0d : Math.Abs(primaryValues[0]) / primaryTotal * 180d;
			if (primaryCount == 1)
				startAngle = 0d;
			sweep = 0d;
			float maxHeight = chart.Height;
			float maxWidth;
			for (int i = 0; i < primaryValues.Length; i++)
			{
				if (primaryValues[i] != 0d)
				{
					DataPoint point = null;
					double explosion = 0d;
					if (i == 0)
					{
						if (otherPoint != null)
							point = otherPoint;
					}
					else
					{
						point = points.GetPoint(i - 1);
					}
					if (point != null)
					{
						label = point.GetDataLabel();
						explosion = point.Explosion / 100f;
					}
					if (label.GetFrame().GetBorder().IsVisible())
						maxWidth = chart.Width * 0.175f;
					else
						maxWidth = chart.Width * 0.2f;
					percentage = grandTotal == 0d ? 0.01 : primaryValues[i] / grandTotal;
					labelSize = MeasureLabel(context, chart.GetSeriesCollection(), seriesIndex, i - 1, percentage, maxWidth, maxHeight, primaryValues[0]);
					sweep = primaryTotal == 0d ? 0d : primaryValues[i] / primaryTotal * 2d * 180d;
					// The explosion offset here scales primarySize, not the reduced primaryRadius
					// used for the distance itself.
					double explosionOffset = primarySize * explosion;
					double labelAngle = (startAngle - sweep / 2d) % 360d;
					double midAngle = labelAngle * Math.PI / 180d;
					offsetX = 0d;
					offsetY = 0d;
					double distance;
					switch (label.GetPosition())
					{
						case LabelPosition.Center:
							distance = explosionOffset + primaryRadius * 0.5;
							offsetX = distance * Math.Cos(midAngle);
							offsetY = distance * Math.Sin(midAngle);
							offsetX -= labelSize.Width / 2f;
							offsetY += labelSize.Height / 2f;
							break;
						case LabelPosition.OutsideEnd:
						default:
							distance = explosionOffset + primaryRadius * 1.03;
							offsetX = distance * Math.Cos(midAngle);
							offsetY = distance * Math.Sin(midAngle);
							OffsetOutsideLabel(ref offsetX, ref offsetY, labelAngle, labelSize);
							if (label.GetPosition() == LabelPosition.Custom)
							{
								if (!label.GetFrame().IsAutomatic())
								{
									midAngle -= label.GetFrame().X * Math.PI / 180d;
									midAngle %= 6.283185307179586;
								}
								if (!label.GetFrame().IsYAutomatic())
									distance += primaryRadius * label.GetFrame().Y / 500d;
								offsetX = distance * Math.Cos(midAngle);
								offsetY = distance * Math.Sin(midAngle);
								OffsetOutsideLabel(ref offsetX, ref offsetY, labelAngle, labelSize);
							}
							break;
						case LabelPosition.InsideEnd:
							distance = explosionOffset + primaryRadius * 0.97;
							offsetX = distance * Math.Cos(midAngle);
							offsetY = distance * Math.Sin(midAngle);
							OffsetInsideLabel(ref offsetX, ref offsetY, labelAngle, labelSize);
							break;
					}
					offsetX = primaryX + offsetX;
					offsetY = primaryY - offsetY;
					RectangleF labelRect = new RectangleF((float)offsetX, (float)offsetY, labelSize.Width, labelSize.Height);
					DrawLabel(context, chart, seriesIndex, i - 1, percentage, labelRect, primaryValues[0]);
					startAngle -= sweep;
				}
			}
			// Bar labels restart at the bar top; a point beyond the collection keeps the
			// previously used label settings.
			barTop = secondaryY - secondarySize;
			label = series.GetDataLabels();
			for (int i = 0; i < secondaryValues.Length; i++)
				if (secondaryValues[i] != 0d)
				{
					DataPoint point = null;
					int pointIndex = primaryValues.Length + i - 1;
					if (pointIndex < series.GetPoints().Count) point = points.GetPoint(pointIndex);
					if (point != null)
						label = point.GetDataLabel();
					if (label.GetFrame().GetBorder().IsVisible())
						maxWidth = chart.Width * 0.175f;
					else
						maxWidth = chart.Width * 0.2f;
					double barHeight = Math.Abs(secondaryValues[i]) / secondaryTotal * 2d * secondarySize;
					offsetX = secondaryX;
					offsetY = barTop;
					barTop += barHeight;
					int labelIndex = primaryValues.Length - 1 + i;
					percentage = grandTotal == 0d ? 0.01 : secondaryValues[i] / grandTotal;
					labelSize = MeasureLabel(context, chart.GetSeriesCollection(), seriesIndex, labelIndex, percentage, maxWidth, maxHeight, primaryValues[0]);
					switch (label.GetPosition())
					{
						// Centre puts the label in the middle of its segment; the default and
						// OutsideEnd place it 1 pixel right of the bar, vertically centred;
						// InsideEnd centres it horizontally at the segment's top. Custom labels
						// fall to the default with no frame adjustments.
						case LabelPosition.Center:
							offsetX += (secondarySize - labelSize.Width) / 2f;
							offsetY += (barHeight - labelSize.Height) / 2d;
							break;
						case LabelPosition.OutsideEnd:
						default:
							offsetX = offsetX + secondarySize + 1d;
							offsetY += (barHeight - labelSize.Height) / 2d;
							break;
						case LabelPosition.InsideEnd:
							offsetX += (secondarySize - labelSize.Width) / 2f;
							break;
					}
					RectangleF labelRect = new RectangleF((float)offsetX, (float)offsetY, labelSize.Width, labelSize.Height);
					DrawLabel(context, chart, seriesIndex, labelIndex, percentage, labelRect, primaryValues[0]);
				}
		}

		/// <summary>
		/// Draws all same-type series as concentric rings, series 0 innermost, then labels each
		/// segment at the middle of its ring. The outer radius is half the width, the hole is
		/// holeSize percent of it, and the rest is shared evenly: width 200, hole 50 and two series
		/// give rings from 50 to 75 and from 75 to 100.
		/// </summary>
		private static void RenderDoughnut(RenderContext context, ChartModel chart, Rectangle bounds, IList seriesList)
		{
			ChartSeries firstSeries = (ChartSeries)seriesList[0];
			int firstAngle = firstSeries.GetFirstSliceAngle();
			int holeSize = firstSeries.DoughnutHoleSize;
			double outerRadius = bounds.Width / 2d;
			double holeRadius = outerRadius * holeSize / 100d;
			double ringWidth = (outerRadius - holeRadius) / seriesList.Count;
			double centerX = bounds.X + bounds.Width / 2d;
			double centerY = bounds.Y + bounds.Height / 2d;
			// ringRect starts as the hole's square, the bounds inset by outerRadius − holeRadius
			// on every side, and grows by one ring width per series.
			RectangleF ringRect = new RectangleF((float)bounds.X, (float)bounds.Y, (float)bounds.Width, (float)bounds.Height);
			ringRect.X += (float)(outerRadius - holeRadius);
			ringRect.Y += (float)(outerRadius - holeRadius);
			ringRect.Width -= 2f * (float)(outerRadius - holeRadius);
			ringRect.Height -= 2f * (float)(outerRadius - holeRadius);
			double innerRadius = holeRadius;
			for (int s = 0; s < seriesList.Count; s++)
			{
				ChartSeries ringSeries = (ChartSeries)seriesList[s];
				ringSeries.GetIndex();
				double total = 0d;
				DataPointCollection points = ringSeries.GetPoints();
				for (int i = 0; i < points.Count; i++)
					total += Math.Abs(points[i].YValue);
				double startAngle = firstAngle - 90f;
				double sweep = 0d;
				for (int i = 0; i < points.Count; i++)
				{
					DataPoint point = points.GetPoint(i);
					// Zero-valued points are skipped and do not advance the angle, so their label
					// pass also skips them.
					if (points[i].YValue != 0d)
					{
						sweep = GetSweepAngle(points[i].YValue, total);
						if (sweep == 0d) sweep = 0.001;
						// Only the outermost ring explodes: each of its segments moves its centre
						// along the segment's mid ray by outerRadius × explosion / 100 and
						// rebuilds the inner rectangle around that centre.
						if (s == seriesList.Count - 1)
						{
							// 360 minus the GDI+ angle converts it to a counterclockwise polar
							// angle; a start of -90 becomes 450, which points straight up.
							double explodeAngle = (360d - startAngle - sweep / 2d) * Math.PI / 180d;
							double distance = outerRadius * point.Explosion / 100d;
							double shiftX = distance * Math.Cos(explodeAngle);
							double shiftY = distance * Math.Sin(explodeAngle);
							centerX = bounds.X + bounds.Width / 2d + shiftX;
							centerY = bounds.Y + bounds.Height / 2d - shiftY;
							ringRect.X = (float)(centerX - innerRadius);
							ringRect.Y = (float)(centerY - innerRadius);
							ringRect.Width = (float)(2d * innerRadius);
							ringRect.Height = (float)(2d * innerRadius);
						}
						// Each segment is a closed band: inner arc forward, a radial line out at
						// the end angle, the outer arc backward, and a radial line in at the start
						// angle.
						GraphicsPath segment = new GraphicsPath();
						RectangleF innerRect = AxisMath.NormalizeRect(ringRect);
						segment.AddArc(innerRect, (float)startAngle, (float)sweep);
						double edgeAngle = (360d - startAngle - sweep) * Math.PI / 180d;
						double pointX = innerRadius * Math.Cos(edgeAngle);
						double pointY = innerRadius * Math.Sin(edgeAngle);
						pointX = centerX + pointX;
						pointY = centerY - pointY;
						PointF innerEnd = new PointF((float)pointX, (float)pointY);
						pointX = (innerRadius + ringWidth) * Math.Cos(edgeAngle);
						pointY = (innerRadius + ringWidth) * Math.Sin(edgeAngle);
						pointX = centerX + pointX;
						pointY = centerY - pointY;
						PointF outerEnd = new PointF((float)pointX, (float)pointY);
						segment.AddLine(innerEnd, outerEnd);
						RectangleF outerRect = AxisMath.NormalizeRect(ringRect);
						outerRect.X -= (float)ringWidth;
						outerRect.Y -= (float)ringWidth;
						outerRect.Width += 2f * (float)ringWidth;
						outerRect.Height += 2f * (float)ringWidth;
						segment.AddArc(outerRect, (float)(startAngle + sweep), -(float)sweep);
						edgeAngle = (360d - startAngle) * Math.PI / 180d;
						pointX = innerRadius * Math.Cos(edgeAngle);
						pointY = innerRadius * Math.Sin(edgeAngle);
						pointX = centerX + pointX;
						pointY = centerY - pointY;
						PointF innerStart = new PointF((float)pointX, (float)pointY);
						pointX = (innerRadius + ringWidth) * Math.Cos(edgeAngle);
						pointY = (innerRadius + ringWidth) * Math.Sin(edgeAngle);
						pointX = centerX + pointX;
						pointY = centerY - pointY;
						PointF outerStart = new PointF((float)pointX, (float)pointY);
						segment.AddLine(outerStart, innerStart);
						RectangleF segmentBounds = PathBounds.GetBounds(segment);
						using (Brush brush = BrushFactory.CreateFillBrush(point.GetFill(), segmentBounds))
						{
							context.FillPath(brush, segment);
						}
						using (Pen pen = PenRenderer.CreatePen(point.GetBorder()))
						{
							context.DrawPath(pen, segment);
						}
						startAngle += sweep;
					}
				}
				innerRadius += ringWidth;
				ringRect.X -= (float)ringWidth;
				ringRect.Y -= (float)ringWidth;
				ringRect.Width += 2f * (float)ringWidth;
				ringRect.Height += 2f * (float)ringWidth;
			}
			float maxWidth;
			// With an automatic plot area label width may reach the full diameter; otherwise it is
			// capped at 20 percent of the chart width.
			if (chart.GetPlotArea().IsAutomatic())
			{
				maxWidth = (float)(2d * outerRadius);
			}
			else
			{
				maxWidth = chart.Width * 0.2f;
			}
			float maxHeight = chart.Height;
			for (int s = 0; s < seriesList.Count; s++)
			{
				ChartSeries ringSeries = (ChartSeries)seriesList[s];
				int ringIndex = ringSeries.GetIndex();
				DataPointCollection points = ringSeries.GetPoints();
				double startAngle = firstAngle - 90f;
				double sweep = 0d;
				double total = 0d;
				for (int i = 0; i < points.Count; i++)
					total += Math.Abs(points[i].YValue);
				// Labels sit at the middle of their ring: hole 50 and ring width 25 put series 1
				// labels 87.5 pixels from the centre.
				innerRadius = holeRadius + s * ringWidth + ringWidth / 2d;
				for (int i = 0; i < points.Count; i++)
				{
					if (points[i].YValue != 0d)
					{
						double percentage = total == 0d ? 0.01 : Math.Abs(points[i].YValue) / total;
						SizeF labelSize = MeasureLabel(context, chart.GetSeriesCollection(), ringIndex, i, percentage, maxWidth, maxHeight, 0d);
						sweep = GetSweepAngle(points[i].YValue, total);
						if (s == seriesList.Count - 1)
						{
							double explodeAngle = (360d - startAngle - sweep / 2d) * Math.PI / 180d;
							double distance = outerRadius * points[i].Explosion / 100d;
							double shiftX = distance * Math.Cos(explodeAngle);
							double shiftY = distance * Math.Sin(explodeAngle);
							centerX = bounds.X + bounds.Width / 2d + shiftX;
							centerY = bounds.Y + bounds.Height / 2d - shiftY;
						}
						double labelAngle = (360d - startAngle - sweep / 2d) * Math.PI / 180d;
						double labelX = innerRadius * Math.Cos(labelAngle);
						double labelY = innerRadius * Math.Sin(labelAngle);
						labelX = centerX + labelX;
						labelY = centerY - labelY;
						labelX -= labelSize.Width / 2f;
						labelY -= labelSize.Height / 2f;
						RectangleF labelRect = new RectangleF((float)labelX, (float)labelY, labelSize.Width, labelSize.Height);
						DrawLabel(context, chart, ringIndex, i, percentage, labelRect, 0d);
						startAngle += sweep;
					}
				}
			}
		}

		/// <summary>
		/// Works like RenderDoughnut, with three differences in the code: the outer radius is
		/// reduced by the first series' explosion, the ring rectangle is built around the centre,
		/// and the centre is reset before labels.
		/// </summary>
		private static void RenderExplodedDoughnut(RenderContext context, ChartModel chart, Rectangle bounds, IList seriesList)
		{
			ChartSeries firstSeries = (ChartSeries)seriesList[0];
			int firstAngle = firstSeries.GetFirstSliceAngle();
			int holeSize = firstSeries.DoughnutHoleSize;
			double outerRadius = bounds.Width / 2d / (1f + firstSeries.Explosion / 100f);
			double holeRadius = outerRadius * holeSize / 100d;
			double ringWidth = (outerRadius - holeRadius) / seriesList.Count;
			double centerX = bounds.X + bounds.Width / 2d;
			double centerY = bounds.Y + bounds.Height / 2d;
			double innerRadius = holeRadius;
			RectangleF ringRect = RectangleF.Empty;
			ringRect.X = (float)(centerX - innerRadius);
			ringRect.Y = (float)(centerY - innerRadius);
			ringRect.Width = (float)(2d * innerRadius);
			ringRect.Height = (float)(2d * innerRadius);
			for (int s = 0; s < seriesList.Count; s++)
			{
				ChartSeries ringSeries = (ChartSeries)seriesList[s];
				ringSeries.GetIndex();
				double total = 0d;
				DataPointCollection points = ringSeries.GetPoints();
				for (int i = 0; i < points.Count; i++)
					total += Math.Abs(points[i].YValue);
				double startAngle = firstAngle - 90f;
				double sweep = 0d;
				for (int i = 0; i < points.Count; i++)
				{
					DataPoint point = points.GetPoint(i);
					if (points[i].YValue != 0d)
					{
						sweep = GetSweepAngle(points[i].YValue, total);
						if (sweep == 0d) sweep = 0.001;
						if (s == seriesList.Count - 1)
						{
							double explodeAngle = (360d - startAngle - sweep / 2d) * Math.PI / 180d;
							double distance = outerRadius * point.Explosion / 100d;
							double shiftX = distance * Math.Cos(explodeAngle);
							double shiftY = distance * Math.Sin(explodeAngle);
							centerX = bounds.X + bounds.Width / 2d + shiftX;
							centerY = bounds.Y + bounds.Height / 2d - shiftY;
							ringRect.X = (float)(centerX - innerRadius);
							ringRect.Y = (float)(centerY - innerRadius);
							ringRect.Width = (float)(2d * innerRadius);
							ringRect.Height = (float)(2d * innerRadius);
						}
						GraphicsPath segment = new GraphicsPath();
						RectangleF innerRect = AxisMath.NormalizeRect(ringRect);
						segment.AddArc(innerRect, (float)startAngle, (float)sweep);
						double edgeAngle = (360d - startAngle - sweep) * Math.PI / 180d;
						double pointX = innerRadius * Math.Cos(edgeAngle);
						double pointY = innerRadius * Math.Sin(edgeAngle);
						pointX = centerX + pointX;
						pointY = centerY - pointY;
						PointF innerEnd = new PointF((float)pointX, (float)pointY);
						pointX = (innerRadius + ringWidth) * Math.Cos(edgeAngle);
						pointY = (innerRadius + ringWidth) * Math.Sin(edgeAngle);
						pointX = centerX + pointX;
						pointY = centerY - pointY;
						PointF outerEnd = new PointF((float)pointX, (float)pointY);
						segment.AddLine(innerEnd, outerEnd);
						RectangleF outerRect = AxisMath.NormalizeRect(ringRect);
						outerRect.X -= (float)ringWidth;
						outerRect.Y -= (float)ringWidth;
						outerRect.Width += 2f * (float)ringWidth;
						outerRect.Height += 2f * (float)ringWidth;
						segment.AddArc(outerRect, (float)(startAngle + sweep), -(float)sweep);
						edgeAngle = (360d - startAngle) * Math.PI / 180d;
						pointX = innerRadius * Math.Cos(edgeAngle);
						pointY = innerRadius * Math.Sin(edgeAngle);
						pointX = centerX + pointX;
						pointY = centerY - pointY;
						PointF innerStart = new PointF((float)pointX, (float)pointY);
						pointX = (innerRadius + ringWidth) * Math.Cos(edgeAngle);
						pointY = (innerRadius + ringWidth) * Math.Sin(edgeAngle);
						pointX = centerX + pointX;
						pointY = centerY - pointY;
						PointF outerStart = new PointF((float)pointX, (float)pointY);
						segment.AddLine(outerStart, innerStart);
						RectangleF segmentBounds = PathBounds.GetBounds(segment);
						using (Brush brush = BrushFactory.CreateFillBrush(point.GetFill(), segmentBounds))
						{
							context.FillPath(brush, segment);
						}
						using (Pen pen = PenRenderer.CreatePen(point.GetBorder()))
						{
							context.DrawPath(pen, segment);
						}
						startAngle += sweep;
					}
				}
				innerRadius += ringWidth;
				ringRect.X -= (float)ringWidth;
				ringRect.Y -= (float)ringWidth;
				ringRect.Width += 2f * (float)ringWidth;
				ringRect.Height += 2f * (float)ringWidth;
			}
			// The drawing pass leaves the centre shifted by the last exploded segment, so it is
			// restored before labels are laid out.
			centerX = bounds.X + bounds.Width / 2d;
			centerY = bounds.Y + bounds.Height / 2d;
			float maxWidth;
			if (chart.GetPlotArea().IsAutomatic())
			{
				// After the ring loop innerRadius equals holeRadius plus every ring width, which
				// is the outer radius, so the cap is the full diameter.
				maxWidth = (float)(2d * innerRadius);
			}
			else
			{
				maxWidth = chart.Width * 0.2f;
			}
			float maxHeight = chart.Height;
			for (int s = 0; s < seriesList.Count; s++)
			{
				ChartSeries ringSeries = (ChartSeries)seriesList[s];
				int ringIndex = ringSeries.GetIndex();
				DataPointCollection points = ringSeries.GetPoints();
				double startAngle = firstAngle - 90f;
				double sweep = 0d;
				double total = 0d;
				for (int i = 0; i < points.Count; i++)
					total += Math.Abs(points[i].YValue);
				innerRadius = holeRadius + s * ringWidth + ringWidth / 2d;
				for (int i = 0; i < points.Count; i++)
				{
					if (points[i].YValue != 0d)
					{
						double percentage = total == 0d ? 0.01 : Math.Abs(points[i].YValue) / total;
						SizeF labelSize = MeasureLabel(context, chart.GetSeriesCollection(), ringIndex, i, percentage, maxWidth, maxHeight, 0d);
						sweep = GetSweepAngle(points[i].YValue, total);
						if (s == seriesList.Count - 1)
						{
							double explodeAngle = (360d - startAngle - sweep / 2d) * Math.PI / 180d;
							double distance = outerRadius * points[i].Explosion / 100d;
							double shiftX = distance * Math.Cos(explodeAngle);
							double shiftY = distance * Math.Sin(explodeAngle);
							centerX = bounds.X + bounds.Width / 2d + shiftX;
							centerY = bounds.Y + bounds.Height / 2d - shiftY;
						}
						double labelAngle = (360d - startAngle - sweep / 2d) * Math.PI / 180d;
						double labelX = innerRadius * Math.Cos(labelAngle);
						double labelY = innerRadius * Math.Sin(labelAngle);
						labelX = centerX + labelX;
						labelY = centerY - labelY;
						labelX -= labelSize.Width / 2f;
						labelY -= labelSize.Height / 2f;
						RectangleF labelRect = new RectangleF((float)labelX, (float)labelY, labelSize.Width, labelSize.Height);
						DrawLabel(context, chart, ringIndex, i, percentage, labelRect, 0d);
						startAngle += sweep;
					}
				}
			}
		}

		/// <summary>
		/// Lays out labels for a plain or exploded pie and may shrink bounds. With an automatic
		/// plot area, labels are placed, their overflow past bounds measured (capped at 30 percent
		/// of the width), and bounds shrunk so outside labels fit. Then labels are placed again in
		/// the final bounds and up to 10 rounds move overlapping best-fit labels onto leader lines,
		/// stack them apart and refresh their attach points.
		/// </summary>
		internal static void LayoutPieLabels(RenderContext context, ChartModel chart, ref Rectangle bounds, ChartSeries series)
		{
			PlaceLabelsInRect(context, chart, bounds, series);
			ArrayList groups;
			if (series.GetChart().GetPlotArea().IsAutomatic())
			{
				float overflow = GetLabelOverflow(bounds, series);
				if (overflow > bounds.Width * 0.3f) overflow = bounds.Width * 0.3f;
				RectangleF innerRect = default(RectangleF);
				innerRect.X = bounds.X + overflow;
				innerRect.Width = bounds.Width - 2f * overflow;
				innerRect.Y = bounds.Y + overflow;
				innerRect.Height = bounds.Height - 2f * overflow;
				// Labels are first placed in the rectangle reduced by the overflow to form overlap
				// groups, then placed again in the full bounds before the shrink is measured.
				PlaceOuterLabels(context, chart, innerRect, series);
				groups = FindOverlapGroups(series, bounds);
				PlaceLabelsInRect(context, chart, bounds, series);
				float shrink = 0f;
				for (int i = 0; i < series.GetPoints().Count; i++)
				{
					bool grouped = false;
					for (int g = 0; g < groups.Count; g++)
					{
						ArrayList group = (ArrayList)groups[g];
						for (int k = 0; k < group.Count; k++)
							if ((int)group[k] == i)
							{
								grouped = true;
								break;
							}
						if (grouped)
						{
							break;
						}
					}
					// Only labels outside every overlap group set the shrink, since grouped labels
					// are moved later anyway.
					if (!grouped)
					{
						DataPoint point = series.GetPoints().GetPoint(i);
						DataLabel label = point.GetDataLabel();
						if (label.GetPosition() == LabelPosition.BestFit || label.GetPosition() == LabelPosition.Automatic)
							UpdateOverflow(bounds, label.Bounds, ref shrink);
						else if (label.GetPosition() == LabelPosition.Custom)
							UpdateOverflow(bounds, label.CustomBounds, ref shrink);
					}
				}
				// A label sticking 20 pixels out of a 300-wide rectangle shrinks it to x+20 and
				// width 260; the shrink is capped at 90 pixels for that width.
				if (shrink > bounds.Width * 0.3f) shrink = bounds.Width * 0.3f;
				bounds.X += (int)shrink;
				bounds.Width -= (int)(shrink * 2f);
				bounds.Y += (int)shrink;
				bounds.Height -= (int)(shrink * 2f);
			}
			PlaceLabelsInRect(context, chart, bounds, series);
			// Half the bounds width serves as the pie radius for leader-line lengths.
			PrepareCustomLeaderLines(series, bounds.Width / 2);
			groups = FindOverlapGroups(series, bounds);
			for (int attempt = 0; attempt < 10; attempt++)
			{
				if (groups.Count <= 0)
				{
					return;
				}
				PositionLeaderLabels(series, bounds.Width / 2, groups);
				// ResolveOverlapGroup removes indices from the lists it is given, so a copy is
				// kept for UpdateLeaderAttachPoints.
				ArrayList groupsCopy = new ArrayList();
				for (int g = 0; g < groups.Count; g++)
				{
					ArrayList group = (ArrayList)groups[g];
					ArrayList copy = new ArrayList();
					for (int k = 0; k < group.Count; k++) copy.Add(group[k]);
					groupsCopy.Add(copy);
				}
				ArrayList overflowed = new ArrayList();
				ResolveOverlapGroups(series, groups, bounds, bounds, overflowed);
				UpdateLeaderAttachPoints(series, bounds.Width / 2, groupsCopy, overflowed);
				groups = FindOverlapGroups(series, bounds);
				int groupedCount = 0;
				foreach (ArrayList group in groups)
					groupedCount += group.Count;
				// Stops when this round's overflowed list is as long as the total membership of
				// the newly found groups; with no groups at all the next round returns at its
				// start.
				if (overflowed.Count == groupedCount)
					return;
			}
		}

		/// <summary>
		/// Widens the integer rectangle to float and defers to GetLabelOverflowInBounds.
		/// </summary>
		internal static float GetLabelOverflow(Rectangle bounds, ChartSeries series)
		{
			RectangleF boundsF = new RectangleF((float)bounds.X, (float)bounds.Y, (float)bounds.Width, (float)bounds.Height);
			return GetLabelOverflowInBounds(boundsF, series);
		}

		/// <summary>
		/// Returns the largest distance by which any ungrouped label sticks out of bounds on any
		/// side, or 0 when all fit. Only BestFit, Automatic and Custom labels count; Custom labels
		/// are measured by CustomBounds.
		/// </summary>
		internal static float GetLabelOverflowInBounds(RectangleF bounds, ChartSeries series)
		{
			ArrayList groups = FindOverlapGroupsInBounds(series, bounds);
			float overflow = 0f;
			for (int i = 0; i < series.GetPoints().Count; i++)
			{
				bool grouped = false;
				for (int g = 0; g < groups.Count; g++)
				{
					ArrayList group = (ArrayList)groups[g];
					for (int k = 0; k < group.Count; k++)
					{
						if ((int)group[k] == i)
						{
							grouped = true;
							break;
						}
					}
					if (grouped)
					{
						break;
					}
				}
				if (!grouped)
				{
					DataPoint point = series.GetPoints().GetPoint(i);
					DataLabel label = point.GetDataLabel();
					if (label.GetPosition() == LabelPosition.BestFit || label.GetPosition() == LabelPosition.Automatic)
						UpdateOverflowInBounds(bounds, label.Bounds, ref overflow);
					else if (label.GetPosition() == LabelPosition.Custom)
						UpdateOverflowInBounds(bounds, label.CustomBounds, ref overflow);
				}
			}
			return overflow;
		}

		/// <summary>
		/// Widens the integer rectangle to float and places the labels in it.
		/// </summary>
		internal static void PlaceLabelsInRect(RenderContext context, ChartModel chart, Rectangle bounds, ChartSeries series)
		{
			RectangleF boundsF = new RectangleF((float)bounds.X, (float)bounds.Y, (float)bounds.Width, (float)bounds.Height);
			PlaceOuterLabels(context, chart, boundsF, series);
		}

		/// <summary>
		/// For every point computes the label size, its mid angle (stored in radians), its anchor
		/// on the exploded rim, and its rectangle for the chosen position, storing it as both
		/// Bounds and OriginalBounds. For charts whose type is not Pie the radius is divided by 1 +
		/// the point's explosion so that exploded slice fits the width.
		/// </summary>
		internal static void PlaceOuterLabels(RenderContext context, ChartModel chart, RectangleF bounds, ChartSeries series)
		{
			int seriesIndex = series.GetIndex();
			double total = 0d;
			DataPointCollection points = series.GetPoints();
			for (int i = 0; i < points.Count; i++) total += Math.Abs(points[i].YValue);
			double centerX = bounds.X + bounds.Width / 2d;
			double centerY = bounds.Y + bounds.Height / 2d;
			double angle = 90f - series.GetFirstSliceAngle();
			double sweep = 0d;
			for (int i = 0; i < points.Count; i++)
			{
				DataPoint point = points.GetPoint(i);
				DataLabel label = point.GetDataLabel();
				float maxWidth;
				if (label.GetFrame().GetBorder().IsVisible())
				{
					maxWidth = chart.Width * 0.175f;
				}
				else
				{
					maxWidth = chart.Width * 0.2f;
				}
				float maxHeight = chart.Height;
				double percentage = total == 0d ? 0.01 : Math.Abs(points[i].YValue) / total;
				SizeF labelSize = MeasureLabel(context, chart.GetSeriesCollection(), seriesIndex, i, percentage, maxWidth, maxHeight, 0d);
				sweep = GetSweepAngle(points[i].YValue, total);
				// Degrees decrease from 90 − first slice angle and can run below -270: first slice
				// angle 0 and sweeps of 90 give mid angles 45, -45, -135, -225.
				double labelAngle = (angle - sweep / 2d) % 360d;
				double midAngle = labelAngle * Math.PI / 180d;
				label.Angle = midAngle;
				double explosion = point.Explosion / 100f;
				double radius;
				if (chart.Type == ChartType2.Pie)
				{
					radius = bounds.Width / 2d;
				}
				else
				{
					radius = bounds.Width / 2d / (1d + explosion);
				}
				double explosionOffset = radius * explosion;
				double anchorX = (explosion + 1d) * radius * Math.Cos(midAngle);
				double anchorY = (explosion + 1d) * radius * Math.Sin(midAngle);
				label.AnchorPoint = new PointF((float)(centerX + anchorX), (float)(centerY - anchorY));
				double offsetX = 0d;
				double offsetY = 0d;
				double distance;
				switch (label.GetPosition())
				{
					case LabelPosition.Center:
						distance = explosionOffset + radius * 0.5;
						offsetX = distance * Math.Cos(midAngle);
						offsetY = distance * Math.Sin(midAngle);
						offsetX -= labelSize.Width / 2f;
						offsetY += labelSize.Height / 2f;
						break;
					case LabelPosition.OutsideEnd:
					default:
						distance = explosionOffset + radius * 1.03;
						offsetX = distance * Math.Cos(midAngle);
						offsetY = distance * Math.Sin(midAngle);
						OffsetOutsideLabel(ref offsetX, ref offsetY, labelAngle, labelSize);
						// CustomBounds keeps the plain outside-end rectangle for Custom and
						// default labels, before any manual frame offsets.
						label.CustomBounds = new RectangleF((float)(centerX + offsetX), (float)(centerY - offsetY), labelSize.Width, labelSize.Height);
						if (label.GetPosition() == LabelPosition.Custom)
						{
							if (!label.GetFrame().IsAutomatic())
							{
								midAngle -= label.GetFrame().X * Math.PI / 180d;
								midAngle %= 6.283185307179586;
							}
							if (!label.GetFrame().IsYAutomatic())
								distance += radius * label.GetFrame().Y / 500d;
							offsetX = distance * Math.Cos(midAngle);
							offsetY = distance * Math.Sin(midAngle);
							OffsetOutsideLabel(ref offsetX, ref offsetY, labelAngle, labelSize);
						}
						break;
					case LabelPosition.InsideEnd:
						distance = explosionOffset + radius * 0.97;
						offsetX = distance * Math.Cos(midAngle);
						offsetY = distance * Math.Sin(midAngle);
						OffsetInsideLabel(ref offsetX, ref offsetY, labelAngle, labelSize);
						break;
				}
				offsetX = centerX + offsetX;
				offsetY = centerY - offsetY;
				RectangleF labelRect = new RectangleF((float)offsetX, (float)offsetY, labelSize.Width, labelSize.Height);
				angle -= sweep;
				// OriginalBounds is what ResolveOverlapGroups restores for labels that overflow
				// the chart.
				label.Bounds = labelRect;
				label.OriginalBounds = labelRect;
			}
		}

		/// <summary>
		/// Turns the rim point (y-up, relative to the centre) into the label's top-left corner so
		/// the label sits outside the pie. Horizontally the label slides from right of the point to
		/// left of it around the bottom and top, and lies wholly left of it on the left side.
		/// Vertically it hangs below the point near the bottom, sits above it near the top, and is
		/// centred at 0 and -180 degrees.
		/// </summary>
		private static void OffsetOutsideLabel(ref double x, ref double y, double angle, SizeF size)
		{
			if (angle <= -67.5 && angle >= -112.5)
			{
				// Near the bottom the shift ramps from 0 at -67.5 to a full width at -112.5,
				// centring the label at -90.
				x = x - (-67.5 - angle) * size.Width / 45d;
			}
			else if (angle <= -112.5 && angle >= -247.5)
			{
				x = x - size.Width;
			}
			else if (angle <= -247.5 && angle >= -292.5)
			{
				x = x - (angle - -292.5) * size.Width / 45d;
			}
			else if (angle >= 67.5 && angle <= 90d)
			{
				x = x - (angle - 67.5) * size.Width / 45d;
			}
			// Since y is subtracted later, adding the height puts the label above the point. At
			// -180 with height 20 the label is lifted 10, centring it on a point due left.
			if (angle <= -135d && angle >= -225d)
			{
				y = y + (-135d - angle) * size.Height / 90d;
			}
			else if (angle <= -225d && angle >= -315d || angle <= 90d && angle >= 45d)
			{
				y = y + size.Height;
			}
			else if (angle < -315d && angle >= -360d)
			{
				y = y + (angle - -405d) * size.Height / 90d;
			}
			else if (angle <= 45d && angle >= -45d)
				y = y + (angle - -45d) * size.Height / 90d;
		}

		/// <summary>
		/// Mirror of OffsetOutsideLabel that keeps the label inside the rim. On the right side it
		/// is shifted a full width left; near 0 and -180 it is centred vertically; on the lower
		/// half it is lifted above the point; near the top it hangs below. At -90 with a 40x20
		/// label and rim point (0, -97), x becomes -20 and y -77, so the label spans from 77 to 97
		/// pixels below the centre.
		/// </summary>
		private static void OffsetInsideLabel(ref double x, ref double y, double angle, SizeF size)
		{
			if (angle >= -112.5 && angle <= -67.5)
			{
				x = x - (angle - -112.5) * size.Width / 45d;
			}
			else if (angle >= -292.5 && angle <= -247.5)
			{
				x = x - (-247.5 - angle) * size.Width / 45d;
			}
			else if (angle > 67.5 && angle <= 90d)
			{
				x = x - (112.5 - angle) * size.Width / 45d;
			}
			else if (angle >= -67.5 && angle <= 67.5 || angle <= -292.5)
				x = x - size.Width;
			if (angle <= 22.5 && angle >= -22.5)
			{
				y = y + (22.5 - angle) * size.Height / 45d;
			}
			else if (angle <= -337.5)
			{
				y = y + (-337.5 - angle) * size.Height / 45d;
			}
			else if (angle >= -202.5 && angle <= -157.5)
			{
				y = y + (angle - -202.5) * size.Height / 45d;
			}
			else if (angle >= -157.5 && angle <= -22.5)
				y = y + size.Height;
		}

		/// <summary>
		/// When the series has leader lines, marks every Custom label as adjusted and gives it
		/// attach and elbow points if it has none: a label not on the left side attaches at its
		/// left edge middle with the elbow one leader length further left; a left-side label uses
		/// its right edge.
		/// </summary>
		private static void PrepareCustomLeaderLines(ChartSeries series, double radius)
		{
			DataPointCollection points = series.GetPoints();
			double leaderLength = radius * LeaderLineRatio;
			if (series.HasLeaderLines)
			{
				for (int i = 0; i < points.Count; i++)
					if (points.GetPoint(i).GetDataLabel().GetPosition() == LabelPosition.Custom)
					{
						DataPoint point = points.GetPoint(i);
						DataLabel label = point.GetDataLabel();
						label.IsAdjusted = true;
						if (label.LeaderElbow.IsEmpty)
							if (!label.IsLeftSide())
							{
								label.LeaderAttach = new PointF(label.Bounds.X, label.Bounds.Y + label.Bounds.Height / 2f);
								label.LeaderElbow = new PointF(label.Bounds.X - (float)leaderLength, label.LeaderAttach.Y);
							}
							else
							{
								label.LeaderAttach = new PointF(label.Bounds.Right, label.Bounds.Top + label.Bounds.Height / 2f);
								label.LeaderElbow = new PointF(label.Bounds.Right + (float)leaderLength, label.LeaderAttach.Y);
							}
					}
			}
		}

		/// <summary>
		/// Moves each grouped label without an elbow away from its anchor, by the leader length
		/// plus a share of an equal offset: |cos| of its angle horizontally and |sin| vertically,
		/// then vertically centres it there. With radius 100 both are 5, so a label at angle 0 on
		/// the right starts 10 pixels right of its anchor. Attach and elbow points follow the new
		/// position.
		/// </summary>
		private static void PositionLeaderLabels(ChartSeries series, double radius, ArrayList groups)
		{
			double leaderLength = radius * LeaderLineRatio;
			double offset = leaderLength;
			for (int i = 0; i < groups.Count; i++)
			{
				ArrayList group = (ArrayList)groups[i];
				for (int k = 0; k < group.Count; k++)
				{
					DataPoint point = series.GetPoints().GetPoint((int)group[k]);
					DataLabel label = point.GetDataLabel();
					label.IsAdjusted = true;
					if (label.LeaderElbow.IsEmpty)
					{
						if (!label.IsLeftSide())
							label.Bounds.X = (float)(label.AnchorPoint.X + leaderLength + offset * Math.Abs(Math.Cos(label.Angle)));
						else
							label.Bounds.X = (float)(label.AnchorPoint.X - label.Bounds.Width - leaderLength - offset * Math.Abs(Math.Cos(label.Angle)));
						if (label.IsLowerHalf())
							label.Bounds.Y = (float)(label.AnchorPoint.Y + offset * Math.Abs(Math.Sin(label.Angle)) - label.Bounds.Height / 2f);
						else
							label.Bounds.Y = (float)(label.AnchorPoint.Y - offset * Math.Abs(Math.Sin(label.Angle)) - label.Bounds.Height / 2f);
						if (!label.IsLeftSide())
						{
							label.LeaderAttach = new PointF(label.Bounds.X, label.Bounds.Y + label.Bounds.Height / 2f);
							label.LeaderElbow = new PointF(label.Bounds.X - (float)leaderLength, label.LeaderAttach.Y);
						}
						else
						{
							label.LeaderAttach = new PointF(label.Bounds.Right, label.Bounds.Top + label.Bounds.Height / 2f);
							label.LeaderElbow = new PointF(label.Bounds.Right + (float)leaderLength, label.LeaderAttach.Y);
						}
					}
				}
			}
		}

		/// <summary>
		/// After stacking, recomputes attach and elbow points from the new Bounds for every grouped
		/// label not listed as overflowed; the inner loop leaves n equal to the overflowed count
		/// only when the index is absent.
		/// </summary>
		private static void UpdateLeaderAttachPoints(ChartSeries series, double radius, ArrayList groups, ArrayList overflowed)
		{
			double leaderLength = radius * LeaderLineRatio;
			for (int i = 0; i < groups.Count; i++)
			{
				ArrayList group = (ArrayList)groups[i];
				for (int k = 0; k < group.Count; k++)
				{
					int n = 0;
					for (; n < overflowed.Count; n++)
						if ((int)group[k] == (int)overflowed[n])
						{
							break;
						}
					if (n == overflowed.Count)
					{
						DataPoint point = series.GetPoints().GetPoint((int)group[k]);
						DataLabel label = point.GetDataLabel();
						if (!label.IsLeftSide())
						{
							label.LeaderAttach = new PointF(label.Bounds.X, label.Bounds.Y + label.Bounds.Height / 2f);
							label.LeaderElbow = new PointF(label.Bounds.X - (float)leaderLength, label.LeaderAttach.Y);
						}
						else
						{
							label.LeaderAttach = new PointF(label.Bounds.Right, label.Bounds.Top + label.Bounds.Height / 2f);
							label.LeaderElbow = new PointF(label.Bounds.Right + (float)leaderLength, label.LeaderAttach.Y);
						}
					}
				}
			}
		}

		/// <summary>
		/// Resolves each group in turn, collecting overflowed indices, then puts every overflowed
		/// label back at its original rectangle and clears its leader points so no leader is drawn
		/// for it.
		/// </summary>
		private static void ResolveOverlapGroups(ChartSeries series, ArrayList groups, Rectangle bounds, Rectangle outerBounds, ArrayList overflowed)
		{
			for (int i = 0; i < groups.Count; i++)
			{
				ArrayList group = (ArrayList)groups[i];
				ResolveOverlapGroup(series, group, bounds, outerBounds, overflowed);
			}
			for (int n = 0; n < overflowed.Count; n++)
			{
				DataLabel label = series.GetPoints().GetPoint((int)overflowed[n]).GetDataLabel();
				label.Bounds = label.OriginalBounds;
				label.LeaderAttach = PointF.Empty;
				label.LeaderElbow = PointF.Empty;
			}
		}

		/// <summary>
		/// Recursively consumes the remaining list: takes its first index, pulls every remaining
		/// label in the same quadrant into a group, sorts it by angle and stacks it vertically.
		/// Quadrants 1 and 4 push labels upward, 2 and 3 downward. If the last label of a group
		/// leaves the chart (above 0 or below its height), the whole group is added to overflowed.
		/// The recursion ends when remaining is empty.
		/// </summary>
		private static void ResolveOverlapGroup(ChartSeries series, ArrayList remaining, Rectangle bounds, Rectangle outerBounds, ArrayList overflowed)
		{
			ChartModel chart = series.GetChart();
			if (remaining.Count < 1) return;
			float spacing = LabelSpacing;
			DataPointCollection points = series.GetPoints();
			int firstIndex = (int)remaining[0];
			DataLabel firstLabel = points.GetPoint(firstIndex).GetDataLabel();
			remaining.RemoveAt(0);
			ArrayList group = new ArrayList();
			group.Add(firstIndex);
			CollectSameQuadrant(series, group, remaining, firstLabel);
			DataLabel current;
			DataLabel neighbour;
			DataLabel last;
			switch (firstLabel.GetQuadrant())
			{
				case 1:
					if (series.GetPoints().GetPoint((int)group[0]).GetDataLabel().Angle >= 0d) SortByAngle(series, group, 0, group.Count - 1, true); else SortByAngle(series, group, 0, group.Count - 1, true);
					current = series.GetPoints().GetPoint((int)group[0]).GetDataLabel();
					if ((int)group[0] == points.Count - 1)
						neighbour = points.GetPoint(0).GetDataLabel();
					else
						neighbour = points.GetPoint((int)group[0] + 1).GetDataLabel();
					// The first label is checked against the label of the next point (wrapping
					// from the last point to 0); if that neighbour was already adjusted both move
					// by half of gap plus spacing, otherwise only the first label moves.
					if (Overlaps(current.Bounds, neighbour.Bounds, spacing))
					{
						float gap = Math.Abs(neighbour.Bounds.Y - current.Bounds.Bottom);
						float half = (gap + spacing) / 2f;
						if (neighbour.IsAdjusted)
						{
							current.Bounds.Y -= half;
							neighbour.Bounds.Y += half;
						}
						else
							current.Bounds.Y -= gap + spacing;
					}
					// Each further label is placed just above the previous one: previous Y 100 and
					// next Y 95 with height 20 give a gap of 15, so next moves to 79.4 and ends
					// 0.6 above.
					for (int k = 1; k < group.Count; k++)
					{
						DataLabel next = series.GetPoints().GetPoint((int)group[k]).GetDataLabel();
						float gap = Math.Abs(current.Bounds.Y - next.Bounds.Bottom);
						next.Bounds.Y -= gap + spacing;
						current = next;
					}
					last = series.GetPoints().GetPoint((int)group[group.Count - 1]).GetDataLabel();
					if (last.Bounds.Y < 0f)
						for (int k = 0; k < group.Count; k++)
							overflowed.Add((int)group[k]);
					break;
				case 2:
					SortByAngle(series, group, 0, group.Count - 1, false);
					current = series.GetPoints().GetPoint((int)group[0]).GetDataLabel();
					if ((int)group[0] == 0)
						neighbour = points.GetPoint(points.Count - 1).GetDataLabel();
					else
						neighbour = points.GetPoint((int)group[0] - 1).GetDataLabel();
					if (Overlaps(current.Bounds, neighbour.Bounds, spacing))
					{
						float gap = Math.Abs(neighbour.Bounds.Bottom - current.Bounds.Y);
						float half = (gap + spacing) / 2f;
						if (neighbour.IsAdjusted)
						{
							current.Bounds.Y += half;
							neighbour.Bounds.Y -= half;
						}
						else
							current.Bounds.Y += gap + spacing;
					}
					// Stacking downward mirrors the upward case: previous bottom 120 and next Y
					// 110 move next to 120.6.
					for (int k = 1; k < group.Count; k++)
					{
						DataLabel next = series.GetPoints().GetPoint((int)group[k]).GetDataLabel();
						float gap = Math.Abs(current.Bounds.Bottom - next.Bounds.Y);
						next.Bounds.Y += gap + spacing;
						current = next;
					}
					last = series.GetPoints().GetPoint((int)group[group.Count - 1]).GetDataLabel();
					if (last.Bounds.Y > chart.Height)
						for (int k = 0; k < group.Count; k++)
							overflowed.Add((int)group[k]);
					break;
				case 3:
					SortByAngle(series, group, 0, group.Count - 1, true);
					current = series.GetPoints().GetPoint((int)group[0]).GetDataLabel();
					if ((int)group[0] == points.Count - 1)
						neighbour = points.GetPoint(0).GetDataLabel();
					else
						neighbour = points.GetPoint((int)group[0] + 1).GetDataLabel();
					if (Overlaps(current.Bounds, neighbour.Bounds, spacing))
					{
						float gap = Math.Abs(neighbour.Bounds.Bottom - current.Bounds.Y);
						float half = (gap + spacing) / 2f;
						if (neighbour.IsAdjusted)
						{
							current.Bounds.Y += half;
							neighbour.Bounds.Y -= half;
						}
						else
							current.Bounds.Y += gap + spacing;
					}
					for (int k = 1; k < group.Count; k++)
					{
						DataLabel next = series.GetPoints().GetPoint((int)group[k]).GetDataLabel();
						float gap = Math.Abs(current.Bounds.Bottom - next.Bounds.Y);
						next.Bounds.Y += gap + spacing;
						current = next;
					}
					last = series.GetPoints().GetPoint((int)group[group.Count - 1]).GetDataLabel();
					if (last.Bounds.Y > chart.Height)
						for (int k = 0; k < group.Count; k++)
							overflowed.Add((int)group[k]);
					break;
				case 4:
					SortByAngle(series, group, 0, group.Count - 1, false);
					current = series.GetPoints().GetPoint((int)group[0]).GetDataLabel();
					if ((int)group[0] == 0)
						neighbour = points.GetPoint(points.Count - 1).GetDataLabel();
					else
						neighbour = points.GetPoint((int)group[0] - 1).GetDataLabel();
					if (Overlaps(current.Bounds, neighbour.Bounds, spacing))
					{
						float gap = Math.Abs(neighbour.Bounds.Y - current.Bounds.Bottom);
						float half = (gap + spacing) / 2f;
						if (neighbour.IsAdjusted)
						{
							current.Bounds.Y -= half;
							neighbour.Bounds.Y += half;
						}
						else
							current.Bounds.Y -= gap + spacing;
					}
					for (int k = 1; k < group.Count; k++)
					{
						DataLabel next = series.GetPoints().GetPoint((int)group[k]).GetDataLabel();
						float gap = Math.Abs(current.Bounds.Y - next.Bounds.Bottom);
						next.Bounds.Y -= gap + spacing;
						current = next;
					}
					last = series.GetPoints().GetPoint((int)group[group.Count - 1]).GetDataLabel();
					if (last.Bounds.Y < 0f)
						for (int k = 0; k < group.Count; k++)
							overflowed.Add((int)group[k]);
					break;
			}
			ResolveOverlapGroup(series, remaining, bounds, outerBounds, overflowed);
		}

		/// <summary>
		/// Moves every remaining index whose label shares the reference quadrant into group; the
		/// index steps back after each removal so the element that slid into place is still
		/// checked. The returned list is group itself.
		/// </summary>
		private static ArrayList CollectSameQuadrant(ChartSeries series, ArrayList group, ArrayList remaining, DataLabel reference)
		{
			for (int i = 0; i < remaining.Count; i++)
			{
				DataLabel label = series.GetPoints().GetPoint((int)remaining[i]).GetDataLabel();
				if (label.GetQuadrant() == reference.GetQuadrant())
				{
					group.Add(remaining[i]);
					remaining.RemoveAt(i);
					i--;
				}
			}
			return group;
		}

		/// <summary>
		/// In-place quicksort with the first element as pivot: each later element that belongs
		/// before the pivot is inserted at first and removed from its old slot, pushing the pivot
		/// right; both sides are then sorted recursively. Indices [a, b, c] with angles 3, 1, 2
		/// ascending become [c, b, a] after one scan and [b, c, a] after recursion.
		/// </summary>
		private static void SortByAngle(ChartSeries series, ArrayList group, int first, int last, bool ascending)
		{
			if (last < group.Count && first < group.Count && last > first)
			{
				DataLabel pivot = series.GetPoints().GetPoint((int)group[first]).GetDataLabel();
				int moved = 0;
				for (int n = first + 1; n <= last; n++)
				{
					DataLabel label = series.GetPoints().GetPoint((int)group[n]).GetDataLabel();
					if (ascending)
					{
						if (label.Angle < pivot.Angle)
						{
							group.Insert(first, group[n]);
							group.RemoveAt(n + 1);
							moved++;
						}
					}
					else
					{
						if (label.Angle > pivot.Angle)
						{
							group.Insert(first, group[n]);
							group.RemoveAt(n + 1);
							moved++;
						}
					}
				}
				SortByAngle(series, group, first, first + moved - 1, ascending);
				SortByAngle(series, group, first + moved + 1, last, ascending);
			}
		}

		/// <summary>
		/// Treats zero-sized rectangles as never overlapping. Both are inflated by half the
		/// spacing, and they overlap when a vertical edge of one lies within the other's horizontal
		/// span and a horizontal edge within its vertical span; edges that touch count. The check
		/// runs again with the roles swapped to catch containment. With spacing 0.6, right edge 100
		/// and left edge 100.5 still overlap.
		/// </summary>
		private static bool Overlaps(RectangleF first, RectangleF second, float spacing)
		{
			first = new RectangleF(first.X, first.Y, first.Width, first.Height);
			second = new RectangleF(second.X, second.Y, second.Width, second.Height);
			if (first.Width == 0f || first.Height == 0f || second.Width == 0f) return false;
			if (second.Height == 0f) return false;
			first.Inflate(spacing / 2f, spacing / 2f);
			second.Inflate(spacing / 2f, spacing / 2f);
			if ((second.Left >= first.Left && second.Left <= first.Right) || (second.Right >= first.Left && second.Right <= first.Right))
				if ((second.Bottom >= first.Top && second.Bottom <= first.Bottom) || (second.Top >= first.Top && second.Top <= first.Bottom))
					return true;
			RectangleF swap = first;
			first = second;
			second = swap;
			if ((second.Left >= first.Left && second.Left <= first.Right) || (second.Right >= first.Left && second.Right <= first.Right))
				if ((second.Bottom >= first.Top && second.Bottom <= first.Bottom) || (second.Top >= first.Top && second.Top <= first.Bottom))
					return true;
			return false;
		}

		/// <summary>
		/// Widens the integer rectangle to float and finds the overlap groups.
		/// </summary>
		private static ArrayList FindOverlapGroups(ChartSeries series, Rectangle bounds)
		{
			RectangleF boundsF = new RectangleF((float)bounds.X, (float)bounds.Y, (float)bounds.Width, (float)bounds.Height);
			return FindOverlapGroupsInBounds(series, boundsF);
		}

		/// <summary>
		/// For each BestFit label, collects the BestFit labels it overlaps plus itself, sorted by
		/// index; overlapping a label of another position still creates a group but that label is
		/// not added. A group contained in another is then dropped, so chains 0–1 and 1–2 end as
		/// the single group {0, 1, 2}.
		/// </summary>
		private static ArrayList FindOverlapGroupsInBounds(ChartSeries series, RectangleF bounds)
		{
			float spacing = LabelSpacing;
			DataPointCollection points = series.GetPoints();
			ArrayList groups = new ArrayList();
			for (int i = 0; i < points.Count; i++)
			{
				if (points.GetPoint(i).GetDataLabel().GetPosition() != LabelPosition.BestFit)
					continue;
				ArrayList group = new ArrayList();
				bool overlapping = false;
				for (int o = 0; o < points.Count; o++)
				{
					if (i != o && Overlaps(points.GetPoint(i).GetDataLabel().Bounds, points.GetPoint(o).GetDataLabel().Bounds, spacing))
					{
						overlapping = true;
						if (points.GetPoint(o).GetDataLabel().GetPosition() == LabelPosition.BestFit)
							group.Add(o);
					}
				}
				if (!overlapping)
					continue;
				group.Add(i);
				group.Sort();
				groups.Add(group);
			}
			for (int p = 0; p < groups.Count; p++)
			{
				ArrayList first = (ArrayList)groups[p];
				for (int t = p + 1; t < groups.Count; t++)
				{
					ArrayList second = (ArrayList)groups[t];
					// Of two groups the smaller one, or the earlier one at equal size, is removed
					// when it is a subset; removing the earlier group steps p back so the group
					// that slid into its place is compared next.
					if (first.Count <= second.Count)
					{
						if (IsSubset(first, second))
						{
							groups.RemoveAt(p);
							p--;
							break;
						}
					}
					else if (IsSubset(second, first))
					{
						groups.RemoveAt(t);
						break;
					}
				}
			}
			return groups;
		}

		/// <summary>
		/// Contains compares the boxed indices by value; an empty subset always counts as
		/// contained.
		/// </summary>
		private static bool IsSubset(ArrayList subset, ArrayList set)
		{
			for (int i = 0; i < subset.Count; i++)
				if (!set.Contains(subset[i]))
					return false;
			return true;
		}

		/// <summary>
		/// Widens the integer rectangle to float and updates the overflow.
		/// </summary>
		private static void UpdateOverflow(Rectangle bounds, RectangleF labelRect, ref float overflow)
		{
			RectangleF boundsF = new RectangleF((float)bounds.X, (float)bounds.Y, (float)bounds.Width, (float)bounds.Height);
			UpdateOverflowInBounds(boundsF, labelRect, ref overflow);
		}

		/// <summary>
		/// Raises overflow to the largest amount the label extends past any side of bounds and
		/// never lowers it: a label 12 pixels past the right edge and 5 above the top lifts 0 to
		/// 12.
		/// </summary>
		private static void UpdateOverflowInBounds(RectangleF bounds, RectangleF labelRect, ref float overflow)
		{
			if (labelRect.Left < bounds.Left)
			{
				float left = bounds.Left - labelRect.Left;
				if (left > overflow) overflow = left;
			}
			if (labelRect.Top < bounds.Top)
			{
				float top = bounds.Top - labelRect.Top;
				if (top > overflow) overflow = top;
			}
			if (labelRect.Right > bounds.Right)
			{
				float right = labelRect.Right - bounds.Right;
				if (right > overflow) overflow = right;
			}
			if (labelRect.Bottom > bounds.Bottom)
			{
				float bottom = labelRect.Bottom - bounds.Bottom;
				if (bottom > overflow) overflow = bottom;
			}
		}

		/// <summary>
		/// A share of the full circle from the value's magnitude: -25 of a total of 100 sweeps 90
		/// degrees; a zero total gives 0 for every slice.
		/// </summary>
		private static double GetSweepAngle(double value, double total)
		{
			if (total == 0d) return 0d;
			return Math.Abs(value) / total * 360d;
		}

		/// <summary>
		/// Returns the bounds of the slice path widened by a 1-pixel pen, so the rectangle includes
		/// the stroke; callers use it for fill brush extents and for the explosion fit test.
		/// </summary>
		internal static RectangleF GetSliceOutline(RectangleF pieRect, double startAngle, double sweep)
		{
			using (Pen pen = new Pen(Color.Black, 1f))
			{
				GraphicsPath path = new GraphicsPath();
				path.AddPie(pieRect.X, pieRect.Y, pieRect.Width, pieRect.Height, (float)startAngle, (float)sweep);
				path.Widen(pen);
				return PathBounds.GetBounds(path);
			}
		}

		/// <summary>
		/// Builds the same label text that DrawLabel draws and returns its measured size including
		/// padding, so layout and drawing agree. A null point from GetPoint falls back to the
		/// series' other point; index -1 uses fixed category text from FeatureFlags and otherValue
		/// instead of the point's own value.
		/// </summary>
		internal static SizeF MeasureLabel(RenderContext context, ChartSeriesList seriesCollection, int seriesIndex, int pointIndex, double percentage, float maxWidth, float maxHeight, double otherValue)
		{
			ChartSeries series = seriesCollection.GetAt(seriesIndex);
			ChartModel chart = series.GetChart();
			DataPoint point = series.GetPoints().GetPoint(pointIndex);
			if (point == null)
				point = series.GetOtherPoint();
			AxisGroup axisGroup = series.GetAxisGroup();
			Axis2 categoryAxis;
			ArrayList categorySources;
			if (axisGroup == AxisGroup.Primary)
			{
				categoryAxis = chart.GetCategoryAxis();
				categorySources = chart.GetSeriesCollection().GetPrimarySources();
			}
			else
			{
				categoryAxis = chart.GetSecondaryCategoryAxis();
				categorySources = chart.GetSeriesCollection().GetSecondarySources();
			}
			DataLabel label = point.GetDataLabel();
			bool useNumberFormat = label.UsesNumberFormat();
			bool linkedSource = label.LinkedSource;
			// The number format applies to the value only when percentages are hidden; with
			// percentages shown the value is formatted with an empty format and the percentage
			// gets the label format, or a FeatureFlags string when that is empty.
			string valueFormat = label.IsPercentageShown ? "" : label.GetNumberFormat();
			string percentageFormat = label.GetNumberFormat() == "" ? FeatureFlags.GetString(251446) : label.GetNumberFormat();
			string seriesName = series.Name;
			string categoryText = "";
			if (pointIndex == -1)
				categoryText = FeatureFlags.GetString(251454);
			else if (pointIndex < categoryAxis.Categories.Count)
				categoryText = LabelFormatter.FormatValue(chart.GetFormatContext(), categoryAxis.Categories[pointIndex], valueFormat, useNumberFormat);
			// With a linked source the category uses the format code of its source entry and the
			// value uses the point's linked format.
			if (linkedSource)
			{
				string sourceFormat = !(pointIndex >= 0 && pointIndex < categorySources.Count) ? "" : ((Trees.DataPoint)categorySources[pointIndex]).GetFormatCode();
				bool hasSourceFormat = pointIndex >= 0 && pointIndex < categorySources.Count && ((Trees.DataPoint)categorySources[pointIndex]).HasFormatCode();
				if (pointIndex == -1)
					categoryText = FeatureFlags.GetString(251468);
				else if (pointIndex < categoryAxis.Categories.Count)
					categoryText = LabelFormatter.FormatValue(chart.GetFormatContext(), categoryAxis.Categories[pointIndex], sourceFormat, hasSourceFormat);
			}
			string valueText = pointIndex == -1 ? LabelFormatter.FormatValue(chart.GetFormatContext(), (object)otherValue, valueFormat, useNumberFormat) : LabelFormatter.FormatValue(chart.GetFormatContext(), (object)point.YValue, valueFormat, useNumberFormat);
			if (linkedSource)
			{
				if (pointIndex == -1)
					valueText = LabelFormatter.FormatValue(chart.GetFormatContext(), (object)otherValue, valueFormat, useNumberFormat);
				else
					valueText = LabelFormatter.FormatValue(chart.GetFormatContext(), (object)point.YValue, point.GetLinkedFormat(), point.UsesLinkedFormat());
			}
			string percentageText = LabelFormatter.FormatValue(chart.GetFormatContext(), (object)percentage, percentageFormat, useNumberFormat);
			string separator = LabelFormatter.GetSeparator(label);
			Font font = label.GetFrame().Font;
			int rotation = label.Rotation;
			TextAlignment horizontalAlignment = label.TextHorizontalAlignment;
			TextAlignment verticalAlignment = label.TextVerticalAlignment;
			SizeF keySize = new SizeF((float)label.GetLegendKeyWidth(), (float)label.GetLegendKeyHeight());
			string text = "";
			// Explicit label text replaces the composed text; otherwise series name, category,
			// value and percentage are appended in that order, with the separator placed only
			// between pieces.
			if (label.Text == null)
			{
				if (label.IsSeriesNameShown)
					text += seriesName;
				if (label.IsCategoryNameShown)
				{
					if (text != "")
						text += separator;
					text += categoryText;
				}
				if (label.IsValueShown)
				{
					if (text != "")
						text += separator;
					text += valueText;
				}
				if (label.IsPercentageShown)
				{
					if (text != "")
						text += separator;
					text += percentageText;
				}
			}
			else
				text = label.Text;
			SizeF maxSize = new SizeF(maxWidth, maxHeight);
			Size textSize = TextMeasurer.MeasureRotatedText(context, text, rotation, font, maxSize, horizontalAlignment, verticalAlignment);
			// Empty text yields a 0x0 size, which Overlaps treats as never overlapping.
			if (text == "") return new SizeF(0f, 0f);
			SizeF size;
			// A shown legend key adds its width and two paddings horizontally; the height always
			// gets two paddings.
			if (label.IsLegendKeyShown)
				size = new SizeF(textSize.Width + keySize.Width, (float)textSize.Height);
			else
				size = new SizeF((float)textSize.Width, (float)textSize.Height);
			if (label.IsLegendKeyShown)
				size.Width += 2 * LabelFormatter.Padding;
			size.Height += 2 * LabelFormatter.Padding;
			return size;
		}

		/// <summary>
		/// Draws one label into labelRect: the frame is rendered first over the truncated integer
		/// rectangle, then the optional legend key at the padded top-left and the text in the
		/// remaining area. Text is composed exactly as in MeasureLabel; a format error in linked
		/// category or value turns it red.
		/// </summary>
		internal static void DrawLabel(RenderContext context, ChartModel chart, int seriesIndex, int pointIndex, double percentage, RectangleF labelRect, double otherValue)
		{
			ChartSeries series = chart.GetSeriesCollection().GetAt(seriesIndex);
			DataPoint point = series.GetPoints().GetPoint(pointIndex);
			if (point == null)
				point = series.GetOtherPoint();
			AxisGroup axisGroup = series.GetAxisGroup();
			Axis2 categoryAxis;
			ArrayList categorySources;
			if (axisGroup == AxisGroup.Primary)
			{
				categoryAxis = chart.GetCategoryAxis();
				categorySources = chart.GetSeriesCollection().GetPrimarySources();
			}
			else
			{
				categoryAxis = chart.GetSecondaryCategoryAxis();
				categorySources = chart.GetSeriesCollection().GetSecondarySources();
			}
			DataLabel label = point.GetDataLabel();
			bool useNumberFormat = label.UsesNumberFormat();
			bool linkedSource = label.LinkedSource;
			string valueFormat = label.IsPercentageShown ? "" : label.GetNumberFormat();
			string percentageFormat = label.GetNumberFormat() == "" ? FeatureFlags.GetString(251482) : label.GetNumberFormat();
			string seriesName = series.Name;
			string categoryText = "";
			if (pointIndex == -1)
				categoryText = FeatureFlags.GetString(251490);
			else if (pointIndex < categoryAxis.Categories.Count)
				categoryText = LabelFormatter.FormatValue(chart.GetFormatContext(), categoryAxis.Categories[pointIndex], valueFormat, useNumberFormat);
			bool categoryError = false;
			if (linkedSource)
			{
				string sourceFormat = !(pointIndex >= 0 && pointIndex < categorySources.Count) ? "" : ((Trees.DataPoint)categorySources[pointIndex]).GetFormatCode();
				bool hasSourceFormat = pointIndex >= 0 && pointIndex < categorySources.Count && ((Trees.DataPoint)categorySources[pointIndex]).HasFormatCode();
				if (pointIndex == -1)
					categoryText = FeatureFlags.GetString(251504);
				else if (pointIndex < categoryAxis.Categories.Count)
					categoryText = LabelFormatter.FormatValue(chart.GetFormatContext(), categoryAxis.Categories[pointIndex], sourceFormat, hasSourceFormat);
				if (pointIndex >= 0 && pointIndex < categoryAxis.Categories.Count)
					categoryError = LabelFormatter.HasFormatError(categoryAxis.Categories[pointIndex], sourceFormat);
			}
			string valueText = pointIndex == -1 ? LabelFormatter.FormatValue(chart.GetFormatContext(), (object)otherValue, valueFormat, useNumberFormat) : LabelFormatter.FormatValue(chart.GetFormatContext(), (object)point.YValue, valueFormat, useNumberFormat);
			bool valueError = false;
			if (linkedSource)
			{
				valueText = pointIndex == -1 ? LabelFormatter.FormatValue(chart.GetFormatContext(), (object)otherValue, valueFormat, useNumberFormat) : LabelFormatter.FormatValue(chart.GetFormatContext(), (object)point.YValue, point.GetLinkedFormat(), point.UsesLinkedFormat());
				if (pointIndex != -1)
					valueError = LabelFormatter.HasFormatError((object)point.YValue, point.GetLinkedFormat());
			}
			string percentageText = LabelFormatter.FormatValue(chart.GetFormatContext(), (object)percentage, percentageFormat, useNumberFormat);
			string separator = LabelFormatter.GetSeparator(label);
			Font font = label.GetFrame().Font;
			Color fontColor = label.GetFrame().FontColor;
			int rotation = label.Rotation;
			TextAlignment horizontalAlignment = label.TextHorizontalAlignment;
			TextAlignment verticalAlignment = label.TextVerticalAlignment;
			SizeF keySize = new SizeF((float)label.GetLegendKeyWidth(), (float)label.GetLegendKeyHeight());
			label.GetFrame().LayoutRect = new Rectangle((int)labelRect.X, (int)labelRect.Y, (int)labelRect.Width, (int)labelRect.Height);
			label.GetFrame().InnerRect = label.GetFrame().LayoutRect;
			AreaRenderer.Render(context, label.GetFrame());
			// Text is inset by the padding vertically, and horizontally only when a legend key is
			// shown, matching the widths MeasureLabel added.
			int textX = label.IsLegendKeyShown ? (int)(labelRect.X + LabelFormatter.Padding) : (int)labelRect.X;
			int textY = (int)labelRect.Y + LabelFormatter.Padding;
			int textWidth = label.IsLegendKeyShown ? (int)(labelRect.Width - 2 * LabelFormatter.Padding) : (int)labelRect.Width;
			int textHeight = (int)labelRect.Height - 2 * LabelFormatter.Padding;
			if (label.IsLegendKeyShown)
			{
				RectangleF keyRect = new RectangleF(labelRect.X + LabelFormatter.Padding, labelRect.Y + LabelFormatter.Padding, keySize.Width, keySize.Height);
				LabelPlacer.DrawPointLegendKey(context, keyRect, series, pointIndex);
				// The legend key takes space from the left of the text area, so text starts after
				// it and is narrowed by its width.
				textX += (int)keySize.Width;
				textWidth -= (int)keySize.Width;
			}
			string text = "";
			if (label.Text == null)
			{
				if (label.IsSeriesNameShown)
					text += seriesName;
				if (label.IsCategoryNameShown)
				{
					if (text != "")
						text += separator;
					text += categoryText;
				}
				if (label.IsValueShown)
				{
					if (text != "")
						text += separator;
					text += valueText;
				}
				if (label.IsPercentageShown)
				{
					if (text != "")
						text += separator;
					text += percentageText;
				}
			}
			else
				text = label.Text;
			if (text != "")
			{
				Rectangle textRect = new Rectangle(textX, textY, textWidth, textHeight);
				if (categoryError || valueError)
					fontColor = Color.Red;
				LabelFormatter.DrawText(context, label, textRect, text, rotation, font, fontColor, horizontalAlignment, verticalAlignment);
			}
		}

		/// <summary>
		/// Sets the leader ratio and label spacing shared by every layout and drawing method above.
		/// </summary>
		static PieChartRenderer()
		{
			LeaderLineRatio = 0.05f;
			LabelSpacing = 0.6f;
		}
	}
}
