/*
 * Builds an Aspose.Cells chart on a worksheet from an XML chart element and a named template
 * document stored in the package archive. ImportChart reads the element's type attribute and
 * creates the chart at a placement taken from the h1 table. It then opens "<template>.xml", fills
 * the xlsStyles table from its style groups, and walks its Chart elements. The order matters:
 * every later style lookup by name (series, plot area, axes, titles, legend) reads the table that
 * ReadStyles built for this same template. The walk goes Chart → Serie → nested Serie →
 * PlotArea/Legend/Title → axis and series elements, turning sizes, colors, rotations, range text
 * and type names into chart properties.
 */
using System;
using System.Text;
using Aspose.Cells;
using System.Collections;
using System.Xml;
using System.IO;
using Aspose.Cells.Charts;
using System.Text.RegularExpressions;
using System.Drawing;
using Aspose.Cells.Drawing;
using WorkbookData;
using App.CellFormatting;
using XmlValues;
using Resources2;
using XmlHelpers;
using PackageArchiveEntries;
using PackageArchives;

namespace ChartXmlImport
{
    /// <summary>
    /// Excel-Excel 转换与导入导出的图表部分
    /// </summary>
    class ChartTemplateImporter
    {
        /// <summary>
        /// XExcel 类的对象
        /// </summary>
        private WorkbookStore xs;

        /// <summary>
        /// 存放在xls中使用的样式名称
        /// </summary>
        private Hashtable xlsStyles;
        /// <summary>
        /// 初始化Excel-Excel转换类的新实例
        /// </summary>
        /// <param name="xs">XExcel类的对象</param>
        internal ChartTemplateImporter(WorkbookStore xs)
        {
            // The store supplies the workbook, whose Worksheets are used for fonts, line-weight
            // conversion and series creation, and the package archive read through its Options
            // property.
            this.xs = xs;
            // Style table keyed by style name. It starts empty here, and ReadStyles clears and
            // refills it for each imported template, so styles from one chart's template never
            // carry over to the next chart.
            this.xlsStyles = new Hashtable();
        }


        /// <summary>
        /// 处理图表部分
        /// </summary>
        /// <param name="ws"></param>
        /// <param name="row"></param>
        /// <param name="col"></param>
        /// <param name="h1">前端传来的以这个名称为key用于表示Excel的定位位置的对象</param>
        /// <param name="reader">XML解析器</param>
        internal void ImportChart(Worksheet ws, int row, int col, Hashtable h1, XmlTextReader reader)
        {
            
            // A chart is built only when the element has attributes. In both cases the reader.Skip
            // at the end moves past the whole element, so the caller resumes at the next sibling.
            if (reader.HasAttributes)
            {
                ChartStyle chart = new ChartStyle();
                while (reader.MoveToNextAttribute())
                {
                    // Attribute names are compared lower-cased, so "Type" and "TYPE" both select
                    // the template. id, width and height are skipped because the chart's size and
                    // position come from the h1 table instead.
                    switch (reader.LocalName.ToLower())
                    {
                        case "id":
                        case "width":
                        case "height":
                            // This continue belongs to the while loop, so it simply moves on to
                            // the next attribute.
                            continue;
                        case "type":
                            // The normalized template name later forms the archive entry name,
                            // template name plus ".xml".
                            chart.SetTemplateName(XmlValueConverter.NormalizeTemplateName(reader.Value));
                            break;
                    }
                }

                // Returns the reader from the last attribute to the element node itself, so the
                // final Skip consumes this element and its subtree rather than acting from an
                // attribute position.
                reader.MoveToElement();

                //添加chart
                Chart c = AddChart(ws, h1, chart, row, col);
                // The legend starts hidden. ReadChartParts turns it back on only when the template
                // contains a Legend element.
                c.ShowLegend = false;

                //取得style内容
                Stream s = OpenPackageStream(chart.GetTemplateName() + ".xml");
                // The template entry stream is parsed into a DOM so it can be searched by tag name
                // below.
                XmlDocument style_doc = XmlDocumentLoader.Load(s);

                // Style groups are read before any Chart element so that xlsStyles is filled when
                // the chart walk looks styles up by name.
                XmlNodeList gs = style_doc.GetElementsByTagName(FeatureFlags.GetString(197190));
                ReadStyles(gs);

                // GetElementsByTagName returns every Chart element at any depth, in document
                // order. Each one is applied to the same chart object, so a later element can
                // overwrite what an earlier one set.
                XmlNodeList cr = style_doc.GetElementsByTagName("Chart");
                ReadCharts(cr, c);

            }
            reader.Skip();
        }

        /// <summary>
        /// 添加图表对象
        /// </summary>
        /// <param name="ws">Worksheet对象</param>
        /// <param name="h1"></param>
        /// <param name="chart"></param>
        /// <param name="row"></param>
        /// <param name="col"></param>
        /// <returns></returns>
        private Chart AddChart(Worksheet ws, Hashtable h1, ChartStyle chart, int row, int col)
        {
            // These receive the zero-based lower-right row and column when a cell position is
            // given. They stay -1 on the floating path.
            int rowar = -1;
            int colar = -1;

            // h1 must hold "position", "x_cord", "y_cord", "width" and "height". The coordinate
            // entries are parsed as integers. A null position makes GetCellName return null, which
            // selects the floating placement below.
            string cellposition = GetCellName((string)h1["position"]);
            int x = Numerics.IntParser.Parse(h1["x_cord"].ToString());
            int y = Numerics.IntParser.Parse(h1["y_cord"].ToString());
            int width = Numerics.IntParser.Parse(h1["width"].ToString());
            int height = Numerics.IntParser.Parse(h1["height"].ToString());

            int chart_index = -1;

            // No anchor cell: the chart is added as a floating shape at pixel offset x,y with the
            // given width and height, using the Aspose AddFloatingChart overload.
            if (cellposition == null)
            {
                //添加到空白处
                chart_index = ws.Charts.AddFloatingChart(chart.GetChartType(), x, y, width, height);
                Chart chart_as = ws.Charts[chart_index];
                // Both branches end with the same SetPlacement call, passing the caller's row and
                // col together with the h1 offsets and size. The chart therefore ends up with the
                // same anchor arguments whichever way it was created.
                chart_as.ChartObject.SetPlacement(row, y, col, x, height, width);
                return chart_as;
            }
            else
            {
                // CellNameToIndex gives zero-based indices, for example "D10" gives row 9 and
                // column 3. Charts.Add then spans from (row, col) to that cell. With row 2, col 1
                // and "D10", the chart covers rows 2 to 9 and columns 1 to 3.
                CellsHelper.CellNameToIndex(cellposition, out rowar, out colar);
                chart_index = ws.Charts.Add(chart.GetChartType(), row, col, rowar, colar);
                Chart chart_as = ws.Charts[chart_index];
                chart_as.ChartObject.SetPlacement(row, y, col, x, height, width);
                return chart_as;
            }
        }

        /// <summary>
        /// 取得图表的系列
        /// </summary>
        /// <param name="gs">Chart节点的集合</param>
        /// <param name="chart">Chart对象</param>
        private void ReadCharts(XmlNodeList gs, Chart chart)
        {
            // Each Chart element is scanned for direct children named Serie. Any other child
            // element is ignored at this level.
            for (int i = 0; i < gs.Count; i++)
            {
                XmlElement e = (XmlElement)gs[i];
                XmlNodeList child = e.ChildNodes;

                for (int j = 0; j < child.Count; j++)
                {
                    object o = child[j];

                    //过滤掉XmlText
                    if (o is XmlText) continue;

                    // Text nodes are dropped before this cast. Each remaining child is treated as
                    // an element whose LocalName selects the handling.
                    XmlElement ce = (XmlElement)o;
                    if (ce.LocalName == "Serie")
                    {
                        ReadSeriesNodes(ce.ChildNodes, chart);
                    }
                }
            }
        }

        /// <summary>
        /// 取得图表的系列
        /// </summary>
        /// <param name="cs">ChartNode中系列的集合</param>
        /// <param name="chart">Chart对象</param>
        private void ReadSeriesNodes(XmlNodeList cs, Chart chart)
        {
            // Walks the children of an outer Serie element, looking for Serie elements nested
            // inside it. Each nested one sets the chart type, size and area fill, and then its own
            // parts.
            for (int i = 0; i < cs.Count; i++)
            {
                object o = cs[i];
                if (o is XmlText) continue;

                XmlElement e = (XmlElement)o;
                if (e.LocalName == "Serie")
                {
                    string scrName = EnumConverters.GetAttributeValue(e, "SrcName");
                    // A nested Serie whose SrcName equals the FeatureFlags string ends the whole
                    // method. Any later siblings in this list are then not processed either, not
                    // only the current element.
                    if (scrName == FeatureFlags.GetString(197386))
                    {
                        return;
                    }

                    // ParseChartType maps unknown names to Column. This base type can later be
                    // upgraded to a 3D variant in the PlotArea handling and overridden per series
                    // in ReadPlotArea.
                    chart.Type = ParseChartType(scrName);
                    // ParseSize removes a "px" or "pt" suffix and the value is truncated to a
                    // whole number of centimetres, so "12.7pt" gives 12.7 and then 12.
                    chart.ChartObject.HeightCM = (int)ParseSize(EnumConverters.GetAttributeValue(e, "CHeight"));
                    chart.ChartObject.WidthCM = (int)ParseSize(EnumConverters.GetAttributeValue(e, "CWidth"));

                    // With a style name, the chart area takes the style's fill color, or white
                    // when the style has no fill. Without a style name, the area is left as
                    // created.
                    string styleName = EnumConverters.GetAttributeValue(e, "Style");
                    if (!IsNullOrEmpty(styleName))
                    {
                        ChartStyle sc = (ChartStyle)xlsStyles[styleName];
                        if (!sc.GetFillColor().IsEmpty)
                            chart.ChartArea.Area.ForegroundColor = sc.GetFillColor();
                        else
                            chart.ChartArea.Area.ForegroundColor = Color.White;

                    }
                    // The nested Serie's own children carry the plot area, legend and title.
                    ReadChartParts(e.ChildNodes, chart);
                }
            }
        }

        /// <summary>
        /// 取得一层的属性部分
        /// </summary>
        /// <param name="cs">XmlElement的集合</param>
        /// <param name="chart">Chart对象</param>
        private void ReadChartParts(XmlNodeList cs, Chart chart)
        {
            // Dispatches on PlotArea, Legend and Title child elements. Elements with any other
            // name are ignored.
            for (int i = 0; i < cs.Count; i++)
            {
                object o = cs[i];

                //过滤掉XmlText
                if (o is XmlText) continue;

                XmlElement ce = (XmlElement)o;
                switch (ce.LocalName)
                {
                    case "PlotArea":
                        {
                            // The style name, the value range and its row/column arrangement mode
                            // are read here. Together they drive the series built in ReadPlotArea.
                            string styleName = EnumConverters.GetAttributeValue(ce, FeatureFlags.GetString(197532));
                            // BuildRangeList turns the template's range text into a
                            // comma-separated reference list. Null or empty text comes back
                            // unchanged, which later lets series fall back to their own value
                            // attribute.
                            string valuesRange = BuildRangeList(EnumConverters.GetAttributeValue(ce, FeatureFlags.GetString(197556)));
                            string rangeMode = EnumConverters.GetAttributeValue(ce, FeatureFlags.GetString(197596));
                            string left = EnumConverters.GetAttributeValue(ce, FeatureFlags.GetString(197644));
                            // Each position follows the same chain: ParseSize strips the unit,
                            // ToPoints converts the value, and ToChartWidth or ToChartHeight
                            // scales it by 4000 over the chart's size in inches. The result is
                            // truncated to int.
                            if (!IsNullOrEmpty(left)) chart.PlotArea.X = (int)ToChartWidth(chart, XmlValueConverter.ToPoints(ParseSize(left)));
                            string top = EnumConverters.GetAttributeValue(ce, FeatureFlags.GetString(197650));
                            if (!IsNullOrEmpty(top)) chart.PlotArea.Y = (int)ToChartHeight(chart, XmlValueConverter.ToPoints(ParseSize(top)));
                            string right = EnumConverters.GetAttributeValue(ce, FeatureFlags.GetString(197656));
                            // Width is right minus left, and height is bottom minus top, both
                            // measured before conversion. For example, left "10pt" and right
                            // "110pt" give 100, which is then converted like a single coordinate.
                            chart.PlotArea.Width = (int)ToChartWidth(chart, XmlValueConverter.ToPoints(ParseSize(right) - ParseSize(left)));
                            string bottom = EnumConverters.GetAttributeValue(ce, FeatureFlags.GetString(197670));
                            chart.PlotArea.Height = (int)ToChartHeight(chart, XmlValueConverter.ToPoints(ParseSize(bottom) - ParseSize(top)));
                            string layout = EnumConverters.GetAttributeValue(ce, FeatureFlags.GetString(197686));
                            // The layout attribute is passed on as read, including when it is
                            // empty.
                            chart.PlotArea.SetLayoutMode(layout);

                            // The 3D upgrade and the axis and series pass happen only when the
                            // plot area names a style. Without one, ReadPlotArea is never called,
                            // and no series are created from this plot area.
                            if (!IsNullOrEmpty(styleName))
                            {
                                ChartStyle sc = (ChartStyle)xlsStyles[styleName];
                                if (sc.Is3D())
                                {
                                    // Only the four base 2D types are upgraded. A horizontal style
                                    // turns a Column chart into Bar3DClustered instead of
                                    // Column3DClustered. Every other type stays as it is.
                                    switch (chart.Type)
                                    {
                                        case ChartType.Column:
                                            chart.Type = sc.IsHorizontal() ? ChartType.Bar3DClustered : ChartType.Column3DClustered;
                                            break;
                                        case ChartType.Area:
                                            chart.Type = ChartType.Area3D;
                                            break;
                                        case ChartType.Pie:
                                            chart.Type = ChartType.Pie3D;
                                            break;
                                        case ChartType.Line:
                                            chart.Type = ChartType.Line3D;
                                            break;
                                    }
                                }
                                // The right-angle-axes flag is copied from the style whether or
                                // not the style is 3D.
                                chart.RightAngleAxes = sc.GetRightAngleAxes();
                                // The chart type set just above becomes the default type for each
                                // series created in ReadPlotArea.
                                ReadPlotArea(ce.ChildNodes, chart, sc, valuesRange, rangeMode);
                            }
                        }
                        break;
                    case "Legend":
                        {
                            // Both Chinese and unrecognized position labels go through
                            // ParseLegendPosition, which falls back to Right.
                            string position = EnumConverters.GetAttributeValue(ce, "pos");
                            if (!IsNullOrEmpty(position)) chart.Legend.Position = ParseLegendPosition(position);
                            string x = EnumConverters.GetAttributeValue(ce, "x");
                            if (!IsNullOrEmpty(x)) chart.Legend.X = (int)ToChartWidth(chart, XmlValueConverter.ToPoints(ParseSize(x)));
                            string y = EnumConverters.GetAttributeValue(ce, "y");
                            if (!IsNullOrEmpty(y)) chart.Legend.Y = (int)ToChartHeight(chart, XmlValueConverter.ToPoints(ParseSize(y)));
                            // The presence of a Legend element alone turns the legend back on,
                            // even with no attributes. This undoes the ShowLegend = false set in
                            // ImportChart.
                            chart.ShowLegend = true;
                        }
                        break;
                    case "Title":
                        {
                            // The title's font, rotation and x,y offsets are applied only when a
                            // RefStyle is given. The title text is read in either case.
                            string refsc = EnumConverters.GetAttributeValue(ce, "RefStyle");
                            if (!IsNullOrEmpty(refsc))
                            {
                                ChartStyle sc = (ChartStyle)xlsStyles[refsc];
                                if (sc != null) chart.Title.Font.CopyFrom(sc.GetFont());
                                // The rotation is folded by NormalizeRotation, so a style angle of
                                // 120 becomes 60 on the title.
                                if (sc != null && !IsNullOrEmpty(sc.GetRotation())) chart.Title.RotationAngle = NormalizeRotation(sc.GetRotation());
                                string x = EnumConverters.GetAttributeValue(ce, "x");
                                if (!IsNullOrEmpty(x)) chart.Title.X = (int)ToChartWidth(chart, XmlValueConverter.ToPoints(ParseSize(x)));
                                string y = EnumConverters.GetAttributeValue(ce, "y");
                                if (!IsNullOrEmpty(y)) chart.Title.Y = (int)ToChartHeight(chart, XmlValueConverter.ToPoints(ParseSize(y)));
                            }
                            // Title text comes from the "text" children, independently of the
                            // style branch above.
                            ReadTitleText(ce.ChildNodes, chart);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// 将像素值换算为图表宽度单位
        /// </summary>
        /// <param name="chart"></param>
        /// <param name="pixel">像素值</param>
        /// <returns></returns>
        private double ToChartWidth(Chart chart, double pixel)
        {
            // Scales a value by 4000 over the chart's width in inches. For example, 2 on a
            // 4-inch-wide chart gives 2 × 4000 / 4 = 2000.
            return pixel * 4000d / chart.ChartObject.WidthInch;
        }

        /// <summary>
        /// Same scaling as ToChartWidth but over the chart's height in inches, so vertical
        /// positions and heights use the chart's vertical extent.
        /// </summary>
        private double ToChartHeight(Chart chart, double pixel)
        {
            return pixel * 4000d / chart.ChartObject.HeightInch;
        }
        /// <summary>
        /// 取得图表标题的属性部分
        /// </summary>
        /// <param name="cs">XmlElement的集合</param>
        /// <param name="chart">Chart对象</param>
        private void ReadTitleText(XmlNodeList cs, Chart chart)
        {
            // Only "text" children are used. If there are several, the last one wins because each
            // assignment replaces the title text.
            for (int i = 0; i < cs.Count; i++)
            {
                object o = cs[i];

                //过滤掉XmlText
                if (o is XmlText) continue;

                XmlElement ce = (XmlElement)o;
                switch (ce.LocalName)
                {
                    case "text":
                        // InnerText joins the text of all descendants, so markup inside the text
                        // element is flattened into one string.
                        chart.Title.Text = ce.InnerText;
                        break;
                }
            }
        }

        /// <summary>
        /// 取得绘图区的属性部分
        /// </summary>
        /// <param name="cs">XmlElement的集合</param>
        /// <param name="chart">Chart对象</param>
        /// <param name="plotStyle">绘图区的样式</param>
        /// <param name="valuesRange">系列数值的区域</param>
        /// <param name="rangeMode">区域的排列方式</param>
        private void ReadPlotArea(XmlNodeList cs, Chart chart, ChartStyle plotStyle, string valuesRange, string rangeMode)
        {
            // Series counter. It is pre-incremented for each series element, so the first series
            // gets index 0. The same index selects the series' row from tempdsg.
            int k = -1;
            bool is3D = plotStyle.Is3D();
            // Category data for the whole plot area. It is taken from the first axis element that
            // yields a non-null value, and applied once after the loop.
            string ctx = null;
            string ctxgroup = null;
            // Per-row value ranges split from the plot area's range. They are computed at most
            // once, on the first series that has no values of its own.
            string[] tempdsg = null;

            for (int i = 0; i < cs.Count; i++)
            {
                object o = cs[i];

                //过滤掉XmlText
                if (o is XmlText) continue;

                XmlElement ce = (XmlElement)o;
                string name = ce.LocalName;
                // Axis element: apply the referenced style to the matching axis, then read its
                // title, gridlines and category data.
                if (name == FeatureFlags.GetString(197848))
                {
                    // This attribute is read but its value is not used.
                    EnumConverters.GetAttributeValue(ce, FeatureFlags.GetString(197902));
                    string axisKind = EnumConverters.GetAttributeValue(ce, FeatureFlags.GetString(197924));
                    string refsty = EnumConverters.GetAttributeValue(ce, FeatureFlags.GetString(197936));
                    if (!IsNullOrEmpty(refsty))
                    {
                        ChartStyle p = (ChartStyle)xlsStyles[refsty];
                        if (p != null)
                        {
                            Axis axis = null;
                            // The Chinese labels "X轴", "Y轴", "副X轴" and "副Y轴" select the primary or
                            // secondary category or value axis. Any other label leaves axis null,
                            // so the styling is skipped, though ReadAxis still runs.
                            switch (axisKind)
                            {
                                case "X轴":
                                    axis = chart.CategoryAxis;
                                    break;
                                case "Y轴":
                                    axis = chart.ValueAxis;
                                    break;
                                case "副X轴":
                                    axis = chart.SecondCategoryAxis;
                                    break;
                                case "副Y轴":
                                    axis = chart.SecondValueAxis;
                                    break;
                            }
                            if (axis != null)
                            {
                                axis.AxisLine.Color = p.GetLineColor();
                                axis.AxisLine.SetDashStyle(p.GetDashStyle());
                                axis.TickLabels.Font.Size = p.GetFont().Size;
                                axis.TickLabelPosition = p.GetTickLabelPosition();
                                // Tick label rotation uses NormalizeTickRotation, which folds 270
                                // to -90, whereas titles fold 270 to 90.
                                if (p.GetRotation() != null) axis.TickLabels.RotationAngle = NormalizeTickRotation(p.GetRotation());
                            }
                        }
                    }
                    // ReadAxis runs even without a style and reports the axis's category data
                    // through ctxgroup.
                    ReadAxis(ce.ChildNodes, chart, axisKind, out ctxgroup);
                    // Once ctx holds a value, later axes cannot replace it. A null from an earlier
                    // axis still leaves room for a later one to fill it.
                    if (ctx != null) continue;
                    ctx = ctxgroup;
                }
                else if (name == FeatureFlags.GetString(197860))
                {
                    // The series style is looked up by name. A name missing from the table yields
                    // null, and each styling step below checks for that.
                    string seriesStyleName = EnumConverters.GetAttributeValue(ce, FeatureFlags.GetString(198056));
                    ChartStyle seriesStyle = (ChartStyle)xlsStyles[seriesStyleName];
                    string values = BuildRangeList(EnumConverters.GetAttributeValue(ce, FeatureFlags.GetString(198080)));
                    string typeName = EnumConverters.GetAttributeValue(ce, FeatureFlags.GetString(198134));
                    string axisGroup = EnumConverters.GetAttributeValue(ce, FeatureFlags.GetString(198148));
                    // The series is created with index ++k against the chart's series collection.
                    // It is only added to that collection after its type, group and values are
                    // set.
                    Series s = new Series(xs.Workbook.Worksheets, chart.NSeries, ++k);
                    ChartType seriesType = chart.Type;
                    string seriesName = EnumConverters.GetAttributeValue(ce, FeatureFlags.GetString(198178));
                    // A non-empty name is converted by ToSeriesName and prefixed with a fixed
                    // FeatureFlags string.
                    if (!IsNullOrEmpty(seriesName)) s.Name = string.Concat(FeatureFlags.GetString(198218), XmlValueConverter.ToSeriesName(seriesName));
                    // In an exploded doughnut chart every series keeps the chart's type.
                    // Otherwise, the series' type name, the plot style and the series style decide
                    // it.
                    if (chart.Type != ChartType.DoughnutExploded) seriesType = GetSeriesChartType(chart, typeName, plotStyle, seriesStyle, is3D);

                    // The series goes on the secondary axis only when its axis-group attribute
                    // equals the FeatureFlags string. Any other value, including none, means
                    // primary.
                    bool secondary = axisGroup == FeatureFlags.GetString(198224);
                    // Looks for an existing group with the same type and axis. The loop does not
                    // stop at a match, so if several groups match, the last one is used.
                    for (int g = 0; g < chart.GetChartGroups().Count; g++)
                    {
                        if (chart.GetChartGroups().GetGroup(g).GetChartType() == seriesType && secondary == chart.GetChartGroups().GetGroup(g).IsSecondaryAxis())
                            s.SetChartGroup(chart.GetChartGroups().GetGroup(g));
                    }
                    // With no matching group, a new one is created and registered. Later series of
                    // the same type on the same axis then join it instead of creating another.
                    if (s.GetChartGroup() == null)
                    {
                        Model.ChartGroup group = new Model.ChartGroup(chart.GetChartGroups(), seriesType, secondary);
                        chart.GetChartGroups().AddGroup(group);
                        s.SetChartGroup(group);
                    }
                    s.Type = seriesType;

                    // Converts the plot style's start angle to a first slice angle of 90 minus the
                    // angle, with negative results wrapped by adding 360. So 30 gives 60, and 120
                    // gives -30 and then 330. Text that int.Parse rejects is ignored and the angle
                    // stays unchanged.
                    if (plotStyle.GetFirstSliceAngle() != null && !FeatureFlags.GetString(198250).Equals(plotStyle.GetFirstSliceAngle()))
                    {
                        try
                        {
                            int angle = int.Parse(plotStyle.GetFirstSliceAngle());
                            angle = 90 - angle;
                            if (angle < 0) angle += 360;
                            s.FirstSliceAngle = (short)angle;
                        }
                        catch
                        {
                        }
                    }

                    // Values from the series' own attribute come first. Only when that attribute
                    // is absent and the plot area has a range is the k-th row of the split range
                    // used.
                    s.Values = values;
                    if (values == null && valuesRange != null)
                    {
                        // The split honours rangeMode, which drops a header row, a header column
                        // or both, giving one range string per remaining row.
                        if (tempdsg == null) tempdsg = SplitRowRanges(valuesRange, rangeMode);
                        s.Values = tempdsg[k];
                    }

                    // The series is added before styling, so the fill, border and data-label
                    // settings below act on a series that already belongs to the chart.
                    chart.NSeries.AddSeries(s);
                    // Empty colors act as "not set": fill and border are changed only when the
                    // style holds a real color.
                    if (seriesStyle != null)
                        if (!seriesStyle.GetFillColor().IsEmpty) s.Area.ForegroundColor = seriesStyle.GetFillColor();
                    if (seriesStyle != null)
                        if (!seriesStyle.GetLineColor().IsEmpty) s.Border.Color = seriesStyle.GetLineColor();
                    // Solid is ParseDashStyle's fallback, so only an explicit dash pattern is
                    // applied. Likewise a zero line weight leaves the border weight as is.
                    if (seriesStyle != null && seriesStyle.GetDashStyle() != MsoLineDashStyle.Solid) s.Border.SetDashStyle(seriesStyle.GetDashStyle());
                    if (seriesStyle != null && seriesStyle.GetLineWeight() != 0) s.Border.WeightPt = seriesStyle.GetLineWeight();
                    if (seriesStyle != null)
                    {
                        // BestFit is ReadStyle's default, so it means no position was set. The
                        // separator, by contrast, is applied whenever a style exists.
                        if (seriesStyle.GetLabelPosition() != LabelPositionType.BestFit) s.DataLabels.Position = seriesStyle.GetLabelPosition();
                        s.DataLabels.SetSeparator(seriesStyle.GetLabelSeparator());
                        if (seriesStyle.ShowsLabelKey()) s.DataLabels.SetShowLegendKey(true);
                        if (seriesStyle.ShowsLabelPercentage()) s.DataLabels.SetField(LabelFlagKind.DataLabelField.Percentage, true);
                        // The label-content string picks category name and value, category name
                        // only, or value only. Any other content adds neither field.
                        if (seriesStyle.GetLabelContent() == FeatureFlags.GetString(198258))
                        {
                            s.DataLabels.SetField(LabelFlagKind.DataLabelField.CategoryName, true);
                            s.DataLabels.SetField(LabelFlagKind.DataLabelField.Value, true);
                        }
                        else if (seriesStyle.GetLabelContent() == FeatureFlags.GetString(198302))
                        {
                            s.DataLabels.SetField(LabelFlagKind.DataLabelField.CategoryName, true);
                        }
                        else if (seriesStyle.GetLabelContent() == FeatureFlags.GetString(198316))
                        {
                            s.DataLabels.SetField(LabelFlagKind.DataLabelField.Value, true);
                        }
                    }
                }
                else if (name == "PlotArea")
                {
                    // A nested PlotArea element styles the background through its "self_gal"
                    // style. On a 3D chart this targets the walls, otherwise the plot area.
                    string styleName = EnumConverters.GetAttributeValue(ce, "self_gal");
                    if (!IsNullOrEmpty(styleName))
                    {
                        ChartStyle sc = (ChartStyle)xlsStyles[styleName];

                        // A fill is used only when it is non-empty and NoFill is not the exact
                        // string "True". Otherwise the background is set to white, so templates
                        // without a fill never keep a previous color.
                        if (!sc.GetFillColor().IsEmpty && sc.GetNoFill() != "True")
                        {
                            if (chart.Is3D)
                                chart.Walls.ForegroundColor = sc.GetFillColor();
                            else
                                chart.PlotArea.Area.ForegroundColor = sc.GetFillColor();
                        }
                        else
                        {
                            if (chart.Is3D)
                                chart.Walls.ForegroundColor = System.Drawing.Color.White;
                            else
                                chart.PlotArea.Area.ForegroundColor = System.Drawing.Color.White;
                        }

                        // The border color is applied only when the style has a non-empty line
                        // color.
                        if (!sc.GetLineColor().IsEmpty)
                        {
                            if (chart.Is3D)
                                chart.Walls.Border.Color = sc.GetLineColor();
                            else
                                chart.PlotArea.Border.Color = sc.GetLineColor();
                        }
                    }
                }
            }
            // Category data is set only when an axis provided it and IsUnresolvedReference accepts
            // it. It is run through BuildRangeList like the value ranges.
            if (!IsNullOrEmpty(ctx) && !IsUnresolvedReference(ctx)) chart.NSeries.CategoryData = BuildRangeList(ctx);
            chart.PlotVisibleCells = false;//不绘出图表中隐藏行列的数据
        }

        /// <summary>
        /// 取得轴的属性部分
        /// </summary>
        /// <param name="cs">XmlElement的集合</param>
        /// <param name="chart">Chart对象</param>
        /// <param name="axisKind">轴的类型</param>
        /// <param name="categoryData">分类数据的区域</param>
        private void ReadAxis(XmlNodeList cs, Chart chart, string axisKind, out string categoryData)
        {
            // Starts as null, so an axis without a PlotProperties child reports no category data.
            // If there are several PlotProperties children, the last one wins.
            categoryData = null;
            for (int i = 0; i < cs.Count; i++)
            {
                object o = cs[i];

                //过滤掉XmlText
                if (o is XmlText) continue;

                XmlElement ce = (XmlElement)o;
                switch (ce.LocalName)
                {
                    case "YAxisProperties":
                        {
                            // YAxisProperties carries the axis title. Its ref_gal style supplies
                            // the title rotation in ReadAxisTitle.
                            string refsty = EnumConverters.GetAttributeValue(ce, "ref_gal");
                            ReadAxisTitle(ce.ChildNodes, chart, axisKind, refsty);
                        }
                        break;
                    // XAxisProperties carries the major gridline style. The axis it applies to is
                    // chosen by axisKind, not by the element's name.
                    case "XAxisProperties":
                        {
                            // The type attribute is read here but its value is not used.
                            EnumConverters.GetAttributeValue(ce, "type");
                            string gte = EnumConverters.GetAttributeValue(ce, "ref_gal");
                            if (!IsNullOrEmpty(gte))
                            {
                                ChartStyle p = (ChartStyle)xlsStyles[gte];
                                switch (axisKind)
                                {
                                    case "X轴":
                                        // Only the line color of the referenced style is copied to
                                        // the gridlines. The dash style and weight are not.
                                        chart.CategoryAxis.MajorGridLines.Color = p.GetLineColor();
                                        break;
                                    case "Y轴":
                                        chart.ValueAxis.MajorGridLines.Color = p.GetLineColor();
                                        break;
                                    case "副X轴":
                                        chart.SecondCategoryAxis.MajorGridLines.Color = p.GetLineColor();
                                        break;
                                    case "副Y轴":
                                        chart.SecondValueAxis.MajorGridLines.Color = p.GetLineColor();
                                        break;
                                }
                            }
                        }
                        break;
                    case "PlotProperties":
                        // The attribute value is returned as raw text. BuildRangeList converts it
                        // later in ReadPlotArea.
                        categoryData = EnumConverters.GetAttributeValue(ce, FeatureFlags.GetString(198426));
                        break;
                }
            }
        }

        /// <summary>
        /// 取得轴标题的属性部分
        /// </summary>
        /// <param name="cs">XmlElement的集合</param>
        /// <param name="chart">Chart对象</param>
        /// <param name="axisKind">轴的类型</param>
        /// <param name="refstyle">参考的StyleName</param>
        private void ReadAxisTitle(XmlNodeList cs, Chart chart, string axisKind, string refstyle)
        {
            // Each Title child sets the text, and when its style exists the rotation, of the one
            // axis named by axisKind. An unrecognized axisKind sets nothing.
            for (int i = 0; i < cs.Count; i++)
            {
                object o = cs[i];

                //过滤掉XmlText
                if (o is XmlText) continue;

                XmlElement ce = (XmlElement)o;
                switch (ce.LocalName)
                {
                    case "Title":
                        // The style may be missing from the table. The text is still applied, and
                        // only the rotation depends on the style.
                        ChartStyle sc = (ChartStyle)xlsStyles[refstyle];
                        if (axisKind == "X轴")
                        {
                            chart.CategoryAxis.Title.Text = ce.InnerText;
                            if (sc != null)
                            {
                                if (!IsNullOrEmpty(sc.GetRotation())) chart.CategoryAxis.Title.RotationAngle = NormalizeRotation(sc.GetRotation());
                            }
                        }

                        if (axisKind == "Y轴")
                        {
                            chart.ValueAxis.Title.Text = ce.InnerText;
                            if (sc != null)
                            {
                                if (!IsNullOrEmpty(sc.GetRotation())) chart.ValueAxis.Title.RotationAngle = NormalizeRotation(sc.GetRotation());
                            }
                        }

                        if (axisKind == "副X轴")
                        {
                            chart.SecondCategoryAxis.Title.Text = ce.InnerText;
                            if (sc != null)
                            {
                                if (!IsNullOrEmpty(sc.GetRotation())) chart.SecondCategoryAxis.Title.RotationAngle = NormalizeRotation(sc.GetRotation());
                            }
                        }

                        if (axisKind == "副Y轴")
                        {
                            chart.SecondValueAxis.Title.Text = ce.InnerText;
                            if (sc != null)
                            {
                                if (!IsNullOrEmpty(sc.GetRotation())) chart.SecondValueAxis.Title.RotationAngle = NormalizeRotation(sc.GetRotation());
                            }
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// 读取样式组中的全部样式
        /// </summary>
        /// <param name="gs">样式组的集合</param>
        private void ReadStyles(XmlNodeList gs)
        {
            // Clearing first means only the current template's styles can be found by the chart
            // walk that follows.
            xlsStyles.Clear();
            for (int i = 0; i < gs.Count; i++)
            {
                XmlElement e = (XmlElement)gs[i];
                XmlNodeList child = e.ChildNodes;

                for (int j = 0; j < child.Count; j++)
                {
                    object o = child[j];

                    //过滤掉XmlText
                    if (o is XmlText) continue;

                    XmlElement ce = (XmlElement)o;
                    // Only style elements directly under each group are read. Their name attribute
                    // becomes the key for every later lookup.
                    if (ce.LocalName == FeatureFlags.GetString(198850))
                    {
                        string styleName = EnumConverters.GetAttributeValue(ce, FeatureFlags.GetString(198864));
                        // This attribute is read but its value is not used.
                        EnumConverters.GetAttributeValue(ce, FeatureFlags.GetString(198876));
                        ChartStyle style = ReadStyle(ce.ChildNodes);
                        // Hashtable.Add throws on a duplicate key, so style names must be unique
                        // across all groups of one template.
                        xlsStyles.Add(styleName, style);
                    }
                }
            }
        }

        /// <summary>
        /// 读取一个样式的属性
        /// </summary>
        /// <param name="cs">XmlElement的集合</param>
        /// <returns></returns>
        private ChartStyle ReadStyle(XmlNodeList cs)
        {
            // A style element can hold three kinds of children: line and fill, font, and chart
            // options. An attribute that is absent or empty leaves the ChartStyle default in
            // place.
            ChartStyle style = new ChartStyle();
            for (int i = 0; i < cs.Count; i++)
            {
                object o = cs[i];

                //过滤掉XmlText
                if (o is XmlText) continue;

                XmlElement ce = (XmlElement)o;
                string name = ce.LocalName;
                if (name == FeatureFlags.GetString(198892))
                {
                    string lineType = EnumConverters.GetAttributeValue(ce, FeatureFlags.GetString(199720));
                    if (!IsNullOrEmpty(lineType)) style.SetLineType(lineType);
                    string fillColor = EnumConverters.GetAttributeValue(ce, FeatureFlags.GetString(199732));
                    // ColorTranslator.FromHtml accepts "#RRGGBB" hex and named colors, and throws
                    // on text it cannot read.
                    if (!IsNullOrEmpty(fillColor)) style.SetFillColor(ColorTranslator.FromHtml(fillColor));
                    string linePattern = EnumConverters.GetAttributeValue(ce, FeatureFlags.GetString(199756));
                    if (!IsNullOrEmpty(linePattern)) style.SetLinePattern(linePattern);
                    string dashStyle = EnumConverters.GetAttributeValue(ce, FeatureFlags.GetString(199772));
                    if (!IsNullOrEmpty(dashStyle)) style.SetDashStyle(ParseDashStyle(dashStyle));
                    string lineColor = EnumConverters.GetAttributeValue(ce, FeatureFlags.GetString(199798));
                    if (!IsNullOrEmpty(lineColor)) style.SetLineColor(ColorTranslator.FromHtml(lineColor));
                    string lineWeight = EnumConverters.GetAttributeValue(ce, FeatureFlags.GetString(199826));
                    if (!IsNullOrEmpty(lineWeight))
                    {
                        // The last two characters are dropped as a unit suffix, so "1.5pt" gives
                        // 1.5. ToLineWeight converts it, and the result is truncated to int.
                        double weight = double.Parse(lineWeight.Substring(0, lineWeight.Length - 2));
                        style.SetLineWeight((int)XmlValueConverter.ToLineWeight(xs.Workbook.Worksheets, weight));
                    }
                    EnumConverters.GetAttributeValue(ce, FeatureFlags.GetString(199854));
                    EnumConverters.GetAttributeValue(ce, FeatureFlags.GetString(199886));
                    // Transparency is used only when it ends with the FeatureFlags suffix. That
                    // one character is removed and the number divided by 100, so 40 plus the
                    // suffix gives 0.4.
                    string transparency = EnumConverters.GetAttributeValue(ce, FeatureFlags.GetString(199916));
                    if (!IsNullOrEmpty(transparency) && transparency.EndsWith(FeatureFlags.GetString(199934)))
                        style.SetTransparency(EnumConverters.ParseDouble(transparency.Substring(0, transparency.Length - 1)) / 100d);
                }
                else if (name == FeatureFlags.GetString(198932))
                {
                    // The font object is created here, before the font attributes below are
                    // written into it through GetFont.
                    style.CreateFont(xs.Workbook.Worksheets);
                    string fontSize = EnumConverters.GetAttributeValue(ce, FeatureFlags.GetString(199620));
                    // The font size is truncated by the int cast, so "10.5pt" becomes 10.
                    if (!IsNullOrEmpty(fontSize)) style.GetFont().Size = (int)ParseSize(fontSize);
                    string fontColor = EnumConverters.GetAttributeValue(ce, FeatureFlags.GetString(199642));
                    if (!IsNullOrEmpty(fontColor)) style.GetFont().Color = ColorTranslator.FromHtml(fontColor);
                    string fontName = EnumConverters.GetAttributeValue(ce, FeatureFlags.GetString(199656));
                    if (!IsNullOrEmpty(fontName)) style.GetFont().Name = fontName;
                    string fontBold = EnumConverters.GetAttributeValue(ce, FeatureFlags.GetString(199682));
                    if (!IsNullOrEmpty(fontBold))
                    {
                        // Bold is true only when the lower-cased value equals the FeatureFlags
                        // string. Any other non-empty value sets it to false.
                        style.GetFont().IsBold = fontBold.ToLower() == FeatureFlags.GetString(199708);
                    }
                }
                else if (name == FeatureFlags.GetString(198966))
                {
                    string is3D = EnumConverters.GetAttributeValue(ce, FeatureFlags.GetString(199002));
                    // bool.Parse accepts "true" or "false" in any letter case and throws on other
                    // text. The same holds for each flag below.
                    if (!IsNullOrEmpty(is3D)) style.Set3D(bool.Parse(is3D));
                    string stacked = EnumConverters.GetAttributeValue(ce, FeatureFlags.GetString(199022));
                    if (!IsNullOrEmpty(stacked)) style.SetStacked(bool.Parse(stacked));
                    string percentStacked = EnumConverters.GetAttributeValue(ce, FeatureFlags.GetString(199040));
                    if (!IsNullOrEmpty(percentStacked)) style.SetPercentStacked(bool.Parse(percentStacked));
                    string depthColumn = EnumConverters.GetAttributeValue(ce, FeatureFlags.GetString(199064));
                    if (!IsNullOrEmpty(depthColumn)) style.SetDepthColumn(bool.Parse(depthColumn));
                    string explosion = EnumConverters.GetAttributeValue(ce, FeatureFlags.GetString(199076));
                    if (!IsNullOrEmpty(explosion)) style.SetExplosion(explosion);
                    // This attribute, like the one read after the marker size, is read but its
                    // value is not used.
                    EnumConverters.GetAttributeValue(ce, FeatureFlags.GetString(199100));
                    string markerStyle = EnumConverters.GetAttributeValue(ce, FeatureFlags.GetString(199126));
                    if (!IsNullOrEmpty(markerStyle)) style.SetMarkerStyle(ParseMarkerType(markerStyle));
                    string markerSize = EnumConverters.GetAttributeValue(ce, FeatureFlags.GetString(199152));
                    EnumConverters.GetAttributeValue(ce, FeatureFlags.GetString(199180));
                    // The marker size is stored only when it ends with the FeatureFlags suffix.
                    // Two characters are then removed before parsing.
                    if (!IsNullOrEmpty(markerSize) && markerSize.EndsWith(FeatureFlags.GetString(199210)))
                    {
                        markerSize = markerSize.Substring(0, markerSize.Length - 2);
                        style.SetMarkerSize(EnumConverters.ParseDouble(markerSize));
                    }
                    string direction = EnumConverters.GetAttributeValue(ce, FeatureFlags.GetString(199218));
                    if (!IsNullOrEmpty(direction)) style.SetDirection(direction);
                    string firstSliceAngle = EnumConverters.GetAttributeValue(ce, FeatureFlags.GetString(199250));
                    if (!IsNullOrEmpty(firstSliceAngle)) style.SetFirstSliceAngle(firstSliceAngle);
                    string varyColors = EnumConverters.GetAttributeValue(ce, FeatureFlags.GetString(199278));
                    if (!IsNullOrEmpty(varyColors)) style.SetVaryColors(bool.Parse(varyColors));
                    string rightAngleAxes = EnumConverters.GetAttributeValue(ce, FeatureFlags.GetString(199316));
                    if (!IsNullOrEmpty(rightAngleAxes)) style.SetRightAngleAxes(bool.Parse(rightAngleAxes));
                    string barShape = EnumConverters.GetAttributeValue(ce, FeatureFlags.GetString(199354));
                    if (!IsNullOrEmpty(barShape)) style.SetBarShape(ParseBarShape(barShape));
                    string labelPosition = EnumConverters.GetAttributeValue(ce, FeatureFlags.GetString(199378));
                    if (!IsNullOrEmpty(labelPosition)) style.SetLabelPosition(XmlValueConverter.ParseLabelPosition(labelPosition));
                    string tickLabelPosition = EnumConverters.GetAttributeValue(ce, FeatureFlags.GetString(199410));
                    if (!IsNullOrEmpty(tickLabelPosition)) style.SetTickLabelPosition(XmlValueConverter.ParseTickLabelPosition(tickLabelPosition));
                    string labelContent = EnumConverters.GetAttributeValue(ce, FeatureFlags.GetString(199452));
                    if (!IsNullOrEmpty(labelContent)) style.SetLabelContent(labelContent);
                    string labelKey = EnumConverters.GetAttributeValue(ce, FeatureFlags.GetString(199490));
                    if (!IsNullOrEmpty(labelKey)) style.SetShowsLabelKey(labelKey == FeatureFlags.GetString(199524));
                    string labelPercentage = EnumConverters.GetAttributeValue(ce, FeatureFlags.GetString(199536));
                    if (!IsNullOrEmpty(labelPercentage)) style.SetShowsLabelPercentage(labelPercentage == FeatureFlags.GetString(199574));
                    // A separator is read only when the options element has exactly one child node
                    // and that child has the expected name. Its text goes through
                    // ParseDataLabelSeparator.
                    if (ce.ChildNodes.Count == 1)
                    {
                        XmlNode separatorNode = ce.ChildNodes[0];
                        if (separatorNode != null && separatorNode.LocalName == FeatureFlags.GetString(199586))
                        {
                            string separator = separatorNode.InnerText;
                            if (!IsNullOrEmpty(separator)) style.SetLabelSeparator(EnumConverters.ParseDataLabelSeparator(separator));
                        }
                    }
                }
            }
            return style;
        }

        /// <summary>
        /// 转换柱体形状
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private Bar3DShapeType ParseBarShape(string str)
        {
            // Three prefixed names map to cylinder, pyramid and cone. Anything else, including
            // null, gives Box, which GetBar3DChartType treats as the plain 3D column or bar.
            switch (str)
            {
                case "fenrevelXLTOXLS.Cylinder":
                    return Bar3DShapeType.Cylinder;
                case "fenrevelXLTOXLS.PyramidToPoint":
                    return Bar3DShapeType.PyramidToPoint;
                case "fenrevelXLTOXLS.ConeToPoint":
                    return Bar3DShapeType.ConeToPoint;
            }
            return Bar3DShapeType.Box;
        }
        /// <summary>
        /// 由String类型指到ChartType类型
        /// </summary>
        /// <param name="scrName"></param>
        /// <returns></returns>
        private ChartType ParseChartType(string scrName)
        {
            // Names are matched case-sensitively. "Stock" becomes the high-low-close stock chart,
            // and any unknown name falls back to Column.
            switch (scrName)
            {
                case "Area": return ChartType.Area;
                case "Line": return ChartType.Line;
                case "Column": return ChartType.Column;
                case "Pie": return ChartType.Pie;
                case "Doughnut": return ChartType.Doughnut;
                case "Scatter": return ChartType.Scatter;
                case "Radar": return ChartType.Radar;
                case "Stock": return ChartType.StockHighLowClose;
            }
            return ChartType.Column;
        }

        /// <summary>
        /// 由系列的类型名称得到ChartType类型
        /// </summary>
        /// <param name="chart">Chart对象</param>
        /// <param name="typeName">系列的类型名称</param>
        /// <param name="plotStyle">绘图区的样式</param>
        /// <param name="seriesStyle">系列的样式</param>
        /// <param name="is3D">是否为三维图表</param>
        /// <returns></returns>
        private ChartType GetSeriesChartType(Chart chart, string typeName, ChartStyle plotStyle, ChartStyle seriesStyle, bool is3D)
        {
            // With no type name, the series keeps the chart's current type, which may already be a
            // 3D variant set in ReadChartParts.
            if (typeName == null || typeName == "") return chart.Type;

            ChartType result = chart.Type;
            // Matching is done on the lower-cased name, so the Chinese labels are unaffected by
            // case.
            switch (typeName.ToLower())
            {
                case "面积图":
                    result = is3D ? ChartType.Area3D : ChartType.Area;
                    // Percent-stacked is tested after stacked, so it wins when both are set. For
                    // example, a 3D style with both flags gives Area3D100PercentStacked.
                    if (plotStyle.IsStacked()) result = is3D ? ChartType.Area3DStacked : ChartType.AreaStacked;
                    if (plotStyle.IsPercentStacked()) result = is3D ? ChartType.Area3D100PercentStacked : ChartType.Area100PercentStacked;
                    break;
                case "线图":
                    // For lines, stacked and percent-stacked take priority over 3D, so a stacked
                    // 3D line becomes the 2D LineStacked.
                    if (plotStyle.IsStacked())
                    {
                        result = ChartType.LineStacked;
                    }
                    else if (plotStyle.IsPercentStacked())
                    {
                        result = ChartType.Line100PercentStacked;
                    }
                    else if (is3D)
                    {
                        result = ChartType.Line3D;
                    }
                    else
                    {
                        result = ChartType.Line;
                    }
                    break;
                case "柱形图":
                    //当为圆柱图
                    if (is3D)
                    {
                        result = GetBar3DChartType(plotStyle, seriesStyle, chart.Type);
                    }
                    else
                    {
                        if (!plotStyle.IsHorizontal())
                        {
                            result = ChartType.Column;
                            if (plotStyle.IsStacked()) result = ChartType.ColumnStacked;
                            if (plotStyle.IsPercentStacked()) result = ChartType.Column100PercentStacked;
                        }
                        else
                        {
                            result = ChartType.Bar;
                            if (plotStyle.IsStacked()) result = ChartType.BarStacked;
                            if (plotStyle.IsPercentStacked()) result = ChartType.Bar100PercentStacked;
                        }
                    }
                    break;
                case "饼图":
                    // A pie series inside a doughnut chart stays a doughnut. In both cases, any
                    // non-empty explosion value selects the exploded variant.
                    if (chart.Type == ChartType.Doughnut)
                    {
                        result = ChartType.Doughnut;
                        if (!IsNullOrEmpty(seriesStyle.GetExplosion())) result = ChartType.DoughnutExploded;
                    }
                    else
                    {
                        result = is3D ? ChartType.Pie3D : ChartType.Pie;
                        if (!IsNullOrEmpty(seriesStyle.GetExplosion())) result = is3D ? ChartType.Pie3DExploded : ChartType.PieExploded;
                    }
                    break;
                case "圆环图":
                    result = ChartType.Doughnut;
                    if (!IsNullOrEmpty(seriesStyle.GetExplosion())) result = ChartType.DoughnutExploded;
                    break;
                case "XY散点图":
                    result = ChartType.Scatter;
                    break;
                case "雷达图":
                    result = ChartType.Radar;
                    break;
                case "股价图":
                    result = ChartType.StockHighLowClose;
                    break;
                case "气泡图":
                    result = is3D ? ChartType.Bubble3D : ChartType.Bubble;
                    break;
                // An unrecognized type name gives Column, whatever the chart type is.
                default:
                    result = ChartType.Column;
                    break;
            }
            return result;
        }

        /// <summary>
        /// 由柱体形状得到三维柱形图的ChartType类型
        /// </summary>
        /// <param name="plotStyle">绘图区的样式</param>
        /// <param name="seriesStyle">系列的样式</param>
        /// <param name="type">当前的ChartType</param>
        /// <returns></returns>
        private ChartType GetBar3DChartType(ChartStyle plotStyle, ChartStyle seriesStyle, ChartType type)
        {
            // The starting value is the chart's current type, which is returned when the shape
            // matches none of the cases. Orientation, depth and stacking are all read from the
            // series style.
            ChartType result = type;
            switch (seriesStyle.GetBarShape())
            {
                case Bar3DShapeType.Cylinder:
                    if (seriesStyle.IsHorizontal())
                    {
                        result = ChartType.CylindricalBar;
                        if (seriesStyle.IsStacked()) result = ChartType.CylindricalBarStacked;
                        if (seriesStyle.IsPercentStacked()) result = ChartType.CylindricalBar100PercentStacked;
                    }
                    else
                    {
                        result = ChartType.Cylinder;
                        // Later checks override earlier ones: depth, then stacked, then
                        // percent-stacked. For example, a vertical cylinder with depth and stacked
                        // set gives CylinderStacked.
                        if (seriesStyle.IsDepthColumn()) result = ChartType.CylindricalColumn3D;
                        if (seriesStyle.IsStacked()) result = ChartType.CylinderStacked;
                        if (seriesStyle.IsPercentStacked()) result = ChartType.Cylinder100PercentStacked;
                    }
                    break;
                case Bar3DShapeType.ConeToPoint:
                    if (seriesStyle.IsHorizontal())
                    {
                        result = ChartType.ConicalBar;
                        if (seriesStyle.IsStacked()) result = ChartType.ConicalBarStacked;
                        if (seriesStyle.IsPercentStacked()) result = ChartType.ConicalBar100PercentStacked;
                    }
                    else
                    {
                        result = ChartType.Cone;
                        if (seriesStyle.IsDepthColumn()) result = ChartType.ConicalColumn3D;
                        if (seriesStyle.IsStacked()) result = ChartType.ConeStacked;
                        if (seriesStyle.IsPercentStacked()) result = ChartType.Cone100PercentStacked;
                    }
                    break;
                case Bar3DShapeType.Box:
                    if (seriesStyle.IsHorizontal())
                    {
                        result = ChartType.Bar3DClustered;
                        if (seriesStyle.IsStacked()) result = ChartType.Bar3DStacked;
                        if (seriesStyle.IsPercentStacked()) result = ChartType.Bar3D100PercentStacked;
                    }
                    else
                    {
                        result = ChartType.Column3DClustered;
                        if (seriesStyle.IsDepthColumn()) result = ChartType.Column3D;
                        if (seriesStyle.IsStacked()) result = ChartType.Column3DStacked;
                        if (seriesStyle.IsPercentStacked()) result = ChartType.Column3D100PercentStacked;
                    }
                    break;
                case Bar3DShapeType.PyramidToPoint:
                    if (seriesStyle.IsHorizontal())
                    {
                        result = ChartType.PyramidBar;
                        if (seriesStyle.IsStacked()) result = ChartType.PyramidBarStacked;
                        if (seriesStyle.IsPercentStacked()) result = ChartType.PyramidBar100PercentStacked;
                    }
                    else
                    {
                        result = ChartType.Pyramid;
                        if (seriesStyle.IsDepthColumn()) result = ChartType.PyramidColumn3D;
                        if (seriesStyle.IsStacked()) result = ChartType.PyramidStacked;
                        if (seriesStyle.IsPercentStacked()) result = ChartType.Pyramid100PercentStacked;
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// 由CategoryData中有空格得到的CategoryData数组
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private string BuildRangeList(string str)
        {
            // A single range without spaces is returned with ";" turned into "," and followed by
            // ",=" plus the text after the first "!". For example, "Sheet1!A1:B2" gives
            // "Sheet1!A1:B2,=A1:B2". This path needs a "!" in the text.
            string[] cd;
            if (str != null && str != "")
            {
                if (str.IndexOf(" ") < 0)
                {
                    str = str.Replace(";", ",");
                    return str + ",=" + str.Split('!')[1];
                }
                // When the FeatureFlags marker is present, the text is split at underscores that
                // separate a leading group of four underscore-joined numbers from trailing groups
                // of the same form.
                if (str.IndexOf(FeatureFlags.GetString(200450)) > -1)
                {
                    cd = Regex.Split(str, @"(?<=(^\d+_\d+_\d+_\d+))_(?=(\d+_\d+_\d+_\d+)+$)");

                }
                else if (str.IndexOf(" ") != str.LastIndexOf(" "))//有两个或更多个' '
                {
                    cd = str.Split(' ');
                }
                else
                {
                    cd = new String[] { str };
                }

                StringBuilder sb = new StringBuilder();
                string spe = "";
                // Each part is converted by ToRangeText and the parts are joined with commas.
                // Single quotes are then removed from the whole result, including any around sheet
                // names.
                for (int i = 0; i < cd.Length; i++)
                {
                    sb.Append(spe);
                    sb.Append(ToRangeText(cd[i]));
                    spe = ",";
                }
                return sb.Replace("\'", "").ToString();

            }

            // Null or empty input is returned unchanged, so callers can still test it for null.
            return str;

        }

        /// <summary>
        /// 将起止两部分组成的区域描述转换为区域引用
        /// </summary>
        /// <param name="sc"></param>
        /// <returns></returns>
        private string ToRangeText(string sc)
        {
            string ctx;
            string ctxgroup;

            // The part must contain ":". The start keeps its text, and the end is cut down. If the
            // underscore positions differ, the first character of the end is dropped. Otherwise
            // the end keeps only the text after its last underscore.
            string[] cd = sc.Split(new char[] { ':' });
            ctx = cd[0];
            ctxgroup = cd[1];

            if (ctx.IndexOf('_') != ctxgroup.IndexOf('_')) ctxgroup = ctxgroup.Substring(1);
            else ctxgroup = ctxgroup.Substring(ctxgroup.LastIndexOf('_') + 1);
            // The literal "绝对引用_" becomes "$" and double quotes are removed. For example,
            // "绝对引用_A1:$B2" gives "$A1:B2": the underscore positions 4 and -1 differ, so "$B2"
            // loses its first character.
            System.Text.StringBuilder sbcd = new System.Text.StringBuilder(ctx.Replace("绝对引用_", "$").Replace("\"", ""));
            sbcd.Append(":");
            sbcd.Append(ctxgroup.Replace("\"", ""));
            return sbcd.ToString();
        }

        /// <summary>
        /// 取得定位字符串中的单元格名称
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private string GetCellName(string str)
        {
            // A null position returns null, which makes AddChart create a floating chart.
            // Otherwise the text after the last separator is returned, or the whole text when the
            // separator is absent, since LastIndexOf then gives -1.
            if (str == null) return null;
            return str.Substring(str.LastIndexOf(FeatureFlags.GetString(200538)) + 1);
        }

        /// <summary>
        /// 判断分类数据的引用是否不能在当前工作簿中解析
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private bool IsUnresolvedReference(string str)
        {
            // Returns true only when the reference contains the FeatureFlags marker and no
            // worksheet name contains the other marker. References without the marker always count
            // as resolvable.
            bool found = false;
            for (int i = 0; i < xs.Workbook.Worksheets.Count; i++)
            {
                if (xs.Workbook.Worksheets[i].Name.IndexOf(FeatureFlags.GetString(200544)) > -1)
                {
                    found = true;
                    break;
                }
            }
            if (str.IndexOf(FeatureFlags.GetString(200570)) > -1) return !found;
            return false;
        }

        /// <summary>
        /// 由给定的字符串是否为空串（包括null）,是空串返回true
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private bool IsNullOrEmpty(string str)
        {
            // Same result as string.IsNullOrEmpty: true for null or "".
            if (str != null && str != "") return false;
            return true;
        }

        /// <summary>
        /// 取得系列的名称（表格名字）和名称的位置
        /// </summary>
        /// <param name="str">Excel2007的图表名称描述</param>
        /// <param name="nameNum">区域的排列方式</param>
        /// <returns></returns>
        private string[] SplitRowRanges(string str, string nameNum)
        {
            // Splits a block range into one range per row. The prefix up to and including the
            // first ":" is kept, the start cell lies between it and the first "$", and the end
            // cell follows that "$". For example, "S!:A1$C3" with mode "row" drops header row 0
            // and gives "S!:A2:C2" and "S!:A3:C3".
            string[] result = null;
            if (!IsNullOrEmpty(str))
            {
                int i = str.IndexOf(":");
                int j = str.IndexOf("$");
                string temp = str.Substring(0, i + 1);
                string name = str.Substring(i + 1, j - i - 1);
                string range = str.Substring(j + 1);
                int row_first = -1;
                int col_first = -1;
                int row_last = -1;
                int col_last = -1;

                CellsHelper.CellNameToIndex(name, out row_first, out col_first);
                CellsHelper.CellNameToIndex(range, out row_last, out col_last);
                // The mode "row" skips a header row, "col" a header column, and "both" skips both.
                // Any other mode keeps the full block.
                switch (nameNum)
                {
                    case "row":
                        {
                            row_first++;
                            break;
                        }
                    case "col":
                        {
                            col_first++;
                            break;
                        }
                    case "both":
                        {
                            row_first++;
                            col_first++;
                            break;
                        }
                }
                // There is one entry per row from the adjusted first row to the last row. Each
                // entry spans from the adjusted first column to the last column.
                result = new string[row_last - row_first + 1];
                for (int i1 = 0; i1 < row_last - row_first + 1; i1++)
                {
                    result[i1] = temp + CellsHelper.CellIndexToName(row_first + i1, col_first) + ":" + CellsHelper.CellIndexToName(row_first + i1, col_last);

                }
            }

            return result;
        }

        /// <summary>
        /// 由wps7Chart中marker的Style得到Excel7Chart中marker的Style
        /// </summary>
        /// <param name="scrName"></param>
        /// <returns></returns>
        private Aspose.Cells.Charts.ChartMarkerType ParseMarkerType(string scrName)
        {
            // Null or unrecognized labels give Automatic. "[+字符]" and "[十字符]" share one marker, as
            // do "[大乘号]" and "[乘号]".
            if (scrName == null) return ChartMarkerType.Automatic;
            switch (scrName)
            {
                case "[正方形]":
                    return ChartMarkerType.Square;
                case "[圆形]":
                    return ChartMarkerType.Circle;
                case "[棱形]":
                    return ChartMarkerType.Diamond;
                case "[三角形]":
                    return ChartMarkerType.Triangle;
                case "[点]":
                    return ChartMarkerType.Dot;
                case "[破折号]":
                    return ChartMarkerType.Dash;
                case "[+字符]":
                case "[十字符]":
                    return ChartMarkerType.SquarePlus;
                case "[星字符]":
                    return ChartMarkerType.SquareStar;
                case "[大乘号]":
                case "[乘号]":
                    return ChartMarkerType.SquareX;
            }
            return ChartMarkerType.Automatic;
        }

        /// <summary>
        /// 取得Excel中的文件流
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private Stream OpenPackageStream(string name)
        {
            // The entry is looked up by name in the store's package archive. A missing entry
            // returns null instead of a stream.
            PackageArchive archive = xs.Options;
            ArchiveEntry entry = archive.GetEntry(name);

            if (entry == null)
                return null;

            return archive.OpenEntry(entry);
        }
        /// <summary>
        /// 当Excel中的rotation大于90度时，就要换算成小于90的度数
        /// </summary>
        /// <param name="str">含有rotation表示的字符串，要求字符串能够转换成Int</param>
        /// <returns></returns>
        private int NormalizeRotation(string str)
        {
            // int.Parse throws on non-integer text. Angles above 90 and below 270 become 180 minus
            // the angle, so 120 gives 60 and 200 gives -20. Angles of 270 or more become 360 minus
            // the angle, so 270 gives 90 and 300 gives 60.
            int result = int.Parse(str);
            if (result > 90 && result < 270)
            {
                return 180 - result;
            }
            else if (result >= 270)
            {
                return 360 - result;
            }
            else
            {
                return result;
            }
        }
        /// <summary>
        /// Same folding as NormalizeRotation except that 270 falls in the first range, giving 180 −
        /// 270 = -90 instead of 90. EnumConverters.ParseInt is used for parsing instead of
        /// int.Parse.
        /// </summary>
        private int NormalizeTickRotation(string str)
        {
            int result = EnumConverters.ParseInt(str);
            if (result > 90 && result <= 270)
            {
                return 180 - result;
            }
            else if (result > 270)
            {
                return 360 - result;
            }
            else
            {
                return result;
            }
        }
        /// <summary>
        /// 转换边框样式
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private MsoLineDashStyle ParseDashStyle(string str)
        {
            // Unrecognized names give Solid, which ReadPlotArea treats as "keep the series'
            // current dash style".
            switch (str)
            {
                case "fenrevelXLTOXLS.DOT":
                    return MsoLineDashStyle.DashDot;
                case "fenrevelXLTOXLS.DASH":
                    return MsoLineDashStyle.Dash;
                case "fenrevelXLTOXLS.DASH_DOT":
                    return MsoLineDashStyle.DashDotDot;
                case "fenrevelXLTOXLS.LONG_DASH":
                    return MsoLineDashStyle.DashLongDash;
                case "fenrevelXLTOXLS.LONG_DASH_DOT":
                    return MsoLineDashStyle.DashLongDashDot;
            }
            return MsoLineDashStyle.Solid;
        }
        /// <summary>
        /// Removes a "px" or "pt" suffix without converting between the two, so "12px" and "12pt"
        /// both give 12. double.Parse uses the current culture's number format.
        /// </summary>
        private double ParseSize(string str)
        {
            if (!(str.EndsWith("px") || str.EndsWith("pt")))
                return double.Parse(str);
            return double.Parse(str.Substring(0, str.Length - 2));
        }
        /// <summary>
        /// 由wps7Chart中legend的位置得到Excel7Chart中legend的位置
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private LegendPositionType ParseLegendPosition(string str)
        {
            // Unrecognized labels, like the "右部" label itself, give Right.
            switch (str)
            {
                case "顶部":
                    return LegendPositionType.Top;
                case "底部":
                    return LegendPositionType.Bottom;
                case "左":
                    return LegendPositionType.Left;
                case "右部":
                    return LegendPositionType.Right;
                case "绘图区につづく2":
                    return LegendPositionType.Corner;
            }
            return LegendPositionType.Right;
        }
    }
}
