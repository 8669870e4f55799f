using System;
using System.Windows.Forms;
using System.Drawing;
using System.Security.AccessControl;
using System.Xml;
using System.Text;
using System.Collections;
using ChartSeriesLists;
using SeriesDataPoints;
using HighLowLineSet = ChartLineFormats.ChartLineFormat;
using ChartDataPoints;
using FormattingMode = ChartFormattingModes.FormattingMode;
using SeriesAxisGroups;
using ErrorBarEnds;
namespace ChartAreaLayout {
    internal partial struct AxisLayoutHelper {		
        /// <summary>
        /// This maps each stored chart type onto a smaller set of render types. Later styling and
        /// axis code switches on that render type, not on the stored type.
        /// </summary>
        private static void NormalizePointTypes(ChartSeriesList seriesCollection) {
            if (Resources2.FeatureFlags.IsEnabled(10028)) {
                foreach (K4Ld4pbvwoO4Bpf2Sna.ChartSeries series in seriesCollection) {
                    // The stored type is copied first as the default. Any type without a case
                    // below, such as LineWithMarkers or the stock types, keeps its own type as the
                    // render type.
                    series.SetRenderType(series.Type);
                    switch (series.Type) {
                        case ChartEnums.ChartType2.Line: {
                            series.SetRenderType(ChartEnums.ChartType2.Line);
                            break;
                        }
                        case ChartEnums.ChartType2.LineStacked: {
                            series.SetRenderType(ChartEnums.ChartType2.LineStacked);
                            break;
                        }
                        case ChartEnums.ChartType2.LinePercentStacked: {
                            series.SetRenderType(ChartEnums.ChartType2.LinePercentStacked);
                            break;
                        }
                        case ChartEnums.ChartType2.Bubble:
                        case ChartEnums.ChartType2.Bubble3D: {
                            series.SetRenderType(ChartEnums.ChartType2.Bubble);
                            break;
                        }
                        case ChartEnums.ChartType2.Area: {
                            series.SetRenderType(ChartEnums.ChartType2.Area);
                            break;
                        }
                        case ChartEnums.ChartType2.AreaStacked: {
                            series.SetRenderType(ChartEnums.ChartType2.AreaStacked);
                            break;
                        }
                        case ChartEnums.ChartType2.Column3DClustered:
                        case ChartEnums.ChartType2.ColumnClustered:
                        case ChartEnums.ChartType2.CylinderClustered:
                        case ChartEnums.ChartType2.ConeClustered: {
                            series.SetRenderType(ChartEnums.ChartType2.ColumnClustered);
                            break;
                        }
                        case ChartEnums.ChartType2.Column3DStacked:
                        case ChartEnums.ChartType2.ColumnStacked:
                        case ChartEnums.ChartType2.CylinderStacked:
                        case ChartEnums.ChartType2.ConeStacked: {
                            series.SetRenderType(ChartEnums.ChartType2.ColumnStacked);
                            break;
                        }
                        case ChartEnums.ChartType2.Column3DPercentStacked:
                        case ChartEnums.ChartType2.ColumnPercentStacked:
                        case ChartEnums.ChartType2.CylinderPercentStacked:
                        case ChartEnums.ChartType2.ConePercentStacked: {
                            series.SetRenderType(ChartEnums.ChartType2.ColumnPercentStacked);
                            break;
                        }
                        case ChartEnums.ChartType2.Doughnut:
                        case ChartEnums.ChartType2.DoughnutExploded:
                        case ChartEnums.ChartType2.Doughnut3D: {
                            series.SetRenderType(ChartEnums.ChartType2.Doughnut);
                            break;
                        }
                        case ChartEnums.ChartType2.Pie:
                        case ChartEnums.ChartType2.PieExploded:
                        case ChartEnums.ChartType2.Pie3D:
                        case ChartEnums.ChartType2.Pie3DExploded:
                        case ChartEnums.ChartType2.PieOfPie: {
                            series.SetRenderType(ChartEnums.ChartType2.Pie);
                            break;
                        }
                        case ChartEnums.ChartType2.Radar:
                        case ChartEnums.ChartType2.RadarWithMarkers: {
                            series.SetRenderType(ChartEnums.ChartType2.Radar);
                            break;
                        }
                        case ChartEnums.ChartType2.RadarFilled: {
                            series.SetRenderType(ChartEnums.ChartType2.RadarFilled);
                            break;
                        }
                        case ChartEnums.ChartType2.Scatter:
                        case ChartEnums.ChartType2.ScatterWithLines:
                        case ChartEnums.ChartType2.ScatterWithLinesNoMarkers:
                        case ChartEnums.ChartType2.ScatterSmooth:
                        case ChartEnums.ChartType2.ScatterSmoothNoMarkers: {
                            series.SetRenderType(ChartEnums.ChartType2.Scatter);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Radar, pie and doughnut series hide the data table and strip the axis titles and
        /// formatting on the axis group that the series belongs to. The category axis flags are
        /// then worked out afterwards.
        /// </summary>
        private static void ApplyAxisPlacement(ChartRenderModels.ChartModel chartArea, ChartSeriesList primarySeries, ChartSeriesList secondarySeries) {
            if (Resources2.FeatureFlags.IsEnabled(10032)) return;
            ChartSeriesList allSeries = chartArea.GetSeriesCollection();
            foreach (K4Ld4pbvwoO4Bpf2Sna.ChartSeries series in allSeries) {
                // Every render type except Scatter and Bubble gets plus-only error bars. Scatter
                // and bubble keep whatever display type they already had.
                if (series.GetRenderType() != ChartEnums.ChartType2.Scatter && series.GetRenderType() != ChartEnums.ChartType2.Bubble) series.GetErrorBars().DisplayType = ErrorBarEndKind.Plus;
                switch (series.GetRenderType()) {
                    case ChartEnums.ChartType2.Radar:
                    case ChartEnums.ChartType2.RadarFilled: {
                        chartArea.IsDataTableShown = false;
                        if (series.GetAxisGroup() == AxisGroup.Primary) {
                            chartArea.GetCategoryAxis().CategoryType = AxisKind.AxisCategoryType.CategoryScale;
                            chartArea.GetCategoryAxis().GetTitle().Text = "";
                            chartArea.GetValueAxis().GetTitle().Text = "";
                            chartArea.GetCategoryAxis().GetLine().Formatting = FormattingMode.None;
                            chartArea.GetCategoryAxis().GetGridLines().Formatting = FormattingMode.None;
                        }
                        else {
                            chartArea.GetSecondaryCategoryAxis().CategoryType = AxisKind.AxisCategoryType.CategoryScale;
                            chartArea.GetSecondaryCategoryAxis().GetTitle().Text = "";
                            chartArea.GetSecondaryValueAxis().GetTitle().Text = "";
                            chartArea.GetSecondaryCategoryAxis().GetLine().Formatting = FormattingMode.None;
                            chartArea.GetSecondaryCategoryAxis().GetGridLines().Formatting = FormattingMode.None;
                        }
                        break;
                    }
                    case ChartEnums.ChartType2.Doughnut:
                    case ChartEnums.ChartType2.Pie: {
                        // Colour variation is switched on only when the series still has the
                        // default setting. A value the user set explicitly is left alone.
                        if (series.HasVaryColorsDefault()) series.IsColorVaried = true;
                        chartArea.IsDataTableShown = false;
                        if (series.GetAxisGroup() == AxisGroup.Primary) {
                            chartArea.GetCategoryAxis().IsVisible = false;
                            chartArea.GetCategoryAxis().GetTitle().Text = "";
                            chartArea.GetValueAxis().IsVisible = false;
                            chartArea.GetValueAxis().GetTitle().Text = "";
                            chartArea.GetCategoryAxis().GetLine().Formatting = FormattingMode.None;
                            chartArea.GetCategoryAxis().GetGridLines().Formatting = FormattingMode.None;
                            chartArea.GetValueAxis().GetLine().Formatting = FormattingMode.None;
                            chartArea.GetValueAxis().GetGridLines().Formatting = FormattingMode.None;
                        }
                        else {
                            chartArea.GetSecondaryCategoryAxis().IsVisible = false;
                            chartArea.GetSecondaryCategoryAxis().GetTitle().Text = "";
                            chartArea.GetSecondaryValueAxis().IsVisible = false;
                            chartArea.GetSecondaryValueAxis().GetTitle().Text = "";
                            chartArea.GetSecondaryCategoryAxis().GetLine().Formatting = FormattingMode.None;
                            chartArea.GetSecondaryCategoryAxis().GetGridLines().Formatting = FormattingMode.None;
                            chartArea.GetSecondaryValueAxis().GetLine().Formatting = FormattingMode.None;
                            chartArea.GetSecondaryValueAxis().GetGridLines().Formatting = FormattingMode.None;
                        }
                        break;
                    }
                    // RadarWithMarkers has no case in NormalizePointTypes, so GetRenderType can
                    // still return it. It is matched here so that it is explicitly left untouched.
                    case ChartEnums.ChartType2.RadarWithMarkers: {
                        break;
                    }
                }
            }
            // A shared category axis takes its flags from all series together. The secondary axis
            // then copies the same values so that both stay in step.
            if (chartArea.GetCategoryAxis().IsShared) {
                SetAxisFlags(allSeries, chartArea.GetCategoryAxis());
                chartArea.GetSecondaryCategoryAxis().HasScatterOverlay = chartArea.GetCategoryAxis().HasScatterOverlay;
                chartArea.GetSecondaryCategoryAxis().AxisBetweenCategories = chartArea.GetCategoryAxis().AxisBetweenCategories;
                return;
            }
            SetAxisFlags(primarySeries, chartArea.GetCategoryAxis());
            SetAxisFlags(secondarySeries, chartArea.GetSecondaryCategoryAxis());
        }

        /// <summary>
        /// An axis that carries only scatter series stops placing the axis between categories. An
        /// axis that mixes scatter with other types is marked as having a scatter overlay.
        /// </summary>
        private static void SetAxisFlags(ChartSeriesList seriesCollection, ChartAxisModel.Axis2 axis) {
            bool hasScatter;
            bool hasOther;
            hasScatter = false;
            hasOther = false;
            foreach (K4Ld4pbvwoO4Bpf2Sna.ChartSeries series in seriesCollection) if (series.GetRenderType() == ChartEnums.ChartType2.Scatter) hasScatter = true; else hasOther = true;
            // These flags are only ever set, never cleared. Values left from an earlier pass stay
            // in place.
            if (hasScatter && !hasOther) axis.AxisBetweenCategories = false;
            if (hasScatter) {
                if (hasOther) axis.HasScatterOverlay = true;
            }
        }

        private static void SetElementWidth(HighLowLineSet line, int width) {
            // Only lines with custom formatting get a width. Lines under automatic or no
            // formatting keep the widths they already have.
            if (line.Formatting != FormattingMode.Custom) return;
            ElementLayout layout = line.GetLayout();
            layout.Width = width;
        }

        /// <summary>
        /// Colours come from the style palette, indexed by the series' own index rather than by the
        /// loop position. The palette is sized by GetColorCount, so every series index has to fall
        /// inside it.
        /// </summary>
        internal static void ColorSeries(ChartRenderModels.ChartModel chartArea) {
            if (Resources2.FeatureFlags.IsEnabled(10036)) return;
            ChartSeriesList seriesCollection = chartArea.GetSeriesCollection();
            int seriesCount = seriesCollection.Count;
            System.Drawing.Color[] seriesColors = chartArea.GetChart().GetTheme().GetStyleColors(chartArea.GetStyle(), seriesCollection.GetColorCount());
            System.Drawing.Color accentColor = chartArea.GetChart().GetTheme().GetThemeColor(Resources2.FeatureFlags.GetString(253366));
            System.Drawing.Color shadeBaseColor = chartArea.GetChart().GetTheme().GetThemeColor(Resources2.FeatureFlags.GetString(253376));
            for (int seriesIndex = 0; seriesIndex < seriesCount; seriesIndex++) {
                K4Ld4pbvwoO4Bpf2Sna.ChartSeries series = seriesCollection.GetAt(seriesIndex);
                int colorIndex = series.GetIndex();
                System.Drawing.Color areaColor = seriesColors[colorIndex];
                System.Drawing.Color lineColor = seriesColors[colorIndex];
                System.Drawing.Color markerColor = lineColor;
                series.GetArea().SetColor(areaColor);
                if (series.IsLineType()) {
                    series.GetLine().SetColor(lineColor);
                    // Line series set the width from the style band: styles 1–8 get 3, 9–24 get 5,
                    // 25–32 get 7, and 33–48 get 5. Any style above 48 keeps the existing width.
                    if (chartArea.GetStyle() <= 8) {
                        SetElementWidth(series.GetLine(), 3);
                    }
                    else if (chartArea.GetStyle() <= 24) {
                        SetElementWidth(series.GetLine(), 5);
                    }
                    else if (chartArea.GetStyle() <= 32) {
                        SetElementWidth(series.GetLine(), 7);
                    }
                    else if (chartArea.GetStyle() <= 48) {
                        SetElementWidth(series.GetLine(), 5);
                    }
                }
                else {
                    // Outline colour on non-line series depends on the style. Styles 9–16 use a
                    // balanced accent, 33 a shaded colour, 34 a tinted series colour, and 35–40 a
                    // tinted accent colour numbered 1–6.
                    if (chartArea.GetStyle() >= 9 && chartArea.GetStyle() <= 16) {
                        series.GetLine().SetColor(System.Drawing.Color.FromArgb(255, BalanceColorChannels(accentColor)));
                        SetElementWidth(series.GetLine(), 1);
                    }
                    else if (chartArea.GetStyle() == 33) {
                        System.Drawing.Color shadedColor = chartArea.GetChart().GetTheme().Shade(shadeBaseColor, 0.925);
                        // Alpha is forced to 255, so the outline stays opaque no matter what alpha
                        // Shade returns.
                        shadedColor = System.Drawing.Color.FromArgb(255, shadedColor);
                        series.GetLine().SetColor(shadedColor);
                        SetElementWidth(series.GetLine(), 1);
                    }
                    else if (chartArea.GetStyle() == 34) {
                        System.Drawing.Color tintedColor = chartArea.GetChart().GetTheme().Tint(lineColor, 0.5);
                        tintedColor = System.Drawing.Color.FromArgb(255, tintedColor);
                        series.GetLine().SetColor(tintedColor);
                        SetElementWidth(series.GetLine(), 1);
                    }
                    if (chartArea.GetStyle() >= 35 && chartArea.GetStyle() <= 40) {
                        // Styles 35 to 40 map to accent numbers 1 to 6, which are appended to the
                        // theme colour name.
                        int accentNumber = chartArea.GetStyle() - 34;
                        System.Drawing.Color accentLineColor = chartArea.GetChart().GetTheme().GetThemeColor(Resources2.FeatureFlags.GetString(253386) + accentNumber);
                        accentLineColor = chartArea.GetChart().GetTheme().Tint(accentLineColor, 0.5);
                        accentLineColor = System.Drawing.Color.FromArgb(255, accentLineColor);
                        series.GetLine().SetColor(accentLineColor);
                        SetElementWidth(series.GetLine(), 1);
                    }
                }
                if (series.IsLineType()) {
                    series.GetMarker().GetBorder().SetColor(markerColor);
                    if (chartArea.GetStyle() <= 8) series.GetMarker().SetSize(7);
                    else if (chartArea.GetStyle() <= 24) series.GetMarker().SetSize(9);
                    else if (chartArea.GetStyle() <= 32) series.GetMarker().SetSize(13);
                    else if (chartArea.GetStyle() <= 48) series.GetMarker().SetSize(9);
                    series.GetMarker().SetStyle(ChartRendering.LegendLayout.GetMarkerStyle(series, colorIndex));
                    switch (series.GetMarker().MarkerStyle) {
                        case ChartMarkerStyles.MarkerStyle.Star4:
                        case ChartMarkerStyles.MarkerStyle.Flower:
                        case ChartMarkerStyles.MarkerStyle.PentagonStar: {
                            // These three marker shapes get an empty fill, so only their border
                            // colour shows.
                            series.GetMarker().GetFill().SetColor(System.Drawing.Color.Empty);
                            break;
                        }
                        default: {
                            series.GetMarker().GetFill().SetColor(markerColor);
                            break;
                        }
                    }
                }
                DataPointCollection points = series.GetPoints();
                int pointCount = points.Count;
                // This is a second palette, sized by the number of points, used only when each
                // point gets its own colour.
                System.Drawing.Color[] pointColors = chartArea.GetChart().GetTheme().GetStyleColors(chartArea.GetStyle(), pointCount);
                bool isPieType;
                isPieType = false;
                // This checks the stored type, not the render type, so the pie test is independent
                // of NormalizePointTypes. Doughnut3D is in this list, but Pie3DExploded and
                // PieOfPie are matched as well.
                if (series.Type == ChartEnums.ChartType2.Pie || series.Type == ChartEnums.ChartType2.PieExploded || series.Type == ChartEnums.ChartType2.Doughnut3D || series.Type == ChartEnums.ChartType2.PieOfPie || series.Type == ChartEnums.ChartType2.Pie3DExploded || series.Type == ChartEnums.ChartType2.Pie3D || series.Type == ChartEnums.ChartType2.Doughnut || series.Type == ChartEnums.ChartType2.DoughnutExploded) isPieType = true;
                for (int pointIndex = 0; pointIndex < pointCount; pointIndex++) {
                    DataPoint point = points.GetPoint(pointIndex);
                    if (point != null) {
                        // Pie-family series vary the colour per point whenever IsColorVaried is
                        // set. Other types vary it only when the chart area holds a single series.
                        if ((isPieType && series.IsColorVaried) || (!isPieType && series.IsColorVaried && seriesCount == 1)) {
                                System.Drawing.Color pointAreaColor = pointColors[pointIndex];
                                System.Drawing.Color pointLineColor = pointColors[pointIndex];
                                System.Drawing.Color pointMarkerColor = pointLineColor;
                                point.GetArea().SetColor(pointAreaColor);
                                if (series.IsLineType()) {
                                    point.GetLine().SetColor(pointLineColor);
                                    if (chartArea.GetStyle() <= 8) {
                                        SetElementWidth(point.GetLine(), 3);
                                    }
                                    else if (chartArea.GetStyle() <= 24) {
                                        SetElementWidth(point.GetLine(), 5);
                                    }
                                    else if (chartArea.GetStyle() <= 32) {
                                        SetElementWidth(point.GetLine(), 7);
                                    }
                                    else if (chartArea.GetStyle() <= 48) {
                                        SetElementWidth(point.GetLine(), 5);
                                    }
                                }
                                else {
                                    if (chartArea.GetStyle() >= 9 && chartArea.GetStyle() <= 16) {
                                        point.GetLine().SetColor(System.Drawing.Color.FromArgb(255, BalanceColorChannels(accentColor)));
                                        SetElementWidth(point.GetLine(), 1);
                                    }
                                    else if (chartArea.GetStyle() == 33) {
                                        System.Drawing.Color shadedColor = chartArea.GetChart().GetTheme().Shade(shadeBaseColor, 0.925);
                                        shadedColor = System.Drawing.Color.FromArgb(255, shadedColor);
                                        point.GetLine().SetColor(shadedColor);
                                        SetElementWidth(point.GetLine(), 1);
                                    }
                                    else if (chartArea.GetStyle() == 34) {
                                        // This tints the series line colour, not the point colour,
                                        // so style 34 outlines match the series rather than the
                                        // point.
                                        System.Drawing.Color tintedColor = chartArea.GetChart().GetTheme().Tint(lineColor, 0.5);
                                        tintedColor = System.Drawing.Color.FromArgb(255, tintedColor);
                                        point.GetLine().SetColor(tintedColor);
                                        SetElementWidth(point.GetLine(), 1);
                                    }
                                    if (chartArea.GetStyle() >= 35 && chartArea.GetStyle() <= 40) {
                                        int accentNumber = chartArea.GetStyle() - 34;
                                        System.Drawing.Color accentLineColor = chartArea.GetChart().GetTheme().GetThemeColor(Resources2.FeatureFlags.GetString(253402) + accentNumber);
                                        accentLineColor = chartArea.GetChart().GetTheme().Tint(accentLineColor, 0.5);
                                        accentLineColor = System.Drawing.Color.FromArgb(255, accentLineColor);
                                        point.GetLine().SetColor(accentLineColor);
                                        SetElementWidth(point.GetLine(), 1);
                                    }
                                }
                                if (series.IsLineType()) {
                                    point.GetMarker().GetBorder().SetColor(pointMarkerColor);
                                    if (chartArea.GetStyle() <= 8) point.GetMarker().SetSize(7);
                                    else if (chartArea.GetStyle() <= 24) point.GetMarker().SetSize(9);
                                    else if (chartArea.GetStyle() <= 32) point.GetMarker().SetSize(13);
                                    else if (chartArea.GetStyle() <= 48) point.GetMarker().SetSize(9);
                                    // Per-point markers choose their style by point index. In the
                                    // branch without varied colours, the series index is used
                                    // instead, so every marker in the series shares one shape.
                                    point.GetMarker().SetStyle(ChartRendering.LegendLayout.GetMarkerStyle(series, pointIndex));
                                    switch (point.GetMarker().MarkerStyle) {
                                        case ChartMarkerStyles.MarkerStyle.Star4:
                                        case ChartMarkerStyles.MarkerStyle.Flower:
                                        case ChartMarkerStyles.MarkerStyle.PentagonStar: {
                                            point.GetMarker().GetFill().SetColor(System.Drawing.Color.Empty);
                                            break;
                                        }
                                        default: {
                                            point.GetMarker().GetFill().SetColor(pointMarkerColor);
                                            break;
                                        }
                                    }
                                }
                            }
                            else {
                                point.GetArea().SetColor(areaColor);
                                if (series.IsLineType()) {
                                    point.GetLine().SetColor(lineColor);
                                    if (chartArea.GetStyle() <= 8) {
                                        SetElementWidth(point.GetLine(), 3);
                                    }
                                    else if (chartArea.GetStyle() <= 24) {
                                        SetElementWidth(point.GetLine(), 5);
                                    }
                                    else if (chartArea.GetStyle() <= 32) {
                                        SetElementWidth(point.GetLine(), 7);
                                    }
                                    else if (chartArea.GetStyle() <= 48) {
                                        SetElementWidth(point.GetLine(), 5);
                                    }
                                }
                                else {
                                    if (chartArea.GetStyle() >= 9 && chartArea.GetStyle() <= 16) {
                                        point.GetLine().SetColor(System.Drawing.Color.FromArgb(255, BalanceColorChannels(accentColor)));
                                        SetElementWidth(point.GetLine(), 1);
                                    }
                                    else if (chartArea.GetStyle() == 33) {
                                        System.Drawing.Color shadedColor = chartArea.GetChart().GetTheme().Shade(shadeBaseColor, 0.925);
                                        shadedColor = System.Drawing.Color.FromArgb(255, shadedColor);
                                        point.GetLine().SetColor(shadedColor);
                                        SetElementWidth(point.GetLine(), 1);
                                    }
                                    else if (chartArea.GetStyle() == 34) {
                                        System.Drawing.Color tintedColor = chartArea.GetChart().GetTheme().Tint(lineColor, 0.5);
                                        tintedColor = System.Drawing.Color.FromArgb(255, tintedColor);
                                        point.GetLine().SetColor(tintedColor);
                                        SetElementWidth(point.GetLine(), 1);
                                    }
                                    if (chartArea.GetStyle() >= 35 && chartArea.GetStyle() <= 40) {
                                        int accentNumber = chartArea.GetStyle() - 34;
                                        System.Drawing.Color accentLineColor = chartArea.GetChart().GetTheme().GetThemeColor(Resources2.FeatureFlags.GetString(253418) + accentNumber);
                                        accentLineColor = chartArea.GetChart().GetTheme().Tint(accentLineColor, 0.5);
                                        accentLineColor = System.Drawing.Color.FromArgb(255, accentLineColor);
                                        point.GetLine().SetColor(accentLineColor);
                                        SetElementWidth(point.GetLine(), 1);
                                    }
                                }
                                if (series.IsLineType()) {
                                    point.GetMarker().GetBorder().SetColor(markerColor);
                                    if (chartArea.GetStyle() <= 8) point.GetMarker().SetSize(7);
                                    else if (chartArea.GetStyle() <= 24) point.GetMarker().SetSize(9);
                                    else if (chartArea.GetStyle() <= 32) point.GetMarker().SetSize(13);
                                    else if (chartArea.GetStyle() <= 48) point.GetMarker().SetSize(9);
                                    point.GetMarker().SetStyle(ChartRendering.LegendLayout.GetMarkerStyle(series, colorIndex));
                                    switch (point.GetMarker().MarkerStyle) {
                                        case ChartMarkerStyles.MarkerStyle.Star4:
                                        case ChartMarkerStyles.MarkerStyle.Flower:
                                        case ChartMarkerStyles.MarkerStyle.PentagonStar: {
                                            point.GetMarker().GetFill().SetColor(System.Drawing.Color.Empty);
                                            break;
                                        }
                                        default: {
                                            point.GetMarker().GetFill().SetColor(markerColor);
                                            break;
                                        }
                                    }
                                }
                            }
                    }
                }
            }
        }

        private static System.Drawing.Color BalanceColorChannels(System.Drawing.Color color) {
            SortableModels.NamedRank red;
            SortableModels.NamedRank green;
            SortableModels.NamedRank blue;
            red = new SortableModels.NamedRank(Resources2.FeatureFlags.GetString(253434), color.R);
            green = new SortableModels.NamedRank(Resources2.FeatureFlags.GetString(253440), color.G);
            blue = new SortableModels.NamedRank(Resources2.FeatureFlags.GetString(253446), color.B);
            // A colour with any zero channel is returned unchanged. Only colours with all three
            // channels non-zero are balanced.
            if (red.Rank != 0 && green.Rank != 0 && blue.Rank != 0) {
                System.Collections.ArrayList channels;
                SortableModels.NamedRank lowest;
                SortableModels.NamedRank middle;
                SortableModels.NamedRank highest;
                int minimum;
                int total;
                int scoreTotal;
                int steps;
                channels = new System.Collections.ArrayList();
                channels.Add(red);
                channels.Add(green);
                channels.Add(blue);
                // The sort orders channels by the comparison that NamedRank defines. The code
                // after this expects ascending rank, with index 0 holding the lowest channel and
                // index 2 the highest.
                channels.Sort();
                lowest = (SortableModels.NamedRank)channels[0];
                middle = (SortableModels.NamedRank)channels[1];
                highest = (SortableModels.NamedRank)channels[2];
                minimum = lowest.Rank;
                // Each score is the lowest rank minus the channel's own rank, so scores are zero
                // or negative. The lowest channel always scores 0, and a channel tied with the
                // lowest also scores 0.
                foreach (SortableModels.NamedRank channel in channels) channel.Score = minimum - channel.Rank;
                total = lowest.Rank + middle.Rank + highest.Rank;
                scoreTotal = lowest.Score + middle.Score + highest.Score;
                // Steps is the channel total divided by 42, rounded. For example R=120, G=90, B=60
                // gives a total of 270, and 270 / 42 = 6.43, which rounds to 6 steps.
                steps = Utilities.MathHelper.Round((float)total / (float)42);
                // Totals of 30 or less are left as they are, so very dark colours are not darkened
                // further.
                if (total > 30) {
                    int reduction;
                    // The highest channel scores 0 only when all three channels are equal. In that
                    // case every channel drops by the same amount, so the grey level shifts but
                    // the colour stays grey.
                    if (highest.Score == 0) {
                        // Steps / 3 is integer division, so Ceiling receives a value that is
                        // already truncated. For example 7 steps gives 7 / 3 = 2, and the
                        // reduction is 2, not 3.
                        reduction = Utilities.MathHelper.Ceiling(steps / 3);
                        lowest.Rank = lowest.Rank - reduction;
                        middle.Rank = middle.Rank - reduction;
                        highest.Rank = highest.Rank - reduction;
                    }
                    else {
                        lowest.Rank = lowest.Rank - 1;
                        steps = steps - 1;
                        if (middle.Score == 0) {
                            middle.Rank = middle.Rank - 1;
                            steps = steps - 1;
                            if (steps > 0) highest.Rank = highest.Rank - steps;
                            else highest.Rank = highest.Rank - 1;
                        }
                        else {
                            // Middle.Score and scoreTotal are both zero or negative, so their
                            // ratio lies between 0 and 1. Middle therefore takes that share of the
                            // remaining steps, rounded up.
                            reduction = Utilities.MathHelper.Ceiling((float)middle.Score / (float)scoreTotal * steps);
                            middle.Rank = middle.Rank - reduction;
                            steps = steps - reduction;
                            // Whatever steps remain come off the highest channel. If none remain,
                            // it still drops by 1 so that it never stays where it was.
                            if (steps > 0) highest.Rank = highest.Rank - steps;
                            else highest.Rank = highest.Rank - 1;
                        }
                    }
                }
            }
            // The channel ranks are passed straight to FromArgb. FromArgb throws if any channel
            // falls outside 0..255 after the reductions.
            return System.Drawing.Color.FromArgb(red.Rank, green.Rank, blue.Rank);
        }

        internal static void ScaleAxisTextSizes(ChartRenderModels.ChartModel chartArea) {
            AdjustAxisFontSize(chartArea.GetCategoryAxis());
            AdjustAxisFontSize(chartArea.GetValueAxis());
            AdjustAxisFontSize(chartArea.GetSecondaryCategoryAxis());
            AdjustAxisFontSize(chartArea.GetSecondaryValueAxis());
            AdjustAxisFontSize(chartArea.GetSeriesAxis());
        }

        private static void AdjustAxisFontSize(ChartAxisModel.Axis2 axis) {
            AxisLabelStyles.LabelStyle labelStyle = axis.GetLabelStyle();
            // Major tick length grows by 1 for every 3 points of font size. Sizes 1–3 give 1,
            // sizes 4–6 give 2, and size 10 gives (9 / 3) + 1 = 4.
            axis.SetMajorTickLength((((int)labelStyle.Font.Size - 1) / 3 + 1));
            // The minor tick is 70% of the major tick, rounded to the nearest whole number. For
            // example a major tick of 4 gives (int)(2.8 + 0.5) = 3.
            axis.SetMinorTickLength((int)(axis.GetMajorTickLength() * 0.7f + 0.5f));
            // This keeps the minor tick strictly shorter than the major tick. Rounding makes them
            // equal when the major tick is 1 or 2; for example a major tick of 2 gives (int)(1.4 +
            // 0.5) = 1, but a major tick of 1 gives (int)(0.7 + 0.5) = 1, the same length.
            if (axis.GetMinorTickLength() == axis.GetMajorTickLength()) axis.SetMinorTickLength(axis.GetMajorTickLength() - 1);
            // This runs after the check for equal lengths because subtracting 1 from a major tick
            // of 1 leaves 0. Clamping restores a minimum length of 1.
            if (axis.GetMinorTickLength() < 1) axis.SetMinorTickLength(1);
        }

        /// <summary>
        /// Only bar types (2-D and 3-D, whose categories run up the vertical axis) count as
        /// horizontal bar types. Every other type returns false.
        /// </summary>
        internal static bool IsHorizontalBarType(ChartEnums.ChartType2 chartType) {
            switch (chartType) {
                case ChartEnums.ChartType2.Bar:
                case ChartEnums.ChartType2.StackedBar:
                case ChartEnums.ChartType2.StackedBar100:
                case ChartEnums.ChartType2.ClusteredBar3D:
                case ChartEnums.ChartType2.StackedBar3D:
                case ChartEnums.ChartType2.PercentBar3D:
                case ChartEnums.ChartType2.ClusteredCylinderBar:
                case ChartEnums.ChartType2.StackedCylinderBar:
                case ChartEnums.ChartType2.PercentCylinderBar:
                case ChartEnums.ChartType2.ClusteredConeBar:
                case ChartEnums.ChartType2.StackedConeBar:
                case ChartEnums.ChartType2.PercentConeBar:
                case ChartEnums.ChartType2.ClusteredPyramidBar:
                case ChartEnums.ChartType2.StackedPyramidBar:
                case ChartEnums.ChartType2.PercentPyramidBar: {
                    return true;
                }
            }
            return false;
        }

        private static void ApplyConditionalTitleRotation(ChartAxisModel.Axis2 axis, bool rotate) {
            axis.UpdatePosition();
            // The flag is given for a horizontal axis and is flipped for left or right axes. The
            // title turns to 90 degrees only when it is set to rotate automatically.
            if (axis.GetPosition() == AxisDirection.AxisDirection.Left || axis.GetPosition() == AxisDirection.AxisDirection.Right) rotate = !rotate;
            if (rotate && axis.GetTitle().IsAutoRotated == true) axis.GetTitle().Rotation = 90;
        }

        private static void ApplyConditionalLabelRotation(ChartAxisModel.Axis2 axis, bool rotate) {
            axis.UpdatePosition();
            if (axis.GetPosition() == AxisDirection.AxisDirection.Left || axis.GetPosition() == AxisDirection.AxisDirection.Right) rotate = !rotate;
            // Tick labels turn only when they allow auto rotation. This method never clears a
            // rotation that is already set.
            if (rotate && axis.GetTickLabels().HasAutoRotation()) axis.GetTickLabels().Rotation = 90;
        }

        private static void PlaceAxisAndShrinkBounds(ChartAxisModel.Axis2 axis, ref System.Drawing.Rectangle bounds, bool isVertical, System.Drawing.Size titleSize) {
            if (Resources2.FeatureFlags.IsEnabled(10040)) {
                System.Drawing.Size size;
                size = new System.Drawing.Size(titleSize.Width, titleSize.Height);
                axis.UpdatePosition();
                // The flag is given from the point of view of a horizontal axis. A left or right
                // axis flips it, so the title is placed along the other edge.
                if (axis.GetPosition() == AxisDirection.AxisDirection.Left || axis.GetPosition() == AxisDirection.AxisDirection.Right) isVertical = !isVertical;
                if (isVertical) {
                    if (axis.IsOnPrimarySide) {
                        axis.GetTitle().GetLayout().Bounds.X = bounds.X;
                        // The title takes the left strip of the bounds. The plot bounds then move
                        // right and narrow by the title width plus DataTableOffset.
                        bounds.X = bounds.X + size.Width + DataTableOffset;
                        bounds.Width = bounds.Width - size.Width - DataTableOffset;
                    }
                    else {
                        // On the far side the title sits against the right edge. Only the width
                        // shrinks, and X stays where it is.
                        axis.GetTitle().GetLayout().Bounds.X = bounds.Right - size.Width;
                        bounds.Width = bounds.Width - size.Width - DataTableOffset;
                    }
                }
                else {
                    if (axis.IsOnPrimarySide) {
                        axis.GetTitle().GetLayout().Bounds.Y = bounds.Bottom - size.Height;
                        // A primary horizontal title sits at the bottom edge, so only the height
                        // shrinks.
                        bounds.Height = bounds.Height - size.Height - DataTableOffset;
                    }
                    else {
                        axis.GetTitle().GetLayout().Bounds.Y = bounds.Y;
                        bounds.Y = bounds.Y + size.Height + DataTableOffset;
                        bounds.Height = bounds.Height - size.Height - DataTableOffset;
                    }
                }
                // The title size is set last, after X or Y, so the layout keeps both the position
                // and the size given here.
                axis.GetTitle().GetLayout().Bounds.Size = size;
            }
        }
    }
}
