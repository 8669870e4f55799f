using System;

using Runtime3;
using BiffRecordBase;
using Resources2;
using PivotViewFieldData;

namespace ColumnInfoRecords
{
	/// <summary>
	/// A fixed 20-byte record of type 256; the constructor allocates the body once and Build
	/// fills it in place.
	/// </summary>
	internal class ColumnInfoRecord : BiffRecord
	{
		internal ColumnInfoRecord()
		{
			Bootstrap.Initialize();
			SetRecordId(256);
			SetRecordLength(20);
			base.bzz = new byte[GetRecordLength()];
		}

		internal void Build(ColumnData a)
		{
			if (FeatureFlags.iew(17420))
			{
				Array.Copy(BitConverter.GetBytes(a.FirstFlags), 0, base.bzz, 0, 2);
				base.bzz[0 + 2] = a.SecondFlags;
				base.bzz[0 + 3] = a.AutoShowCount;
				Array.Copy(BitConverter.GetBytes(a.GetAutoSortField()), 0, base.bzz, 4, 2);
				Array.Copy(BitConverter.GetBytes(a.GetAutoShowField()), 0, base.bzz, 4 + 2, 2);
				Array.Copy(BitConverter.GetBytes(a.NumberFormatIndex), 0, base.bzz, 4 + 4, 2);
				// Bytes 10 and 11 are always 0xFF. Bytes 12 to 19 are never written and stay zero.
				base.bzz[10] = byte.MaxValue;
				base.bzz[11] = byte.MaxValue;
			}
		}
	}
}
