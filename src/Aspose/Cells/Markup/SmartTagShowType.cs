namespace Aspose.Cells.Markup
{
	/// <summary>
	/// How smart tags are shown.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum SmartTagShowType
	{
		All,
		NoSmartTagIndicator,
		None
	}
}
