/*
 * Builds four table styles for a worksheet collection, all by one recipe: fill a fixed-size array
 * with new Style objects bound to the collection, configure each through Font.IsBold, Pattern and
 * the GfdTZA9gU and mwjY4uMHN calls, then construct a TableStyle over sheets.TableStyles and hand
 * each Style to t8kuVhJqd with a TableStyleElementType. The methods share no state, and every
 * Style and TableStyle is created fresh on each call. BuildAccent5TableStyle3 and
 * BuildAccent6TableStyle3 differ only in theme index 8 versus 9 and in the FeatureFlags.IUuZohKNx
 * arguments. BuildAccent2TableStyle2 and BuildAccent3TableStyle differ only in theme index 5
 * versus 6 and in those arguments.
 */
using Aspose.Cells;
using Aspose.Cells.Tables;
using Resources2;

namespace TableStyles
{
    internal sealed partial class TableStyleFactory
    {
        /// <summary>
        /// Returns a ten-element TableStyle whose accent entries use theme index 8, with theme
        /// indexes 1 and 0 in a few fixed entries. The sheets argument owns every Style and
        /// supplies the TableStyles collection, so a null sheets fails no later than the
        /// sheets.TableStyles read.
        /// </summary>
        internal static TableStyle BuildAccent5TableStyle3(WorksheetCollection sheets)
        {
            // The array length matches the ten t8kuVhJqd calls below, which take the slots in
            // reverse: styles[9] goes to WholeTable and styles[0] to PageFieldLabels. Adding an
            // element means growing this array and shifting that mapping.
            Style[] styles = new Style[10];
            // Each slot gets its own Style instance, even where two slots end up configured
            // identically, so editing one block changes only the element it is wired to.
            Style style = new Style(sheets);
            styles[0] = style;
            style.Font.IsBold = true;
            // Slot 0 of GfdTZA9gU is set on its own. Slots 1 and 2 are always set as a pair with
            // equal arguments, right after Pattern becomes Solid, and that shape repeats through
            // all four builders.
            style.GfdTZA9gU(0, ColorType.Theme, 8, -0.249977111117893);
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 8, 0.5999938962981048);
            style.GfdTZA9gU(2, ColorType.Theme, 8, 0.5999938962981048);

            // styles[1], styles[2] and styles[3] are configured identically (bold, slot 0 at theme
            // index 1 with 0d). They feed FirstRowSubheading, SecondSubtotalRow and
            // FirstSubtotalRow respectively.
            style = new Style(sheets);
            styles[1] = style;
            style.Font.IsBold = true;
            // Theme index 1 with a 0d last argument is not tied to the accent index 8, and it
            // stays the same in the Accent6 copy below.
            style.GfdTZA9gU(0, ColorType.Theme, 1, 0d);

            style = new Style(sheets);
            styles[2] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 1, 0d);

            style = new Style(sheets);
            styles[3] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 1, 0d);

            // styles[4] and styles[5] are identical fill-only styles with no bold and no slot 0
            // call. They go to SecondColumnStripe and SecondRowStripe.
            style = new Style(sheets);
            styles[4] = style;
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 8, 0.5999938962981048);
            style.GfdTZA9gU(2, ColorType.Theme, 8, 0.5999938962981048);

            style = new Style(sheets);
            styles[5] = style;
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 8, 0.5999938962981048);
            style.GfdTZA9gU(2, ColorType.Theme, 8, 0.5999938962981048);

            // styles[6] repeats the settings of styles[0] exactly. It is wired to FirstColumn,
            // while styles[0] goes to PageFieldLabels.
            style = new Style(sheets);
            styles[6] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 8, -0.249977111117893);
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 8, 0.5999938962981048);
            style.GfdTZA9gU(2, ColorType.Theme, 8, 0.5999938962981048);

            // styles[7] and styles[8] share bold text and the same slot 0 call, and only styles[8]
            // adds an mwjY4uMHN call. GrandTotalRow and HeaderRow therefore differ by that one
            // call.
            style = new Style(sheets);
            styles[7] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 8, -0.249977111117893);

            style = new Style(sheets);
            styles[8] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 8, -0.249977111117893);
            // mwjY4uMHN receives a numeric first argument, a value from FeatureFlags.IUuZohKNx,
            // ColorType.Theme, a theme index and a double. Here the theme index is 0 with 0d
            // rather than the accent index.
            style.mwjY4uMHN(0, FeatureFlags.IUuZohKNx(735942), ColorType.Theme, 0, 0d);

            style = new Style(sheets);
            styles[9] = style;
            // styles[9], used for WholeTable, is the only style in this method with a slot 0 call
            // but no bold. Its paired slot 1 and 2 values use 0.7999816888943144 instead of the
            // 0.5999938962981048 used by the other filled styles.
            style.GfdTZA9gU(0, ColorType.Theme, 8, -0.249977111117893);
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 8, 0.7999816888943144);
            style.GfdTZA9gU(2, ColorType.Theme, 8, 0.7999816888943144);
            // Apart from the IUuZohKNx argument, this call differs from the one in styles[8] only
            // in its first argument, 8 here versus 0 there.
            style.mwjY4uMHN(8, FeatureFlags.IUuZohKNx(735954), ColorType.Theme, 0, 0d);

            // The second constructor argument comes from FeatureFlags.IUuZohKNx. The TableStyle is
            // created only after every Style above is configured, so each t8kuVhJqd call below
            // receives a style whose settings are already in place.
            TableStyle tableStyle = new TableStyle(sheets.TableStyles, FeatureFlags.IUuZohKNx(735966));
            // Every t8kuVhJqd call passes 1 as its middle argument, and only the element type and
            // the style vary. The calls run from the highest array index down, so reading them top
            // to bottom walks the array backwards.
            tableStyle.t8kuVhJqd(TableStyleElementType.WholeTable, 1, styles[9]);
            tableStyle.t8kuVhJqd(TableStyleElementType.HeaderRow, 1, styles[8]);
            tableStyle.t8kuVhJqd(TableStyleElementType.GrandTotalRow, 1, styles[7]);
            tableStyle.t8kuVhJqd(TableStyleElementType.FirstColumn, 1, styles[6]);
            tableStyle.t8kuVhJqd(TableStyleElementType.SecondRowStripe, 1, styles[5]);
            tableStyle.t8kuVhJqd(TableStyleElementType.SecondColumnStripe, 1, styles[4]);
            tableStyle.t8kuVhJqd(TableStyleElementType.FirstSubtotalRow, 1, styles[3]);
            tableStyle.t8kuVhJqd(TableStyleElementType.SecondSubtotalRow, 1, styles[2]);
            tableStyle.t8kuVhJqd(TableStyleElementType.FirstRowSubheading, 1, styles[1]);
            tableStyle.t8kuVhJqd(TableStyleElementType.PageFieldLabels, 1, styles[0]);
            return tableStyle;
        }

        /// <summary>
        /// Same structure as BuildAccent5TableStyle3, line for line, with theme index 9 in place of
        /// 8. Every IUuZohKNx argument is 64 higher, for example 735942 becomes 736006 and 735966
        /// becomes 736030. The theme index 1 and 0 entries are unchanged.
        /// </summary>
        internal static TableStyle BuildAccent6TableStyle3(WorksheetCollection sheets)
        {
            // Ten slots again, mapped in reverse from styles[9] for WholeTable down to styles[0]
            // for PageFieldLabels.
            Style[] styles = new Style[10];
            Style style = new Style(sheets);
            styles[0] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 9, -0.249977111117893);
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 9, 0.5999938962981048);
            style.GfdTZA9gU(2, ColorType.Theme, 9, 0.5999938962981048);

            style = new Style(sheets);
            styles[1] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 1, 0d);

            style = new Style(sheets);
            styles[2] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 1, 0d);

            style = new Style(sheets);
            styles[3] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 1, 0d);

            style = new Style(sheets);
            styles[4] = style;
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 9, 0.5999938962981048);
            style.GfdTZA9gU(2, ColorType.Theme, 9, 0.5999938962981048);

            style = new Style(sheets);
            styles[5] = style;
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 9, 0.5999938962981048);
            style.GfdTZA9gU(2, ColorType.Theme, 9, 0.5999938962981048);

            style = new Style(sheets);
            styles[6] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 9, -0.249977111117893);
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 9, 0.5999938962981048);
            style.GfdTZA9gU(2, ColorType.Theme, 9, 0.5999938962981048);

            style = new Style(sheets);
            styles[7] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 9, -0.249977111117893);

            style = new Style(sheets);
            styles[8] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 9, -0.249977111117893);
            // As in the Accent5 version, styles[8] and styles[9] are the only styles here with an
            // mwjY4uMHN call, and both calls use theme index 0 rather than 9.
            style.mwjY4uMHN(0, FeatureFlags.IUuZohKNx(736006), ColorType.Theme, 0, 0d);

            style = new Style(sheets);
            styles[9] = style;
            style.GfdTZA9gU(0, ColorType.Theme, 9, -0.249977111117893);
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 9, 0.7999816888943144);
            style.GfdTZA9gU(2, ColorType.Theme, 9, 0.7999816888943144);
            style.mwjY4uMHN(8, FeatureFlags.IUuZohKNx(736018), ColorType.Theme, 0, 0d);

            // The element mapping below matches BuildAccent5TableStyle3 exactly. The two methods
            // share no code, so a change to one is not reflected in the other.
            TableStyle tableStyle = new TableStyle(sheets.TableStyles, FeatureFlags.IUuZohKNx(736030));
            tableStyle.t8kuVhJqd(TableStyleElementType.WholeTable, 1, styles[9]);
            tableStyle.t8kuVhJqd(TableStyleElementType.HeaderRow, 1, styles[8]);
            tableStyle.t8kuVhJqd(TableStyleElementType.GrandTotalRow, 1, styles[7]);
            tableStyle.t8kuVhJqd(TableStyleElementType.FirstColumn, 1, styles[6]);
            tableStyle.t8kuVhJqd(TableStyleElementType.SecondRowStripe, 1, styles[5]);
            tableStyle.t8kuVhJqd(TableStyleElementType.SecondColumnStripe, 1, styles[4]);
            tableStyle.t8kuVhJqd(TableStyleElementType.FirstSubtotalRow, 1, styles[3]);
            tableStyle.t8kuVhJqd(TableStyleElementType.SecondSubtotalRow, 1, styles[2]);
            tableStyle.t8kuVhJqd(TableStyleElementType.FirstRowSubheading, 1, styles[1]);
            tableStyle.t8kuVhJqd(TableStyleElementType.PageFieldLabels, 1, styles[0]);
            return tableStyle;
        }

        /// <summary>
        /// Builds a thirteen-element TableStyle whose accent entries all use theme index 5. Unlike
        /// the ten-element builders it relies mostly on mwjY4uMHN, calling it sixteen times across
        /// ten of the thirteen styles; only styles[5], styles[6] and styles[7] skip it.
        /// </summary>
        internal static TableStyle BuildAccent2TableStyle2(WorksheetCollection sheets)
        {
            // Thirteen slots, one per t8kuVhJqd call, mapped in reverse: styles[12] to WholeTable,
            // styles[11] to HeaderRow, down to styles[0] to PageFieldValues.
            Style[] styles = new Style[13];
            Style style = new Style(sheets);
            styles[0] = style;
            // styles[0] and styles[1] are identical, each making two mwjY4uMHN calls with first
            // arguments 5 and 0 at theme index 5 and 0.7999816888943144. They serve
            // PageFieldValues and PageFieldLabels.
            style.mwjY4uMHN(5, FeatureFlags.IUuZohKNx(736070), ColorType.Theme, 5, 0.7999816888943144);
            style.mwjY4uMHN(0, FeatureFlags.IUuZohKNx(736082), ColorType.Theme, 5, 0.7999816888943144);

            style = new Style(sheets);
            styles[1] = style;
            style.mwjY4uMHN(5, FeatureFlags.IUuZohKNx(736094), ColorType.Theme, 5, 0.7999816888943144);
            style.mwjY4uMHN(0, FeatureFlags.IUuZohKNx(736106), ColorType.Theme, 5, 0.7999816888943144);

            style = new Style(sheets);
            // styles[2], for SecondRowSubheading, pairs a theme index 5 fill with an mwjY4uMHN
            // call at the same theme index but with 0d.
            styles[2] = style;
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 5, 0.7999816888943144);
            style.GfdTZA9gU(2, ColorType.Theme, 5, 0.7999816888943144);
            style.mwjY4uMHN(0, FeatureFlags.IUuZohKNx(736118), ColorType.Theme, 5, 0d);

            style = new Style(sheets);
            styles[3] = style;
            // styles[3], wired to FirstRowSubheading, combines slot 0 at theme index 0 with a fill
            // at 0.3999755851924192. Its two mwjY4uMHN calls use different doubles:
            // 0.7999816888943144 for first argument 0 and 0.3999755851924192 for 7.
            style.GfdTZA9gU(0, ColorType.Theme, 0, 0d);
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 5, 0.3999755851924192);
            style.GfdTZA9gU(2, ColorType.Theme, 5, 0.3999755851924192);
            style.mwjY4uMHN(0, FeatureFlags.IUuZohKNx(736130), ColorType.Theme, 5, 0.7999816888943144);
            style.mwjY4uMHN(7, FeatureFlags.IUuZohKNx(736142), ColorType.Theme, 5, 0.3999755851924192);

            style = new Style(sheets);
            styles[4] = style;
            style.mwjY4uMHN(0, FeatureFlags.IUuZohKNx(736154), ColorType.Theme, 5, 0.5999938962981048);

            // styles[5] is the only style in this method whose fill uses theme index 0 rather than
            // 5, here with -0.1499984740745262. It goes to SecondSubtotalRow.
            style = new Style(sheets);
            styles[5] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 1, 0d);
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 0, -0.1499984740745262);
            style.GfdTZA9gU(2, ColorType.Theme, 0, -0.1499984740745262);

            // styles[6] and styles[7] are both bold with slot 0 at theme index 0, but only
            // styles[6] gets a fill. They feed FirstSubtotalRow and FirstHeaderCell.
            style = new Style(sheets);
            styles[6] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 0, 0d);
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 5, 0.3999755851924192);
            style.GfdTZA9gU(2, ColorType.Theme, 5, 0.3999755851924192);

            style = new Style(sheets);
            styles[7] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 0, 0d);

            // styles[8] and styles[9] contain only mwjY4uMHN calls, all at -0.249977111117893.
            // styles[8] uses first arguments 3 and 4 for FirstColumnStripe, and styles[9] uses 5,
            // 0 and 7 for FirstRowStripe.
            style = new Style(sheets);
            styles[8] = style;
            style.mwjY4uMHN(3, FeatureFlags.IUuZohKNx(736166), ColorType.Theme, 5, -0.249977111117893);
            style.mwjY4uMHN(4, FeatureFlags.IUuZohKNx(736178), ColorType.Theme, 5, -0.249977111117893);

            style = new Style(sheets);
            styles[9] = style;
            style.mwjY4uMHN(5, FeatureFlags.IUuZohKNx(736190), ColorType.Theme, 5, -0.249977111117893);
            style.mwjY4uMHN(0, FeatureFlags.IUuZohKNx(736202), ColorType.Theme, 5, -0.249977111117893);
            style.mwjY4uMHN(7, FeatureFlags.IUuZohKNx(736214), ColorType.Theme, 5, -0.249977111117893);

            style = new Style(sheets);
            styles[10] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 1, 0d);
            style.mwjY4uMHN(5, FeatureFlags.IUuZohKNx(736226), ColorType.Theme, 5, -0.249977111117893);

            // styles[11], for HeaderRow, fills with the same -0.249977111117893 that styles[8] and
            // styles[9] use, so the header and the first stripes share that double.
            style = new Style(sheets);
            styles[11] = style;
            style.GfdTZA9gU(0, ColorType.Theme, 0, 0d);
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 5, -0.249977111117893);
            style.GfdTZA9gU(2, ColorType.Theme, 5, -0.249977111117893);
            style.mwjY4uMHN(7, FeatureFlags.IUuZohKNx(736242), ColorType.Theme, 5, -0.249977111117893);

            style = new Style(sheets);
            // styles[12], for WholeTable, has no fill. It sets slot 0 at theme index 1 and makes
            // one mwjY4uMHN call with first argument 7.
            styles[12] = style;
            style.GfdTZA9gU(0, ColorType.Theme, 1, 0d);
            style.mwjY4uMHN(7, FeatureFlags.IUuZohKNx(736254), ColorType.Theme, 5, 0.7999816888943144);

            // As in the ten-element builders, the TableStyle is created only after all thirteen
            // styles are configured, and every t8kuVhJqd call passes 1 in the middle.
            TableStyle tableStyle = new TableStyle(sheets.TableStyles, FeatureFlags.IUuZohKNx(736266));
            tableStyle.t8kuVhJqd(TableStyleElementType.WholeTable, 1, styles[12]);
            tableStyle.t8kuVhJqd(TableStyleElementType.HeaderRow, 1, styles[11]);
            tableStyle.t8kuVhJqd(TableStyleElementType.GrandTotalRow, 1, styles[10]);
            tableStyle.t8kuVhJqd(TableStyleElementType.FirstRowStripe, 1, styles[9]);
            tableStyle.t8kuVhJqd(TableStyleElementType.FirstColumnStripe, 1, styles[8]);
            tableStyle.t8kuVhJqd(TableStyleElementType.FirstHeaderCell, 1, styles[7]);
            tableStyle.t8kuVhJqd(TableStyleElementType.FirstSubtotalRow, 1, styles[6]);
            tableStyle.t8kuVhJqd(TableStyleElementType.SecondSubtotalRow, 1, styles[5]);
            tableStyle.t8kuVhJqd(TableStyleElementType.FirstColumnSubheading, 1, styles[4]);
            tableStyle.t8kuVhJqd(TableStyleElementType.FirstRowSubheading, 1, styles[3]);
            tableStyle.t8kuVhJqd(TableStyleElementType.SecondRowSubheading, 1, styles[2]);
            tableStyle.t8kuVhJqd(TableStyleElementType.PageFieldLabels, 1, styles[1]);
            tableStyle.t8kuVhJqd(TableStyleElementType.PageFieldValues, 1, styles[0]);
            return tableStyle;
        }

        /// <summary>
        /// Line for line the same as BuildAccent2TableStyle2, with theme index 6 replacing 5 and
        /// every IUuZohKNx argument 234 higher, for example 736070 becomes 736304 and 736266
        /// becomes 736500. Theme indexes 0 and 1 and all the doubles are unchanged.
        /// </summary>
        internal static TableStyle BuildAccent3TableStyle(WorksheetCollection sheets)
        {
            // Same thirteen-slot reverse mapping as the Accent2 builder, ending with styles[0] for
            // PageFieldValues.
            Style[] styles = new Style[13];
            Style style = new Style(sheets);
            styles[0] = style;
            style.mwjY4uMHN(5, FeatureFlags.IUuZohKNx(736304), ColorType.Theme, 6, 0.7999816888943144);
            style.mwjY4uMHN(0, FeatureFlags.IUuZohKNx(736316), ColorType.Theme, 6, 0.7999816888943144);

            style = new Style(sheets);
            styles[1] = style;
            style.mwjY4uMHN(5, FeatureFlags.IUuZohKNx(736328), ColorType.Theme, 6, 0.7999816888943144);
            style.mwjY4uMHN(0, FeatureFlags.IUuZohKNx(736340), ColorType.Theme, 6, 0.7999816888943144);

            style = new Style(sheets);
            styles[2] = style;
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 6, 0.7999816888943144);
            style.GfdTZA9gU(2, ColorType.Theme, 6, 0.7999816888943144);
            style.mwjY4uMHN(0, FeatureFlags.IUuZohKNx(736352), ColorType.Theme, 6, 0d);

            style = new Style(sheets);
            styles[3] = style;
            style.GfdTZA9gU(0, ColorType.Theme, 0, 0d);
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 6, 0.3999755851924192);
            style.GfdTZA9gU(2, ColorType.Theme, 6, 0.3999755851924192);
            style.mwjY4uMHN(0, FeatureFlags.IUuZohKNx(736364), ColorType.Theme, 6, 0.7999816888943144);
            style.mwjY4uMHN(7, FeatureFlags.IUuZohKNx(736376), ColorType.Theme, 6, 0.3999755851924192);

            style = new Style(sheets);
            styles[4] = style;
            style.mwjY4uMHN(0, FeatureFlags.IUuZohKNx(736388), ColorType.Theme, 6, 0.5999938962981048);

            // As in the Accent2 version, styles[5] keeps its fill at theme index 0, so it does not
            // follow the accent index.
            style = new Style(sheets);
            styles[5] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 1, 0d);
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 0, -0.1499984740745262);
            style.GfdTZA9gU(2, ColorType.Theme, 0, -0.1499984740745262);

            style = new Style(sheets);
            styles[6] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 0, 0d);
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 6, 0.3999755851924192);
            style.GfdTZA9gU(2, ColorType.Theme, 6, 0.3999755851924192);

            style = new Style(sheets);
            styles[7] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 0, 0d);

            style = new Style(sheets);
            styles[8] = style;
            style.mwjY4uMHN(3, FeatureFlags.IUuZohKNx(736400), ColorType.Theme, 6, -0.249977111117893);
            style.mwjY4uMHN(4, FeatureFlags.IUuZohKNx(736412), ColorType.Theme, 6, -0.249977111117893);

            style = new Style(sheets);
            styles[9] = style;
            style.mwjY4uMHN(5, FeatureFlags.IUuZohKNx(736424), ColorType.Theme, 6, -0.249977111117893);
            style.mwjY4uMHN(0, FeatureFlags.IUuZohKNx(736436), ColorType.Theme, 6, -0.249977111117893);
            style.mwjY4uMHN(7, FeatureFlags.IUuZohKNx(736448), ColorType.Theme, 6, -0.249977111117893);

            style = new Style(sheets);
            styles[10] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 1, 0d);
            style.mwjY4uMHN(5, FeatureFlags.IUuZohKNx(736460), ColorType.Theme, 6, -0.249977111117893);

            // The HeaderRow style sets slot 0 at theme index 0 over a theme index 6 fill, with one
            // mwjY4uMHN call at first argument 7.
            style = new Style(sheets);
            styles[11] = style;
            style.GfdTZA9gU(0, ColorType.Theme, 0, 0d);
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 6, -0.249977111117893);
            style.GfdTZA9gU(2, ColorType.Theme, 6, -0.249977111117893);
            style.mwjY4uMHN(7, FeatureFlags.IUuZohKNx(736476), ColorType.Theme, 6, -0.249977111117893);

            style = new Style(sheets);
            styles[12] = style;
            style.GfdTZA9gU(0, ColorType.Theme, 1, 0d);
            style.mwjY4uMHN(7, FeatureFlags.IUuZohKNx(736488), ColorType.Theme, 6, 0.7999816888943144);

            // Each call builds a new TableStyle and a separate set of thirteen Style objects.
            // Nothing here caches them.
            TableStyle tableStyle = new TableStyle(sheets.TableStyles, FeatureFlags.IUuZohKNx(736500));
            tableStyle.t8kuVhJqd(TableStyleElementType.WholeTable, 1, styles[12]);
            tableStyle.t8kuVhJqd(TableStyleElementType.HeaderRow, 1, styles[11]);
            tableStyle.t8kuVhJqd(TableStyleElementType.GrandTotalRow, 1, styles[10]);
            tableStyle.t8kuVhJqd(TableStyleElementType.FirstRowStripe, 1, styles[9]);
            tableStyle.t8kuVhJqd(TableStyleElementType.FirstColumnStripe, 1, styles[8]);
            tableStyle.t8kuVhJqd(TableStyleElementType.FirstHeaderCell, 1, styles[7]);
            tableStyle.t8kuVhJqd(TableStyleElementType.FirstSubtotalRow, 1, styles[6]);
            tableStyle.t8kuVhJqd(TableStyleElementType.SecondSubtotalRow, 1, styles[5]);
            tableStyle.t8kuVhJqd(TableStyleElementType.FirstColumnSubheading, 1, styles[4]);
            tableStyle.t8kuVhJqd(TableStyleElementType.FirstRowSubheading, 1, styles[3]);
            tableStyle.t8kuVhJqd(TableStyleElementType.SecondRowSubheading, 1, styles[2]);
            tableStyle.t8kuVhJqd(TableStyleElementType.PageFieldLabels, 1, styles[1]);
            tableStyle.t8kuVhJqd(TableStyleElementType.PageFieldValues, 1, styles[0]);
            return tableStyle;
        }
    }
}
