/*
 * Draws one line sparkline into a bitmap. The constructor reads every cell into a float array,
 * sorts it, picks an axis mode and, through BuildPoints, turns each cell into a PlotPoint. A
 * point's X is the centre of the cell's horizontal slot, and its Y is the cell value minus a
 * baseline taken from the sorted array. Render scales each Y by the range into the plot height and
 * draws a segment from the previous point. It adds marker dots chosen by the group's flags, and in
 * Mixed mode a horizontal axis. The renderer holds the bitmap and context until Dispose, which
 * releases both.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using Aspose.Cells.Charts;
using RenderTargets;
using Resources2;
using SparklineValueReading;
using CellSnapshot = RangeCellSnapshots.CellSnapshot;
using PlotPoint = SparklinePlotPoints.PlotPoint;
using SparklineAxisMode = SparklineAxisModes.SparklineAxisMode;

namespace Sparklines
{
	internal class SparklineRenderer : IDisposable
	{
		/// <summary>
		/// A line sparkline of the cells, height by width pixels, drawn into the bitmap (made when
		/// none is given) through the context (made on the bitmap when none is given). The line
		/// keeps 4 pixels above and below it.
		/// </summary>
		internal SparklineRenderer(SparklineGroup group, CellSnapshot[] cells, int height, int width, Bitmap bitmap, RenderContext context)
		{
			this.group = group;
			this.cells = cells;
			this.height = height;
			this.width = width;
			// The 8 pixels removed here are the 4-pixel margins above and below, which Render adds
			// back as the +4 in every y formula.
			this.plotHeight = height - 8;
			// A bitmap is made only when neither bitmap nor context is passed, and it is at least
			// 1 by 1 even for a zero or negative size. When a context is passed without a bitmap,
			// this field stays null and Render returns null.
			this.bitmap = bitmap == null && context == null ? new Bitmap(Math.Max(1, width), Math.Max(1, height)) : bitmap;
			this.context = context != null ? context : new RenderContext(Graphics.FromImage(this.bitmap));
			this.points = new ArrayList();
			this.values = new float[cells.Length];
			this.BuildPoints(cells);
		}

		/// <summary>
		/// Fills values and points, and sets axisMode, range and baseline. If the feature flag is
		/// off, none of this happens: points stays empty and axisMode keeps its default.
		/// </summary>
		private void BuildPoints(CellSnapshot[] cells)
		{
			if (FeatureFlags.IsEnabled(21372))
			{
				int count = cells.Length;
				this.axisMode = SparklineHelper.DetectAxisMode(cells);
				CellSnapshot cell = null;
				// Integer division, so each cell gets a slot of whole pixels. For example, width
				// 100 with 5 cells gives step 20, and the X values are 10, 30, 50, 70 and 90.
				int step = this.width / count;
				for (int i = 0; i < count; i++)
				{
					cell = cells[i];
					// Cells whose text matches the configured string count as 0. That 0 still
					// enters the sort, so it can become the high, low or baseline value.
					if (cell.ToString() == FeatureFlags.GetString(548830))
					{
						this.values[i] = 0f;
					}
					else
					{
						this.values[i] = Convert.ToSingle(cell.Value);
					}
				}

				// Everything below reads the sorted array by position only: index 0 and the last
				// index give the range and the baseline. The per-point Y values come from the
				// unsorted cells.
				SparklineHelper.SortValues(this.values);
				SparklineAxisMode mode = this.axisMode;
				if (mode != SparklineAxisMode.Mixed)
				{
					if (mode == SparklineAxisMode.Positive)
					{
						// Positive mode measures from values[0]. Negative and Mixed modes use
						// values[count - 1] as the baseline and index 0 minus the last index as
						// the range.
						this.range = this.values[this.values.Length - 1] - this.values[0];
						this.baseline = this.values[0];
						if (count > 0)
						{
							for (int j = 1; j <= count; j++)
							{
								PlotPoint point = new PlotPoint();
								if (SparklineHelper.HasValue(cells[j - 1]))
								{
									// step / 2 is also integer division. With step 15, step / 2 is
									// 7, so the points fall at X = 8, 23, 38 and so on.
									point.X = Convert.ToSingle(step * j - step / 2);
									point.Y = Convert.ToSingle(cells[j - 1].Value) - this.values[0];
									this.points.Add(point);
								}
								else
								{
									point.X = Convert.ToSingle(step * j - step / 2);
									// A cell without a value is still plotted, at a fixed Y of 1
									// above the baseline, so the line keeps one point per cell.
									point.Y = 1f;
									this.points.Add(point);
								}
							}
							return;
						}
					}
					else if (mode == SparklineAxisMode.Negative)
					{
						this.range = this.values[0] - this.values[count - 1];
						this.baseline = this.values[count - 1];
						if (count > 0)
						{
							for (int k = 1; k <= count; k++)
							{
								PlotPoint point2 = new PlotPoint();
								if (SparklineHelper.HasValue(cells[k - 1]))
								{
									point2.X = Convert.ToSingle(step * k - step / 2);
									point2.Y = Convert.ToSingle(cells[k - 1].Value) - this.values[count - 1];
									this.points.Add(point2);
								}
								else
								{
									point2.X = Convert.ToSingle(step * k - step / 2);
									point2.Y = 1f;
									this.points.Add(point2);
								}
							}
							return;
						}
					}
				}
				else
				{
					// Same baseline and range as the Negative branch. Render draws the two
					// differently: Mixed is plotted upward and Negative through a flipped
					// transform.
					this.range = this.values[0] - this.values[this.values.Length - 1];
					this.baseline = this.values[this.values.Length - 1];
					if (count > 0)
					{
						for (int l = 1; l <= count; l++)
						{
							PlotPoint point3 = new PlotPoint();
							if (SparklineHelper.HasValue(cells[l - 1]))
							{
								point3.X = Convert.ToSingle(step * l - step / 2);
								point3.Y = Convert.ToSingle(cells[l - 1].Value) - this.values[count - 1];
								this.points.Add(point3);
							}
							else
							{
								point3.X = Convert.ToSingle(step * l - step / 2);
								point3.Y = 1f;
								this.points.Add(point3);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns the renderer's own bitmap, which Dispose releases. A caller must finish with the
		/// image, or copy it, before disposing the renderer.
		/// </summary>
		internal Bitmap Render()
		{
			float axisY = 0f;
			float markerX = 0f;
			float markerY = 0f;
			float markerSize = 0f;
			this.context.SetSmoothingMode(SmoothingMode.AntiAlias);

			SparklineAxisMode mode = this.axisMode;
			if (mode == SparklineAxisMode.Mixed)
			{
				this.context.TranslateTransform(0f, 0f);
				// The axis sits this far above the bottom margin. For example, plotHeight 20, last
				// value -5 and range 10 give 20 - 10 + 4 = 14.
				axisY = (float)this.plotHeight - Math.Abs((float)this.plotHeight * this.values[this.values.Length - 1] / this.range) + 4f;
			}
			else if (mode == SparklineAxisMode.Positive)
			{
				this.context.TranslateTransform(0f, 0f);
				axisY = Math.Abs((float)this.plotHeight * this.values[this.values.Length - 1] / this.range) + 4f;
			}
			else if (mode == SparklineAxisMode.Negative)
			{
				// If these calls compose in the default prepend order of System.Drawing
				// transforms, a point (x, y) ends up at (x, height - y). The Negative line is then
				// mirrored top to bottom.
				this.context.RotateTransform(180f);
				this.context.TranslateTransform(0f, 0f);
				this.context.ScaleTransform(-1f, 1f);
				this.context.TranslateTransform(0f, (float)(-(float)this.height));
				axisY = Math.Abs((float)this.plotHeight * this.values[this.values.Length - 1] / this.range) + 4f;
			}
			// previous starts at the first point, so the first segment has zero length. This still
			// gives the first point its marker dots.
			PlotPoint previous = new PlotPoint();
			previous.X = ((PlotPoint)this.points[0]).X;
			previous.Y = ((PlotPoint)this.points[0]).Y;
			foreach (PlotPoint current in this.points)
			{
				Pen pen = new Pen(Color.FromArgb(255, this.group.SeriesColor.Color));
				float x1;
				float y1;
				float x2;
				float y2;
				mode = this.axisMode;
				if (mode != SparklineAxisMode.Mixed)
				{
					if (mode != SparklineAxisMode.Positive)
					{
						if (mode == SparklineAxisMode.Negative)
						{
							x1 = previous.X - this.xOffset;
							// Same mapping as the Positive branch. With plotHeight 20 and range
							// 10, Y values of 0, 5 and 10 map to 4, 14 and 24, inside a 28-pixel
							// height.
							y1 = (float)this.plotHeight * (previous.Y - this.yOffset) * (1f / this.range) + 4f;
							x2 = current.X - this.xOffset;
							y2 = (float)this.plotHeight * (current.Y - this.yOffset) * (1f / this.range) + 4f;
							this.context.DrawLine(pen, x1, y1, x2, y2);
							// Each dot is a 3-pixel circle drawn slightly left of and above the
							// segment end.
							markerX = x2 - 1f;
							markerY = y2 - 2f;
							markerSize = 3f;
							if (this.group.ShowMarkers)
							{
								Color color = Color.FromArgb(255, this.group.MarkersColor.Color);
								this.context.FillEllipse(new SolidBrush(color), markerX, markerY, markerSize, markerSize);
							}
							// The first and last points are found through PlotPoint.Equals against
							// the ends of the list, not through the loop position.
							if (this.group.ShowFirstPoint && current.Equals(this.points[0]))
							{
								Color color2 = Color.FromArgb(255, this.group.FirstPointColor.Color);
								this.context.FillEllipse(new SolidBrush(color2), markerX, markerY, markerSize, markerSize);
							}
							if (this.group.ShowLastPoint && current.Equals(this.points[this.points.Count - 1]))
							{
								Color color3 = Color.FromArgb(255, this.group.LastPointColor.Color);
								this.context.FillEllipse(new SolidBrush(color3), markerX, markerY, markerSize, markerSize);
							}
							// High and low are matched by exact float equality, so only the points
							// that equal the extreme are marked.
							if (this.group.ShowHighPoint && Convert.ToSingle(this.values[0] - this.baseline) == current.Y)
							{
								Color color4 = Color.FromArgb(255, this.group.HighPointColor.Color);
								this.context.FillEllipse(new SolidBrush(color4), markerX, markerY, markerSize, markerSize);
							}
							if (this.group.ShowLowPoint && Convert.ToSingle(this.values[this.values.Length - 1] - this.baseline) == current.Y)
							{
								Color color5 = Color.FromArgb(255, this.group.LowPointColor.Color);
								this.context.FillEllipse(new SolidBrush(color5), markerX, markerY, markerSize, markerSize);
							}
							// Adding the baseline back to Y recovers the cell's own value. For a
							// cell without a value this tests 1 plus the baseline.
							if (this.group.ShowNegativePoints && current.Y + this.baseline < 0f)
							{
								Color color6 = Color.FromArgb(255, this.group.NegativePointsColor.Color);
								this.context.FillEllipse(new SolidBrush(color6), markerX, markerY, markerSize, markerSize);
							}
						}
					}
					else
					{
						x1 = previous.X - this.xOffset;
						// Larger Y gives a larger pixel y, which is lower on screen before any
						// transform. For example, plotHeight 20, range 10 and Y 5 give 20 * 5 / 10
						// + 4 = 14.
						y1 = (float)this.plotHeight * (previous.Y - this.yOffset) / this.range + 4f;
						x2 = current.X - this.xOffset;
						y2 = (float)this.plotHeight * (current.Y - this.yOffset) / this.range + 4f;
						this.context.DrawLine(pen, x1, y1, x2, y2);
						markerX = x2 - 1f;
						markerY = y2 - 2f;
						markerSize = 3f;
						if (this.group.ShowMarkers)
						{
							Color color7 = Color.FromArgb(255, this.group.MarkersColor.Color);
							this.context.FillEllipse(new SolidBrush(color7), markerX, markerY, markerSize, markerSize);
						}
						// Dots are filled in turn, so when one point meets several flags the last
						// fill decides its colour. Here low is painted last, while the Negative
						// and Mixed branches paint negative points last.
						if (this.group.ShowNegativePoints && current.Y + this.baseline < 0f)
						{
							Color color8 = Color.FromArgb(255, this.group.NegativePointsColor.Color);
							this.context.FillEllipse(new SolidBrush(color8), markerX, markerY, markerSize, markerSize);
						}
						if (this.group.ShowFirstPoint && current.Equals(this.points[0]))
						{
							Color color9 = Color.FromArgb(255, this.group.FirstPointColor.Color);
							this.context.FillEllipse(new SolidBrush(color9), markerX, markerY, markerSize, markerSize);
						}
						if (this.group.ShowHighPoint && Convert.ToSingle(this.values[0] - this.baseline) == current.Y)
						{
							Color color10 = Color.FromArgb(255, this.group.HighPointColor.Color);
							this.context.FillEllipse(new SolidBrush(color10), markerX, markerY, markerSize, markerSize);
						}
						if (this.group.ShowLastPoint && current.Equals(this.points[this.points.Count - 1]))
						{
							Color color11 = Color.FromArgb(255, this.group.LastPointColor.Color);
							this.context.FillEllipse(new SolidBrush(color11), markerX, markerY, markerSize, markerSize);
						}
						if (this.group.ShowLowPoint && Convert.ToSingle(this.values[this.values.Length - 1] - this.baseline) == current.Y)
						{
							Color color12 = Color.FromArgb(255, this.group.LowPointColor.Color);
							this.context.FillEllipse(new SolidBrush(color12), markerX, markerY, markerSize, markerSize);
						}
					}
				}
				else
				{
					x1 = previous.X - this.xOffset;
					// The value is subtracted from plotHeight so larger values go up. With
					// plotHeight 20 and range 10, Y 0 maps to 24 and Y 10 maps to 4.
					y1 = (float)this.plotHeight - ((float)this.plotHeight * (previous.Y - this.yOffset) * (1f / this.range) - 4f);
					x2 = current.X - this.xOffset;
					y2 = (float)this.plotHeight - ((float)this.plotHeight * (current.Y - this.yOffset) * (1f / this.range) - 4f);
					markerX = x2 - 1f;
					markerY = y2 - 2f;
					markerSize = 3f;
					this.context.DrawLine(pen, x1, y1, x2, y2);
					if (this.group.ShowMarkers)
					{
						Color color13 = Color.FromArgb(255, this.group.MarkersColor.Color);
						this.context.FillEllipse(new SolidBrush(color13), markerX, markerY, markerSize, markerSize);
					}
					if (this.group.ShowFirstPoint && current.Equals(this.points[0]))
					{
						Color color14 = Color.FromArgb(255, this.group.FirstPointColor.Color);
						this.context.FillEllipse(new SolidBrush(color14), markerX, markerY, markerSize, markerSize);
					}
					if (this.group.ShowLastPoint && current.Equals(this.points[this.points.Count - 1]))
					{
						Color color15 = Color.FromArgb(255, this.group.LastPointColor.Color);
						this.context.FillEllipse(new SolidBrush(color15), markerX, markerY, markerSize, markerSize);
					}
					// As in the other modes, high and low are matched by exact float equality.
					if (this.group.ShowHighPoint && Convert.ToSingle(this.values[0] - this.baseline) == current.Y)
					{
						Color color16 = Color.FromArgb(255, this.group.HighPointColor.Color);
						this.context.FillEllipse(new SolidBrush(color16), markerX, markerY, markerSize, markerSize);
					}
					if (this.group.ShowLowPoint && Convert.ToSingle(this.values[this.values.Length - 1] - this.baseline) == current.Y)
					{
						Color color17 = Color.FromArgb(255, this.group.LowPointColor.Color);
						this.context.FillEllipse(new SolidBrush(color17), markerX, markerY, markerSize, markerSize);
					}
					if (this.group.ShowNegativePoints && current.Y + this.baseline < 0f)
					{
						Color color18 = Color.FromArgb(255, this.group.NegativePointsColor.Color);
						this.context.FillEllipse(new SolidBrush(color18), markerX, markerY, markerSize, markerSize);
					}
				}
				// Each segment gets its own pen, made from the series colour at full alpha, and it
				// is released after that point's dots are drawn.
				pen.Dispose();
				previous = current;
			}
			// Only Mixed mode draws the axis, as a 0.5-pixel line across the full width at the
			// axisY found before the loop.
			if (this.group.ShowHorizontalAxis && this.axisMode == SparklineAxisMode.Mixed)
			{
				Pen pen2 = new Pen(Color.FromArgb(255, this.group.HorizontalAxisColor.Color), 0.5f);
				this.context.DrawLine(pen2, 0f, axisY, (float)this.width, axisY);
				pen2.Dispose();
			}

			return this.bitmap;
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// When disposing is true, both the bitmap and the context are released, even if the caller
		/// supplied them. The finalizer path releases nothing and only sets the flag, and the flag
		/// makes repeat calls do nothing.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!this.disposed)
			{
				if (disposing)
				{
					this.bitmap.Dispose();
					this.context.Dispose();
				}
				this.disposed = true;
			}
		}

		~SparklineRenderer()
		{
			this.Dispose(false);
		}

		private SparklineGroup group;

		private CellSnapshot[] cells;

		private Bitmap bitmap;

		private RenderContext context;

		private int left;

		private int plotHeight;

		private int height;

		private int width;

		private float xOffset;

		private float yOffset;

		/// <summary>
		/// Holds one PlotPoint per cell, in cell order, with Y relative to the baseline.
		/// </summary>
		private ArrayList points;

		/// <summary>
		/// Sorted in place by BuildPoints. Only its first and last entries are used, for the range,
		/// the baseline and the high and low checks.
		/// </summary>
		private float[] values;

		private bool disposed;

		private SparklineAxisMode axisMode;

		/// <summary>
		/// The value span that plotHeight is divided over when a Y is mapped to a pixel row.
		/// </summary>
		private float range;

		private float baseline;
	}
}
