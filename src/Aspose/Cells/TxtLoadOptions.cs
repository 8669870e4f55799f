using System.Runtime.InteropServices;
using System.Text;

namespace Aspose.Cells
{
	/// <summary>
	/// The options of loading a text file of separated values.
	/// </summary>
	[ComVisible(true)]
	public class TxtLoadOptions : LoadOptions
	{
		private string separator = ",";
		private Encoding encoding;
		private bool convertNumericData = true;
		private bool convertDateTimeData = true;
		private ICustomParser[] preferredParsers;

		public TxtLoadOptions()
		{
		}

		/// <summary>
		/// The character that separates the values of a line.
		/// </summary>
		public char Separator
		{
			get { return separator[0]; }
			set { separator = value.ToString(); }
		}

		/// <summary>
		/// The text that separates the values of a line, when it is longer than one character.
		/// </summary>
		public string SeparatorString
		{
			get { return separator; }
			set { separator = value; }
		}

		internal bool IsSingleCharSeparator() => separator.Length == 1;

		/// <summary>
		/// The encoding of the file; null lets the reader detect it from the file's byte order mark.
		/// </summary>
		public Encoding Encoding
		{
			get { return encoding; }
			set { encoding = value; }
		}

		internal bool DetectEncoding => encoding == null;

		public bool ConvertNumericData
		{
			get { return convertNumericData; }
			set { convertNumericData = value; }
		}

		public bool ConvertDateTimeData
		{
			get { return convertDateTimeData; }
			set { convertDateTimeData = value; }
		}

		/// <summary>
		/// The parsers of the columns, in column order; the last one also serves the columns after
		/// it.
		/// </summary>
		public ICustomParser[] PreferredParsers
		{
			get { return preferredParsers; }
			set { preferredParsers = value; }
		}

		/// <summary>
		/// Whether a value parsed once may be reused for the same text: only without custom
		/// parsers, whose results depend on the column.
		/// </summary>
		internal bool IsCacheEnabled() => preferredParsers == null;
	}
}
