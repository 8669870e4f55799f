using System;

namespace MergedCellRecords
{
	/// <summary>
	/// A record of up to 1024 merged cell areas of a sheet: their count, then each area's first
	/// and last row and first and last column.
	/// </summary>
	internal class RowBlockRecord : BiffRecordBase.BiffRecord
	{
		internal RowBlockRecord(CellAreas.CellAreaCollection areas)
			: this(areas, 0, areas.Count)
		{
		}

		/// <summary>
		/// The areas from start up to, not including, end.
		/// </summary>
		internal RowBlockRecord(CellAreas.CellAreaCollection areas, int start, int end)
		{
			Runtime3.Bootstrap.Initialize();
			SetRecordId(0xE5);
			int count = end - start;
			SetRecordLength((short)(2 + 8 * count));
			bzz = new byte[GetRecordLength()];
			Array.Copy(BitConverter.GetBytes((ushort)count), 0, bzz, 0, 2);
			for (int i = 0; i < count; i++)
			{
				Aspose.Cells.CellArea area = areas.GetArea(start + i);
				Array.Copy(BitConverter.GetBytes((ushort)area.StartRow), 0, bzz, 8 * i + 2, 2);
				Array.Copy(BitConverter.GetBytes((ushort)area.EndRow), 0, bzz, 8 * i + 4, 2);
				Array.Copy(BitConverter.GetBytes((ushort)area.StartColumn), 0, bzz, 8 * i + 6, 2);
				Array.Copy(BitConverter.GetBytes((ushort)area.EndColumn), 0, bzz, 8 * i + 8, 2);
			}
		}
	}
}
