namespace TextRunKinds
{
	/// <summary>
	/// What a run of a text block is: text, a new line, or a space that a line may break at.
	/// </summary>
	internal enum RunKind
	{
		Normal,
		NewLine,
		Space
	}
}
