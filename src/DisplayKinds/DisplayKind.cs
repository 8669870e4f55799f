namespace DisplayKinds
{
	/// <summary>
	/// A display kind, read and written by its number only.
	/// </summary>
	internal enum DisplayKind
	{
	}
}
