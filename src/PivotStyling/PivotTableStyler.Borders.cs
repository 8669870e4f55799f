/*
 * Lays borders and styles over a pivot table's cells in two variants, each gated by a
 * FeatureFlags.iew check: ApplyPivotBorders runs unless code 0x424c reports true, and
 * ApplyAlternatePivotBorders runs only when 0x4250 reports true. Each variant first builds one
 * style per region from CellStyleFactory against the workbook's worksheet collection and passes it
 * to a per-region Apply helper. It then walks the column and row labels itself. Labels with a
 * particular prefix carry a '+'-separated level list that ParseLevels turns into integers, and
 * those levels decide which column groups are shaded and which rows and columns get edges. Both
 * read the shared fields pivotTable, columnLabels, rowLabels, cellTags, columnCount and rowCount2,
 * so these must describe the current table.
 */
using System;
using System.Collections;

using Aspose.Cells;
using Aspose.Cells.Pivot;
using App.PivotCellStyles;
using BorderOptions = PivotCells.BorderOptions;
using BorderWriter = PivotTableBorders.BorderWriter;
using FeatureFlags = Resources2.FeatureFlags;

namespace PivotStyling
{
	internal partial class PivotTableStyler
	{
		/// <summary>
		/// Applies the region styles first, then three passes over the labels that add group
		/// shading, row edges and left edges on top of them.
		/// </summary>
		private void ApplyPivotBorders()
		{
			if (FeatureFlags.iew(0x424c))
			{
				return;
			}

			// Every factory call receives the worksheet collection of the workbook that owns the
			// pivot table.
			Aspose.Cells.WorksheetCollection allSheets = pivotTable.Parent.ParentSheet.Workbook.Worksheets;

			Aspose.Cells.Style wholeTableStyle = CellStyleFactory.CreateOutlinedStyle(allSheets);
			ApplyWholeTableStyle(wholeTableStyle);

			Aspose.Cells.Style pageFieldStyle = CellStyleFactory.CreateRightBorderStyle3(allSheets);
			ApplyPageFieldStyle(pageFieldStyle);

			Aspose.Cells.Style rowHeaderStyle = CellStyleFactory.CreateRightTopBottomBorderStyle(allSheets);
			ApplyRowHeaderStyles(rowHeaderStyle);

			Aspose.Cells.Style cornerStyle = CellStyleFactory.CreateCenteredBoldBorderStyle(allSheets);
			ApplyCornerStyles(cornerStyle);

			Aspose.Cells.Style rowHeaderColumnStyle = CellStyleFactory.CreateConditionalCenteredStyle(allSheets);
			ApplyRowHeaderColumn(rowHeaderColumnStyle);

			Aspose.Cells.Style columnHeaderRowStyle = CellStyleFactory.CreateCenteredBoldStyle(allSheets);
			ApplyColumnHeaderRow(columnHeaderRowStyle);

			Aspose.Cells.Style columnHeaderStyle1 = CellStyleFactory.CreateConditionalCenteredBorderStyle(allSheets);
			// All three column header slots receive the same style instance.
			Aspose.Cells.Style columnHeaderStyle2 = columnHeaderStyle1;
			Aspose.Cells.Style columnHeaderStyle3 = columnHeaderStyle1;
			ApplyColumnHeaderStyles(columnHeaderStyle1, columnHeaderStyle2, columnHeaderStyle3);

			Aspose.Cells.Style subtotalStyle = CellStyleFactory.CreateBoldTextStyle(allSheets);
			ApplyRowSubtotalStyles(subtotalStyle);

			Aspose.Cells.Style stripeStyle1 = CellStyleFactory.CreateBoldBottomBorderStyle2(allSheets);
			Aspose.Cells.Style stripeStyle2 = CellStyleFactory.CreateBottomBorderStyle2(allSheets);
			Aspose.Cells.Style stripeStyle3 = stripeStyle2;
			ApplyRowSubtotalStripes(stripeStyle1, stripeStyle2, stripeStyle3);

			Aspose.Cells.Style dataBorderStyle = CellStyleFactory.CenteredStyle(allSheets);
			ApplyColumnDataBorders(dataBorderStyle);

			Aspose.Cells.Style blankCellStyle = CellStyleFactory.ItalicStyle(allSheets);
			ApplyBlankCellStyles(blankCellStyle);

			Aspose.Cells.Style grandTotalStyle = CellStyleFactory.ItalicStyle(allSheets);
			ApplyRowGrandTotals2(grandTotalStyle);

			Aspose.Cells.Style topBottomStyle = CellStyleFactory.CreateBoldTopBottomBorderStyle(allSheets);
			ApplyGrandTotalRows(topBottomStyle);

			Aspose.Cells.Style leftBorderStyle = CellStyleFactory.CreateLeftBorderPlainStyle(allSheets);
			ApplyGrandTotalColumns(leftBorderStyle);

			Aspose.Cells.Style columnSubtotalStyle = CellStyleFactory.CreateBoldLeftBorderStyle(allSheets);
			ApplyColumnSubtotals(columnSubtotalStyle, false);

			// Converts the absolute first data row into an offset from the table's first row,
			// because rowLabels, cellTags and CellStyles are indexed relative to the table.
			int dataRowStart = pivotTable.DataFirstRow - pivotTable.FirstRow;

			// Alternate shading of top-level column groups only happens when there are at least
			// two column fields.
			if (pivotTable.ColumnFields.Count >= 2)
			{
				int dataColumnStart = pivotTable.DataFirstColumn - pivotTable.FirstColumn;
				int column = dataColumnStart;
				int groupEnd = dataColumnStart;

				// Starts true, so the first level-1 label falls into the styling branch. The
				// groups it opens are styled and the next ones are skipped, alternating: first
				// styled, second skipped, third styled.
				bool shadeGroup = true;

				while (column < columnCount)
				{
					// columnLabels starts at the first data column, hence the offset subtraction.
					string label = (string)columnLabels[column - dataColumnStart];

					if (label != null && label.StartsWith(FeatureFlags.IUuZohKNx(377678)))
					{
						string indexText = label.Substring(FeatureFlags.IUuZohKNx(377710).Length);

						char[] separator = new char[]
						{
							'+'
						};

						// Splitting a suffix such as "1+3" on '+' gives {"1","3"}, which
						// ParseLevels turns into the integer level list. Only its first entry is
						// tested here.
						int[] indexes = ParseLevels(indexText.Split(separator));

						if (indexes[0] == 1)
						{
							// A level-1 label that follows a styled group only flips the flag
							// back, so this group stays unshaded.
							if (!shadeGroup)
							{
								shadeGroup = true;
							}
							else
							{
								shadeGroup = false;

								// Scans right for the group's end: a label equal to the stop
								// marker, the next prefixed label whose first level is 1, or the
								// end of the columns.
								groupEnd = column + 1;

								while (groupEnd < columnCount)
								{
									label = (string)columnLabels[groupEnd - dataColumnStart];

									if (label != null)
									{
										if (label == FeatureFlags.IUuZohKNx(377742))
										{
											break;
										}

										if (label.StartsWith(FeatureFlags.IUuZohKNx(377776)))
										{
											indexText = label.Substring(FeatureFlags.IUuZohKNx(377808).Length);

											char[] innerSeparator = new char[]
											{
												'+'
											};

											indexes = ParseLevels(indexText.Split(innerSeparator));

											if (indexes[0] == 1)
											{
												break;
											}
										}
									}

									groupEnd++;
								}

								// A scan that runs off the end is pulled back to the last column
								// index. The styled range is column up to groupEnd minus one.
								if (groupEnd == columnCount)
								{
									groupEnd = columnCount - 1;
								}

								Aspose.Cells.Style headerStyle = CellStyleFactory.CreateDarkHeaderTextStyle(allSheets);

								Aspose.Cells.Style italicCenteredStyle = CellStyleFactory.CreateItalicCenteredStyle(allSheets);

								Aspose.Cells.Style italicFillStyle = CellStyleFactory.CreateItalicFillStyle(allSheets);

								Aspose.Cells.Style cellStyle = null;

								for (int groupColumn = column; groupColumn < groupEnd; groupColumn++)
								{
									BorderOptions options = new BorderOptions();

									// The header cell in row 1 of each group column gets the
									// header style, with the tag read from the same cell.
									BorderWriter.LurKb2KQL(pivotTable.CellStyles[1, groupColumn], headerStyle, options, 3, cellTags[1, groupColumn]);

									dataRowStart = pivotTable.DataFirstRow - pivotTable.FirstRow;

									label = (string)columnLabels[groupColumn - dataColumnStart];

									// Columns whose label lacks the prefix get the fill style, and
									// prefixed columns get the centered style.
									if (label == null || !label.StartsWith(FeatureFlags.IUuZohKNx(377840)))
									{
										cellStyle = italicFillStyle;
									}
									else
									{
										cellStyle = italicCenteredStyle;
									}

									for (int row = dataRowStart; row < rowCount2; row++)
									{
										string rowLabel = (string)rowLabels[row - dataRowStart];

										// Rows whose label equals the marker string are skipped,
										// so they keep their earlier styling.
										if (rowLabel == null || !(rowLabel == FeatureFlags.IUuZohKNx(377872)))
										{
											BorderWriter.LurKb2KQL(pivotTable.CellStyles[row, groupColumn], cellStyle, options, 3, cellTags[row, groupColumn]);
										}
									}
								}
							}
						}
					}
					// At the top of each pass column equals groupEnd. An unstyled column steps by
					// one, while after a styled group this steps past the column that ended the
					// group, so that column is not examined again.
					groupEnd++;
					column = groupEnd;
				}
			}

			dataRowStart = pivotTable.DataFirstRow - pivotTable.FirstRow;

			// Second pass: rows carrying a prefixed label get a full-width top edge when their
			// first level is 1, and a bottom edge across the data columns when their last level is
			// the deepest row field.
			for (int row = dataRowStart; row < rowCount2; row++)
			{
				string rowLabel = (string)rowLabels[row - dataRowStart];
				if (rowLabel != null && rowLabel.StartsWith(FeatureFlags.IUuZohKNx(377886)))
				{
					string indexText = rowLabel.Substring(FeatureFlags.IUuZohKNx(377912).Length);

					char[] separator = new char[]
					{
						'+'
					};

					int[] indexes = ParseLevels(indexText.Split(separator));

					// Top-level rows get the top edge on every column from 0, label columns
					// included.
					if (indexes[0] == 1)
					{
						Aspose.Cells.Style topBorderStyle = CellStyleFactory.CreateTopBorderStyle3(allSheets);

						for (int column = 0; column < columnCount; column++)
						{
							BorderOptions options = new BorderOptions();

							options.TopEdge = true;
							BorderWriter.LurKb2KQL(pivotTable.CellStyles[row, column], topBorderStyle, options, BorderFlags, cellTags[row, column]);
						}
					}

					// A last level equal to RowFields.Count marks the deepest row level. With 3
					// row fields, a label ending in level 3 qualifies.
					if (indexes[indexes.Length - 1] == pivotTable.RowFields.Count)
					{
						Aspose.Cells.Style leftBottomStyle = CellStyleFactory.CreateLeftBottomBorderStyle(allSheets);

						for (int column = pivotTable.DataFirstColumn - pivotTable.FirstColumn; column < columnCount; column++)
						{
							BorderOptions options = new BorderOptions();

							// Marks the outer edges of the span whose first column is the first
							// data column and whose last column is columnCount minus one, before
							// the bottom edge is added.
							MarkColumnEdges(options, column, pivotTable.DataFirstColumn - pivotTable.FirstColumn, columnCount - 1);

							options.BottomEdge = true;

							BorderWriter.LurKb2KQL(pivotTable.CellStyles[row, column], leftBottomStyle, options, 0, cellTags[row, column]);
						}
					}
				}
			}

			// With three or more column fields, a left edge is drawn down each column of every
			// second-level group.
			if (pivotTable.ColumnFields.Count >= 3)
			{
				int dataColumnStart = pivotTable.DataFirstColumn - pivotTable.FirstColumn;

				int groupEnd = dataColumnStart;
				// The loop advances to groupEnd. Columns that do not open a group still move one
				// step through the increment at the bottom.
				for (int column = dataColumnStart; column < columnCount; column = groupEnd)
				{
					string label = (string)columnLabels[column - dataColumnStart];
					if (label != null && label.StartsWith(FeatureFlags.IUuZohKNx(377938)))
					{
						string indexText = label.Substring(FeatureFlags.IUuZohKNx(377970).Length);

						char[] separator = new char[]
						{
							'+'
						};

						int[] indexes = ParseLevels(indexText.Split(separator));

						// A group opens when the first level is 2, or when a second entry exists
						// and is 2. For levels {1,2} the group opens, and for {1,3} it does not.
						if (indexes[0] == 2 || (indexes.Length >= 2 && indexes[1] == 2))
						{
							// The scan stops at the stop marker or at the next label that opens a
							// second-level group.
							groupEnd = column + 1;
							while (groupEnd < columnCount)
							{
								label = (string)columnLabels[groupEnd - dataColumnStart];

								if (label != null)
								{
									if (label == FeatureFlags.IUuZohKNx(378002))
									{
										break;
									}

									if (label.StartsWith(FeatureFlags.IUuZohKNx(378036)))
									{
										indexText = label.Substring(FeatureFlags.IUuZohKNx(378068).Length);

										char[] innerSeparator = new char[]
										{
											'+'
										};

										indexes = ParseLevels(indexText.Split(innerSeparator));

										if (indexes[0] == 2 || (indexes.Length >= 2 && indexes[1] == 2))
										{
											break;
										}
									}
								}

								groupEnd++;
							}

							// As in the first pass, groupEnd is kept within the column range.
							if (groupEnd == columnCount)
							{
								groupEnd = columnCount - 1;
							}

							Aspose.Cells.Style groupBorderStyle = CellStyleFactory.CreateLeftBorderStyle2(allSheets);

							for (int groupColumn = column; groupColumn < groupEnd; groupColumn++)
							{
								BorderOptions options = new BorderOptions();

								options.LeftEdge = true;
								// Header border goes to row 2 with the tag read from the same row,
								// as for the data rows below.
								BorderWriter.LurKb2KQL(pivotTable.CellStyles[2, groupColumn], groupBorderStyle, options, BorderFlags, cellTags[2, groupColumn]);

								dataRowStart = pivotTable.DataFirstRow - pivotTable.FirstRow;
								for (int row = dataRowStart; row < rowCount2; row++)
								{
									// The same options object, with only LeftEdge set, is used for
									// every data row of the column.
									BorderWriter.LurKb2KQL(pivotTable.CellStyles[row, groupColumn], groupBorderStyle, options, BorderFlags, cellTags[row, groupColumn]);
								}
							}
						}
					}

					groupEnd++;
				}
			}

			// Left edges between row label columns are added only when there are at least three
			// row fields.
			if (pivotTable.RowFields.Count >= 3)
			{
				// Builds the odd level offsets 1, 3, 5 and so on, with (n - 1) / 2 entries. For 5
				// row fields that gives {1, 3}, and for 3 or 4 fields just {1}.
				int pairCount = (pivotTable.RowFields.Count - 1) / 2;

				ArrayList oddLevels = new ArrayList();

				int level = -1;

				for (int pair = 0; pair < pairCount; pair++)
				{
					level += 2;

					oddLevels.Add(level);
				}

				// dataRowStart still holds the data-row offset computed in the earlier passes.
				for (int row = dataRowStart; row < rowCount2; row++)
				{
					string rowLabel = (string)rowLabels[row - dataRowStart];

					if (rowLabel != null && rowLabel.StartsWith(FeatureFlags.IUuZohKNx(378100)))
					{
						string indexText = rowLabel.Substring(FeatureFlags.IUuZohKNx(378126).Length);

						char[] separator = new char[]
						{
							'+'
						};

						int[] indexes = ParseLevels(indexText.Split(separator));

						bool drawEdge = false;

						// Each level value v points at label column v - 1. That column gets a left
						// edge when v - 1 is 0 or one of the odd offsets, so with 5 fields columns
						// 0, 1 and 3 qualify.
						for (int index = 0; index < indexes.Length; index++)
						{
							drawEdge = false;

							if (indexes[index] - 1 == 0)
							{
								drawEdge = true;
							}

							if (oddLevels.Contains(indexes[index] - 1))
							{
								drawEdge = true;
							}

							if (drawEdge)
							{
								Aspose.Cells.Style leftEdgeStyle = CellStyleFactory.CreateLeftEdgeStyle(allSheets);
								BorderOptions options = new BorderOptions();

								options.LeftEdge = true;
								// The level value, less one, is used directly as the column index
								// into CellStyles and cellTags.
								BorderWriter.LurKb2KQL(pivotTable.CellStyles[row, indexes[index] - 1], leftEdgeStyle, options, BorderFlags, cellTags[row, indexes[index] - 1]);
							}
						}
					}
				}
			}
		}


		/// <summary>
		/// Variant styling that only runs when code 0x4250 reports true. It uses different factory
		/// styles, also sets the grand total row and the three-slot row header overload, and draws
		/// group top borders on the first data row.
		/// </summary>
		private void ApplyAlternatePivotBorders()
		{
			if (FeatureFlags.iew(0x4250))
			{
				Aspose.Cells.WorksheetCollection allSheets = pivotTable.Parent.ParentSheet.Workbook.Worksheets;
				Aspose.Cells.Style wholeTableStyle = CellStyleFactory.CreateFourSideBorderStyle(allSheets);
				ApplyWholeTableStyle(wholeTableStyle);
				Aspose.Cells.Style pageFieldStyle = CellStyleFactory.CreateBottomBorderStyle(allSheets);
				ApplyPageFieldStyle(pageFieldStyle);
				Aspose.Cells.Style rowHeaderStyle = CellStyleFactory.AllBordersStyle(allSheets);
				ApplyRowHeaderStyles(rowHeaderStyle);
				Aspose.Cells.Style cornerStyle = CellStyleFactory.CreateBoldBorderedStyle(allSheets);
				ApplyCornerStyles(cornerStyle);
				Aspose.Cells.Style rowHeaderColumnStyle = CellStyleFactory.CreateBoldFullGridStyle(allSheets);
				ApplyRowHeaderColumn(rowHeaderColumnStyle);
				Aspose.Cells.Style columnHeaderRowStyle = CellStyleFactory.CreateBoldBottomRightStyle(allSheets);
				ApplyColumnHeaderRow(columnHeaderRowStyle);
				Aspose.Cells.Style columnHeaderStyle1 = CellStyleFactory.CreateBoldCenteredStyle(allSheets);
				Aspose.Cells.Style columnHeaderStyle2 = columnHeaderStyle1;
				Aspose.Cells.Style columnHeaderStyle3 = columnHeaderStyle1;
				ApplyColumnHeaderStyles(columnHeaderStyle1, columnHeaderStyle2, columnHeaderStyle3);
				Aspose.Cells.Style rowHeaderStyle1 = null;
				Aspose.Cells.Style rowHeaderStyle2 = CellStyleFactory.CreateBoldFontStyle(allSheets);
				Aspose.Cells.Style rowHeaderStyle3 = null;
				// The three-slot row header overload gets a style only in its middle slot, and the
				// other two are null.
				ApplyRowHeaderStyles(rowHeaderStyle1, rowHeaderStyle2, rowHeaderStyle3);
				Aspose.Cells.Style subtotalStyle = CellStyleFactory.CreateYellowHeaderStyle(allSheets);
				ApplyRowSubtotalStyles(subtotalStyle);
				Aspose.Cells.Style stripeStyle1 = CellStyleFactory.CreateBoldItalicYellowStyle(allSheets);
				Aspose.Cells.Style stripeStyle2 = CellStyleFactory.CreateBoldLeftRightStyle(allSheets);
				Aspose.Cells.Style stripeStyle3 = null;
				ApplyRowSubtotalStripes(stripeStyle1, stripeStyle2, stripeStyle3);
				Aspose.Cells.Style grandTotalRowStyle = CellStyleFactory.CreateInsideVerticalStyle(allSheets);
				ApplyRowGrandTotalRow(grandTotalRowStyle);

				Aspose.Cells.Style grandTotalStyle = CellStyleFactory.DiagonalStyle(allSheets);
				ApplyRowGrandTotals(grandTotalStyle);

				Aspose.Cells.Style yellowFillStyle = CellStyleFactory.CreateYellowFillBorderStyle(allSheets);
				ApplyGrandTotalRows(yellowFillStyle);

				Aspose.Cells.Style topBorderStyle = CellStyleFactory.CreateTopBorderStyle(allSheets);
				ApplyGrandTotalColumns(topBorderStyle);

				Aspose.Cells.Style columnSubtotalStyle = CellStyleFactory.CreateBoldStyle3(allSheets);
				ApplyColumnSubtotals(columnSubtotalStyle, false);

				int dataRowStart = pivotTable.DataFirstRow - pivotTable.FirstRow;

				if (pivotTable.ColumnFields.Count >= 2)
				{
					int dataColumnStart = pivotTable.DataFirstColumn - pivotTable.FirstColumn;
					int column = dataColumnStart;
					int groupEnd = dataColumnStart;

					// Starts false, so the first level-1 group is left unshaded and the second,
					// fourth and later ones are styled, the opposite of ApplyPivotBorders.
					bool shadeGroup = false;

					// A single top border style is shared by every ApplyCellStyle call on the
					// first data row in this pass.
					Aspose.Cells.Style groupTopStyle = CellStyleFactory.CreateTopBorderOnlyStyle(allSheets);
					while (column < columnCount)
					{
						string label = (string)columnLabels[column - dataColumnStart];

						if (label != null && label.StartsWith(FeatureFlags.IUuZohKNx(378152)))
						{
							int[] indexes = ParseLevels(label.Substring(FeatureFlags.IUuZohKNx(378184).Length).Split(new char[]
							{
								'+'
							}));

							// Every examined column gets the top style on the first data row. The
							// last argument is true only where a level-1 group opens.
							if (indexes[0] != 1)
							{
								ApplyCellStyle(groupTopStyle, dataRowStart, column, false);
							}
							else if (!shadeGroup)
							{
								// The first of a pair of level-1 groups: it only gets its opening
								// top border and flips the flag.
								ApplyCellStyle(groupTopStyle, dataRowStart, column, true);

								shadeGroup = true;
							}
							else
							{
								shadeGroup = false;

								groupEnd = column + 1;

								while (groupEnd < columnCount)
								{
									label = (string)columnLabels[groupEnd - dataColumnStart];
									if (label != null)
									{
										if (label == FeatureFlags.IUuZohKNx(378216))
										{
											break;
										}
										if (label.StartsWith(FeatureFlags.IUuZohKNx(378250)))
										{
											indexes = ParseLevels(label.Substring(FeatureFlags.IUuZohKNx(378282).Length).Split(new char[]
											{
												'+'
											}));

											if (indexes[0] == 1)
											{
												break;
											}
										}
									}

									groupEnd++;
								}

								// Clamping keeps groupEnd a valid column, because ApplyCellStyle
								// is called on groupEnd after the group is styled.
								if (groupEnd == columnCount)
								{
									groupEnd = columnCount - 1;
								}

								Aspose.Cells.Style grayFillStyle = CellStyleFactory.CreateGrayFillStyle(allSheets);

								Aspose.Cells.Style rightAlignedStyle = CellStyleFactory.CreateRightAlignedGrayStyle(allSheets);

								Aspose.Cells.Style cellStyle = null;

								for (int groupColumn = column; groupColumn < groupEnd; groupColumn++)
								{
									// Only the group's first column gets the true flag on its top
									// border.
									if (groupColumn == column)
									{
										ApplyCellStyle(groupTopStyle, dataRowStart, groupColumn, true);
									}
									else
									{
										ApplyCellStyle(groupTopStyle, dataRowStart, groupColumn, false);
									}
									BorderOptions options = new BorderOptions();

									// The row-1 header cell and the unprefixed columns share the
									// gray fill. Prefixed columns use the right-aligned gray style
									// in the data rows.
									BorderWriter.LurKb2KQL(pivotTable.CellStyles[1, groupColumn], grayFillStyle, options, 3, cellTags[1, groupColumn]);

									label = (string)columnLabels[groupColumn - dataColumnStart];

									if (label == null || !label.StartsWith(FeatureFlags.IUuZohKNx(378314)))
									{
										cellStyle = grayFillStyle;
									}
									else
									{
										cellStyle = rightAlignedStyle;
									}

									dataRowStart = pivotTable.DataFirstRow - pivotTable.FirstRow;
									for (int row = dataRowStart; row < rowCount2; row++)
									{
										string rowLabel = (string)rowLabels[row - dataRowStart];

										// Two marker row labels are excluded here, where the first
										// variant excludes one.
										if (rowLabel == null || (!(rowLabel == FeatureFlags.IUuZohKNx(378346)) && !(rowLabel == FeatureFlags.IUuZohKNx(378360))))
										{
											BorderWriter.LurKb2KQL(pivotTable.CellStyles[row, groupColumn], cellStyle, options, 3, cellTags[row, groupColumn]);
										}
									}
								}

								// The column that ended the group is styled here because the
								// increment below skips it.
								ApplyCellStyle(groupTopStyle, dataRowStart, groupEnd, false);
							}
						}
						else
						{
							ApplyCellStyle(groupTopStyle, dataRowStart, column, false);
						}

						groupEnd++;
						column = groupEnd;
					}
				}

				// Top-level prefixed rows get a top edge across every column, label columns
				// included.
				for (int row = dataRowStart; row < rowCount2; row++)
				{
					string rowLabel = (string)rowLabels[row - dataRowStart];

					if (rowLabel != null && rowLabel.StartsWith(FeatureFlags.IUuZohKNx(378388)))
					{
						int[] indexes = ParseLevels(rowLabel.Substring(FeatureFlags.IUuZohKNx(378414).Length).Split(new char[]
						{
							'+'
						}));
						if (indexes[0] == 1)
						{
							Aspose.Cells.Style leftBorderStyle = CellStyleFactory.CreateLeftBorderStyle(allSheets);

							for (int column = 0; column < columnCount; column++)
							{
								BorderOptions options = new BorderOptions();

								options.TopEdge = true;
								BorderWriter.LurKb2KQL(pivotTable.CellStyles[row, column], leftBorderStyle, options, BorderFlags, cellTags[row, column]);
							}
						}
					}
				}
			}
		}
	}
}
