/*
 * Serializes a font into record type 0x2b. The fixed 0x15-byte header holds height, style flags,
 * weight, script, underline, family, charset, colour and scheme, and the font name follows at
 * offset 0x15.
 */
using System;

namespace App.Fonts
{
	internal class FontRecord : BinaryPartRecords.RecordBase
	{
		// Methods
		internal FontRecord()
		{
			RecordType = 0x2b;
		}

		internal void Serialize(Aspose.Cells.Font font, Aspose.Cells.Workbook workbook)
		{
			// When the checked feature flag is disabled, the method returns without assigning
			// Data.
			if (Resources2.FeatureFlags.IsDisabled(0x46E8))
			{
				return;
			}
			// The 0x19 is the 0x15-byte header plus the codec's 4 extra bytes for the name, so
			// "Arial" gives 25 + 10 = 35 bytes.
			int size = 0x19 + (font.Name.Length * 2);
			Data = new byte[size];
			Array.Copy(BitConverter.GetBytes((ushort)font.GetHeight()), 0, Data, 0, 2);
			// Italic sets the value 2 and strikeout sets 8, and no other bits are used, so an
			// italic strikeout font gives 10.
			int flags = 0;
			if (font.IsItalic)
			{
				flags |= 2;
			}
			if (font.IsStrikeout)
			{
				flags |= 8;
			}
			Array.Copy(BitConverter.GetBytes((ushort)flags), 0, Data, 2, 2);
			Array.Copy(BitConverter.GetBytes((ushort)font.GetWeight()), 0, Data, 4, 2);
			Data[6] = font.GetScriptType();
			Data[8] = (byte)BinaryRecordEnumConversion.EnumConverter.ToUnderlineCode(font.Underline);
			 Data[9] = font.GetFamily();
			Data[10] = font.GetCharset();
			WriteColor(Data, 12, font.ColorData, 0x40, workbook);
			// Bytes 7 and 11 are never written and stay zero; the colour occupies bytes 12 to 19.
			Data[20] = BinaryRecordEnumConversion.EnumConverter.ToSchemeCode(font.GetSchemeType());
			int startIdx = 0x15;
			RecordFieldCoding.RecordFieldCodec.WriteString(Data, ref startIdx, font.Name);
		}
	}
}
