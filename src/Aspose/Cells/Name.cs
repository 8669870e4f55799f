namespace Aspose.Cells
{
	/// <summary>
	/// A defined name of the workbook or of one sheet.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class Name
	{
		internal Name(WorksheetCollection worksheets)
		{
			Runtime3.Bootstrap.Initialize();
		}

		internal Name(WorksheetCollection worksheets, string text)
		{
			Runtime3.Bootstrap.Initialize();
		}
	}
}
