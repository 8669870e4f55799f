namespace Aspose.Cells
{
	/// <summary>
	/// The options of loading a workbook, shared by every format's options.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class LoadOptions
	{
	}
}
