namespace Aspose.Cells.Tables
{
	/// <summary>
	/// One column of a table.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class ListColumn
	{
		internal ListColumn(ListColumnCollection listColumns)
		{
			Runtime3.Bootstrap.Initialize();
		}

		internal ListColumn(ListColumnCollection listColumns, string name, int index)
		{
			Runtime3.Bootstrap.Initialize();
		}
	}
}
