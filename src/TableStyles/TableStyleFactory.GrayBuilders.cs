/*
 * Builds three table styles as fixed recipes, with no branching, against the WorksheetCollection
 * it is given. Each builder creates a run of Style objects bound to that collection and parks them
 * in a local array. It configures them through Font.IsBold, Pattern, and GfdTZA9gU and mwjY4uMHN
 * calls that use theme colour arguments. It then constructs a TableStyle on
 * worksheets.TableStyles, whose name comes from Resources2.FeatureFlags.IUuZohKNx, and hands each
 * array slot to one TableStyleElementType through t8kuVhJqd. The builders share no state beyond
 * the collection passed in, so they can be called in any order.
 */
namespace TableStyles
{
    internal partial class TableStyleFactory
    {
        /// <summary>
        /// Fills twelve styles and then maps them in reverse index order: array[11] goes to
        /// WholeTable, array[10] to HeaderRow, and so on down to array[0] on SecondRowSubheading.
        /// Unlike the other two builders, it styles WholeTable, FirstColumn and the second and
        /// third column subheadings, and it sets no page-field or FirstSubtotalColumn entry.
        /// </summary>
        internal static Aspose.Cells.Tables.TableStyle BuildAccent6TableStyle2(Aspose.Cells.WorksheetCollection worksheets)
        {
            // One variable is reused for every style. Each slot is stored right after its new
            // Style is created, and because the array holds the reference, the calls that follow
            // still land on the stored object. Moving an array assignment below the next new Style
            // would store the wrong object in that slot.
            Aspose.Cells.Style style = null;
            // The length must cover the highest index read at the end (11 here). Adding an element
            // means growing this array and extending the reverse mapping below to match.
            Aspose.Cells.Style[] array = new Aspose.Cells.Style[12];
            style = new Aspose.Cells.Style(worksheets);
            array[0] = style;
            style.Font.IsBold = true;
            // Across all three builders, each style that turns on bold is followed by GfdTZA9gU
            // with first argument 0, theme index 1 and 0.0. The only call with first argument 0
            // and no bold is the one on array[11] in this method.
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style = new Aspose.Cells.Style(worksheets);
            array[1] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            // Pattern is set to Solid just before GfdTZA9gU is called with first arguments 1 and
            // 2. Every style in this file that makes those two calls does so right after this
            // assignment, so keep the three lines together when editing.
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 9, 0.7999816888943144);
            style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 9, 0.7999816888943144);
            // Each mwjY4uMHN call, and the table name, passes its own integer key to IUuZohKNx. No
            // key repeats anywhere in the file, so a copied line needs its own key.
            style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(727504), Aspose.Cells.ColorType.Theme, 0, 0.0);
            style = new Aspose.Cells.Style(worksheets);
            array[2] = style;
            // array[2] and array[3] are configured identically apart from their IUuZohKNx keys: a
            // single mwjY4uMHN call with first argument 5, theme 9 and 0.7999816888943144. They
            // end up on ThirdColumnSubheading and SecondColumnSubheading.
            style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(727516), Aspose.Cells.ColorType.Theme, 9, 0.7999816888943144);
            style = new Aspose.Cells.Style(worksheets);
            array[3] = style;
            style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(727528), Aspose.Cells.ColorType.Theme, 9, 0.7999816888943144);
            style = new Aspose.Cells.Style(worksheets);
            // array[4] repeats array[0]'s two settings, but it is a separate Style object, so
            // changing one slot leaves the other untouched. It becomes SecondSubtotalRow, while
            // array[0] becomes SecondRowSubheading.
            array[4] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style = new Aspose.Cells.Style(worksheets);
            array[5] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 9, 0.7999816888943144);
            style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 9, 0.7999816888943144);
            // array[5] starts from the same bold, solid setup as array[1]. Instead of array[1]'s
            // single 0-call with theme 0 and 0.0, it adds mwjY4uMHN calls with first arguments 5
            // and 0, using theme 9 and 0.5999938962981048.
            style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(727540), Aspose.Cells.ColorType.Theme, 9, 0.5999938962981048);
            style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(727552), Aspose.Cells.ColorType.Theme, 9, 0.5999938962981048);
            style = new Aspose.Cells.Style(worksheets);
            array[6] = style;
            // array[6] makes four calls with first arguments 3, 4, 5 and 0 at theme 9 and 0.0.
            // array[7] repeats the same four at 0.5999938962981048, so FirstColumnStripe and
            // FirstRowStripe differ only in that double.
            style.mwjY4uMHN(3, Resources2.FeatureFlags.IUuZohKNx(727564), Aspose.Cells.ColorType.Theme, 9, 0.0);
            style.mwjY4uMHN(4, Resources2.FeatureFlags.IUuZohKNx(727576), Aspose.Cells.ColorType.Theme, 9, 0.0);
            style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(727588), Aspose.Cells.ColorType.Theme, 9, 0.0);
            style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(727600), Aspose.Cells.ColorType.Theme, 9, 0.0);
            style = new Aspose.Cells.Style(worksheets);
            array[7] = style;
            style.mwjY4uMHN(3, Resources2.FeatureFlags.IUuZohKNx(727612), Aspose.Cells.ColorType.Theme, 9, 0.5999938962981048);
            style.mwjY4uMHN(4, Resources2.FeatureFlags.IUuZohKNx(727624), Aspose.Cells.ColorType.Theme, 9, 0.5999938962981048);
            style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(727636), Aspose.Cells.ColorType.Theme, 9, 0.5999938962981048);
            style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(727648), Aspose.Cells.ColorType.Theme, 9, 0.5999938962981048);
            style = new Aspose.Cells.Style(worksheets);
            array[8] = style;
            // array[8] carries a single mwjY4uMHN call with first argument 4 and is what
            // FirstColumn receives.
            style.mwjY4uMHN(4, Resources2.FeatureFlags.IUuZohKNx(727660), Aspose.Cells.ColorType.Theme, 9, 0.0);
            style = new Aspose.Cells.Style(worksheets);
            array[9] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            // array[9] (GrandTotalRow) and array[10] (HeaderRow) both combine the bold setup with
            // array[6]'s four theme-9, 0.0 calls. Only array[10] adds a call with first argument 7
            // and theme index 0.
            style.mwjY4uMHN(3, Resources2.FeatureFlags.IUuZohKNx(727672), Aspose.Cells.ColorType.Theme, 9, 0.0);
            style.mwjY4uMHN(4, Resources2.FeatureFlags.IUuZohKNx(727688), Aspose.Cells.ColorType.Theme, 9, 0.0);
            style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(727704), Aspose.Cells.ColorType.Theme, 9, 0.0);
            style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(727720), Aspose.Cells.ColorType.Theme, 9, 0.0);
            style = new Aspose.Cells.Style(worksheets);
            array[10] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style.mwjY4uMHN(3, Resources2.FeatureFlags.IUuZohKNx(727736), Aspose.Cells.ColorType.Theme, 9, 0.0);
            style.mwjY4uMHN(4, Resources2.FeatureFlags.IUuZohKNx(727752), Aspose.Cells.ColorType.Theme, 9, 0.0);
            style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(727768), Aspose.Cells.ColorType.Theme, 9, 0.0);
            style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(727784), Aspose.Cells.ColorType.Theme, 9, 0.0);
            style.mwjY4uMHN(7, Resources2.FeatureFlags.IUuZohKNx(727800), Aspose.Cells.ColorType.Theme, 0, 0.0);
            style = new Aspose.Cells.Style(worksheets);
            array[11] = style;
            // array[11], which becomes WholeTable, is the only style here with a negative double
            // (-0.249977111117893). It also gets a 7-call with theme 9 and 0.7999816888943144.
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 9, -0.249977111117893);
            style.mwjY4uMHN(7, Resources2.FeatureFlags.IUuZohKNx(727812), Aspose.Cells.ColorType.Theme, 9, 0.7999816888943144);
            // The TableStyle is created against worksheets.TableStyles, so a null worksheets
            // throws NullReferenceException here at the latest. Its name is fetched through
            // IUuZohKNx, like the other string arguments.
            Aspose.Cells.Tables.TableStyle tableStyle = new Aspose.Cells.Tables.TableStyle(worksheets.TableStyles, Resources2.FeatureFlags.IUuZohKNx(727824));
            // Slots are handed out from array[11] down to array[0], the reverse of creation order,
            // so the last style built is applied first. Every t8kuVhJqd call in the file passes 1
            // as its second argument.
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.WholeTable, 1, array[11]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.HeaderRow, 1, array[10]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.GrandTotalRow, 1, array[9]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstColumn, 1, array[8]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstRowStripe, 1, array[7]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstColumnStripe, 1, array[6]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstSubtotalRow, 1, array[5]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.SecondSubtotalRow, 1, array[4]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.SecondColumnSubheading, 1, array[3]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.ThirdColumnSubheading, 1, array[2]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstRowSubheading, 1, array[1]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.SecondRowSubheading, 1, array[0]);
            // A new TableStyle and new Style objects are built on every call, so repeated calls
            // return distinct instances.
            return tableStyle;
        }

        /// <summary>
        /// Builds eleven styles in which theme index 0 with negative doubles drives most calls. It
        /// maps them from array[10] on HeaderRow down to array[0] on PageFieldValues. Compared with
        /// the first builder, it has no WholeTable or FirstColumn entry but styles
        /// FirstSubtotalColumn and both page-field elements.
        /// </summary>
        internal static Aspose.Cells.Tables.TableStyle BuildGrayTableStyle(Aspose.Cells.WorksheetCollection worksheets)
        {
            Aspose.Cells.Style style = null;
            Aspose.Cells.Style[] array = new Aspose.Cells.Style[11];
            style = new Aspose.Cells.Style(worksheets);
            array[0] = style;
            // array[0] and array[1] match apart from their keys: Solid pattern, the 1 and 2 calls
            // at theme 0 and -0.1499984740745262, and one 0-call at -0.3499862666707358. They
            // become PageFieldValues and PageFieldLabels.
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262);
            style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262);
            style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(727862), Aspose.Cells.ColorType.Theme, 0, -0.3499862666707358);
            style = new Aspose.Cells.Style(worksheets);
            array[1] = style;
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262);
            style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262);
            style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(727874), Aspose.Cells.ColorType.Theme, 0, -0.3499862666707358);
            style = new Aspose.Cells.Style(worksheets);
            array[2] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style = new Aspose.Cells.Style(worksheets);
            array[3] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            // array[3] is array[2]'s bold setup plus one 0-call at -0.3499862666707358. That one
            // call is the only difference between FirstRowSubheading and SecondRowSubheading.
            style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(727886), Aspose.Cells.ColorType.Theme, 0, -0.3499862666707358);
            style = new Aspose.Cells.Style(worksheets);
            array[4] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style = new Aspose.Cells.Style(worksheets);
            array[5] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            // array[5] is the only style in this method whose mwjY4uMHN calls use theme index 1
            // and a positive double (0.499984740745262). It is assigned to FirstSubtotalRow.
            style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(727898), Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(727910), Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            style = new Aspose.Cells.Style(worksheets);
            array[6] = style;
            // array[6] and array[8] carry only the shared solid setup, while array[7] adds first
            // arguments 3 and 4 at -0.249977111117893. They become FirstSubtotalColumn,
            // FirstRowStripe and FirstColumnStripe respectively.
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262);
            style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262);
            style = new Aspose.Cells.Style(worksheets);
            array[7] = style;
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262);
            style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262);
            style.mwjY4uMHN(3, Resources2.FeatureFlags.IUuZohKNx(727922), Aspose.Cells.ColorType.Theme, 0, -0.249977111117893);
            style.mwjY4uMHN(4, Resources2.FeatureFlags.IUuZohKNx(727934), Aspose.Cells.ColorType.Theme, 0, -0.249977111117893);
            style = new Aspose.Cells.Style(worksheets);
            array[8] = style;
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262);
            style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262);
            style = new Aspose.Cells.Style(worksheets);
            array[9] = style;
            // array[9] and array[10] add bold to the solid setup. The 5-call on array[9] goes to
            // GrandTotalRow, and the 0-call on array[10] goes to HeaderRow.
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262);
            style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262);
            style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(727946), Aspose.Cells.ColorType.Theme, 0, -0.3499862666707358);
            style = new Aspose.Cells.Style(worksheets);
            array[10] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262);
            style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262);
            style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(727958), Aspose.Cells.ColorType.Theme, 0, -0.3499862666707358);
            // The name key is the last IUuZohKNx key in this method, one step after array[10]'s
            // key.
            Aspose.Cells.Tables.TableStyle tableStyle = new Aspose.Cells.Tables.TableStyle(worksheets.TableStyles, Resources2.FeatureFlags.IUuZohKNx(727970));
            // The mapping is again the reverse of creation order. FirstSubtotalColumn takes
            // array[6], between the stripe and subtotal-row entries.
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.HeaderRow, 1, array[10]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.GrandTotalRow, 1, array[9]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstRowStripe, 1, array[8]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstColumnStripe, 1, array[7]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstSubtotalColumn, 1, array[6]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstSubtotalRow, 1, array[5]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.SecondSubtotalRow, 1, array[4]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstRowSubheading, 1, array[3]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.SecondRowSubheading, 1, array[2]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.PageFieldLabels, 1, array[1]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.PageFieldValues, 1, array[0]);
            return tableStyle;
        }

        /// <summary>
        /// Same eleven-slot layout and element mapping as BuildGrayTableStyle, with only the
        /// IUuZohKNx keys differing. Slots 2, 4, 6, 7 and 8 match that builder call for call. Slots
        /// 0, 1, 3, 5, 9 and 10 use theme index 4 with non-negative doubles, where the gray builder
        /// uses theme 0, or theme 1 in slot 5. A change to a shared slot needs making in both
        /// methods.
        /// </summary>
        internal static Aspose.Cells.Tables.TableStyle BuildAccent1TableStyle(Aspose.Cells.WorksheetCollection worksheets)
        {
            Aspose.Cells.Style style = null;
            Aspose.Cells.Style[] array = new Aspose.Cells.Style[11];
            style = new Aspose.Cells.Style(worksheets);
            array[0] = style;
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            // Where the gray builder uses theme 0 at -0.1499984740745262 and -0.3499862666707358,
            // array[0] and array[1] use theme 4 at 0.7999816888943144 for the 1 and 2 calls and
            // 0.3999755851924192 for the 0-call.
            style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 4, 0.7999816888943144);
            style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 4, 0.7999816888943144);
            style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(728008), Aspose.Cells.ColorType.Theme, 4, 0.3999755851924192);
            style = new Aspose.Cells.Style(worksheets);
            array[1] = style;
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 4, 0.7999816888943144);
            style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 4, 0.7999816888943144);
            style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(728020), Aspose.Cells.ColorType.Theme, 4, 0.3999755851924192);
            style = new Aspose.Cells.Style(worksheets);
            array[2] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style = new Aspose.Cells.Style(worksheets);
            array[3] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(728032), Aspose.Cells.ColorType.Theme, 4, 0.3999755851924192);
            style = new Aspose.Cells.Style(worksheets);
            array[4] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style = new Aspose.Cells.Style(worksheets);
            array[5] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            // array[5] uses theme 4 with 0.0 on its 5 and 0 calls, where the gray builder uses
            // theme 1 with 0.499984740745262.
            style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(728044), Aspose.Cells.ColorType.Theme, 4, 0.0);
            style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(728056), Aspose.Cells.ColorType.Theme, 4, 0.0);
            style = new Aspose.Cells.Style(worksheets);
            array[6] = style;
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            // array[6] through array[8] keep theme 0 and the gray builder's negative doubles. As a
            // result, FirstSubtotalColumn and both stripes get none of the theme-4 values.
            style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262);
            style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262);
            style = new Aspose.Cells.Style(worksheets);
            array[7] = style;
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262);
            style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262);
            style.mwjY4uMHN(3, Resources2.FeatureFlags.IUuZohKNx(728068), Aspose.Cells.ColorType.Theme, 0, -0.249977111117893);
            style.mwjY4uMHN(4, Resources2.FeatureFlags.IUuZohKNx(728080), Aspose.Cells.ColorType.Theme, 0, -0.249977111117893);
            style = new Aspose.Cells.Style(worksheets);
            array[8] = style;
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262);
            style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262);
            style = new Aspose.Cells.Style(worksheets);
            array[9] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            // array[9] and array[10] reuse array[0]'s pairing of 0.7999816888943144 for the 1 and
            // 2 calls with 0.3999755851924192 for the mwjY4uMHN call.
            style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 4, 0.7999816888943144);
            style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 4, 0.7999816888943144);
            style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(728092), Aspose.Cells.ColorType.Theme, 4, 0.3999755851924192);
            style = new Aspose.Cells.Style(worksheets);
            array[10] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 4, 0.7999816888943144);
            style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 4, 0.7999816888943144);
            style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(728104), Aspose.Cells.ColorType.Theme, 4, 0.3999755851924192);
            // The table is named through the key at 728116, which follows array[10]'s key 728104.
            Aspose.Cells.Tables.TableStyle tableStyle = new Aspose.Cells.Tables.TableStyle(worksheets.TableStyles, Resources2.FeatureFlags.IUuZohKNx(728116));
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.HeaderRow, 1, array[10]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.GrandTotalRow, 1, array[9]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstRowStripe, 1, array[8]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstColumnStripe, 1, array[7]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstSubtotalColumn, 1, array[6]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstSubtotalRow, 1, array[5]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.SecondSubtotalRow, 1, array[4]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstRowSubheading, 1, array[3]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.SecondRowSubheading, 1, array[2]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.PageFieldLabels, 1, array[1]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.PageFieldValues, 1, array[0]);
            // The new TableStyle is returned to the caller.
            return tableStyle;
        }
    }
}
