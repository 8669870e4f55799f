namespace RfcCnJsPQniABNF8ULB
{
	/// <summary>
	/// The print titles and fonts that a workbook's layout keeps while it is read.
	/// </summary>
	internal class LayoutInfo
	{
	}
}
