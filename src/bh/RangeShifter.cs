namespace bh
{
	/// <summary>
	/// Moves and intersects cell areas when rows or columns are inserted or deleted.
	/// </summary>
	internal static class RangeShifter
	{
	}
}
