/*
 * Builds a fixed 16-byte row record, id 520. It holds the row index, a column span, a two-byte
 * value from the row, and its flags repacked into bytes 12 to 15.
 */
using System;
namespace RowRecords
{
	internal class RowRecord : BiffRecordBase.BiffRecord
	{
		internal RowRecord()
		{
			Runtime3.Bootstrap.Initialize();
			this.SetRecordId(520);
			this.SetRecordLength(16);
			this.bzz = new byte[this.GetRecordLength()];
		}

		internal void WriteRow(Aspose.Cells.Row row, int firstColumn, int lastColumn)
		{
			if (Resources2.FeatureFlags.iew(6540))
			{
				return;
			}
			Array.Copy(BitConverter.GetBytes((ushort)row.index), 0, this.bzz, 0, 2);
			Array.Copy(BitConverter.GetBytes((ushort)firstColumn), 0, this.bzz, 2, 2);
			Array.Copy(BitConverter.GetBytes((ushort)lastColumn), 0, this.bzz, 4, 2);
			Array.Copy(BitConverter.GetBytes(row.method_13()), 0, this.bzz, 6, 2);
			int flags = row.method_8();
			// Moves flag bits 12–15 up to bits 28–31 and clears both original nibbles. For
			// example, 0x00001040 becomes 0x10000040.
			flags = (flags & 61440) << 16 | flags & 268374015;
			Array.Copy(BitConverter.GetBytes(flags), 0, this.bzz, 12, 4);
		}
	}
}
