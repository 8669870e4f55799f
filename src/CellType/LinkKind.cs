namespace CellType
{
	/// <summary>
	/// The kind of an external link or sheet reference.
	/// </summary>
	internal enum LinkKind
	{
		AddIn,
		Chart,
		Dde,
		Dialog,
		Email,
		Empty,
		External,
		FileAndUrl,
		Internal,
		Macro,
		Ole,
		OleOrDde,
		Pictures,
		Query,
		SameSheet,
		Self,
		SelfReference,
		Web,
		Worksheet,
		Xml,
		const_2
	}
}
