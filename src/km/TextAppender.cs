namespace km
{
	/// <summary>
	/// Appends format characters to a builder and finds the runs of a format pattern.
	/// </summary>
	internal static class TextAppender
	{
	}
}
