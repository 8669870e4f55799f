namespace FontNameIds
{
	/// <summary>
	/// The name identifiers of a font's name table; each value is the identifier stored in the font file.
	/// </summary>
	internal enum FontNameId
	{
		FamilyName = 1,
		SubfamilyName = 2,
		FullName = 4,
		PostScriptName = 6
	}
}
