/*
 * Builds three custom table styles for a workbook, each from thirteen individually configured
 * Style objects hung on named table style elements. The three methods are identical in layout and
 * differ only in the theme index passed as the fourth argument wherever the accent varies (7, 8 or
 * 9) and in the resource ids used for border arguments and the style name. Each method takes the
 * WorksheetCollection, creates every Style against it, attaches the styles to a new TableStyle
 * built on its TableStyles collection, and returns that TableStyle without storing it anywhere in
 * this class.
 */
using Aspose.Cells;
using Aspose.Cells.Tables;

namespace TableStyles
{
    internal partial class TableStyleFactory
    {
        /// <summary>
        /// Builds the style variant whose varying theme index is 7. Slots c[0] to c[12] are filled
        /// in ascending order, then attached to elements in descending order, so c[12] ends up as
        /// the whole-table style and c[0] as the page field values style.
        /// </summary>
        internal static TableStyle CreateAccent4Style(WorksheetCollection a)
        {
            // b is a cursor that is repointed at each new Style; every block must begin with b =
            // new Style(a), otherwise its settings would land on the previous slot's style.
            Style b = null;
            // Exactly thirteen slots, one for each AddElement call below; adding an element means
            // growing this array and adding a matching block.
            Style[] c = new Style[13];
            
            // Slot 0 gets two borders, selectors 5 and 0, with the same theme index and the same
            // 0.7999816888943144 value; each border argument string comes from its own resource
            // id, and no id repeats in the method.
            b = new Style(a); c[0] = b;
            b.SetThemeBorder(5, Resources2.FeatureFlags.GetString(736538), ColorType.Theme, 7, 0.7999816888943144);
            b.SetThemeBorder(0, Resources2.FeatureFlags.GetString(736550), ColorType.Theme, 7, 0.7999816888943144);
            
            // Slot 1 has the same settings as slot 0 but is a separate Style object with its own
            // resource ids, so editing one does not change the other.
            b = new Style(a); c[1] = b;
            b.SetThemeBorder(5, Resources2.FeatureFlags.GetString(736562), ColorType.Theme, 7, 0.7999816888943144);
            b.SetThemeBorder(0, Resources2.FeatureFlags.GetString(736574), ColorType.Theme, 7, 0.7999816888943144);
            
            // Where SetThemeColor is called with selectors 1 and 2, the pattern is set to Solid
            // first in every such block; blocks that only call selector 0 never set a pattern.
            b = new Style(a); c[2] = b;
            b.Pattern = BackgroundType.Solid;
            b.SetThemeColor(1, ColorType.Theme, 7, 0.7999816888943144);
            b.SetThemeColor(2, ColorType.Theme, 7, 0.7999816888943144);
            // This border is the only one in the method with a last argument of 0.0 while using
            // the varying theme index; every other border here passes a non-zero value.
            b.SetThemeBorder(0, Resources2.FeatureFlags.GetString(736586), ColorType.Theme, 7, 0.0);
            
            // Slot 3 combines a selector-0 colour on theme index 0, a solid fill at
            // 0.3999755851924192, and two borders at different values (0.7999816888943144 for
            // selector 0, 0.3999755851924192 for selector 7).
            b = new Style(a); c[3] = b;
            b.SetThemeColor(0, ColorType.Theme, 0, 0.0);
            b.Pattern = BackgroundType.Solid;
            b.SetThemeColor(1, ColorType.Theme, 7, 0.3999755851924192);
            b.SetThemeColor(2, ColorType.Theme, 7, 0.3999755851924192);
            b.SetThemeBorder(0, Resources2.FeatureFlags.GetString(736598), ColorType.Theme, 7, 0.7999816888943144);
            b.SetThemeBorder(7, Resources2.FeatureFlags.GetString(736610), ColorType.Theme, 7, 0.3999755851924192);
            
            // Slot 4 carries a single border, and it is the only place in the method that uses
            // 0.5999938962981048.
            b = new Style(a); c[4] = b;
            b.SetThemeBorder(0, Resources2.FeatureFlags.GetString(736622), ColorType.Theme, 7, 0.5999938962981048);
            
            // Slot 5 is the one style that never uses the varying theme index: bold, selector 0 on
            // index 1, and a solid fill on index 0 at -0.1499984740745262. It is therefore
            // identical across all three methods.
            b = new Style(a); c[5] = b;
            b.Font.IsBold = true;
            b.SetThemeColor(0, ColorType.Theme, 1, 0.0);
            b.Pattern = BackgroundType.Solid;
            b.SetThemeColor(1, ColorType.Theme, 0, -0.1499984740745262);
            b.SetThemeColor(2, ColorType.Theme, 0, -0.1499984740745262);
            
            // Slot 6 differs from slot 5 only in using index 0 for selector 0 and the varying
            // index at 0.3999755851924192 for the fill.
            b = new Style(a); c[6] = b;
            b.Font.IsBold = true;
            b.SetThemeColor(0, ColorType.Theme, 0, 0.0);
            b.Pattern = BackgroundType.Solid;
            b.SetThemeColor(1, ColorType.Theme, 7, 0.3999755851924192);
            b.SetThemeColor(2, ColorType.Theme, 7, 0.3999755851924192);
            
            // Slot 7 has no fill and no borders, only bold text and a selector-0 colour on index
            // 0.
            b = new Style(a); c[7] = b;
            b.Font.IsBold = true;
            b.SetThemeColor(0, ColorType.Theme, 0, 0.0);
            
            // Slot 8 is the only style using border selectors 3 and 4; both share the
            // -0.249977111117893 value.
            b = new Style(a); c[8] = b;
            b.SetThemeBorder(3, Resources2.FeatureFlags.GetString(736634), ColorType.Theme, 7, -0.249977111117893);
            b.SetThemeBorder(4, Resources2.FeatureFlags.GetString(736646), ColorType.Theme, 7, -0.249977111117893);
            
            // Slot 9 sets three borders (selectors 5, 0 and 7), all at -0.249977111117893.
            b = new Style(a); c[9] = b;
            b.SetThemeBorder(5, Resources2.FeatureFlags.GetString(736658), ColorType.Theme, 7, -0.249977111117893);
            b.SetThemeBorder(0, Resources2.FeatureFlags.GetString(736670), ColorType.Theme, 7, -0.249977111117893);
            b.SetThemeBorder(7, Resources2.FeatureFlags.GetString(736682), ColorType.Theme, 7, -0.249977111117893);
            
            // Slot 10 pairs bold text on index 1 with a single selector-5 border.
            b = new Style(a); c[10] = b;
            b.Font.IsBold = true;
            b.SetThemeColor(0, ColorType.Theme, 1, 0.0);
            b.SetThemeBorder(5, Resources2.FeatureFlags.GetString(736694), ColorType.Theme, 7, -0.249977111117893);
            
            // Slot 11 uses -0.249977111117893 for both the solid fill and its selector-7 border,
            // matching the value used in slots 8 to 10.
            b = new Style(a); c[11] = b;
            b.SetThemeColor(0, ColorType.Theme, 0, 0.0);
            b.Pattern = BackgroundType.Solid;
            b.SetThemeColor(1, ColorType.Theme, 7, -0.249977111117893);
            b.SetThemeColor(2, ColorType.Theme, 7, -0.249977111117893);
            b.SetThemeBorder(7, Resources2.FeatureFlags.GetString(736710), ColorType.Theme, 7, -0.249977111117893);
            
            // Slot 12 ends up as the whole-table element; its selector-7 border returns to
            // 0.7999816888943144.
            b = new Style(a); c[12] = b;
            b.SetThemeColor(0, ColorType.Theme, 1, 0.0);
            b.SetThemeBorder(7, Resources2.FeatureFlags.GetString(736722), ColorType.Theme, 7, 0.7999816888943144);
            
            // The TableStyle is created on a.TableStyles and named by a resource string; the name
            // id is the last and highest id used in the method.
            TableStyle d = new TableStyle(a.TableStyles, Resources2.FeatureFlags.GetString(736734));
            // Slots map to elements in reverse: the n-th AddElement call, counting from zero,
            // takes c[12 - n]. For example, the second call (n = 1) attaches c[11] to HeaderRow,
            // and the last call (n = 12) attaches c[0] to PageFieldValues. Every call passes 1 as
            // the middle argument.
            d.AddElement(TableStyleElementType.WholeTable, 1, c[12]);
            d.AddElement(TableStyleElementType.HeaderRow, 1, c[11]);
            d.AddElement(TableStyleElementType.GrandTotalRow, 1, c[10]);
            d.AddElement(TableStyleElementType.FirstRowStripe, 1, c[9]);
            d.AddElement(TableStyleElementType.FirstColumnStripe, 1, c[8]);
            d.AddElement(TableStyleElementType.FirstHeaderCell, 1, c[7]);
            d.AddElement(TableStyleElementType.FirstSubtotalRow, 1, c[6]);
            d.AddElement(TableStyleElementType.SecondSubtotalRow, 1, c[5]);
            d.AddElement(TableStyleElementType.FirstColumnSubheading, 1, c[4]);
            d.AddElement(TableStyleElementType.FirstRowSubheading, 1, c[3]);
            d.AddElement(TableStyleElementType.SecondRowSubheading, 1, c[2]);
            d.AddElement(TableStyleElementType.PageFieldLabels, 1, c[1]);
            d.AddElement(TableStyleElementType.PageFieldValues, 1, c[0]);
            // The TableStyle is handed back to the caller; this method keeps no reference to it or
            // to the Style array.
            return d;
        }

        /// <summary>
        /// Same construction as CreateAccent4Style, with theme index 8 wherever that method uses 7;
        /// indices 0 and 1 and every numeric value stay the same.
        /// </summary>
        internal static TableStyle CreateAccent5Style(WorksheetCollection a)
        {
            // As before, b is only a cursor; the array c holds the thirteen styles.
            Style b = null;
            Style[] c = new Style[13];

            // The border resource ids here are new ones, not reused from the index-7 method, so
            // changing a border string for one variant leaves the others untouched.
            b = new Style(a); c[0] = b;
            b.SetThemeBorder(5, Resources2.FeatureFlags.GetString(736772), ColorType.Theme, 8, 0.7999816888943144);
            b.SetThemeBorder(0, Resources2.FeatureFlags.GetString(736784), ColorType.Theme, 8, 0.7999816888943144);

            b = new Style(a); c[1] = b;
            b.SetThemeBorder(5, Resources2.FeatureFlags.GetString(736796), ColorType.Theme, 8, 0.7999816888943144);
            b.SetThemeBorder(0, Resources2.FeatureFlags.GetString(736808), ColorType.Theme, 8, 0.7999816888943144);

            b = new Style(a); c[2] = b;
            b.Pattern = BackgroundType.Solid;
            b.SetThemeColor(1, ColorType.Theme, 8, 0.7999816888943144);
            b.SetThemeColor(2, ColorType.Theme, 8, 0.7999816888943144);
            b.SetThemeBorder(0, Resources2.FeatureFlags.GetString(736820), ColorType.Theme, 8, 0.0);

            b = new Style(a); c[3] = b;
            b.SetThemeColor(0, ColorType.Theme, 0, 0.0);
            b.Pattern = BackgroundType.Solid;
            b.SetThemeColor(1, ColorType.Theme, 8, 0.3999755851924192);
            b.SetThemeColor(2, ColorType.Theme, 8, 0.3999755851924192);
            b.SetThemeBorder(0, Resources2.FeatureFlags.GetString(736832), ColorType.Theme, 8, 0.7999816888943144);
            b.SetThemeBorder(7, Resources2.FeatureFlags.GetString(736844), ColorType.Theme, 8, 0.3999755851924192);

            b = new Style(a); c[4] = b;
            b.SetThemeBorder(0, Resources2.FeatureFlags.GetString(736856), ColorType.Theme, 8, 0.5999938962981048);

            // Slot 5 is unchanged from the other variants because it uses only indices 0 and 1.
            b = new Style(a); c[5] = b;
            b.Font.IsBold = true;
            b.SetThemeColor(0, ColorType.Theme, 1, 0.0);
            b.Pattern = BackgroundType.Solid;
            b.SetThemeColor(1, ColorType.Theme, 0, -0.1499984740745262);
            b.SetThemeColor(2, ColorType.Theme, 0, -0.1499984740745262);

            b = new Style(a); c[6] = b;
            b.Font.IsBold = true;
            b.SetThemeColor(0, ColorType.Theme, 0, 0.0);
            b.Pattern = BackgroundType.Solid;
            b.SetThemeColor(1, ColorType.Theme, 8, 0.3999755851924192);
            b.SetThemeColor(2, ColorType.Theme, 8, 0.3999755851924192);

            b = new Style(a); c[7] = b;
            b.Font.IsBold = true;
            b.SetThemeColor(0, ColorType.Theme, 0, 0.0);

            // Selectors 3 and 4 again appear only in slot 8.
            b = new Style(a); c[8] = b;
            b.SetThemeBorder(3, Resources2.FeatureFlags.GetString(736868), ColorType.Theme, 8, -0.249977111117893);
            b.SetThemeBorder(4, Resources2.FeatureFlags.GetString(736880), ColorType.Theme, 8, -0.249977111117893);

            b = new Style(a); c[9] = b;
            b.SetThemeBorder(5, Resources2.FeatureFlags.GetString(736892), ColorType.Theme, 8, -0.249977111117893);
            b.SetThemeBorder(0, Resources2.FeatureFlags.GetString(736904), ColorType.Theme, 8, -0.249977111117893);
            b.SetThemeBorder(7, Resources2.FeatureFlags.GetString(736916), ColorType.Theme, 8, -0.249977111117893);

            b = new Style(a); c[10] = b;
            b.Font.IsBold = true;
            b.SetThemeColor(0, ColorType.Theme, 1, 0.0);
            b.SetThemeBorder(5, Resources2.FeatureFlags.GetString(736928), ColorType.Theme, 8, -0.249977111117893);

            // Fill and border both use index 8 at -0.249977111117893, as slot 11 does with 7 in
            // the first method.
            b = new Style(a); c[11] = b;
            b.SetThemeColor(0, ColorType.Theme, 0, 0.0);
            b.Pattern = BackgroundType.Solid;
            b.SetThemeColor(1, ColorType.Theme, 8, -0.249977111117893);
            b.SetThemeColor(2, ColorType.Theme, 8, -0.249977111117893);
            b.SetThemeBorder(7, Resources2.FeatureFlags.GetString(736944), ColorType.Theme, 8, -0.249977111117893);

            b = new Style(a); c[12] = b;
            b.SetThemeColor(0, ColorType.Theme, 1, 0.0);
            b.SetThemeBorder(7, Resources2.FeatureFlags.GetString(736956), ColorType.Theme, 8, 0.7999816888943144);

            // Only the name id and the varying index distinguish this TableStyle from the other
            // two; the element mapping below is the same reverse order.
            TableStyle d = new TableStyle(a.TableStyles, Resources2.FeatureFlags.GetString(736968));
            d.AddElement(TableStyleElementType.WholeTable, 1, c[12]);
            d.AddElement(TableStyleElementType.HeaderRow, 1, c[11]);
            d.AddElement(TableStyleElementType.GrandTotalRow, 1, c[10]);
            d.AddElement(TableStyleElementType.FirstRowStripe, 1, c[9]);
            d.AddElement(TableStyleElementType.FirstColumnStripe, 1, c[8]);
            d.AddElement(TableStyleElementType.FirstHeaderCell, 1, c[7]);
            d.AddElement(TableStyleElementType.FirstSubtotalRow, 1, c[6]);
            d.AddElement(TableStyleElementType.SecondSubtotalRow, 1, c[5]);
            d.AddElement(TableStyleElementType.FirstColumnSubheading, 1, c[4]);
            d.AddElement(TableStyleElementType.FirstRowSubheading, 1, c[3]);
            d.AddElement(TableStyleElementType.SecondRowSubheading, 1, c[2]);
            d.AddElement(TableStyleElementType.PageFieldLabels, 1, c[1]);
            d.AddElement(TableStyleElementType.PageFieldValues, 1, c[0]);
            // The result is returned unregistered beyond being constructed on a.TableStyles.
            return d;
        }

        /// <summary>
        /// Same construction again, with theme index 9 as the varying value; a change to the shared
        /// layout must be repeated in all three methods to keep them consistent.
        /// </summary>
        internal static TableStyle CreateAccent6Style(WorksheetCollection a)
        {
            Style b = null;
            Style[] c = new Style[13];

            // The resource ids continue above the range used by the index-8 method and are
            // distinct for every call.
            b = new Style(a); c[0] = b;
            b.SetThemeBorder(5, Resources2.FeatureFlags.GetString(737006), ColorType.Theme, 9, 0.7999816888943144);
            b.SetThemeBorder(0, Resources2.FeatureFlags.GetString(737018), ColorType.Theme, 9, 0.7999816888943144);

            b = new Style(a); c[1] = b;
            b.SetThemeBorder(5, Resources2.FeatureFlags.GetString(737030), ColorType.Theme, 9, 0.7999816888943144);
            b.SetThemeBorder(0, Resources2.FeatureFlags.GetString(737042), ColorType.Theme, 9, 0.7999816888943144);

            // As in the other variants, the solid pattern precedes the selector-1 and selector-2
            // colours, and the border passes 0.0.
            b = new Style(a); c[2] = b;
            b.Pattern = BackgroundType.Solid;
            b.SetThemeColor(1, ColorType.Theme, 9, 0.7999816888943144);
            b.SetThemeColor(2, ColorType.Theme, 9, 0.7999816888943144);
            b.SetThemeBorder(0, Resources2.FeatureFlags.GetString(737054), ColorType.Theme, 9, 0.0);

            b = new Style(a); c[3] = b;
            b.SetThemeColor(0, ColorType.Theme, 0, 0.0);
            b.Pattern = BackgroundType.Solid;
            b.SetThemeColor(1, ColorType.Theme, 9, 0.3999755851924192);
            b.SetThemeColor(2, ColorType.Theme, 9, 0.3999755851924192);
            b.SetThemeBorder(0, Resources2.FeatureFlags.GetString(737066), ColorType.Theme, 9, 0.7999816888943144);
            b.SetThemeBorder(7, Resources2.FeatureFlags.GetString(737078), ColorType.Theme, 9, 0.3999755851924192);

            // The single border at 0.5999938962981048 appears in slot 4 of every variant.
            b = new Style(a); c[4] = b;
            b.SetThemeBorder(0, Resources2.FeatureFlags.GetString(737090), ColorType.Theme, 9, 0.5999938962981048);

            b = new Style(a); c[5] = b;
            b.Font.IsBold = true;
            b.SetThemeColor(0, ColorType.Theme, 1, 0.0);
            b.Pattern = BackgroundType.Solid;
            b.SetThemeColor(1, ColorType.Theme, 0, -0.1499984740745262);
            b.SetThemeColor(2, ColorType.Theme, 0, -0.1499984740745262);

            b = new Style(a); c[6] = b;
            b.Font.IsBold = true;
            b.SetThemeColor(0, ColorType.Theme, 0, 0.0);
            b.Pattern = BackgroundType.Solid;
            b.SetThemeColor(1, ColorType.Theme, 9, 0.3999755851924192);
            b.SetThemeColor(2, ColorType.Theme, 9, 0.3999755851924192);

            b = new Style(a); c[7] = b;
            b.Font.IsBold = true;
            b.SetThemeColor(0, ColorType.Theme, 0, 0.0);

            // Both borders in slot 8 use index 9 at -0.249977111117893.
            b = new Style(a); c[8] = b;
            b.SetThemeBorder(3, Resources2.FeatureFlags.GetString(737102), ColorType.Theme, 9, -0.249977111117893);
            b.SetThemeBorder(4, Resources2.FeatureFlags.GetString(737114), ColorType.Theme, 9, -0.249977111117893);

            b = new Style(a); c[9] = b;
            b.SetThemeBorder(5, Resources2.FeatureFlags.GetString(737126), ColorType.Theme, 9, -0.249977111117893);
            b.SetThemeBorder(0, Resources2.FeatureFlags.GetString(737138), ColorType.Theme, 9, -0.249977111117893);
            b.SetThemeBorder(7, Resources2.FeatureFlags.GetString(737150), ColorType.Theme, 9, -0.249977111117893);

            b = new Style(a); c[10] = b;
            b.Font.IsBold = true;
            b.SetThemeColor(0, ColorType.Theme, 1, 0.0);
            b.SetThemeBorder(5, Resources2.FeatureFlags.GetString(737162), ColorType.Theme, 9, -0.249977111117893);

            b = new Style(a); c[11] = b;
            b.SetThemeColor(0, ColorType.Theme, 0, 0.0);
            b.Pattern = BackgroundType.Solid;
            b.SetThemeColor(1, ColorType.Theme, 9, -0.249977111117893);
            b.SetThemeColor(2, ColorType.Theme, 9, -0.249977111117893);
            b.SetThemeBorder(7, Resources2.FeatureFlags.GetString(737178), ColorType.Theme, 9, -0.249977111117893);

            // Slot 12 becomes the whole-table style, as in the other two methods.
            b = new Style(a); c[12] = b;
            b.SetThemeColor(0, ColorType.Theme, 1, 0.0);
            b.SetThemeBorder(7, Resources2.FeatureFlags.GetString(737190), ColorType.Theme, 9, 0.7999816888943144);

            // The name comes from its own resource id; the elements that follow map c[12] down to
            // c[0] in the same order as before.
            TableStyle d = new TableStyle(a.TableStyles, Resources2.FeatureFlags.GetString(737202));
            d.AddElement(TableStyleElementType.WholeTable, 1, c[12]);
            d.AddElement(TableStyleElementType.HeaderRow, 1, c[11]);
            d.AddElement(TableStyleElementType.GrandTotalRow, 1, c[10]);
            d.AddElement(TableStyleElementType.FirstRowStripe, 1, c[9]);
            d.AddElement(TableStyleElementType.FirstColumnStripe, 1, c[8]);
            d.AddElement(TableStyleElementType.FirstHeaderCell, 1, c[7]);
            d.AddElement(TableStyleElementType.FirstSubtotalRow, 1, c[6]);
            d.AddElement(TableStyleElementType.SecondSubtotalRow, 1, c[5]);
            d.AddElement(TableStyleElementType.FirstColumnSubheading, 1, c[4]);
            d.AddElement(TableStyleElementType.FirstRowSubheading, 1, c[3]);
            d.AddElement(TableStyleElementType.SecondRowSubheading, 1, c[2]);
            d.AddElement(TableStyleElementType.PageFieldLabels, 1, c[1]);
            d.AddElement(TableStyleElementType.PageFieldValues, 1, c[0]);
            return d;
        }
    }
}
