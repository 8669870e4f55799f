using System;
using RecordFieldCoding;

namespace TableColumnWriting
{
	/// <summary>
	/// Writes the record of one table column.
	/// </summary>
	internal class TableColumnWriter : BinaryPartRecords.RecordBase
	{
		/// <summary>
		/// The begin record of a table column (347), as the table reader takes it back: the field
		/// id, the totals function (its code as the reader maps it), the header, data and totals
		/// formatting ids, the query table field id, then the unique name, the caption (the
		/// column's name), the totals row label and three cell style names (none).
		/// </summary>
		internal TableColumnWriter(Aspose.Cells.Tables.ListColumn listColumn)
		{
			RecordType = 347;
			string uniqueName = listColumn.GetUniqueName();
			string caption = listColumn.Name;
			string totalsLabel = listColumn.GetTotalsRowLabel();
			byte[] data = new byte[24 + RecordFieldCodec.SizeOf(uniqueName) + RecordFieldCodec.SizeOf(caption) + RecordFieldCodec.SizeOf(totalsLabel) + 12];
			int function = 0;
			while (function < 9 && BinaryRecordEnumConversion.EnumConverter.p4aFNtmkW(function) != listColumn.TotalsCalculation)
			{
				function++;
			}
			Array.Copy(BitConverter.GetBytes(listColumn.FieldId), 0, data, 0, 4);
			Array.Copy(BitConverter.GetBytes(function), 0, data, 4, 4);
			for (int i = 0; i < 3; i++)
			{
				Array.Copy(BitConverter.GetBytes(listColumn.DxfIds[i]), 0, data, 8 + i * 4, 4);
			}
			Array.Copy(BitConverter.GetBytes(listColumn.GetQueryTableFieldId()), 0, data, 20, 4);
			int offset = 24;
			RecordFieldCodec.WriteNullableString(data, ref offset, uniqueName);
			RecordFieldCodec.WriteNullableString(data, ref offset, caption);
			RecordFieldCodec.WriteNullableString(data, ref offset, totalsLabel);
			for (int i = 0; i < 3; i++)
			{
				RecordFieldCodec.WriteNullableString(data, ref offset, null);
			}
			Data = data;
		}
	}
}
