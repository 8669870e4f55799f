/*
 * Styles the regions of a pivot table's cell grid: header rows and columns, subtotal and grand
 * total rows and columns, stripes, corner, page fields and the whole table. Each Apply method
 * works out its region from DataFirstRow and DataFirstColumn taken relative to FirstRow and
 * FirstColumn, so row 0 and column 0 are the table's top-left cell. It then walks the cells
 * against the shared rowCount2 and columnCount, matching rowLabels or columnLabels against
 * prefixes read by key. For each cell it builds a BorderOptions with MarkRowEdges and
 * MarkColumnEdges and passes the cell's style, the given style, an element number and the cell's
 * tag to BorderWriter.LurKb2KQL. Most Apply methods first test Resources2.FeatureFlags.iew with
 * their own key, and the Pick helpers map a level number to a style and element number.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Data.SqlClient;
using System.Resources;
using System.Security.Cryptography;
using System.Web.UI;
using PivotTableBorders;


using Aspose.Cells;
using Aspose.Cells.Pivot;
using Aspose.Cells.Tables;
using System.Windows.Forms;
using PivotCells;
using PivotStyling;


namespace PivotStyling
{
    partial class PivotTableStyler
    {
        /// <summary>
        /// For each data column whose label starts with the prefix that isInner selects, styles
        /// header rows 1 through lastHeaderRow of that column, with the element number taken from
        /// the BorderFlags field. Row 0 is never touched here because j starts at 1.
        /// </summary>
        void ApplyColumnSubtotals(Style style, bool isInner)
        {
            // Returns without styling anything when iew is true for this key. Each method passes
            // its own key, so each can be switched off on its own.
            if (Resources2.FeatureFlags.iew(0x428c)) return;

            // The header rows are 0 through this value, one above the first data row. With
            // DataFirstRow = 5 and FirstRow = 2, data starts at row 3 and the headers are rows 0 to 2.
            int lastHeaderRow = pivotTable.DataFirstRow - 1 - pivotTable.FirstRow;
            // Data columns start here and header columns are 0 through one less. With DataFirstColumn =
            // 4 and FirstColumn = 1, data begins at column 3.
            int firstDataColumn = pivotTable.DataFirstColumn - pivotTable.FirstColumn;
            // columnLabels is indexed from the first data column, so i - firstDataColumn maps a
            // grid column to its label. With firstDataColumn = 3, grid column 5 reads
            // columnLabels[2].
            for (int i = firstDataColumn; i < this.columnCount; i++)
            {
                var label = (string)columnLabels[i - firstDataColumn];
                // isInner picks which of two keyed strings is the prefix. A null label never
                // matches, so columns without a label are skipped.
                string prefix = Resources2.FeatureFlags.IUuZohKNx(0x5cb4a);
                if (!isInner) prefix = Resources2.FeatureFlags.IUuZohKNx(0x5cb6a);
                if (label != null && label.StartsWith(prefix))
                {
                    // With lastHeaderRow = 2 this styles rows 1 and 2: row 1 gets the top edge and
                    // row 2 the bottom edge. With lastHeaderRow below 1 the loop does not run.
                    for (int j = 1;  j <= lastHeaderRow;  j++)
                    {
                        BorderOptions aStyleFlag = new BorderOptions();
                        // MarkRowEdges writes only the top and bottom flags, so the left and right
                        // flags set next stay true on every row of the column.
                        this.MarkRowEdges(aStyleFlag, j, 1, lastHeaderRow);
                        aStyleFlag.LeftEdge = true;
                        aStyleFlag.RightEdge = true;
                        // The tag from cellTags at the same grid position travels with each cell's
                        // style.
                        BorderWriter.LurKb2KQL(pivotTable.CellStyles[j, i], style, aStyleFlag, BorderFlags, cellTags[j, i]);
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors ApplyColumnSubtotals across rows. For each data row whose label starts with the
        /// isInner prefix, it styles header columns 0 through lastHeaderColumn of that row with
        /// element number 19. Top and bottom are set on every cell, left only on column 0, and
        /// right only on the last header column.
        /// </summary>
        void ApplyRowSubtotals(Style style, bool isInner)
        {
            if (Resources2.FeatureFlags.iew(0x4290)) return;

            // With DataFirstColumn = 4 and FirstColumn = 1 this is 2, so header columns 0 to 2 are
            // styled. When DataFirstColumn equals FirstColumn it is -1 and no column is styled.
            int lastHeaderColumn = pivotTable.DataFirstColumn - 1 - pivotTable.FirstColumn;
            int firstDataRow = pivotTable.DataFirstRow - pivotTable.FirstRow;
            for (int i = firstDataRow; i < this.rowCount2; i++)
            {
                // rowLabels is indexed from the first data row, just as columnLabels is from the
                // first data column.
                var label = (string)rowLabels[i - firstDataRow];
                string prefix = Resources2.FeatureFlags.IUuZohKNx(0x5cb8e);
                if (!isInner) prefix = Resources2.FeatureFlags.IUuZohKNx(0x5cba8);
                if (label != null && label.StartsWith(prefix))
                {
                    for (int j = 0;  j <= lastHeaderColumn;  j++)
                    {
                        BorderOptions aStyleFlag = new BorderOptions();
                        this.MarkColumnEdges(aStyleFlag, j, 0, lastHeaderColumn);
                        aStyleFlag.TopEdge = true;
                        aStyleFlag.BottomEdge = true;
                        BorderWriter.LurKb2KQL(pivotTable.CellStyles[i, j], style, aStyleFlag, 19, cellTags[i, j]);
                    }
                }
            }
        }

        /// <summary>
        /// Styles the same header-column span and uses the same element number 19 as
        /// ApplyRowSubtotals, but for rows whose label starts with one fixed prefix rather than one
        /// chosen by isInner.
        /// </summary>
        void ApplyRowGrandTotals(Style style)
        {
            if (Resources2.FeatureFlags.iew(0x4294)) return;

            int lastHeaderColumn = pivotTable.DataFirstColumn - 1 - pivotTable.FirstColumn;
            int firstDataRow = pivotTable.DataFirstRow - pivotTable.FirstRow;
            for (int i = firstDataRow; i < this.rowCount2; i++)
            {
                var label = (string)rowLabels[i - firstDataRow];
                if (label != null && label.StartsWith(Resources2.FeatureFlags.IUuZohKNx(0x5cbc6)))
                {
                    for (int j = 0;  j <= lastHeaderColumn;  j++)
                    {
                        BorderOptions aStyleFlag = new BorderOptions();
                        this.MarkColumnEdges(aStyleFlag, j, 0, lastHeaderColumn);
                        aStyleFlag.TopEdge = true;
                        aStyleFlag.BottomEdge = true;
                        BorderWriter.LurKb2KQL(pivotTable.CellStyles[i, j], style, aStyleFlag, 19, cellTags[i, j]);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the methods that return early, this one styles only when iew is true and the
        /// table has at least one column field. It covers row 0 across the data columns with
        /// element number 22. Top and bottom are set on every cell, left on the first data column,
        /// and right on the last grid column.
        /// </summary>
        void ApplyColumnHeaderRow(Style style)
        {
            if (Resources2.FeatureFlags.iew(0x4298) && pivotTable.ColumnFields.Count > 0)
            {
                int firstDataColumn = pivotTable.DataFirstColumn - pivotTable.FirstColumn;
                int headerRow = 0;
                for (int i = firstDataColumn;  i < this.columnCount;  i++)
                {
                    BorderOptions aStyleFlag = new BorderOptions();
                    this.MarkColumnEdges(aStyleFlag, i, firstDataColumn, this.columnCount - 1);
                    aStyleFlag.TopEdge = true;
                    aStyleFlag.BottomEdge = true;
                    BorderWriter.LurKb2KQL(pivotTable.CellStyles[headerRow, i], style, aStyleFlag, 22, cellTags[headerRow, i]);
                }
            }
        }

        /// <summary>
        /// Styles the last header row across the header columns with element number 22, and only
        /// when iew is true and there is a row field. With DataFirstRow = 5 and FirstRow = 2,
        /// labelRow is 2. Left is set on column 0 and right on the last header column.
        /// </summary>
        void ApplyRowHeaderColumn(Style style)
        {
            if (Resources2.FeatureFlags.iew(0x429c) && pivotTable.RowFields.Count > 0)
            {
                int lastHeaderColumn = pivotTable.DataFirstColumn - 1 - pivotTable.FirstColumn;
                int labelRow = pivotTable.DataFirstRow - 1 - pivotTable.FirstRow;
                for (int i = 0;  i <= lastHeaderColumn;  i++)
                {
                    BorderOptions aStyleFlag = new BorderOptions();
                    this.MarkColumnEdges(aStyleFlag, i, 0, lastHeaderColumn);
                    aStyleFlag.TopEdge = true;
                    aStyleFlag.BottomEdge = true;
                    BorderWriter.LurKb2KQL(pivotTable.CellStyles[labelRow, i], style, aStyleFlag, 22, cellTags[labelRow, i]);
                }
            }
        }

        /// <summary>
        /// Boxes the label cells of subtotal rows whose parsed level list starts with 1, and needs
        /// more than one row field. Each cell gets all four edges and the element number held in
        /// BorderFlags.
        /// </summary>
        void ApplyRowSubtotalStyles(Style style)
        {
            if (Resources2.FeatureFlags.iew(0x42a0)) return;

            if (pivotTable.RowFields.Count > 1)
            {
                var firstDataRow = pivotTable.DataFirstRow - pivotTable.FirstRow;
                // lastRow stops short of the rows at the bottom when ColumnGrand is set. When
                // H0LZVjELon is Row, as many rows as there are data fields are dropped. With
                // rowCount2 = 10 and three data fields, lastRow goes from 9 to 6; on any other
                // axis one row is dropped, giving 8.
                var lastRow = this.rowCount2 - 1;
                if (pivotTable.ColumnGrand)
                {
                    if (H0LZVjELon == PivotFieldType.Row )
                    {
                        if (pivotTable.RowFields.Count > 1) lastRow -= pivotTable.DataFields.Count;
                    }
                    else
                        lastRow--;
                }
                for (var i = firstDataRow;  i <= lastRow;  i++)
                {
                    var label = (string)rowLabels[i - firstDataRow];
                    if (label != null && label.StartsWith(Resources2.FeatureFlags.IUuZohKNx(0x5cbd4)))
                    {
                        // The split pieces are handed to ParseLevels; only a non-null, non-empty
                        // result whose first entry is 1 gets styled. The substring drops as many
                        // leading characters as the string read for key 0x5cbee is long.
                        var positions = ParseLevels(label.Substring(Resources2.FeatureFlags.IUuZohKNx(0x5cbee).Length).Split(new char[] { '+' }));
                        // The label must hold at least one number, and the first must be 1. "1+2"
                        // passes, "2" does not, and a tail with no number yields null and is
                        // skipped.
                        if (positions != null && positions.Length != 0 && positions[0] == 1)
                        {
                            BorderOptions aStyleFlag = new BorderOptions();
                            aStyleFlag.BottomEdge = true;
                            aStyleFlag.LeftEdge = true;
                            aStyleFlag.RightEdge = true;
                            aStyleFlag.TopEdge = true;
                            var firstColumn = 0;
                            var lastColumn = 0;
                            // By default only column 0 is styled. A single level on a row not
                            // listed in expandedRowIndices widens the span to every header column.
                            // With DataFirstColumn = 3 and FirstColumn = 0, label "1" styles
                            // columns 0 to 2, while "1+2" styles only column 0.
                            if (positions.Length == 1 && !expandedRowIndices.Contains(i - firstDataRow)) lastColumn = pivotTable.DataFirstColumn - 1 - pivotTable.FirstColumn;
                            for (var j = firstColumn;  j <= lastColumn;  j++)
                            {
                                BorderWriter.LurKb2KQL(pivotTable.CellStyles[i, j], style, aStyleFlag, BorderFlags, cellTags[i, j]);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs only when iew is true. It styles one row across the data columns with element
        /// number 24, skipping columns whose label starts with either of two keyed prefixes. A null
        /// label is styled.
        /// </summary>
        void ApplyColumnDataCells(Style style)
        {
            if (Resources2.FeatureFlags.iew(0x42a4))
            {
                var firstDataColumn = pivotTable.DataFirstColumn - pivotTable.FirstColumn;
                var row = 0;
                // The row is the column field count, or 0 when there are no column fields. With
                // two column fields, row 2 is styled.
                if (pivotTable.ColumnFields.Count > 0) row = pivotTable.ColumnFields.Count;
                for (var i = firstDataColumn;  i < this.columnCount;  i++)
                {
                    var label = (string)columnLabels[i - firstDataColumn];
                    if (label == null || (!label.StartsWith(Resources2.FeatureFlags.IUuZohKNx(0x5cc08)) && !label.StartsWith(Resources2.FeatureFlags.IUuZohKNx(0x5cc28))))
                    {
                        BorderOptions aStyleFlag = new BorderOptions();
                        // No edge flag is set on this BorderOptions, unlike the other methods,
                        // which mark the outline of their region.
                        BorderWriter.LurKb2KQL(pivotTable.CellStyles[row, i], style, aStyleFlag, 24, cellTags[row, i]);
                    }
                }
            }
        }

        /// <summary>
        /// Styles the page field block, if any, and then every cell of the grid with element number
        /// 0. MarkRowEdges and MarkColumnEdges give each region an outline: top and left on its
        /// first row and column, bottom and right on its last.
        /// </summary>
        void ApplyWholeTableStyle(Style style)
        {
            if (Resources2.FeatureFlags.iew(0x42a8)) return;

            if (hasPageFields)
            {
                for (var i = 0; i < pivotTable.PageFields.Count; i++)
                {
                    // The page field block is two columns wide: column 0 is also styled by
                    // ApplyPageFieldStyle and column 1 by ApplyPageFieldValueStyle. With three
                    // page fields, cell (0,0) gets top and left, and cell (2,1) gets bottom and
                    // right.
                    for (var j = 0; j < 2; j++)
                    {
                        var aStyleFlag = new BorderOptions();
                        MarkRowEdges(aStyleFlag, i, 0, pivotTable.PageFields.Count - 1);
                        MarkColumnEdges(aStyleFlag, j, 0, 1);
                        // Page field cells take their styles from PageFieldStyles and their tags
                        // from cellValueMap, not from CellStyles and cellTags.
                        BorderWriter.LurKb2KQL(pivotTable.PageFieldStyles[i, j], style, aStyleFlag, 0, cellValueMap[i, j]);
                    }
                }
            }
            for (var i = 0;  i < this.rowCount2;  i++)
            {
                for (var j = 0;  j < this.columnCount;  j++)
                {
                    BorderOptions aStyleFlag = new BorderOptions();
                    this.MarkRowEdges(aStyleFlag, i, 0, this.rowCount2 - 1);
                    this.MarkColumnEdges(aStyleFlag, j, 0, this.columnCount - 1);
                    // Each of the rowCount2 by columnCount cells is passed once. With a 3 by 4
                    // grid, cell (0,0) gets top and left, (1,1) no edge, and (2,3) bottom and
                    // right.
                    BorderWriter.LurKb2KQL(pivotTable.CellStyles[i, j], style, aStyleFlag, 0, cellTags[i, j]);
                }
            }
        }

        /// <summary>
        /// Styles column 0 of the page field block with element number 1. Left and right are set on
        /// every row, top only on the first page field, and bottom only on the last.
        /// </summary>
        void ApplyPageFieldStyle(Style style)
        {
            if (Resources2.FeatureFlags.iew(0x42ac)) return;

            if (hasPageFields)
            {
                for (var i = 0; i < pivotTable.PageFields.Count; i++)
                {
                    var aStyleFlag = new BorderOptions();
                    aStyleFlag.LeftEdge = true;
                    aStyleFlag.RightEdge = true;
                    MarkRowEdges(aStyleFlag, i, 0, pivotTable.PageFields.Count - 1);
                    BorderWriter.LurKb2KQL(pivotTable.PageFieldStyles[i, 0], style, aStyleFlag, 1, cellValueMap[i, 0]);
                }
            }
        }

        /// <summary>
        /// Styles column 1 of the page field block with element number 2, and only when iew is true
        /// and the table has page fields. Edges follow the same rule as in ApplyPageFieldStyle.
        /// </summary>
        void ApplyPageFieldValueStyle(Style style)
        {
            if (Resources2.FeatureFlags.iew(0x42b0) && hasPageFields)
            {
                for (var i = 0; i < pivotTable.PageFields.Count; i++)
                {
                    var aStyleFlag = new BorderOptions();
                    aStyleFlag.LeftEdge = true;
                    aStyleFlag.RightEdge = true;
                    MarkRowEdges(aStyleFlag, i, 0, pivotTable.PageFields.Count - 1);
                    BorderWriter.LurKb2KQL(pivotTable.PageFieldStyles[i, 1], style, aStyleFlag, 2, cellValueMap[i, 1]);
                }
            }
        }

        /// <summary>
        /// Paints alternating bands of data columns, each running from the first data row down to
        /// the last grid row. This happens only when iew is true and ShowPivotStyleColumnStripes is
        /// set. The first band uses element number 3 and the second uses 4, and a null style leaves
        /// its band unpainted.
        /// </summary>
        void ApplyColumnStripes(Style styleFirstRow, Style styleSecondRow, int firstRowStripSize, int secondRowStripSize)
        {
            if (Resources2.FeatureFlags.iew(0x42b4) && pivotTable.ShowPivotStyleColumnStripes)
            {
                // One period is a first band followed by a second band. The % below needs a period
                // above zero, so the two sizes must not add up to 0.
                int stripePeriod = firstRowStripSize + secondRowStripSize;
                int firstDataColumn = pivotTable.DataFirstColumn - pivotTable.FirstColumn;
                int firstDataRow = pivotTable.DataFirstRow - pivotTable.FirstRow;
                for (int i = firstDataColumn;  i < this.columnCount;  i++)
                {
                    // This is the column's position within its period. With sizes 1 and 2 the
                    // period is 3: offsets 0 and 3 fall in the first band, offset 1 at second-band
                    // index 0, and offset 2 at second-band index 1.
                    int firstIndex = (i - firstDataColumn) % stripePeriod;
                    if (firstIndex >= 0 && firstIndex < firstRowStripSize && styleFirstRow != null)
                    {
                        BorderOptions aStyleFlag = new BorderOptions();
                        // Left is set on a band's first column and right on its last, so a band
                        // one column wide gets both. The same flags object is reused for every row
                        // of the column, and MarkRowEdges only rewrites top and bottom.
                        this.MarkColumnEdges(aStyleFlag, firstIndex, 0, firstRowStripSize - 1);
                        for (int j = firstDataRow;  j < this.rowCount2;  j++)
                        {
                            this.MarkRowEdges(aStyleFlag, j, firstDataRow, this.rowCount2 - 1);
                            BorderWriter.LurKb2KQL(pivotTable.CellStyles[j, i], styleFirstRow, aStyleFlag, 3, cellTags[j, i]);
                        }
                    }
                    // Inside the first band this is negative, so at most one of the two branches
                    // styles a column. Past both bands, which cannot happen within one period,
                    // neither would.
                    int secondIndex = firstIndex - firstRowStripSize;
                    if (secondIndex >= 0 && secondIndex < secondRowStripSize && styleSecondRow != null)
                    {
                        var aStyleFlag = new BorderOptions();
                        this.MarkColumnEdges(aStyleFlag, secondIndex, 0, secondRowStripSize - 1);
                        for (int k = firstDataRow;  k < this.rowCount2;  k++)
                        {
                            this.MarkRowEdges(aStyleFlag, k, firstDataRow, this.rowCount2 - 1);
                            BorderWriter.LurKb2KQL(pivotTable.CellStyles[k, i], styleSecondRow, aStyleFlag, 4, cellTags[k, i]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does for rows what ApplyColumnStripes does for columns, and only when iew is true and
        /// ShowPivotStyleRowStripes is set. Bands run across every grid column from 0, header
        /// columns included. The first band uses element number 5 and the second uses 6.
        /// </summary>
        void ApplyRowStripes(Style styleFirstColumn, Style styleSecondColumn, int firstColumnStripSize, int secondColumnStripSize)
        {
            if (Resources2.FeatureFlags.iew(0x42b8) && pivotTable.ShowPivotStyleRowStripes)
            {
                int stripePeriod = firstColumnStripSize + secondColumnStripSize;
                int firstColumn = 0;
                int firstDataRow = pivotTable.DataFirstRow - pivotTable.FirstRow;
                for (int i = firstDataRow;  i < this.rowCount2;  i++)
                {
                    // With sizes 2 and 1 the period is 3: data-row offsets 0 and 1 fall in the
                    // first band, at indices 0 and 1, and offset 2 falls in the second.
                    int firstIndex = (i - firstDataRow) % stripePeriod;
                    if (firstIndex >= 0 && firstIndex < firstColumnStripSize && styleFirstColumn != null)
                    {
                        var aStyleFlag = new BorderOptions();
                        // Top and bottom come from the row's position within its band and are set
                        // once per row. Inside the loop, MarkColumnEdges changes only left and
                        // right.
                        this.MarkRowEdges(aStyleFlag, firstIndex, 0, firstColumnStripSize - 1);
                        for (int j = firstColumn;  j < this.columnCount;  j++)
                        {
                            this.MarkColumnEdges(aStyleFlag, j, firstColumn, this.columnCount - 1);
                            BorderWriter.LurKb2KQL(pivotTable.CellStyles[i, j], styleFirstColumn, aStyleFlag, 5, cellTags[i, j]);
                        }
                    }
                    int secondIndex = firstIndex - firstColumnStripSize;
                    if (secondIndex >= 0 && secondIndex < secondColumnStripSize && styleSecondColumn != null)
                    {
                        var aStyleFlag = new BorderOptions();
                        this.MarkRowEdges(aStyleFlag, secondIndex, 0, secondColumnStripSize - 1);
                        for (int k = firstColumn;  k < this.columnCount;  k++)
                        {
                            this.MarkColumnEdges(aStyleFlag, k, firstColumn, this.columnCount - 1);
                            BorderWriter.LurKb2KQL(pivotTable.CellStyles[i, k], styleSecondColumn, aStyleFlag, 6, cellTags[i, k]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When ShowPivotStyleRowHeader is set and there is a row or column field, styles the
        /// header columns down every grid row with element number 8. This includes the header rows,
        /// and the block is outlined as a whole.
        /// </summary>
        void ApplyRowHeaderStyles(Style style)
        {
            if (Resources2.FeatureFlags.iew(0x42bc)) return;

            if (pivotTable.ShowPivotStyleRowHeader && (pivotTable.RowFields.Count > 0 || pivotTable.ColumnFields.Count > 0))
            {
                int lastHeaderColumn = pivotTable.DataFirstColumn - 1 - pivotTable.FirstColumn;
                for (int i = 0;  i < this.rowCount2;  i++)
                {
                    for (int j = 0;  j <= lastHeaderColumn;  j++)
                    {
                        var aStyleFlag = new BorderOptions();
                        this.MarkRowEdges(aStyleFlag, i, 0, this.rowCount2 - 1);
                        this.MarkColumnEdges(aStyleFlag, j, 0, lastHeaderColumn);
                        BorderWriter.LurKb2KQL(pivotTable.CellStyles[i, j], style, aStyleFlag, 8, cellTags[i, j]);
                    }
                }
            }
        }

        /// <summary>
        /// Styles every header row across all grid columns with element number 9, when iew is true
        /// and ShowPivotStyleColumnHeader is set. Edges outline the whole header block.
        /// </summary>
        void ApplyColumnHeaderStyles(Style style)
        {
            if (Resources2.FeatureFlags.iew(0x42c0) && pivotTable.ShowPivotStyleColumnHeader)
            {
                int lastHeaderRow = pivotTable.DataFirstRow - 1 - pivotTable.FirstRow;
                for (int i = 0;  i <= lastHeaderRow;  i++)
                {
                    for (int j = 0;  j < this.columnCount;  j++)
                    {
                        var aStyleFlag = new BorderOptions();
                        MarkRowEdges(aStyleFlag, i, 0, lastHeaderRow);
                        MarkColumnEdges(aStyleFlag, j, 0, this.columnCount - 1);
                        BorderWriter.LurKb2KQL(pivotTable.CellStyles[i, j], style, aStyleFlag, 9, cellTags[i, j]);
                    }
                }
            }
        }

        /// <summary>
        /// Styles the block above the label row and left of the data columns with element number
        /// 11. This needs iew to be true, both header flags set and at least one column field.
        /// </summary>
        void ApplyCornerStyles(Style style)
        {
            if (Resources2.FeatureFlags.iew(0x42c4) && pivotTable.ShowPivotStyleRowHeader && pivotTable.ShowPivotStyleColumnHeader && pivotTable.ColumnFields.Count > 0)
            {
                // The corner stops one row above the last header row, so the label row is left
                // out. With DataFirstRow = 5 and FirstRow = 2, corner rows are 0 and 1.
                int lastCornerRow = pivotTable.DataFirstRow - 2 - pivotTable.FirstRow;
                int lastCornerColumn = pivotTable.DataFirstColumn - 1 - pivotTable.FirstColumn;
                // When DataFirstRow - FirstRow is 1, lastCornerRow is -1 and no row is styled.
                // When the data starts in column 0, no column is styled.
                for (int i = 0;  i <= lastCornerRow;  i++)
                {
                    for (int j = 0;  j <= lastCornerColumn;  j++)
                    {
                        var aStyleFlag = new BorderOptions();
                        MarkRowEdges(aStyleFlag, i, 0, lastCornerRow);
                        MarkColumnEdges(aStyleFlag, j, 0, lastCornerColumn);
                        BorderWriter.LurKb2KQL(pivotTable.CellStyles[i, j], style, aStyleFlag, 11, cellTags[i, j]);
                    }
                }
            }
        }

        /// <summary>
        /// For data columns whose label starts with a keyed prefix, reads a level number from the
        /// rest of the label and styles that column from row level down to the last grid row. This
        /// happens only when iew is true and there is more than one column field.
        /// </summary>
        void ApplyColumnStripeSubtotals(Style styleFirstColumn, Style styleSecondColumn, Style styleHeader)
        {
            if (Resources2.FeatureFlags.iew(0x42c8) && (pivotTable.ColumnFields.Count > 1))
            {
                int firstDataColumn = pivotTable.DataFirstColumn - pivotTable.FirstColumn;
                for (int i = firstDataColumn;  i < this.columnCount;  i++)
                {
                    string label = (string)columnLabels[i - firstDataColumn];
                    if (label != null && label.StartsWith(Resources2.FeatureFlags.IUuZohKNx(0x5cc4c)))
                    {
                        // The characters after the keyed string must form a whole number, or
                        // int.Parse throws FormatException.
                        int level = int.Parse(label.Substring(Resources2.FeatureFlags.IUuZohKNx(0x5cc6c).Length));
                        // PickStripeStyle returns the style and element number for the level. A
                        // level it does not map gives a null style, and the column is skipped.
                        var picked = PickStripeStyle(level, new Style[] { styleFirstColumn, styleSecondColumn, styleHeader });
                        Style style = (Style)picked[0];
                        int elementType = (int)picked[1];
                        if (style != null)
                        {
                            // The level is also the first row styled. Level 2 styles rows 2 to
                            // rowCount2 - 1, with the top edge on row 2, the bottom edge on the
                            // last row, and left and right on every row.
                            for (int j = level;  j < this.rowCount2;  j++)
                            {
                                var aStyleFlag = new BorderOptions();
                                this.MarkRowEdges(aStyleFlag, j, level, this.rowCount2 - 1);
                                aStyleFlag.LeftEdge = true;
                                aStyleFlag.RightEdge = true;
                                BorderWriter.LurKb2KQL(pivotTable.CellStyles[j, i], style, aStyleFlag, elementType, cellTags[j, i]);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns a two-item array of a style and an element number. Levels 1, 2 and 3 take
        /// fieldStyles[0], [1] and [2] with element numbers 15, 16 and 17. Above 3, even levels
        /// take [1] with 16 and odd levels take [2] with 17, so level 4 gives [1] and level 5 gives
        /// [2]. Zero, a negative level, or iew being true for this key gives { null, 0 }.
        /// </summary>
        object[] PickStripeStyle(int subtotalPos, Style[] fieldStyles)
        {
            Style style = null;
            int elementType = 0;
            if (!Resources2.FeatureFlags.iew(0x42cc))
            {
            if (subtotalPos == 1)
            {
                style = fieldStyles[0];
                elementType = 15;
            }
            else if (subtotalPos == 2)
            {
                style = fieldStyles[1];
                elementType = 16;
            }
            else if (subtotalPos == 3)
            {
                style = fieldStyles[2];
                elementType = 17;
            }
            else if (subtotalPos > 0)
            {
                int parity = subtotalPos % 2;
                if (parity == 0)
                {
                    style = fieldStyles[1];
                    elementType = 16;
                }
                else
                {
                    style = fieldStyles[2];
                    elementType = 17;
                }
            }
            }

            return new object[]
            {
                style,
                elementType
            };
        }

        /// <summary>
        /// For each data row whose label equals a keyed string exactly, styles the full row across
        /// every grid column with element number 18. It needs more than one row field. Top and
        /// bottom are set on each cell, left on column 0, and right on the last column.
        /// </summary>
        void ApplyRowGrandTotalRow(Style style)
        {
            if (Resources2.FeatureFlags.iew(0x42d0)) return;

            if (pivotTable.RowFields.Count > 1)
            {
                int firstDataRow = pivotTable.DataFirstRow - pivotTable.FirstRow;
                for (int i = firstDataRow;  i < this.rowCount2;  i++)
                {
                    string label = (string)rowLabels[i - firstDataRow];
                    if (label != null && label == Resources2.FeatureFlags.IUuZohKNx(0x5cc8c))
                    {
                        int firstColumn = 0;
                        for (int j = 0;  j < this.columnCount;  j++)
                        {
                            var aStyleFlag = new BorderOptions();
                            this.MarkColumnEdges(aStyleFlag, j, firstColumn, this.columnCount - 1);
                            aStyleFlag.TopEdge = true;
                            aStyleFlag.BottomEdge = true;
                            BorderWriter.LurKb2KQL(pivotTable.CellStyles[i, j], style, aStyleFlag, 18, cellTags[i, j]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Styles subtotal rows whose label starts with a keyed prefix, from the level's row-field
        /// column to the last grid column. The level is parsed from the label. ResolveStyle
        /// supplies the style and element number, and a null style skips the row.
        /// </summary>
        void ApplyRowSubtotalStripes(Style styleGrandTotal, Style styleFirstSubtotal, Style styleSecondSubtotal)
        {
            if (Resources2.FeatureFlags.iew(0x42d4)) return;

            if (pivotTable.RowFields.Count > 1)
            {
                int firstDataRow = pivotTable.DataFirstRow - pivotTable.FirstRow;
                for (int i = firstDataRow;  i < this.rowCount2;  i++)
                {
                    string label = (string)rowLabels[i - firstDataRow];
                    if (label != null && label.StartsWith(Resources2.FeatureFlags.IUuZohKNx(0x5cc9a)))
                    {
                        // A label tail that is not a whole number makes int.Parse throw
                        // FormatException.
                        int level = int.Parse(label.Substring(Resources2.FeatureFlags.IUuZohKNx(0x5ccb4).Length));
                        var picked = ResolveStyle(level, new Style[] { styleGrandTotal, styleFirstSubtotal, styleSecondSubtotal });
                        Style style = (Style)picked[0];
                        int elementType = (int)picked[1];
                        if (style != null)
                        {
                            // The first painted column comes from GetRowFieldColumn at level - 1. The
                            // span then runs to the last table column, while ApplyRowSubtotalRange
                            // stops at the last header column.
                            int firstColumn = GetRowFieldColumn(level - 1);
                            for (int j = firstColumn;  j < this.columnCount;  j++)
                            {
                                var aStyleFlag = new BorderOptions();
                                this.MarkColumnEdges(aStyleFlag, j, firstColumn, this.columnCount - 1);
                                aStyleFlag.TopEdge = true;
                                aStyleFlag.BottomEdge = true;
                                BorderWriter.LurKb2KQL(pivotTable.CellStyles[i, j], style, aStyleFlag, elementType, cellTags[i, j]);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Styles the same rows as ApplyRowSubtotalStripes, but only when iew is true and there is
        /// more than one row field. The span stops at the last header column. If GetRowFieldColumn
        /// returns a column past the header columns, nothing is styled.
        /// </summary>
        void ApplyRowSubtotalRange(Style styleGrandTotal, Style styleFirstSubtotal, Style styleSecondSubtotal)
        {
            if (Resources2.FeatureFlags.iew(0x42d8) && pivotTable.RowFields.Count > 1)
            {
                int firstDataRow = pivotTable.DataFirstRow - pivotTable.FirstRow;
                for (int i = firstDataRow;  i < this.rowCount2;  i++)
                {
                    string label = (string)rowLabels[i - firstDataRow];
                    if (label != null && label.StartsWith(Resources2.FeatureFlags.IUuZohKNx(0x5ccce)))
                    {
                        int level = int.Parse(label.Substring(Resources2.FeatureFlags.IUuZohKNx(0x5cce8).Length));
                        var picked = ResolveStyle(level, new Style[] { styleGrandTotal, styleFirstSubtotal, styleSecondSubtotal });
                        Style style = (Style)picked[0];
                        int elementType = (int)picked[1];
                        if (style != null)
                        {
                            int firstColumn = GetRowFieldColumn(level - 1);
                            int lastHeaderColumn = pivotTable.DataFirstColumn - 1 - pivotTable.FirstColumn;
                            for (int j = firstColumn;  j <= lastHeaderColumn;  j++)
                            {
                                var aStyleFlag = new BorderOptions();
                                this.MarkColumnEdges(aStyleFlag, j, firstColumn, lastHeaderColumn);
                                aStyleFlag.TopEdge = true;
                                aStyleFlag.BottomEdge = true;
                                BorderWriter.LurKb2KQL(pivotTable.CellStyles[i, j], style, aStyleFlag, elementType, cellTags[i, j]);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Styles the same rows and span as ApplyRowSubtotalStripes, but the element numbers come
        /// from the caller's three TableStyleElementType values. PickSubtotalStyle chooses among
        /// them by level.
        /// </summary>
        void ApplyRowSubtotalElements(Style styleGrandTotal, TableStyleElementType typeGrandTotal, Style styleFirstSubtotal, TableStyleElementType typeFirstSubtotal, Style styleSecondSubtotal, TableStyleElementType typeSecondSubtotal)
        {
            if (Resources2.FeatureFlags.iew(0x42dc) && pivotTable.RowFields.Count > 1)
            {
                int firstDataRow = pivotTable.DataFirstRow - pivotTable.FirstRow;
                for (int i = firstDataRow;  i < this.rowCount2;  i++)
                {
                    string label = (string)rowLabels[i - firstDataRow];
                    if (label != null)
                    {
                        if (label.StartsWith(Resources2.FeatureFlags.IUuZohKNx(0x5cd02)))
                        {
                            int level = int.Parse(label.Substring(Resources2.FeatureFlags.IUuZohKNx(0x5cd1c).Length));
                            var picked = PickSubtotalStyle(level, new Style[] { styleGrandTotal, styleFirstSubtotal, styleSecondSubtotal }, new int[]
                        {
                            (int)typeGrandTotal,
                            (int)typeFirstSubtotal,
                            (int)typeSecondSubtotal
                        });
                            Style style = (Style)picked[0];
                            int elementType = (int)picked[1];
                            if (style != null)
                            {
                                int firstColumn = GetRowFieldColumn(level - 1);
                                for (int j = firstColumn;  j < this.columnCount;  j++)
                                {
                                    var aStyleFlag = new BorderOptions();
                                    this.MarkColumnEdges(aStyleFlag, j, firstColumn, this.columnCount - 1);
                                    aStyleFlag.TopEdge = true;
                                    aStyleFlag.BottomEdge = true;
                                    BorderWriter.LurKb2KQL(pivotTable.CellStyles[i, j], style, aStyleFlag, elementType, cellTags[i, j]);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same level mapping as PickStripeStyle, but the element number is read from
        /// isRowType at the same index as the chosen style. Level 6 gives fieldStyles[1] with
        /// isRowType[1]; level 7 gives fieldStyles[2] with isRowType[2]. Zero, negative, or iew
        /// being true gives { null, 0 }.
        /// </summary>
        object[] PickSubtotalStyle(int subtotalPos, Style[] fieldStyles, int[] isRowType)
        {
            Style style = null;
            int elementType = 0;
            if (!Resources2.FeatureFlags.iew(0x42e0))
            {
            if (subtotalPos == 1)
            {
                style = fieldStyles[0];
                elementType = isRowType[0];
            }
            else if (subtotalPos == 2)
            {
                style = fieldStyles[1];
                elementType = isRowType[1];
            }
            else if (subtotalPos == 3)
            {
                style = fieldStyles[2];
                elementType = isRowType[2];
            }
            else if (subtotalPos > 0)
            {
                int parity = subtotalPos % 2;
                if (parity == 0)
                {
                    style = fieldStyles[1];
                    elementType = isRowType[1];
                }
                else
                {
                    style = fieldStyles[2];
                    elementType = isRowType[2];
                }
            }
            }

            return new object[]
            {
                style,
                elementType
            };
        }

        /// <summary>
        /// The axis that the data pseudo-field lies on, as the constructor found it; Undefined when
        /// the table has no data pseudo-field.
        /// </summary>
        PivotFieldType H0LZVjELon
        {
            get { return axisFieldType; }
        }

        /// <summary>
        /// Parses the '+'-separated level numbers of a label. Pieces that are not numbers are left
        /// out; null when no piece is a number.
        /// </summary>
        int[] ParseLevels(string[] pieces)
        {
            // A null array gives null, just as an array with no number does.
            if (pieces == null)
                return null;
            System.Collections.ArrayList levels = new System.Collections.ArrayList(pieces.Length);
            for (int i = 0; i < pieces.Length; i++)
            {
                int level;
                // Each piece is trimmed first, so "1+ 3 +x" gives { 1, 3 }. Null pieces are
                // skipped.
                if (pieces[i] != null && int.TryParse(pieces[i].Trim(), out level))
                    levels.Add(level);
            }
            // Callers test for null and for length zero, so an empty result is reported as null
            // rather than an empty array.
            if (levels.Count == 0)
                return null;
            return (int[])levels.ToArray(typeof(int));
        }

        /// <summary>
        /// Marks the top edge of a cell on the first row of an area and the bottom edge of one on
        /// its last row; both are cleared on the rows between.
        /// </summary>
        void MarkRowEdges(BorderOptions options, int row, int firstRow, int lastRow)
        {
            // Both flags are written on every call, so an options object reused row by row keeps
            // no top or bottom from an earlier row. In a one-row area, where firstRow equals
            // lastRow, both are set.
            options.TopEdge = row == firstRow;
            options.BottomEdge = row == lastRow;
        }

        /// <summary>
        /// Marks the left edge of a cell in the first column of an area and the right edge of one
        /// in its last column; both are cleared on the columns between.
        /// </summary>
        void MarkColumnEdges(BorderOptions options, int column, int firstColumn, int lastColumn)
        {
            // Like MarkRowEdges, this always overwrites both flags. A one-column area gets both
            // left and right.
            options.LeftEdge = column == firstColumn;
            options.RightEdge = column == lastColumn;
        }

        /// <summary>
        /// The column of the table's area that holds the labels of a row field: every row field
        /// before it takes a column of its own, except one shown in outline and compact form,
        /// whose child labels share its column.
        /// </summary>
        int GetRowFieldColumn(int fieldIndex)
        {
            int column = 0;
            // The count stops at the number of row fields, and a fieldIndex of 0 or less gives 0.
            // With three row fields where field 0 is in outline and compact form and field 1 is
            // not, fieldIndex 2 gives column 1.
            for (int i = 0; i < fieldIndex && i < pivotTable.RowFields.Count; i++)
            {
                PivotField field = pivotTable.RowFields[i];
                if (!field.ShowInOutlineForm || !field.ShowCompact)
                    column++;
            }
            return column;
        }

        /// <summary>
        /// The indent of a row field's labels in its column: the number of row fields right
        /// before it that are shown in outline and compact form and so share the column.
        /// </summary>
        int GetRowFieldIndent(int fieldIndex)
        {
            int indent = 0;
            // Walks back from the field just before fieldIndex and stops at the first one not
            // shown in both forms. With fields 0 and 1 both in outline and compact form,
            // fieldIndex 2 gives 2. A fieldIndex beyond the row fields gives 0.
            for (int i = fieldIndex - 1; i >= 0 && i < pivotTable.RowFields.Count; i--)
            {
                PivotField field = pivotTable.RowFields[i];
                if (!field.ShowInOutlineForm || !field.ShowCompact)
                    break;
                indent++;
            }
            return indent;
        }

        /// <summary>
        /// Whether the heading row of a row field's group shows no values: the field shows no
        /// subtotal at the top of its groups, so the row's data cells stay empty and its band
        /// stops at the row labels.
        /// </summary>
        bool HasEmptyHeadingRow(int fieldIndex)
        {
            // Treats an index outside the row fields as having an empty heading row.
            if (fieldIndex < 0 || fieldIndex >= pivotTable.RowFields.Count)
                return true;
            PivotField field = pivotTable.RowFields[fieldIndex];
            // Also true when the field's subtotal type None is set, even if ShowSubtotalAtTop is
            // on.
            return !field.ShowSubtotalAtTop || field.GetSubtotals(PivotFieldSubtotalType.None);
        }

        /// <summary>
        /// Maps a row field, by its position among the row fields, to its row subheading style and
        /// element type: the first three fields take styles [0], [1] and [2] with
        /// FirstRowSubheading, SecondRowSubheading and ThirdRowSubheading; deeper fields alternate
        /// between the second and third. A negative position yields { null, 0 }.
        /// </summary>
        object[] PickRowSubheadingStyle(int fieldIndex, Style[] styles)
        {
            Style style = null;
            int elementType = 0;
            // Positions count from 1 here. Index 3 is level 4, which is even and above 3, so it
            // takes the second style; index 4 is level 5 and takes the third.
            int level = fieldIndex + 1;
            if (level == 1)
            {
                style = styles[0];
                elementType = (int)TableStyleElementType.FirstRowSubheading;
            }
            else if (level == 2 || (level > 3 && level % 2 == 0))
            {
                style = styles[1];
                elementType = (int)TableStyleElementType.SecondRowSubheading;
            }
            else if (level > 2)
            {
                style = styles[2];
                elementType = (int)TableStyleElementType.ThirdRowSubheading;
            }
            return new object[] { style, elementType };
        }

        /// <summary>
        /// The number of rows at the bottom of the table that show the column grand totals: one
        /// row, or one a data field when the data fields lie on the row axis below other row
        /// fields, and none when the table shows no column grand totals.
        /// </summary>
        int GrandTotalRowCount()
        {
            // Without ColumnGrand there are no such rows.
            if (!pivotTable.ColumnGrand)
                return 0;
            // With the data fields on the row axis, two row fields and three data fields, this
            // gives 3. With a single row field it gives 0.
            if (H0LZVjELon == PivotFieldType.Row)
                return pivotTable.RowFields.Count > 1 ? pivotTable.DataFields.Count : 0;
            return 1;
        }

        /// <summary>
        /// The number of columns at the right of the table that show the row grand totals, counted
        /// the same way for the column axis.
        /// </summary>
        int GrandTotalColumnCount()
        {
            if (!pivotTable.RowGrand)
                return 0;
            // With the data fields on the column axis, the count is the number of data fields when
            // there is more than one column field, and 0 otherwise.
            if (H0LZVjELon == PivotFieldType.Column)
                return pivotTable.ColumnFields.Count > 1 ? pivotTable.DataFields.Count : 0;
            return 1;
        }

        /// <summary>
        /// Styles the grand total rows across every column of the table as the GrandTotalRow
        /// element.
        /// </summary>
        void ApplyGrandTotalRows(Style style)
        {
            // With rowCount2 = 12 and three grand total rows, rows 9 to 11 are styled, with top on
            // row 9 and bottom on row 11. A count of 0, a null style, or a span that would reach
            // into the header rows returns without styling.
            int firstRow = this.rowCount2 - GrandTotalRowCount();
            if (style == null || firstRow >= this.rowCount2 || firstRow < pivotTable.DataFirstRow - pivotTable.FirstRow)
                return;
            for (int i = firstRow; i < this.rowCount2; i++)
            {
                for (int j = 0; j < this.columnCount; j++)
                {
                    BorderOptions aStyleFlag = new BorderOptions();
                    this.MarkRowEdges(aStyleFlag, i, firstRow, this.rowCount2 - 1);
                    this.MarkColumnEdges(aStyleFlag, j, 0, this.columnCount - 1);
                    BorderWriter.LurKb2KQL(pivotTable.CellStyles[i, j], style, aStyleFlag, (int)TableStyleElementType.GrandTotalRow, cellTags[i, j]);
                }
            }
        }

        /// <summary>
        /// Styles the grand total columns down every row of the table as the GrandTotalColumn
        /// element.
        /// </summary>
        void ApplyGrandTotalColumns(Style style)
        {
            // The start column is the grid width less the grand total column count. A count of 0,
            // a null style, or a start before the first data column returns without styling.
            int firstColumn = this.columnCount - GrandTotalColumnCount();
            if (style == null || firstColumn >= this.columnCount || firstColumn < pivotTable.DataFirstColumn - pivotTable.FirstColumn)
                return;
            for (int i = 0; i < this.rowCount2; i++)
            {
                for (int j = firstColumn; j < this.columnCount; j++)
                {
                    BorderOptions aStyleFlag = new BorderOptions();
                    this.MarkRowEdges(aStyleFlag, i, 0, this.rowCount2 - 1);
                    this.MarkColumnEdges(aStyleFlag, j, firstColumn, this.columnCount - 1);
                    BorderWriter.LurKb2KQL(pivotTable.CellStyles[i, j], style, aStyleFlag, (int)TableStyleElementType.GrandTotalColumn, cellTags[i, j]);
                }
            }
        }

        /// <summary>
        /// Styles the header cells of the grand total columns, the last cells of the header rows,
        /// as the LastHeaderCell element.
        /// </summary>
        void ApplyLastHeaderCells(Style style)
        {
            // Covers the same columns as ApplyGrandTotalColumns, limited to the header rows, and
            // outlines that block.
            int firstColumn = this.columnCount - GrandTotalColumnCount();
            int lastHeaderRow = pivotTable.DataFirstRow - 1 - pivotTable.FirstRow;
            if (style == null || firstColumn >= this.columnCount || firstColumn < pivotTable.DataFirstColumn - pivotTable.FirstColumn)
                return;
            for (int i = 0; i <= lastHeaderRow; i++)
            {
                for (int j = firstColumn; j < this.columnCount; j++)
                {
                    BorderOptions aStyleFlag = new BorderOptions();
                    this.MarkRowEdges(aStyleFlag, i, 0, lastHeaderRow);
                    this.MarkColumnEdges(aStyleFlag, j, firstColumn, this.columnCount - 1);
                    BorderWriter.LurKb2KQL(pivotTable.CellStyles[i, j], style, aStyleFlag, (int)TableStyleElementType.LastHeaderCell, cellTags[i, j]);
                }
            }
        }

        /// <summary>
        /// Styles the per-level elements of a format in the order of their element types, from
        /// FirstSubtotalRow to GrandTotalRow: three subtotal row levels, three column subheading
        /// levels, three row subheading levels, the grand total columns and the grand total rows.
        /// A null style leaves its element as it is.
        /// </summary>
        void ApplyLevelElements(Style firstSubtotalRow, Style secondSubtotalRow, Style thirdSubtotalRow,
            Style firstColumnSubheading, Style secondColumnSubheading, Style thirdColumnSubheading,
            Style firstRowSubheading, Style secondRowSubheading, Style thirdRowSubheading,
            Style grandTotalColumn, Style grandTotalRow)
        {
            // The subtotal row styles go through ApplyRowSubtotalStripes, so they are subject to
            // its iew check and its need for more than one row field.
            ApplyRowSubtotalStripes(firstSubtotalRow, secondSubtotalRow, thirdSubtotalRow);
            ApplyColumnHeaderStyles(firstColumnSubheading, secondColumnSubheading, thirdColumnSubheading);
            ApplyRowHeaderStyles(firstRowSubheading, secondRowSubheading, thirdRowSubheading);
            ApplyGrandTotalColumns(grandTotalColumn);
            ApplyGrandTotalRows(grandTotalRow);
        }

        /// <summary>
        /// Applies a format rule of the table to the sheet cells that its area covers, the style
        /// that the rule refers to merged into each cell's own style.
        /// </summary>
        void ApplyFormatRule(PivotAreaFormats.PivotFormatRule rule)
        {
            // A null rule or a negative format index leaves every cell as it is.
            if (rule == null || rule.DifferentialFormatIndex < 0)
                return;
            // The differential styles come from the workbook of the sheet that holds the table. An
            // index at or past their count returns without styling.
            CellStyles.StyleCollection styles = pivotTable.Parent.ParentSheet.GetWorksheets().GetDifferentialStyles();
            if (styles == null || rule.DifferentialFormatIndex >= styles.Count)
                return;
            Style style = styles[rule.DifferentialFormatIndex];
            // CollectDisplayCells gives { row, column } pairs, and a pair with a negative entry is
            // skipped.
            System.Collections.ArrayList positions = CollectDisplayCells(rule.AreaOptions);
            for (int i = 0; i < positions.Count; i++)
            {
                int[] position = (int[])positions[i];
                if (position[0] < 0 || position[1] < 0)
                    continue;
                Cell cell = cells[position[0], position[1]];
                // The rule's style is merged into the cell's current style with all four edges
                // set, element WholeTable and no tag. The result then reaches the cell through
                // SetStyle.
                Style cellStyle = cell.GetStyle();
                BorderOptions aStyleFlag = new BorderOptions();
                aStyleFlag.LeftEdge = true;
                aStyleFlag.RightEdge = true;
                aStyleFlag.TopEdge = true;
                aStyleFlag.BottomEdge = true;
                BorderWriter.LurKb2KQL(cellStyle, style, aStyleFlag, (int)TableStyleElementType.WholeTable, null);
                cell.SetStyle(cellStyle);
            }
        }
    }
}
