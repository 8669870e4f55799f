/*
 * Turns one cell-format rule's options into the pivot-table cells it covers, each as a two-element
 * int array holding [row, column]. CollectDisplayCells branches on the rule type, then on the
 * grand-row and grand-column flags, then on the data-only and label-only flags. It computes header
 * and page areas inline and hands data, subtotal and grand-total areas to the Add… helpers. Every
 * helper only appends to the shared cells list, so call order fixes the order of cells, and
 * repeated cells stay in the list. Most helpers split references with DistributeFieldsByAxis and
 * add offsets from SelectSubtotalTargets to the table's layout bounds.
 */
using System;
using Aspose.Cells;
using Aspose.Cells.Pivot;
using System.Collections;

namespace PivotStyling
{
	internal partial class PivotTableStyler
	{
		/// <summary>
		/// Returns a new list, which is empty when no branch matches, such as rule type 5 with an
		/// axis other than 1, 2 or 4. Rule types 6, 5, 4 and 3 are tested before the grand flags,
		/// so those flags are ignored for these types.
		/// </summary>
		private ArrayList CollectDisplayCells(PivotAreaReferences.CellFormatOptions options)
		{
			ArrayList cells = new ArrayList();
			// Rule type 6 only ever yields cells on FirstRow. Without a table part it covers
			// DataFirstColumn + ColumnFields.Count through LastColumn. For example,
			// DataFirstColumn 3, two column fields and LastColumn 7 give columns 5, 6 and 7.
			if (options.GetRuleType() == 6)
			{
				if (options.IsTablePart())
				{
					// A first index of 255 means "no range": one cell at (FirstRow, LastColumn) is used.
					// Otherwise the inclusive range FirstColumn..LastColumn is offset past the column
					// fields.
					if (options.FirstColumn == 255)
					{
						cells.Add(new int[]
						{
							this.pivotTable.FirstRow,
							this.pivotTable.LastColumn
						});
					}
					else
					{
						// The range is inclusive and is measured from the column just past the
						// column fields. A FirstColumn above LastColumn adds nothing.
						for (int i = options.FirstColumn; i <= options.LastColumn; i++)
						{
							cells.Add(new int[]
							{
								this.pivotTable.FirstRow,
								this.pivotTable.DataFirstColumn + this.pivotTable.ColumnFields.Count + i
							});
						}
					}
				}
				else
				{
					for (int j = this.pivotTable.DataFirstColumn + this.pivotTable.ColumnFields.Count; j <= this.pivotTable.LastColumn; j++)
					{
						cells.Add(new int[]
						{
							this.pivotTable.FirstRow,
							j
						});
					}
				}
			}
			else if (options.GetRuleType() == 5)
			{
				// Axis 1 targets the row just above DataFirstRow, and the column is measured from
				// FirstColumn.
				if (options.GetAxis() == 1)
				{
					// The cell is added only while the computed column stays left of DataFirstColumn. An
					// out-of-range AxisPosition therefore adds nothing instead of spilling into the
					// data columns.
					if (this.pivotTable.FirstColumn + options.AxisPosition < this.pivotTable.DataFirstColumn)
					{
						cells.Add(new int[]
						{
							this.pivotTable.DataFirstRow - 1,
							this.pivotTable.FirstColumn + options.AxisPosition
						});
					}
				}
				else if (options.GetAxis() == 2)
				{
					// Axis 2 targets FirstRow at DataFirstColumn + AxisPosition, with no bound
					// check on the column.
					cells.Add(new int[]
					{
						this.pivotTable.FirstRow,
						this.pivotTable.DataFirstColumn + options.AxisPosition
					});
				}
				else if (options.GetAxis() == 4)
				{
					// Page rows sit above FirstRow: one blank row, then PageFields.Count rows. For
					// example, FirstRow = 10 with 2 page fields and AxisPosition = 1 gives row 10 - 1 - 2
					// + 1 = 8.
					cells.Add(new int[]
					{
						this.pivotTable.FirstRow - 1 - this.pivotTable.PageFields.Count + options.AxisPosition,
						this.pivotTable.FirstColumn
					});
				}
			}
			else if (options.GetRuleType() == 4)
			{
				// The table-part case builds separate row and column lists and then adds their
				// cross product. A value of 255 in either index falls back to a single fixed line.
				if (options.IsTablePart())
				{
					ArrayList columns = new ArrayList();
					ArrayList rows = new ArrayList();
					if (options.FirstColumn == 255)
					{
						// The fallback column is the last column before the data area.
						columns.Add(this.pivotTable.DataFirstColumn - 1);
					}
					else
					{
						for (int k = (int)options.FirstColumn; k <= (int)options.LastColumn; k++)
						{
							columns.Add(this.pivotTable.FirstColumn + k);
						}
					}
					if (options.FirstRow == 255)
					{
						// The fallback row is two rows above DataFirstRow.
						rows.Add(this.pivotTable.DataFirstRow - 2);
					}
					else
					{
						for (int l = (int)options.FirstRow; l <= (int)options.LastRow; l++)
						{
							rows.Add(this.pivotTable.FirstRow + l);
						}
					}
					// Rows form the outer loop, so the cells come out row by row. For example,
					// rows {4} and columns {2, 3} give (4,2) and then (4,3).
					for (int m = 0; m < rows.Count; m++)
					{
						for (int n = 0; n < columns.Count; n++)
						{
							cells.Add(new int[]
							{
								(int)rows[m],
								(int)columns[n]
							});
						}
					}
				}
				else
				{
					// Without a table part, the whole block FirstRow..DataFirstRow - 2 by
					// FirstColumn..DataFirstColumn - 1 is added. It is empty when DataFirstRow - 2
					// is below FirstRow.
					for (int i1 = this.pivotTable.FirstRow; i1 <= this.pivotTable.DataFirstRow - 2; i1++)
					{
						for (int i2 = this.pivotTable.FirstColumn; i2 <= this.pivotTable.DataFirstColumn - 1; i2++)
						{
							cells.Add(new int[]
							{
								i1,
								i2
							});
						}
					}
				}
			}
			else if (options.GetRuleType() == 3)
			{
				// Page-field labels and values take two columns starting at FirstColumn, in the rows
				// above FirstRow.
				if (this.pivotTable.PageFields.Count > 0)
				{
					// The rows run from FirstRow - 1 - PageFields.Count up to FirstRow - 2. For
					// example, FirstRow 10 with two page fields gives rows 7 and 8.
					for (int i3 = this.pivotTable.FirstRow - 1 - this.pivotTable.PageFields.Count; i3 < this.pivotTable.FirstRow - 1; i3++)
					{
						for (int i4 = this.pivotTable.FirstColumn; i4 <= this.pivotTable.FirstColumn + 1; i4++)
						{
							cells.Add(new int[]
							{
								i3,
								i4
							});
						}
					}
				}
				// After the page rows, every cell of FirstRow..LastRow by FirstColumn..LastColumn
				// is added as well, whether or not there are page fields.
				for (int i5 = this.pivotTable.FirstRow; i5 <= this.pivotTable.LastRow; i5++)
				{
					for (int i6 = this.pivotTable.FirstColumn; i6 <= this.pivotTable.LastColumn; i6++)
					{
						cells.Add(new int[]
						{
							i5,
							i6
						});
					}
				}
			}
			else if (!options.IsGrandColumn() && !options.IsGrandRow())
			{
				// With neither grand flag set, data-only goes to AddDefaultCells and label-only
				// goes to AddSubtotalCells. Any other case runs both, labels first.
				if (options.IsDataOnly())
				{
					this.AddDefaultCells(options.ReferenceList, cells, options.CollapsedAsSubtotals);
				}
				else if (options.IsLabelOnly())
				{
					this.AddSubtotalCells(options.ReferenceList, cells, options);
				}
				else
				{
					this.AddSubtotalCells(options.ReferenceList, cells, options);
					this.AddDefaultCells(options.ReferenceList, cells, options.CollapsedAsSubtotals);
				}
			}
			else if (options.IsGrandRow() && options.IsGrandColumn())
			{
				// Both grand flags request the single corner area. AddGrandTotalCells still
				// returns without adding anything unless the table has both grand totals on.
				this.AddGrandTotalCells(options.ReferenceList, cells, options, true, true);
			}
			else if (options.IsGrandRow())
			{
				if (options.IsDataOnly())
				{
					// For a grand row, the columnGrand argument is set true. That branch in
					// AddGrandTotalCells places its cells on LastRow.
					this.AddGrandTotalCells(options.ReferenceList, cells, options, true, false);
				}
				else if (options.IsLabelOnly())
				{
					this.AddGrandTotalLabelCells(options.ReferenceList, cells, options, true);
				}
				else
				{
					// For a grand row that is neither data-only nor label-only, the whole LastRow
					// is added, from FirstColumn to LastColumn.
					for (int column = this.pivotTable.FirstColumn; column <= this.pivotTable.LastColumn; column++)
					{
						cells.Add(new int[]
						{
							this.pivotTable.LastRow,
							column
						});
					}
				}
			}
			else if (options.IsGrandColumn())
			{
				if (options.IsDataOnly())
				{
					this.AddGrandTotalCells(options.ReferenceList, cells, options, false, true);
				}
				else if (options.IsLabelOnly())
				{
					this.AddGrandTotalLabelCells(options.ReferenceList, cells, options, false);
				}
				else
				{
					// For a grand column in the same case, the whole LastColumn is added, from
					// FirstRow to LastRow.
					for (int j = this.pivotTable.FirstRow; j <= this.pivotTable.LastRow; j++)
					{
						cells.Add(new int[]
						{
							j,
							this.pivotTable.LastColumn
						});
					}
				}
			}
			return cells;
		}
		/// <summary>
		/// Each flag pair selects one branch, and each branch first checks the table's matching
		/// ColumnGrand or RowGrand setting, adding nothing when it is off. Setting only rowGrand
		/// while RowGrand is false falls through all branches and adds nothing.
		/// </summary>
		private void AddGrandTotalCells(ArrayList references, ArrayList cells, PivotAreaReferences.CellFormatOptions options, bool columnGrand, bool rowGrand)
		{
			if (columnGrand && rowGrand)
			{
				if (!this.pivotTable.ColumnGrand || !this.pivotTable.RowGrand)
				{
					return;
				}
				ArrayList rowItems = new ArrayList();
				ArrayList columnItems = new ArrayList();
				ArrayList pageItems = new ArrayList();
				this.DistributeFieldsByAxis(references, rowItems, columnItems, pageItems);
				ArrayList dataIndexes = new ArrayList();
				// When H0LZVjELon equals Row, each index in the row items' FV3KOagYu lists picks
				// one of the last DataFields.Count rows. For example, LastRow 20, three data
				// fields and index 1 give row 19.
				if (this.H0LZVjELon == Aspose.Cells.Pivot.PivotFieldType.Row)
				{
					for (int i = 0; i < rowItems.Count; i++)
					{
						PivotAxisItems.PivotFieldItem item = (PivotAxisItems.PivotFieldItem)rowItems[i];
						for (int j = 0; j < item.FV3KOagYu.Count; j++)
						{
							dataIndexes.Add((int)item.FV3KOagYu[j]);
						}
					}
					for (int k = 0; k < dataIndexes.Count; k++)
					{
						cells.Add(new int[]
						{
							this.pivotTable.LastRow - this.pivotTable.DataFields.Count + 1 + (int)dataIndexes[k],
							this.pivotTable.LastColumn
						});
					}
				}
				else if (this.H0LZVjELon == Aspose.Cells.Pivot.PivotFieldType.Column)
				{
					// This mirrors the row case along the columns, placing cells in the last
					// DataFields.Count columns of LastRow.
					for (int l = 0; l < columnItems.Count; l++)
					{
						PivotAxisItems.PivotFieldItem item = (PivotAxisItems.PivotFieldItem)columnItems[l];
						for (int m = 0; m < item.FV3KOagYu.Count; m++)
						{
							dataIndexes.Add((int)item.FV3KOagYu[m]);
						}
					}
					for (int n = 0; n < dataIndexes.Count; n++)
					{
						cells.Add(new int[]
						{
							this.pivotTable.LastRow,
							this.pivotTable.LastColumn - this.pivotTable.DataFields.Count + 1 + (int)dataIndexes[n]
						});
					}
				}
				else
				{
					// For any other H0LZVjELon value, only the corner cell (LastRow, LastColumn)
					// is added.
					cells.Add(new int[]
					{
						this.pivotTable.LastRow,
						this.pivotTable.LastColumn
					});
				}
			}
			else if (columnGrand)
			{
				if (!this.pivotTable.ColumnGrand)
				{
					return;
				}
				ArrayList rowItems = new ArrayList();
				ArrayList columnItems = new ArrayList();
				ArrayList pageItems = new ArrayList();
				// With no references, the whole block DataFirstRow..LastRow by DataFirstColumn..LastColumn is
				// covered, not just the total line.
				if (references.Count == 0)
				{
					for (int i2 = this.pivotTable.DataFirstRow; i2 <= this.pivotTable.LastRow; i2++)
					{
						for (int j2 = this.pivotTable.DataFirstColumn; j2 <= this.pivotTable.LastColumn; j2++)
						{
							cells.Add(new int[]
							{
								i2,
								j2
							});
						}
					}
				}
				else
				{
					this.DistributeFieldsByAxis(references, rowItems, columnItems, pageItems);
					// References that hold no column items add nothing, even though the table has
					// a column grand total.
					if (columnItems.Count == 0)
					{
						return;
					}
					// Each target is an offset from DataFirstColumn.
					ArrayList columnTargets = this.SelectSubtotalTargets(columnItems, Aspose.Cells.Pivot.PivotFieldType.Column, options.CollapsedAsSubtotals);
					// When H0LZVjELon equals Row, each pair of a column target and a data index
					// gives one cell in the last DataFields.Count rows. With no row items, nothing
					// is added.
					if (this.H0LZVjELon == Aspose.Cells.Pivot.PivotFieldType.Row)
					{
						if (rowItems.Count <= 0)
						{
							return;
						}
						ArrayList dataIndexes = new ArrayList();
						for (int k2 = 0; k2 < rowItems.Count; k2++)
						{
							PivotAxisItems.PivotFieldItem item = (PivotAxisItems.PivotFieldItem)rowItems[k2];
							for (int l2 = 0; l2 < item.FV3KOagYu.Count; l2++)
							{
								dataIndexes.Add((int)item.FV3KOagYu[l2]);
							}
						}
						for (int m2 = 0; m2 < columnTargets.Count; m2++)
						{
							for (int n2 = 0; n2 < dataIndexes.Count; n2++)
							{
								cells.Add(new int[]
								{
									this.pivotTable.LastRow - this.pivotTable.DataFields.Count + 1 + (int)dataIndexes[n2],
									this.pivotTable.DataFirstColumn + (int)columnTargets[m2]
								});
							}
						}
					}
					else
					{
						// For any other H0LZVjELon value, each column target gets one cell on
						// LastRow.
						for (int i3 = 0; i3 < columnTargets.Count; i3++)
						{
							cells.Add(new int[]
							{
								this.pivotTable.LastRow,
								this.pivotTable.DataFirstColumn + (int)columnTargets[i3]
							});
						}
					}
				}
			}
			else if (rowGrand && this.pivotTable.RowGrand)
			{
				ArrayList rowItems = new ArrayList();
				ArrayList columnItems = new ArrayList();
				ArrayList pageItems = new ArrayList();
				// The references are split before the count is checked. This differs from the
				// column branch, but the empty case below does not use the split lists.
				this.DistributeFieldsByAxis(references, rowItems, columnItems, pageItems);
				if (references.Count == 0)
				{
					for (int i4 = this.pivotTable.DataFirstRow; i4 <= this.pivotTable.LastRow; i4++)
					{
						for (int j3 = this.pivotTable.DataFirstColumn; j3 <= this.pivotTable.LastColumn; j3++)
						{
							cells.Add(new int[]
							{
								i4,
								j3
							});
						}
					}
				}
				else
				{
					// References without row items add nothing.
					if (rowItems.Count == 0)
					{
						return;
					}
					ArrayList rowTargets = this.SelectSubtotalTargets(rowItems, Aspose.Cells.Pivot.PivotFieldType.Row, options.CollapsedAsSubtotals);
					// When H0LZVjELon equals Column, data indexes pick among the last
					// DataFields.Count columns. For example, LastColumn 9, two data fields and
					// index 0 give column 8, on row DataFirstRow + target.
					if (this.H0LZVjELon == Aspose.Cells.Pivot.PivotFieldType.Column)
					{
						if (columnItems.Count <= 0)
						{
							return;
						}
						ArrayList dataIndexes = new ArrayList();
						for (int k3 = 0; k3 < columnItems.Count; k3++)
						{
							PivotAxisItems.PivotFieldItem item = (PivotAxisItems.PivotFieldItem)columnItems[k3];
							for (int l3 = 0; l3 < item.FV3KOagYu.Count; l3++)
							{
								dataIndexes.Add((int)item.FV3KOagYu[l3]);
							}
						}
						for (int m3 = 0; m3 < rowTargets.Count; m3++)
						{
							for (int n3 = 0; n3 < dataIndexes.Count; n3++)
							{
								cells.Add(new int[]
								{
									this.pivotTable.DataFirstRow + (int)rowTargets[m3],
									this.pivotTable.LastColumn - this.pivotTable.DataFields.Count + 1 + (int)dataIndexes[n3]
								});
							}
						}
					}
					else
					{
						// Otherwise each row target gets one cell in LastColumn.
						for (int i5 = 0; i5 < rowTargets.Count; i5++)
						{
							cells.Add(new int[]
							{
								this.pivotTable.DataFirstRow + (int)rowTargets[i5],
								this.pivotTable.LastColumn
							});
						}
					}
				}
			}
		}
		/// <summary>
		/// Adds the label cells that sit beside a grand total. A true columnGrand gives cells on
		/// LastRow to the left of the data area, and a false one gives cells in LastColumn above
		/// the data area. Nothing is added unless the matching ColumnGrand or RowGrand setting is
		/// on.
		/// </summary>
		private void AddGrandTotalLabelCells(ArrayList references, ArrayList cells, PivotAreaReferences.CellFormatOptions options, bool columnGrand)
		{
			if (columnGrand && this.pivotTable.ColumnGrand)
			{
				bool perDataField = false;
				ArrayList dataIndexes = new ArrayList();
				// perDataField is set only when H0LZVjELon matches this axis. In that case each
				// collected data index adds its own row among the last DataFields.Count rows,
				// instead of just LastRow.
				if (this.H0LZVjELon == Aspose.Cells.Pivot.PivotFieldType.Row)
				{
					perDataField = true;
					ArrayList rowItems = new ArrayList();
					ArrayList columnItems = new ArrayList();
					ArrayList pageItems = new ArrayList();
					this.DistributeFieldsByAxis(references, rowItems, columnItems, pageItems);
					for (int i = 0; i < rowItems.Count; i++)
					{
						PivotAxisItems.PivotFieldItem item = (PivotAxisItems.PivotFieldItem)rowItems[i];
						for (int j = 0; j < item.FV3KOagYu.Count; j++)
						{
							dataIndexes.Add((int)item.FV3KOagYu[j]);
						}
					}
				}
				if (options.IsTablePart())
				{
					// A FirstColumn of 255 selects only the column just left of the data area.
					if (options.FirstColumn == 255)
					{
						if (perDataField)
						{
							for (int k = 0; k < dataIndexes.Count; k++)
							{
								cells.Add(new int[]
								{
									this.pivotTable.LastRow - this.pivotTable.DataFields.Count + 1 + (int)dataIndexes[k],
									this.pivotTable.DataFirstColumn - 1
								});
							}
						}
						else
						{
							cells.Add(new int[]
							{
								this.pivotTable.LastRow,
								this.pivotTable.DataFirstColumn - 1
							});
						}
					}
					else
					{
						// The option range is inclusive and counted from FirstColumn. For example,
						// FirstColumn 2 with range 0..1 gives columns 2 and 3.
						for (int l = this.pivotTable.FirstColumn + (int)options.FirstColumn; l <= this.pivotTable.FirstColumn + (int)options.LastColumn; l++)
						{
							if (perDataField)
							{
								for (int m = 0; m < dataIndexes.Count; m++)
								{
									cells.Add(new int[]
									{
										this.pivotTable.LastRow - this.pivotTable.DataFields.Count + 1 + (int)dataIndexes[m],
										l
									});
								}
							}
							else
							{
								cells.Add(new int[]
								{
									this.pivotTable.LastRow,
									l
								});
							}
						}
					}
				}
				else
				{
					// Offsets run from 0 to DataFirstColumn - 1 - FirstColumn. For example,
					// FirstColumn 2 and DataFirstColumn 5 give columns 2, 3 and 4.
					for (int i2 = 0; i2 <= this.pivotTable.DataFirstColumn - 1 - this.pivotTable.FirstColumn; i2++)
					{
						if (perDataField)
						{
							for (int j2 = 0; j2 < dataIndexes.Count; j2++)
							{
								cells.Add(new int[]
								{
									this.pivotTable.LastRow - this.pivotTable.DataFields.Count + 1 + (int)dataIndexes[j2],
									this.pivotTable.FirstColumn + i2
								});
							}
						}
						else
						{
							cells.Add(new int[]
							{
								this.pivotTable.LastRow,
								this.pivotTable.FirstColumn + i2
							});
						}
					}
				}
			}
			else if (!columnGrand && this.pivotTable.RowGrand)
			{
				bool perDataField = false;
				ArrayList dataIndexes = new ArrayList();
				// This mirrors the column case: when H0LZVjELon equals Column, each data index
				// picks one of the last DataFields.Count columns instead of just LastColumn.
				if (this.H0LZVjELon == Aspose.Cells.Pivot.PivotFieldType.Column)
				{
					perDataField = true;
					ArrayList rowItems = new ArrayList();
					ArrayList columnItems = new ArrayList();
					ArrayList pageItems = new ArrayList();
					this.DistributeFieldsByAxis(references, rowItems, columnItems, pageItems);
					for (int k2 = 0; k2 < columnItems.Count; k2++)
					{
						PivotAxisItems.PivotFieldItem item = (PivotAxisItems.PivotFieldItem)columnItems[k2];
						for (int l2 = 0; l2 < item.FV3KOagYu.Count; l2++)
						{
							dataIndexes.Add((int)item.FV3KOagYu[l2]);
						}
					}
				}
				// Row labels start one row below FirstRow when row fields exist. With no row fields,
				// they start at FirstRow.
				int firstRow = this.pivotTable.FirstRow + 1;
				if (this.pivotTable.RowFields.Count == 0)
				{
					firstRow = this.pivotTable.FirstRow;
				}
				if (options.IsTablePart())
				{
					// A FirstRow of 255 selects only the row just above DataFirstRow.
					if (options.FirstRow == 255)
					{
						if (perDataField)
						{
							for (int m2 = 0; m2 < dataIndexes.Count; m2++)
							{
								cells.Add(new int[]
								{
									this.pivotTable.DataFirstRow - 1,
									this.pivotTable.LastColumn - this.pivotTable.DataFields.Count + 1 + (int)dataIndexes[m2]
								});
							}
						}
						else
						{
							cells.Add(new int[]
							{
								this.pivotTable.DataFirstRow - 1,
								this.pivotTable.LastColumn
							});
						}
					}
					else
					{
						// The range is inclusive and counted from firstRow, so it shifts by one
						// when row fields exist.
						for (int n = firstRow + (int)options.FirstRow; n <= firstRow + (int)options.LastRow; n++)
						{
							if (perDataField)
							{
								for (int k = 0; k < dataIndexes.Count; k++)
								{
									cells.Add(new int[]
									{
										n,
										this.pivotTable.LastColumn - this.pivotTable.DataFields.Count + 1 + (int)dataIndexes[k]
									});
								}
							}
							else
							{
								cells.Add(new int[]
								{
									n,
									this.pivotTable.LastColumn
								});
							}
						}
					}
				}
				else
				{
					// This covers firstRow through DataFirstRow - 1, and adds nothing if firstRow
					// is already past that row.
					for (int i3 = firstRow; i3 <= this.pivotTable.DataFirstRow - 1; i3++)
					{
						if (perDataField)
						{
							for (int j3 = 0; j3 < dataIndexes.Count; j3++)
							{
								cells.Add(new int[]
								{
									i3,
									this.pivotTable.LastColumn - this.pivotTable.DataFields.Count + 1 + (int)dataIndexes[j3]
								});
							}
						}
						else
						{
							cells.Add(new int[]
							{
								i3,
								this.pivotTable.LastColumn
							});
						}
					}
				}
			}
		}
		/// <summary>
		/// Handles four cases in turn: no axis items at all, page items, row items only, and column
		/// items only. When both row and column items are present, no branch matches and nothing is
		/// added.
		/// </summary>
		private void AddSubtotalCells(ArrayList references, ArrayList cells, PivotAreaReferences.CellFormatOptions options)
		{
			ArrayList rowItems = new ArrayList();
			ArrayList columnItems = new ArrayList();
			ArrayList pageItems = new ArrayList();
			this.DistributeFieldsByAxis(references, rowItems, columnItems, pageItems);
			if (rowItems.Count == 0 && columnItems.Count == 0 && pageItems.Count == 0)
			{
				// A single cell is chosen only with no references, axis 8 and position 0. Which
				// cell depends on which field collections are empty and on there being exactly one
				// data field. Every other combination adds nothing.
				if (references.Count == 0 && options.GetAxis() == 8 && options.AxisPosition == 0)
				{
					if (this.pivotTable.RowFields.Count == 0 && this.pivotTable.ColumnFields.Count > 0 && this.pivotTable.DataFields.Count == 1)
					{
						cells.Add(new int[]
						{
							this.pivotTable.DataFirstRow,
							this.pivotTable.FirstColumn
						});
					}
					else if (this.pivotTable.ColumnFields.Count == 0 && this.pivotTable.RowFields.Count > 0 && this.pivotTable.DataFields.Count == 1)
					{
						cells.Add(new int[]
						{
							this.pivotTable.FirstRow,
							this.pivotTable.DataFirstColumn
						});
					}
					else if (this.pivotTable.ColumnFields.Count == 0 && this.pivotTable.RowFields.Count == 0)
					{
						cells.Add(new int[]
						{
							this.pivotTable.FirstRow,
							this.pivotTable.FirstColumn
						});
					}
				}
			}
			else if (pageItems.Count > 0)
			{
				for (int i = 0; i < pageItems.Count; i++)
				{
					// Each page item maps to its page row through the field's Position. The value
					// cell sits one column right of FirstColumn.
					int fieldIndex = ((PivotAxisItems.PivotFieldItem)pageItems[i]).method_1();
					int position = this.pivotTable.BaseFields[fieldIndex].Position;
					cells.Add(new int[]
					{
						this.pivotTable.FirstRow - 1 - this.pivotTable.PageFields.Count + position,
						this.pivotTable.FirstColumn + 1
					});
				}
			}
			else if (rowItems.Count <= 0 || columnItems.Count <= 0)
			{
				// At most one of rowItems and columnItems is non-empty here, so only one of the
				// two blocks below does any work.
				if (rowItems.Count > 0)
				{
					ArrayList rowTargets = this.SelectSubtotalTargets(rowItems, Aspose.Cells.Pivot.PivotFieldType.Row, options.CollapsedAsSubtotals);
					if (rowTargets.Count == 0)
					{
						// Returning here skips the column block, which has no items in this case
						// anyway.
						return;
					}
					// Only the last row item decides the field position and the layout used below.
					short lastFieldIndex = (short)((PivotAxisItems.PivotFieldItem)rowItems[rowItems.Count - 1]).method_1();
					int fieldPosition;
					// A field index of -2 takes its position from this.axisPosition rather than
					// from BaseFields.
					if (lastFieldIndex == -2)
					{
						fieldPosition = this.axisPosition;
					}
					else
					{
						fieldPosition = this.pivotTable.BaseFields[(int)lastFieldIndex].Position;
					}
					// The column offset for a row item comes from GetRowFieldColumn and its field
					// position, not from the position itself. The column branch below uses
					// position + 1 instead.
					int columnOffset = this.GetRowFieldColumn(fieldPosition);
					ArrayList columnOffsets = new ArrayList();
					// Three layouts follow. Only the first fills a run of columns from the item's
					// column to DataFirstColumn - FirstColumn. The other two keep a single offset, unless
					// the outline branch expands rows or columns from the options range.
					if (((PivotAxisItems.PivotFieldItem)rowItems[rowItems.Count - 1]).ho7Z6qjDO() != 1 && !this.pivotTable.RowFields[fieldPosition].IsCompact())
					{
						if (options.IsTablePart())
						{
							if (options.FirstColumn == 255)
							{
								columnOffsets.Add(this.pivotTable.DataFirstColumn - 1 - this.pivotTable.FirstColumn);
							}
							else
							{
								for (int i2 = columnOffset + (int)options.FirstColumn; i2 <= columnOffset + (int)options.LastColumn; i2++)
								{
									columnOffsets.Add(i2);
								}
							}
						}
						else
						{
							// The offsets run from columnOffset up to, but not including,
							// DataFirstColumn - FirstColumn. For example, columnOffset 1,
							// FirstColumn 2 and DataFirstColumn 5 give offsets 1 and 2, which are
							// columns 3 and 4.
							for (int j = columnOffset; j < this.pivotTable.DataFirstColumn - this.pivotTable.FirstColumn; j++)
							{
								columnOffsets.Add(j);
							}
						}
					}
					else if (fieldPosition != this.pivotTable.RowFields.Count - 1 && this.pivotTable.RowFields[fieldPosition].ShowInOutlineForm)
					{
						if (options.IsTablePart())
						{
							if (options.FirstRow == 255)
							{
								if (options.FirstColumn == 255)
								{
									// Each target row is replaced by the last row of its block,
									// found through FindSpanEnd at this field's level.
									ArrayList spanEnds = new ArrayList();
									for (int k = 0; k < rowTargets.Count; k++)
									{
										spanEnds.Add(this.FindSpanEnd((int)rowTargets[k], fieldPosition, Aspose.Cells.Pivot.PivotFieldType.Row));
									}
									rowTargets = spanEnds;
									columnOffsets.Add(columnOffset);
								}
								else
								{
									for (int l = columnOffset + (int)options.FirstColumn; l <= columnOffset + (int)options.LastColumn; l++)
									{
										columnOffsets.Add(l);
									}
								}
							}
							else
							{
								ArrayList expandedRows = new ArrayList();
								for (int m = 0; m < rowTargets.Count; m++)
								{
									for (int n = (int)options.FirstRow; n <= (int)options.LastRow; n++)
									{
										// Every target row is widened by the inclusive offsets
										// FirstRow..LastRow. For example, target 4 with range
										// 0..2 gives rows 4, 5 and 6.
										expandedRows.Add((int)rowTargets[m] + n);
									}
								}
								rowTargets = expandedRows;
								columnOffsets.Add(columnOffset);
							}
						}
						else
						{
							columnOffsets.Add(columnOffset);
						}
					}
					else
					{
						columnOffsets.Add(columnOffset);
					}
					// Row targets are offsets from DataFirstRow, and column offsets are offsets
					// from FirstColumn.
					for (int row = 0; row < rowTargets.Count; row++)
					{
						for (int column = 0; column < columnOffsets.Count; column++)
						{
							cells.Add(new int[]
							{
								this.pivotTable.DataFirstRow + (int)rowTargets[row],
								this.pivotTable.FirstColumn + (int)columnOffsets[column]
							});
						}
					}
				}
				if (columnItems.Count > 0)
				{
					ArrayList columnTargets = this.SelectSubtotalTargets(columnItems, Aspose.Cells.Pivot.PivotFieldType.Column, options.CollapsedAsSubtotals);
					if (columnTargets.Count == 0)
					{
						return;
					}
					short lastColumnFieldIndex = (short)((PivotAxisItems.PivotFieldItem)columnItems[columnItems.Count - 1]).method_1();
					int columnFieldPosition;
					if (lastColumnFieldIndex == -2)
					{
						columnFieldPosition = this.axisPosition;
					}
					else
					{
						columnFieldPosition = this.pivotTable.BaseFields[(int)lastColumnFieldIndex].Position;
					}
					// The header row offset for a column item is its field position plus one,
					// relative to FirstRow.
					int rowOffset = columnFieldPosition + 1;
					ArrayList rowOffsets = new ArrayList();
					// When ho7Z6qjDO() is not 1, the header rows are covered. Without a table part
					// this spans rowOffset through DataFirstRow - 1 - FirstRow. For example,
					// FirstRow 3, DataFirstRow 7 and position 0 give rows 4, 5 and 6.
					if (((PivotAxisItems.PivotFieldItem)columnItems[columnItems.Count - 1]).ho7Z6qjDO() != 1)
					{
						if (options.IsTablePart())
						{
							if (options.FirstRow == 255)
							{
								// A FirstRow of 255 selects only the row just above DataFirstRow.
								rowOffsets.Add(this.pivotTable.DataFirstRow - 1 - this.pivotTable.FirstRow);
							}
							else
							{
								for (int offset = rowOffset + (int)options.FirstRow; offset <= rowOffset + (int)options.LastRow; offset++)
								{
									rowOffsets.Add(offset);
								}
							}
						}
						else
						{
							for (int offset = rowOffset; offset <= this.pivotTable.DataFirstRow - 1 - this.pivotTable.FirstRow; offset++)
							{
								rowOffsets.Add(offset);
							}
						}
					}
					else if (options.IsTablePart())
					{
						if (options.FirstColumn == 255)
						{
							// Each column target is replaced by the last column of its block,
							// found through FindSpanEnd.
							ArrayList spanEnds = new ArrayList();
							for (int t = 0; t < columnTargets.Count; t++)
							{
								spanEnds.Add(this.FindSpanEnd((int)columnTargets[t], columnFieldPosition, Aspose.Cells.Pivot.PivotFieldType.Column));
							}
							columnTargets = spanEnds;
							rowOffsets.Add(rowOffset);
						}
						else
						{
							// Each column target is widened by the inclusive offsets
							// FirstColumn..LastColumn. For example, target 2 with range 0..1 gives
							// offsets 2 and 3.
							ArrayList expandedColumns = new ArrayList();
							for (int t = 0; t < columnTargets.Count; t++)
							{
								for (int offset = (int)options.FirstColumn; offset <= (int)options.LastColumn; offset++)
								{
									expandedColumns.Add((int)columnTargets[t] + offset);
								}
							}
							columnTargets = expandedColumns;
							rowOffsets.Add(rowOffset);
						}
					}
					else
					{
						rowOffsets.Add(rowOffset);
					}
					// Row offsets are offsets from FirstRow, and column targets are offsets from
					// DataFirstColumn.
					for (int row = 0; row < rowOffsets.Count; row++)
					{
						for (int column = 0; column < columnTargets.Count; column++)
						{
							cells.Add(new int[]
							{
								this.pivotTable.FirstRow + (int)rowOffsets[row],
								this.pivotTable.DataFirstColumn + (int)columnTargets[column]
							});
						}
					}
				}
			}
		}
		/// <summary>
		/// As an example of the scan, levels [0,1,0,1,1] with index 0 and level 0 stop at entry 2
		/// and return 1.
		/// </summary>
		private int FindSpanEnd(int index, int level, Aspose.Cells.Pivot.PivotFieldType fieldType)
		{
			ArrayList spans = null;
			// Row spans come from conditionalFormats and every other field type uses
			// columnFieldRecords. Both lists are read as ItemSpan entries, indexed the same way as
			// the targets.
			if (fieldType == Aspose.Cells.Pivot.PivotFieldType.Row)
			{
				spans = this.conditionalFormats;
			}
			else
			{
				spans = this.columnFieldRecords;
			}
			// The scan moves forward and stops at the first span whose level is at or above the
			// given level (FirstLabelPosition <= level). It returns the index just before that span. If no
			// span qualifies, it returns the last index, so the result is never below index.
			for (int i = index + 1; i < spans.Count; i++)
			{
				PivotItemLines.ItemSpan span = (PivotItemLines.ItemSpan)spans[i];
				if (span.FirstLabelPosition <= level)
				{
					return i - 1;
				}
			}
			return spans.Count - 1;
		}
		/// <summary>
		/// Scans backward from index - 1 and returns the first earlier span with FirstLabelPosition
		/// &lt;= level, or 0 if none qualifies. Unlike FindSpanEnd, it returns the matching span
		/// itself. For example, levels [0,1,0,1,1] with index 4 and level 0 return 2.
		/// </summary>
		private int FindSpanStart(int index, int level, Aspose.Cells.Pivot.PivotFieldType fieldType)
		{
			ArrayList spans = null;
			if (fieldType == Aspose.Cells.Pivot.PivotFieldType.Row)
			{
				spans = this.conditionalFormats;
			}
			else
			{
				spans = this.columnFieldRecords;
			}
			for (int i = index - 1; i >= 0; i--)
			{
				PivotItemLines.ItemSpan span = (PivotItemLines.ItemSpan)spans[i];
				if (span.FirstLabelPosition <= level)
				{
					return i;
				}
			}
			return 0;
		}
		/// <summary>
		/// Adds the data cells picked by the references, as the cross product of row and column
		/// targets.
		/// </summary>
		private void AddDefaultCells(ArrayList references, ArrayList cells, bool subtotal)
		{
			ArrayList rowItems = new ArrayList();
			ArrayList columnItems = new ArrayList();
			ArrayList pageItems = new ArrayList();
			this.DistributeFieldsByAxis(references, rowItems, columnItems, pageItems);
			// null means the axis had no items. An empty list means it had items that matched no
			// target.
			ArrayList rowTargets = null;
			ArrayList columnTargets = null;
			if (rowItems.Count > 0)
			{
				rowTargets = this.SelectSubtotalTargets(rowItems, Aspose.Cells.Pivot.PivotFieldType.Row, subtotal);
			}
			if (columnItems.Count > 0)
			{
				columnTargets = this.SelectSubtotalTargets(columnItems, Aspose.Cells.Pivot.PivotFieldType.Column, subtotal);
			}
			// If neither axis produced targets, every cell from DataFirstRow..LastRow by
			// DataFirstColumn..LastColumn is added, and the method returns.
			if (rowTargets == null && columnTargets == null)
			{
				for (int i = this.pivotTable.DataFirstRow; i <= this.pivotTable.LastRow; i++)
				{
					for (int j = this.pivotTable.DataFirstColumn; j <= this.pivotTable.LastColumn; j++)
					{
						cells.Add(new int[]
						{
							i,
							j
						});
					}
				}
				return;
			}
			// If an axis produced an empty target list and the other axis has none or an empty
			// one, nothing is added.
			if ((rowTargets != null && rowTargets.Count != 0) || (columnTargets != null && columnTargets.Count != 0))
			{
				// An axis without items is filled in: offset 0 when the table has no fields on it,
				// otherwise the indexes from CollectSubtotalIndexes.
				if (rowTargets == null)
				{
					if (this.pivotTable.RowFields.Count == 0)
					{
						rowTargets = new ArrayList();
						rowTargets.Add(0);
					}
					else
					{
						rowTargets = this.CollectSubtotalIndexes(Aspose.Cells.Pivot.PivotFieldType.Row, 2);
					}
				}
				if (columnTargets == null)
				{
					if (this.pivotTable.ColumnFields.Count == 0)
					{
						columnTargets = new ArrayList();
						columnTargets.Add(0);
					}
					else
					{
						columnTargets = this.CollectSubtotalIndexes(Aspose.Cells.Pivot.PivotFieldType.Column, 2);
					}
				}
				// Each pair adds DataFirstRow + row target and DataFirstColumn + column target.
				// For example, rows {0, 2} and columns {1} give two cells.
				for (int k = 0; k < rowTargets.Count; k++)
				{
					for (int l = 0; l < columnTargets.Count; l++)
					{
						cells.Add(new int[]
						{
							this.pivotTable.DataFirstRow + (int)rowTargets[k],
							this.pivotTable.DataFirstColumn + (int)columnTargets[l]
						});
					}
				}
			}
		}
	}
}
