using System;
using System.Collections;

namespace ConditionalFormatGroupRecords
{
	/// <summary>
	/// The header record of a group of conditional formats with older-style rules: the number of
	/// rules that follow, the group's index (shifted left by one, with the flag that it must be
	/// recalculated in the low bit), the range that bounds its areas and the areas.
	/// </summary>
	internal class ConditionalFormatGroupRecord : BiffRecordBase.BiffRecord
	{
		internal ConditionalFormatGroupRecord()
		{
			Runtime3.Bootstrap.Initialize();
			SetRecordId(0x1B0);
		}

		internal void b1dN3ndks(Aspose.Cells.FormatConditionCollection conditions, int ruleCount, int index)
		{
			ArrayList areas = conditions.RmDlWmivR;
			int length = 14 + 8 * areas.Count;
			bzz = new byte[length];
			SetRecordLength((short)length);
			Array.Copy(BitConverter.GetBytes((ushort)ruleCount), 0, bzz, 0, 2);
			Array.Copy(BitConverter.GetBytes((ushort)((index << 1) | (conditions.NeedsRecalculation ? 1 : 0))), 0, bzz, 2, 2);
			WriteAreas(areas, bzz, 4, 12);
		}

		/// <summary>
		/// Writes the bounding range of the areas at boundOffset and their count and the areas at
		/// listOffset, each as first row, last row, first column and last column.
		/// </summary>
		internal static void WriteAreas(ArrayList areas, byte[] data, int boundOffset, int listOffset)
		{
			int firstRow = int.MaxValue, lastRow = 0, firstColumn = int.MaxValue, lastColumn = 0;
			Array.Copy(BitConverter.GetBytes((ushort)areas.Count), 0, data, listOffset, 2);
			int offset = listOffset + 2;
			foreach (Aspose.Cells.CellArea area in areas)
			{
				firstRow = Math.Min(firstRow, area.StartRow);
				lastRow = Math.Max(lastRow, area.EndRow);
				firstColumn = Math.Min(firstColumn, area.StartColumn);
				lastColumn = Math.Max(lastColumn, area.EndColumn);
				PutArea(data, offset, area.StartRow, area.EndRow, area.StartColumn, area.EndColumn);
				offset += 8;
			}
			if (areas.Count > 0)
			{
				PutArea(data, boundOffset, firstRow, lastRow, firstColumn, lastColumn);
			}
		}

		private static void PutArea(byte[] data, int offset, int firstRow, int lastRow, int firstColumn, int lastColumn)
		{
			Array.Copy(BitConverter.GetBytes((ushort)firstRow), 0, data, offset, 2);
			Array.Copy(BitConverter.GetBytes((ushort)lastRow), 0, data, offset + 2, 2);
			Array.Copy(BitConverter.GetBytes((ushort)firstColumn), 0, data, offset + 4, 2);
			Array.Copy(BitConverter.GetBytes((ushort)lastColumn), 0, data, offset + 6, 2);
		}
	}
}
