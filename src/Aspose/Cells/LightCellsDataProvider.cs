namespace Aspose.Cells
{
	/// <summary>
	/// Supplies the cells of a sheet one at a time while a workbook is saved.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface LightCellsDataProvider
	{
	}
}
