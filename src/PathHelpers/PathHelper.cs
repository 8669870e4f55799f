namespace PathHelpers
{
	/// <summary>
	/// Helpers for the paths of package entries and linked files.
	/// </summary>
	internal static class PathHelper
	{
	}
}
