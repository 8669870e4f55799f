using System;
using BiffStreams;
using Pivot.Cache;

namespace CalculatedItemFieldRecords
{
	/// <summary>
	/// The record of a field reference of a calculated item's formula.
	/// </summary>
	internal class CalculatedItemFieldRecord
	{
		private ItemRef reference;

		internal CalculatedItemFieldRecord(ItemRef reference)
		{
			this.reference = reference;
		}

		/// <summary>
		/// Writes the reference's flags, field, function and the number of items it names.
		/// </summary>
		internal void Write(LittleEndianWriter output)
		{
			byte[] data = new byte[8];
			Array.Copy(BitConverter.GetBytes(this.reference.Flags), 0, data, 0, 2);
			Array.Copy(BitConverter.GetBytes(this.reference.FieldIndex), 0, data, 2, 2);
			Array.Copy(BitConverter.GetBytes(this.reference.FunctionIndex), 0, data, 4, 2);
			Array.Copy(BitConverter.GetBytes((ushort)this.reference.method_1().Count), 0, data, 6, 2);
			output.WriteUInt16(0xF6);
			output.WriteUInt16((ushort)data.Length);
			output.WriteAllBytes(data);
		}
	}
}
