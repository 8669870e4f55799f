using System;
using System.Collections;

namespace ConditionalFormatHeaderRecords
{
	/// <summary>
	/// The header record of a group of conditional formats that has no older-style rule: the
	/// record's own type, the flag that a range follows, the range, the number of rules, the
	/// group's index (shifted left by one, with the recalculation flag in the low bit), the range
	/// that bounds the areas and the areas.
	/// </summary>
	internal class ConditionalFormatHeaderRecord : BiffRecordBase.BiffRecord
	{
		internal ConditionalFormatHeaderRecord()
		{
			Runtime3.Bootstrap.Initialize();
			SetRecordId(0x879);
		}

		internal void b1dN3ndks(Aspose.Cells.FormatConditionCollection conditions, int ruleCount, int index)
		{
			ArrayList areas = conditions.RmDlWmivR;
			int length = 26 + 8 * areas.Count;
			bzz = new byte[length];
			SetRecordLength((short)length);
			Array.Copy(BitConverter.GetBytes((ushort)0x879), 0, bzz, 0, 2);
			bzz[2] = 1;
			Array.Copy(BitConverter.GetBytes((ushort)ruleCount), 0, bzz, 12, 2);
			Array.Copy(BitConverter.GetBytes((ushort)((index << 1) | (conditions.NeedsRecalculation ? 1 : 0))), 0, bzz, 14, 2);
			ConditionalFormatGroupRecords.ConditionalFormatGroupRecord.WriteAreas(areas, bzz, 16, 24);
			Array.Copy(bzz, 16, bzz, 4, 8);
		}
	}
}
