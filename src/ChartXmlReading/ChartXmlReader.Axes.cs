using System;
using System.Xml;
using System.Text.RegularExpressions;
using Aspose.Cells;
using Aspose.Cells.Charts;
using Aspose.Cells.Drawing;
using App.CellFormatting;
using Charting.Formatting;

namespace ChartXmlReading
{
    internal partial class ChartXmlReader
    {
        private Axis ReadAxis(XmlTextReader reader, string axisType)
        {
            Axis axis = null;
            // Each axis gets its own settings record, added to the list before any child element
            // is read, so the record is in the list even if reading stops part way.
            ChartAxisData.ChartAxisSettings axisSettings = default(ChartAxisData.ChartAxisSettings);
            axis = YJuC2Poam(axisType);
            axis.LAR26FQ4l = axisType;
            axisSettings = new ChartAxisData.ChartAxisSettings();

            axisSettings.CategoryAxis = axis;
            axisEntries.Add(axisSettings);

            // This steps past the axis start element; the loop then reads children until the
            // matching end element.
            reader.Read();

            // Every branch must advance the reader, either through a helper that consumes the
            // element or through Skip; a branch that does neither would loop forever on the same
            // node.
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                // MoveToContent skips whitespace and comments, and anything left that is not an
                // element is skipped.
                reader.MoveToContent();

                if (reader.NodeType != XmlNodeType.Element)
                {
                    reader.Skip();

                    continue;
                }

                if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(698212))
                {
                    axisSettings.CategoryName = ReadValueAttribute(reader);
                    continue;
                }

                if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(698224))
                {
                    ReadScaling(reader, axis);
                    continue;
                }

                if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(698242))
                {
                    string text2 = ReadValueAttribute(reader);

                    axis.ToDc2KOyr = text2;

                    // Only the two compared values go on to the chart-group check; any other value
                    // is stored on the axis and the loop moves on.
                    if (!(text2 == Resources2.FeatureFlags.IUuZohKNx(698256)) && !(text2 == Resources2.FeatureFlags.IUuZohKNx(698262)))
                    {
                        continue;
                    }

                    // The flag starts true and is cleared if the chart has no groups or if any
                    // group is neither scatter nor bubble, so the axis flag is reset only when
                    // every group is scatter or bubble.
                    bool flag = true;

                    if (chart.GetChartGroups().Count == 0)
                        flag = false;

                    for (int i = 0; i < chart.GetChartGroups().Count; i++)
                    {
                        Model.ChartGroup chartGroup = chart.GetChartGroups().GetGroup(i);

                        if (!ChartCollection.IsScatterType(chartGroup.method_11()) && !ChartCollection.IsBubbleType(chartGroup.method_11()))
                            flag = false;
                    }

                    if (!flag)
                    {
                        continue;
                    }

                    axis.VMSBg6Mco(AxisKinds.AxisFlag.None);
                    continue;
                }

                if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(698268) && !reader.IsEmptyElement)
                {
                    // The rotation below applies only to bar charts and only to the two compared
                    // axis types; other charts keep the title's existing angle.
                    axis.Title.bsg(true);

                    if (chart.Type == ChartType.Bar)
                    {
                        if (axisType == Resources2.FeatureFlags.IUuZohKNx(698282))
                            axis.Title.RotationAngle = 90;
                        else if (axisType == Resources2.FeatureFlags.IUuZohKNx(698296))
                            axis.Title.RotationAngle = 0;
                    }

                    // The rotation is set before the title is read, so a rotation given in the
                    // title XML can override it.
                    ReadTitle(reader, axis.Title, false);

                    continue;
                }

                if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(698310))
                {
                    Line majorGridLines = axis.MajorGridLines;

                    // When the shape properties reader returns false, the gridline is given no
                    // line fill; when it returns true, the line is left as the reader set it.
                    if (ReadShapeProperties(reader, axis.GetMajorGridLineProperties()))
                    {
                        continue;
                    }

                    majorGridLines.SetFillType(ChartLineFillKinds.LineFillKind.None);

                    continue;
                }

                if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(698342))
                {
                    Line minorGridLines = axis.MinorGridLines;

                    // Same rule as the major gridlines: a false result leaves the minor gridline
                    // with no line fill.
                    if (ReadShapeProperties(reader, axis.GetMinorGridLineProperties()))
                    {
                        continue;
                    }

                    minorGridLines.SetFillType(ChartLineFillKinds.LineFillKind.None);

                    continue;
                }

                if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(698374))
                {
                    string attribute14 = reader.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(698390));

                    if (attribute14 != null)
                        axis.TickLabels.NumberFormat = attribute14;

                    attribute14 = reader.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(698414));

                    // The linked flag is true for any attribute value except the one compared
                    // string, and is left unchanged when the attribute is missing.
                    if (attribute14 != null)
                        axis.TickLabels.NumberFormatLinked = attribute14 != Resources2.FeatureFlags.IUuZohKNx(698442);

                    // Skip moves past the whole element, since only its attributes are used here.
                    reader.Skip();

                    continue;
                }

                if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(698448))
                {
                    string text3 = ReadValueAttribute(reader);

                    // Any value other than the compared one, including a missing attribute, makes
                    // the axis visible.
                    axis.IsVisible = (text3 == Resources2.FeatureFlags.IUuZohKNx(698464));

                    continue;
                }

                if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(698470))
                {
                    string text4 = ReadValueAttribute(reader);

                    if (text4 != null)
                    {
                        axis.MajorTickMark = EnumConverters.ParseTickMark(text4);
                    }

                    continue;
                }

                if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(698500))
                {
                    string text5 = ReadValueAttribute(reader);

                    if (text5 != null)
                    {
                        axis.MinorTickMark = EnumConverters.ParseTickMark(text5);
                    }

                    continue;
                }

                if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(698530))
                {
                    string text6 = ReadValueAttribute(reader);

                    if (text6 != null)
                    {
                        axis.TickLabelPosition = EnumConverters.ParseTickLabelPositionName(text6);
                        // All four conditions must hold before the first chart group is changed;
                        // the Count check keeps the index 0 lookup from running on a chart with no
                        // groups.
                        if (text6 == Resources2.FeatureFlags.IUuZohKNx(698554) && EnumConverters.IsRadarType(chart.Type) && (int)axis.vPNGB5Bn4() == (int)TickLabelAlignmentType.Center && chart.GetChartGroups().Count > 0)
                        {
                            chart.GetChartGroups().GetGroup(0).C47NI4JBFJ(false);
                        }
                    }

                    continue;
                }

                // Empty shape property elements are not passed on and fall through to the final
                // Skip.
                if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(698566) && !reader.IsEmptyElement)
                    ReadShapeProperties2(reader, axis.brz());
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(698578))
                {
                    ChartTextFormat textFormat = ReadRichTextBody(reader);

                    textFormat.ApplyToTickLabels(axis.TickLabels, chart, worksheets);
                }
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(698590))
                    axisSettings.ValueName = ReadValueAttribute(reader);
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(698608))
                    axisSettings.SeriesName = ReadValueAttribute(reader);
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(698626))
                    axisSettings.FormatCode = ReadValueAttribute(reader);
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(698648))
                {
                    string text7 = ReadValueAttribute(reader);

                    if (text7 != null)
                    {
                        // Any value other than the first compared one gives a time scale on the
                        // matching axis type and a category scale on every other type.
                        if (text7 == Resources2.FeatureFlags.IUuZohKNx(698660))
                            axis.CategoryType = CategoryType.AutomaticScale;
                        else if (axisType == Resources2.FeatureFlags.IUuZohKNx(698666))
                            axis.CategoryType = CategoryType.TimeScale;
                        else axis.CategoryType = CategoryType.CategoryScale;

                        // This is set only when the value attribute is present, so later code can
                        // tell an explicit category type from a default.
                        axis.aHqNN5R7WR = true;
                    }
                }
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(698682))
                {
                    string text8 = ReadValueAttribute(reader);

                    if (text8 != null)
                    {
                        axis.TickLabels.TextDirection = EnumConverters.ParseTextDirectionName(text8);
                    }
                }
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(698700))
                {
                    string text9 = ReadValueAttribute(reader);

                    if (text9 != null)
                    {
                        axis.BaseUnitScale = EnumConverters.ParseTimeUnit(text9);
                    }
                }
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(698728))
                {
                    string text10 = ReadValueAttribute(reader);

                    if (text10 != null)
                    {
                        double num = EnumConverters.ParseDoubleText(text10);

                        // A parsed value of exactly 0.0 is ignored, so the axis keeps whatever
                        // major unit it already had rather than being set to zero.
                        if (num != 0.0)
                            axis.MajorUnit = num;
                    }
                }
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(698750))
                {
                    string text11 = ReadValueAttribute(reader);

                    if (text11 != null)
                    {
                        axis.MajorUnitScale = EnumConverters.ParseTimeUnit(text11);
                    }
                }
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(698780))
                {
                    string text12 = ReadValueAttribute(reader);

                    if (text12 != null)
                    {
                        axis.MinorUnit = EnumConverters.ParseDoubleText(text12);
                    }
                }
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(698802))
                {
                    string text13 = ReadValueAttribute(reader);

                    if (text13 != null)
                    {
                        axis.MinorUnitScale = EnumConverters.ParseTimeUnit(text13);
                    }
                }
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(698832))
                {
                    string text14 = ReadValueAttribute(reader);

                    if (text14 != null)
                    {
                        axis.TickLabels.Offset = EnumConverters.ParseInvariantInt(text14);
                    }
                }
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(698854))
                {
                    string text15 = ReadValueAttribute(reader);

                    if (text15 != null)
                    {
                        axis.TickLabelSpacing = EnumConverters.ParseInvariantInt(text15);
                    }
                }
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(698880))
                {
                    string text16 = ReadValueAttribute(reader);

                    if (text16 != null)
                    {
                        axis.TickMarkSpacing = EnumConverters.ParseInvariantInt(text16);
                    }
                }
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(698908))
                    axisSettings.Prefix = ReadValueAttribute(reader);
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(698936))
                {
                    // This is cleared before the display unit is read and set again only when a
                    // non-empty label element is found, so it ends true only if that label is
                    // present.
                    axis.h3cnPAq0I(false);
                    ReadDisplayUnit(reader, axis);
                }
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(698958))
                {
                    axis.HasMultiLevelLabels = ReadValueAttribute(reader) == Resources2.FeatureFlags.IUuZohKNx(698988);
                }
                else
                {
                    reader.Skip();
                }
            }

            // This consumes the axis end element, so the caller resumes at the next sibling.
            reader.ReadEndElement();

            return axis;
        }

        [Attributes.MarkerAttribute(true)]
        private void ReadDisplayUnit(XmlTextReader reader, Axis axis)
        {
            // When the check returns true, the method returns without moving the reader.
            if (Resources2.FeatureFlags.iew(24720)) return;

            // An empty element has no end tag to read, so it is skipped whole instead of entering
            // the loop.
            if (reader.IsEmptyElement)
            {
                reader.Skip();

                return;
            }

            reader.Read();

            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.MoveToContent();

                if (reader.NodeType != XmlNodeType.Element)
                    reader.Skip();
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(698994))
                {
                    string text = ReadValueAttribute(reader);
                    // The display unit is set from the value even when the attribute is missing.
                    axis.DisplayUnit = EnumConverters.ParseDisplayUnitType(text);
                }
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(699020) && !reader.IsEmptyElement)
                {
                    ReadDisplayUnitLabel(reader, axis.DisplayUnitLabel);

                    axis.h3cnPAq0I(true);
                }
                else
                {
                    reader.Skip();
                }
            }

            reader.ReadEndElement();
        }

        private void ReadDisplayUnitLabel(XmlTextReader reader, DisplayUnitLabel label)
        {
            // When the check returns true, the method returns without moving the reader.
            if (Resources2.FeatureFlags.iew(24724)) return;

            // The label element is assumed not to be empty; the caller only passes it here when it
            // has content.
            reader.Read();

            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.MoveToContent();

                if (reader.NodeType != XmlNodeType.Element)
                    reader.Skip();
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(699048))
                {
                    ChartTextFormat textFormat = ReadRichText(reader);

                    if (textFormat != null)
                        textFormat.ApplyToDisplayUnitLabel(label, worksheets);
                }
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(699056))
                {
                    ChartTextFormat textFormat2 = ReadRichTextBody(reader);

                    // The font is applied only when the text body produced a format.
                    if (textFormat2.Format != null)
                    {
                        textFormat2.ApplyChartFormat(chart, false);

                        label.SetFontIndex(EnumConverters.CreateFontIndex(textFormat2.Format, worksheets));
                    }
                }
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(699068) && !reader.IsEmptyElement)
                {
                    ChartManualLayouts.ChartShapeLink shapeLink = ReadTrendLine(reader);

                    if (shapeLink != null)
                        shapeLink.cZc9pZm9E(chart, label);
                }
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(699084) && !reader.IsEmptyElement)
                    ReadShapeProperties2(reader, label.ShapeProperties);
                else
                {
                    reader.Skip();
                }
            }

            reader.ReadEndElement();
        }

        [Attributes.MarkerAttribute(true)]
        private void ReadScaling(XmlTextReader reader, Axis axis)
        {
            // When the check returns true, the method returns without moving the reader.
            if (Resources2.FeatureFlags.iew(24728)) return;

            // An empty scaling element is skipped so the loop does not start on an element with no
            // children.
            if (reader.IsEmptyElement)
            {
                reader.Skip();

                return;
            }

            reader.Read();

            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.MoveToContent();

                if (reader.NodeType != XmlNodeType.Element)
                    reader.Skip();
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(699096))
                {
                    string text = ReadValueAttribute(reader);

                    if (text != null)
                    {
                        // Logarithmic scale is turned on only when a base value is given; a
                        // missing attribute leaves the axis linear.
                        axis.IsLogarithmic = true;

                        axis.LogBase = EnumConverters.ParseDoubleText(text);
                    }
                }
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(699114))
                {
                    string text2 = ReadValueAttribute(reader);

                    // Any value other than the two compared ones leaves the plot order unchanged.
                    if (text2 == Resources2.FeatureFlags.IUuZohKNx(699140))
                        axis.IsPlotOrderReversed = true;
                    else if (text2 == Resources2.FeatureFlags.IUuZohKNx(699156))
                        axis.IsPlotOrderReversed = false;
                }
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(699172))
                {
                    string text3 = ReadValueAttribute(reader);

                    // Maximum and minimum are parsed even when the attribute is missing.
                    axis.MaxValue = EnumConverters.ParseDoubleText(text3);
                }
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(699182))
                {
                    string text4 = ReadValueAttribute(reader);

                    axis.MinValue = EnumConverters.ParseDoubleText(text4);
                }
                else
                {
                    reader.Skip();
                }
            }

            reader.ReadEndElement();
        }

        [Attributes.MarkerAttribute(true)]
        private void ReadLegendEntry(XmlTextReader reader, Legend legend)
        {
            // The entry body is read only when this check returns true; otherwise the reader is
            // left where it is.
            if (Resources2.FeatureFlags.iew(24732))
            {
                LegendEntry legendEntry = null;

                reader.Read();

                while (reader.NodeType != XmlNodeType.EndElement)
                {
                    reader.MoveToContent();

                    if (reader.NodeType != XmlNodeType.Element)
                        reader.Skip();
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(699192))
                    {
                        string text = ReadValueAttribute(reader);

                        if (text != null)
                        {
                            int num = EnumConverters.ParseInvariantInt(text);

                            // The parsed index is used as given to look up the entry, with no
                            // range check here.
                            legendEntry = legend.LegendEntries[num];
                        }
                    }
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(699202))
                    {
                        string text2 = ReadValueAttribute(reader);

                        // Deletion and font settings apply only after an index element has chosen
                        // an entry; when they come first they are ignored.
                        if (legendEntry != null && text2 != Resources2.FeatureFlags.IUuZohKNx(699218))
                            legendEntry.IsDeleted = true;
                    }
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(699224))
                    {
                        ChartTextFormat textFormat3 = ReadRichTextBody(reader);

                        if (textFormat3.Format != null && legendEntry != null)
                        {
                            textFormat3.ApplyChartFormat(chart, false);

                            legendEntry.method_2(EnumConverters.CreateFontIndex(textFormat3.Format, worksheets));
                        }
                    }
                    else
                    {
                        reader.Skip();
                    }
                }

                reader.ReadEndElement();

                // An entry with no index element is treated as invalid data after the element is
                // fully consumed.
                if (legendEntry == null)
                    ThrowInvalidData(Resources2.FeatureFlags.IUuZohKNx(699236));
            }
        }

        private void ReadHeaderAttributes(XmlTextReader reader)
        {
            if (Resources2.FeatureFlags.iew(24736)) return;

            // Significant whitespace is kept so text content is read as written, while whitespace
            // between elements is dropped.
            reader.WhitespaceHandling = WhitespaceHandling.Significant;

            reader.MoveToContent();

            string attribute = reader.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(699262));

            string attribute2 = reader.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(699280));

            string pattern = Resources2.FeatureFlags.IUuZohKNx(699298);

            string pattern2 = Resources2.FeatureFlags.IUuZohKNx(699424);

            // Both namespace attributes must match their patterns; if either is missing or does
            // not match, the part is rejected as invalid data.
            if (Regex.IsMatch(attribute, pattern) && Regex.IsMatch(attribute2, pattern2))
            {
                XmlNameTable nameTable = reader.NameTable;

                // Storing the URIs through the name table lets later namespace checks compare the
                // same atomized strings.
                chartNamespaceUri = nameTable.Add(attribute);

                cachedText = nameTable.Add(attribute2);

                // The namespaces are accepted only when the current node is the expected root
                // element; otherwise a separate invalid-data error is thrown.
                if (reader.NodeType == XmlNodeType.Element && reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(699548))
                {
                    return;
                }

                throw new CellsException(ExceptionType.InvalidData, Resources2.FeatureFlags.IUuZohKNx(699572));
            }

            throw new CellsException(ExceptionType.InvalidData, Resources2.FeatureFlags.IUuZohKNx(699632));
        }
    }
}
