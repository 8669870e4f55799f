namespace EnumHolders
{
	/// <summary>
	/// Where the data of a table comes from, in the order of its stored number.
	/// </summary>
	internal enum SourceKind
	{
		Worksheet,
		SharePoint,
		Xml,
		QueryTable
	}
}
