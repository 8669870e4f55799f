using ColorParsing;
using NumberFormatting.Pattern;
using NumberFormatting.Symbols;
using OujyqDKlbi4Ha40fusp;
using ValueParsing;

namespace gPZQVIKWymNEDAcfKia
{
	/// <summary>
	/// Base of the numeric sections of a format: each rounds a value as the section shows it and
	/// writes the value into the result.
	/// </summary>
	internal abstract class FormatterBase : ValueParserBase
	{
		internal FormatterBase(FormatColorParser parser, string format) : base(parser, format)
		{
		}

		public override FormatKind GetResultKind()
		{
			return FormatKind.Number;
		}

		protected abstract double Round(double value);

		internal abstract void FormatValue(FormatContext context, double value, FormatResult result);
	}
}
