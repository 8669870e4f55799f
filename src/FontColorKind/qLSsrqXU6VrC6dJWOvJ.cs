namespace FontColorKind
{
	/// <summary>
	/// The kind of a font colour set by name.
	/// </summary>
	internal enum qLSsrqXU6VrC6dJWOvJ
	{
		Default
	}
}
