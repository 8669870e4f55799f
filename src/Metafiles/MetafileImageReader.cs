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

		/// <summary>
		/// Whether the image part is a metafile held as markup (it opens with an element); a
		/// binary image is not read.
		/// </summary>
		internal bool Read(System.Xml.XmlTextReader reader)
		{
			try
			{
				return reader.MoveToContent() == System.Xml.XmlNodeType.Element;
			}
			catch (System.Xml.XmlException)
			{
				return false;
			}
		}
	}
}
