using BiffStreams;
using BiffRecordBase;
using Runtime3;

namespace DrawingRecords
{
	internal class BinaryDataRecord : BiffRecord
	{
		private byte[] data;

		internal BinaryDataRecord()
		{
			Bootstrap.Initialize();
			SetRecordId(144);
		}

		/// <summary>
		/// The record's data as read; the record's length covers the two counts written before it.
		/// </summary>
		internal void SetData(byte[] value)
		{
			this.data = value;
			SetRecordLength((short)(value == null ? 0 : value.Length + 4));
		}

		internal override void WriteTo(LittleEndianWriter writer)
		{
			base.WriteTo(writer);
			if (data != null)
			{
				writer.WriteInt16FromInt(512);
				writer.WriteInt16((short)this.data.Length);
				writer.WriteAllBytes(this.data);
			}
		}
	}
}
