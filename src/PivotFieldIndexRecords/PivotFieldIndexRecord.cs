/*
 * Writes record 180 as the base index of each pivot field, two bytes apiece in the order of
 * a.Fields, when FeatureFlags.iew(17424) returns true.
 */
using System;

using Runtime3;
using BiffRecordBase;
using Aspose.Cells.Pivot;
using Resources2;

namespace PivotFieldIndexRecords
{
	internal class PivotFieldIndexRecord : BiffRecord
	{
		internal PivotFieldIndexRecord()
		{
			Bootstrap.Initialize();
			SetRecordId(180);
		}

		internal void Build(PivotFieldCollection a)
		{
			if (FeatureFlags.iew(17424))
			{
				// The size comes from a.Count, so it must match the number of fields enumerated
				// below.
				SetRecordLength((short)(a.Count * 2));
				base.bzz = new byte[GetRecordLength()];
				int num = 0;
				foreach (PivotField item in a.Fields)
				{
					Array.Copy(BitConverter.GetBytes((short)item.BaseIndex), 0, base.bzz, num, 2);
					num += 2;
				}
			}
		}
	}
}
