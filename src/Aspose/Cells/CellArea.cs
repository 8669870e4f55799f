namespace Aspose.Cells
{
	/// <summary>
	/// A rectangular block of cells, given by its first and last row and column.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public struct CellArea
	{
		public int StartRow;

		public int EndRow;

		public int StartColumn;

		public int EndColumn;

		/// <summary>
		/// A copy of the area; the struct is copied by value, so changes to the copy leave the
		/// source as it is.
		/// </summary>
		internal static CellArea Copy(CellArea area)
		{
			CellArea copy = default(CellArea);
			copy.StartRow = area.StartRow;
			copy.EndRow = area.EndRow;
			copy.StartColumn = area.StartColumn;
			copy.EndColumn = area.EndColumn;
			return copy;
		}
	}
}
