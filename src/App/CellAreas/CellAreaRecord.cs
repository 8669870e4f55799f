/*
 * Packs a cell area into record type 0xb0 as four 4-byte ints: start row, end row, start column
 * and end column, at offsets 0, 4, 8 and 12 of a 16-byte payload.
 */
using System;

namespace App.CellAreas
{
	internal class CellAreaRecord : BinaryPartRecords.RecordBase
	{
		// Methods
		internal CellAreaRecord(Aspose.Cells.CellArea area)
		{
			RecordType = 0xb0;
			Data = new byte[0x10];
			Array.Copy(BitConverter.GetBytes(area.StartRow), 0, Data, 0, 4);
			Array.Copy(BitConverter.GetBytes(area.EndRow), 0, Data, 4, 4);
			Array.Copy(BitConverter.GetBytes(area.StartColumn), 0, Data, 8, 4);
			Array.Copy(BitConverter.GetBytes(area.EndColumn), 0, Data, 12, 4);
		}
	}
}
