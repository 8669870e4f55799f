/*
 * Packs three booleans into byte 0 of a 2-byte record with id 4189: a sets 1, c sets 2 and b sets
 * 4, so (true, false, true) gives 3.
 */
using BiffRecordBase;

namespace RecordFlags
{
	internal class FlagsRecord : BiffRecord
	{
		internal FlagsRecord(bool a, bool b, bool c)
		{
			Runtime3.Bootstrap.Initialize();
			base.SetRecordId(4189);
			base.SetRecordLength(2);
			this.bzz = new byte[2];
			if (a)
			{
				this.bzz[0] |= 1;
			}
			if (c)
			{
				this.bzz[0] |= 2;
			}
			if (b)
			{
				this.bzz[0] |= 4;
			}
		}
	}
}
