/*
 * Draws a bar sparkline for a row of cell snapshots into a bitmap, in one of three axis modes. The
 * constructor fixes the layout from the pixel size and the cell count. LoadPoints then reads the
 * cells into a value array, which SortValues reorders, and into plot points whose X positions step
 * across the width. Render sets the coordinate transform for the mode and paints each point's bar
 * several times, with the series colour and the highlight colours. It then draws the optional
 * midline and returns the bitmap. Dispose releases both the bitmap and the context, including ones
 * that were passed in.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using Aspose.Cells.Charts;
using SparklineAxisModes;
using RangeCellSnapshots;
using SparklinePlotPoints;
using SparklineValueReading;


namespace SparklineRendering
{
	internal class SparklineRenderer : IDisposable
	{
		private SparklineGroup sparklineGroup;

		private Bitmap bitmap;

		private RenderTargets.RenderContext context;

		/// <summary>
		/// Set only when LoadPoints runs its body; otherwise it keeps the enum's default value and
		/// no points are made.
		/// </summary>
		private SparklineAxisMode axisMode;

		/// <summary>
		/// Pixels left free above and below the bars; chartHeight is height minus twice this.
		/// </summary>
		private int margin;

		private int chartHeight;

		private int height;

		private int width;

		private float barSpacing;

		private float startX;

		private float barWidth;

		/// <summary>
		/// PlotPoint entries in cell order; Render compares each item with the first and last
		/// entries to pick the first-point and last-point colours.
		/// </summary>
		private ArrayList points;

		/// <summary>
		/// One float per cell, reordered by SortValues after loading, so its indexes no longer line
		/// up with the cells; Render reads only its first entry as the high and its last as the
		/// low.
		/// </summary>
		private float[] values;

		/// <summary>
		/// Guards Dispose(bool) so a second Dispose call does not dispose the bitmap and context
		/// again.
		/// </summary>
		private bool disposed;

		private float baseValue;

		/// <summary>
		/// A win/loss sparkline of the cells, height by width pixels, drawn into the bitmap (made
		/// when none is given) through the context (made on the bitmap when none is given). Bars
		/// take 70% of the width and the gaps 30%, the run centred as the column sparkline's; the
		/// bars keep 4 pixels above and below them.
		/// </summary>
		internal SparklineRenderer(SparklineGroup group, CellSnapshot[] cells, int height, int width, Bitmap bitmap, RenderTargets.RenderContext context)
		{
			sparklineGroup = group;
			this.height = height;
			this.width = width;
			margin = 4;
			// With height 20 the bars get 12 pixels, and Render uses half of that, 6, for each
			// bar.
			chartHeight = height - 2 * margin;
			int count = cells.Length;
			// Example with width 100 and 4 cells: barWidth 17.5, barSpacing 7.5 and startX (30 -
			// 22.5) / 2 = 3.75. The bars then start at 3.75, 28.75, 53.75 and 78.75, and the last
			// ends at 96.25, leaving 3.75 pixels on each side.
			barWidth = (float)(width * 0.7 / count);
			barSpacing = (float)(width * 0.3 / count);
			startX = (float)((width * 0.3 - width * 0.3 / count * (count - 1)) / 2.0);
			// A bitmap is created only when neither a bitmap nor a context is supplied; Math.Max
			// keeps both sides at least 1 because a Bitmap cannot have a zero size. With a context
			// but no bitmap, the field stays null and Render returns null.
			this.bitmap = bitmap == null && context == null ? new Bitmap(Math.Max(1, width), Math.Max(1, height)) : bitmap;
			// A supplied context is used as it is, so the bars go wherever that context draws
			// rather than into this bitmap.
			this.context = context != null ? context : new RenderTargets.RenderContext(Graphics.FromImage(this.bitmap));
			points = new ArrayList();
			values = new float[count];
			LoadPoints(cells);
		}

		private void LoadPoints(CellSnapshot[] cells)
		{
			// When this flag check fails the method does nothing, so points stays empty and Render
			// draws at most the axis line.
			if (Resources2.FeatureFlags.IsEnabled(21388))
			{
				axisMode = SparklineHelper.GetAxisMode(cells);
				int count = cells.Length;
				CellSnapshot cell = null;
				for (int i = 0; i < count; i++)
				{
					cell = cells[i];
					// A cell whose text equals the looked-up string counts as 0 in values; every
					// other cell goes through Convert.ToSingle on its Value.
					if (cell.ToString() == Resources2.FeatureFlags.GetString(548870))
					{
						values[i] = 0f;
					}
					else
					{
						values[i] = Convert.ToSingle(cell.Value);
					}
				}
				// Sorting happens after the whole array is filled, and the point loops below read
				// the cells again rather than values, so the bars keep the cell order.
				SparklineHelper.SortValues(values);
				switch (axisMode)
				{
				case SparklineAxisMode.Mixed:
					baseValue = Convert.ToInt32(values[0]);
					if (count > 0)
					{
						for (int j = 1; j <= count; j++)
						{
							PlotPoint point = new PlotPoint();
							if (SparklineHelper.IsNumeric(cells[j - 1]))
							{
								// X is startX plus one bar-and-gap step per index; with the
								// numbers above, index 2 gives 3.75 + 25 × 2 = 53.75.
								point.X = startX + (barSpacing + barWidth) * (float)(j - 1);
								point.Value = Convert.ToSingle(cells[j - 1].Value);
								points.Add(point);
							}
							else
							{
								// A non-numeric cell still gets a bar, with value 1, so it is
								// drawn as a positive bar.
								point.X = startX + (barSpacing + barWidth) * (float)(j - 1);
								point.Value = 1f;
								points.Add(point);
							}
						}
					}
					break;
				case SparklineAxisMode.Positive:
					if (count > 0)
					{
						for (int k = 1; k <= count; k++)
						{
							PlotPoint point2 = new PlotPoint();
							if (SparklineHelper.IsNumeric(cells[k - 1]))
							{
								point2.X = startX + (barSpacing + barWidth) * (float)(k - 1);
								point2.Value = Convert.ToSingle(cells[k - 1].Value);
								points.Add(point2);
							}
							else
							{
								point2.X = startX + (barSpacing + barWidth) * (float)(k - 1);
								point2.Value = 1f;
								points.Add(point2);
							}
						}
						// Returning here and at the Negative case ends the method right away;
						// only the Mixed case and an empty input reach the break.
						return;
					}
					break;
				case SparklineAxisMode.Negative:
					if (count > 0)
					{
						for (int l = 1; l <= count; l++)
						{
							PlotPoint point3 = new PlotPoint();
							if (SparklineHelper.IsNumeric(cells[l - 1]))
							{
								point3.X = startX + (barSpacing + barWidth) * (float)(l - 1);
								point3.Value = Convert.ToSingle(cells[l - 1].Value);
								points.Add(point3);
							}
							else
							{
								point3.X = startX + (barSpacing + barWidth) * (float)(l - 1);
								point3.Value = 1f;
								points.Add(point3);
							}
						}
						return;
					}
					break;
				}
			}
		}

		internal Bitmap Render()
		{
			// barHeight is reset for every point, and baseY is used only in the Mixed case.
			float barHeight = 0f;
			float baseY = 0f;
			// The transforms below change the context itself and are never reset. A second Render
			// call on the same context applies the flip again on top of the first, and a supplied
			// context keeps the flip after Render returns.
			context.SetSmoothingMode(SmoothingMode.AntiAlias);
			switch (axisMode)
			{
			case SparklineAxisMode.Mixed:
				// Rotating by 180 degrees and then mirroring on X, followed by a shift of -height,
				// amounts to a vertical flip. Positive rectangle heights then grow upward from the
				// bottom edge. Negative skips this, so its bars keep the top-down axis.
				context.RotateTransform(180f);
				context.TranslateTransform(0f, 0f);
				context.ScaleTransform(-1f, 1f);
				context.TranslateTransform(0f, -height);
				break;
			case SparklineAxisMode.Positive:
				context.RotateTransform(180f);
				context.TranslateTransform(0f, 0f);
				context.ScaleTransform(-1f, 1f);
				context.TranslateTransform(0f, -height);
				break;
			case SparklineAxisMode.Negative:
				break;
			}
			foreach (PlotPoint item in points)
			{
				float x = item.X;
				// chartHeight / 2 is integer division before the float cast; a chartHeight of 13
				// gives 6, not 6.5.
				barHeight = (float)(chartHeight / 2);
				switch (axisMode)
				{
				case SparklineAxisMode.Mixed:
				{
					// baseY is the midline, half the bar area plus the 4-pixel margin. Positive
					// values get a bar from the midline toward the flipped top, negative values
					// one of the same height on the other side.
					baseY = Math.Abs(barHeight) + 4f;
					// Each fill below covers the same rectangle in an opaque colour, so the last
					// matching rule decides the colour. For Mixed that order is markers, series,
					// first, last, high, low, negative.
					if (sparklineGroup.ShowMarkers)
					{
						Color color2 = Color.FromArgb(255, sparklineGroup.MarkersColor.Color);
						if ((double)item.Value > 0.0)
						{
							context.FillRectangle(new SolidBrush(color2), x, baseY, barWidth, barHeight);
						}
						else if (item.Value == 0f)
						{
							// A zero value gives a rectangle of height 0, so the bar has no
							// visible height.
							context.FillRectangle(new SolidBrush(color2), x, baseY, barWidth, item.Value);
						}
						else
						{
							context.FillRectangle(new SolidBrush(color2), x, baseY - barHeight, barWidth, barHeight);
						}
					}
					if ((double)item.Value > 0.0)
					{
						context.FillRectangle(new SolidBrush(Color.FromArgb(255, sparklineGroup.SeriesColor.Color)), x, baseY, barWidth, barHeight);
					}
					else if (item.Value == 0f)
					{
						context.FillRectangle(new SolidBrush(Color.FromArgb(255, sparklineGroup.SeriesColor.Color)), x, baseY, barWidth, item.Value);
					}
					else
					{
						context.FillRectangle(new SolidBrush(Color.FromArgb(255, sparklineGroup.SeriesColor.Color)), x, baseY - barHeight, barWidth, barHeight);
					}
					if (sparklineGroup.ShowFirstPoint && item.Equals(points[0]))
					{
						Color color3 = Color.FromArgb(255, sparklineGroup.FirstPointColor.Color);
						if ((double)item.Value > 0.0)
						{
							context.FillRectangle(new SolidBrush(color3), x, baseY, barWidth, barHeight);
						}
						else if (item.Value == 0f)
						{
							context.FillRectangle(new SolidBrush(color3), x, baseY, barWidth, item.Value);
						}
						else
						{
							context.FillRectangle(new SolidBrush(color3), x, baseY - barHeight, barWidth, barHeight);
						}
					}
					if (sparklineGroup.ShowLastPoint && item.Equals(points[points.Count - 1]))
					{
						Color color4 = Color.FromArgb(255, sparklineGroup.LastPointColor.Color);
						if ((double)item.Value > 0.0)
						{
							context.FillRectangle(new SolidBrush(color4), x, baseY, barWidth, barHeight);
						}
						else if (item.Value == 0f)
						{
							context.FillRectangle(new SolidBrush(color4), x, baseY, barWidth, item.Value);
						}
						else
						{
							context.FillRectangle(new SolidBrush(color4), x, baseY - barHeight, barWidth, barHeight);
						}
					}
					// The high and low tests compare the values themselves, so only the bars that
					// equal the extreme value get the colour.
					if (sparklineGroup.ShowHighPoint && values[0] == item.Value)
					{
						Color color5 = Color.FromArgb(255, sparklineGroup.HighPointColor.Color);
						if ((double)item.Value > 0.0)
						{
							context.FillRectangle(new SolidBrush(color5), x, baseY, barWidth, barHeight);
						}
						else if (item.Value == 0f)
						{
							context.FillRectangle(new SolidBrush(color5), x, baseY, barWidth, item.Value);
						}
						else
						{
							context.FillRectangle(new SolidBrush(color5), x, baseY - barHeight, barWidth, barHeight);
						}
					}
					// Any bar whose value equals values' last entry gets the low colour, so equal
					// low values are all marked.
					if (sparklineGroup.ShowLowPoint && values[values.Length - 1] == item.Value)
					{
						Color color6 = Color.FromArgb(255, sparklineGroup.LowPointColor.Color);
						if ((double)item.Value > 0.0)
						{
							context.FillRectangle(new SolidBrush(color6), x, baseY, barWidth, barHeight);
						}
						else if (item.Value == 0f)
						{
							context.FillRectangle(new SolidBrush(color6), x, baseY, barWidth, item.Value);
						}
						else
						{
							context.FillRectangle(new SolidBrush(color6), x, baseY - barHeight, barWidth, barHeight);
						}
					}
					// The inner positive and zero branches cannot be reached here, since this
					// block only runs for negative values.
					if (sparklineGroup.ShowNegativePoints && (double)item.Value < 0.0)
					{
						Color color7 = Color.FromArgb(255, sparklineGroup.NegativePointsColor.Color);
						if ((double)item.Value > 0.0)
						{
							context.FillRectangle(new SolidBrush(color7), x, baseY, barWidth, barHeight);
						}
						else if (item.Value == 0f)
						{
							context.FillRectangle(new SolidBrush(color7), x, baseY, barWidth, item.Value);
						}
						else
						{
							context.FillRectangle(new SolidBrush(color7), x, baseY - barHeight, barWidth, barHeight);
						}
					}
					break;
				}
				case SparklineAxisMode.Positive:
					if (sparklineGroup.ShowMarkers)
					{
						Color color = Color.FromArgb(255, sparklineGroup.MarkersColor.Color);
						// Every bar in Positive has the same height, barHeight, starting 5 px
						// from the flipped bottom, so the data value only picks which colours get
						// painted.
						context.FillRectangle(new SolidBrush(color), x, 5f, barWidth, barHeight);
					}
					context.FillRectangle(new SolidBrush(Color.FromArgb(255, sparklineGroup.SeriesColor.Color)), x, 5f, barWidth, barHeight);
					// In Positive the negative colour comes before first, last, high and low, so
					// those override it, unlike the Mixed order.
					if (sparklineGroup.ShowNegativePoints && (double)item.Value < 0.0)
					{
						Color color11 = Color.FromArgb(255, sparklineGroup.NegativePointsColor.Color);
						context.FillRectangle(new SolidBrush(color11), x, 5f, barWidth, barHeight);
					}
					if (sparklineGroup.ShowFirstPoint && item.Equals(points[0]))
					{
						Color color12 = Color.FromArgb(255, sparklineGroup.FirstPointColor.Color);
						context.FillRectangle(new SolidBrush(color12), x, 5f, barWidth, barHeight);
					}
					if (sparklineGroup.ShowLastPoint && item.Equals(points[points.Count - 1]))
					{
						Color color13 = Color.FromArgb(255, sparklineGroup.LastPointColor.Color);
						context.FillRectangle(new SolidBrush(color13), x, 5f, barWidth, barHeight);
					}
					if (sparklineGroup.ShowHighPoint && values[0] == item.Value)
					{
						Color color14 = Color.FromArgb(255, sparklineGroup.HighPointColor.Color);
						context.FillRectangle(new SolidBrush(color14), x, 5f, barWidth, barHeight);
					}
					if (sparklineGroup.ShowLowPoint && values[values.Length - 1] == item.Value)
					{
						Color color15 = Color.FromArgb(255, sparklineGroup.LowPointColor.Color);
						context.FillRectangle(new SolidBrush(color15), x, 5f, barWidth, barHeight);
					}
					break;
				case SparklineAxisMode.Negative:
				{
					// Negative mode has no flip, so bars start 4.5 pixels from the top edge and
					// extend downward in screen space.
					float topY = 4.5f;
					if (sparklineGroup.ShowMarkers)
					{
						Color color8 = Color.FromArgb(255, sparklineGroup.MarkersColor.Color);
						if ((double)item.Value > 0.0)
						{
							context.FillRectangle(new SolidBrush(color8), x, topY, barWidth, barHeight);
						}
						else
						{
							// A value that is not positive is passed straight in as the rectangle
							// height, so the height is the data value itself rather than
							// barHeight.
							context.FillRectangle(new SolidBrush(color8), x, topY, barWidth, item.Value);
						}
					}
					if ((double)item.Value > 0.0)
					{
						context.FillRectangle(new SolidBrush(Color.FromArgb(255, sparklineGroup.SeriesColor.Color)), x, topY, barWidth, barHeight);
					}
					else
					{
						context.FillRectangle(new SolidBrush(Color.FromArgb(255, sparklineGroup.SeriesColor.Color)), x, topY, barWidth, item.Value);
					}
					if (sparklineGroup.ShowFirstPoint && item.Equals(points[0]))
					{
						Color color9 = Color.FromArgb(255, sparklineGroup.FirstPointColor.Color);
						if ((double)item.Value > 0.0)
						{
							context.FillRectangle(new SolidBrush(color9), x, topY, barWidth, barHeight);
						}
						else
						{
							context.FillRectangle(new SolidBrush(color9), x, topY, barWidth, item.Value);
						}
					}
					if (sparklineGroup.ShowLastPoint && item.Equals(points[points.Count - 1]))
					{
						Color color10 = Color.FromArgb(255, sparklineGroup.LastPointColor.Color);
						if ((double)item.Value > 0.0)
						{
							context.FillRectangle(new SolidBrush(color10), x, topY, barWidth, barHeight);
						}
						else
						{
							context.FillRectangle(new SolidBrush(color10), x, topY, barWidth, item.Value);
						}
					}
					if (sparklineGroup.ShowHighPoint && values[0] == item.Value)
					{
						Color color16 = Color.FromArgb(255, sparklineGroup.HighPointColor.Color);
						if ((double)item.Value > 0.0)
						{
							context.FillRectangle(new SolidBrush(color16), x, topY, barWidth, barHeight);
						}
						else
						{
							context.FillRectangle(new SolidBrush(color16), x, topY, barWidth, item.Value);
						}
					}
					if (sparklineGroup.ShowLowPoint && values[values.Length - 1] == item.Value)
					{
						Color color17 = Color.FromArgb(255, sparklineGroup.LowPointColor.Color);
						if ((double)item.Value > 0.0)
						{
							context.FillRectangle(new SolidBrush(color17), x, topY, barWidth, barHeight);
						}
						else
						{
							context.FillRectangle(new SolidBrush(color17), x, topY, barWidth, item.Value);
						}
					}
					if (sparklineGroup.ShowNegativePoints && (double)item.Value < 0.0)
					{
						Color color18 = Color.FromArgb(255, sparklineGroup.NegativePointsColor.Color);
						if ((double)item.Value > 0.0)
						{
							context.FillRectangle(new SolidBrush(color18), x, topY, barWidth, barHeight);
						}
						else
						{
							context.FillRectangle(new SolidBrush(color18), x, topY, barWidth, item.Value);
						}
					}
					break;
				}
				}
			}
			// The axis sits on the same midline as the Mixed bars and is drawn under whatever
			// transform the mode set.
			if (sparklineGroup.ShowHorizontalAxis)
			{
				Pen pen = new Pen(Color.FromArgb(255, sparklineGroup.HorizontalAxisColor.Color), 0.5f);
				context.DrawLine(pen, 0f, (float)(chartHeight / 2) + 4f, width, (float)(chartHeight / 2) + 4f);
				pen.Dispose();
			}
			_ = sparklineGroup.PlotRightToLeft;
			// The caller gets the renderer's own bitmap, which Dispose releases, so it must not be
			// used after this renderer is disposed.
			return bitmap;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Only a direct Dispose call releases the bitmap and context; from the finalizer,
		/// disposing is false and only the flag is set, because other managed objects may already
		/// have been finalized.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!disposed)
			{
				if (disposing)
				{
					bitmap.Dispose();
					context.Dispose();
				}
				disposed = true;
			}
		}

		/// <summary>
		/// Runs only when Dispose was never called, since Dispose suppresses finalization.
		/// </summary>
		~SparklineRenderer()
		{
			Dispose(false);
		}
	}
}
