namespace Aspose.Cells
{
	/// <summary>
	/// Options for loading an HTML file into a workbook.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class HTMLLoadOptions : LoadOptions
	{
	}
}
