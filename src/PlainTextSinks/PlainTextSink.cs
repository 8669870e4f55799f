using System.Text;

namespace PlainTextSinks
{
	/// <summary>
	/// Takes the plain text that an HTML import captures outside the table cells.
	/// </summary>
	internal class PlainTextSink
	{
		private StringBuilder text = new StringBuilder();

		/// <summary>
		/// Adds a piece of captured text after the ones before it.
		/// </summary>
		internal void Append(string value)
		{
			text.Append(value);
		}

		/// <summary>
		/// All the text captured so far.
		/// </summary>
		public override string ToString()
		{
			return text.ToString();
		}
	}
}
