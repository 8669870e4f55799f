/*
 * Builds three custom Aspose.Cells table styles, each from ten cell styles that shade a single
 * theme color: theme index 5, 6 or 7 depending on the method. Each method follows the same path.
 * It creates one Style per table element against the given WorksheetCollection and stores it in a
 * ten-slot array. It then sets the bold flag, colors, solid fill and borders on each one, and
 * binds the slots in reverse order to the elements of a new TableStyle named by a
 * Resources2.FeatureFlags lookup. The methods share no state, and the only differences between
 * them are the theme index and the lookup keys.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TableStyles
{
    internal partial class TableStyleFactory
    {
        /// <summary>
        /// Returns a table style whose colored parts are all theme color 5 at different tints. The
        /// header, grand total and page fields are darkened with tint -0.5. The body fill uses tint
        /// 0.6, the second row stripe 0.4, and the subheading fill and the stripe and subtotal
        /// borders 0.8. The caller's WorksheetCollection is used both to construct every Style and
        /// to supply the TableStyles collection the result is created over.
        /// </summary>
        internal static Aspose.Cells.Tables.TableStyle BuildAccent5TableStyle2(Aspose.Cells.WorksheetCollection worksheets)
        {
            // `style` is a cursor that is reused for every slot. Each block creates a new Style,
            // stores it in the array first and only then configures it. This works because Style
            // is a reference type, so changes made through `style` land in the stored slot.
            Aspose.Cells.Style style = null;
            // The array has one slot per element bound at the end. Slot i is used by the element
            // at position 9 - i in the binding list, so slot 9 becomes WholeTable and slot 0
            // becomes PageFieldValues.
            Aspose.Cells.Style[] array = new Aspose.Cells.Style[10];
            style = new Aspose.Cells.Style(worksheets);
            array[0] = style;
            // Slot 0 is later bound to PageFieldValues. Its color index 0 is set to untinted theme
            // 0, and it gets a solid fill in theme 5 at tint -0.5. With theme colors, a negative
            // tint shades toward black and a positive tint lightens toward white.
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 0, 0.0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            // Color indices 1 and 2 always receive the same theme and tint right after Pattern is
            // set to Solid, here and in every other filled slot, so the fill color is the same
            // whichever of the two is read.
            style.SetColor(1, Aspose.Cells.ColorType.Theme, 5, -0.499984740745262);
            style.SetColor(2, Aspose.Cells.ColorType.Theme, 5, -0.499984740745262);
            // SetBorder takes a border index, a string looked up by key from
            // Resources2.FeatureFlags, and a theme color with a tint. Here border index 7 gets the
            // same dark shade as the fill. Every border call in this file uses its own lookup key.
            style.SetBorder(7, Resources2.FeatureFlags.GetString(724434), Aspose.Cells.ColorType.Theme, 5, -0.499984740745262);
            style = new Aspose.Cells.Style(worksheets);
            array[1] = style;
            // Slot 1, bound to PageFieldLabels, repeats slot 0 exactly (same colors, fill and
            // index-7 border) and differs only by its bold font.
            style.Font.IsBold = true;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 0, 0.0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetColor(1, Aspose.Cells.ColorType.Theme, 5, -0.499984740745262);
            style.SetColor(2, Aspose.Cells.ColorType.Theme, 5, -0.499984740745262);
            style.SetBorder(7, Resources2.FeatureFlags.GetString(724446), Aspose.Cells.ColorType.Theme, 5, -0.499984740745262);
            style = new Aspose.Cells.Style(worksheets);
            array[2] = style;
            // Slot 2, bound to SecondRowSubheading, is bold with color index 0 set to theme 1. It
            // sets no pattern and no border.
            style.Font.IsBold = true;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style = new Aspose.Cells.Style(worksheets);
            array[3] = style;
            // Slot 3, bound to FirstRowSubheading, is bold on a light fill at tint 0.8. Its
            // borders at indices 5 and 0 use tint 0.4, which makes them a deeper shade than the
            // fill.
            style.Font.IsBold = true;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetColor(1, Aspose.Cells.ColorType.Theme, 5, 0.7999816888943144);
            style.SetColor(2, Aspose.Cells.ColorType.Theme, 5, 0.7999816888943144);
            style.SetBorder(5, Resources2.FeatureFlags.GetString(724458), Aspose.Cells.ColorType.Theme, 5, 0.3999755851924192);
            style.SetBorder(0, Resources2.FeatureFlags.GetString(724470), Aspose.Cells.ColorType.Theme, 5, 0.3999755851924192);
            style = new Aspose.Cells.Style(worksheets);
            array[4] = style;
            // Slot 4, bound to FirstSubtotalRow, is bold with no fill. Its only border is index 0
            // at the light 0.8 tint.
            style.Font.IsBold = true;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style.SetBorder(0, Resources2.FeatureFlags.GetString(724482), Aspose.Cells.ColorType.Theme, 5, 0.7999816888943144);
            style = new Aspose.Cells.Style(worksheets);
            array[5] = style;
            // Slot 5, bound to SecondColumnStripe, sets borders only: indices 3 and 4 at tint 0.8.
            // It makes no font or fill change.
            style.SetBorder(3, Resources2.FeatureFlags.GetString(724494), Aspose.Cells.ColorType.Theme, 5, 0.7999816888943144);
            style.SetBorder(4, Resources2.FeatureFlags.GetString(724506), Aspose.Cells.ColorType.Theme, 5, 0.7999816888943144);
            style = new Aspose.Cells.Style(worksheets);
            array[6] = style;
            // Slot 6, bound to SecondRowStripe, sets a fill only, at tint 0.4. That is deeper than
            // the 0.6 whole-table fill in slot 9, so the alternate rows get a distinct shade.
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetColor(1, Aspose.Cells.ColorType.Theme, 5, 0.3999755851924192);
            style.SetColor(2, Aspose.Cells.ColorType.Theme, 5, 0.3999755851924192);
            style = new Aspose.Cells.Style(worksheets);
            array[7] = style;
            // Slot 7, bound to GrandTotalRow, has the same bold font and dark -0.5 fill as the
            // header in slot 8, but none of its borders.
            style.Font.IsBold = true;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 0, 0.0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetColor(1, Aspose.Cells.ColorType.Theme, 5, -0.499984740745262);
            style.SetColor(2, Aspose.Cells.ColorType.Theme, 5, -0.499984740745262);
            style = new Aspose.Cells.Style(worksheets);
            array[8] = style;
            // Slot 8, bound to HeaderRow, has the same dark fill as slot 7. It adds border index 0
            // in the untinted theme color (tint 0.0) and border index 7 in the dark -0.5 shade.
            style.Font.IsBold = true;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 0, 0.0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetColor(1, Aspose.Cells.ColorType.Theme, 5, -0.499984740745262);
            style.SetColor(2, Aspose.Cells.ColorType.Theme, 5, -0.499984740745262);
            style.SetBorder(0, Resources2.FeatureFlags.GetString(724518), Aspose.Cells.ColorType.Theme, 5, 0.0);
            style.SetBorder(7, Resources2.FeatureFlags.GetString(724530), Aspose.Cells.ColorType.Theme, 5, -0.499984740745262);
            style = new Aspose.Cells.Style(worksheets);
            array[9] = style;
            // Slot 9, bound to WholeTable, is the base look. Color index 0 is theme 1, the fill
            // uses tint 0.6, and border index 7 uses 0.8, a lighter shade than the fill.
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetColor(1, Aspose.Cells.ColorType.Theme, 5, 0.5999938962981048);
            style.SetColor(2, Aspose.Cells.ColorType.Theme, 5, 0.5999938962981048);
            style.SetBorder(7, Resources2.FeatureFlags.GetString(724542), Aspose.Cells.ColorType.Theme, 5, 0.7999816888943144);
            // The table style is created over worksheets.TableStyles with a name fetched from
            // Resources2.FeatureFlags. Beyond binding the element styles below, this method does
            // nothing else with it before returning it.
            Aspose.Cells.Tables.TableStyle tableStyle = new Aspose.Cells.Tables.TableStyle(worksheets.TableStyles, Resources2.FeatureFlags.GetString(724554));
            // Each of the ten element types appears exactly once in these calls, and each array
            // slot is passed exactly once. No prepared style is left unbound and no element is
            // bound twice. Every call passes 1 as its second argument.
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.WholeTable, 1, array[9]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.HeaderRow, 1, array[8]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.GrandTotalRow, 1, array[7]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.SecondRowStripe, 1, array[6]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.SecondColumnStripe, 1, array[5]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.FirstSubtotalRow, 1, array[4]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.FirstRowSubheading, 1, array[3]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.SecondRowSubheading, 1, array[2]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.PageFieldLabels, 1, array[1]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.PageFieldValues, 1, array[0]);
            return tableStyle;
        }
        /// <summary>
        /// Builds the same ten slots and bindings as BuildAccent5TableStyle2, one for one, with
        /// theme color 6 in place of 5 and its own lookup keys. A change to the look in one method
        /// needs the matching change in the other two to keep the three styles alike.
        /// </summary>
        internal static Aspose.Cells.Tables.TableStyle BuildAccent6TableStyle4(Aspose.Cells.WorksheetCollection worksheets)
        {
            Aspose.Cells.Style style = null;
            Aspose.Cells.Style[] array = new Aspose.Cells.Style[10];
            style = new Aspose.Cells.Style(worksheets);
            array[0] = style;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 0, 0.0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            // The page-field slots 0 and 1 again use the -0.5 shade of the accent theme color for
            // both fill indices and for border index 7.
            style.SetColor(1, Aspose.Cells.ColorType.Theme, 6, -0.499984740745262);
            style.SetColor(2, Aspose.Cells.ColorType.Theme, 6, -0.499984740745262);
            style.SetBorder(7, Resources2.FeatureFlags.GetString(724588), Aspose.Cells.ColorType.Theme, 6, -0.499984740745262);
            style = new Aspose.Cells.Style(worksheets);
            array[1] = style;
            style.Font.IsBold = true;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 0, 0.0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetColor(1, Aspose.Cells.ColorType.Theme, 6, -0.499984740745262);
            style.SetColor(2, Aspose.Cells.ColorType.Theme, 6, -0.499984740745262);
            style.SetBorder(7, Resources2.FeatureFlags.GetString(724600), Aspose.Cells.ColorType.Theme, 6, -0.499984740745262);
            style = new Aspose.Cells.Style(worksheets);
            array[2] = style;
            style.Font.IsBold = true;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style = new Aspose.Cells.Style(worksheets);
            array[3] = style;
            style.Font.IsBold = true;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            // The FirstRowSubheading slot keeps the same pattern as before: a light 0.8 fill under
            // deeper 0.4 borders at indices 5 and 0.
            style.SetColor(1, Aspose.Cells.ColorType.Theme, 6, 0.7999816888943144);
            style.SetColor(2, Aspose.Cells.ColorType.Theme, 6, 0.7999816888943144);
            style.SetBorder(5, Resources2.FeatureFlags.GetString(724612), Aspose.Cells.ColorType.Theme, 6, 0.3999755851924192);
            style.SetBorder(0, Resources2.FeatureFlags.GetString(724624), Aspose.Cells.ColorType.Theme, 6, 0.3999755851924192);
            style = new Aspose.Cells.Style(worksheets);
            array[4] = style;
            style.Font.IsBold = true;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style.SetBorder(0, Resources2.FeatureFlags.GetString(724636), Aspose.Cells.ColorType.Theme, 6, 0.7999816888943144);
            style = new Aspose.Cells.Style(worksheets);
            array[5] = style;
            style.SetBorder(3, Resources2.FeatureFlags.GetString(724648), Aspose.Cells.ColorType.Theme, 6, 0.7999816888943144);
            style.SetBorder(4, Resources2.FeatureFlags.GetString(724660), Aspose.Cells.ColorType.Theme, 6, 0.7999816888943144);
            style = new Aspose.Cells.Style(worksheets);
            array[6] = style;
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            // The row stripe fill in theme 6 stays at tint 0.4, between the 0.6 body fill and the
            // -0.5 header fill.
            style.SetColor(1, Aspose.Cells.ColorType.Theme, 6, 0.3999755851924192);
            style.SetColor(2, Aspose.Cells.ColorType.Theme, 6, 0.3999755851924192);
            style = new Aspose.Cells.Style(worksheets);
            array[7] = style;
            style.Font.IsBold = true;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 0, 0.0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetColor(1, Aspose.Cells.ColorType.Theme, 6, -0.499984740745262);
            style.SetColor(2, Aspose.Cells.ColorType.Theme, 6, -0.499984740745262);
            style = new Aspose.Cells.Style(worksheets);
            array[8] = style;
            style.Font.IsBold = true;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 0, 0.0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetColor(1, Aspose.Cells.ColorType.Theme, 6, -0.499984740745262);
            style.SetColor(2, Aspose.Cells.ColorType.Theme, 6, -0.499984740745262);
            // Border index 0 of the header is the only place theme 6 is used untinted (tint 0.0).
            // Every other use of theme 6 carries a tint.
            style.SetBorder(0, Resources2.FeatureFlags.GetString(724672), Aspose.Cells.ColorType.Theme, 6, 0.0);
            style.SetBorder(7, Resources2.FeatureFlags.GetString(724684), Aspose.Cells.ColorType.Theme, 6, -0.499984740745262);
            style = new Aspose.Cells.Style(worksheets);
            array[9] = style;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetColor(1, Aspose.Cells.ColorType.Theme, 6, 0.5999938962981048);
            style.SetColor(2, Aspose.Cells.ColorType.Theme, 6, 0.5999938962981048);
            style.SetBorder(7, Resources2.FeatureFlags.GetString(724696), Aspose.Cells.ColorType.Theme, 6, 0.7999816888943144);
            // Like the theme-5 method, this creates the table style over the caller's TableStyles
            // collection, using a name from a separate lookup key.
            Aspose.Cells.Tables.TableStyle tableStyle = new Aspose.Cells.Tables.TableStyle(worksheets.TableStyles, Resources2.FeatureFlags.GetString(724708));
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.WholeTable, 1, array[9]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.HeaderRow, 1, array[8]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.GrandTotalRow, 1, array[7]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.SecondRowStripe, 1, array[6]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.SecondColumnStripe, 1, array[5]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.FirstSubtotalRow, 1, array[4]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.FirstRowSubheading, 1, array[3]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.SecondRowSubheading, 1, array[2]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.PageFieldLabels, 1, array[1]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.PageFieldValues, 1, array[0]);
            return tableStyle;
        }
        /// <summary>
        /// Builds the same ten-slot table style a third time, with theme color 7 throughout and its
        /// own lookup keys. Slot contents and element bindings match the two methods above one for
        /// one.
        /// </summary>
        internal static Aspose.Cells.Tables.TableStyle BuildAccent7TableStyle(Aspose.Cells.WorksheetCollection worksheets)
        {
            Aspose.Cells.Style style = null;
            Aspose.Cells.Style[] array = new Aspose.Cells.Style[10];
            style = new Aspose.Cells.Style(worksheets);
            array[0] = style;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 0, 0.0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetColor(1, Aspose.Cells.ColorType.Theme, 7, -0.499984740745262);
            style.SetColor(2, Aspose.Cells.ColorType.Theme, 7, -0.499984740745262);
            // Dark -0.5 shades of theme 7 are used for fill and border here, as in slot 0 of the
            // other two methods.
            style.SetBorder(7, Resources2.FeatureFlags.GetString(724742), Aspose.Cells.ColorType.Theme, 7, -0.499984740745262);
            style = new Aspose.Cells.Style(worksheets);
            array[1] = style;
            style.Font.IsBold = true;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 0, 0.0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetColor(1, Aspose.Cells.ColorType.Theme, 7, -0.499984740745262);
            style.SetColor(2, Aspose.Cells.ColorType.Theme, 7, -0.499984740745262);
            style.SetBorder(7, Resources2.FeatureFlags.GetString(724754), Aspose.Cells.ColorType.Theme, 7, -0.499984740745262);
            style = new Aspose.Cells.Style(worksheets);
            array[2] = style;
            style.Font.IsBold = true;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style = new Aspose.Cells.Style(worksheets);
            array[3] = style;
            style.Font.IsBold = true;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetColor(1, Aspose.Cells.ColorType.Theme, 7, 0.7999816888943144);
            style.SetColor(2, Aspose.Cells.ColorType.Theme, 7, 0.7999816888943144);
            // Subheading borders at indices 5 and 0 use tint 0.4 over the 0.8 fill, matching the
            // theme-5 and theme-6 versions.
            style.SetBorder(5, Resources2.FeatureFlags.GetString(724766), Aspose.Cells.ColorType.Theme, 7, 0.3999755851924192);
            style.SetBorder(0, Resources2.FeatureFlags.GetString(724778), Aspose.Cells.ColorType.Theme, 7, 0.3999755851924192);
            style = new Aspose.Cells.Style(worksheets);
            array[4] = style;
            style.Font.IsBold = true;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style.SetBorder(0, Resources2.FeatureFlags.GetString(724790), Aspose.Cells.ColorType.Theme, 7, 0.7999816888943144);
            style = new Aspose.Cells.Style(worksheets);
            array[5] = style;
            style.SetBorder(3, Resources2.FeatureFlags.GetString(724802), Aspose.Cells.ColorType.Theme, 7, 0.7999816888943144);
            style.SetBorder(4, Resources2.FeatureFlags.GetString(724814), Aspose.Cells.ColorType.Theme, 7, 0.7999816888943144);
            style = new Aspose.Cells.Style(worksheets);
            array[6] = style;
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            // The stripe fill at 0.4 is the only fill in this method that is deeper than the body
            // fill and lighter than the header fill.
            style.SetColor(1, Aspose.Cells.ColorType.Theme, 7, 0.3999755851924192);
            style.SetColor(2, Aspose.Cells.ColorType.Theme, 7, 0.3999755851924192);
            style = new Aspose.Cells.Style(worksheets);
            array[7] = style;
            style.Font.IsBold = true;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 0, 0.0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetColor(1, Aspose.Cells.ColorType.Theme, 7, -0.499984740745262);
            style.SetColor(2, Aspose.Cells.ColorType.Theme, 7, -0.499984740745262);
            style = new Aspose.Cells.Style(worksheets);
            array[8] = style;
            style.Font.IsBold = true;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 0, 0.0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetColor(1, Aspose.Cells.ColorType.Theme, 7, -0.499984740745262);
            style.SetColor(2, Aspose.Cells.ColorType.Theme, 7, -0.499984740745262);
            // As in the other methods, the header's index-0 border is untinted theme 7, while its
            // index-7 border takes the dark -0.5 shade.
            style.SetBorder(0, Resources2.FeatureFlags.GetString(724826), Aspose.Cells.ColorType.Theme, 7, 0.0);
            style.SetBorder(7, Resources2.FeatureFlags.GetString(724838), Aspose.Cells.ColorType.Theme, 7, -0.499984740745262);
            style = new Aspose.Cells.Style(worksheets);
            array[9] = style;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            // The WholeTable fill at 0.6 and its index-7 border at 0.8 set the base shading that
            // the stripe and header slots are defined relative to.
            style.SetColor(1, Aspose.Cells.ColorType.Theme, 7, 0.5999938962981048);
            style.SetColor(2, Aspose.Cells.ColorType.Theme, 7, 0.5999938962981048);
            style.SetBorder(7, Resources2.FeatureFlags.GetString(724850), Aspose.Cells.ColorType.Theme, 7, 0.7999816888943144);
            // The returned style's name comes from a lookup key that differs from the keys used in
            // the two methods above.
            Aspose.Cells.Tables.TableStyle tableStyle = new Aspose.Cells.Tables.TableStyle(worksheets.TableStyles, Resources2.FeatureFlags.GetString(724862));
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.WholeTable, 1, array[9]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.HeaderRow, 1, array[8]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.GrandTotalRow, 1, array[7]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.SecondRowStripe, 1, array[6]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.SecondColumnStripe, 1, array[5]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.FirstSubtotalRow, 1, array[4]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.FirstRowSubheading, 1, array[3]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.SecondRowSubheading, 1, array[2]);
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.PageFieldLabels, 1, array[1]);
            // The last binding uses slot 0, completing the reverse walk from slot 9, so every slot
            // in the array has now been given to exactly one element.
            tableStyle.SetElementStyle(Aspose.Cells.Tables.TableStyleElementType.PageFieldValues, 1, array[0]);
            return tableStyle;
        }
    }

}
