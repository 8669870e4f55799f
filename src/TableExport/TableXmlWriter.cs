/*
 * Turns one Aspose.Cells list object into a standalone XML document written through an
 * XmlTextWriter. WriteXml is the entry point: it opens the root element and writes the table's own
 * attributes through WriteTableAttributes. It then adds optional auto-filter and sort-state
 * children through ConditionWriter, then the column list, and finally the style-info element. Each
 * column goes through WriteTableColumn, and small helpers turn table and column format ids into
 * text or null. Several steps are gated by Resources2.FeatureFlags checks, and every element and
 * attribute name comes from its string table.
 */
namespace TableExport
{
    /// <summary>
    /// One instance writes one table, and it needs a writer that has written nothing yet, since
    /// WriteXml opens with WriteStartDocument.
    /// </summary>
    internal class TableXmlWriter
    {
        private PackageSheetParts.PackageSheetPart worksheet;
        private Aspose.Cells.Tables.ListObject table;
        internal TableXmlWriter(PackageSheetParts.PackageSheetPart sheet, Aspose.Cells.Tables.ListObject listObject)
        {
            Runtime3.Bootstrap.Initialize();
            table = listObject;
            worksheet = sheet;
        }
        [Attributes.MarkerAttribute(true)]
        internal void WriteXml(System.Xml.XmlTextWriter writer)
        {
            // When this check is false the method writes nothing at all, not even the declaration,
            // and the writer is left untouched.
            if (Resources2.FeatureFlags.IsEnabled(21880))
            {
                // Passing true makes the XML declaration carry standalone="yes".
                writer.WriteStartDocument(true);
                writer.WriteStartElement(Resources2.FeatureFlags.GetString(552484));
                writer.WriteAttributeString(Resources2.FeatureFlags.GetString(552498), App.CellFormatting.EnumConverters.PlaceholderText1);
                // Table attributes must be written here, before any child element, because
                // XmlTextWriter accepts attributes only while the start tag is still open.
                WriteTableAttributes(writer);
                // An auto-filter is written only when it exists and holds at least one entry, so
                // an empty filter object produces no element.
                if (table.GetAutoFilter() != null && table.GetAutoFilter().GetCount() > 0) AutoFilterConditionWriting.ConditionWriter.WriteAutoFilter(writer, table.GetAutoFilter());
                if (table.SortState != null) AutoFilterConditionWriting.ConditionWriter.WriteSortState(writer, table.SortState);
                // Columns and then style info follow the filter and sort children, which keeps the
                // child order fixed.
                WriteTableColumns(writer);
                WriteTableStyleInfo(writer);
                writer.WriteEndElement();
                // WriteEndDocument also closes any element still left open.
                writer.WriteEndDocument();
                // Flush pushes the buffered output to the underlying stream, so callers see the
                // complete document.
                writer.Flush();
            }
        }
        [Attributes.MarkerAttribute(true)]
        private void WriteTableStyleInfo(System.Xml.XmlTextWriter writer)
        {
            if (Resources2.FeatureFlags.IsEnabled(21884))
            {
                writer.WriteStartElement(Resources2.FeatureFlags.GetString(552512));
                // The style name attribute is skipped when the name is null or equals one
                // particular string from the string table, so that value and an absent name are
                // written alike.
                if ((object)table.TableStyleName != null && table.TableStyleName != Resources2.FeatureFlags.GetString(552544)) writer.WriteAttributeString(Resources2.FeatureFlags.GetString(552556), table.TableStyleName);
                // Each of the four show-style flags is always written, as one of two strings
                // chosen by the boolean; unlike the name, none of them is ever omitted.
                string value = table.ShowTableStyleFirstColumn ? Resources2.FeatureFlags.GetString(552574) : Resources2.FeatureFlags.GetString(552568);
                writer.WriteAttributeString(Resources2.FeatureFlags.GetString(552580), value);
                value = table.ShowTableStyleLastColumn ? Resources2.FeatureFlags.GetString(552620) : Resources2.FeatureFlags.GetString(552614);
                writer.WriteAttributeString(Resources2.FeatureFlags.GetString(552626), value);
                value = table.ShowTableStyleRowStripes ? Resources2.FeatureFlags.GetString(552664) : Resources2.FeatureFlags.GetString(552658);
                writer.WriteAttributeString(Resources2.FeatureFlags.GetString(552670), value);
                value = table.ShowTableStyleColumnStripes ? Resources2.FeatureFlags.GetString(552708) : Resources2.FeatureFlags.GetString(552702);
                writer.WriteAttributeString(Resources2.FeatureFlags.GetString(552714), value);
                writer.WriteEndElement();
            }
        }
        [Attributes.MarkerAttribute(true)]
        private void WriteTableColumns(System.Xml.XmlTextWriter writer)
        {
            writer.WriteStartElement(Resources2.FeatureFlags.GetString(552752));
            // The count attribute comes from ListColumns.Count before the loop, so it matches the
            // number of columns visited; for example, 3 columns give count 3 and indices 0, 1 and
            // 2.
            int count = table.ListColumns.Count;
            writer.WriteAttributeString(Resources2.FeatureFlags.GetString(552780), App.CellFormatting.EnumConverters.FormatInt(count));
            for (int i = 0; i < count; i++)
            {
                Aspose.Cells.Tables.ListColumn column = table.ListColumns[i];
                WriteTableColumn(writer, column);
            }
            writer.WriteEndElement();
        }
        [Attributes.MarkerAttribute(true)]
        private void WriteTableColumn(System.Xml.XmlTextWriter writer, Aspose.Cells.Tables.ListColumn column)
        {
            // This gate works the other way round from the others: when the check is true the
            // column is skipped, and nothing is written for it, not even its start tag.
            if (Resources2.FeatureFlags.IsEnabled(21888)) return;
            writer.WriteStartElement(Resources2.FeatureFlags.GetString(552794));
            // Column ids are one-based, so the column at index 0 gets id 1 and the one at index 4
            // gets id 5.
            int id = column.GetIndex() + 1;
            writer.WriteAttributeString(Resources2.FeatureFlags.GetString(552820), App.CellFormatting.EnumConverters.FormatInt(id));
            if ((object)column.GetUniqueName() != null) writer.WriteAttributeString(Resources2.FeatureFlags.GetString(552828), App.CellFormatting.EnumConverters.EncodeAttributeName(column.GetUniqueName()));
            writer.WriteAttributeString(Resources2.FeatureFlags.GetString(552852), App.CellFormatting.EnumConverters.EncodeAttributeName(column.Name));
            // Column format ids are read from slot 1 first and from slots 0 and 2 further down;
            // attribute order follows these calls, not the slot numbers.
            string dxfId = GetColumnDxfId(column, 1);
            if ((object)dxfId != null) writer.WriteAttributeString(Resources2.FeatureFlags.GetString(552864), dxfId);
            // -1 marks a column with no query-table field, so the attribute is written only for
            // other values.
            if (column.GetQueryTableFieldId() != -1) writer.WriteAttributeString(Resources2.FeatureFlags.GetString(552886), App.CellFormatting.EnumConverters.FormatInt(column.GetQueryTableFieldId()));
            // A totals calculation whose enum value is 0 writes no attribute; any other value is
            // turned into text by FormatTotalsCalculation.
            if ((int)column.TotalsCalculation != 0) writer.WriteAttributeString(Resources2.FeatureFlags.GetString(552924), App.CellFormatting.EnumConverters.FormatTotalsCalculation(column.TotalsCalculation));
            if ((object)column.GetTotalsRowLabel() != null) writer.WriteAttributeString(Resources2.FeatureFlags.GetString(552962), column.GetTotalsRowLabel());
            dxfId = GetColumnDxfId(column, 0);
            if ((object)dxfId != null) writer.WriteAttributeString(Resources2.FeatureFlags.GetString(552994), dxfId);
            dxfId = GetColumnDxfId(column, 2);
            if ((object)dxfId != null) writer.WriteAttributeString(Resources2.FeatureFlags.GetString(553026), dxfId);
            // Child elements come only after all column attributes, because the start tag closes
            // as soon as a child begins.
            if (column.XmlColumnProperties != null)
            {
                writer.WriteStartElement(Resources2.FeatureFlags.GetString(553058));
                writer.WriteAttributeString(Resources2.FeatureFlags.GetString(553084), App.CellFormatting.EnumConverters.FormatInt(column.XmlColumnProperties.MapId));
                writer.WriteAttributeString(Resources2.FeatureFlags.GetString(553098), column.XmlColumnProperties.XPath);
                writer.WriteAttributeString(Resources2.FeatureFlags.GetString(553112), column.XmlColumnProperties.XmlDataType);
                writer.WriteEndElement();
            }
            // The calculated formula and the totals-row formula both consult the same column-level
            // IsArrayFormula, so an array column marks both children.
            if ((object)column.GetCalculatedFormula() != null)
            {
                writer.WriteStartElement(Resources2.FeatureFlags.GetString(553138));
                if (column.IsArrayFormula()) writer.WriteAttributeString(Resources2.FeatureFlags.GetString(553188), Resources2.FeatureFlags.GetString(553202));
                // WriteString escapes characters such as < and & in the formula text.
                writer.WriteString(column.GetCalculatedFormula());
                writer.WriteEndElement();
            }
            if ((object)column.GetTotalsRowFormula() != null)
            {
                writer.WriteStartElement(Resources2.FeatureFlags.GetString(553208));
                if (column.IsArrayFormula()) writer.WriteAttributeString(Resources2.FeatureFlags.GetString(553244), Resources2.FeatureFlags.GetString(553258));
                writer.WriteString(column.GetTotalsRowFormula());
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }
        /// <summary>
        /// Builds the table's cell range from its start and end rows and columns and turns it into
        /// a reference string through CellAreaToReference.
        /// </summary>
        private string GetReference()
        {
            Aspose.Cells.CellArea area;
            area = default(Aspose.Cells.CellArea);
            area.StartRow = table.StartRow;
            area.StartColumn = table.StartColumn;
            area.EndRow = table.EndRow;
            // A table whose start and end rows coincide is widened by one row, so the reference
            // spans at least two rows; for example, StartRow 4 and EndRow 4 give EndRow 5, while 4
            // and 9 stay as they are.
            if (table.EndRow - table.StartRow == 0) area.EndRow = area.EndRow + 1;
            area.EndColumn = table.EndColumn;
            return App.CellFormatting.EnumConverters.CellAreaToReference(area);
        }
        [Attributes.MarkerAttribute(true)]
        private void WriteTableAttributes(System.Xml.XmlTextWriter writer)
        {
            if (Resources2.FeatureFlags.IsEnabled(21892))
            {
                // The id is always written; the other attributes appear only when their getters
                // return non-null or a non-default value.
                writer.WriteAttributeString(Resources2.FeatureFlags.GetString(553264), App.CellFormatting.EnumConverters.FormatInt(table.GetId()));
                string value = table.GetName();
                if ((object)value != null) writer.WriteAttributeString(Resources2.FeatureFlags.GetString(553272), value);
                value = table.DisplayName;
                if ((object)value != null) writer.WriteAttributeString(Resources2.FeatureFlags.GetString(553284), value);
                // The range from GetReference is always written, including its one-row widening.
                writer.WriteAttributeString(Resources2.FeatureFlags.GetString(553310), GetReference());
                // Source kind 0 writes nothing; other kinds are turned into text by
                // FormatSourceKind.
                if ((int)table.GetSourceKind() != 0) writer.WriteAttributeString(Resources2.FeatureFlags.GetString(553320), App.CellFormatting.EnumConverters.FormatSourceKind(table.GetSourceKind()));
                value = table.GetComment();
                if ((object)value != null) writer.WriteAttributeString(Resources2.FeatureFlags.GetString(553342), value);
                if (table.HasInsertRow()) writer.WriteAttributeString(Resources2.FeatureFlags.GetString(553360), Resources2.FeatureFlags.GetString(553382));
                // -1 is read as the default header count of 1, and a count of 1 writes no
                // attribute; so -1 and 1 write nothing, 0 writes 0 and 2 writes 2.
                int headerRowCount = table.GetHeaderRowCount() == -1 ? 1 : table.GetHeaderRowCount();
                if (headerRowCount != 1) writer.WriteAttributeString(Resources2.FeatureFlags.GetString(553388), App.CellFormatting.EnumConverters.FormatInt(headerRowCount));
                // Without a totals row a fixed string is written; with one, the count is raised to
                // at least 1, so 0 becomes 1 and 3 stays 3.
                if (!table.HasTotalsRow()) writer.WriteAttributeString(Resources2.FeatureFlags.GetString(553420), Resources2.FeatureFlags.GetString(553452));
                else
                {
                    int totalsRowCount = table.GetTotalsRowCount() > 1 ? table.GetTotalsRowCount() : 1;
                    writer.WriteAttributeString(Resources2.FeatureFlags.GetString(553458), App.CellFormatting.EnumConverters.FormatInt(totalsRowCount));
                }
                if (table.IsPublished()) writer.WriteAttributeString(Resources2.FeatureFlags.GetString(553490), Resources2.FeatureFlags.GetString(553512));
                // The six table format slots, 0 to 5, are each written under their own attribute,
                // and slots holding -1 are skipped.
                value = GetTableDxfId(0);
                if ((object)value != null) writer.WriteAttributeString(Resources2.FeatureFlags.GetString(553518), value);
                value = GetTableDxfId(1);
                if ((object)value != null) writer.WriteAttributeString(Resources2.FeatureFlags.GetString(553550), value);
                value = GetTableDxfId(2);
                if ((object)value != null) writer.WriteAttributeString(Resources2.FeatureFlags.GetString(553572), value);
                value = GetTableDxfId(3);
                if ((object)value != null) writer.WriteAttributeString(Resources2.FeatureFlags.GetString(553604), value);
                value = GetTableDxfId(4);
                if ((object)value != null) writer.WriteAttributeString(Resources2.FeatureFlags.GetString(553640), value);
                value = GetTableDxfId(5);
                if ((object)value != null) writer.WriteAttributeString(Resources2.FeatureFlags.GetString(553684), value);
                // -1 means no connection, so only other connection ids are written.
                if (table.GetConnectionId() != -1) writer.WriteAttributeString(Resources2.FeatureFlags.GetString(553728), App.CellFormatting.EnumConverters.FormatInt(table.GetConnectionId()));
            }
        }
        /// <summary>
        /// Returns the table's format id in the given slot as text, or null when the array is
        /// absent, the index lies outside 0 to 5, or the slot holds -1; callers treat null as
        /// writing no attribute.
        /// </summary>
        private string GetTableDxfId(int index)
        {
            if (table.DxfIds != null && index >= 0 && index <= 5)
            {
                if (table.DxfIds[index] != -1) return App.CellFormatting.EnumConverters.FormatInt(table.DxfIds[index]);
                return null;
            }
            return null;
        }
        /// <summary>
        /// Column counterpart of GetTableDxfId with slots 0 to 2; an index outside that range or a
        /// -1 entry gives null rather than an exception.
        /// </summary>
        private string GetColumnDxfId(Aspose.Cells.Tables.ListColumn column, int index)
        {
            if (column.DxfIds != null && index >= 0 && index <= 2)
            {
                if (column.DxfIds[index] != -1) return App.CellFormatting.EnumConverters.FormatInt(column.DxfIds[index]);
                return null;
            }
            return null;
        }
    }
}
