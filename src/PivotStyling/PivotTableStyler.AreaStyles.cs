/*
 * Styles the areas of a pivot table by working on pivotTable.CellStyles and cellTags, grids
 * indexed by row and column relative to the table's top-left cell, together with the columnLabels
 * and rowLabels lists and the columnCount and rowCount2 sizes. Each Apply*Styles method builds
 * styles from CellStyleFactory against the workbook's worksheets and passes them to area helpers
 * in a fixed sequence. Several helpers walk the labels, pick those that start with a looked-up
 * prefix, parse the '+'-separated levels after it with ParseLevels and hand the chosen cell to
 * BorderWriter.LurKb2KQL. Most methods first check FeatureFlags.iew with a numeric key.
 * ResolveSharedBorders separately reconciles the borders of neighbouring cells from per-side
 * weights.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data.OleDb;
using Microsoft.Win32;
using System.Management;
using App.PivotCellStyles;

namespace PivotStyling
{
    internal partial class PivotTableStyler
    {
		/// <summary>
		/// Builds each style from CellStyleFactory and passes it to an area helper, starting with
		/// the page fields and ending with the column-header stripes. Returns at once when
		/// FeatureFlags.iew(16996) is true.
		/// </summary>
		private void ApplyRowColumnStyles()
		{
			if (Resources2.FeatureFlags.iew(16996)) return;
			Aspose.Cells.WorksheetCollection worksheets = this.pivotTable.Parent.ParentSheet.Workbook.Worksheets;
			Aspose.Cells.Style style1 = CellStyleFactory.CreateAllBordersBlackStyle(worksheets);
			this.ApplyPageFieldStyle(style1);
			this.ApplyPageFieldValueStyle(style1);
			Aspose.Cells.Style style2 = CellStyleFactory.RightBorderStyle(worksheets);
			this.ApplyColumnHeaderStyles(style2);
			Aspose.Cells.Style style3 = CellStyleFactory.CreateBoldStyle(worksheets);
			this.ApplyCornerStyles(style3);
			Aspose.Cells.Style style4 = CellStyleFactory.CreateBoldBottomLeftRightStyle(worksheets);
			this.ApplyRowHeaderColumn(style4);
			Aspose.Cells.Style style5 = CellStyleFactory.CreateBoldRightBorderStyle2(worksheets);
			this.ApplyColumnHeaderRow(style5);

			// Gives the offset of the data area's first column inside the table grid. With
			// FirstColumn 2 and DataFirstColumn 4 it is 2, so grid column 2 reads columnLabels[0],
			// and the loops run up to columnCount - 1.
			int firstColumn = this.pivotTable.DataFirstColumn - this.pivotTable.FirstColumn;


			// Runs only with two or more column fields. Marked labels whose first parsed level is
			// 1 get the gray style on grid row 1, written with the literal 22 where later calls
			// pass BorderFlags.
			if (this.pivotTable.ColumnFields.Count >= 2)
			{
				Aspose.Cells.Style style6 = CellStyleFactory.CreateGrayBackgroundStyle(worksheets);

				for (int column = firstColumn; column < this.columnCount; column++)
				{
					string spName = (string)this.columnLabels[column - firstColumn];
					// The prefix tested here and the prefix whose length is stripped on the next
					// line come from two separate lookups. The rest of the label is split on '+'
					// and handed to ParseLevels, and null labels are skipped.
					if (spName != null && spName.StartsWith(Resources2.FeatureFlags.IUuZohKNx(379206)))
					{
						int[] spNums = this.ParseLevels(spName.Substring(Resources2.FeatureFlags.IUuZohKNx(379238).Length).Split(new char[] { '+' }));
						if (spNums[0] == 1)
						{
							PivotCells.BorderOptions options = new PivotCells.BorderOptions();
							PivotTableBorders.BorderWriter.LurKb2KQL(this.pivotTable.CellStyles[1, column], style6, options, 22, this.cellTags[1, column]);
						}
					}
				}
			}

			Aspose.Cells.Style style7 = CellStyleFactory.CreateRotatedLeftBorderStyle(worksheets);
			Aspose.Cells.Style style7b = CellStyleFactory.CreateBoldLeftRightBlackStyle(worksheets);
			this.ApplyColumnHeaderStyles(style7, style7b, style7b);
			Aspose.Cells.Style style8 = CellStyleFactory.CreateTopBottomOnlyStyle(worksheets);
			this.ApplyRowGrandTotalRow(style8);
			Aspose.Cells.Style style9 = CellStyleFactory.CreateCenteredStyle(worksheets);
			this.ApplyColumnDataCells(style9);
			Aspose.Cells.Style style10 = CellStyleFactory.CreateTopBottomThinStyle(worksheets);
			this.ApplyColumnStripeSubtotals(style10, style10, style10);
			// Gives the offset of the first data row inside the table grid. It is used with
			// firstColumn to place the top border below.
			int firstRow = this.pivotTable.DataFirstRow - this.pivotTable.FirstRow;
			firstColumn = this.pivotTable.DataFirstColumn - this.pivotTable.FirstColumn;
			Aspose.Cells.Style style11 = CellStyleFactory.CreateTopBlackOnlyStyle(worksheets);

			// ApplyCellStyle writes down one column from firstRow to the bottom of the grid with
			// the left edge set, here at the data-first column and at column 0. Passing true keeps
			// the last row, so the ColumnGrand trimming in ApplyCellStyle does not apply.
			this.ApplyCellStyle(style11, firstRow, firstColumn, true);
			this.ApplyCellStyle(style11, firstRow, 0, true);
			Aspose.Cells.Style style12 = CellStyleFactory.CreateDarkHeaderStyle(worksheets);
			Aspose.Cells.Style style13 = CellStyleFactory.CreateBoldBottomLeftRightBlackStyle(worksheets);
			Aspose.Cells.Style style14 = CellStyleFactory.CreateBottomLeftRightStyle(worksheets);
			this.ApplyRowSubtotalStripes(style12, style13, style14);
			// This is true when no row field shows in outline form, including when there are no
			// row fields at all. It selects the optional-border variants of the next two styles
			// and decides whether ApplySubtotalStyle runs.
			bool noOutlineFields = this.HasNoOutlineFields(this.pivotTable.RowFields);
			Aspose.Cells.Style style15 = CellStyleFactory.CreateBoldOptionalBorderStyle(worksheets, noOutlineFields);
			Aspose.Cells.Style style16 = CellStyleFactory.CreateOptionalTopBottomLeftStyle(worksheets, noOutlineFields);
			this.ApplyRowHeaderStyles(style15, style16, style16);
			if (noOutlineFields)
			{
				Aspose.Cells.Style style17 = CellStyleFactory.CreateRightBorderStyle(worksheets);
				this.ApplySubtotalStyle(style17);
			}
			Aspose.Cells.Style style18 = CellStyleFactory.CenteredStyle(worksheets);
			this.ApplyColumnDataBorders(style18);
			Aspose.Cells.Style style19 = CellStyleFactory.CreateBoldTopLeftRightStyle(worksheets);
			this.ApplyGrandTotalRows(style19);
			Aspose.Cells.Style style20 = CellStyleFactory.CreateConditionalRotatedStyle(worksheets);
			this.ApplyGrandTotalColumns(style20);
			Aspose.Cells.Style style21 = CellStyleFactory.CreateBoldRotatedStyle(worksheets);
			this.ApplyColumnSubtotals(style21, false);
            // Second pass over column labels, run when there is more than one column field. A
            // marked label whose first level differs from the field count gets style22 from that
            // level's row down to the bottom. At the deepest level, only the single cell on that
            // row gets it, with the left edge set. For example, with 3 column fields, levels {1}
            // paints from row 1 to the end, while levels {3} touches row 3 only.
            if (this.pivotTable.ColumnFields.Count > 1)
            {
                Aspose.Cells.Style style22 = CellStyleFactory.CreateTopBorderOnlyStyle2(worksheets);
                firstColumn = this.pivotTable.DataFirstColumn - this.pivotTable.FirstColumn;
                for (int column = firstColumn; column < this.columnCount; column++)
                {
                    string str = (string)this.columnLabels[column - firstColumn];
                    if (str != null)
                    {
                        if (str.StartsWith(Resources2.FeatureFlags.IUuZohKNx(379270)))
                        {
                            int[] levels = this.ParseLevels(str.Substring(Resources2.FeatureFlags.IUuZohKNx(379302).Length).Split(new char[] { '+' }));
                            if (levels[0] != this.pivotTable.ColumnFields.Count)
							{
								this.ApplyCellStyle(style22, levels[0], column, true);
							}
							else
							{
								PivotCells.BorderOptions options = new PivotCells.BorderOptions();
								options.LeftEdge = true;
								PivotTableBorders.BorderWriter.LurKb2KQL(this.pivotTable.CellStyles[levels[0], column], style22, options, BorderFlags, this.cellTags[levels[0], column]);
							}
                        }
                       
                        else if (str == Resources2.FeatureFlags.IUuZohKNx(379334))
						{
							this.ApplyCellStyle(style22, 1, column, true);
						}
                    }
                }
            }
		}

		/// <summary>
		/// Follows the same sequence as ApplyRowColumnStyles with a different set of styles and a
		/// deeper level check at the end. Returns at once when FeatureFlags.iew(17000) is true.
		/// </summary>
		private void ApplyDataStyles()
		{
			if (Resources2.FeatureFlags.iew(17000)) return;
			Aspose.Cells.WorksheetCollection worksheets = this.pivotTable.Parent.ParentSheet.Workbook.Worksheets;
			Aspose.Cells.Style style1 = CellStyleFactory.CreateAllBordersStyle2(worksheets);
			this.ApplyPageFieldStyle(style1);
			this.ApplyPageFieldValueStyle(style1);
			Aspose.Cells.Style style2 = CellStyleFactory.CreateBoldStyle2(worksheets);
			this.ApplyCornerStyles(style2);
			Aspose.Cells.Style style3 = CellStyleFactory.CreateBoldHeaderStyle(worksheets);
			this.ApplyRowHeaderColumn(style3);
			Aspose.Cells.Style style4 = CellStyleFactory.CreateBoldRightBorderStyle3(worksheets);
			this.ApplyColumnHeaderRow(style4);
			Aspose.Cells.Style style5 = CellStyleFactory.CreateHighlightStyle(worksheets);

			int firstColumn = this.pivotTable.DataFirstColumn - this.pivotTable.FirstColumn;
			// The highlight goes on row 0 when there are no column fields and on row 1 otherwise.
			// Every data column on that row gets style5, written with the literal 22.
			int headerRow = 0;
			if (this.pivotTable.ColumnFields.Count > 0)
				headerRow = 1;

			for (int column = firstColumn; column < this.columnCount; column++)
			{
				PivotCells.BorderOptions options = new PivotCells.BorderOptions();
				PivotTableBorders.BorderWriter.LurKb2KQL(this.pivotTable.CellStyles[headerRow, column], style5, options, 22, this.cellTags[headerRow, column]);
			}

			Aspose.Cells.Style style6 = CellStyleFactory.CreateGridStyle(worksheets);
			this.ApplyColumnHeaderStyles(style6, style6, style6);
			Aspose.Cells.Style style7 = CellStyleFactory.CreateTopBottomBorderStyle(worksheets);
			this.ApplyRowGrandTotalRow(style7);
			Aspose.Cells.Style style8 = CellStyleFactory.CreateCenteredSmallBoldStyle(worksheets);
			this.ApplyColumnDataCells(style8);
			Aspose.Cells.Style style9 = CellStyleFactory.CreateHorizontalBorderStyle(worksheets);
			this.ApplyColumnStripeSubtotals(style9, style9, style9);
			int firstRow = this.pivotTable.DataFirstRow - this.pivotTable.FirstRow;
			firstColumn = this.pivotTable.DataFirstColumn - this.pivotTable.FirstColumn;
			Aspose.Cells.Style style10 = CellStyleFactory.CreateTopBorderStyle2(worksheets);
			this.ApplyCellStyle(style10, firstRow, firstColumn, true);
			this.ApplyCellStyle(style10, firstRow, 0, true);
			Aspose.Cells.Style style11 = CellStyleFactory.CreateTotalRowStyle(worksheets);
			Aspose.Cells.Style style12 = CellStyleFactory.CreateOpenTopBorderStyle(worksheets);
			this.ApplyRowSubtotalStripes(style11, style12, style12);
			// Here a single optional-border style fills all three row-header arguments.
			bool noOutlineFields = this.HasNoOutlineFields(this.pivotTable.RowFields);
			Aspose.Cells.Style style13 = CellStyleFactory.CreateOptionalBorderStyle(worksheets, noOutlineFields);
			this.ApplyRowHeaderStyles(style13, style13, style13);
			if (noOutlineFields)
			{
				Aspose.Cells.Style style14 = CellStyleFactory.CreateRightBorderStyle(worksheets);
				this.ApplySubtotalStyle(style14);
			}
			Aspose.Cells.Style style15 = CellStyleFactory.CenteredStyle(worksheets);
			this.ApplyColumnDataBorders(style15);
			Aspose.Cells.Style style16 = CellStyleFactory.CreateSubtotalStyle(worksheets);
			this.ApplyGrandTotalRows(style16);
			Aspose.Cells.Style style17 = CellStyleFactory.CreateCenteredBorderedStyle(worksheets);
			this.ApplyGrandTotalColumns(style17);

			// Runs with more than one column field. Each marked column label is checked against
			// the rows of levels 1 to 3, and fieldCount limits which deeper rows are touched.
			if (this.pivotTable.ColumnFields.Count > 1)
			{
				Aspose.Cells.Style style18 = CellStyleFactory.CreateTopBorderStyle2(worksheets);
				Aspose.Cells.Style style19 = CellStyleFactory.CreateUnderlinedTopStyle(worksheets);
				Aspose.Cells.Style style20 = CellStyleFactory.CreateTopLineStyle(worksheets);
				int dataRow = this.pivotTable.DataFirstRow - this.pivotTable.FirstRow;
				int fieldCount = this.pivotTable.ColumnFields.Count;
				firstColumn = this.pivotTable.DataFirstColumn - this.pivotTable.FirstColumn;

				for (int column = firstColumn; column < this.columnCount; column++)
				{
					string str = (string)this.columnLabels[column - firstColumn];
					if (str != null)
					{
						if (str.StartsWith(Resources2.FeatureFlags.IUuZohKNx(379368)))
						{
							int[] levels = this.ParseLevels(str.Substring(Resources2.FeatureFlags.IUuZohKNx(379400).Length).Split(new char[] { '+' }));

							// Each condition reads levels only at indexes guarded by fieldCount, and
							// levels[2] also by the list's length; otherwise this relies on the labels
							// holding enough entries. levels[0] is read without a guard, so every
							// marked label must hold at least one level.
							if (levels[0] == 1)
								this.ApplyCellStyle(style18, 1, column, true);

							// A second parsed level of 2 marks grid row 2 at this column, provided
							// there are at least 3 column fields.
							if (fieldCount >= 3 && levels[1] == 2)
							{
								PivotCells.BorderOptions options = new PivotCells.BorderOptions();
								options.LeftEdge = true;
								PivotTableBorders.BorderWriter.LurKb2KQL(this.pivotTable.CellStyles[2, column], style19, options, BorderFlags, this.cellTags[2, column]);
							}

							// Row 3 is styled when there is a fourth column field and either the
							// third or the second parsed level is 3. For example, with fieldCount
							// 4 and levels {2, 3}, the check above fails, this check writes row 3,
							// and the levels[0] check below writes row 2 and paints style19 from
							// dataRow down.
							if (fieldCount >= 4 && ((levels.Length >= 3 && levels[2] == 3) || levels[1] == 3))
							{
								PivotCells.BorderOptions options = new PivotCells.BorderOptions();
								options.LeftEdge = true;
								PivotTableBorders.BorderWriter.LurKb2KQL(this.pivotTable.CellStyles[3, column], style20, options, BorderFlags, this.cellTags[3, column]);
							}

							// A first level of 2 writes row 2 itself and then runs style19 from
							// the first data row to the bottom. Row 2 at this column may already
							// have been written by the levels[1] check above.
							if (fieldCount >= 3 && levels[0] == 2)
							{
								PivotCells.BorderOptions options = new PivotCells.BorderOptions();
								options.LeftEdge = true;
								PivotTableBorders.BorderWriter.LurKb2KQL(this.pivotTable.CellStyles[2, column], style19, options, BorderFlags, this.cellTags[2, column]);
								this.ApplyCellStyle(style19, dataRow, column, true);
							}

							// The same rule applies to a first level of 3, using row 3 and
							// style20, and it requires four column fields.
							if (fieldCount >= 4 && levels[0] == 3)
							{
								PivotCells.BorderOptions options = new PivotCells.BorderOptions();
								options.LeftEdge = true;
								PivotTableBorders.BorderWriter.LurKb2KQL(this.pivotTable.CellStyles[3, column], style20, options, BorderFlags, this.cellTags[3, column]);
								this.ApplyCellStyle(style20, dataRow, column, true);
							}
						}
						else if (str == Resources2.FeatureFlags.IUuZohKNx(379432))
						{
							this.ApplyCellStyle(style18, 1, column, true);
						}
					}
				}
			}
		}

		/// <summary>
		/// Unlike the two methods above, the body runs only when FeatureFlags.iew(17004) is true;
		/// otherwise nothing is styled. It starts with ApplyWholeTableStyle, then works through the
		/// page fields, corner, headers, totals and subtotals, and ends with
		/// ApplyColumnHeaderBorders.
		/// </summary>
		private void ApplyCompactStyles()
		{
			if (Resources2.FeatureFlags.iew(17004))
			{
				Aspose.Cells.WorksheetCollection collection = this.pivotTable.Parent.ParentSheet.Workbook.Worksheets;
				Aspose.Cells.Style style1 = CellStyleFactory.CreateFullBorderStyle2(collection);
				this.ApplyWholeTableStyle(style1);
				Aspose.Cells.Style style2 = CellStyleFactory.CreateBottomBorderStyle3(collection);
				this.ApplyPageFieldStyle(style2);

				Aspose.Cells.Style style3 = CellStyleFactory.CreateBottomRightBorderStyle(collection);
				this.ApplyCornerStyles(style3);

				Aspose.Cells.Style style4 = CellStyleFactory.GridBordersStyle(collection);
				this.ApplyColumnHeaderStyles(style4);

				Aspose.Cells.Style style5 = CellStyleFactory.AllBordersStyle(collection);
				// Calls the single-style overload of ApplyRowHeaderStyles. The three-argument
				// overload is called further down with style12.
				this.ApplyRowHeaderStyles(style5);

				Aspose.Cells.Style style6 = CellStyleFactory.CreateFooterStyle(collection);
				this.ApplyRowHeaderColumn(style6);

				Aspose.Cells.Style style7 = CellStyleFactory.CreateThinBoxStyle(collection);
				this.ApplyColumnHeaderRow(style7);

				Aspose.Cells.Style style8 = CellStyleFactory.CreateOutlineStyle(collection);
				this.ApplyColumnHeaderStyles(style8, style8, style8);

				Aspose.Cells.Style style9 = CellStyleFactory.CreateDoubleRuleStyle(collection);
				this.ApplyRowGrandTotalRow(style9);

				Aspose.Cells.Style style10 = CellStyleFactory.CreateSectionStyle(collection);
				this.ApplyColumnStripeSubtotals(style10, style10, style10);

				Aspose.Cells.Style style11 = CellStyleFactory.CreateLeftRightBottomStyle(collection);
				this.ApplyRowSubtotalStripes(style11, style11, style11);

				bool noOutlineFields = this.HasNoOutlineFields(this.pivotTable.RowFields);

				Aspose.Cells.Style style12 = CellStyleFactory.CreateOptionalThreeSidedStyle(collection, noOutlineFields);
				this.ApplyRowHeaderStyles(style12, style12, style12);

				if (noOutlineFields)
				{
					Aspose.Cells.Style style13 = CellStyleFactory.CreateRightBorderStyle(collection);
					this.ApplySubtotalStyle(style13);
				}

				Aspose.Cells.Style style14 = CellStyleFactory.CreateThreeSidedStyle(collection);
				this.ApplyGrandTotalRows(style14);

				Aspose.Cells.Style style15 = CellStyleFactory.CreateCellBoxStyle(collection);
				this.ApplyGrandTotalColumns(style15);

				Aspose.Cells.Style style16 = CellStyleFactory.TopBorderStyle(collection);
				// ApplyColumnHeaderBorders checks its own flag, 17008, and returns when that flag
				// is true, so this last step can be skipped even though the outer flag let the
				// block run.
				this.ApplyColumnHeaderBorders(style16);
			}
		}



		/// <summary>
		/// Styles only the page field area and its values, using one table style. It has no
		/// FeatureFlags check.
		/// </summary>
		private void ApplyBaseStyles()
		{
			Aspose.Cells.WorksheetCollection worksheets = this.pivotTable.Parent.ParentSheet.Workbook.Worksheets;
			Aspose.Cells.Style style1 = CellStyleFactory.CreateTableStyle(worksheets);
			this.ApplyPageFieldStyle(style1);
			this.ApplyPageFieldValueStyle(style1);
		}

		/// <summary>
		/// Draws the style down each data column whose marked label has first level 1, starting at
		/// grid row 1, and does so only when there is more than one column field. Returns when
		/// FeatureFlags.iew(17008) is true.
		/// </summary>
		private void ApplyColumnHeaderBorders(Aspose.Cells.Style style)
		{
			if (Resources2.FeatureFlags.iew(17008)) return;
			if (this.pivotTable.ColumnFields.Count > 1)
			{
				int firstColumn = this.pivotTable.DataFirstColumn - this.pivotTable.FirstColumn;

				for (int column = firstColumn; column < this.columnCount; column++)
				{
					string str = (string)this.columnLabels[column - firstColumn];

					if (str != null && str.StartsWith(Resources2.FeatureFlags.IUuZohKNx(379466)))
					{
						int[] levels = this.ParseLevels(str.Substring(Resources2.FeatureFlags.IUuZohKNx(379498).Length).Split(new char[] { '+' }));
						if (levels[0] == 1)
							this.ApplyCellStyle(style, 1, column, true);
					}
				}
			}
		}

		/// <summary>
		/// Writes the style into row 0 of the last grid column with all four edge options set. It
		/// needs columnCount to be at least 1, because columnCount - 1 indexes the grid, and it
		/// checks no feature flag.
		/// </summary>
		private void ApplyGrandTotalBorder(Aspose.Cells.Style style)
		{
			PivotCells.BorderOptions options = new PivotCells.BorderOptions();
			options.TopEdge = true;
			options.BottomEdge = true;
			options.LeftEdge = true;
			options.RightEdge = true;
            PivotTableBorders.BorderWriter.LurKb2KQL(this.pivotTable.CellStyles[0, this.columnCount - 1], style, options, BorderFlags, this.cellTags[0, this.columnCount - 1]);
		}

		/// <summary>
		/// For each data row whose label is marked, styles the label cell just left of the data
		/// area when the last parsed level equals the number of row fields. It needs at least one
		/// row field and returns when FeatureFlags.iew(17012) is true.
		/// </summary>
		private void ApplyRowGrandTotals2(Aspose.Cells.Style style)
		{
			if (Resources2.FeatureFlags.iew(17012)) return;
			if (this.pivotTable.RowFields.Count > 0)
			{
				// Takes the column just before the data area, made relative to the table. With
				// FirstColumn 0 and DataFirstColumn 2 it is 1.
				int labelColumn = this.pivotTable.DataFirstColumn - 1 - this.pivotTable.FirstColumn;
				int firstRow = this.pivotTable.DataFirstRow - this.pivotTable.FirstRow;

				for (int row = firstRow; row < this.rowCount2; row++)
				{
					string str = (string)this.rowLabels[row - firstRow];

					if (str != null && str.StartsWith(Resources2.FeatureFlags.IUuZohKNx(379530)))
					{
						int[] levels = this.ParseLevels(str.Substring(Resources2.FeatureFlags.IUuZohKNx(379556).Length).Split(new char[] { '+' }));

						// Compares the last parsed level with the row field count. With 2 row
						// fields, levels {1, 2} pass and levels {1} do not.
						if (levels[levels.Length - 1] == this.pivotTable.RowFields.Count)
						{
							PivotCells.BorderOptions options = new PivotCells.BorderOptions();
							PivotTableBorders.BorderWriter.LurKb2KQL(this.pivotTable.CellStyles[row, labelColumn], style, options, BorderFlags, this.cellTags[row, labelColumn]);
						}
					}
				}
			}
		}

		/// <summary>
		/// With more than one row field, each marked row label whose first level is 1 gets the
		/// style across every grid column from 0, with the top edge option set. Returns when
		/// FeatureFlags.iew(17016) is true.
		/// </summary>
		private void ApplyRowSubtotalBorders(Aspose.Cells.Style style)
		{
			if (Resources2.FeatureFlags.iew(17016)) return;
			if (this.pivotTable.RowFields.Count > 1)
			{
				int firstRow = this.pivotTable.DataFirstRow - this.pivotTable.FirstRow;

				for (int row = firstRow; row < this.rowCount2; row++)
				{
					string str = (string)this.rowLabels[row - firstRow];

					if (str != null && str.StartsWith(Resources2.FeatureFlags.IUuZohKNx(379582)))
					{
						int[] levels = this.ParseLevels(str.Substring(Resources2.FeatureFlags.IUuZohKNx(379608).Length).Split(new char[] { '+' }));

						if (levels[0] == 1)
						{
							for (int column = 0; column < this.columnCount; column++)
							{
								PivotCells.BorderOptions options = new PivotCells.BorderOptions();
								options.TopEdge = true;
								PivotTableBorders.BorderWriter.LurKb2KQL(this.pivotTable.CellStyles[row, column], style, options, BorderFlags, this.cellTags[row, column]);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Runs only when FeatureFlags.iew(17020) is true. For each data column whose label starts
		/// with the looked-up prefix, it writes the style into every data row of that column with
		/// default border options.
		/// </summary>
		private void ApplyColumnDataBorders(Aspose.Cells.Style style)
		{
			if (Resources2.FeatureFlags.iew(17020))
			{
				int firstColumn = this.pivotTable.DataFirstColumn - this.pivotTable.FirstColumn;
				int firstRow = this.pivotTable.DataFirstRow - this.pivotTable.FirstRow;

				for (int column = firstColumn; column < this.columnCount; column++)
				{
					string str = (string)this.columnLabels[column - firstColumn];

					if (str != null && str.StartsWith(Resources2.FeatureFlags.IUuZohKNx(379634)))
					{
						for (int row = firstRow; row < this.rowCount2; row++)
						{
							PivotCells.BorderOptions options = new PivotCells.BorderOptions();
							PivotTableBorders.BorderWriter.LurKb2KQL(this.pivotTable.CellStyles[row, column], style, options, BorderFlags, this.cellTags[row, column]);
						}
					}
				}
			}
		}

		/// <summary>
		/// Runs only when FeatureFlags.iew(17024) is true. Styles each data-area cell whose row
		/// label is null, or that neither starts with one looked-up string nor equals another. The
		/// test depends only on the row, so a matching row is styled in every data column.
		/// </summary>
		private void ApplyBlankCellStyles(Aspose.Cells.Style style)
		{
			if (Resources2.FeatureFlags.iew(17024))
			{
				int firstColumn = this.pivotTable.DataFirstColumn - this.pivotTable.FirstColumn;
				int firstRow = this.pivotTable.DataFirstRow - this.pivotTable.FirstRow;

				for (int column = firstColumn; column < this.columnCount; column++)
				{
					for (int row = firstRow; row < this.rowCount2; row++)
					{
						string str = (string)this.rowLabels[row - firstRow];
						if (str == null || (!str.StartsWith(Resources2.FeatureFlags.IUuZohKNx(379666)) && str != Resources2.FeatureFlags.IUuZohKNx(379692)))
						{
							PivotCells.BorderOptions options = new PivotCells.BorderOptions();
							PivotTableBorders.BorderWriter.LurKb2KQL(this.pivotTable.CellStyles[row, column], style, options, BorderFlags, this.cellTags[row, column]);
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes the style, with the left edge option set, into one column from startRow through a
		/// computed last row. Returns when FeatureFlags.iew(17028) is true.
		/// </summary>
		private void ApplyCellStyle(Aspose.Cells.Style style, int startRow, int column, bool includeLastRow)
		{
			if (Resources2.FeatureFlags.iew(17028)) return;
			int lastRow = this.rowCount2 - 1;
			// Trims the bottom only when includeLastRow is false and column grand totals are
			// shown. If H0LZVjELon is Row and there is more than one row field, it drops
			// DataFields.Count rows; if H0LZVjELon is not Row, it drops one row. With rowCount2 10
			// and a non-Row H0LZVjELon, the loop stops at row 8. Every call in this file passes
			// true, so the loop runs to rowCount2 - 1.
			if (!includeLastRow && this.pivotTable.ColumnGrand)
			{
				if (this.H0LZVjELon == Aspose.Cells.Pivot.PivotFieldType.Row)
				{
					if (this.pivotTable.RowFields.Count > 1)
					{
						lastRow -= this.pivotTable.DataFields.Count;
					}
				}
				else
				{
					lastRow--;
				}
			}

			// When startRow is greater than lastRow, the loop writes nothing.
			for (int row = startRow; row <= lastRow; row++)
			{
				PivotCells.BorderOptions options = new PivotCells.BorderOptions();

				options.LeftEdge = true;
				PivotTableBorders.BorderWriter.LurKb2KQL(this.pivotTable.CellStyles[row, column], style, options, PivotTableStyler.BorderFlags, this.cellTags[row, column]);
			}
		}

		/// <summary>
		/// Returns false as soon as any field shows in outline form and true otherwise, so an empty
		/// collection yields true.
		/// </summary>
		private bool HasNoOutlineFields(Aspose.Cells.Pivot.PivotFieldCollection fields)
		{
			for (int index = 0; index < fields.Count; index++)
			{
				if (fields[index].ShowInOutlineForm)
					return false;
			}
			return true;
		}

		/// <summary>
		/// Runs only when FeatureFlags.iew(17032) is true. For each edge shared by neighbouring
		/// cells, when one side's border is modified and its weight is greater than the facing
		/// side's, that border is copied across and flagged as modified. Equal weights copy
		/// nothing. Each weights table must hold an int for every side compared, because the casts
		/// unbox the Hashtable values.
		/// </summary>
		private void ResolveSharedBorders(Aspose.Cells.Style[,] styles, Hashtable[,] weights, int rows, int columns)
		{
			if (Resources2.FeatureFlags.iew(17032))
			{
				// The vertical pass starts at row 1 because row 0 has no cell above it. For
				// example, a top weight of 3 under a bottom weight of 1 copies the lower cell's
				// top border onto the upper cell's bottom.
				for (int row = 1; row < rows; row++)
				{
					for (int column = 0; column < columns; column++)
					{
						if (styles[row, column].IsModified(Aspose.Cells.StyleModifyFlag.TopBorder) && ((int)weights[row, column][Aspose.Cells.BorderType.TopBorder] > (int)weights[row - 1, column][Aspose.Cells.BorderType.BottomBorder]))
						{
							styles[row - 1, column].Borders[Aspose.Cells.BorderType.BottomBorder].CopyFrom(styles[row, column].Borders[Aspose.Cells.BorderType.TopBorder]);
							styles[row - 1, column].SetModifyFlag(Aspose.Cells.StyleModifyFlag.BottomBorder);
						}

						// The copy above does not change the weights, so at most one of the two
						// copies happens for a pair. This one pushes a heavier bottom border down
						// onto the cell below.
						if (styles[row - 1, column].IsModified(Aspose.Cells.StyleModifyFlag.BottomBorder) && ((int)weights[row - 1, column][Aspose.Cells.BorderType.BottomBorder] > (int)weights[row, column][Aspose.Cells.BorderType.TopBorder]))
						{
							styles[row, column].Borders[Aspose.Cells.BorderType.TopBorder].CopyFrom(styles[row - 1, column].Borders[Aspose.Cells.BorderType.BottomBorder]);
							styles[row, column].SetModifyFlag(Aspose.Cells.StyleModifyFlag.TopBorder);
						}
					}
				}

				// The horizontal pass starts at column 1 and applies the same rule to left and
				// right borders, after all vertical edges are done.
				for (int row = 0; row < rows; row++)
				{
					for (int column = 1; column < columns; column++)
					{
						if (styles[row, column].IsModified(Aspose.Cells.StyleModifyFlag.LeftBorder) && ((int)weights[row, column][Aspose.Cells.BorderType.LeftBorder] > (int)weights[row, column - 1][Aspose.Cells.BorderType.RightBorder]))
						{
							styles[row, column - 1].Borders[Aspose.Cells.BorderType.RightBorder].CopyFrom(styles[row, column].Borders[Aspose.Cells.BorderType.LeftBorder]);
							styles[row, column - 1].SetModifyFlag(Aspose.Cells.StyleModifyFlag.RightBorder);
						}

						if (styles[row, column - 1].IsModified(Aspose.Cells.StyleModifyFlag.RightBorder) && ((int)weights[row, column - 1][Aspose.Cells.BorderType.RightBorder] > (int)weights[row, column][Aspose.Cells.BorderType.LeftBorder]))
						{
							styles[row, column].Borders[Aspose.Cells.BorderType.LeftBorder].CopyFrom(styles[row, column - 1].Borders[Aspose.Cells.BorderType.RightBorder]);
							styles[row, column].SetModifyFlag(Aspose.Cells.StyleModifyFlag.LeftBorder);
						}
					}
				}
			}
		}
	}
}
