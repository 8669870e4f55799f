namespace UmCipL9NiXICDjpC1tn
{
	/// <summary>
	/// What a loader knows about one sheet part while it reads it.
	/// </summary>
	internal class SheetContext
	{
		internal SheetContext(WorkbookExport4.WorksheetRegistry registry, Aspose.Cells.Worksheet worksheet)
		{
		}
	}
}
