namespace App.CellFormatting
{
	/// <summary>
	/// The kinds that a stored scheme text is read as.
	/// </summary>
	internal enum SchemeKind
	{
		Kind0,
		Kind1,
		Kind2,
		Kind3,
		Kind4,
		Kind5,
		Kind6,
		Kind7
	}
}
