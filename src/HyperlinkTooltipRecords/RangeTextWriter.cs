/*
 * Builds a record payload that holds a cell range and a UTF-16 text, sized from the text.
 */
using System;
using BiffRecordBase;

namespace HyperlinkTooltipRecords
{
	/// <summary>
	/// Record holding a text for a range of cells.
	/// </summary>
	internal class RangeTextWriter : BiffRecord
	{
		internal RangeTextWriter()
		{
			Init(2048);
		}

		internal void WriteTextRecord(Aspose.Cells.CellArea ca, string str)
		{
			byte[] bytes = System.Text.Encoding.Unicode.GetBytes(str);
			
			// The length is 10 header bytes, then the text, then two zero bytes: "Hi" gives
			// 10+4+2=16.
			SetLength((short)(bytes.Length+12));
				
			data = new Byte[GetLength()];
			
			data[1] = 0x08;

			System.Array.Copy(System.BitConverter.GetBytes((ushort)ca.StartRow), 0, data, 2, 2);
			System.Array.Copy(System.BitConverter.GetBytes((ushort)ca.EndRow), 0, data, 4, 2);
			// Columns keep only their low byte.
			data[6] = (byte)ca.StartColumn;
			data[8] = (byte)ca.EndColumn;
						
			System.Array.Copy(bytes, 0, data, 10, bytes.Length);
		}
	}
}
