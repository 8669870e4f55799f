/*
 * Applies fixed sets of workbook cell styles to the pivot table held by PivotTableStyler, with one
 * method per layout variant. Each method reads the Worksheets collection of the workbook that owns
 * pivotTable, builds Style objects from CellStyleFactory with it, and hands them to Apply* helpers
 * of the same class in the numbered order shown. Every method is gated by
 * Resources2.FeatureFlags.iew with its own number: the first two run their body only when that
 * check returns true, and the last three return early when it does. Two of the layouts also write
 * a header style cell by cell through PivotTableBorders.BorderWriter, using the class fields
 * columnCount and cellTags.
 */
using Aspose.Cells.Pivot;
using Aspose.Cells;
using Aspose.Cells.Tables;
using App.PivotCellStyles;
namespace PivotStyling {
	internal partial class PivotTableStyler {
		/// <summary>
		/// Styles are built and applied only inside the if block, so when the check for 16952
		/// returns false the method changes nothing.
		/// </summary>
		private void FormatTotalRows() {
			if (Resources2.FeatureFlags.iew(16952)) {
				// The collection is reached through the pivot table's parent sheet, so every
				// factory call below gets the worksheets of the workbook that contains this pivot
				// table.
				WorksheetCollection v_Sheets = pivotTable.Parent.ParentSheet.Workbook.Worksheets;

				//Format 1
				Style v_FirstColumn = CellStyleFactory.rTic6JDKX8(v_Sheets);
				// The same Style instance goes to both page field helpers, so they receive one
				// shared object rather than two copies.
				ApplyPageFieldStyle(v_FirstColumn);
				ApplyPageFieldValueStyle(v_FirstColumn);

				//Format 2
				Style v_HighlightedCells = CellStyleFactory.rP2c1i6xBv(v_Sheets);
				ApplyRowHeaderColumn(v_HighlightedCells);

				//Format 3
				Style v_FirstRowColumnCell = CellStyleFactory.l6nca2bLdM(v_Sheets);
				ApplyGrandTotalBorder(v_FirstRowColumnCell);

				// These three stripe styles are paired one to one with the First, Second and Third
				// SubtotalRow element types in the next call, so the argument order decides which
				// style lands on which element.
				Style v_FirstRowStripe = CellStyleFactory.v1qcChG3nk(v_Sheets);
				Style v_SecondRowStripe = CellStyleFactory.NYFcqam6fN(v_Sheets);
				Style v_LastRowStripe = CellStyleFactory.u1ZcEKEj74(v_Sheets);
				ApplyRowSubtotalElements(v_FirstRowStripe, TableStyleElementType.FirstSubtotalRow,
					v_SecondRowStripe, TableStyleElementType.SecondSubtotalRow,
					v_LastRowStripe, TableStyleElementType.ThirdSubtotalRow);

				//Format 4
				Style v_FirstSubTotalColumnStripe = CellStyleFactory.svbc0SJQRK(v_Sheets);
				// The second and third subtotal column stripes both come from NaUczBjV0o, giving
				// two separately created styles from the same factory method.
				Style v_SecondSubTotalColumnStripe = CellStyleFactory.NaUczBjV0o(v_Sheets);
				Style v_ThirdSubTotalColumnStripe = CellStyleFactory.NaUczBjV0o(v_Sheets);
				Style v_FirstColumnStripe = CellStyleFactory.Xah8JVEGN6(v_Sheets);
				Style v_SecondColumnStripe = CellStyleFactory.UBs8NHLkQN(v_Sheets);
				Style v_ThirdColumnStripe = CellStyleFactory.weG8ZJo1DV(v_Sheets);
				Style v_FourthColumnStripe = CellStyleFactory.lD88uxw0OG(v_Sheets);
				// ApplyLevelElements takes eleven positional arguments; the nulls fill the slots
				// for which this format builds no style, so moving any argument shifts every style
				// after it onto a different slot.
				ApplyLevelElements(v_FirstSubTotalColumnStripe, null, null,
					v_SecondSubTotalColumnStripe, null,
					v_ThirdSubTotalColumnStripe, v_FirstColumnStripe,
					null, v_SecondColumnStripe, v_ThirdColumnStripe,
					v_FourthColumnStripe);

				//Format 5
				Style v_FirstColumnBorder = CellStyleFactory.Luj8chYX49(v_Sheets);
				ApplyGrandTotalRows(v_FirstColumnBorder);
			}
		}

		/// <summary>
		/// Like FormatTotalRows, the body runs only when the check for 16956 returns true.
		/// </summary>
		private void FormatSecondaryTotals() {
			if (Resources2.FeatureFlags.iew(16956)) {
				WorksheetCollection v_Sheets = pivotTable.Parent.ParentSheet.Workbook.Worksheets;

				//Format 1
				Style v_FirstColumn = CellStyleFactory.W2b882DOFs(v_Sheets);
				ApplyPageFieldStyle(v_FirstColumn);
				ApplyPageFieldValueStyle(v_FirstColumn);

				//Format 2
				Style v_HighlightedCells = CellStyleFactory.i5f8D59PVe(v_Sheets);
				ApplyRowHeaderColumn(v_HighlightedCells);

				//Format 3
				Style v_FirstRowColumnCell = CellStyleFactory.VgO8LFrp5q(v_Sheets);
				ApplyGrandTotalBorder(v_FirstRowColumnCell);

				Style v_FirstRowStripe = CellStyleFactory.IPq8PZ2Asw(v_Sheets);
				Style v_LastRowStripe = CellStyleFactory.yif846i3uP(v_Sheets);
				Style v_FirstSubTotalRowStripe = CellStyleFactory.eej(v_Sheets);
				Style v_SecondSubTotalRowStripe = CellStyleFactory.B0M8pTaJhP(v_Sheets);
				Style v_ThirdSubTotalRowStripe = CellStyleFactory.s9N8BP19Oc(v_Sheets);
				Style v_SecondRowStripe = CellStyleFactory.j2e8RmNgWs(v_Sheets);
				// v_FirstRowStripe fills both of the first two slots, and the nulls sit at other
				// positions than in FormatTotalRows, so the two calls are not interchangeable.
				ApplyLevelElements(v_FirstRowStripe, v_FirstRowStripe, null,
					v_LastRowStripe, v_FirstSubTotalRowStripe,
					null, v_SecondSubTotalRowStripe,
					v_ThirdSubTotalRowStripe, null, v_SecondRowStripe,
					null);

				//Format 4
				Style v_FirstColumnBorder = CellStyleFactory.AwC8yLWQDq(v_Sheets);
				ApplyGrandTotalRows(v_FirstColumnBorder);
			}
		}

		/// <summary>
		/// Unlike the two methods above, this one returns early when the check for 16960 returns
		/// true and styles the table only when it returns false.
		/// </summary>
		private void FormatDataHeaders() {
			if (Resources2.FeatureFlags.iew(16960)) {
				return;
			}
			WorksheetCollection v_Sheets = pivotTable.Parent.ParentSheet.Workbook.Worksheets;

			//Format 1
			Style v_WholeTable = CellStyleFactory.eG08Ohbiqm(v_Sheets);
			ApplyWholeTableStyle(v_WholeTable);

			//Format 2
			Style v_FirstColumn = CellStyleFactory.FSZ8TTUjoM(v_Sheets);
			ApplyPageFieldStyle(v_FirstColumn);
			ApplyPageFieldValueStyle(v_FirstColumn);

			//Format 3
			Style v_HighlightedCells = CellStyleFactory.ikt8MMbxNV(v_Sheets);
			ApplyRowHeaderColumn(v_HighlightedCells);

			//Format 4
			Style v_FirstRowColumnCell = CellStyleFactory.Q5y8txBg4i(v_Sheets);
			ApplyGrandTotalBorder(v_FirstRowColumnCell);

			Style v_FirstRowStripe = CellStyleFactory.kbU8IicZCj(v_Sheets);
			Style v_LastRowStripe = CellStyleFactory.EwN8xDOXnx(v_Sheets);
			Style v_FirstSubTotalRowStripe = CellStyleFactory.ZTG87jp6uo(v_Sheets);
			Style v_SecondSubTotalRowStripe = CellStyleFactory.M8V8kR8Tgc(v_Sheets);
			Style v_ThirdSubTotalRowStripe = CellStyleFactory.oSj8FOchUo(v_Sheets);
			Style v_FirstRowLineStripe = CellStyleFactory.Sml8G63CXu(v_Sheets);
			Style v_FirstRowLineStripeBlank = CellStyleFactory.ANF8rwn679(v_Sheets);
			Style v_SecondRowLineStripe = CellStyleFactory.mkY8X7eRAc(v_Sheets);
			Style v_SecondRowLineStripeBlank = CellStyleFactory.bHs8edJaZH(v_Sheets);
			// v_FirstRowLineStripe is passed in two adjacent slots, while the blank variants get
			// slots of their own; the slot order must match the helper's parameter list.
			ApplyLevelElements(v_FirstRowStripe, null,
				v_LastRowStripe, v_FirstSubTotalRowStripe,
				v_SecondSubTotalRowStripe, v_ThirdSubTotalRowStripe,
				v_FirstRowLineStripe, v_FirstRowLineStripe, v_FirstRowLineStripeBlank,
				v_SecondRowLineStripe, v_SecondRowLineStripeBlank);

			//Format 5
			Style v_FirstColumnBorder = CellStyleFactory.j6U8iLnCGR(v_Sheets);
			ApplyGrandTotalRows(v_FirstColumnBorder);
		}

		/// <summary>
		/// Runs nineteen numbered steps in a fixed order and returns early, changing nothing, when
		/// the check for 16964 returns true.
		/// </summary>
		private void FormatPivotLayout() {
			if (Resources2.FeatureFlags.iew(16964)) {
				return;
			}
			WorksheetCollection v_Sheets = pivotTable.Parent.ParentSheet.Workbook.Worksheets;

			//Format 1
			Style v_WholeTable = CellStyleFactory.FrameBordersStyle(v_Sheets);
			ApplyWholeTableStyle(v_WholeTable);

			//Format 2
			Style v_FirstColumn = CellStyleFactory.BottomDiagonalStyle(v_Sheets);
			ApplyPageFieldStyle(v_FirstColumn);

			//Format 3
			Style v_HeaderRow = CellStyleFactory.BoldSummaryStyle(v_Sheets);
			ApplyColumnHeaderRow(v_HeaderRow);

			//Format 4
			Style v_HighlightedCells = CellStyleFactory.BoldStyle(v_Sheets);
			ApplyRowHeaderColumn(v_HighlightedCells);

			//Format 5
			Style v_HighlightedGrandTotalCell = CellStyleFactory.GridBordersStyle(v_Sheets);
			ApplyColumnHeaderStyles(v_HighlightedGrandTotalCell);

			//Format 6
			Style v_TotalRowBorder = CellStyleFactory.AllBordersStyle(v_Sheets);
			ApplyRowHeaderStyles(v_TotalRowBorder);

			//Format 7
			Style v_TotalCellRow = CellStyleFactory.OutlineBordersStyle(v_Sheets);
			ApplyCornerStyles(v_TotalCellRow);

			//Format 8
			Style v_FirstRowColumnCellBorder = CellStyleFactory.TopBottomStyle(v_Sheets);
			// One Style instance fills all three stripe subtotal slots.
			ApplyColumnStripeSubtotals(v_FirstRowColumnCellBorder, v_FirstRowColumnCellBorder, v_FirstRowColumnCellBorder);

			//Format 9
			Style v_FieldHeader = CellStyleFactory.HeaderStyle2(v_Sheets);
			// The difference is a column offset measured from the table's first column to its
			// first data column; for example, FirstColumn 2 and DataFirstColumn 5 give 3, so the
			// loop starts at relative column 3.
			int v_FieldLastRow = pivotTable.DataFirstColumn - pivotTable.FirstColumn;
			// The header row is row 0 when there are no column fields and row 1 when at least one
			// exists.
			int firstrow = 0;
			if (pivotTable.ColumnFields.Count > 0)
				firstrow = 1;

			// The loop covers relative columns from the data offset up to columnCount minus 1; if
			// the offset is already at or past columnCount, no cell is touched.
			for (int i = v_FieldLastRow; i < columnCount; i++) {
				var v_FieldCell = pivotTable.CellStyles[firstrow, i];
				// A fresh BorderOptions is constructed for every cell, so no instance is shared
				// between calls.
				PivotCells.BorderOptions v_LeftFieldCell = new PivotCells.BorderOptions();
				// The CellStyles entry and the cellTags entry are read with the same row and
				// column, so both arrays must be at least firstrow + 1 rows by columnCount
				// columns.
				PivotTableBorders.BorderWriter.LurKb2KQL(v_FieldCell, v_FieldHeader, v_LeftFieldCell, 22, cellTags[firstrow, i]);
			}

			//Format 10
			Style v_DataHeaderInRows = CellStyleFactory.BoxBordersStyle(v_Sheets);
			Style v_DataHeaderInColumns = CellStyleFactory.BoldBorderedStyle2(v_Sheets);
			// v_DataCellWithNumber refers to the same Style object as v_DataHeaderInColumns, so
			// the helper receives one instance in two of its three slots.
			Style v_DataCellWithNumber = v_DataHeaderInColumns;
			ApplyColumnHeaderStyles(v_DataHeaderInRows, v_DataHeaderInColumns, v_DataCellWithNumber);

			//Format 11
			Style v_DataCaption = CellStyleFactory.CaptionStyle(v_Sheets);
			ApplyColumnDataCells(v_DataCaption);

			//Format 12
			Style v_PivotTable = CellStyleFactory.DefaultHeaderStyle(v_Sheets);
			ApplyRowSubtotalStyles(v_PivotTable);

			//Format 13
			bool v_RowCompact = HasNoOutlineFields(pivotTable.RowFields);
			Style v_GrandTotalData = CellStyleFactory.ConditionalBordersStyle(v_Sheets, v_RowCompact);
			Style v_GrandTotalData2 = CellStyleFactory.ConditionalBoldStyle(v_Sheets, v_RowCompact);
			// v_Style13 refers to the same object as v_GrandTotalData, so the first and third
			// slots share one instance.
			Style v_Style13 = v_GrandTotalData;
			ApplyRowHeaderStyles(v_GrandTotalData, v_GrandTotalData2, v_Style13);

			//Format 14
			Style v_RowSubTotalData = CellStyleFactory.HeaderBorderedStyle(v_Sheets);
			Style v_RowSubTotalDataTop = CellStyleFactory.BoldSideStyle(v_Sheets);
			Style v_RowSubTotalDataBottom = CellStyleFactory.SideBordersStyle(v_Sheets);
			ApplyRowSubtotalStripes(v_RowSubTotalData, v_RowSubTotalDataTop,
				v_RowSubTotalDataBottom);

			//Format 15
			if (v_RowCompact) {
				Style v_Flat = CellStyleFactory.CreateRightBorderStyle(v_Sheets);
				ApplySubtotalStyle(v_Flat);
			}

			//Format 16
			Style v_DataHeaderInFirstRow = CellStyleFactory.TopBorderStyle(v_Sheets);
			ApplyColumnHeaderBorders(v_DataHeaderInFirstRow);

			//Format 17
			Style v_DataWithPercentageSubTotal = CellStyleFactory.ShadedBordersStyle(v_Sheets);
			ApplyGrandTotalColumns(v_DataWithPercentageSubTotal);

			//Format 18
			Style v_DataFieldEmptyCell = CellStyleFactory.TripleBorderStyle(v_Sheets);
			ApplyRowGrandTotalRow(v_DataFieldEmptyCell);

			//Format 19
			Style v_DataFieldHeaderBorder = CellStyleFactory.ConditionalBoldSideStyle(v_Sheets);
			// Format 19 is the last step, so ApplyGrandTotalRows runs after every other helper in
			// this method.
			ApplyGrandTotalRows(v_DataFieldHeaderBorder);
		}

		/// <summary>
		/// Follows the same pattern as FormatPivotLayout with other factory styles and fewer steps,
		/// and returns early when the check for 16968 returns true.
		/// </summary>
		private void FormatCompactLayout() {
			if (Resources2.FeatureFlags.iew(16968)) {
				return;
			}
			WorksheetCollection v_Sheets = pivotTable.Parent.ParentSheet.Workbook.Worksheets;

			//Format 1
			Style v_WholeTable = CellStyleFactory.ThreeSideAltStyle(v_Sheets);
			ApplyWholeTableStyle(v_WholeTable);

			//Format 2
			Style v_HeadingRow = CellStyleFactory.ThreeSideStyle(v_Sheets);
			ApplyColumnHeaderStyles(v_HeadingRow);

			//Format 3
			Style v_TotalRow = CellStyleFactory.BottomSideStyle(v_Sheets);
			ApplyRowHeaderStyles(v_TotalRow);

			//Format 4
			Style v_HeadingRow2 = CellStyleFactory.ConditionalHeaderStyle(v_Sheets);
			ApplyColumnHeaderRow(v_HeadingRow2);

			//Format 5
			Style v_FirstRowColumnCell = CellStyleFactory.ConditionalTotalStyle(v_Sheets);
			ApplyRowHeaderColumn(v_FirstRowColumnCell);

			//Format 6
			Style v_TotalCellRow = CellStyleFactory.CreateThreeSideBorderStyle(v_Sheets);
			ApplyCornerStyles(v_TotalCellRow);

			//Format 7
			Style v_FirstRowColumnCellBorder = CellStyleFactory.CreateLeftRightBorderStyle(v_Sheets);
			ApplyColumnStripeSubtotals(v_FirstRowColumnCellBorder, v_FirstRowColumnCellBorder, v_FirstRowColumnCellBorder);

			//Format 8
			Style v_FieldHeader = CellStyleFactory.CreateHeaderStyle(v_Sheets);
			// The same offset and header row choice as in FormatPivotLayout: with column fields
			// present and a data offset of 3, the loop styles row 1 from relative column 3 up to
			// columnCount minus 1.
			int v_FieldLastRow = pivotTable.DataFirstColumn - pivotTable.FirstColumn;
			int firstrow = 0;
			if (pivotTable.ColumnFields.Count > 0) firstrow = 1;

			for (int i = v_FieldLastRow; i < columnCount; i++) {
				var v_FieldCell = pivotTable.CellStyles[firstrow, i];
				PivotCells.BorderOptions v_LeftFieldCell = new PivotCells.BorderOptions();
				PivotTableBorders.BorderWriter.LurKb2KQL(v_FieldCell, v_FieldHeader, v_LeftFieldCell, 22, cellTags[firstrow, i]);
			}

			//Format 9
			Style v_DataHeaderInRows = CellStyleFactory.CreateFullBorderStyle(v_Sheets);
			Style v_DataHeaderInColumns = CellStyleFactory.CreateConditionalBoldBorderStyle(v_Sheets);
			// As in FormatPivotLayout, the second and third slots share one Style instance.
			Style v_DataCellWithNumber = v_DataHeaderInColumns;
			ApplyColumnHeaderStyles(v_DataHeaderInRows, v_DataHeaderInColumns, v_DataCellWithNumber);

			//Format 10
			bool v_RowCompact = HasNoOutlineFields(pivotTable.RowFields);
			Style v_GrandTotalData = CellStyleFactory.CreateConditionalBorderStyle(v_Sheets, v_RowCompact);
			Style v_GrandTotalData2 = CellStyleFactory.CreateConditionalBoldStyle(v_Sheets, v_RowCompact);
			Style v_Style13 = v_GrandTotalData;
			ApplyRowHeaderStyles(v_GrandTotalData, v_GrandTotalData2, v_Style13);

			//Format 11
			Style v_PivotTable = CellStyleFactory.CreateTitleStyle(v_Sheets);
			ApplyRowSubtotalStyles(v_PivotTable);

			//Format 12
			Style v_DataWithPercentageSubTotal = CellStyleFactory.CreateBorderedTextStyle(v_Sheets);
			ApplyGrandTotalColumns(v_DataWithPercentageSubTotal);

			//Format 13
			if (v_RowCompact) {
				Style v_Flat = CellStyleFactory.CreateRightBorderStyle(v_Sheets);
				ApplySubtotalStyle(v_Flat);
			}

			//Format 14
			Style v_DataHeaderInFirstRow = CellStyleFactory.TopBorderStyle(v_Sheets);
			ApplyColumnHeaderBorders(v_DataHeaderInFirstRow);

			//Format 15
			Style v_RowSubTotalData = CellStyleFactory.CreateDarkHeaderStyle2(v_Sheets);
			Style v_RowSubTotalDataTop = CellStyleFactory.CreateGreyHeaderStyle(v_Sheets);
			Style v_RowSubTotalDataBottom = CellStyleFactory.CreateTopBottomBorderStyle2(v_Sheets);
			ApplyRowSubtotalStripes(v_RowSubTotalData, v_RowSubTotalDataTop, v_RowSubTotalDataBottom);

			//Format 16
			Style v_PageFieldHeader = CellStyleFactory.CreateConditionalFillStyle(v_Sheets);
			ApplyGrandTotalRows(v_PageFieldHeader);
		}
	}
}
