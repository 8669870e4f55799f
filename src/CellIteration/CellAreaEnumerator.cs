/*
 * Walks the cells of a worksheet that lie inside a rectangular CellArea, row by row, as a
 * non-generic IEnumerator. rowIndex picks a Row by its position in the collection, and cellIndex
 * picks a Cell from the list that row's OMrgASfB2 returns. Both start at -1 to show that MoveNext
 * has not run yet, and Reset puts them back there.
 */
using System;
using System.Collections;

using Aspose.Cells;
using Aspose.Cells.Rendering;

namespace CellIteration
{

	internal class CellAreaEnumerator : IEnumerator
	{

		/// <summary>
		/// Set once no further in-range cell exists; from then on MoveNext returns false and
		/// Current returns null until Reset.
		/// </summary>
		bool finished;

		int cellIndex;

		int rowIndex;

		CellArea area;

		ArrayList rowCells;

		RowCollection rows;

		internal CellAreaEnumerator(Cells cells, CellArea area)
		{
			this.cellIndex = -1;
			this.rowIndex = -1;
			this.area = area;
			this.rows = cells.Rows;
		}

		public bool MoveNext()
		{
			if (this.finished)
			{
				return false;
			}
			// If the collection holds no cells, the walk ends at once, before rowIndex is touched.
			if (this.rows.CellCount == 0)
			{
				this.finished = true;
				return false;
			}
			// First call: rows are scanned from position 0. The same scan runs again further down
			// whenever a row runs out.
			if (this.rowIndex == -1)
			{
				this.rowIndex++;
				while (this.rowIndex < this.rows.Count)
				{
					Row rowByIndex = this.rows.GetRowByIndex(this.rowIndex);
					// Rows before StartRow are skipped. The first row past EndRow ends the whole
					// walk, so rows after it in the collection are never read.
					if (rowByIndex.Index >= this.area.StartRow)
					{
						if (rowByIndex.Index > this.area.EndRow)
						{
							break;
						}
						this.rowCells = rowByIndex.OMrgASfB2();
						if (this.rowCells != null && this.rowCells.Count > 0)
						{
							this.cellIndex = 0;
							while (this.cellIndex < this.rowCells.Count)
							{
								Cell cell = (Cell)this.rowCells[this.cellIndex];
								// Cells left of StartColumn are skipped. The first cell past
								// EndColumn leaves this row, and the outer loop moves on to the
								// next row.
								if (cell.Column >= this.area.StartColumn)
								{
									if (cell.Column <= this.area.EndColumn)
									{
										return true;
									}
									break;
								}
								this.cellIndex++;
							}
						}
					}
					this.rowIndex++;
				}
				this.finished = true;
				return false;
			}
			this.cellIndex++;
			bool rowDone;
			// A row is done when its list runs out or the next cell lies past EndColumn. For area
			// columns 2..4 and cells at columns 3, 4 and 7, the cell at 7 sends the walk to the
			// next row.
			if (this.cellIndex < this.rowCells.Count)
			{
				Cell cell2 = (Cell)this.rowCells[this.cellIndex];
				rowDone = (cell2.Column > this.area.EndColumn);
			}
			else
			{
				rowDone = true;
			}
			if (rowDone)
			{
				this.rowIndex++;
				while (this.rowIndex < this.rows.Count)
				{
					Row rowByIndex2 = this.rows.GetRowByIndex(this.rowIndex);
					if (rowByIndex2.Index >= this.area.StartRow)
					{
						if (rowByIndex2.Index > this.area.EndRow)
						{
							break;
						}
						this.rowCells = rowByIndex2.OMrgASfB2();
						if (this.rowCells != null && this.rowCells.Count > 0)
						{
							this.cellIndex = 0;
							while (this.cellIndex < this.rowCells.Count)
							{
								Cell cell3 = (Cell)this.rowCells[this.cellIndex];
								if (cell3.Column >= this.area.StartColumn)
								{
									if (cell3.Column <= this.area.EndColumn)
									{
										return true;
									}
									break;
								}
								this.cellIndex++;
							}
						}
					}
					this.rowIndex++;
				}
				this.finished = true;
				return false;
			}
			return true;
		}

		public object Current
		{
			get
			{
				if (this.finished)
				{
					return null;
				}
				// Before the first MoveNext, cellIndex is -1, so null is returned.
				if (this.cellIndex != -1 && this.rowIndex != -1 && this.cellIndex >= 0 && this.cellIndex < this.rowCells.Count)
				{
					return (Cell)this.rowCells[this.cellIndex];
				}
				return null;
			}
		}

		public void Reset()
		{
			this.rowCells = null;
			this.finished = false;
			this.rowIndex = -1;
			this.cellIndex = -1;
		}

	}

}
