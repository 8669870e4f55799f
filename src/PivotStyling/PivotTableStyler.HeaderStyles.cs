/*
 * Applies pivot-style header formatting to a pivot table's cell style grid. It draws column-header
 * bands, row-header subheading bands, subtotal bottom borders, row-field indentation and number
 * formats. Each pass walks columnLabels or rowLabels, which are looked up by offset from the first
 * data column or data row. A label's prefix, and its trailing integer or '+'-separated level list,
 * decide which cells are styled. Cells are written through
 * PivotTableBorders.BorderWriter.LurKb2KQL with a style, a BorderOptions edge set, an integer code
 * and the matching cellTags entry, and every pass shares columnCount, rowCount2 and the table's
 * first-row and first-column offsets.
 */
using System;
using Aspose.Cells;
using Aspose.Cells.Pivot;

namespace PivotStyling
{
  internal partial class PivotTableStyler
  {
    /// <summary>
    /// Maps a level number to one of three styles plus an integer code. Level 1 gives b[0] and 19,
    /// level 2 gives b[1] and 20, and level 3 gives b[2] and 21. Deeper levels alternate by parity,
    /// so 4 gives b[1] and 20 and 5 gives b[2] and 21. A level of zero or less, or iew(17124)
    /// returning true, yields a null style and code 0. The pair comes back as an object array
    /// (style, then boxed int) that callers unpack by casting; b needs at least three entries.
    /// </summary>
    private object[] ResolveStyle(int a, Aspose.Cells.Style[] b)
    {
      Aspose.Cells.Style first = (Aspose.Cells.Style) null;
      int num2 = 0;
      if (Resources2.FeatureFlags.iew(17124))
        return new object[2]{ (object) first, (object) num2 };
      if (a == 1)
      {
        first = b[0];
        num2 = 19;
      }
      else if (a == 2)
      {
        first = b[1];
        num2 = 20;
      }
      else if (a == 3)
      {
        first = b[2];
        num2 = 21;
      }
      else if (a > 0)
      {
        int num3 = a % 2;
        if (num3 == 0)
        {
          first = b[1];
          num2 = 20;
        }
        else
        {
          first = b[2];
          num2 = 21;
        }
      }
      return new object[2]{ (object) first, (object) num2 };
    }

    /// <summary>
    /// Draws column-header bands in two passes over the header rows above the data area. It runs
    /// only when iew(17128) is false, the pivot column header style is shown and there is at least
    /// one column field. The first pass draws vertical bands under labeled columns. The second
    /// draws one horizontal band per header row, broken around columns whose label level is at or
    /// below that row.
    /// </summary>
    private void ApplyColumnHeaderStyles(Aspose.Cells.Style a, Aspose.Cells.Style b, Aspose.Cells.Style c)
    {
      if (Resources2.FeatureFlags.iew(17128))
        return;
      if (this.pivotTable.ShowPivotStyleColumnHeader && this.pivotTable.ColumnFields.Count > 0)
      {
        // Grid column of the first data column; columnLabels is keyed by offset from it, so grid
        // column i reads key i - num1.
        int num1 = this.pivotTable.DataFirstColumn - this.pivotTable.FirstColumn;
        Aspose.Cells.Style style = (Aspose.Cells.Style) null;
        for (int i = num1; i < this.columnCount; ++i)
        {
          int num2 = 0;
          string str1 = (string) this.columnLabels[(object) (i - num1)];
          if (str1 != null && str1.StartsWith(Resources2.FeatureFlags.IUuZohKNx(380214)))
          {
            // The characters after the first IUuZohKNx(380246).Length are parsed as the level, and
            // int.Parse throws if they are not an integer. Level 2, for example, selects the
            // second style with code 23 and starts the band on grid row 2.
            int rowOrColIndex = int.Parse(str1.Substring(Resources2.FeatureFlags.IUuZohKNx(380246).Length));
            object[] objArray = this.ResolveColumnStyle(rowOrColIndex, new Aspose.Cells.Style[3]
            {
              a,
              b,
              c
            });
            if (objArray != null)
            {
              style = (Aspose.Cells.Style) objArray[0];
              num2 = (int) objArray[1];
            }
            if (style != null)
            {
              int startRow = rowOrColIndex;
              // endRow is the last grid row before the data rows. MarkRowEdges flags the band's
              // top and bottom ends, while left and right are set on every cell so each cell is
              // closed on its sides.
              int endRow = this.pivotTable.DataFirstRow - 1 - this.pivotTable.FirstRow;
              for (int firstRow = startRow; firstRow <= endRow; ++firstRow)
              {
                PivotCells.BorderOptions options = new PivotCells.BorderOptions();
                this.MarkRowEdges(options, firstRow, startRow, endRow);
                options.LeftEdge = true;
                options.RightEdge = true;
                PivotTableBorders.BorderWriter.LurKb2KQL(this.pivotTable.CellStyles[firstRow, i], style, options, num2, this.cellTags[firstRow, i]);
              }
            }
          }
        }
        // Second pass: one horizontal band per header row, from grid row 1 down to the last row
        // above the data.
        int startRow1 = 1;
        int endRow1 = this.pivotTable.DataFirstRow - 1 - this.pivotTable.FirstRow;
        Aspose.Cells.Style style1 = (Aspose.Cells.Style) null;
        int num3 = 0;
        // num4 is the last column the horizontal bands cover. With row grand totals shown, the
        // grand-total columns are left out. When H0LZVjELon is Column that is one column per data
        // field, but only if there is more than one column field. Otherwise it is a single column.
        // Example: 10 columns, 2 data fields, 2 column fields gives num4 = 9 - 2 = 7.
        int num4 = this.columnCount - 1;
        if (this.pivotTable.RowGrand)
        {
          if (this.H0LZVjELon == Aspose.Cells.Pivot.PivotFieldType.Column)
          {
            if (this.pivotTable.ColumnFields.Count > 1)
              num4 -= this.pivotTable.DataFields.Count;
          }
          else
            --num4;
        }
        for (int firstRow = startRow1; firstRow <= endRow1; ++firstRow)
        {
          object[] objArray = this.ResolveColumnStyle(firstRow, new Aspose.Cells.Style[3]
          {
            a,
            b,
            c
          });
          if (objArray != null)
          {
            style1 = (Aspose.Cells.Style) objArray[0];
            num3 = (int) objArray[1];
          }
          if (style1 != null)
          {
            // num5 holds a pending start column for the next segment, and startColumn and
            // endColumn bound the current one. MarkColumnEdges uses those bounds to flag the
            // segment's left and right ends.
            int num5 = -1;
            int startColumn = num1;
            int endColumn = num4;
            bool flag = false;
            for (int index = num1; index <= num4; ++index)
            {
              // flag skips exactly one column: the labeled column that a look-ahead found, which
              // the first pass already covers with a vertical band.
              if (!flag)
              {
                if (num5 != -1)
                {
                  startColumn = num5;
                  endColumn = num4;
                  num5 = -1;
                }
                string str2 = (string) this.columnLabels[(object) (index - num1)];
                // A labeled column whose level is at or below this row is not part of the
                // horizontal band. It is skipped, and the segment restarts at the next column.
                if (str2 != null && str2.StartsWith(Resources2.FeatureFlags.IUuZohKNx(380278)))
                {
                  int num6 = int.Parse(str2.Substring(Resources2.FeatureFlags.IUuZohKNx(380310).Length));
                  if (num6 <= firstRow)
                  {
                    num5 = index + 1;
                    continue;
                  }
                }
                // Look-ahead: if the next column carries such a label, this column closes the
                // segment, the next is skipped, and a new segment opens two columns on. Example
                // with num1 = 2, row 2 and column 4 labeled level 1: columns 2–3 form one segment,
                // column 4 is skipped, and the next segment starts at 5.
                if (index < num4)
                {
                  string str3 = (string) this.columnLabels[(object) (index + 1 - num1)];
                  if (str3 != null && str3.StartsWith(Resources2.FeatureFlags.IUuZohKNx(380342)))
                  {
                    int num7 = int.Parse(str3.Substring(Resources2.FeatureFlags.IUuZohKNx(380374).Length));
                    if (num7 <= firstRow)
                    {
                      flag = true;
                      num5 = index + 2;
                      endColumn = index;
                    }
                  }
                }
                PivotCells.BorderOptions options = new PivotCells.BorderOptions();
                this.MarkColumnEdges(options, index, startColumn, endColumn);
                options.TopEdge = true;
                options.BottomEdge = true;
                PivotTableBorders.BorderWriter.LurKb2KQL(this.pivotTable.CellStyles[firstRow, index], style1, options, num3, this.cellTags[firstRow, index]);
              }
              else
                flag = false;
            }
          }
        }
      }
    }

    /// <summary>
    /// Same level-to-style mapping as ResolveStyle, but gated by iew(17132) and using codes 22, 23
    /// and 24. Level 1 gives b[0] and 22, 2 gives b[1] and 23, and 3 gives b[2] and 24. Even levels
    /// above 3 give b[1] and 23, odd ones give b[2] and 24. Any level of zero or less gives a null
    /// style and 0.
    /// </summary>
    private object[] ResolveColumnStyle(int a, Aspose.Cells.Style[] b)
    {
      Aspose.Cells.Style first = (Aspose.Cells.Style) null;
      int num2 = 0;
      if (Resources2.FeatureFlags.iew(17132))
        return new object[2]{ (object) first, (object) num2 };
      if (a == 1)
      {
        first = b[0];
        num2 = 22;
      }
      else if (a == 2)
      {
        first = b[1];
        num2 = 23;
      }
      else if (a == 3)
      {
        first = b[2];
        num2 = 24;
      }
      else if (a > 0)
      {
        int num3 = a % 2;
        if (num3 == 0)
        {
          first = b[1];
          num2 = 23;
        }
        else
        {
          first = b[2];
          num2 = 24;
        }
      }
      return new object[2]{ (object) first, (object) num2 };
    }

    /// <summary>
    /// Draws row-header subheading bands for every row field except the last. It runs only when
    /// iew(17136) is true, the row header style is shown and there are at least two row fields. The
    /// first loop gives each non-outline field a vertical band in its own grid column, split where
    /// labels show that field's groups end. The second loop styles outline-form fields on the rows
    /// whose labels list them.
    /// </summary>
    private void ApplyRowHeaderStyles(Aspose.Cells.Style a, Aspose.Cells.Style b, Aspose.Cells.Style c)
    {
      if (!Resources2.FeatureFlags.iew(17136) || !this.pivotTable.ShowPivotStyleRowHeader || this.pivotTable.RowFields.Count <= 1)
        return;
      int num1 = this.pivotTable.DataFirstRow - this.pivotTable.FirstRow;
      // num2 is the last data row covered. With column grand totals shown, the grand-total rows
      // are dropped. When H0LZVjELon is Row that is one row per data field, but only if there is
      // more than one row field. Otherwise it is a single row.
      int num2 = this.rowCount2 - 1;
      if (this.pivotTable.ColumnGrand)
      {
        if (this.H0LZVjELon == Aspose.Cells.Pivot.PivotFieldType.Row)
        {
          if (this.pivotTable.RowFields.Count > 1)
            num2 -= this.pivotTable.DataFields.Count;
        }
        else
          --num2;
      }
      // num3 is the grid column for the next non-outline field and moves on only after a field
      // gets a style. num4 is the first band row, pushed down one row per outline-form field. An
      // outline field that is not compact also consumes a column.
      int num3 = 0;
      int num4 = num1;
      for (int i = 0; i < this.pivotTable.RowFields.Count - 1; ++i)
      {
        PivotField rowField = this.pivotTable.RowFields[i];
        if (!rowField.ShowInOutlineForm)
        {
          Aspose.Cells.Style style = (Aspose.Cells.Style) null;
          int num5 = 0;
          object[] objArray = this.PickRowSubheadingStyle(i, new Aspose.Cells.Style[3]
          {
            a,
            b,
            c
          });
          if (objArray != null)
          {
            style = (Aspose.Cells.Style) objArray[0];
            num5 = (int) objArray[1];
          }
          if (style != null)
          {
            int num6 = -1;
            bool flag = false;
            int num7 = num4;
            int num8 = num2;
            for (int index = num4; index <= num2; ++index)
            {
              if (!flag)
              {
                if (num6 != -1)
                {
                  num7 = num6;
                  num8 = num2;
                  num6 = -1;
                }
                string str1 = (string) this.rowLabels[(object) (index - num1)];
                if (str1 != null)
                {
                  // A row labeled with this prefix and a level at or above this field's depth
                  // (level <= i + 1) is outside the band. So is any row carrying the second
                  // prefix. Either way the row is skipped and the segment restarts on the row
                  // below.
                  if (str1.StartsWith(Resources2.FeatureFlags.IUuZohKNx(380406)))
                  {
                    int num9 = int.Parse(str1.Substring(Resources2.FeatureFlags.IUuZohKNx(380432).Length));
                    if (num9 <= i + 1)
                    {
                      num6 = index + 1;
                      continue;
                    }
                  }
                  else if (str1.StartsWith(Resources2.FeatureFlags.IUuZohKNx(380458)))
                  {
                    num6 = index + 1;
                    continue;
                  }
                }
                // Look-ahead on the next row. For the first two prefixes, the current row closes
                // the segment, flag skips the next row, and a new segment starts two rows on. For
                // a '+'-list that names a level <= i + 1, the segment closes here but the next row
                // is not skipped; it starts the new segment.
                if (index < num2)
                {
                  string str2 = (string) this.rowLabels[(object) (index + 1 - num1)];
                  if (str2 != null)
                  {
                    if (str2.StartsWith(Resources2.FeatureFlags.IUuZohKNx(380472)))
                    {
                      int num10 = int.Parse(str2.Substring(Resources2.FeatureFlags.IUuZohKNx(380498).Length));
                      if (num10 <= i + 1)
                      {
                        flag = true;
                        num6 = index + 2;
                        num8 = index;
                      }
                    }
                    else if (str2.StartsWith(Resources2.FeatureFlags.IUuZohKNx(380524)))
                    {
                      flag = true;
                      num6 = index + 2;
                      num8 = index;
                    }
                    else if (str2.StartsWith(Resources2.FeatureFlags.IUuZohKNx(380538)))
                    {
                      // The label text after the prefix is split on '+' and handed to ParseLevels.
                      // A null result leaves the current segment open.
                      int[] rowFieldIndex = this.ParseLevels(str2.Substring(Resources2.FeatureFlags.IUuZohKNx(380564).Length).Split('+'));
                      if (rowFieldIndex != null)
                      {
                        for (int index1 = 0; index1 < rowFieldIndex.Length; ++index1)
                        {
                          if (rowFieldIndex[index1] <= i + 1)
                          {
                            num6 = index + 1;
                            num8 = index;
                            break;
                          }
                        }
                      }
                    }
                  }
                }
                PivotCells.BorderOptions options = new PivotCells.BorderOptions();
                this.MarkRowEdges(options, index, num7, num8);
                options.LeftEdge = true;
                options.RightEdge = true;
                PivotTableBorders.BorderWriter.LurKb2KQL(this.pivotTable.CellStyles[index, num3], style, options, num5, this.cellTags[index, num3]);
              }
              else
                flag = false;
            }
            // Only fields that received a style advance the band column.
            ++num3;
          }
        }
        else
        {
          ++num4;
          if (!rowField.ShowCompact)
            ++num3;
        }
      }
      // Second loop: rows whose label lists outline-form fields get those fields' subheading
      // style.
      for (int index2 = num1; index2 <= num2; ++index2)
      {
        string str = (string) this.rowLabels[(object) (index2 - num1)];
        if (str != null && str.StartsWith(Resources2.FeatureFlags.IUuZohKNx(380590)))
        {
          int[] numArray = this.ParseLevels(str.Substring(Resources2.FeatureFlags.IUuZohKNx(380616).Length).Split('+'));
          // A label naming only the last row field is skipped, since that field gets no subheading
          // band.
          if (numArray != null && (numArray.Length != 1 || numArray[numArray.Length - 1] != this.pivotTable.RowFields.Count))
          {
            for (int index = 0; index < numArray.Length; ++index)
            {
              // Levels are 1-based, so level n reads RowFields[n - 1], and each level must lie
              // between 1 and RowFields.Count.
              PivotField col = this.pivotTable.RowFields[numArray[index] - 1];
              if (col.ShowInOutlineForm)
              {
                Aspose.Cells.Style style = (Aspose.Cells.Style) null;
                int num5 = 0;
                object[] objArray = this.PickRowSubheadingStyle(numArray[index] - 1, new Aspose.Cells.Style[3]
                {
                  a,
                  b,
                  c
                });
                if (objArray != null)
                {
                  style = (Aspose.Cells.Style) objArray[0];
                  num5 = (int) objArray[1];
                }
                if (style != null)
                {
                  int num6 = this.GetRowFieldColumn(numArray[index] - 1);
                  // Every field except the last one named in the label has only its own cell
                  // bordered on all four sides. The last named field's band runs across to the end
                  // of the row, or to the end of the row-label area when HasEmptyHeadingRow reports it for
                  // this field.
                  if (index != numArray.Length - 1)
                  {
                    PivotCells.BorderOptions options1 = new PivotCells.BorderOptions();
                    options1.TopEdge = true;
                    options1.BottomEdge = true;
                    options1.LeftEdge = true;
                    options1.RightEdge = true;
                    PivotTableBorders.BorderWriter.LurKb2KQL(this.pivotTable.CellStyles[index2, num6], style, options1, num5, this.cellTags[index2, num6]);
                  }
                  else if (numArray[index] != this.pivotTable.RowFields.Count)
                  {
                    int num7 = this.columnCount - 1;
                    if (this.HasEmptyHeadingRow(numArray[index] - 1))
                      num7 = this.pivotTable.DataFirstColumn - 1 - this.pivotTable.FirstColumn;
                    for (int column = num6; column <= num7; ++column)
                    {
                      PivotCells.BorderOptions options2 = new PivotCells.BorderOptions();
                      this.MarkColumnEdges(options2, column, num6, num7);
                      options2.TopEdge = true;
                      options2.BottomEdge = true;
                      PivotTableBorders.BorderWriter.LurKb2KQL(this.pivotTable.CellStyles[index2, column], style, options2, num5, this.cellTags[index2, column]);
                    }
                  }
                }
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Puts a bottom border in style a under each data row whose following row starts a new group.
    /// The border spans from the last row-label column to the last grid column. It runs only when
    /// iew(17140) is true and there are at least two row fields. Rows whose own label has either of
    /// two prefixes are not bordered, and neither is the last data row, since it has no following
    /// row to inspect.
    /// </summary>
    private void ApplySubtotalStyle(Aspose.Cells.Style a)
    {
      if (!Resources2.FeatureFlags.iew(17140) || this.pivotTable.RowFields.Count <= 1)
        return;
      int num1 = this.pivotTable.DataFirstColumn - 1 - this.pivotTable.FirstColumn;
      int num2 = this.columnCount - 1;
      int num3 = this.pivotTable.DataFirstRow - this.pivotTable.FirstRow;
      bool flag = false;
      // lastFieldIndex + 1 equals RowFields.Count - 1. With 3 row fields, a next-row level list
      // containing 1 or 2 triggers the border, while one containing only 3 does not.
      int lastFieldIndex = this.pivotTable.RowFields.Count - 2;
      for (int i = num3; i < this.rowCount2; ++i)
      {
        // flag is reset for every row, so a border decision never carries over to the next row.
        flag = false;
        string str = (string) this.rowLabels[(object) (i - num3)];
        if (str == null || !str.StartsWith(Resources2.FeatureFlags.IUuZohKNx(380642)) && !str.StartsWith(Resources2.FeatureFlags.IUuZohKNx(380668)))
        {
          if (i < this.rowCount2 - 1)
          {
            str = (string) this.rowLabels[(object) (i + 1 - num3)];
            if (str != null)
            {
              if (str.StartsWith(Resources2.FeatureFlags.IUuZohKNx(380682)))
                flag = true;
              else if (str.StartsWith(Resources2.FeatureFlags.IUuZohKNx(380708)))
              {
                flag = true;
              }
              else if (str.StartsWith(Resources2.FeatureFlags.IUuZohKNx(380722)))
              {
                int[] numArray = this.ParseLevels(str.Substring(Resources2.FeatureFlags.IUuZohKNx(380748).Length).Split('+'));
                if (numArray != null)
                {
                  for (int index = 0; index < numArray.Length; ++index)
                  {
                    if (numArray[index] <= lastFieldIndex + 1)
                    {
                      flag = true;
                      break;
                    }
                  }
                }
              }
            }
          }
        }
        if (flag)
        {
          PivotCells.BorderOptions options = new PivotCells.BorderOptions();
          options.BottomEdge = true;
          for (int column = num1; column <= num2; ++column)
            PivotTableBorders.BorderWriter.LurKb2KQL(this.pivotTable.CellStyles[i, column], a, options, PivotTableStyler.BorderFlags, this.cellTags[i, column]);
        }
      }
    }

    /// <summary>
    /// Gives each row-label cell a left-indented style, placed in the grid column and at the indent
    /// that GetRowFieldColumn and GetRowFieldIndent return for its field, with code 25. It runs
    /// only when iew(17144) is false.
    /// </summary>
    private void ApplyRowFieldStyles()
    {
      if (Resources2.FeatureFlags.iew(17144))
        return;
      WorksheetCollection worksheets = this.pivotTable.Parent.ParentSheet.Workbook.Worksheets;
      int num1 = this.pivotTable.DataFirstRow - this.pivotTable.FirstRow;
      int num2 = this.rowCount2 - 1;
      Aspose.Cells.Style style = (Aspose.Cells.Style) null;
      int num3 = 0;
      int num4 = 0;
      // When HasNoOutlineFields is true, cells with indent 0 are left untouched, and so are rows
      // whose label equals IUuZohKNx(380878).
      bool flag = this.HasNoOutlineFields(this.pivotTable.RowFields);
      for (int index1 = num1; index1 <= num2; ++index1)
      {
        string str1 = (string) this.rowLabels[(object) (index1 - num1)];
        if (str1 != null)
        {
          if (str1.StartsWith(Resources2.FeatureFlags.IUuZohKNx(380774)))
          {
            // Each level in a '+'-list styles its own field's cell, so one row can receive several
            // indented cells.
            int[] numArray = this.ParseLevels(str1.Substring(Resources2.FeatureFlags.IUuZohKNx(380800).Length).Split('+'));
            for (int index2 = 0; index2 < numArray.Length; ++index2)
            {
              num3 = this.GetRowFieldColumn(numArray[index2] - 1);
              num4 = this.GetRowFieldIndent(numArray[index2] - 1);
              if (!flag || num4 != 0)
              {
                style = App.PivotCellStyles.CellStyleFactory.IndentedLeftStyle(worksheets, num4);
                PivotCells.BorderOptions options = new PivotCells.BorderOptions();
                PivotTableBorders.BorderWriter.LurKb2KQL(this.pivotTable.CellStyles[index1, num3], style, options, 25, this.cellTags[index1, num3]);
              }
            }
          }
          else if (str1.StartsWith(Resources2.FeatureFlags.IUuZohKNx(380826)))
          {
            int rowFieldIndex = int.Parse(str1.Substring(Resources2.FeatureFlags.IUuZohKNx(380852).Length));
            num3 = this.GetRowFieldColumn(rowFieldIndex - 1);
            num4 = this.GetRowFieldIndent(rowFieldIndex - 1);
            if (!flag || num4 != 0)
            {
              style = App.PivotCellStyles.CellStyleFactory.IndentedLeftStyle(worksheets, num4);
              PivotCells.BorderOptions options = new PivotCells.BorderOptions();
              PivotTableBorders.BorderWriter.LurKb2KQL(this.pivotTable.CellStyles[index1, num3], style, options, 25, this.cellTags[index1, num3]);
            }
          }
          else if (str1 == Resources2.FeatureFlags.IUuZohKNx(380878))
          {
            num3 = 0;
            if (!flag)
            {
              style = App.PivotCellStyles.CellStyleFactory.IndentedLeftStyle(worksheets, 0);
              PivotCells.BorderOptions options = new PivotCells.BorderOptions();
              PivotTableBorders.BorderWriter.LurKb2KQL(this.pivotTable.CellStyles[index1, num3], style, options, 29, this.cellTags[index1, num3]);
            }
          }
        }
      }
    }

    /// <summary>
    /// Copies number formats onto the grid when iew(17148) is true. The row-field pass and the
    /// column-field pass run first, then each data field's format is copied onto its data columns.
    /// Custom receives the field's NumberFormat, and atv receives the field's Number. Fields for
    /// which HasNoNumberFormat is true are skipped in the first two passes.
    /// </summary>
    private void ApplyNumberFormats()
    {
      if (Resources2.FeatureFlags.iew(17148))
      {
        WorksheetCollection worksheets = this.pivotTable.Parent.ParentSheet.Workbook.Worksheets;
        int num1 = this.pivotTable.DataFirstRow - this.pivotTable.FirstRow;
        int num2 = this.rowCount2 - 1;
        int num3 = 0;
        for (int index = num1; index <= num2; ++index)
        {
          string str1 = (string) this.rowLabels[(object) (index - num1)];
          if (str1 != null)
          {
            if (str1.StartsWith(Resources2.FeatureFlags.IUuZohKNx(380908)))
            {
              int[] numArray = this.ParseLevels(str1.Substring(Resources2.FeatureFlags.IUuZohKNx(380934).Length).Split('+'));
              for (int index1 = 0; index1 < numArray.Length; ++index1)
              {
                PivotField rowField = this.pivotTable.RowFields[numArray[index1] - 1];
                if (!rowField.HasNoNumberFormat())
                {
                  num3 = this.GetRowFieldColumn(numArray[index1] - 1);
                  this.pivotTable.CellStyles[index, num3].Custom = rowField.NumberFormat;
                  this.pivotTable.CellStyles[index, num3].atv(rowField.Number);
                }
              }
            }
            else if (str1.StartsWith(Resources2.FeatureFlags.IUuZohKNx(380960)))
            {
              int num4 = int.Parse(str1.Substring(Resources2.FeatureFlags.IUuZohKNx(380986).Length));
              PivotField rowField = this.pivotTable.RowFields[num4 - 1];
              if (!rowField.HasNoNumberFormat())
              {
                num3 = this.GetRowFieldColumn(num4 - 1);
                this.pivotTable.CellStyles[index, num3].Custom = rowField.NumberFormat;
                this.pivotTable.CellStyles[index, num3].atv(rowField.Number);
              }
            }
            else if (str1 == Resources2.FeatureFlags.IUuZohKNx(381012) && this.pivotTable.RowFields.Count > 0)
            {
              PivotField rowField = this.pivotTable.RowFields[0];
              num3 = 0;
              this.pivotTable.CellStyles[index, 0].Custom = rowField.NumberFormat;
              this.pivotTable.CellStyles[index, 0].atv(rowField.Number);
            }
          }
        }
        int num5 = this.pivotTable.DataFirstColumn - this.pivotTable.FirstColumn;
        int num6 = this.columnCount - 1;
        int num7 = 0;
        for (int column = num5; column <= num6; ++column)
        {
          string str2 = (string) this.columnLabels[(object) (column - num5)];
          if (str2 != null)
          {
            if (str2.StartsWith(Resources2.FeatureFlags.IUuZohKNx(381042)))
            {
              int[] dataFieldIndex = this.ParseLevels(str2.Substring(Resources2.FeatureFlags.IUuZohKNx(381074).Length).Split('+'));
              for (int index = 0; index < dataFieldIndex.Length; ++index)
              {
                PivotField colField = this.pivotTable.ColumnFields[dataFieldIndex[index] - 1];
                if (!colField.HasNoNumberFormat())
                {
                  // For column labels the grid row is the level itself, so level 2 writes to grid
                  // row 2 of this column.
                  num7 = dataFieldIndex[index];
                  this.pivotTable.CellStyles[num7, column].Custom = colField.NumberFormat;
                  this.pivotTable.CellStyles[num7, column].atv(colField.Number);
                }
              }
            }
            else if (str2.StartsWith(Resources2.FeatureFlags.IUuZohKNx(381106)))
            {
              int num8 = int.Parse(str2.Substring(Resources2.FeatureFlags.IUuZohKNx(381138).Length));
              PivotField colField = this.pivotTable.ColumnFields[num8 - 1];
              if (!colField.HasNoNumberFormat())
              {
                num7 = num8;
                this.pivotTable.CellStyles[num7, column].Custom = colField.NumberFormat;
                this.pivotTable.CellStyles[num7, column].atv(colField.Number);
              }
            }
            else if (str2 == Resources2.FeatureFlags.IUuZohKNx(381170) && this.pivotTable.ColumnFields.Count > 0)
            {
              PivotField colField = this.pivotTable.ColumnFields[0];
              num7 = 1;
              this.pivotTable.CellStyles[1, column].Custom = colField.NumberFormat;
              this.pivotTable.CellStyles[1, column].atv(colField.Number);
            }
          }
        }
        // With no data fields the modulo below would divide by zero, so the method stops here.
        if (this.pivotTable.DataFields.Count <= 0)
          return;
        int dataFieldCount = this.pivotTable.DataFields.Count;
        for (int index3 = num5; index3 <= num6; ++index3)
        {
          // Data fields cycle across the data columns by position. With 3 data fields, column
          // offsets 0, 1, 2, 3 use fields 0, 1, 2, 0, and every data row in a column gets the same
          // format.
          PivotField dataField = this.pivotTable.DataFields[(index3 - num5) % dataFieldCount];
          for (int index4 = num1; index4 <= num2; ++index4)
          {
            this.pivotTable.CellStyles[index4, index3].Custom = dataField.NumberFormat;
            this.pivotTable.CellStyles[index4, index3].atv(dataField.Number);
          }
        }
      }
    }
  }
}
