using System;
using Aspose.Cells;
using SortCriterionKinds;

namespace SortKeyRecords
{
	/// <summary>
	/// The record of one sort key of a sheet's autofilter, a continuation of the sort state
	/// record: the record's own type, the flag that a range follows, the key's range, then the
	/// key: descending (bit 0) and what it sorts on (bits 1 to 4: value, cell colour, font colour,
	/// icon), its range, the colour's format or the icon, and the custom list (none).
	/// </summary>
	internal class SortKeyRecord : BiffRecordBase.BiffRecord
	{
		internal SortKeyRecord()
		{
			Runtime3.Bootstrap.Initialize();
			SetRecordId(0x87F);
		}

		internal void dZdN7yU7F(Sorting.SortCriterion criterion, CellArea area)
		{
			CriterionKind kind = criterion.GetCriterionKind();
			byte[] format = null;
			if ((kind == CriterionKind.CellColor || kind == CriterionKind.FontColor) && criterion.GetStyle() != null)
			{
				ConditionalRuleExtensions.RuleExtension extension = new ConditionalRuleExtensions.RuleExtension(criterion.GetStyle());
				format = new byte[extension.GetLength()];
				Array.Copy(extension.GetData(), 0, format, 0, format.Length);
			}
			int length = 12 + 10;
			if (kind == CriterionKind.CellColor || kind == CriterionKind.FontColor)
			{
				length += 4 + (format == null ? 0 : format.Length);
			}
			else if (kind == CriterionKind.CellIcon)
			{
				length += 8;
			}
			length += 4;
			bzz = new byte[length];
			SetRecordLength((short)length);
			Array.Copy(BitConverter.GetBytes((ushort)0x87F), 0, bzz, 0, 2);
			bzz[2] = 1;
			PutArea(4, area);
			int flags = (int)kind << 1;
			if (criterion.GetSortOrder() == SortOrder.Descending)
			{
				flags |= 1;
			}
			Array.Copy(BitConverter.GetBytes((ushort)flags), 0, bzz, 12, 2);
			PutArea(14, area);
			int offset = 22;
			if (kind == CriterionKind.CellColor || kind == CriterionKind.FontColor)
			{
				if (format != null)
				{
					Array.Copy(BitConverter.GetBytes(format.Length), 0, bzz, offset, 4);
					Array.Copy(format, 0, bzz, offset + 4, format.Length);
					offset += format.Length;
				}
				offset += 4;
			}
			else if (kind == CriterionKind.CellIcon)
			{
				Array.Copy(BitConverter.GetBytes((int)ErrorValues.AlignmentConverter.GetIconSetCode(criterion.GetIconSetType())), 0, bzz, offset, 4);
				Array.Copy(BitConverter.GetBytes(criterion.GetIconIndex()), 0, bzz, offset + 4, 4);
				offset += 8;
			}
		}

		private void PutArea(int offset, CellArea area)
		{
			Array.Copy(BitConverter.GetBytes((ushort)area.StartRow), 0, bzz, offset, 2);
			Array.Copy(BitConverter.GetBytes((ushort)area.EndRow), 0, bzz, offset + 2, 2);
			Array.Copy(BitConverter.GetBytes((ushort)area.StartColumn), 0, bzz, offset + 4, 2);
			Array.Copy(BitConverter.GetBytes((ushort)area.EndColumn), 0, bzz, offset + 6, 2);
		}
	}
}
