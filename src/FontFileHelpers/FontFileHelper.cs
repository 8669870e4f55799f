using System;
using System.IO;

namespace FontFileHelpers
{
	/// <summary>
	/// Helpers of the font files: file names and byte writing.
	/// </summary>
	internal static class FontFileHelper
	{
		/// <summary>
		/// Whether two names (file extensions) are the same, whatever their case.
		/// </summary>
		internal static bool qvuyhKbPW(string a, string b)
		{
			return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Copies the whole file to the output.
		/// </summary>
		internal static void G3xpmgqNW(string fileName, Stream output)
		{
			using (Stream input = File.OpenRead(fileName))
			{
				byte[] buffer = new byte[81920];
				int read;
				while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
				{
					output.Write(buffer, 0, read);
				}
			}
		}

		/// <summary>
		/// Writes zeros until the stream's position is a multiple of the alignment.
		/// </summary>
		internal static void cvT4rc2Qw(Stream stream, int alignment)
		{
			while (stream.Position % alignment != 0)
			{
				stream.WriteByte(0);
			}
		}
	}
}
