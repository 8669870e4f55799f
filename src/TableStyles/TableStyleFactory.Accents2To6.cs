/*
 * Builds five table styles with one fixed layout. Each method creates twelve Style objects against
 * the given WorksheetCollection and configures them one by one in a local array. It then creates a
 * TableStyle on worksheets.TableStyles and binds each array entry to one TableStyleElementType
 * through t8kuVhJqd. The methods differ only in the theme index used for coloured settings (5 in
 * the first method, rising by one to 9 in the last) and in the integers passed to
 * FeatureFlags.IUuZohKNx; theme index 0 is the same in all of them. They share no state, so they
 * can be called in any order, and each call returns new objects.
 */
using Aspose.Cells;
using Aspose.Cells.Tables;
using Resources2;

namespace TableStyles
{
    internal partial class TableStyleFactory
    {
        /// <summary>
        /// Returns a TableStyle whose coloured settings all use theme index 5. The twelve styles
        /// are built first and bound to elements only at the end, so every Style is fully
        /// configured before t8kuVhJqd sees it.
        /// </summary>
        internal static TableStyle CreateAccent2TableStyle2(WorksheetCollection worksheets)
        {
            Style style = null;
            // Twelve slots, indexed 0 to 11. The index has no meaning of its own: the block of
            // t8kuVhJqd calls at the end decides which table element each slot serves, so
            // renumbering a slot means changing that block too.
            Style[] styleArray = new Style[12];
            // The Style is stored in the array before it is configured. This works because the
            // array keeps the reference, so the calls that follow still change the stored object.
            // Any new setting for a slot must go above the next "style = new Style" line, because
            // after that line the variable points at the next slot's object.
            style = new Style(worksheets);
            styleArray[0] = style;
            // Pattern is set to Solid in every style that then calls GfdTZA9gU with first argument
            // 1 or 2. Styles that only use first argument 0 leave Pattern alone.
            style.Pattern = BackgroundType.Solid;
            // GfdTZA9gU takes a slot number (0, 1 or 2 in this file), ColorType.Theme, a theme
            // index and a double. Slots 1 and 2 always receive the same pair of values within one
            // style. Here both get theme 5 with the negative value that slots 0, 8 and 10 share.
            style.GfdTZA9gU(1, ColorType.Theme, 5, -0.249977111117893);
            style.GfdTZA9gU(2, ColorType.Theme, 5, -0.249977111117893);
            // Slots 1, 2, 3 and 5 are configured identically: bold font plus GfdTZA9gU slot 0 with
            // theme index 0 and 0.0. Only the element each is bound to at the end tells them
            // apart.
            style = new Style(worksheets);
            styleArray[1] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 0, 0.0);
            style = new Style(worksheets);
            styleArray[2] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 0, 0.0);
            style = new Style(worksheets);
            styleArray[3] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 0, 0.0);
            // Slot 4 has no pattern and no bold font. It only calls GfdTZA9gU on slot 0 with theme
            // 5 and the same positive value that slot 11 uses on its slot 0.
            style = new Style(worksheets);
            styleArray[4] = style;
            style.GfdTZA9gU(0, ColorType.Theme, 5, 0.7999816888943144);
            style = new Style(worksheets);
            styleArray[5] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 0, 0.0);
            // Slots 6 and 7 are identical, using theme 5 with the second positive value on both
            // GfdTZA9gU slots 1 and 2. They end up bound to the two stripe elements.
            style = new Style(worksheets);
            styleArray[6] = style;
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 5, 0.3999755851924192);
            style.GfdTZA9gU(2, ColorType.Theme, 5, 0.3999755851924192);
            style = new Style(worksheets);
            styleArray[7] = style;
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 5, 0.3999755851924192);
            style.GfdTZA9gU(2, ColorType.Theme, 5, 0.3999755851924192);
            // Slot 8 repeats slot 0's settings exactly: Solid pattern with theme 5 and the
            // negative value.
            style = new Style(worksheets);
            styleArray[8] = style;
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 5, -0.249977111117893);
            style.GfdTZA9gU(2, ColorType.Theme, 5, -0.249977111117893);
            // Slot 9 is the bold, theme-0 setup of slots 1 to 3, plus one mwjY4uMHN call. That
            // call takes first argument 5, a FeatureFlags.IUuZohKNx lookup, and then
            // ColorType.Theme, 0 and 0.0.
            style = new Style(worksheets);
            styleArray[9] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 0, 0.0);
            // The integer passed to FeatureFlags.IUuZohKNx is different at every call site in this
            // file. A block copied into a new method keeps the source block's integer unless it is
            // changed by hand.
            style.mwjY4uMHN(5, FeatureFlags.IUuZohKNx(724034), ColorType.Theme, 0, 0.0);
            // Slot 10 is slot 0's fill plus an mwjY4uMHN call whose first argument is 0. The first
            // arguments across slots 9, 10 and 11 are 5, 0 and 8.
            style = new Style(worksheets);
            styleArray[10] = style;
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 5, -0.249977111117893);
            style.GfdTZA9gU(2, ColorType.Theme, 5, -0.249977111117893);
            style.mwjY4uMHN(0, FeatureFlags.IUuZohKNx(724050), ColorType.Theme, 0, 0.0);
            // Slot 11 carries the most settings. GfdTZA9gU is called on all three slots with theme
            // 5: slot 0 gets the positive value also used by slot 4, and slots 1 and 2 get 0.0.
            // Then mwjY4uMHN is called with first argument 8.
            style = new Style(worksheets);
            styleArray[11] = style;
            style.GfdTZA9gU(0, ColorType.Theme, 5, 0.7999816888943144);
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 5, 0.0);
            style.GfdTZA9gU(2, ColorType.Theme, 5, 0.0);
            style.mwjY4uMHN(8, FeatureFlags.IUuZohKNx(724066), ColorType.Theme, 0, 0.0);
            // The TableStyle is created on worksheets.TableStyles, so a null worksheets argument
            // fails here at the latest. The name argument comes from its own
            // FeatureFlags.IUuZohKNx integer, which differs from the three used for this method's
            // mwjY4uMHN calls.
            TableStyle style2 = new TableStyle(worksheets.TableStyles, FeatureFlags.IUuZohKNx(724078));
            // Slots are bound in reverse index order, from 11 for WholeTable down to 0 for
            // PageFieldLabels. Every call passes 1 as the second argument.
            style2.t8kuVhJqd(TableStyleElementType.WholeTable, 1, styleArray[11]);
            style2.t8kuVhJqd(TableStyleElementType.HeaderRow, 1, styleArray[10]);
            style2.t8kuVhJqd(TableStyleElementType.GrandTotalRow, 1, styleArray[9]);
            style2.t8kuVhJqd(TableStyleElementType.FirstColumn, 1, styleArray[8]);
            style2.t8kuVhJqd(TableStyleElementType.SecondRowStripe, 1, styleArray[7]);
            // Both stripe elements receive the identical slots 7 and 6. Giving the two stripes
            // different looks therefore means changing one of those two slots, not the binding.
            style2.t8kuVhJqd(TableStyleElementType.SecondColumnStripe, 1, styleArray[6]);
            style2.t8kuVhJqd(TableStyleElementType.FirstHeaderCell, 1, styleArray[5]);
            style2.t8kuVhJqd(TableStyleElementType.FirstSubtotalRow, 1, styleArray[4]);
            style2.t8kuVhJqd(TableStyleElementType.SecondSubtotalRow, 1, styleArray[3]);
            style2.t8kuVhJqd(TableStyleElementType.FirstRowSubheading, 1, styleArray[2]);
            style2.t8kuVhJqd(TableStyleElementType.SecondRowSubheading, 1, styleArray[1]);
            // PageFieldLabels gets slot 0, which has the same settings as slot 8, the one bound to
            // FirstColumn.
            style2.t8kuVhJqd(TableStyleElementType.PageFieldLabels, 1, styleArray[0]);
            // Returns the configured TableStyle. Its Style objects were created inside this call
            // and are not shared with any other method here.
            return style2;
        }
        /// <summary>
        /// Same layout as CreateAccent2TableStyle2, but every coloured setting uses theme index 6,
        /// and the FeatureFlags.IUuZohKNx integers run from 724114 to 724158.
        /// </summary>
        internal static TableStyle CreateAccent3TableStyle2(WorksheetCollection worksheets)
        {
            Style style = null;
            Style[] styleArray = new Style[12];
            style = new Style(worksheets);
            styleArray[0] = style;
            style.Pattern = BackgroundType.Solid;
            // Theme index 6 replaces 5 here and in every other non-zero theme argument of this
            // method; the zero-index bold slots are unchanged.
            style.GfdTZA9gU(1, ColorType.Theme, 6, -0.249977111117893);
            style.GfdTZA9gU(2, ColorType.Theme, 6, -0.249977111117893);
            style = new Style(worksheets);
            styleArray[1] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 0, 0.0);
            style = new Style(worksheets);
            styleArray[2] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 0, 0.0);
            style = new Style(worksheets);
            styleArray[3] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 0, 0.0);
            style = new Style(worksheets);
            styleArray[4] = style;
            style.GfdTZA9gU(0, ColorType.Theme, 6, 0.7999816888943144);
            style = new Style(worksheets);
            styleArray[5] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 0, 0.0);
            style = new Style(worksheets);
            styleArray[6] = style;
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 6, 0.3999755851924192);
            style.GfdTZA9gU(2, ColorType.Theme, 6, 0.3999755851924192);
            style = new Style(worksheets);
            styleArray[7] = style;
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 6, 0.3999755851924192);
            style.GfdTZA9gU(2, ColorType.Theme, 6, 0.3999755851924192);
            style = new Style(worksheets);
            styleArray[8] = style;
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 6, -0.249977111117893);
            style.GfdTZA9gU(2, ColorType.Theme, 6, -0.249977111117893);
            style = new Style(worksheets);
            styleArray[9] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 0, 0.0);
            // The mwjY4uMHN first arguments stay 5, 0 and 8 for slots 9, 10 and 11; only the
            // lookup integers differ from the previous method.
            style.mwjY4uMHN(5, FeatureFlags.IUuZohKNx(724114), ColorType.Theme, 0, 0.0);
            style = new Style(worksheets);
            styleArray[10] = style;
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 6, -0.249977111117893);
            style.GfdTZA9gU(2, ColorType.Theme, 6, -0.249977111117893);
            style.mwjY4uMHN(0, FeatureFlags.IUuZohKNx(724130), ColorType.Theme, 0, 0.0);
            style = new Style(worksheets);
            styleArray[11] = style;
            style.GfdTZA9gU(0, ColorType.Theme, 6, 0.7999816888943144);
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 6, 0.0);
            style.GfdTZA9gU(2, ColorType.Theme, 6, 0.0);
            style.mwjY4uMHN(8, FeatureFlags.IUuZohKNx(724146), ColorType.Theme, 0, 0.0);
            // Creates the named TableStyle from this method's own integer. The binding block below
            // is the same reverse mapping used in every method of this file.
            TableStyle style2 = new TableStyle(worksheets.TableStyles, FeatureFlags.IUuZohKNx(724158));
            style2.t8kuVhJqd(TableStyleElementType.WholeTable, 1, styleArray[11]);
            style2.t8kuVhJqd(TableStyleElementType.HeaderRow, 1, styleArray[10]);
            style2.t8kuVhJqd(TableStyleElementType.GrandTotalRow, 1, styleArray[9]);
            style2.t8kuVhJqd(TableStyleElementType.FirstColumn, 1, styleArray[8]);
            style2.t8kuVhJqd(TableStyleElementType.SecondRowStripe, 1, styleArray[7]);
            style2.t8kuVhJqd(TableStyleElementType.SecondColumnStripe, 1, styleArray[6]);
            style2.t8kuVhJqd(TableStyleElementType.FirstHeaderCell, 1, styleArray[5]);
            style2.t8kuVhJqd(TableStyleElementType.FirstSubtotalRow, 1, styleArray[4]);
            style2.t8kuVhJqd(TableStyleElementType.SecondSubtotalRow, 1, styleArray[3]);
            style2.t8kuVhJqd(TableStyleElementType.FirstRowSubheading, 1, styleArray[2]);
            style2.t8kuVhJqd(TableStyleElementType.SecondRowSubheading, 1, styleArray[1]);
            style2.t8kuVhJqd(TableStyleElementType.PageFieldLabels, 1, styleArray[0]);
            return style2;
        }
        /// <summary>
        /// Same layout again with theme index 7 for every coloured setting, and
        /// FeatureFlags.IUuZohKNx integers from 724194 to 724238.
        /// </summary>
        internal static TableStyle CreateAccent4TableStyle2(WorksheetCollection worksheets)
        {
            Style style = null;
            Style[] styleArray = new Style[12];
            style = new Style(worksheets);
            styleArray[0] = style;
            style.Pattern = BackgroundType.Solid;
            // Slot 0 keeps the Solid pattern and the negative value, now on theme 7. The same pair
            // is repeated in slots 8 and 10.
            style.GfdTZA9gU(1, ColorType.Theme, 7, -0.249977111117893);
            style.GfdTZA9gU(2, ColorType.Theme, 7, -0.249977111117893);
            style = new Style(worksheets);
            styleArray[1] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 0, 0.0);
            style = new Style(worksheets);
            styleArray[2] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 0, 0.0);
            style = new Style(worksheets);
            styleArray[3] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 0, 0.0);
            style = new Style(worksheets);
            styleArray[4] = style;
            style.GfdTZA9gU(0, ColorType.Theme, 7, 0.7999816888943144);
            style = new Style(worksheets);
            styleArray[5] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 0, 0.0);
            style = new Style(worksheets);
            styleArray[6] = style;
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 7, 0.3999755851924192);
            style.GfdTZA9gU(2, ColorType.Theme, 7, 0.3999755851924192);
            style = new Style(worksheets);
            styleArray[7] = style;
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 7, 0.3999755851924192);
            style.GfdTZA9gU(2, ColorType.Theme, 7, 0.3999755851924192);
            style = new Style(worksheets);
            styleArray[8] = style;
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 7, -0.249977111117893);
            style.GfdTZA9gU(2, ColorType.Theme, 7, -0.249977111117893);
            style = new Style(worksheets);
            styleArray[9] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 0, 0.0);
            // First argument 5 with this method's own lookup integer; the trailing
            // ColorType.Theme, 0 and 0.0 are the same in all five methods.
            style.mwjY4uMHN(5, FeatureFlags.IUuZohKNx(724194), ColorType.Theme, 0, 0.0);
            style = new Style(worksheets);
            styleArray[10] = style;
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 7, -0.249977111117893);
            style.GfdTZA9gU(2, ColorType.Theme, 7, -0.249977111117893);
            style.mwjY4uMHN(0, FeatureFlags.IUuZohKNx(724210), ColorType.Theme, 0, 0.0);
            style = new Style(worksheets);
            styleArray[11] = style;
            style.GfdTZA9gU(0, ColorType.Theme, 7, 0.7999816888943144);
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 7, 0.0);
            style.GfdTZA9gU(2, ColorType.Theme, 7, 0.0);
            style.mwjY4uMHN(8, FeatureFlags.IUuZohKNx(724226), ColorType.Theme, 0, 0.0);
            // Built on worksheets.TableStyles like the others, so it needs a non-null collection.
            // The slot-to-element mapping that follows is unchanged.
            TableStyle style2 = new TableStyle(worksheets.TableStyles, FeatureFlags.IUuZohKNx(724238));
            style2.t8kuVhJqd(TableStyleElementType.WholeTable, 1, styleArray[11]);
            style2.t8kuVhJqd(TableStyleElementType.HeaderRow, 1, styleArray[10]);
            style2.t8kuVhJqd(TableStyleElementType.GrandTotalRow, 1, styleArray[9]);
            style2.t8kuVhJqd(TableStyleElementType.FirstColumn, 1, styleArray[8]);
            style2.t8kuVhJqd(TableStyleElementType.SecondRowStripe, 1, styleArray[7]);
            style2.t8kuVhJqd(TableStyleElementType.SecondColumnStripe, 1, styleArray[6]);
            style2.t8kuVhJqd(TableStyleElementType.FirstHeaderCell, 1, styleArray[5]);
            style2.t8kuVhJqd(TableStyleElementType.FirstSubtotalRow, 1, styleArray[4]);
            style2.t8kuVhJqd(TableStyleElementType.SecondSubtotalRow, 1, styleArray[3]);
            style2.t8kuVhJqd(TableStyleElementType.FirstRowSubheading, 1, styleArray[2]);
            style2.t8kuVhJqd(TableStyleElementType.SecondRowSubheading, 1, styleArray[1]);
            style2.t8kuVhJqd(TableStyleElementType.PageFieldLabels, 1, styleArray[0]);
            return style2;
        }
        /// <summary>
        /// Same layout with theme index 8 for every coloured setting, and FeatureFlags.IUuZohKNx
        /// integers from 724274 to 724318. Its structure matches the three methods above exactly,
        /// despite the different number at the end of its name.
        /// </summary>
        internal static TableStyle CreateAccent5TableStyle3(WorksheetCollection worksheets)
        {
            Style style = null;
            Style[] styleArray = new Style[12];
            style = new Style(worksheets);
            styleArray[0] = style;
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 8, -0.249977111117893);
            style.GfdTZA9gU(2, ColorType.Theme, 8, -0.249977111117893);
            style = new Style(worksheets);
            styleArray[1] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 0, 0.0);
            style = new Style(worksheets);
            styleArray[2] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 0, 0.0);
            style = new Style(worksheets);
            styleArray[3] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 0, 0.0);
            style = new Style(worksheets);
            styleArray[4] = style;
            // Slot 4 is again only a GfdTZA9gU slot-0 call, here on theme 8, with no pattern set.
            style.GfdTZA9gU(0, ColorType.Theme, 8, 0.7999816888943144);
            style = new Style(worksheets);
            styleArray[5] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 0, 0.0);
            style = new Style(worksheets);
            styleArray[6] = style;
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 8, 0.3999755851924192);
            style.GfdTZA9gU(2, ColorType.Theme, 8, 0.3999755851924192);
            style = new Style(worksheets);
            styleArray[7] = style;
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 8, 0.3999755851924192);
            style.GfdTZA9gU(2, ColorType.Theme, 8, 0.3999755851924192);
            style = new Style(worksheets);
            styleArray[8] = style;
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 8, -0.249977111117893);
            style.GfdTZA9gU(2, ColorType.Theme, 8, -0.249977111117893);
            style = new Style(worksheets);
            styleArray[9] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 0, 0.0);
            style.mwjY4uMHN(5, FeatureFlags.IUuZohKNx(724274), ColorType.Theme, 0, 0.0);
            style = new Style(worksheets);
            styleArray[10] = style;
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 8, -0.249977111117893);
            style.GfdTZA9gU(2, ColorType.Theme, 8, -0.249977111117893);
            style.mwjY4uMHN(0, FeatureFlags.IUuZohKNx(724290), ColorType.Theme, 0, 0.0);
            style = new Style(worksheets);
            styleArray[11] = style;
            style.GfdTZA9gU(0, ColorType.Theme, 8, 0.7999816888943144);
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 8, 0.0);
            style.GfdTZA9gU(2, ColorType.Theme, 8, 0.0);
            // Slot 11's mwjY4uMHN call keeps first argument 8. That is a fixed argument, unrelated
            // to this method's theme index, which also happens to be 8.
            style.mwjY4uMHN(8, FeatureFlags.IUuZohKNx(724306), ColorType.Theme, 0, 0.0);
            // This method's TableStyle integer. As in every method, it is the last and largest of
            // the method's lookup integers.
            TableStyle style2 = new TableStyle(worksheets.TableStyles, FeatureFlags.IUuZohKNx(724318));
            style2.t8kuVhJqd(TableStyleElementType.WholeTable, 1, styleArray[11]);
            style2.t8kuVhJqd(TableStyleElementType.HeaderRow, 1, styleArray[10]);
            style2.t8kuVhJqd(TableStyleElementType.GrandTotalRow, 1, styleArray[9]);
            style2.t8kuVhJqd(TableStyleElementType.FirstColumn, 1, styleArray[8]);
            style2.t8kuVhJqd(TableStyleElementType.SecondRowStripe, 1, styleArray[7]);
            style2.t8kuVhJqd(TableStyleElementType.SecondColumnStripe, 1, styleArray[6]);
            style2.t8kuVhJqd(TableStyleElementType.FirstHeaderCell, 1, styleArray[5]);
            style2.t8kuVhJqd(TableStyleElementType.FirstSubtotalRow, 1, styleArray[4]);
            style2.t8kuVhJqd(TableStyleElementType.SecondSubtotalRow, 1, styleArray[3]);
            style2.t8kuVhJqd(TableStyleElementType.FirstRowSubheading, 1, styleArray[2]);
            style2.t8kuVhJqd(TableStyleElementType.SecondRowSubheading, 1, styleArray[1]);
            style2.t8kuVhJqd(TableStyleElementType.PageFieldLabels, 1, styleArray[0]);
            return style2;
        }
        /// <summary>
        /// Same layout with theme index 9 for every coloured setting, and FeatureFlags.IUuZohKNx
        /// integers from 724354 to 724398.
        /// </summary>
        internal static TableStyle CreateAccent6TableStyle3(WorksheetCollection worksheets)
        {
            Style style = null;
            Style[] styleArray = new Style[12];
            style = new Style(worksheets);
            styleArray[0] = style;
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 9, -0.249977111117893);
            style.GfdTZA9gU(2, ColorType.Theme, 9, -0.249977111117893);
            style = new Style(worksheets);
            styleArray[1] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 0, 0.0);
            style = new Style(worksheets);
            styleArray[2] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 0, 0.0);
            style = new Style(worksheets);
            styleArray[3] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 0, 0.0);
            style = new Style(worksheets);
            styleArray[4] = style;
            style.GfdTZA9gU(0, ColorType.Theme, 9, 0.7999816888943144);
            style = new Style(worksheets);
            styleArray[5] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 0, 0.0);
            style = new Style(worksheets);
            styleArray[6] = style;
            style.Pattern = BackgroundType.Solid;
            // Slots 6 and 7 again share identical settings on theme 9, so both stripe elements
            // look the same.
            style.GfdTZA9gU(1, ColorType.Theme, 9, 0.3999755851924192);
            style.GfdTZA9gU(2, ColorType.Theme, 9, 0.3999755851924192);
            style = new Style(worksheets);
            styleArray[7] = style;
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 9, 0.3999755851924192);
            style.GfdTZA9gU(2, ColorType.Theme, 9, 0.3999755851924192);
            style = new Style(worksheets);
            styleArray[8] = style;
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 9, -0.249977111117893);
            style.GfdTZA9gU(2, ColorType.Theme, 9, -0.249977111117893);
            style = new Style(worksheets);
            styleArray[9] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 0, 0.0);
            style.mwjY4uMHN(5, FeatureFlags.IUuZohKNx(724354), ColorType.Theme, 0, 0.0);
            style = new Style(worksheets);
            styleArray[10] = style;
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 9, -0.249977111117893);
            style.GfdTZA9gU(2, ColorType.Theme, 9, -0.249977111117893);
            style.mwjY4uMHN(0, FeatureFlags.IUuZohKNx(724370), ColorType.Theme, 0, 0.0);
            style = new Style(worksheets);
            styleArray[11] = style;
            // GfdTZA9gU is called on slot 0 before Pattern is set, the same order as in every
            // other slot 11 in this file.
            style.GfdTZA9gU(0, ColorType.Theme, 9, 0.7999816888943144);
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 9, 0.0);
            style.GfdTZA9gU(2, ColorType.Theme, 9, 0.0);
            style.mwjY4uMHN(8, FeatureFlags.IUuZohKNx(724386), ColorType.Theme, 0, 0.0);
            // Creates the last TableStyle here. The twelve bindings below complete it before it is
            // returned.
            TableStyle style2 = new TableStyle(worksheets.TableStyles, FeatureFlags.IUuZohKNx(724398));
            style2.t8kuVhJqd(TableStyleElementType.WholeTable, 1, styleArray[11]);
            style2.t8kuVhJqd(TableStyleElementType.HeaderRow, 1, styleArray[10]);
            style2.t8kuVhJqd(TableStyleElementType.GrandTotalRow, 1, styleArray[9]);
            style2.t8kuVhJqd(TableStyleElementType.FirstColumn, 1, styleArray[8]);
            style2.t8kuVhJqd(TableStyleElementType.SecondRowStripe, 1, styleArray[7]);
            style2.t8kuVhJqd(TableStyleElementType.SecondColumnStripe, 1, styleArray[6]);
            style2.t8kuVhJqd(TableStyleElementType.FirstHeaderCell, 1, styleArray[5]);
            style2.t8kuVhJqd(TableStyleElementType.FirstSubtotalRow, 1, styleArray[4]);
            style2.t8kuVhJqd(TableStyleElementType.SecondSubtotalRow, 1, styleArray[3]);
            style2.t8kuVhJqd(TableStyleElementType.FirstRowSubheading, 1, styleArray[2]);
            style2.t8kuVhJqd(TableStyleElementType.SecondRowSubheading, 1, styleArray[1]);
            style2.t8kuVhJqd(TableStyleElementType.PageFieldLabels, 1, styleArray[0]);
            // Returns a new object on every call; calling the method twice builds two separate
            // TableStyle instances.
            return style2;
        }
    }
}
