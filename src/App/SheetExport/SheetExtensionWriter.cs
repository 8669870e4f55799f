/*
 * Writes a worksheet's extension block as XML: stored raw fragments kept with the worksheet, the
 * sheet's sparkline groups, and a stored auto-filter fragment whose named references are resolved
 * before output. WriteExtensions is the entry point. It first calls HasExtensions, which
 * normalizes the sparkline groups and returns false when there is neither stored extension data,
 * sparklines nor extended conditional formats, so no empty wrapper is emitted. The output order is
 * fixed: namespaces, leading XML, sparkline groups, auto-filter XML, extra XML, then trailing XML.
 * Sparkline output runs through WriteSparklineGroup, WriteGroupAttributes, WriteColor with
 * FormatTint, and WriteSparkline.
 */
using System;
using System.Text;
using Aspose.Cells.Charts;
using System.Xml;
using Aspose.Cells.Pivot;
using Aspose.Cells;
using AutoFilterConditionWriting;
using ExtensionDataSets;
using ExtensionDataKeys;

namespace App.SheetExport
{
    internal class SheetExtensionWriter
    {
        /// <summary>
        /// Workbook and worksheet are taken from the package part in the constructor and are read
        /// by every writing method; none of them is reassigned afterwards.
        /// </summary>
        Workbook workbook;
        Worksheet worksheet;
        PackageSheetParts.PackageSheetPart worksheetWriter;

        #region Constructor

        /// <summary>
        /// Runtime3.Bootstrap.Initialize runs before any field is set. The workbook and worksheet
        /// come from the given part, so that part must already be bound to a sheet.
        /// </summary>
        internal SheetExtensionWriter(PackageSheetParts.PackageSheetPart wooksheetWriter)
        {
            Runtime3.Bootstrap.Initialize();
            worksheetWriter = wooksheetWriter;
            workbook = wooksheetWriter.Workbook;
            worksheet = wooksheetWriter.Worksheet;
        }

        #endregion

        /// <summary>
        /// Returns without writing when the flag checked first is set, or when HasExtensions finds
        /// nothing to write. Otherwise it emits one element and closes it at the end. The namespace
        /// declarations come from the condition writer and are written before any child content.
        /// </summary>
        internal void WriteExtensions(System.Xml.XmlTextWriter writer, ConditionWriter xlWorksheetWriter)
        {
            if (Resources2.FeatureFlags.IsSet(19404))
                return;
            if (!HasExtensions())
                return;

            // extensionData stays null when ExtensionInfo is absent or its data set has no items,
            // and then every stored raw fragment below is skipped. Sparkline groups are still
            // written.
            ExtensionDataSet extensionData = null;
            if (worksheet.ExtensionInfo != null && worksheet.ExtensionInfo.DataSet.Items.Count > 0)
                extensionData = worksheet.ExtensionInfo.DataSet;

            writer.WriteStartElement(Resources2.FeatureFlags.GetString(474988));

            xlWorksheetWriter.WritePrefixNamespaces(writer);
            xlWorksheetWriter.WriteDefaultNamespaces(writer);

            if (extensionData != null)
            {
                // Stored values are cast to string, so a non-string value stored under these keys
                // would throw InvalidCastException here.
                object leadingXml = extensionData.GetValue(ExtensionKey.LeadingXml);
                if (leadingXml != null)
                   writer.WriteRaw((string)leadingXml);
            }

            // Sparkline groups sit between the leading fragment and the auto-filter fragment.
            // Moving this call changes the order of the children in the output.
            WriteSparklineGroups(writer);

            if (extensionData != null)
            {
                // The auto-filter fragment is not copied verbatim. WriteReferencedXml rewrites
                // reference names in it first.
                object autoFilterXml = extensionData.GetValue(ExtensionKey.AutoFilterXml);
                if (autoFilterXml != null)
                    WriteReferencedXml(writer, (string)autoFilterXml);

                Object extraXml = extensionData.GetValue(ExtensionKey.ExtraXml);
                if (extraXml != null)
                    writer.WriteRaw((string)extraXml);

                extraXml = extensionData.GetValue(ExtensionKey.TrailingXml);
                if (extraXml != null)
                    writer.WriteRaw((string)extraXml);
            }

            writer.WriteEndElement();
        }


		/// <summary>
		/// Parses the stored fragment, then rewrites one attribute on every matching element by
		/// replacing a name with the Reference of the worksheet ReferenceInfo whose Name equals it.
		/// It writes the root element's outer XML back out. When the flag is set, nothing is
		/// written, not even the unmodified fragment.
		/// </summary>
		[Attributes.MarkerAttribute(true)]
        private void WriteReferencedXml(System.Xml.XmlTextWriter writer, string autoFilterExtXmlString)
        {
			if (Resources2.FeatureFlags.IsSet(19408))
				return;
            System.Xml.XmlDocument xmlDocument = XmlHelpers.XmlDocumentLoader.Load(autoFilterExtXmlString);

            // Matching is by local tag name plus namespace URI, both taken from stored strings.
            System.Xml.XmlNodeList autoFilterList = xmlDocument.GetElementsByTagName(Resources2.FeatureFlags.GetString(475004), Resources2.FeatureFlags.GetString(475020));
            foreach (System.Xml.XmlNode xmlNode in autoFilterList)
            {
                System.Xml.XmlElement autoFilterElement = (System.Xml.XmlElement)xmlNode;
                System.Xml.XmlAttribute attr = XmlHelpers.XmlDocumentLoader.GetAttribute(autoFilterElement, Resources2.FeatureFlags.GetString(475146), App.CellFormatting.EnumConverters.PlaceholderText3);
                if (attr != null)
                {
                    // The loop does not stop at the first match, so comparisons after a
                    // replacement use the new attribute value. An attribute with no matching name
                    // keeps its original value.
                    foreach (object item in worksheet.ExtensionInfo.References)
                    {
                        Descriptors.ReferenceInfo si = (Descriptors.ReferenceInfo)item;
                        if (si.Name == attr.Value)
                            attr.Value = si.Reference;
                    }
                }
            }

            writer.WriteRaw(XmlHelpers.XmlDocumentLoader.GetRoot(xmlDocument).OuterXml);
        }

        private bool HasExtensions()
        {
            // Normalize runs before the count check, so the count used here and later by
            // WriteSparklineGroups reflects the normalized collection.
            worksheet.SparklineGroupCollection.Normalize();

            if (worksheet.ExtensionInfo != null && worksheet.ExtensionInfo.DataSet.Items.Count > 0)
                return true;

            if (worksheet.SparklineGroupCollection.Count > 0)
                return true;

            if (HasConditionalFormatExtensions())
                return true;

            return false;
        }

        /// <summary>
        /// Returns true as soon as a worksheet conditional-format collection reports extended
        /// formats, or a pivot table has a non-empty conditional-format collection with extension
        /// conditions or formats. When the flag is set, it returns false without checking.
        /// </summary>
        private bool HasConditionalFormatExtensions()
        {
            if (Resources2.FeatureFlags.IsSet(19412))
                return false;

            for (int i = 0; i < worksheet.ConditionalFormattings.Count; i++)
            {
                FormatConditionCollection conditionalFormattings = worksheet.ConditionalFormattings[i];
                if (conditionalFormattings.HasExtendedFormats(true))
                    return true;
            }
            
            if (worksheet.PivotTables.Count > 0)
            {
                for (int i = 0; i < worksheet.PivotTables.Count; i++)
                {
                    PivotTable pivotTable = worksheet.PivotTables[i];
                    PivotFormatConditionCollection formats = pivotTable.ConditionalFormats;
                    if (formats != null)
                    {
                        // Empty pivot collections are skipped before the HasExtension calls are
                        // made.
                        if (formats.Count == 0)
                            continue;

                        if (formats.HasExtensionConditions() || formats.HasExtensionFormats())
                            return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Unlike the other flagged methods, this one writes output only when its flag is set. With
        /// the flag clear it writes nothing, even if groups exist.
        /// </summary>
        private void WriteSparklineGroups(System.Xml.XmlTextWriter writer)
        {
            if (Resources2.FeatureFlags.IsSet(19416))
            {
                if (worksheet.SparklineGroupCollection.Count == 0)
                    return;

                // Two nested wrapper elements, each carrying fixed stored attributes, enclose all
                // groups. They are closed in reverse order after the loop.
                writer.WriteStartElement(Resources2.FeatureFlags.GetString(475154));
                writer.WriteAttributeString(Resources2.FeatureFlags.GetString(475164), Resources2.FeatureFlags.GetString(475174));
                writer.WriteAttributeString(Resources2.FeatureFlags.GetString(475254), Resources2.FeatureFlags.GetString(475276));

                writer.WriteStartElement(Resources2.FeatureFlags.GetString(475402));
                writer.WriteAttributeString(Resources2.FeatureFlags.GetString(475444), Resources2.FeatureFlags.GetString(475464));

                foreach (SparklineGroup sparklineGroup in worksheet.SparklineGroupCollection)
                    WriteSparklineGroup(writer, sparklineGroup);

                writer.WriteEndElement();
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Writes one group element. WriteGroupAttributes must be called right after
        /// WriteStartElement, because XmlWriter accepts attributes only before child content. Eight
        /// colour children, an optional date-range element and the list of sparklines follow.
        /// </summary>
        private void WriteSparklineGroup(System.Xml.XmlTextWriter writer, SparklineGroup group)
        {
			if (Resources2.FeatureFlags.IsSet(19420))
				return;
            writer.WriteStartElement(Resources2.FeatureFlags.GetString(475570));
            WriteGroupAttributes(writer, group);

            WriteColor(writer, Resources2.FeatureFlags.GetString(475610), group.SeriesColor);
            WriteColor(writer, Resources2.FeatureFlags.GetString(475636), group.NegativePointsColor);
            WriteColor(writer, Resources2.FeatureFlags.GetString(475666), group.HorizontalAxisColor);
            WriteColor(writer, Resources2.FeatureFlags.GetString(475688), group.MarkersColor);
            WriteColor(writer, Resources2.FeatureFlags.GetString(475716), group.FirstPointColor);
            WriteColor(writer, Resources2.FeatureFlags.GetString(475740), group.LastPointColor);
            WriteColor(writer, Resources2.FeatureFlags.GetString(475762), group.HighPointColor);
            WriteColor(writer, Resources2.FeatureFlags.GetString(475784), group.LowPointColor);

            // This element is written only for a non-null range, matching the flag attribute that
            // WriteGroupAttributes adds under the same condition.
            string horizontalAxisDateRange = group.HorizontalAxisDateRange;
            if (horizontalAxisDateRange != null)
                writer.WriteElementString(Resources2.FeatureFlags.GetString(475804), horizontalAxisDateRange);

            writer.WriteStartElement(Resources2.FeatureFlags.GetString(475816));
            foreach (Sparkline sparkline in group.SparklineCollection)
                WriteSparkline(writer, sparkline);
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        /// <summary>
        /// Each sparkline gets two child elements: its data range as stored, and its own cell
        /// position converted to a cell name by CellsHelper.CellIndexToName from Row and Column.
        /// </summary>
        private void WriteSparkline(System.Xml.XmlTextWriter wt, Sparkline spark)
        {
            wt.WriteStartElement(Resources2.FeatureFlags.GetString(475848));
            wt.WriteElementString(Resources2.FeatureFlags.GetString(475878), spark.DataRange);
            wt.WriteElementString(Resources2.FeatureFlags.GetString(475890), CellsHelper.CellIndexToName(spark.Row, spark.Column));
            wt.WriteEndElement();
        }

		/// <summary>
		/// The element name is a stored prefix joined to nodeName. Theme colours write the integer
		/// from GetRgbValue, and RGB colours write a stored prefix plus the hex of Color.FromArgb.
		/// Both add a tint attribute only when the tint is non-zero. Any other kind writes hex from
		/// the public Color with no tint.
		/// </summary>
		[Attributes.MarkerAttribute(true)]
        private void WriteColor(System.Xml.XmlTextWriter writer, string nodeName, CellsColor color)
        {
			if (Resources2.FeatureFlags.IsSet(19424))
				return;
            App.Styling.CellColor clr = color.InternalColor;
            writer.WriteStartElement(Resources2.FeatureFlags.GetString(475910) + nodeName);
            if (clr.Kind() == ColorType.Theme)
            {
                writer.WriteAttributeString(Resources2.FeatureFlags.GetString(475922), App.CellFormatting.EnumConverters.IntToString(clr.GetRgbValue()));
                if (clr.TintAmount() != 0.0)
                    writer.WriteAttributeString(Resources2.FeatureFlags.GetString(475936), FormatTint(clr.TintAmount()));
            }
            else if (clr.Kind() == ColorType.RGB)
            {
                writer.WriteAttributeString(Resources2.FeatureFlags.GetString(475948), Resources2.FeatureFlags.GetString(475958) + App.CellFormatting.EnumConverters.ColorToHex(System.Drawing.Color.FromArgb(clr.GetRgbValue())));
                if (clr.TintAmount() != 0.0)
                    writer.WriteAttributeString(Resources2.FeatureFlags.GetString(475966), FormatTint(clr.TintAmount()));
            }
            else
                writer.WriteAttributeString(Resources2.FeatureFlags.GetString(475978), Resources2.FeatureFlags.GetString(475988) + App.CellFormatting.EnumConverters.ColorToHex(color.Color));
            writer.WriteEndElement();
        }

        /// <summary>
        /// When the flag is set, the tint is written as a plain number. Otherwise the value is
        /// compared with a few fixed constants within 0.0001, and a stored string is returned on a
        /// match. For example, a = -0.5 gives dif of about -0.000015, below the tolerance, so the
        /// first stored string is returned.
        /// </summary>
        private string FormatTint(double a)
        {
            if (Resources2.FeatureFlags.IsSet(19428))
                return App.CellFormatting.EnumConverters.DoubleToString(a);

            double d = 0.0001;
            if (a < 0)
            {
                // For negative tints, the second constant is tried only when dif > 0, that is,
                // when a lies above the first constant.
                double dif = a + 0.499984740745262;
                if (Math.Abs(dif) < d)
                    return Resources2.FeatureFlags.GetString(475996);
                if (dif > 0 && Math.Abs(a + 0.249977111117893) < d)
                    return Resources2.FeatureFlags.GetString(476036);
            }
            else
            {
                // Non-negative tints split at the first constant. Larger values are tested against
                // two higher constants and smaller values against two lower ones. For example, a =
                // 0.8 gives v of about 0.4 > 0 and dif2 of about 0.3 > 0, and |0.8 - 0.79998| is
                // about 0.000018, so that branch returns its stored string.
                double v = a - 0.3999755851924192;
                if (Math.Abs(v) < d)
                    return Resources2.FeatureFlags.GetString(476076);
                if (v > 0)
                {
                    double dif2 = a - 0.499984740745262;
                    if (Math.Abs(dif2) < d)
                        return Resources2.FeatureFlags.GetString(476118);
                    if (dif2 > 0 && Math.Abs(a - 0.7999816888943144) < d)
                        return Resources2.FeatureFlags.GetString(476156);
                }
                else
                {
                    double v2 = a - 0.3499862666707358;
                    if (Math.Abs(v2) < d)
                        return Resources2.FeatureFlags.GetString(476198);
                    if (v2 < 0 && Math.Abs(a - 0.249977111117893) < d)
                        return Resources2.FeatureFlags.GetString(476240);
                }
            }

            // Values that match no constant, such as a = 0.1, fall through here and are written as
            // the plain number.
            return App.CellFormatting.EnumConverters.DoubleToString(a);
        }

        /// <summary>
        /// Most attributes are omitted when the group holds the value tested against, so only
        /// non-default settings appear. Custom min/max values are written only when the matching
        /// axis type is Custom.
        /// </summary>
        private void WriteGroupAttributes(System.Xml.XmlTextWriter wt, SparklineGroup group)
        {
			if (Resources2.FeatureFlags.IsSet(19432))
				return;
            if (group.VerticalAxisMaxValueType == SparklineAxisMinMaxType.Custom)
                wt.WriteAttributeString(Resources2.FeatureFlags.GetString(476278), App.CellFormatting.EnumConverters.DoubleToString(group.VerticalAxisMaxValue));

            if (group.VerticalAxisMinValueType == SparklineAxisMinMaxType.Custom)
                wt.WriteAttributeString(Resources2.FeatureFlags.GetString(476300), App.CellFormatting.EnumConverters.DoubleToString(group.VerticalAxisMinValue));

            // For line groups, a weight of exactly 0.75 is not written. Non-line groups never get
            // a weight attribute at all.
            if (group.Type == SparklineType.Line && group.LineWeight != 0.75)
                wt.WriteAttributeString(Resources2.FeatureFlags.GetString(476322), App.CellFormatting.EnumConverters.DoubleToString(group.LineWeight));

            // The type attribute is left out for Line, so a reader without it sees a line group.
            if (group.Type != SparklineType.Line)
                wt.WriteAttributeString(Resources2.FeatureFlags.GetString(476346), App.CellFormatting.EnumConverters.SparklineTypeToName(group.Type));

            if (group.HorizontalAxisDateRange != null)
                wt.WriteAttributeString(Resources2.FeatureFlags.GetString(476358), Resources2.FeatureFlags.GetString(476378));

            if (group.PlotEmptyCellsType != PlotEmptyCellsType.Zero)
                wt.WriteAttributeString(Resources2.FeatureFlags.GetString(476384), App.CellFormatting.EnumConverters.FormatPlotEmptyCells(group.PlotEmptyCellsType));

            // Markers are written only for line groups, even when ShowMarkers is true on another
            // type.
            if (group.Type == SparklineType.Line && group.ShowMarkers == true)
                wt.WriteAttributeString(Resources2.FeatureFlags.GetString(476426), Resources2.FeatureFlags.GetString(476444));

            if (group.ShowHighPoint == true)
                wt.WriteAttributeString(Resources2.FeatureFlags.GetString(476450), Resources2.FeatureFlags.GetString(476462));

            if (group.ShowLowPoint == true)
                wt.WriteAttributeString(Resources2.FeatureFlags.GetString(476468), Resources2.FeatureFlags.GetString(476478));

            if (group.ShowFirstPoint == true)
                wt.WriteAttributeString(Resources2.FeatureFlags.GetString(476484), Resources2.FeatureFlags.GetString(476498));

            if (group.ShowLastPoint == true)
                wt.WriteAttributeString(Resources2.FeatureFlags.GetString(476504), Resources2.FeatureFlags.GetString(476516));

            if (group.ShowNegativePoints == true)
                wt.WriteAttributeString(Resources2.FeatureFlags.GetString(476522), Resources2.FeatureFlags.GetString(476542));

            if (group.ShowHorizontalAxis)
                wt.WriteAttributeString(Resources2.FeatureFlags.GetString(476548), Resources2.FeatureFlags.GetString(476576));

            if (group.DisplayHidden)
                wt.WriteAttributeString(Resources2.FeatureFlags.GetString(476582), Resources2.FeatureFlags.GetString(476612));

            // The axis types are written by name unless they are AutoIndividual, so a Custom type
            // produces both this attribute and the value attribute written above.
            if (group.VerticalAxisMinValueType != SparklineAxisMinMaxType.AutoIndividual)
                wt.WriteAttributeString(Resources2.FeatureFlags.GetString(476618), App.CellFormatting.EnumConverters.AxisMinMaxTypeToName(group.VerticalAxisMinValueType));

            if (group.VerticalAxisMaxValueType != SparklineAxisMinMaxType.AutoIndividual)
                wt.WriteAttributeString(Resources2.FeatureFlags.GetString(476644), App.CellFormatting.EnumConverters.AxisMinMaxTypeToName(group.VerticalAxisMaxValueType));

            if (group.PlotRightToLeft == true)
                wt.WriteAttributeString(Resources2.FeatureFlags.GetString(476670), Resources2.FeatureFlags.GetString(476696));
        }
    }
}
