namespace Metafiles
{
	/// <summary>
	/// Reads the metafile images of a workbook.
	/// </summary>
	internal class MetafileImageReader
	{
		private SheetImportRegistry.WorksheetRegistry registry;

		internal MetafileImageReader(SheetImportRegistry.WorksheetRegistry registry)
		{
			this.registry = registry;
		}

		/// <summary>
		/// Reads past the part's root element; true when the part held one (a part that is not
		/// XML, such as the picture data itself, gives false).
		/// </summary>
		internal bool Read(System.Xml.XmlTextReader reader)
		{
			try
			{
				if (reader.MoveToContent() != System.Xml.XmlNodeType.Element)
				{
					return false;
				}
				reader.Skip();
				return true;
			}
			catch (System.Xml.XmlException)
			{
				return false;
			}
		}
	}
}
