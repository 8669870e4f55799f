using System.Collections;
using System.Xml;
using Aspose.Cells;
using FeatureFlags = Resources2.FeatureFlags;

namespace ExportedSheetWriting
{
    /// <summary>
    /// Writes an exported sheet.
    /// </summary>
    /// <remarks>
    /// The table of the sheet in the content part, in the form that the content reader
    /// (SheetXml.SheetXmlReader) reads back: its columns with their sections, then its rows with
    /// their sections and cells. Element, attribute and value names are read through the same
    /// lookups that the reader compares them with (the table element's through the package
    /// reader's), so what the part holds rests on those hidden names.
    /// </remarks>
    internal class SheetWriter
    {
        private SheetExport.SheetLayoutBuilder builder;

        internal SheetWriter(SheetExport.SheetLayoutBuilder builder)
        {
            this.builder = builder;
        }

        /// <summary>
        /// Writes the sheet's table (the reader gives the table's name no lookup of its own, so the
        /// sheet's name is not written).
        /// </summary>
        internal void fue(XmlTextWriter writer)
        {
            Cells cells = this.builder.CellGrid;
            int maxRow = cells.MaxRow;
            int maxColumn = cells.MaxColumn;
            writer.WriteStartElement(FeatureFlags.IUuZohKNx(637992));
            this.WriteColumns(writer, maxColumn);
            this.WriteRows(writer, maxRow, maxColumn);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Columns 0 to maxColumn, neighbours with the same section and visibility joined into one
        /// repeated column.
        /// </summary>
        private void WriteColumns(XmlTextWriter writer, int maxColumn)
        {
            int column = 0;
            while (column <= maxColumn)
            {
                string style = this.GetColumnStyle(column);
                bool hidden = this.IsColumnHidden(column);
                int repeat = 1;
                while (column + repeat <= maxColumn && this.GetColumnStyle(column + repeat) == style && this.IsColumnHidden(column + repeat) == hidden)
                {
                    repeat++;
                }
                writer.WriteStartElement(FeatureFlags.GetString(626704));
                writer.WriteAttributeString(FeatureFlags.GetString(627134), style);
                if (repeat > 1)
                {
                    writer.WriteAttributeString(FeatureFlags.GetString(627158), repeat.ToString(System.Globalization.CultureInfo.InvariantCulture));
                }
                if (hidden)
                {
                    writer.WriteAttributeString(FeatureFlags.GetString(627258), FeatureFlags.GetString(627320));
                }
                writer.WriteEndElement();
                column += repeat;
            }
        }

        private string GetColumnStyle(int column)
        {
            if (this.builder.VerticalBreakColumns != null && this.builder.VerticalBreakColumns.Contains(column))
            {
                return this.builder.VerticalBreakSection.GetWidthText();
            }
            return this.builder.GetColumnSectionName(column);
        }

        private bool IsColumnHidden(int column)
        {
            Column item = this.builder.CellGrid.Columns.FindColumn(column);
            return item != null && item.IsHidden;
        }

        /// <summary>
        /// Rows 0 to maxRow; a run of rows without cells that share one section is written as one
        /// repeated row.
        /// </summary>
        private void WriteRows(XmlTextWriter writer, int maxRow, int maxColumn)
        {
            Cells cells = this.builder.CellGrid;
            int row = 0;
            while (row <= maxRow)
            {
                Row item = cells.Rows.GetRowOrNull(row);
                string style = this.GetRowStyle(row);
                bool hidden = item != null && item.IsHidden;
                bool empty = this.IsRowEmpty(row, maxColumn);
                int repeat = 1;
                if (empty)
                {
                    while (row + repeat <= maxRow && this.IsRowEmpty(row + repeat, maxColumn) && this.GetRowStyle(row + repeat) == style
                        && this.IsRowHidden(row + repeat) == hidden)
                    {
                        repeat++;
                    }
                }
                writer.WriteStartElement(FeatureFlags.GetString(626732));
                writer.WriteAttributeString(FeatureFlags.GetString(627588), style);
                if (repeat > 1)
                {
                    writer.WriteAttributeString(FeatureFlags.GetString(627612), repeat.ToString(System.Globalization.CultureInfo.InvariantCulture));
                }
                if (hidden)
                {
                    writer.WriteAttributeString(FeatureFlags.GetString(627656), FeatureFlags.GetString(627718));
                }
                if (!empty)
                {
                    this.WriteCells(writer, row, maxColumn);
                }
                writer.WriteEndElement();
                row += repeat;
            }
        }

        private string GetRowStyle(int row)
        {
            if (this.builder.HorizontalBreakRows != null && this.builder.HorizontalBreakRows.Contains(row))
            {
                return this.builder.HorizontalBreakSection.fsb();
            }
            return this.builder.GetRowSectionName(row);
        }

        private bool IsRowHidden(int row)
        {
            Row item = this.builder.CellGrid.Rows.GetRowOrNull(row);
            return item != null && item.IsHidden;
        }

        private bool IsRowEmpty(int row, int maxColumn)
        {
            for (int column = 0; column <= maxColumn; column++)
            {
                if (this.builder.CellGrid.CheckCell(row, column) != null || this.builder.FindMergedRegion(row, column) != null
                    || this.builder.FindComment(row, column) != null)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The cells of a row: a merged region's first cell carries its spans and the others of
        /// the region are written as covered cells.
        /// </summary>
        private void WriteCells(XmlTextWriter writer, int row, int maxColumn)
        {
            for (int column = 0; column <= maxColumn; column++)
            {
                Cell cell = this.builder.CellGrid.CheckCell(row, column);
                Spreadsheet.Ranges.CellAreaBounds region = this.builder.FindMergedRegion(row, column);
                bool covered = region != null && (region.StartRow != row || region.StartColumn != column);
                writer.WriteStartElement(FeatureFlags.GetString(covered ? 627548 : 627524));
                int styleIndex = cell == null ? -1 : cell.GetStyleIndex();
                if (region != null && !covered && region.ReservedValue >= 0)
                {
                    styleIndex = region.ReservedValue;
                }
                if (styleIndex >= 0 && styleIndex < this.builder.Context.StyleEntries.Count)
                {
                    writer.WriteAttributeString(FeatureFlags.GetString(627902), ((StyleInfo.StyleEntry)this.builder.Context.StyleEntries[styleIndex]).GetFormatCode());
                }
                if (region != null && !covered)
                {
                    writer.WriteAttributeString(FeatureFlags.GetString(628042), (region.EndColumn - region.StartColumn + 1).ToString(System.Globalization.CultureInfo.InvariantCulture));
                    writer.WriteAttributeString(FeatureFlags.GetString(628090), (region.EndRow - region.StartRow + 1).ToString(System.Globalization.CultureInfo.InvariantCulture));
                }
                string text = cell != null && !covered ? this.WriteValue(writer, cell) : null;
                Comment comment = this.builder.FindComment(row, column);
                if (comment != null)
                {
                    this.WriteComment(writer, comment);
                }
                if (text != null && text.Length != 0)
                {
                    writer.WriteStartElement(FeatureFlags.GetString(628374));
                    writer.WriteString(text);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
        }

        private System.DateTime GetDate(Cell cell)
        {
            object value = cell.Value;
            return value is System.DateTime ? (System.DateTime)value : System.DateTime.FromOADate(cell.DoubleValue);
        }

        /// <summary>
        /// The comment of a cell as its annotation element, a paragraph for each line of its text
        /// (as Comments.CommentReader reads it back).
        /// </summary>
        private void WriteComment(XmlTextWriter writer, Comment comment)
        {
            writer.WriteStartElement(FeatureFlags.GetString(628380));
            string note = comment.GetNote().GetText();
            if (note != null)
            {
                string[] lines = note.Split(new string[] { FeatureFlags.GetString(628602) }, System.StringSplitOptions.None);
                for (int i = 0; i < lines.Length; i++)
                {
                    writer.WriteStartElement(FeatureFlags.GetString(628374));
                    writer.WriteString(lines[i]);
                    writer.WriteEndElement();
                }
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes the cell's value type and value (its formula text too) and gives its text, which
        /// the caller writes as a paragraph.
        /// </summary>
        private string WriteValue(XmlTextWriter writer, Cell cell)
        {
            if (cell.IsFormula)
            {
                string formula = this.builder.Context.ResolveCellText(cell);
                if (formula != null)
                {
                    writer.WriteAttributeString(FeatureFlags.GetString(628132), formula);
                }
            }
            string text = null;
            switch (cell.Type)
            {
                case CellValueType.IsBool:
                    writer.WriteAttributeString(FeatureFlags.GetString(627926), FeatureFlags.GetString(628150));
                    writer.WriteAttributeString(FeatureFlags.GetString(627950), cell.BoolValue ? FeatureFlags.GetString(628278) : bool.FalseString.ToLower());
                    text = cell.StringValue;
                    break;
                case CellValueType.IsDateTime:
                    writer.WriteAttributeString(FeatureFlags.GetString(627926), FeatureFlags.GetString(628168));
                    writer.WriteAttributeString(FeatureFlags.GetString(627950), this.GetDate(cell).ToString("yyyy-MM-ddTHH:mm:ss", System.Globalization.CultureInfo.InvariantCulture));
                    text = cell.StringValue;
                    break;
                case CellValueType.IsNumeric:
                    writer.WriteAttributeString(FeatureFlags.GetString(627926), FeatureFlags.GetString(628192));
                    writer.WriteAttributeString(FeatureFlags.GetString(627950), cell.DoubleValue.ToString("R", System.Globalization.CultureInfo.InvariantCulture));
                    text = cell.StringValue;
                    break;
                case CellValueType.IsString:
                    writer.WriteAttributeString(FeatureFlags.GetString(627926), FeatureFlags.GetString(628250));
                    text = cell.StringValue;
                    break;
            }
            return text;
        }
    }
}
