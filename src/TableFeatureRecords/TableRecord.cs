using System;
using Aspose.Cells;
using Aspose.Cells.Tables;
using ContinueRecords;

namespace TableFeatureRecords
{
	/// <summary>
	/// The record of one table of a sheet: a shared feature record of the table kind (5) with the
	/// table's range, then the table's data (its source, id, header and totals row counts, next
	/// field id, flags, name) and one block per column (field id, data types, totals function,
	/// flags, name, caption and the blocks kept from reading). A table whose data was kept as
	/// read is written back unchanged.
	/// </summary>
	internal class TableRecord : BiffRecordBase.BiffRecord
	{
		internal TableRecord()
		{
			Runtime3.Bootstrap.Initialize();
			SetRecordId(0x872);
		}

		internal void I6OuiW0yj(int index, ListObject table)
		{
			if (table.ces != null)
			{
				bzz = table.ces;
				return;
			}
			ListColumnCollection columns = table.ListColumns;
			int length = 35 + 64 + ContinueRecord.GetStringSize(table.GetName()) + 2;
			for (int i = 0; i < columns.Count; i++)
			{
				length += GetColumnSize(table, columns[i]);
			}
			bzz = new byte[length];
			Array.Copy(BitConverter.GetBytes((ushort)0x872), 0, bzz, 0, 2);
			bzz[2] = 1;
			PutArea(4, table);
			bzz[12] = 5;
			Array.Copy(BitConverter.GetBytes((ushort)1), 0, bzz, 19, 2);
			Array.Copy(BitConverter.GetBytes(length - 35), 0, bzz, 21, 4);
			PutArea(27, table);
			int id = table.GetId() > 0 ? table.GetId() : index + 1;
			Array.Copy(BitConverter.GetBytes(id), 0, bzz, 39, 4);
			Array.Copy(BitConverter.GetBytes(table.GetHeaderRowCount()), 0, bzz, 43, 4);
			Array.Copy(BitConverter.GetBytes(table.GetTotalsRowCount()), 0, bzz, 47, 4);
			int nextField = columns.Count + 1;
			for (int i = 0; i < columns.Count; i++)
			{
				nextField = Math.Max(nextField, columns[i].FieldId + 1);
			}
			Array.Copy(BitConverter.GetBytes(nextField), 0, bzz, 51, 4);
			Array.Copy(BitConverter.GetBytes(64), 0, bzz, 55, 4);
			// The SharePoint list name and entry id are not written, so their flags are cleared;
			// the insert row, totals row, single cell, published and autofilter flags are taken
			// from the table.
			uint flags = table.GetFlags() & ~(0x2u | 0x8u | 0x40u | 0x200u | 0x4000u | 0x100000u | 0x1000000u);
			if (table.GetAutoFilter() != null)
			{
				flags |= 0x2u;
			}
			if (table.HasInsertRow())
			{
				flags |= 0x8u;
			}
			if (table.HasTotalsRow())
			{
				flags |= 0x40u;
			}
			if (table.IsSingleCell())
			{
				flags |= 0x200u;
			}
			if (table.IsPublished())
			{
				flags |= 0x1000000u;
			}
			Array.Copy(BitConverter.GetBytes(flags), 0, bzz, 63, 4);
			if (table.GetHashParameter() != null)
			{
				Array.Copy(table.GetHashParameter(), 0, bzz, 83, Math.Min(16, table.GetHashParameter().Length));
			}
			int offset = 99;
			ContinueRecord.PutString(bzz, ref offset, table.GetName());
			Array.Copy(BitConverter.GetBytes((ushort)columns.Count), 0, bzz, offset, 2);
			offset += 2;
			for (int i = 0; i < columns.Count; i++)
			{
				offset = PutColumn(table, columns[i], i, offset);
			}
		}

		private static int GetColumnSize(ListObject table, ListColumn column)
		{
			int size = 36 + ContinueRecord.GetStringSize(column.Name);
			if (!table.IsSingleCell())
			{
				size += ContinueRecord.GetStringSize(column.Name);
			}
			if (column.KEHb4f35h != null)
			{
				size += column.KEHb4f35h.Length;
			}
			if (column.B4rsHC2m0 != null)
			{
				size += column.B4rsHC2m0.Length;
			}
			if (column.GetTotalsRowLabel() != null)
			{
				size += ContinueRecord.GetStringSize(column.GetTotalsRowLabel());
			}
			return size;
		}

		private int PutColumn(ListObject table, ListColumn column, int index, int offset)
		{
			int fieldId = column.FieldId > 0 ? column.FieldId : index + 1;
			Array.Copy(BitConverter.GetBytes(fieldId), 0, bzz, offset, 4);
			Array.Copy(BitConverter.GetBytes(column.DataType), 0, bzz, offset + 4, 4);
			Array.Copy(BitConverter.GetBytes(column.XmlDataType), 0, bzz, offset + 8, 4);
			bzz[offset + 12] = (byte)column.TotalsCalculation;
			Array.Copy(BitConverter.GetBytes(-1), 0, bzz, offset + 20, 4);
			// Only the blocks written here keep their flags.
			uint flags = column.MRake5G1l & ~(0x1u | 0x4u | 0x8u | 0x80u | 0x400u);
			if (column.KEHb4f35h != null)
			{
				flags |= 0x8u;
			}
			if (column.B4rsHC2m0 != null)
			{
				flags |= 0x80u;
			}
			if (column.GetTotalsRowLabel() != null)
			{
				flags |= 0x400u;
			}
			Array.Copy(BitConverter.GetBytes(flags), 0, bzz, offset + 24, 4);
			Array.Copy(BitConverter.GetBytes(-1), 0, bzz, offset + 32, 4);
			offset += 36;
			ContinueRecord.PutString(bzz, ref offset, column.Name);
			if (!table.IsSingleCell())
			{
				ContinueRecord.PutString(bzz, ref offset, column.Name);
			}
			if (column.KEHb4f35h != null)
			{
				Array.Copy(column.KEHb4f35h, 0, bzz, offset, column.KEHb4f35h.Length);
				offset += column.KEHb4f35h.Length;
			}
			if (column.B4rsHC2m0 != null)
			{
				Array.Copy(column.B4rsHC2m0, 0, bzz, offset, column.B4rsHC2m0.Length);
				offset += column.B4rsHC2m0.Length;
			}
			if (column.GetTotalsRowLabel() != null)
			{
				ContinueRecord.PutString(bzz, ref offset, column.GetTotalsRowLabel());
			}
			return offset;
		}

		private void PutArea(int offset, ListObject table)
		{
			Array.Copy(BitConverter.GetBytes((ushort)table.StartRow), 0, bzz, offset, 2);
			Array.Copy(BitConverter.GetBytes((ushort)table.EndRow), 0, bzz, offset + 2, 2);
			Array.Copy(BitConverter.GetBytes((ushort)table.StartColumn), 0, bzz, offset + 4, 2);
			Array.Copy(BitConverter.GetBytes((ushort)table.EndColumn), 0, bzz, offset + 6, 2);
		}

		/// <summary>
		/// Writes the record; data past the 8224 bytes a record holds goes on in continuation
		/// records, each led by its own type and 10 zero bytes.
		/// </summary>
		internal void nCWgOF89p(BiffStreams.LittleEndianWriter writer)
		{
			int count = Math.Min(8224, bzz.Length);
			writer.WriteInt16(GetRecordId());
			writer.WriteInt16FromInt(count);
			writer.WriteBytesSegment(bzz, 0, count);
			int offset = count;
			while (offset < bzz.Length)
			{
				count = Math.Min(8224 - 12, bzz.Length - offset);
				writer.WriteInt16FromInt(0x875);
				writer.WriteInt16FromInt(12 + count);
				writer.WriteInt16FromInt(0x875);
				writer.WriteBytes(new byte[10], 10);
				writer.WriteBytesSegment(bzz, offset, count);
				offset += count;
			}
		}
	}
}
