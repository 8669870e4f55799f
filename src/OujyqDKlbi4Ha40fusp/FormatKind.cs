namespace OujyqDKlbi4Ha40fusp
{
	/// <summary>
	/// What a format section makes of a value, and what the formatted result holds.
	/// </summary>
	internal enum FormatKind
	{
		None,
		Unset,
		Unresolved,
		Pending,
		Unformatted,
		General,
		Text,
		Digit,
		Number,
		Fraction,
		Scientific,
		Date,
		DateTime,
		Conditional
	}
}
