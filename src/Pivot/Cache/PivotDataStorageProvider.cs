namespace Pivot.Cache
{
	/// <summary>
	/// The records of a pivot cache: one row of item indexes or values for each source row.
	/// </summary>
	internal class PivotDataStorageProvider
	{
		internal PivotDataStorageProvider(PivotTableData cache)
		{
		}

		internal PivotDataStorageProvider(PivotTableData cache, int recordCount, int fieldCount)
		{
		}
	}
}
