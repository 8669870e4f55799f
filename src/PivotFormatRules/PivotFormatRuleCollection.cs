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
		internal int dxHNOSgKe(yv4cgrDdebltxaYrWLf.PivotFormatRule rule)
		{
			return InnerList.Add(rule);
		}

		internal yv4cgrDdebltxaYrWLf.PivotFormatRule GetItem(int index)
		{
			return (yv4cgrDdebltxaYrWLf.PivotFormatRule)InnerList[index];
		}
	}
}
