/*
 * Packs one style entry into a 16-byte buffer held in aRHKwoGEL: two-byte fields for the format,
 * font, indent, fill and border indexes, then flag bytes for alignment, protection and borders.
 * The constructor runs Runtime3.Bootstrap.Initialize before setting dvoIq65sW. WriteStyle fills
 * the buffer only when the feature check passes, and takes alignment from the entry's own
 * Alignment when there is one, otherwise from its Style.
 */
using System;
using BinaryRecordEnumConversion;
using BinaryPartRecords;

namespace App.StyleWriting
{
    /// <summary>
    /// Writes a 16-byte style record (id 47).
    /// </summary>
    internal class StyleWriter : RecordBase
    {
        internal StyleWriter()
        {
            Runtime3.Bootstrap.Initialize();
            dvoIq65sW = 47;
        }

        internal void WriteStyle(App.StyleModel.XfEntry info)
        {
            // When this check returns false, nothing is written and aRHKwoGEL keeps whatever it
            // held before the call.
            if (Resources2.FeatureFlags.iew(18248))
            {
                // A fresh zeroed array on each call, so any byte not set below stays zero: byte 15
                // always, and bytes 10 and 11 when Alignment is null.
                aRHKwoGEL = new byte[16];
                // For styles that are not cell styles, 0xFFFF is written in place of a number
                // format index.
                if (!info.IsCellStyle)
                {
                    aRHKwoGEL[0] = byte.MaxValue;
                    aRHKwoGEL[1] = byte.MaxValue;
                }
                else Array.Copy(BitConverter.GetBytes(info.NumberFormatIndex), 0, aRHKwoGEL, 0, 2);
                // BitConverter.GetBytes follows the machine byte order, and only its first two
                // bytes are copied, which on a little-endian machine are the low 16 bits of the
                // value.
                Array.Copy(BitConverter.GetBytes(info.FontIndex), 0, aRHKwoGEL, 2, 2);
                // Indent levels above 4 are stored one lower, for example 6 is written as 5.
                if (info.IndentLevel > 4) Array.Copy(BitConverter.GetBytes(info.IndentLevel - 1), 0, aRHKwoGEL, 4, 2);
                else Array.Copy(BitConverter.GetBytes(info.IndentLevel), 0, aRHKwoGEL, 4, 2);
                Array.Copy(BitConverter.GetBytes(info.FillIndex), 0, aRHKwoGEL, 6, 2);
                Array.Copy(BitConverter.GetBytes(info.BorderIndex), 0, aRHKwoGEL, 8, 2);
                int flags = 0;
                // Read here but used only in the branch where Alignment is null.
                Aspose.Cells.Style style = info.Style;
                if (info.Alignment != null)
                {
                    aRHKwoGEL[10] = (byte)info.Alignment.RotationAngle;
                    aRHKwoGEL[11] = (byte)info.Alignment.IndentLevel;
                    flags |= EnumConverter.nR2YWmtrx(info.Alignment.HorizontalAlign);
                    // Horizontal alignment takes bits 0 to 2, vertical alignment starts at bit 3,
                    // and wrap is bit 6.
                    flags |= EnumConverter.SHJIextc9(info.Alignment.VerticalAlign) << 3;
                    // For example, if nR2YWmtrx returns 2, SHJIextc9 returns 1 and text wraps,
                    // byte 12 becomes 2 | 8 | 64 = 74.
                    if (info.Alignment.IsTextWrapped) flags |= 64;
                    aRHKwoGEL[12] = (byte)flags;
                    // Reset so the same variable collects byte 13: shrink-to-fit in bit 0,
                    // direction in bits 2 and 3, and protection in bits 4 and 5.
                    flags = 0;
                    if (info.Alignment.ShrinkToFit) flags |= 1;
                    // A text direction other than these two sets neither bit.
                    if (info.Alignment.TextDirection == Aspose.Cells.TextDirectionType.LeftToRight) flags |= 4;
                    else if (info.Alignment.TextDirection == Aspose.Cells.TextDirectionType.RightToLeft) flags |= 8;
                }
                else
                {
                    Aspose.Cells.TextAlignmentType horizontalAlignment = style.HorizontalAlignment;
                    Aspose.Cells.TextAlignmentType verticalAlignment = style.VerticalAlignment;
                    flags |= EnumConverter.nR2YWmtrx(horizontalAlignment);
                    flags |= EnumConverter.SHJIextc9(verticalAlignment) << 3;
                    aRHKwoGEL[12] = (byte)flags;
                    flags = 0;
                    if (style.ShrinkToFit) flags |= 1;
                    if (style.TextDirection == Aspose.Cells.TextDirectionType.LeftToRight) flags |= 4;
                    else if (style.TextDirection == Aspose.Cells.TextDirectionType.RightToLeft) flags |= 8;
                }
                if (info.Protection != null)
                {
                    if (info.Protection.IsLocked) flags |= 16;
                    if (info.Protection.IsFormulaHidden) flags |= 32;
                }
                else flags |= 16;
                aRHKwoGEL[13] = (byte)flags;
                // Reset again so the border bits start clean for byte 14.
                flags = 0;
                // Cell styles set a bit when the border is present; other styles set it when
                // absent. Cell styles never write the bottom or diagonal bits.
                if (info.IsCellStyle)
                {
                    if (info.LeftBorder) flags |= 1;
                    if (info.RightBorder) flags |= 2;
                    if (info.TopBorder) flags |= 4;
                    if (info.OutlineBorder) flags |= 32;
                }
                else
                {
                    if (!info.LeftBorder) flags |= 1;
                    if (!info.RightBorder) flags |= 2;
                    if (!info.TopBorder) flags |= 4;
                    if (!info.BottomBorder) flags |= 8;
                    if (!info.DiagonalBorder) flags |= 16;
                    if (!info.OutlineBorder) flags |= 32;
                }
                aRHKwoGEL[14] = (byte)flags;
            }
        }
    }
}
