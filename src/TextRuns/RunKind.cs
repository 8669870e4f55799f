namespace TextRuns
{
	/// <summary>
	/// What a piece of laid-out text is: text, a line break, a marker that a line may break at,
	/// or text left empty.
	/// </summary>
	internal enum RunKind
	{
		Text,
		LineBreak,
		Marker,
		Empty
	}
}
