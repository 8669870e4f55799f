/*
 * Builds record 244 from a Style, writing only the groups of settings the style marks as modified.
 * The constructor keeps the style and, when it is not null, calls Prepare, which sizes the body
 * from the modified groups and then calls WriteData to fill it. Both walk the groups in one order
 * after a 6-byte header: number format, font, alignment, borders, shading, protection. Their sizes
 * must stay in step, or writes overrun or leave gaps. changeFlags and options are shared state
 * that both methods add bits to.
 */
using System;

using Runtime3;
using BiffRecordBase;
using TextCodec;
using Aspose.Cells;
using NumericTextParsing;
using Resources2;
using ErrorValues;

namespace StyleRecords
{
	internal class StyleRecord : BiffRecord
	{
		private Style style;

		/// <summary>
		/// Written as four bytes at offset 0: Prepare sets one bit per modified group, and
		/// WriteData adds bits for single settings left unmodified.
		/// </summary>
		private uint changeFlags;

		/// <summary>
		/// Written as two bytes at offset 4; later steps OR in value 1 for a custom number format
		/// and value 4 from the borders.
		/// </summary>
		private ushort options;

		internal StyleRecord(Style a)
		{
			Bootstrap.Initialize();
			options = 32774;
			SetRecordId(244);
			style = a;
			// With a null style no length or body is set here.
			if (a != null)
			{
				Prepare();
			}
		}

		private void Prepare()
		{
			if (!FeatureFlags.iew(17400))
			{
				return;
			}
			// Starts past the 6-byte header of changeFlags and options.
			int num = 6;
			if (style.IsModified(StyleModifyFlag.NumberFormat))
			{
				string text = style.Custom;
				if (text != null && text.Length > 0)
				{
					options |= 1;
					// A custom format string takes 4 bytes plus what NumericText.xTttZGEnk gives
					// for it; a built-in format takes 2 bytes.
					num = num + 4 + NumericText.xTttZGEnk(text);
				}
				else
				{
					num += 2;
				}
				changeFlags |= 33554432u;
			}
			if (style.IsModified(StyleModifyFlag.Font))
			{
				changeFlags |= 67108864u;
				// The font block is a fixed 118 bytes however many font attributes changed.
				num += 118;
			}
			if (style.IsModified(StyleModifyFlag.AlignmentSettings))
			{
				changeFlags |= 134217728u;
				num += 8;
			}
			if (style.IsModified(StyleModifyFlag.Borders))
			{
				changeFlags |= 268435456u;
				num += 8;
			}
			if (style.IsModified(StyleModifyFlag.CellShading))
			{
				changeFlags |= 536870912u;
				num += 4;
			}
			if (style.IsModified(StyleModifyFlag.Locked))
			{
				changeFlags |= 1073741824u;
				num += 2;
			}
			// The length must be set before the buffer is allocated, because GetRecordLength sizes the
			// array from it.
			SetRecordLength((short)num);
			base.bzz = new byte[GetRecordLength()];
			WriteData();
		}

		private void WriteData()
		{
			if (FeatureFlags.iew(17404))
			{
				return;
			}
			int num = 6;
			if (style.IsModified(StyleModifyFlag.NumberFormat))
			{
				string text = style.Custom;
				if (text != null && text.Length > 0)
				{
					// Skips the 2-byte size slot at offset 6; it gets the returned size plus 2
					// only after the string is written, since that value is known only then.
					num += 2;
					int num2 = ByteStringDecoder.WriteCountedString(base.bzz, ref num, text);
					Array.Copy(BitConverter.GetBytes((short)(num2 + 2)), 0, base.bzz, 6, 2);
				}
				else
				{
					base.bzz[num++] = 0;
					// Only the low byte of style.Number is kept, so a number above 255 wraps.
					base.bzz[num++] = (byte)style.Number;
				}
			}
			if (style.IsModified(StyleModifyFlag.Font))
			{
				// The first 64 bytes of the block hold the font name: a length byte at num and the
				// characters from num+1.
				for (int i = 0; i < 64; i++)
				{
					base.bzz[num + i] = 0;
				}
				if (style.IsModified(StyleModifyFlag.FontName))
				{
					// The byte count WriteFlaggedChars returns is cast to byte and must fit the 63
					// bytes after the length byte.
					base.bzz[num] = (byte)ByteStringDecoder.WriteFlaggedChars(base.bzz, num + 1, style.Font.Name);
				}
				if (style.IsModified(StyleModifyFlag.FontSize))
				{
					// Size in twentieths: a size of 11 stores 220; otherwise -1 fills the slot.
					Array.Copy(BitConverter.GetBytes(style.Font.Size * 20), 0, base.bzz, num + 64, 4);
				}
				else
				{
					Array.Copy(BitConverter.GetBytes(-1), 0, base.bzz, num + 64, 4);
				}
				if (style.IsModified(StyleModifyFlag.FontItalic))
				{
					if (style.Font.IsItalic)
					{
						base.bzz[num + 68] |= 2;
					}
				}
				else
				{
					// When italic, and likewise strikeout, is not modified, its bit is set at
					// num+88 instead of num+68.
					base.bzz[num + 88] |= 2;
				}
				if (style.IsModified(StyleModifyFlag.FontWeight))
				{
					Array.Copy(BitConverter.GetBytes((ushort)style.Font.GetWeight()), 0, base.bzz, num + 72, 2);
				}
				else
				{
					// Unmodified weight, script and underline each write 1 into their own
					// four-byte slot, at num+100, num+92 and num+96.
					Array.Copy(BitConverter.GetBytes(1), 0, base.bzz, num + 100, 4);
				}
				if (style.IsModified(StyleModifyFlag.FontStrike))
				{
					if (style.Font.IsStrikeout)
					{
						base.bzz[num + 68] |= 128;
					}
				}
				else
				{
					base.bzz[num + 88] |= 128;
				}
				if (style.IsModified(StyleModifyFlag.FontScript))
				{
					short value = 0;
					if (style.Font.IsSuperscript)
					{
						value = 1;
					}
					else if (style.Font.IsSubscript)
					{
						value = 2;
					}
					// Superscript wins over subscript when both are set: 1 for superscript, 2 for
					// subscript, 0 for neither.
					Array.Copy(BitConverter.GetBytes(value), 0, base.bzz, num + 74, 2);
				}
				else
				{
					Array.Copy(BitConverter.GetBytes(1), 0, base.bzz, num + 92, 4);
				}
				if (style.IsModified(StyleModifyFlag.FontUnderline))
				{
					byte b = 0;
					switch (style.Font.Underline)
					{
					case FontUnderlineType.Single:
						b = 1;
						break;
					case FontUnderlineType.Double:
						b = 2;
						break;
					case FontUnderlineType.Accounting:
						b = 33;
						break;
					case FontUnderlineType.DoubleAccounting:
						b = 34;
						break;
					}
					// Underline types not listed in the switch store 0.
					base.bzz[num + 76] = b;
				}
				else
				{
					Array.Copy(BitConverter.GetBytes(1), 0, base.bzz, num + 96, 4);
				}
				int value2 = -1;
				if (style.IsModified(StyleModifyFlag.FontColor))
				{
					value2 = style.mMPl8pnSq(style.Font.StoredColor, 32767);
				}
				// -1 stays in the color slot unless the font color is modified.
				Array.Copy(BitConverter.GetBytes(value2), 0, base.bzz, num + 80, 4);
				Array.Copy(BitConverter.GetBytes((short)1), 0, base.bzz, num + 116, 2);
				num += 118;
			}
			if (style.IsModified(StyleModifyFlag.AlignmentSettings))
			{
				if (style.IsModified(StyleModifyFlag.HorizontalAlignment))
				{
					// Byte num packs horizontal alignment in its low bits, wrap text as value 8,
					// and vertical alignment shifted into the high nibble.
					base.bzz[num] |= (byte)AlignmentConverter.dcmVWy9gs(style.HorizontalAlignment, isVert: false);
				}
				else
				{
					// Each unmodified alignment setting sets its own bit in changeFlags instead of
					// writing a value.
					changeFlags |= 1u;
				}
				if (style.IsModified(StyleModifyFlag.VerticalAlignment))
				{
					base.bzz[num] |= (byte)(AlignmentConverter.dcmVWy9gs(style.VerticalAlignment, isVert: true) << 4);
				}
				else
				{
					changeFlags |= 2u;
				}
				if (style.IsModified(StyleModifyFlag.WrapText))
				{
					if (style.IsTextWrapped)
					{
						base.bzz[num] |= 8;
					}
				}
				else
				{
					changeFlags |= 4u;
				}
				if (style.IsModified(StyleModifyFlag.Rotation))
				{
					base.bzz[num + 1] = (byte)style.RotationAngle;
				}
				else
				{
					changeFlags |= 8u;
				}
				// This bit, and 128 below, is set whatever the style holds.
				changeFlags |= 16u;
				if (style.IsModified(StyleModifyFlag.Indent))
				{
					// Levels 0 to 15 go into the low nibble of byte num+2 with 0xFF at num+4; a
					// level such as 20 goes into num+4 alone.
					if (style.IndentLevel <= 15)
					{
						base.bzz[num + 2] |= (byte)style.IndentLevel;
						base.bzz[num + 4] = byte.MaxValue;
					}
					else
					{
						base.bzz[num + 4] = (byte)style.IndentLevel;
					}
				}
				else
				{
					changeFlags |= 32u;
				}
				if (style.IsModified(StyleModifyFlag.ShrinkToFit))
				{
					if (style.ShrinkToFit)
					{
						base.bzz[num + 2] |= 16;
					}
				}
				else
				{
					changeFlags |= 64u;
				}
				changeFlags |= 128u;
				if (style.IsModified(StyleModifyFlag.TextDirection))
				{
					byte b2 = 0;
					switch (style.TextDirection)
					{
					case TextDirectionType.LeftToRight:
						b2 = 1;
						break;
					case TextDirectionType.RightToLeft:
						b2 = 2;
						break;
					}
					// Direction sits in the top two bits of byte num+2: LeftToRight stores 1 << 6
					// = 0x40, RightToLeft 0x80, anything else 0.
					base.bzz[num + 2] |= (byte)(b2 << 6);
				}
				else
				{
					changeFlags |= 2147483648u;
				}
				num += 8;
			}
			if (style.IsModified(StyleModifyFlag.Borders))
			{
				if (style.Borders.AiHoroWuP)
				{
					options |= 4;
				}
				ushort value3 = 0;
				ushort value4 = 0;
				uint value5 = 0u;
				// value3 holds four line styles, four bits each: left, right << 4, top << 8,
				// bottom << 12. value4 holds left and right colors in 7-bit slots; value5 holds
				// top and bottom colors, then diagonal color at bit 14 and diagonal style at bit
				// 21.
				int num3 = 64;
				if (style.IsModified(StyleModifyFlag.LeftBorder))
				{
					value3 |= (ushort)style.Borders[BorderType.LeftBorder].LineStyle;
					num3 = style.mMPl8pnSq(style.Borders[BorderType.LeftBorder].InternalColor, 64);
					value4 |= (ushort)num3;
				}
				else
				{
					changeFlags |= 1024u;
				}
				if (style.IsModified(StyleModifyFlag.RightBorder))
				{
					value3 |= (ushort)((int)style.Borders[BorderType.RightBorder].LineStyle << 4);
					num3 = style.mMPl8pnSq(style.Borders[BorderType.RightBorder].InternalColor, 64);
					value4 |= (ushort)(num3 << 7);
				}
				else
				{
					changeFlags |= 2048u;
				}
				if (style.IsModified(StyleModifyFlag.TopBorder))
				{
					value3 |= (ushort)((int)style.Borders[BorderType.TopBorder].LineStyle << 8);
					num3 = style.mMPl8pnSq(style.Borders[BorderType.TopBorder].InternalColor, 64);
					value5 |= (uint)num3;
				}
				else
				{
					changeFlags |= 4096u;
				}
				if (style.IsModified(StyleModifyFlag.BottomBorder))
				{
					value3 |= (ushort)((int)style.Borders[BorderType.BottomBorder].LineStyle << 12);
					num3 = style.mMPl8pnSq(style.Borders[BorderType.BottomBorder].InternalColor, 64);
					value5 |= (uint)(num3 << 7);
				}
				else
				{
					changeFlags |= 8192u;
				}
				if (style.IsModified(StyleModifyFlag.DiagonalDownBorder))
				{
					// Diagonal-down marks bit 14 of value4 (16384); diagonal-up below marks bit 15
					// (32768).
					value4 |= 16384;
					value5 |= (uint)((int)style.Borders[BorderType.DiagonalDown].LineStyle << 21);
					num3 = style.mMPl8pnSq(style.Borders[BorderType.DiagonalDown].InternalColor, 64);
					value5 |= (uint)(num3 << 14);
				}
				else
				{
					changeFlags |= 16384u;
				}
				if (style.IsModified(StyleModifyFlag.DiagonalUpBorder))
				{
					value4 |= 32768;
					value5 |= (uint)((int)style.Borders[BorderType.DiagonalUp].LineStyle << 21);
					num3 = style.mMPl8pnSq(style.Borders[BorderType.DiagonalUp].InternalColor, 64);
					value5 |= (uint)(num3 << 14);
				}
				else
				{
					changeFlags |= 32768u;
				}
				Array.Copy(BitConverter.GetBytes(value3), 0, base.bzz, num, 2);
				Array.Copy(BitConverter.GetBytes(value4), 0, base.bzz, num + 2, 2);
				Array.Copy(BitConverter.GetBytes(value5), 0, base.bzz, num + 4, 4);
				num += 8;
			}
			if (style.IsModified(StyleModifyFlag.CellShading))
			{
				int value6 = 0;
				int value7 = 0;
				if (style.IsModified(StyleModifyFlag.Pattern))
				{
					// The pattern goes into bits 10 and up of the group's first two bytes.
					value6 |= (int)style.Pattern << 10;
				}
				else
				{
					changeFlags |= 65536u;
				}
				Array.Copy(BitConverter.GetBytes((short)value6), 0, base.bzz, num, 2);
				int num4 = 64;
				if (style.IsModified(StyleModifyFlag.ForegroundColor))
				{
					// The foreground color fills the low 7 bits and the background is shifted up
					// 7, each passed to mMPl8pnSq with its own default, 64 or 65.
					num4 = style.mMPl8pnSq(style.InternalForegroundColor, 64);
					value7 |= num4;
				}
				else
				{
					changeFlags |= 131072u;
				}
				if (style.IsModified(StyleModifyFlag.BackgroundColor))
				{
					num4 = style.mMPl8pnSq(style.InternalBackgroundColor, 65);
					value7 |= num4 << 7;
				}
				else
				{
					changeFlags |= 262144u;
				}
				Array.Copy(BitConverter.GetBytes((short)value7), 0, base.bzz, num + 2, 2);
				num += 4;
			}
			// This group writes 2 bytes: value 1 for locked and value 2 for a hidden formula.
			if (style.HasProtectionSettings())
			{
				if (style.IsModified(StyleModifyFlag.Locked))
				{
					if (style.IsLocked)
					{
						base.bzz[num] |= 1;
					}
				}
				else
				{
					changeFlags |= 256u;
				}
				if (style.IsModified(StyleModifyFlag.HideFormula))
				{
					if (style.IsFormulaHidden)
					{
						base.bzz[num] |= 2;
					}
				}
				else
				{
					changeFlags |= 512u;
				}
				num += 2;
			}
			// The header is written last, because the steps above still add bits to changeFlags
			// and options.
			Array.Copy(BitConverter.GetBytes(changeFlags), 0, base.bzz, 0, 4);
			Array.Copy(BitConverter.GetBytes(options), 0, base.bzz, 4, 2);
		}
	}
}
