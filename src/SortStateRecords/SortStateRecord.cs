using System;
using Aspose.Cells;

namespace SortStateRecords
{
	/// <summary>
	/// The record of the sort state of a sheet's autofilter: the record's own type, 10 zero bytes,
	/// the flags (sort by columns, case sensitive, and the autofilter as the sort's owner, 2, in
	/// bits 3 to 5), the sorted range and the number of sort keys; each key follows in its own
	/// record.
	/// </summary>
	internal class SortStateRecord : BiffRecordBase.BiffRecord
	{
		internal SortStateRecord()
		{
			Runtime3.Bootstrap.Initialize();
			SetRecordId(0x895);
		}

		internal void dZdN7yU7F(DataSorter sorter, CellArea area)
		{
			bzz = new byte[30];
			SetRecordLength(30);
			Array.Copy(BitConverter.GetBytes((ushort)0x895), 0, bzz, 0, 2);
			int flags = 2 << 3;
			if (sorter.SortLeftToRight)
			{
				flags |= 1;
			}
			if (sorter.CaseSensitive)
			{
				flags |= 2;
			}
			Array.Copy(BitConverter.GetBytes((ushort)flags), 0, bzz, 12, 2);
			Array.Copy(BitConverter.GetBytes((ushort)area.StartRow), 0, bzz, 14, 2);
			Array.Copy(BitConverter.GetBytes((ushort)area.EndRow), 0, bzz, 16, 2);
			Array.Copy(BitConverter.GetBytes((ushort)area.StartColumn), 0, bzz, 18, 2);
			Array.Copy(BitConverter.GetBytes((ushort)area.EndColumn), 0, bzz, 20, 2);
			Array.Copy(BitConverter.GetBytes(sorter.method_0().Count), 0, bzz, 22, 4);
		}
	}
}
