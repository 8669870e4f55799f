/*
 * Wraps WorkbookHtmlSaving.WorkbookHtmlSaver, which is built from the workbook, stream and
 * options; Export passes its stream to g5yuDPmeE.
 */
using System.IO;
using Aspose.Cells;

namespace HtmlSaving
{
	internal class HtmlSaver
	{
		private WorkbookHtmlSaving.WorkbookHtmlSaver saver;

		internal HtmlSaver(Workbook workbook, Stream stream, HtmlSaveOptions options)
		{
			saver = new WorkbookHtmlSaving.WorkbookHtmlSaver(workbook, stream, options);
		}

		internal void Export(Stream stream)
		{
			saver.g5yuDPmeE(stream);
		}
	}
}
