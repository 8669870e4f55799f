namespace Spreadsheet.DrawingRecords2
{
	/// <summary>
	/// The client data of a drawing record.
	/// </summary>
	internal class ClientDataBlock
	{
		// The drawing's solver container as read (header included), written back unchanged.
		internal byte[] gaa;
	}
}
