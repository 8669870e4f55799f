namespace StreamUtilities
{
	/// <summary>
	/// Helpers for streams.
	/// </summary>
	internal static class StreamHelper
	{
	}
}
