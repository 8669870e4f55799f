namespace WorkbookPartLinks
{
	/// <summary>
	/// A relationship from the workbook part to a part that it links.
	/// </summary>
	internal class SheetLink
	{
		/// <summary>
		/// The path of the linked part, as the relationship gives it.
		/// </summary>
		internal string Target;

		internal SheetLink()
		{
		}
	}
}
