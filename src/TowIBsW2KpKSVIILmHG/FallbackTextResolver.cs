using Aspose.Cells;

namespace TowIBsW2KpKSVIILmHG
{
	/// <summary>
	/// Resolves the text of a cell when the native resolver gives none.
	/// </summary>
	internal class FallbackTextResolver
	{
		internal FallbackTextResolver(WorksheetCollection sheets)
		{
		}
	}
}
