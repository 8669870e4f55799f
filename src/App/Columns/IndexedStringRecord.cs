/*
 * Serializes record type 0x2c as a 2-byte index followed by a string, which the shared codec
 * writes from offset 2.
 */
using System;

namespace App.Columns
{
	internal class IndexedStringRecord : BinaryPartRecords.RecordBase
	{
		// Methods
		internal IndexedStringRecord()
		{
			RecordType = 0x2c;
		}

		internal void Serialize(int itabFirst, string value)
		{
			// The 6 is 2 index bytes plus the 4 extra bytes the codec needs beyond two per
			// character, so "ab" gives 10 bytes.
			int size = 6 + (2 * value.Length);
			Data = new byte[size];
			Array.Copy(BitConverter.GetBytes((short)itabFirst), 0, Data, 0, 2);
			int startIdx = 2;
			RecordFieldCoding.RecordFieldCodec.WriteString(Data, ref startIdx, value);
		}
	}
}
