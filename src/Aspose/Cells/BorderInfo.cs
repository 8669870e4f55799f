namespace Aspose.Cells
{
	/// <summary>
	/// One border of a style as the XML spreadsheet format reads and writes it.
	/// </summary>
	internal class BorderInfo
	{
		internal BorderInfo()
		{
		}
	}
}
