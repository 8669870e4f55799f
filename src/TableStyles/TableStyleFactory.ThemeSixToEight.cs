/*
 * Builds three Aspose.Cells table styles, named TableStyleMedium15, TableStyleMedium16 and
 * TableStyleMedium17. Each method follows the same path. It fills a twelve-slot array with new
 * Style objects bound to the given WorksheetCollection, setting font, pattern, color and border
 * values that all refer to theme colors. It then creates a TableStyle over that collection's
 * TableStyles and hands each array slot to one table element. The three methods differ only in the
 * theme index used for fills and borders (6, 7 or 8), the resource keys passed for border strings,
 * and the name. No state is shared between calls, and each call returns a new TableStyle.
 */
#pragma warning disable 1591

namespace TableStyles
{
    using System.Runtime.CompilerServices;
    using Aspose.Cells;
    using Aspose.Cells.Tables;

    internal partial class TableStyleFactory
    {
        /// <summary>
        /// Returns a new TableStyle named TableStyleMedium15 whose fills and borders all use theme
        /// index 6. The argument supplies both the context for every new Style and the TableStyles
        /// collection the result is built over. A null argument throws a NullReferenceException no
        /// later than the a.TableStyles read.
        /// </summary>
        internal static Aspose.Cells.Tables.TableStyle CreateTableStyleThemeSix(Aspose.Cells.WorksheetCollection a)
        {
            // Reused as a cursor: each new Style(a) replaces this reference, so earlier styles
            // stay reachable only through styleArray.
            Aspose.Cells.Style style = null;
            // Twelve slots, one per element assigned at the end. Slots are filled here in
            // ascending order but consumed in descending order, so slot 11 becomes WholeTable and
            // slot 0 becomes PageFieldValues.
            Aspose.Cells.Style[] styleArray = new Aspose.Cells.Style[12];
            style = new Aspose.Cells.Style(a);
            // Storing the reference before setting properties works because Style is a class, so
            // the assignments below change the object already held in slot 0.
            styleArray[0] = style;
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetColor(1, Aspose.Cells.ColorType.Theme, 6, 0.7999816888943144);
            style.SetColor(2, Aspose.Cells.ColorType.Theme, 6, 0.7999816888943144);
            // Slot 1 gets the same pattern and colors as slot 0 but is a separate instance, so the
            // two elements never share one Style object.
            style = new Aspose.Cells.Style(a);
            styleArray[1] = style;
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetColor(1, Aspose.Cells.ColorType.Theme, 6, 0.7999816888943144);
            style.SetColor(2, Aspose.Cells.ColorType.Theme, 6, 0.7999816888943144);
            style = new Aspose.Cells.Style(a);
            styleArray[2] = style;
            // Slots 2 to 6 and slot 9 all start with bold plus SetColor argument 0 at theme index
            // 1. They differ only in the fill or borders added afterwards; slots 2 and 4 add
            // nothing more.
            style.Font.IsBold = true;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style = new Aspose.Cells.Style(a);
            styleArray[3] = style;
            style.Font.IsBold = true;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            // Slot 3 is slot 2 plus a solid pattern, using the 0.7999816888943144 value from slots
            // 0 and 1 for SetColor arguments 1 and 2.
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetColor(1, Aspose.Cells.ColorType.Theme, 6, 0.7999816888943144);
            style.SetColor(2, Aspose.Cells.ColorType.Theme, 6, 0.7999816888943144);
            style = new Aspose.Cells.Style(a);
            styleArray[4] = style;
            style.Font.IsBold = true;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style = new Aspose.Cells.Style(a);
            styleArray[5] = style;
            style.Font.IsBold = true;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            // Slot 5 uses 0.5999938962981048 for its fill instead, the same value slot 6 uses for
            // its borders.
            style.SetColor(1, Aspose.Cells.ColorType.Theme, 6, 0.5999938962981048);
            style.SetColor(2, Aspose.Cells.ColorType.Theme, 6, 0.5999938962981048);
            style = new Aspose.Cells.Style(a);
            styleArray[6] = style;
            style.Font.IsBold = true;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            // Each SetBorder takes a string looked up from Resources2.FeatureFlags by a numeric
            // key. Every key in this file is distinct, so editing one lookup affects only that
            // border. Slot 6 sets border indexes 3, 4, 5 and 0 with one shared theme index and
            // value.
            style.SetBorder(3, Resources2.FeatureFlags.GetString(732512), ColorType.Theme, 6, 0.5999938962981048);
            style.SetBorder(4, Resources2.FeatureFlags.GetString(732528), ColorType.Theme, 6, 0.5999938962981048);
            style.SetBorder(5, Resources2.FeatureFlags.GetString(732544), ColorType.Theme, 6, 0.5999938962981048);
            style.SetBorder(0, Resources2.FeatureFlags.GetString(732560), ColorType.Theme, 6, 0.5999938962981048);
            style = new Aspose.Cells.Style(a);
            styleArray[7] = style;
            // Slot 7 sets only border indexes 3 and 4, while slot 8 below sets 5, 0 and 7. Both
            // use 0.3999755851924192, and they become the column stripe and row stripe
            // respectively.
            style.SetBorder(3, Resources2.FeatureFlags.GetString(732576), ColorType.Theme, 6, 0.3999755851924192);
            style.SetBorder(4, Resources2.FeatureFlags.GetString(732588), ColorType.Theme, 6, 0.3999755851924192);
            style = new Aspose.Cells.Style(a);
            styleArray[8] = style;
            style.SetBorder(5, Resources2.FeatureFlags.GetString(732600), ColorType.Theme, 6, 0.3999755851924192);
            style.SetBorder(0, Resources2.FeatureFlags.GetString(732612), ColorType.Theme, 6, 0.3999755851924192);
            // Border index 7 is set only in slot 8 in each of the three methods.
            style.SetBorder(7, Resources2.FeatureFlags.GetString(732624), ColorType.Theme, 6, 0.3999755851924192);
            style = new Aspose.Cells.Style(a);
            styleArray[9] = style;
            style.Font.IsBold = true;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            // Slot 9, later the grand total row, pairs bold with border indexes 5 and 0 at
            // -0.249977111117893. Slot 10's border is the only other place this negative value
            // appears.
            style.SetBorder(5, Resources2.FeatureFlags.GetString(732636), ColorType.Theme, 6, -0.249977111117893);
            style.SetBorder(0, Resources2.FeatureFlags.GetString(732648), ColorType.Theme, 6, -0.249977111117893);
            style = new Aspose.Cells.Style(a);
            styleArray[10] = style;
            style.Font.IsBold = true;
            // Slot 10, later the header row, is the only slot whose SetColor argument 0 uses theme
            // index 0 rather than 1. Its SetColor arguments 1 and 2 use theme index 6 with 0.0,
            // unlike the nonzero values in the other filled slots 0, 1, 3 and 5.
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 0, 0.0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetColor(1, Aspose.Cells.ColorType.Theme, 6, 0.0);
            style.SetColor(2, Aspose.Cells.ColorType.Theme, 6, 0.0);
            style.SetBorder(5, Resources2.FeatureFlags.GetString(732664), ColorType.Theme, 6, -0.249977111117893);
            style = new Aspose.Cells.Style(a);
            styleArray[11] = style;
            // Slot 11 sets only SetColor argument 0 at theme index 1, with no bold, pattern or
            // border, and becomes the WholeTable style.
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            // Created only after all twelve styles are complete. Every SetElementStyle call below
            // passes 1 as its second argument.
            Aspose.Cells.Tables.TableStyle style2 = new Aspose.Cells.Tables.TableStyle(a.TableStyles, "TableStyleMedium15");
            // The slot-to-element mapping is positional. If the fill order above changes without
            // these indexes changing, styles attach to the wrong elements: swapping slots 9 and
            // 10, for example, would give the header row the grand total borders.
            style2.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.WholeTable, 1, styleArray[11]);
            style2.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.HeaderRow, 1, styleArray[10]);
            style2.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.GrandTotalRow, 1, styleArray[9]);
            style2.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.FirstRowStripe, 1, styleArray[8]);
            style2.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.FirstColumnStripe, 1, styleArray[7]);
            style2.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.FirstSubtotalColumn, 1, styleArray[6]);
            style2.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.FirstSubtotalRow, 1, styleArray[5]);
            style2.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.SecondSubtotalRow, 1, styleArray[4]);
            style2.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.FirstRowSubheading, 1, styleArray[3]);
            style2.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.SecondRowSubheading, 1, styleArray[2]);
            style2.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.PageFieldLabels, 1, styleArray[1]);
            style2.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.PageFieldValues, 1, styleArray[0]);
            // The caller receives the only reference to the new TableStyle; nothing here stores
            // it.
            return style2;
        }

        /// <summary>
        /// Same construction as CreateTableStyleThemeSix, but with theme index 7 in place of 6 for
        /// every fill and border, its own keys 732720 to 732872, and the name TableStyleMedium16.
        /// Font settings, numeric values and the slot-to-element mapping are unchanged.
        /// </summary>
        internal static Aspose.Cells.Tables.TableStyle CreateTableStyleThemeSeven(Aspose.Cells.WorksheetCollection a)
        {
            Aspose.Cells.Style style = null;
            // Slot layout matches the previous method, so slot k here maps to the same element as
            // slot k there.
            Aspose.Cells.Style[] styleArray = new Aspose.Cells.Style[12];
            style = new Aspose.Cells.Style(a);
            styleArray[0] = style;
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetColor(1, Aspose.Cells.ColorType.Theme, 7, 0.7999816888943144);
            style.SetColor(2, Aspose.Cells.ColorType.Theme, 7, 0.7999816888943144);
            style = new Aspose.Cells.Style(a);
            styleArray[1] = style;
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetColor(1, Aspose.Cells.ColorType.Theme, 7, 0.7999816888943144);
            style.SetColor(2, Aspose.Cells.ColorType.Theme, 7, 0.7999816888943144);
            style = new Aspose.Cells.Style(a);
            styleArray[2] = style;
            style.Font.IsBold = true;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style = new Aspose.Cells.Style(a);
            styleArray[3] = style;
            style.Font.IsBold = true;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetColor(1, Aspose.Cells.ColorType.Theme, 7, 0.7999816888943144);
            style.SetColor(2, Aspose.Cells.ColorType.Theme, 7, 0.7999816888943144);
            style = new Aspose.Cells.Style(a);
            styleArray[4] = style;
            style.Font.IsBold = true;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style = new Aspose.Cells.Style(a);
            styleArray[5] = style;
            style.Font.IsBold = true;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetColor(1, Aspose.Cells.ColorType.Theme, 7, 0.5999938962981048);
            style.SetColor(2, Aspose.Cells.ColorType.Theme, 7, 0.5999938962981048);
            style = new Aspose.Cells.Style(a);
            styleArray[6] = style;
            style.Font.IsBold = true;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            // Same border indexes 3, 4, 5 and 0 as slot 6 of the previous method. Only the theme
            // index 7 and the keys differ.
            style.SetBorder(3, Resources2.FeatureFlags.GetString(732720), ColorType.Theme, 7, 0.5999938962981048);
            style.SetBorder(4, Resources2.FeatureFlags.GetString(732736), ColorType.Theme, 7, 0.5999938962981048);
            style.SetBorder(5, Resources2.FeatureFlags.GetString(732752), ColorType.Theme, 7, 0.5999938962981048);
            style.SetBorder(0, Resources2.FeatureFlags.GetString(732768), ColorType.Theme, 7, 0.5999938962981048);
            style = new Aspose.Cells.Style(a);
            styleArray[7] = style;
            style.SetBorder(3, Resources2.FeatureFlags.GetString(732784), ColorType.Theme, 7, 0.3999755851924192);
            style.SetBorder(4, Resources2.FeatureFlags.GetString(732796), ColorType.Theme, 7, 0.3999755851924192);
            style = new Aspose.Cells.Style(a);
            styleArray[8] = style;
            style.SetBorder(5, Resources2.FeatureFlags.GetString(732808), ColorType.Theme, 7, 0.3999755851924192);
            style.SetBorder(0, Resources2.FeatureFlags.GetString(732820), ColorType.Theme, 7, 0.3999755851924192);
            // As before, slot 8 is the only slot setting border index 7, and it becomes
            // FirstRowStripe.
            style.SetBorder(7, Resources2.FeatureFlags.GetString(732832), ColorType.Theme, 7, 0.3999755851924192);
            style = new Aspose.Cells.Style(a);
            styleArray[9] = style;
            style.Font.IsBold = true;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style.SetBorder(5, Resources2.FeatureFlags.GetString(732844), ColorType.Theme, 7, -0.249977111117893);
            style.SetBorder(0, Resources2.FeatureFlags.GetString(732856), ColorType.Theme, 7, -0.249977111117893);
            style = new Aspose.Cells.Style(a);
            styleArray[10] = style;
            style.Font.IsBold = true;
            // The header slot again uses theme index 0 for SetColor argument 0, here over a solid
            // fill at theme index 7 with 0.0.
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 0, 0.0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetColor(1, Aspose.Cells.ColorType.Theme, 7, 0.0);
            style.SetColor(2, Aspose.Cells.ColorType.Theme, 7, 0.0);
            style.SetBorder(5, Resources2.FeatureFlags.GetString(732872), ColorType.Theme, 7, -0.249977111117893);
            style = new Aspose.Cells.Style(a);
            styleArray[11] = style;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            // Only the name and the theme index set earlier distinguish this result from the
            // TableStyleMedium15 one.
            Aspose.Cells.Tables.TableStyle style2 = new Aspose.Cells.Tables.TableStyle(a.TableStyles, "TableStyleMedium16");
            style2.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.WholeTable, 1, styleArray[11]);
            style2.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.HeaderRow, 1, styleArray[10]);
            style2.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.GrandTotalRow, 1, styleArray[9]);
            style2.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.FirstRowStripe, 1, styleArray[8]);
            style2.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.FirstColumnStripe, 1, styleArray[7]);
            style2.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.FirstSubtotalColumn, 1, styleArray[6]);
            style2.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.FirstSubtotalRow, 1, styleArray[5]);
            style2.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.SecondSubtotalRow, 1, styleArray[4]);
            style2.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.FirstRowSubheading, 1, styleArray[3]);
            style2.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.SecondRowSubheading, 1, styleArray[2]);
            style2.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.PageFieldLabels, 1, styleArray[1]);
            style2.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.PageFieldValues, 1, styleArray[0]);
            // Returns a fresh TableStyle on every call, even when called twice with the same
            // collection.
            return style2;
        }

        /// <summary>
        /// Same construction again with theme index 8, keys 732928 to 733080, and the name
        /// TableStyleMedium17. The short type names resolve through the using directives to the
        /// same Aspose.Cells types the other methods spell out in full.
        /// </summary>
        internal static TableStyle CreateTableStyleThemeEight(WorksheetCollection a)
        {
            Style style = null;
            // Twelve slots as before, filled in ascending order and consumed from slot 11 down to
            // slot 0.
            Style[] styleArray = new Style[12];
            style = new Style(a);
            styleArray[0] = style;
            style.Pattern = BackgroundType.Solid;
            // Slots 0 and 1 again get identical solid fills at 0.7999816888943144, as two separate
            // Style objects.
            style.SetColor(1, ColorType.Theme, 8, 0.7999816888943144);
            style.SetColor(2, ColorType.Theme, 8, 0.7999816888943144);
            style = new Style(a);
            styleArray[1] = style;
            style.Pattern = BackgroundType.Solid;
            style.SetColor(1, ColorType.Theme, 8, 0.7999816888943144);
            style.SetColor(2, ColorType.Theme, 8, 0.7999816888943144);
            style = new Style(a);
            styleArray[2] = style;
            style.Font.IsBold = true;
            style.SetColor(0, ColorType.Theme, 1, 0.0);
            style = new Style(a);
            styleArray[3] = style;
            style.Font.IsBold = true;
            style.SetColor(0, ColorType.Theme, 1, 0.0);
            style.Pattern = BackgroundType.Solid;
            style.SetColor(1, ColorType.Theme, 8, 0.7999816888943144);
            style.SetColor(2, ColorType.Theme, 8, 0.7999816888943144);
            style = new Style(a);
            styleArray[4] = style;
            style.Font.IsBold = true;
            style.SetColor(0, ColorType.Theme, 1, 0.0);
            style = new Style(a);
            styleArray[5] = style;
            style.Font.IsBold = true;
            style.SetColor(0, ColorType.Theme, 1, 0.0);
            style.Pattern = BackgroundType.Solid;
            style.SetColor(1, ColorType.Theme, 8, 0.5999938962981048);
            style.SetColor(2, ColorType.Theme, 8, 0.5999938962981048);
            style = new Style(a);
            styleArray[6] = style;
            style.Font.IsBold = true;
            style.SetColor(0, ColorType.Theme, 1, 0.0);
            // Slot 6 again sets border indexes 3, 4, 5 and 0, now at theme index 8, with keys
            // unique to this method.
            style.SetBorder(3, Resources2.FeatureFlags.GetString(732928), ColorType.Theme, 8, 0.5999938962981048);
            style.SetBorder(4, Resources2.FeatureFlags.GetString(732944), ColorType.Theme, 8, 0.5999938962981048);
            style.SetBorder(5, Resources2.FeatureFlags.GetString(732960), ColorType.Theme, 8, 0.5999938962981048);
            style.SetBorder(0, Resources2.FeatureFlags.GetString(732976), ColorType.Theme, 8, 0.5999938962981048);
            style = new Style(a);
            styleArray[7] = style;
            style.SetBorder(3, Resources2.FeatureFlags.GetString(732992), ColorType.Theme, 8, 0.3999755851924192);
            style.SetBorder(4, Resources2.FeatureFlags.GetString(733004), ColorType.Theme, 8, 0.3999755851924192);
            style = new Style(a);
            styleArray[8] = style;
            style.SetBorder(5, Resources2.FeatureFlags.GetString(733016), ColorType.Theme, 8, 0.3999755851924192);
            style.SetBorder(0, Resources2.FeatureFlags.GetString(733028), ColorType.Theme, 8, 0.3999755851924192);
            // Slot 8 again is the only one setting border index 7 in this method.
            style.SetBorder(7, Resources2.FeatureFlags.GetString(733040), ColorType.Theme, 8, 0.3999755851924192);
            style = new Style(a);
            styleArray[9] = style;
            style.Font.IsBold = true;
            style.SetColor(0, ColorType.Theme, 1, 0.0);
            style.SetBorder(5, Resources2.FeatureFlags.GetString(733052), ColorType.Theme, 8, -0.249977111117893);
            style.SetBorder(0, Resources2.FeatureFlags.GetString(733064), ColorType.Theme, 8, -0.249977111117893);
            style = new Style(a);
            styleArray[10] = style;
            style.Font.IsBold = true;
            // The header slot is again the only one with theme index 0 for SetColor argument 0.
            // Its fill uses theme index 8 with 0.0.
            style.SetColor(0, ColorType.Theme, 0, 0.0);
            style.Pattern = BackgroundType.Solid;
            style.SetColor(1, ColorType.Theme, 8, 0.0);
            style.SetColor(2, ColorType.Theme, 8, 0.0);
            style.SetBorder(5, Resources2.FeatureFlags.GetString(733080), ColorType.Theme, 8, -0.249977111117893);
            style = new Style(a);
            styleArray[11] = style;
            style.SetColor(0, ColorType.Theme, 1, 0.0);
            // Built over a.TableStyles only after slot 11 is set, matching the order in the other
            // two methods.
            TableStyle style2 = new TableStyle(a.TableStyles, "TableStyleMedium17");
            // The mapping is identical to the other two methods, so a change to slot order must be
            // made in all three to keep them alike.
            style2.SetElementStyle(TableStyleElementType.WholeTable, 1, styleArray[11]);
            style2.SetElementStyle(TableStyleElementType.HeaderRow, 1, styleArray[10]);
            style2.SetElementStyle(TableStyleElementType.GrandTotalRow, 1, styleArray[9]);
            style2.SetElementStyle(TableStyleElementType.FirstRowStripe, 1, styleArray[8]);
            style2.SetElementStyle(TableStyleElementType.FirstColumnStripe, 1, styleArray[7]);
            style2.SetElementStyle(TableStyleElementType.FirstSubtotalColumn, 1, styleArray[6]);
            style2.SetElementStyle(TableStyleElementType.FirstSubtotalRow, 1, styleArray[5]);
            style2.SetElementStyle(TableStyleElementType.SecondSubtotalRow, 1, styleArray[4]);
            style2.SetElementStyle(TableStyleElementType.FirstRowSubheading, 1, styleArray[3]);
            style2.SetElementStyle(TableStyleElementType.SecondRowSubheading, 1, styleArray[2]);
            style2.SetElementStyle(TableStyleElementType.PageFieldLabels, 1, styleArray[1]);
            style2.SetElementStyle(TableStyleElementType.PageFieldValues, 1, styleArray[0]);
            // The caller owns the returned TableStyle; no reference to it or to styleArray
            // survives this method.
            return style2;
        }
    }
}
