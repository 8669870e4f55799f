/*
 * Builds named table styles for a worksheet collection, one per static method, and each method
 * returns a new TableStyle. Every method works in two phases. First it creates a fixed-size array
 * of Style objects bound to the collection and sets bold, fill pattern, theme colours and border
 * theme colours on each. Then it creates a TableStyle, named by a string looked up from
 * Resources2.FeatureFlags, and attaches the array entries to table elements with SetElementStyle.
 * The methods share no state and can be called in any order, and the first three differ only in
 * theme index and lookup keys.
 */
namespace TableStyles
{
    using Aspose.Cells;
    using Aspose.Cells.Tables;
    using System.Text;

    internal partial class TableStyleFactory
    {
        /// <summary>
        /// Fills eleven Style objects and maps them onto eleven table elements in reverse array
        /// order, so styleArray[10] becomes WholeTable and styleArray[0] becomes PageFieldLabels.
        /// Every accent colour here uses theme index 5. CreateAccent3TableStyle4 and
        /// CreateAccent4TableStyle repeat the same steps with 6 and 7, so the three stay alike only
        /// if an edit is copied to all of them.
        /// </summary>
        internal static TableStyle CreateAccent2TableStyle3(WorksheetCollection collection)
        {
            Style style = null;
            // The length must be one more than the highest index read below. The SetElementStyle
            // calls read indices 0 through 10, so a shorter array would throw
            // IndexOutOfRangeException.
            Style[] styleArray = new Style[11];
            // The single style variable is reused: each new Style is stored in the array first and
            // configured afterwards. This works because Style is a reference type, so later
            // setters reach the stored entry. Moving a setter below the next new Style line would
            // apply it to the wrong entry.
            style = new Style(collection);
            styleArray[0] = style;
            style.Font.IsBold = true;
            // Entries 0, 1 and 4 end up identical: bold, slot 0 on theme 0, and no fill. They are
            // still separate objects, so restyling one element does not touch the others.
            style.SetThemeColor(0, ColorType.Theme, 0, 0.0);
            style = new Style(collection);
            styleArray[1] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, ColorType.Theme, 0, 0.0);
            style = new Style(collection);
            styleArray[2] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, ColorType.Theme, 0, 0.0);
            // In this file, slots 1 and 2 of SetThemeColor are set only after Pattern is made
            // Solid. Both slots always get the same theme index and tint; here that is theme 5
            // with tint -0.249977111117893.
            style.Pattern = BackgroundType.Solid;
            style.SetThemeColor(1, ColorType.Theme, 5, -0.249977111117893);
            style.SetThemeColor(2, ColorType.Theme, 5, -0.249977111117893);
            style = new Style(collection);
            styleArray[3] = style;
            // Border colours take a border index, a string fetched from Resources2.FeatureFlags by
            // numeric key, the colour type, a theme index and a tint. Keys in this method run from
            // 723000 to 723108 in steps of 12, one per call, and no key repeats anywhere in the
            // file.
            style.SetBorderThemeColor(0, Resources2.FeatureFlags.GetString(723000), ColorType.Theme, 5, 0.3999755851924192);
            style = new Style(collection);
            styleArray[4] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, ColorType.Theme, 0, 0.0);
            style = new Style(collection);
            styleArray[5] = style;
            // Entry 5 combines the same fill as entry 2 with borders on indices 3, 4, 5 and 0, all
            // at tint 0.3999755851924192. Entries 6 and 7 split those four border indices between
            // them: 3 and 4 go to entry 6, and 5 and 0 go to entry 7.
            style.Pattern = BackgroundType.Solid;
            style.SetThemeColor(1, ColorType.Theme, 5, -0.249977111117893);
            style.SetThemeColor(2, ColorType.Theme, 5, -0.249977111117893);
            style.SetBorderThemeColor(3, Resources2.FeatureFlags.GetString(723012), ColorType.Theme, 5, 0.3999755851924192);
            style.SetBorderThemeColor(4, Resources2.FeatureFlags.GetString(723024), ColorType.Theme, 5, 0.3999755851924192);
            style.SetBorderThemeColor(5, Resources2.FeatureFlags.GetString(723036), ColorType.Theme, 5, 0.3999755851924192);
            style.SetBorderThemeColor(0, Resources2.FeatureFlags.GetString(723048), ColorType.Theme, 5, 0.3999755851924192);
            style = new Style(collection);
            styleArray[6] = style;
            style.SetBorderThemeColor(3, Resources2.FeatureFlags.GetString(723060), ColorType.Theme, 5, 0.3999755851924192);
            style.SetBorderThemeColor(4, Resources2.FeatureFlags.GetString(723072), ColorType.Theme, 5, 0.3999755851924192);
            style = new Style(collection);
            styleArray[7] = style;
            style.SetBorderThemeColor(5, Resources2.FeatureFlags.GetString(723084), ColorType.Theme, 5, 0.3999755851924192);
            style.SetBorderThemeColor(0, Resources2.FeatureFlags.GetString(723096), ColorType.Theme, 5, 0.3999755851924192);
            // Entries 8 and 9 are identical: bold, slot 0 on theme 0, and a solid fill on theme 1
            // with zero tint. They become GrandTotalRow and HeaderRow.
            style = new Style(collection);
            styleArray[8] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, ColorType.Theme, 0, 0.0);
            style.Pattern = BackgroundType.Solid;
            style.SetThemeColor(1, ColorType.Theme, 1, 0.0);
            style.SetThemeColor(2, ColorType.Theme, 1, 0.0);
            style = new Style(collection);
            styleArray[9] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, ColorType.Theme, 0, 0.0);
            style.Pattern = BackgroundType.Solid;
            style.SetThemeColor(1, ColorType.Theme, 1, 0.0);
            style.SetThemeColor(2, ColorType.Theme, 1, 0.0);
            // Entry 10 is the only entry in this method whose slot 0 uses the accent theme index,
            // at tint 0.7999816888943144. Its fill uses the same index at tint 0.0, and it becomes
            // the WholeTable style.
            style = new Style(collection);
            styleArray[10] = style;
            style.SetThemeColor(0, ColorType.Theme, 5, 0.7999816888943144);
            style.Pattern = BackgroundType.Solid;
            style.SetThemeColor(1, ColorType.Theme, 5, 0.0);
            style.SetThemeColor(2, ColorType.Theme, 5, 0.0);
            // Created after every Style is configured. Every SetElementStyle call in this file
            // passes 1 as its second argument.
            TableStyle style2 = new TableStyle(collection.TableStyles, Resources2.FeatureFlags.GetString(723108));
            // Elements are assigned in descending array order, from index 10 down to 0. Reordering
            // or resizing the array without updating these indices would give elements the wrong
            // look.
            style2.SetElementStyle(TableStyleElementType.WholeTable, 1, styleArray[10]);
            style2.SetElementStyle(TableStyleElementType.HeaderRow, 1, styleArray[9]);
            style2.SetElementStyle(TableStyleElementType.GrandTotalRow, 1, styleArray[8]);
            style2.SetElementStyle(TableStyleElementType.FirstRowStripe, 1, styleArray[7]);
            style2.SetElementStyle(TableStyleElementType.FirstColumnStripe, 1, styleArray[6]);
            style2.SetElementStyle(TableStyleElementType.FirstSubtotalColumn, 1, styleArray[5]);
            style2.SetElementStyle(TableStyleElementType.FirstSubtotalRow, 1, styleArray[4]);
            style2.SetElementStyle(TableStyleElementType.FirstColumnSubheading, 1, styleArray[3]);
            style2.SetElementStyle(TableStyleElementType.FirstRowSubheading, 1, styleArray[2]);
            style2.SetElementStyle(TableStyleElementType.SecondRowSubheading, 1, styleArray[1]);
            style2.SetElementStyle(TableStyleElementType.PageFieldLabels, 1, styleArray[0]);
            // Nothing here caches the result, so each call yields a new TableStyle with new Style
            // objects.
            return style2;
        }

        /// <summary>
        /// Same construction as CreateAccent2TableStyle3, with theme index 6 in every accent colour
        /// and lookup keys 723144 through 723252. The tints and the element mapping are unchanged.
        /// </summary>
        internal static TableStyle CreateAccent3TableStyle4(WorksheetCollection collection)
        {
            Style style = null;
            Style[] styleArray = new Style[11];
            style = new Style(collection);
            styleArray[0] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, ColorType.Theme, 0, 0.0);
            style = new Style(collection);
            styleArray[1] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, ColorType.Theme, 0, 0.0);
            style = new Style(collection);
            styleArray[2] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, ColorType.Theme, 0, 0.0);
            style.Pattern = BackgroundType.Solid;
            style.SetThemeColor(1, ColorType.Theme, 6, -0.249977111117893);
            style.SetThemeColor(2, ColorType.Theme, 6, -0.249977111117893);
            style = new Style(collection);
            styleArray[3] = style;
            // Keys for this method start 36 above the last key of the previous method, 723108 + 36
            // = 723144, and then step by 12 as before.
            style.SetBorderThemeColor(0, Resources2.FeatureFlags.GetString(723144), ColorType.Theme, 6, 0.3999755851924192);
            style = new Style(collection);
            styleArray[4] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, ColorType.Theme, 0, 0.0);
            style = new Style(collection);
            styleArray[5] = style;
            style.Pattern = BackgroundType.Solid;
            style.SetThemeColor(1, ColorType.Theme, 6, -0.249977111117893);
            style.SetThemeColor(2, ColorType.Theme, 6, -0.249977111117893);
            style.SetBorderThemeColor(3, Resources2.FeatureFlags.GetString(723156), ColorType.Theme, 6, 0.3999755851924192);
            style.SetBorderThemeColor(4, Resources2.FeatureFlags.GetString(723168), ColorType.Theme, 6, 0.3999755851924192);
            style.SetBorderThemeColor(5, Resources2.FeatureFlags.GetString(723180), ColorType.Theme, 6, 0.3999755851924192);
            style.SetBorderThemeColor(0, Resources2.FeatureFlags.GetString(723192), ColorType.Theme, 6, 0.3999755851924192);
            style = new Style(collection);
            styleArray[6] = style;
            style.SetBorderThemeColor(3, Resources2.FeatureFlags.GetString(723204), ColorType.Theme, 6, 0.3999755851924192);
            style.SetBorderThemeColor(4, Resources2.FeatureFlags.GetString(723216), ColorType.Theme, 6, 0.3999755851924192);
            style = new Style(collection);
            styleArray[7] = style;
            style.SetBorderThemeColor(5, Resources2.FeatureFlags.GetString(723228), ColorType.Theme, 6, 0.3999755851924192);
            style.SetBorderThemeColor(0, Resources2.FeatureFlags.GetString(723240), ColorType.Theme, 6, 0.3999755851924192);
            style = new Style(collection);
            styleArray[8] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, ColorType.Theme, 0, 0.0);
            style.Pattern = BackgroundType.Solid;
            style.SetThemeColor(1, ColorType.Theme, 1, 0.0);
            style.SetThemeColor(2, ColorType.Theme, 1, 0.0);
            style = new Style(collection);
            styleArray[9] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, ColorType.Theme, 0, 0.0);
            style.Pattern = BackgroundType.Solid;
            style.SetThemeColor(1, ColorType.Theme, 1, 0.0);
            style.SetThemeColor(2, ColorType.Theme, 1, 0.0);
            style = new Style(collection);
            styleArray[10] = style;
            style.SetThemeColor(0, ColorType.Theme, 6, 0.7999816888943144);
            style.Pattern = BackgroundType.Solid;
            style.SetThemeColor(1, ColorType.Theme, 6, 0.0);
            style.SetThemeColor(2, ColorType.Theme, 6, 0.0);
            // Name key 723252 is the last key of this method, just as 723108 was for the previous
            // one.
            TableStyle style2 = new TableStyle(collection.TableStyles, Resources2.FeatureFlags.GetString(723252));
            style2.SetElementStyle(TableStyleElementType.WholeTable, 1, styleArray[10]);
            style2.SetElementStyle(TableStyleElementType.HeaderRow, 1, styleArray[9]);
            style2.SetElementStyle(TableStyleElementType.GrandTotalRow, 1, styleArray[8]);
            style2.SetElementStyle(TableStyleElementType.FirstRowStripe, 1, styleArray[7]);
            style2.SetElementStyle(TableStyleElementType.FirstColumnStripe, 1, styleArray[6]);
            style2.SetElementStyle(TableStyleElementType.FirstSubtotalColumn, 1, styleArray[5]);
            style2.SetElementStyle(TableStyleElementType.FirstSubtotalRow, 1, styleArray[4]);
            style2.SetElementStyle(TableStyleElementType.FirstColumnSubheading, 1, styleArray[3]);
            style2.SetElementStyle(TableStyleElementType.FirstRowSubheading, 1, styleArray[2]);
            style2.SetElementStyle(TableStyleElementType.SecondRowSubheading, 1, styleArray[1]);
            style2.SetElementStyle(TableStyleElementType.PageFieldLabels, 1, styleArray[0]);
            return style2;
        }

        /// <summary>
        /// Third copy of the eleven-style layout, using theme index 7 for every accent colour and
        /// keys 723288 through 723396.
        /// </summary>
        internal static TableStyle CreateAccent4TableStyle(WorksheetCollection collection)
        {
            Style style = null;
            Style[] styleArray = new Style[11];
            style = new Style(collection);
            styleArray[0] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, ColorType.Theme, 0, 0.0);
            style = new Style(collection);
            styleArray[1] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, ColorType.Theme, 0, 0.0);
            style = new Style(collection);
            styleArray[2] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, ColorType.Theme, 0, 0.0);
            style.Pattern = BackgroundType.Solid;
            style.SetThemeColor(1, ColorType.Theme, 7, -0.249977111117893);
            style.SetThemeColor(2, ColorType.Theme, 7, -0.249977111117893);
            style = new Style(collection);
            styleArray[3] = style;
            style.SetBorderThemeColor(0, Resources2.FeatureFlags.GetString(723288), ColorType.Theme, 7, 0.3999755851924192);
            style = new Style(collection);
            styleArray[4] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, ColorType.Theme, 0, 0.0);
            style = new Style(collection);
            styleArray[5] = style;
            style.Pattern = BackgroundType.Solid;
            style.SetThemeColor(1, ColorType.Theme, 7, -0.249977111117893);
            style.SetThemeColor(2, ColorType.Theme, 7, -0.249977111117893);
            style.SetBorderThemeColor(3, Resources2.FeatureFlags.GetString(723300), ColorType.Theme, 7, 0.3999755851924192);
            style.SetBorderThemeColor(4, Resources2.FeatureFlags.GetString(723312), ColorType.Theme, 7, 0.3999755851924192);
            style.SetBorderThemeColor(5, Resources2.FeatureFlags.GetString(723324), ColorType.Theme, 7, 0.3999755851924192);
            style.SetBorderThemeColor(0, Resources2.FeatureFlags.GetString(723336), ColorType.Theme, 7, 0.3999755851924192);
            style = new Style(collection);
            styleArray[6] = style;
            style.SetBorderThemeColor(3, Resources2.FeatureFlags.GetString(723348), ColorType.Theme, 7, 0.3999755851924192);
            style.SetBorderThemeColor(4, Resources2.FeatureFlags.GetString(723360), ColorType.Theme, 7, 0.3999755851924192);
            style = new Style(collection);
            styleArray[7] = style;
            style.SetBorderThemeColor(5, Resources2.FeatureFlags.GetString(723372), ColorType.Theme, 7, 0.3999755851924192);
            style.SetBorderThemeColor(0, Resources2.FeatureFlags.GetString(723384), ColorType.Theme, 7, 0.3999755851924192);
            style = new Style(collection);
            styleArray[8] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, ColorType.Theme, 0, 0.0);
            style.Pattern = BackgroundType.Solid;
            style.SetThemeColor(1, ColorType.Theme, 1, 0.0);
            style.SetThemeColor(2, ColorType.Theme, 1, 0.0);
            style = new Style(collection);
            styleArray[9] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, ColorType.Theme, 0, 0.0);
            style.Pattern = BackgroundType.Solid;
            style.SetThemeColor(1, ColorType.Theme, 1, 0.0);
            style.SetThemeColor(2, ColorType.Theme, 1, 0.0);
            style = new Style(collection);
            styleArray[10] = style;
            // WholeTable style for this variant: slot 0 on theme 7 at tint 0.7999816888943144,
            // with a solid fill on theme 7 at zero tint.
            style.SetThemeColor(0, ColorType.Theme, 7, 0.7999816888943144);
            style.Pattern = BackgroundType.Solid;
            style.SetThemeColor(1, ColorType.Theme, 7, 0.0);
            style.SetThemeColor(2, ColorType.Theme, 7, 0.0);
            TableStyle style2 = new TableStyle(collection.TableStyles, Resources2.FeatureFlags.GetString(723396));
            style2.SetElementStyle(TableStyleElementType.WholeTable, 1, styleArray[10]);
            style2.SetElementStyle(TableStyleElementType.HeaderRow, 1, styleArray[9]);
            style2.SetElementStyle(TableStyleElementType.GrandTotalRow, 1, styleArray[8]);
            style2.SetElementStyle(TableStyleElementType.FirstRowStripe, 1, styleArray[7]);
            style2.SetElementStyle(TableStyleElementType.FirstColumnStripe, 1, styleArray[6]);
            style2.SetElementStyle(TableStyleElementType.FirstSubtotalColumn, 1, styleArray[5]);
            style2.SetElementStyle(TableStyleElementType.FirstSubtotalRow, 1, styleArray[4]);
            style2.SetElementStyle(TableStyleElementType.FirstColumnSubheading, 1, styleArray[3]);
            style2.SetElementStyle(TableStyleElementType.FirstRowSubheading, 1, styleArray[2]);
            style2.SetElementStyle(TableStyleElementType.SecondRowSubheading, 1, styleArray[1]);
            // PageFieldLabels again receives entry 0, which has the same settings as entries 1 and
            // 4.
            style2.SetElementStyle(TableStyleElementType.PageFieldLabels, 1, styleArray[0]);
            return style2;
        }

        /// <summary>
        /// Builds a ten-style table style with a different layout from the three methods above,
        /// taking every accent colour from theme index 4. It uses SecondRowStripe and
        /// SecondColumnStripe and adds PageFieldValues. It does not set FirstRowStripe,
        /// FirstColumnStripe, FirstSubtotalColumn or FirstColumnSubheading.
        /// </summary>
        internal static TableStyle CreateAccent1TableStyle3(WorksheetCollection collection)
        {
            Style style = null;
            // Ten entries, indices 0 to 9. The mapping at the end still runs in reverse, so
            // styleArray[9] is WholeTable and styleArray[0] is PageFieldValues.
            Style[] styleArray = new Style[10];
            style = new Style(collection);
            styleArray[0] = style;
            // Entries 0 and 1 differ only in bold. Both have slot 0 on theme 0, a solid fill on
            // theme 4 at tint -0.499984740745262, and border index 7 at that same tint. Entry 0
            // serves PageFieldValues and entry 1 serves PageFieldLabels.
            style.SetThemeColor(0, ColorType.Theme, 0, 0.0);
            style.Pattern = BackgroundType.Solid;
            style.SetThemeColor(1, ColorType.Theme, 4, -0.499984740745262);
            style.SetThemeColor(2, ColorType.Theme, 4, -0.499984740745262);
            // Border index 7 appears only in this method, on entries 0, 1, 8 and 9. The other
            // three methods use only border indices 0, 3, 4 and 5.
            style.SetBorderThemeColor(7, Resources2.FeatureFlags.GetString(723432), ColorType.Theme, 4, -0.499984740745262);
            style = new Style(collection);
            styleArray[1] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, ColorType.Theme, 0, 0.0);
            style.Pattern = BackgroundType.Solid;
            style.SetThemeColor(1, ColorType.Theme, 4, -0.499984740745262);
            style.SetThemeColor(2, ColorType.Theme, 4, -0.499984740745262);
            style.SetBorderThemeColor(7, Resources2.FeatureFlags.GetString(723444), ColorType.Theme, 4, -0.499984740745262);
            // Entry 2 sets only a bold font and slot 0 on theme 1, with no fill and no borders. It
            // is used for SecondRowSubheading.
            style = new Style(collection);
            styleArray[2] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, ColorType.Theme, 1, 0.0);
            style = new Style(collection);
            styleArray[3] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, ColorType.Theme, 1, 0.0);
            // Entry 3, used for FirstRowSubheading, pairs a fill at tint 0.7999816888943144 with
            // borders 5 and 0 at tint 0.3999755851924192.
            style.Pattern = BackgroundType.Solid;
            style.SetThemeColor(1, ColorType.Theme, 4, 0.7999816888943144);
            style.SetThemeColor(2, ColorType.Theme, 4, 0.7999816888943144);
            style.SetBorderThemeColor(5, Resources2.FeatureFlags.GetString(723456), ColorType.Theme, 4, 0.3999755851924192);
            style.SetBorderThemeColor(0, Resources2.FeatureFlags.GetString(723468), ColorType.Theme, 4, 0.3999755851924192);
            style = new Style(collection);
            styleArray[4] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, ColorType.Theme, 1, 0.0);
            // Entry 4 has a single border, on index 0, from theme 4 at tint 0.7999816888943144. It
            // becomes FirstSubtotalRow.
            style.SetBorderThemeColor(0, Resources2.FeatureFlags.GetString(723480), ColorType.Theme, 4, 0.7999816888943144);
            style = new Style(collection);
            styleArray[5] = style;
            // Entry 5 has borders on indices 3 and 4 and nothing else, and serves
            // SecondColumnStripe. Entry 6 below has a fill only, at tint 0.3999755851924192, and
            // serves SecondRowStripe.
            style.SetBorderThemeColor(3, Resources2.FeatureFlags.GetString(723492), ColorType.Theme, 4, 0.7999816888943144);
            style.SetBorderThemeColor(4, Resources2.FeatureFlags.GetString(723504), ColorType.Theme, 4, 0.7999816888943144);
            style = new Style(collection);
            styleArray[6] = style;
            style.Pattern = BackgroundType.Solid;
            style.SetThemeColor(1, ColorType.Theme, 4, 0.3999755851924192);
            style.SetThemeColor(2, ColorType.Theme, 4, 0.3999755851924192);
            // Entry 7 matches entry 8 except that entry 8 also gets borders 0 and 7. Entry 7
            // becomes GrandTotalRow and entry 8 becomes HeaderRow.
            style = new Style(collection);
            styleArray[7] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, ColorType.Theme, 0, 0.0);
            style.Pattern = BackgroundType.Solid;
            style.SetThemeColor(1, ColorType.Theme, 4, -0.499984740745262);
            style.SetThemeColor(2, ColorType.Theme, 4, -0.499984740745262);
            style = new Style(collection);
            styleArray[8] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, ColorType.Theme, 0, 0.0);
            style.Pattern = BackgroundType.Solid;
            style.SetThemeColor(1, ColorType.Theme, 4, -0.499984740745262);
            style.SetThemeColor(2, ColorType.Theme, 4, -0.499984740745262);
            // This is the only border in the file with zero tint.
            style.SetBorderThemeColor(0, Resources2.FeatureFlags.GetString(723516), ColorType.Theme, 4, 0.0);
            style.SetBorderThemeColor(7, Resources2.FeatureFlags.GetString(723528), ColorType.Theme, 4, -0.499984740745262);
            style = new Style(collection);
            styleArray[9] = style;
            // Entry 9, the WholeTable style, uses theme 1 for slot 0 and fills with theme 4 at
            // tint 0.5999938962981048, a tint used nowhere else in the file. It also gets border 7
            // at 0.7999816888943144.
            style.SetThemeColor(0, ColorType.Theme, 1, 0.0);
            style.Pattern = BackgroundType.Solid;
            style.SetThemeColor(1, ColorType.Theme, 4, 0.5999938962981048);
            style.SetThemeColor(2, ColorType.Theme, 4, 0.5999938962981048);
            style.SetBorderThemeColor(7, Resources2.FeatureFlags.GetString(723540), ColorType.Theme, 4, 0.7999816888943144);
            // Name key 723552 is 12 above the last border key, 723540, matching the step used
            // throughout this method.
            TableStyle style2 = new TableStyle(collection.TableStyles, Resources2.FeatureFlags.GetString(723552));
            // WholeTable comes first in the assignment list, as in the other methods, and receives
            // the last array entry.
            style2.SetElementStyle(TableStyleElementType.WholeTable, 1, styleArray[9]);
            style2.SetElementStyle(TableStyleElementType.HeaderRow, 1, styleArray[8]);
            style2.SetElementStyle(TableStyleElementType.GrandTotalRow, 1, styleArray[7]);
            style2.SetElementStyle(TableStyleElementType.SecondRowStripe, 1, styleArray[6]);
            style2.SetElementStyle(TableStyleElementType.SecondColumnStripe, 1, styleArray[5]);
            style2.SetElementStyle(TableStyleElementType.FirstSubtotalRow, 1, styleArray[4]);
            style2.SetElementStyle(TableStyleElementType.FirstRowSubheading, 1, styleArray[3]);
            style2.SetElementStyle(TableStyleElementType.SecondRowSubheading, 1, styleArray[2]);
            style2.SetElementStyle(TableStyleElementType.PageFieldLabels, 1, styleArray[1]);
            // PageFieldValues is set only by this method, and it takes styleArray[0].
            style2.SetElementStyle(TableStyleElementType.PageFieldValues, 1, styleArray[0]);
            // Returns the new TableStyle with ten element styles attached, one fewer than each of
            // the other three methods.
            return style2;
        }
    }
}
