namespace cp7P1LOzU30xk47Og5x
{
	/// <summary>
	/// Reads the colour palette of a workbook package.
	/// </summary>
	internal class ColorParser
	{
		internal ColorParser(WorkbookLoading3.WorkbookLoader loader)
		{
		}
	}
}
