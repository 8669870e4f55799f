namespace NlPUFCR2DU8idKH0th2
{
	/// <summary>
	/// Writes the record of one table style.
	/// </summary>
	internal class TableStyleWriter : Kvt7D05LfOiETBonIxH.RecordBase
	{
		internal TableStyleWriter(Aspose.Cells.Tables.TableStyle tableStyle)
		{
		}
	}
}
