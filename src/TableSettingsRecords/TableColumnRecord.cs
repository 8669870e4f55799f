using System;
using Aspose.Cells;
using Aspose.Cells.Tables;
using ContinueRecords;

namespace TableSettingsRecords
{
	/// <summary>
	/// A record of a table's settings of one kind, after the record's own type, 10 zero bytes, the
	/// kind and the table's id: the formats of the header, data and totals rows (kind 0), the
	/// table style and its options (kind 1), or the display name and comment (kind 2).
	/// </summary>
	internal class TableColumnRecord : BiffRecordBase.BiffRecord
	{
		internal TableColumnRecord()
		{
			Runtime3.Bootstrap.Initialize();
			SetRecordId(0x877);
		}

		private void Start(int length, int kind, ListObject table)
		{
			bzz = new byte[length];
			SetRecordLength((short)length);
			Array.Copy(BitConverter.GetBytes((ushort)0x877), 0, bzz, 0, 2);
			Array.Copy(BitConverter.GetBytes((ushort)kind), 0, bzz, 12, 2);
			Array.Copy(BitConverter.GetBytes(table.GetId()), 0, bzz, 14, 4);
		}

		/// <summary>
		/// The formats of the header, data and totals rows: each format's size and named style
		/// (none), the sizes of the three border formats (none), then the formats.
		/// </summary>
		internal void KajZ6me8u(ListObject table)
		{
			byte[][] formats = new byte[][]
			{
				GetFormat(table.GetHeaderRowStyle()),
				GetFormat(table.GetDataStyle()),
				GetFormat(table.GetTotalsRowStyle())
			};
			int length = 54;
			for (int i = 0; i < formats.Length; i++)
			{
				length += formats[i].Length;
			}
			Start(length, 0, table);
			int offset = 54;
			for (int i = 0; i < formats.Length; i++)
			{
				Array.Copy(BitConverter.GetBytes(formats[i].Length), 0, bzz, 18 + 8 * i, 4);
				Array.Copy(BitConverter.GetBytes(-1), 0, bzz, 22 + 8 * i, 4);
				Array.Copy(formats[i], 0, bzz, offset, formats[i].Length);
				offset += formats[i].Length;
			}
		}

		private static byte[] GetFormat(Style style)
		{
			ConditionalRuleExtensions.RuleExtension extension = new ConditionalRuleExtensions.RuleExtension(style);
			byte[] format = new byte[extension.GetLength()];
			Array.Copy(extension.GetData(), 0, format, 0, format.Length);
			return format;
		}

		/// <summary>
		/// The table style: the first column, last column, row stripes and column stripes options,
		/// the flag of the default style when none is named, then the style's name.
		/// </summary>
		internal void RinRDDIue(ListObject table)
		{
			Start(20 + ContinueRecord.GetStringSize(table.TableStyleName), 1, table);
			int flags = 0;
			if (table.ShowTableStyleFirstColumn)
			{
				flags |= 1;
			}
			if (table.ShowTableStyleLastColumn)
			{
				flags |= 2;
			}
			if (table.ShowTableStyleRowStripes)
			{
				flags |= 4;
			}
			if (table.ShowTableStyleColumnStripes)
			{
				flags |= 8;
			}
			if (table.TableStyleName == null)
			{
				flags |= 0x40;
			}
			Array.Copy(BitConverter.GetBytes((ushort)flags), 0, bzz, 18, 2);
			int offset = 20;
			ContinueRecord.PutString(bzz, ref offset, table.TableStyleName);
		}

		/// <summary>
		/// The table's display name and its comment.
		/// </summary>
		internal void I6OuiW0yj(ListObject table)
		{
			Start(18 + ContinueRecord.GetStringSize(table.DisplayName) + ContinueRecord.GetStringSize(table.GetComment()), 2, table);
			int offset = 18;
			ContinueRecord.PutString(bzz, ref offset, table.DisplayName);
			ContinueRecord.PutString(bzz, ref offset, table.GetComment());
		}
	}
}
