using System.IO;
using Aspose.Cells;

namespace nNrJ00D4rwlwf3oxN4d
{
	/// <summary>
	/// Saves a workbook as HTML to a stream with the given options.
	/// </summary>
	internal class WorkbookHtmlSaver
	{
		internal WorkbookHtmlSaver(Workbook workbook, Stream stream, HtmlSaveOptions options)
		{
		}
	}
}
