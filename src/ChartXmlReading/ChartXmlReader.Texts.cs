using System;
using System.Collections;
using System.Drawing;
using System.Xml;
using Aspose.Cells;
using Aspose.Cells.Charts;
using Aspose.Cells.Drawing;
using ChartManualLayouts;
using FontStateTracking;
using ChartRichTextRuns;
using App.CellFormatting;
using ShapeXmlImport;
using Resources2;
using Charting.Formatting;
using SheetLoadContexts;

namespace ChartXmlReading
{
    internal partial class ChartXmlReader
    {
        private void ReadDataLabels(System.Xml.XmlTextReader reader, Aspose.Cells.Charts.Series series)
        {
            if (Resources2.FeatureFlags.IsSet(24652)) return;
            Aspose.Cells.Charts.ChartPoint point = null;
            Aspose.Cells.Charts.DataLabels labels = null;
            reader.Read();
            bool hasNumberFormat = false;
            bool hasTextProperties = false;
            while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                reader.MoveToContent();
                if (reader.NodeType != System.Xml.XmlNodeType.Element) reader.Skip();
                else if (reader.LocalName == Resources2.FeatureFlags.GetString(696358))
                {
                    string indexText = ReadValueAttribute(reader);
                    if (indexText != null)
                    {
                        int index = App.CellFormatting.EnumConverters.ParseInt(indexText);
                        // Labels are kept per point; elements that need labels before the index
                        // has been read would have none to write to.
                        point = series.Points.GetOrCreatePoint(index);
                        labels = point.DataLabels;
                    }
                }
                else if (reader.LocalName == Resources2.FeatureFlags.GetString(696368))
                {
                    string deletedText = ReadValueAttribute(reader);
                    // An empty deleted flag with no value attribute means deleted.
                    if (deletedText != null) labels.IsDeleted = App.CellFormatting.EnumConverters.IsTruthyFlag(deletedText);
                    else labels.IsDeleted = true;
                }
                else if (reader.LocalName == Resources2.FeatureFlags.GetString(696384))
                {
                    hasNumberFormat = true;
                    labels.SetHasNumberFormat(true);
                    string attribute = reader.GetAttribute(Resources2.FeatureFlags.GetString(696400));
                    if (attribute != null) labels.SetNumberFormat(attribute);
                    attribute = reader.GetAttribute(Resources2.FeatureFlags.GetString(696424));
                    // The number format counts as linked unless the attribute holds one specific
                    // value.
                    if (attribute != null) labels.SetNumberFormatLinked(attribute != Resources2.FeatureFlags.GetString(696452));
                    reader.Skip();
                }
                else if (reader.LocalName == Resources2.FeatureFlags.GetString(696458))
                {
                    string legendKeyText = ReadValueAttribute(reader);
                    if (legendKeyText != null && labels != null) labels.ShowLegendKey = legendKeyText != Resources2.FeatureFlags.GetString(696488);
                }
                else if (reader.LocalName == Resources2.FeatureFlags.GetString(696494))
                {
                    string valueText = ReadValueAttribute(reader);
                    if (valueText != null && labels != null) labels.ShowValue = valueText != Resources2.FeatureFlags.GetString(696512);
                }
                else if (reader.LocalName == Resources2.FeatureFlags.GetString(696518))
                {
                    string bubbleSizeText = ReadValueAttribute(reader);
                    if (bubbleSizeText != null && labels != null) labels.ShowBubbleSize = bubbleSizeText != Resources2.FeatureFlags.GetString(696550);
                }
                else if (reader.LocalName == Resources2.FeatureFlags.GetString(696556))
                {
                    string categoryText = ReadValueAttribute(reader);
                    if (categoryText != null && labels != null) labels.ShowCategoryName = categoryText != Resources2.FeatureFlags.GetString(696582);
                }
                else if (reader.LocalName == Resources2.FeatureFlags.GetString(696588))
                {
                    string seriesNameText = ReadValueAttribute(reader);
                    if (seriesNameText != null && labels != null) labels.ShowSeriesName = seriesNameText != Resources2.FeatureFlags.GetString(696614);
                }
                else if (reader.LocalName == Resources2.FeatureFlags.GetString(696620))
                {
                    string percentageText = ReadValueAttribute(reader);
                    if (percentageText != null && labels != null) labels.ShowPercentage = percentageText != Resources2.FeatureFlags.GetString(696646);
                }
                else if (reader.LocalName == Resources2.FeatureFlags.GetString(696652))
                {
                    // The separator may be a space, so whitespace is kept while reading it and the
                    // previous handling is restored after.
                    reader.WhitespaceHandling = System.Xml.WhitespaceHandling.All;
                    string separatorText = ReadValueAttribute(reader);
                    if (separatorText != null && labels != null) labels.Separator = App.CellFormatting.EnumConverters.ParseDataLabelSeparator(separatorText);
                    reader.WhitespaceHandling = System.Xml.WhitespaceHandling.Significant;
                }
                else if (reader.LocalName == Resources2.FeatureFlags.GetString(696674))
                {
                    hasTextProperties = true;
                    Charting.Formatting.ChartTextFormat bodyFormat = ReadRichTextBody(reader);
                    if (labels != null) bodyFormat.ApplyToDataLabels(labels, worksheets);
                }
                else if (reader.LocalName == Resources2.FeatureFlags.GetString(696686))
                {
                    Charting.Formatting.ChartTextFormat richFormat = ReadRichText(reader);
                    if (richFormat != null && labels != null) richFormat.ApplyToDataLabels(labels, worksheets);
                }
                else if (reader.LocalName == Resources2.FeatureFlags.GetString(696694))
                {
                    string positionText = ReadValueAttribute(reader);
                    if (positionText != null) labels.SetPosition(App.CellFormatting.EnumConverters.ParseLabelPosition(positionText));
                }
                else if (reader.LocalName == Resources2.FeatureFlags.GetString(696712) && !reader.IsEmptyElement) ReadShapeProperties2(reader, labels.ShapeProperties);
                else if (reader.LocalName == Resources2.FeatureFlags.GetString(696724) && series != null)
                {
                    ChartManualLayouts.ChartShapeLink link = ReadTrendLine(reader);
                    if (link != null) link.ApplyToDataLabels(chart, labels);
                }
                else reader.Skip();
            }
            reader.ReadEndElement();
            if (labels == null)
            {
                // A data label block with no index element produces no labels and is reported as
                // invalid data once the block is fully read.
                ThrowInvalidData(Resources2.FeatureFlags.GetString(696740));
                return;
            }
            if (!hasNumberFormat)
            {
                // Text properties without an explicit number format still mark the labels as
                // having one, so the text settings are not lost on save.
                if (hasTextProperties) labels.SetHasNumberFormat(true);
            }
        }

        private void ReadDataPoint(System.Xml.XmlTextReader reader, Aspose.Cells.Charts.Series series)
        {
            if (Resources2.FeatureFlags.IsSet(24656))
            {
                Aspose.Cells.Charts.ChartPoint point = new Aspose.Cells.Charts.ChartPoint(series, 0);
                string indexText = null;
                reader.Read();
                bool hasExplosion = false;
                string explosionText, invertText;
                while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
                {
                    reader.MoveToContent();
                    if (reader.NodeType != System.Xml.XmlNodeType.Element) reader.Skip();
                    else if (reader.LocalName == Resources2.FeatureFlags.GetString(696752)) indexText = ReadValueAttribute(reader);
                    else if (reader.LocalName == Resources2.FeatureFlags.GetString(696762))
                    {
                        explosionText = ReadValueAttribute(reader);
                        if (explosionText != null) point.Explosion = App.CellFormatting.EnumConverters.ParseInt(explosionText);
                        hasExplosion = true;
                    }
                    else if (reader.LocalName == Resources2.FeatureFlags.GetString(696784))
                    {
                        invertText = ReadValueAttribute(reader);
                        // A missing attribute gives null, which differs from the false value, so
                        // invert-if-negative is then set.
                        point.Area.InvertIfNegative = invertText != Resources2.FeatureFlags.GetString(696820);
                    }
                    else if (reader.LocalName == Resources2.FeatureFlags.GetString(696826) && !reader.IsEmptyElement) ReadShapeProperties2(reader, point.ShapeProperties);
                    else if (reader.LocalName == Resources2.FeatureFlags.GetString(696838) && !reader.IsEmptyElement) point.Shadow = ReadMarker(reader, point.Marker);
                    else reader.Skip();
                }
                reader.ReadEndElement();
                // A point without an index is reported as invalid data before the index is parsed.
                if (indexText == null) ThrowInvalidData(Resources2.FeatureFlags.GetString(696854));
                int index = App.CellFormatting.EnumConverters.ParseInt(indexText);
                // A point with no explosion of its own takes the series explosion.
                if (!hasExplosion) point.Explosion = series.Explosion;
                // The index is set only after the whole element is read, because it may come after
                // other children.
                point.PointIndex = index;
                series.Points.AddPoint(point);
            }
        }

        private bool ReadMarker(System.Xml.XmlTextReader reader, Aspose.Cells.Charts.Marker marker)
        {
            // With the flag set the caller's reader position is used as is; otherwise the start
            // tag is consumed first.
            if (!Resources2.FeatureFlags.IsSet(24660)) reader.Read();
            while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                reader.MoveToContent();
                if (reader.NodeType != System.Xml.XmlNodeType.Element) reader.Skip();
                else if (reader.LocalName == Resources2.FeatureFlags.GetString(696864))
                {
                    string styleText = ReadValueAttribute(reader);
                    if (styleText != null) marker.MarkerStyle = App.CellFormatting.EnumConverters.ParseMarkerStyle(styleText);
                }
                else if (reader.LocalName == Resources2.FeatureFlags.GetString(696880))
                {
                    string sizeText = ReadValueAttribute(reader);
                    if (sizeText != null) marker.MarkerSize = App.CellFormatting.EnumConverters.ParseInt(sizeText);
                }
                else if (reader.LocalName == Resources2.FeatureFlags.GetString(696892) && !reader.IsEmptyElement) ReadShapeProperties2(reader, marker.GetShapeProperties());
                else reader.Skip();
            }
            reader.ReadEndElement();
            // The return value tells the caller whether the marker fill has a shadow, which
            // becomes the point's shadow flag.
            return marker.GetShapeProperties().HasShadow();
        }

        private void ReadSeriesText(System.Xml.XmlTextReader reader, Aspose.Cells.Charts.Series series)
        {
            if (Resources2.FeatureFlags.IsSet(24664)) return;
            reader.Read();
            while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                reader.MoveToContent();
                if (reader.NodeType != System.Xml.XmlNodeType.Element || reader.IsEmptyElement) reader.Skip();
                else if (reader.LocalName == Resources2.FeatureFlags.GetString(696904))
                {
                    series.Name = App.CellFormatting.EnumConverters.DecodeName(reader.ReadElementString());
                }
                else if (reader.LocalName == Resources2.FeatureFlags.GetString(696910))
                {
                    reader.Read();
                    while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
                    {
                        reader.MoveToContent();
                        if (reader.NodeType == System.Xml.XmlNodeType.Element && reader.LocalName == Resources2.FeatureFlags.GetString(696926) && !reader.IsEmptyElement)
                        {
                            string formula = reader.ReadElementString();
                            try
                            {
                                // A formula is kept as the series name, with a fixed prefix, only
                                // when it lacks a certain marker text; any failure here leaves the
                                // name unchanged.
                                if (formula.ToUpper().IndexOf(Resources2.FeatureFlags.GetString(696932)) == -1) series.Name = Resources2.FeatureFlags.GetString(696944) + formula;
                            }
                            catch (System.Exception)
                            {
                            }
                        }
                        else if (reader.NodeType == System.Xml.XmlNodeType.Element && reader.LocalName == Resources2.FeatureFlags.GetString(696950) && !reader.IsEmptyElement)
                        {
                            ReadSeriesCache(reader, series);
                        }
                        else reader.Skip();
                    }
                    reader.ReadEndElement();
                }
                else reader.Skip();
            }
            reader.ReadEndElement();
        }

        private void ReadSeriesCache(System.Xml.XmlTextReader reader, Aspose.Cells.Charts.Series series)
        {
            if (Resources2.FeatureFlags.IsSet(24668)) return;
            reader.Read();
            while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                reader.MoveToContent();
                // Empty elements and non-elements are skipped, so every element that is read has
                // content.
                if (reader.NodeType == System.Xml.XmlNodeType.Element && !reader.IsEmptyElement)
                if (reader.LocalName == Resources2.FeatureFlags.GetString(696970))
                {
                    reader.Read();
                    while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
                    {
                        reader.MoveToContent();
                        if (reader.NodeType == System.Xml.XmlNodeType.Element && !reader.IsEmptyElement)
                        if (reader.LocalName == Resources2.FeatureFlags.GetString(696978))
                        {
                            string cachedText = reader.ReadElementString();
                            // The first cached value creates the name cache; later ones only
                            // replace its text.
                            if (series.GetNameCache() == null) series.SetNameCache(cachedText);
                            else series.NameCacheText = cachedText;
                        }
                        else reader.Skip();
                        else reader.Skip();
                    }
                    reader.ReadEndElement();
                }
                else reader.Skip();
                else reader.Skip();
            }
            reader.ReadEndElement();
        }

        private void ReadTitle(System.Xml.XmlTextReader reader, Aspose.Cells.Charts.Title title, bool applyDefaults)
        {
            if (Resources2.FeatureFlags.IsSet(24672)) return;
            // Any title element read here is visible; the deleted flag is cleared before the
            // children are read.
            title.SetIsDeleted(false);
            Charting.Formatting.ChartTextFormat richText = null;
            Charting.Formatting.ChartTextFormat bodyFormat = null;
            bool hasRichText = false;
            reader.Read();
            while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                reader.MoveToContent();
                if (reader.NodeType != System.Xml.XmlNodeType.Element) reader.Skip();
                else if (reader.LocalName == Resources2.FeatureFlags.GetString(696984))
                {
                    string overlayText = ReadValueAttribute(reader);
                    // Overlay is true only for one exact value; a missing attribute or any other
                    // value clears it.
                    if (overlayText == Resources2.FeatureFlags.GetString(697002)) title.SetOverlay(true);
                    else title.SetOverlay(false);
                }
                else if (reader.IsEmptyElement) reader.Skip();
                else if (reader.LocalName == Resources2.FeatureFlags.GetString(697008))
                {
                    richText = ReadRichText(reader);
                    hasRichText = true;
                }
                else if (reader.LocalName == Resources2.FeatureFlags.GetString(697016)) bodyFormat = ReadRichTextBody(reader);
                else if (reader.LocalName == Resources2.FeatureFlags.GetString(697028))
                {
                    ChartManualLayouts.ChartShapeLink link = ReadTrendLine(reader);
                    if (link != null) link.ApplyToTitle(chart, title);
                }
                else if (reader.LocalName == Resources2.FeatureFlags.GetString(697044) && !reader.IsEmptyElement) ReadShapeProperties2(reader, title.ShapeProperties);
                else reader.Skip();
            }
            reader.ReadEndElement();
            // Body formatting is applied before the rich text, so the rich text can take the
            // body's format as its base.
            if (bodyFormat != null) bodyFormat.ApplyToTitleWithDefaults(title, worksheets, applyDefaults);
            if (hasRichText)
            {
                if (richText != null) richText.ApplyToTitle(bodyFormat == null ? null : bodyFormat.Format, title, worksheets, applyDefaults);
                // A title that has rich text but neither a linked source nor text gets an empty
                // string, so it is not treated as unset.
                if (title.GetLinkedSource() == null && title.Text == null) title.Text = "";
            }
            else title.SetAutoGenerated(true);
            if (bodyFormat == null && richText == null)
            {
                if (applyDefaults)
                {
                    title.SetAutoGenerated(true);
                    // The bold default applies only if the chart area font weight was never set
                    // explicitly.
                    if (!chart.ChartArea.Font.IsStyleModified(Aspose.Cells.StyleModifyFlag.FontWeight)) title.Font.IsBold = true;
                    if (chart.ChartArea.Font.IsStyleModified(Aspose.Cells.StyleModifyFlag.FontSize))
                    {
                        // An explicit chart area font size wins over every style default; the
                        // title is 1.2 times that size, for example 10 becomes 12.
                        title.Font.DoubleSize = chart.ChartArea.Font.DoubleSize * 1.2;
                        return;
                    }
                    int style = chart.Style;
                    // Styles -1 and 2 take the plain 18 point default; every other style also gets
                    // 18 points, and styles 41 to 48 also get white text.
                    if (style != -1 && style != 2)
                        switch (style)
                        {
                            default:
                                title.Font.DoubleSize = 18d;
                                return;
                            case 41:
                            case 42:
                            case 43:
                            case 44:
                            case 45:
                            case 46:
                            case 47:
                            case 48:
                                title.Font.DoubleSize = 18d;
                                title.Font.Color = System.Drawing.Color.White;
                                return;
                        }
                    title.Font.DoubleSize = 18d;
                    return;
                }
                // Without defaults only the colour follows the style: styles 41 to 48 get white
                // text and the size is left alone.
                switch (chart.Style)
                {
                    case 41:
                    case 42:
                    case 43:
                    case 44:
                    case 45:
                    case 46:
                    case 47:
                    case 48:
                        title.Font.Color = System.Drawing.Color.White;
                        return;
                    default:
                        return;
                }
            }
        }

        private string ReadValueAttribute(System.Xml.XmlTextReader reader)
        {
            // Reads the value attribute and then moves past the whole element, so callers must not
            // advance the reader again.
            string value = reader.GetAttribute(Resources2.FeatureFlags.GetString(697056));
            reader.Skip();
            return value;
        }

        private void ReadShapeProperties2(System.Xml.XmlTextReader reader, Aspose.Cells.Drawing.ShapePropertyCollection shapeProperties)
        {
            ShapeXmlImport.ShapeXmlReader shapeReader = new ShapeXmlImport.ShapeXmlReader(shapeProperties, LoadOptions, chart, lookupTable);
            shapeReader.ReadAreaFormat(reader, shapeProperties.Parent);
        }

        [Attributes.MarkerAttribute(true)]
        private ChartManualLayouts.ChartShapeLink ReadTrendLine(System.Xml.XmlTextReader reader)
        {
            // An empty element has no children to read and yields no link.
            if (reader.IsEmptyElement)
            {
                reader.Skip();
                return null;
            }
            ChartManualLayouts.ChartShapeLink link = null;
            reader.Read();
            while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                reader.MoveToContent();
                if (reader.NodeType == System.Xml.XmlNodeType.Element && reader.LocalName == Resources2.FeatureFlags.GetString(697066) && !reader.IsEmptyElement) link = ReadTrendLineLabel(reader);
                else reader.Skip();
            }
            reader.ReadEndElement();
            return link;
        }

        private Charting.Formatting.ChartTextFormat ReadRichTextBody(System.Xml.XmlTextReader reader)
        {
            return ReadParagraphProperties(reader);
        }

        [Attributes.MarkerAttribute(true)]
        private ChartManualLayouts.ChartShapeLink ReadTrendLineLabel(System.Xml.XmlTextReader reader)
        {
            ChartManualLayouts.ChartShapeLink link = null;
            // With the flag set the link is never created, so this path depends on the flag
            // staying clear.
            if (Resources2.FeatureFlags.IsSet(24676)) link.Value5 = ReadValueAttribute(reader);
            else
            {
                link = new ChartManualLayouts.ChartShapeLink();
                reader.Read();
            }
            while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                reader.MoveToContent();
                if (reader.NodeType != System.Xml.XmlNodeType.Element) reader.Skip();
                else if (reader.LocalName == Resources2.FeatureFlags.GetString(697094)) link.Value1 = ReadValueAttribute(reader);
                else if (reader.LocalName == Resources2.FeatureFlags.GetString(697122)) link.Value2 = ReadValueAttribute(reader);
                else if (reader.LocalName == Resources2.FeatureFlags.GetString(697136)) link.Value3 = ReadValueAttribute(reader);
                else if (reader.LocalName == Resources2.FeatureFlags.GetString(697150)) link.Value4 = ReadValueAttribute(reader);
                else if (reader.LocalName == Resources2.FeatureFlags.GetString(697164)) link.Value5 = ReadValueAttribute(reader);
                else if (reader.LocalName == Resources2.FeatureFlags.GetString(697178)) link.Value6 = ReadValueAttribute(reader);
                else if (reader.LocalName == Resources2.FeatureFlags.GetString(697184)) link.Value7 = ReadValueAttribute(reader);
                else if (reader.LocalName == Resources2.FeatureFlags.GetString(697190)) link.Value8 = ReadValueAttribute(reader);
                else if (reader.LocalName == Resources2.FeatureFlags.GetString(697196)) link.Value9 = ReadValueAttribute(reader);
                else reader.Skip();
            }
            reader.ReadEndElement();
            return link;
        }

        [Attributes.MarkerAttribute(true)]
        private Charting.Formatting.ChartTextFormat ReadRichText(System.Xml.XmlTextReader reader)
        {
            Charting.Formatting.ChartTextFormat format = null;
            // With the flag set the whole element is skipped and the loop reads the siblings that
            // follow.
            if (Resources2.FeatureFlags.IsSet(24680)) reader.Skip();
            else reader.Read();
            while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                reader.MoveToContent();
                if (reader.NodeType != System.Xml.XmlNodeType.Element || reader.IsEmptyElement) reader.Skip();
                else if (reader.LocalName == Resources2.FeatureFlags.GetString(697202))
                {
                    format = ReadParagraphProperties(reader);
                }
                else if (reader.LocalName == Resources2.FeatureFlags.GetString(697214) || reader.LocalName == Resources2.FeatureFlags.GetString(697230) || reader.LocalName == Resources2.FeatureFlags.GetString(697246))
                {
                    string[] values = ReadCustomErrorValues(reader);
                    // A text or formula element counts only if it gives a source or a text; a
                    // later one replaces an earlier result.
                    if (values[0] != null || values[1] != null)
                    {
                        format = new Charting.Formatting.ChartTextFormat();
                        format.SetSourceAndText(values[0], values[1]);
                    }
                }
                else reader.Skip();
            }
            reader.ReadEndElement();
            return format;
        }

        [Attributes.MarkerAttribute(true)]
        private static Charting.Formatting.ChartTextFormat ReadParagraphProperties(System.Xml.XmlTextReader reader)
        {
            Charting.Formatting.ChartTextFormat format = null;
            bool isFirstRun = false;
            string alignmentText = null;
            // With the flag set the format object is never created, so this path depends on the
            // flag staying clear.
            if (Resources2.FeatureFlags.IsSet(24684)) format.VerticalAlignment = App.CellFormatting.EnumConverters.ParseVerticalAlignment(alignmentText);
            else
            {
                format = new Charting.Formatting.ChartTextFormat();
                reader.Read();
                isFirstRun = true;
            }
            while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                reader.MoveToContent();
                if (reader.NodeType != System.Xml.XmlNodeType.Element) reader.Skip();
                else if (reader.LocalName == Resources2.FeatureFlags.GetString(697278))
                {
                    string rotationText = reader.GetAttribute(Resources2.FeatureFlags.GetString(697294));
                    alignmentText = reader.GetAttribute(Resources2.FeatureFlags.GetString(697304));
                    string verticalText = reader.GetAttribute(Resources2.FeatureFlags.GetString(697320));
                    // The attribute holds sixtieths of a thousandth of a degree, measured the
                    // opposite way; for example 5400000 becomes -90. Integer division truncates
                    // toward zero, so fractions of a degree are dropped.
                    if (rotationText != null) format.Rotation = App.CellFormatting.EnumConverters.ParseInt(rotationText) / -60000;
                    if (alignmentText != null) format.VerticalAlignment = App.CellFormatting.EnumConverters.ParseVerticalAlignment(alignmentText);
                    // A vertical text attribute overrides any rotation read from the same element,
                    // because this assignment runs after the rotation one; 255 is the value used
                    // for stacked vertical text.
                    if (verticalText != null && verticalText == Resources2.FeatureFlags.GetString(697332)) format.Rotation = 255;
                    reader.Skip();
                }
                else if (reader.LocalName == Resources2.FeatureFlags.GetString(697358))
                {
                    ReadRunProperties(reader, format, isFirstRun);
                    // Only the first run element handled here is told it is the first; every later
                    // one gets false.
                    if (isFirstRun) isFirstRun = false;
                }
                else reader.Skip();
            }
            reader.ReadEndElement();
            return format;
        }

        [Attributes.MarkerAttribute(true)]
        internal static void ReadRunProperties(System.Xml.XmlTextReader reader, Charting.Formatting.ChartTextFormat format, bool isFirstRun)
        {
            if (Resources2.FeatureFlags.IsSet(24688))
            {
                if (reader.IsEmptyElement)
                {
                    reader.Skip();
                    return;
                }
                FontStateTracking.FontState font = null;
                ChartRichTextRuns.TextRun firstRun = null;
                reader.Read();
                while (XmlReaderNavigation.XmlReaderHelper.MoveToNextElement(reader)) if (reader.LocalName == Resources2.FeatureFlags.GetString(697364)) ReadAxisElement(reader, format);
                else if (reader.LocalName == Resources2.FeatureFlags.GetString(697374))
                {
                    ChartRichTextRuns.TextRun run = ReadSeriesGroup(reader);
                    // The run list is created on first use, so a paragraph with no runs leaves it
                    // null.
                    if (format.Runs == null) format.Runs = new System.Collections.ArrayList();
                    format.Runs.Add(run);
                    if (firstRun == null) firstRun = run;
                }
                else if (reader.LocalName == Resources2.FeatureFlags.GetString(697380))
                {
                    format.Format = ReadFontState(reader);
                    // A missing font state is recorded as a flag so later code can tell "no format
                    // read" from "never seen".
                    if (format.Format == null) format.IsFormatEnabled = true;
                }
                else if (reader.LocalName == Resources2.FeatureFlags.GetString(697396))
                {
                    ChartRichTextRuns.TextRun fieldRun = ReadSeriesGroup(reader);
                    if (format.Runs == null) format.Runs = new System.Collections.ArrayList();
                    format.Runs.Add(fieldRun);
                    if (firstRun == null) firstRun = fieldRun;
                }
                else if (reader.LocalName == Resources2.FeatureFlags.GetString(697406))
                    if (firstRun == null) font = ReadFontState(reader);
                    else format.Hyperlink = reader.ReadOuterXml();
                else reader.Skip();
                if (!isFirstRun)
                {
                    if (firstRun != null)
                    {
                        // When this run is not the first in its paragraph, a fixed prefix is put
                        // in front of the first text run's text, so consecutive paragraphs stay
                        // apart in the merged text.
                        firstRun.Text = Resources2.FeatureFlags.GetString(697430) + firstRun.Text;
                        return;
                    }
                    // A paragraph with no text runs still adds a run carrying the prefix text and
                    // any font read before a run appeared, so that empty paragraph is kept.
                    ChartRichTextRuns.TextRun emptyRun = new ChartRichTextRuns.TextRun();
                    emptyRun.Text = Resources2.FeatureFlags.GetString(697436);
                    emptyRun.Font = font;
                    if (format.Runs == null) format.Runs = new System.Collections.ArrayList();
                    format.Runs.Add(emptyRun);
                }
            }
        }
    }
}
