/*
 * Builds three table styles whose element layout is the same and whose accent colour differs, each
 * from eleven Style objects tied to the supplied WorksheetCollection. Every method works in two
 * phases. First it fills an eleven-slot array, one Style per table element, setting bold font,
 * solid fills and theme-coloured borders. Then it creates a TableStyle named by a string from
 * Resources2.FeatureFlags and binds the slots to elements in reverse index order. The three
 * methods differ only in the accent theme index (5, 6 or 7) and in the resource keys they pass to
 * Resources2.FeatureFlags.GetString.
 */
using Aspose.Cells;
using Aspose.Cells.Tables;

namespace TableStyles
{
    internal partial class TableStyleFactory
    {
        /// <summary>
        /// Returns a TableStyle whose accent parts use theme colour index 5; font, neutral-fill and
        /// stripe-border parts use theme indexes 0 and 1, which are shared with the other two
        /// methods.
        /// </summary>
        internal static TableStyle CreateAccent1TableStyle2(WorksheetCollection worksheets)
        {
            // One variable is reused for all eleven styles; because Style is a reference type,
            // each object is stored in the array first and then configured through this variable,
            // so every later setter changes the stored object.
            Style style = null;
            // Eleven slots, indices 0 to 10, one for each SetElementStyle call below; each slot is
            // assigned exactly once, and a slot left unassigned would reach SetElementStyle as
            // null.
            Style[] array = new Style[11];
            // Slot 0 ends up on PageFieldValues. Fill and border share theme 5, with fill at
            // 0.7999816888943144 and border at 0.3999755851924192, so the border differs from the
            // fill.
            style = new Style(worksheets);
            array[0] = style;
            style.Pattern = BackgroundType.Solid;
            // Foreground and background are set to the same theme colour and value, so the solid
            // pattern above renders one uniform colour whichever of the two is drawn.
            style.SetThemeColor(StyleColorKind.Foreground, ColorType.Theme, 5, 0.7999816888943144);
            style.SetThemeColor(StyleColorKind.Background, ColorType.Theme, 5, 0.7999816888943144);
            // Border index 0 takes its string argument from the resource table by numeric key;
            // each border call in this file uses its own key.
            style.SetThemeBorder(0, Resources2.FeatureFlags.GetString(728154), ColorType.Theme, 5, 0.3999755851924192);
            // Slot 1 (PageFieldLabels) repeats slot 0 and differs only in the resource key passed
            // to the border.
            style = new Style(worksheets);
            array[1] = style;
            style.Pattern = BackgroundType.Solid;
            style.SetThemeColor(StyleColorKind.Foreground, ColorType.Theme, 5, 0.7999816888943144);
            style.SetThemeColor(StyleColorKind.Background, ColorType.Theme, 5, 0.7999816888943144);
            style.SetThemeBorder(0, Resources2.FeatureFlags.GetString(728166), ColorType.Theme, 5, 0.3999755851924192);
            // Slot 2 (SecondRowSubheading) sets bold text in theme colour 1 with value 0.0 and no
            // fill or border, so those parts keep whatever the table shows underneath.
            style = new Style(worksheets);
            array[2] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(StyleColorKind.Font, ColorType.Theme, 1, 0.0);
            // Slot 3 (FirstRowSubheading) adds to slot 2 the same index-0 accent border that slots
            // 0 and 1 use.
            style = new Style(worksheets);
            array[3] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(StyleColorKind.Font, ColorType.Theme, 1, 0.0);
            style.SetThemeBorder(0, Resources2.FeatureFlags.GetString(728178), ColorType.Theme, 5, 0.3999755851924192);
            // Slot 4 (SecondSubtotalRow) has the same settings as slot 2: bold, theme 1 font,
            // nothing else.
            style = new Style(worksheets);
            array[4] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(StyleColorKind.Font, ColorType.Theme, 1, 0.0);
            // Slot 5 (FirstSubtotalRow) is bold with borders on indexes 5 and 0 at value 0.0, so
            // both use the unadjusted accent colour instead of the 0.3999755851924192 value used
            // elsewhere.
            style = new Style(worksheets);
            array[5] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(StyleColorKind.Font, ColorType.Theme, 1, 0.0);
            style.SetThemeBorder(5, Resources2.FeatureFlags.GetString(728190), ColorType.Theme, 5, 0.0);
            style.SetThemeBorder(0, Resources2.FeatureFlags.GetString(728202), ColorType.Theme, 5, 0.0);
            // Slot 6 (FirstSubtotalColumn) is a neutral fill from theme 0 at -0.1499984740745262,
            // with no font change and no border.
            style = new Style(worksheets);
            array[6] = style;
            style.Pattern = BackgroundType.Solid;
            style.SetThemeColor(StyleColorKind.Foreground, ColorType.Theme, 0, -0.1499984740745262);
            style.SetThemeColor(StyleColorKind.Background, ColorType.Theme, 0, -0.1499984740745262);
            // Slot 7 (FirstColumnStripe) keeps slot 6's fill and adds borders on indexes 3 and 4
            // in theme 0 at -0.249977111117893, a value different from the fill.
            style = new Style(worksheets);
            array[7] = style;
            style.Pattern = BackgroundType.Solid;
            style.SetThemeColor(StyleColorKind.Foreground, ColorType.Theme, 0, -0.1499984740745262);
            style.SetThemeColor(StyleColorKind.Background, ColorType.Theme, 0, -0.1499984740745262);
            style.SetThemeBorder(3, Resources2.FeatureFlags.GetString(728214), ColorType.Theme, 0, -0.249977111117893);
            style.SetThemeBorder(4, Resources2.FeatureFlags.GetString(728226), ColorType.Theme, 0, -0.249977111117893);
            // Slot 8 (FirstRowStripe) has the same settings as slot 6, so row and column stripes
            // share one fill colour.
            style = new Style(worksheets);
            array[8] = style;
            style.Pattern = BackgroundType.Solid;
            style.SetThemeColor(StyleColorKind.Foreground, ColorType.Theme, 0, -0.1499984740745262);
            style.SetThemeColor(StyleColorKind.Background, ColorType.Theme, 0, -0.1499984740745262);
            // Slot 9 (GrandTotalRow) combines the bold theme 1 font with the accent fill from
            // slots 0 and 1 and puts its accent border on index 5.
            style = new Style(worksheets);
            array[9] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(StyleColorKind.Font, ColorType.Theme, 1, 0.0);
            style.Pattern = BackgroundType.Solid;
            style.SetThemeColor(StyleColorKind.Foreground, ColorType.Theme, 5, 0.7999816888943144);
            style.SetThemeColor(StyleColorKind.Background, ColorType.Theme, 5, 0.7999816888943144);
            // Index 5 here against index 0 in slot 10 is the only setting that separates the grand
            // total style from the header style, apart from the resource key.
            style.SetThemeBorder(5, Resources2.FeatureFlags.GetString(728238), ColorType.Theme, 5, 0.3999755851924192);
            // Slot 10 (HeaderRow) has the same font and fill as slot 9, with the accent border on
            // index 0 like slots 0, 1 and 3.
            style = new Style(worksheets);
            array[10] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(StyleColorKind.Font, ColorType.Theme, 1, 0.0);
            style.Pattern = BackgroundType.Solid;
            style.SetThemeColor(StyleColorKind.Foreground, ColorType.Theme, 5, 0.7999816888943144);
            style.SetThemeColor(StyleColorKind.Background, ColorType.Theme, 5, 0.7999816888943144);
            style.SetThemeBorder(0, Resources2.FeatureFlags.GetString(728250), ColorType.Theme, 5, 0.3999755851924192);
            // The TableStyle is created against worksheets.TableStyles with a name read from the
            // resource table; the name key is the last key each method uses, after all its border
            // keys.
            TableStyle tableStyle = new TableStyle(worksheets.TableStyles, Resources2.FeatureFlags.GetString(728262));
            // Bindings run from slot 10 down to slot 0, so moving a style to another element means
            // editing the slot number here, not the construction order above. The second argument
            // is 1 in all eleven calls.
            tableStyle.SetElementStyle(TableStyleElementType.HeaderRow, 1, array[10]);
            tableStyle.SetElementStyle(TableStyleElementType.GrandTotalRow, 1, array[9]);
            tableStyle.SetElementStyle(TableStyleElementType.FirstRowStripe, 1, array[8]);
            tableStyle.SetElementStyle(TableStyleElementType.FirstColumnStripe, 1, array[7]);
            tableStyle.SetElementStyle(TableStyleElementType.FirstSubtotalColumn, 1, array[6]);
            tableStyle.SetElementStyle(TableStyleElementType.FirstSubtotalRow, 1, array[5]);
            tableStyle.SetElementStyle(TableStyleElementType.SecondSubtotalRow, 1, array[4]);
            tableStyle.SetElementStyle(TableStyleElementType.FirstRowSubheading, 1, array[3]);
            tableStyle.SetElementStyle(TableStyleElementType.SecondRowSubheading, 1, array[2]);
            tableStyle.SetElementStyle(TableStyleElementType.PageFieldLabels, 1, array[1]);
            // The last binding uses slot 0; after it all eleven slots are attached and none is
            // reused for two elements.
            tableStyle.SetElementStyle(TableStyleElementType.PageFieldValues, 1, array[0]);
            // The caller receives the configured TableStyle; nothing in this method adds it to a
            // collection beyond passing worksheets.TableStyles to the constructor.
            return tableStyle;
        }

        /// <summary>
        /// Same eleven-slot layout and element bindings as CreateAccent1TableStyle2, with theme
        /// colour index 6 in every accent position and its own run of resource keys.
        /// </summary>
        internal static TableStyle CreateAccent2TableStyle(WorksheetCollection worksheets)
        {
            Style style = null;
            // Slot indices and their elements match the first method exactly, so a layout change
            // made there must be repeated here and in CreateAccent3TableStyle5 to keep the three
            // consistent.
            Style[] array = new Style[11];
            style = new Style(worksheets);
            array[0] = style;
            style.Pattern = BackgroundType.Solid;
            // Index 6 replaces 5 in both fill calls and in the border; the values
            // 0.7999816888943144 and 0.3999755851924192 are unchanged.
            style.SetThemeColor(StyleColorKind.Foreground, ColorType.Theme, 6, 0.7999816888943144);
            style.SetThemeColor(StyleColorKind.Background, ColorType.Theme, 6, 0.7999816888943144);
            style.SetThemeBorder(0, Resources2.FeatureFlags.GetString(728300), ColorType.Theme, 6, 0.3999755851924192);
            style = new Style(worksheets);
            array[1] = style;
            style.Pattern = BackgroundType.Solid;
            style.SetThemeColor(StyleColorKind.Foreground, ColorType.Theme, 6, 0.7999816888943144);
            style.SetThemeColor(StyleColorKind.Background, ColorType.Theme, 6, 0.7999816888943144);
            style.SetThemeBorder(0, Resources2.FeatureFlags.GetString(728312), ColorType.Theme, 6, 0.3999755851924192);
            style = new Style(worksheets);
            array[2] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(StyleColorKind.Font, ColorType.Theme, 1, 0.0);
            style = new Style(worksheets);
            array[3] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(StyleColorKind.Font, ColorType.Theme, 1, 0.0);
            // Slot 3's subheading border follows the accent index too, while its font stays on
            // theme 1.
            style.SetThemeBorder(0, Resources2.FeatureFlags.GetString(728324), ColorType.Theme, 6, 0.3999755851924192);
            style = new Style(worksheets);
            array[4] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(StyleColorKind.Font, ColorType.Theme, 1, 0.0);
            style = new Style(worksheets);
            array[5] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(StyleColorKind.Font, ColorType.Theme, 1, 0.0);
            // As in the first method, the subtotal row borders on indexes 5 and 0 use the accent
            // colour at value 0.0.
            style.SetThemeBorder(5, Resources2.FeatureFlags.GetString(728336), ColorType.Theme, 6, 0.0);
            style.SetThemeBorder(0, Resources2.FeatureFlags.GetString(728348), ColorType.Theme, 6, 0.0);
            style = new Style(worksheets);
            array[6] = style;
            style.Pattern = BackgroundType.Solid;
            // The neutral slots 6 to 8 use theme 0 and do not depend on the accent, so they are
            // identical in all three methods.
            style.SetThemeColor(StyleColorKind.Foreground, ColorType.Theme, 0, -0.1499984740745262);
            style.SetThemeColor(StyleColorKind.Background, ColorType.Theme, 0, -0.1499984740745262);
            style = new Style(worksheets);
            array[7] = style;
            style.Pattern = BackgroundType.Solid;
            style.SetThemeColor(StyleColorKind.Foreground, ColorType.Theme, 0, -0.1499984740745262);
            style.SetThemeColor(StyleColorKind.Background, ColorType.Theme, 0, -0.1499984740745262);
            style.SetThemeBorder(3, Resources2.FeatureFlags.GetString(728360), ColorType.Theme, 0, -0.249977111117893);
            style.SetThemeBorder(4, Resources2.FeatureFlags.GetString(728372), ColorType.Theme, 0, -0.249977111117893);
            style = new Style(worksheets);
            array[8] = style;
            style.Pattern = BackgroundType.Solid;
            style.SetThemeColor(StyleColorKind.Foreground, ColorType.Theme, 0, -0.1499984740745262);
            style.SetThemeColor(StyleColorKind.Background, ColorType.Theme, 0, -0.1499984740745262);
            style = new Style(worksheets);
            array[9] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(StyleColorKind.Font, ColorType.Theme, 1, 0.0);
            style.Pattern = BackgroundType.Solid;
            style.SetThemeColor(StyleColorKind.Foreground, ColorType.Theme, 6, 0.7999816888943144);
            style.SetThemeColor(StyleColorKind.Background, ColorType.Theme, 6, 0.7999816888943144);
            // The grand total border sits on index 5 here as well, with the header's on index 0
            // below.
            style.SetThemeBorder(5, Resources2.FeatureFlags.GetString(728384), ColorType.Theme, 6, 0.3999755851924192);
            style = new Style(worksheets);
            array[10] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(StyleColorKind.Font, ColorType.Theme, 1, 0.0);
            style.Pattern = BackgroundType.Solid;
            style.SetThemeColor(StyleColorKind.Foreground, ColorType.Theme, 6, 0.7999816888943144);
            style.SetThemeColor(StyleColorKind.Background, ColorType.Theme, 6, 0.7999816888943144);
            style.SetThemeBorder(0, Resources2.FeatureFlags.GetString(728396), ColorType.Theme, 6, 0.3999755851924192);
            // The style name comes from its own resource key, read only after all eleven styles
            // are built.
            TableStyle tableStyle = new TableStyle(worksheets.TableStyles, Resources2.FeatureFlags.GetString(728408));
            // Same reversed slot-to-element mapping as the first method, slot 10 to HeaderRow down
            // to slot 0 to PageFieldValues.
            tableStyle.SetElementStyle(TableStyleElementType.HeaderRow, 1, array[10]);
            tableStyle.SetElementStyle(TableStyleElementType.GrandTotalRow, 1, array[9]);
            tableStyle.SetElementStyle(TableStyleElementType.FirstRowStripe, 1, array[8]);
            tableStyle.SetElementStyle(TableStyleElementType.FirstColumnStripe, 1, array[7]);
            tableStyle.SetElementStyle(TableStyleElementType.FirstSubtotalColumn, 1, array[6]);
            tableStyle.SetElementStyle(TableStyleElementType.FirstSubtotalRow, 1, array[5]);
            tableStyle.SetElementStyle(TableStyleElementType.SecondSubtotalRow, 1, array[4]);
            tableStyle.SetElementStyle(TableStyleElementType.FirstRowSubheading, 1, array[3]);
            tableStyle.SetElementStyle(TableStyleElementType.SecondRowSubheading, 1, array[2]);
            tableStyle.SetElementStyle(TableStyleElementType.PageFieldLabels, 1, array[1]);
            tableStyle.SetElementStyle(TableStyleElementType.PageFieldValues, 1, array[0]);
            // Returns the accent-6 TableStyle.
            return tableStyle;
        }

        /// <summary>
        /// Third variant with theme colour index 7 in every accent position; everything else
        /// matches the two methods above apart from the resource keys.
        /// </summary>
        internal static TableStyle CreateAccent3TableStyle5(WorksheetCollection worksheets)
        {
            Style style = null;
            Style[] array = new Style[11];
            style = new Style(worksheets);
            array[0] = style;
            style.Pattern = BackgroundType.Solid;
            // Fill values for the accent-7 page field slots keep the 0.7999816888943144 value
            // shared by all accent fills.
            style.SetThemeColor(StyleColorKind.Foreground, ColorType.Theme, 7, 0.7999816888943144);
            style.SetThemeColor(StyleColorKind.Background, ColorType.Theme, 7, 0.7999816888943144);
            style.SetThemeBorder(0, Resources2.FeatureFlags.GetString(728446), ColorType.Theme, 7, 0.3999755851924192);
            style = new Style(worksheets);
            array[1] = style;
            style.Pattern = BackgroundType.Solid;
            style.SetThemeColor(StyleColorKind.Foreground, ColorType.Theme, 7, 0.7999816888943144);
            style.SetThemeColor(StyleColorKind.Background, ColorType.Theme, 7, 0.7999816888943144);
            style.SetThemeBorder(0, Resources2.FeatureFlags.GetString(728458), ColorType.Theme, 7, 0.3999755851924192);
            style = new Style(worksheets);
            array[2] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(StyleColorKind.Font, ColorType.Theme, 1, 0.0);
            style = new Style(worksheets);
            array[3] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(StyleColorKind.Font, ColorType.Theme, 1, 0.0);
            style.SetThemeBorder(0, Resources2.FeatureFlags.GetString(728470), ColorType.Theme, 7, 0.3999755851924192);
            style = new Style(worksheets);
            array[4] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(StyleColorKind.Font, ColorType.Theme, 1, 0.0);
            style = new Style(worksheets);
            array[5] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(StyleColorKind.Font, ColorType.Theme, 1, 0.0);
            // Subtotal row borders use index 7 at value 0.0, matching the pattern of the other two
            // methods.
            style.SetThemeBorder(5, Resources2.FeatureFlags.GetString(728482), ColorType.Theme, 7, 0.0);
            style.SetThemeBorder(0, Resources2.FeatureFlags.GetString(728494), ColorType.Theme, 7, 0.0);
            style = new Style(worksheets);
            array[6] = style;
            style.Pattern = BackgroundType.Solid;
            style.SetThemeColor(StyleColorKind.Foreground, ColorType.Theme, 0, -0.1499984740745262);
            style.SetThemeColor(StyleColorKind.Background, ColorType.Theme, 0, -0.1499984740745262);
            style = new Style(worksheets);
            array[7] = style;
            style.Pattern = BackgroundType.Solid;
            style.SetThemeColor(StyleColorKind.Foreground, ColorType.Theme, 0, -0.1499984740745262);
            style.SetThemeColor(StyleColorKind.Background, ColorType.Theme, 0, -0.1499984740745262);
            // The stripe column borders on indexes 3 and 4 stay on theme 0 at -0.249977111117893,
            // independent of the accent.
            style.SetThemeBorder(3, Resources2.FeatureFlags.GetString(728506), ColorType.Theme, 0, -0.249977111117893);
            style.SetThemeBorder(4, Resources2.FeatureFlags.GetString(728518), ColorType.Theme, 0, -0.249977111117893);
            style = new Style(worksheets);
            array[8] = style;
            style.Pattern = BackgroundType.Solid;
            style.SetThemeColor(StyleColorKind.Foreground, ColorType.Theme, 0, -0.1499984740745262);
            style.SetThemeColor(StyleColorKind.Background, ColorType.Theme, 0, -0.1499984740745262);
            style = new Style(worksheets);
            array[9] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(StyleColorKind.Font, ColorType.Theme, 1, 0.0);
            style.Pattern = BackgroundType.Solid;
            style.SetThemeColor(StyleColorKind.Foreground, ColorType.Theme, 7, 0.7999816888943144);
            style.SetThemeColor(StyleColorKind.Background, ColorType.Theme, 7, 0.7999816888943144);
            // The grand total accent border uses index 5 and theme 7 at 0.3999755851924192.
            style.SetThemeBorder(5, Resources2.FeatureFlags.GetString(728530), ColorType.Theme, 7, 0.3999755851924192);
            style = new Style(worksheets);
            array[10] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(StyleColorKind.Font, ColorType.Theme, 1, 0.0);
            style.Pattern = BackgroundType.Solid;
            style.SetThemeColor(StyleColorKind.Foreground, ColorType.Theme, 7, 0.7999816888943144);
            style.SetThemeColor(StyleColorKind.Background, ColorType.Theme, 7, 0.7999816888943144);
            style.SetThemeBorder(0, Resources2.FeatureFlags.GetString(728542), ColorType.Theme, 7, 0.3999755851924192);
            // The table style name is fetched by the final key in this method's run.
            TableStyle tableStyle = new TableStyle(worksheets.TableStyles, Resources2.FeatureFlags.GetString(728554));
            // Element bindings match the other two methods in element, slot and order.
            tableStyle.SetElementStyle(TableStyleElementType.HeaderRow, 1, array[10]);
            tableStyle.SetElementStyle(TableStyleElementType.GrandTotalRow, 1, array[9]);
            tableStyle.SetElementStyle(TableStyleElementType.FirstRowStripe, 1, array[8]);
            tableStyle.SetElementStyle(TableStyleElementType.FirstColumnStripe, 1, array[7]);
            tableStyle.SetElementStyle(TableStyleElementType.FirstSubtotalColumn, 1, array[6]);
            tableStyle.SetElementStyle(TableStyleElementType.FirstSubtotalRow, 1, array[5]);
            tableStyle.SetElementStyle(TableStyleElementType.SecondSubtotalRow, 1, array[4]);
            tableStyle.SetElementStyle(TableStyleElementType.FirstRowSubheading, 1, array[3]);
            tableStyle.SetElementStyle(TableStyleElementType.SecondRowSubheading, 1, array[2]);
            tableStyle.SetElementStyle(TableStyleElementType.PageFieldLabels, 1, array[1]);
            tableStyle.SetElementStyle(TableStyleElementType.PageFieldValues, 1, array[0]);
            // Returns the accent-7 TableStyle; its Style objects are not shared with the styles
            // the other methods return.
            return tableStyle;
        }
    }
}
