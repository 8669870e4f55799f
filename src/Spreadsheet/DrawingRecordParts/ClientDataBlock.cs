namespace Spreadsheet.DrawingRecordParts
{
	/// <summary>
	/// The client data of a drawing record.
	/// </summary>
	internal class ClientDataBlock
	{
		// The drawing's solver container as read (header included), written back unchanged.
		internal byte[] gaa;

		// A record of the drawing's container that the reader keeps as read (header included).
		internal byte[] FdBVBjarm;
	}
}
