namespace ChartAreaLayout
{
    using System;
    using System.Collections;
    using System.Drawing;
    using Charting.Axes;

    internal partial struct AxisLayoutHelper
    {
        /// <summary>
        /// Fills ticks from top to bottom. Mode 1 steps down from upper, mode 2 steps up from lower
        /// and then reverses the list, and any other mode builds outward from zero in both
        /// directions so that zero is always a tick. Every value is rounded to the number of digits
        /// taken from the interval, so float drift does not pile up over the steps.
        /// </summary>
        private static void ComputeTickValues(ChartAxisModel.Axis2 axis, int mode, double interval, double lower, double upper, ArrayList ticks, double dataMax, double dataMin, bool extendUpper, bool extendLower, bool trimEdges)
        {
            if (Resources2.FeatureFlags.iew(10176)) return;
            ChartRenderModels.ChartModel area = axis.GetChart();
            ticks.Clear();
            if (mode == 1)
            {
                double value = upper;
                int digits = Utilities.MathHelper.xL6MwJ0e0(interval);
                // Keeps stepping while the value is still within one interval below the lower
                // bound, so the last tick added can fall below it and the range stays covered.
                while (value >= lower || (lower - value) < interval)
                {
                    value = Utilities.MathHelper.HTaooqeMH(value, digits);
                    // When the lower side must not grow, a tick below the axis minimum is replaced
                    // by the minimum itself, so nothing is drawn past the fixed bound.
                    if (!extendLower && (value < axis.MinValue))
                    {
                        ticks.Add(axis.MinValue);
                    }
                    else
                    {
                        ticks.Add(value);
                    }
                    value -= interval;
                }
                if (extendLower)
                {
                    // With no ticks, last stays at this large sentinel and the ratio tests below
                    // work against it rather than a real tick.
                    double last = 2147483647.0;
                    if (ticks.Count > 0)
                    {
                        last = (double)ticks[ticks.Count - 1];
                    }
                    // 0.95238095238095233 is 1/1.05. A tick is kept only when the data reaches
                    // more than that share of the span from upper to the tick. For example, with
                    // upper 100, dataMin 4 and a candidate tick 0, the ratio is 96/100 = 0.96,
                    // which is above the threshold.
                    if (((dataMin - last) > interval) && (last != 0.0))
                    {
                        last += interval;
                        if (((dataMin - upper) / (last - upper)) <= 0.95238095238095233)
                        {
                            ticks.RemoveAt(ticks.Count - 1);
                        }
                    }
                    else if ((((dataMin - upper) / (last - upper)) > 0.95238095238095233) && (last != 0.0))
                    {
                        value = Utilities.MathHelper.HTaooqeMH(last - interval, digits);
                        ticks.Add(value);
                    }
                }
            }
            else if (mode == 2)
            {
                double value = lower;
                int digits = Utilities.MathHelper.xL6MwJ0e0(interval);
                // Mirrors mode 1. The loop runs until the value passes one interval beyond upper,
                // and a tick above a fixed maximum is clamped to MaxValue.
                while (value <= upper || value < (upper + interval))
                {
                    value = Utilities.MathHelper.HTaooqeMH(value, digits);
                    if (!extendUpper && (value > axis.MaxValue))
                    {
                        ticks.Add(axis.MaxValue);
                    }
                    else
                    {
                        ticks.Add(value);
                    }
                    value += interval;
                }
                if (extendUpper)
                {
                    double last = -2147483648.0;
                    if (ticks.Count > 0)
                    {
                        last = (double)ticks[ticks.Count - 1];
                    }
                    if (((last - dataMax) > interval) && (last != 0.0))
                    {
                        last -= interval;
                        if (((dataMax - lower) / (last - lower)) <= 0.95238095238095233)
                        {
                            ticks.RemoveAt(ticks.Count - 1);
                        }
                    }
                    else if ((((dataMax - lower) / (last - lower)) > 0.95238095238095233) && (last != 0.0))
                    {
                        value = Utilities.MathHelper.HTaooqeMH(last + interval, digits);
                        ticks.Add(value);
                    }
                }
                // Ticks were collected in ascending order. Reversing them gives the same top-first
                // order as mode 1.
                ticks.Reverse();
            }
            else
            {
                // The zero-anchored mode first builds ticks from 0 up to upper, then from
                // -interval down to lower. Both halves line up on multiples of the interval, so
                // zero falls exactly on a tick.
                double value = 0.0;
                int digits = Utilities.MathHelper.xL6MwJ0e0(interval);
                while (value <= upper || (value - upper) < interval)
                {
                    value = Utilities.MathHelper.HTaooqeMH(value, digits);
                    ticks.Add(value);
                    value += interval;
                }
                if (extendUpper)
                {
                    double last = -2147483648.0;
                    if (ticks.Count > 0)
                    {
                        last = (double)ticks[ticks.Count - 1];
                    }
                    // Unlike modes 1 and 2, there is no last != 0 guard here. The ratios are
                    // measured from dataMin and dataMax rather than from the axis bounds.
                    if ((last - dataMax) > interval)
                    {
                        last -= interval;
                        if (((dataMax - dataMin) / (last - dataMin)) <= 0.95238095238095233)
                        {
                            ticks.RemoveAt(ticks.Count - 1);
                        }
                    }
                    else if (((dataMax - dataMin) / (last - dataMin)) > 0.95238095238095233)
                    {
                        value = Utilities.MathHelper.HTaooqeMH(last + interval, digits);
                        ticks.Add(value);
                    }
                }
                // The positive half is reversed to run top-first before the negative ticks are
                // appended, so the whole list ends up in descending order.
                ticks.Reverse();
                // Starts one interval below zero so that zero is not added twice.
                value = 0.0 - interval;
                while (value >= lower || (lower - value) < interval)
                {
                    value = Utilities.MathHelper.HTaooqeMH(value, digits);
                    ticks.Add(value);
                    value -= interval;
                }
                if (extendLower)
                {
                    double last = 2147483647.0;
                    if (ticks.Count > 0)
                    {
                        last = (double)ticks[ticks.Count - 1];
                    }
                    if ((dataMin - last) > interval)
                    {
                        last += interval;
                        if (((dataMin - dataMax) / (last - dataMax)) <= 0.95238095238095233)
                        {
                            ticks.RemoveAt(ticks.Count - 1);
                        }
                    }
                    else if (((dataMin - dataMax) / (last - dataMax)) > 0.95238095238095233)
                    {
                        value = Utilities.MathHelper.HTaooqeMH(last - interval, digits);
                        ticks.Add(value);
                    }
                }
            }
            // Drops an outer tick that sits a full interval or more beyond the data on either end.
            // It only does this when the axis may extend on that side and more than three ticks
            // remain, so at least three ticks always survive. A tick at zero is never trimmed.
            if (ticks.Count >= 2)
            {
                if ((trimEdges || HasSpecialChartType(area)) && (((double)ticks[0]) >= (dataMax + interval)) && (((double)ticks[0]) != 0.0))
                {
                    if (extendUpper && (ticks.Count > 3))
                    {
                        ticks.RemoveAt(0);
                    }
                }
                if ((trimEdges || HasSpecialChartType(area)) && (((double)ticks[ticks.Count - 1]) <= (dataMin - interval)) && (((double)ticks[ticks.Count - 1]) != 0.0))
                {
                    if (extendLower && (ticks.Count > 3))
                    {
                        ticks.RemoveAt(ticks.Count - 1);
                    }
                }
            }
        }

        /// <summary>
        /// Fills the labels for a category axis and numbers the X values of the points from 1.
        /// Blank chart types, scatter-only axes and date categories each go to their own path and
        /// return early. Otherwise the axis is fixed to the range 1..N with a major unit of 1.
        /// </summary>
        internal static void PopulateAxisLabels(RenderTargets.RenderContext context, ChartAxisModel.Axis2 axis, ArrayList labels, Rectangle bounds, ChartEnums.ChartType2 chartType, ChartSeriesLists.ChartSeriesList seriesList, bool autoFit)
        {
            if (Resources2.FeatureFlags.iew(10180))
            {
                labels.Clear();
                ChartRenderModels.ChartModel area = axis.GetChart();
                int pointCount = GetMaxPointCount(seriesList.GetDataSeries());
                if (IsBlankChartType(chartType) && !axis.HasMixedSeries)
                {
                    double minimum;
                    double maximum;
                    // For a Bubble chart whose combined range is 0..0, the major unit is forced to
                    // 1 so that the scale computed later has a non-zero step.
                    GetStackedRange(seriesList.GetDataSeries(), out minimum, out maximum, axis);
                    if (chartType == ChartEnums.ChartType2.Bubble && minimum == 0.0 && maximum == 0.0)
                    {
                        axis.MajorUnit = 1.0;
                    }
                    // Each series with an empty value range gets its points renumbered 1..n, so
                    // that later placement has positions to use.
                    for (int index = 0; index < seriesList.Count; index++)
                    {
                        K4Ld4pbvwoO4Bpf2Sna.ChartSeries series = seriesList.GetSeries(index);
                        double seriesMin;
                        double seriesMax;
                        ChartSeriesLists.ChartSeriesList single = new ChartSeriesLists.ChartSeriesList(area);
                        single.Add(series);
                        GetStackedRange(single.GetDataSeries(), out seriesMin, out seriesMax, axis);
                        if (seriesMin == 0.0 && seriesMax == 0.0)
                        {
                            SeriesDataPoints.DataPointCollection points = series.method_9();
                            for (int pointIndex = 0; pointIndex < points.Count; pointIndex++)
                            {
                                points[pointIndex].XValue = pointIndex + 1;
                            }
                        }
                    }
                    // The range is computed again after the renumbering, so the scale uses the
                    // updated X values.
                    bool hasRange = GetStackedRange(seriesList.GetDataSeries(), out minimum, out maximum, axis);
                    ApplyAxisScale(context, axis, maximum, minimum, hasRange, labels, chartType, bounds, true, seriesList.GetSeries(0));
                    return;
                }
                ChartSeriesLists.ChartSeriesList scatterSeries = new ChartSeriesLists.ChartSeriesList(area);
                ChartSeriesLists.ChartSeriesList otherSeries = new ChartSeriesLists.ChartSeriesList(area);
                double scatterMax = 0.0;
                if (axis.HasMixedSeries)
                {
                    foreach (K4Ld4pbvwoO4Bpf2Sna.ChartSeries series in seriesList)
                    {
                        if (series.method_22() == ChartEnums.ChartType2.Scatter)
                        {
                            scatterSeries.Add(series);
                        }
                        else
                        {
                            otherSeries.Add(series);
                        }
                    }
                    double scatterMin;
                    bool hasScatterRange = GetStackedRange(scatterSeries.GetDataSeries(), out scatterMin, out scatterMax, axis);
                    // Rounded up so that the numbering loop and MaxValue below run to a whole
                    // point index.
                    scatterMax = Math.Ceiling(scatterMax);
                    if (axis.GetNumberFormat() == Resources2.FeatureFlags.IUuZohKNx(253814))
                    {
                        ApplyAxisScale(context, axis, scatterMax, scatterMin, hasScatterRange, labels, ChartEnums.ChartType2.Scatter, bounds, true, scatterSeries.GetSeries(0));
                        return;
                    }
                }
                else
                {
                    otherSeries = seriesList;
                }
                UpdateCategoryType(axis);
                if (axis.CategoryType == AxisKind.AxisCategoryType.DateTime)
                {
                    PopulateDateAxis(context, axis, bounds, chartType, otherSeries, autoFit);
                    return;
                }
                ArrayList items;
                // The axis kind picks which category list of the area is used. The same selection
                // appears in UpdateCategoryType, CanUseCategoryAxis and PopulateDateAxis.
                if (((int)axis.GetPosition()) == 0)
                {
                    items = area.method_7().GetPrimaryCategories();
                }
                else
                {
                    items = area.method_7().GetSecondaryCategories();
                }
                if (items.Count > 0)
                {
                    bool hasStrings = HasStringLabels(items);
                    for (int index = 0; index < items.Count; index++)
                    {
                        // Labels past the longest series are skipped, so there are never more
                        // labels than points.
                        if (index >= pointCount)
                        {
                            break;
                        }
                        Trees.DataPoint item = (Trees.DataPoint)items[index];
                        // When the categories include text, date-formatted items are rendered as
                        // strings. This keeps every label on the axis a string rather than a mix
                        // of numbers and text.
                        if (item.IsVisible() && hasStrings)
                        {
                            DateTime date = Utilities.MathHelper.rGUjtJYYI(Convert.ToDouble(item.GetValue()), area.IsDate1904());
                            string text = Localization.ResourceLookup.LookupString(area.GetFormatSettings(), date, item.GetName());
                            labels.Add(text);
                        }
                        else
                        {
                            labels.Add(item.GetValue());
                        }
                    }
                    for (int seriesIndex = 0; seriesIndex < otherSeries.Count; seriesIndex++)
                    {
                        K4Ld4pbvwoO4Bpf2Sna.ChartSeries series = otherSeries.GetSeries(seriesIndex);
                        for (int pointIndex = 0; pointIndex < series.method_9().Count; pointIndex++)
                        {
                            series.method_9().dSJN7OMu2(pointIndex).XValue = pointIndex + 1;
                        }
                    }
                }
                else if (chartType == ChartEnums.ChartType2.Waterfall)
                {
                    // Indexes series 0 without checking, so this branch needs at least one series.
                    // The generated items are written back into the area's category list.
                    for (int number = 1; number <= otherSeries[0].Points.Count; number++)
                    {
                        labels.Add(Convert.ToDouble(number));
                        Trees.DataPoint item = new Trees.DataPoint(null, number);
                        items.Add(item);
                    }
                }
                else
                {
                    for (int number = 1; number <= pointCount; number++)
                    {
                        labels.Add(Convert.ToDouble(number));
                        Trees.DataPoint item = new Trees.DataPoint(null, number);
                        items.Add(item);
                    }
                    if (axis.HasMixedSeries)
                    {
                        // Adds labels past the last point up to the rounded scatter maximum, so
                        // that scatter points with larger X values still land on a labelled slot.
                        for (int number = pointCount + 1; number <= scatterMax; number++)
                        {
                            labels.Add(Convert.ToDouble(number));
                            Trees.DataPoint item = new Trees.DataPoint(null, number);
                            items.Add(item);
                        }
                    }
                    for (int seriesIndex = 0; seriesIndex < otherSeries.Count; seriesIndex++)
                    {
                        K4Ld4pbvwoO4Bpf2Sna.ChartSeries series = otherSeries.GetSeries(seriesIndex);
                        for (int pointIndex = 0; pointIndex < series.method_9().Count; pointIndex++)
                        {
                            series.method_9().dSJN7OMu2(pointIndex).XValue = pointIndex + 1;
                        }
                    }
                }
                if (axis.HasMixedSeries)
                {
                    axis.MinValue = 1.0;
                    // The range covers whichever is larger, the point count or the scatter extent.
                    // With 5 points and a scatter maximum of 8, the range is 1..8.
                    axis.MaxValue = (pointCount > scatterMax) ? pointCount : scatterMax;
                }
                else
                {
                    axis.MinValue = 1.0;
                    axis.MaxValue = pointCount;
                }
                axis.MajorUnit = 1.0;
                axis.MinorUnit = axis.MajorUnit / 2.0;
            }
        }

        /// <summary>
        /// Returns true if any category item is null or a string. A null counts as text here.
        /// </summary>
        private static bool HasStringLabels(ArrayList items)
        {
            for (int index = 0; index < items.Count; index++)
            {
                Trees.DataPoint item = (Trees.DataPoint)items[index];
                if (item.GetValue() == null)
                {
                    return true;
                }
                if (Type.GetTypeCode(item.GetValue().GetType()) == TypeCode.String)
                {
                    return true;
                }
            }
            return false;
        }

        private static void UpdateCategoryType(ChartAxisModel.Axis2 axis)
        {
            if (Resources2.FeatureFlags.iew(10184))
            {
                ChartRenderModels.ChartModel area = axis.GetChart();
                ArrayList items;
                ArrayList[] groups;
                if (((int)axis.GetPosition()) == 0)
                {
                    items = area.method_7().GetPrimaryCategories();
                    groups = area.method_7().GetPrimaryCategoryLevels();
                }
                else
                {
                    items = area.method_7().GetSecondaryCategories();
                    groups = area.method_7().GetSecondaryCategoryLevels();
                }
                // Grouped (multi-level) categories leave the category type as it is.
                if (groups != null)
                {
                    return;
                }
                if (items.Count == 0)
                {
                    return;
                }
                bool isDate = HasDateCategories(items, axis.CategoryType);
                // Auto is only ever promoted to DateTime. An explicit DateTime axis whose items
                // are not dates falls back to Text.
                if (axis.CategoryType == AxisKind.AxisCategoryType.Auto)
                {
                    if (!isDate)
                    {
                        return;
                    }
                    axis.CategoryType = AxisKind.AxisCategoryType.DateTime;
                    return;
                }
                if (!isDate && (items.Count > 0))
                {
                    axis.CategoryType = AxisKind.AxisCategoryType.Text;
                }
            }
        }

        private static bool IsDateText(string format)
        {
            if (format == null)
            {
                return false;
            }
            format = format.ToLower();
            if ((format.IndexOf(Resources2.FeatureFlags.IUuZohKNx(253828)) == -1) && (format.IndexOf(Resources2.FeatureFlags.IUuZohKNx(253834)) == -1))
            {
                return (format.IndexOf(Resources2.FeatureFlags.IUuZohKNx(253840)) != -1) && (format.IndexOf(Resources2.FeatureFlags.IUuZohKNx(253846)) == -1) && (format.IndexOf(Resources2.FeatureFlags.IUuZohKNx(253852)) == -1);
            }
            return true;
        }

        /// <summary>
        /// When the flag check is true, items and groups stay null and are passed straight into
        /// HasDateCategories.
        /// </summary>
        private static bool CanUseCategoryAxis(ChartAxisModel.Axis2 axis)
        {
            ArrayList items = null;
            ArrayList[] groups = null;
            if (!Resources2.FeatureFlags.iew(10188))
            {
                if (axis.CategoryType == AxisKind.AxisCategoryType.Text)
                {
                    return false;
                }
                ChartRenderModels.ChartModel area = axis.GetChart();
                if (((int)axis.GetPosition()) == 0)
                {
                    items = area.method_7().GetPrimaryCategories();
                    groups = area.method_7().GetPrimaryCategoryLevels();
                }
                else
                {
                    items = area.method_7().GetSecondaryCategories();
                    groups = area.method_7().GetSecondaryCategoryLevels();
                }
            }
            if (groups != null)
            {
                return false;
            }
            bool isDate = HasDateCategories(items, axis.CategoryType);
            if (axis.CategoryType == AxisKind.AxisCategoryType.Auto)
            {
                return isDate;
            }
            if (!isDate && (items.Count > 0))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Requires the first item to carry a date format or the axis to already be DateTime. After
        /// that, every non-skipped item must be a Boolean, Int32, Double or DateTime value. Skipped
        /// items are ones flagged by IsLocked or equal to the marker string. If every item is
        /// skipped, the result is false.
        /// </summary>
        private static bool HasDateCategories(ArrayList items, AxisKind.AxisCategoryType categoryType)
        {
            if (Resources2.FeatureFlags.iew(10192))
            {
                return false;
            }
            if (items.Count <= 0)
            {
                return false;
            }
            Trees.DataPoint first = (Trees.DataPoint)items[0];
            if ((!first.IsVisible() || !IsDateText(first.GetName())) && (categoryType != AxisKind.AxisCategoryType.DateTime))
            {
                return false;
            }
            bool allValid = true;
            bool allBlank = true;
            for (int index = 0; index < items.Count; index++)
            {
                Trees.DataPoint item = (Trees.DataPoint)items[index];
                if (item.IsLocked() || ((item.GetValue() != null) && item.GetValue().ToString().Equals(Resources2.FeatureFlags.IUuZohKNx(253858))))
                {
                    continue;
                }
                allBlank = false;
                // The right side compares with a string argument. A boxed value that is not a
                // string never equals it, so it cannot match here.
                if ((item.GetValue() == null) || item.GetValue().Equals(""))
                {
                    allValid = false;
                    break;
                }
                bool isValueType = false;
                switch (Type.GetTypeCode(item.GetValue().GetType()))
                {
                    case TypeCode.Boolean:
                    case TypeCode.Int32:
                    case TypeCode.Double:
                    case TypeCode.DateTime:
                        isValueType = true;
                        break;
                }
                if (!isValueType)
                {
                    allValid = false;
                    break;
                }
            }
            return allValid && !allBlank;
        }

        private static bool IsDateChartType(ChartEnums.ChartType2 chartType)
        {
            switch (chartType)
            {
                case ChartEnums.ChartType2.Line:
                case ChartEnums.ChartType2.Spline:
                case ChartEnums.ChartType2.StepLine:
                case ChartEnums.ChartType2.Area:
                case ChartEnums.ChartType2.SplineArea:
                case ChartEnums.ChartType2.StepArea:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Turns the categories into day-based tick indexes, sets the axis range and base unit from
        /// the sorted indexes, then lays out major ticks from min to max.
        /// </summary>
        private static void PopulateDateAxis(RenderTargets.RenderContext context, ChartAxisModel.Axis2 axis, Rectangle bounds, ChartEnums.ChartType2 chartType, ChartSeriesLists.ChartSeriesList seriesList, bool autoFit)
        {
            if (Resources2.FeatureFlags.iew(10196))
            {
                ChartRenderModels.ChartModel area = axis.GetChart();
                ArrayList ticks = axis.Values;
                ArrayList items;
                if (((int)axis.GetPosition()) == 0)
                {
                    items = area.method_7().GetPrimaryCategories();
                }
                else
                {
                    items = area.method_7().GetSecondaryCategories();
                }
                int pointCount = GetMaxPointCount(seriesList.GetDataSeries());
                bool useIndex = false;
                if (items.Count == 0)
                {
                    useIndex = true;
                }
                ArrayList values = new ArrayList();
                if (items.Count > 0)
                {
                    // Extra categories beyond the longest series are removed from the shared list
                    // itself, not from a copy.
                    while (items.Count > pointCount)
                    {
                        items.RemoveAt(items.Count - 1);
                    }
                    for (int index = 0; index < items.Count; index++)
                    {
                        Options.IAxisValue value = (Options.IAxisValue)items[index];
                        if ((value.GetValue() != null) && value.GetValue().ToString().Equals(Resources2.FeatureFlags.IUuZohKNx(253870)))
                        {
                            // Marker items are removed in place. The index is stepped back so that
                            // the next item is not skipped.
                            items.RemoveAt(index);
                            index--;
                        }
                        else
                        {
                            int tick = ToTickIndex(value.GetValue(), axis.GetChart().IsDate1904());
                            if (tick >= 0)
                            {
                                values.Add(tick);
                            }
                            else if (!value.IsLocked())
                            {
                                useIndex = true;
                                values.Clear();
                                items.Clear();
                                break;
                            }
                        }
                    }
                }
                if (useIndex)
                {
                    string format = "";
                    if (axis.BaseUnitScale == DateAxisUnits.DateAxisUnit.Days)
                    {
                        format = Resources2.FeatureFlags.IUuZohKNx(253882);
                    }
                    else if (axis.BaseUnitScale == DateAxisUnits.DateAxisUnit.Months)
                    {
                        format = Resources2.FeatureFlags.IUuZohKNx(253902);
                    }
                    else
                    {
                        format = Resources2.FeatureFlags.IUuZohKNx(253918);
                    }
                    for (int number = 1; number <= pointCount; number++)
                    {
                        Trees.DataPoint item = new Trees.DataPoint(null, number);
                        item.SetEnabled(false);
                        item.SetName(format);
                        items.Add(item);
                        values.Add(number);
                    }
                }
                for (int seriesIndex = 0; seriesIndex < seriesList.Count; seriesIndex++)
                {
                    K4Ld4pbvwoO4Bpf2Sna.ChartSeries series = seriesList.GetSeries(seriesIndex);
                    // Runs to the item count rather than the series length. A series with fewer
                    // points returns null for the missing positions, and those are skipped.
                    for (int pointIndex = 0; pointIndex < items.Count; pointIndex++)
                    {
                        ChartDataPoints.DataPoint point = series.method_9().dSJN7OMu2(pointIndex);
                        if (point != null)
                        {
                            Trees.DataPoint category = (Trees.DataPoint)items[pointIndex];
                            int tick = ToTickIndex(category.GetValue(), axis.GetChart().IsDate1904());
                            point.XValue = tick;
                        }
                    }
                }
                ArrayList sorted = new ArrayList();
                sorted.AddRange(values);
                sorted.Sort();
                if (axis.IsMaxAuto() && sorted.Count > 0)
                {
                    // Reads the last entry here and sorted[0] below; with no tick collected both
                    // ends are left as they are.
                    axis.MaxValue = AxisRenderer.AlignToUnit(axis.BaseUnitScale, (int)sorted[sorted.Count - 1], area.IsDate1904());
                }
                if (axis.IsMinAuto() && sorted.Count > 0)
                {
                    axis.MinValue = AxisRenderer.AlignToUnit(axis.BaseUnitScale, (int)sorted[0], area.IsDate1904());
                }
                if (axis.GetAutoScale())
                {
                    DateAxisUnits.DateAxisUnit baseUnitScale = GetDateUnitScale(sorted, area.IsDate1904());
                    axis.BaseUnitScale = baseUnitScale;
                }
                AutoFitAxisUnits(context, axis, bounds, chartType, autoFit, useIndex);
                int minimum = (int)axis.MinValue;
                int maximum = (int)axis.MaxValue;
                ticks.Clear();
                // The first tick is always the minimum. Each next tick comes from the major unit,
                // and ticks are added while they stay at or below the maximum.
                ticks.Add(minimum);
                int current = AxisRenderer.AddUnits(axis.BaseUnitScale, axis.MajorUnitScale, (int)axis.MajorUnit, minimum, area.IsDate1904());
                while ((maximum - current) >= 0)
                {
                    ticks.Add(current);
                    current = AxisRenderer.AddUnits(axis.BaseUnitScale, axis.MajorUnitScale, (int)axis.MajorUnit, current, area.IsDate1904());
                }
            }
        }

        /// <summary>
        /// Starts at Years and narrows the scale. If any neighbouring pair lies closer than the gap
        /// in days, the result is Days. Otherwise, if any pair lies less than a year apart, the
        /// result is Months. The values must be sorted ascending.
        /// </summary>
        private static DateAxisUnits.DateAxisUnit GetDateUnitScale(IList values, bool dateMode)
        {
            DateAxisUnits.DateAxisUnit scale;
            int gapDays;
            int index;
            if (Resources2.FeatureFlags.iew(10200))
            {
                scale = default(DateAxisUnits.DateAxisUnit);
                gapDays = 0;
                index = 1;
            }
            else
            {
                scale = DateAxisUnits.DateAxisUnit.Years;
                gapDays = 28;
                index = 0;
            }
            for (; index < (values.Count - 1); index++)
            {
                DateTime time = AxisRenderer.SerialToDate((int)values[index], dateMode);
                DateTime time2 = AxisRenderer.SerialToDate((int)values[index + 1], dateMode);
                if (time.AddDays((double)gapDays) > time2)
                {
                    scale = DateAxisUnits.DateAxisUnit.Days;
                }
                else if ((time.AddYears(1) > time2) && (scale == DateAxisUnits.DateAxisUnit.Years))
                {
                    scale = DateAxisUnits.DateAxisUnit.Months;
                }
            }
            return scale;
        }

        [Attributes.MarkerAttribute(true)]
        internal static int ToTickIndex(object value, bool dateMode)
        {
            // -10000 marks a value that could not be converted. PopulateDateAxis treats any
            // negative result as not a date.
            int invalid = -10000;
            if (value == null)
            {
                return invalid;
            }
            switch (Type.GetTypeCode(value.GetType()))
            {
                case TypeCode.String:
                    return Utilities.MathHelper.PdrbZCdJx(value, invalid);

                case TypeCode.DateTime:
                    {
                        DateTime time = Convert.ToDateTime(value);
                        return AxisRenderer.DateToSerial(time, dateMode);
                    }
                case TypeCode.Boolean:
                case TypeCode.Int32:
                case TypeCode.Double:
                    // Convert.ToInt32 rounds a Double to the nearest integer, with halves going to
                    // the even neighbour, so 2.5 becomes 2 and 3.5 becomes 4. A Boolean becomes 0
                    // or 1.
                    return Convert.ToInt32(value);
            }
            return Utilities.MathHelper.PdrbZCdJx(value, invalid);
        }
    }
}
