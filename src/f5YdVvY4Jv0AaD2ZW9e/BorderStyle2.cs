namespace f5YdVvY4Jv0AaD2ZW9e
{
	/// <summary>
	/// The border of a panel.
	/// </summary>
	internal enum BorderStyle2
	{
		None
	}
}
