namespace KDfsaiwkJUWlfTB8hji
{
	/// <summary>
	/// Writes the list of table styles.
	/// </summary>
	internal class TableStyleListRecord : Kvt7D05LfOiETBonIxH.RecordBase
	{
		internal TableStyleListRecord(Aspose.Cells.Tables.TableStyleCollection styles)
		{
		}
	}
}
