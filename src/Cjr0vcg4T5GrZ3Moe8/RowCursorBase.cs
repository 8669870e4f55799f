namespace Cjr0vcg4T5GrZ3Moe8
{
	/// <summary>
	/// Base of the cursors that walk a sheet row by row and cell by cell.
	/// </summary>
	internal abstract class RowCursorBase
	{
	}
}
