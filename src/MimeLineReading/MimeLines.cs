namespace MimeLineReading
{
	/// <summary>
	/// Reads the boundary and header lines of a MIME archive.
	/// </summary>
	internal class MimeLines
	{
		/// <summary>
		/// Whether the line is a boundary line of the archive ("--" and the boundary, or its
		/// closing form with "--" after it); never for a null boundary.
		/// </summary>
		internal static bool ht6N2UlnT(string line, string boundary)
		{
			if (line == null || boundary == null || boundary.Length == 0)
				return false;
			return line.StartsWith("--" + boundary, System.StringComparison.Ordinal);
		}

		/// <summary>
		/// The value of a header line: the text after its first ':', trimmed; null for a line
		/// without one.
		/// </summary>
		internal static string DdjZACZMU(string line)
		{
			int colon = line == null ? -1 : line.IndexOf(':');
			if (colon < 0)
				return null;
			return line.Substring(colon + 1).Trim();
		}
	}
}
