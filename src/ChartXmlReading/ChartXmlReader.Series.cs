using System;
using Attributes;
using System.Collections;
using System.Xml;
using Aspose.Cells.Charts;
using App.CellFormatting;
using Charting.Formatting;
using LabelFlagKind;
using Resources2;
using System.Text;
namespace ChartXmlReading
{
    internal partial class ChartXmlReader
    {
        private void ReadErrorBars(
          XmlTextReader reader,
          Aspose.Cells.Charts.Series series)
        {
            if (!FeatureFlags.iew(24620))
                return;
            ErrorBar errorBar = null;
            if (series.bth() == null)
                errorBar = series.YErrorBar;
            else
                errorBar = series.XErrorBar;

            reader.Read();
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.MoveToContent();
                if (reader.NodeType != XmlNodeType.Element)
                    reader.Skip();
                else if (reader.LocalName == FeatureFlags.IUuZohKNx(695012))
                {
                    string direction = this.ReadValueAttribute(reader);
                    errorBar = !(direction == FeatureFlags.IUuZohKNx(695028)) ? series.XErrorBar : series.YErrorBar;
                }
                else if (reader.LocalName == FeatureFlags.IUuZohKNx(695034))
                {
                    string attribute = this.ReadValueAttribute(reader);
                    if (attribute != null)
                        errorBar.SetDisplayType(EnumConverters.ParseErrorBarDisplayType(attribute));
                }
                else if (reader.LocalName == FeatureFlags.IUuZohKNx(695058))
                {
                    string attribute = this.ReadValueAttribute(reader);
                    if (attribute != null)
                        errorBar.Type = EnumConverters.ParseErrorBarType(attribute);
                }
                else if (reader.LocalName == FeatureFlags.IUuZohKNx(695082) && !reader.IsEmptyElement)
                {
                    string[] values = this.ReadErrorBarValues(reader);
                    try
                    {
                        if (values[0] != null)
                            errorBar.PlusValue = values[0];
                    }
                    catch
                    {
                        try
                        {
                            if (values[1] != null)
                                errorBar.PlusValue = values[1];
                        }
                        catch
                        {
                        }
                    }
                }
                else if (reader.LocalName == FeatureFlags.IUuZohKNx(695094) && !reader.IsEmptyElement)
                {
                    string[] values = this.ReadErrorBarValues(reader);
                    try
                    {
                        if (values[0] != null)
                            errorBar.MinusValue = values[0];
                    }
                    catch
                    {
                        try
                        {
                            if (values[1] != null)
                                errorBar.MinusValue = values[1];
                        }
                        catch
                        {
                        }
                    }
                }
                else if (reader.LocalName == FeatureFlags.IUuZohKNx(695108))
                {
                    string attribute = this.ReadValueAttribute(reader);
                    if (attribute != null)
                        errorBar.Amount = EnumConverters.ParseDoubleText(attribute);
                }
                else if (reader.LocalName == FeatureFlags.IUuZohKNx(695118))
                {
                    string attribute = this.ReadValueAttribute(reader);
                    if (attribute != null)
                        errorBar.ShowMarkerTTop = attribute != FeatureFlags.IUuZohKNx(695138);
                }
                else if (reader.LocalName == FeatureFlags.IUuZohKNx(695144) && !reader.IsEmptyElement)
                    this.ReadShapeProperties2(reader, errorBar.GetShapeProperties());
                else
                    reader.Skip();
            }
            reader.ReadEndElement();
        }

        [MarkerAttribute(true)]
        private string[] ReadErrorBarValues(XmlTextReader reader)
        {
            string[] values = new string[4];
            values[3] = FeatureFlags.IUuZohKNx(695156);
            reader.Read();
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.MoveToContent();
                if (reader.NodeType != XmlNodeType.Element || reader.IsEmptyElement)
                    reader.Skip();
                else if (reader.LocalName == FeatureFlags.IUuZohKNx(695162) || reader.LocalName == FeatureFlags.IUuZohKNx(695178) || reader.LocalName == FeatureFlags.IUuZohKNx(695194))
                    values = this.ReadCustomErrorValues(reader);
                else if (reader.LocalName == FeatureFlags.IUuZohKNx(695226))
                    values[0] = this.ReadStringCache(reader, values);
                else if (reader.LocalName == FeatureFlags.IUuZohKNx(695242))
                    values[0] = this.ReadStringCache(reader, values);
                else
                    reader.Skip();
            }
            reader.ReadEndElement();
            return values;
        }

        [MarkerAttribute(true)]
        private string[] ReadCustomErrorValues(XmlTextReader reader)
        {
            string[] values = new string[4];
            values[3] = FeatureFlags.IUuZohKNx(695258);
            if (reader.IsEmptyElement)
            {
                reader.Skip();
                return values;
            }
            string reference = null;
            string cacheValue = null;
            reader.Read();
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.MoveToContent();
                if (reader.NodeType != XmlNodeType.Element || reader.IsEmptyElement)
                    reader.Skip();
                else if (reader.LocalName == FeatureFlags.IUuZohKNx(695264))
                {
                    string formula = reader.ReadElementString();
                    if (formula[0] != '(' && formula.IndexOf('!') == -1 && (formula.IndexOf(',') != -1 && formula[0] != '{'))
                        formula = FeatureFlags.IUuZohKNx(695270) + formula + FeatureFlags.IUuZohKNx(695276);
                    reference = formula;
                    if (reference.IndexOf(FeatureFlags.IUuZohKNx(695282)) != -1)
                        reference = reference.Substring(4);
                }
                else if (reader.LocalName == FeatureFlags.IUuZohKNx(695294) || reader.LocalName == FeatureFlags.IUuZohKNx(695314))
                    cacheValue = this.ReadStringCache(reader, values);
                else if (reader.LocalName == FeatureFlags.IUuZohKNx(695334))
                {
                    cacheValue = this.ReadTextLiteral(reader);
                    values[3] = FeatureFlags.IUuZohKNx(695370);
                }
                else
                    reader.Skip();
            }
            reader.ReadEndElement();
            values[0] = reference;
            values[1] = cacheValue;
            return values;
        }

        [MarkerAttribute(true)]
        private string ReadTextLiteral(XmlTextReader reader)
        {
            StringBuilder stringBuilder = new StringBuilder(50);
            stringBuilder.Append(FeatureFlags.IUuZohKNx(695376));
            reader.Read();
            int pointCount = 0;
            ArrayList lines = new ArrayList();
            int paragraphIndex = -1;
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.MoveToContent();
                if (reader.NodeType != XmlNodeType.Element)
                    reader.Skip();
                else if (reader.LocalName == FeatureFlags.IUuZohKNx(695382))
                {
                    ++paragraphIndex;
                    if (reader.IsEmptyElement)
                    {
                        reader.Skip();
                        continue;
                    }
                    reader.Read();
                    int lastIndex = -1;
                    while (reader.NodeType != XmlNodeType.EndElement)
                    {
                        reader.MoveToContent();
                        if (reader.NodeType != XmlNodeType.Element)
                            reader.Skip();
                        else if (reader.LocalName == FeatureFlags.IUuZohKNx(695392))
                        {
                            string text = null;
                            int pointIndex = int.Parse(reader.GetAttribute(FeatureFlags.IUuZohKNx(695400)));
                            reader.Read();
                            while (reader.NodeType != XmlNodeType.EndElement)
                            {
                                reader.MoveToContent();
                                if (reader.NodeType == XmlNodeType.Element && reader.LocalName == FeatureFlags.IUuZohKNx(695410) && !reader.IsEmptyElement)
                                    text = reader.ReadElementString();
                                else
                                    reader.Skip();
                            }
                            reader.ReadEndElement();
                            if (pointIndex < 0)
                                continue;
                            if (pointIndex >= lines.Count)
                            {
                                for (int index = lines.Count - 1; index < pointIndex; ++index)
                                    lines.Add("");
                            }
                            if (pointIndex - lastIndex > 1)
                            {
                                for (int index = lastIndex + 1; index < pointIndex; ++index)
                                {
                                    if (paragraphIndex > 0)
                                        lines[index] = (string)lines[index] + FeatureFlags.IUuZohKNx(695416);
                                }
                            }
                            if (paragraphIndex > 0)
                                lines[pointIndex] = (string)lines[pointIndex] + FeatureFlags.IUuZohKNx(695422);
                            if (text != null)
                                lines[pointIndex] = (string)lines[pointIndex] + text;
                            lastIndex = pointIndex;
                        }
                        else
                            reader.Skip();
                    }
                    reader.ReadEndElement();
                }
                else if (reader.LocalName == FeatureFlags.IUuZohKNx(695428))
                {
                    pointCount = int.Parse(reader.GetAttribute(FeatureFlags.IUuZohKNx(695446)));
                    for (int index = 0; index < pointCount; ++index)
                        lines.Add("");
                    reader.Skip();
                }
                else
                    reader.Skip();
            }
            reader.ReadEndElement();
            for (int index = 0; index < lines.Count; ++index)
            {
                if (index == 0)
                    stringBuilder.Append(this.TrimTrailingChars((string)lines[index], '\n'));
                else
                    stringBuilder.Append(FeatureFlags.IUuZohKNx(695456) + this.TrimTrailingChars((string)lines[index], '\n'));
            }
            stringBuilder.Append(FeatureFlags.IUuZohKNx(695462));
            return stringBuilder.ToString();
        }

        private string TrimTrailingChars(string text, char trailingChar)
        {
            while (text.Length > 0 && text[text.Length - 1] == trailingChar)
                text = text.Substring(0, text.Length - 1);
            return text;
        }

        [MarkerAttribute(true)]
        private string ReadStringCache(XmlTextReader reader, string[] values)
        {
            StringBuilder stringBuilder = new StringBuilder(50);
            stringBuilder.Append(FeatureFlags.IUuZohKNx(695468));
            reader.Read();
            int pointCount = 0;
            ArrayList points = new ArrayList();
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.MoveToContent();
                if (reader.NodeType != XmlNodeType.Element)
                    reader.Skip();
                else if (reader.LocalName == FeatureFlags.IUuZohKNx(695474))
                {
                    string text = null;
                    int pointIndex = int.Parse(reader.GetAttribute(FeatureFlags.IUuZohKNx(695482)));
                    reader.Read();
                    while (reader.NodeType != XmlNodeType.EndElement)
                    {
                        reader.MoveToContent();
                        if (reader.NodeType == XmlNodeType.Element && reader.LocalName == FeatureFlags.IUuZohKNx(695492) && !reader.IsEmptyElement)
                            text = reader.ReadElementString();
                        else
                            reader.Skip();
                    }
                    reader.ReadEndElement();
                    if (pointIndex < 0)
                        continue;
                    if (pointIndex >= points.Count)
                    {
                        for (int index = points.Count - 1; index < pointIndex; ++index)
                            points.Add("");
                    }
                    points[pointIndex] = text;
                }
                else if (reader.LocalName == FeatureFlags.IUuZohKNx(695498))
                    values[2] = reader.ReadElementString();
                else if (reader.LocalName == FeatureFlags.IUuZohKNx(695522))
                {
                    pointCount = int.Parse(reader.GetAttribute(FeatureFlags.IUuZohKNx(695540)));
                    for (int index = 0; index < pointCount; ++index)
                        points.Add("");
                    reader.Skip();
                }
                else
                    reader.Skip();
            }
            reader.ReadEndElement();
            for (int index = 0; index < points.Count; ++index)
            {
                if (index == 0)
                    stringBuilder.Append((string)points[index]);
                else
                    stringBuilder.Append(FeatureFlags.IUuZohKNx(695550) + (string)points[index]);
            }
            stringBuilder.Append(FeatureFlags.IUuZohKNx(695556));
            return stringBuilder.ToString();
        }

        private void ReadTrendline(
          XmlTextReader reader,
          Aspose.Cells.Charts.Series series)
        {
            if (FeatureFlags.iew(24640))
                return;
            Aspose.Cells.Charts.Trendline trendline = new Aspose.Cells.Charts.Trendline(series);

            reader.Read();
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.MoveToContent();
                if (reader.NodeType != XmlNodeType.Element)
                { reader.Skip(); continue; }
                else
                {
                    if (reader.LocalName == FeatureFlags.IUuZohKNx(695562))
                        trendline.Name = reader.ReadElementString();
                    else if (reader.LocalName == FeatureFlags.IUuZohKNx(695574) && !reader.IsEmptyElement)
                    {
                        ReadShapeProperties2(reader, trendline.j6hKt8lTB());
                    }
                    else if (reader.LocalName == FeatureFlags.IUuZohKNx(695586))
                    {
                        string attribute = this.ReadValueAttribute(reader);
                        if (attribute != null)
                            trendline.MKWZeekNU(EnumConverters.ParseTrendlineType(attribute));
                    }
                    else if (reader.LocalName == FeatureFlags.IUuZohKNx(695616))
                    {
                        string attribute = this.ReadValueAttribute(reader);
                        if (attribute != null)
                            trendline.Order = EnumConverters.ParseInvariantInt(attribute);
                    }
                    else if (reader.LocalName == FeatureFlags.IUuZohKNx(695630))
                    {
                        string attribute = this.ReadValueAttribute(reader);
                        if (attribute != null)
                            trendline.bvl(EnumConverters.ParseInvariantInt(attribute));
                    }
                    else if (reader.LocalName == FeatureFlags.IUuZohKNx(695646))
                    {
                        string attribute = this.ReadValueAttribute(reader);
                        if (attribute != null)
                            trendline.Forward = EnumConverters.ParseDoubleText(attribute);
                    }
                    else if (reader.LocalName == FeatureFlags.IUuZohKNx(695664))
                    {
                        string attribute = this.ReadValueAttribute(reader);
                        if (attribute != null)
                            trendline.bvm(EnumConverters.ParseDoubleText(attribute));
                    }
                    else if (reader.LocalName == FeatureFlags.IUuZohKNx(695684))
                    {
                        string attribute = this.ReadValueAttribute(reader);
                        if (attribute != null)
                            trendline.Intercept = EnumConverters.ParseDoubleText(attribute);
                    }
                    else if (reader.LocalName == FeatureFlags.IUuZohKNx(695706))
                    {
                        string attribute = this.ReadValueAttribute(reader);
                        if (attribute != null)
                            trendline.DisplayEquation = attribute != FeatureFlags.IUuZohKNx(695722);
                    }
                    else if (reader.LocalName == FeatureFlags.IUuZohKNx(695728))
                    {
                        string attribute = this.ReadValueAttribute(reader);
                        if (attribute != null)
                            trendline.DisplayRSquared = attribute != FeatureFlags.IUuZohKNx(695748);
                    }
                    else if (reader.LocalName == FeatureFlags.IUuZohKNx(695754))
                        ReadDataLabels(reader, trendline.DataLabels);
                    else
                        reader.Skip();
                }
            }
            reader.ReadEndElement();
            series.TrendLines.MKWZeekNU(trendline);
        }

        private void ReadDataLabels(XmlTextReader reader, Aspose.Cells.Charts.DataLabels dataLabels)
        {
            if (!FeatureFlags.iew(24644))
                return;
            reader.Read();
            bool hasNumberFormat = false;
            bool hasTextProperties = false;
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.MoveToContent();
                if (reader.NodeType != XmlNodeType.Element)
                {
                    reader.Skip(); continue;
                }
                else
                {
                    if (reader.LocalName == FeatureFlags.IUuZohKNx(695782))
                    {
                        hasNumberFormat = true;
                        string formatCode = reader.GetAttribute(FeatureFlags.IUuZohKNx(695798));
                        if (formatCode != null)
                            dataLabels.STPOpgbUh(formatCode);
                        string sourceLinked = reader.GetAttribute(FeatureFlags.IUuZohKNx(695822));
                        if (sourceLinked != null)
                            dataLabels.k5ynKasFU(sourceLinked != FeatureFlags.IUuZohKNx(695850));
                        reader.Skip();
                    }
                    else if (reader.LocalName == FeatureFlags.IUuZohKNx(695856))
                    {
                        hasTextProperties = true;
                        ChartTextFormat textFormat = ReadRichTextBody(reader);
                        if (dataLabels != null)
                            textFormat.ApplyToDataLabels(dataLabels, worksheets);
                    }
                    else if (reader.LocalName == FeatureFlags.IUuZohKNx(695868))
                    {
                        ChartTextFormat fontColor = ReadRichText(reader);
                        if (fontColor != null && dataLabels != null)
                            fontColor.ApplyToDataLabels(dataLabels, worksheets);
                    }
                    else if (reader.LocalName == FeatureFlags.IUuZohKNx(695876) && !reader.IsEmptyElement)
                        ReadShapeProperties2(reader, dataLabels.ShapeProperties);
                    else if (reader.LocalName == FeatureFlags.IUuZohKNx(695888))
                    {
                        ChartManualLayouts.ChartShapeLink shapeLink = ReadTrendLine(reader);
                        if (shapeLink != null)
                            shapeLink.HjAGRvPwN(this.chart, dataLabels);
                    }
                    else
                        reader.Skip();
                }
            }
            reader.ReadEndElement();
            if (dataLabels == null)
                ThrowInvalidData(FeatureFlags.IUuZohKNx(695904));
            else if (!hasNumberFormat && hasTextProperties)
                dataLabels.SetHasNumberFormat(true);
        }

        private void ReadSeriesDataLabels(
          XmlTextReader reader,
          Aspose.Cells.Charts.DataLabels dataLabels,
          Aspose.Cells.Charts.Series series)
        {
            if (!FeatureFlags.iew(24648))
                return;
            reader.Read();
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.MoveToContent();
                if (reader.NodeType != XmlNodeType.Element)
                {
                    reader.Skip(); continue;
                }
                else
                {
                    if (reader.LocalName == FeatureFlags.IUuZohKNx(695932) && series != null)
                    {
                        this.ReadDataLabels(reader, series);
                    }
                    else if (reader.LocalName == FeatureFlags.IUuZohKNx(695944))
                    {
                        string formatCode = reader.GetAttribute(FeatureFlags.IUuZohKNx(695960));
                        if (formatCode != null)
                            dataLabels.STPOpgbUh(formatCode);
                        string sourceLinked = reader.GetAttribute(FeatureFlags.IUuZohKNx(695984));
                        if (sourceLinked != null)
                            dataLabels.k5ynKasFU(sourceLinked != FeatureFlags.IUuZohKNx(696012));
                        reader.Skip();
                    }
                    else if (reader.LocalName == FeatureFlags.IUuZohKNx(696018) && !reader.IsEmptyElement)
                    {
                        ReadShapeProperties2(reader, dataLabels.ShapeProperties);
                    }
                    else if (reader.LocalName == FeatureFlags.IUuZohKNx(696030))
                    {
                        ChartTextFormat fontColor = ReadRichTextBody(reader);
                        fontColor.ApplyToDataLabels(dataLabels, worksheets);
                    }
                    else if (reader.LocalName == FeatureFlags.IUuZohKNx(696042))
                    {
                        string attribute = this.ReadValueAttribute(reader);
                        if (attribute != null)
                            dataLabels.SetPosition(EnumConverters.ParseLabelPosition(attribute));
                    }
                    else if (reader.LocalName == FeatureFlags.IUuZohKNx(696060))
                    {
                        this.ReadValueAttribute(reader);
                    }
                    else if (reader.LocalName == FeatureFlags.IUuZohKNx(696076))
                    {
                        string attribute = this.ReadValueAttribute(reader);
                        if (attribute != null)
                        {
                            bool flag = attribute != FeatureFlags.IUuZohKNx(696106);
                            dataLabels.mqLys8gh2(flag);
                        }
                    }
                    else if (reader.LocalName == FeatureFlags.IUuZohKNx(696112))
                    {
                        string attribute = this.ReadValueAttribute(reader);
                        if (attribute != null)
                        {
                            bool flag = attribute != FeatureFlags.IUuZohKNx(696130);
                            dataLabels.SetFieldVisible(DataLabelField.CategoryName, flag);
                        }
                    }
                    else if (reader.LocalName == FeatureFlags.IUuZohKNx(696136))
                    {
                        string attribute = this.ReadValueAttribute(reader);
                        if (attribute != null && dataLabels != null)
                            dataLabels.ShowBubbleSize = attribute != FeatureFlags.IUuZohKNx(696168);
                    }
                    else if (reader.LocalName == FeatureFlags.IUuZohKNx(696174))
                    {
                        string attribute = this.ReadValueAttribute(reader);
                        if (attribute != null)
                        {
                            bool flag = attribute != FeatureFlags.IUuZohKNx(696200);
                            dataLabels.SetFieldVisible(DataLabelField.SeriesName, flag);
                        }
                    }
                    else if (reader.LocalName == FeatureFlags.IUuZohKNx(696206))
                    {
                        string attribute = this.ReadValueAttribute(reader);
                        if (attribute != null)
                        {
                            bool flag = attribute != FeatureFlags.IUuZohKNx(696232);
                            dataLabels.SetFieldVisible(DataLabelField.Percentage, flag);
                        }
                    }
                    else if (reader.LocalName == FeatureFlags.IUuZohKNx(696238))
                    {
                        string attribute = this.ReadValueAttribute(reader);
                        if (attribute != null)
                        {
                            bool flag = attribute != FeatureFlags.IUuZohKNx(696264);
                            dataLabels.SetFieldVisible(DataLabelField.LegendKey, flag);
                        }
                    }
                    else if (reader.LocalName == FeatureFlags.IUuZohKNx(696270))
                    {
                        reader.WhitespaceHandling = WhitespaceHandling.All;
                        string str = reader.ReadElementString();
                        if (str != null)
                            dataLabels.Separator = EnumConverters.ParseDataLabelSeparator(str);
                        reader.WhitespaceHandling = WhitespaceHandling.Significant;
                    }
                    else if (reader.LocalName == FeatureFlags.IUuZohKNx(696292) && series != null)
                    {
                        string attribute = this.ReadValueAttribute(reader);
                        if (attribute == FeatureFlags.IUuZohKNx(696326))
                            series.SetShowsLeaderLines(true);
                    }
                    else if (reader.LocalName == FeatureFlags.IUuZohKNx(696332))
                        ReadShapeProperties(reader, series.GetChartGroup().method_31());
                    else
                        reader.Skip();
                }
            }
            reader.ReadEndElement();
        }

        /// <summary>
        /// Makes the axis an axis element of the given type stands for: the series axis type,
        /// the value axis type, or a category axis for the others.
        /// </summary>
        private Aspose.Cells.Charts.Axis YJuC2Poam(string axisType)
        {
            AxisKinds.AxisFlag kind = AxisKinds.AxisFlag.Category;
            if (axisType == FeatureFlags.GetString(692640))
                kind = AxisKinds.AxisFlag.Series;
            else if (axisType == FeatureFlags.GetString(692584))
                kind = AxisKinds.AxisFlag.Value;
            return new Aspose.Cells.Charts.Axis(kind, true, this.chart);
        }

        /// <summary>
        /// Reads the drawing properties held by the children of the current element (grid lines,
        /// floor, walls, series lines). Returns false for an element without such children, which
        /// then draws no line.
        /// </summary>
        private bool ReadShapeProperties(XmlTextReader reader, Aspose.Cells.Drawing.ShapePropertyCollection shapeProperties)
        {
            if (reader.IsEmptyElement)
            {
                reader.Skip();
                return false;
            }
            bool read = false;
            reader.Read();
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.MoveToContent();
                if (reader.NodeType == XmlNodeType.Element && !reader.IsEmptyElement)
                {
                    this.ReadShapeProperties2(reader, shapeProperties);
                    read = true;
                }
                else
                    reader.Skip();
            }
            reader.ReadEndElement();
            return read;
        }

        /// <summary>
        /// Makes a series of the group, numbered after the chart's series, and takes in the
        /// element. The series' child elements are named by lookups this reader has no key for,
        /// so they are passed over.
        /// </summary>
        private Aspose.Cells.Charts.Series ReadSeries(XmlTextReader reader, Model.ChartGroup chartGroup)
        {
            Aspose.Cells.Charts.SeriesCollection nSeries = this.chart.NSeries;
            Aspose.Cells.Charts.Series series = new Aspose.Cells.Charts.Series(this.worksheets, nSeries, nSeries.Count);
            series.SetChartGroup(chartGroup);
            nSeries.AddSeries(series);
            this.parsedSeries.Add(series);
            reader.Skip();
            return series;
        }

        /// <summary>
        /// Reads the up-down bars of a line group into the group's format: the drawing properties
        /// of its children go to the group's fill.
        /// </summary>
        private void ReadSeriesFormat(XmlTextReader reader, Model.ChartGroup chartGroup)
        {
            Aspose.Cells.Drawing.ShapePropertyCollection properties = new Aspose.Cells.Drawing.ShapePropertyCollection(this.chart, chartGroup.STPOpgbUh(), ChartElementKind.ShapeOwnerKind.ChartGroup);
            this.ReadShapeProperties(reader, properties);
        }

        /// <summary>
        /// Reads a bar or column group: the group is registered with the chart; its children are
        /// named by lookups this reader has no key for and are passed over.
        /// </summary>
        private void ReadBarChart(XmlTextReader reader, bool is3D)
        {
            Model.ChartGroup chartGroup = new Model.ChartGroup(this.chart.GetChartGroups());
            this.chart.GetChartGroups().AddGroup(chartGroup);
            chartGroup.method_12(is3D ? Aspose.Cells.Charts.ChartType.Column3DClustered : Aspose.Cells.Charts.ChartType.Column);
            reader.Skip();
            this.chart.SetTypeFromGroup(chartGroup.method_11());
        }

        /// <summary>
        /// Reads a line group; a 3-D line element makes it a 3-D line group.
        /// </summary>
        private void ReadLineChart(XmlTextReader reader, bool is3D)
        {
            IList groups = this.chart.GetChartGroups();
            int count = groups.Count;
            this.ReadLineChart(reader);
            if (is3D && groups.Count > count)
                ((Model.ChartGroup)groups[groups.Count - 1]).method_12(Aspose.Cells.Charts.ChartType.Line3D);
        }
    }
}
