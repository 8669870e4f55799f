/*
 * Builds three pivot-oriented TableStyle objects for a workbook. Each method follows the same
 * sequence: create Style objects bound to the WorksheetCollection, store each in a local array,
 * and configure it through mwjY4uMHN, GfdTZA9gU, Font.IsBold and Pattern. It then constructs a
 * TableStyle against worksheets.TableStyles with a string from Resources2.FeatureFlags.IUuZohKNx
 * and passes array entries to t8kuVhJqd, one call per TableStyleElementType. The methods share no
 * fields, and every call constructs new Style and TableStyle instances. RGB calls pass Color.Black
 * packed by ToArgb, while ColorType.Theme calls pass small integers (0, 1 or 5) and a double.
 */
using Aspose.Cells;
using Aspose.Cells.Tables;

namespace TableStyles
{
    internal partial class TableStyleFactory
    {
        /// <summary>
        /// Uses only two Style objects, both configured with ColorType.RGB, Black and 0.0 as the
        /// last argument; styleArray[0] goes to fifteen elements and styleArray[1] to the two
        /// page-field elements.
        /// </summary>
        internal static TableStyle CreateBorderedPivotStyle(WorksheetCollection worksheets)
        {
            Style style1 = null;
            // The size of 2 matches the two Style objects created below; storing a third Style
            // without enlarging the array throws IndexOutOfRangeException.
            Style[] styleArray = new Style[2];
            // Each Style is stored in the array before it is configured. Because style1 and the
            // slot refer to the same object, calls through style1 land on the array entry, and
            // reassigning style1 later leaves that configured object in place.
            style1 = new Style(worksheets);
            styleArray[0] = style1;
            // mwjY4uMHN is called with first arguments 3, 4, 5 and 0, each paired with its own
            // IUuZohKNx key and identical color arguments.
            style1.mwjY4uMHN(3, Resources2.FeatureFlags.IUuZohKNx(720846), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
            style1.mwjY4uMHN(4, Resources2.FeatureFlags.IUuZohKNx(720858), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
            style1.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(720870), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
            style1.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(720882), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
            // The second Style repeats the four calls of the first with different IUuZohKNx keys
            // and adds a fifth call with first argument 7, so it differs from styleArray[0] only
            // by that call and its keys.
            style1 = new Style(worksheets);
            styleArray[1] = style1;
            style1.mwjY4uMHN(3, Resources2.FeatureFlags.IUuZohKNx(720894), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
            style1.mwjY4uMHN(4, Resources2.FeatureFlags.IUuZohKNx(720906), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
            style1.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(720918), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
            style1.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(720930), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
            style1.mwjY4uMHN(7, Resources2.FeatureFlags.IUuZohKNx(720942), ColorType.RGB, System.Drawing.Color.Black.ToArgb(), 0.0);
            // Every element below is supplied through t8kuVhJqd with 1 as the second argument.
            TableStyle tableStyle1 = new TableStyle(worksheets.TableStyles, Resources2.FeatureFlags.IUuZohKNx(720954));
            // The same styleArray[0] instance is passed for WholeTable and fourteen more elements,
            // so a change to its configuration above alters what each of those fifteen calls
            // receives.
            tableStyle1.t8kuVhJqd(TableStyleElementType.WholeTable, 1, styleArray[0]);
            // PageFieldLabels and PageFieldValues both get styleArray[1], the Style with the extra
            // call using first argument 7.
            tableStyle1.t8kuVhJqd(TableStyleElementType.PageFieldLabels, 1, styleArray[1]);
            tableStyle1.t8kuVhJqd(TableStyleElementType.PageFieldValues, 1, styleArray[1]);
            tableStyle1.t8kuVhJqd(TableStyleElementType.FirstColumn, 1, styleArray[0]);
            tableStyle1.t8kuVhJqd(TableStyleElementType.HeaderRow, 1, styleArray[0]);
            tableStyle1.t8kuVhJqd(TableStyleElementType.FirstHeaderCell, 1, styleArray[0]);
            tableStyle1.t8kuVhJqd(TableStyleElementType.FirstSubtotalColumn, 1, styleArray[0]);
            tableStyle1.t8kuVhJqd(TableStyleElementType.SecondSubtotalColumn, 1, styleArray[0]);
            tableStyle1.t8kuVhJqd(TableStyleElementType.ThirdSubtotalColumn, 1, styleArray[0]);
            tableStyle1.t8kuVhJqd(TableStyleElementType.FirstSubtotalRow, 1, styleArray[0]);
            tableStyle1.t8kuVhJqd(TableStyleElementType.SecondSubtotalRow, 1, styleArray[0]);
            tableStyle1.t8kuVhJqd(TableStyleElementType.ThirdSubtotalRow, 1, styleArray[0]);
            tableStyle1.t8kuVhJqd(TableStyleElementType.FirstColumnSubheading, 1, styleArray[0]);
            tableStyle1.t8kuVhJqd(TableStyleElementType.SecondColumnSubheading, 1, styleArray[0]);
            tableStyle1.t8kuVhJqd(TableStyleElementType.ThirdColumnSubheading, 1, styleArray[0]);
            tableStyle1.t8kuVhJqd(TableStyleElementType.GrandTotalColumn, 1, styleArray[0]);
            tableStyle1.t8kuVhJqd(TableStyleElementType.GrandTotalRow, 1, styleArray[0]);
            return tableStyle1;
        }

        /// <summary>
        /// Builds ten Style objects configured only with ColorType.Theme arguments. Slots are
        /// handed to elements in reverse order, with styleArray[9] going to WholeTable and
        /// styleArray[0] going to PageFieldValues.
        /// </summary>
        internal static TableStyle CreateThemedPivotStyle(WorksheetCollection worksheets)
        {
            Style style1 = null;
            // Ten slots, 0 through 9, are filled below, and each slot is used by exactly one
            // element.
            Style[] styleArray = new Style[10];
            style1 = new Style(worksheets);
            styleArray[0] = style1;
            // Slot 0 is configured in this sequence: GfdTZA9gU with first argument 0, Pattern set
            // to Solid, GfdTZA9gU with 1 and 2, then mwjY4uMHN with 7.
            style1.GfdTZA9gU(0, ColorType.Theme, 0, 0.0);
            style1.Pattern = BackgroundType.Solid;
            // Wherever Pattern is set to Solid in this file, the GfdTZA9gU calls with first
            // arguments 1 and 2 follow with identical color and double arguments, so edits should
            // change both calls together.
            style1.GfdTZA9gU(1, ColorType.Theme, 1, 0.499984740745262);
            style1.GfdTZA9gU(2, ColorType.Theme, 1, 0.499984740745262);
            style1.mwjY4uMHN(7, Resources2.FeatureFlags.IUuZohKNx(720966), ColorType.Theme, 1, 0.499984740745262);
            style1 = new Style(worksheets);
            styleArray[1] = style1;
            // Slot 1 repeats slot 0 with Font.IsBold added. As a result, PageFieldLabels differs
            // from PageFieldValues only by bold text and its own IUuZohKNx key.
            style1.Font.IsBold = true;
            style1.GfdTZA9gU(0, ColorType.Theme, 0, 0.0);
            style1.Pattern = BackgroundType.Solid;
            style1.GfdTZA9gU(1, ColorType.Theme, 1, 0.499984740745262);
            style1.GfdTZA9gU(2, ColorType.Theme, 1, 0.499984740745262);
            style1.mwjY4uMHN(7, Resources2.FeatureFlags.IUuZohKNx(720978), ColorType.Theme, 1, 0.499984740745262);
            // Slot 2, used for SecondRowSubheading, only sets bold and calls GfdTZA9gU with first
            // argument 0 and color 1.
            style1 = new Style(worksheets);
            styleArray[2] = style1;
            style1.Font.IsBold = true;
            style1.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
            style1 = new Style(worksheets);
            // Slot 3, used for FirstRowSubheading, adds a Solid pattern with -0.1499984740745262
            // in the 1 and 2 calls. It also makes two mwjY4uMHN calls, with first arguments 5 and
            // 0, using -0.3499862666707358.
            styleArray[3] = style1;
            style1.Font.IsBold = true;
            style1.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
            style1.Pattern = BackgroundType.Solid;
            style1.GfdTZA9gU(1, ColorType.Theme, 0, -0.1499984740745262);
            style1.GfdTZA9gU(2, ColorType.Theme, 0, -0.1499984740745262);
            style1.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(720990), ColorType.Theme, 0, -0.3499862666707358);
            style1.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(721002), ColorType.Theme, 0, -0.3499862666707358);
            style1 = new Style(worksheets);
            // Slot 4, used for FirstSubtotalRow, is slot 3 without the pattern calls and keeps
            // only the mwjY4uMHN call whose first argument is 0.
            styleArray[4] = style1;
            style1.Font.IsBold = true;
            style1.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
            style1.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(721014), ColorType.Theme, 0, -0.3499862666707358);
            style1 = new Style(worksheets);
            // Slot 5, used for SecondColumnStripe, has no font or pattern settings, only mwjY4uMHN
            // calls with first arguments 3 and 4.
            styleArray[5] = style1;
            style1.mwjY4uMHN(3, Resources2.FeatureFlags.IUuZohKNx(721026), ColorType.Theme, 0, -0.1499984740745262);
            style1.mwjY4uMHN(4, Resources2.FeatureFlags.IUuZohKNx(721038), ColorType.Theme, 0, -0.1499984740745262);
            style1 = new Style(worksheets);
            // Slot 6, used for SecondRowStripe, sets only a Solid pattern and the paired 1 and 2
            // calls; no font call is made.
            styleArray[6] = style1;
            style1.Pattern = BackgroundType.Solid;
            style1.GfdTZA9gU(1, ColorType.Theme, 0, -0.3499862666707358);
            style1.GfdTZA9gU(2, ColorType.Theme, 0, -0.3499862666707358);
            style1 = new Style(worksheets);
            // Slots 7 (GrandTotalRow) and 8 (HeaderRow) share the bold, 0-call and Solid pattern
            // setup. Only slot 8 adds mwjY4uMHN calls, with first arguments 0 and 7.
            styleArray[7] = style1;
            style1.Font.IsBold = true;
            style1.GfdTZA9gU(0, ColorType.Theme, 0, 0.0);
            style1.Pattern = BackgroundType.Solid;
            style1.GfdTZA9gU(1, ColorType.Theme, 1, 0.499984740745262);
            style1.GfdTZA9gU(2, ColorType.Theme, 1, 0.499984740745262);
            style1 = new Style(worksheets);
            styleArray[8] = style1;
            style1.Font.IsBold = true;
            style1.GfdTZA9gU(0, ColorType.Theme, 0, 0.0);
            style1.Pattern = BackgroundType.Solid;
            style1.GfdTZA9gU(1, ColorType.Theme, 1, 0.499984740745262);
            style1.GfdTZA9gU(2, ColorType.Theme, 1, 0.499984740745262);
            style1.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(721050), ColorType.Theme, 0, 0.0);
            style1.mwjY4uMHN(7, Resources2.FeatureFlags.IUuZohKNx(721062), ColorType.Theme, 1, 0.499984740745262);
            style1 = new Style(worksheets);
            // Slot 9 becomes the WholeTable Style: color 1 in the 0 call, color 0 with
            // -0.249977111117893 in the paired 1 and 2 calls, and an mwjY4uMHN call with first
            // argument 7.
            styleArray[9] = style1;
            style1.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
            style1.Pattern = BackgroundType.Solid;
            style1.GfdTZA9gU(1, ColorType.Theme, 0, -0.249977111117893);
            style1.GfdTZA9gU(2, ColorType.Theme, 0, -0.249977111117893);
            style1.mwjY4uMHN(7, Resources2.FeatureFlags.IUuZohKNx(721074), ColorType.Theme, 0, -0.1499984740745262);
            // The ten elements below take one slot each, walking the array from index 9 down to 0.
            // Covering another element means adding a slot or passing an existing Style.
            TableStyle tableStyle1 = new TableStyle(worksheets.TableStyles, Resources2.FeatureFlags.IUuZohKNx(721086));
            tableStyle1.t8kuVhJqd(TableStyleElementType.WholeTable, 1, styleArray[9]);
            tableStyle1.t8kuVhJqd(TableStyleElementType.HeaderRow, 1, styleArray[8]);
            tableStyle1.t8kuVhJqd(TableStyleElementType.GrandTotalRow, 1, styleArray[7]);
            tableStyle1.t8kuVhJqd(TableStyleElementType.SecondRowStripe, 1, styleArray[6]);
            tableStyle1.t8kuVhJqd(TableStyleElementType.SecondColumnStripe, 1, styleArray[5]);
            tableStyle1.t8kuVhJqd(TableStyleElementType.FirstSubtotalRow, 1, styleArray[4]);
            tableStyle1.t8kuVhJqd(TableStyleElementType.FirstRowSubheading, 1, styleArray[3]);
            tableStyle1.t8kuVhJqd(TableStyleElementType.SecondRowSubheading, 1, styleArray[2]);
            tableStyle1.t8kuVhJqd(TableStyleElementType.PageFieldLabels, 1, styleArray[1]);
            tableStyle1.t8kuVhJqd(TableStyleElementType.PageFieldValues, 1, styleArray[0]);
            return tableStyle1;
        }

        /// <summary>
        /// Builds thirteen Style objects in the same pattern as CreateThemedPivotStyle, mostly with
        /// color argument 5 or 1. Slots are assigned in reverse, from styleArray[12] for WholeTable
        /// down to styleArray[0] for PageFieldValues. Compared with the themed method, it also
        /// covers FirstColumnStripe and the second and third column subheadings.
        /// </summary>
        internal static TableStyle CreateAccentPivotStyle(WorksheetCollection worksheets)
        {
            Style style1 = null;
            // Thirteen slots, indexes 0 through 12, each passed to exactly one element.
            Style[] styleArray = new Style[13];
            style1 = new Style(worksheets);
            styleArray[0] = style1;
            // Slots 0 and 1 both use color 1 with 0.499984740745262 and mwjY4uMHN calls with first
            // arguments 5 and 0. They differ in their remaining call: 4 for slot 0
            // (PageFieldValues) and 3 for slot 1 (PageFieldLabels).
            style1.mwjY4uMHN(4, Resources2.FeatureFlags.IUuZohKNx(721120), ColorType.Theme, 1, 0.499984740745262);
            style1.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(721136), ColorType.Theme, 1, 0.499984740745262);
            style1.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(721152), ColorType.Theme, 1, 0.499984740745262);
            style1 = new Style(worksheets);
            styleArray[1] = style1;
            style1.mwjY4uMHN(3, Resources2.FeatureFlags.IUuZohKNx(721168), ColorType.Theme, 1, 0.499984740745262);
            style1.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(721184), ColorType.Theme, 1, 0.499984740745262);
            style1.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(721200), ColorType.Theme, 1, 0.499984740745262);
            style1 = new Style(worksheets);
            styleArray[2] = style1;
            // Slot 2, used for SecondRowSubheading, has the same bold-plus-0-call setup as slot 2
            // in CreateThemedPivotStyle.
            style1.Font.IsBold = true;
            style1.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
            style1 = new Style(worksheets);
            // Slot 3, used for FirstRowSubheading, fills with color 5 at 0.5999938962981048. Its
            // mwjY4uMHN call uses 0.7999816888943144 for the same color argument.
            styleArray[3] = style1;
            style1.Font.IsBold = true;
            style1.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
            style1.Pattern = BackgroundType.Solid;
            style1.GfdTZA9gU(1, ColorType.Theme, 5, 0.5999938962981048);
            style1.GfdTZA9gU(2, ColorType.Theme, 5, 0.5999938962981048);
            style1.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(721216), ColorType.Theme, 5, 0.7999816888943144);
            style1 = new Style(worksheets);
            // Slots 4 and 5 are separate instances with identical single calls (first argument 5,
            // color 5, 0.7999816888943144), going to ThirdColumnSubheading and
            // SecondColumnSubheading. Changing one leaves the other as it is.
            styleArray[4] = style1;
            style1.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(721232), ColorType.Theme, 5, 0.7999816888943144);
            style1 = new Style(worksheets);
            styleArray[5] = style1;
            style1.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(721248), ColorType.Theme, 5, 0.7999816888943144);
            style1 = new Style(worksheets);
            // Slot 6, used for FirstSubtotalRow, matches slot 3 without its mwjY4uMHN call.
            styleArray[6] = style1;
            style1.Font.IsBold = true;
            style1.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
            style1.Pattern = BackgroundType.Solid;
            style1.GfdTZA9gU(1, ColorType.Theme, 5, 0.5999938962981048);
            style1.GfdTZA9gU(2, ColorType.Theme, 5, 0.5999938962981048);
            style1 = new Style(worksheets);
            // Slots 7 and 8 are likewise identical separate instances, used by SecondColumnStripe
            // and FirstColumnStripe, with calls 3 and 4 at 0.3999755851924192.
            styleArray[7] = style1;
            style1.mwjY4uMHN(3, Resources2.FeatureFlags.IUuZohKNx(721264), ColorType.Theme, 5, 0.3999755851924192);
            style1.mwjY4uMHN(4, Resources2.FeatureFlags.IUuZohKNx(721276), ColorType.Theme, 5, 0.3999755851924192);
            style1 = new Style(worksheets);
            styleArray[8] = style1;
            style1.mwjY4uMHN(3, Resources2.FeatureFlags.IUuZohKNx(721288), ColorType.Theme, 5, 0.3999755851924192);
            style1.mwjY4uMHN(4, Resources2.FeatureFlags.IUuZohKNx(721300), ColorType.Theme, 5, 0.3999755851924192);
            style1 = new Style(worksheets);
            // Slot 9, used for SecondRowStripe, uses first arguments 5 and 0 at
            // 0.5999938962981048.
            styleArray[9] = style1;
            style1.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(721312), ColorType.Theme, 5, 0.5999938962981048);
            style1.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(721324), ColorType.Theme, 5, 0.5999938962981048);
            style1 = new Style(worksheets);
            // Slots 10 (GrandTotalRow) and 11 (HeaderRow) are configured identically, unlike the
            // themed method, where HeaderRow has extra mwjY4uMHN calls.
            styleArray[10] = style1;
            style1.Font.IsBold = true;
            style1.GfdTZA9gU(0, ColorType.Theme, 0, 0.0);
            style1.Pattern = BackgroundType.Solid;
            style1.GfdTZA9gU(1, ColorType.Theme, 1, 0.249977111117893);
            style1.GfdTZA9gU(2, ColorType.Theme, 1, 0.249977111117893);
            style1 = new Style(worksheets);
            styleArray[11] = style1;
            style1.Font.IsBold = true;
            style1.GfdTZA9gU(0, ColorType.Theme, 0, 0.0);
            style1.Pattern = BackgroundType.Solid;
            style1.GfdTZA9gU(1, ColorType.Theme, 1, 0.249977111117893);
            style1.GfdTZA9gU(2, ColorType.Theme, 1, 0.249977111117893);
            style1 = new Style(worksheets);
            // Slot 12, used for WholeTable, combines a Solid fill at color 5 with four mwjY4uMHN
            // calls using first arguments 3, 4, 5 and 0 at color 1.
            styleArray[12] = style1;
            style1.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
            style1.Pattern = BackgroundType.Solid;
            style1.GfdTZA9gU(1, ColorType.Theme, 5, 0.7999816888943144);
            style1.GfdTZA9gU(2, ColorType.Theme, 5, 0.7999816888943144);
            style1.mwjY4uMHN(3, Resources2.FeatureFlags.IUuZohKNx(721336), ColorType.Theme, 1, 0.499984740745262);
            style1.mwjY4uMHN(4, Resources2.FeatureFlags.IUuZohKNx(721352), ColorType.Theme, 1, 0.499984740745262);
            style1.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(721368), ColorType.Theme, 1, 0.499984740745262);
            style1.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(721384), ColorType.Theme, 1, 0.499984740745262);
            // As in the other methods, the constructor receives worksheets.TableStyles and an
            // IUuZohKNx string, and each of the thirteen elements below gets its Style through
            // t8kuVhJqd with 1.
            TableStyle tableStyle1 = new TableStyle(worksheets.TableStyles, Resources2.FeatureFlags.IUuZohKNx(721400));
            tableStyle1.t8kuVhJqd(TableStyleElementType.WholeTable, 1, styleArray[12]);
            tableStyle1.t8kuVhJqd(TableStyleElementType.HeaderRow, 1, styleArray[11]);
            tableStyle1.t8kuVhJqd(TableStyleElementType.GrandTotalRow, 1, styleArray[10]);
            tableStyle1.t8kuVhJqd(TableStyleElementType.SecondRowStripe, 1, styleArray[9]);
            tableStyle1.t8kuVhJqd(TableStyleElementType.FirstColumnStripe, 1, styleArray[8]);
            tableStyle1.t8kuVhJqd(TableStyleElementType.SecondColumnStripe, 1, styleArray[7]);
            tableStyle1.t8kuVhJqd(TableStyleElementType.FirstSubtotalRow, 1, styleArray[6]);
            tableStyle1.t8kuVhJqd(TableStyleElementType.SecondColumnSubheading, 1, styleArray[5]);
            tableStyle1.t8kuVhJqd(TableStyleElementType.ThirdColumnSubheading, 1, styleArray[4]);
            tableStyle1.t8kuVhJqd(TableStyleElementType.FirstRowSubheading, 1, styleArray[3]);
            tableStyle1.t8kuVhJqd(TableStyleElementType.SecondRowSubheading, 1, styleArray[2]);
            tableStyle1.t8kuVhJqd(TableStyleElementType.PageFieldLabels, 1, styleArray[1]);
            tableStyle1.t8kuVhJqd(TableStyleElementType.PageFieldValues, 1, styleArray[0]);
            return tableStyle1;
        }
    }
}
