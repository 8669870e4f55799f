namespace TextElements
{
	/// <summary>
	/// How a label's text is broken when it does not fit.
	/// </summary>
	internal enum OverflowMode
	{
		Wrap,
		Clip,
		Raw,
		NewLine,
		Ascii
	}
}
