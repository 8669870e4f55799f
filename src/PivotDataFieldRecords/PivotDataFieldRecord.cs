/*
 * Writes record 197 for a data field when FeatureFlags.iew(17432) returns true: Build sizes the
 * body, then fills six two-byte fields followed by a name slot.
 */
using System;

using Runtime3;
using BiffRecordBase;
using TextCodec;
using NumericTextParsing;
using Resources2;
using PivotDataFieldSettings;

namespace PivotDataFieldRecords
{
	internal class PivotDataFieldRecord : BiffRecord
	{
		internal PivotDataFieldRecord()
		{
			Bootstrap.Initialize();
			SetRecordId(197);
		}

		internal void Build(DataFieldInfo a)
		{
			if (FeatureFlags.iew(17432))
			{
				// Twelve fixed bytes plus a two-byte name count make 14; the name's bytes are
				// added only when wQEwmYBBp is set.
				SetRecordLength((short)(14 + ((a.wQEwmYBBp == null) ? 0 : NumericText.xTttZGEnk(a.bhj()))));
				base.bzz = new byte[GetRecordLength()];
				int num = 0;
				Array.Copy(BitConverter.GetBytes((short)a.bhh.BaseIndex), 0, base.bzz, 0, 2);
				Array.Copy(BitConverter.GetBytes((short)a.UH3OGF7Nn), 0, base.bzz, 0 + 2, 2);
				Array.Copy(BitConverter.GetBytes((ushort)a.jlBlUujTK), 0, base.bzz, 0 + 4, 2);
				Array.Copy(BitConverter.GetBytes((short)a.chihnSfSD), 0, base.bzz, 0 + 6, 2);
				Array.Copy(BitConverter.GetBytes((short)a.OqXptaWdg), 0, base.bzz, 0 + 8, 2);
				Array.Copy(BitConverter.GetBytes(a.Yd9krBOKn), 0, base.bzz, 0 + 10, 2);
				num = 0 + 12;
				if (a.wQEwmYBBp == null)
				{
					// With no name the count slot holds 0xFFFF instead of a length, and no
					// characters follow.
					base.bzz[num++] = byte.MaxValue;
					base.bzz[num++] = byte.MaxValue;
				}
				else
				{
					string text = a.bhj();
					// The count is in characters, while WriteFlaggedChars returns the bytes it
					// wrote, which advances num.
					Array.Copy(BitConverter.GetBytes((short)text.Length), 0, base.bzz, num, 2);
					num += 2;
					num += ByteStringDecoder.WriteFlaggedChars(base.bzz, num, text);
				}
			}
		}
	}
}
