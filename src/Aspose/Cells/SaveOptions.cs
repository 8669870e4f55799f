namespace Aspose.Cells
{
	/// <summary>
	/// The options of saving a workbook, shared by every format's options.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class SaveOptions
	{
	}
}
