/*
 * Inserts subtotal and grand-total rows into a worksheet range: consecutive rows with matching
 * text in the group column form a run, and each run gets a row with formulas over its cells.
 * InsertSubtotals is the entry point. It stores the options, picks the label column and turns
 * total-column offsets into absolute indexes. It then clears RbOwrQjRt entries across the range,
 * optionally strips earlier subtotal rows, and hands off to InsertTotalsBelow or
 * InsertTotalsAbove. Those methods share the currentRow cursor and the area bounds, moving EndRow
 * as rows are inserted or deleted.
 */
namespace SubtotalGrouping
{
	using Aspose.Cells;
	using System;
	using System.Text;

	internal class SubtotalBuilder
	{
		private CellArea area;
		private ConsolidationFunction function;
		/// <summary>
		/// Holds offsets relative to area.StartColumn on entry; InsertSubtotals rewrites the
		/// caller's array in place to absolute column indexes, and this field refers to that same
		/// array.
		/// </summary>
		private int[] totalColumns;
		private bool replaceExisting;
		private bool pageBreaks;
		private bool summaryBelow;
		/// <summary>
		/// Starts true; non-replace mode clears it when some row has a plain value to the right of
		/// the group column before a subtotal formula, and then no outline grouping is applied.
		/// </summary>
		private bool groupRows;
		/// <summary>
		/// Row cursor shared by every pass; each method resets it before use.
		/// </summary>
		private int currentRow;
		private int groupColumn;
		private Cells cells;
		private RowCollection rows;
		private int labelColumn;
		/// <summary>
		/// Column letters, matched to totalColumns by position, used to build range references.
		/// </summary>
		private string[] columnNames;
		private string functionName;
		private string grandTotalLabel;

		internal SubtotalBuilder(Cells cells)
		{
			Runtime3.Bootstrap.Initialize();
			// Defaults only; InsertSubtotals overwrites both names from the chosen function and
			// workbook settings.
			this.functionName = Resources2.FeatureFlags.IUuZohKNx(574104);
			this.grandTotalLabel = Resources2.FeatureFlags.IUuZohKNx(574118);
			this.cells = cells;
			this.rows = cells.Rows;
			this.groupRows = true;
		}

		internal void InsertSubtotals(CellArea area, int groupBy, ConsolidationFunction function, int[] totalList, bool replace, bool pageBreaks, bool summaryBelow)
		{
			// When this check fails nothing is stored and the sheet is left untouched.
			if (!Resources2.FeatureFlags.iew(22492))
			{
				return;
			}
			this.area = area;
			this.groupColumn = groupBy;
			this.function = function;
			this.totalColumns = totalList;
			this.replaceExisting = replace;
			this.pageBreaks = pageBreaks;
			this.summaryBelow = summaryBelow;
			this.functionName = FillPatternNames.PatternNames.beZo9ceJm(function, this.cells.GetWorksheets().GetWorkbook().Settings);
			this.grandTotalLabel = Resources2.FeatureFlags.IUuZohKNx(574144) + this.functionName;
			// By default labels go in the group column itself.
			this.labelColumn = area.StartColumn + groupBy;
			bool flag = false;
			// The group column needs a different label column only when it is also totalled, since
			// its cells will hold formulas.
			for (int num = totalList.Length - 1; num >= 0; num--)
			{
				if (totalList[num] == groupBy)
				{
					flag = true;
				}
			}
			if (flag)
			{
				flag = false;
				// Searches leftward for the nearest offset that is not totalled; e.g. groupBy 2
				// with totals {1,2} picks offset 0, while totals {0,1,2} find none and a fresh
				// column is inserted at the area start for labels.
				for (int column = groupBy - 1; column >= 0; column--)
				{
					flag = true;
					for (int k = totalList.Length - 1; k >= 0; k--)
					{
						if (totalList[k] == column)
						{
							flag = false;
							break;
						}
					}
					if (flag)
					{
						this.labelColumn = area.StartColumn + column;
						break;
					}
				}
				if (!flag)
				{
					this.labelColumn = area.StartColumn;
					this.cells.InsertColumn(area.StartColumn);
					area.StartColumn++;
					area.EndColumn++;
				}
			}
			this.columnNames = new string[totalList.Length];
			for (int i = 0; i < totalList.Length; i++)
			{
				// Names are taken before the offset is shifted; offset 1 with StartColumn 3 gives
				// column 4, named "E".
				this.columnNames[i] = CellsHelper.ColumnIndexToName(totalList[i] + area.StartColumn);
				totalList[i] += area.StartColumn;
			}
			this.currentRow = area.StartRow;
			this.currentRow = area.StartRow;
			// For each row in the range, looks up currentRow + 1 in the RbOwrQjRt collection and
			// removes the entry when the lookup does not return -1.
			while (this.currentRow <= area.EndRow)
			{
				int breakIndex = this.cells.RbOwrQjRt().I6OuiW0yj(this.currentRow + 1);
				if (breakIndex != -1)
				{
					this.cells.RbOwrQjRt().RemoveAt(breakIndex);
				}
				this.currentRow++;
			}
			// From here groupColumn is an absolute index, matching what the insert methods read.
			this.groupColumn = area.StartColumn + groupBy;
			if (replace)
			{
				bool levelReset = false;
				// Rows with a nonzero outline level are passed to method_25 with 0, and any row
				// whose total column holds a formula with the prefix is deleted.
				for (this.currentRow = area.StartRow; this.currentRow <= area.EndRow; this.currentRow++)
				{
					Row row = this.rows.akb(this.currentRow, true, false);
					if (row == null)
					{
						continue;
					}
					if (row.GetOutlineLevel() != 0)
					{
						row.method_25(0);
						levelReset = true;
					}
					for (int j = 0; j < totalList.Length; j++)
					{
						Cell cellOrNull = row.GetCellOrNull(totalList[j]);
						if ((cellOrNull != null) && (cellOrNull.IsFormula && cellOrNull.Formula.StartsWith(Resources2.FeatureFlags.IUuZohKNx(574160))))
						{
							Cells target = this.cells;
							// The cursor steps back after deleting so the loop's increment
							// revisits the index the next row shifted into; EndRow shrinks to
							// match.
							int deletedRow = this.currentRow--;
							target.DeleteRow(deletedRow);
							area.EndRow--;
							break;
						}
					}
				}
				if (levelReset)
				{
					// Recomputes the deepest outline level left inside the range; the break at the
					// first row past EndRow assumes rows come back in ascending index order.
					int maxLevel = 0;
					for (int k = 0; k < this.rows.Count; k++)
					{
						Row rowByIndex = this.rows.GetRowByIndex(k);
						if (rowByIndex.index >= area.StartRow)
						{
							if (rowByIndex.index > area.EndRow)
							{
								break;
							}
							if (rowByIndex.GetOutlineLevel() > maxLevel)
							{
								maxLevel = rowByIndex.GetOutlineLevel();
							}
						}
					}
					this.cells.SetMaxRowOutlineLevel((byte) maxLevel);
				}
			}
			else
			{
				// An existing subtotal in the first row of the range sends totals above the
				// groups, otherwise below.
				summaryBelow = !this.HasSubtotalAt(area.StartRow);
				for (int m = 0; m < this.rows.Count; m++)
				{
					Row row3 = this.rows.GetRowByIndex(m);
					if (row3.index >= area.StartRow)
					{
						if (row3.index > area.EndRow)
						{
							break;
						}
						int lastValueColumn = this.GetLastValueColumn(row3);
						if ((lastValueColumn != -1) && (lastValueColumn > this.groupColumn))
						{
							this.groupRows = false;
						}
					}
				}
			}
			if (summaryBelow)
			{
				this.InsertTotalsBelow();
			}
			else
			{
				this.InsertTotalsAbove();
			}
		}

		/// <summary>
		/// Scans left to right, remembering the last non-formula cell that Fb6NJxSMhk does not
		/// flag, and returns it on reaching a formula with the prefix; e.g. values in offsets 0 to
		/// 3 and such a formula at 4 give 3. Without that formula the result is -1.
		/// </summary>
		private int GetLastValueColumn(Row row)
		{
			int num = -1;
			for (int i = this.area.StartColumn; i <= this.area.EndColumn; i++)
			{
				Cell cellOrNull = row.GetCellOrNull(i);
				if ((cellOrNull != null) && !cellOrNull.Fb6NJxSMhk())
				{
					if (!cellOrNull.IsFormula)
					{
						num = i;
					}
					if (cellOrNull.IsFormula && cellOrNull.Formula.StartsWith(Resources2.FeatureFlags.IUuZohKNx(574184)))
					{
						return num;
					}
				}
			}
			return -1;
		}

		private bool IsSubtotalRow(Row row)
		{
			for (int i = this.area.StartColumn; i <= this.area.EndColumn; i++)
			{
				Cell cellOrNull = row.GetCellOrNull(i);
				if ((cellOrNull != null) && (cellOrNull.IsFormula && cellOrNull.Formula.StartsWith(Resources2.FeatureFlags.IUuZohKNx(574208))))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Same test as IsSubtotalRow but by row index; a missing row counts as no subtotal.
		/// </summary>
		private bool HasSubtotalAt(int rowIndex)
		{
			Row row = this.cells.Rows.akb(rowIndex, true, false);
			if (row == null)
			{
				return false;
			}
			for (int i = this.area.StartColumn; i <= this.area.EndColumn; i++)
			{
				Cell cellOrNull = row.GetCellOrNull(i);
				if ((cellOrNull != null) && (cellOrNull.IsFormula && cellOrNull.Formula.StartsWith(Resources2.FeatureFlags.IUuZohKNx(574232))))
				{
					return true;
				}
			}
			return false;
		}

		private void RemoveSubtotals()
		{
			this.currentRow = this.area.EndRow;
			// Walks bottom to top so a deletion never shifts a row still to be checked.
			while (this.currentRow >= this.area.StartRow)
			{
				if (this.HasSubtotalAt(this.currentRow))
				{
					this.cells.DeleteRow(this.currentRow);
					this.area.EndRow--;
				}
				this.currentRow--;
			}
		}

		private void InsertTotalsBelow()
		{
			if (!Resources2.FeatureFlags.iew(22496))
			{
				return;
			}
			bool reachedEnd = false;
			int groupEnd = -1;
			string current = "";
			int groupStart = -1;
			// Count, product and the variance and deviation functions get their number format
			// cleared on every total cell.
			bool resetFormat = UsesGeneralFormat(this.function);
			int functionNumber = FillPatternNames.PatternNames.qZ8jHMjmm(this.function);
			string formulaPrefix = Resources2.FeatureFlags.IUuZohKNx(574256) + functionNumber + Resources2.FeatureFlags.IUuZohKNx(574280);
			Cell cell = null;
			Style style = new Style(this.cells.GetWorksheets());
			style.Font.IsBold = true;
			style.IsTextWrapped = true;
			// One bold, wrapped style is registered once and its index is reused for every label.
			int styleIndex = this.cells.GetWorksheets().QYFFgACZW(style);
			if (this.replaceExisting)
			{
				this.RemoveSubtotals();
			}
			int subtotalCount = 0;
			int[] savedValues = null;
			for (this.currentRow = this.area.StartRow; this.currentRow <= this.area.EndRow; this.currentRow++)
			{
				subtotalCount = 0;
				Row row = this.rows.akb(this.currentRow, true, false);
				if (row == null)
				{
					continue;
				}
				bool isSubtotal = this.IsSubtotalRow(row);
				string value = "";
				if (!isSubtotal)
				{
					Cell groupCell = row.GetCellOrNull(this.groupColumn);
					if ((groupCell != null) && (groupCell.Type != CellValueType.IsNull))
					{
						value = groupCell.StringValue;
					}
					// A blank group cell is skipped until a run has started; after that it falls
					// through and closes the run.
					if (value == "")
					{
						if ((groupStart == -1) || (current == ""))
						{
							continue;
						}
					}
					else
					{
						if (groupStart == -1)
						{
							current = value;
							groupStart = this.currentRow;
							continue;
						}
						// Text is compared case-insensitively, so "East" and "EAST" stay in one
						// run.
						if (string.Compare(value, current, true) == 0)
						{
							current = value;
							continue;
						}
					}
				}
				// Closes the run by inserting a row where the break was found; e.g. a run at
				// indexes 4 to 6 breaking at 7 gets a row at 7 whose formula spans A1 rows 5 to 7.
				if ((current != "") && (groupStart != -1))
				{
					this.cells.InsertRow(this.currentRow);
					this.area.EndRow++;
					for (int i = 0; i < this.totalColumns.Length; i++)
					{
						StringBuilder builder = new StringBuilder(formulaPrefix);
						builder.Append(this.columnNames[i]);
						builder.Append(groupStart + 1);
						builder.Append(':');
						builder.Append(this.columnNames[i]);
						builder.Append(this.currentRow);
						builder.Append(')');
						Cell totalCell = this.cells.aju(this.currentRow, this.totalColumns[i], false);
						totalCell.Formula = builder.ToString();
						this.ResetNumberFormat(resetFormat, totalCell);
					}
					cell = this.cells.aju(this.currentRow, this.labelColumn, false);
					cell.PutValue(current + Resources2.FeatureFlags.IUuZohKNx(574286) + this.functionName);
					cell.SetStyleIndex(styleIndex);
					if (this.groupRows)
					{
						if (groupEnd != -1)
						{
							this.cells.GroupRows(groupStart, groupEnd - 1, false);
						}
						else if ((groupStart != -1) && (groupStart < this.currentRow))
						{
							this.cells.GroupRows(groupStart, this.currentRow - 1, false);
						}
					}
					groupEnd = -1;
					// Adds an RbOwrQjRt entry below the new row only when page breaks were
					// requested.
					if (this.pageBreaks && !reachedEnd)
					{
						this.cells.RbOwrQjRt().Add(this.currentRow + 1, 0);
					}
					current = value;
					// Moves onto the breaking row, now shifted down by one, so it can start the
					// next run.
					this.currentRow++;
				}
				// A block of existing subtotal rows keeps the style indexes of the cells just
				// above it for the grand total, then counts how many subtotal rows follow in a
				// row.
				if (isSubtotal)
				{
					savedValues = new int[this.totalColumns.Length];
					for (int j = 0; j < this.totalColumns.Length; j++)
					{
						Cell previous = this.cells.GetCell(this.currentRow - 1, this.totalColumns[j]);
						savedValues[j] = previous.styleIndex;
					}
					subtotalCount = 1;
					this.currentRow++;
					while (this.currentRow <= this.area.EndRow)
					{
						row = this.rows.akb(this.currentRow, true, false);
						if ((row == null) || !this.IsSubtotalRow(row))
						{
							break;
						}
						subtotalCount++;
						this.currentRow++;
					}
					// If the block runs to the end of the range, the cursor backs up by half its
					// size and the scan stops; otherwise it steps back one so the loop's increment
					// lands after the block.
					if (this.currentRow > this.area.EndRow)
					{
						reachedEnd = true;
						this.currentRow -= subtotalCount / 2;
						break;
					}
					this.currentRow--;
					groupStart = -1;
				}
				else if (value != "")
				{
					groupStart = this.currentRow;
				}
			}
			// Closes the last open run unless an existing subtotal block already ended the scan.
			if (!reachedEnd && (groupStart != -1))
			{
				this.cells.InsertRows(this.currentRow, 1);
				cell = this.cells.aju(this.currentRow, this.labelColumn, false);
				cell.PutValue(current + Resources2.FeatureFlags.IUuZohKNx(574292) + this.functionName);
				cell.SetStyleIndex(styleIndex);
				if (this.groupRows)
				{
					this.cells.GroupRows(groupStart, this.currentRow - 1, false);
				}
				for (int k = 0; k < this.totalColumns.Length; k++)
				{
					StringBuilder builder2 = new StringBuilder(formulaPrefix);
					builder2.Append(this.columnNames[k]);
					builder2.Append(groupStart + 1);
					builder2.Append(':');
					builder2.Append(this.columnNames[k]);
					builder2.Append(this.currentRow);
					builder2.Append(')');
					Cell totalCell = this.cells.aju(this.currentRow, this.totalColumns[k], false);
					totalCell.Formula = builder2.ToString();
					this.ResetNumberFormat(resetFormat, totalCell);
				}
				this.currentRow++;
			}
			// The grand total always follows; its range ends at A1 row currentRow - subtotalCount
			// / 2 - 1, e.g. currentRow 10 with no existing block ends at row 9.
			this.cells.InsertRows(this.currentRow, 1);
			cell = this.cells.aju(this.currentRow, this.labelColumn, false);
			cell.PutValue(this.grandTotalLabel);
			cell.SetStyleIndex(styleIndex);
			for (int m = 0; m < this.totalColumns.Length; m++)
			{
				StringBuilder builder3 = new StringBuilder(formulaPrefix);
				builder3.Append(this.columnNames[m]);
				builder3.Append(this.area.StartRow + 1);
				builder3.Append(':');
				builder3.Append(this.columnNames[m]);
				builder3.Append((this.currentRow - (subtotalCount / 2)) - 1);
				builder3.Append(')');
				Cell grandCell = this.cells.aju(this.currentRow, this.totalColumns[m], false);
				grandCell.Formula = builder3.ToString();
				this.ResetNumberFormat(resetFormat, grandCell);
				if (savedValues != null)
				{
					grandCell.styleIndex = savedValues[m];
				}
			}
			if (this.groupRows && !reachedEnd)
			{
				this.cells.GroupRows(this.area.StartRow, this.currentRow - 1, false);
			}
			// Unlike the per-run entries, this one is added whether or not page breaks were
			// requested.
			this.cells.RbOwrQjRt().Add(this.currentRow + 1, 0);
		}

		private void InsertTotalsAbove()
		{
			if (!Resources2.FeatureFlags.iew(22500))
			{
				return;
			}
			bool stop = false;
			int pendingRow = -1;
			string current = "";
			int groupEnd = -1;
			int functionNumber = FillPatternNames.PatternNames.qZ8jHMjmm(this.function);
			string formulaPrefix = Resources2.FeatureFlags.IUuZohKNx(574298) + functionNumber + Resources2.FeatureFlags.IUuZohKNx(574322);
			Cell cell = null;
			Style style = new Style(this.cells.GetWorksheets());
			style.Font.IsBold = true;
			style.IsTextWrapped = true;
			int styleIndex = this.cells.GetWorksheets().QYFFgACZW(style);
			// Walks upward, so groupEnd holds the bottom row of the run being collected and a new
			// run begins at the first row whose text differs.
			for (this.currentRow = this.area.EndRow; this.currentRow >= this.area.StartRow; this.currentRow--)
			{
				Cell groupCell = this.cells.Rows.GetCell(this.currentRow, this.groupColumn, true, false, false);
				if ((groupCell == null) || (groupCell.Type == CellValueType.IsNull))
				{
					continue;
				}
				string value = groupCell.StringValue;
				if (groupEnd == -1)
				{
					current = value;
					// The first value found fixes the bottom of the lowest run at EndRow even if
					// blank rows lie below it.
					groupEnd = (this.currentRow < this.area.EndRow) ? this.area.EndRow : this.currentRow;
					continue;
				}
				// Case-sensitive here, unlike the case-insensitive compare in InsertTotalsBelow.
				if (value == current)
				{
					continue;
				}
				// Rows with an existing subtotal formula are passed over, and the first one met is
				// kept in pendingRow for grouping. The top row of the range stops the walk only
				// when summaryBelow is false.
				if (!this.replaceExisting)
				{
					Row row = this.cells.Rows.akb(this.currentRow, true, false);
					bool hasSubtotal = false;
					for (int j = 0; j < this.totalColumns.Length; j++)
					{
						groupCell = row.GetCellOrNull(this.totalColumns[j]);
						if ((groupCell != null) && (groupCell.IsFormula && groupCell.Formula.StartsWith(Resources2.FeatureFlags.IUuZohKNx(574328))))
						{
							hasSubtotal = true;
							break;
						}
					}
					if (hasSubtotal)
					{
						if (pendingRow == -1)
						{
							pendingRow = this.currentRow;
						}
						if (this.summaryBelow || (this.currentRow != this.area.StartRow))
						{
							continue;
						}
						stop = true;
					}
				}
				// The subtotal row goes directly under the differing row, which pushes the run
				// down one; e.g. currentRow 4 and run end 9 give a new row 5 and a formula over A1
				// rows 7 to 11.
				int rowIndex = this.currentRow + 1;
				groupEnd++;
				this.cells.InsertRow(rowIndex);
				this.area.EndRow++;
				for (int i = 0; i < this.totalColumns.Length; i++)
				{
					StringBuilder builder = new StringBuilder(formulaPrefix);
					builder.Append(this.columnNames[i]);
					builder.Append(rowIndex + 2);
					builder.Append(':');
					builder.Append(this.columnNames[i]);
					builder.Append(groupEnd + 1);
					builder.Append(')');
					this.cells.aju(rowIndex, this.totalColumns[i], false).Formula = builder.ToString();
				}
				cell = this.cells.aju(rowIndex, this.labelColumn, false);
				cell.PutValue(current + Resources2.FeatureFlags.IUuZohKNx(574352) + this.functionName);
				cell.SetStyleIndex(styleIndex);
				if (this.groupRows)
				{
					if (pendingRow != -1)
					{
						this.cells.GroupRows(pendingRow + 2, groupEnd, false);
					}
					else
					{
						this.cells.GroupRows(rowIndex + 1, groupEnd, false);
					}
				}
				pendingRow = -1;
				if (this.pageBreaks && !stop)
				{
					this.cells.RbOwrQjRt().Add(groupEnd + 1, 0);
				}
				current = value;
				// The differing row becomes the bottom of the next run upward.
				groupEnd = this.currentRow;
				if (stop)
				{
					break;
				}
			}
			// After a full walk the cursor sits at StartRow - 1; the increment brings it back to
			// StartRow, where the topmost run's subtotal is inserted.
			this.currentRow++;
			if (!stop)
			{
				groupEnd++;
				this.cells.InsertRows(this.currentRow, 1);
				this.area.EndRow++;
				cell = this.cells.aju(this.currentRow, this.labelColumn, false);
				cell.PutValue(current + Resources2.FeatureFlags.IUuZohKNx(574358) + this.functionName);
				cell.SetStyleIndex(styleIndex);
				if (this.groupRows)
				{
					this.cells.GroupRows(this.currentRow + 1, groupEnd, false);
				}
				for (int m = 0; m < this.totalColumns.Length; m++)
				{
					StringBuilder builder2 = new StringBuilder(formulaPrefix);
					builder2.Append(this.columnNames[m]);
					builder2.Append(this.currentRow + 2);
					builder2.Append(':');
					builder2.Append(this.columnNames[m]);
					builder2.Append(groupEnd + 1);
					builder2.Append(')');
					this.cells.aju(this.currentRow, this.totalColumns[m], false).Formula = builder2.ToString();
				}
				// A grand total above everything is written only when existing subtotals were
				// replaced.
				if (this.replaceExisting)
				{
					this.cells.InsertRows(this.currentRow, 1);
					this.area.EndRow++;
					cell = this.cells.aju(this.currentRow, this.labelColumn, false);
					cell.PutValue(this.grandTotalLabel);
					cell.SetStyleIndex(styleIndex);
					for (int n = 0; n < this.totalColumns.Length; n++)
					{
						StringBuilder builder3 = new StringBuilder(formulaPrefix);
						builder3.Append(this.columnNames[n]);
						builder3.Append(this.area.StartRow + 2);
						builder3.Append(':');
						builder3.Append(this.columnNames[n]);
						builder3.Append(this.area.EndRow + 1);
						builder3.Append(')');
						this.cells.aju(this.currentRow, this.totalColumns[n], false).Formula = builder3.ToString();
					}
				}
			}
			if (this.groupRows)
			{
				this.cells.GroupRows(this.area.StartRow + 1, this.area.EndRow, false);
			}
			// The final RbOwrQjRt entry is added regardless of the page-break option.
			this.cells.RbOwrQjRt().Add(groupEnd + 1, 0);
		}

		/// <summary>
		/// Sets built-in format 0 and drops any custom format string when asked; otherwise the cell
		/// keeps its style.
		/// </summary>
		private void ResetNumberFormat(bool reset, Cell cell)
		{
			if (reset)
			{
				Style style = cell.GetStyle();
				style.Number = 0;
				style.Custom = null;
				cell.SetCellStyle(style);
			}
		}

		/// <summary>
		/// Any function not listed here returns false and keeps the source number format.
		/// </summary>
		internal static bool UsesGeneralFormat(ConsolidationFunction function)
		{
			switch (function)
			{
				case ConsolidationFunction.Count:
				case ConsolidationFunction.Product:
				case ConsolidationFunction.CountNums:
				case ConsolidationFunction.StdDev:
				case ConsolidationFunction.StdDevp:
				case ConsolidationFunction.Var:
				case ConsolidationFunction.Varp:
					return true;
			}
			return false;
		}
	}
}
