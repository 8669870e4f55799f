using System;

namespace ExtraPropertyRecords
{
	/// <summary>
	/// A record of one extra property kept from the loaded sheet.
	/// </summary>
	internal class ExtraPropertyRecord : BiffRecordBase.BiffRecord
	{
		internal ExtraPropertyRecord()
		{
			Runtime3.Bootstrap.Initialize();
		}

		/// <summary>
		/// Takes the kept body, which begins with the record's own type.
		/// </summary>
		internal void hk9Nbaptb(byte[] data)
		{
			SetRecordId(BitConverter.ToUInt16(data, 0));
			SetRecordLength((short)data.Length);
			bzz = data;
		}
	}
}
