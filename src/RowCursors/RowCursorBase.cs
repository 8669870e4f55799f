namespace RowCursors
{
	/// <summary>
	/// Base of the cursors that walk a sheet row by row and cell by cell.
	/// </summary>
	internal abstract class RowCursorBase
	{
	}
}
