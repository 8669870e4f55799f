/*
 * Describes one cell format entry by its font, fill, border and number-format indexes, plus
 * optional alignment and protection objects. IsSameAs decides whether two entries can be treated
 * as the same format.
 */
namespace App.StyleModel
{
    internal class XfEntry
    {
        internal int FormatIndex;

        internal bool IsCellStyle;

        internal App.AlignmentModel.AlignmentInfo Alignment;

        internal App.ProtectionModel.ProtectionInfo Protection;

        internal int FontIndex;

        internal int IndentLevel;

        internal int FillIndex;

        internal int BorderIndex;

        internal int NumberFormatIndex;

        internal int HorizontalAlign;

        internal bool VerticalAlign;

        internal bool LeftBorder;

        internal bool RightBorder;

        internal bool DiagonalBorder;

        internal bool BottomBorder;

        internal bool TopBorder;

        internal bool OutlineBorder;

        internal Aspose.Cells.Style Style;

        internal App.NameModel.DefinedNameData DefinedName;

        /// <summary>
        /// Only the five indexes, Alignment and Protection are compared. The border flags, Style,
        /// DefinedName, FormatIndex and the remaining fields are ignored, and the method returns
        /// false outright when the feature check passes.
        /// </summary>
        internal bool IsSameAs(XfEntry other)
        {
            if (Resources2.FeatureFlags.iew(18256)) return false;
            if (this.FontIndex != other.FontIndex || this.IndentLevel != other.IndentLevel || this.FillIndex != other.FillIndex || this.BorderIndex != other.BorderIndex || this.NumberFormatIndex != other.NumberFormatIndex)
            {
                return false;
            }
            // Null on both sides counts as equal and null on one side as different; otherwise the
            // objects' own comparisons decide.
            if (this.Alignment != null)
            {
                if (other.Alignment == null) return false;
                if (!this.Alignment.IsSameAlignment(other.Alignment)) return false;
            }
            else if (other.Alignment != null)
            {
                return false;
            }
            if (this.Protection != null)
            {
                if (other.Protection == null) return false;
                if (!this.Protection.IsSameAs(other.Protection)) return false;
            }
            else if (other.Protection != null)
            {
                return false;
            }
            return true;
        }
    }
}
