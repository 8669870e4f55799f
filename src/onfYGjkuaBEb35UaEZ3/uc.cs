namespace onfYGjkuaBEb35UaEZ3
{
	/// <summary>
	/// Helpers of the font files: file names and byte writing.
	/// </summary>
	internal static class uc
	{
	}
}
