namespace FontColorKind
{
	/// <summary>
	/// The kind of a font colour set by name.
	/// </summary>
	internal enum NamedColorKind
	{
		Default
	}
}
