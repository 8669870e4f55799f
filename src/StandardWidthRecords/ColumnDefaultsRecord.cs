using System;

namespace StandardWidthRecords
{
	/// <summary>
	/// The record of a sheet's standard column width, in 1/256 of a character: the width in
	/// characters and the cell padding (in those units) that the file adds to a width of one
	/// character or more; a narrower width is scaled to the padded character instead.
	/// </summary>
	internal class ColumnDefaultsRecord : BiffRecordBase.BiffRecord
	{
		internal ColumnDefaultsRecord(double width, double padding)
		{
			Runtime3.Bootstrap.Initialize();
			SetRecordId(0x99);
			SetRecordLength(2);
			double value = width < 1.0 ? width * (256 + padding) : width * 256 + padding;
			if (value < 0)
			{
				value = 0;
			}
			else if (value > ushort.MaxValue)
			{
				value = ushort.MaxValue;
			}
			bzz = BitConverter.GetBytes((ushort)Math.Round(value));
		}
	}
}
