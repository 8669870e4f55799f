/*
 * Builds four predefined table styles for a workbook, creating every object anew on each call.
 * Each method fills a fixed-size array of new Style objects (11 or 12 entries) against the passed
 * WorksheetCollection. It sets bold fonts, solid patterns and colour slots through GfdTZA9gU and
 * keyed entries through mwjY4uMHN. It then creates a TableStyle against worksheets.TableStyles and
 * hands each array entry to one table element through t8kuVhJqd. The methods share no state; each
 * result depends only on the passed collection and on what Resources2.FeatureFlags returns for the
 * fixed keys given to iew and IUuZohKNx.
 */
namespace TableStyles
{
    using Aspose.Cells;
    using Aspose.Cells.Tables;

    internal partial class TableStyleFactory
    {
        /// <summary>
        /// Accent colour calls here use theme index 8, while bold text uses index 0 and the header
        /// and grand-total fills use index 1. CreateAccent6TableStyle4 repeats these steps with 9
        /// in place of 8, so the two can be compared line by line.
        /// </summary>
        internal static TableStyle CreateAccent5TableStyle5(WorksheetCollection worksheets)
        {
            // style acts as a cursor: each new Style is stored in the array first and then
            // configured through this variable, so the array entry and the later calls act on the
            // same object.
            Style style;
            Style[] styles = default;
            // Each method passes its own key to iew (0x62A0 here); when it returns false, this
            // branch allocates the array and configures slots 0 to 6.
            if (Resources2.FeatureFlags.iew(0x62A0))
            {
            }
            else
            {
                style = null;
                // 0xb gives 11 slots, indices 0 to 10, one for each of the eleven t8kuVhJqd calls
                // at the end.
                styles = new Style[0xb];
                style = new Style(worksheets);
                // Slots 0, 1 and 4 receive identical settings but are separate Style objects, so
                // changing one entry leaves the other objects untouched.
                styles[0] = style;
                style.Font.IsBold = true;
                // The first argument picks a colour slot: 0 appears alongside font settings, while
                // 1 and 2 appear only after Pattern is set to Solid.
                style.GfdTZA9gU(0, ColorType.Theme, 0, 0d);
                style = new Style(worksheets);
                styles[1] = style;
                style.Font.IsBold = true;
                style.GfdTZA9gU(0, ColorType.Theme, 0, 0d);
                style = new Style(worksheets);
                styles[2] = style;
                style.Font.IsBold = true;
                style.GfdTZA9gU(0, ColorType.Theme, 0, 0d);
                // In every style in this file that sets slots 1 and 2, Pattern is set first and
                // the two calls pass matching index and value pairs.
                style.Pattern = BackgroundType.Solid;
                style.GfdTZA9gU(1, ColorType.Theme, 8, -0.249977111117893);
                style.GfdTZA9gU(2, ColorType.Theme, 8, -0.249977111117893);
                style = new Style(worksheets);
                styles[3] = style;
                // mwjY4uMHN takes a slot number, a string fetched from IUuZohKNx by a fixed key,
                // then a colour type, index and value shaped like GfdTZA9gU's last three
                // arguments; no key is reused anywhere in the file.
                style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(0xb0a82), ColorType.Theme, 8, 0.3999755851924192);
                style = new Style(worksheets);
                styles[4] = style;
                style.Font.IsBold = true;
                style.GfdTZA9gU(0, ColorType.Theme, 0, 0d);
                style = new Style(worksheets);
                // Slot 5 combines a solid fill with four keyed calls using slot numbers 3, 4, 5
                // and 0; slots 6 and 7 below split those same numbers, taking 3 and 4, then 5 and
                // 0.
                styles[5] = style;
                style.Pattern = BackgroundType.Solid;
                style.GfdTZA9gU(1, ColorType.Theme, 8, -0.249977111117893);
                style.GfdTZA9gU(2, ColorType.Theme, 8, -0.249977111117893);
                style.mwjY4uMHN(3, Resources2.FeatureFlags.IUuZohKNx(0xb0a8e), ColorType.Theme, 8, 0.3999755851924192);
                style.mwjY4uMHN(4, Resources2.FeatureFlags.IUuZohKNx(0xb0a9a), ColorType.Theme, 8, 0.3999755851924192);
                style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(0xb0aa6), ColorType.Theme, 8, 0.3999755851924192);
                style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(0xb0ab2), ColorType.Theme, 8, 0.3999755851924192);
                style = new Style(worksheets);
                styles[6] = style;
                style.mwjY4uMHN(3, Resources2.FeatureFlags.IUuZohKNx(0xb0abe), ColorType.Theme, 8, 0.3999755851924192);
                style.mwjY4uMHN(4, Resources2.FeatureFlags.IUuZohKNx(0xb0aca), ColorType.Theme, 8, 0.3999755851924192);
            }
            // Slots 7 to 10 are filled here, after the branch, into the array allocated above.
            style = new Style(worksheets);
            styles[7] = style;
            style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(0xb0ad6), ColorType.Theme, 8, 0.3999755851924192);
            style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(0xb0ae2), ColorType.Theme, 8, 0.3999755851924192);
            style = new Style(worksheets);
            // Slots 8 and 9 get identical bold, solid-fill settings at theme index 1 with value 0,
            // yet are bound to different elements, GrandTotalRow and HeaderRow.
            styles[8] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 0, 0d);
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 1, 0d);
            style.GfdTZA9gU(2, ColorType.Theme, 1, 0d);
            style = new Style(worksheets);
            styles[9] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 0, 0d);
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 1, 0d);
            style.GfdTZA9gU(2, ColorType.Theme, 1, 0d);
            style = new Style(worksheets);
            styles[10] = style;
            // Slot 10, later bound to WholeTable, is the only entry in this method whose slot 0
            // call passes a non-zero value (0.7999816888943144); it pairs this with a zero-valued
            // solid fill at index 8.
            style.GfdTZA9gU(0, ColorType.Theme, 8, 0.7999816888943144);
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 8, 0d);
            style.GfdTZA9gU(2, ColorType.Theme, 8, 0d);
            // The TableStyle is created against worksheets.TableStyles with a name fetched from
            // IUuZohKNx by its own key.
            TableStyle tableStyle = new TableStyle(worksheets.TableStyles, Resources2.FeatureFlags.IUuZohKNx(0xb0aee));
            // Binding runs from slot 10 down to slot 0: styles[10] goes to WholeTable, styles[9]
            // to HeaderRow, and so on until styles[0] reaches PageFieldLabels; the middle argument
            // is 1 in every call.
            tableStyle.t8kuVhJqd(TableStyleElementType.WholeTable, 1, styles[10]);
            tableStyle.t8kuVhJqd(TableStyleElementType.HeaderRow, 1, styles[9]);
            tableStyle.t8kuVhJqd(TableStyleElementType.GrandTotalRow, 1, styles[8]);
            tableStyle.t8kuVhJqd(TableStyleElementType.FirstRowStripe, 1, styles[7]);
            tableStyle.t8kuVhJqd(TableStyleElementType.FirstColumnStripe, 1, styles[6]);
            tableStyle.t8kuVhJqd(TableStyleElementType.FirstSubtotalColumn, 1, styles[5]);
            tableStyle.t8kuVhJqd(TableStyleElementType.FirstSubtotalRow, 1, styles[4]);
            tableStyle.t8kuVhJqd(TableStyleElementType.FirstColumnSubheading, 1, styles[3]);
            tableStyle.t8kuVhJqd(TableStyleElementType.FirstRowSubheading, 1, styles[2]);
            tableStyle.t8kuVhJqd(TableStyleElementType.SecondRowSubheading, 1, styles[1]);
            tableStyle.t8kuVhJqd(TableStyleElementType.PageFieldLabels, 1, styles[0]);
            return tableStyle;
        }

        /// <summary>
        /// Mirrors CreateAccent5TableStyle5 step for step, with theme index 9 where that method
        /// uses 8, key 0x62A4 for iew, and its own run of IUuZohKNx keys.
        /// </summary>
        internal static TableStyle CreateAccent6TableStyle4(WorksheetCollection worksheets)
        {
            Style style;
            Style[] styles = default;
            if (Resources2.FeatureFlags.iew(0x62A4))
            {
            }
            else
            {
                style = null;
                // Eleven slots again (0xb), indices 0 to 10, one per element bound at the end.
                styles = new Style[0xb];
                style = new Style(worksheets);
                styles[0] = style;
                style.Font.IsBold = true;
                style.GfdTZA9gU(0, ColorType.Theme, 0, 0d);
                style = new Style(worksheets);
                styles[1] = style;
                style.Font.IsBold = true;
                style.GfdTZA9gU(0, ColorType.Theme, 0, 0d);
                style = new Style(worksheets);
                styles[2] = style;
                style.Font.IsBold = true;
                style.GfdTZA9gU(0, ColorType.Theme, 0, 0d);
                style.Pattern = BackgroundType.Solid;
                style.GfdTZA9gU(1, ColorType.Theme, 9, -0.249977111117893);
                style.GfdTZA9gU(2, ColorType.Theme, 9, -0.249977111117893);
                style = new Style(worksheets);
                styles[3] = style;
                style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(0xb0b12), ColorType.Theme, 9, 0.3999755851924192);
                style = new Style(worksheets);
                styles[4] = style;
                style.Font.IsBold = true;
                style.GfdTZA9gU(0, ColorType.Theme, 0, 0d);
                style = new Style(worksheets);
                styles[5] = style;
                style.Pattern = BackgroundType.Solid;
                style.GfdTZA9gU(1, ColorType.Theme, 9, -0.249977111117893);
                style.GfdTZA9gU(2, ColorType.Theme, 9, -0.249977111117893);
                // As in CreateAccent5TableStyle5, slot 5 gets four keyed calls with slot numbers
                // 3, 4, 5 and 0, while slots 6 and 7 take 3 and 4, then 5 and 0.
                style.mwjY4uMHN(3, Resources2.FeatureFlags.IUuZohKNx(0xb0b1e), ColorType.Theme, 9, 0.3999755851924192);
                style.mwjY4uMHN(4, Resources2.FeatureFlags.IUuZohKNx(0xb0b2a), ColorType.Theme, 9, 0.3999755851924192);
                style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(0xb0b36), ColorType.Theme, 9, 0.3999755851924192);
                style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(0xb0b42), ColorType.Theme, 9, 0.3999755851924192);
                style = new Style(worksheets);
                styles[6] = style;
                style.mwjY4uMHN(3, Resources2.FeatureFlags.IUuZohKNx(0xb0b4e), ColorType.Theme, 9, 0.3999755851924192);
                style.mwjY4uMHN(4, Resources2.FeatureFlags.IUuZohKNx(0xb0b5a), ColorType.Theme, 9, 0.3999755851924192);
            }
            // Slots 7 to 10 are filled after the branch, into the array it allocated.
            style = new Style(worksheets);
            styles[7] = style;
            style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(0xb0b66), ColorType.Theme, 9, 0.3999755851924192);
            style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(0xb0b72), ColorType.Theme, 9, 0.3999755851924192);
            style = new Style(worksheets);
            styles[8] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 0, 0d);
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 1, 0d);
            style.GfdTZA9gU(2, ColorType.Theme, 1, 0d);
            style = new Style(worksheets);
            styles[9] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 0, 0d);
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 1, 0d);
            style.GfdTZA9gU(2, ColorType.Theme, 1, 0d);
            style = new Style(worksheets);
            styles[10] = style;
            // Slot 10 pairs a slot 0 value of 0.7999816888943144 with a zero-valued solid fill,
            // here at index 9.
            style.GfdTZA9gU(0, ColorType.Theme, 9, 0.7999816888943144);
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 9, 0d);
            style.GfdTZA9gU(2, ColorType.Theme, 9, 0d);
            // Name key 0xb0b7e appears nowhere else in the file, so this TableStyle takes its name
            // from its own entry.
            TableStyle tableStyle = new TableStyle(worksheets.TableStyles, Resources2.FeatureFlags.IUuZohKNx(0xb0b7e));
            // Same descending binding as CreateAccent5TableStyle5: styles[10] to WholeTable down
            // to styles[0] for PageFieldLabels.
            tableStyle.t8kuVhJqd(TableStyleElementType.WholeTable, 1, styles[10]);
            tableStyle.t8kuVhJqd(TableStyleElementType.HeaderRow, 1, styles[9]);
            tableStyle.t8kuVhJqd(TableStyleElementType.GrandTotalRow, 1, styles[8]);
            tableStyle.t8kuVhJqd(TableStyleElementType.FirstRowStripe, 1, styles[7]);
            tableStyle.t8kuVhJqd(TableStyleElementType.FirstColumnStripe, 1, styles[6]);
            tableStyle.t8kuVhJqd(TableStyleElementType.FirstSubtotalColumn, 1, styles[5]);
            tableStyle.t8kuVhJqd(TableStyleElementType.FirstSubtotalRow, 1, styles[4]);
            tableStyle.t8kuVhJqd(TableStyleElementType.FirstColumnSubheading, 1, styles[3]);
            tableStyle.t8kuVhJqd(TableStyleElementType.FirstRowSubheading, 1, styles[2]);
            tableStyle.t8kuVhJqd(TableStyleElementType.SecondRowSubheading, 1, styles[1]);
            tableStyle.t8kuVhJqd(TableStyleElementType.PageFieldLabels, 1, styles[0]);
            return tableStyle;
        }

        /// <summary>
        /// Builds a 12-entry layout whose colour calls use only theme indices 0 and 1. It binds a
        /// different element set from the first two methods. FirstColumn, SecondRowStripe,
        /// SecondColumnStripe, FirstHeaderCell and SecondSubtotalRow take the place of
        /// FirstRowStripe, FirstColumnStripe, FirstSubtotalColumn and FirstColumnSubheading.
        /// </summary>
        internal static TableStyle CreateMonochromeTableStyle(WorksheetCollection worksheets)
        {
            Style style;
            Style[] styles = default;
            if (Resources2.FeatureFlags.iew(0x62A8))
            {
            }
            else
            {
                style = null;
                // 0xc gives 12 slots, indices 0 to 11, for the twelve bindings at the end.
                styles = new Style[0xc];
                style = new Style(worksheets);
                styles[0] = style;
                // Slot 0, bound to PageFieldLabels, uses a solid fill at index 1 with value
                // 0.499984740745262; slots 8 and 10 repeat this fill below.
                style.Pattern = BackgroundType.Solid;
                style.GfdTZA9gU(1, ColorType.Theme, 1, 0.499984740745262);
                style.GfdTZA9gU(2, ColorType.Theme, 1, 0.499984740745262);
                style = new Style(worksheets);
                styles[1] = style;
                style.Font.IsBold = true;
                style.GfdTZA9gU(0, ColorType.Theme, 0, 0d);
                style = new Style(worksheets);
                styles[2] = style;
                style.Font.IsBold = true;
                style.GfdTZA9gU(0, ColorType.Theme, 0, 0d);
                style = new Style(worksheets);
                styles[3] = style;
                style.Font.IsBold = true;
                // Slot 3 differs from its bold neighbours only in using theme index 1 instead of 0
                // for slot 0.
                style.GfdTZA9gU(0, ColorType.Theme, 1, 0d);
                style = new Style(worksheets);
                styles[4] = style;
                style.Font.IsBold = true;
                // Slot 4 keeps index 0 with a negative value, -0.1499984740745262; slot 11 later
                // uses the same pair for its slot 0 colour.
                style.GfdTZA9gU(0, ColorType.Theme, 0, -0.1499984740745262);
                style = new Style(worksheets);
                styles[5] = style;
                style.Font.IsBold = true;
                style.GfdTZA9gU(0, ColorType.Theme, 0, 0d);
                style = new Style(worksheets);
                styles[6] = style;
                // Slots 6 and 7 are identical solid fills at index 0 with value
                // -0.4499954222235786; they end up on SecondColumnStripe and SecondRowStripe.
                style.Pattern = BackgroundType.Solid;
                style.GfdTZA9gU(1, ColorType.Theme, 0, -0.4499954222235786);
                style.GfdTZA9gU(2, ColorType.Theme, 0, -0.4499954222235786);
                style = new Style(worksheets);
                styles[7] = style;
                style.Pattern = BackgroundType.Solid;
                style.GfdTZA9gU(1, ColorType.Theme, 0, -0.4499954222235786);
                style.GfdTZA9gU(2, ColorType.Theme, 0, -0.4499954222235786);
            }
            // Slots 8 to 11 are filled after the branch into the 12-slot array.
            style = new Style(worksheets);
            styles[8] = style;
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 1, 0.499984740745262);
            style.GfdTZA9gU(2, ColorType.Theme, 1, 0.499984740745262);
            style = new Style(worksheets);
            styles[9] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 0, 0d);
            // Slot 9 adds one keyed call with slot number 5, index 0 and value 0 on top of the
            // bold text.
            style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(0xb0ba2), ColorType.Theme, 0, 0d);
            style = new Style(worksheets);
            styles[10] = style;
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 1, 0.499984740745262);
            style.GfdTZA9gU(2, ColorType.Theme, 1, 0.499984740745262);
            // Slot 10 repeats slot 0's fill and adds a keyed call with slot number 0.
            style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(0xb0bb2), ColorType.Theme, 0, 0d);
            style = new Style(worksheets);
            styles[11] = style;
            // Slot 11, bound to WholeTable, combines a slot 0 colour, a solid fill at index 0 and
            // a keyed call with slot number 8. Elsewhere, only slot 11 of CreateAccent1TableStyle
            // uses slot number 8.
            style.GfdTZA9gU(0, ColorType.Theme, 0, -0.1499984740745262);
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 0, -0.499984740745262);
            style.GfdTZA9gU(2, ColorType.Theme, 0, -0.499984740745262);
            style.mwjY4uMHN(8, Resources2.FeatureFlags.IUuZohKNx(0xb0bc2), ColorType.Theme, 0, 0d);
            TableStyle tableStyle = new TableStyle(worksheets.TableStyles, Resources2.FeatureFlags.IUuZohKNx(0xb0bce));
            // Binding runs from the highest slot down: styles[11] to WholeTable, styles[8] to
            // FirstColumn, styles[5] to FirstHeaderCell and styles[0] to PageFieldLabels.
            tableStyle.t8kuVhJqd(TableStyleElementType.WholeTable, 1, styles[11]);
            tableStyle.t8kuVhJqd(TableStyleElementType.HeaderRow, 1, styles[10]);
            tableStyle.t8kuVhJqd(TableStyleElementType.GrandTotalRow, 1, styles[9]);
            tableStyle.t8kuVhJqd(TableStyleElementType.FirstColumn, 1, styles[8]);
            tableStyle.t8kuVhJqd(TableStyleElementType.SecondRowStripe, 1, styles[7]);
            tableStyle.t8kuVhJqd(TableStyleElementType.SecondColumnStripe, 1, styles[6]);
            tableStyle.t8kuVhJqd(TableStyleElementType.FirstHeaderCell, 1, styles[5]);
            tableStyle.t8kuVhJqd(TableStyleElementType.FirstSubtotalRow, 1, styles[4]);
            tableStyle.t8kuVhJqd(TableStyleElementType.SecondSubtotalRow, 1, styles[3]);
            tableStyle.t8kuVhJqd(TableStyleElementType.FirstRowSubheading, 1, styles[2]);
            tableStyle.t8kuVhJqd(TableStyleElementType.SecondRowSubheading, 1, styles[1]);
            tableStyle.t8kuVhJqd(TableStyleElementType.PageFieldLabels, 1, styles[0]);
            return tableStyle;
        }

        /// <summary>
        /// Builds the same 12-slot layout and element set as CreateMonochromeTableStyle. Here every
        /// solid fill, and the slot 0 colour of slots 4 and 11, uses theme index 4, while bold text
        /// and keyed calls keep index 0.
        /// </summary>
        internal static TableStyle CreateAccent1TableStyle(WorksheetCollection worksheets)
        {
            // Initialised here because it is read after the branch, where C# requires a definitely
            // assigned local; the other methods assign it after the branch before reading it.
            Style style = default;
            Style[] styles = default;
            if (Resources2.FeatureFlags.iew(0x62AC))
            {
            }
            else
            {
                style = null;
                // Twelve slots (0xc), indices 0 to 11.
                styles = new Style[0xc];
                style = new Style(worksheets);
                styles[0] = style;
                style.Pattern = BackgroundType.Solid;
                style.GfdTZA9gU(1, ColorType.Theme, 4, -0.249977111117893);
                style.GfdTZA9gU(2, ColorType.Theme, 4, -0.249977111117893);
                style = new Style(worksheets);
                styles[1] = style;
                style.Font.IsBold = true;
                style.GfdTZA9gU(0, ColorType.Theme, 0, 0d);
                style = new Style(worksheets);
                styles[2] = style;
                style.Font.IsBold = true;
                style.GfdTZA9gU(0, ColorType.Theme, 0, 0d);
                style = new Style(worksheets);
                styles[3] = style;
                style.Font.IsBold = true;
                style.GfdTZA9gU(0, ColorType.Theme, 0, 0d);
                style = new Style(worksheets);
                styles[4] = style;
                // Slot 4 has no bold or fill, only a slot 0 colour at index 4 with value
                // 0.7999816888943144, and is bound to FirstSubtotalRow.
                style.GfdTZA9gU(0, ColorType.Theme, 4, 0.7999816888943144);
                style = new Style(worksheets);
                styles[5] = style;
                style.Font.IsBold = true;
                style.GfdTZA9gU(0, ColorType.Theme, 0, 0d);
                style = new Style(worksheets);
                styles[6] = style;
                // Slots 6 and 7 are identical solid fills at index 4 with value
                // 0.3999755851924192, bound to SecondColumnStripe and SecondRowStripe.
                style.Pattern = BackgroundType.Solid;
                style.GfdTZA9gU(1, ColorType.Theme, 4, 0.3999755851924192);
                style.GfdTZA9gU(2, ColorType.Theme, 4, 0.3999755851924192);
                style = new Style(worksheets);
                styles[7] = style;
                style.Pattern = BackgroundType.Solid;
                style.GfdTZA9gU(1, ColorType.Theme, 4, 0.3999755851924192);
                style.GfdTZA9gU(2, ColorType.Theme, 4, 0.3999755851924192);
                // This Style is not stored in the branch; it becomes styles[8] just after the
                // branch and gets its fill there.
                style = new Style(worksheets);
            }
            styles[8] = style;
            style.Pattern = BackgroundType.Solid;
            // Slot 8's fill matches slot 0's (index 4, value -0.249977111117893), so FirstColumn
            // and PageFieldLabels receive the same settings on separate objects.
            style.GfdTZA9gU(1, ColorType.Theme, 4, -0.249977111117893);
            style.GfdTZA9gU(2, ColorType.Theme, 4, -0.249977111117893);
            style = new Style(worksheets);
            styles[9] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 0, 0d);
            // As in CreateMonochromeTableStyle, slot 9 adds one keyed call with slot number 5 at
            // index 0 and value 0.
            style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(0xb0bf2), ColorType.Theme, 0, 0d);
            style = new Style(worksheets);
            styles[10] = style;
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 4, -0.249977111117893);
            style.GfdTZA9gU(2, ColorType.Theme, 4, -0.249977111117893);
            style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(0xb0c02), ColorType.Theme, 0, 0d);
            style = new Style(worksheets);
            styles[11] = style;
            // Slot 11 repeats slot 4's slot 0 colour and adds a zero-valued solid fill at index 4
            // plus a keyed call with slot number 8.
            style.GfdTZA9gU(0, ColorType.Theme, 4, 0.7999816888943144);
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 4, 0d);
            style.GfdTZA9gU(2, ColorType.Theme, 4, 0d);
            style.mwjY4uMHN(8, Resources2.FeatureFlags.IUuZohKNx(0xb0c12), ColorType.Theme, 0, 0d);
            TableStyle tableStyle = new TableStyle(worksheets.TableStyles, Resources2.FeatureFlags.IUuZohKNx(0xb0c1e));
            // Bindings match CreateMonochromeTableStyle exactly, from styles[11] on WholeTable
            // down to styles[0] on PageFieldLabels.
            tableStyle.t8kuVhJqd(TableStyleElementType.WholeTable, 1, styles[11]);
            tableStyle.t8kuVhJqd(TableStyleElementType.HeaderRow, 1, styles[10]);
            tableStyle.t8kuVhJqd(TableStyleElementType.GrandTotalRow, 1, styles[9]);
            tableStyle.t8kuVhJqd(TableStyleElementType.FirstColumn, 1, styles[8]);
            tableStyle.t8kuVhJqd(TableStyleElementType.SecondRowStripe, 1, styles[7]);
            tableStyle.t8kuVhJqd(TableStyleElementType.SecondColumnStripe, 1, styles[6]);
            tableStyle.t8kuVhJqd(TableStyleElementType.FirstHeaderCell, 1, styles[5]);
            tableStyle.t8kuVhJqd(TableStyleElementType.FirstSubtotalRow, 1, styles[4]);
            tableStyle.t8kuVhJqd(TableStyleElementType.SecondSubtotalRow, 1, styles[3]);
            tableStyle.t8kuVhJqd(TableStyleElementType.FirstRowSubheading, 1, styles[2]);
            tableStyle.t8kuVhJqd(TableStyleElementType.SecondRowSubheading, 1, styles[1]);
            tableStyle.t8kuVhJqd(TableStyleElementType.PageFieldLabels, 1, styles[0]);
            return tableStyle;
        }
    }
}
