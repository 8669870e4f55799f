/*
 * Builds a 14-byte BIFF record, id 0x105b, for one error bar. When iew(0x5554) is true,
 * WriteErrorBar writes a direction code at byte 0, a type code at byte 1, a cap flag at byte 2 and
 * a fixed 1 at byte 3. It then writes the eight bytes of Amount at 4–11, and at 12–13 either the
 * custom source's value count or 1.
 */
namespace ErrorBarRecords
{
    using Aspose.Cells;
    using Aspose.Cells.Charts;
    using BiffRecordBase;
    using SeriesValueSources;
    using System;

    internal class ErrorBarRecord : BiffRecord
    {
        public ErrorBarRecord()
        {
            base.SetRecordId(0x105b);
            base.SetRecordLength(14);
            this.bzz = new byte[14];
        }

        internal void WriteErrorBar(ErrorBar errorBar)
        {
            if (Resources2.FeatureFlags.iew(0x5554))
            {
                // Byte 0 is 1 for plus and 2 otherwise; these become 3 and 4 when method_33
                // returns true.
                if (errorBar.method_33())
                {
                    if (errorBar.DisplayType == ErrorBarDisplayType.Plus)
                    {
                        this.bzz[0] = 3;
                    }
                    else
                    {
                        this.bzz[0] = 4;
                    }
                }
                else if (errorBar.DisplayType == ErrorBarDisplayType.Plus)
                {
                    this.bzz[0] = 1;
                }
                else
                {
                    this.bzz[0] = 2;
                }
                // The type codes are percent 1, fixed 2, standard deviation 3, custom 4 and
                // standard error 5; any other type leaves byte 1 at zero.
                switch (errorBar.Type)
                {
                    case ErrorBarType.Custom:
                        this.bzz[1] = 4;
                        break;

                    case ErrorBarType.FixedValue:
                        this.bzz[1] = 2;
                        break;

                    case ErrorBarType.Percent:
                        this.bzz[1] = 1;
                        break;

                    case ErrorBarType.StDev:
                        this.bzz[1] = 3;
                        break;

                    case ErrorBarType.StError:
                        this.bzz[1] = 5;
                        break;

                    default:
                        break;
                }
                if (errorBar.ShowMarkerTTop)
                {
                    this.bzz[2] = 1;
                }
                this.bzz[3] = 1;
                Array.Copy(BitConverter.GetBytes(errorBar.Amount), 0, this.bzz, 4, 8);
                if (errorBar.Type == ErrorBarType.Custom)
                {
                    // Custom bars take their count from the same plus-or-minus choice as
                    // SeriesFormatRecord.ApplyErrorBar. A null source leaves bytes 12–13 at zero,
                    // and a count above 65535 wraps.
                    ushort count = 0;
                    CellValueSource valueRef = null;
                    if (errorBar.DisplayType == ErrorBarDisplayType.Plus)
                    {
                        valueRef = errorBar.GetPlusSource();
                    }
                    else
                    {
                        valueRef = errorBar.GetMinusSource();
                    }
                    if (valueRef != null)
                    {
                        count = (ushort) valueRef.GetValueCount();
                        Array.Copy(BitConverter.GetBytes(count), 0, this.bzz, 12, 2);
                    }
                }
                else
                {
                    // Bars that are not custom write 1 at byte 12 and leave byte 13 at zero.
                    this.bzz[12] = 1;
                }
            }
        }
    }
}
