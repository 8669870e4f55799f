namespace yv4cgrDdebltxaYrWLf
{
	/// <summary>
	/// A format of a pivot table's area: the area it applies to and its style.
	/// </summary>
	internal class PivotFormatRule
	{
		internal PivotFormatRule(AQ8u4hDwQRLhDeVHxA4.PivotFormatRuleCollection rules)
		{
		}
	}
}
