using System;

namespace TabColorRecords
{
	/// <summary>
	/// The record of a sheet's tab colour: the record's own type, 10 zero bytes, the size of the
	/// extension (40), the colour's palette index, the same index with the flag that conditional
	/// formats are calculated, then the colour in the 16-byte layout of the conditional formats.
	/// </summary>
	internal class TabColorRecord : BiffRecordBase.BiffRecord
	{
		internal TabColorRecord(int colorIndex, App.Styling.CellColor color)
		{
			Runtime3.Bootstrap.Initialize();
			SetRecordId(0x862);
			SetRecordLength(40);
			bzz = new byte[40];
			Array.Copy(BitConverter.GetBytes((ushort)0x862), 0, bzz, 0, 2);
			Array.Copy(BitConverter.GetBytes(40), 0, bzz, 12, 4);
			Array.Copy(BitConverter.GetBytes(colorIndex & 0x7F), 0, bzz, 16, 4);
			Array.Copy(BitConverter.GetBytes((colorIndex & 0x7F) | 0x80), 0, bzz, 20, 4);
			ConditionalFormatRecords.ConditionalFormatWriter.WriteColor(color, bzz, 24);
		}
	}
}
