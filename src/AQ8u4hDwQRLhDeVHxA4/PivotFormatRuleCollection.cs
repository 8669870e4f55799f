namespace AQ8u4hDwQRLhDeVHxA4
{
	/// <summary>
	/// The format rules of a pivot table.
	/// </summary>
	internal class PivotFormatRuleCollection
	{
	}
}
