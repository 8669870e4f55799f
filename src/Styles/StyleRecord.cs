/*
 * Encodes a style's modified attributes as a type-507 record. Each modified font, number-format,
 * fill, alignment, border and protection setting becomes a property blob with a 2-byte type, its
 * size starting at byte 2 and its value from byte 4, collected in order into a list. WriteStyle
 * then sizes Data as a 6-byte header plus all blobs, sets the header flags, stores the property
 * count and copies the blobs after it. A gradient fill replaces the pattern and color properties.
 */
using System;
using Colors;
using Styles;
using Aspose.Cells;
using System.Collections;
using BinaryRecordEnumConversion;
using BinaryPartRecords;

namespace Styles
{
	internal class StyleRecord : RecordBase
	{
		
		internal StyleRecord()
		{
			Runtime3.Bootstrap.Initialize();
			RecordType = 507;
		}
		/// <summary>
		/// Holds the property blobs for the style being written; it is rebuilt on each WriteStyle
		/// call, and its Count becomes the record's property count.
		/// </summary>
		private ArrayList properties;
		
		internal void WriteStyle(Style style, bool isStyle, Workbook workbook)
		{
			if (Resources2.FeatureFlags.IsSet(18128))
			{
				return;
			}
			properties = new ArrayList();
			// The 6-byte header is flag byte 0, flag byte 1, two zero bytes, and a 2-byte property
			// count at offset 4.
			int num = 6;
			if (style.GetFontIfSet() != null && style.IsModified(StyleModifyFlag.Font))
			{
				Font font = style.Font;
				if (style.IsModified(StyleModifyFlag.FontColor))
				{
					properties.Add(CreateColorProperty(5, font.ColorInfo, font.GetColorIndex(), false, workbook));
				}
				if (style.IsModified(StyleModifyFlag.FontName) && font.Name != null)
				{
					properties.Add(CreateStringProperty(24, font.Name));
				}
				if (style.IsModified(StyleModifyFlag.FontWeight))
				{
					properties.Add(CreateUShortProperty(25, (ushort)font.GetWeight()));
				}
				if (style.IsModified(StyleModifyFlag.FontUnderline))
				{
					properties.Add(CreateUShortProperty(26, (ushort)EnumConverter.ToUnderlineCode(font.Underline)));
				}
				if (style.IsModified(StyleModifyFlag.FontScript))
				{
					properties.Add(CreateUShortProperty(27, font.GetScriptOffset()));
				}
				// The scheme property is added whenever the font has a scheme type, whatever the
				// modify flags say.
				if ((object)style.Font.GetSchemeType() != null)
				{
					properties.Add(CreateByteProperty(37, EnumConverter.ToFontSchemeCode(style.Font.GetSchemeType())));
				}
				if (style.IsModified(StyleModifyFlag.FontItalic))
				{
					properties.Add(CreateBoolProperty(28, font.IsItalic));
				}
				if (style.IsModified(StyleModifyFlag.FontStrike))
				{
					properties.Add(CreateBoolProperty(29, font.IsStrikeout));
				}
				if (style.IsModified(StyleModifyFlag.FontFamily))
				{
					properties.Add(CreateByteProperty(35, font.GetFamily()));
				}
				if (style.IsModified(StyleModifyFlag.FontSize))
				{
					properties.Add(CreateIntProperty(36, font.GetHeight()));
				}
			}
			if (style.IsModified(StyleModifyFlag.NumberFormat))
			{
				// Both the custom format string (type 38) and the numeric format index (type 41)
				// are emitted.
				int num2 = style.GetNumberFormatIndex();
				properties.Add(CreateStringProperty(38, style.Custom));
				properties.Add(CreateUShortProperty(41, (ushort)num2));
			}
			if (style.IsModified(StyleModifyFlag.Pattern) || style.IsModified(StyleModifyFlag.ForegroundColor) || style.IsModified(StyleModifyFlag.BackgroundColor) || style.IsGradient)
			{
				// A gradient writes one type-3 property and then one type-4 stop per stop
				// position, with StopColors indexed in step with StopPositions.
				if (style.IsGradient)
				{
					FillInfo fillInfo = FillInfo.FromStyle(style);
					GradientData gradient = fillInfo.Gradient;
					properties.Add(CreateGradientProperty(3, gradient));
					if (gradient.StopPositions != null)
					{
						int num3 = gradient.StopPositions.Length;
						for (int i = 0; i < num3; i++)
						{
							properties.Add(CreateGradientStopProperty(4, gradient.StopPositions[i], gradient.StopColors[i], workbook));
						}
					}
				}
				else
				{
					int BackgroundArrayIndex = EnumConverter.ToPatternCode(style.Pattern);
					if (style.IsModified(StyleModifyFlag.Pattern))
					{
						properties.Add(CreateByteProperty(0, (byte)BackgroundArrayIndex));
					}
					if (style.IsModified(StyleModifyFlag.ForegroundColor))
					{
						properties.Add(CreateColorProperty(1, style.ForegroundColorInfo, style.GetForegroundColorIndex(), false, workbook));
					}
					if (style.IsModified(StyleModifyFlag.BackgroundColor))
					{
						properties.Add(CreateColorProperty(2, style.BackgroundColorInfo, style.GetBackgroundColorIndex(), false, workbook));
					}
				}
			}
			if (style.IsModified(StyleModifyFlag.TextDirection))
			{
				properties.Add(CreateByteProperty(15, (byte)EnumConverter.ToHorizontalAlignmentCode(style.HorizontalAlignment)));
				properties.Add(CreateByteProperty(16, (byte)EnumConverter.ToVerticalAlignmentCode(style.VerticalAlignment)));
				int angle = style.RotationAngle;
				// Negative angles are stored above 90, so -45 is written as 135 in the type-17
				// byte.
				if (angle < 0)
				{
					angle = 90 - angle;
				}
				properties.Add(CreateByteProperty(17, (byte)angle));
				properties.Add(CreateUShortProperty(18, (ushort)style.IndentLevel));
				// Any other text direction adds no type-19 property.
				if (style.TextDirection == TextDirectionType.LeftToRight)
				{
					properties.Add(CreateByteProperty(19, 1));
				}
				else if (style.TextDirection == TextDirectionType.RightToLeft)
				{
					properties.Add(CreateByteProperty(19, 2));
				}
				properties.Add(CreateBoolProperty(20, style.IsTextWrapped));
				properties.Add(CreateBoolProperty(22, style.ShrinkToFit));
			}
			if (style.IsModified(StyleModifyFlag.Borders) && style.GetBorders() != null)
			{
				BorderCollection borderCollection = style.GetBorders();
				// Each side is fetched whatever its flag, but only sides whose own modify flag is
				// set produce a property.
				Border border = borderCollection[BorderType.TopBorder];
				if (style.IsModified(StyleModifyFlag.TopBorder))
				{
					properties.Add(CreateBorderProperty(6, BorderType.TopBorder, border, style, false, workbook));
				}
				border = borderCollection[BorderType.BottomBorder];
				if (style.IsModified(StyleModifyFlag.BottomBorder))
				{
					properties.Add(CreateBorderProperty(7, BorderType.BottomBorder, border, style, false, workbook));
				}
				border = borderCollection[BorderType.LeftBorder];
				if (style.IsModified(StyleModifyFlag.LeftBorder))
				{
					properties.Add(CreateBorderProperty(8, BorderType.LeftBorder, border, style, false, workbook));
				}
				border = borderCollection[BorderType.RightBorder];
				if (style.IsModified(StyleModifyFlag.RightBorder))
				{
					properties.Add(CreateBorderProperty(9, BorderType.RightBorder, border, style, false, workbook));
				}
				border = borderCollection[BorderType.DiagonalUp];
				if (style.IsModified(StyleModifyFlag.DiagonalUpBorder))
				{
					properties.Add(CreateBorderProperty(13, BorderType.DiagonalUp, border, style, false, workbook));
				}
				border = borderCollection[BorderType.DiagonalDown];
				if (style.IsModified(StyleModifyFlag.DiagonalDownBorder))
				{
					properties.Add(CreateBorderProperty(14, BorderType.DiagonalDown, border, style, false, workbook));
				}
			}
			if (style.IsModified(StyleModifyFlag.Locked))
			{
				properties.Add(CreateBoolProperty(43, style.IsLocked));
				properties.Add(CreateBoolProperty(44, style.IsFormulaHidden));
			}
			// Total size is the header plus every blob's length; for example, one bool property (5
			// bytes) and one ushort property (6 bytes) give 6 + 5 + 6 = 17 bytes.
			IEnumerator enumerator = properties.GetEnumerator();
			while (enumerator.MoveNext())
			{
				byte[] array = (byte[])enumerator.Current;
				num += array.Length;
			}
			// Data must be replaced only after every property is built, because the color and
			// border builders use Data as their working buffer.
			Data = new byte[num];
			if (isStyle)
			{
				Data[0] = 64;
			}
			int num4 = 2;
			if (!style.IsDefault())
			{
				Data[1] = 128;
			}
			num4 += 2;
			Array.Copy(BitConverter.GetBytes(properties.Count), 0, Data, num4, 2);
			num4 += 2;
			IEnumerator enumerator2 = properties.GetEnumerator();
			while (enumerator2.MoveNext())
			{
				byte[] array2 = (byte[])enumerator2.Current;
				Array.Copy(array2, 0, Data, num4, array2.Length);
				num4 += array2.Length;
			}
		}
		
		/// <summary>
		/// Builds a 22-byte gradient stop: type, size 22 at byte 2, the position as a double at
		/// bytes 6 to 13, and the color from byte 14 with flag value 64.
		/// </summary>
		private byte[] CreateGradientStopProperty(int type, double position, App.Styling.CellColor color, Workbook workbook)
		{
			byte[] array = new byte[22];
			Array.Copy(BitConverter.GetBytes((ushort)type), 0, array, 0, 2);
			array[2] = 22;
			Array.Copy(BitConverter.GetBytes(position), 0, array, 6, 8);
			WriteColor(array, 14, color, 64, workbook);
			return array;
		}
		
		/// <summary>
		/// Builds a 48-byte gradient property: bytes 4 to 7 hold 1 when the gradient type matches
		/// constant 409522, the angle sits at byte 8, and the left, right, top and bottom doubles
		/// follow at 16, 24, 32 and 40.
		/// </summary>
		private byte[] CreateGradientProperty(int type, GradientData gradient)
		{
			byte[] array = null;
			if (!Resources2.FeatureFlags.IsSet(18132))
			{
				array = new byte[48];
				Array.Copy(BitConverter.GetBytes((ushort)type), 0, array, 0, 2);
				array[2] = 48;
				if (gradient.GradientType == Resources2.FeatureFlags.GetConstant(409522))
				{
					Array.Copy(BitConverter.GetBytes(1), 0, array, 4, 4);
				}
				Array.Copy(BitConverter.GetBytes(gradient.Angle), 0, array, 8, 8);
			}
			Array.Copy(BitConverter.GetBytes(gradient.Left), 0, array, 16, 8);
			Array.Copy(BitConverter.GetBytes(gradient.Right), 0, array, 24, 8);
			Array.Copy(BitConverter.GetBytes(gradient.Top), 0, array, 32, 8);
			Array.Copy(BitConverter.GetBytes(gradient.Bottom), 0, array, 40, 8);
			return array;
		}
		
		private byte[] CreateBoolProperty(int type, bool value)
		{
			return CreateByteProperty(type, (byte)(value ? 1 : 0));
		}
		
		/// <summary>
		/// Builds a 5-byte property: the type at bytes 0 and 1, the total size in byte 2, byte 3
		/// zero, and the value in byte 4.
		/// </summary>
		private byte[] CreateByteProperty(int type, byte value)
		{
			byte[] array = new byte[5];
			Array.Copy(BitConverter.GetBytes((ushort)type), 0, array, 0, 2);
			array[2] = 5;
			array[4] = value;
			return array;
		}
		
		/// <summary>
		/// Uses the same header as the byte property, with the 2-byte value at bytes 4 and 5 and a
		/// size of 6.
		/// </summary>
		private byte[] CreateUShortProperty(int type, ushort value)
		{
			byte[] array = new byte[6];
			Array.Copy(BitConverter.GetBytes((ushort)type), 0, array, 0, 2);
			array[2] = 6;
			Array.Copy(BitConverter.GetBytes(value), 0, array, 4, 2);
			return array;
		}
		
		/// <summary>
		/// Uses the same header, with the 4-byte value at bytes 4 to 7 and a size of 8.
		/// </summary>
		private byte[] CreateIntProperty(int type, int value)
		{
			byte[] array = new byte[8];
			Array.Copy(BitConverter.GetBytes((ushort)type), 0, array, 0, 2);
			array[2] = 8;
			Array.Copy(BitConverter.GetBytes(value), 0, array, 4, 4);
			return array;
		}
		
		/// <summary>
		/// Returns a fresh 12-byte array assigned to Data. It writes 4 at byte 4 for an automatic
		/// color, or otherwise the color from byte 4 with flag value 64.
		/// </summary>
		private byte[] CreateColorProperty(int type, App.Styling.CellColor color, int colorIndex, bool isAutomatic, Workbook workbook)
		{
			Data = new byte[12];
			Array.Copy(BitConverter.GetBytes((ushort)type), 0, Data, 0, 2);
			Data[2] = 12;
			if (isAutomatic)
			{
				Data[4] = 4;
			}
			else
			{
				WriteColor(Data, 4, color, 64, workbook);
			}
			return Data;
		}
		
		/// <summary>
		/// Unlike the other builders, stores the total length as a full 2-byte size at bytes 2 and
		/// 3, then the character count and UTF-16LE text from byte 6, so "Arial" takes 6 + 10 = 16
		/// bytes.
		/// </summary>
		private byte[] CreateStringProperty(int type, string value)
		{
			byte[] array = new byte[6 + value.Length * 2];
			Array.Copy(BitConverter.GetBytes((ushort)type), 0, array, 0, 2);
			Array.Copy(BitConverter.GetBytes((ushort)array.Length), 0, array, 2, 2);
			Array.Copy(BitConverter.GetBytes((ushort)value.Length), 0, array, 4, 2);
			byte[] bytes = System.Text.Encoding.Unicode.GetBytes(value);
			Array.Copy(bytes, 0, array, 6, bytes.Length);
			return array;
		}
		
		/// <summary>
		/// Builds a 14-byte border property in Data, with the border color written from byte 4 and
		/// the 2-byte line-style code at bytes 12 and 13.
		/// </summary>
		private byte[] CreateBorderProperty(int type, BorderType borderType, Border border, Style style, bool isAutomatic, Workbook workbook)
		{
			if (!Resources2.FeatureFlags.IsSet(18136))
			{
				Data = new byte[14];
				Array.Copy(BitConverter.GetBytes((ushort)type), 0, Data, 0, 2);
				Data[2] = 14;
				if (isAutomatic)
				{
					Data[4] = 4;
				}
				else
				{
					WriteColor(Data, 4, border.ColorInfo, 64, workbook);
				}
			}
			int value = EnumConverter.ToBorderLineCode(border.LineStyle);
			Array.Copy(BitConverter.GetBytes((ushort)value), 0, Data, 12, 2);
			return Data;
		}
	}
}
