namespace Spreadsheet.DrawingRecords2
{
	/// <summary>
	/// The client data of a drawing record.
	/// </summary>
	internal class ClientDataBlock
	{
	}
}
