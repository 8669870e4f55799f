namespace Aspose.Cells
{
	/// <summary>
	/// A date or time group that an autofilter keeps.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class DateTimeGroupItem
	{
		public DateTimeGroupItem()
		{
			Runtime3.Bootstrap.Initialize();
		}
	}
}
