namespace Aspose.Cells
{
	/// <summary>
	/// Whether hidden rows are written to HTML as hidden rows or left out.
	/// </summary>
	public enum HtmlHiddenRowDisplayType
	{
		Hidden,
		Remove
	}
}
