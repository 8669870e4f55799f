/*
 * Carries one cell format's alignment settings between an Aspose.Cells Style and a plain object
 * that can be compared. FromStyle reads a style and returns null when neither it nor its named
 * parent has alignment settings. Apply writes the captured values back onto another style.
 * Rotation is held as 0 to 180, with 255 kept as is, so negative angles are converted in both
 * directions. IsSameAlignment lets XfEntry.IsSameAs treat two entries as duplicates.
 */
using System;

namespace App.AlignmentModel
{
    internal class AlignmentInfo
    {
        /// <summary>
        /// A null name means the alignment was not marked modified, and Apply then leaves the
        /// style's value alone.
        /// </summary>
        internal string HorizontalAlignmentName;

        internal string VerticalAlignmentName;

        /// <summary>
        /// A negative style angle is held as 90 minus the angle, so -30 becomes 120.
        /// </summary>
        internal int RotationAngle;

        internal bool IsTextWrapped;

        internal int IndentLevel;

        internal bool ShrinkToFit;

        internal Aspose.Cells.TextDirectionType TextDirection;

        internal Aspose.Cells.TextAlignmentType HorizontalAlign;

        internal Aspose.Cells.TextAlignmentType VerticalAlign;

        internal AlignmentInfo()
        {
            Runtime3.Bootstrap.Initialize();
            HorizontalAlignmentName = null;
            VerticalAlignmentName = null;
            RotationAngle = 0;
            IsTextWrapped = false;
            IndentLevel = 0;
            ShrinkToFit = false;
        }

        /// <summary>
        /// Indent and the two TextAlignmentType fields take no part, so entries that differ only
        /// there compare equal.
        /// </summary>
        internal bool IsSameAlignment(AlignmentInfo other)
        {
            return this.HorizontalAlignmentName == other.HorizontalAlignmentName && this.VerticalAlignmentName == other.VerticalAlignmentName && this.IsTextWrapped == other.IsTextWrapped && this.ShrinkToFit == other.ShrinkToFit && this.RotationAngle == other.RotationAngle && this.TextDirection == other.TextDirection;
        }

        internal void Apply(Aspose.Cells.Style style, bool setRawIndent)
        {
            if (Resources2.FeatureFlags.iew(18260))
            {
                if (this.HorizontalAlignmentName != null) style.HorizontalAlignment = App.CellFormatting.EnumConverters.ParseTextAlignment2(this.HorizontalAlignmentName);
                if (this.VerticalAlignmentName != null) style.VerticalAlignment = App.CellFormatting.EnumConverters.ParseVerticalAlignment2(this.VerticalAlignmentName);
                // An indent of zero or less leaves the target indent untouched; setRawIndent picks
                // att over the IndentLevel property.
                if (this.IndentLevel > 0)
                {
                    if (setRawIndent)
                    {
                        style.att(this.IndentLevel);
                    }
                    else
                    {
                        style.IndentLevel = this.IndentLevel;
                    }
                }
                style.IsTextWrapped = this.IsTextWrapped;
                style.ShrinkToFit = this.ShrinkToFit;
                // Undoes the FromStyle encoding: a stored 120 gives 90 - 120 = -30, while 255 and
                // values up to 90 are copied directly.
                if (this.RotationAngle != 255 && this.RotationAngle > 90)
                {
                    style.RotationAngle = 90 - this.RotationAngle;
                }
                else
                {
                    style.RotationAngle = this.RotationAngle;
                }
                style.TextDirection = this.TextDirection;
            }
        }

        internal static AlignmentInfo FromStyle(Aspose.Cells.Style style)
        {
            AlignmentInfo result = null;
            if (!Resources2.FeatureFlags.iew(18264))
            {
                bool hasAlignment;
                // The parent index must lie strictly between 0 and the style count. The named
                // style only decides whether alignment is present, and every value below is still
                // read from the style itself.
                if (!(hasAlignment = style.HasAlignmentSettings()) && style.GetParentIndex() > 0 && style.GetParentIndex() < style.GetWorksheets().GetStyles().Count)
                {
                    Aspose.Cells.Style namedStyle = style.GetWorksheets().GetStyles().StyleAt(style.GetParentIndex());
                    hasAlignment = namedStyle.HasAlignmentSettings();
                }
                if (!hasAlignment)
                {
                    return null;
                }
                result = new AlignmentInfo();
                // Names are recorded only for modified alignments, but the enum copies at the end
                // are always taken.
                if (style.IsModified(Aspose.Cells.StyleModifyFlag.HorizontalAlignment)) result.HorizontalAlignmentName = App.CellFormatting.EnumConverters.FormatTextAlignment(style.HorizontalAlignment);
                if (style.IsModified(Aspose.Cells.StyleModifyFlag.VerticalAlignment)) result.VerticalAlignmentName = App.CellFormatting.EnumConverters.FormatVerticalAlignment(style.VerticalAlignment);
            }
            int angle = style.RotationAngle;
            if (angle >= 0) result.RotationAngle = angle;
            else result.RotationAngle = 90 - angle;
            result.IsTextWrapped = style.IsTextWrapped;
            result.IndentLevel = style.IndentLevel;
            result.ShrinkToFit = style.ShrinkToFit;
            result.TextDirection = style.TextDirection;
            result.HorizontalAlign = style.HorizontalAlignment;
            result.VerticalAlign = style.VerticalAlignment;
            return result;
        }
    }
}
