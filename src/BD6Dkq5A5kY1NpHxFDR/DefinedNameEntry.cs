namespace BD6Dkq5A5kY1NpHxFDR
{
	/// <summary>
	/// A defined name or external link entry met while a workbook part is read or written.
	/// </summary>
	internal class DefinedNameEntry
	{
		internal DefinedNameEntry()
		{
		}
	}
}
