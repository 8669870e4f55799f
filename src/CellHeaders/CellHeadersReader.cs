namespace CellHeaders
{
	/// <summary>
	/// Reads the cell headers part of a sheet.
	/// </summary>
	internal class CellHeadersReader
	{
		private SheetImportRegistry.WorksheetRegistry registry;

		private string path;

		internal CellHeadersReader(SheetImportRegistry.WorksheetRegistry registry, string path)
		{
			this.registry = registry;
			this.path = path;
		}

		/// <summary>
		/// Reads the part: the model keeps no cell headers, so the part is only noted as read
		/// (its name joins the load state's read parts).
		/// </summary>
		internal void Read(System.Xml.XmlDocument doc)
		{
			if (doc == null || doc.DocumentElement == null)
			{
				return;
			}
			this.registry.Workbook.LoadState.MarkPartLoaded(this.path);
		}
	}
}
