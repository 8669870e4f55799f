/*
 * Builds one XML entry for a package archive from the exporter's workbook data and registers a
 * file-name pair in the caller's list. WriteDocument creates the entry and stores its writer in a
 * field that every other method writes through. It then writes a root element carrying many
 * namespace declarations, followed by a font section and a schema section. The schema section
 * holds format definitions, named cell styles and worksheet shapes. Two further writers add
 * workbook settings and header/footer content into the same root before it is closed and flushed.
 */
using System;
using System.Collections;
using System.Xml;
using Aspose.Cells;
using Aspose.Cells.Drawing;
using FormatTokenKinds;
using FontTracking;
using FormatParsing;
using FormatTokens;
using HeaderFooterSerialization;
using Packaging;
using Pairs;
using SpreadsheetExport;
using StyleInfo;
using XmlValues;
using CellRangeKinds;
namespace WorkbookXmlExport
{
    internal class WorkbookXmlWriter
    {
        /// <summary>
        /// Assigned only in WriteDocument, so the private helpers below work only when called after
        /// that assignment.
        /// </summary>
        XmlTextWriter writer;

        /// <summary>
        /// Source of the fonts, format parsers, style entries and the Aspose.Cells workbook that
        /// are read while writing.
        /// </summary>
        ExcelExport.WorkbookExporter exporter;

        public WorkbookXmlWriter(ExcelExport.WorkbookExporter a)
        { this.exporter = a;}
        /// <summary>
        /// Every call appends one pair to the caller's list before any XML is written. It writes
        /// the sections in a fixed order and closes the root element only after both delegated
        /// writers have finished.
        /// </summary>
        internal void WriteDocument(ArrayList list, PackageArchive archive)
        {
            writer = WorkbookExport.WorkbookExporter.CreateXmlEntry("Workbook_1933957538.csv", archive);
            StringPair input = new StringPair("ReportData.csv", "ReportData_1933957538.csv");
            list.Add(input);
            writer.WriteStartDocument();
            // The root uses a prefixed name, so the xmlns attributes that follow must be written
            // on it before any child element.
            writer.WriteStartElement("x:ExcelWorkbook");
            // These declarations sit on the root so that nested m:, xd:, vml: and o: names resolve
            // throughout the document; dt and dt_1 map to the same URI.
            writer.WriteAttributeString("xmlns", "x", null, "urn:schemas-microsoft-com:office:excel");
            writer.WriteAttributeString("xmlns", "ss", null, "urn:schemas-microsoft-com:office:spreadsheet");
            writer.WriteAttributeString("xmlns", "m", null, "http://schemas.microsoft.com/office/2004/12/omml");
            writer.WriteAttributeString("xmlns", "dt", null, "uuid:C2F41010-65B3-11d1-A29F-00AA00C14882");
            writer.WriteAttributeString("xmlns", "soap11", null, "http://schemas.xmlsoap.org/soap/encoding/");
            writer.WriteAttributeString("xmlns", "b", null, "urn:schemas-microsoft-com:office:office");
            writer.WriteAttributeString("xmlns", "c", null, "urn:schemas-microsoft-com:office:component:spreadsheet");
            writer.WriteAttributeString("xmlns", "dt_1", null, "uuid:C2F41010-65B3-11d1-A29F-00AA00C14882");
            writer.WriteAttributeString("xmlns", "my", null, "http://schemas.microsoft.com/mapping/2006/xmlmap");
            writer.WriteAttributeString("xmlns", "x1", null, "http://schemas.microsoft.com/office/excel/2010/xml");
            writer.WriteAttributeString("xmlns", "rs", null, "urn:schemas-microsoft-com:rowset");
            writer.WriteAttributeString("xmlns", "gs_1", null, "http://schemas.microsoft.com/webparts/2010/spreadsheet");
            writer.WriteAttributeString("xmlns", "p_5", null, "http://schemas.microsoft.com/office/2006/metadata/odata");
            writer.WriteAttributeString("xmlns", "ns0", null, "http://schemas.microsoft.com/internal/obd");
            writer.WriteAttributeString("xmlns", "c_1", null, "urn:schemas-microsoft-com:office:component:spreadsheet:command");
            writer.WriteAttributeString("xmlns", "x_1", null, "urn:schemas-microsoft-com:office:excel:data");
            writer.WriteAttributeString("xmlns", "sx", null, "http://schemas.microsoft.com/office/2006/excel/lists/sqlserver");
            writer.WriteAttributeString("xmlns", "x2", null, "http://schemas.microsoft.com/office/excel/2006/2");
            writer.WriteAttributeString("xmlns", "vml", null, "urn:schemas-microsoft-com:vml");
            writer.WriteAttributeString("xmlns", "o", null, "urn:schemas-microsoft-com:office:office");
            writer.WriteAttributeString("xmlns", "xd", null, "urn:schemas-microsoft-com:xml-data");
            // Output order is fonts, then schema, then workbook options, then header/footer;
            // reordering these calls reorders the document.
            WriteFonts();
            WriteSchema();
            // The helper writers receive the shared writer while the root is still open, so their
            // elements become its children.
            SheetOptionsExport.WorkbookXmlWriter transformer1 = new SheetOptionsExport.WorkbookXmlWriter(this.exporter);
            transformer1.WriteWorkbook(writer);
            HeaderFooterWriter transformer2 = new HeaderFooterWriter(this.exporter);
            transformer2.WriteHeaderFooter(writer);
            // Closes the root, ends the document and flushes buffered output into the archive
            // entry created above.
            writer.WriteEndElement();
            writer.WriteEndDocument();
            writer.Flush();
        }

        /// <summary>
        /// Wraps one m:font element per FontKey in an m:mathPr element; an empty FontMatchers
        /// collection still yields an empty m:mathPr.
        /// </summary>
        void WriteFonts()
        {
            writer.WriteStartElement("m:mathPr");
            foreach (FontKey node in this.exporter.FontMatchers)
                WriteFont(node);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes format elements first, then named cell styles, then shapes from every worksheet,
        /// all inside a single xd:Schema element.
        /// </summary>
        void WriteSchema()
        {
            writer.WriteStartElement("xd:Schema");
            foreach (FormatParser mapItem in this.exporter.Operations)
                WriteFormat(mapItem);
            // The style writer shares this XmlTextWriter, so its output lands inside the open
            // xd:Schema element.
            StylesXmlWriter excelToXmlReader = new StylesXmlWriter(this.exporter, writer);
            foreach (StyleEntry namedRange in this.exporter.StyleEntries)
                if (namedRange.CellStyle.Name != null)
                    excelToXmlReader.WriteCellStyleEntry(namedRange);
            // A null or empty worksheet collection skips the shape pass entirely. Sheets with a
            // null or empty Shapes collection are passed over one by one.
            if (this.exporter.Workbook.Worksheets != null &&
                this.exporter.Workbook.Worksheets.Count > 0)
            {
                foreach (Worksheet wsheet in this.exporter.Workbook.Worksheets)
                {
                    if (wsheet.Shapes != null && wsheet.Shapes.Count > 0)
                    {
                        foreach (Aspose.Cells.Drawing.Shape shape in wsheet.Shapes)
                            WriteShape(shape);
                    }
                }
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes one vml:shape element with an id derived from positions, an optional fill colour
        /// and two fixed attributes.
        /// </summary>
        void WriteShape(Aspose.Cells.Drawing.Shape shape)
        {
            if (shape == null) return;
            writer.WriteStartElement("vml:shape");
            // Sums the worksheet index, the shape's index in its collection and 1. For example, a
            // sheet at index 1 holding a shape at index 2 gives 4, which is written as "04".
            int num = shape.GetWorksheet().Index + shape.GetIndexInCollection() + 1;
            // The prefix here is "id" and the local name is "_x0000_s". The value is the number
            // with a leading "0" concatenated as text.
            writer.WriteAttributeString("id", "_x0000_s", null, "0" + num);
            MsoFillFormat fillFormat = shape.FillFormat;
            ShapeFillModes.FillMode fillType = fillFormat.method_4();
            // The fill colour is written only for solid fills; all other fill modes emit no colour
            // attribute.
            if (fillType == ShapeFillModes.FillMode.Solid)
                writer.WriteAttributeString("o", "fillcolor", null, fillFormat.method_2());
            // Both attributes carry the same literal values on every shape.
            writer.WriteAttributeString("o", "gfxdata", null, "9333147");
            writer.WriteAttributeString("o", "spid", null, "sx0");
            writer.WriteEndElement();
        }

        /// <summary>
        /// Declares the m prefix on this element with the font name as its namespace value, then
        /// writes the font name as m:val. Spare key A and spare key B are added only when they are
        /// not blank.
        /// </summary>
        void WriteFont(FontKey tag)
        {
            writer.WriteStartElement("m:font");
            writer.WriteAttributeString("xmlns", "m", null, tag.GetFontName());
            writer.WriteAttributeString("m", "val", null, tag.GetFontName());
            if (!XmlValueConverter.IsBlank(tag.GetSpareKeyA()))
                writer.WriteAttributeString("m", "val", null, tag.GetSpareKeyA());
            if (!XmlValueConverter.IsBlank(tag.GetSpareKeyB()))
                writer.WriteAttributeString("m", "alt", null, tag.GetSpareKeyB());
            writer.WriteEndElement();
        }

        /// <summary>
        /// Each argument must be a String[] of at least two items, a name and a value. The pair is
        /// written as an attribute under the given prefix, and a shorter array or another type
        /// throws.
        /// </summary>
        void WriteArguments(FormatToken ffprop, String prefix)
        {
            for (int i = 0; i < ffprop.Arguments.Count; i++)
            {
                String[] ffInfo = (String[])ffprop.Arguments[i];
                writer.WriteAttributeString(prefix, ffInfo[0], null, ffInfo[1]);
            }
        }

        /// <summary>
        /// Picks the element name from the parser's State, with eight cases mapped. A State outside
        /// these cases leaves tag null.
        /// </summary>
        void WriteFormat(FormatParser mapItem)
        {
            String tag = null;
            switch (mapItem.State)
            {
                case CellRangeKind.Cell:
                    tag = "xd:Attribute"; break;
                case CellRangeKind.Row:
                    tag = "xd:Datatype"; break;
                case CellRangeKind.Column:
                    tag = "xd:New"; break;
                case CellRangeKind.Range:
                    tag = "xd:Composition"; break;
                case CellRangeKind.MultiRange:
                    tag = "xd:Compositionsingle"; break;
                case CellRangeKind.Sheet:
                    tag = "xd:ElementType"; break;
                case CellRangeKind.Table:
                    tag = "xd:Schema"; break;
                case CellRangeKind.Named:
                    tag = "xd:ManagedField"; break;
            }
            writer.WriteStartElement(tag);
            // The parser's FormatText becomes the xd:id attribute of the chosen element.
            writer.WriteAttributeString("xd", "id", null, mapItem.FormatText);
            for (int i = 0; i < mapItem.Options.Count; i++)
            {
                // Each option is a [qualified name, value] pair whose name is split at colons. For
                // example, ["x:Type","Text"] gives x:Type="Text", and a name with no colon throws
                // on splResults[1].
                String[] aa = (String[])mapItem.Options[i];
                String[] splResults = aa[0].Split(':');
                writer.WriteAttributeString(splResults[0], splResults[1], null, aa[1]);
            }
            // Each token becomes one child element in list order. Token kinds without a case below
            // write nothing.
            for (int i = 0; i < mapItem.Tokens.Count; i++)
            {
                FormatToken ff = (FormatToken)mapItem.Tokens[i];
                switch (ff.Kind)
                {
                    // A blank label still produces an empty xd:label element.
                    case ActionKind.Label:
                        writer.WriteStartElement("xd:label");
                        if (!XmlValueConverter.IsBlank(ff.Text))
                            writer.WriteString(ff.Text);
                        writer.WriteEndElement();
                        break;
                    // The maxOccurs, minOccurs and no elements are always written empty, with no
                    // arguments.
                    case ActionKind.MaxOccurs:
                        writer.WriteStartElement("xd:maxOccurs");
                        writer.WriteEndElement();
                        break;
                    // Length, precision and scale arguments use the prefix "xd:value", range uses
                    // "xd:range", and the remaining kinds use "xd".
                    case ActionKind.MaxLength:
                        writer.WriteStartElement("xd:maxLength");
                        WriteArguments(ff, "xd:value");
                        writer.WriteEndElement();
                        break;
                    case ActionKind.MinOccurs:
                        writer.WriteStartElement("xd:minOccurs");
                        writer.WriteEndElement();
                        break;
                    case ActionKind.MinLength:
                        writer.WriteStartElement("xd:minLength");
                        WriteArguments(ff, "xd:value");
                        writer.WriteEndElement();
                        break;
                    case ActionKind.Precision:
                        writer.WriteStartElement("xd:precision");
                        WriteArguments(ff, "xd:value");
                        writer.WriteEndElement();
                        break;
                    case ActionKind.Scale:
                        writer.WriteStartElement("xd:scale");
                        WriteArguments(ff, "xd:value");
                        writer.WriteEndElement();
                        break;
                    case ActionKind.Range:
                        writer.WriteStartElement("xd:range");
                        WriteArguments(ff, "xd:range");
                        writer.WriteEndElement();
                        break;
                    case ActionKind.TotalDigits:
                        writer.WriteStartElement("xd:totalDigits");
                        WriteArguments(ff, "xd");
                        writer.WriteEndElement();
                        break;
                    case ActionKind.FractionDigits:
                        writer.WriteStartElement("xd:fractionDigits");
                        WriteArguments(ff, "xd");
                        writer.WriteEndElement();
                        break;
                    case ActionKind.Pattern:
                        writer.WriteStartElement("xd:pattern");
                        WriteArguments(ff, "xd");
                        writer.WriteEndElement();
                        break;
                    case ActionKind.Enumeration:
                        writer.WriteStartElement("xd:enumeration");
                        WriteArguments(ff, "xd");
                        writer.WriteEndElement();
                        break;
                    case ActionKind.No:
                        writer.WriteStartElement("xd:no");
                        writer.WriteEndElement();
                        break;
                    case ActionKind.MinInclusive:
                        writer.WriteStartElement("xd:minInclusive");
                        WriteArguments(ff, "xd");
                        writer.WriteEndElement();
                        break;
                    case ActionKind.MaxInclusive:
                        writer.WriteStartElement("xd:maxInclusive");
                        WriteArguments(ff, "xd");
                        writer.WriteEndElement();
                        break;
                    case ActionKind.WhiteSpace:
                        writer.WriteStartElement("xd:whiteSpace");
                        WriteArguments(ff, "xd");
                        writer.WriteEndElement();
                        break;
                }
            }
            // Closes the element opened from the State switch after all options and tokens are
            // written.
            writer.WriteEndElement();
        }
    }
}
