namespace PatternKinds
{
	/// <summary>
	/// The type of a pivot item, stored by its number; 0 is a plain data item.
	/// </summary>
	internal enum PivotItemKind
	{
		Grand = 13,
		Blank = 14
	}
}
