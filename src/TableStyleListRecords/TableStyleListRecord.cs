using System;
using RecordFieldCoding;

namespace TableStyleListRecords
{
	/// <summary>
	/// Writes the list of table styles.
	/// </summary>
	internal class TableStyleListRecord : BinaryPartRecords.RecordBase
	{
		/// <summary>
		/// The begin record of the table styles (508): their count, then the names of the default
		/// table style and the default pivot table style (empty where none is set).
		/// </summary>
		internal TableStyleListRecord(Aspose.Cells.Tables.TableStyleCollection styles)
		{
			RecordType = 508;
			string tableStyle = styles.GetDefaultTableStyle();
			string pivotStyle = styles.GetDefaultPivotStyle();
			byte[] data = new byte[4 + RecordFieldCodec.SizeOf(tableStyle) + RecordFieldCodec.SizeOf(pivotStyle)];
			Array.Copy(BitConverter.GetBytes(styles.Count), 0, data, 0, 4);
			int offset = 4;
			RecordFieldCodec.dvoIq65sW(data, ref offset, tableStyle);
			RecordFieldCodec.dvoIq65sW(data, ref offset, pivotStyle);
			Data = data;
		}
	}
}
