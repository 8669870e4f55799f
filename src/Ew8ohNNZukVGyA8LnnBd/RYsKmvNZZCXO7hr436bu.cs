namespace Ew8ohNNZukVGyA8LnnBd
{
	/// <summary>
	/// The name identifiers of a font's name table; each value is the identifier stored in the font file.
	/// </summary>
	internal enum RYsKmvNZZCXO7hr436bu
	{
		FamilyName = 1,
		SubfamilyName = 2,
		FullName = 4,
		PostScriptName = 6
	}
}
