namespace Aspose.Cells
{
	/// <summary>
	/// Whether hidden columns are written to HTML as hidden columns or removed.
	/// </summary>
	public enum HtmlHiddenColDisplayType
	{
		Hidden,
		Remove
	}
}
