using System;
using System.Collections;
using System.Text;
using Aspose.Cells;

namespace RecordFieldCoding
{
	/// <summary>
	/// Reads and writes the strings and cell areas of binary records in byte arrays.
	/// </summary>
	internal static class RecordFieldCodec
	{
		/// <summary>
		/// Reads a wide string at offset: a four-byte character count, then two bytes a character.
		/// A count of -1 stands for no string and gives null. The offset moves past the string.
		/// </summary>
		internal static string eekRPfKlg(byte[] data, ref int offset)
		{
			int count = BitConverter.ToInt32(data, offset);
			offset += 4;
			if (count == -1)
				return null;
			string text = Encoding.Unicode.GetString(data, offset, count * 2);
			offset += count * 2;
			return text;
		}

		internal static string ReadNextString(byte[] data, ref int offset)
		{
			return eekRPfKlg(data, ref offset);
		}

		internal static string ReadString(byte[] data, ref int offset)
		{
			return eekRPfKlg(data, ref offset);
		}

		internal static string ReadString(byte[] data, int offset)
		{
			return eekRPfKlg(data, ref offset);
		}

		internal static string AIqQOnRO8(byte[] data, int offset)
		{
			return eekRPfKlg(data, ref offset);
		}

		/// <summary>
		/// Writes a wide string at offset as eekRPfKlg reads it (null is written as empty) and
		/// moves the offset past it.
		/// </summary>
		internal static void dvoIq65sW(byte[] data, ref int offset, string text)
		{
			if (text == null)
				text = "";
			Array.Copy(BitConverter.GetBytes(text.Length), 0, data, offset, 4);
			offset += 4;
			byte[] bytes = Encoding.Unicode.GetBytes(text);
			Array.Copy(bytes, 0, data, offset, bytes.Length);
			offset += bytes.Length;
		}

		internal static void WriteString(byte[] data, ref int offset, string text)
		{
			dvoIq65sW(data, ref offset, text);
		}

		/// <summary>
		/// Writes a wide string that may be missing: null as the count -1, which eekRPfKlg reads
		/// back as null, else as dvoIq65sW writes it.
		/// </summary>
		internal static void WriteNullableString(byte[] data, ref int offset, string text)
		{
			if (text != null)
			{
				dvoIq65sW(data, ref offset, text);
				return;
			}
			Array.Copy(BitConverter.GetBytes(-1), 0, data, offset, 4);
			offset += 4;
		}

		/// <summary>
		/// The bytes that a wide string takes: its four-byte count and two bytes a character.
		/// </summary>
		internal static int SizeOf(string text)
		{
			return 4 + (text == null ? 0 : text.Length * 2);
		}

		/// <summary>
		/// Reads a cell area of four 32-bit values: first row, last row, first column, last column.
		/// </summary>
		internal static CellArea BnoZQKGn4(byte[] data, int offset)
		{
			CellArea area = new CellArea();
			area.StartRow = BitConverter.ToInt32(data, offset);
			area.EndRow = BitConverter.ToInt32(data, offset + 4);
			area.StartColumn = BitConverter.ToInt32(data, offset + 8);
			area.EndColumn = BitConverter.ToInt32(data, offset + 12);
			return area;
		}

		/// <summary>
		/// Writes a cell area as BnoZQKGn4 reads it: 16 bytes at offset.
		/// </summary>
		internal static void gkT8AhiWT(CellArea area, byte[] data, int offset)
		{
			Array.Copy(BitConverter.GetBytes(area.StartRow), 0, data, offset, 4);
			Array.Copy(BitConverter.GetBytes(area.EndRow), 0, data, offset + 4, 4);
			Array.Copy(BitConverter.GetBytes(area.StartColumn), 0, data, offset + 8, 4);
			Array.Copy(BitConverter.GetBytes(area.EndColumn), 0, data, offset + 12, 4);
		}

		internal static void WriteCellArea(CellArea area, byte[] data, int offset)
		{
			gkT8AhiWT(area, data, offset);
		}

		/// <summary>
		/// Writes a list of cell areas: a four-byte count, then 16 bytes an area.
		/// </summary>
		internal static void WriteCellAreas(ArrayList areas, byte[] data, int offset)
		{
			Array.Copy(BitConverter.GetBytes(areas.Count), 0, data, offset, 4);
			offset += 4;
			foreach (CellArea area in areas)
			{
				gkT8AhiWT(area, data, offset);
				offset += 16;
			}
		}

		internal static void mMPl8pnSq(ArrayList areas, byte[] data, int offset)
		{
			WriteCellAreas(areas, data, offset);
		}
	}
}
