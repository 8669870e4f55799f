using Pivot.Cache;

namespace PivotRecords
{
	/// <summary>
	/// The records of a pivot cache: one row of item indexes or values a source row.
	/// </summary>
	internal class PivotRecordList
	{
		internal PivotRecordList(PivotTableData cache)
		{
		}

		internal PivotRecordList(PivotTableData cache, int recordCount, int fieldCount)
		{
		}
	}
}
