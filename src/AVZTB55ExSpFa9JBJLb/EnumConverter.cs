namespace AVZTB55ExSpFa9JBJLb
{
	/// <summary>
	/// Converts between the engine's enumerations and the codes of the binary workbook records.
	/// </summary>
	internal static class EnumConverter
	{
	}
}
