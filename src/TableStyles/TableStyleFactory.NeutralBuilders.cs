/*
 * Builds three custom Aspose.Cells table styles, each from a fixed recipe of per-element Style
 * objects. Every builder runs the same sequence. It creates a fresh Style bound to the given
 * worksheet collection for each table element and sets bold, theme colors, a solid pattern and
 * theme borders on it. It parks each one in a local array, then creates a TableStyle on
 * worksheets.TableStyles and registers every array entry against its element type. Border strings
 * and the style name come from Resources2.FeatureFlags by integer key, so the shape of each style
 * lives here while its text lives in that resource table. The builders touch no fields, use only
 * locals and can be called in any order.
 */
namespace TableStyles
{
    partial class TableStyleFactory
    {
        /// <summary>
        /// Returns a new TableStyle with ten elements that draw on theme index 8 at several tints,
        /// plus theme indexes 0 and 1 in slot 0 for text. Its body matches BuildAccent6TableStyle
        /// step for step, except that 9 replaces 8 and the resource keys differ. A change to one
        /// recipe usually has to be mirrored in the other. A null worksheets fails at the latest
        /// when worksheets.TableStyles is read.
        /// </summary>
        internal static Aspose.Cells.Tables.TableStyle BuildAccent5TableStyle4(Aspose.Cells.WorksheetCollection worksheets)
        {
            // style is only a cursor: each block reassigns it to a new Style before touching it,
            // so settings never carry from one element into the next.
            Aspose.Cells.Style style = null;
            // Slot numbers are tied to the SetElementStyle calls at the end, for example slot 9 is
            // WholeTable and slot 0 is PageFieldValues. Adding an element means growing this
            // length, or the new assignment throws IndexOutOfRangeException.
            Aspose.Cells.Style[] styles = new Aspose.Cells.Style[10];

            // PageFieldValues
            style = new Aspose.Cells.Style(worksheets);
            // The style is stored before it is configured; the array holds a reference to this
            // same object, so the setters below still reach what gets registered.
            styles[0] = style;
            style.SetThemeColor(0, Aspose.Cells.ColorType.Theme, 0, 0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            // Whenever Pattern is Solid, slots 1 and 2 receive the same theme index and tint. Here
            // that is theme 8 at -0.499984740745262, the same pair used by the header row and
            // grand total row, so those bands share one fill.
            style.SetThemeColor(1, Aspose.Cells.ColorType.Theme, 8, -0.499984740745262);
            style.SetThemeColor(2, Aspose.Cells.ColorType.Theme, 8, -0.499984740745262);
            // The border string is fetched by key. Keys in this method rise by 12 from 724896 to
            // 725016, one per call, so reusing or reordering them changes which resource text each
            // border and the style name receive.
            style.SetThemeBorder(7, Resources2.FeatureFlags.GetString(724896), Aspose.Cells.ColorType.Theme, 8, -0.499984740745262);

            // PageFieldLabels
            style = new Aspose.Cells.Style(worksheets);
            styles[1] = style;
            // PageFieldLabels differs from PageFieldValues only by bold and its border key;
            // colors, pattern and border tint are identical.
            style.Font.IsBold = true;
            style.SetThemeColor(0, Aspose.Cells.ColorType.Theme, 0, 0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetThemeColor(1, Aspose.Cells.ColorType.Theme, 8, -0.499984740745262);
            style.SetThemeColor(2, Aspose.Cells.ColorType.Theme, 8, -0.499984740745262);
            style.SetThemeBorder(7, Resources2.FeatureFlags.GetString(724908), Aspose.Cells.ColorType.Theme, 8, -0.499984740745262);

            // Apply Second Row Subheading Style
            style = new Aspose.Cells.Style(worksheets);
            styles[2] = style;
            // Only bold and theme 1 in slot 0 are set here; no Pattern, fill or border is assigned
            // to this element.
            style.Font.IsBold = true;
            style.SetThemeColor(0, Aspose.Cells.ColorType.Theme, 1, 0);

            // Apply First Row Subheading Style
            style = new Aspose.Cells.Style(worksheets);
            styles[3] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, Aspose.Cells.ColorType.Theme, 1, 0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            // The fill uses tint 0.7999816888943144, the highest fill tint in the method, while
            // both borders below use 0.3999755851924192. So fill and borders differ in tint though
            // they share theme 8.
            style.SetThemeColor(1, Aspose.Cells.ColorType.Theme, 8, 0.7999816888943144);
            style.SetThemeColor(2, Aspose.Cells.ColorType.Theme, 8, 0.7999816888943144);
            // Borders 5 and 0 get the same theme and tint and differ only in their resource keys.
            style.SetThemeBorder(5, Resources2.FeatureFlags.GetString(724920), Aspose.Cells.ColorType.Theme, 8, 0.3999755851924192);
            style.SetThemeBorder(0, Resources2.FeatureFlags.GetString(724932), Aspose.Cells.ColorType.Theme, 8, 0.3999755851924192);

            // Apply First Row Subtotal Style
            style = new Aspose.Cells.Style(worksheets);
            styles[4] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, Aspose.Cells.ColorType.Theme, 1, 0);
            // Only border 0 is set for the subtotal row, at tint 0.7999816888943144, the same
            // value the first row subheading uses for its fill.
            style.SetThemeBorder(0, Resources2.FeatureFlags.GetString(724944), Aspose.Cells.ColorType.Theme, 8, 0.7999816888943144);

            // Apply SecondColumn stripe(偶数列) style
            style = new Aspose.Cells.Style(worksheets);
            styles[5] = style;
            // The column stripe sets no Pattern or fill: only borders 3 and 4, with identical
            // theme and tint.
            style.SetThemeBorder(3, Resources2.FeatureFlags.GetString(724956), Aspose.Cells.ColorType.Theme, 8, 0.7999816888943144);
            style.SetThemeBorder(4, Resources2.FeatureFlags.GetString(724968), Aspose.Cells.ColorType.Theme, 8, 0.7999816888943144);

            // Apply SecondRowStripe(偶数行) style
            style = new Aspose.Cells.Style(worksheets);
            styles[6] = style;
            // The row stripe is the reverse of the column stripe: a solid fill at tint
            // 0.3999755851924192 and no borders.
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetThemeColor(1, Aspose.Cells.ColorType.Theme, 8, 0.3999755851924192);
            style.SetThemeColor(2, Aspose.Cells.ColorType.Theme, 8, 0.3999755851924192);

            // Apply GrandTotalRow Style
            style = new Aspose.Cells.Style(worksheets);
            styles[7] = style;
            // The grand total row repeats the header row's bold, slot 0 color and fill exactly,
            // but leaves out the header row's two borders.
            style.Font.IsBold = true;
            style.SetThemeColor(0, Aspose.Cells.ColorType.Theme, 0, 0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetThemeColor(1, Aspose.Cells.ColorType.Theme, 8, -0.499984740745262);
            style.SetThemeColor(2, Aspose.Cells.ColorType.Theme, 8, -0.499984740745262);

            // Apply Header Row Style
            style = new Aspose.Cells.Style(worksheets);
            styles[8] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, Aspose.Cells.ColorType.Theme, 0, 0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetThemeColor(1, Aspose.Cells.ColorType.Theme, 8, -0.499984740745262);
            style.SetThemeColor(2, Aspose.Cells.ColorType.Theme, 8, -0.499984740745262);
            // This is the only border in the method set with tint 0, whereas border 7 below reuses
            // the header fill's tint of -0.499984740745262.
            style.SetThemeBorder(0, Resources2.FeatureFlags.GetString(724980), Aspose.Cells.ColorType.Theme, 8, 0);
            style.SetThemeBorder(7, Resources2.FeatureFlags.GetString(724992), Aspose.Cells.ColorType.Theme, 8, -0.499984740745262);

            // Apply WholeTable Style
            style = new Aspose.Cells.Style(worksheets);
            styles[9] = style;
            // WholeTable pairs theme 1 in slot 0 with a solid fill at tint 0.5999938962981048 and
            // border 7 at 0.7999816888943144; the other nine elements override parts of it per
            // band.
            style.SetThemeColor(0, Aspose.Cells.ColorType.Theme, 1, 0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetThemeColor(1, Aspose.Cells.ColorType.Theme, 8, 0.5999938962981048);
            style.SetThemeColor(2, Aspose.Cells.ColorType.Theme, 8, 0.5999938962981048);
            style.SetThemeBorder(7, Resources2.FeatureFlags.GetString(725004), Aspose.Cells.ColorType.Theme, 8, 0.7999816888943144);

            // The name comes from key 725016, the last and highest key in the method. The
            // TableStyle is created against worksheets.TableStyles, but this method only builds
            // and returns it.
            Aspose.Cells.Tables.TableStyle tableStyle = new Aspose.Cells.Tables.TableStyle(worksheets.TableStyles, Resources2.FeatureFlags.GetString(725016));
            // Elements are registered from slot 9 down to slot 0. Array index and element type
            // must be kept in step by hand, since a mismatch puts one element's formatting on
            // another without any error. Every call passes the same second argument, 1.
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.WholeTable, 1, styles[9]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.HeaderRow, 1, styles[8]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.GrandTotalRow, 1, styles[7]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.SecondRowStripe, 1, styles[6]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.SecondColumnStripe, 1, styles[5]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.FirstSubtotalRow, 1, styles[4]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.FirstRowSubheading, 1, styles[3]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.SecondRowSubheading, 1, styles[2]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.PageFieldLabels, 1, styles[1]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.PageFieldValues, 1, styles[0]);
            return tableStyle;
        }

        /// <summary>
        /// Same recipe as BuildAccent5TableStyle with theme index 9 in place of 8: ten elements,
        /// the same slot layout and the same tints. Its resource keys run from 725050 to 725170 in
        /// steps of 12, so they do not overlap the Accent5 keys.
        /// </summary>
        internal static Aspose.Cells.Tables.TableStyle BuildAccent6TableStyle(Aspose.Cells.WorksheetCollection worksheets)
        {
            Aspose.Cells.Style style = null;
            // Slot layout matches the Accent5 builder: 0 PageFieldValues, 1 PageFieldLabels, up to
            // 9 WholeTable, as the registrations at the end require.
            Aspose.Cells.Style[] styles = new Aspose.Cells.Style[10];

            // PageFieldValues
            style = new Aspose.Cells.Style(worksheets);
            styles[0] = style;
            style.SetThemeColor(0, Aspose.Cells.ColorType.Theme, 0, 0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetThemeColor(1, Aspose.Cells.ColorType.Theme, 9, -0.499984740745262);
            style.SetThemeColor(2, Aspose.Cells.ColorType.Theme, 9, -0.499984740745262);
            // As in the Accent5 builder, border 7 reuses the fill's theme and tint, here theme 9
            // at -0.499984740745262.
            style.SetThemeBorder(7, Resources2.FeatureFlags.GetString(725050), Aspose.Cells.ColorType.Theme, 9, -0.499984740745262);


            // PageFieldLabels
            style = new Aspose.Cells.Style(worksheets);
            styles[1] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, Aspose.Cells.ColorType.Theme, 0, 0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetThemeColor(1, Aspose.Cells.ColorType.Theme, 9, -0.499984740745262);
            style.SetThemeColor(2, Aspose.Cells.ColorType.Theme, 9, -0.499984740745262);
            style.SetThemeBorder(7, Resources2.FeatureFlags.GetString(725062), Aspose.Cells.ColorType.Theme, 9, -0.499984740745262);


            // Apply Second Row Subheading Style
            style = new Aspose.Cells.Style(worksheets);
            styles[2] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, Aspose.Cells.ColorType.Theme, 1, 0);

            // Apply First Row Subheading Style
            style = new Aspose.Cells.Style(worksheets);
            styles[3] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, Aspose.Cells.ColorType.Theme, 1, 0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            // Fill at tint 0.7999816888943144 and both borders at 0.3999755851924192, the same
            // tint split as the Accent5 first row subheading.
            style.SetThemeColor(1, Aspose.Cells.ColorType.Theme, 9, 0.7999816888943144);
            style.SetThemeColor(2, Aspose.Cells.ColorType.Theme, 9, 0.7999816888943144);
            style.SetThemeBorder(5, Resources2.FeatureFlags.GetString(725074), Aspose.Cells.ColorType.Theme, 9, 0.3999755851924192);
            style.SetThemeBorder(0, Resources2.FeatureFlags.GetString(725086), Aspose.Cells.ColorType.Theme, 9, 0.3999755851924192);


            // Apply First Row Subtotal Style
            style = new Aspose.Cells.Style(worksheets);
            styles[4] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, Aspose.Cells.ColorType.Theme, 1, 0);
            style.SetThemeBorder(0, Resources2.FeatureFlags.GetString(725098), Aspose.Cells.ColorType.Theme, 9, 0.7999816888943144);

            // Apply SecondColumn stripe(偶数列) style
            style = new Aspose.Cells.Style(worksheets);
            styles[5] = style;
            style.SetThemeBorder(3, Resources2.FeatureFlags.GetString(725110), Aspose.Cells.ColorType.Theme, 9, 0.7999816888943144);
            style.SetThemeBorder(4, Resources2.FeatureFlags.GetString(725122), Aspose.Cells.ColorType.Theme, 9, 0.7999816888943144);

            // Apply SecondRowStripe(偶数行) style
            style = new Aspose.Cells.Style(worksheets);
            styles[6] = style;
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            // Solid fill with no borders, at the tint the first row subheading uses for its
            // borders.
            style.SetThemeColor(1, Aspose.Cells.ColorType.Theme, 9, 0.3999755851924192);
            style.SetThemeColor(2, Aspose.Cells.ColorType.Theme, 9, 0.3999755851924192);

            // Apply GrandTotalRow Style
            style = new Aspose.Cells.Style(worksheets);
            styles[7] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, Aspose.Cells.ColorType.Theme, 0, 0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetThemeColor(1, Aspose.Cells.ColorType.Theme, 9, -0.499984740745262);
            style.SetThemeColor(2, Aspose.Cells.ColorType.Theme, 9, -0.499984740745262);

            // Apply Header Row Style
            style = new Aspose.Cells.Style(worksheets);
            styles[8] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, Aspose.Cells.ColorType.Theme, 0, 0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetThemeColor(1, Aspose.Cells.ColorType.Theme, 9, -0.499984740745262);
            style.SetThemeColor(2, Aspose.Cells.ColorType.Theme, 9, -0.499984740745262);
            // Again the single untinted border in the method, sitting beside border 7 at the
            // header fill's tint.
            style.SetThemeBorder(0, Resources2.FeatureFlags.GetString(725134), Aspose.Cells.ColorType.Theme, 9, 0);
            style.SetThemeBorder(7, Resources2.FeatureFlags.GetString(725146), Aspose.Cells.ColorType.Theme, 9, -0.499984740745262);

            // Apply WholeTable Style
            style = new Aspose.Cells.Style(worksheets);
            styles[9] = style;
            style.SetThemeColor(0, Aspose.Cells.ColorType.Theme, 1, 0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetThemeColor(1, Aspose.Cells.ColorType.Theme, 9, 0.5999938962981048);
            style.SetThemeColor(2, Aspose.Cells.ColorType.Theme, 9, 0.5999938962981048);
            style.SetThemeBorder(7, Resources2.FeatureFlags.GetString(725158), Aspose.Cells.ColorType.Theme, 9, 0.7999816888943144);

            // Name key 725170 is the last key used here; as above, the style is only built and
            // returned.
            Aspose.Cells.Tables.TableStyle tableStyle = new Aspose.Cells.Tables.TableStyle(worksheets.TableStyles, Resources2.FeatureFlags.GetString(725170));
            // Registration runs from slot 9 down to slot 0 with second argument 1, mirroring the
            // Accent5 builder call for call.
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.WholeTable, 1, styles[9]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.HeaderRow, 1, styles[8]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.GrandTotalRow, 1, styles[7]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.SecondRowStripe, 1, styles[6]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.SecondColumnStripe, 1, styles[5]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.FirstSubtotalRow, 1, styles[4]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.FirstRowSubheading, 1, styles[3]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.SecondRowSubheading, 1, styles[2]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.PageFieldLabels, 1, styles[1]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.PageFieldValues, 1, styles[0]);
            return tableStyle;
        }

        /// <summary>
        /// Builds a thirteen-element style that uses only theme indexes 0 and 1, with no accent
        /// index. Compared with the accent builders it adds FirstColumnStripe,
        /// SecondColumnSubheading and ThirdColumnSubheading. Its slot numbering therefore differs:
        /// slot 0 is PageFieldValues and slot 12 is WholeTable. Resource keys ascend from 725204 to
        /// 725484, but with uneven gaps of 16 or 12, so new keys cannot be derived by a fixed step.
        /// </summary>
        internal static Aspose.Cells.Tables.TableStyle BuildNeutralTableStyle(Aspose.Cells.WorksheetCollection worksheets)
        {
            Aspose.Cells.Style style = null;
            // Thirteen slots, one per registered element; the registrations at the end consume
            // slots 12 down to 0, each exactly once.
            Aspose.Cells.Style[] styles = new Aspose.Cells.Style[13];

            // 对边框样式进行设置.PageFieldValues
            style = new Aspose.Cells.Style(worksheets);
            styles[0] = style;
            // PageFieldValues has no bold, fill or Pattern here: just borders 4, 5 and 0 at theme
            // 1, tint 0.499984740745262.
            style.SetThemeBorder(4, Resources2.FeatureFlags.GetString(725204), Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            style.SetThemeBorder(5, Resources2.FeatureFlags.GetString(725220), Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            style.SetThemeBorder(0, Resources2.FeatureFlags.GetString(725236), Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);

            // 对边框样式进行设置.PageFieldLabels
            style = new Aspose.Cells.Style(worksheets);
            styles[1] = style;
            // PageFieldLabels matches PageFieldValues except that border 3 replaces border 4.
            style.SetThemeBorder(3, Resources2.FeatureFlags.GetString(725252), Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            style.SetThemeBorder(5, Resources2.FeatureFlags.GetString(725268), Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            style.SetThemeBorder(0, Resources2.FeatureFlags.GetString(725284), Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);

            // 对边框样式进行设置.SecondRowSubheading
            style = new Aspose.Cells.Style(worksheets);
            styles[2] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, Aspose.Cells.ColorType.Theme, 1, 0);

            // 对边框样式进行设置.FirstRowSubheading
            style = new Aspose.Cells.Style(worksheets);
            styles[3] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, Aspose.Cells.ColorType.Theme, 1, 0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            // Fill at theme 0, tint -0.249977111117893, with border 0 at -0.1499984740745262, the
            // tint WholeTable uses for its fill.
            style.SetThemeColor(1, Aspose.Cells.ColorType.Theme, 0, -0.249977111117893);
            style.SetThemeColor(2, Aspose.Cells.ColorType.Theme, 0, -0.249977111117893);
            style.SetThemeBorder(0, Resources2.FeatureFlags.GetString(725300), Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262);

            // 对边框样式进行设置.ThirdColumnSubheading
            style = new Aspose.Cells.Style(worksheets);
            styles[4] = style;
            // The third and second column subheadings are configured identically: border 5 only,
            // theme 0 at -0.249977111117893.
            style.SetThemeBorder(5, Resources2.FeatureFlags.GetString(725316), Aspose.Cells.ColorType.Theme, 0, -0.249977111117893);

            // 对边框样式进行设置.SecondColumnSubheading
            style = new Aspose.Cells.Style(worksheets);
            styles[5] = style;
            style.SetThemeBorder(5, Resources2.FeatureFlags.GetString(725332), Aspose.Cells.ColorType.Theme, 0, -0.249977111117893);

            // 对边框样式进行设置.FirstSubtotalRow
            style = new Aspose.Cells.Style(worksheets);
            styles[6] = style;
            // FirstSubtotalRow copies FirstRowSubheading's bold, slot 0 color and fill but sets no
            // border.
            style.Font.IsBold = true;
            style.SetThemeColor(0, Aspose.Cells.ColorType.Theme, 1, 0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetThemeColor(1, Aspose.Cells.ColorType.Theme, 0, -0.249977111117893);
            style.SetThemeColor(2, Aspose.Cells.ColorType.Theme, 0, -0.249977111117893);

            // 对边框样式进行设置.SecondColumnStripe
            style = new Aspose.Cells.Style(worksheets);
            styles[7] = style;
            // The second and first column stripes are identical: borders 3 and 4 at
            // -0.4499954222235786, a tint used nowhere else in this method.
            style.SetThemeBorder(3, Resources2.FeatureFlags.GetString(725348), Aspose.Cells.ColorType.Theme, 0, -0.4499954222235786);
            style.SetThemeBorder(4, Resources2.FeatureFlags.GetString(725360), Aspose.Cells.ColorType.Theme, 0, -0.4499954222235786);

            // 对边框样式进行设置.FirstColumnStripe
            style = new Aspose.Cells.Style(worksheets);
            styles[8] = style;
            style.SetThemeBorder(3, Resources2.FeatureFlags.GetString(725372), Aspose.Cells.ColorType.Theme, 0, -0.4499954222235786);
            style.SetThemeBorder(4, Resources2.FeatureFlags.GetString(725384), Aspose.Cells.ColorType.Theme, 0, -0.4499954222235786);

            // 对边框样式进行设置.SecondRowStripe
            style = new Aspose.Cells.Style(worksheets);
            styles[9] = style;
            // The row stripe has no fill, only borders 5 and 0 at theme 0, tint
            // -0.249977111117893.
            style.SetThemeBorder(5, Resources2.FeatureFlags.GetString(725396), Aspose.Cells.ColorType.Theme, 0, -0.249977111117893);
            style.SetThemeBorder(0, Resources2.FeatureFlags.GetString(725408), Aspose.Cells.ColorType.Theme, 0, -0.249977111117893);

            // 对边框样式进行设置.GrandTotalRow
            style = new Aspose.Cells.Style(worksheets);
            styles[10] = style;
            // GrandTotalRow and HeaderRow are configured identically in this builder: bold, theme
            // 0 in slot 0 and a solid fill of theme 1 at tint 0.249977111117893.
            style.Font.IsBold = true;
            style.SetThemeColor(0, Aspose.Cells.ColorType.Theme, 0, 0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetThemeColor(1, Aspose.Cells.ColorType.Theme, 1, 0.249977111117893);
            style.SetThemeColor(2, Aspose.Cells.ColorType.Theme, 1, 0.249977111117893);

            // 对边框样式进行设置.HeaderRow
            style = new Aspose.Cells.Style(worksheets);
            styles[11] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, Aspose.Cells.ColorType.Theme, 0, 0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetThemeColor(1, Aspose.Cells.ColorType.Theme, 1, 0.249977111117893);
            style.SetThemeColor(2, Aspose.Cells.ColorType.Theme, 1, 0.249977111117893);

            // Apply WholeTable Style
            style = new Aspose.Cells.Style(worksheets);
            styles[12] = style;
            // WholeTable is the only element here that sets all four border numbers used in the
            // method (3, 4, 5 and 0), each at theme 1, tint 0.499984740745262, over a fill of
            // theme 0 at -0.1499984740745262.
            style.SetThemeColor(0, Aspose.Cells.ColorType.Theme, 1, 0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetThemeColor(1, Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262);
            style.SetThemeColor(2, Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262);
            style.SetThemeBorder(3, Resources2.FeatureFlags.GetString(725420), Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            style.SetThemeBorder(4, Resources2.FeatureFlags.GetString(725436), Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            style.SetThemeBorder(5, Resources2.FeatureFlags.GetString(725452), Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            style.SetThemeBorder(0, Resources2.FeatureFlags.GetString(725468), Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            // The TableStyle is created only after all thirteen Style objects are configured; its
            // name uses 725484, the highest key in the method.
            Aspose.Cells.Tables.TableStyle tableStyle = new Aspose.Cells.Tables.TableStyle(worksheets.TableStyles, Resources2.FeatureFlags.GetString(725484));

            // Apply WholeTable Style
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.WholeTable, 1, styles[12]);

            // Apply HeaderRow Style
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.HeaderRow, 1, styles[11]);

            // Apply GrandTotalRow Style
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.GrandTotalRow, 1, styles[10]);

            // Apply SecondRowStripe Style
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.SecondRowStripe, 1, styles[9]);

            // Apply FirstColumnStripe Style
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.FirstColumnStripe, 1, styles[8]);

            // Apply SecondColumnStripe Style
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.SecondColumnStripe, 1, styles[7]);

            // Apply FirstSubtotalRow Style
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.FirstSubtotalRow, 1, styles[6]);

            // Apply Second Column Subheading Style
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.SecondColumnSubheading, 1, styles[5]);

            // Apply Third Column Subheading Style
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.ThirdColumnSubheading, 1, styles[4]);

            // Apply First Row Subheading Style
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.FirstRowSubheading, 1, styles[3]);

            // Apply Second Row Subheading Style
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.SecondRowSubheading, 1, styles[2]);

            // Apply PageFieldLabels Style
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.PageFieldLabels, 1, styles[1]);

            // Apply PageFieldValues Style
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.PageFieldValues, 1, styles[0]);
            // By this point every slot from 0 to 12 has been registered once. The returned style
            // carries all thirteen elements, each with the second argument 1.
            return tableStyle;
        }
    }
}
