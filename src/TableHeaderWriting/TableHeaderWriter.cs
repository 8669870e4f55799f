using System;
using RecordFieldCoding;

namespace TableHeaderWriting
{
	/// <summary>
	/// Writes the header record of a table.
	/// </summary>
	internal class TableHeaderWriter : BinaryPartRecords.RecordBase
	{
		/// <summary>
		/// The begin record of a table (343), as the table reader takes it back: the table's cells
		/// (first and last row, first and last column), its source kind, id, header and totals row
		/// counts, flags (1 totals row shown, 2 single cell, 8 insert row, 0x10 published), the
		/// six formatting ids, the connection id, then its name, display name and comment and
		/// three cell style names (none).
		/// </summary>
		internal TableHeaderWriter(Aspose.Cells.Tables.ListObject listObject)
		{
			RecordType = 343;
			string name = listObject.GetName();
			string displayName = listObject.DisplayName ?? "";
			string comment = listObject.GetComment();
			byte[] data = new byte[64 + RecordFieldCodec.SizeOf(name) + RecordFieldCodec.SizeOf(displayName) + RecordFieldCodec.SizeOf(comment) + 12];
			Aspose.Cells.CellArea area = new Aspose.Cells.CellArea();
			area.StartRow = listObject.StartRow;
			area.EndRow = listObject.EndRow;
			area.StartColumn = listObject.StartColumn;
			area.EndColumn = listObject.EndColumn;
			RecordFieldCodec.gkT8AhiWT(area, data, 0);
			Array.Copy(BitConverter.GetBytes((int)listObject.GetSourceKind()), 0, data, 16, 4);
			Array.Copy(BitConverter.GetBytes(listObject.GetId()), 0, data, 20, 4);
			Array.Copy(BitConverter.GetBytes(listObject.GetHeaderRowCount()), 0, data, 24, 4);
			Array.Copy(BitConverter.GetBytes(listObject.GetTotalsRowCount()), 0, data, 28, 4);
			data[32] = (byte)((listObject.HasTotalsRow() ? 1 : 0) | (listObject.IsSingleCell() ? 2 : 0) | (listObject.HasInsertRow() ? 8 : 0) | (listObject.IsPublished() ? 0x10 : 0));
			for (int i = 0; i < 6; i++)
			{
				Array.Copy(BitConverter.GetBytes(listObject.DxfIds[i]), 0, data, 36 + i * 4, 4);
			}
			Array.Copy(BitConverter.GetBytes(listObject.GetConnectionId()), 0, data, 60, 4);
			int offset = 64;
			RecordFieldCodec.WriteNullableString(data, ref offset, name);
			RecordFieldCodec.dvoIq65sW(data, ref offset, displayName);
			RecordFieldCodec.WriteNullableString(data, ref offset, comment);
			for (int i = 0; i < 3; i++)
			{
				RecordFieldCodec.WriteNullableString(data, ref offset, null);
			}
			Data = data;
		}
	}
}
