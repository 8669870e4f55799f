using System;
using System.Drawing;
using DataPointFormatting;
using SeriesDataPoints;
using ChartLineFormats;
using DataPointMarkers;
using DataLabelSettings;
using ChartRenderModels;

namespace ChartDataPoints
{
    /// <summary>
    /// One point of a chart series: its values and its own formats and label.
    /// </summary>
    /// <remarks>
    /// The values are kept as they were read (a number, a date, a text, or null for an empty
    /// cell); the X and Y values that the renderers plot are their numbers.
    /// </remarks>
    internal class DataPoint
    {
        private DataPointCollection collection;

        private int index;

        private DataPointFormat area;

        private ChartLineFormat border;

        private DataPointMarker marker;

        private DataLabel label;

        // The values as read, and the settings of the point, filled by whoever builds the chart
        // model.
        internal object yRaw;
        internal object xRaw;
        internal double bubbleSize;
        internal bool hidden;
        internal bool excluded;
        internal bool hasShadow;
        internal string name = "";
        internal string numberFormat = "";
        internal bool formatLinked = true;

        /// <summary>
        /// The rectangle the point's bar was last drawn in.
        /// </summary>
        internal RectangleF DrawnBounds;

        internal DataPoint(DataPointCollection collection, int index)
        {
            this.collection = collection;
            this.index = index;
            ChartModel chart = collection.crk();
            area = new DataPointFormat(chart, this, FillKind.DataPoint);
            border = new ChartLineFormat(chart);
            marker = new DataPointMarker(chart, this);
            label = new DataLabel(chart, this);
        }

        private static bool IsNumber(object value)
        {
            return value is double || value is float || value is int || value is long || value is short || value is decimal || value is byte || value is DateTime;
        }

        // Where the point belongs.
        internal DataPointCollection method_1() { return collection; }
        internal DataPointCollection GetParent() { return collection; }
        internal ChartModel GetChart() { return collection.crk(); }
        internal ChartModel GetChartArea() { return collection.crk(); }
        internal ChartModel LonZKh2CN() { return collection.crk(); }
        internal int GetIndex() { return index; }
        internal int cri() { return index; }
        internal string GetName() { return name; }

        // The values.
        internal double YValue
        {
            get { return ToNumber(yRaw); }
            set { yRaw = value; }
        }

        internal double XValue
        {
            get { return ToNumber(xRaw); }
            set { xRaw = value; }
        }

        /// <summary>
        /// The number a value is plotted at: a date as its serial number, anything that is not a
        /// number as zero.
        /// </summary>
        private static double ToNumber(object value)
        {
            if (!IsNumber(value))
                return 0d;
            if (value is DateTime)
                return ((DateTime)value).ToOADate();
            return Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
        }

        internal object GetRawYValue() { return yRaw; }
        internal object GetRawXValue() { return xRaw; }

        /// <summary>
        /// The Y value on a logarithmic axis.
        /// </summary>
        internal double method_8() { return Math.Log10(YValue); }

        /// <summary>
        /// Whether the value is below zero, which an invert-if-negative fill shows.
        /// </summary>
        internal bool method_7() { return YValue < 0d; }

        internal double GetBubbleSize() { return bubbleSize; }

        // The states in which a point is left out.
        /// <summary>
        /// No value at all: the cell was empty.
        /// </summary>
        internal bool IsNull() { return yRaw == null; }

        /// <summary>
        /// A value that is not a number, such as a text or an error.
        /// </summary>
        internal bool IsBlank() { return yRaw != null && !IsNumber(yRaw); }

        /// <summary>
        /// No number to plot.
        /// </summary>
        internal bool IsEmpty() { return !IsNumber(yRaw); }
        internal bool IsYEmpty() { return IsEmpty(); }

        internal bool IsXValueMissing() { return !IsNumber(xRaw); }
        internal bool IsXEmpty() { return IsXValueMissing(); }
        internal bool IsXValueEmpty() { return IsXValueMissing(); }

        /// <summary>
        /// The point's row or column is hidden.
        /// </summary>
        internal bool IsHidden() { return hidden; }
        internal bool method_10() { return hidden; }

        internal bool IsExcluded() { return excluded; }

        internal bool HasShadow() { return hasShadow; }

        // The number format of the value.
        internal string GetNumberFormat() { return numberFormat; }
        internal string GetLinkedFormat() { return numberFormat; }
        internal string GetLinkedValue() { return numberFormat; }
        internal bool IsSourceLinked() { return formatLinked; }
        internal bool UsesLinkedFormat() { return formatLinked; }
        internal bool IsFormatLinked() { return formatLinked; }
        internal bool IsInternetSourceFormat() { return formatLinked; }
        internal bool GetFormatFlag() { return formatLinked; }

        /// <summary>
        /// Whether the value's number format shows a percentage.
        /// </summary>
        internal bool IsPercent() { return numberFormat != null && numberFormat.IndexOf('%') >= 0; }
        internal bool IsPercentage() { return IsPercent(); }

        // The sizes the renderers give the point.
        internal int Explosion { get; set; }

        /// <summary>
        /// The width of the point's bubble in pixels, once laid out.
        /// </summary>
        internal float BubbleWidth { get; set; }
        internal float jmaDj2PpU { get { return BubbleWidth; } set { BubbleWidth = value; } }
        internal float Size { get { return BubbleWidth; } }

        internal void method_9(RectangleF bounds) { DrawnBounds = bounds; }
        internal void method_12(RectangleF bounds) { DrawnBounds = bounds; }

        // The formats of the point.
        internal DataPointFormat GetArea() { return area; }
        internal DataPointFormat GetFill() { return area; }
        internal DataPointFormat GetFillFormat() { return area; }
        internal DataPointFormat GetDataPointSeriesFormat() { return area; }
        internal DataPointFormat method_3() { return area; }
        internal ChartLineFormat GetBorder() { return border; }
        internal ChartLineFormat GetBorderFormat() { return border; }
        internal ChartLineFormat GetLine() { return border; }
        internal ChartLineFormat GetLineFormat() { return border; }
        internal ChartLineFormat GetFormat() { return border; }
        internal ChartLineFormat method_4() { return border; }
        internal DataPointMarker GetMarker() { return marker; }
        internal DataPointMarker method_5() { return marker; }
        internal DataLabel GetDataLabel() { return label; }
        internal DataLabel GetLabelOptions() { return label; }
        internal DataLabel GetDataTip() { return label; }
        internal DataLabel method_6() { return label; }
    }
}
