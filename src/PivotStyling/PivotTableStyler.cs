/*
 * Works out layout flags for rendering a pivot table and attaches styles to it as format rules.
 * The constructor stores the pivot table and its sheet's cells, then computes the flags once from
 * the field counts, auto-format type, data pseudo-field, collapsed items and row-field forms.
 * ApplyStyle registers a style as a differential format and passes a new rule to ApplyFormatRule.
 * Most fields hold state that other parts of this partial class fill in and read.
 */
using System.Collections;
using Aspose.Cells;
using Aspose.Cells.Pivot;
using PivotAxisLayout;
using PivotAreaReferences;
using PivotAreaFormats;

namespace PivotStyling
{
	internal partial class PivotTableStyler
	{
		private PivotTable pivotTable;

		private Cells cells;

		private PivotAxisState rowAxisState;

		private PivotAxisState columnAxisState;

		internal ArrayList BaseItemIndexes;

		private int[][] fieldIndexes;

		private bool[] hiddenRows;

		private PivotFieldType axisFieldType;

		private int axisPosition;

		private bool hasNestedItems;

		private bool[] rowExpandFlags;

		private bool[] columnExpandFlags;

		private bool rowHasHiddenItems;

		private bool columnHasHiddenItems;

		internal bool ShowDataFieldHeaders;

		internal bool IsEmptyPivot;

		internal bool HasVisibleItems;

		private int outlineLevel;

		private int fieldOrderIndex;

		private int columnIndex;

		private Hashtable rowLabels;

		private ArrayList expandedRowIndices;

		private Hashtable columnLabels;

		internal static int BorderFlags;

		internal bool IsRendered;

		internal int ColumnCount;

		private int rowCount;

		private bool hasPageFields;

		private int rowCount2;

		private int columnCount;

		private Hashtable[,] cellTags;

		private Hashtable[,] cellValueMap;

		private ArrayList rawRowPaths;

		private ArrayList columnItems;

		private ArrayList dataItems;

		private ArrayList rowOutputRecords;

		private ArrayList columnOutputRecords;

		private ArrayList conditionalFormats;

		private ArrayList columnFieldRecords;

		private int[][] rowIndexMap;

		private int[][] columnIndexMap;

		/// <summary>
		/// Reads only the pivot table's settings and sets the flag fields, so it must run after
		/// outlineLevel has its starting value.
		/// </summary>
		private void UpdateLayoutFlags()
		{
			// With no row, column or data fields the pivot counts as empty, and the other flags
			// keep their defaults.
			if (pivotTable.ColumnFields.Count == 0 && pivotTable.RowFields.Count == 0 && pivotTable.DataFields.Count == 0)
			{
				IsEmptyPivot = true;
				ShowDataFieldHeaders = true;
				return;
			}
			HasVisibleItems = true;
			// Items stay visible unless there are no data fields and immediate items are not
			// displayed.
			if (pivotTable.DataFields.Count == 0 && !pivotTable.DisplayImmediateItems)
			{
				HasVisibleItems = false;
			}
			if (pivotTable.AutoFormatType == PivotTableAutoFormatType.Classic)
			{
				ShowDataFieldHeaders = true;
			}
			else if (pivotTable.ColumnFields.Count == 0)
			{
				ShowDataFieldHeaders = true;
			}
			else if (pivotTable.ColumnFields.Count == 1)
			{
				// Data-field headers are hidden only in this case: a non-classic format, exactly
				// one column field, more than one data field, and that column field being the data
				// field.
				if (pivotTable.DataFields.Count > 1 && pivotTable.DataField == pivotTable.ColumnFields[0])
				{
					ShowDataFieldHeaders = false;
				}
				else
				{
					ShowDataFieldHeaders = true;
				}
			}
			else
			{
				ShowDataFieldHeaders = true;
			}
			if (pivotTable.DataPseudoField != null)
			{
				axisFieldType = pivotTable.DataPseudoField.Axis;
				axisPosition = pivotTable.DataPseudoField.Position;
			}
			if ((pivotTable.CacheData.Fields != null) && (pivotTable.CacheData.Fields.Count != 0))
			{
				// Each collapsed item marks the axis it lies on, so the row and column flags can
				// differ.
				for (int i = 0; i < pivotTable.RowFields.Count; i++)
				{
					PivotField pivotField = pivotTable.RowFields[i];
					for (int j = 0; j < pivotField.PivotItems.Count; j++)
					{
						PivotItem pivotItem = pivotField.PivotItems[j];
						if (pivotItem.DetailsCollapsed())
						{
							hasNestedItems = true;
							rowHasHiddenItems = true;
						}
					}
				}
				for (int k = 0; k < pivotTable.ColumnFields.Count; k++)
				{
					PivotField pivotField = pivotTable.ColumnFields[k];
					for (int l = 0; l < pivotField.PivotItems.Count; l++)
					{
						PivotItem pivotItem = pivotField.PivotItems[l];
						if (pivotItem.DetailsCollapsed())
						{
							hasNestedItems = true;
							columnHasHiddenItems = true;
						}
					}
				}
				hasNestedItems = true;
			}
			for (int m = 0; m < pivotTable.RowFields.Count; m++)
			{
				PivotField pivotField = pivotTable.RowFields[m];
				if (!pivotField.ShowInOutlineForm || !pivotField.ShowCompact)
				{
					// The last row field never adds a level. For example, three row fields that
					// are all tabular give 1 + 2 = 3.
					if (m != pivotTable.RowFields.Count - 1)
					{
						outlineLevel++;
					}
				}
			}
			// A single level with no data fields collapses to 0 when drop zones are off and the
			// workbook's file format is not Default.
			if (!pivotTable.IsGridDropZones && pivotTable.Parent.ParentSheet.Workbook.FileFormat != FileFormatType.Default && outlineLevel == 1 && pivotTable.DataFields.Count == 0)
			{
				outlineLevel = 0;
			}
		}

		internal PivotTableStyler(PivotTable a)
		{
			// This must be set before UpdateLayoutFlags, which adds to it.
			outlineLevel = 1;
			rowLabels = new Hashtable();
			expandedRowIndices = new ArrayList();
			columnLabels = new Hashtable();
			pivotTable = a;
			cells = a.Parent.ParentSheet.Cells;
			UpdateLayoutFlags();
		}

		internal void ApplyStyle(Style A_0)
		{
			PivotFormatRule rule = new PivotFormatRule(pivotTable.FormatRuleList);
			pivotTable.FormatRuleList.dxHNOSgKe(rule);
			// The rule points at the style by its index in the workbook's differential styles, not
			// by holding the style itself.
			rule.DifferentialFormatIndex = pivotTable.Parent.ParentSheet.GetWorksheets().GetDifferentialStyles().Add(A_0);
			// The rule is not limited to data cells or label cells only.
			CellFormatOptions options = (rule.AreaOptions = new CellFormatOptions());
			options.SetDataOnly(false);
			options.SetLabelOnly(false);
			options.SetRuleType(3);
			ApplyFormatRule(rule);
		}
	}
}
