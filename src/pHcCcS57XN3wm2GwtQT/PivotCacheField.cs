using Pivot.Cache;

namespace pHcCcS57XN3wm2GwtQT
{
	/// <summary>
	/// A field of a pivot cache: its name, shared items, grouping or formula.
	/// </summary>
	internal class PivotCacheField
	{
		internal PivotCacheField(PivotTableData cache)
		{
		}

		internal PivotCacheField(PivotTableData cache, string name, string formula)
		{
		}

		internal PivotCacheField(PivotTableData cache, string name, bool flag)
		{
		}
	}
}
