namespace FormatResultKinds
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
		Conditional,

		/// <summary>
		/// A value given as its text (the value parsers' name for Text).
		/// </summary>
		RpIcbHKvXc6uoDOvxRl = Text
	}
}
