/*
 * Writes a fill as record type 45. The payload is fixed at 0x44 bytes. It holds the converted
 * pattern code at offset 0, the foreground colour at offset 4 and the background colour at offset
 * 12, and writes each colour only when the pattern needs it.
 */
using System;

namespace App.Borders
{
	internal class BorderRecord : BinaryPartRecords.RecordBase
	{
		// Fields
		protected Aspose.Cells.Workbook Workbook;

		// Methods
		internal BorderRecord(Aspose.Cells.Workbook workbook)
		{
			RecordType = 45;
			Workbook = workbook;
		}

		internal void Serialize(Aspose.Cells.FillInfo background)
		{
			// Bytes that are not written stay zero, so a None pattern leaves both colour slots
			// zeroed.
			Data = new byte[0x44];
			Array.Copy(BitConverter.GetBytes(BinaryRecordEnumConversion.EnumConverter.ToBackgroundCode(App.CellFormatting.EnumConverters.ParseBackgroundType(background.Fill.PatternName))), 0, Data, 0, 4);
			if (App.CellFormatting.EnumConverters.ParseBackgroundType(background.Fill.PatternName) != Aspose.Cells.BackgroundType.None)
			{
				WriteColor(Data, 4, background.Fill.ForegroundColor, 0x40, Workbook);
				// A solid fill uses only the foreground colour, so the background slot is filled
				// for other patterns only.
				if (App.CellFormatting.EnumConverters.ParseBackgroundType(background.Fill.PatternName) != Aspose.Cells.BackgroundType.Solid)
				{
					WriteColor(Data, 12, background.Fill.BackgroundColor, 0x40, Workbook);
				}
			}
		}
	}
}
