using System;

namespace ShapeBlockRecords
{
	/// <summary>
	/// A record that carries the shape data kept from the loaded sheet.
	/// </summary>
	internal class ShapeBlockRecord : BiffRecordBase.BiffRecord
	{
		internal ShapeBlockRecord()
		{
			Runtime3.Bootstrap.Initialize();
		}

		/// <summary>
		/// Takes the kept body; like every future record's body it begins with the record's own
		/// type, which the record takes as its type.
		/// </summary>
		internal void hk9Nbaptb(byte[] data)
		{
			SetRecordId(BitConverter.ToUInt16(data, 0));
			SetRecordLength((short)data.Length);
			bzz = data;
		}
	}
}
