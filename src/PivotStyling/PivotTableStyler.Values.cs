/*
 * Fills a pivot table's body on the worksheet: row and column labels come from the row and column
 * output records, and each value cell aggregates the cache records that match its row line and
 * column line. Subtotal and grand-total columns are built from value cells already written further
 * left in the same row. Ordinary value cells filter cache records by item path and aggregate them
 * with a subtotal's own function or the data field's function. Calculated fields are evaluated by
 * registering the styler on the worksheet collection so that each field reference in the formula
 * calls back into GetValue, and the outer evaluation state is saved and restored around nested
 * calls. Separate methods pick which line indexes a list of pivot field items selects, and sort
 * field items by axis position.
 */
using Aspose.Cells;
using Aspose.Cells.Pivot;
using System;
using System.Collections;
using PivotItemLines;
using PivotAxisItems;
namespace PivotStyling
{
	internal partial class PivotTableStyler
	{
		/// <summary>
		/// Returns the indexes of the lines that the field items select. A mode is first chosen
		/// from the last item. Mode 0 keeps only lines of Kind 0, mode 1 keeps lines that are not
		/// Kind 0, grand or blank, and mode 3 keeps everything except grand lines on the row axis.
		/// Each item then removes the lines it does not match. In one case the last item is removed
		/// from the caller's fieldItems.
		/// </summary>
		private ArrayList SelectSubtotalTargets(ArrayList fieldItems, PivotFieldType fieldType, bool outlineOnly)
		{
			// Mode stays 0, so only lines of Kind 0 are kept, unless one of the branches below
			// raises it.
			byte mode = 0;
			bool matchDataIndex = false;
			int dataIndex = 0;
			if (!Resources2.FeatureFlags.iew(17212))
			{
				// fieldItems must hold at least one item, because its last element is read here
				// without a check.
				PivotFieldItem lastItem = (PivotFieldItem)fieldItems[fieldItems.Count - 1];
				// When ho7Z6qjDO of the last item is above 1, SHJIextc9 decides between mode 3 and
				// mode 1.
				if (lastItem.ho7Z6qjDO() > 1)
				{
					if (lastItem.SHJIextc9)
					{
						mode = 3;
					}
					else
					{
						mode = 1;
					}
				}
				else if ((short)lastItem.method_1() == -2 && fieldItems.Count >= 2 && ((PivotFieldItem)fieldItems[fieldItems.Count - 2]).ho7Z6qjDO() > 1)
				{
					// Reached when the last item's method_1 is -2 and the item before it has
					// ho7Z6qjDO above 1. That earlier item's SHJIextc9 then decides the mode.
					if (((PivotFieldItem)fieldItems[fieldItems.Count - 2]).SHJIextc9)
					{
						mode = 3;
					}
					else
					{
						mode = 1;
						// In mode 1, the last item's first FV3KOagYu value becomes the data index
						// that every line must match. The item is then removed, so the loop below
						// treats the item before it as the last one.
						if (lastItem.FV3KOagYu.Count > 0)
						{
							matchDataIndex = true;
							dataIndex = (int)lastItem.FV3KOagYu[0];
							fieldItems.RemoveAt(fieldItems.Count - 1);
						}
					}
				}
				else if (fieldType == PivotFieldType.Row && fieldItems.Count < pivotTable.RowFields.Count)
				{
					// A base index of -2 has no base field, so its position is axisPosition. Mode
					// 3 also needs a real base field placed before the last row position and shown
					// in outline form. For example, with 3 row fields, an outline field at
					// position 1 gives mode 3 (1 < 2), while one at position 2 leaves mode 0.
					int baseIndex = (short)lastItem.method_1();
					int position;
					if (baseIndex == -2)
					{
						position = axisPosition;
					}
					else
					{
						position = pivotTable.BaseFields[baseIndex].Position;
					}
					if (baseIndex >= 0 && position < pivotTable.RowFields.Count - 1 && pivotTable.BaseFields[baseIndex].ShowInOutlineForm)
					{
						mode = 3;
					}
				}
			}
			// If no line fits the mode, the empty list is returned without running the item
			// checks.
			ArrayList arrayList = CollectSubtotalIndexes(fieldType, mode);
			if (arrayList.Count == 0)
			{
				return arrayList;
			}
			// Every item narrows arrayList in place. Only the final item is checked with isLast
			// set, which applies the exact-depth rule in mode 3.
			for (int i = 0; i < fieldItems.Count; i++)
			{
				if (i == fieldItems.Count - 1)
				{
					RemoveMatchingIndexes((PivotFieldItem)fieldItems[i], arrayList, fieldType, true, mode, matchDataIndex, dataIndex);
				}
				else
				{
					RemoveMatchingIndexes((PivotFieldItem)fieldItems[i], arrayList, fieldType, false, mode, matchDataIndex, dataIndex);
				}
			}
			// In mode 3, when the last item's field is in outline form with subtotals at the
			// bottom, the result narrows further. outlineOnly keeps lines that are not Kind 0,
			// grand or blank; otherwise only Kind 0 lines are kept. If this narrowing leaves
			// nothing, the wider list is returned unchanged.
			if (mode == 3)
			{
				// This reads the last item after any removal above, so it is the same item the
				// loop checked as last.
				short lastIndex = (short)((PivotFieldItem)fieldItems[fieldItems.Count - 1]).method_1();
				if (lastIndex != -2 && pivotTable.BaseFields[lastIndex].ShowInOutlineForm && !pivotTable.BaseFields[lastIndex].ShowSubtotalAtTop)
				{
					ArrayList arrayList2 = new ArrayList();
					for (int j = 0; j < arrayList.Count; j++)
					{
						// Lines are looked up in conditionalFormats here, for both field types.
						ItemSpan span = (ItemSpan)conditionalFormats[(int)arrayList[j]];
						if (outlineOnly)
						{
							if (span.Kind != 0 && span.Kind != PatternKinds.PivotItemKind.Grand && span.Kind != PatternKinds.PivotItemKind.Blank)
							{
								arrayList2.Add(arrayList[j]);
							}
						}
						else if (span.Kind == 0)
						{
							arrayList2.Add(arrayList[j]);
						}
					}
					if (arrayList2.Count > 0)
					{
						arrayList = arrayList2;
					}
				}
			}
			return arrayList;
		}

		/// <summary>
		/// Removes from indexes every line that the item does not select. Removals are first
		/// collected into arrayList and applied at the end, so the scan over indexes is not
		/// disturbed while it runs.
		/// </summary>
		private void RemoveMatchingIndexes(PivotFieldItem item, ArrayList indexes, PivotFieldType fieldType, bool isLast, byte mode, bool matchDataIndex, int dataIndex)
		{
			if (Resources2.FeatureFlags.iew(17216))
			{
				return;
			}
			ArrayList arrayList = new ArrayList();
			if (item.FV3KOagYu.Count > 0)
			{
				for (int i = 0; i < indexes.Count; i++)
				{
					bool flag = true;
					ItemSpan span;
					if (fieldType == PivotFieldType.Row)
					{
						span = (ItemSpan)conditionalFormats[(int)indexes[i]];
					}
					else
					{
						span = (ItemSpan)columnFieldRecords[(int)indexes[i]];
					}
					short baseIndex = (short)item.method_1();
					int position;
					// Base indexes -2 and 254 have no base field; their position is axisPosition,
					// and they are matched against the line's data field index instead of an item.
					if (baseIndex != -2 && baseIndex != 254)
					{
						position = pivotTable.BaseFields[baseIndex].Position;
					}
					else
					{
						position = axisPosition;
					}
					// The checks run in order, and the first that applies removes the line. For
					// example, with the item's field at position 1 and span.EndPosition 3, the
					// last item in mode 3 removes the line (1 != 2). Any other item goes on to
					// compare its FV3KOagYu values with span.ItemIndexes[1].
					if (matchDataIndex && span.GetDataFieldIndex() != dataIndex)
					{
						flag = true;
					}
					else if (isLast && mode == 3 && position != span.EndPosition - 1)
					{
						flag = true;
					}
					else if (position > span.EndPosition - 1)
					{
						flag = true;
					}
					else
					{
						for (int j = 0; j < item.FV3KOagYu.Count; j++)
						{
							if (baseIndex != -2 && baseIndex != 254)
							{
								if (span.ItemIndexes[position] == (int)item.FV3KOagYu[j])
								{
									flag = false;
									break;
								}
							}
							else if (span.GetDataFieldIndex() == (int)item.FV3KOagYu[j])
							{
								flag = false;
								break;
							}
						}
					}
					if (flag)
					{
						arrayList.Add(indexes[i]);
					}
				}
			}
			// When bjsOixt0J is set, every line that is not a subtotal is also removed, whatever
			// the matching above decided. An index collected twice is harmless, because the second
			// Remove finds no match and does nothing.
			if (item.bjsOixt0J)
			{
				for (int k = 0; k < indexes.Count; k++)
				{
					int index = (int)indexes[k];
					ItemSpan span2;
					if (fieldType == PivotFieldType.Row)
					{
						span2 = (ItemSpan)conditionalFormats[index];
					}
					else
					{
						span2 = (ItemSpan)columnFieldRecords[index];
					}
					if (!span2.IsSubtotal())
					{
						arrayList.Add(index);
					}
				}
			}
			for (int l = 0; l < arrayList.Count; l++)
			{
				indexes.Remove(arrayList[l]);
			}
		}

		/// <summary>
		/// Lists line indexes whose Kind fits the mode. For example, row lines of kinds [0,
		/// subtotal, Grand] give [1] in mode 1, [0] in mode 0 and [0, 1] in mode 3. Any other mode
		/// keeps all lines.
		/// </summary>
		private ArrayList CollectSubtotalIndexes(PivotFieldType fieldType, byte mode)
		{
			ArrayList arrayList = null;
			bool rowAxis = true;
			if (!Resources2.FeatureFlags.iew(17220))
			{
				arrayList = new ArrayList();
				rowAxis = fieldType == PivotFieldType.Row;
			}
			if (rowAxis)
			{
				for (int i = 0; i < conditionalFormats.Count; i++)
				{
					ItemSpan span = (ItemSpan)conditionalFormats[i];
					if (mode == 1)
					{
						if (span.Kind == 0 || span.Kind == PatternKinds.PivotItemKind.Grand || span.Kind == PatternKinds.PivotItemKind.Blank)
						{
							continue;
						}
					}
					else if (mode == 0)
					{
						if (span.Kind != 0)
						{
							continue;
						}
					}
					else if (mode == 3 && span.Kind == PatternKinds.PivotItemKind.Grand)
					{
						continue;
					}
					arrayList.Add(i);
				}
			}
			else if (fieldType == PivotFieldType.Column)
			{
				// Column lines are filtered only for modes 1 and 0, so mode 3 keeps every column
				// line, grand totals included.
				for (int j = 0; j < columnFieldRecords.Count; j++)
				{
					ItemSpan span2 = (ItemSpan)columnFieldRecords[j];
					if (mode == 1)
					{
						if (span2.Kind == 0 || span2.Kind == PatternKinds.PivotItemKind.Grand || span2.Kind == PatternKinds.PivotItemKind.Blank)
						{
							continue;
						}
					}
					else if (mode == 0 && span2.Kind != 0)
					{
						continue;
					}
					arrayList.Add(j);
				}
			}
			return arrayList;
		}

		/// <summary>
		/// Sorts each item into rowFields, columnFields or pageFields according to its base field's
		/// axis, keeping each list ordered by position. Items without a base field (-2 or 254) go
		/// to the list for axis H0LZVjELon at axisPosition. If that axis is neither row nor column,
		/// they are not added to any list.
		/// </summary>
		private void DistributeFieldsByAxis(ArrayList fieldItems, ArrayList rowFields, ArrayList columnFields, ArrayList pageFields)
		{
			if (!Resources2.FeatureFlags.iew(17224))
			{
				return;
			}
			for (int i = 0; i < fieldItems.Count; i++)
			{
				PivotFieldItem item = (PivotFieldItem)fieldItems[i];
				short baseIndex = (short)item.method_1();
				if (baseIndex != -2 && baseIndex != 254)
				{
					PivotFieldType type = pivotTable.BaseFields[baseIndex].Axis;
					if (type == PivotFieldType.Row)
					{
						InsertFieldSorted(pivotTable.BaseFields[baseIndex].Position, item, rowFields);
					}
					else if (type == PivotFieldType.Column)
					{
						InsertFieldSorted(pivotTable.BaseFields[baseIndex].Position, item, columnFields);
					}
					else if (type == PivotFieldType.Page)
					{
						InsertFieldSorted(pivotTable.BaseFields[baseIndex].Position, item, pageFields);
					}
				}
				else if (H0LZVjELon == PivotFieldType.Row)
				{
					InsertFieldSorted(axisPosition, item, rowFields);
				}
				else if (H0LZVjELon == PivotFieldType.Column)
				{
					InsertFieldSorted(axisPosition, item, columnFields);
				}
			}
		}

		/// <summary>
		/// Inserts the item before the first entry with a greater position, so an entry with an
		/// equal position stays ahead of the new item. For example, positions [0, 2] plus an item
		/// at 1 give [0, 1, 2], and an item at 2 is appended to give [0, 2, 2].
		/// </summary>
		private void InsertFieldSorted(int position, PivotFieldItem item, ArrayList list)
		{
			if (Resources2.FeatureFlags.iew(17228))
			{
				return;
			}
			bool inserted = false;
			for (int i = 0; i < list.Count; i++)
			{
				PivotFieldItem current = (PivotFieldItem)list[i];
				int currentPosition;
				short baseIndex = (short)current.method_1();
				if (baseIndex != -2 && baseIndex != 254)
				{
					currentPosition = pivotTable.BaseFields[baseIndex].Position;
				}
				else
				{
					currentPosition = axisPosition;
				}
				// The comparison is strict, so ties keep their insertion order.
				if (position < currentPosition)
				{
					list.Insert(i, item);
					inserted = true;
					break;
				}
			}
			if (!inserted)
			{
				list.Add(item);
			}
		}

		/// <summary>
		/// Null becomes a resource string. A DateTime is unboxed and returned as the same value.
		/// Every other value passes through as it is.
		/// </summary>
		private object NormalizeCellValue(object value)
		{
			if (value == null)
			{
				return Resources2.FeatureFlags.IUuZohKNx(381432);
			}
			if (value is DateTime)
			{
				return (DateTime)value;
			}
			return value;
		}

		/// <summary>
		/// Writes one worksheet row per line in rowOutputRecords, starting at row, and places the
		/// field at position p in column + p. Plain lines write every item from FirstLabelPosition
		/// up to EndPosition - 1; at axisPosition they write the data field's name instead, when
		/// data fields are on this axis.
		/// </summary>
		private void WriteRowRecords(int row, int column)
		{
			if (Resources2.FeatureFlags.iew(17232))
			{
				return;
			}
			for (int i = 0; i < rowOutputRecords.Count; i++)
			{
				ItemSpan span = (ItemSpan)rowOutputRecords[i];
				// Blank lines still use up their row offset i but write nothing.
				if (span.Kind != PatternKinds.PivotItemKind.Blank)
				{
					int field = span.FirstLabelPosition;
					if (span.HasDataFieldsOnAxis())
					{
						if (span.IsSubtotal())
						{
							PivotItem pivotItem = pivotTable.RowFields[field].PivotItems[span.ItemIndexes[field]];
							// A subtotal whose field lies before the data pseudo-field is labelled
							// with the item value, a resource separator and the data field's name.
							// Otherwise it uses the span's subtotal caption.
							if (span.FirstLabelPosition < axisPosition)
							{
								int dataIndex = span.GetDataFieldIndex();
								cells.aju(row + i, column + field, false).PutValue(string.Concat(NormalizeCellValue(pivotItem.Value), Resources2.FeatureFlags.IUuZohKNx(381450), pivotTable.DataFields[dataIndex].DisplayName));
							}
							else
							{
								cells.aju(row + i, column + field, false).PutValue(string.Concat(NormalizeCellValue(pivotItem.Value), span.GetSubtotalCaption()));
							}
						}
						else if (span.IsGrandTotal())
						{
							cells.aju(row + i, column, false).PutValue(pivotTable.GrandTotalName);
						}
						else
						{
							field = span.FirstLabelPosition;
							for (; field < span.EndPosition; field++)
							{
								if (field == axisPosition)
								{
									int dataIndex2 = span.GetDataFieldIndex();
									cells.aju(row + i, column + field, false).PutValue(pivotTable.DataFields[dataIndex2].DisplayName);
								}
								else
								{
									int itemIndex = span.ItemIndexes[field];
									PivotItem pivotItem2 = pivotTable.RowFields[field].PivotItems[itemIndex];
									cells.aju(row + i, column + field, false).PutValue(NormalizeCellValue(pivotItem2.Value));
								}
							}
						}
					}
					else if (span.IsSubtotal())
					{
						PivotItem pivotItem3 = pivotTable.RowFields[field].PivotItems[span.ItemIndexes[field]];
						cells.aju(row + i, column + field, false).PutValue(string.Concat(NormalizeCellValue(pivotItem3.Value), span.GetSubtotalCaption()));
					}
					else if (span.IsGrandTotal())
					{
						cells.aju(row + i, column + field, false).PutValue(pivotTable.GrandTotalName);
					}
					else
					{
						field = span.FirstLabelPosition;
						for (; field < span.EndPosition; field++)
						{
							int itemIndex2 = span.ItemIndexes[field];
							PivotItem pivotItem4 = pivotTable.RowFields[field].PivotItems[itemIndex2];
							object obj = NormalizeCellValue(pivotItem4.Value);
							// When the previous row field is both outline and compact, the label
							// moves one column left into the parent's column. Only DateTime values
							// get a new Style with Number 14, so other values keep their cell's
							// style.
							if (field > 0 && pivotTable.RowFields[field - 1].ShowInOutlineForm && pivotTable.RowFields[field - 1].ShowCompact)
							{
								Cell cell = cells.aju(row + i, column + field - 1, false);
								cell.PutValue(obj);
								if (obj is DateTime)
								{
									Style style = new Style();
									style.Number = 14;
									cell.SetStyle(style);
								}
							}
							else
							{
								cells.aju(row + i, column + field, false).PutValue(obj);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Column labels run downward: line j in columnOutputRecords uses column column + j, and
		/// the field at position p uses row row + p.
		/// </summary>
		private void WriteColumnRecords(int row, int column)
		{
			if (!Resources2.FeatureFlags.iew(17236))
			{
				return;
			}
			// Without data field headers, only the data field names are written across one row. If
			// there are no data fields, a single resource string is written in the first cell.
			if (!ShowDataFieldHeaders)
			{
				if (pivotTable.DataFields.Count == 0)
				{
					cells.aju(row, column, false).PutValue(Resources2.FeatureFlags.IUuZohKNx(381456));
					return;
				}
				int count = pivotTable.DataFields.Count;
				for (int i = 0; i < count; i++)
				{
					cells.aju(row, column + i, false).PutValue(pivotTable.DataFields[i].DisplayName);
				}
				return;
			}
			for (int j = 0; j < columnOutputRecords.Count; j++)
			{
				ItemSpan span = (ItemSpan)columnOutputRecords[j];
				int field = span.FirstLabelPosition;
				if (span.HasDataFieldsOnAxis())
				{
					if (span.IsSubtotal())
					{
						PivotItem pivotItem = pivotTable.ColumnFields[field].PivotItems[span.ItemIndexes[field]];
						if (span.FirstLabelPosition < axisPosition)
						{
							int dataIndex = span.GetDataFieldIndex();
							cells.aju(row + field, column + j, false).PutValue(string.Concat(NormalizeCellValue(pivotItem.Value), Resources2.FeatureFlags.IUuZohKNx(381470), pivotTable.DataFields[dataIndex].DisplayName));
						}
						else
						{
							cells.aju(row + field, column + j, false).PutValue(string.Concat(NormalizeCellValue(pivotItem.Value), span.GetSubtotalCaption()));
						}
					}
					else if (span.IsGrandTotal())
					{
						// A grand total without DataField shows GrandTotalName. Otherwise it shows
						// a resource prefix followed by the name of the line's data field.
						if (pivotTable.DataField == null)
						{
							cells.aju(row, column + j, false).PutValue(pivotTable.GrandTotalName);
						}
						else
						{
							cells.aju(row, column + j, false).PutValue(Resources2.FeatureFlags.IUuZohKNx(381476) + pivotTable.DataFields[span.GetDataFieldIndex()].DisplayName);
						}
					}
					else
					{
						field = span.FirstLabelPosition;
						for (; field < span.EndPosition; field++)
						{
							if (field == axisPosition)
							{
								int dataIndex2 = span.GetDataFieldIndex();
								cells.aju(row + field, column + j, false).PutValue(pivotTable.DataFields[dataIndex2].DisplayName);
							}
							else
							{
								int itemIndex = span.ItemIndexes[field];
								PivotItem pivotItem2 = pivotTable.ColumnFields[field].PivotItems[itemIndex];
								cells.aju(row + field, column + j, false).PutValue(NormalizeCellValue(pivotItem2.Value));
							}
						}
					}
				}
				else if (span.IsSubtotal())
				{
					PivotItem pivotItem3 = pivotTable.ColumnFields[field].PivotItems[span.ItemIndexes[field]];
					cells.aju(row + field, column + j, false).PutValue(string.Concat(NormalizeCellValue(pivotItem3.Value), span.GetSubtotalCaption()));
				}
				else if (span.IsGrandTotal())
				{
					cells.aju(row + field, column + j, false).PutValue(pivotTable.GrandTotalName);
				}
				else
				{
					field = span.FirstLabelPosition;
					for (; field < span.EndPosition; field++)
					{
						int itemIndex2 = span.ItemIndexes[field];
						PivotItem pivotItem4 = pivotTable.ColumnFields[field].PivotItems[itemIndex2];
						cells.aju(row + field, column + j, false).PutValue(NormalizeCellValue(pivotItem4.Value));
					}
				}
			}
		}

		/// <summary>
		/// True if any item on the span's path is collapsed. For subtotal spans, it is also true if
		/// any deeper level has an expand flag set, starting at the index FirstLabelPosition + EndPosition.
		/// </summary>
		private bool HasCollapsedChildren(ItemSpan span, PivotFieldCollection fields)
		{
			// When the flagged branch is skipped, start stays 0 and the whole of rowExpandFlags is
			// scanned.
			int start = 0;
			if (!Resources2.FeatureFlags.iew(17240))
			{
				PivotItem pivotItem = null;
				for (int i = span.FirstLabelPosition; i < span.EndPosition; i++)
				{
					pivotItem = fields[i].PivotItems[span.ItemIndexes[i]];
					if (pivotItem.DetailsCollapsed())
					{
						return true;
					}
				}
				if (span.Kind == 0)
				{
					return false;
				}
				// Column fields check columnExpandFlags and return here. Row fields fall through
				// to rowExpandFlags from the same start; for example, FirstLabelPosition 1 and
				// EndPosition 2 start the scan at index 3.
				if (fields.Type != PivotFieldType.Row)
				{
					for (int j = span.FirstLabelPosition + span.EndPosition; j < columnExpandFlags.Length; j++)
					{
						if (columnExpandFlags[j])
						{
							return true;
						}
					}
					return false;
				}
				// Only row fields with a subtotal span reach this line.
				start = span.FirstLabelPosition + span.EndPosition;
			}
			for (int k = start; k < rowExpandFlags.Length; k++)
			{
				if (rowExpandFlags[k])
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Uses the row line's data index first, then the column line's, and otherwise the first
		/// data field. It returns null only when the table has no data fields.
		/// </summary>
		private PivotField GetDataFieldFor(ItemSpan rowSpan, ItemSpan columnSpan)
		{
			if (pivotTable.DataFields != null && pivotTable.DataFields.Count != 0)
			{
				if (rowSpan != null && rowSpan.HasDataFieldsOnAxis())
				{
					return pivotTable.DataFields[rowSpan.GetDataFieldIndex()];
				}
				if (columnSpan != null && columnSpan.HasDataFieldsOnAxis())
				{
					return pivotTable.DataFields[columnSpan.GetDataFieldIndex()];
				}
				return pivotTable.DataFields[0];
			}
			return null;
		}

		/// <summary>
		/// Fills the value cells of one row for rowSpan. Grand-total and subtotal columns are
		/// combined from cells already written to their left in this row. Collapsed columns total
		/// every record under the collapsed item. Other columns aggregate the records that match
		/// both lines. With no column lines, a single cell at column gets the aggregate over
		/// source.
		/// </summary>
		private void WriteSubtotals(int row, int column, ItemSpan rowSpan, ArrayList source)
		{
			if (!Resources2.FeatureFlags.iew(17244))
			{
				return;
			}
			if (rowSpan != null && HasCollapsedChildren(rowSpan, pivotTable.RowFields))
			{
				return;
			}
			PivotFieldCollection field = pivotTable.ColumnFields;
			if (rowSpan != null)
			{
				if (rowSpan.Kind == PatternKinds.PivotItemKind.Blank)
				{
					return;
				}
				// A plain row line is skipped if its path stops before the last item index and it
				// does not start at the last one. Only the deepest lines and subtotals get values
				// here.
				if (rowSpan.Kind == 0 && rowSpan.EndPosition < rowSpan.ItemIndexes.Length && rowSpan.FirstLabelPosition != rowSpan.ItemIndexes.Length - 1)
				{
					return;
				}
				// From here, source holds only the records that match rowSpan's path.
				source = GetLineRecords(source, rowSpan, H0LZVjELon == PivotFieldType.Row, pivotTable.RowFields);
			}
			if (columnOutputRecords != null && columnOutputRecords.Count != 0)
			{
				for (int i = 0; i < columnOutputRecords.Count; i++)
				{
					ItemSpan span = (ItemSpan)columnOutputRecords[i];
					if (span.IsGrandTotal())
					{
						ArrayList arrayList = new ArrayList();
						string text = null;
						int count = 0;
						// Scans leftward. With auto subtotals on the first column field, it
						// combines level-0 subtotal cells; otherwise it combines every cell that
						// is not a subtotal. Missing cells and cells where Fb6NJxSMhk is true are
						// skipped. The first cell that AddCellValue rejects ends the scan, and its
						// StringValue is written unchanged.
						if (field.Count > 0 && field[0].IsAutoSubtotals)
						{
							for (int j = i - 1; j >= 0; j--)
							{
								ItemSpan previous = (ItemSpan)columnOutputRecords[j];
								if (previous.IsSubtotal() && previous.FirstLabelPosition == 0)
								{
									Cell cell = cells.CheckCell(row, column + j);
									if (cell != null && !cell.Fb6NJxSMhk() && !SubtotalCollector.AddCellValue(arrayList, cell, ref count))
									{
										text = cell.StringValue;
										break;
									}
								}
							}
						}
						else
						{
							for (int k = i - 1; k >= 0; k--)
							{
								ItemSpan previous2 = (ItemSpan)columnOutputRecords[k];
								if (!previous2.IsSubtotal())
								{
									Cell cell2 = cells.CheckCell(row, column + k);
									if (cell2 != null && !cell2.Fb6NJxSMhk() && !SubtotalCollector.AddCellValue(arrayList, cell2, ref count))
									{
										text = cell2.StringValue;
										break;
									}
								}
							}
						}
						// A rejected cell's text takes priority over any aggregate of the values
						// collected before it.
						if (text != null)
						{
							cells.aju(row, column + i, false).PutValue(text);
						}
						else
						{
							cells.aju(row, column + i, false).PutValue(AggregateCalculator.Calculate(GetDataFieldFor(rowSpan, span).Function, count, arrayList, false));
						}
					}
					else if (span.IsSubtotal())
					{
						ArrayList arrayList2 = new ArrayList();
						string text2 = null;
						int count2 = 0;
						int fieldIndex = span.FirstLabelPosition;
						bool flag = true;
						// When the next column field has auto subtotals, the cell combines earlier
						// subtotal cells whose items match at positions 0 to fieldIndex. For
						// example, with fieldIndex 0 and item 2, it takes columns whose
						// ItemIndexes[0] is 2.
						if (fieldIndex != field.Count - 1 && field[fieldIndex + 1].IsAutoSubtotals)
						{
							for (int l = i - 1; l >= 0; l--)
							{
								ItemSpan previous3 = (ItemSpan)columnOutputRecords[l];
								if (previous3.IsSubtotal())
								{
									flag = true;
									for (int n = 0; n <= fieldIndex; n++)
									{
										if (span.ItemIndexes[n] != previous3.ItemIndexes[n])
										{
											flag = false;
											break;
										}
									}
									if (flag)
									{
										Cell cell3 = cells.CheckCell(row, column + l);
										if (cell3 != null && !cell3.Fb6NJxSMhk() && !SubtotalCollector.AddCellValue(arrayList2, cell3, ref count2))
										{
											text2 = cell3.StringValue;
											break;
										}
									}
								}
							}
						}
						else
						{
							// Otherwise it walks left over plain cells only, stops at the nearest
							// subtotal, and combines the cells whose path matches up to
							// fieldIndex.
							for (int m = i - 1; m >= 0; m--)
							{
								ItemSpan previous4 = (ItemSpan)columnOutputRecords[m];
								if (previous4.IsSubtotal())
								{
									break;
								}
								flag = true;
								for (int n2 = 0; n2 <= fieldIndex; n2++)
								{
									if (span.ItemIndexes[n2] != previous4.ItemIndexes[n2])
									{
										flag = false;
										break;
									}
								}
								if (flag)
								{
									Cell cell4 = cells.CheckCell(row, column + m);
									if (cell4 != null && !cell4.Fb6NJxSMhk() && !SubtotalCollector.AddCellValue(arrayList2, cell4, ref count2))
									{
										text2 = cell4.StringValue;
										break;
									}
								}
							}
						}
						if (text2 != null)
						{
							cells.aju(row, column + i, false).PutValue(text2);
						}
						else
						{
							cells.aju(row, column + i, false).PutValue(AggregateCalculator.Calculate(GetDataFieldFor(rowSpan, span).Function, count2, arrayList2, false));
						}
					}
					else if (HasCollapsedChildren(span, pivotTable.ColumnFields))
					{
						// The records are matched only down to the collapsed item, so this cell
						// totals everything beneath it.
						ArrayList arrayList3 = GetCollapsedLineRecords(source, span, H0LZVjELon == PivotFieldType.Column, pivotTable.ColumnFields);
						cells.aju(row, column + i, false).PutValue(AggregateDataField(arrayList3, true, rowSpan, span));
					}
					else
					{
						// Ordinary columns use the data field's function unless one of the lines
						// names a subtotal function; see AggregateValues.
						ArrayList arrayList4 = GetLineRecords(source, span, H0LZVjELon == PivotFieldType.Column, pivotTable.ColumnFields);
						object obj = AggregateValues(null, null, arrayList4, true, GetDataFieldFor(rowSpan, span), 0, null);
						obj = ReplaceErrorValue(obj);
						cells.aju(row, column + i, false).PutValue(obj);
					}
				}
				return;
			}
			// Reached only when there are no column lines, so the whole row is one cell.
			object obj2 = AggregateValues(null, null, source, true, GetDataFieldFor(rowSpan, null), 0, null);
			obj2 = ReplaceErrorValue(obj2);
			cells.aju(row, column, false).PutValue(obj2);
		}

		/// <summary>
		/// Writes the value cells of one row. When source is null, records come from
		/// BaseItemIndexes: per column when there is no row line, or for a plain row line whose
		/// last field shows subtotals at the top. Other row lines with a null source write nothing.
		/// </summary>
		private void WriteDataValues(int row, int column, ItemSpan rowSpan, ArrayList source)
		{
			if (Resources2.FeatureFlags.iew(17248))
			{
				return;
			}
			// ColumnCount is set to this row's offset from DataFirstRow before any early return.
			ColumnCount = row - pivotTable.DataFirstRow;
			PivotField pivotField = null;
			ArrayList list = null;
			if (rowSpan != null)
			{
				if (rowSpan.Kind == PatternKinds.PivotItemKind.Blank)
				{
					return;
				}
				if (source == null)
				{
					if (!rowSpan.IsSubtotal() && rowSpan.GetLastPosition() < pivotTable.RowFields.Count && pivotTable.RowFields[rowSpan.GetLastPosition()].ShowSubtotalAtTop)
					{
						source = GetLineRecords(BaseItemIndexes, rowSpan, H0LZVjELon == PivotFieldType.Row, pivotTable.RowFields);
					}
					else
					{
						return;
					}
				}
			}
			if (columnOutputRecords != null && columnOutputRecords.Count != 0)
			{
				for (int i = 0; i < columnOutputRecords.Count; i++)
				{
					ItemSpan span = (ItemSpan)columnOutputRecords[i];
					pivotField = GetDataFieldFor(rowSpan, span);
					if (pivotField != null)
					{
						// With no row records, each column filters BaseItemIndexes by its own line
						// only.
						if (source == null)
						{
							list = GetLineRecords(BaseItemIndexes, span, H0LZVjELon == PivotFieldType.Column, pivotTable.ColumnFields);
						}
						else
						{
							list = GetLineRecords(source, span, H0LZVjELon == PivotFieldType.Column, pivotTable.ColumnFields);
						}
						object obj = AggregateValues(null, null, list, true, pivotField, i, span);
						obj = ReplaceErrorValue(obj);
						cells.aju(row, column + i, false).PutValue(obj);
					}
				}
				return;
			}
			pivotField = GetDataFieldFor(rowSpan, null);
			if (pivotField != null)
			{
				object obj2 = AggregateValues(null, null, source, true, pivotField, 0, null);
				obj2 = ReplaceErrorValue(obj2);
				cells.aju(row, column, false).PutValue(obj2);
			}
		}

		/// <summary>
		/// Changes a value only when it equals a resource string and the table displays an error
		/// string. The value then becomes ErrorString, or the integer 0 when ErrorString equals a
		/// second resource string.
		/// </summary>
		private object ReplaceErrorValue(object value)
		{
			if (value != null && value.Equals(Resources2.FeatureFlags.IUuZohKNx(381492)) && pivotTable.DisplayErrorString)
			{
				if (pivotTable.ErrorString.Equals(Resources2.FeatureFlags.IUuZohKNx(381510)))
				{
					return 0;
				}
				return pivotTable.ErrorString;
			}
			return value;
		}

		/// <summary>
		/// rawRowPaths stores a clone of the path, so later writes to the caller's array do not
		/// change the stored copy. The dataItems span is also given the dataItems list itself.
		/// </summary>
		private void AddRowPath(int[] path)
		{
			rawRowPaths.Add(path.Clone());
			columnItems.Add(new ItemSpan(path));
			dataItems.Add(new ItemSpan(path, dataItems));
		}

		/// <summary>
		/// Same as AddRowPath, except the columnItems span is built with children and true.
		/// </summary>
		private void AddRowPathWithChildren(int[] path, ArrayList children)
		{
			rawRowPaths.Add(path.Clone());
			columnItems.Add(new ItemSpan(path, children, true));
			dataItems.Add(new ItemSpan(path, dataItems));
		}

		/// <summary>
		/// The source records among source that belong to a row or column line: those whose items
		/// match the line's item at every field position of its path. The position of the data
		/// pseudo-field, when it lies on this axis, names a data field and no item, and is not
		/// matched. A grand total line takes every record, a blank line none.
		/// </summary>
		private ArrayList GetLineRecords(ArrayList source, ItemSpan span, bool dataOnAxis, PivotFieldCollection fields)
		{
			return FilterRecords(source, span, dataOnAxis, fields, span == null ? 0 : span.EndPosition);
		}

		/// <summary>
		/// Like GetLineRecords, for a line whose path holds a collapsed item: the records are matched only
		/// down to that item, so the line totals every record under it.
		/// </summary>
		private ArrayList GetCollapsedLineRecords(ArrayList source, ItemSpan span, bool dataOnAxis, PivotFieldCollection fields)
		{
			// The depth is cut at the first collapsed item. For example, with EndPosition 3 and
			// the item at position 1 collapsed, depth becomes 2, and records are matched on
			// positions 0 and 1 only. Out-of-range positions and item indexes are skipped here.
			int depth = span == null ? 0 : span.EndPosition;
			for (int i = span == null ? 0 : span.FirstLabelPosition; i < depth; i++)
			{
				if (dataOnAxis && i == axisPosition)
					continue;
				int item = span.ItemIndexes[i];
				if (i < fields.Count && item >= 0 && item < fields[i].PivotItems.Count && fields[i].PivotItems[item].DetailsCollapsed())
				{
					depth = i + 1;
					break;
				}
			}
			return FilterRecords(source, span, dataOnAxis, fields, depth);
		}

		/// <summary>
		/// Keeps the source records whose items match the span's path below depth, in their
		/// original order. A null source gives an empty list. Positions whose item index is out of
		/// range are skipped rather than treated as mismatches. When there is no cache, any record
		/// that reaches a checked position is not added.
		/// </summary>
		private ArrayList FilterRecords(ArrayList source, ItemSpan span, bool dataOnAxis, PivotFieldCollection fields, int depth)
		{
			ArrayList records = new ArrayList();
			if (source == null)
				return records;
			if (span != null && span.Kind == PatternKinds.PivotItemKind.Blank)
				return records;
			if (span == null || span.Kind == PatternKinds.PivotItemKind.Grand)
			{
				records.AddRange(source);
				return records;
			}
			Pivot.Cache.PivotTableData cache = pivotTable.CacheData;
			for (int r = 0; r < source.Count; r++)
			{
				int record = (int)source[r];
				bool match = true;
				for (int i = 0; i < depth && i < span.ItemIndexes.Length && i < fields.Count && match; i++)
				{
					if (dataOnAxis && i == axisPosition)
						continue;
					PivotField field = fields[i];
					int item = span.ItemIndexes[i];
					if (item < 0 || item >= field.PivotItems.Count)
						continue;
					// The match uses the pivot item's Index in the source field, not its place in
					// PivotItems.
					match = cache != null && cache.RecordHasItem(record, field.SourceFieldIndex, field.PivotItems[item].Index);
				}
				if (match)
					records.Add(record);
			}
			return records;
		}

		/// <summary>
		/// The aggregate of a data field over source records, its error value replaced as the
		/// table shows errors.
		/// </summary>
		private object AggregateDataField(ArrayList records, bool isSourceData, ItemSpan rowSpan, ItemSpan columnSpan)
		{
			// rowSpan and columnSpan are both offered for the function choice, and columnSpan is
			// also passed as span.
			object value = AggregateValues(rowSpan, columnSpan, records, isSourceData, GetDataFieldFor(rowSpan, columnSpan), 0, columnSpan);
			return ReplaceErrorValue(value);
		}

		/// <summary>
		/// Aggregates the values of a data field over source records. The function is the one of
		/// the first subtotal line, among span, rowSpan and columnSpan, that names a function of its
		/// own; otherwise it is the data field's. Empty values are not counted; numbers and dates
		/// are totalled. The value does not depend on the column index of the line.
		/// </summary>
		private object AggregateValues(ItemSpan rowSpan, ItemSpan columnSpan, ArrayList records, bool isSourceData, PivotField dataField, int columnIndex, ItemSpan span)
		{
			if (dataField == null)
				return null;
			ConsolidationFunction function = dataField.Function;
			// The lines are checked in the order span, rowSpan, columnSpan. The first subtotal
			// with Kind from 2 to 12 gives the function Kind - 2. For example, Kind 2 gives enum
			// value 0 and Kind 12 gives 10.
			ItemSpan[] lines = new ItemSpan[] { span, rowSpan, columnSpan };
			for (int i = 0; i < lines.Length; i++)
			{
				int kind = lines[i] == null ? 0 : (int)lines[i].Kind;
				if (lines[i] != null && lines[i].IsSubtotal() && kind >= 2 && kind <= 12)
				{
					function = (ConsolidationFunction)(kind - 2);
					break;
				}
			}
			ArrayList values = new ArrayList();
			int count = 0;
			Pivot.Cache.PivotTableData cache = pivotTable.CacheData;
			PivotCacheFields.PivotCacheField cacheField = cache != null && dataField.SourceFieldIndex >= 0 && dataField.SourceFieldIndex < cache.Fields.Count ? cache.Fields[dataField.SourceFieldIndex] as PivotCacheFields.PivotCacheField : null;
			// A calculated field (non-null kOm1K1CHu) is evaluated by its formula, and the chosen
			// function and isSourceData are not used.
			if (cacheField != null && cacheField.kOm1K1CHu != null)
				return EvaluateCalculatedField(cacheField, records);
			for (int r = 0; records != null && cache != null && r < records.Count; r++)
			{
				AggregateCalculator.AddValue(cache.GetRecordValue((int)records[r], dataField.SourceFieldIndex), values, ref count);
			}
			return AggregateCalculator.Calculate(function, count, values, isSourceData);
		}

		/// <summary>
		/// The calculated cache field whose formula is being evaluated, and the source records of
		/// the cell that it is evaluated for; GetValue reads them.
		/// </summary>
		private PivotCacheFields.PivotCacheField calculatedField;
		private ArrayList calculatedRecords;
		/// <summary>
		/// Created on the first calculated-field evaluation and reused for every later one by this
		/// styler.
		/// </summary>
		private CalculationRouting.EngineRouter calculator;

		/// <summary>
		/// The value of a calculated field over source records: its compiled formula evaluated with
		/// this styler registered on the worksheets, so that each field reference of the formula
		/// (GetValue) gives the sum of the field over the records.
		/// </summary>
		private object EvaluateCalculatedField(PivotCacheFields.PivotCacheField field, ArrayList records)
		{
			// The current field, records and registered styler are saved before being replaced,
			// and all three are restored in finally. A nested evaluation started from GetValue
			// therefore hands back the outer formula's state, even when it throws.
			Workbook workbook = pivotTable.Parent.ParentSheet.Workbook;
			WorksheetCollection worksheets = workbook.Worksheets;
			PivotCacheFields.PivotCacheField outerField = calculatedField;
			ArrayList outerRecords = calculatedRecords;
			object outerStyler = worksheets.GetPivotStyler();
			calculatedField = field;
			calculatedRecords = records;
			worksheets.SetPivotStyler(this);
			try
			{
				if (calculator == null)
					calculator = new CalculationRouting.EngineRouter(workbook);
				// kOm1K1CHu is parsed again on every call; no parsed node is kept.
				FormulaTokens3.FormulaNode node = worksheets.GetFormulaManager().ParseWithEvaluator(null, field.kOm1K1CHu, 0);
				return calculator.EvaluateFunction(node, null);
			}
			finally
			{
				calculatedField = outerField;
				calculatedRecords = outerRecords;
				worksheets.SetPivotStyler((PivotTableStyler)outerStyler);
			}
		}

		/// <summary>
		/// The value of the field reference at position (a field name token of a calculated
		/// field's formula) for the records being evaluated: the sum of the referenced source
		/// field over them, or the referenced calculated field's own value; #REF! when no
		/// calculated field is being evaluated or the position names no reference.
		/// </summary>
		internal object GetValue(int position)
		{
			// position indexes KYbv85kHv, whose FieldIndex names the cache field. The referenced
			// field is always totalled with Sum, whatever function the data field uses.
			PivotCacheFields.PivotCacheField field = calculatedField;
			Pivot.Cache.PivotTableData cache = pivotTable.CacheData;
			if (field == null || cache == null || field.KYbv85kHv == null || position < 0 || position >= field.KYbv85kHv.Count)
				return ErrorValues2.ErrorValue.Ref;
			int index = ((Pivot.Cache.ItemRef)field.KYbv85kHv[position]).FieldIndex;
			PivotCacheFields.PivotCacheField referenced = index < cache.Fields.Count ? cache.Fields[index] as PivotCacheFields.PivotCacheField : null;
			if (referenced == null)
				return ErrorValues2.ErrorValue.Ref;
			// Another calculated field is evaluated over the same records. A field that references
			// itself is summed from its own record values instead.
			if (referenced.kOm1K1CHu != null && referenced != field)
				return EvaluateCalculatedField(referenced, calculatedRecords);
			ArrayList values = new ArrayList();
			int count = 0;
			for (int r = 0; calculatedRecords != null && r < calculatedRecords.Count; r++)
				AggregateCalculator.AddValue(cache.GetRecordValue((int)calculatedRecords[r], index), values, ref count);
			return AggregateCalculator.Calculate(ConsolidationFunction.Sum, count, values, true);
		}
	}
}
