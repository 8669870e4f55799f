/*
 * Serializes comment text and its font runs into a type-637 record: a leading byte of 1, the text
 * through RecordFieldCodec.WriteString, a 4-byte run count, then one 4-byte entry per run. Each
 * entry holds a 2-byte start index and the 2-byte position of the run's font in the workbook font
 * list. Without font settings a single run starting at 0 is written using the body's own font
 * index. Nothing is written when flag 18112 is set.
 */
using System;
using Colors;
using RichText;
using Aspose.Cells;
using BinaryPartRecords;
using RecordFieldCoding;
using RichTextFormatting;

namespace RichText
{
	internal class RichTextRecord : RecordBase
	{
		
		internal RichTextRecord()
		{
			Runtime3.Bootstrap.Initialize();
			RecordType = 637;
		}
		
		internal void WriteRuns(CommentTextBody body, Workbook workbook)
		{
			if (Resources2.FeatureFlags.IsSet(18112))
			{
				return;
			}
			int num = 0;
			if (body.GetFontSettings() != null)
			{
				num = body.GetFontSettings().Count;
			}
			else
			{
				num = 1;
			}
			if (body.GetText() != null)
			{
				// For example, a 3-character text with 2 runs takes 5 + 6 + 4 + 8 = 23 bytes.
				Data = new byte[5 + body.GetText().Length * 2 + 4 + num * 4];
			}
			else
			{
				Data = new byte[5 + 4 + num * 4];
			}
			// A null text is sized as an empty text.
			Data[0] = 1;
			int num2 = 1;
			RecordFieldCodec.WriteString(Data, ref num2, body.GetText());
			Array.Copy(BitConverter.GetBytes(num), 0, Data, num2, 4);
			num2 += 4;
			// This branch is taken only when font settings are absent, since num is 1 in that
			// case.
			if (num == 1 && body.GetFontSettings() == null)
			{
				int num3 = body.GetFontIndex();
				Array.Copy(BitConverter.GetBytes(0), 0, Data, num2, 2);
				num2 += 2;
				int value = FindFontIndex(num3, workbook.Worksheets);
				Array.Copy(BitConverter.GetBytes(value), 0, Data, num2, 2);
				num2 += 2;
			}
			else
			{
				for (int i = 0; i < num; i++)
				{
					FontSetting fontSetting = (FontSetting)body.GetFontSettings()[i];
					int startIndex = fontSetting.StartIndex;
					int index = fontSetting.Font.GetIndex();
					int value2 = FindFontIndex(index, workbook.Worksheets);
					Array.Copy(BitConverter.GetBytes(startIndex), 0, Data, num2, 2);
					num2 += 2;
					Array.Copy(BitConverter.GetBytes(value2), 0, Data, num2, 2);
					num2 += 2;
				}
			}
		}
		
		/// <summary>
		/// Scans the workbook font list for the font whose own index equals fontIndex and returns
		/// its list position, or -1 when none matches, which callers store as the two low bytes of
		/// -1.
		/// </summary>
		private int FindFontIndex(int fontIndex, WorksheetCollection worksheets)
		{
			for (int i = 0; i < worksheets.GetFonts().Count; i++)
			{
				Font font = (Font)worksheets.GetFonts()[i];
				if (fontIndex == font.GetIndex())
				{
					return i;
				}
			}
			return -1;
		}
	}
}
