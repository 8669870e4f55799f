/*
 * Serializes the workbook's shared-string list as an XML document. WriteXml writes a root element
 * with two count attributes, then one entry element per string, sending each entry to WriteText,
 * WritePlainCell or WriteRichCell. When the packager supplies LightData, its counts and extra
 * strings are used in place of the list's own. Every text node goes through WriteText, which
 * encodes the text and marks whitespace-edged values.
 */
#pragma warning disable 1591

namespace WorksheetExport
{
    using App.CellFormatting;
    using Aspose.Cells;
    using Attributes;
    using Items;
    using Resources2;
    using Runtime3;
    using Spreadsheet.RichText;
    using WorkbookPackageWriting;
    using System.Collections;
    using StylesPartExport;
    using RichTextStrings;
    using CellStyleIndexing;
    using SharedStringList = SharedStringTables.SharedStringList;

    internal class WorksheetXmlWriter
    {
        /// <summary>
        /// Taken from the packager; its Worksheets.SharedStrings list supplies the entries, and
        /// WriteRichCell passes it to TextRun.Split.
        /// </summary>
        private Workbook workbook;
        /// <summary>
        /// Kept so that WriteXml reads LightData on each call rather than once at construction.
        /// </summary>
        private WorkbookPackager packager;

        internal WorksheetXmlWriter(WorkbookPackager packager)
        {
            // Runs before any state is read from the packager.
            Bootstrap.Initialize();
            this.workbook = packager.Workbook;
            this.packager = packager;
        }

        [Marker(true)]
        internal void WriteXml(System.Xml.XmlTextWriter writer)
        {
            // When the flag reports disabled, nothing is written, not even the XML declaration,
            // and the writer is not flushed.
            if (!FeatureFlags.IsDisabled(0x5f30))
            {
                writer.WriteStartDocument(true);
                writer.WriteStartElement(FeatureFlags.GetString(0xa5612));
                // Only one of the two root attributes is written, chosen by UseLegacyNameEncoding.
                if (EnumConverters.UseLegacyNameEncoding)
                {
                    writer.WriteAttributeString(FeatureFlags.GetString(0xa561c), EnumConverters.PlaceholderText1);
                }
                else
                {
                    writer.WriteAttributeString(FeatureFlags.GetString(0xa562a), EnumConverters.PlaceholderText2);
                }
                SharedStringTables.SharedStringList worksheet = this.workbook.Worksheets.SharedStrings;
                ColumnIndexMap lightData = this.packager.LightData;
                // With LightData present, both counts come from it. The second count also adds
                // ExtraItems.Count so it matches the entries written by both loops: ItemCount 5
                // with 2 extra strings gives 7.
                writer.WriteAttributeString(FeatureFlags.GetString(0xa5638), EnumConverters.FormatNumber((lightData == null) ? worksheet.GetTotalCount() : lightData.TotalCount));
                writer.WriteAttributeString(FeatureFlags.GetString(0xa5646), EnumConverters.FormatInt32((lightData == null) ? worksheet.GetItemCount() : lightData.ItemCount + lightData.ExtraItems.Count));
                // This bound leaves out the extra items, which the loop below writes. Entries are
                // still read from the workbook's list by index, so that list must hold at least
                // num items.
                int num = (lightData == null) ? worksheet.GetItemCount() : lightData.ItemCount;
                for (int i = 0; i < num; i++)
                {
                    RichString cell = worksheet.Items[i];
                    writer.WriteStartElement(FeatureFlags.GetString(0xa5660));
                    // A null entry still gets an element holding a fixed text, so entry positions
                    // stay in step with the count.
                    if (cell == null)
                    {
                        this.WriteText(writer, FeatureFlags.GetString(0xa5668));
                    }
                    else if (cell.IsRichText())
                    {
                        this.WriteRichCell(writer, (CellRichText) cell);
                    }
                    else
                    {
                        this.WritePlainCell(writer, cell);
                    }
                    writer.WriteEndElement();
                }
                if (lightData != null)
                {
                    // Extra strings are written as plain text after the list entries, so their
                    // positions follow ItemCount.
                    foreach (string str in lightData.ExtraItems)
                    {
                        writer.WriteStartElement(FeatureFlags.GetString(0xa566e));
                        this.WriteText(writer, str);
                        writer.WriteEndElement();
                    }
                }
                writer.WriteEndElement();
                writer.WriteEndDocument();
                // Pushes buffered output to the underlying stream before returning.
                writer.Flush();
            }
        }

        private void WritePlainCell(System.Xml.XmlTextWriter writer, RichString cell)
        {
            this.WriteText(writer, cell.Text);
        }

        [Marker(true)]
        private void WriteText(System.Xml.XmlTextWriter writer, string text)
        {
            // The text is encoded first, so the whitespace test below sees the encoded string.
            string encoded = EnumConverters.EncodeElementName(text);
            writer.WriteStartElement(FeatureFlags.GetString(0xa5676));
            // Only whitespace-edged text gets the extra attribute; other text is written without
            // it.
            if (EnumConverters.IsWhitespaceEdged(encoded))
            {
                writer.WriteAttributeString(FeatureFlags.GetString(0xa567c), null, FeatureFlags.GetString(0xa5692));
            }
            writer.WriteString(encoded);
            writer.WriteEndElement();
        }

        [Marker(true)]
        private void WriteRichCell(System.Xml.XmlTextWriter writer, CellRichText cell)
        {
            // Runs are written only when this flag reports disabled; otherwise nothing is added
            // and the entry element written by WriteXml stays empty.
            if (FeatureFlags.IsDisabled(0x5f34))
            {
                // With no run data, the cell falls back to a single plain text node.
                if (cell.GetRunData().Length != 0)
                {
                    ArrayList list = TextRun.Split(cell, null, this.workbook);
                    for (int i = 0; i < list.Count; i++)
                    {
                        TextRun run = (TextRun) list[i];
                        writer.WriteStartElement(FeatureFlags.GetString(0xa56a6));
                        // A run whose Font is null gets only its text, with no properties element.
                        if (run.Font != null)
                        {
                            writer.WriteStartElement(FeatureFlags.GetString(0xa56ac));
                            // Font properties are written by the workbook writer's font
                            // serializer, nested in a per-run element.
                            WorkbookXmlWriter.WriteFont(run.Font, writer, FeatureFlags.GetString(0xa56b6));
                            writer.WriteEndElement();
                        }
                        this.WriteText(writer, run.Text);
                        writer.WriteEndElement();
                    }
                }
                else
                {
                    this.WriteText(writer, cell.Text);
                }
            }
        }
    }
}
