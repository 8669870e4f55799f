namespace PathHelpers
{
	/// <summary>
	/// Helpers for the paths of package entries and linked files. Package paths use '/', file
	/// paths '\'; both are taken as separators.
	/// </summary>
	internal static class PathHelper
	{
		private static readonly char[] Separators = { '/', '\\' };

		/// <summary>
		/// The last segment of the path (the file name), the whole text when it has no separator.
		/// </summary>
		internal static string GetFileName(string path)
		{
			if (path == null)
			{
				return null;
			}
			int index = path.LastIndexOfAny(Separators);
			return index == -1 ? path : path.Substring(index + 1);
		}

		internal static string wHdZDarrJ(string path)
		{
			return GetFileName(path);
		}

		/// <summary>
		/// The path up to and including its last separator ("" when it has none).
		/// </summary>
		internal static string GetDirectoryName(string path)
		{
			if (path == null)
			{
				return null;
			}
			int index = path.LastIndexOfAny(Separators);
			return index == -1 ? "" : path.Substring(0, index + 1);
		}

		/// <summary>
		/// The name of the folder that holds the entry ("" when the path has no folder), so that
		/// "../media/a.png" and "xl/media/a.png" name the same folder.
		/// </summary>
		internal static string ehl(string path)
		{
			string directory = GetDirectoryName(path);
			if (directory == null || directory.Length == 0)
			{
				return "";
			}
			directory = directory.Substring(0, directory.Length - 1);
			return GetFileName(directory);
		}

		/// <summary>
		/// The root of a file path: the drive ("C:\") or the share ("\\server\share\"); "" when
		/// the path has none.
		/// </summary>
		internal static string vlANoysA9(string path)
		{
			if (path == null)
			{
				return "";
			}
			if (path.Length >= 2 && path[1] == ':')
			{
				return path.Substring(0, 2) + "\\";
			}
			if (path.StartsWith("\\\\"))
			{
				int server = path.IndexOf('\\', 2);
				int share = server == -1 ? -1 : path.IndexOf('\\', server + 1);
				return share == -1 ? path + "\\" : path.Substring(0, share + 1);
			}
			return path.StartsWith("\\") || path.StartsWith("/") ? path.Substring(0, 1) : "";
		}
	}
}
