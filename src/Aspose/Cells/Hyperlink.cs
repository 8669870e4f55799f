namespace Aspose.Cells
{
	/// <summary>
	/// A hyperlink on a range of cells.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class Hyperlink
	{
		internal Hyperlink()
		{
			Runtime3.Bootstrap.Initialize();
		}

		internal Hyperlink(HyperlinkCollection hyperlinks, CellArea area)
		{
			Runtime3.Bootstrap.Initialize();
		}
	}
}
