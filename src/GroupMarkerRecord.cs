/*
 * The record type is set at construction, but the 12-byte body exists only after SetObject passes
 * its flag check.
 */
using System;

internal class GroupMarkerRecord : BiffRecordBase.BiffRecord
{
	internal GroupMarkerRecord()
	{
		this.SetType(2131);
	}

	internal void SetObject(int kind, int context, int instance1, int instance2)
	{
		if (Resources2.FeatureFlags.IsSet(21648))
		{
			this.SetLength(12);
			base.Data = new byte[(int)this.GetLength()];
			// The first two bytes repeat the record type 2131 (0x0853), low byte first.
			base.Data[0] = 83;
			base.Data[1] = 8;
			Array.Copy(BitConverter.GetBytes((ushort)kind), 0, base.Data, 4, 2);
			Array.Copy(BitConverter.GetBytes((ushort)context), 0, base.Data, 6, 2);
			Array.Copy(BitConverter.GetBytes((ushort)instance1), 0, base.Data, 8, 2);
			Array.Copy(BitConverter.GetBytes((ushort)instance2), 0, base.Data, 10, 2);
		}
	}
}
