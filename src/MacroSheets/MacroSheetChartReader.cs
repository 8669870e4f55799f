namespace MacroSheets
{
	/// <summary>
	/// Reads the charts of a macro sheet.
	/// </summary>
	internal class MacroSheetChartReader
	{
		private SheetLoadContexts.SheetContext sheet;

		private string path;

		internal MacroSheetChartReader(SheetLoadContexts.SheetContext sheet, string path)
		{
			this.sheet = sheet;
			this.path = path;
		}

		/// <summary>
		/// Reads the relationships part of a chart sheet that the macro sheet names: the part is
		/// noted as read in the load state (the chart sheet itself is read with the sheets).
		/// </summary>
		internal void Read(System.Xml.XmlDocument doc)
		{
			if (doc == null || doc.DocumentElement == null)
			{
				return;
			}
			this.sheet.Registry.Workbook.LoadState.MarkPartLoaded(this.path);
		}
	}
}
