using System.Drawing;
using Aspose.Cells;

namespace App.PivotCellStyles
{
    internal partial class CellStyleFactory
    {
        /// <summary>
        /// Every factory builds a fresh Style bound to the given workbook's sheets. A caller can
        /// therefore change the result without affecting any other cell that got a style from here.
        /// </summary>
        internal static Style BlackHeaderRightStyle(WorksheetCollection a)
        {
            // The style is tied to this collection, so it should be applied only to cells in the
            // same workbook.
            Style result = new Style(a);
            result.Font.IsBold = true;
            result.Font.Color = Color.White;
            // In Excel a fill colour shows only when a pattern is set. Setting Solid is what makes
            // ForegroundColor paint the whole cell; without it the black would not appear.
            result.Pattern = BackgroundType.Solid;
            // With a Solid pattern, ForegroundColor is the cell fill colour. BackgroundColor would
            // only colour the pattern's gaps.
            result.ForegroundColor = Color.Black;
            result.HorizontalAlignment = TextAlignmentType.Right;
            return result;
        }

        internal static Style BorderedTitleStyle(WorksheetCollection a)
        {
            Style style = new Style(a);
            style.Font.IsBold = true;
            style.Font.Size = 11;
            style.HorizontalAlignment = TextAlignmentType.Left;
            // Each border call passes the side, a value looked up by number, an RGB colour type,
            // the colour as a packed ARGB int, and 0.0. Color.Black.ToArgb() packs alpha 255 with
            // red, green and blue all 0.
            style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(364080), ColorType.RGB, Color.Black.ToArgb(), 0.0);
            return style;
        }

        /// <summary>
        /// This delegates rather than copying the body, so the two names always give the same
        /// style. A change to BorderedTitleStyle also changes this one.
        /// </summary>
        internal static Style TitleBorderedStyle(WorksheetCollection a)
        {
            return BorderedTitleStyle(a);
        }

        internal static Style GeneralAlignStyle(WorksheetCollection a)
        {
            Style result = new Style(a);
            // General alignment lets Excel place the value by type: numbers right, text left.
            result.HorizontalAlignment = TextAlignmentType.General;
            return result;
        }

        internal static Style LeftAlignedTextStyle(WorksheetCollection a)
        {
            Style result = new Style(a);
            result.Font.Size = 11;
            result.HorizontalAlignment = TextAlignmentType.Left;
            return result;
        }

        /// <summary>
        /// Only the size is set. Bold, colour and alignment stay at the workbook defaults.
        /// </summary>
        internal static Style Size11Style(WorksheetCollection a)
        {
            Style result = new Style(a);
            result.Font.Size = 11;
            return result;
        }

        internal static Style ItalicGreyFillStyle(WorksheetCollection a)
        {
            Style result = new Style(a);
            result.Font.IsItalic = true;
            result.HorizontalAlignment = TextAlignmentType.Left;
            result.Pattern = BackgroundType.Solid;
            // Color.FromArgb with three arguments gives full opacity, so this is an opaque light
            // grey: each channel is 192 of 255.
            result.ForegroundColor = Color.FromArgb(192, 192, 192);
            return result;
        }

        internal static Style LeftGreyFillStyle(WorksheetCollection a)
        {
            Style result = new Style(a);
            result.HorizontalAlignment = TextAlignmentType.Left;
            result.Pattern = BackgroundType.Solid;
            result.ForegroundColor = Color.FromArgb(192, 192, 192);
            return result;
        }

        internal static Style BoldGreyFillStyle(WorksheetCollection a)
        {
            Style result = new Style(a);
            result.Font.IsBold = true;
            result.HorizontalAlignment = TextAlignmentType.General;
            result.Pattern = BackgroundType.Solid;
            result.ForegroundColor = Color.FromArgb(192, 192, 192);
            return result;
        }

        internal static Style BoldSize11BorderedStyle(WorksheetCollection a)
        {
            Style style = new Style(a);
            style.Font.IsBold = true;
            style.Font.Size = 11;
            // This body matches BorderedTitleStyle except that it sets no left alignment, and its
            // lookup number differs.
            style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(364092), ColorType.RGB, Color.Black.ToArgb(), 0.0);
            return style;
        }

        internal static Style WhiteOnBlackStyle(WorksheetCollection a)
        {
            Style result = new Style(a);
            result.Font.Color = Color.White;
            result.Pattern = BackgroundType.Solid;
            result.ForegroundColor = Color.Black;
            return result;
        }

        /// <summary>
        /// PlainTextStyle, PlainNumberStyle, PlainDateStyle, PlainCurrencyStyle and
        /// PlainPercentStyle all return CreateDataStyle. Editing that one method restyles all five
        /// kinds of column together.
        /// </summary>
        internal static Style PlainTextStyle(WorksheetCollection a)
        {
            return CreateDataStyle(a);
        }

        internal static Style HeaderStyle(WorksheetCollection a)
        {
            Style result = new Style(a);
            result.Font.IsBold = true;
            result.Font.Size = 11;
            result.Font.Color = Color.White;
            result.Pattern = BackgroundType.Solid;
            result.ForegroundColor = Color.Black;
            return result;
        }

        internal static Style HeaderRightAlignedStyle(WorksheetCollection a)
        {
            Style result = new Style(a);
            result.Font.IsBold = true;
            result.Font.Size = 11;
            result.Font.Color = Color.White;
            result.Pattern = BackgroundType.Solid;
            result.ForegroundColor = Color.Black;
            result.HorizontalAlignment = TextAlignmentType.Right;
            return result;
        }

        internal static Style LightYellowLeftStyle(WorksheetCollection a)
        {
            Style result = new Style(a);
            result.Font.IsBold = true;
            result.Font.Size = 11;
            result.HorizontalAlignment = TextAlignmentType.Left;
            result.Pattern = BackgroundType.Solid;
            // 255, 255, 204 is a pale yellow fill. The same value is used in BoldLightYellowStyle,
            // so the two should change together.
            result.ForegroundColor = Color.FromArgb(255, 255, 204);
            return result;
        }

        internal static Style BoldLeftStyle(WorksheetCollection a)
        {
            Style result = new Style(a);
            result.Font.IsBold = true;
            result.HorizontalAlignment = TextAlignmentType.Left;
            return result;
        }

        /// <summary>
        /// BoldStyle, BoldFontStyle, BoldTextStyle and BoldOnlyStyle build the same style
        /// independently. Changing one does not change the others.
        /// </summary>
        internal static Style BoldStyle(WorksheetCollection a)
        {
            Style result = new Style(a);
            result.Font.IsBold = true;
            return result;
        }

        internal static Style DarkGreyBoldLeftStyle(WorksheetCollection a)
        {
            Style result = new Style(a);
            result.Font.IsBold = true;
            // 51, 51, 51 is a near-black grey. It is reused as font, fill and border colour below,
            // so a shared palette change needs every use updated.
            result.Font.Color = Color.FromArgb(51, 51, 51);
            result.HorizontalAlignment = TextAlignmentType.Left;
            return result;
        }

        internal static Style DarkGreyBoldStyle(WorksheetCollection a)
        {
            Style result = new Style(a);
            result.Font.IsBold = true;
            result.Font.Color = Color.FromArgb(51, 51, 51);
            return result;
        }

        internal static Style DarkGreyLeftStyle(WorksheetCollection a)
        {
            Style result = new Style(a);
            result.Font.Color = Color.FromArgb(51, 51, 51);
            result.HorizontalAlignment = TextAlignmentType.Left;
            return result;
        }

        internal static Style DarkGreyFontStyle(WorksheetCollection a)
        {
            Style result = new Style(a);
            result.Font.Color = Color.FromArgb(51, 51, 51);
            return result;
        }

        internal static Style BoldSize11UnderlineStyle(WorksheetCollection a)
        {
            Style style = new Style(a);
            style.Font.IsBold = true;
            style.Font.Size = 11;
            style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(364104), ColorType.RGB, Color.Black.ToArgb(), 0.0);
            return style;
        }

        /// <summary>
        /// Only the top and bottom sides get a border. Left and right keep the default, which suits
        /// rows that run together horizontally.
        /// </summary>
        internal static Style BorderedCellStyle(WorksheetCollection a)
        {
            Style style = new Style(a);
            // Each side gets its own lookup number. Swapping numbers between calls could change
            // the line each side gets.
            style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(364118), ColorType.RGB, Color.Black.ToArgb(), 0.0);
            style.mwjY4uMHN(BottomBorder, Resources2.FeatureFlags.IUuZohKNx(364130), ColorType.RGB, Color.Black.ToArgb(), 0.0);
            return style;
        }

        internal static Style BoldLightYellowStyle(WorksheetCollection a)
        {
            Style result = new Style(a);
            result.Font.IsBold = true;
            result.Font.Size = 11;
            result.Pattern = BackgroundType.Solid;
            result.ForegroundColor = Color.FromArgb(255, 255, 204);
            return result;
        }

        internal static Style BoldFontStyle(WorksheetCollection a)
        {
            Style result = new Style(a);
            result.Font.IsBold = true;
            return result;
        }

        internal static Style BoldDarkGreyBorderedStyle(WorksheetCollection a)
        {
            Style style = new Style(a);
            style.Font.IsBold = true;
            style.Font.Color = Color.FromArgb(51, 51, 51);
            // Here the border colour matches the dark grey font rather than black, which keeps the
            // edge the same tone as the text.
            style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(364142), ColorType.RGB, Color.FromArgb(51, 51, 51).ToArgb(), 0.0);
            return style;
        }

        internal static Style PlainNumberStyle(WorksheetCollection a)
        {
            return CreateDataStyle(a);
        }

        internal static Style HeaderBorderedStyle2(WorksheetCollection a)
        {
            Style style = new Style(a);
            style.Font.IsBold = true;
            style.Font.Size = 11;
            style.Font.Color = Color.White;
            style.Pattern = BackgroundType.Solid;
            style.ForegroundColor = Color.Black;
            style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(364154), ColorType.RGB, Color.Black.ToArgb(), 0.0);
            return style;
        }

        internal static Style HeaderRightBorderedStyle(WorksheetCollection a)
        {
            Style style = new Style(a);
            style.Font.IsBold = true;
            style.Font.Size = 11;
            style.Font.Color = Color.White;
            style.Pattern = BackgroundType.Solid;
            style.ForegroundColor = Color.Black;
            style.HorizontalAlignment = TextAlignmentType.Right;
            style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(364168), ColorType.RGB, Color.Black.ToArgb(), 0.0);
            return style;
        }

        /// <summary>
        /// This is bold white text on the dark grey fill. It sets no font size, unlike
        /// DarkGreyHeaderStyle, so it uses the default size.
        /// </summary>
        internal static Style DarkGreyHeaderBorderedStyle(WorksheetCollection a)
        {
            Style style = new Style(a);
            style.Font.IsBold = true;
            style.Font.Color = Color.White;
            style.Pattern = BackgroundType.Solid;
            style.ForegroundColor = Color.FromArgb(51, 51, 51);
            style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(364182), ColorType.RGB, Color.Black.ToArgb(), 0.0);
            return style;
        }

        internal static Style BorderOnlyStyle(WorksheetCollection a)
        {
            Style style = new Style(a);
            style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(364194), ColorType.RGB, Color.Black.ToArgb(), 0.0);
            return style;
        }

        internal static Style BoldTextStyle(WorksheetCollection a)
        {
            Style result = new Style(a);
            result.Font.IsBold = true;
            return result;
        }

        internal static Style BoldGreyFillBorderedStyle(WorksheetCollection a)
        {
            Style style = new Style(a);
            style.Font.IsBold = true;
            style.Pattern = BackgroundType.Solid;
            style.ForegroundColor = Color.FromArgb(192, 192, 192);
            style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(364206), ColorType.RGB, Color.Black.ToArgb(), 0.0);
            return style;
        }

        internal static Style BorderedStyle(WorksheetCollection a)
        {
            Style style = new Style(a);
            style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(364218), ColorType.RGB, Color.Black.ToArgb(), 0.0);
            return style;
        }

        internal static Style BoldBorderedStyle(WorksheetCollection a)
        {
            Style style = new Style(a);
            style.Font.IsBold = true;
            style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(364230), ColorType.RGB, Color.Black.ToArgb(), 0.0);
            return style;
        }

        internal static Style DarkGreyHeaderStyle(WorksheetCollection a)
        {
            Style result = new Style(a);
            result.Font.IsBold = true;
            result.Font.Size = 11;
            result.Font.Color = Color.White;
            result.Pattern = BackgroundType.Solid;
            result.ForegroundColor = Color.FromArgb(51, 51, 51);
            return result;
        }

        internal static Style PlainDateStyle(WorksheetCollection a)
        {
            return CreateDataStyle(a);
        }

        internal static Style PurpleHeaderStyle(WorksheetCollection a)
        {
            Style result = new Style(a);
            result.Font.IsBold = true;
            result.Font.Size = 11;
            result.Font.Color = Color.White;
            result.Pattern = BackgroundType.Solid;
            // 102, 102, 153 is a muted purple. PurpleHeaderStyle and PurpleSectionHeaderStyle set
            // identical values, so keep them in step if one should change.
            result.ForegroundColor = Color.FromArgb(102, 102, 153);
            return result;
        }

        internal static Style PurpleHeaderRightStyle(WorksheetCollection a)
        {
            Style result = new Style(a);
            result.Font.IsBold = true;
            result.Font.Size = 11;
            result.Font.Color = Color.White;
            result.Pattern = BackgroundType.Solid;
            result.ForegroundColor = Color.FromArgb(102, 102, 153);
            result.HorizontalAlignment = TextAlignmentType.Right;
            return result;
        }

        internal static Style LavenderHeaderStyle(WorksheetCollection a)
        {
            Style result = new Style(a);
            result.Font.IsBold = true;
            result.Font.Size = 11;
            result.Pattern = BackgroundType.Solid;
            // 204, 204, 255 is a light lavender fill. The text stays at the default dark colour,
            // because a light fill needs no white text.
            result.ForegroundColor = Color.FromArgb(204, 204, 255);
            return result;
        }

        internal static Style BoldBlueBorderedStyle(WorksheetCollection a)
        {
            Style style = new Style(a);
            style.Font.IsBold = true;
            // 51, 51, 153 is a dark blue. The same packed value is used for the borders and font
            // in the blue styles that follow.
            style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(364242), ColorType.RGB, Color.FromArgb(51, 51, 153).ToArgb(), 0.0);
            return style;
        }

        internal static Style BlueBorderedTotalStyle(WorksheetCollection a)
        {
            Style style = new Style(a);
            style.Font.IsBold = true;
            style.Font.Color = Color.FromArgb(51, 51, 153);
            // Left and right borders frame the cell as a column. Top and bottom stay default so
            // stacked cells read as one band.
            style.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.IUuZohKNx(364256), ColorType.RGB, Color.FromArgb(51, 51, 153).ToArgb(), 0.0);
            style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(364268), ColorType.RGB, Color.FromArgb(51, 51, 153).ToArgb(), 0.0);
            return style;
        }

        internal static Style LavenderLeftHeaderStyle(WorksheetCollection a)
        {
            Style result = new Style(a);
            result.Font.IsBold = true;
            result.Font.Size = 11;
            result.HorizontalAlignment = TextAlignmentType.Left;
            result.Pattern = BackgroundType.Solid;
            result.ForegroundColor = Color.FromArgb(204, 204, 255);
            return result;
        }

        internal static Style PurpleBoldBorderedStyle(WorksheetCollection a)
        {
            Style style = new Style(a);
            style.Font.IsBold = true;
            style.HorizontalAlignment = TextAlignmentType.Left;
            style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(364282), ColorType.RGB, Color.FromArgb(102, 102, 153).ToArgb(), 0.0);
            return style;
        }

        internal static Style BoldBlueLeftStyle(WorksheetCollection a)
        {
            Style result = new Style(a);
            result.Font.IsBold = true;
            result.Font.Color = Color.FromArgb(51, 51, 153);
            result.HorizontalAlignment = TextAlignmentType.Left;
            return result;
        }

        internal static Style BoldBlueStyle(WorksheetCollection a)
        {
            Style result = new Style(a);
            result.Font.IsBold = true;
            result.Font.Color = Color.FromArgb(51, 51, 153);
            return result;
        }

        internal static Style BoldPurpleLeftStyle(WorksheetCollection a)
        {
            Style result = new Style(a);
            result.Font.IsBold = true;
            result.Font.Color = Color.FromArgb(102, 102, 153);
            result.HorizontalAlignment = TextAlignmentType.Left;
            return result;
        }

        internal static Style BoldPurpleStyle(WorksheetCollection a)
        {
            Style result = new Style(a);
            result.Font.IsBold = true;
            result.Font.Color = Color.FromArgb(102, 102, 153);
            return result;
        }

        internal static Style PurpleSectionHeaderStyle(WorksheetCollection a)
        {
            Style result = new Style(a);
            result.Font.IsBold = true;
            result.Font.Size = 11;
            result.Font.Color = Color.White;
            result.Pattern = BackgroundType.Solid;
            result.ForegroundColor = Color.FromArgb(102, 102, 153);
            return result;
        }

        internal static Style PlainCurrencyStyle(WorksheetCollection a)
        {
            return CreateDataStyle(a);
        }

        /// <summary>
        /// This returns whatever CreateHeaderStyle2 builds, so despite the name its look follows
        /// that method.
        /// </summary>
        internal static Style DefaultTextStyle(WorksheetCollection a)
        {
            return CreateHeaderStyle2(a);
        }

        /// <summary>
        /// This is an alias for BlackHeaderRightStyle, so it is right-aligned as well.
        /// </summary>
        internal static Style BlackHeaderStyle(WorksheetCollection a)
        {
            return BlackHeaderRightStyle(a);
        }

        internal static Style BoldGreyFillOnlyStyle(WorksheetCollection a)
        {
            Style result = new Style(a);
            result.Font.IsBold = true;
            result.Pattern = BackgroundType.Solid;
            result.ForegroundColor = Color.FromArgb(192, 192, 192);
            return result;
        }

        internal static Style BoldInnerBorderedStyle(WorksheetCollection a)
        {
            Style style = new Style(a);
            style.Font.IsBold = true;
            // Only the left side gets a border here.
            style.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.IUuZohKNx(364296), ColorType.RGB, Color.Black.ToArgb(), 0.0);
            return style;
        }

        internal static Style BoldGreyBorderedStyle(WorksheetCollection a)
        {
            Style style = new Style(a);
            style.Font.IsBold = true;
            // 128, 128, 128 is a mid grey, lighter than the 51, 51, 51 grey used elsewhere. The
            // border uses the same grey as the text.
            style.Font.Color = Color.FromArgb(128, 128, 128);
            style.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.IUuZohKNx(364308), ColorType.RGB, Color.FromArgb(128, 128, 128).ToArgb(), 0.0);
            return style;
        }

        internal static Style LeftAlignedGreyFillStyle(WorksheetCollection a)
        {
            Style result = new Style(a);
            result.HorizontalAlignment = TextAlignmentType.Left;
            result.Pattern = BackgroundType.Solid;
            result.ForegroundColor = Color.FromArgb(192, 192, 192);
            return result;
        }

        internal static Style BoldLeftBorderedStyle(WorksheetCollection a)
        {
            Style style = new Style(a);
            style.Font.IsBold = true;
            style.HorizontalAlignment = TextAlignmentType.Left;
            style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(364324), ColorType.RGB, Color.Black.ToArgb(), 0.0);
            return style;
        }

        internal static Style BoldOnlyStyle(WorksheetCollection a)
        {
            Style result = new Style(a);
            result.Font.IsBold = true;
            return result;
        }

        internal static Style BoldGreyLeftStyle(WorksheetCollection a)
        {
            Style result = new Style(a);
            result.Font.IsBold = true;
            result.Font.Color = Color.FromArgb(128, 128, 128);
            result.HorizontalAlignment = TextAlignmentType.Left;
            return result;
        }

        internal static Style BoldGreyStyle(WorksheetCollection a)
        {
            Style result = new Style(a);
            result.Font.IsBold = true;
            result.Font.Color = Color.FromArgb(128, 128, 128);
            return result;
        }

        internal static Style DarkGreyLeftAlignedStyle(WorksheetCollection a)
        {
            Style result = new Style(a);
            result.Font.Color = Color.FromArgb(51, 51, 51);
            result.HorizontalAlignment = TextAlignmentType.Left;
            return result;
        }

        internal static Style DarkGreyTextStyle(WorksheetCollection a)
        {
            Style result = new Style(a);
            result.Font.Color = Color.FromArgb(51, 51, 51);
            return result;
        }

        internal static Style HeaderNoAlignStyle(WorksheetCollection a)
        {
            Style result = new Style(a);
            result.Font.IsBold = true;
            result.Font.Color = Color.White;
            result.Pattern = BackgroundType.Solid;
            result.ForegroundColor = Color.Black;
            return result;
        }

        /// <summary>
        /// This draws top and left borders only, so a block of these cells shows lines along its
        /// upper and left edges.
        /// </summary>
        internal static Style OuterBorderedStyle(WorksheetCollection a)
        {
            Style style = new Style(a);
            style.mwjY4uMHN(TopBorder, Resources2.FeatureFlags.IUuZohKNx(364336), ColorType.RGB, Color.Black.ToArgb(), 0.0);
            style.mwjY4uMHN(LeftBorder, Resources2.FeatureFlags.IUuZohKNx(364350), ColorType.RGB, Color.Black.ToArgb(), 0.0);
            return style;
        }

        internal static Style PlainPercentStyle(WorksheetCollection a)
        {
            return CreateDataStyle(a);
        }

        internal static Style BrownTitleStyle(WorksheetCollection a)
        {
            Style result = new Style(a);
            result.Font.IsBold = true;
            result.Font.Size = 11;
            // 153, 51, 0 is a dark brown. It is used as font colour here and as the border colour
            // in the Brown bordered styles.
            result.Font.Color = Color.FromArgb(153, 51, 0);
            return result;
        }

        internal static Style BrownTitleRightStyle(WorksheetCollection a)
        {
            Style result = new Style(a);
            result.Font.IsBold = true;
            result.Font.Size = 11;
            result.Font.Color = Color.FromArgb(153, 51, 0);
            result.HorizontalAlignment = TextAlignmentType.Right;
            return result;
        }

        /// <summary>
        /// This method and NavyHeaderStyle set identical properties. NavyHeaderGeneralStyle differs
        /// only in using General alignment.
        /// </summary>
        internal static Style NavyHeaderLeftStyle(WorksheetCollection a)
        {
            Style result = new Style(a);
            result.Font.IsBold = true;
            result.Font.Color = Color.White;
            result.HorizontalAlignment = TextAlignmentType.Left;
            result.Pattern = BackgroundType.Solid;
            // 0, 0, 128 is navy. White text keeps the contrast readable on it.
            result.ForegroundColor = Color.FromArgb(0, 0, 128);
            return result;
        }

        internal static Style NavyHeaderStyle(WorksheetCollection a)
        {
            Style result = new Style(a);
            result.Font.IsBold = true;
            result.Font.Color = Color.White;
            result.HorizontalAlignment = TextAlignmentType.Left;
            result.Pattern = BackgroundType.Solid;
            result.ForegroundColor = Color.FromArgb(0, 0, 128);
            return result;
        }

        internal static Style NavyHeaderGeneralStyle(WorksheetCollection a)
        {
            Style result = new Style(a);
            result.Font.IsBold = true;
            result.Font.Color = Color.White;
            result.HorizontalAlignment = TextAlignmentType.General;
            result.Pattern = BackgroundType.Solid;
            result.ForegroundColor = Color.FromArgb(0, 0, 128);
            return result;
        }

        /// <summary>
        /// This method and BrownBoldLeftBorderedStyle differ only in the lookup number passed for
        /// the right border.
        /// </summary>
        internal static Style BrownBoldBorderedStyle(WorksheetCollection a)
        {
            Style style = new Style(a);
            style.Font.IsBold = true;
            style.HorizontalAlignment = TextAlignmentType.Left;
            style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(364364), ColorType.RGB, Color.FromArgb(153, 51, 0).ToArgb(), 0.0);
            return style;
        }

        internal static Style BrownBoldLeftBorderedStyle(WorksheetCollection a)
        {
            Style style = new Style(a);
            style.Font.IsBold = true;
            style.HorizontalAlignment = TextAlignmentType.Left;
            style.mwjY4uMHN(RightBorder, Resources2.FeatureFlags.IUuZohKNx(364376), ColorType.RGB, Color.FromArgb(153, 51, 0).ToArgb(), 0.0);
            return style;
        }

    }
}
