namespace LargestFontFiles
{
	/// <summary>
	/// The names of the largest font file found so far.
	/// </summary>
	internal static class LargestFontFileNames
	{
		/// <summary>
		/// The length of that file.
		/// </summary>
		internal static long XRPuN07si;

		/// <summary>
		/// Its family name.
		/// </summary>
		internal static string tYVNibJ6V;

		/// <summary>
		/// Its subfamily name.
		/// </summary>
		internal static string PL5ZqQpKO;
	}
}
