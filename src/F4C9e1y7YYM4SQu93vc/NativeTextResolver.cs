using Aspose.Cells;

namespace F4C9e1y7YYM4SQu93vc
{
	/// <summary>
	/// Resolves the text of a cell from the workbook's own data.
	/// </summary>
	internal class NativeTextResolver
	{
		internal NativeTextResolver(WorksheetCollection sheets)
		{
		}
	}
}
