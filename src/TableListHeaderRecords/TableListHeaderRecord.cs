using System;

namespace TableListHeaderRecords
{
	/// <summary>
	/// The header record that comes before the table records of a sheet: a shared feature header
	/// of the table kind (5), its reserved fields (the second all ones) and the next table id
	/// (none given).
	/// </summary>
	internal class TableListHeaderRecord : BiffRecordBase.BiffRecord
	{
		internal TableListHeaderRecord()
		{
			Runtime3.Bootstrap.Initialize();
			SetRecordId(0x871);
			SetRecordLength(29);
			bzz = new byte[29];
			Array.Copy(BitConverter.GetBytes((ushort)0x871), 0, bzz, 0, 2);
			bzz[12] = 5;
			for (int i = 15; i < 19; i++)
			{
				bzz[i] = 0xFF;
			}
		}
	}
}
