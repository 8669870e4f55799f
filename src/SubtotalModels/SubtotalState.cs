/*
 * Holds label, column name, prefix, suffix, separator, formatting and entries; the constructor
 * starts with an empty entry list.
 */
namespace SubtotalModels
{
	using System.Collections;

	internal class SubtotalState
	{
		internal string Label;
		internal string ColumnName;
		internal string Prefix;
		internal string Suffix;
		internal string Separator;
		internal ArrayList Entries;
		internal FontStateTracking.FontState Formatting;

		public SubtotalState()
		{
			Runtime3.Bootstrap.Initialize();
			this.Entries = new ArrayList();
		}
	}
}
