namespace App.PivotCellStyles {
    internal partial class CellStyleFactory {
        /// <summary>
        /// Side selectors handed to mwjY4uMHN by every bordered factory below. They are mutable
        /// statics and are not assigned in this file, so whatever value they hold when a factory
        /// runs is the side it gets.
        /// </summary>
        internal static int RightBorder;
        internal static int TopBorder;
        internal static int BottomBorder;
        internal static int LeftBorder;
        /// <summary>
        /// DiagonalStyle, TripleBorderStyle and ConditionalTotalStyle use DiagonalBorder2 instead.
        /// Only BottomDiagonalStyle uses this one, so the two diagonals stay separate choices.
        /// </summary>
        internal static int DiagonalBorder;
        internal static int DiagonalBorder2;

        /// <summary>
        /// Each factory builds a new Style bound to the given worksheets. Callers never share an
        /// instance, so changing a returned style does not leak into other cells.
        /// </summary>
        internal static Aspose.Cells.Style ItalicStyle(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style = new Aspose.Cells.Style(worksheets);
            style.Font.IsItalic = true;
            return style;
        }

        internal static Aspose.Cells.Style CenteredStyle(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style = new Aspose.Cells.Style(worksheets);
            style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
            return style;
        }

        /// <summary>
        /// The caller's indentLevel goes straight through without a range check, so any limit comes
        /// from Aspose.Cells itself. Left alignment is set explicitly here rather than left at the
        /// default.
        /// </summary>
        internal static Aspose.Cells.Style IndentedLeftStyle(Aspose.Cells.WorksheetCollection worksheets, int indentLevel) {
            Aspose.Cells.Style style = new Aspose.Cells.Style(worksheets);
            style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
            style.IndentLevel = indentLevel;
            return style;
        }

        /// <summary>
        /// Four black sides: top, bottom, left, then right. Every mwjY4uMHN call in this class
        /// passes a side field, an IUuZohKNx lookup, ColorType.RGB, black as an ARGB int and 0.
        /// Only the side and the lookup key change between calls.
        /// </summary>
        internal static Aspose.Cells.Style AllBordersStyle(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style = new Aspose.Cells.Style(worksheets);
            // Each side uses its own IUuZohKNx key, and the keys rise by 12 from one call to the
            // next across the whole class. Keep that spacing when adding or reordering calls so no
            // key is reused.
            style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(358498), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.IUuZohKNx(358510), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.IUuZohKNx(358522), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(358534), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }

        /// <summary>
        /// Built the same way as AllBordersStyle, but it draws on its own lookup keys, so it can be
        /// changed without affecting the others.
        /// </summary>
        internal static Aspose.Cells.Style GridBordersStyle(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style = new Aspose.Cells.Style(worksheets);
            style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(358546), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.IUuZohKNx(358558), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.IUuZohKNx(358570), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(358582), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }

        /// <summary>
        /// Only the top edge is drawn. Stacking this above a row of cells draws a rule over them.
        /// </summary>
        internal static Aspose.Cells.Style TopBorderStyle(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style = new Aspose.Cells.Style(worksheets);
            style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(358594), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }

        /// <summary>
        /// Only the right edge is drawn.
        /// </summary>
        internal static Aspose.Cells.Style RightBorderStyle(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style = new Aspose.Cells.Style(worksheets);
            style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(358606), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }

        /// <summary>
        /// Bottom edge plus the diagonal picked by DiagonalBorder, not DiagonalBorder2.
        /// </summary>
        internal static Aspose.Cells.Style BottomDiagonalStyle(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style = new Aspose.Cells.Style(worksheets);
            style.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.IUuZohKNx(358618), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(DiagonalBorder, Resources2.FeatureFlags.IUuZohKNx(358630), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }

        /// <summary>
        /// Bold white text on a solid black fill. The solid Pattern is what makes ForegroundColor
        /// show as the cell background.
        /// </summary>
        internal static Aspose.Cells.Style HeaderStyle2(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style = new Aspose.Cells.Style(worksheets);
            style.Font.Color = System.Drawing.Color.White;
            style.Font.IsBold = true;
            // If the pattern is not solid, the black ForegroundColor does not appear as a plain
            // fill, and the white text can end up unreadable on a light background.
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.ForegroundColor = System.Drawing.Color.Black;
            return style;
        }

        /// <summary>
        /// Four black sides, built the same way as AllBordersStyle but with separate lookup keys.
        /// </summary>
        internal static Aspose.Cells.Style BoxBordersStyle(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style = new Aspose.Cells.Style(worksheets);
            style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(358642), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.IUuZohKNx(358654), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.IUuZohKNx(358666), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(358678), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }

        /// <summary>
        /// Bold text with all four sides bordered.
        /// </summary>
        internal static Aspose.Cells.Style BoldBorderedStyle2(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style = new Aspose.Cells.Style(worksheets);
            style.Font.IsBold = true;
            style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(358690), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.IUuZohKNx(358702), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.IUuZohKNx(358714), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(358726), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }

        /// <summary>
        /// Size 9 bold text, centred, with no borders.
        /// </summary>
        internal static Aspose.Cells.Style CaptionStyle(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style = new Aspose.Cells.Style(worksheets);
            style.Font.Size = 9;
            style.Font.IsBold = true;
            style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
            return style;
        }

        /// <summary>
        /// Four black sides, built the same way as AllBordersStyle but with separate lookup keys.
        /// </summary>
        internal static Aspose.Cells.Style FrameBordersStyle(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style = new Aspose.Cells.Style(worksheets);
            style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(358738), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.IUuZohKNx(358750), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.IUuZohKNx(358762), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(358774), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }

        /// <summary>
        /// Four black sides, built the same way as AllBordersStyle but with separate lookup keys.
        /// </summary>
        internal static Aspose.Cells.Style OutlineBordersStyle(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style = new Aspose.Cells.Style(worksheets);
            style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(358786), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.IUuZohKNx(358798), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.IUuZohKNx(358810), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(358822), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }

        /// <summary>
        /// Forwards to HeaderStyle2, so any change there also changes this header.
        /// </summary>
        internal static Aspose.Cells.Style DefaultHeaderStyle(Aspose.Cells.WorksheetCollection worksheets) {
            return HeaderStyle2(worksheets);
        }

        /// <summary>
        /// When useBorder is false the result is a plain new Style with nothing set. When true, all
        /// four sides are drawn.
        /// </summary>
        internal static Aspose.Cells.Style ConditionalBordersStyle(Aspose.Cells.WorksheetCollection worksheets, bool useBorder) {
            Aspose.Cells.Style style = new Aspose.Cells.Style(worksheets);
            if (useBorder) {
                style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(358834), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
                style.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.IUuZohKNx(358846), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
                style.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.IUuZohKNx(358858), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
                style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(358870), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            }
            return style;
        }

        /// <summary>
        /// Always bold; the four borders are added only when useBorder is true.
        /// </summary>
        internal static Aspose.Cells.Style ConditionalBoldStyle(Aspose.Cells.WorksheetCollection worksheets, bool useBorder) {
            Aspose.Cells.Style style = new Aspose.Cells.Style(worksheets);
            style.Font.IsBold = true;
            if (useBorder) {
                style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(358882), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
                style.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.IUuZohKNx(358894), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
                style.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.IUuZohKNx(358906), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
                style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(358918), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            }
            return style;
        }

        /// <summary>
        /// Bold text with all four sides bordered.
        /// </summary>
        internal static Aspose.Cells.Style BoldSummaryStyle(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style = new Aspose.Cells.Style(worksheets);
            style.Font.IsBold = true;
            style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(358930), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.IUuZohKNx(358942), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.IUuZohKNx(358954), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(358966), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }

        /// <summary>
        /// Top and bottom edges only, leaving the sides open so adjacent cells in a row read as one
        /// band.
        /// </summary>
        internal static Aspose.Cells.Style TopBottomStyle(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style = new Aspose.Cells.Style(worksheets);
            style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(358978), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.IUuZohKNx(358990), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }

        /// <summary>
        /// Only the diagonal picked by DiagonalBorder2; no edges are drawn.
        /// </summary>
        internal static Aspose.Cells.Style DiagonalStyle(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style = new Aspose.Cells.Style(worksheets);
            style.mwjY4uMHN(DiagonalBorder2, Resources2.FeatureFlags.IUuZohKNx(359002), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }

        /// <summary>
        /// The same fill and font as HeaderStyle2, with top, bottom and right borders. There is no
        /// left side, so neighbouring header cells share a single dividing line.
        /// </summary>
        internal static Aspose.Cells.Style HeaderBorderedStyle(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style = new Aspose.Cells.Style(worksheets);
            style.Font.Color = System.Drawing.Color.White;
            style.Font.IsBold = true;
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.ForegroundColor = System.Drawing.Color.Black;
            style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(359014), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.IUuZohKNx(359026), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(359038), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }

        /// <summary>
        /// Bold text with left and right edges only.
        /// </summary>
        internal static Aspose.Cells.Style BoldSideStyle(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style = new Aspose.Cells.Style(worksheets);
            style.Font.IsBold = true;
            style.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.IUuZohKNx(359050), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(359062), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }

        /// <summary>
        /// Left and right edges only, without bold.
        /// </summary>
        internal static Aspose.Cells.Style SideBordersStyle(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style = new Aspose.Cells.Style(worksheets);
            style.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.IUuZohKNx(359074), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(359086), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }

        /// <summary>
        /// Top and bottom edges plus the DiagonalBorder2 diagonal.
        /// </summary>
        internal static Aspose.Cells.Style TripleBorderStyle(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style = new Aspose.Cells.Style(worksheets);
            style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(359098), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.IUuZohKNx(359110), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(DiagonalBorder2, Resources2.FeatureFlags.IUuZohKNx(359122), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }

        /// <summary>
        /// Despite the name, no fill or pattern is set; only the four black sides are drawn.
        /// </summary>
        internal static Aspose.Cells.Style ShadedBordersStyle(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style = new Aspose.Cells.Style(worksheets);
            style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(359134), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.IUuZohKNx(359146), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.IUuZohKNx(359158), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(359170), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }

        /// <summary>
        /// Takes no flag: it is always bold with all four sides drawn.
        /// </summary>
        internal static Aspose.Cells.Style ConditionalBoldSideStyle(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style = new Aspose.Cells.Style(worksheets);
            style.Font.IsBold = true;
            style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(359182), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.IUuZohKNx(359194), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.IUuZohKNx(359206), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(359218), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }

        /// <summary>
        /// Bottom, left and right edges, leaving the top open so it can close off a column of
        /// SideBordersStyle cells.
        /// </summary>
        internal static Aspose.Cells.Style BottomSideStyle(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style = new Aspose.Cells.Style(worksheets);
            style.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.IUuZohKNx(359230), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.IUuZohKNx(359242), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(359254), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }

        /// <summary>
        /// Same sides as BottomSideStyle (bottom, left, right), with its own lookup keys.
        /// </summary>
        internal static Aspose.Cells.Style ThreeSideStyle(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style = new Aspose.Cells.Style(worksheets);
            style.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.IUuZohKNx(359266), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.IUuZohKNx(359278), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(359290), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }

        /// <summary>
        /// Same sides as ThreeSideStyle, with its own lookup keys.
        /// </summary>
        internal static Aspose.Cells.Style ThreeSideAltStyle(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style = new Aspose.Cells.Style(worksheets);
            style.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.IUuZohKNx(359302), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.IUuZohKNx(359314), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(359326), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }

        /// <summary>
        /// Takes no flag: it is always bold with all four sides drawn.
        /// </summary>
        internal static Aspose.Cells.Style ConditionalHeaderStyle(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style = new Aspose.Cells.Style(worksheets);
            style.Font.IsBold = true;
            style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(359338), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.IUuZohKNx(359350), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.IUuZohKNx(359362), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(359374), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }

        /// <summary>
        /// Bold text with all four sides drawn and the DiagonalBorder2 diagonal on top, five calls
        /// in all.
        /// </summary>
        internal static Aspose.Cells.Style ConditionalTotalStyle(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style style = new Aspose.Cells.Style(worksheets);
            style.Font.IsBold = true;
            style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(359386), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.IUuZohKNx(359398), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.IUuZohKNx(359410), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(359422), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(DiagonalBorder2, Resources2.FeatureFlags.IUuZohKNx(359434), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }

        /// <summary>
        /// A new style bound to the worksheets, bold and italic as given, with a thin black line on
        /// each edge listed. The lines are set by edge, not through the side selectors above.
        /// </summary>
        private static Aspose.Cells.Style PivotElementStyle(Aspose.Cells.WorksheetCollection worksheets, bool bold, bool italic, params Aspose.Cells.BorderEdge[] edges) {
            Aspose.Cells.Style style = new Aspose.Cells.Style(worksheets);
            if (bold)
                style.Font.IsBold = true;
            if (italic)
                style.Font.IsItalic = true;
            for (int i = 0; i < edges.Length; i++)
                style.SetThemeBorder(edges[i], App.CellFormatting.EnumConverters.FormatCellBorderType(Aspose.Cells.CellBorderType.Thin), Aspose.Cells.ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }

        // The styles of PivotTableStyler.FormatTotalRows, each described by the element of the table
        // that the pass applies it to.

        /// <summary>
        /// For the page field names and values: a thin box.
        /// </summary>
        internal static Aspose.Cells.Style rTic6JDKX8(Aspose.Cells.WorksheetCollection worksheets) {
            return PivotElementStyle(worksheets, false, false, Aspose.Cells.BorderEdge.Left, Aspose.Cells.BorderEdge.Right, Aspose.Cells.BorderEdge.Top, Aspose.Cells.BorderEdge.Bottom);
        }

        /// <summary>
        /// For the row field captions: bold over a bottom rule.
        /// </summary>
        internal static Aspose.Cells.Style rP2c1i6xBv(Aspose.Cells.WorksheetCollection worksheets) {
            return PivotElementStyle(worksheets, true, false, Aspose.Cells.BorderEdge.Bottom);
        }

        /// <summary>
        /// For the last header cell: a thin box.
        /// </summary>
        internal static Aspose.Cells.Style l6nca2bLdM(Aspose.Cells.WorksheetCollection worksheets) {
            return PivotElementStyle(worksheets, false, false, Aspose.Cells.BorderEdge.Left, Aspose.Cells.BorderEdge.Right, Aspose.Cells.BorderEdge.Top, Aspose.Cells.BorderEdge.Bottom);
        }

        /// <summary>
        /// For the first subtotal rows: bold under a top rule.
        /// </summary>
        internal static Aspose.Cells.Style v1qcChG3nk(Aspose.Cells.WorksheetCollection worksheets) {
            return PivotElementStyle(worksheets, true, false, Aspose.Cells.BorderEdge.Top);
        }

        /// <summary>
        /// For the second subtotal rows: a top rule.
        /// </summary>
        internal static Aspose.Cells.Style NYFcqam6fN(Aspose.Cells.WorksheetCollection worksheets) {
            return PivotElementStyle(worksheets, false, false, Aspose.Cells.BorderEdge.Top);
        }

        /// <summary>
        /// For the third subtotal rows: italic under a top rule.
        /// </summary>
        internal static Aspose.Cells.Style u1ZcEKEj74(Aspose.Cells.WorksheetCollection worksheets) {
            return PivotElementStyle(worksheets, false, true, Aspose.Cells.BorderEdge.Top);
        }

        /// <summary>
        /// For the first subtotal rows: bold between top and bottom rules.
        /// </summary>
        internal static Aspose.Cells.Style svbc0SJQRK(Aspose.Cells.WorksheetCollection worksheets) {
            return PivotElementStyle(worksheets, true, false, Aspose.Cells.BorderEdge.Top, Aspose.Cells.BorderEdge.Bottom);
        }

        /// <summary>
        /// For the first and third column subheadings: bold over a bottom rule.
        /// </summary>
        internal static Aspose.Cells.Style NaUczBjV0o(Aspose.Cells.WorksheetCollection worksheets) {
            return PivotElementStyle(worksheets, true, false, Aspose.Cells.BorderEdge.Bottom);
        }

        /// <summary>
        /// For the first row subheadings: bold.
        /// </summary>
        internal static Aspose.Cells.Style Xah8JVEGN6(Aspose.Cells.WorksheetCollection worksheets) {
            return PivotElementStyle(worksheets, true, false);
        }

        /// <summary>
        /// For the third row subheadings: italic.
        /// </summary>
        internal static Aspose.Cells.Style UBs8NHLkQN(Aspose.Cells.WorksheetCollection worksheets) {
            return PivotElementStyle(worksheets, false, true);
        }

        /// <summary>
        /// For the grand total columns: bold right of a left rule.
        /// </summary>
        internal static Aspose.Cells.Style weG8ZJo1DV(Aspose.Cells.WorksheetCollection worksheets) {
            return PivotElementStyle(worksheets, true, false, Aspose.Cells.BorderEdge.Left);
        }

        /// <summary>
        /// For the grand total rows: bold under a top rule.
        /// </summary>
        internal static Aspose.Cells.Style lD88uxw0OG(Aspose.Cells.WorksheetCollection worksheets) {
            return PivotElementStyle(worksheets, true, false, Aspose.Cells.BorderEdge.Top);
        }

        /// <summary>
        /// For the grand total rows: bold between top and bottom rules.
        /// </summary>
        internal static Aspose.Cells.Style Luj8chYX49(Aspose.Cells.WorksheetCollection worksheets) {
            return PivotElementStyle(worksheets, true, false, Aspose.Cells.BorderEdge.Top, Aspose.Cells.BorderEdge.Bottom);
        }

        // The styles of PivotTableStyler.FormatSecondaryTotals, each described by the element of the table
        // that the pass applies it to.

        /// <summary>
        /// For the page field names and values: bold over a bottom rule.
        /// </summary>
        internal static Aspose.Cells.Style W2b882DOFs(Aspose.Cells.WorksheetCollection worksheets) {
            return PivotElementStyle(worksheets, true, false, Aspose.Cells.BorderEdge.Bottom);
        }

        /// <summary>
        /// For the row field captions: bold between top and bottom rules.
        /// </summary>
        internal static Aspose.Cells.Style i5f8D59PVe(Aspose.Cells.WorksheetCollection worksheets) {
            return PivotElementStyle(worksheets, true, false, Aspose.Cells.BorderEdge.Top, Aspose.Cells.BorderEdge.Bottom);
        }

        /// <summary>
        /// For the last header cell: top and bottom rules.
        /// </summary>
        internal static Aspose.Cells.Style VgO8LFrp5q(Aspose.Cells.WorksheetCollection worksheets) {
            return PivotElementStyle(worksheets, false, false, Aspose.Cells.BorderEdge.Top, Aspose.Cells.BorderEdge.Bottom);
        }

        /// <summary>
        /// For the first and second subtotal rows: bold under a top rule.
        /// </summary>
        internal static Aspose.Cells.Style IPq8PZ2Asw(Aspose.Cells.WorksheetCollection worksheets) {
            return PivotElementStyle(worksheets, true, false, Aspose.Cells.BorderEdge.Top);
        }

        /// <summary>
        /// For the first column subheadings: bold over a bottom rule.
        /// </summary>
        internal static Aspose.Cells.Style yif846i3uP(Aspose.Cells.WorksheetCollection worksheets) {
            return PivotElementStyle(worksheets, true, false, Aspose.Cells.BorderEdge.Bottom);
        }

        /// <summary>
        /// For the second column subheadings: italic over a bottom rule.
        /// </summary>
        internal static Aspose.Cells.Style eej(Aspose.Cells.WorksheetCollection worksheets) {
            return PivotElementStyle(worksheets, false, true, Aspose.Cells.BorderEdge.Bottom);
        }

        /// <summary>
        /// For the first row subheadings: bold.
        /// </summary>
        internal static Aspose.Cells.Style B0M8pTaJhP(Aspose.Cells.WorksheetCollection worksheets) {
            return PivotElementStyle(worksheets, true, false);
        }

        /// <summary>
        /// For the second row subheadings: italic.
        /// </summary>
        internal static Aspose.Cells.Style s9N8BP19Oc(Aspose.Cells.WorksheetCollection worksheets) {
            return PivotElementStyle(worksheets, false, true);
        }

        /// <summary>
        /// For the grand total columns: bold between left and right rules.
        /// </summary>
        internal static Aspose.Cells.Style j2e8RmNgWs(Aspose.Cells.WorksheetCollection worksheets) {
            return PivotElementStyle(worksheets, true, false, Aspose.Cells.BorderEdge.Left, Aspose.Cells.BorderEdge.Right);
        }

        /// <summary>
        /// For the grand total rows: bold between top and bottom rules.
        /// </summary>
        internal static Aspose.Cells.Style AwC8yLWQDq(Aspose.Cells.WorksheetCollection worksheets) {
            return PivotElementStyle(worksheets, true, false, Aspose.Cells.BorderEdge.Top, Aspose.Cells.BorderEdge.Bottom);
        }

        // The styles of PivotTableStyler.FormatDataHeaders, each described by the element of the table
        // that the pass applies it to.

        /// <summary>
        /// For the whole table: a thin outline.
        /// </summary>
        internal static Aspose.Cells.Style eG08Ohbiqm(Aspose.Cells.WorksheetCollection worksheets) {
            return PivotElementStyle(worksheets, false, false, Aspose.Cells.BorderEdge.Left, Aspose.Cells.BorderEdge.Right, Aspose.Cells.BorderEdge.Top, Aspose.Cells.BorderEdge.Bottom);
        }

        /// <summary>
        /// For the page field names and values: a thin box.
        /// </summary>
        internal static Aspose.Cells.Style FSZ8TTUjoM(Aspose.Cells.WorksheetCollection worksheets) {
            return PivotElementStyle(worksheets, false, false, Aspose.Cells.BorderEdge.Left, Aspose.Cells.BorderEdge.Right, Aspose.Cells.BorderEdge.Top, Aspose.Cells.BorderEdge.Bottom);
        }

        /// <summary>
        /// For the row field captions: bold over a bottom rule.
        /// </summary>
        internal static Aspose.Cells.Style ikt8MMbxNV(Aspose.Cells.WorksheetCollection worksheets) {
            return PivotElementStyle(worksheets, true, false, Aspose.Cells.BorderEdge.Bottom);
        }

        /// <summary>
        /// For the last header cell: a bold thin box.
        /// </summary>
        internal static Aspose.Cells.Style Q5y8txBg4i(Aspose.Cells.WorksheetCollection worksheets) {
            return PivotElementStyle(worksheets, true, false, Aspose.Cells.BorderEdge.Left, Aspose.Cells.BorderEdge.Right, Aspose.Cells.BorderEdge.Top, Aspose.Cells.BorderEdge.Bottom);
        }

        /// <summary>
        /// For the first subtotal rows: bold under a top rule.
        /// </summary>
        internal static Aspose.Cells.Style kbU8IicZCj(Aspose.Cells.WorksheetCollection worksheets) {
            return PivotElementStyle(worksheets, true, false, Aspose.Cells.BorderEdge.Top);
        }

        /// <summary>
        /// For the third subtotal rows: a top rule.
        /// </summary>
        internal static Aspose.Cells.Style EwN8xDOXnx(Aspose.Cells.WorksheetCollection worksheets) {
            return PivotElementStyle(worksheets, false, false, Aspose.Cells.BorderEdge.Top);
        }

        /// <summary>
        /// For the first column subheadings: bold over a bottom rule.
        /// </summary>
        internal static Aspose.Cells.Style ZTG87jp6uo(Aspose.Cells.WorksheetCollection worksheets) {
            return PivotElementStyle(worksheets, true, false, Aspose.Cells.BorderEdge.Bottom);
        }

        /// <summary>
        /// For the second column subheadings: bold.
        /// </summary>
        internal static Aspose.Cells.Style M8V8kR8Tgc(Aspose.Cells.WorksheetCollection worksheets) {
            return PivotElementStyle(worksheets, true, false);
        }

        /// <summary>
        /// For the third column subheadings: italic.
        /// </summary>
        internal static Aspose.Cells.Style oSj8FOchUo(Aspose.Cells.WorksheetCollection worksheets) {
            return PivotElementStyle(worksheets, false, true);
        }

        /// <summary>
        /// For the first and second row subheadings: bold.
        /// </summary>
        internal static Aspose.Cells.Style Sml8G63CXu(Aspose.Cells.WorksheetCollection worksheets) {
            return PivotElementStyle(worksheets, true, false);
        }

        /// <summary>
        /// For the third row subheadings: italic.
        /// </summary>
        internal static Aspose.Cells.Style ANF8rwn679(Aspose.Cells.WorksheetCollection worksheets) {
            return PivotElementStyle(worksheets, false, true);
        }

        /// <summary>
        /// For the grand total columns: bold right of a left rule.
        /// </summary>
        internal static Aspose.Cells.Style mkY8X7eRAc(Aspose.Cells.WorksheetCollection worksheets) {
            return PivotElementStyle(worksheets, true, false, Aspose.Cells.BorderEdge.Left);
        }

        /// <summary>
        /// For the grand total rows: bold under a top rule.
        /// </summary>
        internal static Aspose.Cells.Style bHs8edJaZH(Aspose.Cells.WorksheetCollection worksheets) {
            return PivotElementStyle(worksheets, true, false, Aspose.Cells.BorderEdge.Top);
        }

        /// <summary>
        /// For the grand total rows: bold between top and bottom rules.
        /// </summary>
        internal static Aspose.Cells.Style j6U8iLnCGR(Aspose.Cells.WorksheetCollection worksheets) {
            return PivotElementStyle(worksheets, true, false, Aspose.Cells.BorderEdge.Top, Aspose.Cells.BorderEdge.Bottom);
        }
    }
}
