using System;
using RecordFieldCoding;

namespace TableStyleWriting
{
	/// <summary>
	/// Writes the record of one table style.
	/// </summary>
	internal class TableStyleWriter : BinaryPartRecords.RecordBase
	{
		/// <summary>
		/// The begin record of a table style (510): two bytes of flags, whether it serves pivot
		/// tables (2) and tables (4), the count of its element records, then its name.
		/// </summary>
		internal TableStyleWriter(Aspose.Cells.Tables.TableStyle tableStyle)
		{
			RecordType = 510;
			byte[] data = new byte[6 + RecordFieldCodec.SizeOf(tableStyle.Name)];
			data[0] = (byte)((tableStyle.IsPivotStyle() ? 2 : 0) | (tableStyle.IsTableStyle() ? 4 : 0));
			Array.Copy(BitConverter.GetBytes(tableStyle.TableStyleElements.Count), 0, data, 2, 4);
			int offset = 6;
			RecordFieldCodec.dvoIq65sW(data, ref offset, tableStyle.Name);
			Data = data;
		}
	}
}
