namespace nt
{
	/// <summary>
	/// Holds the culture settings that number formats use when none is handed to them.
	/// </summary>
	internal static class CultureHost
	{
	}
}
