/*
 * Serializes a pane selection as record type 0x98. The payload holds a flags byte at offset 0,
 * three ints at offsets 4, 8 and 12, and then the cell areas from offset 0x10.
 */
using System;

namespace App.ValidationRecords
{
	internal class ValidationRecord : BinaryPartRecords.RecordBase
	{
		// Methods
		internal ValidationRecord()
		{
			RecordType = 0x98;
		}

		internal void Serialize(Biff.Selections.PaneSelection info)
		{
			// The size is 0x14 plus 16 bytes per area, so two areas give 52 bytes; bytes 1 to 3
			// stay zero.
			Data = new byte[0x14 + (info.GetAreas().Count * 0x10)];
			 Data[0] = info.GetFlags();
			Array.Copy(BitConverter.GetBytes(info.GetFirstValue()), 0, Data, 4, 4);
			Array.Copy(BitConverter.GetBytes(info.GetSecondValue()), 0, Data, 8, 4);
			Array.Copy(BitConverter.GetBytes(info.GetThirdValue()), 0, Data, 12, 4);
			RecordFieldCoding.RecordFieldCodec.WriteCellAreas(info.GetAreas(), Data, 0x10);
		}
	}
}
