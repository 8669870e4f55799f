namespace RichTextImport
{
	/// <summary>
	/// A run of rich text read from a shared string: its text and its font.
	/// </summary>
	internal class RichTextRun
	{
		/// <summary>
		/// The count and unique count attributes, as read.
		/// </summary>
		internal string index;

		internal string uniqueCount;

		/// <summary>
		/// The runs of the string items, the phonetic settings, the phonetic runs and the custom
		/// phonetic settings; each holds the plain runs, the styled runs and the bold runs, and
		/// strArray holds these three for each string item in turn.
		/// </summary>
		internal string[] strArray;

		internal string[] phon;

		internal string[] customPhon;

		internal string[] custom;

		internal bool isRichText;

		internal bool isCustomPhonetic;

		internal RichTextRun()
		{
		}
	}
}
