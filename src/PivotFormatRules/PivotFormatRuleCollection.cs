using System.Collections;

namespace PivotFormatRules
{
	/// <summary>
	/// The format rules of a pivot table.
	/// </summary>
	internal class PivotFormatRuleCollection : CollectionBase
	{
		/// <summary>
		/// Adds a rule; its index.
		/// </summary>
		internal int dxHNOSgKe(PivotAreaFormats.PivotFormatRule rule)
		{
			return InnerList.Add(rule);
		}

		internal PivotAreaFormats.PivotFormatRule GetItem(int index)
		{
			return (PivotAreaFormats.PivotFormatRule)InnerList[index];
		}
	}
}
