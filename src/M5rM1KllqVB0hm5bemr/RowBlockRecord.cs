namespace M5rM1KllqVB0hm5bemr
{
	/// <summary>
	/// A record of up to 1024 cell areas of a sheet.
	/// </summary>
	internal class RowBlockRecord : Biff2.BiffRecord
	{
		internal RowBlockRecord(CellAreas.CellAreaCollection areas)
		{
		}

		internal RowBlockRecord(CellAreas.CellAreaCollection areas, int start, int end)
		{
		}
	}
}
