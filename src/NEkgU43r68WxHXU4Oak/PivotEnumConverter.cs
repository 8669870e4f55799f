namespace NEkgU43r68WxHXU4Oak
{
	/// <summary>
	/// Converts the codes of the pivot table's binary records to the engine's enumerations.
	/// </summary>
	internal static class PivotEnumConverter
	{
	}
}
