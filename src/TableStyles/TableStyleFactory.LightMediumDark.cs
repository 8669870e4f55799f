/*
 * Builds three table styles for a workbook. Each method creates a fixed set of Style objects bound
 * to the given worksheet collection and gives them bold fonts, solid fills, theme colors and
 * borders. It then attaches them to named elements of a new TableStyle. The methods share no
 * state, and every call makes fresh Style objects and a fresh TableStyle. Each method fills its
 * array front to back and then hands slots to elements back to front, so the last slot built
 * becomes the WholeTable style; every SetElementStyle call passes 1 as its second argument.
 */
using Aspose.Cells;
using Aspose.Cells.Tables;

namespace TableStyles
{
    internal partial class TableStyleFactory
    {
        /// <summary>
        /// Builds a 13-slot style set and returns a TableStyle that maps every slot to one element.
        /// Slot 12, the only slot with both a fill and four borders, goes to WholeTable, and slot 0
        /// goes to PageFieldValues.
        /// </summary>
        internal static TableStyle BuildMediumTableStyle(WorksheetCollection worksheets)
        {
            // style always points at the most recently created Style, so each setter changes only
            // that object. A setter moved below the next new Style would change the wrong slot.
            Style style;
            Style[] styles;
            {
                style = null;
                // Thirteen slots match the thirteen SetElementStyle calls at the end. A new slot
                // only takes effect if the array size is raised and a matching SetElementStyle
                // call is added.
                styles = new Style[13];
                style = new Style(worksheets);
                // Storing the reference before configuring it works because the array holds the
                // same object that the following calls change.
                styles[0] = style;
                style.SetBorder(4, Resources2.FeatureFlags.GetString(722384), ColorType.Theme, 1, 0.499984740745262);
                style.SetBorder(5, Resources2.FeatureFlags.GetString(722400), ColorType.Theme, 1, 0.499984740745262);
                style.SetBorder(0, Resources2.FeatureFlags.GetString(722416), ColorType.Theme, 1, 0.499984740745262);
                style = new Style(worksheets);
                styles[1] = style;
                style.SetBorder(3, Resources2.FeatureFlags.GetString(722432), ColorType.Theme, 1, 0.499984740745262);
                style.SetBorder(5, Resources2.FeatureFlags.GetString(722448), ColorType.Theme, 1, 0.499984740745262);
                style.SetBorder(0, Resources2.FeatureFlags.GetString(722464), ColorType.Theme, 1, 0.499984740745262);
                style = new Style(worksheets);
                styles[2] = style;
                style.Font.IsBold = true;
                style.SetColor(0, ColorType.Theme, 1, 0d);
                // Slot 3 repeats slot 2's font settings and adds a solid fill and one border with
                // code 0. It maps to FirstRowSubheading, while slot 2 maps to SecondRowSubheading.
                style = new Style(worksheets);
                styles[3] = style;
                style.Font.IsBold = true;
                style.SetColor(0, ColorType.Theme, 1, 0d);
                // Pattern is set to Solid before the SetColor calls with indices 1 and 2, which
                // always receive the same theme index and fraction. The same order recurs in every
                // filled slot of all three methods.
                style.Pattern = BackgroundType.Solid;
                style.SetColor(1, ColorType.Theme, 9, 0.5999938962981048);
                style.SetColor(2, ColorType.Theme, 9, 0.5999938962981048);
                style.SetBorder(0, Resources2.FeatureFlags.GetString(722480), ColorType.Theme, 9, 0.7999816888943144);
                // Slots 4 and 5 get identical settings but are separate objects, so changing one
                // leaves the other element untouched. They map to ThirdColumnSubheading and
                // SecondColumnSubheading.
                style = new Style(worksheets);
                styles[4] = style;
                style.SetBorder(5, Resources2.FeatureFlags.GetString(722496), ColorType.Theme, 9, 0.7999816888943144);
                style = new Style(worksheets);
                styles[5] = style;
                style.SetBorder(5, Resources2.FeatureFlags.GetString(722512), ColorType.Theme, 9, 0.7999816888943144);
                // Slot 6 equals slot 3 without its border and is used for FirstSubtotalRow.
                style = new Style(worksheets);
                styles[6] = style;
                style.Font.IsBold = true;
                style.SetColor(0, ColorType.Theme, 1, 0d);
                style.Pattern = BackgroundType.Solid;
                style.SetColor(1, ColorType.Theme, 9, 0.5999938962981048);
                style.SetColor(2, ColorType.Theme, 9, 0.5999938962981048);
                // Slots 7 and 8 carry the same pair of border codes, 3 and 4, with fraction
                // 0.3999755851924192. They become SecondColumnStripe and FirstColumnStripe.
                style = new Style(worksheets);
                styles[7] = style;
                style.SetBorder(3, Resources2.FeatureFlags.GetString(722528), ColorType.Theme, 9, 0.3999755851924192);
                style.SetBorder(4, Resources2.FeatureFlags.GetString(722540), ColorType.Theme, 9, 0.3999755851924192);
                style = new Style(worksheets);
                styles[8] = style;
                style.SetBorder(3, Resources2.FeatureFlags.GetString(722552), ColorType.Theme, 9, 0.3999755851924192);
                {
                    // The extra block only groups statements. style and styles are declared
                    // outside it, so this call still configures slot 8 across the brace.
                    style.SetBorder(4, Resources2.FeatureFlags.GetString(722564), ColorType.Theme, 9, 0.3999755851924192);
                    style = new Style(worksheets);
                    styles[9] = style;
                    // Slot 9 is assigned to SecondRowStripe. This method sets no FirstRowStripe
                    // element, while the light and dark methods set FirstRowStripe instead.
                    style.SetBorder(5, Resources2.FeatureFlags.GetString(722576), ColorType.Theme, 9, 0.5999938962981048);
                    style.SetBorder(0, Resources2.FeatureFlags.GetString(722588), ColorType.Theme, 9, 0.5999938962981048);
                    // Slots 10 and 11 are identical: a bold font, SetColor index 0 from theme 0,
                    // and a theme 1 solid fill at 0.249977111117893. They serve GrandTotalRow and
                    // HeaderRow.
                    style = new Style(worksheets);
                    styles[10] = style;
                    style.Font.IsBold = true;
                    style.SetColor(0, ColorType.Theme, 0, 0d);
                    style.Pattern = BackgroundType.Solid;
                    style.SetColor(1, ColorType.Theme, 1, 0.249977111117893);
                    style.SetColor(2, ColorType.Theme, 1, 0.249977111117893);
                    style = new Style(worksheets);
                    styles[11] = style;
                    style.Font.IsBold = true;
                    style.SetColor(0, ColorType.Theme, 0, 0d);
                    style.Pattern = BackgroundType.Solid;
                    style.SetColor(1, ColorType.Theme, 1, 0.249977111117893);
                    style.SetColor(2, ColorType.Theme, 1, 0.249977111117893);
                    // Slot 12 uses border codes 3, 4, 5 and 0 from theme 1 over a theme 9 fill at
                    // 0.7999816888943144.
                    style = new Style(worksheets);
                    styles[12] = style;
                    style.SetColor(0, ColorType.Theme, 1, 0d);
                    style.Pattern = BackgroundType.Solid;
                    style.SetColor(1, ColorType.Theme, 9, 0.7999816888943144);
                    style.SetColor(2, ColorType.Theme, 9, 0.7999816888943144);
                    style.SetBorder(3, Resources2.FeatureFlags.GetString(722600), ColorType.Theme, 1, 0.499984740745262);
                    style.SetBorder(4, Resources2.FeatureFlags.GetString(722616), ColorType.Theme, 1, 0.499984740745262);
                    style.SetBorder(5, Resources2.FeatureFlags.GetString(722632), ColorType.Theme, 1, 0.499984740745262);
                    style.SetBorder(0, Resources2.FeatureFlags.GetString(722648), ColorType.Theme, 1, 0.499984740745262);
                }

                // The TableStyle is built only after all slots are ready. The slots are then
                // assigned from 12 down to 0, so array index and call order run opposite ways:
                // styles[12] goes to WholeTable and styles[0] to PageFieldValues.
                var tableStyle = new TableStyle(worksheets.TableStyles, Resources2.FeatureFlags.GetString(722664));
                tableStyle.SetElementStyle(TableStyleElementType.WholeTable, 1, styles[12]);
                tableStyle.SetElementStyle(TableStyleElementType.HeaderRow, 1, styles[11]);
                tableStyle.SetElementStyle(TableStyleElementType.GrandTotalRow, 1, styles[10]);
                tableStyle.SetElementStyle(TableStyleElementType.SecondRowStripe, 1, styles[9]);
                tableStyle.SetElementStyle(TableStyleElementType.FirstColumnStripe, 1, styles[8]);
                tableStyle.SetElementStyle(TableStyleElementType.SecondColumnStripe, 1, styles[7]);
                tableStyle.SetElementStyle(TableStyleElementType.FirstSubtotalRow, 1, styles[6]);
                tableStyle.SetElementStyle(TableStyleElementType.SecondColumnSubheading, 1, styles[5]);
                tableStyle.SetElementStyle(TableStyleElementType.ThirdColumnSubheading, 1, styles[4]);
                tableStyle.SetElementStyle(TableStyleElementType.FirstRowSubheading, 1, styles[3]);
                tableStyle.SetElementStyle(TableStyleElementType.SecondRowSubheading, 1, styles[2]);
                tableStyle.SetElementStyle(TableStyleElementType.PageFieldLabels, 1, styles[1]);
                tableStyle.SetElementStyle(TableStyleElementType.PageFieldValues, 1, styles[0]);
                return tableStyle;
            }
        }

        /// <summary>
        /// Builds an 11-slot set whose borders come mostly from theme 0 with negative fractions. It
        /// uses FirstRowStripe and FirstSubtotalColumn, which the medium set does not.
        /// </summary>
        internal static TableStyle BuildLightTableStyle(WorksheetCollection worksheets)
        {
            Style style;
            Style[] styles;
            {
                style = null;
                // Eleven slots match the eleven SetElementStyle calls below. BuildDarkTableStyle
                // uses the same count and the same slot-to-element order.
                styles = new Style[11];
                // Slots 0, 1 and 4 are identical bold styles with SetColor index 0 from theme 0.
                // They serve PageFieldLabels, SecondRowSubheading and FirstSubtotalRow.
                style = new Style(worksheets);
                styles[0] = style;
                style.Font.IsBold = true;
                style.SetColor(0, ColorType.Theme, 0, 0d);
                style = new Style(worksheets);
                styles[1] = style;
                style.Font.IsBold = true;
                style.SetColor(0, ColorType.Theme, 0, 0d);
                style = new Style(worksheets);
                styles[2] = style;
                style.Font.IsBold = true;
                style.SetColor(0, ColorType.Theme, 0, 0d);
                style.Pattern = BackgroundType.Solid;
                style.SetColor(1, ColorType.Theme, 1, 0.499984740745262);
                style.SetColor(2, ColorType.Theme, 1, 0.499984740745262);
                // Slot 2 is the only light slot that combines a fill and a border. Its border
                // draws from theme 4, while every other light border uses theme 0.
                style.SetBorder(0, Resources2.FeatureFlags.GetString(722700), ColorType.Theme, 4, 0.7999816888943144);
                style = new Style(worksheets);
                styles[3] = style;
                style.SetBorder(0, Resources2.FeatureFlags.GetString(722712), ColorType.Theme, 0, -0.3499862666707358);
                style = new Style(worksheets);
                styles[4] = style;
                style.Font.IsBold = true;
                style.SetColor(0, ColorType.Theme, 0, 0d);
                // Slot 5 repeats slot 2's theme 1 fill and adds borders with codes 3, 4, 5 and 0,
                // the same four codes the medium slot 12 uses.
                style = new Style(worksheets);
                styles[5] = style;
                style.Pattern = BackgroundType.Solid;
                style.SetColor(1, ColorType.Theme, 1, 0.499984740745262);
                style.SetColor(2, ColorType.Theme, 1, 0.499984740745262);
                style.SetBorder(3, Resources2.FeatureFlags.GetString(722724), ColorType.Theme, 0, -0.3499862666707358);
                style.SetBorder(4, Resources2.FeatureFlags.GetString(722736), ColorType.Theme, 0, -0.3499862666707358);
                style.SetBorder(5, Resources2.FeatureFlags.GetString(722748), ColorType.Theme, 0, -0.3499862666707358);
                style.SetBorder(0, Resources2.FeatureFlags.GetString(722760), ColorType.Theme, 0, -0.3499862666707358);
                // Slots 6 and 7 split those four codes into pairs. Slot 6 gets 3 and 4 for
                // FirstColumnStripe with -0.249977111117893, and slot 7 gets 5 and 0 for
                // FirstRowStripe with -0.3499862666707358.
                style = new Style(worksheets);
                styles[6] = style;
                style.SetBorder(3, Resources2.FeatureFlags.GetString(722772), ColorType.Theme, 0, -0.249977111117893);
                style.SetBorder(4, Resources2.FeatureFlags.GetString(722784), ColorType.Theme, 0, -0.249977111117893);
                style = new Style(worksheets);
                styles[7] = style;
                style.SetBorder(5, Resources2.FeatureFlags.GetString(722796), ColorType.Theme, 0, -0.3499862666707358);
                style.SetBorder(0, Resources2.FeatureFlags.GetString(722808), ColorType.Theme, 0, -0.3499862666707358);
                // Slots 8 and 9 are identical bold styles over a theme 1 fill with fraction 0,
                // used for GrandTotalRow and HeaderRow.
                style = new Style(worksheets);
                styles[8] = style;
                style.Font.IsBold = true;
                style.SetColor(0, ColorType.Theme, 0, 0d);
                style.Pattern = BackgroundType.Solid;
                style.SetColor(1, ColorType.Theme, 1, 0d);
                style.SetColor(2, ColorType.Theme, 1, 0d);
                style = new Style(worksheets);
                styles[9] = style;
                style.Font.IsBold = true;
                style.SetColor(0, ColorType.Theme, 0, 0d);
                style.Pattern = BackgroundType.Solid;
                style.SetColor(1, ColorType.Theme, 1, 0d);
                style.SetColor(2, ColorType.Theme, 1, 0d);
                // Slot 10, the WholeTable style, has no bold font and uses only theme 0. It sets
                // index 0 to -0.1499984740745262 and the fill to -0.4499954222235786.
                style = new Style(worksheets);
                styles[10] = style;
                style.SetColor(0, ColorType.Theme, 0, -0.1499984740745262);
                style.Pattern = BackgroundType.Solid;
                style.SetColor(1, ColorType.Theme, 0, -0.4499954222235786);
                style.SetColor(2, ColorType.Theme, 0, -0.4499954222235786);

                // The element mapping here is the same as in BuildDarkTableStyle: styles[10] goes
                // to WholeTable and styles[0] to PageFieldLabels.
                var tableStyle = new TableStyle(worksheets.TableStyles, Resources2.FeatureFlags.GetString(722820));
                tableStyle.SetElementStyle(TableStyleElementType.WholeTable, 1, styles[10]);
                tableStyle.SetElementStyle(TableStyleElementType.HeaderRow, 1, styles[9]);
                tableStyle.SetElementStyle(TableStyleElementType.GrandTotalRow, 1, styles[8]);
                tableStyle.SetElementStyle(TableStyleElementType.FirstRowStripe, 1, styles[7]);
                tableStyle.SetElementStyle(TableStyleElementType.FirstColumnStripe, 1, styles[6]);
                tableStyle.SetElementStyle(TableStyleElementType.FirstSubtotalColumn, 1, styles[5]);
                tableStyle.SetElementStyle(TableStyleElementType.FirstSubtotalRow, 1, styles[4]);
                tableStyle.SetElementStyle(TableStyleElementType.FirstColumnSubheading, 1, styles[3]);
                tableStyle.SetElementStyle(TableStyleElementType.FirstRowSubheading, 1, styles[2]);
                tableStyle.SetElementStyle(TableStyleElementType.SecondRowSubheading, 1, styles[1]);
                tableStyle.SetElementStyle(TableStyleElementType.PageFieldLabels, 1, styles[0]);
                return tableStyle;
            }
        }

        /// <summary>
        /// Builds the dark variant with the same eleven-slot layout and element mapping as
        /// BuildLightTableStyle. Its fills and borders come mainly from theme 4, and its slot 2 has
        /// no border.
        /// </summary>
        internal static TableStyle BuildDarkTableStyle(WorksheetCollection worksheets)
        {
            Style style;
            Style[] styles;
            {
                style = null;
                styles = new Style[11];
                style = new Style(worksheets);
                styles[0] = style;
                style.Font.IsBold = true;
                style.SetColor(0, ColorType.Theme, 0, 0d);
                style = new Style(worksheets);
                styles[1] = style;
                style.Font.IsBold = true;
                style.SetColor(0, ColorType.Theme, 0, 0d);
                style = new Style(worksheets);
                styles[2] = style;
                style.Font.IsBold = true;
                style.SetColor(0, ColorType.Theme, 0, 0d);
                style.Pattern = BackgroundType.Solid;
                // Slot 2 fills with theme 4 at the negative fraction -0.249977111117893, the same
                // fill that slot 5 repeats below.
                style.SetColor(1, ColorType.Theme, 4, -0.249977111117893);
                style.SetColor(2, ColorType.Theme, 4, -0.249977111117893);
                style = new Style(worksheets);
                styles[3] = style;
                // Slot 3 has one border with code 0 from theme 4 at 0.3999755851924192, the
                // fraction every dark border shares.
                style.SetBorder(0, Resources2.FeatureFlags.GetString(722856), ColorType.Theme, 4, 0.3999755851924192);
                style = new Style(worksheets);
                styles[4] = style;
                style.Font.IsBold = true;
                style.SetColor(0, ColorType.Theme, 0, 0d);
                style = new Style(worksheets);
                styles[5] = style;
                style.Pattern = BackgroundType.Solid;
                style.SetColor(1, ColorType.Theme, 4, -0.249977111117893);
                style.SetColor(2, ColorType.Theme, 4, -0.249977111117893);
                style.SetBorder(3, Resources2.FeatureFlags.GetString(722868), ColorType.Theme, 4, 0.3999755851924192);
                style.SetBorder(4, Resources2.FeatureFlags.GetString(722880), ColorType.Theme, 4, 0.3999755851924192);
                style.SetBorder(5, Resources2.FeatureFlags.GetString(722892), ColorType.Theme, 4, 0.3999755851924192);
                style.SetBorder(0, Resources2.FeatureFlags.GetString(722904), ColorType.Theme, 4, 0.3999755851924192);
                // Slots 6 and 7 split slot 5's four border codes into the pairs 3, 4 and 5, 0,
                // giving FirstColumnStripe and FirstRowStripe.
                style = new Style(worksheets);
                styles[6] = style;
                style.SetBorder(3, Resources2.FeatureFlags.GetString(722916), ColorType.Theme, 4, 0.3999755851924192);
                style.SetBorder(4, Resources2.FeatureFlags.GetString(722928), ColorType.Theme, 4, 0.3999755851924192);
                style = new Style(worksheets);
                styles[7] = style;
                style.SetBorder(5, Resources2.FeatureFlags.GetString(722940), ColorType.Theme, 4, 0.3999755851924192);
                style.SetBorder(0, Resources2.FeatureFlags.GetString(722952), ColorType.Theme, 4, 0.3999755851924192);
                // Slots 8 and 9 have the same settings as slots 8 and 9 of the light set, so
                // HeaderRow and GrandTotalRow match across both methods.
                style = new Style(worksheets);
                styles[8] = style;
                style.Font.IsBold = true;
                style.SetColor(0, ColorType.Theme, 0, 0d);
                style.Pattern = BackgroundType.Solid;
                style.SetColor(1, ColorType.Theme, 1, 0d);
                style.SetColor(2, ColorType.Theme, 1, 0d);
                style = new Style(worksheets);
                styles[9] = style;
                style.Font.IsBold = true;
                style.SetColor(0, ColorType.Theme, 0, 0d);
                style.Pattern = BackgroundType.Solid;
                style.SetColor(1, ColorType.Theme, 1, 0d);
                style.SetColor(2, ColorType.Theme, 1, 0d);
                // Slot 10 sets index 0 from theme 4 at 0.7999816888943144 and fills with theme 4
                // at 0, while the light WholeTable style stays on theme 0.
                style = new Style(worksheets);
                styles[10] = style;
                style.SetColor(0, ColorType.Theme, 4, 0.7999816888943144);
                style.Pattern = BackgroundType.Solid;
                style.SetColor(1, ColorType.Theme, 4, 0d);
                style.SetColor(2, ColorType.Theme, 4, 0d);

                // Apart from the resource key used for the name, this TableStyle is constructed
                // and filled exactly as in BuildLightTableStyle.
                var tableStyle = new TableStyle(worksheets.TableStyles, Resources2.FeatureFlags.GetString(722964));
                tableStyle.SetElementStyle(TableStyleElementType.WholeTable, 1, styles[10]);
                tableStyle.SetElementStyle(TableStyleElementType.HeaderRow, 1, styles[9]);
                tableStyle.SetElementStyle(TableStyleElementType.GrandTotalRow, 1, styles[8]);
                tableStyle.SetElementStyle(TableStyleElementType.FirstRowStripe, 1, styles[7]);
                tableStyle.SetElementStyle(TableStyleElementType.FirstColumnStripe, 1, styles[6]);
                tableStyle.SetElementStyle(TableStyleElementType.FirstSubtotalColumn, 1, styles[5]);
                tableStyle.SetElementStyle(TableStyleElementType.FirstSubtotalRow, 1, styles[4]);
                tableStyle.SetElementStyle(TableStyleElementType.FirstColumnSubheading, 1, styles[3]);
                tableStyle.SetElementStyle(TableStyleElementType.FirstRowSubheading, 1, styles[2]);
                tableStyle.SetElementStyle(TableStyleElementType.SecondRowSubheading, 1, styles[1]);
                tableStyle.SetElementStyle(TableStyleElementType.PageFieldLabels, 1, styles[0]);
                return tableStyle;
            }
        }
    }
}
