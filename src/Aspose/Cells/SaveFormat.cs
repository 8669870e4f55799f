namespace Aspose.Cells
{
	/// <summary>
	/// The formats that a workbook is saved in.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum SaveFormat
	{
		Dif,
		Excel97To2003,
		Html,
		MHtml,
		Pdf,
		SVG,
		TIFF,
		XPS,
		Xlsx
	}
}
