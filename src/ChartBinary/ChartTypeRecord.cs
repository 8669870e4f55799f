/*
 * Builds an 8-byte record with id 4102 whose first two bytes are set to 0xFF by each write method.
 * WriteRange and WriteSingle fill bytes 2–5, and SetChartType overwrites bytes 4–5, so calling it
 * after them replaces their value there.
 */
using System;
using Aspose.Cells.Charts;
using BiffRecordBase;

namespace ChartBinary
{
	internal class ChartTypeRecord : BiffRecord
	{
		internal ChartTypeRecord()
		{
			Runtime3.Bootstrap.Initialize();
			base.SetRecordId(4102);
			base.SetRecordLength(8);
			this.bzz = new byte[8];
		}

		internal void WriteRange(int a, int b)
		{
			this.bzz[0] = byte.MaxValue;
			this.bzz[1] = byte.MaxValue;
			// Values are cut to 16 bits and laid out in machine byte order: a = 3 gives bytes 03
			// 00 on a little-endian machine, and 70000 becomes 4464.
			Array.Copy(BitConverter.GetBytes((ushort)a), 0, this.bzz, 2, 2);
			Array.Copy(BitConverter.GetBytes((ushort)b), 0, this.bzz, 4, 2);
		}

		internal void WriteSingle(int a)
		{
			this.bzz[0] = byte.MaxValue;
			this.bzz[1] = byte.MaxValue;
			Array.Copy(BitConverter.GetBytes((ushort)a), 0, this.bzz, 2, 2);
			this.bzz[4] = 1;
		}

		[Attributes.MarkerAttribute(true)]
		internal void SetChartType(ChartType a)
		{
			switch (a)
			{
			case ChartType.Area:
			case ChartType.AreaStacked:
			case ChartType.Area100PercentStacked:
			case ChartType.Area3D:
			case ChartType.Area3DStacked:
			case ChartType.Area3D100PercentStacked:
			case ChartType.Bar:
			case ChartType.BarStacked:
			case ChartType.Bar100PercentStacked:
			case ChartType.Bar3DClustered:
			case ChartType.Bar3DStacked:
			case ChartType.Bar3D100PercentStacked:
			case ChartType.Column:
			case ChartType.ColumnStacked:
			case ChartType.Column100PercentStacked:
			case ChartType.Column3D:
			case ChartType.Column3DClustered:
			case ChartType.Column3DStacked:
			case ChartType.Column3D100PercentStacked:
			case ChartType.Surface3D:
			case ChartType.SurfaceWireframe3D:
			case ChartType.SurfaceContour:
			case ChartType.SurfaceContourWireframe:
				// Area, bar, column and surface types throw here; every other type sets bytes 4–5
				// to 253 and 255.
				throw new Exception(Resources2.FeatureFlags.IUuZohKNx(552106));
			default:
				this.bzz[4] = 253;
				this.bzz[5] = byte.MaxValue;
				return;
			}
		}
	}
}
