/*
 * Builds the 20-byte cell-format record for one Style, packing alignment, borders, fill, lock and
 * hidden flags, rotation, indent and parent linkage into bit fields of the bzz buffer. The
 * constructor sets the record id and length and calls ResetDefaults. BuildStyleRecords then ORs or
 * assigns fields into that buffer and returns a StyleRecordList with every value that does not
 * fit, such as colors whose palette lookup reports false and indents above 15. GetPatternIndex,
 * GetBackgroundColorIndex and GetColorIndex turn colors into palette indices through
 * FindOrAddPaletteIndex. BuildStyleRecords calls the private Write methods in a fixed order.
 */
using System;

using Aspose.Cells;
using Aspose.Cells.Drawing;

namespace ExtendedFormats
{
    internal class XfRecord : BiffRecordBase.BiffRecord
    {
        internal XfRecord()
        {
            base.SetRecordId(0xe0);
            base.SetRecordLength(20);
            this.bzz = new byte[20];
            this.ResetDefaults();
        }

        /// <summary>
        /// Zeroes every byte, then sets the base values that BuildStyleRecords starts from; byte 6
        /// starts at 0x20, the same bits WriteVerticalAlignment writes for Bottom. Because
        /// BuildStyleRecords mostly ORs bits in, calling it again without this reset keeps bits
        /// from the earlier call.
        /// </summary>
        internal void ResetDefaults()
        {
            Array.Clear(this.bzz, 0, this.bzz.Length);
            this.bzz[4] = 0xf5;
            this.bzz[5] = 0xff;
            this.bzz[6] = 0x20;
            this.bzz[9] = 0xf8;
            this.bzz[0x12] = 0xc0;
            this.bzz[0x13] = 0x20;
        }

        /// <summary>
        /// A zero index leaves bytes 0-1 as they are; otherwise the index is copied there in
        /// BitConverter's byte order.
        /// </summary>
        internal void SetParentIndex(ushort a)
        {
            if (a != 0)
            {
                Array.Copy(BitConverter.GetBytes(a), 0, this.bzz, 0, 2);
            }
        }

        /// <summary>
        /// Returns 0x40 without a lookup when Pattern is 0. Otherwise it returns the foreground
        /// color's palette index, passing 0x41 for Solid and 0x40 for other patterns. b stays true
        /// on the early return and is set by FindOrAddPaletteIndex otherwise.
        /// </summary>
        internal int GetPatternIndex(Style a, out bool b)
        {
            b = true;
            if (a.Pattern != 0)
            {
                if (a.Pattern == BackgroundType.Solid)
                {
                    return a.InternalForegroundColor.FindOrAddPaletteIndex(a.GetWorksheets(), 0x41, out b);
                }
                return a.InternalForegroundColor.FindOrAddPaletteIndex(a.GetWorksheets(), 0x40, out b);
            }
            return 0x40;
        }

        /// <summary>
        /// None and Solid return fixed indices and leave b true; every other pattern looks up the
        /// background color, passing 0x41.
        /// </summary>
        internal int GetBackgroundColorIndex(Style a, out bool b)
        {
            b = true;
            switch (a.Pattern)
            {
                case BackgroundType.None:
                    return 0x41;

                case BackgroundType.Solid:
                    return 0x40;
            }
            return a.InternalBackgroundColor.FindOrAddPaletteIndex(a.GetWorksheets(), 0x41, out b);
        }

        /// <summary>
        /// Border colors use the same lookup with 0x40; c is always overwritten by the lookup's out
        /// argument.
        /// </summary>
        internal int GetColorIndex(Style a, App.Styling.CellColor b, out bool c)
        {
            c = true;
            return b.FindOrAddPaletteIndex(a.GetWorksheets(), 0x40, out c);
        }

        /// <summary>
        /// When a palette lookup reports false, the full color goes into an extension record, while
        /// the returned index still fills the bit field.
        /// </summary>
        internal CellStyleRecords.StyleRecordList BuildStyleRecords(Style a, int b)
        {
            CellStyleRecords.StyleRecordList records = new CellStyleRecords.StyleRecordList();
            // For a cell style, byte 9 takes the applied groups as they are. For other styles it
            // takes their complement with the low two bits cleared, e.g. groups 0x05 become 0xf8.
            if (a.IsCellStyle())
            {
                this.bzz[9] = a.GetAppliedGroups();
            }
            else
            {
                this.bzz[9] = (byte) (~a.GetAppliedGroups() & 0xfc);
            }
            // A cell style sets bytes 4-5 to 1 and 0. When it has a parent, they become the parent
            // index shifted left by 4 plus 1, e.g. parent 2 gives 0x21. A packed value of 0xfff1,
            // as from parent 0xfff, keeps 1 and 0.
            if (a.IsCellStyle())
            {
                this.bzz[4] = 1;
                this.bzz[5] = 0;
                if (a.GetParentIndex() != 0)
                {
                    ushort parent = (ushort) ((a.GetParentIndex() << 4) + 1);
                    if (parent != 0xfff1)
                    {
                        Array.Copy(BitConverter.GetBytes(parent), 0, this.bzz, 4, 2);
                    }
                }
            }
            else
            {
                this.bzz[4] = 0xf5;
                this.bzz[5] = 0xff;
            }
            bool flag = false;
            // A gradient sets byte 0x11 to 4, puts the foreground palette index in byte 0x12 and
            // always adds a GradientFill record; the background and pattern branches below are
            // skipped.
            if (a.IsGradient)
            {
                this.bzz[0x11] = 4;
                int patternIndex = this.GetPatternIndex(a, out flag);
                if (!flag)
                {
                    records.AddValue(StyleExtensionProperties.ExtensionPropertyType.ForegroundColor, a.InternalForegroundColor);
                }
                // Keeps only bit 7 of byte 0x12, where the background index's low bit sits, before
                // ORing in the foreground index.
                this.bzz[0x12] = (byte) (this.bzz[0x12] & 0x80);
                this.bzz[0x12] = (byte) (this.bzz[0x12] | ((byte) patternIndex));
                GradientFill fill = new GradientFill(null, null);
                fill.lYOSYE11G(GradientColorType.TwoColors, a.InternalForegroundColor, 0.0, a.InternalBackgroundColor, a.GetGradientStyle(), a.GetGradientVariant());
                records.AddValue(StyleExtensionProperties.ExtensionPropertyType.GradientFill, fill);
            }
            else
            {
                // The background index is split: its low bit goes to bit 7 of byte 0x12 and the
                // rest to byte 0x13, e.g. 0x41 sets bit 7 and stores 0x20. This runs before the
                // foreground write, which keeps bit 7 by masking with 0x80.
                if (!ColorChannelTests.ColorUtil.O2ONKxWjY(a.BackgroundColor) && (a.Pattern != 0))
                {
                    int backgroundIndex = this.GetBackgroundColorIndex(a, out flag);
                    if (!flag)
                    {
                        records.AddValue(StyleExtensionProperties.ExtensionPropertyType.BackgroundColor, a.InternalBackgroundColor);
                    }
                    // An index of -1 skips all these bit writes.
                    if (backgroundIndex != -1)
                    {
                        int bits = ((int) a.Pattern) << 2;
                        this.bzz[0x11] = (byte) bits;
                        bits = backgroundIndex & 1;
                        if (bits == 1)
                        {
                            this.bzz[0x12] = (byte) (this.bzz[0x12] | 0x80);
                        }
                        else
                        {
                            this.bzz[0x12] = (byte) (this.bzz[0x12] & -129);
                        }
                        bits = backgroundIndex >> 1;
                        // Byte 0x13 is assigned, not ORed, so it replaces whatever it held.
                        this.bzz[0x13] = (byte) bits;
                    }
                }
                // Byte 0x11 is assigned the pattern shifted left by 2, e.g. pattern 3 gives 0x0c,
                // which wipes earlier bits there; the foreground palette index then fills the low
                // 7 bits of byte 0x12.
                if (a.Pattern != 0)
                {
                    this.bzz[0x11] = (byte) (((int) a.Pattern) << 2);
                    int foregroundIndex = this.GetPatternIndex(a, out flag);
                    if (!flag)
                    {
                        records.AddValue(StyleExtensionProperties.ExtensionPropertyType.ForegroundColor, a.InternalForegroundColor);
                    }
                    this.bzz[0x12] = (byte) (this.bzz[0x12] & 0x80);
                    this.bzz[0x12] = (byte) (this.bzz[0x12] | ((byte) foregroundIndex));
                }
            }
            // This must follow the background write, which assigns byte 0x13 outright.
            if (a.GetPivotButton())
            {
                this.bzz[0x13] = (byte) (this.bzz[0x13] | 0x40);
            }
            // Order matters: the fill code above assigns byte 0x11 whole, and WriteBorderStyles
            // then sets or clears its bit 0, so running the fill code afterwards would lose the
            // diagonal bit.
            this.WriteBorderColors(a, records);
            this.WriteBorderStyles(a);
            this.WriteHorizontalAlignment(a);
            this.WriteVerticalAlignment(a);
            // Context leaves both direction bits clear; LeftToRight sets 0x40 in byte 8 and every
            // other value sets 0x80.
            if (a.TextDirection != TextDirectionType.Context)
            {
                if (a.TextDirection == TextDirectionType.LeftToRight)
                {
                    this.bzz[8] = (byte) (this.bzz[8] | 0x40);
                }
                else
                {
                    this.bzz[8] = (byte) (this.bzz[8] | 0x80);
                }
            }
            // -1 leaves bytes 2-3 as they are; otherwise the low 16 bits of the format index are
            // copied there.
            if (a.GetFormatIndex() != -1)
            {
                Array.Copy(BitConverter.GetBytes((ushort) a.GetFormatIndex()), 0, this.bzz, 2, 2);
            }
            if (a.IsTextWrapped)
            {
                this.bzz[6] = (byte) (this.bzz[6] | 8);
            }
            // Angles of 0 and above are stored directly; a negative angle is stored as 90 minus
            // it, e.g. -45 becomes 135. The byte cast keeps only the low 8 bits.
            if (a.RotationAngle >= 0)
            {
                this.bzz[7] = (byte) a.RotationAngle;
            }
            else
            {
                this.bzz[7] = (byte) (90 - a.RotationAngle);
            }
            // In byte 4, bit 0 is cleared for unlocked styles, bit 1 marks hidden formulas and bit
            // 3 marks the quote prefix.
            if (!a.IsLocked)
            {
                this.bzz[4] = (byte) (this.bzz[4] & 0xfe);
            }
            if (a.IsFormulaHidden)
            {
                this.bzz[4] = (byte) (this.bzz[4] | 2);
            }
            if (a.GetQuotePrefix())
            {
                this.bzz[4] = (byte) (this.bzz[4] | 8);
            }
            if (a.ShrinkToFit)
            {
                this.bzz[8] = (byte) (this.bzz[8] | 0x10);
            }
            // The low nibble of byte 8 holds the indent. Above 15 it saturates at 15 and the real
            // value goes into an Indent record as a short, e.g. 20 stores 15 plus a record of 20.
            if (a.IndentLevel != 0)
            {
                this.bzz[8] = (byte) (this.bzz[8] & 240);
                if (a.IndentLevel > 15)
                {
                    this.bzz[8] = (byte) (this.bzz[8] | 15);
                    records.AddValue(StyleExtensionProperties.ExtensionPropertyType.Indent, (short) a.IndentLevel);
                }
                else
                {
                    this.bzz[8] = (byte) (this.bzz[8] | ((byte) a.IndentLevel));
                }
            }
            // Bit 1 of byte 0x11 is set on every build, after all other writes to that byte.
            this.bzz[0x11] = (byte) (((int) this.bzz[0x11]) | 2);
            return records;
        }

        /// <summary>
        /// Each border's color is written only when its line style is not None. Left fills the low
        /// bits of byte 12. Right puts its low bit in bit 7 of byte 12 and the rest in byte 13. Top
        /// fills byte 14. Bottom puts its low bit in bit 7 of byte 14 and the rest in byte 15.
        /// </summary>
        private void WriteBorderColors(Style a, CellStyleRecords.StyleRecordList b)
        {
            int bits;
            int colorIndex = -1;
            bool found = false;
            App.Styling.CellColor color = a.Borders[BorderType.LeftBorder].InternalColor;
            CellBorderType lineStyle = a.Borders[BorderType.LeftBorder].LineStyle;
            if (lineStyle != CellBorderType.None)
            {
                colorIndex = this.GetColorIndex(a, color, out found);
                if (!found)
                {
                    b.AddValue(StyleExtensionProperties.ExtensionPropertyType.LeftBorderColor, color);
                }
                this.bzz[12] = (byte) (this.bzz[12] | ((byte) colorIndex));
            }
            color = a.Borders[BorderType.RightBorder].InternalColor;
            lineStyle = a.Borders[BorderType.RightBorder].LineStyle;
            if (lineStyle != CellBorderType.None)
            {
                colorIndex = this.GetColorIndex(a, color, out found);
                if (!found)
                {
                    b.AddValue(StyleExtensionProperties.ExtensionPropertyType.RightBorderColor, color);
                }
                bits = colorIndex & 1;
                colorIndex = colorIndex >> 1;
                if (bits == 0)
                {
                    this.bzz[12] = (byte) (this.bzz[12] & 0x7f);
                }
                else
                {
                    this.bzz[12] = (byte) (this.bzz[12] | 0x80);
                }
                this.bzz[13] = (byte) (this.bzz[13] | ((byte) colorIndex));
            }
            color = a.Borders[BorderType.TopBorder].InternalColor;
            lineStyle = a.Borders[BorderType.TopBorder].LineStyle;
            if (lineStyle != CellBorderType.None)
            {
                colorIndex = this.GetColorIndex(a, color, out found);
                if (!found)
                {
                    b.AddValue(StyleExtensionProperties.ExtensionPropertyType.TopBorderColor, color);
                }
                this.bzz[14] = (byte) (this.bzz[14] | ((byte) colorIndex));
            }
            color = a.Borders[BorderType.BottomBorder].InternalColor;
            lineStyle = a.Borders[BorderType.BottomBorder].LineStyle;
            if (lineStyle != CellBorderType.None)
            {
                colorIndex = this.GetColorIndex(a, color, out found);
                if (!found)
                {
                    b.AddValue(StyleExtensionProperties.ExtensionPropertyType.BottomBorderColor, color);
                }
                bits = colorIndex & 1;
                if (bits == 0)
                {
                    this.bzz[14] = (byte) (this.bzz[14] & 0x7f);
                }
                else
                {
                    this.bzz[14] = (byte) (this.bzz[14] | 0x80);
                }
                colorIndex = colorIndex >> 1;
                this.bzz[15] = (byte) (this.bzz[15] | ((byte) colorIndex));
            }
            color = a.Borders.method_7();
            lineStyle = a.Borders.DiagonalStyle;
            if (lineStyle != CellBorderType.None)
            {
                colorIndex = this.GetColorIndex(a, color, out found);
                if (!found)
                {
                    b.AddValue(StyleExtensionProperties.ExtensionPropertyType.DiagonalBorderColor, color);
                }
                // The low two bits of the diagonal index go to bits 6-7 of byte 15, and the rest,
                // shifted right by 2, go into byte 0x10. For example, 0x41 ORs 0x40 into byte 15
                // and 0x10 into byte 0x10.
                bits = colorIndex & 3;
                if (bits != 0)
                {
                    this.bzz[15] = (byte) (this.bzz[15] | ((byte) (bits << 6)));
                }
                bits = colorIndex & 0xfffc;
                this.bzz[0x10] = (byte) (this.bzz[0x10] | ((byte) (bits >> 2)));
            }
        }

        /// <summary>
        /// Line styles go in nibbles: left low and right high in byte 10, top low and bottom high
        /// in byte 11; None writes nothing.
        /// </summary>
        private void WriteBorderStyles(Style a)
        {
            BorderCollection borders = a.Borders;
            CellBorderType lineStyle = borders[BorderType.LeftBorder].LineStyle;
            if (lineStyle != CellBorderType.None)
            {
                this.bzz[10] = (byte) (this.bzz[10] | ((byte) ((int) lineStyle)));
            }
            lineStyle = borders[BorderType.RightBorder].LineStyle;
            if (lineStyle != CellBorderType.None)
            {
                this.bzz[10] = (byte) (this.bzz[10] | ((byte) (((byte) ((int) lineStyle)) << 4)));
            }
            lineStyle = borders[BorderType.TopBorder].LineStyle;
            if (lineStyle != CellBorderType.None)
            {
                this.bzz[11] = (byte) (this.bzz[11] | ((byte) ((int) lineStyle)));
            }
            lineStyle = borders[BorderType.BottomBorder].LineStyle;
            if (lineStyle != CellBorderType.None)
            {
                this.bzz[11] = (byte) (this.bzz[11] | ((byte) (((byte) ((int) lineStyle)) << 4)));
            }
            lineStyle = a.Borders.DiagonalStyle;
            if (lineStyle != CellBorderType.None)
            {
                // The diagonal style is shifted left by 5. The byte cast keeps bits 5-7 for byte
                // 0x10, and bit 8 is carried into bit 0 of byte 0x11. For example, style 9 gives
                // 0x120, so 0x20 goes into byte 0x10 and bit 0 is set.
                int bits = ((byte) ((int) lineStyle)) << 5;
                this.bzz[0x10] = (byte) (this.bzz[0x10] | ((byte) bits));
                bits &= 0x100;
                if (bits == 0)
                {
                    this.bzz[0x11] = (byte) (this.bzz[0x11] & 0xfe);
                }
                else
                {
                    this.bzz[0x11] = (byte) (this.bzz[0x11] | 1);
                }
                // The method_8 value is shifted into bits 6-7 of byte 13, above the right border
                // color bits.
                this.bzz[13] = (byte) (this.bzz[13] | ((byte) (a.Borders.method_8() << 6)));
            }
        }

        /// <summary>
        /// Horizontal alignment takes the low 3 bits of byte 6, cleared with 0xf8 before the code
        /// 0-7 is ORed in; values not listed leave those bits unchanged.
        /// </summary>
        private void WriteHorizontalAlignment(Style a)
        {
            switch (a.HorizontalAlignment)
            {
                case TextAlignmentType.General:
                    this.bzz[6] = (byte) (this.bzz[6] & 0xf8);
                    break;

                case TextAlignmentType.Left:
                    this.bzz[6] = (byte) (this.bzz[6] & 0xf8);
                    this.bzz[6] = (byte) (this.bzz[6] | 1);
                    break;

                case TextAlignmentType.Center:
                    this.bzz[6] = (byte) (this.bzz[6] & 0xf8);
                    this.bzz[6] = (byte) (this.bzz[6] | 2);
                    break;

                case TextAlignmentType.Right:
                    this.bzz[6] = (byte) (this.bzz[6] & 0xf8);
                    this.bzz[6] = (byte) (this.bzz[6] | 3);
                    break;

                case TextAlignmentType.Fill:
                    this.bzz[6] = (byte) (this.bzz[6] & 0xf8);
                    this.bzz[6] = (byte) (this.bzz[6] | 4);
                    break;

                case TextAlignmentType.Justify:
                    this.bzz[6] = (byte) (this.bzz[6] & 0xf8);
                    this.bzz[6] = (byte) (this.bzz[6] | 5);
                    break;

                case TextAlignmentType.CenterAcross:
                    this.bzz[6] = (byte) (this.bzz[6] & 0xf8);
                    this.bzz[6] = (byte) (this.bzz[6] | 6);
                    break;

                case TextAlignmentType.Distributed:
                    this.bzz[6] = (byte) (this.bzz[6] & 0xf8);
                    this.bzz[6] = (byte) (this.bzz[6] | 7);
                    break;
            }
        }

        /// <summary>
        /// Vertical alignment takes bits 4-6 of byte 6, cleared with 0x8f; Top leaves them zero,
        /// and values not listed leave them unchanged.
        /// </summary>
        private void WriteVerticalAlignment(Style a)
        {
            switch (a.VerticalAlignment)
            {
                case TextAlignmentType.Top:
                    this.bzz[6] = (byte) (this.bzz[6] & 0x8f);
                    break;

                case TextAlignmentType.Center:
                    this.bzz[6] = (byte) (this.bzz[6] & 0x8f);
                    this.bzz[6] = (byte) (this.bzz[6] | 0x10);
                    break;

                case TextAlignmentType.Bottom:
                    this.bzz[6] = (byte) (this.bzz[6] & 0x8f);
                    this.bzz[6] = (byte) (this.bzz[6] | 0x20);
                    break;

                case TextAlignmentType.Justify:
                    this.bzz[6] = (byte) (this.bzz[6] & 0x8f);
                    this.bzz[6] = (byte) (this.bzz[6] | 0x30);
                    break;

                case TextAlignmentType.Distributed:
                    this.bzz[6] = (byte) (this.bzz[6] & 0x8f);
                    this.bzz[6] = (byte) (this.bzz[6] | 0x40);
                    break;
            }
        }
    }
}
