using Pivot.Cache;

namespace q
{
	/// <summary>
	/// The second header record of a pivot cache stream, after the one that opens it.
	/// </summary>
	internal class R3IFD4jOuM48cVh5Cif
	{
		internal R3IFD4jOuM48cVh5Cif(PivotTableData cache)
		{
		}
	}
}
