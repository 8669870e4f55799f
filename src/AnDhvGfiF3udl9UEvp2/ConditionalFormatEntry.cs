namespace AnDhvGfiF3udl9UEvp2
{
	/// <summary>
	/// One rule of a conditional format as the binary workbook record writes it.
	/// </summary>
	internal class ConditionalFormatEntry
	{
		internal ConditionalFormatEntry(int collectionIndex, Aspose.Cells.FormatCondition condition, int ruleIndex)
		{
		}
	}
}
