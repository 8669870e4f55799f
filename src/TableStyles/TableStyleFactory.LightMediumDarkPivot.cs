/*
 * Builds three custom Aspose.Cells table styles and returns each as a TableStyle whose name is a
 * string fetched from Resources2.FeatureFlags.GetString. Each factory method follows the same
 * path. It allocates a fixed-size array of Aspose.Cells.Style objects bound to the given
 * WorksheetCollection and fills each entry with a bold flag, a solid pattern and SetBorder calls
 * keyed by small integer slots plus color arguments. It then creates a TableStyle over
 * worksheets.TableStyles and hands each array entry to SetStyleElement for one element type. The
 * methods share no state, and every call creates new Style and TableStyle objects.
 */
using System.Text;
using System.Drawing;
using Aspose.Cells;

namespace TableStyles
{
    /// <summary>
    /// TableStyleFactory 表格样式（Aspose.Cells.Tables.TableStyle）
    /// </summary>
    internal partial class TableStyleFactory
    {
        /// <summary>
        /// Creates the medium pivot style from 13 cell styles. The array order is the reverse of
        /// the assignment order at the end: index 0 holds PageFieldValues and index 12 the
        /// whole-table style, so the number in each block comment is the index plus one. Every
        /// index is filled once and passed to exactly one element type. Adding an element therefore
        /// means growing the array, adding a block and adding a SetStyleElement call.
        /// </summary>
        internal static Aspose.Cells.Tables.TableStyle CreateMediumPivotStyle(Aspose.Cells.WorksheetCollection worksheets)
        {
            Aspose.Cells.Style style;
            // The size must match the number of blocks below; a block written to an index past the
            // end throws IndexOutOfRangeException at its assignment.
            Aspose.Cells.Style[] cellStyles = new Aspose.Cells.Style[13];
            //1PageFieldValues
            style = new Aspose.Cells.Style(worksheets);
            // The Style is stored in the array before it is configured. Because Style is a
            // reference type, the calls that follow still change the stored entry, and every block
            // in all three methods relies on this.
            cellStyles[0] = style;
            // The first argument picks a slot (4, 5 and 0 in this block), and the string comes
            // from the resource table by numeric key. The last three arguments are the color type,
            // an integer color number and a fraction, here 0.499984740745262, just under 0.5.
            style.SetBorder(4, Resources2.FeatureFlags.GetString(725518), Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            style.SetBorder(5, Resources2.FeatureFlags.GetString(725534), Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            style.SetBorder(0, Resources2.FeatureFlags.GetString(725550), Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            //2PageFieldLabels
            style = new Aspose.Cells.Style(worksheets);
            cellStyles[1] = style;
            style.SetBorder(3, Resources2.FeatureFlags.GetString(725566), Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            style.SetBorder(5, Resources2.FeatureFlags.GetString(725582), Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            style.SetBorder(0, Resources2.FeatureFlags.GetString(725598), Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            //3SecondRowSubheading
            style = new Aspose.Cells.Style(worksheets);
            cellStyles[2] = style;
            style.Font.IsBold = true;
            // This overload has no string argument. Slot 0 with color number 1 and fraction 0 is
            // the base call that several other blocks in this file repeat.
            style.SetBorder(0, Aspose.Cells.ColorType.Theme, 1, 0);
            //4FirstRowSubheading
            style = new Aspose.Cells.Style(worksheets);
            cellStyles[3] = style;
            style.Font.IsBold = true;
            style.SetBorder(0, Aspose.Cells.ColorType.Theme, 1, 0);
            // The solid pattern is set just before slots 1 and 2 receive color values. Every block
            // in this file that sets a pattern follows the same Pattern, then slot 1, then slot 2
            // sequence. Here the fraction is 0.5999938962981048, just under 0.6.
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetBorder(1, Aspose.Cells.ColorType.Theme, 4, 0.5999938962981048);
            style.SetBorder(2, Aspose.Cells.ColorType.Theme, 4, 0.5999938962981048);
            // Slot 0 was already set earlier in this block. This second call adds the resource
            // string and uses color number 4 with a fraction just under 0.8. Whatever SetBorder
            // does with a repeated slot, the order of the two calls decides which arguments arrive
            // last.
            style.SetBorder(0, Resources2.FeatureFlags.GetString(725614), Aspose.Cells.ColorType.Theme, 4, 0.7999816888943144);
            //5ThirdColumnSubheading
            style = new Aspose.Cells.Style(worksheets);
            cellStyles[4] = style;
            // Only slot 5 is set here. The SecondColumnSubheading block below repeats the same
            // arguments with a different resource key.
            style.SetBorder(5, Resources2.FeatureFlags.GetString(725630), Aspose.Cells.ColorType.Theme, 4, 0.7999816888943144);
            //6SecondColumnSubheading
            style = new Aspose.Cells.Style(worksheets);
            cellStyles[5] = style;
            style.SetBorder(5, Resources2.FeatureFlags.GetString(725646), Aspose.Cells.ColorType.Theme, 4, 0.7999816888943144);
            //7FirstSubtotalRow
            style = new Aspose.Cells.Style(worksheets);
            cellStyles[6] = style;
            // These settings match FirstRowSubheading except that the closing slot 0 call with a
            // resource string is absent.
            style.Font.IsBold = true;

            style.SetBorder(0, Aspose.Cells.ColorType.Theme, 1, 0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetBorder(1, Aspose.Cells.ColorType.Theme, 4, 0.5999938962981048);
            style.SetBorder(2, Aspose.Cells.ColorType.Theme, 4, 0.5999938962981048);
            //8SecondColumnStripe
            style = new Aspose.Cells.Style(worksheets);
            cellStyles[7] = style;
            // Both column stripe blocks set slots 3 and 4 with color number 4 and a fraction just
            // under 0.4, and they differ only in their resource keys.
            style.SetBorder(3, Resources2.FeatureFlags.GetString(725662), Aspose.Cells.ColorType.Theme, 4, 0.3999755851924192);
            style.SetBorder(4, Resources2.FeatureFlags.GetString(725674), Aspose.Cells.ColorType.Theme, 4, 0.3999755851924192);
            //9FirstColumnStripe
            style = new Aspose.Cells.Style(worksheets);
            cellStyles[8] = style;
            style.SetBorder(3, Resources2.FeatureFlags.GetString(725686), Aspose.Cells.ColorType.Theme, 4, 0.3999755851924192);
            style.SetBorder(4, Resources2.FeatureFlags.GetString(725698), Aspose.Cells.ColorType.Theme, 4, 0.3999755851924192);
            //10SecondRowStripe
            style = new Aspose.Cells.Style(worksheets);
            cellStyles[9] = style;
            // Only the second row stripe is styled here; this method sets no FirstRowStripe
            // element.
            style.SetBorder(5, Resources2.FeatureFlags.GetString(725710), Aspose.Cells.ColorType.Theme, 4, 0.5999938962981048);
            style.SetBorder(0, Resources2.FeatureFlags.GetString(725722), Aspose.Cells.ColorType.Theme, 4, 0.5999938962981048);
            //11GrandTotalRow
            style = new Aspose.Cells.Style(worksheets);
            cellStyles[10] = style;
            // GrandTotalRow and HeaderRow below receive identical settings: color number 0 for
            // slot 0 and fractions just under 0.25 for slots 1 and 2. Each still gets its own
            // Style object.
            style.Font.IsBold = true;
            style.SetBorder(0, Aspose.Cells.ColorType.Theme, 0, 0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetBorder(1, Aspose.Cells.ColorType.Theme, 1, 0.249977111117893);
            style.SetBorder(2, Aspose.Cells.ColorType.Theme, 1, 0.249977111117893);
            //12HeaderRow
            style = new Aspose.Cells.Style(worksheets);
            cellStyles[11] = style;
            style.Font.IsBold = true;
            style.SetBorder(0, Aspose.Cells.ColorType.Theme, 0, 0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetBorder(1, Aspose.Cells.ColorType.Theme, 1, 0.249977111117893);
            style.SetBorder(2, Aspose.Cells.ColorType.Theme, 1, 0.249977111117893);
            //13整体格式
            style = new Aspose.Cells.Style(worksheets);
            cellStyles[12] = style;
            // The whole-table block is the only one in this method that touches every slot from 0
            // through 5. Slot 0 is set first without a string and last with one.
            style.SetBorder(0, Aspose.Cells.ColorType.Theme, 1, 0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetBorder(1, Aspose.Cells.ColorType.Theme, 4, 0.7999816888943144);
            style.SetBorder(2, Aspose.Cells.ColorType.Theme, 4, 0.7999816888943144);
            style.SetBorder(3, Resources2.FeatureFlags.GetString(725734), Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            style.SetBorder(4, Resources2.FeatureFlags.GetString(725750), Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            style.SetBorder(5, Resources2.FeatureFlags.GetString(725766), Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            style.SetBorder(0, Resources2.FeatureFlags.GetString(725782), Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);

            //表格样式
            Aspose.Cells.Tables.TableStyle tableStyle = new Aspose.Cells.Tables.TableStyle(worksheets.TableStyles, Resources2.FeatureFlags.GetString(725798));
            // Each call passes an element type, the value 1 and one array entry, walking the array
            // from index 12 down to 0, so entry n goes to the element named in block comment n
            // plus one.
            tableStyle.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.WholeTable, 1, cellStyles[12]);
            tableStyle.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.HeaderRow, 1, cellStyles[11]);
            tableStyle.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.GrandTotalRow, 1, cellStyles[10]);
            tableStyle.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.SecondRowStripe, 1, cellStyles[9]);
            tableStyle.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.FirstColumnStripe, 1, cellStyles[8]);
            tableStyle.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.SecondColumnStripe, 1, cellStyles[7]);
            tableStyle.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.FirstSubtotalRow, 1, cellStyles[6]);
            tableStyle.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.SecondColumnSubheading, 1, cellStyles[5]);
            tableStyle.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.ThirdColumnSubheading, 1, cellStyles[4]);
            tableStyle.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.FirstRowSubheading, 1, cellStyles[3]);
            tableStyle.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.SecondRowSubheading, 1, cellStyles[2]);
            tableStyle.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.PageFieldLabels, 1, cellStyles[1]);
            tableStyle.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.PageFieldValues, 1, cellStyles[0]);
            return tableStyle;
        }
        /// <summary>
        /// Builds the light pivot style from 11 cell styles in the same reverse-indexed layout as
        /// the medium style. Compared with the medium style it adds SecondSubtotalRow and
        /// FirstRowStripe and drops SecondRowStripe, SecondColumnStripe and both column
        /// subheadings. Index 0 is again PageFieldValues, and index 10 is the whole-table style.
        /// </summary>
        internal static Aspose.Cells.Tables.TableStyle CreateLightPivotStyle(Aspose.Cells.WorksheetCollection worksheets)
        {
            Aspose.Cells.Style style;
            Aspose.Cells.Style[] cellStyles = new Aspose.Cells.Style[11];
            //1PageFieldValues
            style = new Aspose.Cells.Style(worksheets);
            cellStyles[0] = style;
            // Page field values and labels here set only slots 5 and 0, whereas the medium style
            // also sets slot 4 or slot 3.
            style.SetBorder(5, Resources2.FeatureFlags.GetString(725832), Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            style.SetBorder(0, Resources2.FeatureFlags.GetString(725844), Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            //2PageFieldLabels
            style = new Aspose.Cells.Style(worksheets);
            cellStyles[1] = style;
            style.SetBorder(5, Resources2.FeatureFlags.GetString(725856), Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            style.SetBorder(0, Resources2.FeatureFlags.GetString(725868), Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            //3SecondRowSubheading
            style = new Aspose.Cells.Style(worksheets);
            cellStyles[2] = style;
            style.Font.IsBold = true;
            // Unlike FirstRowSubheading below, slot 0 here uses a fraction just under 0.5 rather
            // than 0. The subtotal rows split the same way: the second uses the fraction and the
            // first uses 0.
            style.SetBorder(0, Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            //4FirstRowSubheading
            style = new Aspose.Cells.Style(worksheets);
            cellStyles[3] = style;
            style.Font.IsBold = true;
            style.SetBorder(0, Aspose.Cells.ColorType.Theme, 1, 0);
            //5SecondSubtotalRow
            style = new Aspose.Cells.Style(worksheets);
            cellStyles[4] = style;
            style.Font.IsBold = true;
            style.SetBorder(0, Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            //6FirstSubtotalRow
            style = new Aspose.Cells.Style(worksheets);
            cellStyles[5] = style;
            style.Font.IsBold = true;
            style.SetBorder(0, Aspose.Cells.ColorType.Theme, 1, 0);
            //7FirstColumnStripe
            style = new Aspose.Cells.Style(worksheets);
            cellStyles[6] = style;
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            // Slots 1 and 2 use color number 0 with a negative fraction near -0.15. The six slot
            // calls that follow use about -0.35 and include slot 8, which no other block in this
            // file sets.
            style.SetBorder(1, Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262);
            style.SetBorder(2, Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262);
            style.SetBorder(3, Resources2.FeatureFlags.GetString(725880), Aspose.Cells.ColorType.Theme, 0, -0.3499862666707358);
            style.SetBorder(4, Resources2.FeatureFlags.GetString(725892), Aspose.Cells.ColorType.Theme, 0, -0.3499862666707358);
            style.SetBorder(5, Resources2.FeatureFlags.GetString(725904), Aspose.Cells.ColorType.Theme, 0, -0.3499862666707358);
            style.SetBorder(0, Resources2.FeatureFlags.GetString(725916), Aspose.Cells.ColorType.Theme, 0, -0.3499862666707358);
            style.SetBorder(8, Resources2.FeatureFlags.GetString(725928), Aspose.Cells.ColorType.Theme, 0, -0.3499862666707358);
            style.SetBorder(7, Resources2.FeatureFlags.GetString(725940), Aspose.Cells.ColorType.Theme, 0, -0.3499862666707358);
            //8FirstRowStripe
            style = new Aspose.Cells.Style(worksheets);
            cellStyles[7] = style;
            // This block shares the pattern and the slot 1 and 2 values with the column stripe,
            // but afterwards it sets only slots 5 and 0.
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetBorder(1, Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262);
            style.SetBorder(2, Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262);
            style.SetBorder(5, Resources2.FeatureFlags.GetString(725952), Aspose.Cells.ColorType.Theme, 0, -0.3499862666707358);
            style.SetBorder(0, Resources2.FeatureFlags.GetString(725964), Aspose.Cells.ColorType.Theme, 0, -0.3499862666707358);
            //9GrandTotalRow
            style = new Aspose.Cells.Style(worksheets);
            cellStyles[8] = style;
            style.Font.IsBold = true;
            // Slots 1 and 2 here use color number 0 with fraction 0. Slot 0 is set twice again,
            // the base call first and the resource-string call last, so the order of these calls
            // matters.
            style.SetBorder(0, Aspose.Cells.ColorType.Theme, 1, 0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetBorder(1, Aspose.Cells.ColorType.Theme, 0, 0);
            style.SetBorder(2, Aspose.Cells.ColorType.Theme, 0, 0);
            style.SetBorder(5, Resources2.FeatureFlags.GetString(725976), Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            style.SetBorder(0, Resources2.FeatureFlags.GetString(725988), Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            //10HeaderRow
            style = new Aspose.Cells.Style(worksheets);
            cellStyles[9] = style;
            // The header row matches the grand total row without the solid pattern and without
            // slots 1 and 2.
            style.Font.IsBold = true;
            style.SetBorder(0, Aspose.Cells.ColorType.Theme, 1, 0);
            style.SetBorder(5, Resources2.FeatureFlags.GetString(726000), Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            style.SetBorder(0, Resources2.FeatureFlags.GetString(726012), Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            //11整体格式
            style = new Aspose.Cells.Style(worksheets);
            cellStyles[10] = style;
            // The whole-table style sets only the base slot 0 and slot 7. Slot 7 otherwise appears
            // in this method only in the column stripe block.
            style.SetBorder(0, Aspose.Cells.ColorType.Theme, 1, 0);
            style.SetBorder(7, Resources2.FeatureFlags.GetString(726024), Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262);
            //表格样式
            Aspose.Cells.Tables.TableStyle tableStyle = new Aspose.Cells.Tables.TableStyle(worksheets.TableStyles, Resources2.FeatureFlags.GetString(726036));
            // The assignments run from the whole table down to page field values, which matches
            // the reverse array order from index 10 to 0.
            tableStyle.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.WholeTable, 1, cellStyles[10]);
            tableStyle.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.HeaderRow, 1, cellStyles[9]);
            tableStyle.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.GrandTotalRow, 1, cellStyles[8]);
            tableStyle.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.FirstRowStripe, 1, cellStyles[7]);
            tableStyle.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.FirstColumnStripe, 1, cellStyles[6]);
            tableStyle.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.FirstSubtotalRow, 1, cellStyles[5]);
            tableStyle.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.SecondSubtotalRow, 1, cellStyles[4]);
            tableStyle.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.FirstRowSubheading, 1, cellStyles[3]);
            tableStyle.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.SecondRowSubheading, 1, cellStyles[2]);
            tableStyle.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.PageFieldLabels, 1, cellStyles[1]);
            tableStyle.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.PageFieldValues, 1, cellStyles[0]);
            return tableStyle;
        }
        /// <summary>
        /// Builds the dark table style from 12 cell styles. It has no page field elements, adds a
        /// FirstColumn element and uses color number 5 for most of its colored slots. The reverse
        /// index order still holds, with SecondRowSubheading at index 0 and WholeTable at index 11.
        /// </summary>
        internal static Aspose.Cells.Tables.TableStyle CreateDarkTableStyle(Aspose.Cells.WorksheetCollection worksheets)
        {
            Aspose.Cells.Style style;
            Aspose.Cells.Style[] cellStyles = new Aspose.Cells.Style[12];
            //1SecondRowSubheading
            style = new Aspose.Cells.Style(worksheets);
            cellStyles[0] = style;
            style.Font.IsBold = true;
            style.SetBorder(0, Aspose.Cells.ColorType.Theme, 1, 0);
            //2FirstRowSubheading
            style = new Aspose.Cells.Style(worksheets);
            cellStyles[1] = style;
            style.Font.IsBold = true;
            style.SetBorder(0, Aspose.Cells.ColorType.Theme, 1, 0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetBorder(1, Aspose.Cells.ColorType.Theme, 5, 0.7999816888943144);
            style.SetBorder(2, Aspose.Cells.ColorType.Theme, 5, 0.7999816888943144);
            // Slot 0 is set a second time, now with a resource string, color number 0 and fraction
            // 0, after the base call at the top of the block.
            style.SetBorder(0, Resources2.FeatureFlags.GetString(726072), Aspose.Cells.ColorType.Theme, 0, 0);
            //3ThirdColumnSubheading
            style = new Aspose.Cells.Style(worksheets);
            cellStyles[2] = style;
            style.SetBorder(5, Resources2.FeatureFlags.GetString(726084), Aspose.Cells.ColorType.Theme, 5, 0.7999816888943144);
            //4SecondColumnSubheading
            style = new Aspose.Cells.Style(worksheets);
            cellStyles[3] = style;
            style.SetBorder(5, Resources2.FeatureFlags.GetString(726096), Aspose.Cells.ColorType.Theme, 5, 0.7999816888943144);
            //5SecondSubtotalRow
            style = new Aspose.Cells.Style(worksheets);
            cellStyles[4] = style;
            style.Font.IsBold = true;
            style.SetBorder(0, Aspose.Cells.ColorType.Theme, 1, 0);
            //6FirstSubtotalRow
            style = new Aspose.Cells.Style(worksheets);
            cellStyles[5] = style;
            style.Font.IsBold = true;
            style.SetBorder(0, Aspose.Cells.ColorType.Theme, 1, 0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetBorder(1, Aspose.Cells.ColorType.Theme, 5, 0.7999816888943144);
            style.SetBorder(2, Aspose.Cells.ColorType.Theme, 5, 0.7999816888943144);
            // After the pattern fill, FirstSubtotalRow sets slots 5 and 0 with a fraction just
            // under 0.6. SecondSubtotalRow above keeps only bold text and the base slot 0 call.
            style.SetBorder(5, Resources2.FeatureFlags.GetString(726108), Aspose.Cells.ColorType.Theme, 5, 0.5999938962981048);
            style.SetBorder(0, Resources2.FeatureFlags.GetString(726120), Aspose.Cells.ColorType.Theme, 5, 0.5999938962981048);
            //7FirstColumnStripe
            style = new Aspose.Cells.Style(worksheets);
            cellStyles[6] = style;
            // Both stripe blocks set slots 3, 4, 5 and 0. The column stripe uses fraction 0, and
            // the row stripe below uses a fraction just under 0.6.
            style.SetBorder(3, Resources2.FeatureFlags.GetString(726132), Aspose.Cells.ColorType.Theme, 5, 0);
            style.SetBorder(4, Resources2.FeatureFlags.GetString(726144), Aspose.Cells.ColorType.Theme, 5, 0);
            style.SetBorder(5, Resources2.FeatureFlags.GetString(726156), Aspose.Cells.ColorType.Theme, 5, 0);
            style.SetBorder(0, Resources2.FeatureFlags.GetString(726168), Aspose.Cells.ColorType.Theme, 5, 0);
            //8FirstRowStripe
            style = new Aspose.Cells.Style(worksheets);
            cellStyles[7] = style;
            style.SetBorder(3, Resources2.FeatureFlags.GetString(726180), Aspose.Cells.ColorType.Theme, 5, 0.5999938962981048);
            style.SetBorder(4, Resources2.FeatureFlags.GetString(726192), Aspose.Cells.ColorType.Theme, 5, 0.5999938962981048);
            style.SetBorder(5, Resources2.FeatureFlags.GetString(726204), Aspose.Cells.ColorType.Theme, 5, 0.5999938962981048);
            style.SetBorder(0, Resources2.FeatureFlags.GetString(726216), Aspose.Cells.ColorType.Theme, 5, 0.5999938962981048);
            //9FirstColumn
            style = new Aspose.Cells.Style(worksheets);
            cellStyles[8] = style;
            // FirstColumn sets a single slot, 4, with color number 5 and fraction 0.
            style.SetBorder(4, Resources2.FeatureFlags.GetString(726228), Aspose.Cells.ColorType.Theme, 5, 0);
            //10GrandTotalRow
            style = new Aspose.Cells.Style(worksheets);
            cellStyles[9] = style;
            style.Font.IsBold = true;
            style.SetBorder(0, Aspose.Cells.ColorType.Theme, 1, 0);
            // GrandTotalRow and HeaderRow both set slots 3, 4, 5 and 0 with color number 5 after
            // the base slot 0 call. Only HeaderRow adds slot 7, with color number 0.
            style.SetBorder(3, Resources2.FeatureFlags.GetString(726240), Aspose.Cells.ColorType.Theme, 5, 0);
            style.SetBorder(4, Resources2.FeatureFlags.GetString(726256), Aspose.Cells.ColorType.Theme, 5, 0);
            style.SetBorder(5, Resources2.FeatureFlags.GetString(726272), Aspose.Cells.ColorType.Theme, 5, 0);
            style.SetBorder(0, Resources2.FeatureFlags.GetString(726288), Aspose.Cells.ColorType.Theme, 5, 0);
            //11HeaderRow
            style = new Aspose.Cells.Style(worksheets);
            cellStyles[10] = style;
            style.Font.IsBold = true;
            style.SetBorder(0, Aspose.Cells.ColorType.Theme, 1, 0);
            style.SetBorder(3, Resources2.FeatureFlags.GetString(726304), Aspose.Cells.ColorType.Theme, 5, 0);
            style.SetBorder(4, Resources2.FeatureFlags.GetString(726320), Aspose.Cells.ColorType.Theme, 5, 0);
            style.SetBorder(5, Resources2.FeatureFlags.GetString(726336), Aspose.Cells.ColorType.Theme, 5, 0);
            style.SetBorder(0, Resources2.FeatureFlags.GetString(726352), Aspose.Cells.ColorType.Theme, 5, 0);
            style.SetBorder(7, Resources2.FeatureFlags.GetString(726368), Aspose.Cells.ColorType.Theme, 0, 0);
            //12整体格式
            style = new Aspose.Cells.Style(worksheets);
            cellStyles[11] = style;
            // This is the only string-less slot 0 call in this file with a negative fraction
            // (about -0.25) and a color number other than 0 or 1.
            style.SetBorder(0, Aspose.Cells.ColorType.Theme, 5, -0.249977111117893);
            style.SetBorder(7, Resources2.FeatureFlags.GetString(726380), Aspose.Cells.ColorType.Theme, 5, 0.7999816888943144);
            //表格样式
            Aspose.Cells.Tables.TableStyle tableStyle = new Aspose.Cells.Tables.TableStyle(worksheets.TableStyles, Resources2.FeatureFlags.GetString(726392));
            // The twelve assignments walk the array from index 11 down to 0, so each block comment
            // number minus one gives the entry passed to that element type.
            tableStyle.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.WholeTable, 1, cellStyles[11]);
            tableStyle.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.HeaderRow, 1, cellStyles[10]);
            tableStyle.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.GrandTotalRow, 1, cellStyles[9]);
            tableStyle.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.FirstColumn, 1, cellStyles[8]);
            tableStyle.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.FirstRowStripe, 1, cellStyles[7]);
            tableStyle.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.FirstColumnStripe, 1, cellStyles[6]);
            tableStyle.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.FirstSubtotalRow, 1, cellStyles[5]);
            tableStyle.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.SecondSubtotalRow, 1, cellStyles[4]);
            tableStyle.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.SecondColumnSubheading, 1, cellStyles[3]);
            tableStyle.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.ThirdColumnSubheading, 1, cellStyles[2]);
            tableStyle.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.FirstRowSubheading, 1, cellStyles[1]);
            tableStyle.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.SecondRowSubheading, 1, cellStyles[0]);
            return tableStyle;
        }
    }
}
