/*
 * Writes a 2-byte record with id 4107 holding a data point's index cut to 16 bits, so an index of
 * -1 becomes 65535.
 */
using System;
using BiffRecordBase;
using SeriesPoints;

namespace ChartPointRecords
{
	internal class PointIndexRecord : BiffRecord
	{
		internal PointIndexRecord()
		{
			Runtime3.Bootstrap.Initialize();
			base.SetRecordId(4107);
			base.SetRecordLength(2);
			this.bzz = new byte[2];
		}

		internal void WriteIndex(DataPointIndex a)
		{
			Array.Copy(BitConverter.GetBytes((ushort)a.GetIndex()), 0, this.bzz, 0, 2);
		}
	}
}
