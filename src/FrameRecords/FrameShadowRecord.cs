/*
 * Builds a 4-byte record with id 4146, byte 2 from the constructor; WriteShadow sets, and never
 * clears, bit value 4 of byte 0.
 */
using Aspose.Cells.Charts;
using BiffRecordBase;

namespace FrameRecords
{
	internal class FrameShadowRecord : BiffRecord
	{
		internal FrameShadowRecord(byte a)
		{
			Runtime3.Bootstrap.Initialize();
			base.SetRecordId(4146);
			base.SetRecordLength(4);
			this.bzz = new byte[4];
			this.bzz[2] = a;
		}

		internal void WriteShadow(ChartFrame a)
		{
			if (a.Shadow)
			{
				this.bzz[0] |= 4;
			}
		}
	}
}
