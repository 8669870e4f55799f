using System;
using Aspose.Cells;

namespace FilterItemRecords
{
	/// <summary>
	/// One item of a filter column as the binary workbook record writes it: a continuation record
	/// (0x087F) after the column's filter record, whose header names the record and the filter's
	/// range, followed by one value, the blank match or one date group.
	/// </summary>
	internal class FilterItemRecord : BiffRecordBase.BiffRecord
	{
		internal FilterItemRecord()
		{
			SetRecordId(2175);
		}

		/// <summary>
		/// Writes the 12-byte header into a body of that many bytes more and returns where the
		/// item starts.
		/// </summary>
		private int WriteHeader(FilterColumn a, int itemLength)
		{
			SetRecordLength((short)(12 + itemLength));
			bzz = new byte[12 + itemLength];
			Array.Copy(BitConverter.GetBytes((ushort)2175), 0, bzz, 0, 2);
			bzz[2] = 1;
			CellArea cellArea = a.method_4().GetAutoFilter().method_7();
			Array.Copy(BitConverter.GetBytes(cellArea.StartRow), 0, bzz, 4, 2);
			Array.Copy(BitConverter.GetBytes(cellArea.EndRow), 0, bzz, 6, 2);
			Array.Copy(BitConverter.GetBytes(cellArea.StartColumn), 0, bzz, 8, 2);
			Array.Copy(BitConverter.GetBytes(cellArea.EndColumn), 0, bzz, 10, 2);
			return 12;
		}

		/// <summary>
		/// A value that the column shows: a condition "equal to" with the value's text, its
		/// length (at most 255) and its characters, one byte each when all fit, else two.
		/// </summary>
		internal void WriteValue(FilterColumn a, object value)
		{
			string text = value == null ? "" : value.ToString();
			if (text.Length > 255)
			{
				text = text.Substring(0, 255);
			}
			bool wide = false;
			foreach (char c in text)
			{
				if (c > 0xFF)
				{
					wide = true;
					break;
				}
			}
			int offset = WriteHeader(a, 10 + 1 + text.Length * (wide ? 2 : 1));
			bzz[offset] = 6;
			bzz[offset + 1] = 2;
			bzz[offset + 6] = (byte)text.Length;
			bzz[offset + 7] = 1;
			offset += 10;
			bzz[offset++] = (byte)(wide ? 1 : 0);
			foreach (char c in text)
			{
				bzz[offset++] = (byte)c;
				if (wide)
				{
					bzz[offset++] = (byte)(c >> 8);
				}
			}
		}

		/// <summary>
		/// The blank cells: a condition "equal to blanks".
		/// </summary>
		internal void WriteBlanks(FilterColumn a)
		{
			int offset = WriteHeader(a, 10);
			bzz[offset] = 0x0C;
			bzz[offset + 1] = 2;
		}

		/// <summary>
		/// A date group: year, month, day, hour, minute and second, then the grouping code.
		/// </summary>
		internal void WriteDateGroup(FilterColumn a, DateTimeGroupItem item)
		{
			int offset = WriteHeader(a, 24);
			Array.Copy(BitConverter.GetBytes((ushort)item.Year), 0, bzz, offset, 2);
			Array.Copy(BitConverter.GetBytes((ushort)item.Month), 0, bzz, offset + 2, 2);
			Array.Copy(BitConverter.GetBytes(item.Day), 0, bzz, offset + 4, 4);
			Array.Copy(BitConverter.GetBytes((ushort)item.Hour), 0, bzz, offset + 8, 2);
			Array.Copy(BitConverter.GetBytes((ushort)item.Minute), 0, bzz, offset + 10, 2);
			Array.Copy(BitConverter.GetBytes((ushort)item.Second), 0, bzz, offset + 12, 2);
			Array.Copy(BitConverter.GetBytes(BinaryRecordEnumConversion.EnumConverter.ToDateGroupingCode(item.DateTimeGroupingType)), 0, bzz, offset + 20, 4);
		}
	}
}
