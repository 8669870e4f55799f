namespace DrawingTextStyles
{
    /// <summary>
    /// A text style read from drawing XML: its alignment and font.
    /// </summary>
    internal class DrawingTextStyle
    {
        /// <summary>The paragraph alignment of the style.</summary>
        internal CellAlignment.CellAlignmentSettings CnLNKiM8i;

        /// <summary>The font of the style; null where it sets none.</summary>
        internal Aspose.Cells.Font dvy;
    }
}
