using System;
using Aspose.Cells;

namespace ConditionalFormatRuleRecords
{
	/// <summary>
	/// The extended record of one conditional format rule. For an older-style rule it holds what
	/// that record cannot: the rule's group and index, its operator and kind, its priority, its
	/// active and stop-if-true flags, the rest of its format and the options of its kind. For a
	/// newer-style rule it only names the group, and the rule's own record follows it.
	/// </summary>
	internal class ConditionalFormatCellRecord : BiffRecordBase.BiffRecord
	{
		internal ConditionalFormatCellRecord()
		{
			Runtime3.Bootstrap.Initialize();
			SetRecordId(0x87B);
		}

		internal void dZdN7yU7F(ConditionalFormatEntries.ConditionalFormatEntry entry)
		{
			FormatCondition condition = entry.Condition;
			bool hasFormat = entry.Extension != null || entry.Styles != null;
			int length = 26 + (hasFormat ? entry.GetStyleLength() : 0) + 17;
			bzz = new byte[length];
			SetRecordLength((short)length);
			Array.Copy(BitConverter.GetBytes((ushort)0x87B), 0, bzz, 0, 2);
			Array.Copy(BitConverter.GetBytes((ushort)entry.AiHoroWuP), 0, bzz, 16, 2);
			Array.Copy(BitConverter.GetBytes((ushort)entry.GetRuleIndex()), 0, bzz, 18, 2);
			bzz[20] = ExpressionRuleRecords.CellValueRuleWriter.OperatorCode(
				condition.Type == FormatConditionType.CellValue ? condition.Operator : OperatorType.None);
			bzz[21] = (byte)ConditionalFormatRecords.ConditionalFormatWriter.GetRuleTypeCode(condition);
			Array.Copy(BitConverter.GetBytes((ushort)condition.Priority), 0, bzz, 22, 2);
			bzz[24] = (byte)(condition.StopIfTrue ? 3 : 1);
			int offset = 26;
			if (hasFormat)
			{
				bzz[25] = 1;
				offset = ConditionalFormatRecords.ConditionalFormatWriter.WriteFormulas(entry.Extension, entry.Styles, bzz, offset);
			}
			ConditionalFormatRecords.ConditionalFormatWriter.WriteRuleOptions(condition, bzz, offset);
		}

		/// <summary>
		/// The record of a newer-style rule: it names the rule's group; the rule's record follows.
		/// </summary>
		internal void v3kZoDqdT(int groupIndex)
		{
			bzz = new byte[18];
			SetRecordLength(18);
			Array.Copy(BitConverter.GetBytes((ushort)0x87B), 0, bzz, 0, 2);
			bzz[12] = 1;
			Array.Copy(BitConverter.GetBytes((ushort)groupIndex), 0, bzz, 16, 2);
		}
	}
}
