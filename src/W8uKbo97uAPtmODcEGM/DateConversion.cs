namespace W8uKbo97uAPtmODcEGM
{
	/// <summary>
	/// Converts between dates and the serial numbers of a workbook's date system, and tells whether a text is a date.
	/// </summary>
	internal static class DateConversion
	{
	}
}
