using System;
using BiffStreams;
using PivotAreaReferences;

namespace CalculatedItemAreaRecords
{
	/// <summary>
	/// The record of the area that a calculated item's formula applies to.
	/// </summary>
	internal class CalculatedItemAreaRecord
	{
		private CellFormatOptions area;

		internal CalculatedItemAreaRecord(CellFormatOptions area)
		{
			this.area = area;
		}

		/// <summary>
		/// Writes the area's field position and field, its flags, the number of its references
		/// and, for a part of the table, its bounds.
		/// </summary>
		internal void Write(RecordWriter2 output)
		{
			bool part = this.area.method_16();
			byte[] data = new byte[part ? 12 : 8];
			data[0] = this.area.aENNXZB04;
			data[1] = this.area.ho7Z6qjDO;
			Array.Copy(BitConverter.GetBytes(this.area.M5VupUCZG), 0, data, 2, 2);
			Array.Copy(BitConverter.GetBytes((ushort)this.area.Ej88A6iq5.Count), 0, data, 6, 2);
			if (part)
			{
				data[8] = this.area.xIWS9n6xu;
				data[9] = this.area.FV3KOagYu;
				data[10] = this.area.SHJIextc9;
				data[11] = this.area.bjsOixt0J;
			}
			output.WriteUInt16(0xF0);
			output.WriteUInt16((ushort)data.Length);
			output.WriteAllBytes(data);
		}
	}
}
