using Pivot.Cache;

namespace OVDtLkjcVJbDJEjFuso
{
	/// <summary>
	/// The record that opens a pivot cache stream: the cache's header.
	/// </summary>
	internal class sw8msDjRLrQAFI3IMnj
	{
		internal sw8msDjRLrQAFI3IMnj(PivotTableData cache)
		{
		}
	}
}
