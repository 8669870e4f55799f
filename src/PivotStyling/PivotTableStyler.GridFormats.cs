/*
 * Paints four alternative styling schemes onto a pivot table's cells, one scheme per method. Each
 * method first returns without touching any cell when Resources2.FeatureFlags.iew returns true for
 * that method's number. Otherwise it creates Style objects through CellStyleFactory from the
 * owning workbook's worksheets and hands them in a fixed order to the class's Apply* helpers for
 * page fields, corners, headers, subtotals and grand totals. For regions those helpers don't
 * cover, loops read the shared columnLabels and rowLabels, offset from the first data column or
 * row, and test each label against strings from IUuZohKNx. Matching labels have their level
 * numbers parsed and their cells written directly through BorderWriter.LurKb2KQL, using the
 * matching entry of cellTags.
 */
using System;
using System.Linq;
using Aspose.Cells;
using Aspose.Cells.Pivot;
using App.PivotCellStyles;

namespace PivotStyling
{
	internal partial class PivotTableStyler
	{
		/// <summary>
		/// Builds its scheme in two passes: the Apply* helpers cover whole regions, then explicit
		/// loops add header-row, row-separator and level-based border weights on top.
		/// </summary>
		private void FormatDataArea()
		{
			// Nothing is styled when this check returns true, so callers get an unchanged table
			// rather than a partial one.
			if (Resources2.FeatureFlags.iew(16980))
				return;

			// Every style below is created against the worksheets of the workbook that holds the
			// pivot table's own sheet.
			WorksheetCollection sheets = this.pivotTable.Parent.ParentSheet.Workbook.Worksheets;

			Style s0 = CellStyleFactory.CreateGridBorderStyle(sheets);
			ApplyPageFieldStyle(s0);

			Style s1 = CellStyleFactory.CreateDefaultGridStyle(sheets);
			ApplyPageFieldValueStyle(s1);

			s1 = CellStyleFactory.CreateBoldLabelStyle(sheets);
			ApplyCornerStyles(s1);

			s1 = CellStyleFactory.CreateBoldRightBorderStyle(sheets);
			ApplyRowHeaderColumn(s1);

			s1 = CellStyleFactory.CreateBoldPlainStyle(sheets);
			ApplyColumnHeaderRow(s1);

			s1 = CellStyleFactory.CreateFourSideBorderStyle2(sheets);

			// The same Style instance fills all three parameters, so every stripe/subtotal slot
			// gets identical formatting.
			Style s2 = s1;
			Style s3 = s1;
			ApplyColumnStripeSubtotals(s1, s2, s3);

			s1 = CellStyleFactory.CreateRotatedHeaderStyle(sheets);
			// j converts the data area's first column to a table-relative index: with FirstColumn
			// 2 and DataFirstColumn 4, j is 2, so i starts at CellStyles column 2 and columnLabels
			// index 0.
			int j = this.pivotTable.DataFirstColumn - this.pivotTable.FirstColumn;
			// The header row index is 1 when the table has at least one column field and 0 when it
			// has none.
			int num6 = 0;
			if (this.pivotTable.ColumnFields.Count > 0)
				num6 = 1;
			for (int i = j; i < this.columnCount; i++)
			{
				bool flag = false;
				// columnLabels is indexed from zero at the first data column, hence i - j; a null
				// label leaves flag false and the cell untouched.
				var ttl = (string)this.columnLabels[(i - j)];
				if (ttl != null)
				{
					if (ttl.StartsWith(Resources2.FeatureFlags.IUuZohKNx(378440)))
					{
						// Skips a prefix whose length comes from IUuZohKNx(378472) and splits the
						// rest on '+', so a remainder like "1+2" yields the level list [1, 2].
						var pti = ParseLevels(ttl.Substring(Resources2.FeatureFlags.IUuZohKNx(378472).Length).Split('+'));

						// Only a list whose first level is 1 marks the column; other prefixed
						// labels are ignored here.
						if (pti[0] == 1)
							flag = true;
					}
					else if (ttl == Resources2.FeatureFlags.IUuZohKNx(378504))
						flag = true;
					else if (ttl == Resources2.FeatureFlags.IUuZohKNx(378538))
						flag = true;
				}

                // Only flagged columns receive the rotated header style; the rest of the header
                // row keeps whatever earlier steps gave it.
                if (flag)
                {
                    PivotCells.BorderOptions options = new PivotCells.BorderOptions();
                    // Each direct write passes a default BorderOptions, the value 22 and the
                    // cellTags entry at the same [row, column] as the target cell.
                    PivotTableBorders.BorderWriter.LurKb2KQL(this.pivotTable.CellStyles[num6, i], s1, options, 22, this.cellTags[num6, i]);
                }
			}

			s1 = CellStyleFactory.CreateTopRightBorderStyle(sheets);
			Style s9 = CellStyleFactory.CreateBoldBottomBorderStyle(sheets);
			Style s10 = s9;
			ApplyColumnHeaderStyles(s1, s9, s10);

			s1 = CellStyleFactory.CreateWhiteOnBlackStyle(sheets);
			ApplyColumnDataCells(s1);

			s1 = CellStyleFactory.CreateBoldSimpleStyle(sheets);
			ApplyRowHeaderStyles(s1, null, null);

			// Needs two or more row fields; it then marks the last row above the data with a
			// bottom edge, starting one column left of the data area.
			if (this.pivotTable.RowFields.Count > 1)
			{
				j = this.pivotTable.DataFirstColumn - 1 - this.pivotTable.FirstColumn;
				// num6 becomes the row just above the data: FirstRow 3 and DataFirstRow 6 give 2;
				// j is shifted one column left so the last row-header column is included.
				num6 = this.pivotTable.DataFirstRow - this.pivotTable.FirstRow - 1;
				Style s5 = CellStyleFactory.CreateRightBorderStyle2(sheets);
				for (int i = j; i < this.columnCount; i++)
				{
					PivotCells.BorderOptions options = new PivotCells.BorderOptions();
					options.BottomEdge = true;
					PivotTableBorders.BorderWriter.LurKb2KQL(this.pivotTable.CellStyles[num6, i], s5, options, 22, this.cellTags[num6, i]);
				}
			}

			s1 = CellStyleFactory.ItalicStyle(sheets);
			ApplyBlankCellStyles(s1);

			// ItalicStyle is called a second time so blank cells and row grand totals get separate
			// Style objects.
			s1 = CellStyleFactory.ItalicStyle(sheets);
			ApplyRowGrandTotals2(s1);

			s1 = CellStyleFactory.CreateBoldTopLeftStyle(sheets);
			ApplyRowSubtotalStripes(s1, null, null);

			s1 = CellStyleFactory.CreateTopLeftBorderStyle(sheets);
			// The first slot is null, so only the second and third parts of the row subtotal range
			// receive s1.
			ApplyRowSubtotalRange(null, s1, s1);

			// j is recomputed because the row-field branch above may have shifted it one column
			// left; num9 is the table-relative first data row.
			j = this.pivotTable.DataFirstColumn - this.pivotTable.FirstColumn;
			int num9 = this.pivotTable.DataFirstRow - this.pivotTable.FirstRow;
			// Three border weights: thin marks the top-left data cell, medium goes on row 1 and
			// thick on row 2 for columns whose labels carry the matching levels.
			Style s11 = CellStyleFactory.CreateCellBorderStyle(sheets, CellBorderType.Thin);
			Style s12 = CellStyleFactory.CreateCellBorderStyle(sheets, CellBorderType.Medium);
			Style s13 = CellStyleFactory.CreateCellBorderStyle(sheets, CellBorderType.Thick);
			ApplyCellStyle(s11, num9, j, true);
			// With two or more column fields, "1" or "1+2" gives a medium border at row 1, and "2"
			// or "1+2" gives a thick border at row 2; the Length test keeps a one-entry list from
			// reading index 1.
			if (this.pivotTable.ColumnFields.Count > 1)
			{
				int num2 = j;
				for (; num2 < this.columnCount; num2++)
				{
					string rttl = (string)this.columnLabels[(num2 - j)];
					if (rttl != null)
					if (rttl.StartsWith(Resources2.FeatureFlags.IUuZohKNx(378574)))
					{
						var pti = ParseLevels(rttl.Substring(Resources2.FeatureFlags.IUuZohKNx(378606).Length).Split('+'));

						if (pti[0] == 1)
							ApplyCellStyle(s12, 1, num2, true);

						if(pti[0] == 2 || (pti.Length >= 2 && pti[1] == 2))
							ApplyCellStyle(s13, 2, num2, true);
					}
				}
			}

			s1 = CellStyleFactory.CreateTopBottomBorderStyle3(sheets);
			ApplyGrandTotalColumns(s1);

			s1 = CellStyleFactory.CreateBoldThreeSideBorderStyle(sheets);
			ApplyGrandTotalRows(s1);
		}


		/// <summary>
		/// Applies a gray, olive, black and dark-red scheme, starting with a style over the whole
		/// table so later region styles are applied after it.
		/// </summary>
		private void FormatGridLayout()
		{
			if (Resources2.FeatureFlags.iew(16984))
				return;

			WorksheetCollection sheets = this.pivotTable.Parent.ParentSheet.Workbook.Worksheets;

			Style s0 = CellStyleFactory.CreateGrayBorderStyle(sheets);
			ApplyWholeTableStyle(s0);

			// One Style instance is shared by the page field labels and their values.
			Style s1 = CellStyleFactory.CreateAllBordersStyle(sheets);
			ApplyPageFieldStyle(s1);
			ApplyPageFieldValueStyle(s1);

			s1 = CellStyleFactory.CreateGrayInsideBorderStyle(sheets);
			ApplyRowHeaderStyles(s1);

			s1 = CellStyleFactory.GrayBorderStyle(sheets);
			ApplyCornerStyles(s1);

			s1 = CellStyleFactory.BlackRightBottomStyle(sheets);
			ApplyRowHeaderColumn(s1);

			s1 = CellStyleFactory.BoldGrayHeaderStyle(sheets);
			ApplyColumnHeaderRow(s1);

			s1 = CellStyleFactory.OliveHeaderStyle(sheets);

			// Unlike FormatDataArea, every data column of the header row gets the olive style
			// here, with no label test.
			int j = this.pivotTable.DataFirstColumn - this.pivotTable.FirstColumn;
			int num6 = 0;
			if (this.pivotTable.ColumnFields.Count > 0)
				num6 = 1;
			for (int i = j; i < this.columnCount; i++)
			{
				PivotCells.BorderOptions options = new PivotCells.BorderOptions();
				PivotTableBorders.BorderWriter.LurKb2KQL(this.pivotTable.CellStyles[num6, i], s1, options, 22, this.cellTags[num6, i]);
			}

			s1 = CellStyleFactory.BlackTopBottomStyle(sheets);
			Style s3 = s1;
			Style s4 = s1;
			ApplyColumnStripeSubtotals(s1, s3, s4);

			s1 = CellStyleFactory.BlackTopOnlyStyle(sheets);
			ApplyColumnSubtotals(s1, true);

			s1 = CellStyleFactory.BlackBottomOnlyStyle(sheets);
			Style s5 = s1;
			Style s6 = s1;
			ApplyRowHeaderStyles(s1, s5, s6);

			s1 = CellStyleFactory.OliveFillStyle(sheets);
			Style s7 = CellStyleFactory.BlackBoxBorderStyle(sheets);
			Style s8 = s7;
			ApplyRowSubtotalStripes(s1, s7, s8);

			// The right-border subtotal style is added only when HasNoOutlineFields returns true
			// for the row fields.
			if (HasNoOutlineFields(this.pivotTable.RowFields))
			{
				Style s10 = CellStyleFactory.CreateRightBorderStyle(sheets);
				ApplySubtotalStyle(s10);
			}

			s1 = CellStyleFactory.BlackTopBottomRuleStyle(sheets);
			ApplyRowGrandTotalRow(s1);

			s1 = CellStyleFactory.BoldDarkRedBorderStyle(sheets);
			ApplyGrandTotalRows(s1);

			s1 = CellStyleFactory.DarkRedTopBottomStyle(sheets);
			ApplyGrandTotalColumns(s1);

			// With two or more column fields, row 1 of a column gets the dark-red top when its
			// levels start at 1 or its label equals one fixed string, and the plain top border
			// when it equals another.
			if (this.pivotTable.ColumnFields.Count > 1)
			{
				Style s12 = CellStyleFactory.DarkRedTopStyle(sheets);
				Style s13 = CellStyleFactory.PlainTopBorderStyle(sheets);
				j = this.pivotTable.DataFirstColumn - this.pivotTable.FirstColumn;
				for (int i = j; i < this.columnCount; i++)
				{
					var ttl = (string)this.columnLabels[(i - j)];
					if (ttl != null)
					{
						if (ttl.StartsWith(Resources2.FeatureFlags.IUuZohKNx(378638)))
						{
							var pti = ParseLevels(ttl.Substring(Resources2.FeatureFlags.IUuZohKNx(378670).Length).Split('+'));

							if (pti[0] == 1)
								ApplyCellStyle(s12, 1, i, true);
						}
						else if (ttl == Resources2.FeatureFlags.IUuZohKNx(378702))
							ApplyCellStyle(s12, 1, i, true);
						else if (ttl == Resources2.FeatureFlags.IUuZohKNx(378738))
							ApplyCellStyle(s13, 1, i, true);
					}
				}
			}
		}

		/// <summary>
		/// Applies a scheme with silver fills, white-on-black headers and conditional borders. It
		/// ends with two loops over rowLabels that add left-edge borders at row-group boundaries.
		/// </summary>
		private void FormatRowAreas()
		{
			if (Resources2.FeatureFlags.iew(16988))
				return;

			WorksheetCollection sheets = this.pivotTable.Parent.ParentSheet.Workbook.Worksheets;

			Style s0 = CellStyleFactory.ConditionalBlackBorderStyle(sheets);
			ApplyPageFieldStyle(s0);
			ApplyPageFieldValueStyle(s0);

			Style s1 = CellStyleFactory.BoldTextStyle2(sheets);
			ApplyCornerStyles(s1);

			s1 = CellStyleFactory.ConditionalWhiteHeaderStyle(sheets);
			ApplyRowHeaderColumn(s1);

			s1 = CellStyleFactory.BoldFontOnlyStyle(sheets);
			ApplyColumnHeaderRow(s1);

            // Row 1 is filled silver in every data column except those whose label equals either
            // of two fixed strings; null labels do get the fill.
            if (this.pivotTable.ColumnFields.Count >= 2)
            {
                Style s2 = CellStyleFactory.SilverFillStyle(sheets);
                int k = pivotTable.DataFirstColumn - pivotTable.FirstColumn;
                int j = 1;
                for (int i = k; i < columnCount; i++)
                {
                    var ttl = (string)columnLabels[(i - k)];
                    if (ttl == null || (ttl != Resources2.FeatureFlags.IUuZohKNx(378772) && ttl != Resources2.FeatureFlags.IUuZohKNx(378806)))
                    {
                        PivotCells.BorderOptions options = new PivotCells.BorderOptions();
                        PivotTableBorders.BorderWriter.LurKb2KQL(this.pivotTable.CellStyles[j, i], s2, options, 22, this.cellTags[j, i]);
                    }
                }
            }

			Style s3 = CellStyleFactory.BoldBlackTopStyle(sheets);
			ApplyColumnHeaderStyles(s3, s3, s3);

			s3 = CellStyleFactory.WhiteOnBlackHeaderStyle(sheets);
			ApplyColumnDataCells(s3);

			s3 = CellStyleFactory.BoldSilverHeaderStyle(sheets);
			Style s7 = CellStyleFactory.BoldMultiBorderStyle(sheets);
			Style s8 = CellStyleFactory.MultiBorderStyle(sheets);
			ApplyRowSubtotalStripes(s3, s7, s8);

			// Computed once and reused by both conditional style factories and by the later
			// right-border subtotal step.
			bool showTotalsOnTop = HasNoOutlineFields(pivotTable.RowFields);

			s3 = CellStyleFactory.ConditionalBoldBorderStyle(sheets, showTotalsOnTop);
			Style s4 = CellStyleFactory.ConditionalBorderStyle(sheets, showTotalsOnTop);
			// The bold variant fills the first two parameters and the plain conditional variant
			// the third.
			ApplyRowHeaderStyles(s3, s3, s4);

			s3 = CellStyleFactory.CenteredStyle(sheets);
			ApplyColumnDataBorders(s3);

			s3 = CellStyleFactory.BoldAllBorderStyle(sheets);
			ApplyGrandTotalRows(s3);

			s3 = CellStyleFactory.DualBorderStyle(sheets);
			ApplyRowSubtotals(s3, false);

			s3 = CellStyleFactory.CenteredBorderStyle(sheets);
			ApplyGrandTotalColumns(s3);

			s3 = CellStyleFactory.CenteredBoldStyle(sheets);
			ApplyColumnSubtotals(s3, false);

			// ThinTopBorderStyle is reused for two targets: column 0 of the first data row when
			// there are several row fields, and row 1 of matching columns below.
			s3 = CellStyleFactory.ThinTopBorderStyle(sheets);
			if (this.pivotTable.RowFields.Count > 1)
				ApplyCellStyle(s3, this.pivotTable.DataFirstRow - this.pivotTable.FirstRow, 0, true);

			if (this.pivotTable.ColumnFields.Count > 1)
			{
				int j = this.pivotTable.DataFirstColumn - this.pivotTable.FirstColumn;
				for (int i = j; i < this.columnCount; i++)
				{
					var ttl = (string)this.columnLabels[(i - j)];

					if (ttl != null)
					if (ttl.StartsWith(Resources2.FeatureFlags.IUuZohKNx(378842)))
					{
						var pti = ParseLevels(ttl.Substring(Resources2.FeatureFlags.IUuZohKNx(378874).Length).Split('+'));

						if (pti[0] == 1)
							ApplyCellStyle(s3, 1, i, true);
					}
					else if (ttl == Resources2.FeatureFlags.IUuZohKNx(378906))
						ApplyCellStyle(s3, 1, i, true);
				}
			}

			Style s5 = CellStyleFactory.BlackMixedBorderStyle(sheets);
			ApplyRowGrandTotalRow(s5);

			if (showTotalsOnTop)
			{
				Style s10 = CellStyleFactory.CreateRightBorderStyle(sheets);
				ApplySubtotalStyle(s10);
			}

			s5 = CellStyleFactory.BlackSideBorderStyle(sheets);
			ApplyRowSubtotalBorders(s5);

			// Walks data rows up to rowCount2, indexing rowLabels from zero at the first data row,
			// just as the column loops index columnLabels.
			int c = this.pivotTable.DataFirstRow - this.pivotTable.FirstRow;
			for (int i = c; i < this.rowCount2; i++)
			{
				var sFlds = (string)this.rowLabels[(i - c)];
				if (sFlds != null)
				if (sFlds.StartsWith(Resources2.FeatureFlags.IUuZohKNx(378940)))
				{
					var pti = ParseLevels(sFlds.Substring(Resources2.FeatureFlags.IUuZohKNx(378966).Length).Split('+'));

					// All three tests must hold: first level 1, more than one row field, and last
					// level equal to the row field count. With 3 row fields, "1+3" qualifies but
					// "1+2" does not.
					if (pti[0] == 1)
						 if (this.pivotTable.RowFields.Count > 1)
                            if (pti[pti.Length-1] == this.pivotTable.RowFields.Count)
                            {
                                Style s11 = CellStyleFactory.BlackTopEdgeStyle(sheets);
                                // Targets the last row-header column, one left of the data area.
                                var j = this.pivotTable.DataFirstColumn - 1 - pivotTable.FirstColumn;
                                PivotCells.BorderOptions options = new PivotCells.BorderOptions();
                                options.LeftEdge = true;
                                // These writes pass the BorderFlags field in the position where
                                // earlier writes pass the literal 22.
                                PivotTableBorders.BorderWriter.LurKb2KQL(pivotTable.CellStyles[i, j], s11, options, BorderFlags, cellTags[i, j]);
                            }
				}
			}

			// This pass runs only when there are more than two row fields and more than two column
			// fields.
			if (pivotTable.RowFields.Count > 2)
            if (pivotTable.ColumnFields.Count > 2)
            {
                c = pivotTable.DataFirstRow - pivotTable.FirstRow;
                int p = pivotTable.DataFirstColumn - pivotTable.FirstColumn;

                Style s12 = CellStyleFactory.BlackTopRowStyle(sheets);
                for (int i = c; i < rowCount2; i++)
                {
                    var sFlds = (string)rowLabels[(i - c)];
                    if (sFlds != null)
                    if (sFlds.StartsWith(Resources2.FeatureFlags.IUuZohKNx(378992)))
                    {
                        // Here the remainder after the prefix is read as one integer with
                        // int.Parse, not split on '+', so non-numeric text throws FormatException;
                        // rows whose number is 1 are skipped.
                        var dx = int.Parse(sFlds.Substring(Resources2.FeatureFlags.IUuZohKNx(379018).Length));
                        if(dx != 1)
                        for (int j = p; j < this.columnCount; j++)
                        {
                            var ttl = (string)this.columnLabels[(j - p)];
                            if (ttl != null)
                            if (ttl.StartsWith(Resources2.FeatureFlags.IUuZohKNx(379044)))
                            {
                                // A cell gets the left-edge black top only where both its row
                                // number and its column number differ from 1, giving borders at
                                // inner group boundaries in both directions.
                                var dx2 = int.Parse(ttl.Substring(Resources2.FeatureFlags.IUuZohKNx(379076).Length));
                                if (dx2 != 1)
                                {
                                    PivotCells.BorderOptions options = new PivotCells.BorderOptions();
                                    options.LeftEdge = true;
                                    PivotTableBorders.BorderWriter.LurKb2KQL(pivotTable.CellStyles[i, j], s12, options, PivotTableStyler.BorderFlags, cellTags[i, j]);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies a black-and-red bordered scheme. Its last step places red top and left borders
        /// on column-header rows 1 to 3 according to the parsed column levels.
        /// </summary>
        private void FormatBorderedLayout()
        {
            if (Resources2.FeatureFlags.iew(16992))
                return;

            WorksheetCollection sheets = this.pivotTable.Parent.ParentSheet.Workbook.Worksheets;

            Style s0 = CellStyleFactory.BlackFourBorderStyle(sheets);
            ApplyPageFieldStyle(s0);
            ApplyPageFieldValueStyle(s0);

            // The first data cell and column 0 of the first data row both get a black top border,
            // separating the headers from the data.
            int c = this.pivotTable.DataFirstRow - this.pivotTable.FirstRow;
            int j = this.pivotTable.DataFirstColumn - this.pivotTable.FirstColumn;
            Style s1 = CellStyleFactory.CreateTopBlackBorderStyle(sheets);
            ApplyCellStyle(s1, c, j, true);
            ApplyCellStyle(s1, c, 0, true);

            Style s5 = CellStyleFactory.ConditionalDarkRedStyle(sheets);
            ApplyRowHeaderColumn(s5);

            // The rotated header style is swapped for a second variant when the table has exactly
            // one column field.
            s5 = CellStyleFactory.RotatedHeaderStyle(sheets);
            if (this.pivotTable.ColumnFields.Count == 1)
                s5 = CellStyleFactory.CreateRotatedHeaderStyle2(sheets);

            Style s9 = CellStyleFactory.CreateBlackBorderedStyle(sheets);
            Style s10 = s9;
            ApplyColumnHeaderStyles(s5, s9, s10);

            s5 = CellStyleFactory.CreateBlackLeftTextStyle(sheets);
            ApplyColumnSubtotals(s5, true);

            s5 = CellStyleFactory.CreateTopBottomBlackStyle(sheets);
            // The same Style instance is passed in all three slots.
            ApplyColumnStripeSubtotals(s5, s5, s5);

            Style s2 = CellStyleFactory.CreateGrayFilledHeaderStyle(sheets);
            Style s3 = CellStyleFactory.CreateBoldLeftRightBorderStyle(sheets);
            Style s4 = s3;
            ApplyRowSubtotalStripes(s2, s3, s4);

            bool showTotalsOnTop = HasNoOutlineFields(pivotTable.RowFields);

            s2 = CellStyleFactory.CreateOptionalBorderStyle2(sheets, showTotalsOnTop);
            ApplyRowHeaderStyles(s2, s2, s2);

            s2 = CellStyleFactory.CreateTopBottomBlackBorderStyle(sheets);
            ApplyRowGrandTotalRow(s2);

            s2 = CellStyleFactory.CenteredStyle(sheets);
            ApplyColumnDataBorders(s2);

            s2 = CellStyleFactory.CreateSizedRedBorderStyle(sheets);
            ApplyGrandTotalRows(s2);

            s2 = CellStyleFactory.CreateTopBottomRedLeftStyle(sheets);
            ApplyGrandTotalColumns(s2);

            s2 = CellStyleFactory.CreateBoldRotatedRedStyle(sheets);
            ApplyLastHeaderCells(s2);

            if (showTotalsOnTop)
            {
                Style s17 = CellStyleFactory.CreateRightBorderStyle(sheets);
                ApplySubtotalStyle(s17);
            }

            if (this.pivotTable.ColumnFields.Count > 1)
            {
                s1 = CellStyleFactory.CreateTopRedBorderStyle(sheets);
                Style s6 = CellStyleFactory.CreateTopRedBorderAltStyle(sheets);
                Style s8 = CellStyleFactory.CreateTopRedBorderOnlyStyle(sheets);

                // c is the table-relative first data row, where a group boundary's border is
                // repeated below the header rows.
                c = this.pivotTable.DataFirstRow - this.pivotTable.FirstRow;

                // Each parsed list marks which column-field levels end at this column. The second
                // entry is read when there are three or more column fields, with no length check,
                // so shorter lists throw IndexOutOfRangeException; the third is read, when the
                // list has one, when there are four or more.
                if (this.pivotTable.ColumnFields.Count > 1)
                {
                    j = this.pivotTable.DataFirstColumn - this.pivotTable.FirstColumn;
                    for (int i = j; i < this.columnCount; i++)
                    {
                        var ttl = (string)this.columnLabels[(i - j)];
                        if (ttl != null)
                        if (ttl.StartsWith(Resources2.FeatureFlags.IUuZohKNx(379108)))
                        {
                        var pti = ParseLevels(ttl.Substring(Resources2.FeatureFlags.IUuZohKNx(379140).Length).Split('+'));

                        // A first level of 1 gives the red top border on header row 1.
                        if (pti[0] == 1)
                                ApplyCellStyle(s1, 1, i, true);

                        // A second level of 2 adds the left edge in s6 on header row 2.
                        if (this.pivotTable.ColumnFields.Count >= 3)
                            if (pti[1]==2)
                        {
                            PivotCells.BorderOptions options = new PivotCells.BorderOptions();
                            options.LeftEdge = true;
                                PivotTableBorders.BorderWriter.LurKb2KQL(this.pivotTable.CellStyles[2, i], s6, options, BorderFlags, this.cellTags[2, i]);
                        }

                        if (this.pivotTable.ColumnFields.Count >= 4)
                            if ((pti.Length >= 3 && pti[2] == 3) || pti[1] == 3)
                        {
                            PivotCells.BorderOptions options = new PivotCells.BorderOptions();
                            options.LeftEdge = true;
                                PivotTableBorders.BorderWriter.LurKb2KQL(this.pivotTable.CellStyles[3, i], s8, options, BorderFlags, this.cellTags[3, i]);
                        }

                        // A first level of 2 puts s6's left edge on row 2 and s6 on the first data
                        // row. With four column fields, "2+3" also gets s8 on row 3 from the check
                        // above.
                        if (this.pivotTable.ColumnFields.Count >= 3)
                            if (pti[0] == 2)
                        {
                            PivotCells.BorderOptions options = new PivotCells.BorderOptions();
                            options.LeftEdge = true;
                            PivotTableBorders.BorderWriter.LurKb2KQL(this.pivotTable.CellStyles[2, i], s6, options, BorderFlags, this.cellTags[2, i]);
                            ApplyCellStyle(s6, c, i, true);
                        }

                        // With four or more column fields, a first level of 3 puts s8's left edge
                        // on row 3 and repeats s8 on the first data row of that column.
                        if (this.pivotTable.ColumnFields.Count >= 4)
                            if (pti[0] == 3)
                        {
                            PivotCells.BorderOptions options = new PivotCells.BorderOptions();
                            options.LeftEdge = true;
                            PivotTableBorders.BorderWriter.LurKb2KQL(this.pivotTable.CellStyles[3, i], s8, options, BorderFlags, this.cellTags[3, i]);
                            ApplyCellStyle(s8, c, i, true);
                        }
                        }
                        else if (ttl == Resources2.FeatureFlags.IUuZohKNx(379172))
                            ApplyCellStyle(s1, 1, i, true);
                    }
                }
            }
        }
    }
}
