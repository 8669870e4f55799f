namespace S4vdRxlN3pPDhOH8cZm
{
	/// <summary>
	/// The record of a sheet's horizontal page breaks.
	/// </summary>
	internal class HorizontalPageBreakRecord : Biff2.BiffRecord
	{
		internal HorizontalPageBreakRecord(Aspose.Cells.FileFormatType fileFormat)
		{
		}
	}
}
