using System.IO;
using Aspose.Cells;

namespace HtmlSaving
{
	/// <summary>
	/// A thin wrapper that passes a workbook and its save options to the workbook HTML saver.
	/// </summary>
	internal class HtmlSaver
	{
		private nNrJ00D4rwlwf3oxN4d.WorkbookHtmlSaver saver;

		internal HtmlSaver(Workbook workbook, Stream stream, HtmlSaveOptions options)
		{
			saver = new nNrJ00D4rwlwf3oxN4d.WorkbookHtmlSaver(workbook, stream, options);
		}

		internal void Export(Stream stream)
		{
			saver.g5yuDPmeE(stream);
		}
	}
}
