/// <summary>
/// Helpers for file paths and for the text that names them.
/// </summary>
internal static class PathUtil
{
}
