using System;
using BiffStreams;

namespace CalculatedItemReferenceItemRecords
{
	/// <summary>
	/// The record of an item that a field reference of a calculated item's formula names.
	/// </summary>
	internal class CalculatedItemReferenceItemRecord
	{
		private CalculatedItemMembers.GroupMember member;

		internal CalculatedItemReferenceItemRecord(CalculatedItemMembers.GroupMember member)
		{
			this.member = member;
		}

		/// <summary>
		/// Writes the item's field, its item index and its flags.
		/// </summary>
		internal void Write(LittleEndianWriter output)
		{
			byte[] data = new byte[8];
			Array.Copy(BitConverter.GetBytes((ushort)this.member.FieldIndex), 0, data, 0, 2);
			Array.Copy(BitConverter.GetBytes((ushort)this.member.ItemIndex), 0, data, 2, 2);
			Array.Copy(BitConverter.GetBytes((ushort)this.member.Flags), 0, data, 6, 2);
			output.WriteUInt16(0xF8);
			output.WriteUInt16((ushort)data.Length);
			output.WriteAllBytes(data);
		}
	}
}
