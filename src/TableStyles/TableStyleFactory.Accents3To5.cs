/*
 * Builds three table styles, one per method, for the table style collection of a given
 * WorksheetCollection. The three differ only in the accent theme index used for fills and borders
 * (6, 7 and 8) and in the integer keys passed to Resources2.FeatureFlags.GetString. Each method
 * first fills a 13-slot Style array in index order, creating a new Style bound to the given
 * worksheets for every slot. It then constructs a TableStyle named by one more resource string and
 * binds the slots to element types in reverse order, from slot 12 to WholeTable down to slot 0 to
 * PageFieldValues. Nothing is shared between calls: every call creates new Style and TableStyle
 * objects.
 */
namespace TableStyles
{
    internal partial class TableStyleFactory
    {
        /// <summary>
        /// Returns a new TableStyle whose accent fills and borders use theme index 6. The
        /// worksheets argument owns every Style created here and also supplies, through its
        /// TableStyles property, the collection the TableStyle is constructed against. A null
        /// argument therefore cannot get past the TableStyles access, even if the Style
        /// constructors accept it.
        /// </summary>
        internal static global::Aspose.Cells.Tables.TableStyle CreateAccent3TableStyle(global::Aspose.Cells.WorksheetCollection worksheets)
        {
            global::Aspose.Cells.Style style;
            // There are thirteen slots, one for each SetElementStyle call at the end. Adding an
            // element means growing this array and adding a binding. Otherwise an index past 12
            // throws IndexOutOfRangeException, and a slot that is never filled would be passed on
            // as null.
            global::Aspose.Cells.Style[] styles = new global::Aspose.Cells.Style[13];
            // Each Style is stored in its slot before it is configured. Style is a reference type,
            // so later changes made through the style variable still reach the stored object, and
            // the store can come before or after the setters.
            style = new global::Aspose.Cells.Style(worksheets);
            styles[0] = style;
            // Slot 0 gets three borders, chosen by the first argument 4, 5 and 0, all in theme
            // color 1 with a tint of about 0.5. Only the resource key differs between the three
            // calls. The slot is bound to PageFieldValues.
            style.SetBorderThemeColor(4, Resources2.FeatureFlags.GetString(721436), global::Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            style.SetBorderThemeColor(5, Resources2.FeatureFlags.GetString(721452), global::Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            style.SetBorderThemeColor(0, Resources2.FeatureFlags.GetString(721468), global::Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            style = new global::Aspose.Cells.Style(worksheets);
            styles[1] = style;
            // Slot 1 mirrors slot 0 but uses border 3 in place of border 4. It keeps borders 5 and
            // 0, the same theme 1 and the same tint of about 0.5, and it is bound to
            // PageFieldLabels.
            style.SetBorderThemeColor(3, Resources2.FeatureFlags.GetString(721484), global::Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            style.SetBorderThemeColor(5, Resources2.FeatureFlags.GetString(721500), global::Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            style.SetBorderThemeColor(0, Resources2.FeatureFlags.GetString(721516), global::Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            style = new global::Aspose.Cells.Style(worksheets);
            styles[2] = style;
            // Slot 2 sets only bold text and color slot 0 to theme 1 with zero tint, with no fill
            // or border. Slot 6 is this plus a solid fill, and slot 3 is that plus one border.
            style.Font.IsBold = true;
            style.SetThemeColor(0, global::Aspose.Cells.ColorType.Theme, 1, 0.0);
            style = new global::Aspose.Cells.Style(worksheets);
            styles[3] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, global::Aspose.Cells.ColorType.Theme, 1, 0.0);
            // Pattern is switched to Solid next to the two color settings that follow. Color slots
            // 1 and 2 both get theme 6 at a tint of about 0.6, so the two colors match.
            style.Pattern = global::Aspose.Cells.BackgroundType.Solid;
            style.SetThemeColor(1, global::Aspose.Cells.ColorType.Theme, 6, 0.5999938962981048);
            style.SetThemeColor(2, global::Aspose.Cells.ColorType.Theme, 6, 0.5999938962981048);
            // This single border uses a higher tint, about 0.8, than the fill above. Apart from
            // slot 12, slot 3 is the only style in this method with both a fill and a border, and
            // it is bound to FirstRowSubheading.
            style.SetBorderThemeColor(0, Resources2.FeatureFlags.GetString(721532), global::Aspose.Cells.ColorType.Theme, 6, 0.7999816888943144);
            style = new global::Aspose.Cells.Style(worksheets);
            styles[4] = style;
            // Slots 4 and 5 are identical except for their resource keys: one border, index 5, in
            // theme 6 at a tint of about 0.8. They go to ThirdColumnSubheading and
            // SecondColumnSubheading, so editing one without the other makes those two elements
            // differ.
            style.SetBorderThemeColor(5, Resources2.FeatureFlags.GetString(721548), global::Aspose.Cells.ColorType.Theme, 6, 0.7999816888943144);
            style = new global::Aspose.Cells.Style(worksheets);
            styles[5] = style;
            style.SetBorderThemeColor(5, Resources2.FeatureFlags.GetString(721564), global::Aspose.Cells.ColorType.Theme, 6, 0.7999816888943144);
            style = new global::Aspose.Cells.Style(worksheets);
            styles[6] = style;
            // Slot 6 repeats slot 3 without its border, with bold theme 1 text and a solid theme 6
            // fill at a tint of about 0.6. It is bound to FirstSubtotalRow.
            style.Font.IsBold = true;
            style.SetThemeColor(0, global::Aspose.Cells.ColorType.Theme, 1, 0.0);
            style.Pattern = global::Aspose.Cells.BackgroundType.Solid;
            style.SetThemeColor(1, global::Aspose.Cells.ColorType.Theme, 6, 0.5999938962981048);
            style.SetThemeColor(2, global::Aspose.Cells.ColorType.Theme, 6, 0.5999938962981048);
            style = new global::Aspose.Cells.Style(worksheets);
            styles[7] = style;
            // Slots 7 and 8 share the same pair of borders, 3 and 4, in theme 6 at the lowest
            // accent tint used here, about 0.4. They differ only in keys and go to
            // SecondColumnStripe and FirstColumnStripe.
            style.SetBorderThemeColor(3, Resources2.FeatureFlags.GetString(721580), global::Aspose.Cells.ColorType.Theme, 6, 0.3999755851924192);
            style.SetBorderThemeColor(4, Resources2.FeatureFlags.GetString(721592), global::Aspose.Cells.ColorType.Theme, 6, 0.3999755851924192);
            style = new global::Aspose.Cells.Style(worksheets);
            styles[8] = style;
            style.SetBorderThemeColor(3, Resources2.FeatureFlags.GetString(721604), global::Aspose.Cells.ColorType.Theme, 6, 0.3999755851924192);
            style.SetBorderThemeColor(4, Resources2.FeatureFlags.GetString(721616), global::Aspose.Cells.ColorType.Theme, 6, 0.3999755851924192);
            style = new global::Aspose.Cells.Style(worksheets);
            styles[9] = style;
            // Slot 9 draws borders 5 and 0 in theme 6 at a tint of about 0.6 and is bound to
            // SecondRowStripe. In this method it is the only style bound to a row stripe.
            style.SetBorderThemeColor(5, Resources2.FeatureFlags.GetString(721628), global::Aspose.Cells.ColorType.Theme, 6, 0.5999938962981048);
            style.SetBorderThemeColor(0, Resources2.FeatureFlags.GetString(721640), global::Aspose.Cells.ColorType.Theme, 6, 0.5999938962981048);
            style = new global::Aspose.Cells.Style(worksheets);
            styles[10] = style;
            // Slots 10 and 11 are identical: bold text in theme 0 over a solid theme 1 fill at a
            // tint of about 0.25. They use no accent index, so they come out the same in all three
            // methods. They go to GrandTotalRow and HeaderRow.
            style.Font.IsBold = true;
            style.SetThemeColor(0, global::Aspose.Cells.ColorType.Theme, 0, 0.0);
            style.Pattern = global::Aspose.Cells.BackgroundType.Solid;
            style.SetThemeColor(1, global::Aspose.Cells.ColorType.Theme, 1, 0.249977111117893);
            style.SetThemeColor(2, global::Aspose.Cells.ColorType.Theme, 1, 0.249977111117893);
            style = new global::Aspose.Cells.Style(worksheets);
            styles[11] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, global::Aspose.Cells.ColorType.Theme, 0, 0.0);
            style.Pattern = global::Aspose.Cells.BackgroundType.Solid;
            style.SetThemeColor(1, global::Aspose.Cells.ColorType.Theme, 1, 0.249977111117893);
            style.SetThemeColor(2, global::Aspose.Cells.ColorType.Theme, 1, 0.249977111117893);
            style = new global::Aspose.Cells.Style(worksheets);
            styles[12] = style;
            // Slot 12 is bound to WholeTable. It sets theme 1 text that is not bold, a solid theme
            // 6 fill at a tint of about 0.8, and four borders (3, 4, 5 and 0) in theme 1 at a tint
            // of about 0.5. Those border values match slots 0 and 1.
            style.SetThemeColor(0, global::Aspose.Cells.ColorType.Theme, 1, 0.0);
            style.Pattern = global::Aspose.Cells.BackgroundType.Solid;
            style.SetThemeColor(1, global::Aspose.Cells.ColorType.Theme, 6, 0.7999816888943144);
            style.SetThemeColor(2, global::Aspose.Cells.ColorType.Theme, 6, 0.7999816888943144);
            style.SetBorderThemeColor(3, Resources2.FeatureFlags.GetString(721652), global::Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            style.SetBorderThemeColor(4, Resources2.FeatureFlags.GetString(721668), global::Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            style.SetBorderThemeColor(5, Resources2.FeatureFlags.GetString(721684), global::Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            style.SetBorderThemeColor(0, Resources2.FeatureFlags.GetString(721700), global::Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            // The TableStyle is constructed against worksheets.TableStyles and named by a separate
            // resource string. This method only returns it, so what happens to it next is up to
            // the caller.
            global::Aspose.Cells.Tables.TableStyle tableStyle = new global::Aspose.Cells.Tables.TableStyle(worksheets.TableStyles, Resources2.FeatureFlags.GetString(721716));
            // Bindings run from slot 12 down to slot 0, one element type per slot, and the second
            // argument is 1 in every call. Changing an index here moves a look to a different
            // element without touching the styles themselves.
            tableStyle.SetElementStyle(global::Aspose.Cells.Tables.TableStyleElementType.WholeTable, 1, styles[12]);
            tableStyle.SetElementStyle(global::Aspose.Cells.Tables.TableStyleElementType.HeaderRow, 1, styles[11]);
            tableStyle.SetElementStyle(global::Aspose.Cells.Tables.TableStyleElementType.GrandTotalRow, 1, styles[10]);
            tableStyle.SetElementStyle(global::Aspose.Cells.Tables.TableStyleElementType.SecondRowStripe, 1, styles[9]);
            tableStyle.SetElementStyle(global::Aspose.Cells.Tables.TableStyleElementType.FirstColumnStripe, 1, styles[8]);
            tableStyle.SetElementStyle(global::Aspose.Cells.Tables.TableStyleElementType.SecondColumnStripe, 1, styles[7]);
            tableStyle.SetElementStyle(global::Aspose.Cells.Tables.TableStyleElementType.FirstSubtotalRow, 1, styles[6]);
            tableStyle.SetElementStyle(global::Aspose.Cells.Tables.TableStyleElementType.SecondColumnSubheading, 1, styles[5]);
            tableStyle.SetElementStyle(global::Aspose.Cells.Tables.TableStyleElementType.ThirdColumnSubheading, 1, styles[4]);
            tableStyle.SetElementStyle(global::Aspose.Cells.Tables.TableStyleElementType.FirstRowSubheading, 1, styles[3]);
            tableStyle.SetElementStyle(global::Aspose.Cells.Tables.TableStyleElementType.SecondRowSubheading, 1, styles[2]);
            tableStyle.SetElementStyle(global::Aspose.Cells.Tables.TableStyleElementType.PageFieldLabels, 1, styles[1]);
            tableStyle.SetElementStyle(global::Aspose.Cells.Tables.TableStyleElementType.PageFieldValues, 1, styles[0]);
            return tableStyle;
        }

        /// <summary>
        /// Builds the same structure as CreateAccent3TableStyle, putting theme index 7 wherever
        /// that method uses 6 and drawing on its own run of resource keys. The theme 1 borders, the
        /// theme 0 and theme 1 rows and every tint value stay the same, so a visual change made in
        /// one method has to be repeated here.
        /// </summary>
        internal static global::Aspose.Cells.Tables.TableStyle CreateAccent4TableStyle3(global::Aspose.Cells.WorksheetCollection worksheets)
        {
            global::Aspose.Cells.Style style;
            // The 13 slots map one to one onto the thirteen bindings at the end, as in the other
            // two methods.
            global::Aspose.Cells.Style[] styles = new global::Aspose.Cells.Style[13];
            style = new global::Aspose.Cells.Style(worksheets);
            styles[0] = style;
            // Slots 0 and 1 have no accent color, only theme 1 borders at a tint of about 0.5.
            // Their border sets are {4, 5, 0} and {3, 5, 0}.
            style.SetBorderThemeColor(4, Resources2.FeatureFlags.GetString(721752), global::Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            style.SetBorderThemeColor(5, Resources2.FeatureFlags.GetString(721768), global::Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            style.SetBorderThemeColor(0, Resources2.FeatureFlags.GetString(721784), global::Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            style = new global::Aspose.Cells.Style(worksheets);
            styles[1] = style;
            style.SetBorderThemeColor(3, Resources2.FeatureFlags.GetString(721800), global::Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            style.SetBorderThemeColor(5, Resources2.FeatureFlags.GetString(721816), global::Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            style.SetBorderThemeColor(0, Resources2.FeatureFlags.GetString(721832), global::Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            style = new global::Aspose.Cells.Style(worksheets);
            styles[2] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, global::Aspose.Cells.ColorType.Theme, 1, 0.0);
            style = new global::Aspose.Cells.Style(worksheets);
            styles[3] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, global::Aspose.Cells.ColorType.Theme, 1, 0.0);
            style.Pattern = global::Aspose.Cells.BackgroundType.Solid;
            // This is the first place where theme 7 replaces theme 6. The fill in slot 3 gets a
            // tint of about 0.6 and its border, further down, about 0.8.
            style.SetThemeColor(1, global::Aspose.Cells.ColorType.Theme, 7, 0.5999938962981048);
            style.SetThemeColor(2, global::Aspose.Cells.ColorType.Theme, 7, 0.5999938962981048);
            style.SetBorderThemeColor(0, Resources2.FeatureFlags.GetString(721848), global::Aspose.Cells.ColorType.Theme, 7, 0.7999816888943144);
            style = new global::Aspose.Cells.Style(worksheets);
            styles[4] = style;
            style.SetBorderThemeColor(5, Resources2.FeatureFlags.GetString(721864), global::Aspose.Cells.ColorType.Theme, 7, 0.7999816888943144);
            style = new global::Aspose.Cells.Style(worksheets);
            styles[5] = style;
            style.SetBorderThemeColor(5, Resources2.FeatureFlags.GetString(721880), global::Aspose.Cells.ColorType.Theme, 7, 0.7999816888943144);
            style = new global::Aspose.Cells.Style(worksheets);
            styles[6] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, global::Aspose.Cells.ColorType.Theme, 1, 0.0);
            style.Pattern = global::Aspose.Cells.BackgroundType.Solid;
            style.SetThemeColor(1, global::Aspose.Cells.ColorType.Theme, 7, 0.5999938962981048);
            style.SetThemeColor(2, global::Aspose.Cells.ColorType.Theme, 7, 0.5999938962981048);
            style = new global::Aspose.Cells.Style(worksheets);
            styles[7] = style;
            // Slots 7 and 8 again share borders 3 and 4 at a tint of about 0.4 in theme 7, and
            // they differ only in their GetString keys. No key repeats across the three methods.
            style.SetBorderThemeColor(3, Resources2.FeatureFlags.GetString(721896), global::Aspose.Cells.ColorType.Theme, 7, 0.3999755851924192);
            style.SetBorderThemeColor(4, Resources2.FeatureFlags.GetString(721908), global::Aspose.Cells.ColorType.Theme, 7, 0.3999755851924192);
            style = new global::Aspose.Cells.Style(worksheets);
            styles[8] = style;
            style.SetBorderThemeColor(3, Resources2.FeatureFlags.GetString(721920), global::Aspose.Cells.ColorType.Theme, 7, 0.3999755851924192);
            style.SetBorderThemeColor(4, Resources2.FeatureFlags.GetString(721932), global::Aspose.Cells.ColorType.Theme, 7, 0.3999755851924192);
            style = new global::Aspose.Cells.Style(worksheets);
            styles[9] = style;
            style.SetBorderThemeColor(5, Resources2.FeatureFlags.GetString(721944), global::Aspose.Cells.ColorType.Theme, 7, 0.5999938962981048);
            style.SetBorderThemeColor(0, Resources2.FeatureFlags.GetString(721956), global::Aspose.Cells.ColorType.Theme, 7, 0.5999938962981048);
            style = new global::Aspose.Cells.Style(worksheets);
            styles[10] = style;
            style.Font.IsBold = true;
            // The total and header slots keep theme 0 text over a theme 1 fill at a tint of about
            // 0.25, unchanged from the theme 6 method.
            style.SetThemeColor(0, global::Aspose.Cells.ColorType.Theme, 0, 0.0);
            style.Pattern = global::Aspose.Cells.BackgroundType.Solid;
            style.SetThemeColor(1, global::Aspose.Cells.ColorType.Theme, 1, 0.249977111117893);
            style.SetThemeColor(2, global::Aspose.Cells.ColorType.Theme, 1, 0.249977111117893);
            style = new global::Aspose.Cells.Style(worksheets);
            styles[11] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, global::Aspose.Cells.ColorType.Theme, 0, 0.0);
            style.Pattern = global::Aspose.Cells.BackgroundType.Solid;
            style.SetThemeColor(1, global::Aspose.Cells.ColorType.Theme, 1, 0.249977111117893);
            style.SetThemeColor(2, global::Aspose.Cells.ColorType.Theme, 1, 0.249977111117893);
            style = new global::Aspose.Cells.Style(worksheets);
            styles[12] = style;
            // The WholeTable slot gets a theme 7 fill at a tint of about 0.8, but its four borders
            // stay in theme 1 like slots 0 and 1.
            style.SetThemeColor(0, global::Aspose.Cells.ColorType.Theme, 1, 0.0);
            style.Pattern = global::Aspose.Cells.BackgroundType.Solid;
            style.SetThemeColor(1, global::Aspose.Cells.ColorType.Theme, 7, 0.7999816888943144);
            style.SetThemeColor(2, global::Aspose.Cells.ColorType.Theme, 7, 0.7999816888943144);
            style.SetBorderThemeColor(3, Resources2.FeatureFlags.GetString(721968), global::Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            style.SetBorderThemeColor(4, Resources2.FeatureFlags.GetString(721984), global::Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            style.SetBorderThemeColor(5, Resources2.FeatureFlags.GetString(722000), global::Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            style.SetBorderThemeColor(0, Resources2.FeatureFlags.GetString(722016), global::Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            // This name key is the last of this method's keys, and the TableStyle is built against
            // the same worksheets.TableStyles collection as in the other methods.
            global::Aspose.Cells.Tables.TableStyle tableStyle = new global::Aspose.Cells.Tables.TableStyle(worksheets.TableStyles, Resources2.FeatureFlags.GetString(722032));
            // Slot 12 to WholeTable down to slot 0 to PageFieldValues, with the same element order
            // and second argument 1 as the other two methods.
            tableStyle.SetElementStyle(global::Aspose.Cells.Tables.TableStyleElementType.WholeTable, 1, styles[12]);
            tableStyle.SetElementStyle(global::Aspose.Cells.Tables.TableStyleElementType.HeaderRow, 1, styles[11]);
            tableStyle.SetElementStyle(global::Aspose.Cells.Tables.TableStyleElementType.GrandTotalRow, 1, styles[10]);
            tableStyle.SetElementStyle(global::Aspose.Cells.Tables.TableStyleElementType.SecondRowStripe, 1, styles[9]);
            tableStyle.SetElementStyle(global::Aspose.Cells.Tables.TableStyleElementType.FirstColumnStripe, 1, styles[8]);
            tableStyle.SetElementStyle(global::Aspose.Cells.Tables.TableStyleElementType.SecondColumnStripe, 1, styles[7]);
            tableStyle.SetElementStyle(global::Aspose.Cells.Tables.TableStyleElementType.FirstSubtotalRow, 1, styles[6]);
            tableStyle.SetElementStyle(global::Aspose.Cells.Tables.TableStyleElementType.SecondColumnSubheading, 1, styles[5]);
            tableStyle.SetElementStyle(global::Aspose.Cells.Tables.TableStyleElementType.ThirdColumnSubheading, 1, styles[4]);
            tableStyle.SetElementStyle(global::Aspose.Cells.Tables.TableStyleElementType.FirstRowSubheading, 1, styles[3]);
            tableStyle.SetElementStyle(global::Aspose.Cells.Tables.TableStyleElementType.SecondRowSubheading, 1, styles[2]);
            tableStyle.SetElementStyle(global::Aspose.Cells.Tables.TableStyleElementType.PageFieldLabels, 1, styles[1]);
            tableStyle.SetElementStyle(global::Aspose.Cells.Tables.TableStyleElementType.PageFieldValues, 1, styles[0]);
            return tableStyle;
        }

        /// <summary>
        /// Builds the same structure as the other two methods with theme index 8 as the accent,
        /// following the same pattern of theme 1 borders and theme 0 and theme 1 header and total
        /// rows. Tints and border indexes are unchanged, and only the accent index and the resource
        /// keys differ.
        /// </summary>
        internal static global::Aspose.Cells.Tables.TableStyle CreateAccent5TableStyle4(global::Aspose.Cells.WorksheetCollection worksheets)
        {
            global::Aspose.Cells.Style style;
            global::Aspose.Cells.Style[] styles = new global::Aspose.Cells.Style[13];
            style = new global::Aspose.Cells.Style(worksheets);
            styles[0] = style;
            // Slots 0 and 1 again use theme 1 borders at a tint of about 0.5 only. Their border
            // sets are {4, 5, 0} and {3, 5, 0}.
            style.SetBorderThemeColor(4, Resources2.FeatureFlags.GetString(722068), global::Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            style.SetBorderThemeColor(5, Resources2.FeatureFlags.GetString(722084), global::Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            style.SetBorderThemeColor(0, Resources2.FeatureFlags.GetString(722100), global::Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            style = new global::Aspose.Cells.Style(worksheets);
            styles[1] = style;
            style.SetBorderThemeColor(3, Resources2.FeatureFlags.GetString(722116), global::Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            style.SetBorderThemeColor(5, Resources2.FeatureFlags.GetString(722132), global::Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            style.SetBorderThemeColor(0, Resources2.FeatureFlags.GetString(722148), global::Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            style = new global::Aspose.Cells.Style(worksheets);
            styles[2] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, global::Aspose.Cells.ColorType.Theme, 1, 0.0);
            style = new global::Aspose.Cells.Style(worksheets);
            styles[3] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, global::Aspose.Cells.ColorType.Theme, 1, 0.0);
            style.Pattern = global::Aspose.Cells.BackgroundType.Solid;
            // Theme 8 replaces the accent from here on. Color slots 1 and 2 both get a tint of
            // about 0.6, so the solid fill uses a single color.
            style.SetThemeColor(1, global::Aspose.Cells.ColorType.Theme, 8, 0.5999938962981048);
            style.SetThemeColor(2, global::Aspose.Cells.ColorType.Theme, 8, 0.5999938962981048);
            style.SetBorderThemeColor(0, Resources2.FeatureFlags.GetString(722164), global::Aspose.Cells.ColorType.Theme, 8, 0.7999816888943144);
            style = new global::Aspose.Cells.Style(worksheets);
            styles[4] = style;
            // Slots 4 and 5 repeat one border, index 5, in theme 8 at a tint of about 0.8, and
            // they differ only in their keys.
            style.SetBorderThemeColor(5, Resources2.FeatureFlags.GetString(722180), global::Aspose.Cells.ColorType.Theme, 8, 0.7999816888943144);
            style = new global::Aspose.Cells.Style(worksheets);
            styles[5] = style;
            style.SetBorderThemeColor(5, Resources2.FeatureFlags.GetString(722196), global::Aspose.Cells.ColorType.Theme, 8, 0.7999816888943144);
            style = new global::Aspose.Cells.Style(worksheets);
            styles[6] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, global::Aspose.Cells.ColorType.Theme, 1, 0.0);
            style.Pattern = global::Aspose.Cells.BackgroundType.Solid;
            style.SetThemeColor(1, global::Aspose.Cells.ColorType.Theme, 8, 0.5999938962981048);
            style.SetThemeColor(2, global::Aspose.Cells.ColorType.Theme, 8, 0.5999938962981048);
            style = new global::Aspose.Cells.Style(worksheets);
            styles[7] = style;
            // Slots 7 and 8 share borders 3 and 4 in theme 8 at a tint of about 0.4, for the two
            // column stripes.
            style.SetBorderThemeColor(3, Resources2.FeatureFlags.GetString(722212), global::Aspose.Cells.ColorType.Theme, 8, 0.3999755851924192);
            style.SetBorderThemeColor(4, Resources2.FeatureFlags.GetString(722224), global::Aspose.Cells.ColorType.Theme, 8, 0.3999755851924192);
            style = new global::Aspose.Cells.Style(worksheets);
            styles[8] = style;
            style.SetBorderThemeColor(3, Resources2.FeatureFlags.GetString(722236), global::Aspose.Cells.ColorType.Theme, 8, 0.3999755851924192);
            style.SetBorderThemeColor(4, Resources2.FeatureFlags.GetString(722248), global::Aspose.Cells.ColorType.Theme, 8, 0.3999755851924192);
            style = new global::Aspose.Cells.Style(worksheets);
            styles[9] = style;
            // Slot 9, for SecondRowStripe, uses borders 5 and 0 in theme 8 at a tint of about 0.6.
            style.SetBorderThemeColor(5, Resources2.FeatureFlags.GetString(722260), global::Aspose.Cells.ColorType.Theme, 8, 0.5999938962981048);
            style.SetBorderThemeColor(0, Resources2.FeatureFlags.GetString(722272), global::Aspose.Cells.ColorType.Theme, 8, 0.5999938962981048);
            style = new global::Aspose.Cells.Style(worksheets);
            styles[10] = style;
            style.Font.IsBold = true;
            // Slots 10 and 11 stay identical and free of any accent: bold theme 0 text over theme
            // 1 at a tint of about 0.25.
            style.SetThemeColor(0, global::Aspose.Cells.ColorType.Theme, 0, 0.0);
            style.Pattern = global::Aspose.Cells.BackgroundType.Solid;
            style.SetThemeColor(1, global::Aspose.Cells.ColorType.Theme, 1, 0.249977111117893);
            style.SetThemeColor(2, global::Aspose.Cells.ColorType.Theme, 1, 0.249977111117893);
            style = new global::Aspose.Cells.Style(worksheets);
            styles[11] = style;
            style.Font.IsBold = true;
            style.SetThemeColor(0, global::Aspose.Cells.ColorType.Theme, 0, 0.0);
            style.Pattern = global::Aspose.Cells.BackgroundType.Solid;
            style.SetThemeColor(1, global::Aspose.Cells.ColorType.Theme, 1, 0.249977111117893);
            style.SetThemeColor(2, global::Aspose.Cells.ColorType.Theme, 1, 0.249977111117893);
            style = new global::Aspose.Cells.Style(worksheets);
            styles[12] = style;
            // The WholeTable slot gets theme 1 text, a solid theme 8 fill at a tint of about 0.8,
            // and four theme 1 borders at a tint of about 0.5.
            style.SetThemeColor(0, global::Aspose.Cells.ColorType.Theme, 1, 0.0);
            style.Pattern = global::Aspose.Cells.BackgroundType.Solid;
            style.SetThemeColor(1, global::Aspose.Cells.ColorType.Theme, 8, 0.7999816888943144);
            style.SetThemeColor(2, global::Aspose.Cells.ColorType.Theme, 8, 0.7999816888943144);
            style.SetBorderThemeColor(3, Resources2.FeatureFlags.GetString(722284), global::Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            style.SetBorderThemeColor(4, Resources2.FeatureFlags.GetString(722300), global::Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            style.SetBorderThemeColor(5, Resources2.FeatureFlags.GetString(722316), global::Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            style.SetBorderThemeColor(0, Resources2.FeatureFlags.GetString(722332), global::Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            // The table style name comes from its own resource key. The object is only returned,
            // not used further here.
            global::Aspose.Cells.Tables.TableStyle tableStyle = new global::Aspose.Cells.Tables.TableStyle(worksheets.TableStyles, Resources2.FeatureFlags.GetString(722348));
            // Reverse-order binding from slot 12 to slot 0, with second argument 1 throughout.
            // Every element type receives exactly one of the thirteen styles built above.
            tableStyle.SetElementStyle(global::Aspose.Cells.Tables.TableStyleElementType.WholeTable, 1, styles[12]);
            tableStyle.SetElementStyle(global::Aspose.Cells.Tables.TableStyleElementType.HeaderRow, 1, styles[11]);
            tableStyle.SetElementStyle(global::Aspose.Cells.Tables.TableStyleElementType.GrandTotalRow, 1, styles[10]);
            tableStyle.SetElementStyle(global::Aspose.Cells.Tables.TableStyleElementType.SecondRowStripe, 1, styles[9]);
            tableStyle.SetElementStyle(global::Aspose.Cells.Tables.TableStyleElementType.FirstColumnStripe, 1, styles[8]);
            tableStyle.SetElementStyle(global::Aspose.Cells.Tables.TableStyleElementType.SecondColumnStripe, 1, styles[7]);
            tableStyle.SetElementStyle(global::Aspose.Cells.Tables.TableStyleElementType.FirstSubtotalRow, 1, styles[6]);
            tableStyle.SetElementStyle(global::Aspose.Cells.Tables.TableStyleElementType.SecondColumnSubheading, 1, styles[5]);
            tableStyle.SetElementStyle(global::Aspose.Cells.Tables.TableStyleElementType.ThirdColumnSubheading, 1, styles[4]);
            tableStyle.SetElementStyle(global::Aspose.Cells.Tables.TableStyleElementType.FirstRowSubheading, 1, styles[3]);
            tableStyle.SetElementStyle(global::Aspose.Cells.Tables.TableStyleElementType.SecondRowSubheading, 1, styles[2]);
            tableStyle.SetElementStyle(global::Aspose.Cells.Tables.TableStyleElementType.PageFieldLabels, 1, styles[1]);
            tableStyle.SetElementStyle(global::Aspose.Cells.Tables.TableStyleElementType.PageFieldValues, 1, styles[0]);
            return tableStyle;
        }
    }
}
