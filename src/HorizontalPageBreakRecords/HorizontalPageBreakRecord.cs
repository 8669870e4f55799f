using System;

namespace HorizontalPageBreakRecords
{
	/// <summary>
	/// The record of a sheet's horizontal page breaks: their count, then for each break, in the
	/// order of the rows, its row and its first and last column.
	/// </summary>
	internal class HorizontalPageBreakRecord : BiffRecordBase.BiffRecord
	{
		internal HorizontalPageBreakRecord(Aspose.Cells.FileFormatType fileFormat)
		{
			Runtime3.Bootstrap.Initialize();
			SetRecordId(27);
			TargetFormat = fileFormat;
		}

		internal void b1dN3ndks(Aspose.Cells.HorizontalPageBreakCollection breaks)
		{
			int count = breaks.Count;
			SetRecordLength((short)(2 + 6 * count));
			bzz = new byte[GetRecordLength()];
			Array.Copy(BitConverter.GetBytes((ushort)count), 0, bzz, 0, 2);
			Aspose.Cells.HorizontalPageBreak[] sorted = new Aspose.Cells.HorizontalPageBreak[count];
			int[] rows = new int[count];
			for (int i = 0; i < count; i++)
			{
				sorted[i] = breaks[i];
				rows[i] = sorted[i].Row;
			}
			Array.Sort(rows, sorted);
			for (int i = 0; i < count; i++)
			{
				Array.Copy(BitConverter.GetBytes((ushort)sorted[i].Row), 0, bzz, 6 * i + 2, 2);
				Array.Copy(BitConverter.GetBytes((ushort)sorted[i].StartColumn), 0, bzz, 6 * i + 4, 2);
				Array.Copy(BitConverter.GetBytes((ushort)sorted[i].EndColumn), 0, bzz, 6 * i + 6, 2);
			}
		}
	}
}
