/*
 * Builds a 42-byte value-range record for an axis: doubles at offsets 0, 8, 16, 24 and 32
 * (minimum, maximum, major unit, minor unit, crossing value) and a flags byte at 40. The flags
 * start with bits 0-4 set, and SetAxis clears each bit when it writes the matching explicit value.
 * It then sets bits for crossing at maximum, logarithmic scale and reversed order.
 */
using System;

internal class ValueRangeRecord : BiffRecordBase.BiffRecord
{
	internal ValueRangeRecord()
	{
		this.SetType(4127);
		this.SetLength(42);
		base.Data = new byte[42];
		base.Data[40] = 31;
		base.Data[41] = 1;
	}

	[Attributes.MarkerAttribute(true)]
	internal void SetAxis(Aspose.Cells.Charts.Axis axis)
	{
		if (Resources2.FeatureFlags.IsSet(21656))
		{
			try
			{
				// Only explicit bounds are written. A DateTime bound is stored as its OLE
				// Automation date, and any other type fails the cast.
				if (!axis.IsAutoMin())
				{
					double minimum;
					if (axis.MinValue is double)
					{
						minimum = (double)axis.MinValue;
					}
					else
					{
						minimum = ((DateTime)axis.MinValue).ToOADate();
					}
					// On a log axis the bounds are stored as base-10 exponents rounded outward: a
					// minimum of 50 gives 1.699, floored to 1, and a maximum of 500 gives 2.699,
					// raised to 3.
					if (axis.IsLogarithmic)
					{
						minimum = Math.Log10(minimum);
						minimum = RoundDown(minimum);
					}
					Array.Copy(BitConverter.GetBytes(minimum), base.Data, 8);
					base.Data[40] &= 254;
				}
				if (!axis.IsAutoMax())
				{
					double maximum;
					if (axis.MaxValue is double)
					{
						maximum = (double)axis.MaxValue;
					}
					else
					{
						maximum = ((DateTime)axis.MaxValue).ToOADate();
					}
					if (axis.IsLogarithmic)
					{
						maximum = Math.Log10(maximum);
						maximum = this.RoundUp(maximum);
					}
					Array.Copy(BitConverter.GetBytes(maximum), 0, base.Data, 8, 8);
					base.Data[40] &= 253;
				}
				if (!axis.IsAutoMajorUnit())
				{
					double majorUnit = axis.MajorUnit;
					if (axis.IsLogarithmic)
					{
						majorUnit = Math.Log10(majorUnit);
					}
					Array.Copy(BitConverter.GetBytes(majorUnit), 0, base.Data, 16, 8);
					base.Data[40] &= 251;
				}
				if (!axis.IsAutoMinorUnit())
				{
					double minorUnit = axis.MinorUnit;
					if (axis.IsLogarithmic)
					{
						minorUnit = Math.Log10(minorUnit);
					}
					Array.Copy(BitConverter.GetBytes(minorUnit), 0, base.Data, 24, 8);
					base.Data[40] &= 247;
				}
				if (axis.CrossType == Aspose.Cells.Charts.CrossType.Custom)
				{
					double crossAt = axis.CrossAt;
					if (axis.IsLogarithmic)
					{
						crossAt = Math.Log10(crossAt);
					}
					Array.Copy(BitConverter.GetBytes(crossAt), 0, base.Data, 32, 8);
					base.Data[40] &= 239;
				}
				else if (axis.CrossType == Aspose.Cells.Charts.CrossType.Maximum)
				{
					base.Data[40] |= 128;
				}
				if (axis.IsLogarithmic)
				{
					base.Data[40] |= 32;
				}
				if (axis.IsPlotOrderReversed)
				{
					base.Data[40] |= 64;
				}
			}
			catch (Exception innerException)
			{
				// Any failure is rethrown as a new exception with a resource message, with the
				// original kept as the inner exception.
				Exception ex = new Exception(Resources2.FeatureFlags.GetString(551826), innerException);
				throw ex;
			}
		}
	}

	/// <summary>
	/// Ceiling through an int cast: 2.3 gives 3, -2.3 gives -2.
	/// </summary>
	private double RoundUp(double value)
	{
		bool positive = true;
		if (value < 0.0)
		{
			positive = false;
		}
		value = Math.Abs(value);
		if (positive)
		{
			double rounded = (double)((int)Math.Floor(value));
			if (rounded != value)
			{
				rounded += 1.0;
			}
			return rounded;
		}
		double truncated = (double)((int)Math.Floor(value));
		return -truncated;
	}

	/// <summary>
	/// Floor counterpart: 2.7 gives 2, -2.3 gives -3.
	/// </summary>
	private static double RoundDown(double value)
	{
		bool positive = true;
		if (value < 0.0)
		{
			positive = false;
		}
		value = Math.Abs(value);
		if (!positive)
		{
			double rounded = (double)((int)Math.Floor(value));
			if (rounded != value)
			{
				rounded += 1.0;
			}
			return -rounded;
		}
		return (double)((int)Math.Floor(value));
	}
}
