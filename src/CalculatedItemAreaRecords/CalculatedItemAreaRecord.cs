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
		internal void Write(LittleEndianWriter output)
		{
			bool part = this.area.IsTablePart();
			byte[] data = new byte[part ? 12 : 8];
			data[0] = this.area.AxisPosition;
			data[1] = this.area.FieldIndex;
			Array.Copy(BitConverter.GetBytes(this.area.Flags), 0, data, 2, 2);
			Array.Copy(BitConverter.GetBytes((ushort)this.area.ReferenceList.Count), 0, data, 6, 2);
			if (part)
			{
				data[8] = this.area.FirstRow;
				data[9] = this.area.LastRow;
				data[10] = this.area.FirstColumn;
				data[11] = this.area.LastColumn;
			}
			output.WriteUInt16(0xF0);
			output.WriteUInt16((ushort)data.Length);
			output.WriteAllBytes(data);
		}
	}
}
