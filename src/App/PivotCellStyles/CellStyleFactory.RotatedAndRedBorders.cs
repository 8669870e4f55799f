using System.Drawing;
using Aspose.Cells;

namespace App.PivotCellStyles
{
    internal partial class CellStyleFactory
    {
        /// <summary>
        /// Header cells whose text runs vertically. Every call builds a new Style bound to the
        /// given workbook sheets, so callers may change the result without affecting styles
        /// returned earlier.
        /// </summary>
        internal static Style CreateRotatedHeaderStyle2(WorksheetCollection Sheets)
        {
	Style style = null;
	if (Resources2.FeatureFlags.iew(16448))
	{
	}
	else
	{
		style = new Style(Sheets);
		style.Font.IsBold = true;
		// FromArgb with three arguments sets alpha to 255, so this is opaque black, the same value
		// as Color.Black.ToArgb() (unchecked 0xFF000000, which is -16777216 as an int).
		style.Font.Color = Color.FromArgb(0, 0, 0);
		style.Font.Size = 12;
		// An angle of 90 turns the text to read upward. Left alignment then applies along the
		// rotated text, not across the cell.
		style.RotationAngle = 90;
		style.HorizontalAlignment = TextAlignmentType.Left;
	}
	// These border calls run after the if/else, so they apply no matter which branch was taken.
	style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(362174), ColorType.RGB, Color.Black.ToArgb(), 0.0);
	style.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.IUuZohKNx(362186), ColorType.RGB, Color.Black.ToArgb(), 0.0);
	// Only the left edge uses (128, 0, 0), a dark red written as 0xFF800000. The other three edges
	// stay black, so this header shows one red edge.
	style.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.IUuZohKNx(362198), ColorType.RGB, Color.FromArgb(128, 0, 0).ToArgb(), 0.0);
	style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(362210), ColorType.RGB, Color.Black.ToArgb(), 0.0);
	return style;
        }

        /// <summary>
        /// All four edges black, with no font or fill change.
        /// </summary>
        internal static Style CreateBlackBorderedStyle(WorksheetCollection Sheets)
        {
            Style style = new Style(Sheets);
            style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(362222), ColorType.RGB, Color.Black.ToArgb(), 0.0);
            style.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.IUuZohKNx(362234), ColorType.RGB, Color.Black.ToArgb(), 0.0);
            style.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.IUuZohKNx(362246), ColorType.RGB, Color.Black.ToArgb(), 0.0);
            style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(362258), ColorType.RGB, Color.Black.ToArgb(), 0.0);
            return style;
        }

        /// <summary>
        /// Sets text color and alignment only. No borders are added.
        /// </summary>
        internal static Style CreateBlackLeftTextStyle(WorksheetCollection Sheets)
        {
            Style style = new Style(Sheets);
            style.Font.Color = Color.Black;
            style.HorizontalAlignment = TextAlignmentType.Left;
            return style;
        }

        internal static Style CreateTopBottomBlackStyle(WorksheetCollection Sheets)
        {
            Style style = new Style(Sheets);
            style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(362270), ColorType.RGB, Color.Black.ToArgb(), 0.0);
            style.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.IUuZohKNx(362282), ColorType.RGB, Color.Black.ToArgb(), 0.0);
            return style;
        }

        /// <summary>
        /// Bold header with a solid gray fill. The fill is set after the branch, so it applies
        /// whichever branch ran.
        /// </summary>
        internal static Style CreateGrayFilledHeaderStyle(WorksheetCollection Sheets)
        {
	Style style = null;
	if (Resources2.FeatureFlags.iew(16452))
	{
	}
	else
	{
		style = new Style(Sheets);
		style.Font.IsBold = true;
		style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(362294), ColorType.RGB, Color.Black.ToArgb(), 0.0);
		style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(362306), ColorType.RGB, Color.Black.ToArgb(), 0.0);
	}
	// This uses DiagonalBorder2 rather than a box edge, and CreateDarkHeaderStyle does the same.
	style.mwjY4uMHN(DiagonalBorder2, Resources2.FeatureFlags.IUuZohKNx(362318), ColorType.RGB, Color.Black.ToArgb(), 0.0);
	// ForegroundColor only shows in the cell once Pattern is Solid. If the pattern is removed, the
	// gray disappears even though the color is still set.
	style.Pattern = BackgroundType.Solid;
	// (192, 192, 192) is 0xFFC0C0C0, a light gray, and it matches CreateGrayBackgroundStyle.
	style.ForegroundColor = Color.FromArgb(192, 192, 192);
	return style;
        }

        internal static Style CreateBoldLeftRightBorderStyle(WorksheetCollection Sheets)
        {
            Style style = new Style(Sheets);
            style.Font.IsBold = true;
            style.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.IUuZohKNx(362330), ColorType.RGB, Color.Black.ToArgb(), 0.0);
            style.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.IUuZohKNx(362342), ColorType.RGB, Color.Black.ToArgb(), 0.0);
            style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(362354), ColorType.RGB, Color.Black.ToArgb(), 0.0);
            return style;
        }

        /// <summary>
        /// When withBorders is false, the result is a plain Style with no borders. When it is true,
        /// only the top, bottom and left edges are added and the right edge is never set.
        /// </summary>
        internal static Style CreateOptionalBorderStyle2(WorksheetCollection Sheets, bool withBorders)
        {
            Style style = new Style(Sheets);
            if (withBorders)
            {
                style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(362366), ColorType.RGB, Color.Black.ToArgb(), 0.0);
                style.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.IUuZohKNx(362378), ColorType.RGB, Color.Black.ToArgb(), 0.0);
                style.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.IUuZohKNx(362390), ColorType.RGB, Color.Black.ToArgb(), 0.0);
            }
            return style;
        }

        /// <summary>
        /// Bold 11-point text with dark red (128, 0, 0) edges. The top edge is added inside the
        /// else branch, while the left and right edges are added after it.
        /// </summary>
        internal static Style CreateSizedRedBorderStyle(WorksheetCollection Sheets)
        {
	Style style = null;
	if (Resources2.FeatureFlags.iew(16456))
	{
	}
	else
	{
		style = new Style(Sheets);
		style.Font.IsBold = true;
		style.Font.Size = 11;
		style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(362402), ColorType.RGB, Color.FromArgb(128, 0, 0).ToArgb(), 0.0);
	}
	style.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.IUuZohKNx(362414), ColorType.RGB, Color.FromArgb(128, 0, 0).ToArgb(), 0.0);
	style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(362428), ColorType.RGB, Color.FromArgb(128, 0, 0).ToArgb(), 0.0);
	return style;
        }

        /// <summary>
        /// Rotated bold header with dark red side edges only. There is no top or bottom edge, so
        /// stacked cells stay open between them.
        /// </summary>
        internal static Style CreateBoldRotatedRedStyle(WorksheetCollection Sheets)
        {
            Style style = new Style(Sheets);
            style.Font.IsBold = true;
            style.Font.Size = 12;
            style.RotationAngle = 90;
            style.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.IUuZohKNx(362440), ColorType.RGB, Color.FromArgb(128, 0, 0).ToArgb(), 0.0);
            style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(362452), ColorType.RGB, Color.FromArgb(128, 0, 0).ToArgb(), 0.0);
            return style;
        }

        /// <summary>
        /// Dark red top and bottom edges with left-aligned text. No side edges are drawn.
        /// </summary>
        internal static Style CreateTopBottomRedLeftStyle(WorksheetCollection Sheets)
        {
            Style style = new Style(Sheets);
            style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(362464), ColorType.RGB, Color.FromArgb(128, 0, 0).ToArgb(), 0.0);
            style.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.IUuZohKNx(362476), ColorType.RGB, Color.FromArgb(128, 0, 0).ToArgb(), 0.0);
            style.HorizontalAlignment = TextAlignmentType.Left;
            return style;
        }

        /// <summary>
        /// Several of the factories below give the same visible result (a single black or dark red
        /// top edge). They differ only in the key each passes for the edge. Treat them as separate
        /// entry points before merging any of them.
        /// </summary>
        internal static Style CreateTopBlackBorderStyle(WorksheetCollection Sheets)
        {
            Style style = new Style(Sheets);
            style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(362488), ColorType.RGB, Color.Black.ToArgb(), 0.0);
            return style;
        }

        /// <summary>
        /// Same visible border as CreateTopRedBorderAltStyle and CreateTopRedBorderOnlyStyle.
        /// </summary>
        internal static Style CreateTopRedBorderStyle(WorksheetCollection Sheets)
        {
            Style style = new Style(Sheets);
            style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(362500), ColorType.RGB, Color.FromArgb(128, 0, 0).ToArgb(), 0.0);
            return style;
        }

        internal static Style CreateTopRedBorderAltStyle(WorksheetCollection Sheets)
        {
            Style style = new Style(Sheets);
            style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(362512), ColorType.RGB, Color.FromArgb(128, 0, 0).ToArgb(), 0.0);
            return style;
        }

        internal static Style CreateTopRedBorderOnlyStyle(WorksheetCollection Sheets)
        {
            Style style = new Style(Sheets);
            style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(362528), ColorType.RGB, Color.FromArgb(128, 0, 0).ToArgb(), 0.0);
            return style;
        }

        internal static Style CreateTopBottomBlackBorderStyle(WorksheetCollection Sheets)
        {
            Style style = new Style(Sheets);
            style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(362540), ColorType.RGB, Color.Black.ToArgb(), 0.0);
            style.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.IUuZohKNx(362552), ColorType.RGB, Color.Black.ToArgb(), 0.0);
            return style;
        }

        /// <summary>
        /// Same edges and colors as CreateBlackBorderedStyle, built through a separate method.
        /// </summary>
        internal static Style CreateAllBordersBlackStyle(WorksheetCollection Sheets)
        {
            Style style = new Style(Sheets);
            style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(362564), ColorType.RGB, Color.Black.ToArgb(), 0.0);
            style.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.IUuZohKNx(362576), ColorType.RGB, Color.Black.ToArgb(), 0.0);
            style.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.IUuZohKNx(362588), ColorType.RGB, Color.Black.ToArgb(), 0.0);
            style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(362600), ColorType.RGB, Color.Black.ToArgb(), 0.0);
            return style;
        }

        internal static Style CreateBoldStyle(WorksheetCollection Sheets)
        {
            Style style = new Style(Sheets);
            style.Font.IsBold = true;
            return style;
        }

        /// <summary>
        /// Same settings as CreateBoldLeftRightBorderStyle and CreateBoldBottomLeftRightBlackStyle.
        /// The top edge is left open so that a cell below can continue the box.
        /// </summary>
        internal static Style CreateBoldBottomLeftRightStyle(WorksheetCollection Sheets)
        {
            Style style = new Style(Sheets);
            style.Font.IsBold = true;
            style.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.IUuZohKNx(362612), ColorType.RGB, Color.Black.ToArgb(), 0.0);
            style.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.IUuZohKNx(362624), ColorType.RGB, Color.Black.ToArgb(), 0.0);
            style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(362636), ColorType.RGB, Color.Black.ToArgb(), 0.0);
            return style;
        }

        internal static Style CreateBoldRightBorderStyle2(WorksheetCollection Sheets)
        {
            Style style = new Style(Sheets);
            style.Font.IsBold = true;
            style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(362648), ColorType.RGB, Color.Black.ToArgb(), 0.0);
            return style;
        }

        /// <summary>
        /// Fill only, with no borders or font changes. Pattern has to be Solid for the gray to
        /// render.
        /// </summary>
        internal static Style CreateGrayBackgroundStyle(WorksheetCollection Sheets)
        {
            Style style = new Style(Sheets);
            style.Pattern = BackgroundType.Solid;
            style.ForegroundColor = Color.FromArgb(192, 192, 192);
            return style;
        }

        /// <summary>
        /// Rotated bold header boxed on all four sides. The top edge comes from the else branch and
        /// the other three edges from the lines after it.
        /// </summary>
        internal static Style CreateRotatedLeftBorderStyle(WorksheetCollection Sheets)
        {
	Style style = null;
	if (Resources2.FeatureFlags.iew(16460))
	{
	}
	else
	{
		style = new Style(Sheets);
		style.Font.IsBold = true;
		style.RotationAngle = 90;
		style.HorizontalAlignment = TextAlignmentType.Left;
		style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(362660), ColorType.RGB, Color.Black.ToArgb(), 0.0);
	}
	style.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.IUuZohKNx(362672), ColorType.RGB, Color.Black.ToArgb(), 0.0);
	style.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.IUuZohKNx(362684), ColorType.RGB, Color.Black.ToArgb(), 0.0);
	style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(362696), ColorType.RGB, Color.Black.ToArgb(), 0.0);
	return style;
        }

        /// <summary>
        /// The side edges are set after the branch, so they apply in every case. The top, bottom
        /// and bold settings come only from the else branch.
        /// </summary>
        internal static Style CreateBoldLeftRightBlackStyle(WorksheetCollection Sheets)
        {
	Style style = null;
	if (Resources2.FeatureFlags.iew(16464))
	{
	}
	else
	{
		style = new Style(Sheets);
		style.Font.IsBold = true;
		style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(362708), ColorType.RGB, Color.Black.ToArgb(), 0.0);
		style.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.IUuZohKNx(362720), ColorType.RGB, Color.Black.ToArgb(), 0.0);
	}
	style.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.IUuZohKNx(362732), ColorType.RGB, Color.Black.ToArgb(), 0.0);
	style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(362744), ColorType.RGB, Color.Black.ToArgb(), 0.0);
	return style;
        }

        internal static Style CreateCenteredStyle(WorksheetCollection Sheets)
        {
            Style style = new Style(Sheets);
            style.HorizontalAlignment = TextAlignmentType.Center;
            return style;
        }

        internal static Style CreateTopBottomThinStyle(WorksheetCollection Sheets)
        {
            Style style = new Style(Sheets);
            style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(362756), ColorType.RGB, Color.Black.ToArgb(), 0.0);
            style.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.IUuZohKNx(362768), ColorType.RGB, Color.Black.ToArgb(), 0.0);
            return style;
        }

        internal static Style CreateTopBlackOnlyStyle(WorksheetCollection Sheets)
        {
            Style style = new Style(Sheets);
            style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(362780), ColorType.RGB, Color.Black.ToArgb(), 0.0);
            return style;
        }

        /// <summary>
        /// Dark header: white bold text on (51, 51, 51), which is 0xFF333333. The text is white so
        /// it stays readable on the dark fill. If the fill or pattern is changed, the white text
        /// can become invisible.
        /// </summary>
        internal static Style CreateDarkHeaderStyle(WorksheetCollection Sheets)
        {
            Style style = new Style(Sheets);
            style.Font.IsBold = true;
            style.Font.Color = Color.White;
            style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(362792), ColorType.RGB, Color.Black.ToArgb(), 0.0);
            style.mwjY4uMHN(DiagonalBorder2, Resources2.FeatureFlags.IUuZohKNx(362804), ColorType.RGB, Color.Black.ToArgb(), 0.0);
            style.Pattern = BackgroundType.Solid;
            style.ForegroundColor = Color.FromArgb(51, 51, 51);
            return style;
        }

        internal static Style CreateBoldBottomLeftRightBlackStyle(WorksheetCollection Sheets)
        {
            Style style = new Style(Sheets);
            style.Font.IsBold = true;
            style.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.IUuZohKNx(362816), ColorType.RGB, Color.Black.ToArgb(), 0.0);
            style.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.IUuZohKNx(362828), ColorType.RGB, Color.Black.ToArgb(), 0.0);
            style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(362840), ColorType.RGB, Color.Black.ToArgb(), 0.0);
            return style;
        }

        internal static Style CreateBottomLeftRightStyle(WorksheetCollection Sheets)
        {
            Style style = new Style(Sheets);
            style.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.IUuZohKNx(362852), ColorType.RGB, Color.Black.ToArgb(), 0.0);
            style.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.IUuZohKNx(362864), ColorType.RGB, Color.Black.ToArgb(), 0.0);
            style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(362876), ColorType.RGB, Color.Black.ToArgb(), 0.0);
            return style;
        }

        /// <summary>
        /// Bold in every case. The three edges (top, bottom, left) are added only when withBorders
        /// is true, and the right edge is never added.
        /// </summary>
        internal static Style CreateBoldOptionalBorderStyle(WorksheetCollection Sheets, bool withBorders)
        {
            Style style = new Style(Sheets);
            style.Font.IsBold = true;
            if (withBorders)
            {
                style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(362888), ColorType.RGB, Color.Black.ToArgb(), 0.0);
                style.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.IUuZohKNx(362900), ColorType.RGB, Color.Black.ToArgb(), 0.0);
                style.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.IUuZohKNx(362912), ColorType.RGB, Color.Black.ToArgb(), 0.0);
            }
            return style;
        }

        /// <summary>
        /// Same as CreateOptionalBorderStyle2: three edges when withBorders is true, and a plain
        /// style otherwise.
        /// </summary>
        internal static Style CreateOptionalTopBottomLeftStyle(WorksheetCollection Sheets, bool withBorders)
        {
            Style style = new Style(Sheets);
            if (withBorders)
            {
                style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(362924), ColorType.RGB, Color.Black.ToArgb(), 0.0);
                style.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.IUuZohKNx(362936), ColorType.RGB, Color.Black.ToArgb(), 0.0);
                style.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.IUuZohKNx(362948), ColorType.RGB, Color.Black.ToArgb(), 0.0);
            }
            return style;
        }

        /// <summary>
        /// Vertical bold text with no borders and default alignment.
        /// </summary>
        internal static Style CreateBoldRotatedStyle(WorksheetCollection Sheets)
        {
            Style style = new Style(Sheets);
            style.Font.IsBold = true;
            style.RotationAngle = 90;
            return style;
        }

        /// <summary>
        /// Despite its name, this method sets no rotation. It sets black borders and left
        /// alignment. The right edge and the alignment are applied after the branch.
        /// </summary>
        internal static Style CreateConditionalRotatedStyle(WorksheetCollection Sheets)
        {
	Style style = null;
	if (Resources2.FeatureFlags.iew(16468))
	{
	}
	else
	{
		style = new Style(Sheets);
		style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(362960), ColorType.RGB, Color.Black.ToArgb(), 0.0);
		style.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.IUuZohKNx(362976), ColorType.RGB, Color.Black.ToArgb(), 0.0);
		style.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.IUuZohKNx(362992), ColorType.RGB, Color.Black.ToArgb(), 0.0);
	}
	style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(363004), ColorType.RGB, Color.Black.ToArgb(), 0.0);
	style.HorizontalAlignment = TextAlignmentType.Left;
	return style;
        }

        /// <summary>
        /// Bold with top and side edges. The bottom is left open, the mirror of
        /// CreateBoldBottomLeftRightStyle.
        /// </summary>
        internal static Style CreateBoldTopLeftRightStyle(WorksheetCollection Sheets)
        {
            Style style = new Style(Sheets);
            style.Font.IsBold = true;
            style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(363016), ColorType.RGB, Color.Black.ToArgb(), 0.0);
            style.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.IUuZohKNx(363028), ColorType.RGB, Color.Black.ToArgb(), 0.0);
            style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(363040), ColorType.RGB, Color.Black.ToArgb(), 0.0);
            return style;
        }

        internal static Style CreateTopBorderOnlyStyle2(WorksheetCollection Sheets)
        {
            Style style = new Style(Sheets);
            style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(363052), ColorType.RGB, Color.Black.ToArgb(), 0.0);
            return style;
        }

        internal static Style CreateTopBottomOnlyStyle(WorksheetCollection Sheets)
        {
            Style style = new Style(Sheets);
            style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(363068), ColorType.RGB, Color.Black.ToArgb(), 0.0);
            style.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.IUuZohKNx(363080), ColorType.RGB, Color.Black.ToArgb(), 0.0);
            return style;
        }
    }
}
