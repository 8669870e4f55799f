using System.Drawing;
using System.Globalization;
using Aspose.Cells.Charts;
using ChartEnums;
using ChartGeometry;
using ChartAxisModel;
using ChartSeriesLists;
using RenderTargets;
using TextAlignments;
using K4Ld4pbvwoO4Bpf2Sna;
using DataLabelPositions;
using NumberFormatting.Pattern;
using DataLabelSettings;

namespace ChartLabelFormatting
{
    /// <summary>
    /// Formats chart values and categories into label text and picks their colours.
    /// </summary>
    internal static class LabelFormatter
    {
        private static NumberFormatCultures.NumberFormatCulture defaultSettings;

        /// <summary>
        /// The number format settings to use: the chart's, or the current culture's when the
        /// caller has none.
        /// </summary>
        private static NumberFormatCultures.NumberFormatCulture GetSettings(NumberFormatCultures.NumberFormatCulture settings)
        {
            if (settings != null)
            {
                return settings;
            }
            if (defaultSettings == null)
            {
                defaultSettings = new NumberFormatCultures.NumberFormatCulture(CultureInfo.CurrentCulture, null, false);
            }
            return defaultSettings;
        }

        /// <summary>
        /// The value as label text, in the number format (General when empty). The callers hand
        /// on whether the format is linked to the source data; the format they pass is the one to
        /// show either way.
        /// </summary>
        internal static string Format(NumberFormatCultures.NumberFormatCulture settings, object value, string format, bool linked)
        {
            if (value == null)
            {
                return "";
            }
            return Localization.ResourceLookup.LookupString(GetSettings(settings), value, string.IsNullOrEmpty(format) ? null : format);
        }

        internal static string FormatValue(NumberFormatCultures.NumberFormatCulture settings, object value, string format, bool linked) { return Format(settings, value, format, linked); }
        internal static string EkUTeF2tJ(NumberFormatCultures.NumberFormatCulture settings, object value, string format, bool linked) { return Format(settings, value, format, linked); }
        internal static string ctr(NumberFormatCultures.NumberFormatCulture settings, object value, string format, bool linked) { return Format(settings, value, format, linked); }
        internal static string FormatLinkedLabel(NumberFormatCultures.NumberFormatCulture settings, object value, string format, bool linked) { return Format(settings, value, format, linked); }

        /// <summary>
        /// The colour the number format gives the value (a [Red] section), else the colour given.
        /// </summary>
        internal static Color GetColor(object value, string format, Color color)
        {
            if (value == null || string.IsNullOrEmpty(format))
            {
                return color;
            }
            FormatResult result = GetSettings(null).Format(format, value, false);
            Color formatColor = result.GetColor();
            return formatColor.IsEmpty ? color : formatColor;
        }

        internal static Color GetValueColor(object value, string format, Color color) { return GetColor(value, format, color); }
        internal static Color GetFormatColor(object value, string format, Color color) { return GetColor(value, format, color); }
        internal static Color GetLabelColor(object value, string format, Color color) { return GetColor(value, format, color); }
        internal static Color ResolveColor(object value, string format, Color color) { return GetColor(value, format, color); }
        internal static Color ddc(object value, string format, Color color) { return GetColor(value, format, color); }
        internal static Color cts(object value, string format, Color color) { return GetColor(value, format, color); }

        /// <summary>
        /// Whether the source format shows the value in red (the section of the format for it
        /// asks for red), which the pie labels draw in red.
        /// </summary>
        internal static bool HasFormatError(object value, string format)
        {
            return GetColor(value, format, Color.Empty).ToArgb() == Color.Red.ToArgb();
        }

        /// <summary>
        /// The text between the parts of a data label.
        /// </summary>
        internal static string ddb(DataLablesSeparatorType separator)
        {
            switch (separator)
            {
                case DataLablesSeparatorType.Space:
                    return " ";
                case DataLablesSeparatorType.Semicolon:
                    return "; ";
                case DataLablesSeparatorType.Period:
                    return ". ";
                case DataLablesSeparatorType.NewLine:
                    return "\n";
                default:
                    return ", ";
            }
        }

        internal static string FormatSeparator(DataLablesSeparatorType separator) { return ddb(separator); }
        internal static string GetSeparator(DataLabel label) { return ddb(label.Separator); }

        /// <summary>
        /// The position a data label left automatic takes for the chart type.
        /// </summary>
        internal static LabelPosition P6PdboCmM(ChartType2 type) { return ChartSeries.GetDefaultLabelPosition(type); }
        internal static LabelPosition GetDefaultPosition(ChartType2 type) { return P6PdboCmM(type); }
        internal static LabelPosition pSLA7Wdp2(ChartType2 type) { return P6PdboCmM(type); }

        /// <summary>
        /// The gap between a data label and the point or the bar it labels.
        /// </summary>
        internal static int Padding { get { return Charting.DataLabels.LabelPlacer.LabelPadding; } }
        internal static float gZhhvvR2Z { get { return Padding; } }
        internal static float ctp { get { return Padding; } }

        /// <summary>
        /// The text of the data label of a point: its own text, else the parts it shows (series
        /// name, category, value) joined by its separator.
        /// </summary>
        internal static string GetPointLabelText(Axis2 axis, ChartSeriesList seriesCollection, int seriesIndex, int pointIndex)
        {
            ChartSeries series = seriesCollection.GetSeries(seriesIndex);
            ChartDataPoints.DataPoint point = series.GetPoints().GetPoint(pointIndex);
            if (point == null)
            {
                return "";
            }
            DataLabel label = point.GetDataLabel();
            if (label.Text != null)
            {
                return label.Text;
            }
            ChartRenderModels.ChartModel chart = axis.GetChart();
            Axis2 categoryAxis = series.PlotOnSecondAxis && chart.secondaryCategoryAxis != null ? chart.secondaryCategoryAxis : chart.categoryAxis;
            string format = label.LinkedSource ? point.GetNumberFormat() : label.GetNumberFormat();
            string separator = ddb(label.Separator);
            string text = "";
            if (label.IsSeriesNameShown)
            {
                text += series.Name;
            }
            if (label.IsCategoryNameShown && categoryAxis != null && pointIndex < categoryAxis.Categories.Count)
            {
                if (text != "")
                {
                    text += separator;
                }
                text += Format(chart.GetFormatSettings(), categoryAxis.Categories[pointIndex], categoryAxis.GetLabelStyle().GetNumberFormat(), label.LinkedSource);
            }
            if (label.IsValueShown)
            {
                if (text != "")
                {
                    text += separator;
                }
                text += Format(chart.GetFormatSettings(), point.YValue, format, label.LinkedSource);
            }
            return text;
        }

        /// <summary>
        /// The size the data label of a point takes, its width at most maxWidth.
        /// </summary>
        internal static SizeF dcz(RenderContext context, Axis2 axis, ChartSeriesList seriesCollection, int seriesIndex, int pointIndex, int maxWidth)
        {
            ChartDataPoints.DataPoint point = seriesCollection.GetSeries(seriesIndex).GetPoints().GetPoint(pointIndex);
            if (point == null)
            {
                return SizeF.Empty;
            }
            DataLabel label = point.GetDataLabel();
            string text = GetPointLabelText(axis, seriesCollection, seriesIndex, pointIndex);
            SizeF available = new SizeF(maxWidth, axis.GetChart().Height);
            Size size = TextMeasurement.TextMeasurer.MeasureRotatedText(context, text, label.Rotation, label.GetFrame().Font, available,
                label.TextHorizontalAlignment, label.TextVerticalAlignment);
            SizeF result = new SizeF(size.Width, size.Height);
            if (label.IsLegendKeyShown)
            {
                result.Width += label.GetLegendKeyWidth() + Padding;
            }
            return result;
        }

        internal static SizeF MeasureLabel(RenderContext context, Axis2 axis, ChartSeriesList seriesCollection, int seriesIndex, int pointIndex, int maxWidth) { return dcz(context, axis, seriesCollection, seriesIndex, pointIndex, maxWidth); }
        internal static SizeF XQrNkJRlr(RenderContext context, Axis2 axis, ChartSeriesList seriesCollection, int seriesIndex, int pointIndex, int maxWidth) { return dcz(context, axis, seriesCollection, seriesIndex, pointIndex, maxWidth); }

        /// <summary>
        /// Draws the data label of a point in the bounds: its box, then its text.
        /// </summary>
        internal static void dda(RenderContext context, Axis2 axis, ChartSeriesList seriesCollection, int seriesIndex, int pointIndex, Rectangle bounds)
        {
            ChartDataPoints.DataPoint point = seriesCollection.GetSeries(seriesIndex).GetPoints().GetPoint(pointIndex);
            if (point == null)
            {
                return;
            }
            DataLabel label = point.GetDataLabel();
            Brushes.BrushFactory.FillBackground(context, bounds, label.GetFrame().GetFill());
            if (label.GetFrame().GetBorder().IsVisible())
            {
                Charting.Pens.PenRenderer.DrawRectangleInt(context, bounds, label.GetFrame().GetBorder());
            }
            Rectangle textBounds = bounds;
            if (label.IsLegendKeyShown)
            {
                int key = label.GetLegendKeyWidth();
                textBounds = new Rectangle(bounds.X + key + (int)Padding, bounds.Y, bounds.Width - key - (int)Padding, bounds.Height);
            }
            string text = GetPointLabelText(axis, seriesCollection, seriesIndex, pointIndex);
            DrawText(context, label, textBounds, text, label.Rotation, label.GetFrame().Font, label.GetFrame().FontColor,
                label.TextHorizontalAlignment, label.TextVerticalAlignment);
        }

        internal static void DrawLabel(RenderContext context, Axis2 axis, ChartSeriesList seriesCollection, int seriesIndex, int pointIndex, Rectangle bounds) { dda(context, axis, seriesCollection, seriesIndex, pointIndex, bounds); }
        internal static void ctq(RenderContext context, Axis2 axis, ChartSeriesList seriesCollection, int seriesIndex, int pointIndex, Rectangle bounds) { dda(context, axis, seriesCollection, seriesIndex, pointIndex, bounds); }

        /// <summary>
        /// Draws the text of a label in the bounds, turned and aligned as the label asks.
        /// </summary>
        internal static void DrawText(RenderContext context, DataLabel label, Rectangle bounds, string text, int rotation, Font font, Color color,
            TextAlignment horizontal, TextAlignment vertical)
        {
            AxisRendering.AxisLabelRenderer.DrawLabel(context, bounds, text, rotation, font, color, horizontal, vertical);
        }

        internal static void pHNkIDKgl(RenderContext context, DataLabel label, Rectangle bounds, string text, int rotation, Font font, Color color, TextAlignment horizontal, TextAlignment vertical) { DrawText(context, label, bounds, text, rotation, font, color, horizontal, vertical); }

        /// <summary>
        /// Moves the rectangle into the plot area.
        /// </summary>
        internal static void RZFwY0pm0(ref RectangleF bounds, AxisExtent plotArea)
        {
            plotArea.ClampToBounds(ref bounds);
        }
    }
}
