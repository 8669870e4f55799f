/*
 * Lays out one worksheet of a workbook as a list of page entries for rendering. Render calls
 * RenderSheet, which first runs InitSheet to load paper size, margins, merged areas, shapes and
 * the computed print range into fields. SplitIntoPages then turns each print area, or the computed
 * range, into row and column breaks plus point offsets, and AddPage records one PageEntry per page
 * in RenderedPages. Most state lives in instance fields (sheet, cells, scaling, the print-range
 * fields), so InitSheet must run before any splitting, and GetPrintRectangle must refresh scaling
 * before breaks are measured. Chart sheets skip all of this and get a single whole-paper entry.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using le;
using Aspose.Cells;
using Aspose.Cells.Drawing;
using Aspose.Cells.Rendering;
using MaY9bEr4qE3foQtDTyS;
using LmC9SvMErS3sutgCHJL;
using CellAreas;
using SparklineLayout;
using PageRange = Spreadsheet.Ranges.CellAreaBounds;

namespace PrintLayout
{
	/// <summary>
	/// Splits a specific worksheet into individual pages.
	/// </summary>
	internal class SheetPrintLayout
	{
		Workbook workbook = null;
		WorksheetCollection worksheets = null;
		Worksheet sheet = null;
		Cells cells = null;
		/// <summary>
		/// Index of the sheet being laid out; AddPage and RenderChartSheet stamp it into every
		/// entry.
		/// </summary>
		int sheetIndex = 0;
		double zoom = 0f;
		Hashtable sheetData = null;

		/// <summary>
		/// scaling factor for the printed sheet
		/// </summary>
		double[] scaling = new double[2] {1.0f, 1.0f};

		/// <summary>
		/// top row to print
		/// </summary>
		internal int FirstPrintRow = -1;

		/// <summary>
		/// bottom row to print
		/// </summary>
		internal int LastPrintRow = -1;

		/// <summary>
		/// first column to print
		/// </summary>
		internal int FirstPrintColumn = -1;

		/// <summary>
		/// last column to print
		/// </summary>
		internal int LastPrintColumn = -1;

		/// <summary>
		/// paper width of the current sheet
		/// </summary>
		double paperWidth = 1600f;

		/// <summary>
		/// paper height of the current sheet
		/// </summary>
		double paperHeight = 1600f;

		/// <summary>
		/// sum of column widths in points
		/// </summary>
		double contentWidth = 0d;

		/// <summary>
		/// sum of row heights in points
		/// </summary>
		double contentHeight = 0d;

		/// <summary>
		/// header margin
		/// </summary>
		double headerMargin = 0f;

		/// <summary>
		/// footer margin
		/// </summary>
		double footerMargin = 0f;

		/// <summary>
		/// left margin
		/// </summary>
		double leftMargin = 0f;

		/// <summary>
		/// right margin
		/// </summary>
		double rightMargin = 0f;

		/// <summary>
		/// top margin
		/// </summary>
		double topMargin = 0f;

		/// <summary>
		/// bottom margin
		/// </summary>
		double bottomMargin = 0f;

		/// <summary>
		/// default style
		/// </summary>
		Style defaultStyle = null;

		/// <summary>
		/// cell areas
		/// </summary>
		ArrayList cellAreas = null;

		/// <summary>
		/// row index where the area begins
		/// </summary>
		int titleFirstRow = 0;

		/// <summary>
		/// row index where the area ends
		/// </summary>
		int titleLastRow = 0;

		/// <summary>
		/// first column
		/// </summary>
		int titleFirstColumn = 0;

		/// <summary>
		/// last column
		/// </summary>
		int titleLastColumn = 0;

		/// <summary>
		/// shapes of the current sheet
		/// </summary>
		ArrayList shapes = null;

		int maxRow = 0xffff;

		SizeF scaleSize = new SizeF(1.0f, 1.0f);

		/// <summary>
		/// heading size currently taken off the content size
		/// </summary>
		SizeF appliedHeadingSize = SizeF.Empty;

		/// <summary>
		/// all render data of all worksheets
		/// </summary>
		public ArrayList RenderedPages = null;

		internal ArrayList ExtraPages = null;

		/// <summary>
		/// shape collection
		/// </summary>
		Hashtable sheetShapes = null;

		/// \brief Represents various settings for rendering workbook or worksheet.
		internal ImageOrPrintOptions RenderOptions = null;

		/// <summary>
		/// Is there any picture in current worksheet.
		/// </summary>
		bool hasPicture = false;

		/// <summary>
		/// print areas
		/// </summary>
		ArrayList printAreas = null;

		/// <summary>
		/// Lays out the sheets of the workbook; Render adds the pages of one sheet to RenderedPages.
		/// </summary>
		internal SheetPrintLayout(Workbook workbook)
		{
			// RenderedPages is created once here and only ever added to, so pages from successive
			// Render calls on the same instance accumulate in call order.
			this.workbook = workbook;
			this.worksheets = workbook.Worksheets;
			this.RenderedPages = new ArrayList();
			this.ExtraPages = new ArrayList();
			this.sheetShapes = new Hashtable();
			this.sheetData = new Hashtable();
		}

		/// <summary>
		/// Builds the shape list for a worksheet and stores it in sheetShapes under that worksheet.
		/// Only top-level shapes that are not comments are kept. Any picture sets hasPicture, and
		/// each group shape gets its nested children resolved by AddGroupChildren.
		/// </summary>
		void CollectShapes(Worksheet worksheet)
		{
			ShapeCollection shapeCollection = worksheet.GetShapeContainer();
			ArrayList list = new ArrayList();
			if(shapeCollection != null)
			{
				for(int index = 0; index < shapeCollection.Count; index++)
				{
					Shape shape = shapeCollection[index];
					if(!shape.IsInGroup() && shape.MsoDrawingType != MsoDrawingType.Comment)
					{
						ShapeInfo info = new ShapeInfo(shape, index, null);
						if(info.GetDrawingType() == MsoDrawingType.Picture)
							hasPicture = true;
						if(info.GetDrawingType() == MsoDrawingType.Group)
						{
							AddGroupChildren(info, (GroupShape)shape, 0f, 0f, info.GetWidth(), info.GetHeight());
							list.Add(info);
						}
						if(!shape.IsInGroup())
							list.Add(info);
					}
				}
			}
			sheetShapes[worksheet] = list;
		}

		/// <summary>
		/// Adds each child of a group to parent.Items with a box in the parent's units. Each child
		/// placement value is a fraction in 1/4000ths of the parent's width or height. For example,
		/// with parent width 200 and a left placement of 1000, the child's left becomes left + 1000
		/// * 200 / 4000 = left + 50. Nested groups recurse using the child's own resolved box, so
		/// offsets compound down the tree.
		/// </summary>
		void AddGroupChildren(ShapeInfo parent, GroupShape group, double left, double top, double width, double height)
		{
			for(int index = 0; index < group.method_73().Count; index++)
			{
				Shape child = (Shape)group.method_73()[index];
				ShapeInfo info = new ShapeInfo(child, index, null);
				if(info != null)
				{
					info.SetLeft(left + child.GetAnchorData().GetChildPlacement().dgq() * width / 4000f);
					info.SetTop(top + child.GetAnchorData().GetChildPlacement().IHJmLMjxG() * height / 4000f);
					info.SetWidth(child.GetAnchorData().GetChildPlacement().WvZlu4b6J() * width / 4000f);
					info.SetHeight(child.GetAnchorData().GetChildPlacement().UQhWbgT8q() * height / 4000f);
					parent.Items.Add(info);
					if(child.MsoDrawingType == MsoDrawingType.Group)
						AddGroupChildren(info, (GroupShape)child, info.GetLeft(), info.GetTop(), info.GetWidth(), info.GetHeight());
				}
			}
		}

		/// <summary>
		/// When PrintArea is empty, use this method to calculate the real printing range.
		/// </summary>
		void CalculatePrintRange(Worksheet worksheet)
		{
			// FirstPrintColumn comes from a helper. LastPrintRow scans the whole sheet through
			// FindLastRow with bounds rows 0..0xffff and columns 0..0xff, and FindLastColumn sets
			// LastPrintColumn.
			this.FirstPrintColumn = Patterns.HatchMapper.L1efJIcMA(worksheet, this.cellAreas);
			this.LastPrintRow = this.FindLastRow(true, 0, 0, 0xffff, 0xff);
			this.FindLastColumn();
			// A negative last row or column means nothing printable was found. FirstPrintRow then
			// stays -1, and RenderSheet produces no pages.
			if(this.LastPrintRow < 0)
				return;
			if(this.LastPrintColumn < 0)
				return;
			if(this.sheet.PageSetup.method_29())
				FirstPrintRow = Patterns.HatchMapper.hU7jenrt7(this.sheet, this.cellAreas);
			else
				this.FirstPrintRow = 0;
			//isolate first row
			for(int row = FirstPrintRow; row <= LastPrintRow; row++)
			{
				if(this.sheet.Cells.GetRowHeight(row) != 0f)
				{
					break;
				}
				this.FirstPrintRow = row + 1;
			}
			//isolate last row
			for(int row = LastPrintRow; row >= FirstPrintRow; row--)
			{
				if(this.sheet.Cells.GetRowHeight(row) != 0f)
				{
					break;
				}
				this.LastPrintRow = row - 1;
			}
			if(this.LastPrintColumn == -1)
			{
				return;
			}
			//isolate first column
			for(int column = FirstPrintColumn; column <= LastPrintColumn; column++)
				if(column >= 0)
				{
					if(this.sheet.Cells.GetColumnWidth(column) != 0)
					{
						break;
					}
					this.FirstPrintColumn = column + 1;
				}
			//isolate last column
			for(int column = LastPrintColumn; column >= FirstPrintColumn; column--)
				if(column >= 0)
				{
					if(this.sheet.Cells.GetColumnWidth(column) != 0)
					{
						break;
					}
					this.LastPrintColumn = column - 1;
				}
		}

		/// <summary>
		/// Loads only the sheet, its cells and the paper size for a chart sheet. When the sheet
		/// type is Chart, the paper size comes from the first chart's PageSetup. Title rows are
		/// reset to -1 so no title repetition applies.
		/// </summary>
		void InitChartSheet(Worksheet worksheet)
		{
			sheet = worksheet;
			printAreas = null;
			cells = sheet.Cells;
			titleFirstRow = -1;
			titleLastRow = -1;
			PageSetup pageSetup = sheet.PageSetup;
			if(sheet.Type == SheetType.Chart)
				pageSetup = sheet.Charts[0].PageSetup;
			Patterns.HatchMapper.ywtY5CmD8(pageSetup, out paperWidth, out paperHeight);
		}

		/// <summary>
		/// Resets every per-sheet field before layout, because the instance is reused across
		/// sheets. appliedHeadingSize is cleared so GetPrintRectangle starts its heading adjustment
		/// from zero.
		/// </summary>
		void InitSheet(Worksheet worksheet)
		{
			sheet = worksheet;
			printAreas = null;
			cells = worksheet.Cells ;
			appliedHeadingSize = SizeF.Empty;
			titleFirstRow = -1;
			titleLastRow = -1;
			PageSetup pageSetup = worksheet.PageSetup;
			Patterns.HatchMapper.ywtY5CmD8(pageSetup, out paperWidth, out paperHeight);
			// When the sheet has conditional formats, every formula cell in the stored rows has
			// its calc state set to FormulaType.NoneArray before layout.
			if(worksheet.ConditionalFormatsOrNull != null)
			{
				for(int rowIndex = 0; rowIndex < this.cells.Rows.Count; rowIndex++)
				{
					Row row = this.cells.Rows.GetRowByIndex(rowIndex);
					for(int cellIndex = 0; cellIndex < row.GetCellCount(); cellIndex++)
					{
						Cell cell = row.GetCellByIndex(cellIndex);
						if(cell.IsFormula)
							cell.SetCalcState(Aspose.Cells.FormulaType.NoneArray);
					}
				}
			}
			// Shapes must be collected before CalculatePrintRange, because FindLastRow and
			// FindLastColumn read sheetShapes to extend the range.
			this.CollectShapes(worksheet);
			// Merged areas are wrapped as PageRange values and sorted. FindLastRow walks them from
			// the end of this sorted list.
			CellAreaCollection areas = worksheet.Cells.GetMergedAreas();
			cellAreas = new ArrayList(areas.Count);
			for(int index = 0; index < areas.Count; index++)
				cellAreas.Add(new PageRange(areas.GetCellArea(index)));
			cellAreas.Sort();
			Patterns.HatchMapper.duj(worksheet, out contentWidth, out contentHeight, paperWidth, paperHeight);
			headerMargin = pageSetup.HeaderMargin;
			footerMargin = pageSetup.FooterMargin;
			leftMargin = pageSetup.LeftMargin;
			rightMargin = pageSetup.RightMargin;
			topMargin = pageSetup.TopMargin;
			bottomMargin = pageSetup.BottomMargin;
			// The print range is reset to -1 so values from a previous sheet cannot leak into
			// CalculatePrintRange.
			FirstPrintRow = -1;
			LastPrintRow = -1;
			FirstPrintColumn = -1;
			LastPrintColumn = -1;
			String printArea = pageSetup.PrintArea;
			CalculatePrintRange(worksheet);

			// When method_0 returns false, the print area becomes the used cell block. The paper
			// is sized to fit it exactly: column widths in inches are summed into contentWidth as
			// points, and the left and right margins, in centimetres, are converted to inches and
			// added. For example, 5 in of columns with 2 cm margins on each side gives
			// contentWidth 360 and paperWidth 5 + 4/2.54 ≈ 6.57 in. The early return means
			// PageSetup.PrintArea is ignored in this mode.
			if(this.RenderOptions != null && !this.RenderOptions.method_0())
			{
				CellArea area = new CellArea();
				area.StartRow = this.cells.MinRow;
				area.StartColumn = this.cells.MinColumn;
				area.EndRow = this.cells.GetMaxRowIndex(0);
				area.EndColumn = this.cells.GetMaxColumnIndex(0);
				printAreas = new ArrayList();
				printAreas.Add(area);
				double size = 0f;
				for(int column = area.StartColumn; column <= area.EndColumn; column++)
					size += this.cells.GetColumnWidthInch(column);
				contentWidth = size * 72f;
				size += (leftMargin + rightMargin) / 2.54;
				paperWidth = size;
				size = 0f;
				for(int row = area.StartRow; row <= area.EndRow; row++)
					size += this.cells.GetRowHeightInch(row);
				contentHeight = size * 72f;
				size += (topMargin + bottomMargin) / 2.54;
				paperHeight = size;
				return;
			}
			// A non-empty PrintArea string is parsed into one or more CellArea values. Otherwise
			// printAreas stays null, and RenderSheet splits the computed range instead.
			if(printArea != null && printArea != "")
				printAreas = Patterns.HatchMapper.q9k6DP7K8(printArea, worksheet);
		}

		/// <summary>
		/// Determines whether the specified cell is empty or not. Used to compare with the empty cell in the given region to determine whether the current region can be printed.
		/// </summary>
		static bool IsCellPrintable(Cell cell, Style style)
		{
			if(cell == null)
				return false;
			if(cell.Type != CellValueType.IsNull)
				return true;
			Style cellStyle = cell.GetSharedStyle();
			if(cellStyle != null && Patterns.HatchMapper.HRSbkOl8i(cellStyle, style))
				return true;
			return false;
		}

		/// <summary>
		/// Returns true at the first cell of the merged area that lies in a row with non-zero
		/// height and a column with non-zero width, and passes IsCellPrintable. Hidden rows and
		/// columns never make an area count.
		/// </summary>
		bool AreaHasContent(Worksheet worksheet, PageRange area, Style style)
		{
			for(int row = area.vlANoysA9; row <= area.eio; row++)
				if(worksheet.Cells.GetRowHeight(row) != 0)
					for(int column = area.wHdZDarrJ; column <= area.Fi973KKdM; column++)
						if(worksheet.Cells.GetColumnWidth(column) != 0 && IsCellPrintable(worksheet.Cells.CheckCell(row, column), style))
							return true;
			return false;
		}

		/// <summary>
		/// Finds the lowest row with printable content. With wholeSheet set, the start and end
		/// bounds are ignored for merged areas and shapes; otherwise only content overlapping the
		/// given block counts. Returns -1 when nothing is found.
		/// </summary>
		int FindLastRow(bool wholeSheet, int startRow, int startColumn, int endRow, int endColumn)
		{
			int lastRow = -1;
			Cells sheetCells = sheet.Cells;
			RowCollection rows = sheetCells.Rows;
			// Rows are walked bottom-up, so the first row that yields a counted cell is the
			// answer. The walk stops once row indexes fall below startRow.
			for(int rowIndex = rows.Count - 1; rowIndex >= 0; rowIndex--)
			{
				Row row = rows.GetRowByIndex(rowIndex);
				if(row.index < startRow)
					break;
				if(row.index <= endRow && sheet.Cells.GetRowHeight(row.index) != 0f)
				{
					for(int cellIndex = 0; cellIndex < row.GetCellCount(); cellIndex++)
					{
						Cell cell = row.GetCellByIndex(cellIndex);
						if(cell.Column >= startColumn)
						{
							// Breaking on the first cell beyond endColumn relies on a row's cells
							// being stored in increasing column order.
							if(cell.Column > endColumn)
							{
								break;
							}
							if(sheetCells.GetColumnWidth(cell.Column) != 0f)
							{
								if(cell.Type != CellValueType.IsNull)
								{
									lastRow = cell.Row;
									break;
								}
								Style style = cell.GetSharedStyle();
								if(style != null && Patterns.HatchMapper.HRSbkOl8i(style, this.defaultStyle))
								{
									lastRow = cell.Row;
									break;
								}
							}
						}
					}
					if(lastRow != -1)
						break;
				}
			}
			// In a bounded search, reaching endRow already gives the maximum, so merged areas and
			// shapes need not be checked.
			if(!wholeSheet && lastRow == endRow)
				return lastRow;
			if(cellAreas != null && cellAreas.Count > 0)
			{
				// For the whole sheet, the sorted merged areas are scanned from the end. The first
				// one with visible content whose bottom row lies below lastRow extends it, and the
				// scan stops.
				if(wholeSheet)
				{
					for(int index = cellAreas.Count - 1; index >= 0; index--)
					{
						PageRange area = (PageRange)cellAreas[index];
						if(AreaHasContent(sheet, area, this.defaultStyle))
							if(lastRow < area.eio)
							{
								lastRow = area.eio;
								break;
							}
					}
				}
				else
				{
					// For a bounded search, every merged area overlapping the block can push
					// lastRow down to its bottom row, even past endRow.
					for(int index = cellAreas.Count - 1; index >= 0; index--)
					{
						PageRange area = (PageRange)cellAreas[index];
						if(area.vlANoysA9 <= endRow && area.eio >= startRow)
							if(area.wHdZDarrJ <= endColumn && area.Fi973KKdM >= startColumn)
								if(area.eio > lastRow)
									lastRow = area.eio;
					}
				}
			}
			// Sets the shared shapes field for this sheet. HasContent reads it later, so
			// HasContent depends on FindLastRow having run during InitSheet.
			shapes = (System.Collections.ArrayList)this.sheetShapes[this.sheet];
			if(shapes != null && shapes.Count > 0)
			{
				int shapeRow = 0;
				for(int index = 0; index < shapes.Count; index++)
				{
					ShapeInfo info = (ShapeInfo)shapes[index];
					if(!info.GetShape().IsHidden && info.GetShape().IsPrintable && !info.GetShape().IsInGroup())
					{
						shapeRow = info.GetLowerRow();
						if(shapeRow > lastRow)
							if(wholeSheet)
								lastRow = shapeRow;
							else if(info.GetUpperRow() <= endRow && info.GetLowerRow() >= startRow && info.GetLeftColumn() <= endColumn && info.GetRightColumn() >= startColumn)
							{
								// In a bounded search, a visible printable shape reaching endRow
								// or beyond clamps the result to endRow and ends the scan.
								if(shapeRow >= endRow)
								{
									lastRow = endRow;
									break;
								}
								else
									lastRow = shapeRow;
							}
					}
				}
			}
			return lastRow;
		}

		/// <summary>
		/// Tells whether a page block shows anything: an overlapping merged area, an overlapping
		/// shape, a non-empty or styled cell inside, or string text spilling in from a neighbouring
		/// cell. SplitIntoPages uses this to drop an empty last band of pages.
		/// </summary>
		bool HasContent(int startRow, int startColumn, int endRow, int endColumn)
		{
			Cells sheetCells = sheet.Cells;
			if(this.cellAreas.Count > 0)
			{
				for(int index = cellAreas.Count - 1; index >= 0; index--)
				{
					PageRange area = (PageRange)cellAreas[index];
					if(area.vlANoysA9 <= endRow && area.eio >= startRow && area.wHdZDarrJ <= endColumn && area.Fi973KKdM >= startColumn)
					{
						return true;
					}
				}
			}
			if(this.shapes != null && this.shapes.Count > 0)
			{
				for(int index = 0; index < this.shapes.Count; index++)
				{
					ShapeInfo info = (ShapeInfo)this.shapes[index];
					if(info.GetUpperRow() <= endRow && info.GetLowerRow() >= startRow && info.GetLeftColumn() <= endColumn && info.GetRightColumn() >= startColumn)
					{
						return true;
					}
				}
			}
			Cell rightCell = null;
			Cell leftCell = null;
			// Cells are visited in reverse index order. The break on a row below startRow relies
			// on that order following rows.
			for(int index = sheetCells.Count - 1; index >= 0; index--)
			{
				Cell cell = sheetCells.pgyvkqntG(index);
				if(cell.Row < startRow)
					break;
				if(cell.Row > endRow)
					continue;
				Style style = null;
				if(cell.Column > endColumn)
				{
					if(cell.Type != CellValueType.IsNull)
						rightCell = cell;
				}
				else if(cell.Column < startColumn)
				{
					if(cell.Type != CellValueType.IsNull)
						leftCell = cell;
				}
				else
				{
					if(cell.Type != CellValueType.IsNull)
						return true;

					Style cellStyle = cell.GetSharedStyle();
					if(cellStyle != null && Patterns.HatchMapper.HRSbkOl8i(cellStyle, defaultStyle))
						return true;
				}

				// A left-side string that is neither right-aligned nor wrapped can overflow to the
				// right into the block. If its measured width plus 2 exceeds the pixel widths from
				// its column up to startColumn, the block shows text. For example, 120-pixel-wide
				// text in a 64-pixel column gives 64 < 122, so the block counts as having content.
				if(leftCell != null && leftCell.Type == CellValueType.IsString && leftCell.GetSharedStyle().HorizontalAlignment != TextAlignmentType.Right)
				{
					style = leftCell.GetSharedStyle();
					if(!style.IsTextWrapped)
					{
						double textWidth = Patterns.HatchMapper.P86vuKo8i(leftCell.GetShownText(0, false), style.Font, 1, style.RotationAngle);
						int spaceWidth = 0;
						for(int column = leftCell.Column; column < startColumn; column++)
							spaceWidth += cells.GetColumnWidthPixel(column);
						if(spaceWidth < (textWidth + 2))
						{
							return true;
						}
					}
				}

				// A right-aligned string cell beyond the block is measured against the pixel
				// widths from its column back to endColumn in the same way.
				if(rightCell != null && rightCell.Type == CellValueType.IsString && rightCell.GetStyle().HorizontalAlignment == TextAlignmentType.Right)
				{
					style = rightCell.GetSharedStyle();
					if(cell.Type == CellValueType.IsString && !style.IsTextWrapped)
					{
						double textWidth = Patterns.HatchMapper.P86vuKo8i(rightCell.GetShownText(0, false), style.Font, 1, style.RotationAngle);
						int spaceWidth = 0;
						for(int column = rightCell.Column; column > endColumn; column--)
							spaceWidth += cells.GetColumnWidthPixel(column);
						if(spaceWidth < (textWidth + 2))
						{
							return true;
						}
					}
				}
				// Both neighbours are cleared each iteration, so only the cell just visited is
				// tested for overflow.
				rightCell = null;
				leftCell = null;
			}
			return false;
		}

		/// <summary>
		/// Sets LastPrintColumn to the rightmost column with visible printable content, including
		/// text overflow, merged areas and shapes. It is -1 when none is found.
		/// </summary>
		void FindLastColumn()
		{
			LastPrintColumn = -1;
			int lastRow = -1;
			for(int index = cells.Count - 1 ; index>=0 ; index--)
			{
				Cell cell = cells.pgyvkqntG(index);
				// The reverse walk meets each row's rightmost cell first. Once a row has set
				// lastRow, its remaining cells cannot lie further right and are skipped.
				if(lastRow == cell.Row) 
					continue;
				if(cells.GetColumnWidthPixel(cell.Column) == 0 || cells.GetRowHeight(cell.Row) == 0)
					continue;
				Style style = cell.GetSharedStyle();
				if(cell.Type == CellValueType.IsNull)
				{
					if(style != null && Patterns.HatchMapper.HRSbkOl8i(style, defaultStyle))
					{
						lastRow = cell.Row;
						if(LastPrintColumn < cell.Column)
						{
							LastPrintColumn = cell.Column;
						}
					}
				}
				else
				{
					lastRow = cell.Row;
					int column = cell.Column;
					// Unwrapped, non-shrinking, left- or general-aligned text can run into later
					// columns. Its measured width is turned by dyL0mxjUS into the column where the
					// text ends, and that column is used instead of the cell's own.
					if(cell.Type == CellValueType.IsString
						&& !style.IsTextWrapped
						&& !style.ShrinkToFit
						&& (style.HorizontalAlignment == TextAlignmentType.Left || style.HorizontalAlignment == TextAlignmentType.General))
					{
						String text = cell.GetShownText(0, false);
						Aspose.Cells.Font font = defaultStyle.Font;
						if(style != null && style.GikXRCuE1() != null)
							font = style.GikXRCuE1();
						int textWidth = Patterns.HatchMapper.P86vuKo8i(text, font, 1, style.RotationAngle);
						column = Patterns.HatchMapper.dyL0mxjUS(cells, cell.Column, textWidth, false);
					}
					if(LastPrintColumn < column)
					{
						LastPrintColumn = column;
					}
				}
			}
			for(int index = 0; index < cellAreas.Count; index++)
			{
				PageRange area = (PageRange)cellAreas[index];
				// Merged areas ending at column 16383, the last column index of the grid, are
				// excluded so a full-width merge cannot stretch the range to every column.
				if(LastPrintColumn < area.Fi973KKdM
					&& area.Fi973KKdM != 16383
					&& AreaHasContent(sheet, area, defaultStyle))
					LastPrintColumn = area.Fi973KKdM;
			}
			System.Collections.ArrayList shapeList = (System.Collections.ArrayList)sheetShapes[sheet];
			if(shapeList != null && shapeList.Count > 0)
			{
				int shapeColumn = 0;
				for(int index = 0; index < shapeList.Count; index++)
				{
					Shape shape = ((ShapeInfo)shapeList[index]).GetShape();
					if(!shape.IsHidden && shape.IsPrintable && !shape.IsInGroup())
					{
						// A visible printable top-level shape extends the range to its lower-right
						// column.
						shapeColumn = shape.LowerRightColumn;
						if(shapeColumn > LastPrintColumn)
							LastPrintColumn = shapeColumn;
					}
				}
			}
		}

		/// <summary>
		/// Entry point for one sheet. It stores the options and the workbook default style that the
		/// content checks compare against, then lays the sheet out.
		/// </summary>
		public void Render(Worksheet worksheet, ImageOrPrintOptions options)
		{
			this.RenderOptions = options;
			this.defaultStyle = this.workbook.DefaultStyle;
			this.RenderSheet(worksheet.Index);
		}

		/// <summary>
		/// Builds the block to split, with X and Y as the first column and row and Width and Height
		/// as the inclusive counts. For example, rows 2–9 and columns 1–4 give Rectangle(1, 2, 4,
		/// 8). With useArea, -1 bounds in the area fall back to the computed print range.
		/// </summary>
		Rectangle GetPrintRectangle(CellArea area, bool useArea)
		{
			int firstRow, firstColumn, lastRow, lastColumn;
			if(useArea)
			{
				firstRow = area.StartRow == -1 ? FirstPrintRow : area.StartRow;
				firstColumn = area.StartColumn == -1 ? FirstPrintColumn : area.StartColumn;
				lastRow = area.EndRow == -1 ? LastPrintRow : area.EndRow;
				lastColumn = area.EndColumn == -1 ? LastPrintColumn : area.EndColumn;
			}
			else
			{
				firstRow = FirstPrintRow;
				lastRow = LastPrintRow;
				firstColumn = FirstPrintColumn;
				lastColumn = LastPrintColumn;
			}
			// Title rows and columns are filled in through the refs here. The break, offset and
			// spacing methods all read them afterwards.
			Patterns.HatchMapper.iA7XGHeSj(sheet, cellAreas, ref titleFirstRow, ref titleLastRow);
			Patterns.HatchMapper.sNdG6nQVm(sheet, cellAreas, ref titleFirstColumn, ref titleLastColumn);
			Rectangle rect = new Rectangle(firstColumn, firstRow, lastColumn - firstColumn + 1, lastRow - firstRow + 1);
			// The heading size replaces the previous deduction instead of stacking with it.
			// contentWidth grows by the old applied width and shrinks by the new one. For example,
			// with 0 applied and a 30-point heading, the width drops by 30; a second call with the
			// same 30 leaves it unchanged.
			if(sheet.PageSetup.PrintHeadings)
			{
				SizeF headingSize = Patterns.HatchMapper.Z7S2p8E5L(lastRow, this.workbook.DefaultStyle.Font, new double[] {1, 1});
				this.contentWidth += this.appliedHeadingSize.Width - headingSize.Width;
				this.contentHeight += this.appliedHeadingSize.Height - headingSize.Height;
				this.appliedHeadingSize = headingSize;
			}
			// Scaling is recomputed from the content size and title bounds before GetRowBreaks and
			// GetColumnBreaks measure with it. With OnlyArea set, the previous scaling is kept.
			if(!this.RenderOptions.OnlyArea)
				scaling = Patterns.HatchMapper.wljV9dU4X(sheet, this.contentWidth, this.contentHeight, firstColumn, lastColumn, firstRow, lastRow, titleFirstRow, titleLastRow, titleFirstColumn, titleLastColumn);
			return rect;
		}

		/// <summary>
		/// Applies the PrintingPage option to one page. Default keeps every page. IgnoreBlank keeps
		/// a page with any visible cell that has text or a style. IgnoreStyle keeps a page only for
		/// cells with text. In both non-default modes, any visible printable shape overlapping the
		/// page also keeps it.
		/// </summary>
		bool IsPagePrintable(PageRange range)
		{
			if(this.RenderOptions != null && this.RenderOptions.PrintingPage != PrintingPageType.Default)
			{
				if(this.RenderOptions.PrintingPage == PrintingPageType.IgnoreBlank)
				{
					for(int row = range.vlANoysA9; row <= range.eio; row++)
						if(cells.GetRowHeightPixel(row) > 0)
							for(int column = range.wHdZDarrJ; column <= range.Fi973KKdM; column++)
								if(cells.GetColumnWidthPixel(column) > 0)
								{
									Cell cell = cells.CheckCell(row, column);
									if(cell != null)
										if(cell.StringValue != null && cell.StringValue.Length > 0)
											return true;
										else
										{
											Style style = cell.GetStyle();
											if(style != null)
												return true;
										}
								}
				}
				else if(this.RenderOptions.PrintingPage == PrintingPageType.IgnoreStyle)
					for(int row = range.vlANoysA9; row <= range.eio; row++)
						if(cells.GetRowHeightPixel(row) > 0)
							for(int column = range.wHdZDarrJ; column <= range.Fi973KKdM; column++)
							{
								Cell cell = cells.CheckCell(row, column);
								if(cell != null)
									if(cell.StringValue != null && cell.StringValue.Length > 0)
										return true;
							}
				ShapeCollection shapeCollection = sheet.GetShapeContainer();
				if(shapeCollection != null && shapeCollection.Count > 0)
				{
					foreach(Shape shape in shapeCollection)
						if(!shape.IsHidden && shape.IsPrintable && !shape.IsInGroup())
						{
							// Rectangles are in column and row units. Widths are end minus start
							// plus one, so both end cells are included.
							Rectangle shapeRect = new Rectangle(shape.UpperLeftColumn, shape.UpperLeftRow, shape.LowerRightColumn - shape.UpperLeftColumn + 1, shape.LowerRightRow - shape.UpperLeftRow + 1);
							Rectangle pageRect = new Rectangle(range.wHdZDarrJ, range.vlANoysA9, range.Fi973KKdM - range.wHdZDarrJ + 1, range.eio - range.vlANoysA9 + 1);
							if(shapeRect.IntersectsWith(pageRect))
								return true;
						}
				}
				return false;
			}
			return true;
		}

		/// <summary>
		/// Turns one block into pages. Each break list holds sorted start indexes with an exclusive
		/// end as its last entry, so breaks [0, 40, 80] give rows 0–39 and 40–79. Each page's
		/// bounds come from the differences between neighbouring offsets in points.
		/// </summary>
		void SplitIntoPages(CellArea area, bool useArea)
		{
			Rectangle rect = GetPrintRectangle(area, useArea);
			PageSetup pageSetup = sheet.PageSetup;
			ArrayList rowBreaks = new ArrayList();
			ArrayList rowOffsets = new ArrayList();
			ArrayList columnBreaks = new ArrayList();
			ArrayList columnOffsets = new ArrayList();
			GetRowBreaks(contentHeight, rowBreaks, rect);
			GetColumnBreaks(contentWidth, columnBreaks, rect);
			GetRowOffsets(rowBreaks, rowOffsets);
			GetColumnOffsets(columnBreaks, columnOffsets);
			RectangleF bounds = new RectangleF();
			// In fitted-content mode, the whole area becomes a single page whose bounds span from
			// zero to the final row and column offsets.
			if(this.RenderOptions != null && !this.RenderOptions.method_0())
			{
				bounds = new RectangleF(0, 0, (float)columnOffsets[columnOffsets.Count - 1], (float)rowOffsets[rowOffsets.Count - 1]);
				if(!IsPagePrintable(new PageRange(area)))
					return;
				AddPage(new PageRange(area), bounds);
				return;
			}
			// This one range object is reused for every page. AddPage copies its four fields into
			// a new PageRange, so later changes do not alter stored entries.
			PageRange page = new PageRange();
			if(rowBreaks.Count > 0 && columnBreaks.Count > 0)
			{
				// OverThenDown emits every column band of a row band before moving down. The other
				// order emits every row band of a column band first.
				if(pageSetup.Order == PrintOrderType.OverThenDown)
				{
					for(int row = 1; row < rowBreaks.Count; row++)
					{
						page.eio = (int)rowBreaks[row] - 1;
						page.vlANoysA9 = (int)rowBreaks[row - 1];
						for(int column = 1; column < columnBreaks.Count; column++)
						{
							page.Fi973KKdM = (int)columnBreaks[column] - 1;
							page.wHdZDarrJ = (int)columnBreaks[column - 1];
							// When splitting the computed range, pages in the last row band with
							// no content are skipped. This keeps an overflow-only final strip from
							// producing blank pages.
							if(row == rowBreaks.Count - 1 && !useArea && !HasContent(page.vlANoysA9, page.wHdZDarrJ, page.eio, page.Fi973KKdM))
								continue;
							bounds = new RectangleF((float)columnOffsets[column - 1], (float)rowOffsets[row - 1], (float)columnOffsets[column] - (float)columnOffsets[column - 1], (float)rowOffsets[row] - (float)rowOffsets[row - 1]);
							if(!useArea && !IsPagePrintable(page))
								continue;
							AddPage(page, bounds);
						}
					}
					return;
				}
				for(int column = 1; column < columnBreaks.Count; column++)
				{
					page.Fi973KKdM = (int)columnBreaks[column] - 1;
					page.wHdZDarrJ = (int)columnBreaks[column - 1];
					if(page.wHdZDarrJ > page.Fi973KKdM)
						continue;
					for(int row = 1; row < rowBreaks.Count; row++)
					{
						page.eio = (int)rowBreaks[row] - 1;
						page.vlANoysA9 = (int)rowBreaks[row - 1];
						// In down-then-over order, the empty-content check applies to the last
						// column band instead.
						if(column == columnBreaks.Count - 1 && !useArea && !HasContent(page.vlANoysA9, page.wHdZDarrJ, page.eio, page.Fi973KKdM))
							continue;
						bounds = new RectangleF((float)columnOffsets[column - 1], (float)rowOffsets[row - 1], (float)columnOffsets[column] - (float)columnOffsets[column - 1], (float)rowOffsets[row] - (float)rowOffsets[row - 1]);
						if(!useArea && !IsPagePrintable(page))
							continue;
						AddPage(page, bounds);
					}
				}
			}
			else
			{
				AddPage(page, new RectangleF());
			}
		}

		/// <summary>
		/// Hidden sheets produce no pages. Chart sheets go to RenderChartSheet. Other sheets are
		/// laid out only when all four computed print bounds are non-negative.
		/// </summary>
		void RenderSheet(int index)
		{
			Worksheet worksheet = this.workbook.Worksheets[index];
			if(!worksheet.IsVisible)
				return;
			sheetIndex = index;
			if(worksheet.Type == SheetType.Chart)
			{
				RenderChartSheet(worksheet);
				return;
			}
			this.InitSheet(worksheet);
			if(LastPrintColumn >= 0 && FirstPrintColumn >= 0 && FirstPrintRow >= 0 && LastPrintRow >= 0)
			{
				if(this.printAreas != null && this.printAreas.Count > 0 )
				{
					for(int areaIndex = 0; areaIndex < this.printAreas.Count; areaIndex++)
					{
						CellArea area = (CellArea)this.printAreas[areaIndex];
						// A print area covering whole columns, with rows 0 to 0xffff or 0xfffff or
						// rows -1, takes its rows from the computed range. Its explicit columns,
						// if any, overwrite the computed column bounds.
						if((area.StartRow == 0 && area.EndRow == 0xffff) || (area.StartRow == -1 && area.EndRow == -1) || (area.StartRow == 0 && area.EndRow == 0xfffff))
						{
							area.EndRow = LastPrintRow;
							area.StartRow = FirstPrintRow;
							FirstPrintColumn = area.StartColumn == -1 ? FirstPrintColumn : area.StartColumn;
							LastPrintColumn = area.EndColumn == -1 ? LastPrintColumn : area.EndColumn;
						}
						else if(area.StartColumn == -1 && area.EndColumn == -1)
						{
							area.StartColumn = FirstPrintColumn;
							area.EndColumn = LastPrintColumn;
						}
						else
						{
							// A fully specified area replaces the computed print range. Later
							// entries and offsets then use the area's own bounds.
							FirstPrintRow = area.StartRow;
							LastPrintRow = area.EndRow;
							FirstPrintColumn = area.StartColumn;
							LastPrintColumn = area.EndColumn;
						}

						this.SplitIntoPages(area, true);
					}
				}
				else
					this.SplitIntoPages(new CellArea(), false);
			}
		}

		/// <summary>
		/// Records one page entry for a chart sheet. Its range is an empty PageRange with print
		/// bounds of zero, and its bounds cover the whole paper in points (inches times 72).
		/// </summary>
		void RenderChartSheet(Worksheet worksheet)
		{
			InitChartSheet(worksheet);
			PageEntry entry = new PageEntry();
			PageRange range = new PageRange();
			entry.ncvNJrB6V = sheetIndex;
			entry.kJAZvga2x = range;
			entry.LXTuCnwwu = scaling;
			entry.duq = 0;
			entry.cZX8gB2sC = 0;
			entry.yVvOwIaWo = 0;
			entry.nG3Kruc73 = 0;
			entry.nFXPo5vXV = paperWidth;
			entry.wljV9dU4X = paperHeight;
			entry.dur = contentWidth;
			entry.n4pp8ISvk = contentHeight;
			entry.dus = headerMargin;
			entry.ywtY5CmD8 = footerMargin;
			entry.HRSbkOl8i = cellAreas;
			entry.q9k6DP7K8 = titleFirstRow;
			entry.WXkDaxb0k = titleLastRow;
			entry.dut = titleFirstColumn;
			entry.dyL0mxjUS = titleLastColumn;
			entry.hU7jenrt7 = (System.Collections.ArrayList)this.sheetShapes[this.sheet];
			double[] space = new double[2];
			double[] result = space;
			CalculateHorizontalSpace(range.wHdZDarrJ, range.Fi973KKdM, entry.nFXPo5vXV, result);
			entry.P86vuKo8i = result[0];
			entry.xbUUfLDfB = result[1];
			CalculateVerticalSpace(range.vlANoysA9, range.eio, entry.wljV9dU4X, result);
			entry.pkKrZHdkP = result[0];
			entry.duu = result[1];
			entry.L1efJIcMA = new RectangleF(0, 0, (float)paperWidth * 72f, (float)paperHeight * 72f);
			RenderedPages.Add(entry);
		}

		/// <summary>
		/// Calculate the value of left and right space.
		/// </summary>
		void CalculateHorizontalSpace(int firstColumn, int lastColumn, double width, double[] result)
		{
			double left = 0;
			double right = 0;
			PageSetup pageSetup = sheet.PageSetup;
			double columnsWidth = 0;
			width *= 2.54;
			bool includesTitle = false;
			for(int column = firstColumn; column <= lastColumn; column++)
			{
				if(column >= titleFirstColumn && column <= titleLastColumn)
					includesTitle = true;
				columnsWidth += (cells.GetColumnWidthInch(column) * 72f);
			}
			if(!includesTitle && titleFirstColumn >= 0 && titleLastColumn >= 0)
			{
				for(int column = titleFirstColumn; column <= titleLastColumn; column++)
					columnsWidth += (cells.GetColumnWidthInch(column) * 72f);
			}
			columnsWidth = (columnsWidth * scaling[0] / 72f) * 2.54;
			if(pageSetup.CenterHorizontally)
			{
				left = (width - columnsWidth) / 2;
				left = Math.Round(left, 2);
			}
			else
				left = pageSetup.LeftMargin;
			right = 0;
			if(pageSetup.CenterHorizontally)
			{
				right = (width - columnsWidth) / 2;
				right = Math.Round(right, 2);
			}
			else
				right = pageSetup.RightMargin;
			if(left < 0)
				left = 0;
			if(right < 0)
				right = 0;
			result[0] = left;
			result[1] = right;
		}

		/// <summary>
		/// Calculate the value of top and bottom space.
		/// </summary>
		void CalculateVerticalSpace(int firstRow, int lastRow, double height, double[] result)
		{
			double top = 0;
			double bottom = 0;
			PageSetup pageSetup = sheet.PageSetup;
			double rowsHeight = 0;
			height *= 2.54;
			bool includesTitle = false;
			for(int row = firstRow; row <= lastRow; row++)
			{
				if(row >= titleFirstRow && row <= titleLastRow)
					includesTitle = true;
				rowsHeight += sheet.Cells.GetRowHeightInch(row);
			}
			if(!includesTitle && titleFirstRow >= 0 && titleLastRow >= 0)
			{
				for(int row = titleFirstRow; row <= titleLastRow; row++)
					rowsHeight += sheet.Cells.GetRowHeightInch(row);
			}
			rowsHeight = (rowsHeight * scaling[1]) * 2.54;
			if(pageSetup.CenterVertically)
			{
				top = (height - rowsHeight) / 2;
				if(top > 0)
					top = Math.Round(top, 2);
			}
			else
				top = pageSetup.TopMargin;
			bottom = 0;
			if(pageSetup.CenterVertically)
			{
				if(top > 0)
					bottom = top;
			}
			else
				bottom = pageSetup.BottomMargin;
			if(top < 0)
				top = 0;
			if(bottom < 0)
				bottom = 0;
			result[0] = top;
			result[1] = bottom;
		}

		/// <summary>
		/// Builds and appends a PageEntry. The scaling array is copied, so later rescaling does not
		/// change earlier pages.
		/// </summary>
		void AddPage(PageRange range, RectangleF bounds)
		{
			PageEntry entry = new PageEntry();
			entry.ncvNJrB6V = sheetIndex;
			entry.kJAZvga2x = new PageRange(range.vlANoysA9, range.wHdZDarrJ, range.eio, range.Fi973KKdM);
			entry.LXTuCnwwu = new double[] {scaling[0], scaling[1]};
			entry.duq = FirstPrintRow;
			entry.cZX8gB2sC = LastPrintRow;
			entry.yVvOwIaWo = FirstPrintColumn;
			entry.nG3Kruc73 = LastPrintColumn;
			// With OnePagePerSheet, the paper is sized to the page bounds. Points divided by 72
			// give inches, and margins in centimetres divided by 2.54 are added. For example, 720
			// points of width with 1.27 cm margins on each side gives 10 + 2.54/2.54 = 11 in.
			if(this.RenderOptions != null && this.RenderOptions.OnePagePerSheet)
			{
				entry.nFXPo5vXV = bounds.Width / 72f + (this.leftMargin + this.rightMargin) / 2.54f;
				entry.wljV9dU4X = bounds.Height / 72f + (this.topMargin + this.bottomMargin) / 2.54f;
				entry.dur = bounds.Width;
				entry.n4pp8ISvk = bounds.Height;
			}
			else
			{
				entry.nFXPo5vXV = paperWidth;
				entry.wljV9dU4X = paperHeight;
				entry.dur = contentWidth;
				entry.n4pp8ISvk = contentHeight;
			}
			entry.dus = headerMargin;
			entry.ywtY5CmD8 = footerMargin;
			entry.HRSbkOl8i = cellAreas;
			entry.q9k6DP7K8 = titleFirstRow;
			entry.WXkDaxb0k = titleLastRow;
			entry.dut = titleFirstColumn;
			entry.dyL0mxjUS = titleLastColumn;
			entry.hU7jenrt7 = (System.Collections.ArrayList)this.sheetShapes[this.sheet];
			double[] space = new double[2];
			double[] result = space;
			// Margin spacing is computed only when OnlyArea is not set; otherwise those entry
			// fields keep their defaults.
			if (!this.RenderOptions.OnlyArea)
			{
				CalculateHorizontalSpace(range.wHdZDarrJ, range.Fi973KKdM, entry.nFXPo5vXV, result);
				entry.P86vuKo8i = result[0];
				entry.xbUUfLDfB = result[1];
				CalculateVerticalSpace(range.vlANoysA9, range.eio, entry.wljV9dU4X, result);
				entry.pkKrZHdkP = result[0];
				entry.duu = result[1];
			}
			entry.L1efJIcMA = bounds;
			RenderedPages.Add(entry);
			// The workbook is checked for interruption after each page is added.
			this.workbook.CheckInterrupt();
		}

		/// <summary>
		/// Inclusive on both ends, so IsInRange(5, 5, 5) is true.
		/// </summary>
		bool IsInRange(int value, int first, int last)
		{
			if(first <= value && last >= value)
				return true;
			return false;
		}

		/// <summary>
		/// Adds automatic breaks inside [startRow, endRow), skipping title rows. A break is placed
		/// at the row where the scaled running height first reaches the content height minus the
		/// title height, and that row starts the next page's total. For example, with 15-point
		/// rows, no titles and 700 points available, the 47th row reaches 705 and becomes a break,
		/// so the page holds 46 rows.
		/// </summary>
		ArrayList SplitRows(int startRow, int endRow, PageSetup pageSetup, double pageHeight)
		{
			ArrayList breaks = new ArrayList();
			double titleHeight = 0;
			if(titleFirstRow != -1)
			{
				for(int row = titleFirstRow; row <= titleLastRow; row++)
					titleHeight += cells.GetRowHeightInch(row) * 72f;
				titleHeight *= scaling[1];
			}
			double height = 0;
			double available = this.contentHeight - titleHeight;
			for(int row = startRow; row < endRow; row++)
				if(!IsInRange(row, titleFirstRow, titleLastRow))
				{
					height += (cells.GetRowHeightInch(row) * 72f * scaling[1]);
					if(height >= available)
					{
						breaks.Add(row);
						height = (cells.GetRowHeightInch(row) * 72f * scaling[1]);
					}
				}
			return breaks;
		}

		/// <summary>
		/// Fills breaks with the block's start row, its exclusive end, and any breaks in between.
		/// OnePagePerSheet keeps only the two bounds.
		/// </summary>
		void GetRowBreaks(double pageHeight, ArrayList breaks, Rectangle rect)
		{
			PageSetup pageSetup = sheet.PageSetup;
			breaks.Add(rect.Y);
			breaks.Add(rect.Y + rect.Height);
			double titleHeight = 0.0f;
			if(RenderOptions != null && this.RenderOptions.OnePagePerSheet)
				return;
			if(titleFirstRow != -1)
			{
				for(int row = titleFirstRow; row <= titleLastRow; row++)
					titleHeight += cells.GetRowHeightInch(row) * 72f;
				titleHeight *= scaling[1];
			}
			// When fitting to a page count tall, manual breaks are ignored. A break is placed
			// wherever the scaled running height exceeds the page height, allowing 0.001 of
			// tolerance. The title height is subtracted when the title row lies outside the span
			// from GetLastBreak up to the current row.
			if(!pageSetup.IsPercentScale && pageSetup.FitToPagesTall != 0)
			{
				double height = 0.0f;
				for(int row = rect.Y; row < rect.Y + rect.Height; row++)
				{
					height += (cells.GetRowHeightInch(row) * 72f);
					double available = pageHeight; 
					if(titleFirstRow >= 0 && !IsInRange(titleFirstRow, GetLastBreak(breaks, row), row))
						available -= titleHeight;
					if(height * this.scaling[1] - 0.001f > available)
					{
						if(!breaks.Contains(row))
							breaks.Add(row);
						height = cells.GetRowHeightInch(row) * 72f;
					}
				}
				breaks.Sort();
				return;
			}
			// Manual horizontal breaks are added when they meet the block. The break rectangle has
			// zero height, and IntersectsWith uses strict comparisons, so only a break row
			// strictly after the block's first row and before its end is counted.
			for(int index = 0; index < sheet.HorizontalPageBreaks.Count; index++)
			{
				HorizontalPageBreak pageBreak = sheet.HorizontalPageBreaks[index];
				Rectangle breakRect = new Rectangle(pageBreak.StartColumn, pageBreak.Row, pageBreak.EndColumn - pageBreak.StartColumn, 0);
				if(rect.IntersectsWith(breakRect) && !breaks.Contains(pageBreak.Row))
					breaks.Add(pageBreak.Row);
			}
			breaks.Sort();
			ArrayList extraBreaks = new ArrayList() ;
			// Each span between manual breaks is then split further by height.
			for(int index = 0; index < breaks.Count - 1; index++)
			{
				int startRow = (int)breaks[index];
				int endRow = (int)breaks[index + 1];
				extraBreaks.AddRange(SplitRows(startRow, endRow, pageSetup, pageHeight));
			}
			foreach(int row in extraBreaks)
				if(!breaks.Contains(row))
					breaks.Add(row);
			breaks.Sort();
		}

		/// <summary>
		/// With only the two bounds present it returns the first entry; otherwise it returns the
		/// last entry in the list.
		/// </summary>
		int GetLastBreak(ArrayList breaks, int index)
		{
			if(breaks.Count == 2)
				return (int)breaks[0];
			else
				return (int)breaks[breaks.Count - 1];
		}

		/// <summary>
		/// Produces one cumulative point offset per break. The first offset is the scaled height of
		/// all rows before the first break. Each later offset adds the rows up to the next break.
		/// </summary>
		void GetRowOffsets(ArrayList breaks, ArrayList offsets)
		{
			PageSetup pageSetup = sheet.PageSetup;
			float offset = 0f;
			int row = (int)breaks[0] ;
			for(int index = 0; index < (int)breaks[0]; index++)
				offset += (float)sheet.Cells.GetRowHeightInch(index) * (float)this.scaling[0] * 72f;
			offsets.Add((float)offset);
			for(int index = 1; index < breaks.Count; index++)
			{
				for(int end = (int)breaks[index]; row < end; row++)
					offset += (float)sheet.Cells.GetRowHeightInch(row) * (float)this.scaling[1] * 72f;
				offsets.Add((float)offset); 
			}
		}

		/// <summary>
		/// Fills breaks with the block's start column, its exclusive end, and automatic breaks in
		/// between. With OnePagePerSheet, only the bounds are kept.
		/// </summary>
		void GetColumnBreaks(double pageWidth, ArrayList breaks, Rectangle rect)
		{
			breaks.Add(rect.X);
			breaks.Add(rect.X + rect.Width);
			PageSetup pageSetup = sheet.PageSetup;
			Cells sheetCells = sheet.Cells;
			double width = 0;
			double titleWidth = 0;
			if (RenderOptions == null || !this.RenderOptions.OnePagePerSheet)
			{
				if(titleFirstColumn != -1)
				{
					for(int column = titleFirstColumn; column <= titleLastColumn; column++)
						titleWidth += cells.GetColumnWidthInch(column) * 72f;
					titleWidth *= this.scaling[0];
				}
				// Without a fit-to-width count, manual vertical breaks are honoured in list order,
				// but only under percent scaling. Columns are then broken by scaled width with
				// 0.01 of tolerance, stopping after LastPrintColumn.
				if(pageSetup.IsPercentScale || pageSetup.FitToPagesWide == 0)
				{
					for(int column = rect.X, breakIndex = 0; column < rect.X + rect.Width; column++)
					{
						if(column > LastPrintColumn)
						{
							break;
						}
						if(breakIndex < sheet.VerticalPageBreaks.Count && sheet.VerticalPageBreaks[breakIndex].Column == column && pageSetup.IsPercentScale)
						{
							breaks.Add(column);
							width = titleWidth;
							breakIndex++;
						}
						else
						{
							double columnWidth = (sheetCells.GetColumnWidthInch(column) * 72f * scaling[0]);
							width += columnWidth;
							if(width - 0.01f > pageWidth && column > 0)
							{
								if(column < rect.X + rect.Width)
									breaks.Add(column);
								width = columnWidth;
								// After an automatic break, the new page starts with the breaking
								// column's width. The title width is added when the title columns
								// lie to the left of it.
								if(titleFirstColumn != -1 && titleFirstColumn < column)
									width += titleWidth;
							}
						}
					}
				}
				int pagesWide = pageSetup.FitToPagesWide;
				// When fitting to a page count wide, a candidate break list is built at a trial
				// scale. If the list yields more pages than allowed (break count minus one), the
				// scale shrinks by 5% and the pass repeats. If the scale drops below 0.1, it
				// resets to the stored scaling and one more page is allowed. The accepted scale
				// and breaks replace the stored ones.
				if(!pageSetup.IsPercentScale && pagesWide != 0)
				{
					double[] scale = (double[])scaling.Clone();
					while(true)
					{
						ArrayList candidate = (ArrayList)breaks.Clone();
						double columnsWidth = 0;
						for(int column = rect.X; column < rect.X + rect.Width; column++)
						{
							columnsWidth += cells.GetColumnWidthInch(column) * 72f;
							double available = pageWidth;
							if(titleFirstColumn >= 0 && !IsInRange(titleFirstColumn, GetLastBreak(candidate, column), column))
							{
								// When the title columns alone are wider than the page, both scale
								// factors are set so the titles plus the whole block fit one page
								// width, and the method returns with only the two bounds as
								// breaks.
								if(available < titleWidth)
								{
									double totalWidth = 0;
									for(int title = titleFirstColumn; title <= titleLastColumn; title++)
										totalWidth += cells.GetColumnWidthInch(title) * 72f;
									for(int index = rect.X; index < rect.X + rect.Width; index++)
										totalWidth += cells.GetColumnWidthInch(index) * 72f;
									scaling[0] = pageWidth / totalWidth;
									scaling[1] = scaling[0];
									return;
								}
								available -= titleWidth;
							}
							if(columnsWidth * scale[0] > available)
							{
								if(!candidate.Contains(column))
									candidate.Add(column);
								columnsWidth = cells.GetColumnWidthInch(column) * 72f;
							}
						}
						if(candidate.Count - 1 > pagesWide)
						{
							scale[0] *= 0.95;
							scale[1] *= 0.95;
						}
						else if(scale[0] < 0.1 && (RenderOptions == null || !this.RenderOptions.OnePagePerSheet))
						{
							scale = (double[])scaling.Clone();
							pagesWide++;
						}
						else
						{
							scaling = scale;
							breaks.Clear();
							breaks.AddRange(candidate);
							breaks.Sort();
							return;
						}
					}
				}
			}
			breaks.Sort();
		}

		/// <summary>
		/// Produces one cumulative point offset per column break, using the horizontal scale. The
		/// first offset is the width of all columns before the first break.
		/// </summary>
		void GetColumnOffsets(ArrayList breaks, ArrayList offsets)
		{
			PageSetup pageSetup = sheet.PageSetup;
			float offset = 0f;
			int index;
			for(index = 0; index < (int)breaks[0]; index++)
				offset += (float)sheet.Cells.GetColumnWidthInch(index) * (float)this.scaling[0] * 72f;
			offsets.Add((float)offset);
			int column = (int)breaks[0];
			for(int breakIndex = 1; breakIndex < breaks.Count; breakIndex++)
			{
				for(int end = (int)breaks[breakIndex]; column < end; column++)
					offset += (float)sheet.Cells.GetColumnWidthInch(column) * (float)this.scaling[0] * 72f;
				offsets.Add((float)offset); 
			}
		}
	}
}
