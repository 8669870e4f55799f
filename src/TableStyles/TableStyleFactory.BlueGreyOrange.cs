/*
 * Builds three table styles for a workbook, one per method; each takes the worksheet collection
 * and returns a new named TableStyle. Every method works in two phases: it first creates one fresh
 * Style per table element in a local array, setting bold text, colour slots and borders from theme
 * colour indices with tints. It then constructs the TableStyle against worksheets.TableStyles and
 * binds each array entry to one TableStyleElementType. Style names and the string passed with each
 * border come from Resources2.FeatureFlags.GetString lookups. No method reads or writes a class
 * field, so they can be called in any order.
 */
namespace TableStyles
{
    /// <summary> 创建表格样式</summary>
    internal partial class TableStyleFactory
    {
        /// <summary>
        /// Builds a twelve-element table style whose fills and most borders use theme colour index
        /// 4, with tints of 0, about 0.6 and about 0.8; theme indices 0 and 1 appear only in colour
        /// slot 0 and in two borders.
        /// </summary>
        internal static Aspose.Cells.Tables.TableStyle CreateBlueTableStyle(Aspose.Cells.WorksheetCollection worksheets)
        {
            Aspose.Cells.Style style = null;
            // One slot per element bound below, filled in reverse of the binding order: styles[11]
            // goes to WholeTable and styles[0] to SecondRowSubheading.
            Aspose.Cells.Style[] styles = new Aspose.Cells.Style[12];
            // The style variable is only a cursor. Each slot gets its own new instance; without a
            // fresh Style, two slots would hold one object and the later settings would overwrite
            // the earlier element's look. styles[0] (SecondRowSubheading) is bold, with colour
            // slot 0 on theme index 1 and no tint.
            style = new Aspose.Cells.Style(worksheets);
            styles[0] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, Aspose.Cells.ColorType.Theme, 1, 0d);
            // styles[1] (FirstRowSubheading) adds a fill and one border to the bold text of
            // styles[0].
            style = new Aspose.Cells.Style(worksheets);
            styles[1] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, Aspose.Cells.ColorType.Theme, 1, 0d);
            // Pattern becomes Solid before slots 1 and 2 get the same colour, the pairing every
            // filled style in this file uses. Theme tints follow the usual rule for positive
            // values, luminance + (1 − luminance) × tint, so a base at 0.5 with tint 0.8 ends at
            // 0.9.
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetThemeColor(1, Aspose.Cells.ColorType.Theme, 4, 0.7999816888943144d);
            style.SetThemeColor(2, Aspose.Cells.ColorType.Theme, 4, 0.7999816888943144d);
            // Border 0 is drawn in theme index 0 with no tint.
            style.SetThemeBorder(0, Resources2.FeatureFlags.GetString(731714),
                                 Aspose.Cells.ColorType.Theme, 0, 0d);
            // styles[2] (ThirdColumnSubheading) has only border 5 at theme 4, tint about 0.8.
            style = new Aspose.Cells.Style(worksheets);
            styles[2] = style;
            style.SetThemeBorder(5, Resources2.FeatureFlags.GetString(731726),
                                 Aspose.Cells.ColorType.Theme, 4, 0.7999816888943144d);
            // styles[3] (SecondColumnSubheading) matches styles[2] except for the resource id of
            // the border string.
            style = new Aspose.Cells.Style(worksheets);
            styles[3] = style;
            style.SetThemeBorder(5, Resources2.FeatureFlags.GetString(731738),
                                 Aspose.Cells.ColorType.Theme, 4, 0.7999816888943144d);
            // styles[4] (SecondSubtotalRow) repeats the settings of styles[0] on its own instance.
            style = new Aspose.Cells.Style(worksheets);
            styles[4] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, Aspose.Cells.ColorType.Theme, 1, 0d);
            // styles[5] (FirstSubtotalRow) has the same bold text and fill as styles[1], but uses
            // borders 5 and 0 at tint about 0.6 in place of the single untinted border 0.
            style = new Aspose.Cells.Style(worksheets);
            styles[5] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, Aspose.Cells.ColorType.Theme, 1, 0d);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetThemeColor(1, Aspose.Cells.ColorType.Theme, 4, 0.7999816888943144d);
            style.SetThemeColor(2, Aspose.Cells.ColorType.Theme, 4, 0.7999816888943144d);
            style.SetThemeBorder(5, Resources2.FeatureFlags.GetString(731750),
                                 Aspose.Cells.ColorType.Theme, 4, 0.5999938962981048d);
            style.SetThemeBorder(0, Resources2.FeatureFlags.GetString(731762),
                                 Aspose.Cells.ColorType.Theme, 4, 0.5999938962981048d);
            // styles[6] (FirstColumnStripe) has no fill and four borders (3, 4, 5 and 0) in
            // untinted theme 4.
            style = new Aspose.Cells.Style(worksheets);
            styles[6] = style;
            style.SetThemeBorder(3, Resources2.FeatureFlags.GetString(731774),
                                 Aspose.Cells.ColorType.Theme, 4, 0d);
            style.SetThemeBorder(4, Resources2.FeatureFlags.GetString(731786), Aspose.Cells.ColorType.Theme,
                                 4, 0d);
            style.SetThemeBorder(5, Resources2.FeatureFlags.GetString(731798), Aspose.Cells.ColorType.Theme,
                                 4, 0d);
            style.SetThemeBorder(0, Resources2.FeatureFlags.GetString(731810),
                                 Aspose.Cells.ColorType.Theme, 4, 0d);
            // styles[7] (FirstRowStripe) has the same four borders at tint about 0.6, which makes
            // them lighter than the column stripe's.
            style = new Aspose.Cells.Style(worksheets);
            styles[7] = style;
            style.SetThemeBorder(3, Resources2.FeatureFlags.GetString(731822),
                                 Aspose.Cells.ColorType.Theme, 4, 0.5999938962981048d);
            style.SetThemeBorder(4, Resources2.FeatureFlags.GetString(731834),
                                 Aspose.Cells.ColorType.Theme, 4, 0.5999938962981048d);
            style.SetThemeBorder(5, Resources2.FeatureFlags.GetString(731846),
                                 Aspose.Cells.ColorType.Theme, 4, 0.5999938962981048d);
            style.SetThemeBorder(0, Resources2.FeatureFlags.GetString(731858),
                                 Aspose.Cells.ColorType.Theme, 4, 0.5999938962981048d);
            // styles[8] (FirstColumn) carries a single border 4 and nothing else.
            style = new Aspose.Cells.Style(worksheets);
            styles[8] = style;
            style.SetThemeBorder(4, Resources2.FeatureFlags.GetString(731870),
                                 Aspose.Cells.ColorType.Theme, 4, 0d);
            // styles[9] (GrandTotalRow) has bold text plus the same four untinted borders as
            // styles[6].
            style = new Aspose.Cells.Style(worksheets);
            styles[9] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, Aspose.Cells.ColorType.Theme, 1, 0d);
            style.SetThemeBorder(3, Resources2.FeatureFlags.GetString(731882), Aspose.Cells.ColorType.Theme,
                                 4, 0d);
            style.SetThemeBorder(4, Resources2.FeatureFlags.GetString(731898), Aspose.Cells.ColorType.Theme,
                                 4, 0d);
            style.SetThemeBorder(5, Resources2.FeatureFlags.GetString(731914), Aspose.Cells.ColorType.Theme,
                                 4, 0d);
            style.SetThemeBorder(0, Resources2.FeatureFlags.GetString(731930), Aspose.Cells.ColorType.Theme,
                                 4, 0d);
            // styles[10] (HeaderRow) repeats styles[9] and adds border 7 in theme index 0.
            style = new Aspose.Cells.Style(worksheets);
            styles[10] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, Aspose.Cells.ColorType.Theme, 1, 0d);
            style.SetThemeBorder(3, Resources2.FeatureFlags.GetString(731946), Aspose.Cells.ColorType.Theme,
                                 4, 0d);
            style.SetThemeBorder(4, Resources2.FeatureFlags.GetString(731962), Aspose.Cells.ColorType.Theme,
                                 4, 0d);
            style.SetThemeBorder(5, Resources2.FeatureFlags.GetString(731978), Aspose.Cells.ColorType.Theme,
                                 4, 0d);
            style.SetThemeBorder(0, Resources2.FeatureFlags.GetString(731994), Aspose.Cells.ColorType.Theme,
                                 4, 0d);
            style.SetThemeBorder(7, Resources2.FeatureFlags.GetString(732010),
                                 Aspose.Cells.ColorType.Theme, 0, 0d);
            // styles[11] (WholeTable) sets colour slot 0 to theme 4 at tint about −0.25, which
            // darkens it. Border 7 gets the light 0.8 tint.
            style = new Aspose.Cells.Style(worksheets);
            styles[11] = style;
            style.SetThemeColor(0, Aspose.Cells.ColorType.Theme, 4, -0.249977111117893d);
            style.SetThemeBorder(7, Resources2.FeatureFlags.GetString(732022),
                                 Aspose.Cells.ColorType.Theme, 4, 0.7999816888943144d);
            // The table style is created only after every Style exists. It gets a looked-up name
            // and is returned to the caller at the end.
            Aspose.Cells.Tables.TableStyle tableStyle =
                new Aspose.Cells.Tables.TableStyle(worksheets.TableStyles,
                                                   Resources2.FeatureFlags.GetString(732034));
            // Bindings run from styles[11] down to styles[0], each call passing 1 as the second
            // argument. Adding an element means growing the array and shifting these indices
            // together. Otherwise an element takes another's look, or an index falls outside the
            // array.
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.WholeTable, 1, styles[11]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.HeaderRow, 1, styles[10]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.GrandTotalRow, 1, styles[9]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.FirstColumn, 1, styles[8]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.FirstRowStripe, 1, styles[7]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.FirstColumnStripe, 1, styles[6]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.FirstSubtotalRow, 1, styles[5]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.SecondSubtotalRow, 1, styles[4]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.SecondColumnSubheading, 1, styles[3]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.ThirdColumnSubheading, 1, styles[2]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.FirstRowSubheading, 1, styles[1]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.SecondRowSubheading, 1, styles[0]);
            return tableStyle;
        }

        /// <summary>
        /// Builds a thirteen-element table style from theme indices 0 and 1 alone. Index 0 mostly
        /// gets negative tints of about −0.15 and −0.35, and index 1 a tint of about 0.5. Unlike
        /// the first method, it also binds FirstHeaderCell, PageFieldLabels and PageFieldValues.
        /// </summary>
        internal static Aspose.Cells.Tables.TableStyle CreateGreyTableStyle(Aspose.Cells.WorksheetCollection worksheets)
        {
            Aspose.Cells.Style style = null;
            // Thirteen slots, bound in reverse: styles[12] goes to WholeTable and styles[0] to
            // PageFieldValues.
            Aspose.Cells.Style[] styles = new Aspose.Cells.Style[13];
            // styles[0] (PageFieldValues) and styles[1] (PageFieldLabels) both get borders 5 and 0
            // at theme 0, tint about −0.15. They stay separate instances, so either can be changed
            // alone.
            style = new Aspose.Cells.Style(worksheets);
            styles[0] = style;
            style.SetThemeBorder(5, Resources2.FeatureFlags.GetString(732070),
                                 Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262d);
            style.SetThemeBorder(0, Resources2.FeatureFlags.GetString(732082),
                                 Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262d);
            style = new Aspose.Cells.Style(worksheets);
            styles[1] = style;
            style.SetThemeBorder(5, Resources2.FeatureFlags.GetString(732094),
                                 Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262d);
            style.SetThemeBorder(0, Resources2.FeatureFlags.GetString(732106),
                                 Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262d);
            // styles[2] (SecondRowSubheading) has a solid fill and border 0, both at theme 0 with
            // tint about −0.15.
            style = new Aspose.Cells.Style(worksheets);
            styles[2] = style;
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetThemeColor(1, Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262d);
            style.SetThemeColor(2, Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262d);
            style.SetThemeBorder(0, Resources2.FeatureFlags.GetString(732118),
                                 Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262d);
            // styles[3] (FirstRowSubheading) has a darker fill. A negative tint scales luminance
            // by 1 + tint, so a base at 1.0 ends at 0.85 with −0.15 but at 0.65 with −0.35. Its
            // borders 0 and 7 keep the lighter −0.15.
            style = new Aspose.Cells.Style(worksheets);
            styles[3] = style;
            style.SetThemeColor(0, Aspose.Cells.ColorType.Theme, 0, 0d);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetThemeColor(1, Aspose.Cells.ColorType.Theme, 0, -0.3499862666707358d);
            style.SetThemeColor(2, Aspose.Cells.ColorType.Theme, 0, -0.3499862666707358d);
            style.SetThemeBorder(0, Resources2.FeatureFlags.GetString(732130),
                                 Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262d);
            style.SetThemeBorder(7, Resources2.FeatureFlags.GetString(732142),
                                 Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262d);
            // styles[4] (FirstColumnSubheading) has only border 0 at tint about −0.15.
            style = new Aspose.Cells.Style(worksheets);
            styles[4] = style;
            style.SetThemeBorder(0, Resources2.FeatureFlags.GetString(732154),
                                 Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262d);
            // styles[5] (SecondSubtotalRow) has bold text with colour slot 0 on theme 1 over the
            // lighter −0.15 fill.
            style = new Aspose.Cells.Style(worksheets);
            styles[5] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, Aspose.Cells.ColorType.Theme, 1, 0d);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetThemeColor(1, Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262d);
            style.SetThemeColor(2, Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262d);
            // styles[6] (FirstSubtotalRow) has bold text with slot 0 on theme 0 over the darker
            // −0.35 fill. It is the fill of styles[3] without the borders.
            style = new Aspose.Cells.Style(worksheets);
            styles[6] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, Aspose.Cells.ColorType.Theme, 0, 0d);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetThemeColor(1, Aspose.Cells.ColorType.Theme, 0, -0.3499862666707358d);
            style.SetThemeColor(2, Aspose.Cells.ColorType.Theme, 0, -0.3499862666707358d);
            // styles[7] (FirstHeaderCell) sets only bold text and colour slot 0 on theme 0.
            style = new Aspose.Cells.Style(worksheets);
            styles[7] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, Aspose.Cells.ColorType.Theme, 0, 0d);
            // styles[8] (FirstColumnStripe) has borders 3 and 4 on theme 1, tint about 0.5.
            style = new Aspose.Cells.Style(worksheets);
            styles[8] = style;
            style.SetThemeBorder(3, Resources2.FeatureFlags.GetString(732166),
                                 Aspose.Cells.ColorType.Theme, 1, 0.499984740745262d);
            style.SetThemeBorder(4, Resources2.FeatureFlags.GetString(732178), Aspose.Cells.ColorType.Theme,
                                 1, 0.499984740745262d);
            // styles[9] (FirstRowStripe) has borders 5, 0 and 7 at the same theme 1 tint.
            style = new Aspose.Cells.Style(worksheets);
            styles[9] = style;
            style.SetThemeBorder(5, Resources2.FeatureFlags.GetString(732190),
                                 Aspose.Cells.ColorType.Theme, 1, 0.499984740745262d);
            style.SetThemeBorder(0, Resources2.FeatureFlags.GetString(732202),
                                 Aspose.Cells.ColorType.Theme, 1, 0.499984740745262d);
            style.SetThemeBorder(7, Resources2.FeatureFlags.GetString(732214),
                                 Aspose.Cells.ColorType.Theme, 1, 0.499984740745262d);
            // styles[10] (GrandTotalRow) has bold text with slot 0 on theme 1 and border 5 at tint
            // about 0.5.
            style = new Aspose.Cells.Style(worksheets);
            styles[10] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, Aspose.Cells.ColorType.Theme, 1, 0d);
            style.SetThemeBorder(5, Resources2.FeatureFlags.GetString(732226),
                                 Aspose.Cells.ColorType.Theme, 1, 0.499984740745262d);
            // styles[11] (HeaderRow) sets slot 0 to theme 0 and a fill on theme 1 at tint about
            // 0.5. With the positive rule, a base at luminance 0 rises to 0.5. Border 7 shares
            // that colour.
            style = new Aspose.Cells.Style(worksheets);
            styles[11] = style;
            style.SetThemeColor(0, Aspose.Cells.ColorType.Theme, 0, 0d);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetThemeColor(1, Aspose.Cells.ColorType.Theme, 1, 0.499984740745262d);
            style.SetThemeColor(2, Aspose.Cells.ColorType.Theme, 1, 0.499984740745262d);
            style.SetThemeBorder(7, Resources2.FeatureFlags.GetString(732242),
                                 Aspose.Cells.ColorType.Theme, 1, 0.499984740745262d);
            // styles[12] (WholeTable) sets slot 0 to untinted theme 1 and border 7 to theme 0 at
            // tint about −0.15.
            style = new Aspose.Cells.Style(worksheets);
            styles[12] = style;
            style.SetThemeColor(0, Aspose.Cells.ColorType.Theme, 1, 0d);
            style.SetThemeBorder(7, Resources2.FeatureFlags.GetString(732254),
                                 Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262d);
            // The name comes from a resource id of its own, so each method's style gets its own
            // looked-up name.
            Aspose.Cells.Tables.TableStyle tableStyle =
                new Aspose.Cells.Tables.TableStyle(worksheets.TableStyles,
                                                   Resources2.FeatureFlags.GetString(732266));
            // The mapping runs from styles[12] down to styles[0]. This method binds thirteen
            // elements, so a slot added or dropped must move every index after it.
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.WholeTable, 1, styles[12]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.HeaderRow, 1, styles[11]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.GrandTotalRow, 1, styles[10]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.FirstRowStripe, 1, styles[9]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.FirstColumnStripe, 1, styles[8]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.FirstHeaderCell, 1, styles[7]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.FirstSubtotalRow, 1, styles[6]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.SecondSubtotalRow, 1, styles[5]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.FirstColumnSubheading, 1, styles[4]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.FirstRowSubheading, 1, styles[3]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.SecondRowSubheading, 1, styles[2]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.PageFieldLabels, 1, styles[1]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.PageFieldValues, 1, styles[0]);
            return tableStyle;
        }

        /// <summary>
        /// Builds a twelve-element table style whose fills and borders use theme index 5. Fills use
        /// tints of about 0.8, about 0.6 and 0, and borders about 0.6, about 0.4 and −0.25. Like
        /// the second method it binds the page-field elements, and it adds FirstSubtotalColumn.
        /// </summary>
        internal static Aspose.Cells.Tables.TableStyle CreateOrangeTableStyle(Aspose.Cells.WorksheetCollection worksheets)
        {
            Aspose.Cells.Style style = null;
            // Twelve slots, bound in reverse: styles[11] goes to WholeTable and styles[0] to
            // PageFieldValues.
            Aspose.Cells.Style[] styles = new Aspose.Cells.Style[12];
            // styles[0] (PageFieldValues) and styles[1] (PageFieldLabels) have the same solid fill
            // on theme 5 at tint about 0.8 and no borders.
            style = new Aspose.Cells.Style(worksheets);
            styles[0] = style;
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetThemeColor(1, Aspose.Cells.ColorType.Theme, 5, 0.7999816888943144d);
            style.SetThemeColor(2, Aspose.Cells.ColorType.Theme, 5, 0.7999816888943144d);
            style = new Aspose.Cells.Style(worksheets);
            styles[1] = style;
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetThemeColor(1, Aspose.Cells.ColorType.Theme, 5, 0.7999816888943144d);
            style.SetThemeColor(2, Aspose.Cells.ColorType.Theme, 5, 0.7999816888943144d);
            // styles[2] (SecondRowSubheading) has only bold text, with slot 0 on untinted theme 1.
            style = new Aspose.Cells.Style(worksheets);
            styles[2] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, Aspose.Cells.ColorType.Theme, 1, 0d);
            // styles[3] (FirstRowSubheading) combines that bold text with the 0.8 fill.
            style = new Aspose.Cells.Style(worksheets);
            styles[3] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, Aspose.Cells.ColorType.Theme, 1, 0d);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetThemeColor(1, Aspose.Cells.ColorType.Theme, 5, 0.7999816888943144d);
            style.SetThemeColor(2, Aspose.Cells.ColorType.Theme, 5, 0.7999816888943144d);
            // styles[4] (SecondSubtotalRow) repeats styles[2] on its own instance.
            style = new Aspose.Cells.Style(worksheets);
            styles[4] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, Aspose.Cells.ColorType.Theme, 1, 0d);
            // styles[5] (FirstSubtotalRow) uses tint about 0.6 instead of 0.8, one step darker. A
            // base at 0.5 ends near 0.8 rather than 0.9.
            style = new Aspose.Cells.Style(worksheets);
            styles[5] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, Aspose.Cells.ColorType.Theme, 1, 0d);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetThemeColor(1, Aspose.Cells.ColorType.Theme, 5, 0.5999938962981048d);
            style.SetThemeColor(2, Aspose.Cells.ColorType.Theme, 5, 0.5999938962981048d);
            // styles[6] (FirstSubtotalColumn) has bold text and four borders (3, 4, 5 and 0) at
            // tint about 0.6, with no fill.
            style = new Aspose.Cells.Style(worksheets);
            styles[6] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, Aspose.Cells.ColorType.Theme, 1, 0d);
            style.SetThemeBorder(3, Resources2.FeatureFlags.GetString(732304),
                                 Aspose.Cells.ColorType.Theme, 5, 0.5999938962981048d);
            style.SetThemeBorder(4, Resources2.FeatureFlags.GetString(732320), Aspose.Cells.ColorType.Theme,
                                 5, 0.5999938962981048d);
            style.SetThemeBorder(5, Resources2.FeatureFlags.GetString(732336), Aspose.Cells.ColorType.Theme,
                                 5, 0.5999938962981048d);
            style.SetThemeBorder(0, Resources2.FeatureFlags.GetString(732352), Aspose.Cells.ColorType.Theme,
                                 5, 0.5999938962981048d);
            // styles[7] (FirstColumnStripe) has borders 3 and 4 at tint about 0.4.
            style = new Aspose.Cells.Style(worksheets);
            styles[7] = style;
            style.SetThemeBorder(3, Resources2.FeatureFlags.GetString(732368),
                                 Aspose.Cells.ColorType.Theme, 5, 0.3999755851924192d);
            style.SetThemeBorder(4, Resources2.FeatureFlags.GetString(732380), Aspose.Cells.ColorType.Theme,
                                 5, 0.3999755851924192d);
            // styles[8] (FirstRowStripe) has borders 5, 0 and 7 at tint about 0.4, the same layout
            // as the row stripe in the grey-index method.
            style = new Aspose.Cells.Style(worksheets);
            styles[8] = style;
            style.SetThemeBorder(5, Resources2.FeatureFlags.GetString(732392),
                                 Aspose.Cells.ColorType.Theme, 5, 0.3999755851924192d);
            style.SetThemeBorder(0, Resources2.FeatureFlags.GetString(732404), Aspose.Cells.ColorType.Theme,
                                 5, 0.3999755851924192d);
            style.SetThemeBorder(7, Resources2.FeatureFlags.GetString(732416), Aspose.Cells.ColorType.Theme,
                                 5, 0.3999755851924192d);
            // styles[9] (GrandTotalRow) has bold text and borders 5 and 0 on theme 5 darkened by
            // about −0.25. A base at 0.8 drops to 0.6.
            style = new Aspose.Cells.Style(worksheets);
            styles[9] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, Aspose.Cells.ColorType.Theme, 1, 0d);
            style.SetThemeBorder(5, Resources2.FeatureFlags.GetString(732428), Aspose.Cells.ColorType.Theme,
                                 5, -0.249977111117893d);
            style.SetThemeBorder(0, Resources2.FeatureFlags.GetString(732440),
                                 Aspose.Cells.ColorType.Theme, 5, -0.249977111117893d);
            // styles[10] (HeaderRow) has bold text with slot 0 on theme 0 over an untinted theme 5
            // fill. Its border 5 uses the darker −0.25 tint.
            style = new Aspose.Cells.Style(worksheets);
            styles[10] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, Aspose.Cells.ColorType.Theme, 0, 0d);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetThemeColor(1, Aspose.Cells.ColorType.Theme, 5, 0d);
            style.SetThemeColor(2, Aspose.Cells.ColorType.Theme, 5, 0d);
            style.SetThemeBorder(5, Resources2.FeatureFlags.GetString(732456),
                                 Aspose.Cells.ColorType.Theme, 5, -0.249977111117893d);
            // styles[11] (WholeTable) sets only colour slot 0 to untinted theme 1.
            style = new Aspose.Cells.Style(worksheets);
            styles[11] = style;
            style.SetThemeColor(0, Aspose.Cells.ColorType.Theme, 1, 0d);
            Aspose.Cells.Tables.TableStyle tableStyle =
                new Aspose.Cells.Tables.TableStyle(worksheets.TableStyles,
                                                   Resources2.FeatureFlags.GetString(732472));
            // Same reverse binding as the other methods, with 1 as the second argument of every
            // call. Editing one slot here changes only the element on its line.
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.WholeTable, 1, styles[11]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.HeaderRow, 1, styles[10]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.GrandTotalRow, 1, styles[9]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.FirstRowStripe, 1, styles[8]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.FirstColumnStripe, 1, styles[7]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.FirstSubtotalColumn, 1, styles[6]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.FirstSubtotalRow, 1, styles[5]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.SecondSubtotalRow, 1, styles[4]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.FirstRowSubheading, 1, styles[3]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.SecondRowSubheading, 1, styles[2]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.PageFieldLabels, 1, styles[1]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.PageFieldValues, 1, styles[0]);
            return tableStyle;
        }
    }
}
