using System.Drawing;
using Aspose.Cells;
namespace App.PivotCellStyles
{
    internal partial class CellStyleFactory
    {
        /// <summary>
        /// Every factory method here returns a new Style built against the given
        /// WorksheetCollection. No style is shared between calls, so a caller may change the result
        /// without affecting other cells. Borders are always drawn in black, passed as an ARGB int
        /// with ColorType.RGB.
        /// </summary>
        internal static Style CreateAllBordersStyle2(WorksheetCollection a)
        {
            Style b;
            b = new Style(a);
            // Each side gets its own call. The border line argument is read from resources by a
            // per-call id, so each side can differ.
            b.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.GetString(363092), ColorType.RGB, Color.Black.ToArgb(), 0);
            b.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.GetString(363104), ColorType.RGB, Color.Black.ToArgb(), 0);
            b.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.GetString(363116), ColorType.RGB, Color.Black.ToArgb(), 0);
            b.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.GetString(363128), ColorType.RGB, Color.Black.ToArgb(), 0);
            return b;
        }

        /// <summary>
        /// Bold text only, with no borders or fill.
        /// </summary>
        internal static Style CreateBoldStyle2(WorksheetCollection a)
        {
            Style b;
            b = new Style(a);
            b.Font.IsBold = true;
            return b;
        }

        /// <summary>
        /// Bold header cell boxed on all four sides. The bold font and the top and bottom borders
        /// are set inside the else branch. The left and right borders are applied afterwards,
        /// outside it, so they are added on that path too.
        /// </summary>
        internal static Style CreateBoldHeaderStyle(WorksheetCollection a)
        {
            Style b = default(Style);
            int tempVar = 16472;
            if (Resources2.FeatureFlags.IsSet(tempVar)) {
			}
			else
			{
			    b = new Style(a);
			    b.Font.IsBold = true;
			    b.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.GetString(363140), ColorType.RGB, Color.Black.ToArgb(), 0);
			    b.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.GetString(363152), ColorType.RGB, Color.Black.ToArgb(), 0);
			}
			// These two sides run after the branch, so they act on whatever style the branch left
			// in b.
			b.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.GetString(363164), ColorType.RGB, Color.Black.ToArgb(), 0);
            b.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.GetString(363176), ColorType.RGB, Color.Black.ToArgb(), 0);
            return b;
        }


        /// <summary>
        /// Bold text with only a right border, for a column that closes a block.
        /// </summary>
        internal static Style CreateBoldRightBorderStyle3(WorksheetCollection a)
        {
            Style b;
            b = new Style(a);
            b.Font.IsBold = true;
            b.mwjY4uMHN(RightBorder,Resources2.FeatureFlags.GetString(363188), ColorType.RGB, Color.Black.ToArgb(), 0);
            return b;
        }

        /// <summary>
        /// Highlight: bold RGB (255, 204, 0) text on a solid black background, with no borders.
        /// </summary>
        internal static Style CreateHighlightStyle(WorksheetCollection a)
        {
            Style b;
            b = new Style(a);
            b.Font.IsBold = true;
            // FromArgb with three arguments is fully opaque, alpha 255.
            b.Font.Color = Color.FromArgb(255, 204, 0);
            // Without a solid pattern, the black ForegroundColor below would not appear as a fill.
            b.Pattern = BackgroundType.Solid;
            b.ForegroundColor = Color.Black;
            return b;
        }

        /// <summary>
        /// Four-sided box. The same sides are set by CreateAllBordersStyle2,
        /// CreateFullBorderStyle2, CreateThinBoxStyle, CreateOutlineStyle, CreateCellBoxStyle,
        /// CreateTableStyle and CreateDataStyle. Each reads its own resource ids, so their line
        /// settings can be changed independently.
        /// </summary>
        internal static Style CreateGridStyle(WorksheetCollection a)
        {
            Style b;
            b = new Style(a);
            b.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.GetString(363200), ColorType.RGB, Color.Black.ToArgb(), 0);
            b.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.GetString(363212), ColorType.RGB, Color.Black.ToArgb(), 0);
            b.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.GetString(363224), ColorType.RGB, Color.Black.ToArgb(), 0);
            b.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.GetString(363236), ColorType.RGB, Color.Black.ToArgb(), 0);
            return b;
        }

        /// <summary>
        /// Top and bottom borders only, leaving the left and right sides open so adjacent cells
        /// read as one band.
        /// </summary>
        internal static Style CreateTopBottomBorderStyle(WorksheetCollection a)
        {
            Style b;
            b = new Style(a);
            b.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.GetString(363248), ColorType.RGB, Color.Black.ToArgb(), 0);
            b.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.GetString(363260), ColorType.RGB, Color.Black.ToArgb(), 0);
            return b;
        }
        /// <summary>
        /// Small centred bold text, used for compact headings. Size is in points.
        /// </summary>
        internal static Style CreateCenteredSmallBoldStyle(WorksheetCollection a)
        {
            Style b;
            b = new Style(a);
            b.Font.IsBold = true;
            b.Font.Size = 9;
            b.HorizontalAlignment = TextAlignmentType.Center;
            return b;
        }


        /// <summary>
        /// Same sides as CreateTopBottomBorderStyle: top and bottom only.
        /// </summary>
        internal static Style CreateHorizontalBorderStyle(WorksheetCollection a)
        {
            Style b;
            b = new Style(a);
            b.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.GetString(363272), ColorType.RGB, Color.Black.ToArgb(), 0);
            b.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.GetString(363284), ColorType.RGB, Color.Black.ToArgb(), 0);
            return b;
        }

        /// <summary>
        /// Only the top border is set.
        /// </summary>
        internal static Style CreateTopBorderStyle2(WorksheetCollection a)
        {
            Style b;
            b = new Style(a);
            b.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.GetString(363296), ColorType.RGB, Color.Black.ToArgb(), 0);

            return b;
        }
        /// <summary>
        /// Total row: bold, top and right borders, a diagonal border and a solid fill of RGB (255,
        /// 204, 0). Only the font and the first two borders sit inside the else branch. The
        /// diagonal border and the fill always follow it.
        /// </summary>
        internal static Style CreateTotalRowStyle(WorksheetCollection a)
        {
            Style b = default(Style);
            int tempVar = 16476;
            if (Resources2.FeatureFlags.IsSet(tempVar)) {
			}
			else
			{
			    b = new Style(a);
			    b.Font.IsBold = true;
			    b.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.GetString(363308), ColorType.RGB, Color.Black.ToArgb(), 0);
			    b.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.GetString(363320), ColorType.RGB, Color.Black.ToArgb(), 0);
			}
			// Applied after the branch, together with the fill below, so these steps act on the
			// style in b whichever path ran.
			b.mwjY4uMHN(DiagonalBorder2, Resources2.FeatureFlags.GetString(363332), ColorType.RGB, Color.Black.ToArgb(), 0);
            // Pattern must be Solid for ForegroundColor to show as a cell fill. With no pattern,
            // the colour is kept but not drawn.
            b.Pattern = BackgroundType.Solid;
            b.ForegroundColor = Color.FromArgb(255, 204, 0);
            return b;
        }

        /// <summary>
        /// Bottom, left and right borders, with the top left open so the cell joins the one above.
        /// </summary>
        internal static Style CreateOpenTopBorderStyle(WorksheetCollection a)
        {
            Style b;
            b = new Style(a);
            b.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.GetString(363344), ColorType.RGB, Color.Black.ToArgb(), 0);
            b.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.GetString(363356), ColorType.RGB, Color.Black.ToArgb(), 0);
            b.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.GetString(363368), ColorType.RGB, Color.Black.ToArgb(), 0);
            return b;
        }

        /// <summary>
        /// Builds a style that is bordered only when b is true. When b is false the style is
        /// returned with no changes beyond construction, so callers can use one call site for both
        /// bordered and plain cells. The right side is never set here, even when b is true.
        /// </summary>
        internal static Style CreateOptionalBorderStyle(WorksheetCollection a, bool b)
        {
            Style c;
            c = new Style(a);
            if (b)
            {
                c.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.GetString(363380), ColorType.RGB, Color.Black.ToArgb(), 0);
                c.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.GetString(363392), ColorType.RGB, Color.Black.ToArgb(), 0);
                c.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.GetString(363404), ColorType.RGB, Color.Black.ToArgb(), 0);
            }

            return c;
        }


        /// <summary>
        /// Subtotal row: bold RGB (255, 204, 0) text on a solid black fill, with top, left and
        /// right borders. The right border and the fill are applied after the branch.
        /// </summary>
        internal static Style CreateSubtotalStyle(WorksheetCollection a)
        {
            Style b = default(Style);
            int tempVar = 16480;
            if (Resources2.FeatureFlags.IsSet(tempVar)) {
			}
			else
			{
			    b = new Style(a);
			    b.Font.IsBold = true;
			    b.Font.Color = Color.FromArgb(255, 204, 0);
			    b.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.GetString(363416), ColorType.RGB, Color.Black.ToArgb(), 0);
			    b.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.GetString(363428), ColorType.RGB, Color.Black.ToArgb(), 0);
			}
			b.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.GetString(363440), ColorType.RGB, Color.Black.ToArgb(), 0);
            // The solid pattern is what makes the black ForegroundColor render as the background
            // behind the coloured text.
            b.Pattern = BackgroundType.Solid;
            b.ForegroundColor = Color.Black;
            return b;
        }
        /// <summary>
        /// Centred text boxed on four sides. Alignment and the top and bottom borders are set in
        /// the else branch. Left and right follow it.
        /// </summary>
        internal static Style CreateCenteredBorderedStyle(WorksheetCollection a)
        {
            Style b = default(Style);
            int tempVar = 16484;
            if (Resources2.FeatureFlags.IsSet(tempVar)) {
			}
			else
			{
			    b = new Style(a);
			    b.HorizontalAlignment = TextAlignmentType.Center;
			    b.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.GetString(363452), ColorType.RGB, Color.Black.ToArgb(), 0);
			    b.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.GetString(363464), ColorType.RGB, Color.Black.ToArgb(), 0);
			}
			b.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.GetString(363476), ColorType.RGB, Color.Black.ToArgb(), 0);
            b.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.GetString(363488), ColorType.RGB, Color.Black.ToArgb(), 0);
            return b;
        }


        /// <summary>
        /// Top border only.
        /// </summary>
        internal static Style CreateUnderlinedTopStyle(WorksheetCollection a)
        {
            Style b;
            b = new Style(a);
            b.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.GetString(363500), ColorType.RGB, Color.Black.ToArgb(), 0);
            return b;
        }

        /// <summary>
        /// Top border only, the same sides as CreateUnderlinedTopStyle.
        /// </summary>
        internal static Style CreateTopLineStyle(WorksheetCollection a)
        {
            Style b;
            b = new Style(a);
            b.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.GetString(363516), ColorType.RGB, Color.Black.ToArgb(), 0);
            return b;
        }


        internal static Style CreateFullBorderStyle2(WorksheetCollection a)
        {
            Style b;
            b = new Style(a);
            b.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.GetString(363528), ColorType.RGB, Color.Black.ToArgb(), 0);
            b.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.GetString(363540), ColorType.RGB, Color.Black.ToArgb(), 0);
            b.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.GetString(363552), ColorType.RGB, Color.Black.ToArgb(), 0);
            b.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.GetString(363564), ColorType.RGB, Color.Black.ToArgb(), 0);
            return b;
        }

        /// <summary>
        /// Bottom border only.
        /// </summary>
        internal static Style CreateBottomBorderStyle3(WorksheetCollection a)
        {
            Style b;
            b = new Style(a);
            b.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.GetString(363576), ColorType.RGB, Color.Black.ToArgb(), 0);
            return b;
        }

        /// <summary>
        /// Bottom and right borders only, closing the lower right corner of a block.
        /// </summary>
        internal static Style CreateBottomRightBorderStyle(WorksheetCollection a)
        {
            Style b;
            b = new Style(a);
            b.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.GetString(363588), ColorType.RGB, Color.Black.ToArgb(), 0);
            b.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.GetString(363600), ColorType.RGB, Color.Black.ToArgb(), 0);
            return b;
        }


        /// <summary>
        /// Footer cell with all four sides plus a diagonal border. Top, bottom and left are set in
        /// the else branch, while right and diagonal are applied after it.
        /// </summary>
        internal static Style CreateFooterStyle(WorksheetCollection a)
        {
            Style b = default(Style);
            int tempVar = 16488;
            if (Resources2.FeatureFlags.IsSet(tempVar)) {
			}
			else
			{
			    b = new Style(a);
			    b.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.GetString(363612), ColorType.RGB, Color.Black.ToArgb(), 0);
			    b.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.GetString(363624), ColorType.RGB, Color.Black.ToArgb(), 0);
			    b.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.GetString(363636), ColorType.RGB, Color.Black.ToArgb(), 0);
			}
			// Runs after the branch, acting on the style held in b at that point.
			b.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.GetString(363648), ColorType.RGB, Color.Black.ToArgb(), 0);
            b.mwjY4uMHN(DiagonalBorder2, Resources2.FeatureFlags.GetString(363660), ColorType.RGB, Color.Black.ToArgb(), 0);
            return b;
        }
        internal static Style CreateThinBoxStyle(WorksheetCollection a)
        {
            Style b;
            b = new Style(a);
            b.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.GetString(363672), ColorType.RGB, Color.Black.ToArgb(), 0);
            b.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.GetString(363684), ColorType.RGB, Color.Black.ToArgb(), 0);
            b.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.GetString(363696), ColorType.RGB, Color.Black.ToArgb(), 0);
            b.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.GetString(363708), ColorType.RGB, Color.Black.ToArgb(), 0);
            return b;
        }


        internal static Style CreateOutlineStyle(WorksheetCollection a)
        {
            Style b;
            b = new Style(a);
            b.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.GetString(363720), ColorType.RGB, Color.Black.ToArgb(), 0);
            b.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.GetString(363732), ColorType.RGB, Color.Black.ToArgb(), 0);
            b.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.GetString(363744), ColorType.RGB, Color.Black.ToArgb(), 0);
            b.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.GetString(363756), ColorType.RGB, Color.Black.ToArgb(), 0);
            return b;
        }


        /// <summary>
        /// Top and bottom borders only.
        /// </summary>
        internal static Style CreateDoubleRuleStyle(WorksheetCollection a)
        {
            Style b;
            b = new Style(a);
            b.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.GetString(363768), ColorType.RGB, Color.Black.ToArgb(), 0);
            b.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.GetString(363780), ColorType.RGB, Color.Black.ToArgb(), 0);
            return b;
        }

        /// <summary>
        /// Top and bottom borders only.
        /// </summary>
        internal static Style CreateSectionStyle(WorksheetCollection a)
        {
            Style b;
            b = new Style(a);
            b.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.GetString(363792), ColorType.RGB, Color.Black.ToArgb(), 0);
            b.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.GetString(363804), ColorType.RGB, Color.Black.ToArgb(), 0);
            return b;
        }

        /// <summary>
        /// Bottom, left and right sides, with the top open.
        /// </summary>
        internal static Style CreateLeftRightBottomStyle(WorksheetCollection a)
        {
            Style b;
            b = new Style(a);
            b.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.GetString(363816), ColorType.RGB, Color.Black.ToArgb(), 0);
            b.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.GetString(363828), ColorType.RGB, Color.Black.ToArgb(), 0);
            b.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.GetString(363840), ColorType.RGB, Color.Black.ToArgb(), 0);
            return b;
        }

        /// <summary>
        /// Same shape as CreateOptionalBorderStyle: top, bottom and left are applied only when b is
        /// true, and the right side is never set. A false argument yields a fresh style with no
        /// borders.
        /// </summary>
        internal static Style CreateOptionalThreeSidedStyle(WorksheetCollection a, bool b)
        {
            Style c;
            c = new Style(a);
            if (b)
            {
                c.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.GetString(363852), ColorType.RGB, Color.Black.ToArgb(), 0);
                c.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.GetString(363864), ColorType.RGB, Color.Black.ToArgb(), 0);
                c.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.GetString(363876), ColorType.RGB, Color.Black.ToArgb(), 0);
            }

            return c;
        }

        /// <summary>
        /// Top, left and right sides, with the bottom open so the cell joins the one below.
        /// </summary>
        internal static Style CreateThreeSidedStyle(WorksheetCollection a)
        {
            Style b;
            b = new Style(a);
            b.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.GetString(363888), ColorType.RGB, Color.Black.ToArgb(), 0);
            b.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.GetString(363900), ColorType.RGB, Color.Black.ToArgb(), 0);
            b.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.GetString(363912), ColorType.RGB, Color.Black.ToArgb(), 0);
            return b;
        }

        internal static Style CreateCellBoxStyle(WorksheetCollection a)
        {
            Style b;
            b = new Style(a);
            b.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.GetString(363924), ColorType.RGB, Color.Black.ToArgb(), 0);
            b.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.GetString(363936), ColorType.RGB, Color.Black.ToArgb(), 0);
            b.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.GetString(363948), ColorType.RGB, Color.Black.ToArgb(), 0);
            b.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.GetString(363960), ColorType.RGB, Color.Black.ToArgb(), 0);
            return b;
        }

        /// <summary>
        /// Right border only.
        /// </summary>
        internal static Style CreateRightBorderStyle(WorksheetCollection a)
        {
            Style b;
            b = new Style(a);
            b.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.GetString(363972), ColorType.RGB, Color.Black.ToArgb(), 0);
            return b;
        }

        internal static Style CreateTableStyle(WorksheetCollection a)
        {
            Style b;
            b = new Style(a);
            b.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.GetString(363984), ColorType.RGB, Color.Black.ToArgb(), 0);
            b.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.GetString(363996), ColorType.RGB, Color.Black.ToArgb(), 0);
            b.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.GetString(364008), ColorType.RGB, Color.Black.ToArgb(), 0);
            b.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.GetString(364020), ColorType.RGB, Color.Black.ToArgb(), 0);
            return b;
        }


        internal static Style CreateDataStyle(WorksheetCollection a)
        {
            Style b;
            b = new Style(a);
            b.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.GetString(364032), ColorType.RGB, Color.Black.ToArgb(), 0);
            b.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.GetString(364044), ColorType.RGB, Color.Black.ToArgb(), 0);
            b.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.GetString(364056), ColorType.RGB, Color.Black.ToArgb(), 0);
            b.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.GetString(364068), ColorType.RGB, Color.Black.ToArgb(), 0);
            return b;
        }

        /// <summary>
        /// White bold text on a solid black fill, with no borders. The pattern must be Solid for
        /// the fill to render.
        /// </summary>
        internal static Style CreateHeaderStyle2(WorksheetCollection a)
        {
            Style b;
            b = new Style(a);
            b.Font.IsBold = true;
            b.Font.Color = Color.White;
            b.Pattern = BackgroundType.Solid;
            b.ForegroundColor = Color.Black;
            return b;
        }
    }
}
