using System.Collections;
using System.Xml;
using Aspose.Cells;
using Aspose.Cells.Charts;
using App.CellFormatting;
using ChartXmlWriter;
using Resources2;

namespace ChartPartWriting
{
    /// <summary>
    /// Writes a chart part: the chart space with its style and corners, the chart with its
    /// title, 3-D view, plot area (one group for each kind of chart its series are, with their
    /// series, then the axes), legend and cell options, then the chart area's format and the
    /// link to its external data. The names that fr.ChartXmlReader reads through lookups are
    /// written through the same lookups; where it reads a pair of names that differ only in
    /// their 3-D form, the name is chosen the way the reader tells them apart. The names it
    /// passes over (the insides of bar groups and of series, and rich text) are written as the
    /// format names them, as ShapeFormatWriter writes the drawing properties.
    /// </summary>
    internal class ChartPartWriter
    {
        private const string ChartNamespace = "http://schemas.openxmlformats.org/drawingml/2006/chart";
        private const string DrawingNamespace = "http://schemas.openxmlformats.org/drawingml/2006/main";
        private const string RelationshipNamespace = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";

        // The ids that the axes are written with and crossed by.
        private const int CategoryAxisId = 10001;
        private const int ValueAxisId = 10002;
        private const int SeriesAxisId = 10003;

        private SheetPartCharts.ChartEntry entry;
        private Chart chart;
        private XmlTextWriter writer;

        internal ChartPartWriter(SheetPartCharts.ChartEntry chart)
        {
            this.entry = chart;
            this.chart = chart.d1AuAgt6C;
        }

        internal void mQXZdG9Z6(XmlTextWriter xmlWriter)
        {
            writer = xmlWriter;
            writer.WriteStartDocument(true);
            writer.WriteStartElement("c", FeatureFlags.IUuZohKNx(699548), ChartNamespace);
            writer.WriteAttributeString("xmlns", "a", null, DrawingNamespace);
            writer.WriteAttributeString("xmlns", "r", null, RelationshipNamespace);
            if (!chart.IsRectangularCornered)
            {
                WriteValue(FeatureFlags.GetString(691204), FeatureFlags.GetString(691236));
            }
            ChartExtraData extra = chart.ExtraData;
            if (extra.AlternateContentXml != null)
            {
                writer.WriteRaw(extra.AlternateContentXml);
            }
            else if (chart.Style >= 1 && chart.Style <= 48)
            {
                WriteValue(FeatureFlags.GetString(691424), EnumConverters.FormatInt(chart.Style));
            }
            Start(FeatureFlags.GetString(691190));
            WriteChart();
            writer.WriteEndElement();
            ShapeFormatWriter.WriteShapeProperties(writer, entry, chart.ChartArea.ShapeProperties);
            if (extra.ExternalDataRelationshipId != null)
            {
                Start(FeatureFlags.GetString(691254));
                writer.WriteAttributeString(FeatureFlags.GetString(691278), FeatureFlags.GetString(691286), extra.ExternalDataRelationshipId);
                writer.WriteEndElement();
            }
            if (extra.ExtensionListXml != null)
            {
                writer.WriteRaw(extra.ExtensionListXml);
            }
            writer.WriteEndElement();
            writer.WriteEndDocument();
        }

        private void Start(string name)
        {
            writer.WriteStartElement("c", name, ChartNamespace);
        }

        // An element whose only content is its value, under the name the reader reads values by.
        private void WriteValue(string name, string value)
        {
            Start(name);
            writer.WriteAttributeString(FeatureFlags.GetString(697056), value);
            writer.WriteEndElement();
        }

        private void WriteValue(string name, int value)
        {
            WriteValue(name, EnumConverters.FormatInt(value));
        }

        // A flag read back through EnumConverters.IsTruthyFlag.
        private static string ToFlag(bool value)
        {
            return value ? StringTable.IUuZohKNx(62428) : EnumConverters.FormatInt(0);
        }

        // A flag that the reader takes as set for any value but the one it compares with.
        private static string ToFlag(bool value, string falseValue)
        {
            return value ? EnumConverters.FormatInt(1) : falseValue;
        }

        /// <summary>
        /// Of two names that differ in their 3-D form, the one that the reader reads as 3-D (the
        /// one holding the marker text) when the chart is 3-D, else the other.
        /// </summary>
        private static string Choose(int first, int second, int marker, bool is3D)
        {
            string a = FeatureFlags.GetString(first);
            bool aIs3D = a.IndexOf(FeatureFlags.GetString(marker)) != -1;
            return aIs3D == is3D ? a : FeatureFlags.GetString(second);
        }

        private void WriteChart()
        {
            Title title = chart.Title;
            bool hasTitle = title.IsVisible && title.Text != null && title.Text.Length > 0;
            if (hasTitle)
            {
                WriteTitle(FeatureFlags.GetString(691674), title);
            }
            WriteValue(FeatureFlags.GetString(691688), hasTitle || title.IsAutoTitleVisible() ? EnumConverters.FormatInt(0) : FeatureFlags.GetString(691724));
            if (Is3D(chart.Type))
            {
                WriteView3D();
            }
            Start(FeatureFlags.GetString(691730));
            WritePlotArea();
            writer.WriteEndElement();
            if (chart.ShowLegend)
            {
                WriteLegend();
            }
            WriteValue(FeatureFlags.GetString(691836), ToFlag(chart.PlotVisibleCells));
            WriteValue(FeatureFlags.GetString(691862), EnumConverters.FormatPlotEmptyCells(chart.PlotEmptyCellsType));
        }

        // A title with its text, as rich text of one run, not laid over the plot.
        private void WriteTitle(string name, Title title)
        {
            Start(name);
            Start(FeatureFlags.GetString(697008));
            Start("rich");
            writer.WriteStartElement("a", "bodyPr", DrawingNamespace);
            writer.WriteEndElement();
            writer.WriteStartElement("a", "p", DrawingNamespace);
            writer.WriteStartElement("a", "r", DrawingNamespace);
            writer.WriteStartElement("a", "t", DrawingNamespace);
            writer.WriteString(title.Text);
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();
            WriteValue(FeatureFlags.GetString(696984), EnumConverters.FormatInt(0));
            writer.WriteEndElement();
        }

        private void WriteView3D()
        {
            Start(FeatureFlags.GetString(691750));
            WriteValue(FeatureFlags.GetString(691890), chart.Elevation);
            if (!chart.AutoScaling)
            {
                WriteValue(FeatureFlags.GetString(691902), chart.HeightPercent);
            }
            WriteValue(FeatureFlags.GetString(691922), chart.RotationAngle);
            WriteValue(FeatureFlags.GetString(691934), chart.DepthPercent);
            WriteValue(FeatureFlags.GetString(691962), ToFlag(chart.RightAngleAxes, FeatureFlags.GetString(691978)));
            if (!chart.RightAngleAxes)
            {
                WriteValue(FeatureFlags.GetString(691984), chart.Perspective);
            }
            writer.WriteEndElement();
        }

        private void WriteLegend()
        {
            Legend legend = chart.Legend;
            Start(FeatureFlags.GetString(691820));
            WriteValue(FeatureFlags.GetString(692026), ToLegendPosition(legend.Position));
            WriteValue(FeatureFlags.GetString(692098), EnumConverters.FormatInt(0));
            ShapeFormatWriter.WriteShapeProperties(writer, entry, legend.ShapeProperties);
            writer.WriteEndElement();
        }

        private static string ToLegendPosition(LegendPositionType position)
        {
            switch (position)
            {
                case LegendPositionType.Bottom:
                    return "b";
                case LegendPositionType.Corner:
                    return "tr";
                case LegendPositionType.Left:
                    return "l";
                case LegendPositionType.Top:
                    return "t";
                default:
                    return "r";
            }
        }

        // ----- plot area -----

        private static bool Is3D(ChartType type)
        {
            switch (type)
            {
                case ChartType.Area3D:
                case ChartType.Area3DStacked:
                case ChartType.Area3D100PercentStacked:
                case ChartType.Line3D:
                case ChartType.Pie3D:
                case ChartType.Pie3DExploded:
                case ChartType.Surface3D:
                case ChartType.SurfaceWireframe3D:
                    return true;
            }
            return EnumConverters.GetShapeFamilyName(type) != null;
        }

        private static bool IsPercentStacked(ChartType type)
        {
            switch (type)
            {
                case ChartType.Area100PercentStacked:
                case ChartType.Area3D100PercentStacked:
                case ChartType.Bar100PercentStacked:
                case ChartType.Bar3D100PercentStacked:
                case ChartType.Column100PercentStacked:
                case ChartType.Column3D100PercentStacked:
                case ChartType.Cone100PercentStacked:
                case ChartType.ConicalBar100PercentStacked:
                case ChartType.Cylinder100PercentStacked:
                case ChartType.CylindricalBar100PercentStacked:
                case ChartType.Line100PercentStacked:
                case ChartType.Line100PercentStackedWithDataMarkers:
                case ChartType.Pyramid100PercentStacked:
                case ChartType.PyramidBar100PercentStacked:
                    return true;
            }
            return false;
        }

        // The kind of group a chart type is drawn in: series of one kind share a group.
        private static int GetFamily(ChartType type)
        {
            if (ChartCollection.IsPieType(type))
                return type == ChartType.PiePie || type == ChartType.PieBar ? 2 : 1;
            if (ChartCollection.IsDoughnutType(type))
                return 3;
            if (ChartCollection.IsLineType(type))
                return 4;
            if (ChartCollection.IsAreaType(type))
                return 5;
            if (ChartCollection.IsScatterType(type))
                return 6;
            if (ChartCollection.IsBubbleType(type))
                return 7;
            if (ChartCollection.IsRadarType(type))
                return 8;
            if (ChartCollection.IsStockType(type))
                return 9;
            if (ChartCollection.IsSurfaceType(type))
                return 10;
            return 0;
        }

        private void WritePlotArea()
        {
            // The series grouped by the kind of their chart, in the order the kinds first come.
            ArrayList families = new ArrayList();
            Hashtable groups = new Hashtable();
            SeriesCollection nSeries = chart.NSeries;
            for (int i = 0; i < nSeries.Count; i++)
            {
                Series series = nSeries[i];
                int family = GetFamily(series.Type);
                if (!groups.ContainsKey(family))
                {
                    groups[family] = new ArrayList();
                    families.Add(family);
                }
                ((ArrayList)groups[family]).Add(series);
            }
            if (families.Count == 0)
            {
                families.Add(GetFamily(chart.Type));
                groups[GetFamily(chart.Type)] = new ArrayList();
            }
            bool hasAxes = false;
            bool isXY = false;
            bool hasSeriesAxis = false;
            foreach (int family in families)
            {
                ArrayList series = (ArrayList)groups[family];
                ChartType type = series.Count == 0 ? chart.Type : ((Series)series[0]).Type;
                WriteGroup(family, type, series);
                if (family > 3)
                    hasAxes = true;
                if (family == 0 && !ChartCollection.IsBarType(type) && Is3D(type) && chart.SeriesAxis.IsVisible)
                    hasSeriesAxis = true;
                if (family == 6 || family == 7)
                    isXY = true;
                if (family == 0)
                    hasAxes = true;
            }
            if (hasAxes)
            {
                if (isXY)
                {
                    WriteAxis(FeatureFlags.GetString(692570), chart.CategoryAxis, CategoryAxisId, ValueAxisId, "b", false);
                }
                else
                {
                    WriteAxis(GetCategoryAxisName(chart.CategoryAxis), chart.CategoryAxis, CategoryAxisId, ValueAxisId, "b", false);
                }
                WriteAxis(FeatureFlags.GetString(692570), chart.ValueAxis, ValueAxisId, CategoryAxisId, "l", true);
                if (hasSeriesAxis)
                {
                    WriteAxis(FeatureFlags.GetString(692626), chart.SeriesAxis, SeriesAxisId, ValueAxisId, "b", false);
                }
            }
            ShapeFormatWriter.WriteShapeProperties(writer, entry, chart.PlotArea.ShapeProperties);
        }

        // The name of a category axis: the date axis for a time scale, as the reader tells
        // which of its two category axis names reads as one.
        private static string GetCategoryAxisName(Axis axis)
        {
            bool firstIsDate = FeatureFlags.GetString(692554) == FeatureFlags.IUuZohKNx(698666);
            bool isDate = axis.CategoryType == CategoryType.TimeScale;
            return firstIsDate == isDate ? FeatureFlags.GetString(692538) : FeatureFlags.GetString(692598);
        }

        private void WriteGroup(int family, ChartType type, ArrayList series)
        {
            switch (family)
            {
                case 1:
                    Start(Choose(692230, 692250, 692698, Is3D(type)));
                    WriteValue(FeatureFlags.IUuZohKNx(693114), ToFlag(true, FeatureFlags.IUuZohKNx(693138)));
                    WriteSeries(FeatureFlags.IUuZohKNx(693144), series, family, type);
                    if (!Is3D(type) && series.Count > 0)
                        WriteValue(FeatureFlags.IUuZohKNx(693154), ((Series)series[0]).FirstSliceAngle);
                    writer.WriteEndElement();
                    return;
                case 2:
                    Start(FeatureFlags.GetString(692274));
                    WriteValue(FeatureFlags.IUuZohKNx(692722), type == ChartType.PieBar ? FeatureFlags.IUuZohKNx(692754) : FeatureFlags.IUuZohKNx(692744));
                    WriteValue(FeatureFlags.IUuZohKNx(692876), ToFlag(true, FeatureFlags.IUuZohKNx(692900)));
                    WriteSeries(FeatureFlags.IUuZohKNx(692906), series, family, type);
                    writer.WriteEndElement();
                    return;
                case 3:
                    Start(FeatureFlags.GetString(692374));
                    WriteValue(FeatureFlags.IUuZohKNx(693458), ToFlag(true, FeatureFlags.IUuZohKNx(693482)));
                    WriteSeries(FeatureFlags.IUuZohKNx(693488), series, family, type);
                    if (series.Count > 0)
                        WriteValue(FeatureFlags.IUuZohKNx(693498), ((Series)series[0]).FirstSliceAngle);
                    writer.WriteEndElement();
                    return;
                case 4:
                case 9:
                    Start(family == 9 ? FeatureFlags.GetString(692454) : Choose(692182, 692204, 692706, Is3D(type)));
                    if (family == 4)
                    {
                        WriteValue("grouping", IsPercentStacked(type) ? "percentStacked" : ChartCollection.IsStackedType(type) ? "stacked" : "standard");
                        WriteValue("varyColors", EnumConverters.FormatInt(0));
                    }
                    WriteSeries(FeatureFlags.IUuZohKNx(693696), series, family, type);
                    if (family == 4 && !Is3D(type))
                        WriteValue("marker", EnumConverters.FormatInt(1));
                    WriteAxisIds(FeatureFlags.IUuZohKNx(693754), Is3D(type));
                    writer.WriteEndElement();
                    return;
                case 5:
                    Start(Choose(692298, 692320, 692690, Is3D(type)));
                    WriteValue(FeatureFlags.IUuZohKNx(692980), EnumConverters.GetAreaChartGroupName(type));
                    WriteValue(FeatureFlags.IUuZohKNx(693000), ToFlag(false, FeatureFlags.IUuZohKNx(693024)));
                    WriteSeries(FeatureFlags.IUuZohKNx(693030), series, family, type);
                    WriteAxisIds(FeatureFlags.IUuZohKNx(693062), Is3D(type));
                    writer.WriteEndElement();
                    return;
                case 6:
                    Start(FeatureFlags.GetString(692346));
                    WriteValue(FeatureFlags.IUuZohKNx(693214), EnumConverters.ScatterTypeToString(type));
                    WriteValue("varyColors", EnumConverters.FormatInt(0));
                    WriteSeries(FeatureFlags.IUuZohKNx(693242), series, family, type);
                    WriteAxisIds(FeatureFlags.IUuZohKNx(693252), false);
                    writer.WriteEndElement();
                    return;
                case 7:
                    Start(FeatureFlags.GetString(692428));
                    WriteValue(FeatureFlags.IUuZohKNx(693310), ToFlag(false, FeatureFlags.IUuZohKNx(693334)));
                    WriteSeries(FeatureFlags.IUuZohKNx(693340), series, family, type);
                    WriteAxisIds(FeatureFlags.IUuZohKNx(693426), false);
                    writer.WriteEndElement();
                    return;
                case 8:
                    Start(FeatureFlags.GetString(692404));
                    WriteValue(FeatureFlags.IUuZohKNx(693600), EnumConverters.RadarTypeToString(type));
                    WriteValue(FeatureFlags.IUuZohKNx(693624), ToFlag(false, FeatureFlags.IUuZohKNx(693648)));
                    WriteSeries(FeatureFlags.IUuZohKNx(693654), series, family, type);
                    WriteAxisIds(FeatureFlags.IUuZohKNx(693664), false);
                    writer.WriteEndElement();
                    return;
                case 10:
                    Start(Choose(692478, 692506, 692682, type == ChartType.Surface3D || type == ChartType.SurfaceWireframe3D));
                    WriteSeries("ser", series, family, type);
                    WriteAxisIds("axId", true);
                    writer.WriteEndElement();
                    return;
                default:
                    WriteBarGroup(type, series);
                    return;
            }
        }

        /// <summary>
        /// A bar or column group: its direction, grouping, series, gap and overlap, the shape of
        /// a 3-D group and its axes.
        /// </summary>
        private void WriteBarGroup(ChartType type, ArrayList series)
        {
            bool is3D = Is3D(type);
            Start(Choose(692138, 692158, 692714, is3D));
            WriteValue("barDir", IsHorizontal(type) ? "bar" : "col");
            string grouping = IsPercentStacked(type) ? "percentStacked" : ChartCollection.IsStackedType(type) ? "stacked" : "clustered";
            if (is3D && (type == ChartType.Column3D || type == ChartType.ConicalColumn3D || type == ChartType.CylindricalColumn3D || type == ChartType.PyramidColumn3D))
            {
                grouping = "standard";
            }
            WriteValue("grouping", grouping);
            WriteValue("varyColors", EnumConverters.FormatInt(0));
            WriteSeries("ser", series, 0, type);
            WriteValue("gapWidth", EnumConverters.FormatInt(150));
            if (!is3D && grouping != "clustered")
            {
                WriteValue("overlap", EnumConverters.FormatInt(100));
            }
            if (is3D)
            {
                WriteValue("shape", EnumConverters.GetShapeFamilyName(type));
            }
            WriteAxisIds("axId", is3D && grouping == "standard");
            writer.WriteEndElement();
        }

        // Bars that lie along the rows (rather than columns standing up).
        private static bool IsHorizontal(ChartType type)
        {
            switch (type)
            {
                case ChartType.ConicalBar:
                case ChartType.ConicalBarStacked:
                case ChartType.ConicalBar100PercentStacked:
                case ChartType.CylindricalBar:
                case ChartType.CylindricalBarStacked:
                case ChartType.CylindricalBar100PercentStacked:
                case ChartType.PyramidBar:
                case ChartType.PyramidBarStacked:
                case ChartType.PyramidBar100PercentStacked:
                    return true;
            }
            return ChartCollection.IsBarType(type);
        }

        private void WriteAxisIds(string name, bool withSeriesAxis)
        {
            WriteValue(name, CategoryAxisId);
            WriteValue(name, ValueAxisId);
            if (withSeriesAxis && chart.SeriesAxis.IsVisible)
            {
                WriteValue(name, SeriesAxisId);
            }
        }

        // ----- series -----

        private void WriteSeries(string name, ArrayList series, int family, ChartType type)
        {
            foreach (Series item in series)
            {
                Start(name);
                WriteValue("idx", item.GetIndex());
                WriteValue("order", item.GetIndex());
                WriteSeriesName(item.Name);
                ShapeFormatWriter.WriteShapeProperties(writer, entry, item.ShapeProperties);
                if (family == 4 || family == 6 || family == 8)
                {
                    WriteMarker(item, type);
                }
                if ((family == 1 || family == 3) && item.Explosion > 0)
                {
                    WriteValue("explosion", item.Explosion);
                }
                bool isXY = family == 6 || family == 7;
                WriteReference(isXY ? "xVal" : "cat", item.XValues, false);
                WriteReference(isXY ? "yVal" : "val", item.Values, true);
                if (family == 7)
                {
                    WriteReference("bubbleSize", item.BubbleSizes, true);
                }
                if (family == 4 || family == 6)
                {
                    WriteValue("smooth", EnumConverters.FormatInt(item.Smooth ? 1 : 0));
                }
                writer.WriteEndElement();
            }
        }

        // The name of a series: a reference to its cell, or its text.
        private void WriteSeriesName(string text)
        {
            if (text == null || text.Length == 0)
            {
                return;
            }
            Start("tx");
            if (text.StartsWith("="))
            {
                Start("strRef");
                writer.WriteElementString("c", "f", ChartNamespace, text.Substring(1));
                writer.WriteEndElement();
            }
            else
            {
                writer.WriteElementString("c", "v", ChartNamespace, text);
            }
            writer.WriteEndElement();
        }

        // Values or categories that a series takes from cells; values given in the formula
        // itself (an array) are not written.
        private void WriteReference(string name, string reference, bool isNumber)
        {
            if (reference == null || reference.Length == 0 || reference.StartsWith("{"))
            {
                return;
            }
            if (reference.StartsWith("="))
            {
                reference = reference.Substring(1);
            }
            Start(name);
            Start(isNumber ? "numRef" : "strRef");
            writer.WriteElementString("c", "f", ChartNamespace, reference);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        private void WriteMarker(Series series, ChartType type)
        {
            Marker marker = series.Marker;
            Start("marker");
            WriteValue("symbol", EnumConverters.MarkerTypeToString(marker.MarkerStyle));
            if (marker.MarkerStyle != ChartMarkerType.None)
            {
                WriteValue("size", marker.MarkerSize);
            }
            writer.WriteEndElement();
        }

        // ----- axes -----

        /// <summary>
        /// An axis: its id, scale, whether shown, position, grid lines, title, number format,
        /// tick marks and labels, line format, the axis it crosses and where, and for a value
        /// axis how it crosses and its units.
        /// </summary>
        private void WriteAxis(string name, Axis axis, int id, int crossId, string position, bool isValueAxis)
        {
            Start(name);
            WriteValue(FeatureFlags.IUuZohKNx(698212), id);
            Start(FeatureFlags.IUuZohKNx(698224));
            if (axis.IsLogarithmic)
            {
                WriteValue(FeatureFlags.IUuZohKNx(699096), EnumConverters.FormatDouble(axis.LogBase));
            }
            WriteValue(FeatureFlags.IUuZohKNx(699114), axis.IsPlotOrderReversed ? FeatureFlags.IUuZohKNx(699140) : FeatureFlags.IUuZohKNx(699156));
            if (isValueAxis && !axis.IsAutoMax() && axis.MaxValue != null)
            {
                WriteValue(FeatureFlags.IUuZohKNx(699172), EnumConverters.FormatDouble(System.Convert.ToDouble(axis.MaxValue, System.Globalization.CultureInfo.InvariantCulture)));
            }
            if (isValueAxis && !axis.IsAutoMin() && axis.MinValue != null)
            {
                WriteValue(FeatureFlags.IUuZohKNx(699182), EnumConverters.FormatDouble(System.Convert.ToDouble(axis.MinValue, System.Globalization.CultureInfo.InvariantCulture)));
            }
            writer.WriteEndElement();
            WriteValue(FeatureFlags.IUuZohKNx(698448), axis.IsVisible ? FeatureFlags.IUuZohKNx(698464) : EnumConverters.FormatInt(1));
            WriteValue(FeatureFlags.IUuZohKNx(698242), axis.ToDc2KOyr ?? position);
            if (axis.MajorGridLines.IsVisible)
            {
                Start(FeatureFlags.IUuZohKNx(698310));
                ShapeFormatWriter.WriteShapeProperties(writer, entry, axis.GetMajorGridLineProperties());
                writer.WriteEndElement();
            }
            if (axis.MinorGridLines.IsVisible)
            {
                Start(FeatureFlags.IUuZohKNx(698342));
                ShapeFormatWriter.WriteShapeProperties(writer, entry, axis.GetMinorGridLineProperties());
                writer.WriteEndElement();
            }
            Title title = axis.GetTitleOrNull();
            if (title != null && title.IsVisible && title.Text != null && title.Text.Length > 0)
            {
                WriteTitle(FeatureFlags.IUuZohKNx(698268), title);
            }
            string format = axis.TickLabels.NumberFormat;
            if (format != null && format.Length > 0)
            {
                Start(FeatureFlags.IUuZohKNx(698374));
                writer.WriteAttributeString(FeatureFlags.IUuZohKNx(698390), format);
                writer.WriteAttributeString(FeatureFlags.IUuZohKNx(698414), axis.TickLabels.NumberFormatLinked ? EnumConverters.FormatInt(1) : FeatureFlags.IUuZohKNx(698442));
                writer.WriteEndElement();
            }
            WriteValue(FeatureFlags.IUuZohKNx(698470), ToTickMark(axis.MajorTickMark));
            WriteValue(FeatureFlags.IUuZohKNx(698500), ToTickMark(axis.MinorTickMark));
            WriteValue(FeatureFlags.IUuZohKNx(698530), ToTickLabelPosition(axis.TickLabelPosition));
            ShapeFormatWriter.WriteShapeProperties(writer, entry, axis.brz());
            WriteValue(FeatureFlags.IUuZohKNx(698590), crossId);
            if (axis.CrossType == CrossType.Custom)
            {
                WriteValue(FeatureFlags.IUuZohKNx(698626), EnumConverters.FormatDouble(axis.CrossAt));
            }
            else
            {
                WriteValue(FeatureFlags.IUuZohKNx(698608), axis.CrossType == CrossType.Maximum ? "max" : "autoZero");
            }
            if (isValueAxis)
            {
                WriteValue(FeatureFlags.IUuZohKNx(698908), axis.AxisBetweenCategories ? FeatureFlags.IUuZohKNx(697828) : "midCat");
                if (!axis.IsAutoMajorUnit())
                {
                    WriteValue(FeatureFlags.IUuZohKNx(698728), EnumConverters.FormatDouble(axis.MajorUnit));
                }
                if (!axis.IsAutoMinorUnit())
                {
                    WriteValue(FeatureFlags.IUuZohKNx(698780), EnumConverters.FormatDouble(axis.MinorUnit));
                }
            }
            writer.WriteEndElement();
        }

        private static string ToTickMark(TickMarkType type)
        {
            switch (type)
            {
                case TickMarkType.Inside:
                    return "in";
                case TickMarkType.Outside:
                    return "out";
                case TickMarkType.Cross:
                    return "cross";
                default:
                    return "none";
            }
        }

        private static string ToTickLabelPosition(TickLabelPositionType type)
        {
            switch (type)
            {
                case TickLabelPositionType.High:
                    return "high";
                case TickLabelPositionType.Low:
                    return "low";
                case TickLabelPositionType.NextToAxis:
                    return "nextTo";
                default:
                    return "none";
            }
        }
    }
}
