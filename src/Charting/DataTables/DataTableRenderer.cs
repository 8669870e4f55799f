/*
 * Lays out and draws a chart's data table. The table is a grid with a category band on top and one
 * row per series; each row holds the series name, an optional legend key and that series'
 * formatted point values, one per category column. MeasureSeriesHeaderSize and
 * MeasureDataTableHeight measure the series-name column and the category band, and DrawDataTable
 * reads its header and row dimensions back from the table host instead of measuring them itself.
 * DrawCategoryLevels, MeasureSeriesRow and DrawCategoryDividers handle stacked multi-level
 * category rows. When the category axis plot order is reversed, both the category columns and each
 * series' points are mirrored.
 */
using ChartSeriesLists;
using DataPointLabelLists;
using LegendEntry2 = LegendEntryItems.ChartLegendEntry;
using ChartDataPoints;
namespace Charting.DataTables
{
    /// <summary>
    /// Holds only static helpers and has no instance state, so every value a method uses comes from
    /// its parameters or from the table host and chart.
    /// </summary>
    internal struct DataTableRenderer
    {
	    /// <summary>
	    /// Draws the whole table in a fixed order: outline, horizontal row lines, category labels
	    /// with vertical lines, optional category levels, and then each series row. Nothing is
	    /// drawn when the FeatureFlags.iew check is true, when the chart does not show its data
	    /// table, or when the second condition on the chart fails.
	    /// </summary>
	    internal static void DrawDataTable(RenderTargets.RenderContext context, ChartDataTableHost table, int left, int top, int width, bool legendFlag)
	    {
		    if (Resources2.FeatureFlags.iew(11012))
		    {
			    return;
		    }
		    if (table.GetChart().IsDataTableShown && !table.GetChart().method_8().bUlamrWO2())
		    {
			    System.Drawing.Size sampleSize = TextMeasurement.TextMeasurer.MeasureText(context, Resources2.FeatureFlags.IUuZohKNx(255024), table.Font);
			    // Integer arithmetic scales the axis tick-label offset by the width of a measured
			    // sample string; for example, a sample 30 wide with Offset 100 gives 30 * 100 /
			    // 300 = 10 pixels of gap above the labels.
			    int labelOffset = sampleSize.Width * table.GetChart().method_1().TickLabels.Offset / 300;
			    ChartRenderModels.ChartModel area = table.GetChart();
			    // The current hint is saved here so it can be restored at the end, because the
			    // next step may switch the chart's context to anti-aliased text.
			    System.Drawing.Text.TextRenderingHint previousHint = area.GetRenderContext().GetTextRenderingHint();
			    if (area.method_3().method_1().method_2())
			    {
				    area.GetRenderContext().SetTextRenderingHint(System.Drawing.Text.TextRenderingHint.AntiAlias);
			    }
			    bool reversed = area.method_1().IsPlotOrderReversed;
			    System.Drawing.Size headerSize = table.method_1();
			    // The table spans the series rows plus the category band, whose height comes from
			    // table.method_3().
			    int tableHeight = headerSize.Height + table.method_3();
			    System.Drawing.SizeF markerSize = ChartRendering.LegendLayout.GetLabelSize(context, table.GetChart().method_6());
			    System.Collections.ArrayList legendEntries = table.GetEntries().VdRu2fX6h(true, legendFlag);
			    System.Drawing.Rectangle tableBounds = new System.Drawing.Rectangle(left, top, width, tableHeight);
			    // Series rows sit below the category band and reach headerSize.Width to the left
			    // of left, which gives the series names and legend keys their own column outside
			    // the value columns.
			    System.Drawing.Rectangle seriesBounds = new System.Drawing.Rectangle(left - headerSize.Width, top + table.method_3(), width + headerSize.Width, headerSize.Height);
			    if (table.IsOutlineShown)
			    {
				    table.method_0().DuNYBLqfi(tableBounds);
				    table.method_0().DuNYBLqfi(seriesBounds);
			    }
			    // Rows split the header height evenly; for example, a height of 60 with 3 legend
			    // entries gives rows 20 high.
			    float rowHeight = (float)headerSize.Height / (float)legendEntries.Count;
			    int rowIndex;
			    float x1;
			    float y1;
			    float x2;
			    float y2;
			    if (table.HasHorizontalLines)
			    {
				    // Starting at 1 draws only the lines between rows, since the outline already
				    // covers the top and bottom edges; with 3 rows, lines fall at seriesBounds.Top
				    // + 20 and + 40.
				    rowIndex = 1;
				    while (rowIndex < legendEntries.Count)
				    {
					    x1 = (float)seriesBounds.Left;
					    y1 = (float)seriesBounds.Top + (float)rowIndex * rowHeight;
					    x2 = (float)seriesBounds.Right;
					    y2 = y1;
					    table.method_0().T9psCURnb(x1, y1, x2, y2);
					    rowIndex++;
				    }
			    }
			    int categoryCount = area.method_7().GetMaxPointCount();
			    System.Drawing.Font font = table.Font;
			    System.Drawing.Brush brush = new System.Drawing.SolidBrush(table.FontColor);
			    // Columns split the given width evenly over the largest point count among the
			    // series.
			    float columnWidth = (float)width / (float)categoryCount;
			    bool useFormatter = false;
			    ChartAxisModel.Axis2 axis = area.method_1();
			    System.Collections.ArrayList categories = area.method_7().GetPrimaryCategories();
			    System.Collections.ArrayList[] categoryLevels = area.method_7().GetPrimaryCategoryLevels();
			    AxisLabelStyles.LabelStyle labelStyle = axis.GetLabelStyle();
			    // Formatting through the label formatter is used when the axis label style is
			    // linked to its source or when multi-level categories exist; otherwise the axis
			    // renderer formats the value.
			    if (labelStyle.LinkedSource && categories.Count > 0)
			    {
				    useFormatter = true;
			    }
			    if (categoryLevels != null && categoryLevels.Length > 0 && categories.Count > 0)
			    {
				    useFormatter = true;
			    }
			    for (int column = 0; column < categoryCount; column++)
			    {
				    if (table.HasVerticalLines)
				    {
					    x1 = (float)left + columnWidth * (float)column;
					    y1 = (float)tableBounds.Top;
					    x2 = x1;
					    // In the category band the vertical lines run only the height given by
					    // table.method_5(), and the row loop below draws the lines between value
					    // cells.
					    y2 = y1 + (float)table.method_5();
					    table.method_0().T9psCURnb(x1, y1, x2, y2);
				    }
				    int categoryIndex = column;
				    if (reversed)
				    {
					    // With reversed plot order the columns are mirrored; with 5 categories,
					    // column 0 shows category 4.
					    categoryIndex = categoryCount - column - 1;
				    }
				    string label = "";
				    Trees.DataPoint category;
				    string formatCode;
				    bool isLinked;
				    // Columns beyond the number of primary categories keep an empty label but are
				    // still drawn.
				    if (categoryIndex <= area.method_7().GetPrimaryCategories().Count - 1)
				    {
					    category = (Trees.DataPoint)categories[categoryIndex];
					    if (!useFormatter)
					    {
						    label = Charting.Axes.AxisRenderer.FormatAxisValue(axis, category.GetValue());
					    }
					    else
					    {
						    formatCode = "";
						    isLinked = false;
						    formatCode = ((categoryIndex >= categories.Count) ? "" : category.GetName());
						    isLinked = ((categoryIndex < categories.Count) ? category.IsEnabled() : false);
						    label = ChartLabelFormatting.LabelFormatter.EkUTeF2tJ(area.GetFormatSettings(), category.GetValue(), formatCode, isLinked);
					    }
				    }
				    // The label cell is pushed down by labelOffset and shortened by the same
				    // amount, so it stays inside the band; text is top-aligned and centered
				    // horizontally.
				    System.Drawing.RectangleF labelBounds = new System.Drawing.RectangleF((float)(left + column * columnWidth), (float)(top + labelOffset), columnWidth, (float)(table.method_5() - labelOffset));
				    System.Drawing.StringFormat format = new System.Drawing.StringFormat(System.Drawing.StringFormat.GenericTypographic);
				    format.LineAlignment = System.Drawing.StringAlignment.Near;
				    format.Alignment = System.Drawing.StringAlignment.Center;
				    context.DrawString(label, font, brush, labelBounds, format);
			    }
			    // Category levels are drawn only when levels and primary categories both exist,
			    // which is the same condition used when measuring the table height.
			    if (categoryLevels != null && categoryLevels.Length > 0 && area.method_7().GetPrimaryCategories().Count > 0)
			    {
				    ChartAxisModel.Axis2 levelAxis = area.method_1();
				    float levelOffset = (float)labelOffset;
				    System.Collections.IList firstLevel = categoryLevels[0];
				    Trees.DataPoint firstCategory = (Trees.DataPoint)firstLevel[0];
				    string firstLabel = ChartLabelFormatting.LabelFormatter.EkUTeF2tJ(area.GetFormatSettings(), firstCategory.GetValue(), firstCategory.GetName(), firstCategory.IsEnabled());
				    TextMeasurement.TextMeasurer.clOuVUoK8(levelAxis.GetChart().GetRenderContext(), firstLabel, 0, font, new System.Drawing.Size(width, table.method_3()), TextAlignments.TextAlignment.Center, TextAlignments.TextAlignment.Center);
				    float baseline = (float)top;
				    bool downward = false;
				    float levelTop = (float)seriesBounds.Top;
				    float levelStart = 0f;
				    // Levels are laid out from the left edge normally and from the right edge when
				    // reversed, because DrawCategoryLevels walks leftward in that case.
				    if (!reversed)
				    {
					    levelStart = (float)tableBounds.Left;
				    }
				    else
				    {
					    levelStart = (float)tableBounds.Right;
				    }
				    DrawCategoryLevels(context, categoryLevels, levelStart, levelTop, levelOffset, downward, levelAxis, columnWidth, table, TextAlignments.TextAlignment.Center, baseline, tableBounds, false);
			    }
			    for (int seriesIndex = 0; seriesIndex < legendEntries.Count; seriesIndex++)
			    {
				    LegendEntry2 entry = (LegendEntry2)legendEntries[seriesIndex];
				    K4Ld4pbvwoO4Bpf2Sna.ChartSeries series = entry.method_0();
				    // Each series row starts rowHeight below the previous one, in legend-entry
				    // order.
				    float rowTop = (float)seriesBounds.Top + (float)seriesIndex * rowHeight;
				    float nameOffset = 0f;
				    System.Drawing.RectangleF markerBounds;
				    if (table.ShowLegendKeys)
				    {
					    markerBounds = new System.Drawing.RectangleF((float)(seriesBounds.Left + ChartRendering.LegendLayout.EdgeMargin), rowTop, markerSize.Width, rowHeight);
					    ChartRendering.LegendLayout.DrawLegendItemMarker(context, area.method_6(), markerBounds, entry);
					    // When a legend key is drawn, the series name is shifted right by the
					    // marker width plus one edge margin.
					    nameOffset = markerSize.Width + (float)ChartRendering.LegendLayout.EdgeMargin;
				    }
				    string text = series.Name;
				    System.Drawing.SizeF textSize = TextMeasurement.TextMeasurer.MeasureString(context, text, font);
				    // The name starts at the left edge of the series column and is centered
				    // vertically in its row.
				    System.Drawing.PointF textOrigin = new System.Drawing.PointF((float)left - (float)headerSize.Width + nameOffset, rowTop + rowHeight / 2f - textSize.Height / 2f);
				    context.DrawString(text, font, brush, textOrigin);
				    for (int pointColumn = 0; pointColumn < categoryCount; pointColumn++)
				    {
					    // Skipping the last column leaves the right edge to the outline, so only
					    // the lines between value cells are drawn.
					    if (table.HasVerticalLines && pointColumn < categoryCount - 1)
					    {
						    x1 = (float)left + (float)(pointColumn + 1) * columnWidth;
						    y1 = rowTop;
						    x2 = x1;
						    y2 = rowTop + rowHeight;
						    table.method_0().T9psCURnb(x1, y1, x2, y2);
					    }
					    // A series with fewer points than categoryCount leaves its trailing cells
					    // empty.
					    if (pointColumn <= series.method_9().Count - 1)
					    {
						    int pointIndex = pointColumn;
						    if (reversed)
						    {
							    // Reversal here is relative to the series' own point count rather
							    // than the category count; with 4 points, column 0 shows point 3.
							    pointIndex = series.method_9().Count - pointColumn - 1;
						    }
						    DataPoint point = series.method_9().dSJN7OMu2(pointIndex);
						    // A point is skipped when IsEmpty is true or when its GetRawYValue text
						    // equals the resource string. Its cell is then left empty.
						    if (!point.IsEmpty() && (point.GetRawYValue() == null || !point.GetRawYValue().ToString().Equals(Resources2.FeatureFlags.IUuZohKNx(255030))))
						    {
							    string pointFormat = point.GetNumberFormat();
							    bool pointLinked = point.IsFormatLinked();
							    text = ChartLabelFormatting.LabelFormatter.EkUTeF2tJ(area.GetFormatSettings(), (object)point.YValue, pointFormat, pointLinked);
							    textSize = TextMeasurement.TextMeasurer.MeasureString(context, text, font);
							    // The value is centered in its cell: the cell's left edge plus
							    // half the column width, minus half the measured text width.
							    textOrigin = new System.Drawing.PointF((float)left + (float)pointColumn * columnWidth + columnWidth / 2f - textSize.Width / 2f, rowTop + rowHeight / 2f - textSize.Height / 2f);
							    context.DrawString(text, font, brush, textOrigin, new System.Drawing.StringFormat(System.Drawing.StringFormat.GenericTypographic));
						    }
					    }
				    }
			    }
			    // The brush was created in this method, so it is disposed here after the last
			    // string has been drawn.
			    if (brush != null)
			    {
				    brush.Dispose();
			    }
			    // The same condition is checked again so the hint saved earlier is restored only
			    // when it was changed.
			    if (area.method_3().method_1().method_2())
			    {
				    area.GetRenderContext().SetTextRenderingHint(previousHint);
			    }
			    return;
		    }
	    }
	    /// <summary>
	    /// Draws each category level as a row of labels that spans its child categories, stepping
	    /// from levelY by the level height plus spacing, either downward or upward. The body runs
	    /// only when the FeatureFlags.iew check is true.
	    /// </summary>
	    private static void DrawCategoryLevels(RenderTargets.RenderContext context, System.Collections.ArrayList[] levels, float start, float top, float spacing, bool downward, ChartAxisModel.Axis2 axis, double columnWidth, ChartDataTableHost table, TextAlignments.TextAlignment alignment, float baseline, System.Drawing.Rectangle bounds, bool reserved)
	    {
		    if (Resources2.FeatureFlags.iew(11016))
		    {
			    ChartRenderModels.ChartModel area = table.GetChart();
			    int rotation = 0;
			    float levelY = top;
			    // Each label may use up to one column width and half the bounds height when it is
			    // measured.
			    System.Drawing.SizeF cellSize = new System.Drawing.SizeF((float)columnWidth, (float)bounds.Height / 2f);
			    for (int level = 0; level < levels.Length; level++)
			    {
				    System.Collections.IList items = levels[level];
				    // All items in a level share one size, the widest and tallest label in that
				    // level, so the labels line up.
				    System.Drawing.Size itemSize = MeasureSeriesRow(context, items, rotation, table, cellSize);
				    float position = start;
				    for (int itemIndex = 0; itemIndex < items.Count; itemIndex++)
				    {
					    Trees.DataPoint item = (Trees.DataPoint)items[itemIndex];
					    string text = ChartLabelFormatting.LabelFormatter.EkUTeF2tJ(area.GetFormatSettings(), item.GetValue(), item.GetName(), item.IsEnabled());
					    int span = Charting.Axes.AxisRenderer.CountCategorySpan(item);
					    // A label covers as many columns as CountCategorySpan returns; for
					    // example, a span of 3 with columns 40 wide gives 120.
					    float spanWidth = (float)((double)span * columnWidth);
					    float textLeft;
					    if (!axis.IsPlotOrderReversed)
					    {
						    // The label is centered on its span; for example, with position 100,
						    // spanWidth 120 and a label 50 wide, its left edge is 100 + 60 - 25 =
						    // 135.
						    textLeft = position + spanWidth / 2f - itemSize.Width / 2;
					    }
					    else
					    {
						    textLeft = position - spanWidth / 2f - itemSize.Width / 2;
					    }
					    // When drawing upward, the label sits just above levelY; when drawing
					    // downward, it starts at levelY.
					    float textTop = (downward ? levelY : (levelY - (float)itemSize.Height));
					    System.Drawing.RectangleF textBounds = new System.Drawing.RectangleF(textLeft, textTop, (float)itemSize.Width, (float)itemSize.Height);
					    Charting.Axes.AxisRenderer.DrawLabel(context, System.Drawing.Rectangle.Round(textBounds), text, rotation, table.Font, table.FontColor, TextAlignments.TextAlignment.Center, alignment);
					    if (axis.GetChart().ChartDataTable.HasVerticalLines)
					    {
						    // This line marks the leading edge of each item's span, from the
						    // baseline to the current level.
						    table.method_0().T9psCURnb(position, baseline, position, levelY);
					    }
					    if (axis.GetChart().ChartDataTable.HasVerticalLines)
					    {
						    float dividerEnd = levelY;
						    // Divider lines for the item's children reach one level step past
						    // levelY in the drawing direction.
						    dividerEnd = (downward ? (levelY + (spacing + (float)itemSize.Height)) : (levelY - (spacing + (float)itemSize.Height)));
						    DrawCategoryDividers(context, item.GetLabels(), position, baseline, dividerEnd, downward, axis, columnWidth);
					    }
					    if (!axis.IsPlotOrderReversed)
					    {
						    // The position moves to the far edge of the span, rightward normally
						    // and leftward when reversed.
						    position += spanWidth;
					    }
					    else
					    {
						    position -= spanWidth;
					    }
				    }
				    if (axis.GetChart().ChartDataTable.HasVerticalLines)
				    {
					    // After the last item this closes the level with a line at its final edge.
					    table.method_0().T9psCURnb(position, baseline, position, levelY);
				    }
				    if (downward)
				    {
					    levelY += spacing + (float)itemSize.Height;
				    }
				    else
				    {
					    levelY -= spacing + (float)itemSize.Height;
				    }
			    }
		    }
	    }
	    /// <summary>
	    /// Returns the largest width and the largest height over all formatted item labels, taken
	    /// independently, so the result may not match any single label. Returns (0, 0) for an empty
	    /// list or when the FeatureFlags.iew check is true.
	    /// </summary>
	    internal static System.Drawing.Size MeasureSeriesRow(RenderTargets.RenderContext context, System.Collections.IList items, int rotation, ChartDataTableHost table, System.Drawing.SizeF cellSize)
	    {
		    if (Resources2.FeatureFlags.iew(11020))
		    {
			    return new System.Drawing.Size(0, 0);
		    }
		    ChartRenderModels.ChartModel area = table.GetChart();
		    int maxWidth = 0;
		    int maxHeight = 0;
		    for (int index = 0; index < items.Count; index++)
		    {
			    Trees.DataPoint item = (Trees.DataPoint)items[index];
			    string text = ChartLabelFormatting.LabelFormatter.EkUTeF2tJ(area.GetFormatSettings(), item.GetValue(), item.GetName(), item.IsEnabled());
			    System.Drawing.Size size = TextMeasurement.TextMeasurer.MeasureText(context, text, rotation, table.Font, cellSize, TextAlignments.TextAlignment.Center, TextAlignments.TextAlignment.Center);
			    if (size.Width > maxWidth)
			    {
				    maxWidth = size.Width;
			    }
			    if (size.Height > maxHeight)
			    {
				    maxHeight = size.Height;
			    }
		    }
		    return new System.Drawing.Size(maxWidth, maxHeight);
	    }
	    /// <summary>
	    /// Draws one vertical line at the far edge of each child's span. The position is advanced
	    /// before each line is drawn, so no line is drawn at start itself. There is no feature-flag
	    /// check here, and lines go through the chart's own method_4().method_0() rather than the
	    /// table's.
	    /// </summary>
	    private static void DrawCategoryDividers(RenderTargets.RenderContext context, DataPointList children, float start, float top, float bottom, bool downward, ChartAxisModel.Axis2 axis, double columnWidth)
	    {
		    float position = start;
		    for (int index = 0; index < children.Count; index++)
		    {
			    Trees.DataPoint child = (Trees.DataPoint)(object)children[index];
			    int span = Charting.Axes.AxisRenderer.CountCategorySpan(child);
			    float spanWidth = (float)((double)span * columnWidth);
			    if (!axis.IsPlotOrderReversed)
			    {
				    position += spanWidth;
			    }
			    else
			    {
				    position -= spanWidth;
			    }
			    axis.GetChart().method_4().method_0().T9psCURnb(position, top, position, bottom);
		    }
	    }
	    /// <summary>
	    /// Computes the series-name column width and the total height of all series rows. When the
	    /// FeatureFlags.iew check is true, the width stays 0 and the row height falls back to a
	    /// measured sample string.
	    /// </summary>
	    internal static System.Drawing.Size MeasureSeriesHeaderSize(RenderTargets.RenderContext context, ChartDataTableHost table)
	    {
		    int width = 0;
		    System.Drawing.SizeF nameSize = new System.Drawing.SizeF(0f, 0f);
		    if (!Resources2.FeatureFlags.iew(11024))
		    {
			    nameSize = MeasureMaxSeriesNameSize(context, table);
			    if (table.ShowLegendKeys)
			    {
				    System.Drawing.SizeF markerSize = ChartRendering.LegendLayout.GetLabelSize(context, table.GetChart().method_6());
				    // The legend key width, the longest name and one edge margin are added
				    // together, plus 1 pixel to allow for truncating the float widths.
				    width = (int)(markerSize.Width + nameSize.Width) + ChartRendering.LegendLayout.EdgeMargin + 1;
			    }
			    else
			    {
				    width = (int)nameSize.Width + 1;
				    if (nameSize.Width == 0f)
				    {
					    // With no measurable names and no keys, the column still gets one edge
					    // margin of width.
					    width += ChartRendering.LegendLayout.EdgeMargin;
				    }
			    }
		    }
		    int rowHeight;
		    if (nameSize.Height != 0f)
		    {
			    // Row height rounds the name height to the nearest pixel and adds 1 and an edge
			    // margin; for example, 13.4 becomes 13 + 1 + EdgeMargin.
			    rowHeight = (int)(nameSize.Height + 0.5) + 1 + ChartRendering.LegendLayout.EdgeMargin;
		    }
		    else
		    {
			    System.Drawing.SizeF sampleSize = context.MeasureString(Resources2.FeatureFlags.IUuZohKNx(255042), table.Font);
			    rowHeight = (int)(sampleSize.Height + 0.5) + 1 + ChartRendering.LegendLayout.EdgeMargin;
		    }
		    if (width > table.GetChart().Width)
		    {
			    width = table.GetChart().Width;
		    }
		    // The width is capped first at the chart width and then at method_3().Width minus two
		    // AxisLayoutHelper.FirstValue margins, so the later, usually tighter limit wins.
		    if (width > table.GetChart().method_3().Width - 2 * ChartAreaLayout.AxisLayoutHelper.FirstValue)
		    {
			    width = table.GetChart().method_3().Width - 2 * ChartAreaLayout.AxisLayoutHelper.FirstValue;
		    }
		    // The height assumes one row per entry in NSeries; the names themselves are measured
		    // over method_7().
		    return new System.Drawing.Size(width, rowHeight * table.GetChart().NSeries.Count);
	    }
	    /// <summary>
	    /// Returns the widest and the tallest series name, each taken independently over the
	    /// method_7() series list. Returns (0, 0) when the list is empty.
	    /// </summary>
	    private static System.Drawing.SizeF MeasureMaxSeriesNameSize(RenderTargets.RenderContext context, ChartDataTableHost table)
	    {
		    ChartSeriesList seriesList = table.GetChart().method_7();
		    System.Drawing.SizeF maxSize = new System.Drawing.SizeF(0f, 0f);
		    for (int index = 0; index < seriesList.Count; index++)
		    {
			    K4Ld4pbvwoO4Bpf2Sna.ChartSeries series = seriesList.GetSeries(index);
			    System.Drawing.SizeF size = context.MeasureString(series.Name, table.Font);
			    if (maxSize.Width < size.Width)
			    {
				    maxSize.Width = size.Width;
			    }
			    if (maxSize.Height < size.Height)
			    {
				    maxSize.Height = size.Height;
			    }
		    }
		    return maxSize;
	    }
	    /// <summary>
	    /// Returns the height of the category band: the label offset, plus the tallest category
	    /// label, plus, for multi-level categories, one label offset and the tallest label for each
	    /// level. Returns 0 when the FeatureFlags.iew check is true.
	    /// </summary>
	    internal static int MeasureDataTableHeight(RenderTargets.RenderContext context, ChartDataTableHost table, System.Drawing.Rectangle bounds)
	    {
		    if (!Resources2.FeatureFlags.iew(11028))
		    {
			    ChartRenderModels.ChartModel area = table.GetChart();
			    System.Drawing.Size sampleSize = TextMeasurement.TextMeasurer.MeasureText(context, Resources2.FeatureFlags.IUuZohKNx(255048), table.Font);
			    // This uses the same scaled tick-label offset formula as DrawDataTable, so the
			    // space measured here matches the space the drawing leaves above the labels.
			    int labelOffset = sampleSize.Width * table.GetChart().method_1().TickLabels.Offset / 300;
			    int height = 0;
			    height = 0 + labelOffset;
			    System.Drawing.Font font = table.Font;
			    ChartRenderModels.ChartModel chartArea = table.GetChart();
			    System.Collections.ArrayList categories = chartArea.method_7().GetPrimaryCategories();
			    System.Collections.ArrayList[] categoryLevels = chartArea.method_7().GetPrimaryCategoryLevels();
			    // Column width here divides over the primary category count, while DrawDataTable
			    // divides over the largest series point count.
			    float columnWidth = (float)bounds.Width / (float)categories.Count;
			    System.Drawing.SizeF cellSize = new System.Drawing.SizeF(columnWidth, (float)bounds.Height / 2f);
			    System.Drawing.Size maxSize = new System.Drawing.Size(0, 0);
			    if (categories.Count > 0)
			    {
				    for (int index = 0; index < categories.Count; index++)
				    {
					    Trees.DataPoint category = (Trees.DataPoint)categories[index];
					    string text = ChartLabelFormatting.LabelFormatter.EkUTeF2tJ(area.GetFormatSettings(), category.GetValue(), category.GetName(), category.IsEnabled());
					    System.Drawing.Size size = TextMeasurement.TextMeasurer.MeasureText(context, text, 0, font, cellSize, TextAlignments.TextAlignment.Center, TextAlignments.TextAlignment.Center);
					    if (size.Width > maxSize.Width)
					    {
						    maxSize.Width = size.Width;
					    }
					    if (size.Height > maxSize.Height)
					    {
						    maxSize.Height = size.Height;
					    }
				    }
			    }
			    else
			    {
				    // With no categories, a sample string sets the label height, so the band never
				    // collapses to just the offset.
				    maxSize = TextMeasurement.TextMeasurer.MeasureText(context, Resources2.FeatureFlags.IUuZohKNx(255054), 0, font, cellSize, TextAlignments.TextAlignment.Center, TextAlignments.TextAlignment.Center);
			    }
			    height += maxSize.Height;
			    // The single-row height is passed to the table before the level rows are added, so
			    // the value given to method_6 excludes any category levels.
			    table.method_6(height);
			    int levelsHeight = 0;
			    if (categoryLevels != null && categoryLevels.Length > 0 && categories.Count > 0)
			    {
				    // Each level adds one label offset of spacing in addition to its own measured
				    // height.
				    height += labelOffset * categoryLevels.Length;
				    for (int level = 0; level < categoryLevels.Length; level++)
				    {
					    System.Collections.IList items = categoryLevels[level];
					    System.Drawing.Size levelSize = MeasureSeriesRow(context, items, 0, table, cellSize);
					    levelsHeight += levelSize.Height;
				    }
			    }
			    height += levelsHeight;
			    return height;
		    }
		    return 0;
	    }
    }
}
