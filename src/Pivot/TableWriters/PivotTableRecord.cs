/*
 * Lays out one fixed-size record of type 176 that describes a pivot table: its ranges, cache
 * index, data field placement, field and item counts, flags and two names. BuildRecord runs from
 * the constructor and sizes the buffer as 44 fixed bytes plus the encoded name and data caption.
 * It writes each field at consecutive offsets and passes the first 8-byte cell range to
 * WriteCellArea.
 */
using Aspose.Cells.Charts;
using Aspose.Cells.Pivot;
using Aspose.Cells;
using System.Data;
using Aspose.Cells.Drawing;
using System;

namespace Pivot.TableWriters
{
	/// <summary>
	/// PivotView record
	/// </summary>
	internal class PivotTableRecord :BiffRecordBase.BiffRecord
	{

		/// <summary>
		/// Source of every value written; BuildRecord reads it when the constructor runs.
		/// </summary>
		private PivotViewInfo viewInfo;

		internal PivotTableRecord(PivotViewInfo pvi)
		{
			//Set record type
			this.SetRecordType(176);
			viewInfo = pvi;
			BuildRecord();
		}


		/// <summary>
		/// Write Rectangle
		/// </summary>
		/// <param name="data">Write data</param>
		/// <param name="offset">Write start location</param>
		/// <param name="a">Cell area</param>
		/// <returns>Number of bytes written</returns>
		internal int WriteCellArea(Byte[] data, int offset, CellArea a)
		{
			//Row
			Array.Copy(BitConverter.GetBytes((UInt16)a.StartRow), 0, data, offset, 2);
			Array.Copy(BitConverter.GetBytes((UInt16)a.EndRow), 0, data, offset + 2, 2);

			//Cell
			Array.Copy(BitConverter.GetBytes((UInt16)a.StartColumn), 0, data, offset + 4, 2);
			if (a.EndColumn > 255)
				Array.Copy(BitConverter.GetBytes((UInt16)255), 0, data, offset + 6, 2);
			else
				Array.Copy(BitConverter.GetBytes((UInt16)a.EndColumn), 0, data, offset + 6, 2);

			return 8;
		}
        #region IWriteAvaliable Members

        internal void BuildRecord()
        {
            this.SetSize((Int16)(44 + NumericTextParsing.NumericText.GetByteCount(viewInfo.Name) + NumericTextParsing.NumericText.GetByteCount(viewInfo.DataCaption)));
			Data = new byte[GetSize()];
            int uOffset = 0;

			Aspose.Cells.Pivot.PivotTable pivotView = viewInfo.Table;

			
			//Rectangle
			WriteCellArea(Data, uOffset, pivotView.TableRange1);
			uOffset += 8;

			//Table of the columns in the range of cells.
			CellArea ca = pivotView.ColumnRange;
			// Bytes 8 to 13 hold the first header row, one past the column range's end row, and
			// the column range's start column.
			int endRow = ca.EndRow + 1;
			if (viewInfo.DataFields.Count > 0 && viewInfo.RowFields.Count > 0 && viewInfo.ColumnFields.Count == 0)
				endRow = ca.EndRow + 1;

			//Table of the columns in the range of cells.
			Array.Copy(BitConverter.GetBytes((UInt16)pivotView.FirstHeaderRow), 0, Data, uOffset, 2);
			Array.Copy(BitConverter.GetBytes((UInt16)endRow), 0, Data, uOffset + 2, 2);
			Array.Copy(BitConverter.GetBytes((UInt16)ca.StartColumn), 0, Data, uOffset + 4, 2);
			uOffset += 6;


			// Without a cache, the index slot keeps its zero fill.
			if (pivotView.Cache != null)
				Array.Copy(BitConverter.GetBytes((Int16)pivotView.Cache.GetIndex()), 0, Data, uOffset, 2);
			Array.Copy(BitConverter.GetBytes((Int16)0), 0, Data, uOffset + 2, 2);
			uOffset += 4;


			// Bytes 18 to 21 give the axis that holds the data field (1 rows, 2 columns) and its
			// position there. The position is 65535 when the data field is last on its axis or
			// there are fewer than two data fields.
			if (viewInfo.DataFields.Count < 2)
			{
				Array.Copy(BitConverter.GetBytes((Int16)0x1), 0, Data, uOffset, 2);
				Array.Copy(BitConverter.GetBytes((UInt16)65535), 0, Data, uOffset + 2, 2);
			}
			else
			{
				PivotField df = pivotView.DataField;

				//Find the sum as the position of dimension.
				int dfIndex = df.Position;

				// If the data field is on neither axis, the axis slot stays zero and its Position
				// is written unchanged.
				switch (df.FieldType)
				{
					case PivotFieldType.Row:
						Array.Copy(BitConverter.GetBytes((Int16)0x1), 0, Data, uOffset, 2);
						// Example: with 3 row fields, a data field at position 2 is last and is
						// stored as 65535, while position 0 is stored as 0.
						if (dfIndex == pivotView.RowFields.Count - 1)
							dfIndex = -1;
						break;
					case PivotFieldType.Column:
						Array.Copy(BitConverter.GetBytes((Int16)0x2), 0, Data, uOffset, 2);
						if (dfIndex == pivotView.ColumnFields.Count - 1)
							dfIndex = -1;
						break;
				}//switch

				if (dfIndex == -1)
					Array.Copy(BitConverter.GetBytes((UInt16)65535), 0, Data, uOffset + 2, 2);
				else
					Array.Copy(BitConverter.GetBytes((UInt16)dfIndex), 0, Data, uOffset + 2, 2);
			}
			uOffset += 4;


			//Table group fields.
			int iGroupFields = viewInfo.Fields.Count;
			Array.Copy(BitConverter.GetBytes((Int16)iGroupFields), 0, Data, uOffset, 2);
			uOffset += 2;

			//Columns, rows.
			iGroupFields = viewInfo.RowFields.Count;
			Array.Copy(BitConverter.GetBytes((Int16)iGroupFields), 0, Data, uOffset, 2);
			iGroupFields = viewInfo.ColumnFields.Count;
			Array.Copy(BitConverter.GetBytes((Int16)iGroupFields), 0, Data, uOffset + 2, 2);
			iGroupFields = viewInfo.PageFields.Count;
			Array.Copy(BitConverter.GetBytes((Int16)iGroupFields), 0, Data, uOffset + 4, 2);

			iGroupFields = viewInfo.DataFields.Count;
			Array.Copy(BitConverter.GetBytes((Int16)iGroupFields), 0, Data, uOffset + 6, 2);
			uOffset += 8;

			//Line and column of the number of data elements.
			int[] iItemcount = new int[2] { pivotView.GetRowItemCount(), pivotView.GetColumnItemCount() };
			// Zero item counts are raised to 1, so each axis reports at least one item.
			iItemcount[0] = iItemcount[0] == 0 ? 1 : iItemcount[0];
			iItemcount[1] = iItemcount[1] == 0 ? 1 : iItemcount[1];
			Array.Copy(BitConverter.GetBytes((Int16)iItemcount[0]), 0, Data, uOffset, 2);
			Array.Copy(BitConverter.GetBytes((Int16)iItemcount[1]), 0, Data, uOffset + 2, 2);
			uOffset += 4;


			Array.Copy(BitConverter.GetBytes(viewInfo.Flags), 0, Data, uOffset, 2);
			uOffset += 2;

			Array.Copy(BitConverter.GetBytes(viewInfo.AutoFormat), 0, Data, uOffset, 2);
			uOffset += 2;

			// The length slots hold character counts, while the buffer size reserved encoded byte
			// counts. Both strings follow directly from offset 44.
			iGroupFields = viewInfo.Name.Length;
			Array.Copy(BitConverter.GetBytes((Int16)iGroupFields), 0, Data, uOffset, 2);
			uOffset += 2;

			iGroupFields = viewInfo.DataCaption.Length;
			Array.Copy(BitConverter.GetBytes((Int16)iGroupFields), 0, Data, uOffset, 2);
			uOffset += 2;

			//Write data
			uOffset += TextCodec.ByteStringDecoder.WriteString(Data, uOffset, viewInfo.Name);
			uOffset += TextCodec.ByteStringDecoder.WriteString(Data, uOffset, viewInfo.DataCaption);
		}

        #endregion
    }
}
