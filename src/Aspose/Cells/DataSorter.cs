namespace Aspose.Cells
{
	/// <summary>
	/// Sorts the data of a range of cells.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class DataSorter
	{
		internal DataSorter(Workbook workbook)
		{
			Runtime3.Bootstrap.Initialize();
		}
	}
}
