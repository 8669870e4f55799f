using Aspose.Cells;
using System.Drawing;
using System.Windows.Forms;

namespace App.PivotCellStyles
{
	internal partial class CellStyleFactory
	{
		/// <summary>
		/// Every factory here builds a new Style on the given sheets, so callers can change the
		/// result without affecting other cells. The ARGB value packs full alpha into the high
		/// byte: FromArgb(128, 128, 128).ToArgb() is 0xFF808080.
		/// </summary>
		internal static Style GrayBorderStyle(WorksheetCollection sheets)
		{
			Style style = new Style(sheets);
			// The same grey is used for the top, bottom and left edges. The right edge is left
			// unset, so it falls back to whatever the cell or its neighbour supplies.
			style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(361256), ColorType.RGB, System.Drawing.Color.FromArgb(128, 128, 128).ToArgb(), 0.0);
			style.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.IUuZohKNx(361268), ColorType.RGB, System.Drawing.Color.FromArgb(128, 128, 128).ToArgb(), 0.0);
			style.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.IUuZohKNx(361280), ColorType.RGB, System.Drawing.Color.FromArgb(128, 128, 128).ToArgb(), 0.0);
			return style;
		}

		/// <summary>
		/// Right and bottom edges only. Placed on a block's last column and last row, these outline
		/// its lower-right corner.
		/// </summary>
		internal static Style BlackRightBottomStyle(WorksheetCollection sheets)
		{
			Style style = new Style(sheets);
			style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(361292), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
			style.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.IUuZohKNx(361304), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
			return style;
		}

		/// <summary>
		/// Bold text with a grey left border on a solid olive fill, FromArgb(128, 128, 0), which is
		/// 0xFF808000.
		/// </summary>
		internal static Style BoldGrayHeaderStyle(WorksheetCollection sheets)
		{
			Style style = new Style(sheets);
			style.Font.IsBold = true;
			style.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.IUuZohKNx(361316), ColorType.RGB, System.Drawing.Color.FromArgb(128, 128, 128).ToArgb(), 0.0);
			// The fill pattern is set to Solid so that ForegroundColor shows as the cell fill.
			style.Pattern = BackgroundType.Solid;
			style.ForegroundColor = System.Drawing.Color.FromArgb(128, 128, 0);
			return style;
		}

		/// <summary>
		/// Olive text on a much darker olive fill, 51,51,0. The two colours share the same hue, so
		/// the header reads as a tint rather than a contrast.
		/// </summary>
		internal static Style OliveHeaderStyle(WorksheetCollection sheets)
		{
			Style style = new Style(sheets);
			style.Font.IsBold = true;
			style.Font.Color = System.Drawing.Color.FromArgb(128, 128, 0);
			style.Pattern = BackgroundType.Solid;
			style.ForegroundColor = System.Drawing.Color.FromArgb(51, 51, 0);
			return style;
		}

		internal static Style BlackTopBottomStyle(WorksheetCollection sheets)
		{
			Style style = new Style(sheets);
			style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(361328), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
			style.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.IUuZohKNx(361340), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
			return style;
		}

		/// <summary>
		/// This and the next method each set a single black edge, so they can be combined per row
		/// without doubling the rule.
		/// </summary>
		internal static Style BlackTopOnlyStyle(WorksheetCollection sheets)
		{
			Style style = new Style(sheets);
			style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(361352), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
			return style;
		}

		internal static Style BlackBottomOnlyStyle(WorksheetCollection sheets)
		{
			Style style = new Style(sheets);
			style.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.IUuZohKNx(361364), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
			return style;
		}

		internal static Style OliveFillStyle(WorksheetCollection sheets)
		{
			Style style = new Style(sheets);
			style.Font.IsBold = true;
			style.Pattern = BackgroundType.Solid;
			style.ForegroundColor = System.Drawing.Color.FromArgb(128, 128, 0);
			return style;
		}

		/// <summary>
		/// Draws all four edges in black, so a cell stands alone as a boxed cell.
		/// </summary>
		internal static Style BlackBoxBorderStyle(WorksheetCollection sheets)
		{
			Style style = new Style(sheets);
			style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(361376), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
			style.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.IUuZohKNx(361388), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
			style.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.IUuZohKNx(361400), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
			style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(361412), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
			return style;
		}

		/// <summary>
		/// Dark red is FromArgb(128, 0, 0), which is 0xFF800000 after ToArgb. It is kept in step
		/// with the other dark-red styles below.
		/// </summary>
		internal static Style DarkRedTopBottomStyle(WorksheetCollection sheets)
		{
			Style style = new Style(sheets);
			style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(361424), ColorType.RGB, System.Drawing.Color.FromArgb(128, 0, 0).ToArgb(), 0.0);
			style.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.IUuZohKNx(361436), ColorType.RGB, System.Drawing.Color.FromArgb(128, 0, 0).ToArgb(), 0.0);
			return style;
		}

		/// <summary>
		/// Bold text with dark-red left and right edges. The top and bottom are left for
		/// neighbouring rows to supply.
		/// </summary>
		internal static Style BoldDarkRedBorderStyle(WorksheetCollection sheets)
		{
			Style style = new Style(sheets);
			style.Font.IsBold = true;
			style.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.IUuZohKNx(361448), ColorType.RGB, System.Drawing.Color.FromArgb(128, 0, 0).ToArgb(), 0.0);
			style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(361462), ColorType.RGB, System.Drawing.Color.FromArgb(128, 0, 0).ToArgb(), 0.0);
			return style;
		}

		internal static Style DarkRedTopStyle(WorksheetCollection sheets)
		{
			Style style = new Style(sheets);
			style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(361474), ColorType.RGB, System.Drawing.Color.FromArgb(128, 0, 0).ToArgb(), 0.0);
			return style;
		}

		internal static Style PlainTopBorderStyle(WorksheetCollection sheets)
		{
			Style style = new Style(sheets);
			style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(361486), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
			return style;
		}

		internal static Style BlackTopBottomRuleStyle(WorksheetCollection sheets)
		{
			Style style = new Style(sheets);
			style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(361498), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
			style.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.IUuZohKNx(361510), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
			return style;
		}

		/// <summary>
		/// The borders set after the if/else apply on both paths. Only the top, bottom and left
		/// edges depend on the flag.
		/// </summary>
		internal static Style ConditionalBlackBorderStyle(WorksheetCollection sheets)
		{
			Style style = null;
			if (Resources2.FeatureFlags.iew(16432))
			{
			}
			else
			{
				style = new Style(sheets);
				style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(361522), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
				style.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.IUuZohKNx(361534), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
				style.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.IUuZohKNx(361546), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
			}
			// Besides the right edge, a diagonal stroke is drawn in black.
			style.mwjY4uMHN(DiagonalBorder, Resources2.FeatureFlags.IUuZohKNx(361558), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
			style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(361570), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
			return style;
		}

		/// <summary>
		/// Only the font weight differs from the default here. BoldFontOnlyStyle builds the same
		/// result.
		/// </summary>
		internal static Style BoldTextStyle2(WorksheetCollection sheets)
		{
			Style style = new Style(sheets);
			style.Font.IsBold = true;
			return style;
		}

		/// <summary>
		/// On the path that builds the style, the text is white and bold with black top and bottom
		/// edges. Every path then gets black left and right edges and a solid black fill.
		/// </summary>
		internal static Style ConditionalWhiteHeaderStyle(WorksheetCollection sheets)
		{
			Style style = null;
			if (Resources2.FeatureFlags.iew(16436))
			{
			}
			else
			{
				style = new Style(sheets);
				style.Font.IsBold = true;
				style.Font.Color = System.Drawing.Color.White;
				style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(361582), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
				style.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.IUuZohKNx(361598), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
			}
			style.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.IUuZohKNx(361610), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
			style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(361622), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
			// White text on a black fill stays readable only while Pattern is Solid. Without it,
			// ForegroundColor is not painted.
			style.Pattern = BackgroundType.Solid;
			style.ForegroundColor = System.Drawing.Color.Black;
			return style;
		}

		internal static Style BoldFontOnlyStyle(WorksheetCollection sheets)
		{
			Style style = new Style(sheets);
			style.Font.IsBold = true;
			return style;
		}

		/// <summary>
		/// Silver is 192,192,192, which is 0xFFC0C0C0. It is lighter than the 128 grey used for
		/// borders, so grey edges still show against it.
		/// </summary>
		internal static Style SilverFillStyle(WorksheetCollection sheets)
		{
			Style style = new Style(sheets);
			style.Pattern = BackgroundType.Solid;
			style.ForegroundColor = System.Drawing.Color.FromArgb(192, 192, 192);
			return style;
		}

		/// <summary>
		/// The only border set here is the right edge.
		/// </summary>
		internal static Style BoldBlackTopStyle(WorksheetCollection sheets)
		{
			Style style = new Style(sheets);
			style.Font.IsBold = true;
			style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(361634), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
			return style;
		}

		internal static Style WhiteOnBlackHeaderStyle(WorksheetCollection sheets)
		{
			Style style = new Style(sheets);
			style.Font.IsBold = true;
			style.Font.Color = System.Drawing.Color.White;
			style.Pattern = BackgroundType.Solid;
			style.ForegroundColor = System.Drawing.Color.Black;
			return style;
		}

		/// <summary>
		/// Bold text with a black right edge on a silver fill. Used next to a block's right column,
		/// this lets the edge mark the block end.
		/// </summary>
		internal static Style BoldSilverHeaderStyle(WorksheetCollection sheets)
		{
			Style style = new Style(sheets);
			style.Font.IsBold = true;
			style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(361646), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
			style.Pattern = BackgroundType.Solid;
			style.ForegroundColor = System.Drawing.Color.FromArgb(192, 192, 192);
			return style;
		}

		/// <summary>
		/// The top edge is left unset, so the cell joins the bottom rule of the row above.
		/// </summary>
		internal static Style BoldMultiBorderStyle(WorksheetCollection sheets)
		{
			Style style = new Style(sheets);
			style.Font.IsBold = true;
			style.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.IUuZohKNx(361658), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
			style.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.IUuZohKNx(361670), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
			style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(361682), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
			return style;
		}

		internal static Style MultiBorderStyle(WorksheetCollection sheets)
		{
			Style style = new Style(sheets);
			style.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.IUuZohKNx(361694), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
			style.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.IUuZohKNx(361706), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
			style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(361718), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
			return style;
		}

		/// <summary>
		/// With withBorders false, only bold text is applied. The right edge is never set on either
		/// path.
		/// </summary>
		internal static Style ConditionalBoldBorderStyle(WorksheetCollection sheets, bool withBorders)
		{
			Style style = new Style(sheets);
			style.Font.IsBold = true;
			if (withBorders)
			{
				style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(361730), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
				style.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.IUuZohKNx(361742), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
				style.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.IUuZohKNx(361754), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
			}
			return style;
		}

		/// <summary>
		/// Same as ConditionalBoldBorderStyle but with normal weight. With withBorders false, the
		/// style is the default.
		/// </summary>
		internal static Style ConditionalBorderStyle(WorksheetCollection sheets, bool withBorders)
		{
			Style style = new Style(sheets);
			if (withBorders)
			{
				style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(361766), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
				style.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.IUuZohKNx(361778), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
				style.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.IUuZohKNx(361790), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
			}
			return style;
		}

		/// <summary>
		/// Centred bold text with a black right edge.
		/// </summary>
		internal static Style CenteredBoldStyle(WorksheetCollection sheets)
		{
			Style style = new Style(sheets);
			style.Font.IsBold = true;
			style.HorizontalAlignment = TextAlignmentType.Center;
			style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(361802), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
			return style;
		}

		/// <summary>
		/// Top and bottom rules with centred text. The left and right edges are unset.
		/// </summary>
		internal static Style CenteredBorderStyle(WorksheetCollection sheets)
		{
			Style style = new Style(sheets);
			style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(361814), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
			style.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.IUuZohKNx(361830), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
			style.HorizontalAlignment = TextAlignmentType.Center;
			return style;
		}

		internal static Style DualBorderStyle(WorksheetCollection sheets)
		{
			Style style = new Style(sheets);
			style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(361846), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
			style.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.IUuZohKNx(361862), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
			return style;
		}

		/// <summary>
		/// Every edge but the top is black. A cell below one with a bottom rule therefore shows a
		/// continuous box.
		/// </summary>
		internal static Style BoldAllBorderStyle(WorksheetCollection sheets)
		{
			Style style = new Style(sheets);
			style.Font.IsBold = true;
			style.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.IUuZohKNx(361874), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
			style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(361890), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
			style.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.IUuZohKNx(361906), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
			return style;
		}

		internal static Style ThinTopBorderStyle(WorksheetCollection sheets)
		{
			Style style = new Style(sheets);
			style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(361922), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
			return style;
		}

		internal static Style BlackSideBorderStyle(WorksheetCollection sheets)
		{
			Style style = new Style(sheets);
			style.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.IUuZohKNx(361938), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
			return style;
		}

		internal static Style BlackTopEdgeStyle(WorksheetCollection sheets)
		{
			Style style = new Style(sheets);
			style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(361950), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
			return style;
		}

		internal static Style BlackTopRowStyle(WorksheetCollection sheets)
		{
			Style style = new Style(sheets);
			style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(361962), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
			return style;
		}

		/// <summary>
		/// Every edge but the bottom is black. A cell stacked above a BoldAllBorderStyle cell
		/// completes a box across the two.
		/// </summary>
		internal static Style BlackMixedBorderStyle(WorksheetCollection sheets)
		{
			Style style = new Style(sheets);
			style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(361974), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
			style.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.IUuZohKNx(361986), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
			style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(362002), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
			return style;
		}

		internal static Style BlackFourBorderStyle(WorksheetCollection sheets)
		{
			Style style = new Style(sheets);
			style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(362018), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
			style.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.IUuZohKNx(362030), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
			style.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.IUuZohKNx(362042), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
			style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(362054), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
			return style;
		}

		/// <summary>
		/// On the path that builds the style, the text is bold dark red with dark-red top and
		/// bottom edges. On every path, the left edge and DiagonalBorder2 are dark red while the
		/// right edge is black.
		/// </summary>
		internal static Style ConditionalDarkRedStyle(WorksheetCollection sheets)
		{
			Style style = null;
			if (Resources2.FeatureFlags.iew(16440))
			{
			}
			else
			{
				style = new Style(sheets);
				style.Font.IsBold = true;
				style.Font.Color = System.Drawing.Color.FromArgb(128, 0, 0);
				style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(362066), ColorType.RGB, System.Drawing.Color.FromArgb(128, 0, 0).ToArgb(), 0.0);
				style.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.IUuZohKNx(362078), ColorType.RGB, System.Drawing.Color.FromArgb(128, 0, 0).ToArgb(), 0.0);
			}
			style.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.IUuZohKNx(362090), ColorType.RGB, System.Drawing.Color.FromArgb(128, 0, 0).ToArgb(), 0.0);
			// DiagonalBorder2 is a separate border slot from DiagonalBorder in
			// ConditionalBlackBorderStyle, so these two styles draw different strokes.
			style.mwjY4uMHN(DiagonalBorder2, Resources2.FeatureFlags.IUuZohKNx(362102), ColorType.RGB, System.Drawing.Color.FromArgb(128, 0, 0).ToArgb(), 0.0);
			style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(362114), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
			return style;
		}

		/// <summary>
		/// On the path that builds the style, the text is olive, bold and 12 point, turned 90
		/// degrees and aligned left.
		/// </summary>
		internal static Style RotatedHeaderStyle(WorksheetCollection sheets)
		{
			Style style = null;
			if (Resources2.FeatureFlags.iew(16444))
			{
			}
			else
			{
				style = new Style(sheets);
				style.Font.IsBold = true;
				style.Font.Color = System.Drawing.Color.FromArgb(128, 128, 0);
				style.Font.Size = 12;
				// A 90-degree rotation makes the text run bottom to top. Left alignment then
				// starts it at the cell's bottom edge.
				style.RotationAngle = 90;
				style.HorizontalAlignment = TextAlignmentType.Left;
			}
			style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(362126), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
			style.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.IUuZohKNx(362138), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
			// The left edge is dark red while the other three edges are black, which makes the
			// column side stand out.
			style.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.IUuZohKNx(362150), ColorType.RGB, System.Drawing.Color.FromArgb(128, 0, 0).ToArgb(), 0.0);
			style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(362162), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
			return style;
		}
	}
}
