namespace Aspose.Cells
{
	/// <summary>
	/// Options for saving a workbook as HTML.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class HtmlSaveOptions : SaveOptions
	{
	}
}
