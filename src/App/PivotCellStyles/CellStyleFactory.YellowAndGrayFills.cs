namespace App.PivotCellStyles {
    using System.Drawing;
    using Aspose.Cells;
    using App.CellFormatting;
    internal partial class CellStyleFactory {
        internal static Aspose.Cells.Style CreateBottomBorderStyle(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style;
            // Every factory builds a new Style bound to the given worksheet collection and hands
            // it back. Callers can change the result without affecting styles returned by other
            // calls.
            style = new Aspose.Cells.Style(worksheets);
            // Colours go to ApplyBorder as packed ARGB integers tagged ColorType.RGB.
            // Color.Black.ToArgb() is 0xFF000000, which is -16777216 as a signed int. Passing a
            // plain RGB value without the alpha byte would give a different integer.
            style.ApplyBorder(BottomBorder, Resources2.FeatureFlags.GetString(360374), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }
        internal static Aspose.Cells.Style CreateBoldBorderedStyle(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style;
            style = new Aspose.Cells.Style(worksheets);
            style.Font.IsBold = true;
            // The line style for each edge is read from Resources2.FeatureFlags by a numeric key,
            // and each edge uses its own key. Changing a key changes only that edge.
            style.ApplyBorder(TopBorder, Resources2.FeatureFlags.GetString(360386), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.ApplyBorder(BottomBorder, Resources2.FeatureFlags.GetString(360398), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.ApplyBorder(LeftBorder, Resources2.FeatureFlags.GetString(360410), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.ApplyBorder(RightBorder, Resources2.FeatureFlags.GetString(360422), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }
        internal static Aspose.Cells.Style CreateBoldFullGridStyle(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style;
            style = new Aspose.Cells.Style(worksheets);
            style.Font.IsBold = true;
            style.ApplyBorder(TopBorder, Resources2.FeatureFlags.GetString(360434), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.ApplyBorder(BottomBorder, Resources2.FeatureFlags.GetString(360446), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.ApplyBorder(LeftBorder, Resources2.FeatureFlags.GetString(360458), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.ApplyBorder(RightBorder, Resources2.FeatureFlags.GetString(360470), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            // Beyond the four sides, this style also applies DiagonalBorder and DiagonalBorder2 in
            // black. The same six-edge set appears in CreateGridBorderStyle.
            style.ApplyBorder(DiagonalBorder, Resources2.FeatureFlags.GetString(360482), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.ApplyBorder(DiagonalBorder2, Resources2.FeatureFlags.GetString(360494), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }
        internal static Aspose.Cells.Style CreateBoldBottomRightStyle(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style;
            style = new Aspose.Cells.Style(worksheets);
            style.Font.IsBold = true;
            // Only the bottom, left and right edges are bordered; the top edge is left unset.
            style.ApplyBorder(BottomBorder, Resources2.FeatureFlags.GetString(360506), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.ApplyBorder(LeftBorder, Resources2.FeatureFlags.GetString(360518), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.ApplyBorder(RightBorder, Resources2.FeatureFlags.GetString(360530), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }
        internal static Aspose.Cells.Style CreateBoldCenteredStyle(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style;
            style = new Aspose.Cells.Style(worksheets);
            style.Font.IsBold = true;
            // Centred horizontally, with all four sides bordered in black and bold text.
            style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
            style.ApplyBorder(TopBorder, Resources2.FeatureFlags.GetString(360542), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.ApplyBorder(BottomBorder, Resources2.FeatureFlags.GetString(360554), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.ApplyBorder(LeftBorder, Resources2.FeatureFlags.GetString(360566), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.ApplyBorder(RightBorder, Resources2.FeatureFlags.GetString(360578), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }
        internal static Aspose.Cells.Style CreateYellowHeaderStyle(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style;
            style = new Aspose.Cells.Style(worksheets);
            style.Font.IsBold = true;
            // Pattern must be Solid for ForegroundColor to act as the cell fill. Without it the
            // colour is stored but the cell stays unfilled.
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            // Color.FromArgb(255, 255, 204) sets alpha to 255, giving an opaque pale yellow fill.
            // The fill only shows because Pattern is set to Solid.
            style.ForegroundColor = System.Drawing.Color.FromArgb(255, 255, 204);
            style.ApplyBorder(TopBorder, Resources2.FeatureFlags.GetString(360590), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.ApplyBorder(BottomBorder, Resources2.FeatureFlags.GetString(360602), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.ApplyBorder(LeftBorder, Resources2.FeatureFlags.GetString(360614), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.ApplyBorder(RightBorder, Resources2.FeatureFlags.GetString(360626), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }
        internal static Aspose.Cells.Style CreateBoldItalicYellowStyle(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style;
            style = new Aspose.Cells.Style(worksheets);
            style.Font.IsBold = true;
            style.Font.IsItalic = true;
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            // This is the same pale yellow fill as the yellow header style, with italic added, and
            // only the left and right edges are bordered.
            style.ForegroundColor = System.Drawing.Color.FromArgb(255, 255, 204);
            // Only the left and right edges are bordered, so stacked cells with this style read as
            // one continuous column.
            style.ApplyBorder(LeftBorder, Resources2.FeatureFlags.GetString(360638), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.ApplyBorder(RightBorder, Resources2.FeatureFlags.GetString(360650), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }
        internal static Aspose.Cells.Style CreateBoldLeftRightStyle(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style;
            style = new Aspose.Cells.Style(worksheets);
            style.Font.IsBold = true;
            style.ApplyBorder(LeftBorder, Resources2.FeatureFlags.GetString(360664), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.ApplyBorder(RightBorder, Resources2.FeatureFlags.GetString(360676), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }
        internal static Aspose.Cells.Style CreateInsideVerticalStyle(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style;
            style = new Aspose.Cells.Style(worksheets);
            // Only DiagonalBorder2 is applied here, in black, with no font or fill settings.
            style.ApplyBorder(DiagonalBorder2, Resources2.FeatureFlags.GetString(360688), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }
        internal static Aspose.Cells.Style CreateYellowFillBorderStyle(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style;
            style = new Aspose.Cells.Style(worksheets);
            style.Font.IsBold = true;
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.ForegroundColor = System.Drawing.Color.FromArgb(255, 255, 204);
            style.ApplyBorder(LeftBorder, Resources2.FeatureFlags.GetString(360700), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.ApplyBorder(RightBorder, Resources2.FeatureFlags.GetString(360712), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            // DiagonalBorder2 is added here on top of the left and right edges. The set of edges
            // differs from CreateBoldItalicYellowStyle, even though the fill is the same.
            style.ApplyBorder(DiagonalBorder2, Resources2.FeatureFlags.GetString(360726), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }
        /// <summary>
        /// Plain bold text with no border, fill or alignment. Several other factories here build
        /// the same result.
        /// </summary>
        internal static Aspose.Cells.Style CreateBoldStyle3(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style;
            style = new Aspose.Cells.Style(worksheets);
            style.Font.IsBold = true;
            return style;
        }
        internal static Aspose.Cells.Style CreateTopBorderStyle(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style;
            style = new Aspose.Cells.Style(worksheets);
            style.ApplyBorder(TopBorder, Resources2.FeatureFlags.GetString(360738), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }
        internal static Aspose.Cells.Style CreateBoldFontStyle(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style;
            style = new Aspose.Cells.Style(worksheets);
            style.Font.IsBold = true;
            return style;
        }
        internal static Aspose.Cells.Style CreateGrayFillStyle(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style;
            style = new Aspose.Cells.Style(worksheets);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            // Light grey fill (192, 192, 192), opaque because the three-argument FromArgb fixes
            // alpha at 255. It appears only because Pattern is set to Solid just above.
            style.ForegroundColor = System.Drawing.Color.FromArgb(192, 192, 192);
            return style;
        }
        internal static Aspose.Cells.Style CreateRightAlignedGrayStyle(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style;
            style = new Aspose.Cells.Style(worksheets);
            // Right alignment is combined with the same grey fill as CreateGrayFillStyle. Change
            // both together if the two must keep matching.
            style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.ForegroundColor = System.Drawing.Color.FromArgb(192, 192, 192);
            return style;
        }
        internal static Aspose.Cells.Style CreateTopBorderOnlyStyle(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style;
            style = new Aspose.Cells.Style(worksheets);
            style.ApplyBorder(TopBorder, Resources2.FeatureFlags.GetString(360750), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }
        internal static Aspose.Cells.Style CreateLeftBorderStyle(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style;
            style = new Aspose.Cells.Style(worksheets);
            style.ApplyBorder(LeftBorder, Resources2.FeatureFlags.GetString(360762), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }
        internal static Aspose.Cells.Style CreateGridBorderStyle(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style;
            style = new Aspose.Cells.Style(worksheets);
            style.ApplyBorder(TopBorder, Resources2.FeatureFlags.GetString(360774), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.ApplyBorder(BottomBorder, Resources2.FeatureFlags.GetString(360786), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.ApplyBorder(LeftBorder, Resources2.FeatureFlags.GetString(360798), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.ApplyBorder(RightBorder, Resources2.FeatureFlags.GetString(360810), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.ApplyBorder(DiagonalBorder, Resources2.FeatureFlags.GetString(360822), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.ApplyBorder(DiagonalBorder2, Resources2.FeatureFlags.GetString(360834), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }
        /// <summary>
        /// This delegates to CreateGridBorderStyle, so every change there also changes this style.
        /// </summary>
        internal static Aspose.Cells.Style CreateDefaultGridStyle(Aspose.Cells.WorksheetCollection worksheets) {
            return CreateGridBorderStyle(worksheets);
        }
        internal static Aspose.Cells.Style CreateBoldLabelStyle(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style;
            style = new Aspose.Cells.Style(worksheets);
            style.Font.IsBold = true;
            return style;
        }
        internal static Aspose.Cells.Style CreateFourSideBorderStyle2(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style;
            style = new Aspose.Cells.Style(worksheets);
            style.ApplyBorder(TopBorder, Resources2.FeatureFlags.GetString(360846), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.ApplyBorder(BottomBorder, Resources2.FeatureFlags.GetString(360858), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.ApplyBorder(LeftBorder, Resources2.FeatureFlags.GetString(360870), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.ApplyBorder(RightBorder, Resources2.FeatureFlags.GetString(360882), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }
        internal static Aspose.Cells.Style CreateRotatedHeaderStyle(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style;
            style = new Aspose.Cells.Style(worksheets);
            style.Font.IsBold = true;
            // The font size is set explicitly to 12, so this style does not follow the workbook's
            // default font size.
            style.Font.Size = 12;
            // A rotation of 90 turns the header text to run vertically. Bold 12-point text keeps
            // the narrow column readable.
            style.RotationAngle = 90;
            return style;
        }
        internal static Aspose.Cells.Style CreateTopRightBorderStyle(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style;
            style = new Aspose.Cells.Style(worksheets);
            style.ApplyBorder(TopBorder, Resources2.FeatureFlags.GetString(360894), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.ApplyBorder(RightBorder, Resources2.FeatureFlags.GetString(360906), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }
        internal static Aspose.Cells.Style CreateBoldBottomBorderStyle(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style;
            style = new Aspose.Cells.Style(worksheets);
            style.Font.IsBold = true;
            // Despite the method name, all four sides are bordered here, not just the bottom.
            style.ApplyBorder(TopBorder, Resources2.FeatureFlags.GetString(360918), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.ApplyBorder(BottomBorder, Resources2.FeatureFlags.GetString(360930), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.ApplyBorder(LeftBorder, Resources2.FeatureFlags.GetString(360942), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.ApplyBorder(RightBorder, Resources2.FeatureFlags.GetString(360954), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }
        internal static Aspose.Cells.Style CreateWhiteOnBlackStyle(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style;
            style = new Aspose.Cells.Style(worksheets);
            // White bold text on a solid black fill. If the fill is dropped, the white font
            // becomes unreadable on the default background.
            style.Font.Color = System.Drawing.Color.White;
            style.Font.IsBold = true;
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.ForegroundColor = System.Drawing.Color.Black;
            return style;
        }
        internal static Aspose.Cells.Style CreateBoldRightBorderStyle(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style;
            style = new Aspose.Cells.Style(worksheets);
            style.Font.IsBold = true;
            style.ApplyBorder(RightBorder, Resources2.FeatureFlags.GetString(360966), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }
        internal static Aspose.Cells.Style CreateBoldPlainStyle(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style;
            style = new Aspose.Cells.Style(worksheets);
            style.Font.IsBold = true;
            return style;
        }
        internal static Aspose.Cells.Style CreateBoldSimpleStyle(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style;
            style = new Aspose.Cells.Style(worksheets);
            style.Font.IsBold = true;
            return style;
        }
        internal static Aspose.Cells.Style CreateBoldTopLeftStyle(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style;
            style = new Aspose.Cells.Style(worksheets);
            style.Font.IsBold = true;
            // Only the top and left edges are bordered, together with bold text.
            style.ApplyBorder(TopBorder, Resources2.FeatureFlags.GetString(360982), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.ApplyBorder(LeftBorder, Resources2.FeatureFlags.GetString(360994), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }
        internal static Aspose.Cells.Style CreateTopLeftBorderStyle(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style;
            style = new Aspose.Cells.Style(worksheets);
            style.ApplyBorder(TopBorder, Resources2.FeatureFlags.GetString(361006), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.ApplyBorder(LeftBorder, Resources2.FeatureFlags.GetString(361018), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }
        /// <summary>
        /// This is the only factory whose line style comes from the caller. The border type is
        /// turned into the line-style text through EnumConverters.FormatCellBorderType, and only
        /// the top edge receives it.
        /// </summary>
        internal static Aspose.Cells.Style CreateCellBorderStyle(Aspose.Cells.WorksheetCollection worksheets, Aspose.Cells.CellBorderType borderType) {
            Aspose.Cells.Style style;
            style = new Aspose.Cells.Style(worksheets);
            // The colour is fixed to black and only the top edge is set, whatever borderType is
            // passed in.
            style.ApplyBorder(TopBorder, EnumConverters.FormatCellBorderType(borderType), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }
        internal static Aspose.Cells.Style CreateTopBottomBorderStyle3(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style;
            style = new Aspose.Cells.Style(worksheets);
            // Only the top and bottom edges are bordered; each edge uses its own resource key.
            style.ApplyBorder(TopBorder, Resources2.FeatureFlags.GetString(361030), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.ApplyBorder(BottomBorder, Resources2.FeatureFlags.GetString(361046), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }
        internal static Aspose.Cells.Style CreateBoldThreeSideBorderStyle(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style;
            style = new Aspose.Cells.Style(worksheets);
            style.Font.IsBold = true;
            // Top, left and right edges only; the bottom edge is left open for the row beneath.
            style.ApplyBorder(TopBorder, Resources2.FeatureFlags.GetString(361062), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.ApplyBorder(LeftBorder, Resources2.FeatureFlags.GetString(361074), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.ApplyBorder(RightBorder, Resources2.FeatureFlags.GetString(361088), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }
        internal static Aspose.Cells.Style CreateRightBorderStyle2(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style;
            style = new Aspose.Cells.Style(worksheets);
            style.ApplyBorder(RightBorder, Resources2.FeatureFlags.GetString(361100), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }
        internal static Aspose.Cells.Style CreateGrayBorderStyle(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style;
            style = new Aspose.Cells.Style(worksheets);
            // Each edge is mid grey, made from Color.FromArgb(128, 128, 128). With alpha implied
            // at 255, ToArgb packs this as 0xFF808080, so the line stays fully opaque.
            style.ApplyBorder(TopBorder, Resources2.FeatureFlags.GetString(361112), Aspose.Cells.ColorType.RGB, System.Drawing.Color.FromArgb(128, 128, 128).ToArgb(), 0);
            style.ApplyBorder(BottomBorder, Resources2.FeatureFlags.GetString(361124), Aspose.Cells.ColorType.RGB, System.Drawing.Color.FromArgb(128, 128, 128).ToArgb(), 0);
            style.ApplyBorder(LeftBorder, Resources2.FeatureFlags.GetString(361136), Aspose.Cells.ColorType.RGB, System.Drawing.Color.FromArgb(128, 128, 128).ToArgb(), 0);
            style.ApplyBorder(RightBorder, Resources2.FeatureFlags.GetString(361148), Aspose.Cells.ColorType.RGB, System.Drawing.Color.FromArgb(128, 128, 128).ToArgb(), 0);
            return style;
        }
        internal static Aspose.Cells.Style CreateAllBordersStyle(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style;
            style = new Aspose.Cells.Style(worksheets);
            style.ApplyBorder(TopBorder, Resources2.FeatureFlags.GetString(361160), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.ApplyBorder(BottomBorder, Resources2.FeatureFlags.GetString(361172), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.ApplyBorder(LeftBorder, Resources2.FeatureFlags.GetString(361184), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.ApplyBorder(RightBorder, Resources2.FeatureFlags.GetString(361196), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }
        /// <summary>
        /// Mixed border colours: the top, left and right edges use mid grey (128, 128, 128), but
        /// the bottom edge is black. Keep the bottom edge black when changing the other sides so
        /// this style still closes off a row group.
        /// </summary>
        internal static Aspose.Cells.Style CreateGrayInsideBorderStyle(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style;
            style = new Aspose.Cells.Style(worksheets);
            style.ApplyBorder(TopBorder, Resources2.FeatureFlags.GetString(361208), Aspose.Cells.ColorType.RGB, System.Drawing.Color.FromArgb(128, 128, 128).ToArgb(), 0);
            style.ApplyBorder(BottomBorder, Resources2.FeatureFlags.GetString(361220), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.ApplyBorder(LeftBorder, Resources2.FeatureFlags.GetString(361232), Aspose.Cells.ColorType.RGB, System.Drawing.Color.FromArgb(128, 128, 128).ToArgb(), 0);
            style.ApplyBorder(RightBorder, Resources2.FeatureFlags.GetString(361244), Aspose.Cells.ColorType.RGB, System.Drawing.Color.FromArgb(128, 128, 128).ToArgb(), 0);
            return style;
        }
    }
}
