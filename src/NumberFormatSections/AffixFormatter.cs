using System;
using NumberFormatting.Pattern;
using NumberFormatting.Symbols;
using FormatResultKinds;

namespace NumberFormatSections
{
	/// <summary>
	/// One section of a number format: it tells what kind of text it makes and formats a value
	/// into the shared result.
	/// </summary>
	internal interface AffixFormatter
	{
		FormatKind GetResultKind();

		FormatResult Evaluate(FormatContext context, TypeCode typeCode, object value);
	}
}
