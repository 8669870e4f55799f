namespace ms
{
	/// <summary>
	/// Helpers of the HTML writers: style text, escaped names and numbers.
	/// </summary>
	internal static class EnumConverter
	{
	}
}
