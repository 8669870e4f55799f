using System.IO;

/// <summary>
/// Helpers for file paths and for the text that names them.
/// </summary>
internal static class PathUtil
{
	/// <summary>
	/// Whether the path names its place in full (a drive, a share or the root), so that it is
	/// used as it stands.
	/// </summary>
	internal static bool IsFullPath(string path)
	{
		return path != null && Path.IsPathRooted(path);
	}

	/// <summary>
	/// The file name placed in the directory.
	/// </summary>
	internal static string CombinePath(string directory, string fileName)
	{
		if (string.IsNullOrEmpty(directory))
		{
			return fileName;
		}
		return Path.Combine(directory, fileName);
	}

	/// <summary>
	/// Whether the address begins with the '#' that marks a place inside the document.
	/// </summary>
	internal static bool StartsWithMarker(string text)
	{
		return text != null && text.Length > 0 && text[0] == '#';
	}
}
