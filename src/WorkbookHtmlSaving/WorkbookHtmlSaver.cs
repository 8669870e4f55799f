using System.IO;
using Aspose.Cells;

namespace WorkbookHtmlSaving
{
	/// <summary>
	/// Saves a workbook as HTML to a stream with the given options.
	/// </summary>
	internal class WorkbookHtmlSaver
	{
		private Workbook workbook;
		private HtmlSaveOptions options;

		internal WorkbookHtmlSaver(Workbook workbook, Stream stream, HtmlSaveOptions options)
		{
			this.workbook = workbook;
			this.options = options ?? new HtmlSaveOptions();
		}

		/// <summary>
		/// Writes the workbook's page into the stream: one sheet as a table, several as a frame
		/// page whose sheet pages go to the exporter's stream provider when it has one. The stream
		/// is left open for the caller.
		/// Several sheets are followed by their font package file.
		/// </summary>
		internal void g5yuDPmeE(Stream stream)
		{
			HtmlWorkbookExport.HtmlWorkbookExporter exporter = new HtmlWorkbookExport.HtmlWorkbookExporter(workbook, options, stream);
			HtmlWorkbookPages.HtmlWorkbookWriter writer = new HtmlWorkbookPages.HtmlWorkbookWriter(exporter, "");
			writer.SaveAsHtml(null, null, "", null, null, options);
			if (exporter.IsMultipleSheets() && exporter.StreamProvider != null)
			{
				for (int i = 0; i < exporter.Sheets.Count; i++)
					new WorksheetHtmlWriting.WorksheetHtmlWriter(exporter, i, "").WriteSheet(null, null, "", null, null, options);
				// The font package file of the sheets is written behind hidden flag 23156.
				new FontExport.FontPackageWriter(exporter).Write(null, null, "", null, null);
			}
		}
	}
}
