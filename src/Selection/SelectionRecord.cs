/*
 * Builds a 4-byte record with id 549 and byte 2 preset to 255. WriteEntry sets byte 0 and
 * overwrites bytes 2 and 3 with value.
 */
using System;

namespace Selection
{
	internal class SelectionRecord : BiffRecordBase.BiffRecord
	{
		internal SelectionRecord()
		{
			//nitialize method
			Runtime3.Bootstrap.Initialize();
			SetRecordId(549);
			SetRecordLength(4);
			byte[] data = new byte[4];
			data[2] = 255;
			bzz = data;
		}

		internal void WriteEntry(byte options, ushort value)
		{
			bzz[0] = options;
			Array.Copy(BitConverter.GetBytes(value), 0, bzz, 2, 2);
		}
	}
}
