/*
 * Builds the 18-byte body of a BIFF record of type 438 for a shape's text and works out the text's
 * formatting runs. The constructor sets up a default body. WriteTextObject may replace that body
 * with a larger one carrying the shape's linked-cell formula, then packs alignment, orientation
 * and lock flags and writes the text length and run size. It returns the runs as FormatRun
 * objects, each a first-character index and a font index, ending with one that starts at text_len,
 * or null for empty text.
 */
using System;
using System.Collections;

using Aspose.Cells;
using Aspose.Cells.Drawing;
using Aspose.Cells.Rendering;
using Geometry;
using RichTextFormatting;

namespace Spreadsheet.Biff.Writers
{
	/// <summary>
	///  Represents TXO record.
	/// </summary>
	internal class TextObjectRecord : BiffRecordBase.BiffRecord
	{
		internal TextObjectRecord()
		{
			SetType(438);

			SetLength(18);
			data = new byte[18];
			// Byte 1 starts at 2 and is cleared later when the text is not locked.
			data[1] = 2;
		}

		/// <summary>
		/// Returns the formatting runs.
		/// </summary>
		/// <param name="shape">The shape instance.</param>
		/// <param name="format">The format.</param>
		/// <param name="color_index">The default font index.</param>
		/// <param name="text_len">The text length.</param>
		internal ArrayList WriteTextObject(Shape shape, CommentTextBody format, int color_index, ushort text_len)
		{
			// The formula is written only when it exists and the shape is one of the listed
			// drawing types.
			bool flag = false;
			if (shape.GetLinkedCellFormula() != null)
			{
				switch (shape.MsoDrawingType)
				{
					case MsoDrawingType.Line:
					case MsoDrawingType.Rectangle:
					case MsoDrawingType.Oval:
					case MsoDrawingType.Arc:
					case MsoDrawingType.TextBox:
					case MsoDrawingType.Polygon:
					case MsoDrawingType.CellsDrawing:
						flag = true;
						break;
				}
			}
			if (flag)
			{
				// The extra size is 6 plus the formula length, rounded up to even; a 7-byte
				// formula gives 13, padded to 14, so the body grows to 32 bytes.
				int num = 6 + shape.GetLinkedCellFormula().Length;
				bool flag1;
				if (flag1 = ((num & 1) != 0))
				{
					num++;
				}
				SetLength((short)(GetLength() + (short)num));
				// Reallocating discards every earlier byte, which is why byte 1 is set to 2 again.
				data = new byte[GetLength()];
				data[1] = 2;
				// Layout after the fixed part: padded extra size at 16, raw formula length at 18,
				// four constant bytes at 20, formula from 24 to the end.
				Array.Copy(BitConverter.GetBytes((ushort)num), 0, data, 16, 2);
				Array.Copy(BitConverter.GetBytes((ushort)shape.GetLinkedCellFormula().Length), 0, data, 18, 2);
				Array.Copy(BitConverter.GetBytes(174200844), 0, data, 20, 4);
				Array.Copy(shape.GetLinkedCellFormula(), 0, data, 24, shape.GetLinkedCellFormula().Length);
				if (flag1)
				{
					// When padded, the last byte is filled with the formula's fourth byte rather
					// than left zero.
					data[data.Length - 1] = (byte)shape.GetLinkedCellFormula()[3];
				}
			}
			// Alignment bits are ORed into byte 0; an unmatched horizontal value falls back to the
			// Left bits (2).
			switch (format.GetHorizontalAlignment())
			{
				case TextAlignmentType.Center:
					data[0] = (byte)(data[0] | 4);
					break;
				case TextAlignmentType.Distributed:
					data[0] = (byte)(data[0] | 14);
					break;
				case TextAlignmentType.Justify:
					data[0] = (byte)(data[0] | 8);
					break;
				case TextAlignmentType.Left:
					data[0] = (byte)(data[0] | 2);
					break;
				case TextAlignmentType.Right:
					data[0] = (byte)(data[0] | 6);
					break;
				default:
					data[0] = (byte)(data[0] | 2);
					break;
			}
			switch (format.GetVerticalAlignment())
			{
				case TextAlignmentType.Top:
					data[0] = (byte)(data[0] | 16);
					break;
				case TextAlignmentType.Bottom:
					data[0] = (byte)(data[0] | 48);
					break;
				case TextAlignmentType.Center:
					data[0] = (byte)(data[0] | 32);
					break;
				case TextAlignmentType.Distributed:
					data[0] = (byte)(data[0] | 112);
					break;
				case TextAlignmentType.Justify:
					data[0] = (byte)(data[0] | 64);
					break;
				default:
					// An unmatched vertical value falls back to the Top bits (16).
					data[0] = (byte)(data[0] | 16);
					break;
			}
			// Any other orientation leaves byte 2 at its initial 0.
			switch (format.GetTextOrientation())
			{
				case TextOrientationType.ClockWise:
					data[2] = 3;
					break;
				case TextOrientationType.CounterClockWise:
					data[2] = 2;
					break;
				case TextOrientationType.TopToBottom:
					data[2] = 1;
					break;
			}
			if (!format.IsTextLocked())
			{
				data[1] = 0;
			}
			// Empty text writes zero length and zero run bytes, stores the default font index at
			// offset 14 and produces no runs.
			if (text_len == 0)
			{
				Array.Copy(BitConverter.GetBytes((short)text_len), 0, data, 10, 2);
				Array.Copy(BitConverter.GetBytes((short)0), 0, data, 12, 2);
				Array.Copy(BitConverter.GetBytes((short)color_index), 0, data, 14, 2);
				return null;
			}
			ArrayList arrayLists = new ArrayList();
			// With no font settings, the text gets one default-font run plus the terminating run.
			if (format.GetFontSettings() == null || format.GetFontSettings().Count == 0)
			{
				FormatRun formattingRun = new FormatRun();
				formattingRun.FirstCharIndex = 0;
				formattingRun.FontIndex = color_index;
				arrayLists.Add(formattingRun);
				FormatRun formattingRun1 = new FormatRun();
				formattingRun1.FirstCharIndex = text_len;
				formattingRun1.FontIndex = color_index;
				arrayLists.Add(formattingRun1);
			}
			else
			{
				format.GetFontSettings().Sort(new FontSettingComparer());
				int num1 = 0;
				// num1 is the index just past the last covered character. A setting fully inside
				// already covered text is skipped; one that starts inside but extends past gets a
				// default-font run at num1, not its own font. For settings (0,3) font A and (5,2)
				// font B with text_len 10, the runs are 0:A, 3:default, 5:B, 7:default,
				// 10:default.
				foreach (FontSetting fontSetting in format.GetFontSettings())
				{
					if (fontSetting.StartIndex < num1)
					{
						if (fontSetting.StartIndex + fontSetting.Length <= num1)
						{
							continue;
						}
						FormatRun formattingRun2 = new FormatRun();
						formattingRun2.FirstCharIndex = num1;
						formattingRun2.FontIndex = color_index;
						arrayLists.Add(formattingRun2);
					}
					else
					{
						if (fontSetting.StartIndex > num1)
						{
							FormatRun formattingRun3 = new FormatRun();
							formattingRun3.FirstCharIndex = num1;
							formattingRun3.FontIndex = color_index;
							arrayLists.Add(formattingRun3);
						}
						FormatRun formattingRun4 = new FormatRun();
						formattingRun4.FirstCharIndex = fontSetting.StartIndex;
						if (fontSetting.GetFontIfSet() != null)
						{
							formattingRun4.FontIndex = fontSetting.Font.GetFontIndex();
						}
						else
						{
							formattingRun4.FontIndex = color_index;
						}
						arrayLists.Add(formattingRun4);
					}
					num1 = fontSetting.StartIndex + fontSetting.Length;
				}
				if (num1 < text_len)
				{
					FormatRun formattingRun5 = new FormatRun();
					formattingRun5.FirstCharIndex = num1;
					formattingRun5.FontIndex = color_index;
					arrayLists.Add(formattingRun5);
				}
				FormatRun formattingRun6 = new FormatRun();
				formattingRun6.FirstCharIndex = text_len;
				formattingRun6.FontIndex = color_index;
				arrayLists.Add(formattingRun6);
			}
			Array.Copy(BitConverter.GetBytes((ushort)text_len), 0, data, 10, 2);
			// Each run takes 8 bytes, terminator included, so five runs write 40.
			Array.Copy(BitConverter.GetBytes((ushort)(arrayLists.Count * 8)), 0, data, 12, 2);
			return arrayLists;
		}
	}
}
