/*
 * Builds table styles for five theme colour variants, each from seven Aspose.Cells Style objects
 * held in a local array. Each method first checks Resources2.FeatureFlags.iew with its own number,
 * fills styles[0] through styles[4] inside that guarded block, then keeps configuring the last of
 * those after the block and adds styles[5] and styles[6]. One local variable, style, carries the
 * object under construction across the block boundary, so the order of statements decides which
 * array slot each setting lands on. Finally a TableStyle named from a resource key is created on
 * the collection's TableStyles, and each slot is attached to one table element in descending index
 * order.
 */
namespace App.TableStyles
{
    internal partial class TableStyleFactory
    {
        /// <summary>
        /// Uses theme index 5 for every accent-coloured call. The other methods here repeat these
        /// steps with another index, flag number and set of resource keys, so a layout change made
        /// here has to be made in each of them to keep the variants alike. worksheetCollection is
        /// passed to every Style constructor and its TableStyles property is read at the end, so it
        /// must not be null.
        /// </summary>
        internal static Aspose.Cells.Tables.TableStyle CreateAccent1TableStyle4(Aspose.Cells.WorksheetCollection worksheetCollection)
        {
            // Declared outside the guarded block because the statements after the block keep
            // working on the style and array created inside it.
            Aspose.Cells.Style style = null;
            Aspose.Cells.Style[] styles = null;
            // The seven-slot array and the first five styles are created only when iew returns
            // false for 25656; each method passes its own number, rising by four per method:
            // 25660, 25664, 25668 and 25672.
            if (!Resources2.FeatureFlags.iew(25656))
            {
                // Seven slots, indices 0 to 6, each attached to exactly one table element at the
                // end of the method.
                styles = new Aspose.Cells.Style[7];
                style = new Aspose.Cells.Style(worksheetCollection);
                // Slots 0 and 1 receive identical settings: a solid pattern, then GfdTZA9gU with
                // first arguments 1 and 2, theme index 5 and the fraction 0.5999938962981048. Slot
                // 0 ends up on FirstColumnStripe and slot 1 on FirstRowStripe.
                styles[0] = style;
                style.Pattern = Aspose.Cells.BackgroundType.Solid;
                // The two calls differ only in their first argument. This pairing of 1 and 2, with
                // matching theme index and fraction, recurs for every solid-filled style in the
                // file.
                style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 5, 0.5999938962981048);
                style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 5, 0.5999938962981048);
                style = new Aspose.Cells.Style(worksheetCollection);
                styles[1] = style;
                style.Pattern = Aspose.Cells.BackgroundType.Solid;
                style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 5, 0.5999938962981048);
                style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 5, 0.5999938962981048);
                // Slots 2 and 3 are identical to each other: bold font, GfdTZA9gU with first
                // argument 0 on theme index 0, then the 1/2 pair on theme index 5 with fraction
                // 0.0 instead of the stripe fraction. Slot 2 goes to LastColumn and slot 3 to
                // FirstColumn.
                style = new Aspose.Cells.Style(worksheetCollection);
                styles[2] = style;
                style.Font.IsBold = true;
                style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 0, 0.0);
                style.Pattern = Aspose.Cells.BackgroundType.Solid;
                style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 5, 0.0);
                style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 5, 0.0);
                style = new Aspose.Cells.Style(worksheetCollection);
                styles[3] = style;
                style.Font.IsBold = true;
                style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 0, 0.0);
                style.Pattern = Aspose.Cells.BackgroundType.Solid;
                style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 5, 0.0);
                style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 5, 0.0);
                // Slot 4 is only partly configured inside the block. Its bold font and first
                // GfdTZA9gU call happen here, and the rest of its settings follow after the
                // closing brace.
                style = new Aspose.Cells.Style(worksheetCollection);
                styles[4] = style;
                style.Font.IsBold = true;
                style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 0, 0.0);
            }
            // At this point style still refers to the object stored in styles[4]. These three
            // calls and the mwjY4uMHN call complete the TotalRow style, giving it the same
            // settings as slots 2 and 3 plus one mwjY4uMHN setting.
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 5, 0.0);
            style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 5, 0.0);
            // mwjY4uMHN is called with first argument 5, a value looked up from IUuZohKNx by key,
            // theme index 0 and fraction 0.0. Among the seven slots, slot 4 is the only one that
            // gets it with 5; slot 5 gets it with 0, and slot 6 gets it with 8 and 7.
            style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(741266), Aspose.Cells.ColorType.Theme, 0, 0.0);
            // Slot 5, attached to HeaderRow, matches slot 4 except that its mwjY4uMHN call uses
            // first argument 0 and a different resource key.
            style = new Aspose.Cells.Style(worksheetCollection);
            styles[5] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 0, 0.0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 5, 0.0);
            style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 5, 0.0);
            style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(741280), Aspose.Cells.ColorType.Theme, 0, 0.0);
            // Slot 6 becomes the WholeTable style. It is the only slot here without bold, its
            // GfdTZA9gU call with first argument 0 uses theme index 1 rather than 0, and its 1/2
            // pair uses the fraction 0.7999816888943144, which differs from both the stripe and
            // the bold slots.
            style = new Aspose.Cells.Style(worksheetCollection);
            styles[6] = style;
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 5, 0.7999816888943144);
            style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 5, 0.7999816888943144);
            // Two mwjY4uMHN calls with first arguments 8 and 7, each with its own resource key.
            // Every key passed to IUuZohKNx in this method is distinct, and the next method's keys
            // all lie above the highest one used here.
            style.mwjY4uMHN(8, Resources2.FeatureFlags.IUuZohKNx(741294), Aspose.Cells.ColorType.Theme, 0, 0.0);
            style.mwjY4uMHN(7, Resources2.FeatureFlags.IUuZohKNx(741306), Aspose.Cells.ColorType.Theme, 0, 0.0);
            // The table style is created on worksheetCollection.TableStyles, with its name fetched
            // from IUuZohKNx under a key that each method chooses differently.
            Aspose.Cells.Tables.TableStyle tableStyle = new Aspose.Cells.Tables.TableStyle(worksheetCollection.TableStyles, Resources2.FeatureFlags.IUuZohKNx(741318));
            // Elements are attached from slot 6 down to slot 0. Each call passes an element type,
            // the constant 1 and one array slot, so every Style built above goes to exactly one
            // element and none is shared.
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.WholeTable, 1, styles[6]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.HeaderRow, 1, styles[5]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.TotalRow, 1, styles[4]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstColumn, 1, styles[3]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.LastColumn, 1, styles[2]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstRowStripe, 1, styles[1]);
            // Slots 0 and 1 carry the same settings, so swapping which of them goes to
            // FirstColumnStripe and which to FirstRowStripe would leave each element's settings
            // unchanged.
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstColumnStripe, 1, styles[0]);
            // The caller receives the configured style; the method keeps no reference to it or to
            // the array.
            return tableStyle;
        }

        /// <summary>
        /// Same layout as CreateAccent1TableStyle4 with theme colour index 6 and its own resource
        /// keys.
        /// </summary>
        internal static Aspose.Cells.Tables.TableStyle CreateAccent2TableStyle4(Aspose.Cells.WorksheetCollection worksheetCollection)
        {
            Aspose.Cells.Style style = null;
            Aspose.Cells.Style[] styles = null;
            // Guard number 25660. As in the first method, the array and slots 0 to 4 are created
            // only inside this block.
            if (!Resources2.FeatureFlags.iew(25660))
            {
                styles = new Aspose.Cells.Style[7];
                style = new Aspose.Cells.Style(worksheetCollection);
                styles[0] = style;
                style.Pattern = Aspose.Cells.BackgroundType.Solid;
                // Every accent-coloured GfdTZA9gU call in this method uses theme index 6. The bold
                // slots still use index 0 for first argument 0, and the whole-table slot uses
                // index 1, so only the accent index changes between methods.
                style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 6, 0.5999938962981048);
                style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 6, 0.5999938962981048);
                style = new Aspose.Cells.Style(worksheetCollection);
                styles[1] = style;
                style.Pattern = Aspose.Cells.BackgroundType.Solid;
                style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 6, 0.5999938962981048);
                style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 6, 0.5999938962981048);
                style = new Aspose.Cells.Style(worksheetCollection);
                styles[2] = style;
                style.Font.IsBold = true;
                style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 0, 0.0);
                style.Pattern = Aspose.Cells.BackgroundType.Solid;
                style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 6, 0.0);
                style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 6, 0.0);
                style = new Aspose.Cells.Style(worksheetCollection);
                styles[3] = style;
                style.Font.IsBold = true;
                style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 0, 0.0);
                style.Pattern = Aspose.Cells.BackgroundType.Solid;
                style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 6, 0.0);
                style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 6, 0.0);
                style = new Aspose.Cells.Style(worksheetCollection);
                styles[4] = style;
                style.Font.IsBold = true;
                style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 0, 0.0);
            }
            // style still holds styles[4] here; these lines finish the TotalRow style that was
            // begun inside the guarded block.
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 6, 0.0);
            style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 6, 0.0);
            // This key, 741358, and the three that follow belong to this method's run, which
            // starts above the first method's name key of 741318.
            style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(741358), Aspose.Cells.ColorType.Theme, 0, 0.0);
            style = new Aspose.Cells.Style(worksheetCollection);
            styles[5] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 0, 0.0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 6, 0.0);
            style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 6, 0.0);
            style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(741372), Aspose.Cells.ColorType.Theme, 0, 0.0);
            style = new Aspose.Cells.Style(worksheetCollection);
            styles[6] = style;
            // As in every method, the whole-table slot is the one place where first argument 0
            // uses theme index 1.
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 6, 0.7999816888943144);
            style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 6, 0.7999816888943144);
            style.mwjY4uMHN(8, Resources2.FeatureFlags.IUuZohKNx(741386), Aspose.Cells.ColorType.Theme, 0, 0.0);
            style.mwjY4uMHN(7, Resources2.FeatureFlags.IUuZohKNx(741398), Aspose.Cells.ColorType.Theme, 0, 0.0);
            // The name key here is 741410, distinct from the keys used for the mwjY4uMHN calls
            // above it.
            Aspose.Cells.Tables.TableStyle tableStyle = new Aspose.Cells.Tables.TableStyle(worksheetCollection.TableStyles, Resources2.FeatureFlags.IUuZohKNx(741410));
            // Same element mapping as the first method: slot 6 goes to WholeTable, down to slot 0
            // on FirstColumnStripe.
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.WholeTable, 1, styles[6]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.HeaderRow, 1, styles[5]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.TotalRow, 1, styles[4]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstColumn, 1, styles[3]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.LastColumn, 1, styles[2]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstRowStripe, 1, styles[1]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstColumnStripe, 1, styles[0]);
            return tableStyle;
        }

        /// <summary>
        /// Same layout as CreateAccent1TableStyle4 with theme colour index 7 and its own resource
        /// keys.
        /// </summary>
        internal static Aspose.Cells.Tables.TableStyle CreateAccent3TableStyle4(Aspose.Cells.WorksheetCollection worksheetCollection)
        {
            Aspose.Cells.Style style = null;
            Aspose.Cells.Style[] styles = null;
            // Guard number 25664; the array and slots 0 to 4 are created inside this block.
            if (!Resources2.FeatureFlags.iew(25664))
            {
                styles = new Aspose.Cells.Style[7];
                style = new Aspose.Cells.Style(worksheetCollection);
                styles[0] = style;
                style.Pattern = Aspose.Cells.BackgroundType.Solid;
                // Theme index 7 is used for both stripe slots, with the same fraction the other
                // methods use for their stripes.
                style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 7, 0.5999938962981048);
                style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 7, 0.5999938962981048);
                style = new Aspose.Cells.Style(worksheetCollection);
                styles[1] = style;
                style.Pattern = Aspose.Cells.BackgroundType.Solid;
                style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 7, 0.5999938962981048);
                style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 7, 0.5999938962981048);
                style = new Aspose.Cells.Style(worksheetCollection);
                styles[2] = style;
                style.Font.IsBold = true;
                style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 0, 0.0);
                style.Pattern = Aspose.Cells.BackgroundType.Solid;
                style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 7, 0.0);
                style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 7, 0.0);
                style = new Aspose.Cells.Style(worksheetCollection);
                styles[3] = style;
                style.Font.IsBold = true;
                style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 0, 0.0);
                style.Pattern = Aspose.Cells.BackgroundType.Solid;
                style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 7, 0.0);
                style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 7, 0.0);
                style = new Aspose.Cells.Style(worksheetCollection);
                styles[4] = style;
                style.Font.IsBold = true;
                style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 0, 0.0);
            }
            // Completes slot 4, the TotalRow style, with the theme-7 fill and the mwjY4uMHN
            // setting keyed 741450.
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 7, 0.0);
            style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 7, 0.0);
            style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(741450), Aspose.Cells.ColorType.Theme, 0, 0.0);
            style = new Aspose.Cells.Style(worksheetCollection);
            styles[5] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 0, 0.0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 7, 0.0);
            style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 7, 0.0);
            style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(741464), Aspose.Cells.ColorType.Theme, 0, 0.0);
            style = new Aspose.Cells.Style(worksheetCollection);
            styles[6] = style;
            // In the whole-table slot, first argument 0 uses theme index 1, and the 1/2 pair below
            // uses theme index 7 with fraction 0.7999816888943144.
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 7, 0.7999816888943144);
            style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 7, 0.7999816888943144);
            style.mwjY4uMHN(8, Resources2.FeatureFlags.IUuZohKNx(741478), Aspose.Cells.ColorType.Theme, 0, 0.0);
            style.mwjY4uMHN(7, Resources2.FeatureFlags.IUuZohKNx(741490), Aspose.Cells.ColorType.Theme, 0, 0.0);
            // The name is looked up with key 741502. It is the last key in this method's run, and
            // the next method starts above it at 741542.
            Aspose.Cells.Tables.TableStyle tableStyle = new Aspose.Cells.Tables.TableStyle(worksheetCollection.TableStyles, Resources2.FeatureFlags.IUuZohKNx(741502));
            // Each of the seven slots goes to one element, in the same order as in the other
            // methods.
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.WholeTable, 1, styles[6]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.HeaderRow, 1, styles[5]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.TotalRow, 1, styles[4]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstColumn, 1, styles[3]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.LastColumn, 1, styles[2]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstRowStripe, 1, styles[1]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstColumnStripe, 1, styles[0]);
            return tableStyle;
        }

        /// <summary>
        /// Same layout as CreateAccent1TableStyle4 with theme colour index 8 and its own resource
        /// keys.
        /// </summary>
        internal static Aspose.Cells.Tables.TableStyle CreateAccent4TableStyle3(Aspose.Cells.WorksheetCollection worksheetCollection)
        {
            Aspose.Cells.Style style = null;
            Aspose.Cells.Style[] styles = null;
            // Guard number 25668. The method name ends in 3 rather than 4 as in the first three,
            // but its body follows the same seven-slot layout with theme index 8.
            if (!Resources2.FeatureFlags.iew(25668))
            {
                styles = new Aspose.Cells.Style[7];
                style = new Aspose.Cells.Style(worksheetCollection);
                styles[0] = style;
                style.Pattern = Aspose.Cells.BackgroundType.Solid;
                // Stripe slots 0 and 1 use theme index 8 with the stripe fraction; they are later
                // attached to FirstColumnStripe and FirstRowStripe.
                style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 8, 0.5999938962981048);
                style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 8, 0.5999938962981048);
                style = new Aspose.Cells.Style(worksheetCollection);
                styles[1] = style;
                style.Pattern = Aspose.Cells.BackgroundType.Solid;
                style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 8, 0.5999938962981048);
                style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 8, 0.5999938962981048);
                style = new Aspose.Cells.Style(worksheetCollection);
                styles[2] = style;
                style.Font.IsBold = true;
                style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 0, 0.0);
                style.Pattern = Aspose.Cells.BackgroundType.Solid;
                style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 8, 0.0);
                style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 8, 0.0);
                style = new Aspose.Cells.Style(worksheetCollection);
                styles[3] = style;
                style.Font.IsBold = true;
                style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 0, 0.0);
                style.Pattern = Aspose.Cells.BackgroundType.Solid;
                style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 8, 0.0);
                style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 8, 0.0);
                style = new Aspose.Cells.Style(worksheetCollection);
                styles[4] = style;
                style.Font.IsBold = true;
                style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 0, 0.0);
            }
            // style still refers to styles[4], so these settings and the mwjY4uMHN call keyed
            // 741542 belong to the TotalRow style.
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 8, 0.0);
            style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 8, 0.0);
            style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(741542), Aspose.Cells.ColorType.Theme, 0, 0.0);
            style = new Aspose.Cells.Style(worksheetCollection);
            styles[5] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 0, 0.0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 8, 0.0);
            style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 8, 0.0);
            // The header slot's mwjY4uMHN call uses first argument 0 and key 741556.
            style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(741556), Aspose.Cells.ColorType.Theme, 0, 0.0);
            style = new Aspose.Cells.Style(worksheetCollection);
            styles[6] = style;
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 8, 0.7999816888943144);
            style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 8, 0.7999816888943144);
            style.mwjY4uMHN(8, Resources2.FeatureFlags.IUuZohKNx(741570), Aspose.Cells.ColorType.Theme, 0, 0.0);
            style.mwjY4uMHN(7, Resources2.FeatureFlags.IUuZohKNx(741582), Aspose.Cells.ColorType.Theme, 0, 0.0);
            // The name key is 741594, and no other method in this class uses it.
            Aspose.Cells.Tables.TableStyle tableStyle = new Aspose.Cells.Tables.TableStyle(worksheetCollection.TableStyles, Resources2.FeatureFlags.IUuZohKNx(741594));
            // Slots are attached from 6 down to 0, matching the other methods element for element.
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.WholeTable, 1, styles[6]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.HeaderRow, 1, styles[5]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.TotalRow, 1, styles[4]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstColumn, 1, styles[3]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.LastColumn, 1, styles[2]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstRowStripe, 1, styles[1]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstColumnStripe, 1, styles[0]);
            return tableStyle;
        }

        /// <summary>
        /// Same layout as CreateAccent1TableStyle4 with theme colour index 9 and its own resource
        /// keys.
        /// </summary>
        internal static Aspose.Cells.Tables.TableStyle CreateAccent5TableStyle(Aspose.Cells.WorksheetCollection worksheetCollection)
        {
            Aspose.Cells.Style style = null;
            Aspose.Cells.Style[] styles = null;
            // Guard number 25672; theme index 9 is used for every accent-coloured call below.
            if (!Resources2.FeatureFlags.iew(25672))
            {
                styles = new Aspose.Cells.Style[7];
                style = new Aspose.Cells.Style(worksheetCollection);
                styles[0] = style;
                style.Pattern = Aspose.Cells.BackgroundType.Solid;
                // Slots 0 and 1 again receive identical stripe settings, here on theme index 9.
                style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 9, 0.5999938962981048);
                style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 9, 0.5999938962981048);
                style = new Aspose.Cells.Style(worksheetCollection);
                styles[1] = style;
                style.Pattern = Aspose.Cells.BackgroundType.Solid;
                style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 9, 0.5999938962981048);
                style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 9, 0.5999938962981048);
                style = new Aspose.Cells.Style(worksheetCollection);
                styles[2] = style;
                style.Font.IsBold = true;
                style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 0, 0.0);
                style.Pattern = Aspose.Cells.BackgroundType.Solid;
                style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 9, 0.0);
                style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 9, 0.0);
                style = new Aspose.Cells.Style(worksheetCollection);
                styles[3] = style;
                style.Font.IsBold = true;
                style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 0, 0.0);
                style.Pattern = Aspose.Cells.BackgroundType.Solid;
                style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 9, 0.0);
                style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 9, 0.0);
                style = new Aspose.Cells.Style(worksheetCollection);
                styles[4] = style;
                style.Font.IsBold = true;
                style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 0, 0.0);
            }
            // Finishes slot 4, begun inside the block, with the theme-9 fill and the mwjY4uMHN
            // setting keyed 741634.
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 9, 0.0);
            style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 9, 0.0);
            style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(741634), Aspose.Cells.ColorType.Theme, 0, 0.0);
            style = new Aspose.Cells.Style(worksheetCollection);
            styles[5] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 0, 0.0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 9, 0.0);
            style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 9, 0.0);
            style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(741648), Aspose.Cells.ColorType.Theme, 0, 0.0);
            style = new Aspose.Cells.Style(worksheetCollection);
            styles[6] = style;
            // The whole-table slot keeps theme index 1 for first argument 0 and uses theme index 9
            // for the 1/2 pair.
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 9, 0.7999816888943144);
            style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 9, 0.7999816888943144);
            style.mwjY4uMHN(8, Resources2.FeatureFlags.IUuZohKNx(741662), Aspose.Cells.ColorType.Theme, 0, 0.0);
            style.mwjY4uMHN(7, Resources2.FeatureFlags.IUuZohKNx(741674), Aspose.Cells.ColorType.Theme, 0, 0.0);
            // The name key is 741686, the last key this class looks up.
            Aspose.Cells.Tables.TableStyle tableStyle = new Aspose.Cells.Tables.TableStyle(worksheetCollection.TableStyles, Resources2.FeatureFlags.IUuZohKNx(741686));
            // Slot 6 goes to WholeTable and slot 5 to HeaderRow, as in every method here.
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.WholeTable, 1, styles[6]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.HeaderRow, 1, styles[5]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.TotalRow, 1, styles[4]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstColumn, 1, styles[3]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.LastColumn, 1, styles[2]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstRowStripe, 1, styles[1]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstColumnStripe, 1, styles[0]);
            // Returns the fully assembled style; all seven slots are attached before this point.
            return tableStyle;
        }
    }
}
