/*
 * Holds the sparklines of one group, each tied to one worksheet cell and to a one-row or
 * one-column slice of a data range. ParseDataRange reads a source range formula and checks it
 * against the target strip of cells. It creates one Sparkline per row or column of data, gives
 * each its own slice formula through Init, and then places them with ApplyArea. Each Sparkline
 * keeps its parsed range in a CellRangeReader and renders itself to an image sized from its host
 * cell. When rows or columns are inserted or deleted, each Sparkline shifts its cell and range,
 * and the collection drops any sparkline whose shift reports it as gone.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using SheetFormulas;

namespace Aspose.Cells.Charts
{
	/// <summary>
	/// Summary description for SparklineCollection.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
    public class SparklineCollection : CollectionBase
    {
		/// <summary>
		/// Owning group. GetWorksheet and GetWorksheets reach the worksheet through it, so it must
		/// be set before any range is parsed.
		/// </summary>
		SparklineGroup sparklineGroup;

		internal SparklineCollection(SparklineGroup sparklineGroup, string range, bool isVStrip, CellArea area)
		{
			// Assigned before ParseDataRange, which needs the worksheet from the group.
			this.sparklineGroup = sparklineGroup;
			ParseDataRange(range, isVStrip, area);
		}

        internal SparklineCollection(SparklineGroup sparklineGroup)
        {
			this.sparklineGroup = sparklineGroup;
		}

		/// <summary>
		/// Places the existing sparklines one per cell along the target strip, in list order. A
		/// single-column area puts sparkline i on row StartRow+i, and a single-row area puts it on
		/// column StartColumn+i. A one-cell area takes the column branch with a count of 1. Any
		/// other shape, or a cell count that differs from the list size, throws.
		/// </summary>
		internal void ApplyArea(CellArea area)
		{
			int sparklineCount = GetSparklineCount(area);

			if (sparklineCount != this.InnerList.Count)
				throw new CellsException(ExceptionType.InvalidData, "??");

			if (area.StartColumn == area.EndColumn)
			{
				for (int i=0; i<sparklineCount; i++)
				{
					Sparkline sp = (Sparkline)InnerList[i];
					sp.SetRow(area.StartRow + i);
					sp.SetColumn(area.StartColumn);
				}
			}
			else if (area.StartRow == area.EndRow)
			{
				for (int i=0; i<sparklineCount; i++)
				{
					Sparkline sp = (Sparkline)InnerList[i];
					sp.SetRow(area.StartRow);
					sp.SetColumn(area.StartColumn + i);
				}
			}
			else
				throw new CellsException(ExceptionType.InvalidData, "??");
		}

		/// <summary>
		/// Rebuilds the collection from a range formula. The number of data slices must equal the
		/// number of cells in area. With isVStrip the slices are columns, so data B1:E10 gives 4
		/// sparklines and area must be 4 cells long; otherwise the slices are rows, giving 10.
		/// </summary>
		internal void ParseDataRange(string range, bool isVStrip, CellArea area)
		{
			CellRangeReader ru = new CellRangeReader(this.GetWorksheet());
			ru.Formula = range;
			ru.Calculate();
			// Each orientation requires a pair of reader flags to match before the range is used;
			// a mismatch throws.
			if (isVStrip)
			{
				if (ru.IsRecalculating != ru.IsLoaded)
					throw new CellsException(ExceptionType.InvalidData, "??");

			}
			else
			{
				if (ru.IsFormulaCached != ru.IsVolatile)
					throw new CellsException(ExceptionType.InvalidData, "??");
			}

			int maxCount = GetSparklineCount(ru, isVStrip);

			if (maxCount != this.GetSparklineCount(area))
				throw new CellsException(ExceptionType.InvalidData, "??");

			// Existing sparklines are discarded, and exactly maxCount fresh ones are added,
			// because Init throws if the list size differs from the slice count.
			InnerList.Clear();
			for (int i=0; i<maxCount; i++)
			{
				Sparkline sp = new Sparkline(this);
				InnerList.Add(sp);
			}

			this.Init(ru, isVStrip);

			// Positions are assigned last, after every sparkline has its data range.
			this.ApplyArea(area);
		}

		internal SparklineGroup GetGroup()
		{
			return sparklineGroup;
		}

		public Sparkline this[int index]
		{
			get
			{
				return (Sparkline)InnerList[index];
			}

		}

		internal void AddSparkline(Sparkline sparkline)
		{
			this.InnerList.Add(sparkline);
		}

		/// <summary>
		/// Removes the first matching entry; ArrayList.Remove does nothing if the item is absent.
		/// </summary>
		internal void RemoveSparkline(object sparkline)
		{
			this.InnerList.Remove(sparkline);
		}

		internal Worksheet GetWorksheet()
		{
			return this.sparklineGroup.GetCollection().GetWorksheet();
		}

		internal WorksheetCollection GetWorksheets()
		{
			return this.sparklineGroup.GetCollection().GetWorksheet().Workbook.Worksheets;
		}

		/// <summary>
		/// A vertical strip counts columns and a horizontal one counts rows. For A1:C5 that gives 3
		/// or 5.
		/// </summary>
		private int GetSparklineCount(CellRangeReader ru, bool isVStrip)
		{
			if (isVStrip)
				return ru.EndColumn - ru.StartColumn + 1;
			else
				return ru.EndRow - ru.StartRow + 1;
		}

		/// <summary>
		/// A single-column area counts rows, so rows 2 to 6 give 5. Otherwise a single-row area
		/// counts columns. Any other area throws.
		/// </summary>
		private int GetSparklineCount(CellArea area)
		{
			if (area.StartColumn == area.EndColumn)
				return area.EndRow - area.StartRow + 1;
			else if (area.StartRow == area.EndRow)
				return area.EndColumn - area.StartColumn + 1;
			else
				throw new CellsException(ExceptionType.InvalidData, "??");
		}

		/// <summary>
		/// Gives each sparkline a formula for its own slice. With isVStrip, sparkline i gets column
		/// StartColumn+i from StartRow to EndRow; otherwise it gets row StartRow+i from StartColumn
		/// to EndColumn. The reader's flags decide where $ signs appear.
		/// </summary>
		private void Init(CellRangeReader ru, bool isVStrip)
		{
			int count = GetSparklineCount(ru, isVStrip);
			if (count != InnerList.Count)
				throw new CellsException(ExceptionType.InvalidData, "??");

			if (isVStrip)
			{
				for (int i=0; i<count; i++)
				{
					string range = CreateReferString(ru.StartRow, ru.IsFormulaCached, i + ru.StartColumn, ru.IsRecalculating);
					string ref1 = CreateReferString(ru.EndRow, ru.IsVolatile, i + ru.StartColumn, ru.IsRecalculating);
					Sparkline sparkline = (Sparkline)InnerList[i];
					// The sheet name, quoted if needed, is joined with "!" to start:end. Setting
					// DataRange reparses and validates the text.
					sparkline.DataRange = ConvertSheetName(ru.RangeName) + "!" + range + ":" + ref1;
				}
			}
			else
			{
				for (int i=0; i<count; i++)
				{
					string range = CreateReferString(i + ru.StartRow, ru.IsFormulaCached, ru.StartColumn, ru.IsRecalculating);
					string ref1 = CreateReferString(i + ru.StartRow, ru.IsFormulaCached, ru.EndColumn, ru.IsLoaded);
					Sparkline sparkline = (Sparkline)InnerList[i];
					sparkline.DataRange = ConvertSheetName(ru.RangeName) + "!" + range + ":" + ref1;
				}
			}

		}

		private string ConvertSheetName(string sheetName)
		{
			// Names that NeedsQuoting flags are wrapped in single quotes; other names pass through
			// unchanged.
			if (NumericTextParsing.NumericText.NeedsQuoting(sheetName))
				return "'" + sheetName + "'";

			return sheetName;
		}

		/// <summary>
		/// Builds an A1-style reference from zero-based indices. CheckCell runs on the raw indices
		/// before the row is made one-based. For example, row 0 and column 3 with both flags set
		/// gives $D$1.
		/// </summary>
		private string CreateReferString(int iRow, bool isRowAbs, int column, bool isColumnAbs)
		{
			NumericTextParsing.NumericText.CheckCell(iRow, column);
			iRow++;

			// name = A1 B1 C1 $D$1 AC1
			System.Text.StringBuilder str = new System.Text.StringBuilder();
			
			// if refer A1 to be $A$1
			if (isColumnAbs)
				str.Append("$");

			str.Append(CellsHelper.ColumnIndexToName(column));
			
			// 如果是绝对引用，名字前面加上$
			if (isRowAbs)
				str.Append("$");
			
			// 引用的行号
			str.Append(iRow.ToString());

			return str.ToString();
		}

		/// <summary>
		/// Applies a row insert or delete to each sparkline and removes those whose ShiftRows
		/// returns true. After a removal the index steps back, so the item that slid into that slot
		/// is not skipped. Returns how many sparklines remain.
		/// </summary>
		internal int RemoveDeletedCells(Cells cells, int index, int count, bool isInsertDelete)
		{
			for (int i=0; i<this.InnerList.Count; i++)
			{
				Sparkline sparkline = (Sparkline)InnerList[i];
				if (sparkline.ShiftRows(cells, index, count, isInsertDelete))
				{
					this.RemoveSparkline(sparkline);
					i--;
				}
			}

			return this.Count;
		}

		/// <summary>
		/// The column counterpart of RemoveDeletedCells: it uses ShiftColumns, applies the same
		/// removal and index step-back, and returns the remaining count.
		/// </summary>
		internal int RemoveMovedCells(Cells cells, int index, int count, bool isInsertDelete)
		{
			for (int i=0; i<this.InnerList.Count; i++)
			{
				Sparkline sparkline = (Sparkline)InnerList[i];
				if (sparkline.ShiftColumns(cells, index, count, isInsertDelete))
				{
					this.RemoveSparkline(sparkline);
					i--;
				}
			}

			return this.Count;
		}
    }
	
	/// <summary>
	/// Summary description for Sparkline.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
    public class Sparkline
	{
		SparklineCollection sparklineCollection;
		/// <summary>
		/// Parsed data range. It stays null until DataRange is set or a copy supplies it; while
		/// null, DataRange and GetRangeAreas return null.
		/// </summary>
		CellRangeReader ru;
		int row;

		/// <summary>
		/// Stored as a short; SetColumn casts the int it receives.
		/// </summary>
		short column;

		internal Sparkline(SparklineCollection sparklineCollection)
		{
			this.sparklineCollection = sparklineCollection;
		}

		internal CellRangeReader GetRange()
		{
			return ru;
		}

		
		/// <summary>
		/// The getter returns the normalized text of the stored formula. The setter parses the new
		/// formula against the group's worksheet. A single-column range needs IsRecalculating equal
		/// to IsLoaded, and a single-row range needs IsFormulaCached equal to IsVolatile. A range
		/// spanning several rows and several columns throws.
		/// </summary>
		public string DataRange 
		{
			get
			{
				if (ru == null)
					return null;
				return App.CellFormatting.EnumConverters.NormalizeFormula(ru.Formula);
			}
			set
			{
				Worksheet ws = this.sparklineCollection.GetGroup().GetCollection().GetWorksheet();
				ru = new CellRangeReader(ws);
				ru.Formula = value;
				ru.Calculate();
				if (ru.StartColumn == ru.EndColumn)
				{
					if (ru.IsRecalculating != ru.IsLoaded)
						throw new CellsException(ExceptionType.Sparkline, "Data can't be in a individual area and the data area's height must be equals to it's weight!");
				}
				else if (ru.StartRow == ru.EndRow)
				{
					if (ru.IsFormulaCached != ru.IsVolatile)
						throw new CellsException(ExceptionType.Sparkline, "Data can't be in a individual area and the data area's height must be equals to it's weight!");
				}
				else
					throw new CellsException(ExceptionType.Sparkline, "Sparkline can't refer to more than one area or refer to a re-area.");
			}
		}

		/// <summary>
		/// Returns the cell snapshots of the data range, or null when no range is set.
		/// </summary>
		internal RangeCellSnapshots.CellSnapshot[] GetRangeAreas()
		{
			if (ru != null)
				return ru.GetValues();
			else
				return null;
		}

		/// <summary>
		/// 所在的行，从0开始
		/// </summary>
        public int Row
        {
			get {  return row; }
		}

		internal void SetRow(int a)
		{
			this.row = a;
		}

		/// <summary>
		/// 所在的列，从0开始
		/// </summary>
		public int Column
		{
			get {  return column; }
		}

		

        /// <summary>
        /// The image is sized from the host cell: the pixel width of its column and the pixel
        /// height of its row.
        /// </summary>
        public System.Drawing.Bitmap ToImage(Aspose.Cells.Rendering.ImageOrPrintOptions options)
        {
            Worksheet sh = sparklineCollection.GetGroup().GetCollection().GetWorksheet();
            int width = sh.Cells.GetColumnWidthPixel(column);
            int height = sh.Cells.GetRowHeightPixel(row);
            return SparklineImageExport.SparklineImageExporter.BuildSparkline(options, sparklineCollection.GetGroup(), this, width, height);
        }

        public void ToImage(string fileName, Aspose.Cells.Rendering.ImageOrPrintOptions options)
        {
            // Only this overload substitutes default options when none are given.
            if (options == null)
                options = new Aspose.Cells.Rendering.ImageOrPrintOptions();
            Worksheet sh = sparklineCollection.GetGroup().GetCollection().GetWorksheet();
            int width = sh.Cells.GetColumnWidthPixel(column);
            int height = sh.Cells.GetRowHeightPixel(row);
            SparklineImageExport.SparklineImageExporter.BuildSparkline(fileName, options, sparklineCollection.GetGroup(), this, width, height);
        }

        public void ToImage(System.IO.Stream stream, Aspose.Cells.Rendering.ImageOrPrintOptions options)
        {
            Worksheet sh = sparklineCollection.GetGroup().GetCollection().GetWorksheet();
            int width = sh.Cells.GetColumnWidthPixel(column);
            int height = sh.Cells.GetRowHeightPixel(row);
            SparklineImageExport.SparklineImageExporter.BuildSparkline(stream, options, sparklineCollection.GetGroup(), this, width, height);
        }

		internal void SetColumn(int a)
		{
			this.column = (short)a;
		}

		/// <summary>
		/// Bounds are inclusive on all four sides.
		/// </summary>
		internal bool IsInArea(CellArea area)
		{
			if (row >= area.StartRow && row <= area.EndRow
				&& column >= area.StartColumn && column <= area.EndColumn)
				return true;
			else return false;
		}

		/// <summary>
		/// A negative count means rows index to index-count-1 are deleted. For example, index 5
		/// with count -3 removes rows 5, 6 and 7, so a sparkline on row 6 returns true and the
		/// caller drops it. With isInsertDelete, the host row moves by count when it is at or below
		/// index.
		/// </summary>
		internal bool ShiftRows(Cells cells, int index, int count, bool isInsertDelete)
		{
			if (count < 0)
			{
				if ((row >= index) && (row < index - count))
					return true;
			}

			int oldRow = row;
			if (isInsertDelete)
			{
				if (row >= index)
					row += count;
			}

			int newRow = row;

			// The data range is adjusted only when its sheet name equals the edited sheet's name.
			if (ru.RangeName.Equals(cells.GetWorksheet().Name))
			{
				// With a positive count, index-count is below index, so this can only succeed on a
				// delete whose span covers the whole data range.
				if ((ru.StartRow >=index) && ( ru.EndRow < index - count))
					return true;

				if (ru.StartRow >= index)
					ru.StartRow+=count;
				if (ru.EndRow >= index)
					ru.EndRow+=count;

				// Stored formula bytes are updated using the host row before and after the shift.
				if (ru.FormulaBytes!=null)
				{
					FormulaReferenceShifting.FormulaEvaluator.UpdateRowReferences(cells.GetWorksheet(), isInsertDelete, index, count, oldRow, newRow, -1, -1, ru.FormulaBytes);
				}
			}

			return false;
		}

		/// <summary>
		/// Mirrors ShiftRows for columns. For example, index 2 with count -1 removes column 2; a
		/// sparkline there returns true, and one on column 4 moves to 3 when isInsertDelete is set.
		/// </summary>
		internal bool ShiftColumns(Cells cells, int index, int count, bool isInsertDelete)
		{
			if (count < 0)
			{
				if ((column >= index) && (column < index - count))
					return true;
			}

			int oldCol = column;
			if(isInsertDelete)
			{
				if (column >= index)
					column+=(short)count;
			}

			int newCol = column;

			if (ru.RangeName.Equals(cells.GetWorksheet().Name))
			{
				if ((ru.StartColumn >=index) && (ru.EndColumn < index - count))
					return true;

				if (ru.StartColumn >= index)
					ru.StartColumn+=count;
				if (ru.EndColumn >= index)
					ru.EndColumn+=count;

				if (ru.FormulaBytes!=null)
				{
					FormulaReferenceShifting.FormulaEvaluator.UpdateColumnReferences(cells.GetWorksheet(), isInsertDelete, index, count, oldCol, newCol, -1, -1, ru.FormulaBytes);
				}
			}

			return false;
		}

		/// <summary>
		/// Copies the position. When the source has a range, a new reader is bound to this
		/// collection's worksheet. Without CopyFormula, the source's text is reparsed through
		/// DataRange, which replaces the reader just created. With CopyFormula, the source's
		/// formula bytes are converted between the two workbooks' sheet collections.
		/// </summary>
		internal void CopyFrom(Sparkline sparkline, CopyOptions options)
		{
			this.column = sparkline.column;
			this.row = sparkline.row;
			if (sparkline.ru != null)
			{
				this.ru = new CellRangeReader(this.sparklineCollection.GetWorksheet());
				if (options.CopyFormula == false)
				{
					this.DataRange = sparkline.DataRange;
				}
				else
				{
					this.ru.FormulaBytes = FormulaManagement.FormulaManager.ConvertFormulaBytes(sparkline.sparklineCollection.GetWorksheets(), 
						this.sparklineCollection.GetWorksheets(), sparkline.ru.FormulaBytes, -1, 0, 0);
				}
			}
		}

    }
}
