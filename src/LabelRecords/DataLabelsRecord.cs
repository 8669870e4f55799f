/*
 * Fills the 32-byte body of text record 4133 for data labels, chart titles and display-unit
 * labels. Each layout method resets byte 24's flags and codes horizontal and vertical alignment
 * into bytes 0 and 1. It then calls BuildFrameRecord to apply font colour and background mode, and
 * finally sets rotation in byte 30 and layout and direction flags in bytes 28 and 29.
 * ApplyDataLabelFlags runs WriteTextLayout first and then ORs content and position bits into bytes
 * 24, 25 and 28, so it must follow the layout write. Most methods are gated by a
 * Resources2.FeatureFlags.iew check: some run only when it returns true, others return early.
 */
using System;
using System.Data;

namespace LabelRecords
{
    internal class DataLabelsRecord : BiffRecordBase.BiffRecord
    {
        /// <summary>
        /// The text record (type 4133), 32 bytes long.
        /// </summary>
        internal DataLabelsRecord(Aspose.Cells.FileFormatType fileFormat)
        {
            SetRecordId(4133);
            SetRecordLength((short) 32);
            bzz = new byte[32];
            TargetFormat = fileFormat;
        }

        internal void ApplyDataLabelFlags(Aspose.Cells.Charts.DataLabels dataLabels)
        {
            // Everything here runs only when iew(21676) returns true; otherwise the buffer is left
            // as it is.
            if (Resources2.FeatureFlags.iew(21676))
            {
                // WriteTextLayout assigns bytes 28 and 29 outright, so these bits survive only
                // when it returns early.
                bzz[28] |= (byte)(1 << 7);
                bzz[29] |= (byte)(1 << 5 | 1 << 4 | 1 << 3 | 1 << 1);
                this.WriteTextLayout(dataLabels);
                // The parent decides the content bits. A trendline label gets only bit 6 of byte
                // 25 and skips all remaining flags, including position.
                object accessingObject = dataLabels.GetParent();
                if (accessingObject is Aspose.Cells.Charts.Trendline)
                {
                    bzz[25] = 1 << 6;
                    return;
                }
                // Series-level labels also get bit 4 of byte 24.
                if (accessingObject is Aspose.Cells.Charts.Series)
                {
                    bzz[24] |= 1 << 4;
                }
                // Keeps bits 0-2 of byte 25 and clears bits 3-7 before the content flags are ORed
                // back in.
                bzz[25] &= 7;
                if (dataLabels.ShowPercentage)
                {
                    bzz[25] |= 1 << 4;
                }
                if (dataLabels.ShowValue)
                {
                    bzz[24] |= 1 << 2;
                }
                // Bit 6 of byte 25 stands for the series name on area charts and for the category
                // name on every other type.
                if (Aspose.Cells.Charts.ChartCollection.IsAreaType(dataLabels.bso().Type))
                {
                    if (dataLabels.ShowSeriesName)
                    {
                        bzz[25] |= 1 << 6;
                    }
                }
                else
                {
                    if (dataLabels.ShowCategoryName)
                    {
                        bzz[25] |= 1 << 6;
                    }
                }
                if (dataLabels.ShowBubbleSize)
                {
                    bzz[25] |= 1 << 5;
                }
                // Showing percentage together with category name adds bit 3.
                if (dataLabels.ShowPercentage && dataLabels.ShowCategoryName)
                {
                    bzz[25] |= (1 << 3);
                }
                // With several fields shown, masks drop bits that do not belong to the chosen
                // combination. Example: percentage plus category name gives 0x58 in byte 25; the
                // 0x13 mask leaves 0x10, and the value bit in byte 24 is cleared too.
                if (dataLabels.ShowsSeveralFields())
                {
                    if (dataLabels.ShowPercentage)
                    {
                        bzz[25] &= (1 << 4 | 1 << 1 | 1 << 0);
                        bzz[24] &= unchecked((byte)~(1 << 2));
                    }
                    else
                    {
                        // Masks 15, 79 and 47 keep bits 0-3 plus nothing, bit 6 or bit 5
                        // respectively. So bubble plus value keeps neither the name bit nor the
                        // size bit, bubble plus category keeps the category bit, and bubble alone
                        // keeps the size bit.
                        if (dataLabels.ShowBubbleSize)
                        {
                            if (dataLabels.ShowValue)
                            {
                                bzz[25] &= 15;
                            }
                            else
                            {
                                if (dataLabels.ShowCategoryName)
                                {
                                    bzz[25] &= 79;
                                }
                                else
                                {
                                    bzz[25] &= 47;
                                }
                            }
                        }
                        else
                        {
                            if (dataLabels.ShowValue)
                            {
                                bzz[25] &= 15;
                            }
                        }
                    }
                }
                if (dataLabels.ShowLegendKey)
                {
                    bzz[24] |= 1 << 1;
                }
                // Position is written only when c1GYCJC3V is false. Each listed type ORs its own
                // code into bits 0-3 of byte 28, such as 5 for Above, 9 for BestFit and 10 for
                // Moved; unlisted types add nothing.
                if (!dataLabels.c1GYCJC3V)
                {
                    switch (dataLabels.Position)
                    {
                        case Aspose.Cells.Charts.LabelPositionType.Above:
                            bzz[28] |= 1 << 2 | 1 << 0;
                            break;
                        case Aspose.Cells.Charts.LabelPositionType.BestFit:
                            bzz[28] |= 1 << 3 | 1 << 0;
                            break;
                        case Aspose.Cells.Charts.LabelPositionType.Below:
                            bzz[28] |= 1 << 2 | 1 << 1;
                            break;
                        case Aspose.Cells.Charts.LabelPositionType.Center:
                            bzz[28] |= 1 << 1 | 1 << 0;
                            break;
                        case Aspose.Cells.Charts.LabelPositionType.InsideBase:
                            bzz[28] |= 1 << 2;
                            break;
                        case Aspose.Cells.Charts.LabelPositionType.InsideEnd:
                            bzz[28] |= 1 << 1;
                            break;
                        case Aspose.Cells.Charts.LabelPositionType.Left:
                            bzz[28] |= 1 << 2 | 1 << 1 | 1 << 0;
                            break;
                        case Aspose.Cells.Charts.LabelPositionType.Moved:
                            bzz[28] |= 1 << 3 | 1 << 1;
                            break;
                        case Aspose.Cells.Charts.LabelPositionType.OutsideEnd:
                            bzz[28] |= 1 << 0;
                            break;
                        case Aspose.Cells.Charts.LabelPositionType.Right:
                            bzz[28] |= 1 << 3;
                            break;
                    }
                }
            }
        }
        internal void WriteFontColor(Aspose.Cells.Font font)
        {
            // Colour is written only when the flag check passes, the font exists, O2ONKxWjY
            // returns false for the colour, and the colour index is non-negative and not one of
            // the two excluded values.
            if (
            Resources2.FeatureFlags.iew(21680) && 
            font != null && 
            !ColorChannelTests.ColorUtil.O2ONKxWjY(font.Color) && 
            font.GetColorIndex() >= 0 && 
            font.GetColorIndex() != 0x7FFF && 
            font.GetColorIndex() != 0x7FF7)
            {
                // Bit 0 of byte 24, set by the layout methods, is cleared whenever an explicit
                // colour is stored.
                bzz[24] &= unchecked((byte)~(1 << 0));
                // Packs the colour as 0x00BBGGRR. For example, R=0x11, G=0x22 and B=0x33 give
                // 0x332211, which on a little-endian machine lands as bytes 11 22 33 00 at offsets
                // 4-7.
                int color = (font.Color.B << 16) | (font.Color.G << 8) | font.Color.R;
                System.Array.Copy((System.Array)System.BitConverter.GetBytes(color), 0, (System.Array)bzz, 4, 4);
                // The colour index goes to bytes 26-27 as an unsigned 16-bit value.
                System.Array.Copy((System.Array)System.BitConverter.GetBytes((ushort)font.GetColorIndex()), 0, (System.Array)bzz, 26, 2);
            }
        }
        internal void WriteTextLayout(Aspose.Cells.Charts.DataLabels dataLabels)
        {
            // Returns before touching the buffer when iew(21684) is true.
            if (Resources2.FeatureFlags.iew(21684))
            {
                return;
            }
            // Starts byte 24 at 0x91 (bits 7, 4 and 0). Later steps only clear or add single bits,
            // so this assignment must come first.
            bzz[24] = (byte)(1 << 7 |
                                     1 << 4 |
                                     1 << 0);
            // Horizontal codes are left 1, centre 2, right 3, justify 4 and distributed 7; any
            // other alignment leaves byte 0 as it was.
            switch (dataLabels.TextHorizontalAlignment)
            {
                case Aspose.Cells.TextAlignmentType.Center:
                    bzz[0] = (byte)0x02;
                    break;
                case Aspose.Cells.TextAlignmentType.Distributed:
                    bzz[0] = (byte)0x07;
                    break;
                case Aspose.Cells.TextAlignmentType.Justify:
                    bzz[0] = (byte)0x04;
                    break;
                case Aspose.Cells.TextAlignmentType.Left:
                    bzz[0] = (byte)0x01;
                    break;
                case Aspose.Cells.TextAlignmentType.Right:
                    bzz[0] = (byte)0x03;
                    break;
                default:
                    break;
            }
            // Vertical codes are top 1, centre 2, bottom 3, justify 4 and distributed 7 in byte 1;
            // other values leave it unchanged.
            switch (dataLabels.TextVerticalAlignment)
            {
                case Aspose.Cells.TextAlignmentType.Bottom:
                    bzz[1] = (byte)0x03;
                    break;
                case Aspose.Cells.TextAlignmentType.Center:
                    bzz[1] = (byte)0x02;
                    break;
                case Aspose.Cells.TextAlignmentType.Distributed:
                    bzz[1] = (byte)0x07;
                    break;
                case Aspose.Cells.TextAlignmentType.Justify:
                    bzz[1] = (byte)0x04;
                    break;
                case Aspose.Cells.TextAlignmentType.Top:
                    bzz[1] = (byte)0x01;
                    break;
                default:
                    break;
            }
            // Non-empty VnQNNmMZI text clears bit 4. Otherwise a deleted label sets bit 6, and
            // auto text sets bit 4, which is already on from the initial 0x91.
            if (dataLabels.VnQNNmMZI() != null && dataLabels.VnQNNmMZI() != "")
            {
                bzz[24] &= unchecked((byte)~(1 << 4));
            }
            else
            {
                if (dataLabels.IsDeleted)
                {
                    bzz[24] |= (byte)(1 << 6);
                }
                else
                    if (dataLabels.IsAutoText)
                    {
                        bzz[24] |= 1 << 4;
                    }
            }
            // Applies font colour and background mode after byte 24 is initialised, so their bit
            // clears are kept. Bytes 28-30 are assigned only afterwards.
            this.BuildFrameRecord(dataLabels);
            // Negative angles map to 90 minus the angle, so -45 becomes 135 and -90 becomes 180.
            // Positive values above 255 wrap when cast to byte.
            if (dataLabels.RotationAngle >= 0)
            {
                bzz[30] = (byte)dataLabels.RotationAngle;
            }
            else
            {
                bzz[30] = (byte)(90 - dataLabels.RotationAngle);
            }
            // Bytes 28 and 29 are reassigned here, discarding earlier bits. Byte 29 then gains bit
            // 6 for left-to-right text or bit 7 for right-to-left text, and neither for other
            // directions.
            bzz[28] = (byte)(1 << 5 | 1 << 4);
            bzz[29] = (byte)(1 << 4);
            switch (dataLabels.TextDirection)
            {
                case Aspose.Cells.TextDirectionType.LeftToRight:
                    bzz[29] |= (byte)(1 << 6);
                    break;
                case Aspose.Cells.TextDirectionType.RightToLeft:
                    bzz[29] |= (byte)(1 << 7);
                    break;
            }
        }
        internal void WriteTitleLayout(Aspose.Cells.Charts.Title title)
        {
            // Follows the same steps as WriteTextLayout and adds the frame rectangle; returns
            // early when iew(21688) is true.
            if (Resources2.FeatureFlags.iew(21688))
            {
                return;
            }
            bzz[24] = (byte)(1 << 7 |
                                     1 << 4 |
                                     1 << 0);
            // Position and size come from the frame format when one exists, and otherwise from the
            // title itself. Each value's four bytes land at offsets 8, 12, 16 and 20.
            if (title.GetFrameFormat() != null)
            {
                ChartTitleFormatting.FrameFormat rect = title.GetFrameFormat();
                System.Array.Copy((System.Array)System.BitConverter.GetBytes(rect.X), 0, (System.Array)this.bzz, 8, 4);
                System.Array.Copy((System.Array)System.BitConverter.GetBytes(rect.Y), 0, (System.Array)this.bzz, 12, 4);
                System.Array.Copy((System.Array)System.BitConverter.GetBytes(rect.Width), 0, (System.Array)this.bzz, 16, 4);
                System.Array.Copy((System.Array)System.BitConverter.GetBytes(rect.Height), 0, (System.Array)this.bzz, 20, 4);
            }
            else
            {
                System.Array.Copy((System.Array)System.BitConverter.GetBytes(title.X), 0, (System.Array)bzz, 8, 4);
                System.Array.Copy((System.Array)System.BitConverter.GetBytes(title.Y), 0, (System.Array)bzz, 12, 4);
                System.Array.Copy((System.Array)System.BitConverter.GetBytes(title.Width), 0, (System.Array)bzz, 16, 4);
                System.Array.Copy((System.Array)System.BitConverter.GetBytes(title.Height), 0, (System.Array)bzz, 20, 4);
            }
            switch (title.TextHorizontalAlignment)
            {
                case Aspose.Cells.TextAlignmentType.Center:
                    bzz[0] = (byte)0x02;
                    break;
                case Aspose.Cells.TextAlignmentType.Distributed:
                    bzz[0] = (byte)0x07;
                    break;
                case Aspose.Cells.TextAlignmentType.Justify:
                    bzz[0] = (byte)0x04;
                    break;
                case Aspose.Cells.TextAlignmentType.Left:
                    bzz[0] = (byte)0x01;
                    break;
                case Aspose.Cells.TextAlignmentType.Right:
                    bzz[0] = (byte)0x03;
                    break;
                default:
                    break;
            }
            switch (title.TextVerticalAlignment)
            {
                case Aspose.Cells.TextAlignmentType.Bottom:
                    bzz[1] = (byte)0x03;
                    break;
                case Aspose.Cells.TextAlignmentType.Center:
                    bzz[1] = (byte)0x02;
                    break;
                case Aspose.Cells.TextAlignmentType.Distributed:
                    bzz[1] = (byte)0x07;
                    break;
                case Aspose.Cells.TextAlignmentType.Justify:
                    bzz[1] = (byte)0x04;
                    break;
                case Aspose.Cells.TextAlignmentType.Top:
                    bzz[1] = (byte)0x01;
                    break;
                default:
                    break;
            }
            // Runs before the text-flag step, which only clears or ORs single bits, so
            // BuildFrameRecord's changes to byte 24 are kept.
            this.BuildFrameRecord(title);
            // Title text decides bit 4 the same way as for data labels: when the text is empty,
            // V1rKbmr7x setting bit 6 takes precedence over nK63bnhWp setting bit 4.
            if (title.Text != null && title.Text != "")
            {
                bzz[24] &= unchecked((byte)~(1 << 4));
            }
            else
            {
                if (title.V1rKbmr7x())
                {
                    bzz[24] |= (byte)(1 << 6);
                }
                else
                    if (title.nK63bnhWp())
                    {
                        bzz[24] |= 1 << 4;
                    }
            }
            if (title.RotationAngle >= 0)
            {
                bzz[30] = (byte)title.RotationAngle;
            }
            else
            {
                bzz[30] = (byte)(90 - title.RotationAngle);
            }
            bzz[28] = (byte)(1 << 5 | 1 << 4);
            // Bits 3 and 1 are added when the title is not auto placed or OcVin2ErS returns false,
            // giving 0x3A instead of 0x30.
            if (!title.IsAutoPlaced() || !title.OcVin2ErS())
            {
                bzz[28] |= (byte)(1 << 3 | 1 << 1);
            }
            bzz[29] = (byte)(1 << 4);
            switch (title.TextDirection)
            {
                case Aspose.Cells.TextDirectionType.LeftToRight:
                    bzz[29] |= (byte)(1 << 6);
                    break;
                case Aspose.Cells.TextDirectionType.RightToLeft:
                    bzz[29] |= (byte)(1 << 7);
                    break;
            }
        }
        internal void WriteDisplayUnitLabel(Aspose.Cells.Charts.Axis axis, Aspose.Cells.Charts.DisplayUnitLabel label)
        {
            // Unlike the title and text methods, this body runs only when iew(21692) returns true.
            if (Resources2.FeatureFlags.iew(21692))
            {
                bzz[24] = (byte)(1 << 7 | 1 << 4 | 1 << 0);
                switch (label.TextHorizontalAlignment)
                {
                    case Aspose.Cells.TextAlignmentType.Center:
                        bzz[0] = (byte)0x02;
                        break;
                    case Aspose.Cells.TextAlignmentType.Distributed:
                        bzz[0] = (byte)0x07;
                        break;
                    case Aspose.Cells.TextAlignmentType.Justify:
                        bzz[0] = (byte)0x04;
                        break;
                    case Aspose.Cells.TextAlignmentType.Left:
                        bzz[0] = (byte)0x01;
                        break;
                    case Aspose.Cells.TextAlignmentType.Right:
                        bzz[0] = (byte)0x03;
                        break;
                    default:
                        break;
                }
                switch (label.TextVerticalAlignment)
                {
                    case Aspose.Cells.TextAlignmentType.Bottom:
                        bzz[1] = (byte)0x03;
                        break;
                    case Aspose.Cells.TextAlignmentType.Center:
                        bzz[1] = (byte)0x02;
                        break;
                    case Aspose.Cells.TextAlignmentType.Distributed:
                        bzz[1] = (byte)0x07;
                        break;
                    case Aspose.Cells.TextAlignmentType.Justify:
                        bzz[1] = (byte)0x04;
                        break;
                    case Aspose.Cells.TextAlignmentType.Top:
                        bzz[1] = (byte)0x01;
                        break;
                    default:
                        break;
                }
                // A shown label keeps bit 4 unless it has its own text, which clears it; a hidden
                // label gets bit 6 instead.
                if (axis.IsDisplayUnitLabelShown)
                {
                    if (label.Text != null && label.Text != "")
                    {
                        bzz[24] &= unchecked((byte)~(1 << 4));
                    }
                }
                else
                {
                    bzz[24] |= (byte)(1 << 6);
                }
                this.BuildFrameRecord(label);
                if (label.RotationAngle >= 0)
                {
                    bzz[30] = (byte)label.RotationAngle;
                }
                else
                {
                    bzz[30] = (byte)(90 - label.RotationAngle);
                }
                bzz[28] = (byte)(1 << 5 | 1 << 4);
                // Same placement rule as for titles: a label that is not auto placed, or whose
                // OcVin2ErS is false, gets 0x3A in byte 28.
                if (!label.IsAutoPlaced() || !label.OcVin2ErS())
                {
                    bzz[28] |= (byte)(1 << 3 | 1 << 1);
                }
                bzz[29] = (byte)(1 << 4);
                switch (label.TextDirection)
                {
                    case Aspose.Cells.TextDirectionType.LeftToRight:
                        bzz[29] |= (byte)(1 << 6);
                        break;
                    case Aspose.Cells.TextDirectionType.RightToLeft:
                        bzz[29] |= (byte)(1 << 7);
                        break;
                }
            }
        }
        /// <summary>
        /// Applies the frame's font colour and background mode to the buffer and returns a
        /// snapshot. The snapshot holds a value chosen by whether byte 2 is 1, the rotation byte,
        /// both alignment codes and the upper nibble of byte 29.
        /// </summary>
        internal int[] BuildFrameRecord(Aspose.Cells.Charts.ChartFrame frame)
        {
            int[] results = null;
            if (Resources2.FeatureFlags.iew(21696))
            {
            }
            else
            {
                this.WriteFontColor(frame.bsp());
                this.ApplyBackgroundMode(frame.BackgroundMode);
                results = new int[5];
                // An opaque background sets byte 2 to 2, so that case yields 0x10D; byte 2 equal
                // to 1 yields 0x20D.
                results[0] = (this.bzz[2] == 0x01) ? 0x20D : 0x10D;
            }
            // Bytes 30, 0, 1 and 29 are read as they stand at call time; in the layout methods
            // that is before rotation and byte 29 are rewritten.
            results[1] = this.bzz[30];
            results[2] = this.bzz[0];
            results[3] = this.bzz[1];
            // Example: byte 29 equal to 0x50 gives 5.
            results[4] = (byte)((this.bzz[29] & 0xF0) >> 4);
            return results;
        }
        internal void ApplyBackgroundMode(Aspose.Cells.Charts.BackgroundMode mode)
        {
            // Opaque and transparent both clear bit 7 of byte 24, and only opaque also sets byte 2
            // to 2; other modes change nothing.
            switch (mode)
            {
                case Aspose.Cells.Charts.BackgroundMode.Opaque:
                    bzz[24] &= unchecked((byte)~(1 << 7));
                    bzz[2] = (byte)0x02;
                    break;
                case Aspose.Cells.Charts.BackgroundMode.Transparent:
                    bzz[24] &= unchecked((byte)~(1 << 7));
                    break;
            }
        }
    }
}
