using System;
using System.Collections;
using System.Drawing;


namespace ChartAreaLayout
{
    internal partial struct AxisLayoutHelper
    {

        /// <summary>
        /// Shrinks or squares actualPlotArea so it fits radar or composite-pie charts. For
        /// composite pies it also stores the primary plot size, secondary plot size and gap on
        /// chartArea. Other chart types return with the area unchanged.
        /// </summary>
        private static void LayoutPlotArea(RenderTargets.RenderContext context, ChartRenderModels.ChartModel chartArea, K4Ld4pbvwoO4Bpf2Sna.ChartSeries series1, K4Ld4pbvwoO4Bpf2Sna.ChartSeries series2, ref Rectangle actualPlotArea)
        {
            if (!series1.IsCompositePie() && !series2.IsCompositePie())
            {
                if (series1.IsRadar() || series2.IsRadar())
                {
                    // Each radar value axis may take up to a fifth of the chart width for its
                    // labels, at full height.
                    SizeF labelArea = new SizeF(chartArea.Width * 0.2f, (float)chartArea.Height);
                    bool showPrimaryLabels = chartArea.GetPrimaryValueAxis().TickLabelPosition != Enums.TickLabelPosition.None;
                    bool showSecondaryLabels = chartArea.GetSecondaryValueAxis().TickLabelPosition != Enums.TickLabelPosition.None;
                    if (chartArea.GetPlotLayout().IsAutomatic())
                    {
                        Size labelSize = Size.Empty;
                        int primaryOffset = 0;
                        int secondaryOffset = 0;
                        if (series1.IsRadar() && showPrimaryLabels)
                        {
                            ChartAxisModel.Axis2 axis = chartArea.GetPrimaryValueAxis();
                            axis.LabelAreaWidth = labelArea.Width;
                            axis.LabelAreaHeight = labelArea.Height;
                            // Half the width of a sample string becomes the label offset, which is
                            // then added as padding around the measured labels.
                            Size sampleSize = TextMeasurement.TextMeasurer.MeasureText(context, Resources2.FeatureFlags.GetString(253452), axis.GetTickLabelFormat().Font);
                            axis.GetTickLabelFormat().SetLabelOffset(sampleSize.Width / 2);
                            primaryOffset = axis.GetTickLabelFormat().GetLabelOffset();
                            for (int i = 0; i < axis.TickValues.Count; i++)
                            {
                                string text = axis.TickValues[i].ToString();
                                Font font = axis.GetTickLabelFormat().Font;
                                int rotation = axis.GetTickLabelFormat().Rotation;
                                Size size = TextMeasurement.TextMeasurer.MeasureRotatedText(chartArea.GetRenderContext(), text, rotation, font, labelArea, TextAlignments.TextAlignment.Center, TextAlignments.TextAlignment.Center);
                                // The largest label width and the largest label height are tracked
                                // separately, so both may come from different ticks, and from
                                // either axis.
                                if (size.Width > labelSize.Width) labelSize.Width = size.Width;
                                if (size.Height > labelSize.Height) labelSize.Height = size.Height;
                            }
                        }
                        if (series2.IsRadar() && showSecondaryLabels)
                        {
                            ChartAxisModel.Axis2 axis2 = chartArea.GetSecondaryValueAxis();
                            axis2.LabelAreaWidth = labelArea.Width;
                            axis2.LabelAreaHeight = labelArea.Height;
                            Size sampleSize2 = TextMeasurement.TextMeasurer.MeasureText(context, Resources2.FeatureFlags.GetString(253458), axis2.GetTickLabelFormat().Font);
                            axis2.GetTickLabelFormat().SetLabelOffset(sampleSize2.Width / 2);
                            secondaryOffset = axis2.GetTickLabelFormat().GetLabelOffset();
                            for (int i = 0; i < axis2.TickValues.Count; i++)
                            {
                                string text2 = axis2.TickValues[i].ToString();
                                Font font2 = axis2.GetTickLabelFormat().Font;
                                int rotation2 = axis2.GetTickLabelFormat().Rotation;
                                Size size2 = TextMeasurement.TextMeasurer.MeasureRotatedText(chartArea.GetRenderContext(), text2, rotation2, font2, labelArea, TextAlignments.TextAlignment.Center, TextAlignments.TextAlignment.Center);
                                if (size2.Width > labelSize.Width) labelSize.Width = size2.Width;
                                if (size2.Height > labelSize.Height) labelSize.Height = size2.Height;
                            }
                        }
                        // The padding is added only when some label was measured, so an area with
                        // no radar labels keeps its full size.
                        if (labelSize != Size.Empty)
                        {
                            // The larger of the two axis offsets is used, so one padding fits both
                            // axes.
                            if (primaryOffset < secondaryOffset) primaryOffset = secondaryOffset;
                            labelSize.Width += primaryOffset;
                            labelSize.Height += primaryOffset;
                        }
                        // Inflate with negative values shrinks each side by the given amount, so
                        // the total loss is twice the label size on each dimension.
                        actualPlotArea.Inflate(-labelSize.Width, -labelSize.Height);
                    }
                    else
                    {
                        // A manual layout keeps its plot size, but the label area is still
                        // recorded on the axes for drawing.
                        if (series1.IsRadar() && showPrimaryLabels)
                        {
                            chartArea.GetPrimaryValueAxis().LabelAreaWidth = labelArea.Width;
                            chartArea.GetPrimaryValueAxis().LabelAreaHeight = labelArea.Height;
                        }
                        if (series2.IsRadar() && showSecondaryLabels)
                        {
                            chartArea.GetSecondaryValueAxis().LabelAreaWidth = labelArea.Width;
                            chartArea.GetSecondaryValueAxis().LabelAreaHeight = labelArea.Height;
                        }
                    }
                    // Radar plots need a square area. The 15-pixel floor keeps a usable area when
                    // the labels take up most of the space.
                    Utilities.MathHelper.MakeSquare(ref actualPlotArea);
                    int minSize = 15;
                    if (actualPlotArea.Width < minSize) actualPlotArea.Width = minSize;
                    if (actualPlotArea.Height < minSize) actualPlotArea.Height = minSize;
                }
                return;
            }
            // From here on at least one series is a composite pie. Both series adjust the plot
            // area in turn before the sizes are split up.
            ChartEnums.ChartType2 type = series1.Type;
            ChartEnums.ChartType2 type2 = series2.Type;
            // Defaults in percent, used only when neither series supplies values for the matching
            // composite type.
            int secondPlotSize = 75;
            int gapWidth = 100;
            Charting.Pie.PieChartRenderer.AdjustPieBounds(chartArea, ref actualPlotArea, series1);
            Charting.Pie.PieChartRenderer.AdjustPieBounds(chartArea, ref actualPlotArea, series2);
            if (type == ChartEnums.ChartType2.BarOfPie || type2 == ChartEnums.ChartType2.BarOfPie)
            {
                // If both series are bar-of-pie, series2 is read second and its settings win.
                if (type == ChartEnums.ChartType2.BarOfPie)
                {
                    secondPlotSize = series1.GetSecondPlotSize();
                    gapWidth = series1.GapWidth;
                }
                if (type2 == ChartEnums.ChartType2.BarOfPie)
                {
                    secondPlotSize = series2.GetSecondPlotSize();
                    gapWidth = series2.GapWidth;
                }
                // The width holds the primary plot (200 percent, as a diameter), the second plot
                // (twice its percentage) and the gap. Example: width 500, second plot 75, gap 100
                // gives 100*500/450 = 111.
                int primarySize = 100 * actualPlotArea.Width / (200 + 2 * secondPlotSize + gapWidth);
                // A second plot no larger than the primary is sized from the primary, and the
                // primary is capped at half the plot height.
                if (secondPlotSize <= 100)
                {
                    if (primarySize <= actualPlotArea.Height / 2)
                        chartArea.SetPrimaryPlotSize(primarySize);
                    else
                        chartArea.SetPrimaryPlotSize(actualPlotArea.Height / 2);
                    chartArea.SetSecondaryPlotSize((int)(chartArea.GetPrimaryPlotSize() * secondPlotSize / 100f));
                    chartArea.SetPlotGap((int)(chartArea.GetPrimaryPlotSize() * gapWidth / 100f));
                    return;
                }
                // When the second plot is larger than the primary, the second plot is capped at
                // half the height and the primary size is derived back from it. Integer division
                // truncates at each step.
                int secondarySize = secondPlotSize * primarySize / 100;
                if (secondarySize <= actualPlotArea.Height / 2)
                    chartArea.SetSecondaryPlotSize(secondarySize);
                else
                    chartArea.SetSecondaryPlotSize(actualPlotArea.Height / 2);
                // Inverse of the secondary-size ratio. secondPlotSize is above 100 here, so the
                // division cannot be by zero.
                chartArea.SetPrimaryPlotSize(chartArea.GetSecondaryPlotSize() * 100 / secondPlotSize);
                chartArea.SetPlotGap((int)(chartArea.GetPrimaryPlotSize() * gapWidth / 100f));
            }
            else if (type == ChartEnums.ChartType2.PieOfPie || type2 == ChartEnums.ChartType2.PieOfPie)
            {
                if (type == ChartEnums.ChartType2.PieOfPie)
                {
                    secondPlotSize = series1.GetSecondPlotSize();
                    // The pie-of-pie layout uses only half of the series gap width.
                    gapWidth = series1.GapWidth / 2;
                }
                if (type2 == ChartEnums.ChartType2.PieOfPie)
                {
                    secondPlotSize = series2.GetSecondPlotSize();
                    gapWidth = series2.GapWidth / 2;
                }
                // The width holds one primary diameter, the second plot and the gap, all in
                // percent of the primary size. Example: width 500, second plot 75, gap 50 gives
                // 100*500/225 = 222.
                int primarySize = 100 * actualPlotArea.Width / (100 + secondPlotSize + gapWidth);
                if (secondPlotSize <= 100)
                {
                    if (primarySize <= actualPlotArea.Height / 2)
                        chartArea.SetPrimaryPlotSize(primarySize);
                    else
                        chartArea.SetPrimaryPlotSize(actualPlotArea.Height / 2);
                    chartArea.SetSecondaryPlotSize((int)(chartArea.GetPrimaryPlotSize() * secondPlotSize / 100f));
                    chartArea.SetPlotGap((int)(chartArea.GetPrimaryPlotSize() * gapWidth / 100f));
                    return;
                }
                int secondarySize = secondPlotSize * primarySize / 100;
                if (secondarySize <= actualPlotArea.Height / 2)
                    chartArea.SetSecondaryPlotSize(secondarySize);
                else
                    chartArea.SetSecondaryPlotSize(actualPlotArea.Height / 2);
                chartArea.SetPrimaryPlotSize(chartArea.GetSecondaryPlotSize() * 100 / secondPlotSize);
                chartArea.SetPlotGap((int)(chartArea.GetPrimaryPlotSize() * gapWidth / 100f));
            }
            else
            {
                // A composite pie that is neither bar-of-pie nor pie-of-pie only needs a square
                // plot area.
                Utilities.MathHelper.MakeSquare(ref actualPlotArea);
            }
        }

        /// <summary>
        /// Grows the axis range and its tick list so every shown error bar fits. tickValues runs
        /// from high to low: new maxima are inserted at the front and new minima are appended at
        /// the end.
        /// </summary>
        private static void ExtendAxisScale(ChartAxisModel.Axis2 axis, ChartSeriesLists.ChartSeriesList seriesCollection)
        {
            ArrayList tickValues = axis.TickValues;
            bool isVertical = axis.GetDirection() == AxisDirection.AxisDirection.Left || axis.GetDirection() == AxisDirection.AxisDirection.Right;
            IList seriesList = seriesCollection.GetSeriesList();
            for (int i = 0; i < seriesList.Count; i++)
            {
                K4Ld4pbvwoO4Bpf2Sna.ChartSeries series = (K4Ld4pbvwoO4Bpf2Sna.ChartSeries)seriesList[i];
                ChartEnums.ChartType2 type = series.GetResolvedType();
                // A vertical axis takes the Y error bars and Y values; otherwise the X bars and X
                // values are used.
                SeriesErrorBars.SeriesErrorBar errorBar = isVertical ? series.GetYErrorBar() : series.GetXErrorBar();
                if (errorBar == null || errorBar.DisplayType == ErrorBarEnds.ErrorBarEndKind.None)
                    continue;
                for (int p = 0; p < series.GetPoints().Count; p++)
                {
                    ChartDataPoints.DataPoint point = series.GetPoints().GetPoint(p);
                    double value = isVertical ? point.YValue : point.XValue;
                    double minus = 0d;
                    double plus = 0d;
                    switch (errorBar.Type)
                    {
                        case ErrorBarKinds.ErrorBarKind.Custom:
                            // Custom amounts are read per point. A point with no matching entry
                            // gets zero on that side.
                            minus = errorBar.MinusValue.Count > p ? errorBar.ToDouble(errorBar.MinusValue[p]) : 0d;
                            plus = errorBar.PlusValue.Count > p ? errorBar.ToDouble(errorBar.PlusValue[p]) : 0d;
                            break;
                        case ErrorBarKinds.ErrorBarKind.FixedValue:
                            minus = errorBar.Amount;
                            plus = minus;
                            break;
                        case ErrorBarKinds.ErrorBarKind.Percentage:
                            // Percentage bars scale with the magnitude of the value, so negative
                            // values still give positive amounts.
                            minus = errorBar.Amount * Math.Abs(value) / 100d;
                            plus = errorBar.Amount * Math.Abs(value) / 100d;
                            break;
                    }
                    // On stacked charts the bar sits on top of the earlier series. Only values of
                    // the same sign are added: positives stack up, and zero or negatives stack
                    // down.
                    if (isVertical && (type == ChartEnums.ChartType2.BarStacked || type == ChartEnums.ChartType2.ColumnStacked))
                    {
                        double stackedValue = value;
                        for (int j = 0; j < i; j++)
                        {
                            ChartDataPoints.DataPoint below = ((K4Ld4pbvwoO4Bpf2Sna.ChartSeries)seriesList[j]).GetPoints().GetPoint(p);
                            if (below != null)
                            {
                                double belowValue = below.YValue;
                                if (belowValue > 0d && value > 0d) stackedValue += belowValue;
                                if (belowValue <= 0d && value <= 0d) stackedValue += belowValue;
                            }
                        }
                        value = stackedValue;
                    }
                    else if (isVertical && (type == ChartEnums.ChartType2.BarStacked100 || type == ChartEnums.ChartType2.ColumnStacked100))
                    {
                        double stackedValue = value;
                        double total = 0d;
                        for (int j = 0; j < i; j++)
                        {
                            ChartDataPoints.DataPoint below = ((K4Ld4pbvwoO4Bpf2Sna.ChartSeries)seriesList[j]).GetPoints().GetPoint(p);
                            if (below != null)
                            {
                                double belowValue = below.YValue;
                                if (belowValue > 0d && value > 0d) stackedValue += belowValue;
                                if (belowValue <= 0d && value <= 0d) stackedValue += belowValue;
                            }
                        }
                        for (int j = 0; j < seriesList.Count; j++)
                        {
                            ChartDataPoints.DataPoint other = ((K4Ld4pbvwoO4Bpf2Sna.ChartSeries)seriesList[j]).GetPoints().GetPoint(p);
                            if (other != null)
                            {
                                total += Math.Abs(other.YValue);
                            }
                        }
                        // Converts the stacked value and both error amounts to percent of the
                        // total absolute value at this point across every series. A zero total
                        // divides by zero, giving infinity or NaN, and neither passes the range
                        // checks below.
                        value = stackedValue * 100d / total;
                        plus = plus * 100d / total;
                        minus = minus * 100d / total;
                    }
                    if (plus > 0d && plus + value >= axis.MaxValue && (errorBar.DisplayType == ErrorBarEnds.ErrorBarEndKind.Both || errorBar.DisplayType == ErrorBarEnds.ErrorBarEndKind.Plus))
                    {
                        // Adds whole major units past the current maximum until the bar end plus
                        // one unit is covered. The last tick inserted becomes the new maximum.
                        // Example: max 10, unit 2, bar end 13 inserts 12 and 14, and the maximum
                        // becomes 14.
                        for (double tick = axis.MaxValue + axis.MajorUnit; tick <= plus + value + axis.MajorUnit; tick += axis.MajorUnit)
                            tickValues.Insert(0, tick);
                        axis.MaxValue = (double)tickValues[0];
                    }
                    // A negative minus amount flips that bar upward, so it is checked against the
                    // maximum.
                    if (minus < 0d && -minus + value >= axis.MaxValue && (errorBar.DisplayType == ErrorBarEnds.ErrorBarEndKind.Both || errorBar.DisplayType == ErrorBarEnds.ErrorBarEndKind.Minus))
                    {
                        for (double tick = axis.MaxValue + axis.MajorUnit; tick <= -minus + value + axis.MajorUnit; tick += axis.MajorUnit)
                            tickValues.Insert(0, tick);
                        axis.MaxValue = (double)tickValues[0];
                    }
                    if (minus > 0d && value - minus <= axis.MinValue && (errorBar.DisplayType == ErrorBarEnds.ErrorBarEndKind.Both || errorBar.DisplayType == ErrorBarEnds.ErrorBarEndKind.Minus))
                    {
                        // Mirrors the maximum case downward. The last tick appended becomes the
                        // new minimum.
                        for (double tick = axis.MinValue - axis.MajorUnit; tick >= value - minus - axis.MajorUnit; tick -= axis.MajorUnit)
                            tickValues.Add(tick);
                        axis.MinValue = (double)tickValues[tickValues.Count - 1];
                    }
                    if (plus < 0d && value + plus <= axis.MinValue && (errorBar.DisplayType == ErrorBarEnds.ErrorBarEndKind.Both || errorBar.DisplayType == ErrorBarEnds.ErrorBarEndKind.Plus))
                    {
                        for (double tick = axis.MinValue - axis.MajorUnit; tick >= value + plus - axis.MajorUnit; tick -= axis.MajorUnit)
                            tickValues.Add(tick);
                        axis.MinValue = (double)tickValues[tickValues.Count - 1];
                    }
                }
            }
        }

        /// <summary>
        /// Value and category axes in the same group share a rotation flag.
        /// </summary>
        private static void UpdateAxisLabelAlignments(ChartRenderModels.ChartModel chartArea, bool primaryRotated, bool secondaryRotated)
        {
            ResolveAxisTickLabel(chartArea.GetPrimaryValueAxis(), primaryRotated);
            ResolveAxisTickLabel(chartArea.GetSecondaryValueAxis(), secondaryRotated);
            ResolveAxisTickLabel(chartArea.GetPrimaryCategoryAxis(), primaryRotated);
            ResolveAxisTickLabel(chartArea.GetSecondaryCategoryAxis(), secondaryRotated);
        }

        /// <summary>
        /// The side for the labels depends on where the crossing axis meets this axis. Crossing at
        /// the maximum, or a reversed plot order, moves the labels to the opposite side; when both
        /// hold, the two cancel out.
        /// </summary>
        private static void ResolveAxisTickLabel(ChartAxisModel.Axis2 axis, bool isRotated)
        {
            ChartAxisModel.Axis2 crossingAxis = Charting.Axes.AxisRenderer.GetCrossingAxis(axis);
            if (crossingAxis == null) return;
            bool crossesAtMaximum = crossingAxis.CrossType == AxisCrossTypes.AxisCrossType.Maximum;
            if (crossesAtMaximum != crossingAxis.IsPlotOrderReversed)
            {
                if (!isRotated)
                {
                    if (axis.IsValueAxis())
                        axis.SetLabelAlignment(ChartLabelAlignment.LabelAlignment.Right);
                    else
                        axis.SetLabelAlignment(ChartLabelAlignment.LabelAlignment.Top);
                }
                else
                {
                    if (axis.IsValueAxis())
                        axis.SetLabelAlignment(ChartLabelAlignment.LabelAlignment.Top);
                    else
                        axis.SetLabelAlignment(ChartLabelAlignment.LabelAlignment.Right);
                }
            }
            else
            {
                if (!isRotated)
                {
                    if (axis.IsValueAxis())
                        axis.SetLabelAlignment(ChartLabelAlignment.LabelAlignment.Left);
                    else
                        axis.SetLabelAlignment(ChartLabelAlignment.LabelAlignment.Bottom);
                }
                else
                {
                    if (axis.IsValueAxis())
                        axis.SetLabelAlignment(ChartLabelAlignment.LabelAlignment.Bottom);
                    else
                        axis.SetLabelAlignment(ChartLabelAlignment.LabelAlignment.Left);
                }
            }
            // High tick labels sit on the far side of the plot, so the alignment chosen above is
            // flipped.
            if (axis.TickLabelPosition == Enums.TickLabelPosition.High)
            {
                switch (axis.GetLabelAlignment())
                {
                    case ChartLabelAlignment.LabelAlignment.Left:
                        axis.SetLabelAlignment(ChartLabelAlignment.LabelAlignment.Right);
                        break;
                    case ChartLabelAlignment.LabelAlignment.Bottom:
                        axis.SetLabelAlignment(ChartLabelAlignment.LabelAlignment.Top);
                        break;
                    case ChartLabelAlignment.LabelAlignment.Top:
                        axis.SetLabelAlignment(ChartLabelAlignment.LabelAlignment.Bottom);
                        break;
                    case ChartLabelAlignment.LabelAlignment.Right:
                        axis.SetLabelAlignment(ChartLabelAlignment.LabelAlignment.Left);
                        break;
                }
            }
        }

        /// <summary>
        /// Adds one data-table entry per series, keyed by the position of the series in the list.
        /// </summary>
        internal static void BuildLegendEntries(ChartRenderModels.ChartModel chartArea)
        {
            ArrayList seriesList = chartArea.GetSeries().GetSeriesList();
            LegendEntryLists.ChartItemList collection = chartArea.GetDataTableElement().GetEntries();
            for (int i = 0; i < seriesList.Count; i++)
            {
                K4Ld4pbvwoO4Bpf2Sna.ChartSeries series = (K4Ld4pbvwoO4Bpf2Sna.ChartSeries)seriesList[i];
                LegendEntryItems.ChartLegendEntry item = new LegendEntryItems.ChartLegendEntry(chartArea, chartArea.ChartDataTable, i);
                item.SetText(series.Name);
                item.SetSource(LegendEntrySources.LegendEntrySource.Series);
                item.Bind(series);
                collection.Add(item);
            }
        }

        /// <summary>
        /// Rebuilds legend entries from the series and the custom items. Earlier entries are
        /// matched by index: a deleted one is left out, and a kept one carries over its font and
        /// font colour.
        /// </summary>
        internal static void RebuildLegendEntries(ChartRenderModels.ChartModel chartArea)
        {
            ArrayList seriesList = chartArea.GetSeries().GetSeriesList();
            ChartEntryHolders.LegendEntryHost legend = chartArea.GetLegend();
            LegendEntryLists.ChartItemList previousEntries = legend.GetPreviousEntries();
            LegendEntryLists.ChartItemList entries = legend.GetEntries();
            bool usePrimaryItems = true;

            for (int i = 0; i < seriesList.Count; i++)
            {
                K4Ld4pbvwoO4Bpf2Sna.ChartSeries series = (K4Ld4pbvwoO4Bpf2Sna.ChartSeries)seriesList[i];
                // Only the first series decides whether the primary or the secondary custom items
                // are listed.
                if (i == 0 && series.PlotOnSecondAxis) usePrimaryItems = false;
                int index = series.GetIndex();
                LegendEntryItems.ChartLegendEntry item = previousEntries.FindByIndex(index);
                if (item == null)
                {
                    LegendEntryItems.ChartLegendEntry entry = new LegendEntryItems.ChartLegendEntry(chartArea, legend, index);
                    entry.SetText(series.Name);
                    entry.SetSource(LegendEntrySources.LegendEntrySource.Series);
                    entry.Bind(series);
                    entries.Add(entry);
                }
                else if (!item.IsDeleted)
                {
                    LegendEntryItems.ChartLegendEntry entry2 = new LegendEntryItems.ChartLegendEntry(chartArea, legend, index);
                    entry2.SetText(series.Name);
                    entry2.SetSource(LegendEntrySources.LegendEntrySource.Series);
                    entry2.Bind(series);
                    entry2.Font = item.Font;
                    entry2.FontColor = item.FontColor;
                    entries.Add(entry2);
                }
            }
            if (usePrimaryItems)
            {
                ArrayList primaryItems = chartArea.GetSeries().GetPrimaryLegendItems();
                // The search for a sorted insert starts at the last series entry. Entries before
                // it are never compared.
                int startIndex = (entries.Count > 0) ? (entries.Count - 1) : 0;
                for (int i = 0; i < primaryItems.Count; i++)
                {
                    SeriesTrendlines.SeriesTrendline customItem = (SeriesTrendlines.SeriesTrendline)primaryItems[i];
                    // Custom item keys start after the series count, so they sort after every
                    // series entry.
                    int key = seriesList.Count + customItem.GetIndex();
                    LegendEntryItems.ChartLegendEntry existing = previousEntries.FindByIndex(key);
                    if (existing == null)
                    {
                        LegendEntryItems.ChartLegendEntry entry3 = new LegendEntryItems.ChartLegendEntry(chartArea, legend, key);
                        entry3.SetText(customItem.Name);
                        entry3.SetSource(LegendEntrySources.LegendEntrySource.Custom);
                        entry3.Bind(customItem.GetOwner().GetTemplate());
                        entry3.SetCustomItem(customItem);
                        InsertLegendEntrySorted(entry3, entries, startIndex);
                    }
                    else if (!existing.IsDeleted)
                    {
                        LegendEntryItems.ChartLegendEntry entry4 = new LegendEntryItems.ChartLegendEntry(chartArea, legend, key);
                        entry4.SetText(customItem.Name);
                        entry4.SetSource(LegendEntrySources.LegendEntrySource.Custom);
                        entry4.Bind(customItem.GetOwner().GetTemplate());
                        entry4.SetCustomItem(customItem);
                        entry4.Font = existing.Font;
                        entry4.FontColor = existing.FontColor;
                        InsertLegendEntrySorted(entry4, entries, startIndex);
                    }
                }
            }
            else
            {
                ArrayList secondaryItems = chartArea.GetSeries().GetSecondaryLegendItems();
                int startIndex2 = (entries.Count > 0) ? (entries.Count - 1) : 0;
                for (int i = 0; i < secondaryItems.Count; i++)
                {
                    SeriesTrendlines.SeriesTrendline customItem2 = (SeriesTrendlines.SeriesTrendline)secondaryItems[i];
                    int key2 = seriesList.Count + customItem2.GetIndex();
                    LegendEntryItems.ChartLegendEntry existing2 = previousEntries.FindByIndex(key2);
                    if (existing2 == null)
                    {
                        LegendEntryItems.ChartLegendEntry entry5 = new LegendEntryItems.ChartLegendEntry(chartArea, legend, key2);
                        entry5.SetText(customItem2.Name);
                        entry5.SetSource(LegendEntrySources.LegendEntrySource.Custom);
                        entry5.Bind(customItem2.GetOwner().GetTemplate());
                        entry5.SetCustomItem(customItem2);
                        InsertLegendEntrySorted(entry5, entries, startIndex2);
                    }
                    else if (!existing2.IsDeleted)
                    {
                        LegendEntryItems.ChartLegendEntry entry6 = new LegendEntryItems.ChartLegendEntry(chartArea, legend, key2);
                        entry6.SetText(customItem2.Name);
                        entry6.SetSource(LegendEntrySources.LegendEntrySource.Custom);
                        entry6.Bind(customItem2.GetOwner().GetTemplate());
                        entry6.SetCustomItem(customItem2);
                        entry6.Font = existing2.Font;
                        entry6.FontColor = existing2.FontColor;
                        InsertLegendEntrySorted(entry6, entries, startIndex2);
                    }
                }
            }
        }


        /// <summary>
        /// Inserts the entry before the first entry, from index onward, whose index is greater,
        /// which keeps ascending order. If there is none, the entry is appended.
        /// </summary>
        private static void InsertLegendEntrySorted(LegendEntryItems.ChartLegendEntry entry, LegendEntryLists.ChartItemList entries, int index)
        {
            if (entries.Count == 0)
            {
                entries.Add(entry);
            }
            else
            {
                bool flag = false;
                for (int i = index; i < entries.Count; i++)
                {
                    if (entries.GetAt(i).GetIndex() > entry.GetIndex())
                    {
                        entries.Insert(i, entry);
                        flag = true;
                        break;
                    }
                }
                if (!flag) entries.Add(entry);
            }
        }

        /// <summary>
        /// Returns the largest point count, or 0 when there are no series.
        /// </summary>
        internal static int GetMaxPointCount(IList seriesList)
        {
            ArrayList list = new ArrayList();
            for (int i = 0; i < seriesList.Count; i++) list.Add(((K4Ld4pbvwoO4Bpf2Sna.ChartSeries)seriesList[i]).GetPoints().Count);
            list.Sort();
            if (list.Count == 0) return 0;
            return (int)list[list.Count - 1];
        }

        /// <summary>
        /// Merges the extents of each type group. Leading groups with no data are skipped, and the
        /// first group with data seeds the range. Manual axis limits then override the result,
        /// converted to log scale when the axis is logarithmic.
        /// </summary>
        internal static bool CalculateAxisRange(IList seriesList, out double minValue, out double maxValue, ChartAxisModel.Axis2 axis)
        {
            IList groups = GroupSeriesByType(seriesList);
            minValue = 0d;
            maxValue = 0d;
            int emptyCount = 0;
            for (int i = 0; i < groups.Count; i++)
            {
                double groupMin;
                double groupMax;
                bool hasData = GetSeriesExtents((ArrayList)groups[i], out groupMin, out groupMax);
                // Only leading empty groups are skipped. A later group without data still takes
                // part in the comparisons with whatever extents it returns.
                if (i == emptyCount && !hasData)
                {
                    emptyCount++;
                    continue;
                }
                if (i == emptyCount)
                {
                    minValue = groupMin;
                    maxValue = groupMax;
                    continue;
                }
                if (groupMin < minValue)
                {
                    minValue = groupMin;
                }
                if (groupMax > maxValue)
                {
                    maxValue = groupMax;
                }
            }
            // With no data and exactly one automatic limit, the range falls back to 0..1 and the
            // fixed limit is reset to match.
            if ((emptyCount == groups.Count) && (axis.IsMinimumAuto() != axis.IsMaximumAuto()))
            {
                minValue = 0d;
                maxValue = 1.0;
                if (!axis.IsMinimumAuto())
                {
                    axis.MinValue = 0.0;
                }
                if (!axis.IsMaximumAuto())
                {
                    axis.MaxValue = 1.0;
                }
            }
            else
            {
                if (!axis.IsMinimumAuto())
                {
                    minValue = axis.IsLogarithmic ? axis.ToLogScale(axis.MinValue) : axis.MinValue;
                }
                if (!axis.IsMaximumAuto())
                {
                    maxValue = axis.IsLogarithmic ? axis.ToLogScale(axis.MaxValue) : axis.MaxValue;
                }
            }
            return AreAllSeriesValid(seriesList);
        }
        /// <summary>
        /// Splits the series into up to three groups: the type of the first series, the type of the
        /// first remaining series, and everything else. seriesList must not be empty.
        /// </summary>
        private static IList GroupSeriesByType(IList seriesList)
        {
            K4Ld4pbvwoO4Bpf2Sna.ChartSeries first = (K4Ld4pbvwoO4Bpf2Sna.ChartSeries)seriesList[0];
            ArrayList list = new ArrayList();
            ArrayList list2 = new ArrayList();
            ArrayList list3 = new ArrayList();
            foreach (K4Ld4pbvwoO4Bpf2Sna.ChartSeries series in seriesList)
            {
                if (series.IsOfType(new ChartEnums.ChartType2[] { first.Type }))
                    list3.Add(series);
                else
                    list2.Add(series);
            }
            if (list3.Count > 0) list.Add(list3);
            ArrayList list4 = new ArrayList();
            if (list2.Count > 0)
            {
                first = (K4Ld4pbvwoO4Bpf2Sna.ChartSeries)list2[0];
                ArrayList list5 = new ArrayList();
                list5.AddRange(list2);
                list2.Clear();
                foreach (K4Ld4pbvwoO4Bpf2Sna.ChartSeries series2 in list5)
                {
                    if (series2.IsOfType(new ChartEnums.ChartType2[] { first.Type }))
                        list4.Add(series2);
                    else
                        list2.Add(series2);
                }
            }
            if (list4.Count > 0) list.Add(list4);
            if (list2.Count > 0) list.Add(list2);
            return list;
        }
    }
}
