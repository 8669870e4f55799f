namespace ic
{
	/// <summary>
	/// The smart markers found on one sheet.
	/// </summary>
	internal class SheetMarkers
	{
		internal SheetMarkers(Aspose.Cells.Worksheet worksheet)
		{
		}
	}
}
