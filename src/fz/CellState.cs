namespace fz
{
	/// <summary>
	/// The state of the cell that a sheet cursor stands on.
	/// </summary>
	internal class CellState
	{
	}
}
