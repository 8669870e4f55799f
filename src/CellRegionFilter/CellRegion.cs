using Aspose.Cells;

namespace CellRegionFilter
{
	/// <summary>
	/// Represents a rectangular cell region on a worksheet.
	/// </summary>
	internal class CellRegion
	{
		/// <summary>
		/// Bounds of the region.
		/// </summary>
		public int[] bounds;
		/// <summary>
		/// Owner sheet.
		/// </summary>
        public Worksheet sheet;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="sheet">Owner sheet.</param>
		/// <param name="startCol">Start column index.</param>
		/// <param name="startRow">Start row index.</param>
		/// <param name="endCol">End column index.</param>
		/// <param name="endRow">End row index.</param>
		public CellRegion(Worksheet sheet, int startCol, int startRow, int endCol, int endRow)
		{

			// The order is start column, start row, end column, end row; Contains relies on this
			// layout.
			bounds = new int[]{-1,-1,-1,-1};
			bounds[0] = startCol;
			bounds[1]=startRow;
			bounds[2] = endCol;
			bounds[3]=endRow;
			this.sheet = sheet;
		}

		/// <summary>
		/// Determines whether the cell is in the region.
		/// </summary>
		/// <param name="sheet">Owner sheet.</param>
		/// <param name="row">Row index.</param>
		/// <param name="col">Column index.</param>
		/// <returns></returns>
		public bool Contains(Worksheet sheet, int row, int col)
		{
			// Sheets are compared by reference, so a region only matches its own worksheet object.
			if ((object)this.sheet == (object)sheet &&
				col >= bounds[0] && col <= bounds[2] && 
				row >= bounds[1] && row <= bounds[3])
				return true;
			return false;
		}
	}
}
