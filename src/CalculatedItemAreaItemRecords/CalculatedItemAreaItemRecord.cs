using System;
using BiffStreams;
using PivotAxisItems;

namespace CalculatedItemAreaItemRecords
{
	/// <summary>
	/// The record of an axis item of the area that a calculated item's formula applies to.
	/// </summary>
	internal class CalculatedItemAreaItemRecord
	{
		private PivotFieldItem item;

		internal CalculatedItemAreaItemRecord(PivotFieldItem item)
		{
			this.item = item;
		}

		/// <summary>
		/// Writes the item's flags, its field, its declared item count and the number of item
		/// indexes that follow it.
		/// </summary>
		internal void Write(LittleEndianWriter output)
		{
			byte[] data = new byte[8];
			Array.Copy(BitConverter.GetBytes(this.item.Flags), 0, data, 0, 2);
			Array.Copy(BitConverter.GetBytes(this.item.method_1()), 0, data, 2, 2);
			Array.Copy(BitConverter.GetBytes((ushort)this.item.ho7Z6qjDO()), 0, data, 4, 2);
			Array.Copy(BitConverter.GetBytes((ushort)this.item.FV3KOagYu.Count), 0, data, 6, 2);
			output.WriteUInt16(0xF2);
			output.WriteUInt16((ushort)data.Length);
			output.WriteAllBytes(data);
		}
	}
}
