namespace Aspose.Cells
{
	/// <summary>
	/// One sheet of a workbook: its cells, names, drawings and settings.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class Worksheet
	{
	}
}
