/*
 * Builds a 28-byte BIFF record, id 0x104b, for one trendline. When iew(0x555c) is true,
 * WriteTrendline writes a type code at byte 0, an order-or-period byte at byte 1, and the eight
 * bytes of Intercept at 2–9. It then writes display flags at 10 and 11, and Forward and Backward
 * at 12–19 and 20–27.
 */
namespace TrendlineRecords
{
    using Aspose.Cells;
    using Aspose.Cells.Charts;
    using BiffRecordBase;
    using System;

    internal class TrendlineRecord : BiffRecord
    {
        internal TrendlineRecord()
        {
            base.SetRecordId(0x104b);
            base.SetRecordLength(0x1c);
            this.bzz = new byte[0x1c];
        }

        internal void WriteTrendline(Trendline trendline)
        {
            if (Resources2.FeatureFlags.iew(0x555c))
            {
                // Byte 1 defaults to 1. Moving average overwrites it with Period and polynomial
                // with Order, each cut to a byte, so 258 becomes 2. Linear and polynomial leave
                // byte 0 at zero.
                this.bzz[1] = 1;
                switch (trendline.Type)
                {
                    case TrendlineType.Exponential:
                        this.bzz[0] = 1;
                        break;

                    case TrendlineType.Logarithmic:
                        this.bzz[0] = 2;
                        break;

                    case TrendlineType.MovingAverage:
                        this.bzz[0] = 4;
                        this.bzz[1] = (byte) trendline.Period;
                        break;

                    case TrendlineType.Polynomial:
                        this.bzz[1] = (byte) trendline.Order;
                        break;

                    case TrendlineType.Power:
                        this.bzz[0] = 3;
                        break;
                }
                Array.Copy(BitConverter.GetBytes(trendline.Intercept), 0, this.bzz, 2, 8);
                // When method_37 is false, bytes 2–5 and 8–9 become 0xff and byte 7 becomes 1,
                // overwriting most of the intercept; byte 6 keeps its intercept value.
                if (!trendline.method_37())
                {
                    for (int i = 2; i < 6; i++)
                    {
                        this.bzz[i] = 0xff;
                    }
                    this.bzz[7] = 1;
                    this.bzz[8] = 0xff;
                    this.bzz[9] = 0xff;
                }
                // These flags come after the intercept bytes, so nothing above overwrites them.
                if (trendline.DisplayEquation)
                {
                    this.bzz[10] = 1;
                }
                if (trendline.DisplayRSquared)
                {
                    this.bzz[11] = 1;
                }
                Array.Copy(BitConverter.GetBytes(trendline.Forward), 0, this.bzz, 12, 8);
                Array.Copy(BitConverter.GetBytes(trendline.Backward), 0, this.bzz, 20, 8);
            }
        }
    }
}
