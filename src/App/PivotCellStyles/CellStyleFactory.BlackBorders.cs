namespace App.PivotCellStyles
{
    using System.Drawing;
    using System.Windows.Forms;
    using System.Web;
    using System.Management;
    using Microsoft.Win32;
    using Aspose.Cells;
    using Resources2;
    internal partial class CellStyleFactory
    {
        /// <summary>
        /// Each border call in this class passes a border side, a value from
        /// FeatureFlags.IUuZohKNx, ColorType.RGB, opaque black as an ARGB int, and 0. Every border
        /// produced here is therefore black. This style sets the top, left and right sides and
        /// leaves the bottom open.
        /// </summary>
        internal static Style CreateThreeSideBorderStyle(WorksheetCollection a)
        {
            Style style = new Style(a);
            style.mwjY4uMHN(TopBorder, FeatureFlags.IUuZohKNx(359446), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(LeftBorder, FeatureFlags.IUuZohKNx(359458), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(RightBorder, FeatureFlags.IUuZohKNx(359470), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }
        /// <summary>
        /// Bold text in RGB (51, 51, 153) on a solid fill of RGB (192, 192, 192), with no borders.
        /// BackgroundType.Solid must be set for ForegroundColor to show as the cell fill.
        /// </summary>
        internal static Style CreateHeaderStyle(WorksheetCollection a)
        {
            Style style = new Style(a);
            style.Font.IsBold = true;
            style.Font.Color = System.Drawing.Color.FromArgb(51, 51, 153);
            // Without a solid pattern, the foreground colour below would not show as the cell
            // background.
            style.Pattern = BackgroundType.Solid;
            style.ForegroundColor = System.Drawing.Color.FromArgb(192, 192, 192);
            return style;
        }
        /// <summary>
        /// All four sides get a black border.
        /// </summary>
        internal static Style CreateFullBorderStyle(WorksheetCollection a)
        {
            Style style = new Style(a);
            style.mwjY4uMHN(TopBorder, FeatureFlags.IUuZohKNx(359482), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(BottomBorder, FeatureFlags.IUuZohKNx(359494), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(LeftBorder, FeatureFlags.IUuZohKNx(359506), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(RightBorder, FeatureFlags.IUuZohKNx(359518), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }
        internal static Style CreateConditionalBoldBorderStyle(WorksheetCollection a)
        {
            Style style = null;
            // Only the else branch creates the style, sets bold and adds the top and bottom edges.
            // The left and right calls below run on either path, so they always apply to whatever
            // `style` holds at that point.
            if (FeatureFlags.iew(16372))
            {
            }
            else
            {
                style = new Style(a);
                style.Font.IsBold = true;
                style.mwjY4uMHN(TopBorder, FeatureFlags.IUuZohKNx(359530), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
                style.mwjY4uMHN(BottomBorder, FeatureFlags.IUuZohKNx(359542), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            }
            // The left and right edges sit outside the branch on purpose: they are shared by both
            // outcomes of the check above. Moving them inside would leave the sides unset on one
            // path.
            style.mwjY4uMHN(LeftBorder, FeatureFlags.IUuZohKNx(359554), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(RightBorder, FeatureFlags.IUuZohKNx(359566), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }
        /// <summary>
        /// Despite the method name, the code adds the top and bottom edges, not the left and right
        /// ones.
        /// </summary>
        internal static Style CreateLeftRightBorderStyle(WorksheetCollection a)
        {
            Style style = new Style(a);
            style.mwjY4uMHN(TopBorder, FeatureFlags.IUuZohKNx(359578), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(BottomBorder, FeatureFlags.IUuZohKNx(359590), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }
        /// <summary>
        /// Same colours as the header style, plus an 11 pt font and a right edge.
        /// </summary>
        internal static Style CreateTitleStyle(WorksheetCollection a)
        {
            Style style = new Style(a);
            style.Font.IsBold = true;
            style.Font.Color = System.Drawing.Color.FromArgb(51, 51, 153);
            style.Font.Size = 11;
            style.Pattern = BackgroundType.Solid;
            style.ForegroundColor = System.Drawing.Color.FromArgb(192, 192, 192);
            style.mwjY4uMHN(RightBorder, FeatureFlags.IUuZohKNx(359602), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }
        internal static Style CreateConditionalBorderStyle(WorksheetCollection a, bool b)
        {
            Style style = null;
            // Same shape as the bold variant, with one extra rule. When `b` is false the style
            // goes back right after construction, with no borders at all.
            if (FeatureFlags.iew(16376))
            {
            }
            else
            {
                style = new Style(a);
                // An early return here skips every border call in this method, including the left
                // and right calls that follow the branch. Callers passing false get a plain
                // default style.
                if (!b)
                {
                    return style;
                }
                style.mwjY4uMHN(TopBorder, FeatureFlags.IUuZohKNx(359616), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
                style.mwjY4uMHN(BottomBorder, FeatureFlags.IUuZohKNx(359628), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            }
            // These two side edges are reached only when the flag check takes the empty branch or
            // when `b` is true.
            style.mwjY4uMHN(LeftBorder, FeatureFlags.IUuZohKNx(359640), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(RightBorder, FeatureFlags.IUuZohKNx(359652), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }
        internal static Style CreateConditionalBoldStyle(WorksheetCollection a, bool b)
        {
            Style style = null;
            // Bold is set before the `b` test, so a false `b` still returns a bold style, just
            // without any border.
            if (FeatureFlags.iew(16380))
            {
            }
            else
            {
                style = new Style(a);
                style.Font.IsBold = true;
                // Returning here also skips the bottom, left and right calls after the branch.
                // Only the top edge depends on the branch itself, and the other three depend on
                // `b`.
                if (!b)
                {
                    return style;
                }
                style.mwjY4uMHN(TopBorder, FeatureFlags.IUuZohKNx(359664), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            }
            // The bottom, left and right edges are shared by both outcomes of the flag check. With
            // `b` true in the else branch, the result has all four edges.
            style.mwjY4uMHN(BottomBorder, FeatureFlags.IUuZohKNx(359676), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(LeftBorder, FeatureFlags.IUuZohKNx(359688), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(RightBorder, FeatureFlags.IUuZohKNx(359700), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }
        /// <summary>
        /// White bold 11 pt text on a solid RGB (102, 102, 153) fill. Besides the right edge, it
        /// applies DiagonalBorder2 only, not DiagonalBorder.
        /// </summary>
        internal static Style CreateDarkHeaderStyle2(WorksheetCollection a)
        {
            Style style = new Style(a);
            style.Font.IsBold = true;
            style.Font.Color = System.Drawing.Color.White;
            style.Font.Size = 11;
            style.Pattern = BackgroundType.Solid;
            style.ForegroundColor = System.Drawing.Color.FromArgb(102, 102, 153);
            style.mwjY4uMHN(RightBorder, FeatureFlags.IUuZohKNx(359712), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(DiagonalBorder2, FeatureFlags.IUuZohKNx(359726), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }
        /// <summary>
        /// Grey bold header with vertical edges on the left and right, and no top or bottom edge.
        /// </summary>
        internal static Style CreateGreyHeaderStyle(WorksheetCollection a)
        {
            Style style = new Style(a);
            style.Font.IsBold = true;
            style.Pattern = BackgroundType.Solid;
            style.ForegroundColor = System.Drawing.Color.FromArgb(192, 192, 192);
            style.mwjY4uMHN(LeftBorder, FeatureFlags.IUuZohKNx(359738), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(RightBorder, FeatureFlags.IUuZohKNx(359750), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }
        /// <summary>
        /// The code sets the left and right edges, whatever the name says.
        /// </summary>
        internal static Style CreateTopBottomBorderStyle2(WorksheetCollection a)
        {
            Style style = new Style(a);
            style.mwjY4uMHN(LeftBorder, FeatureFlags.IUuZohKNx(359762), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(RightBorder, FeatureFlags.IUuZohKNx(359774), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }
        internal static Style CreateConditionalFillStyle(WorksheetCollection a)
        {
            Style style = null;
            // The fill and font are set only in the else branch. The four border calls after it,
            // two of them diagonal, run on either path.
            if (FeatureFlags.iew(16384))
            {
            }
            else
            {
                style = new Style(a);
                style.Font.IsBold = true;
                style.Font.Color = System.Drawing.Color.FromArgb(102, 102, 153);
                style.Pattern = BackgroundType.Solid;
                style.ForegroundColor = System.Drawing.Color.FromArgb(192, 192, 192);
            }
            style.mwjY4uMHN(TopBorder, FeatureFlags.IUuZohKNx(359786), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(RightBorder, FeatureFlags.IUuZohKNx(359798), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            // Both diagonal constants are applied, so the cell gets both diagonal lines in
            // addition to the top and right edges.
            style.mwjY4uMHN(DiagonalBorder, FeatureFlags.IUuZohKNx(359812), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(DiagonalBorder2, FeatureFlags.IUuZohKNx(359824), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }
        /// <summary>
        /// This produces the same four black edges as CreateFullBorderStyle and
        /// CreateOutlinedStyle, with no font or fill changes.
        /// </summary>
        internal static Style CreateBorderedTextStyle(WorksheetCollection a)
        {
            Style style = new Style(a);
            style.mwjY4uMHN(TopBorder, FeatureFlags.IUuZohKNx(359836), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(BottomBorder, FeatureFlags.IUuZohKNx(359848), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(LeftBorder, FeatureFlags.IUuZohKNx(359860), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(RightBorder, FeatureFlags.IUuZohKNx(359872), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }
        internal static Style CreateOutlinedStyle(WorksheetCollection a)
        {
            Style style = new Style(a);
            style.mwjY4uMHN(TopBorder, FeatureFlags.IUuZohKNx(359884), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(BottomBorder, FeatureFlags.IUuZohKNx(359896), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(LeftBorder, FeatureFlags.IUuZohKNx(359908), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(RightBorder, FeatureFlags.IUuZohKNx(359920), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }
        /// <summary>
        /// Only the bottom edge is set here.
        /// </summary>
        internal static Style CreateRightBorderStyle3(WorksheetCollection a)
        {
            Style style = new Style(a);
            style.mwjY4uMHN(BottomBorder, FeatureFlags.IUuZohKNx(359932), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }
        /// <summary>
        /// This sets the bottom, left and right edges and leaves the top open.
        /// </summary>
        internal static Style CreateRightTopBottomBorderStyle(WorksheetCollection a)
        {
            Style style = new Style(a);
            style.mwjY4uMHN(BottomBorder, FeatureFlags.IUuZohKNx(359944), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(LeftBorder, FeatureFlags.IUuZohKNx(359956), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(RightBorder, FeatureFlags.IUuZohKNx(359968), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }
        /// <summary>
        /// Bold and centred, with left, bottom and right edges. The top stays open so the cell can
        /// sit under another bordered cell.
        /// </summary>
        internal static Style CreateCenteredBoldBorderStyle(WorksheetCollection a)
        {
            Style style = new Style(a);
            style.Font.IsBold = true;
            style.HorizontalAlignment = TextAlignmentType.Center;
            style.mwjY4uMHN(LeftBorder, FeatureFlags.IUuZohKNx(359980), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(BottomBorder, FeatureFlags.IUuZohKNx(359992), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(RightBorder, FeatureFlags.IUuZohKNx(360004), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }
        internal static Style CreateConditionalCenteredStyle(WorksheetCollection a)
        {
            Style style = null;
            // Bold, centring and the top and bottom edges belong to the else branch. The side and
            // diagonal edges below are shared by both paths.
            if (FeatureFlags.iew(16388))
            {
            }
            else
            {
                style = new Style(a);
                style.Font.IsBold = true;
                style.HorizontalAlignment = TextAlignmentType.Center;
                style.mwjY4uMHN(TopBorder, FeatureFlags.IUuZohKNx(360016), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
                style.mwjY4uMHN(BottomBorder, FeatureFlags.IUuZohKNx(360028), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            }
            style.mwjY4uMHN(LeftBorder, FeatureFlags.IUuZohKNx(360040), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(RightBorder, FeatureFlags.IUuZohKNx(360052), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(DiagonalBorder, FeatureFlags.IUuZohKNx(360064), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(DiagonalBorder2, FeatureFlags.IUuZohKNx(360076), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }
        /// <summary>
        /// This has the same settings as CreateCenteredBoldBorderStyle, with the border calls in a
        /// different order. The order of the calls does not change the result.
        /// </summary>
        internal static Style CreateCenteredBoldStyle(WorksheetCollection a)
        {
            Style style = new Style(a);
            style.Font.IsBold = true;
            style.HorizontalAlignment = TextAlignmentType.Center;
            style.mwjY4uMHN(BottomBorder, FeatureFlags.IUuZohKNx(360088), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(LeftBorder, FeatureFlags.IUuZohKNx(360100), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(RightBorder, FeatureFlags.IUuZohKNx(360112), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }
        internal static Style CreateConditionalCenteredBorderStyle(WorksheetCollection a)
        {
            Style style = null;
            // Only the top edge is conditional here. The bottom, left and right edges always
            // follow, so the else path yields a fully boxed, bold, centred cell.
            if (FeatureFlags.iew(16392))
            {
            }
            else
            {
                style = new Style(a);
                style.Font.IsBold = true;
                style.HorizontalAlignment = TextAlignmentType.Center;
                style.mwjY4uMHN(TopBorder, FeatureFlags.IUuZohKNx(360124), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            }
            style.mwjY4uMHN(BottomBorder, FeatureFlags.IUuZohKNx(360136), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(LeftBorder, FeatureFlags.IUuZohKNx(360148), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(RightBorder, FeatureFlags.IUuZohKNx(360160), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }
        /// <summary>
        /// Font only: bold at 11 pt, no fill and no borders.
        /// </summary>
        internal static Style CreateBoldTextStyle(WorksheetCollection a)
        {
            Style style = new Style(a);
            style.Font.IsBold = true;
            style.Font.Size = 11;
            return style;
        }
        /// <summary>
        /// Bold text with only the right edge, not the bottom edge the name suggests.
        /// </summary>
        internal static Style CreateBoldBottomBorderStyle2(WorksheetCollection a)
        {
            Style style = new Style(a);
            style.Font.IsBold = true;
            style.mwjY4uMHN(RightBorder, FeatureFlags.IUuZohKNx(360172), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }
        /// <summary>
        /// Only the right edge is set.
        /// </summary>
        internal static Style CreateBottomBorderStyle2(WorksheetCollection a)
        {
            Style style = new Style(a);
            style.mwjY4uMHN(RightBorder, FeatureFlags.IUuZohKNx(360188), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }
        /// <summary>
        /// White bold text on a solid RGB (51, 51, 51) fill, with no borders.
        /// </summary>
        internal static Style CreateDarkHeaderTextStyle(WorksheetCollection a)
        {
            Style style = new Style(a);
            style.Font.IsBold = true;
            style.Font.Color = System.Drawing.Color.White;
            style.Pattern = BackgroundType.Solid;
            style.ForegroundColor = System.Drawing.Color.FromArgb(51, 51, 51);
            return style;
        }
        /// <summary>
        /// White italic centred text on the same RGB (51, 51, 51) fill, not bold.
        /// </summary>
        internal static Style CreateItalicCenteredStyle(WorksheetCollection a)
        {
            Style style = new Style(a);
            style.Font.Color = System.Drawing.Color.White;
            style.Font.IsItalic = true;
            style.HorizontalAlignment = TextAlignmentType.Center;
            style.Pattern = BackgroundType.Solid;
            style.ForegroundColor = System.Drawing.Color.FromArgb(51, 51, 51);
            return style;
        }
        /// <summary>
        /// Same as the centred italic style but left at the default horizontal alignment.
        /// </summary>
        internal static Style CreateItalicFillStyle(WorksheetCollection a)
        {
            Style style = new Style(a);
            style.Font.Color = System.Drawing.Color.White;
            style.Font.IsItalic = true;
            style.Pattern = BackgroundType.Solid;
            style.ForegroundColor = System.Drawing.Color.FromArgb(51, 51, 51);
            return style;
        }
        /// <summary>
        /// Only the top edge is set.
        /// </summary>
        internal static Style CreateLeftBorderStyle2(WorksheetCollection a)
        {
            Style style = new Style(a);
            style.mwjY4uMHN(TopBorder, FeatureFlags.IUuZohKNx(360204), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }
        /// <summary>
        /// Bold with left and right edges only.
        /// </summary>
        internal static Style CreateBoldTopBottomBorderStyle(WorksheetCollection a)
        {
            Style style = new Style(a);
            style.Font.IsBold = true;
            style.mwjY4uMHN(LeftBorder, FeatureFlags.IUuZohKNx(360218), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(RightBorder, FeatureFlags.IUuZohKNx(360234), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }
        /// <summary>
        /// Only the left edge is set.
        /// </summary>
        internal static Style CreateTopBorderStyle3(WorksheetCollection a)
        {
            Style style = new Style(a);
            style.mwjY4uMHN(LeftBorder, FeatureFlags.IUuZohKNx(360250), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }
        /// <summary>
        /// This sets the top and right edges.
        /// </summary>
        internal static Style CreateLeftBottomBorderStyle(WorksheetCollection a)
        {
            Style style = new Style(a);
            style.mwjY4uMHN(TopBorder, FeatureFlags.IUuZohKNx(360262), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(RightBorder, FeatureFlags.IUuZohKNx(360274), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }
        /// <summary>
        /// The top edge only, the same result as CreateLeftBorderStyle2 and
        /// CreateLeftBorderPlainStyle.
        /// </summary>
        internal static Style CreateLeftEdgeStyle(WorksheetCollection a)
        {
            Style style = new Style(a);
            style.mwjY4uMHN(TopBorder, FeatureFlags.IUuZohKNx(360290), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }
        /// <summary>
        /// Bold text with the top edge only.
        /// </summary>
        internal static Style CreateBoldLeftBorderStyle(WorksheetCollection a)
        {
            Style style = new Style(a);
            style.Font.IsBold = true;
            style.mwjY4uMHN(TopBorder, FeatureFlags.IUuZohKNx(360302), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }
        internal static Style CreateLeftBorderPlainStyle(WorksheetCollection a)
        {
            Style style = new Style(a);
            style.mwjY4uMHN(TopBorder, FeatureFlags.IUuZohKNx(360314), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }
        /// <summary>
        /// All four sides are black, matching the other full-border styles in this class.
        /// </summary>
        internal static Style CreateFourSideBorderStyle(WorksheetCollection a)
        {
            Style style = new Style(a);
            style.mwjY4uMHN(TopBorder, FeatureFlags.IUuZohKNx(360326), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(BottomBorder, FeatureFlags.IUuZohKNx(360338), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(LeftBorder, FeatureFlags.IUuZohKNx(360350), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            style.mwjY4uMHN(RightBorder, FeatureFlags.IUuZohKNx(360362), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0);
            return style;
        }
    }
}
