namespace G55FYQX2TOeYtuAUBsT
{
	/// <summary>
	/// The script position of a font: normal, superscript or subscript.
	/// </summary>
	internal enum qLSsrqXU6VrC6dJWOvJ
	{
		Default,
		Superscript,
		Subscript
	}
}
