/*
 * Draws a column sparkline for a row of cell snapshots into a GDI+ bitmap. The constructor sets up
 * the plot area, picks or creates the bitmap and drawing context, and calls BuildPoints.
 * BuildPoints reads the cell values into a sorted array and a list of plot points; each point's X
 * is its column centre and its Y depends on the axis mode taken from the cells. Render sets a
 * transform for that mode, gives 70% of the width to bars and 30% to gaps, and fills each bar in
 * the series color. It then overpaints bars in the group's highlight colors and returns the
 * bitmap. Dispose releases both the bitmap and the context.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SparklineCharts {
internal class SparklineRenderer : IDisposable
	{
		/// <summary>
		/// A column sparkline of the cells, height by width pixels, drawn into the bitmap (made
		/// when none is given) through the context (made on the bitmap when none is given). The
		/// bars keep 4 pixels above and below them.
		/// </summary>
		internal SparklineRenderer(Aspose.Cells.Charts.SparklineGroup group, RangeCellSnapshots.CellSnapshot[] cells, int height, int width, Bitmap bitmap, RenderTargets.RenderContext context)
		{
			this.sparklineGroup = group;
			this.imageHeight = height;
			this.top = 4;
			// The 4-pixel margins above and below take 8 pixels from the height, so a 30-pixel
			// image leaves a 22-pixel plot; Render scales every bar to this height.
			this.plotHeight = height - 8;
			this.plotWidth = width;
			// A bitmap is made only when neither a bitmap nor a context is passed in; Math.Max
			// keeps both sizes at least 1, since Bitmap rejects sizes below 1. When only a context
			// is passed, this field stays null and Render returns null.
			this.bitmap = bitmap == null && context == null ? new Bitmap(Math.Max(1, width), Math.Max(1, height)) : bitmap;
			// The renderer disposes whichever context it holds, whether passed in or made here,
			// together with the bitmap.
			this.context = context != null ? context : new RenderTargets.RenderContext(Graphics.FromImage(this.bitmap));
			this.points = new ArrayList();
			this.sortedValues = new float[cells.Length];
			// Points are built once, here; Render only reads points, sortedValues, valueRange and
			// baseValue and never rebuilds them.
			this.BuildPoints(cells);
		}

		private void BuildPoints(RangeCellSnapshots.CellSnapshot[] cells)
		{
			// When this flag check returns early, points stays empty, sortedValues stays all zero
			// and axisMode keeps its default value.
			if (Resources2.FeatureFlags.IsDisabled(21380)) return;
			int count = cells.Length;
			this.axisMode = SparklineValueReading.SparklineHelper.GetAxisMode(cells);
			// Integer division: 100 pixels over 3 cells gives a step of 33, and the 1 spare pixel
			// is left at the right. With no cells this division throws DivideByZeroException.
			int step = this.plotWidth / count;
			
			RangeCellSnapshots.CellSnapshot cell = null;
			for (int i = 0; i < count; i++)
			{
				cell = cells[i];
				// A cell whose text equals the looked-up string counts as 0 in the sorted values,
				// but it still gets its own plot point below.
				if (cell.ToString() == Resources2.FeatureFlags.GetString(548850))
				{
					this.sortedValues[i] = 0f;
				}
				else
				{
					this.sortedValues[i] = Convert.ToSingle(cell.Value);
				}
			}
			// From here on, element 0 is read as the highest value and the last element as the
			// lowest, for the ranges, the baseline and the high and low markers.
			SparklineValueReading.SparklineHelper.SortDescending(this.sortedValues);
			switch (this.axisMode)
			{
			case SparklineAxisModes.SparklineAxisMode.Mixed:
				// In mixed mode Y keeps the raw cell value, and the range spans from the highest
				// to the lowest value: for 5, 2 and -3 it is 8.
				this.valueRange = this.sortedValues[0] - this.sortedValues[this.sortedValues.Length - 1];
				if (count > 0)
				{
					for (int j = 1; j <= count; j++)
					{
						SparklinePlotPoints.PlotPoint point = new SparklinePlotPoints.PlotPoint();
						if (SparklineValueReading.SparklineHelper.IsNumeric(cells[j - 1]))
						{
							// Column centre: with a step of 33, j = 1, 2, 3 gives X = 17, 50, 83
							// (step / 2 is integer division, so 16).
							point.X = Convert.ToSingle(step * j - step / 2);
							point.Y = Convert.ToSingle(cells[j - 1].Value);
							this.points.Add(point);
						}
						else
						{
							point.X = Convert.ToSingle(step * j - step / 2);
							// A cell that IsNumeric rejects still takes its slot, with a fixed Y
							// of 1, so bar positions stay aligned with the cells.
							point.Y = 1f;
							this.points.Add(point);
						}
					}
					return;
				}
				return;
			case SparklineAxisModes.SparklineAxisMode.Positive:
			{
				// Here the range is last minus first, rounded to an integer by Convert.ToInt32. Y
				// is stored relative to element 0, which is kept in baseValue.
				this.valueRange = Convert.ToInt32(this.sortedValues[this.sortedValues.Length - 1] - this.sortedValues[0]);
				this.baseValue = this.sortedValues[0];
				if (count <= 0) return;
				for (int k = 1; k <= count; k++)
				{
					SparklinePlotPoints.PlotPoint point2 = new SparklinePlotPoints.PlotPoint();
					if (SparklineValueReading.SparklineHelper.IsNumeric(cells[k - 1]))
					{
						point2.X = Convert.ToSingle(step * k - step / 2);
						point2.Y = Convert.ToSingle(cells[k - 1].Value) - this.sortedValues[0];
						this.points.Add(point2);
						continue;
					}
					point2.X = Convert.ToSingle(step * k - step / 2);
					point2.Y = 1f;
					this.points.Add(point2);
				}
				return;
			}
			case SparklineAxisModes.SparklineAxisMode.Negative:
			{
				// Here Y is stored relative to the last sorted value, which is kept in baseValue;
				// Render adds baseValue back to recover the cell's own value.
				this.valueRange = this.sortedValues[0] - this.sortedValues[count - 1];
				this.baseValue = this.sortedValues[count - 1];
				if (count <= 0) return;
				for (int l = 1; l <= count; l++)
				{
					SparklinePlotPoints.PlotPoint point3 = new SparklinePlotPoints.PlotPoint();
					if (SparklineValueReading.SparklineHelper.IsNumeric(cells[l - 1]))
					{
						point3.X = Convert.ToSingle(step * l - step / 2);
						point3.Y = Convert.ToSingle(cells[l - 1].Value) - this.sortedValues[count - 1];
						this.points.Add(point3);
						continue;
					}
					point3.X = Convert.ToSingle(step * l - step / 2);
					point3.Y = 1f;
					this.points.Add(point3);
				}
				return;
			}
			}
		}

		internal Bitmap Render()
		{
			float baseline = 0f;
			// Anti-aliasing applies to every fill and line drawn below.
			this.context.SetSmoothingMode(SmoothingMode.AntiAlias);
			switch (this.axisMode)
			{
			case SparklineAxisModes.SparklineAxisMode.Mixed:
				// Assuming these calls forward to Graphics with its default prepend order, the
				// four steps map a point (x, y) to (x, imageHeight - y). Y then counts upward from
				// the bottom edge, and the bars grow up.
				this.context.RotateTransform(180f);
				this.context.TranslateTransform(0f, 0f);
				this.context.ScaleTransform(-1f, 1f);
				this.context.TranslateTransform(0f, (float)(-(float)this.imageHeight));
				// Worked example: with plotHeight 22, a high of 5, a low of -3 and a range of 8,
				// the baseline is |22 * -3 / 8| + 4 = 12.25. The value 5 then fills 12.25 to 26,
				// and the value -3 fills 4 to 12.25.
				baseline = Math.Abs((float)this.plotHeight * this.sortedValues[this.sortedValues.Length - 1] / this.valueRange) + 4f;
				break;
			case SparklineAxisModes.SparklineAxisMode.Positive:
				this.context.TranslateTransform(0f, 0f);
				baseline = Math.Abs((float)this.plotHeight * this.sortedValues[this.sortedValues.Length - 1] / this.valueRange) + 4f;
				break;
			case SparklineAxisModes.SparklineAxisMode.Negative:
				this.context.RotateTransform(180f);
				this.context.TranslateTransform(0f, 0f);
				this.context.ScaleTransform(-1f, 1f);
				this.context.TranslateTransform(0f, (float)(-(float)this.imageHeight));
				baseline = Math.Abs((float)this.plotHeight * this.sortedValues[this.sortedValues.Length - 1] / this.valueRange) + 4f;
				break;
			}
			SparklinePlotPoints.PlotPoint point = new SparklinePlotPoints.PlotPoint();
			// For a width of 100 and 4 points, the gap is 7.5, the bar is 17.5 and this offset is
			// (30 - 22.5) / 2 = 3.75. That leaves an equal 3.75 margin at each side. With no
			// points the divisions give infinities.
			float startOffset = Convert.ToSingle(((double)this.plotWidth * 0.3 - (double)this.plotWidth * 0.3 / (double)this.points.Count * (double)(this.points.Count - 1)) / 2.0);
			float barWidth = Convert.ToSingle((double)this.plotWidth * 0.7 / (double)this.points.Count);
			float gap = Convert.ToSingle((double)this.plotWidth * 0.3 / (double)this.points.Count);
			int index = 0;
			IEnumerator enumerator = this.points.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					point = (SparklinePlotPoints.PlotPoint)enumerator.Current;
					// Each bar advances by one bar plus one gap, so index 3 starts at 3.75 + 25 *
					// 3 = 78.75 in the example above.
					float left = startOffset + (gap + barWidth) * (float)index;
					switch (this.axisMode)
					{
					case SparklineAxisModes.SparklineAxisMode.Mixed:
					{
						// Bar height scales |Y| by plotHeight over the full range. Non-negative
						// bars are drawn from the baseline, and negative ones end at it.
						float barHeight = Math.Abs((float)this.plotHeight * (point.Y / this.valueRange));
						if (this.sparklineGroup.ShowMarkers)
						{
							Color color = Color.FromArgb(255, this.sparklineGroup.MarkersColor.Color);
							if (point.Y >= 0f)
							{
								this.context.FillRectangle(new SolidBrush(color), left, baseline, barWidth, barHeight);
							}
							else
							{
								barHeight = Math.Abs((float)this.plotHeight * point.Y / this.valueRange);
								if (barHeight < 0f)
								{
									barHeight += 1f;
								}
								this.context.FillRectangle(new SolidBrush(color), left, baseline - barHeight, barWidth, Math.Abs(barHeight));
							}
						}
						// Fills are stacked: markers, then series, then first, last, high, low and
						// negative. A later fill covers an earlier one on the same rectangle, so a
						// bar that is both first and negative shows the negative color.
						if (point.Y >= 0f)
						{
							this.context.FillRectangle(new SolidBrush(Color.FromArgb(255, this.sparklineGroup.SeriesColor.Color)), left, baseline, barWidth, barHeight);
						}
						else
						{
							barHeight = Math.Abs((float)this.plotHeight * point.Y / this.valueRange);
							if (barHeight < 0f)
							{
								barHeight += 1f;
							}
							this.context.FillRectangle(new SolidBrush(Color.FromArgb(255, this.sparklineGroup.SeriesColor.Color)), left, baseline - barHeight, barWidth, Math.Abs(barHeight));
						}
						if (this.sparklineGroup.ShowFirstPoint && point.Equals(this.points[0]))
						{
							Color color2 = Color.FromArgb(255, this.sparklineGroup.FirstPointColor.Color);
							if (point.Y >= 0f)
							{
								this.context.FillRectangle(new SolidBrush(color2), left, baseline, barWidth, barHeight);
							}
							else
							{
								barHeight = Math.Abs((float)this.plotHeight * point.Y / this.valueRange);
								if (barHeight < 0f)
								{
									barHeight += 1f;
								}
								this.context.FillRectangle(new SolidBrush(color2), left, baseline - barHeight, barWidth, Math.Abs(barHeight));
							}
						}
						if (this.sparklineGroup.ShowLastPoint && point.Equals(this.points[this.points.Count - 1]))
						{
							Color color3 = Color.FromArgb(255, this.sparklineGroup.LastPointColor.Color);
							if (point.Y >= 0f)
							{
								this.context.FillRectangle(new SolidBrush(color3), left, baseline, barWidth, barHeight);
							}
							else
							{
								barHeight = Math.Abs((float)this.plotHeight * point.Y / this.valueRange);
								if (barHeight < 0f)
								{
									barHeight += 1f;
								}
								this.context.FillRectangle(new SolidBrush(color3), left, baseline - barHeight, barWidth, Math.Abs(barHeight));
							}
						}
						// The Y value is compared exactly with the maximum.
						if (this.sparklineGroup.ShowHighPoint && Convert.ToSingle(this.sortedValues[0]) == point.Y)
						{
							Color color4 = Color.FromArgb(255, this.sparklineGroup.HighPointColor.Color);
							if (point.Y >= 0f)
							{
								this.context.FillRectangle(new SolidBrush(color4), left, baseline, barWidth, barHeight);
							}
							else
							{
								barHeight = Math.Abs((float)this.plotHeight * point.Y / this.valueRange);
								if (barHeight < 0f)
								{
									barHeight += 1f;
								}
								this.context.FillRectangle(new SolidBrush(color4), left, baseline - barHeight, barWidth, Math.Abs(barHeight));
							}
						}
						// Y is rounded to the nearest integer (ties to even) before being compared
						// exactly with the lowest sorted value.
						if (this.sparklineGroup.ShowLowPoint && Convert.ToSingle(this.sortedValues[this.sortedValues.Length - 1]) == (float)Convert.ToInt32(point.Y))
						{
							Color color5 = Color.FromArgb(255, this.sparklineGroup.LowPointColor.Color);
							if (point.Y >= 0f)
							{
								this.context.FillRectangle(new SolidBrush(color5), left, baseline, barWidth, barHeight);
							}
							else
							{
								barHeight = Math.Abs((float)this.plotHeight * point.Y / this.valueRange);
								if (barHeight < 0f)
								{
									barHeight += 1f;
								}
								this.context.FillRectangle(new SolidBrush(color5), left, baseline - barHeight, barWidth, Math.Abs(barHeight));
							}
						}
						if (this.sparklineGroup.ShowNegativePoints && point.Y < 0f)
						{
							Color color6 = Color.FromArgb(255, this.sparklineGroup.NegativePointsColor.Color);
							if (point.Y >= 0f)
							{
								this.context.FillRectangle(new SolidBrush(color6), left, baseline, barWidth, barHeight);
							}
							else
							{
								barHeight = Math.Abs((float)this.plotHeight * point.Y / this.valueRange);
								if (barHeight < 0f)
								{
									barHeight += 1f;
								}
								this.context.FillRectangle(new SolidBrush(color6), left, baseline - barHeight, barWidth, Math.Abs(barHeight));
							}
						}
						break;
					}
					case SparklineAxisModes.SparklineAxisMode.Positive:
					{
						// Adding 1 gives a bar at least 1 pixel tall where Y is 0, as it is for
						// the lowest value here. All bars start at the top margin of 4.
						float barHeight = Math.Abs((float)this.plotHeight * point.Y / this.valueRange + 1f);
						if (this.sparklineGroup.ShowMarkers)
						{
							Color color = Color.FromArgb(255, this.sparklineGroup.MarkersColor.Color);
							this.context.FillRectangle(new SolidBrush(color), left, 4f, barWidth, barHeight);
						}
						this.context.FillRectangle(new SolidBrush(Color.FromArgb(255, this.sparklineGroup.SeriesColor.Color)), left, 4f, barWidth, barHeight);
						// Y plus baseValue recovers the cell's value, so only bars whose cell is
						// below zero get the negative color.
						if (this.sparklineGroup.ShowNegativePoints && point.Y + this.baseValue < 0f)
						{
							Color color2 = Color.FromArgb(255, this.sparklineGroup.NegativePointsColor.Color);
							this.context.FillRectangle(new SolidBrush(color2), left, 4f, barWidth, barHeight);
						}
						if (this.sparklineGroup.ShowFirstPoint && point.Equals(this.points[0]))
						{
							Color color3 = Color.FromArgb(255, this.sparklineGroup.FirstPointColor.Color);
							this.context.FillRectangle(new SolidBrush(color3), left, 4f, barWidth, barHeight);
						}
						// Both sides are rounded to integers; with baseValue equal to element 0,
						// the left side is always 0.
						if (this.sparklineGroup.ShowHighPoint && Convert.ToInt32(this.sortedValues[0] - this.baseValue) == Convert.ToInt32(point.Y))
						{
							Color color4 = Color.FromArgb(255, this.sparklineGroup.HighPointColor.Color);
							this.context.FillRectangle(new SolidBrush(color4), left, 4f, barWidth, barHeight);
						}
						if (this.sparklineGroup.ShowLastPoint && point.Equals(this.points[this.points.Count - 1]))
						{
							Color color5 = Color.FromArgb(255, this.sparklineGroup.LastPointColor.Color);
							this.context.FillRectangle(new SolidBrush(color5), left, 4f, barWidth, barHeight);
						}
						if (this.sparklineGroup.ShowLowPoint && Convert.ToInt32(this.sortedValues[this.sortedValues.Length - 1] - this.baseValue) == Convert.ToInt32(point.Y))
						{
							Color color6 = Color.FromArgb(255, this.sparklineGroup.LowPointColor.Color);
							this.context.FillRectangle(new SolidBrush(color6), left, 4f, barWidth, barHeight);
						}
						break;
					}
					case SparklineAxisModes.SparklineAxisMode.Negative:
					{
						// Same height rule as positive mode, but here the transform is flipped, so
						// y = 4 is measured from the bottom edge.
						float barHeight = Math.Abs((float)this.plotHeight * point.Y / this.valueRange + 1f);
						if (this.sparklineGroup.ShowMarkers)
						{
							Color color = Color.FromArgb(255, this.sparklineGroup.MarkersColor.Color);
							this.context.FillRectangle(new SolidBrush(color), left, 0f, barWidth, barHeight);
						}
						this.context.FillRectangle(new SolidBrush(Color.FromArgb(255, this.sparklineGroup.SeriesColor.Color)), left, 4f, barWidth, barHeight);
						if (this.sparklineGroup.ShowFirstPoint && point.Equals(this.points[0]))
						{
							Color color2 = Color.FromArgb(255, this.sparklineGroup.FirstPointColor.Color);
							this.context.FillRectangle(new SolidBrush(color2), left, 4f, barWidth, barHeight);
						}
						if (this.sparklineGroup.ShowLastPoint && point.Equals(this.points[this.points.Count - 1]))
						{
							Color color3 = Color.FromArgb(255, this.sparklineGroup.LastPointColor.Color);
							this.context.FillRectangle(new SolidBrush(color3), left, 4f, barWidth, barHeight);
						}
						if (this.sparklineGroup.ShowHighPoint && Convert.ToInt32(this.sortedValues[0] - this.baseValue) == Convert.ToInt32(point.Y))
						{
							Color color4 = Color.FromArgb(255, this.sparklineGroup.HighPointColor.Color);
							this.context.FillRectangle(new SolidBrush(color4), left, 4f, barWidth, barHeight);
						}
						if (this.sparklineGroup.ShowLowPoint && Convert.ToInt32(this.sortedValues[this.sortedValues.Length - 1] - this.baseValue) == Convert.ToInt32(point.Y))
						{
							Color color5 = Color.FromArgb(255, this.sparklineGroup.LowPointColor.Color);
							this.context.FillRectangle(new SolidBrush(color5), left, 4f, barWidth, barHeight);
						}
						if (this.sparklineGroup.ShowNegativePoints && point.Y + this.baseValue < 0f)
						{
							Color color6 = Color.FromArgb(255, this.sparklineGroup.NegativePointsColor.Color);
							this.context.FillRectangle(new SolidBrush(color6), left, 4f, barWidth, barHeight);
						}
						break;
					}
					}
					index++;
				}
			}
			finally
			{
				// ArrayList's enumerator may not implement IDisposable; the cast with a null check
				// disposes it only when it does.
				IDisposable disposable = enumerator as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
			// The axis is drawn only in mixed mode, across the whole plot width at the baseline
			// where bars switch from negative to positive. The pen is released right after use.
			if (this.sparklineGroup.ShowHorizontalAxis && this.axisMode == SparklineAxisModes.SparklineAxisMode.Mixed)
			{
				Pen pen = new Pen(Color.FromArgb(255, this.sparklineGroup.HorizontalAxisColor.Color), 0.5f);
				this.context.DrawLine(pen, 0f, baseline, (float)this.plotWidth, baseline);
				pen.Dispose();
			}
			bool plotRightToLeft = this.sparklineGroup.PlotRightToLeft;
			// The returned bitmap is the one this renderer disposes, so it must be used or copied
			// before the renderer is disposed.
			return this.bitmap;
		}

		public void Dispose()
		{
			this.Dispose(true);
			// With managed resources released here, the finalizer is suppressed.
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			// The flag makes a second Dispose call do nothing.
			if (!this.disposed)
			{
				if (disposing)
				{
					// The bitmap is released even when the caller passed it in.
					this.bitmap.Dispose();
					this.context.Dispose();
				}
				this.disposed = true;
			}
		}

		~SparklineRenderer()
		{
			// The finalizer passes false, so the bitmap and context objects, which may already be
			// finalized, are not touched.
			this.Dispose(false);
		}

		private Aspose.Cells.Charts.SparklineGroup sparklineGroup;
		private Bitmap bitmap;
		private RenderTargets.RenderContext context;
		private int top;
		private int plotHeight;
		private int imageHeight;
		private int plotWidth;
		/// <summary>
		/// PlotPoint entries in cell order, one per cell, built by BuildPoints and read in order by
		/// Render.
		/// </summary>
		private ArrayList points;
		private float[] sortedValues;
		private bool disposed;
		private SparklineAxisModes.SparklineAxisMode axisMode;
		/// <summary>
		/// Spread of values used to scale Y into plotHeight; it is rounded to an integer in
		/// positive mode.
		/// </summary>
		private float valueRange;
		/// <summary>
		/// Value subtracted from each Y in positive and negative modes; adding it back recovers the
		/// cell value for the negative-point test.
		/// </summary>
		private float baseValue;
	}
}
