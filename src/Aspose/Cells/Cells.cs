using System;
using System.Collections;
using CellAreas;

namespace Aspose.Cells
{
    /// <summary>
    /// The cells of a worksheet, with its rows, columns and merged areas.
    /// </summary>
    /// <remarks>
    /// The cells themselves live in the rows of Rows (see RowCollection and Row); Columns holds
    /// the columns that have settings of their own and the standard column width. The default
    /// row height is kept in twips with the options of the default-row-height record (bit 0 set:
    /// the height does not follow the font).
    /// </remarks>
    public class Cells : IEnumerable
    {
        private Worksheet sheet;

        private RowCollection rows;

        private ColumnCollection columns;

        private CellAreaCollection mergedCells;

        private int defaultRowHeight = 255;

        private byte defaultRowHeightOptions;

        private byte maxRowOutlineLevel;

        private byte maxColumnOutlineLevel;

        private int maxColumnFloor = -1;

        private RangeCollection ranges = new RangeCollection();

        internal Cells(Worksheet sheet)
        {
            this.sheet = sheet;
            this.rows = new RowCollection(this, this.defaultRowHeight, 0);
            this.columns = new ColumnCollection(this);
            this.mergedCells = new CellAreaCollection();
        }

        /// <summary>
        /// The ranges created from these cells.
        /// </summary>
        public RangeCollection Ranges
        {
            get { return this.ranges; }
        }

        /// <summary>
        /// The cells that hold data or a style, row by row, left to right.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return new RowCellEnumeration.RowCellEnumerator(this.rows);
        }

        // ----- links -----

        internal Worksheet GetWorksheet()
        {
            return this.sheet;
        }

        internal Worksheet Sheet
        {
            get { return this.sheet; }
        }

        internal WorksheetCollection GetWorksheets()
        {
            return this.sheet.GetWorksheets();
        }

        /// <summary>
        /// The page setup of the sheet: print area and print titles, and whether they changed.
        /// </summary>
        internal PageSetup GetPageSettings()
        {
            return this.sheet.PageSetup;
        }

        public RowCollection Rows
        {
            get { return this.rows; }
        }

        public ColumnCollection Columns
        {
            get { return this.columns; }
        }

        internal PageSetup GetPageSetup()
        {
            return this.sheet.PageSetup;
        }

        internal HorizontalPageBreakCollection RbOwrQjRt()
        {
            return this.sheet.HorizontalPageBreaks;
        }

        internal VerticalPageBreakCollection Dl2ahC4dX()
        {
            return this.sheet.VerticalPageBreaks;
        }

        internal HyperlinkCollection ajs()
        {
            return this.sheet.Hyperlinks;
        }

        /// <summary>
        /// The workbook's shared strings, which cells that store a string index read from.
        /// </summary>
        internal SharedStringTables.SharedStringList GetSharedStrings()
        {
            return GetWorksheets().SharedStrings;
        }

        // ----- cells -----

        public Cell this[int row, int column]
        {
            get { return this.rows.GetCell(row, column, false, true, true); }
        }

        /// <summary>
        /// The number of cells of the sheet.
        /// </summary>
        public int Count
        {
            get { return this.rows.cellCount; }
        }

        /// <summary>
        /// The cell at a position counted over all rows in order.
        /// </summary>
        internal Cell pgyvkqntG(int position)
        {
            return this.rows.GetCellByPosition(position);
        }

        /// <summary>
        /// The cell at row and column, or null when it does not exist.
        /// </summary>
        public Cell CheckCell(int row, int column)
        {
            return this.rows.GetCell(row, column, true, false, false);
        }

        public Row CheckRow(int row)
        {
            return this.rows.GetExistingRow(row);
        }

        /// <summary>
        /// The cell at row and column, created when missing; a new cell takes the row or column
        /// style when applyStyle is true.
        /// </summary>
        internal Cell aju(int row, int column, bool applyStyle)
        {
            return this.rows.GetCell(row, column, false, applyStyle, true);
        }

        internal Cell CreateCell(int row, int column, bool applyStyle)
        {
            return aju(row, column, applyStyle);
        }

        internal Cell GetOrCreateCell(int row, int column, bool applyStyle)
        {
            return aju(row, column, applyStyle);
        }

        internal Cell GetCell(int row, int column)
        {
            return this[row, column];
        }

        /// <summary>
        /// The cell at row and column; with existingOnly a missing cell gives null, else it is
        /// created as the indexer does.
        /// </summary>
        internal Cell GetCell(int row, int column, bool existingOnly)
        {
            return existingOnly ? CheckCell(row, column) : this[row, column];
        }

        /// <summary>
        /// The style index of the cell at row and column, -1 when the cell has none or is missing.
        /// </summary>
        internal int gU2i2WrH6(int row, int column)
        {
            Cell cell = CheckCell(row, column);
            return cell == null ? -1 : cell.GetStyleIndex();
        }

        /// <summary>
        /// The style shown at row and column: the cell's, else the row's, else the column's, else
        /// the default style 15.
        /// </summary>
        public Style GetCellStyle(int row, int column)
        {
            Cell cell = CheckCell(row, column);
            if (cell != null)
            {
                return cell.GetSharedStyle();
            }
            CellStyles.StyleCollection styles = GetWorksheets().GetStyles();
            int index = 15;
            Row existingRow = CheckRow(row);
            if (existingRow != null && existingRow.HasStyle())
            {
                index = existingRow.GetStoredStyleIndex();
            }
            else
            {
                int position = this.columns.qj1L5l5M9(column);
                if (position != -1 && this.columns.GetColumnByIndex(position).HasStyle())
                {
                    index = this.columns.GetColumnByIndex(position).GetStyleIndex();
                }
            }
            return index < styles.Count ? styles[index] : null;
        }

        public Range CreateRange(int firstRow, int firstColumn, int totalRows, int totalColumns)
        {
            Range range = new Range(firstRow, firstColumn, totalRows, totalColumns, this);
            this.ranges.AddRange(range);
            return range;
        }

        /// <summary>
        /// The range of an A1 reference such as "B2:D5" or "B2".
        /// </summary>
        public Range CreateRange(string address)
        {
            CellArea area = App.CellFormatting.EnumConverters.ParseCellArea(address);
            return CreateRange(area.StartRow, area.StartColumn, area.EndRow - area.StartRow + 1, area.EndColumn - area.StartColumn + 1);
        }

        /// <summary>
        /// Empties the cells of the block but keeps them and their styles.
        /// </summary>
        public void ClearContents(int startRow, int startColumn, int endRow, int endColumn)
        {
            for (int i = 0; i < this.rows.Count; i++)
            {
                Row row = this.rows.GetRowByIndex(i);
                if (row.index < startRow)
                {
                    continue;
                }
                if (row.index > endRow)
                {
                    break;
                }
                for (int j = 0; j < row.GetCellCount(); j++)
                {
                    Cell cell = row.GetCellByIndex(j);
                    if (cell.Column >= startColumn && cell.Column <= endColumn)
                    {
                        cell.air();
                    }
                }
            }
        }

        /// <summary>
        /// Removes the cells of the block and the tables lying wholly in it.
        /// </summary>
        internal void ClearRange(int startRow, int startColumn, int endRow, int endColumn)
        {
            this.rows.ClearRange(startRow, startColumn, endRow, endColumn);
        }

        /// <summary>
        /// Removes every cell, row and merged area.
        /// </summary>
        public void Clear()
        {
            this.rows.Clear();
            this.mergedCells.Clear();
        }

        // ----- used range -----

        /// <summary>
        /// The last row that holds a cell, or defaultValue when there is none.
        /// </summary>
        internal int GetMaxRowIndex(int defaultValue)
        {
            for (int i = this.rows.Count - 1; i >= 0; i--)
            {
                Row row = this.rows.GetRowByIndex(i);
                if (row.GetCellCount() != 0)
                {
                    return row.index;
                }
            }
            return defaultValue;
        }

        /// <summary>
        /// The last column that holds a cell, or defaultValue when there is none.
        /// </summary>
        internal int GetMaxColumnIndex(int defaultValue)
        {
            int max = -1;
            for (int i = 0; i < this.rows.Count; i++)
            {
                Row row = this.rows.GetRowByIndex(i);
                if (row.GetCellCount() != 0 && row.LastCell.Column > max)
                {
                    max = row.LastCell.Column;
                }
            }
            return max == -1 ? defaultValue : max;
        }

        internal int GetMaxRow(int defaultValue)
        {
            return GetMaxRowIndex(defaultValue);
        }

        /// <summary>
        /// The last row that holds a value, or -1.
        /// </summary>
        public int MaxDataRow
        {
            get { return this.rows.GetMaxDataRow(); }
        }

        public int MaxRow
        {
            get { return GetMaxRowIndex(-1); }
        }

        /// <summary>
        /// The last column that holds a cell, raised to what SetMaxColumn gave.
        /// </summary>
        public int MaxColumn
        {
            get { return Math.Max(GetMaxColumnIndex(-1), this.maxColumnFloor); }
        }

        internal void SetMaxColumn(short column)
        {
            this.maxColumnFloor = column;
        }

        public int MinRow
        {
            get
            {
                for (int i = 0; i < this.rows.Count; i++)
                {
                    Row row = this.rows.GetRowByIndex(i);
                    if (row.GetCellCount() != 0)
                    {
                        return row.index;
                    }
                }
                return 0;
            }
        }

        public int MinColumn
        {
            get
            {
                int min = int.MaxValue;
                for (int i = 0; i < this.rows.Count; i++)
                {
                    Row row = this.rows.GetRowByIndex(i);
                    if (row.GetCellCount() != 0 && row.GetCellByIndex(0).Column < min)
                    {
                        min = row.GetCellByIndex(0).Column;
                    }
                }
                return min == int.MaxValue ? 0 : min;
            }
        }

        /// <summary>
        /// Areas that smart markers leave alone; the sheet keeps none.
        /// </summary>
        internal ArrayList GetExcludedAreas()
        {
            return null;
        }

        // ----- merged areas -----

        internal CellAreaCollection GetMergedAreas()
        {
            return this.mergedCells;
        }

        /// <summary>
        /// The merged areas as a list of CellArea.
        /// </summary>
        public ArrayList MergedCells
        {
            get { return this.mergedCells.ToArrayList(); }
        }

        public void Merge(int firstRow, int firstColumn, int totalRows, int totalColumns)
        {
            this.mergedCells.MergeArea(this, firstRow, firstColumn, totalRows, totalColumns);
        }

        // ----- structure -----

        public void InsertRows(int rowIndex, int totalRows, bool updateReference)
        {
            // Rows move behind hidden flag 936; no insert moves other sheets' references for updateReference to steer.
            this.rows.InsertRows(rowIndex, totalRows, new RowInsertOptions.InsertOptions());
            CellArea range = default(CellArea);
            range.StartRow = rowIndex;
            range.EndRow = rowIndex;
            range.StartColumn = 0;
            range.EndColumn = 16383;
            this.mergedCells.ShiftRowsDown(range, totalRows);
        }

        public void InsertRows(int rowIndex, int totalRows)
        {
            InsertRows(rowIndex, totalRows, true);
        }

        public void InsertRow(int rowIndex)
        {
            InsertRows(rowIndex, 1);
        }

        public void DeleteRow(int rowIndex)
        {
            this.rows.DeleteRows(rowIndex, 1);
            this.mergedCells.DeleteRows(rowIndex, 1);
        }

        public void InsertColumns(int columnIndex, int totalColumns)
        {
            this.rows.InsertColumns(columnIndex, totalColumns);
            this.columns.ShiftColumns(columnIndex, totalColumns);
            CellArea range = default(CellArea);
            range.StartRow = 0;
            range.EndRow = 1048575;
            range.StartColumn = columnIndex;
            range.EndColumn = columnIndex;
            this.mergedCells.ShiftColumnsRight(range, totalColumns);
        }

        public void InsertColumn(int columnIndex)
        {
            InsertColumns(columnIndex, 1);
        }

        /// <summary>
        /// Inserts blank cells over area and moves the cells in the way down or right by count.
        /// </summary>
        public void InsertRange(CellArea area, int shiftNumber, ShiftType shiftType)
        {
            this.rows.InsertRange(area, shiftNumber, shiftType, this.sheet, true);
            if (shiftType == ShiftType.Down)
            {
                this.mergedCells.ShiftRowsDown(area, shiftNumber);
            }
            else if (shiftType == ShiftType.Right)
            {
                this.mergedCells.ShiftColumnsRight(area, shiftNumber);
            }
        }

        /// <summary>
        /// Puts the rows firstRow to lastRow one outline level deeper, hidden when isHidden.
        /// </summary>
        public void GroupRows(int firstRow, int lastRow, bool isHidden)
        {
            for (int i = firstRow; i <= lastRow; i++)
            {
                Row row = this.rows.GetRow(i, false, true);
                byte level = row.GetOutlineLevel();
                if (level < 7)
                {
                    level++;
                }
                row.method_25(level);
                row.IsHidden = isHidden;
                if (level > this.maxRowOutlineLevel)
                {
                    this.maxRowOutlineLevel = level;
                }
            }
        }

        /// <summary>
        /// Inserts a total row below (or above) each group of rows of the area whose groupBy
        /// column holds one value, totalling the totalList columns with the function.
        /// </summary>
        public void Subtotal(CellArea ca, int groupBy, ConsolidationFunction function, int[] totalList, bool replace, bool isAddPageBreaks, bool summaryBelowData)
        {
            new SubtotalGrouping.SubtotalBuilder(this).InsertSubtotals(ca, groupBy, function, totalList, replace, isAddPageBreaks, summaryBelowData);
        }

        public void HideColumn(int column)
        {
            this.columns[column].IsHidden = true;
        }

        // ----- outline levels -----

        internal byte GetMaxColumnOutlineLevel()
        {
            return this.maxColumnOutlineLevel;
        }

        internal void SetMaxColumnOutlineLevel(byte level)
        {
            this.maxColumnOutlineLevel = level;
        }

        internal byte GetMaxRowOutlineLevel()
        {
            return this.maxRowOutlineLevel;
        }

        internal void SetMaxRowOutlineLevel(byte level)
        {
            this.maxRowOutlineLevel = level;
        }

        // ----- row heights -----

        /// <summary>
        /// The default row height in twips.
        /// </summary>
        internal int GetStandardHeightTwips()
        {
            return this.defaultRowHeight;
        }

        internal ushort method_1()
        {
            return (ushort)this.defaultRowHeight;
        }

        internal ushort aZAkIWX4D
        {
            set { this.defaultRowHeight = value; }
        }

        internal byte GetDefaultRowHeightOptions()
        {
            return this.defaultRowHeightOptions;
        }

        internal void SetDefaultRowHeightOptions(byte options)
        {
            this.defaultRowHeightOptions = options;
        }

        internal bool IsDefaultRowHeightMatched
        {
            get { return (this.defaultRowHeightOptions & 1) == 0; }
        }

        /// <summary>
        /// The height of a row in points; a hidden row has none.
        /// </summary>
        public double GetRowHeight(int row)
        {
            Row existing = CheckRow(row);
            if (existing == null)
            {
                return this.defaultRowHeight / 20.0;
            }
            return existing.IsHidden ? 0 : existing.GetHeightInPoints();
        }

        public double GetRowHeightInch(int row)
        {
            return GetRowHeight(row) / 72.0;
        }

        public int GetRowHeightPixel(int row)
        {
            return (int)(GetRowHeight(row) * 96.0 / 72.0 + 0.5);
        }

        /// <summary>
        /// Gives the row a height of its own, in points.
        /// </summary>
        public void SetRowHeight(int row, double height)
        {
            Row target = this.rows.GetRow(row, false, true);
            target.method_14((ushort)(height * 20 + 0.5));
            target.IsHeightMatched = false;
        }

        /// <summary>
        /// The default row height in points.
        /// </summary>
        public double StandardHeight
        {
            get { return this.defaultRowHeight / 20.0; }
            set
            {
                this.defaultRowHeight = (int)(value * 20 + 0.5);
                this.defaultRowHeightOptions |= 1;
            }
        }

        public void SetRowHeightPixel(int row, int pixels)
        {
            Row target = this.rows.GetRow(row, false, true);
            target.method_14((ushort)(pixels * 72.0 / 96.0 * 20.0 + 0.5));
            target.IsHeightMatched = false;
        }

        // ----- column widths -----

        private int DigitWidth
        {
            get
            {
                int width = GetWorksheets().GetMaxDigitWidth();
                return width > 0 ? width : 7;
            }
        }

        /// <summary>
        /// The width of a column in characters of the default font's digits; a hidden column has
        /// none.
        /// </summary>
        public double GetColumnWidth(int column)
        {
            int position = this.columns.qj1L5l5M9(column);
            if (position == -1)
            {
                return this.columns.GetStandardWidthInCharacters();
            }
            Column entry = this.columns.GetColumnByIndex(position);
            return entry.IsHidden ? 0 : entry.Width;
        }

        private int CharactersToPixels(double width)
        {
            if (width <= 0)
            {
                return 0;
            }
            int digit = DigitWidth;
            if (width < 1)
            {
                return (int)(width * (digit + 5) + 0.5);
            }
            return (int)(width * digit + 0.5) + 5;
        }

        public int GetColumnWidthPixel(int column)
        {
            return CharactersToPixels(GetColumnWidth(column));
        }

        internal int GetViewColumnWidthPixel(int column)
        {
            return GetColumnWidthPixel(column);
        }

        public double GetColumnWidthInch(int column)
        {
            return GetColumnWidthPixel(column) / 96.0;
        }

        public void SetColumnWidthPixel(int column, int pixels)
        {
            this.columns[column].method_2(pixels);
        }

        /// <summary>
        /// Converts a width in pixels to characters of the default font's digits.
        /// </summary>
        internal double PixelsToCharacters(int pixels)
        {
            int digit = DigitWidth;
            return pixels >= digit + 5 ? (pixels - 5) / (double)digit : pixels / (double)(digit + 5);
        }

        /// <summary>
        /// The standard column width in pixels.
        /// </summary>
        internal int StandardWidthPixels
        {
            get { return CharactersToPixels(this.columns.GetStandardWidthInCharacters()); }
        }

        /// <summary>
        /// The standard column width in inches.
        /// </summary>
        internal double StandardWidthInch
        {
            get { return CharactersToPixels(this.columns.GetStandardWidthInCharacters()) / 96.0; }
        }

        public void SetStandardWidth(double width)
        {
            this.columns.SetStandardWidthInCharacters(width);
        }

        internal void ApplyStandardWidth(double width)
        {
            SetStandardWidth(width);
        }

        /// <summary>
        /// Whether the standard column width was set rather than left at its default.
        /// </summary>
        internal bool IsStandardWidthSet()
        {
            return this.columns.method_9();
        }
    }
}
