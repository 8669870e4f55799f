namespace Metafiles
{
	/// <summary>
	/// Reads the metafile images of a workbook.
	/// </summary>
	internal class MetafileImageReader
	{
		internal MetafileImageReader(WorkbookExport4.WorksheetRegistry registry)
		{
		}
	}
}
