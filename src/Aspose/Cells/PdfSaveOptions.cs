namespace Aspose.Cells
{
	/// <summary>
	/// Options for saving a workbook as PDF.
	/// </summary>
	public class PdfSaveOptions : SaveOptions
	{
	}
}
