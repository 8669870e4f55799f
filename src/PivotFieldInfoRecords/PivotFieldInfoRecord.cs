/*
 * Writes record 177 for one pivot field when FeatureFlags.iew(17416) returns false: eight bytes of
 * axis, subtotal count, subtotal flags and item count, then the field name or a 0xFFFF marker.
 */
using System;

using Runtime3;
using BiffRecordBase;
using TextCodec;
using Aspose.Cells.Pivot;
using NumericTextParsing;
using Resources2;
using PivotFieldRecordData;

namespace PivotFieldInfoRecords
{
	internal class PivotFieldInfoRecord : BiffRecord
	{
		internal PivotFieldInfoRecord()
		{
			Bootstrap.Initialize();
			SetRecordId(177);
		}

		internal void Build(PivotFieldData a)
		{
			if (!FeatureFlags.iew(17416))
			{
				PivotField field = a.Field;
				SetRecordLength((short)(10 + NumericText.xTttZGEnk(a.Name)));
				base.bzz = new byte[GetRecordLength()];
				int num = field.Items?.Count ?? 0;
				int num2 = 0;
				short value = a.CountSubtotals();
				ushort value2 = (ushort)field.Axis;
				// Value 8 is ORed onto the axis when the field also serves as a data field.
				if (field.IsAlsoDataField())
				{
					value2 |= 8;
				}
				Array.Copy(BitConverter.GetBytes(value2), 0, base.bzz, num2, 2);
				Array.Copy(BitConverter.GetBytes(value), 0, base.bzz, num2 + 2, 2);
				Array.Copy(BitConverter.GetBytes(a.Subtotals), 0, base.bzz, num2 + 4, 2);
				// Items plus subtotals, so 5 items with 2 subtotals store 7; a field without items
				// stores 0 whatever its subtotals.
				Array.Copy(BitConverter.GetBytes((num == 0) ? 0 : (num + value)), 0, base.bzz, num2 + 6, 2);
				num2 += 8;
				if (a.Name == null)
				{
					base.bzz[num2++] = byte.MaxValue;
					base.bzz[num2++] = byte.MaxValue;
				}
				else
				{
					Array.Copy(BitConverter.GetBytes((short)a.Name.Length), 0, base.bzz, num2, 2);
					num2 += 2;
					num2 += ByteStringDecoder.WriteFlaggedChars(base.bzz, num2, a.Name);
				}
			}
		}
	}
}
