using System;

using Runtime3;
using BiffRecordBase;
using Aspose.Cells.Pivot;
using Resources2;

namespace PivotFieldMapRecords
{
	/// <summary>
	/// Record 182 with a 6-byte entry per field: base index, the PageFieldLink value, and a running
	/// number.
	/// </summary>
	internal class PivotFieldMapRecord : BiffRecord
	{
		internal PivotFieldMapRecord()
		{
			Bootstrap.Initialize();
			SetRecordId(182);
		}

		internal void Build(PivotFieldCollection a)
		{
			if (FeatureFlags.iew(17428))
			{
				SetRecordLength((short)(6 * a.Count));
				base.bzz = new byte[GetRecordLength()];
				int num = 0;
				// Entries are numbered upward from FirstDropDownId, one per field.
				int num2 = a.FirstDropDownId;
				foreach (PivotField item in a.Fields)
				{
					Array.Copy(BitConverter.GetBytes((short)item.BaseIndex), 0, base.bzz, num, 2);
					Array.Copy(BitConverter.GetBytes(item.PageFieldLink.IhmuH6lbR), 0, base.bzz, num + 2, 2);
					Array.Copy(BitConverter.GetBytes(num2++), 0, base.bzz, num + 4, 2);
					num += 6;
				}
			}
		}
	}
}
