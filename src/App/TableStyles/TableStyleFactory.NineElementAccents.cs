/*
 * Builds five custom Aspose.Cells table styles, each from nine cell styles created against the
 * WorksheetCollection passed in. Every method follows the same recipe. It fills a nine-slot Style
 * array in index order, changing each new Style through the shared style1 variable right after
 * storing it. It then creates a TableStyle tied to worksheets.TableStyles and hands the slots to
 * nine element types in reverse order, slot 8 to WholeTable down to slot 0 to SecondColumnStripe.
 * The methods differ only in the name string, the colour strings and one theme index (1, 4, 5, 6
 * or 7), which is used for every Theme colour call and for the header row's second and third
 * borders. No state is shared between methods or between calls, and each call returns new objects
 * to its caller.
 */
namespace App.TableStyles
{
    internal partial class TableStyleFactory
    {
        /// <summary>
        /// Returns a table style whose colour calls all use theme index 1. Slots 4 to 6 and 8 get
        /// border 0 from theme index 1, while the header slot's border 0 uses index 0. Each call
        /// creates nine fresh Style objects and a fresh TableStyle, so two calls give two
        /// independent results rather than one shared instance.
        /// </summary>
        internal static Aspose.Cells.Tables.TableStyle CreateNeutralTableStyle(Aspose.Cells.WorksheetCollection worksheets)
        {
            // style1 is only a working handle. It is rebound to a new Style before each slot, and
            // every setter below changes whichever object it points at in that moment.
            Aspose.Cells.Style style1 = null;
            // Nine slots, one per table element assigned at the end. All start null and each is
            // filled exactly once below, so none is still null when SetStyle reads it.
            Aspose.Cells.Style[] styleArray = new Aspose.Cells.Style[9]{null, null, null, null, null, null, null, null, null};
            // The Style is stored in its slot before it is configured. This works because the
            // array holds a reference, so the setters that follow still change the stored object.
            // Rebinding style1 to the next new Style leaves this slot untouched.
            style1 = new Aspose.Cells.Style(worksheets);
            styleArray[0] = style1;
            // Slot 0 ends up on SecondColumnStripe. The column-stripe slots 0 and 1 both use first
            // argument 3, and the row-stripe slots 2 and 3 both use 5, so each stripe pair differs
            // only in its string. The trailing 0.0 is the same in every colour and border call in
            // this file.
            style1.set_Color(3, "ProtectedSheetButtonDisabled", Aspose.Cells.ColorType.Theme, 1, 0.0);
            style1 = new Aspose.Cells.Style(worksheets);
            styleArray[1] = style1;
            style1.set_Color(3, "InfoElementText_BackColor", Aspose.Cells.ColorType.Theme, 1, 0.0);
            style1 = new Aspose.Cells.Style(worksheets);
            styleArray[2] = style1;
            style1.set_Color(5, "FormSectionText_ForeColor", Aspose.Cells.ColorType.Theme, 1, 0.0);
            style1 = new Aspose.Cells.Style(worksheets);
            styleArray[3] = style1;
            style1.set_Color(5, "EditElementText_BackColorDisabled", Aspose.Cells.ColorType.Theme, 1, 0.0);
            style1 = new Aspose.Cells.Style(worksheets);
            styleArray[4] = style1;
            // Slots 4 and 5 (LastColumn and FirstColumn) get identical settings: a bold font plus
            // border 0 in theme index 1, with no colour call. Both edge columns therefore receive
            // the same formatting, and this holds in all five methods.
            style1.Font.IsBold = true;
            style1.SetBorder(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style1 = new Aspose.Cells.Style(worksheets);
            styleArray[5] = style1;
            style1.Font.IsBold = true;
            style1.SetBorder(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style1 = new Aspose.Cells.Style(worksheets);
            styleArray[6] = style1;
            style1.Font.IsBold = true;
            style1.SetBorder(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            // Slot 6, the TotalRow style, repeats the column settings and adds one colour call.
            // Its first argument is 5, the same first argument used by the row-stripe slots 2 and
            // 3.
            style1.set_Color(5, "LongRunningButtonImage_BackColorPressed", Aspose.Cells.ColorType.Theme, 1, 0.0);
            style1 = new Aspose.Cells.Style(worksheets);
            styleArray[7] = style1;
            style1.Font.IsBold = true;
            // Slot 7 is the HeaderRow style. Unlike every other SetBorder call in the file, border
            // 0 takes theme index 0. Borders 1 and 2 below take the method's theme index, which
            // for this method is also 1.
            style1.SetBorder(0, Aspose.Cells.ColorType.Theme, 0, 0.0);
            // The header slot is the only one in each method that sets Pattern. It has no colour
            // call of its own.
            style1.Pattern = Aspose.Cells.BackgroundType.Solid;
            style1.SetBorder(1, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style1.SetBorder(2, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style1 = new Aspose.Cells.Style(worksheets);
            styleArray[8] = style1;
            // Slot 8 goes to WholeTable and is the only slot with four colour calls, with first
            // arguments 3, 4, 5 and 0 in that order. It first gets the same border 0 in theme
            // index 1 that slots 4 to 6 get, but its font is not set to bold.
            style1.SetBorder(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style1.set_Color(3, "StatusProgressBarSmallText_ForeColor", Aspose.Cells.ColorType.Theme, 1, 0.0);
            style1.set_Color(4, "CommandBarTextHoverActiveIndigo_SystemColor", Aspose.Cells.ColorType.Theme, 1, 0.0);
            style1.set_Color(5, "AppOverflowPopupRegionSeparatorBrushTop", Aspose.Cells.ColorType.Theme, 1, 0.0);
            style1.set_Color(0, "FontMappingsTableY1EmItalic", Aspose.Cells.ColorType.Theme, 1, 0.0);
            // The TableStyle is built against worksheets.TableStyles using the name string exactly
            // as given. This method returns the object and does not keep it.
            Aspose.Cells.Tables.TableStyle table_Style = new Aspose.Cells.Tables.TableStyle(worksheets.TableStyles, "ExtensiblePackageObjectText_ForeColor");
            // Slots are assigned in reverse index order: 8 to WholeTable, 7 to HeaderRow, 6 to
            // TotalRow, 5 to FirstColumn, 4 to LastColumn, 3 to FirstRowStripe, 2 to
            // SecondRowStripe, 1 to FirstColumnStripe and 0 to SecondColumnStripe. Changing a slot
            // index here moves that formatting to another element. The middle argument is 1 in
            // every SetStyle call in the file.
            table_Style.SetStyle(Aspose.Cells.Tables.TableStyleElementType.WholeTable, 1, styleArray[8]);
            table_Style.SetStyle(Aspose.Cells.Tables.TableStyleElementType.HeaderRow, 1, styleArray[7]);
            table_Style.SetStyle(Aspose.Cells.Tables.TableStyleElementType.TotalRow, 1, styleArray[6]);
            table_Style.SetStyle(Aspose.Cells.Tables.TableStyleElementType.FirstColumn, 1, styleArray[5]);
            table_Style.SetStyle(Aspose.Cells.Tables.TableStyleElementType.LastColumn, 1, styleArray[4]);
            table_Style.SetStyle(Aspose.Cells.Tables.TableStyleElementType.FirstRowStripe, 1, styleArray[3]);
            table_Style.SetStyle(Aspose.Cells.Tables.TableStyleElementType.SecondRowStripe, 1, styleArray[2]);
            table_Style.SetStyle(Aspose.Cells.Tables.TableStyleElementType.FirstColumnStripe, 1, styleArray[1]);
            table_Style.SetStyle(Aspose.Cells.Tables.TableStyleElementType.SecondColumnStripe, 1, styleArray[0]);
            return table_Style;
        }

        /// <summary>
        /// Uses the same nine-slot recipe as CreateNeutralTableStyle, with theme index 4 in place
        /// of 1 for every colour call and for header borders 1 and 2. Border 0 keeps index 1 on
        /// slots 4 to 6 and 8, and index 0 on the header, so those borders do not follow the
        /// accent. Example: slot 7 gets SetBorder(1, Theme, 4) here, versus SetBorder(1, Theme, 1)
        /// in the neutral method.
        /// </summary>
        internal static Aspose.Cells.Tables.TableStyle CreateAccent1TableStyle(Aspose.Cells.WorksheetCollection worksheets)
        {
            Aspose.Cells.Style style1 = null;
            Aspose.Cells.Style[] styleArray = new Aspose.Cells.Style[9]{null, null, null, null, null, null, null, null, null};
            style1 = new Aspose.Cells.Style(worksheets);
            styleArray[0] = style1;
            style1.set_Color(3, "FontMappingsTableY4EmItalicTrailerBottom", Aspose.Cells.ColorType.Theme, 4, 0.0);
            style1 = new Aspose.Cells.Style(worksheets);
            styleArray[1] = style1;
            style1.set_Color(3, "LongRunningOperationNotification_BackColor", Aspose.Cells.ColorType.Theme, 4, 0.0);
            style1 = new Aspose.Cells.Style(worksheets);
            styleArray[2] = style1;
            style1.set_Color(5, "EditElementText_BackColorDisabled", Aspose.Cells.ColorType.Theme, 4, 0.0);
            style1 = new Aspose.Cells.Style(worksheets);
            styleArray[3] = style1;
            style1.set_Color(5, "CommandBarMouseOverText", Aspose.Cells.ColorType.Theme, 4, 0.0);
            style1 = new Aspose.Cells.Style(worksheets);
            styleArray[4] = style1;
            style1.Font.IsBold = true;
            style1.SetBorder(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style1 = new Aspose.Cells.Style(worksheets);
            styleArray[5] = style1;
            style1.Font.IsBold = true;
            style1.SetBorder(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style1 = new Aspose.Cells.Style(worksheets);
            styleArray[6] = style1;
            style1.Font.IsBold = true;
            style1.SetBorder(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            // The TotalRow colour string here is the same as the one in the WholeTable slot's
            // second colour call below. Both use theme index 4, but here the first argument is 5
            // and there it is 4.
            style1.set_Color(5, "PageBreakPreviewBlue_SystemColor", Aspose.Cells.ColorType.Theme, 4, 0.0);
            style1 = new Aspose.Cells.Style(worksheets);
            styleArray[7] = style1;
            style1.Font.IsBold = true;
            style1.SetBorder(0, Aspose.Cells.ColorType.Theme, 0, 0.0);
            style1.Pattern = Aspose.Cells.BackgroundType.Solid;
            style1.SetBorder(1, Aspose.Cells.ColorType.Theme, 4, 0.0);
            style1.SetBorder(2, Aspose.Cells.ColorType.Theme, 4, 0.0);
            style1 = new Aspose.Cells.Style(worksheets);
            styleArray[8] = style1;
            style1.SetBorder(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style1.set_Color(3, "InkStrokesPropertiesDropdown_SelectionForeColor", Aspose.Cells.ColorType.Theme, 4, 0.0);
            style1.set_Color(4, "PageBreakPreviewBlue_SystemColor", Aspose.Cells.ColorType.Theme, 4, 0.0);
            // The last two colour calls on the WholeTable slot pass the same string and theme
            // index. They differ only in the first argument, 5 and then 0.
            style1.set_Color(5, "LongRunningButtonImage_BackColorPressedEnd", Aspose.Cells.ColorType.Theme, 4, 0.0);
            style1.set_Color(0, "LongRunningButtonImage_BackColorPressedEnd", Aspose.Cells.ColorType.Theme, 4, 0.0);
            // As in every method here, the name string is the only argument that separates this
            // TableStyle from the others at construction. The collection passed is always
            // worksheets.TableStyles.
            Aspose.Cells.Tables.TableStyle table_Style = new Aspose.Cells.Tables.TableStyle(worksheets.TableStyles, "LongRunningOperationNotification_BackColorEnd");
            // Same reverse slot-to-element mapping as the neutral method, so slot 8 is the
            // whole-table base and slot 0 is the second column stripe.
            table_Style.SetStyle(Aspose.Cells.Tables.TableStyleElementType.WholeTable, 1, styleArray[8]);
            table_Style.SetStyle(Aspose.Cells.Tables.TableStyleElementType.HeaderRow, 1, styleArray[7]);
            table_Style.SetStyle(Aspose.Cells.Tables.TableStyleElementType.TotalRow, 1, styleArray[6]);
            table_Style.SetStyle(Aspose.Cells.Tables.TableStyleElementType.FirstColumn, 1, styleArray[5]);
            table_Style.SetStyle(Aspose.Cells.Tables.TableStyleElementType.LastColumn, 1, styleArray[4]);
            table_Style.SetStyle(Aspose.Cells.Tables.TableStyleElementType.FirstRowStripe, 1, styleArray[3]);
            table_Style.SetStyle(Aspose.Cells.Tables.TableStyleElementType.SecondRowStripe, 1, styleArray[2]);
            table_Style.SetStyle(Aspose.Cells.Tables.TableStyleElementType.FirstColumnStripe, 1, styleArray[1]);
            table_Style.SetStyle(Aspose.Cells.Tables.TableStyleElementType.SecondColumnStripe, 1, styleArray[0]);
            return table_Style;
        }

        /// <summary>
        /// Theme index 5 variant of the recipe, applied to every colour call and to header borders
        /// 1 and 2. Despite the suffix in the name, its slots, borders and element mapping match
        /// the other four methods one for one.
        /// </summary>
        internal static Aspose.Cells.Tables.TableStyle CreateAccent2TableStyle3(Aspose.Cells.WorksheetCollection worksheets)
        {
            Aspose.Cells.Style style1 = null;
            Aspose.Cells.Style[] styleArray = new Aspose.Cells.Style[9]{null, null, null, null, null, null, null, null, null};
            style1 = new Aspose.Cells.Style(worksheets);
            styleArray[0] = style1;
            style1.set_Color(3, "AppOverflowPopupRegionSeparatorBrushBottomTop", Aspose.Cells.ColorType.Theme, 5, 0.0);
            style1 = new Aspose.Cells.Style(worksheets);
            styleArray[1] = style1;
            style1.set_Color(3, "FormSectionText_ForeColor", Aspose.Cells.ColorType.Theme, 5, 0.0);
            style1 = new Aspose.Cells.Style(worksheets);
            styleArray[2] = style1;
            style1.set_Color(5, "CommandBarButtonDropDownOpenPressed", Aspose.Cells.ColorType.Theme, 5, 0.0);
            style1 = new Aspose.Cells.Style(worksheets);
            styleArray[3] = style1;
            style1.set_Color(5, "FormSeparatorBorder", Aspose.Cells.ColorType.Theme, 5, 0.0);
            style1 = new Aspose.Cells.Style(worksheets);
            styleArray[4] = style1;
            style1.Font.IsBold = true;
            style1.SetBorder(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style1 = new Aspose.Cells.Style(worksheets);
            styleArray[5] = style1;
            style1.Font.IsBold = true;
            style1.SetBorder(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style1 = new Aspose.Cells.Style(worksheets);
            styleArray[6] = style1;
            style1.Font.IsBold = true;
            style1.SetBorder(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            // This TotalRow colour string also appears on the TotalRow slot of
            // CreateAccent3TableStyle3, but with theme index 6 there instead of 5.
            style1.set_Color(5, "LongRunningButtonImage_DisabledColorPressed", Aspose.Cells.ColorType.Theme, 5, 0.0);
            style1 = new Aspose.Cells.Style(worksheets);
            styleArray[7] = style1;
            style1.Font.IsBold = true;
            style1.SetBorder(0, Aspose.Cells.ColorType.Theme, 0, 0.0);
            style1.Pattern = Aspose.Cells.BackgroundType.Solid;
            // Header borders 1 and 2 follow the accent with index 5. Border 0 above stays on index
            // 0 as in every method.
            style1.SetBorder(1, Aspose.Cells.ColorType.Theme, 5, 0.0);
            style1.SetBorder(2, Aspose.Cells.ColorType.Theme, 5, 0.0);
            style1 = new Aspose.Cells.Style(worksheets);
            styleArray[8] = style1;
            style1.SetBorder(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style1.set_Color(3, "StatusProgressBarSmallText_ForeColor", Aspose.Cells.ColorType.Theme, 5, 0.0);
            // As in the accent 1 method, two WholeTable colour calls share one string. Here they
            // are the calls with first arguments 4 and 0, with the call using first argument 5
            // between them.
            style1.set_Color(4, "ProtectedSheetButtonText", Aspose.Cells.ColorType.Theme, 5, 0.0);
            style1.set_Color(5, "WithinUnpinnedModalVerticalView_BackgroundColorFar", Aspose.Cells.ColorType.Theme, 5, 0.0);
            style1.set_Color(0, "ProtectedSheetButtonText", Aspose.Cells.ColorType.Theme, 5, 0.0);
            Aspose.Cells.Tables.TableStyle table_Style = new Aspose.Cells.Tables.TableStyle(worksheets.TableStyles, "PassThroughObjectText_ForeColor");
            table_Style.SetStyle(Aspose.Cells.Tables.TableStyleElementType.WholeTable, 1, styleArray[8]);
            table_Style.SetStyle(Aspose.Cells.Tables.TableStyleElementType.HeaderRow, 1, styleArray[7]);
            table_Style.SetStyle(Aspose.Cells.Tables.TableStyleElementType.TotalRow, 1, styleArray[6]);
            table_Style.SetStyle(Aspose.Cells.Tables.TableStyleElementType.FirstColumn, 1, styleArray[5]);
            table_Style.SetStyle(Aspose.Cells.Tables.TableStyleElementType.LastColumn, 1, styleArray[4]);
            table_Style.SetStyle(Aspose.Cells.Tables.TableStyleElementType.FirstRowStripe, 1, styleArray[3]);
            table_Style.SetStyle(Aspose.Cells.Tables.TableStyleElementType.SecondRowStripe, 1, styleArray[2]);
            table_Style.SetStyle(Aspose.Cells.Tables.TableStyleElementType.FirstColumnStripe, 1, styleArray[1]);
            table_Style.SetStyle(Aspose.Cells.Tables.TableStyleElementType.SecondColumnStripe, 1, styleArray[0]);
            return table_Style;
        }

        /// <summary>
        /// Theme index 6 variant. Only the strings and the index differ from the other methods;
        /// bold flags, Pattern, border indexes and the reverse slot mapping are unchanged.
        /// </summary>
        internal static Aspose.Cells.Tables.TableStyle CreateAccent3TableStyle3(Aspose.Cells.WorksheetCollection worksheets)
        {
            Aspose.Cells.Style style1 = null;
            Aspose.Cells.Style[] styleArray = new Aspose.Cells.Style[9]{null, null, null, null, null, null, null, null, null};
            style1 = new Aspose.Cells.Style(worksheets);
            styleArray[0] = style1;
            style1.set_Color(3, "ExtensiblePackageObjectDetailsText_ForeColorFocus", Aspose.Cells.ColorType.Theme, 6, 0.0);
            style1 = new Aspose.Cells.Style(worksheets);
            styleArray[1] = style1;
            style1.set_Color(3, "EditElementBottomHighlight_BackColorHotCenter", Aspose.Cells.ColorType.Theme, 6, 0.0);
            style1 = new Aspose.Cells.Style(worksheets);
            styleArray[2] = style1;
            style1.set_Color(5, "AppOverflowPopupRegionSeparatorBrushTop", Aspose.Cells.ColorType.Theme, 6, 0.0);
            style1 = new Aspose.Cells.Style(worksheets);
            styleArray[3] = style1;
            style1.set_Color(5, "CommandBarButtonDropDownOpenPressed", Aspose.Cells.ColorType.Theme, 6, 0.0);
            style1 = new Aspose.Cells.Style(worksheets);
            styleArray[4] = style1;
            style1.Font.IsBold = true;
            style1.SetBorder(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style1 = new Aspose.Cells.Style(worksheets);
            styleArray[5] = style1;
            style1.Font.IsBold = true;
            style1.SetBorder(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style1 = new Aspose.Cells.Style(worksheets);
            styleArray[6] = style1;
            style1.Font.IsBold = true;
            style1.SetBorder(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            // The same call as slot 6 of CreateAccent2TableStyle3, apart from theme index 6 in
            // place of 5.
            style1.set_Color(5, "LongRunningButtonImage_DisabledColorPressed", Aspose.Cells.ColorType.Theme, 6, 0.0);
            style1 = new Aspose.Cells.Style(worksheets);
            styleArray[7] = style1;
            style1.Font.IsBold = true;
            style1.SetBorder(0, Aspose.Cells.ColorType.Theme, 0, 0.0);
            style1.Pattern = Aspose.Cells.BackgroundType.Solid;
            // Header borders 1 and 2 take index 6. Border 0 on slots 4 to 6 and 8 still uses theme
            // index 1, whatever the accent.
            style1.SetBorder(1, Aspose.Cells.ColorType.Theme, 6, 0.0);
            style1.SetBorder(2, Aspose.Cells.ColorType.Theme, 6, 0.0);
            style1 = new Aspose.Cells.Style(worksheets);
            styleArray[8] = style1;
            style1.SetBorder(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            // All four WholeTable colour strings in this method are different from one another,
            // unlike the accent 1 and accent 2 methods, which each repeat one string.
            style1.set_Color(3, "LongRunningButtonImage_BareColorPressed", Aspose.Cells.ColorType.Theme, 6, 0.0);
            style1.set_Color(4, "TriStateCheckBoxButtonCheckMarkActive", Aspose.Cells.ColorType.Theme, 6, 0.0);
            style1.set_Color(5, "CommandBarVersionInfoButtonMouseDownText", Aspose.Cells.ColorType.Theme, 6, 0.0);
            style1.set_Color(0, "SubviewCounterpane_BackColor", Aspose.Cells.ColorType.Theme, 6, 0.0);
            Aspose.Cells.Tables.TableStyle table_Style = new Aspose.Cells.Tables.TableStyle(worksheets.TableStyles, "LongRunningButtonImage_BareColor");
            // Slot 8 is again the whole-table style and slot 7 the header, following the fixed
            // reverse order.
            table_Style.SetStyle(Aspose.Cells.Tables.TableStyleElementType.WholeTable, 1, styleArray[8]);
            table_Style.SetStyle(Aspose.Cells.Tables.TableStyleElementType.HeaderRow, 1, styleArray[7]);
            table_Style.SetStyle(Aspose.Cells.Tables.TableStyleElementType.TotalRow, 1, styleArray[6]);
            table_Style.SetStyle(Aspose.Cells.Tables.TableStyleElementType.FirstColumn, 1, styleArray[5]);
            table_Style.SetStyle(Aspose.Cells.Tables.TableStyleElementType.LastColumn, 1, styleArray[4]);
            table_Style.SetStyle(Aspose.Cells.Tables.TableStyleElementType.FirstRowStripe, 1, styleArray[3]);
            table_Style.SetStyle(Aspose.Cells.Tables.TableStyleElementType.SecondRowStripe, 1, styleArray[2]);
            table_Style.SetStyle(Aspose.Cells.Tables.TableStyleElementType.FirstColumnStripe, 1, styleArray[1]);
            table_Style.SetStyle(Aspose.Cells.Tables.TableStyleElementType.SecondColumnStripe, 1, styleArray[0]);
            return table_Style;
        }

        /// <summary>
        /// Theme index 7 variant, the last of the five, built with the same nine-slot layout and
        /// returned without being stored.
        /// </summary>
        internal static Aspose.Cells.Tables.TableStyle CreateAccent4TableStyle(Aspose.Cells.WorksheetCollection worksheets)
        {
            Aspose.Cells.Style style1 = null;
            Aspose.Cells.Style[] styleArray = new Aspose.Cells.Style[9]{null, null, null, null, null, null, null, null, null};
            style1 = new Aspose.Cells.Style(worksheets);
            styleArray[0] = style1;
            style1.set_Color(3, "PageBreakPreview_AutomaticBackground", Aspose.Cells.ColorType.Theme, 7, 0.0);
            style1 = new Aspose.Cells.Style(worksheets);
            styleArray[1] = style1;
            style1.set_Color(3, "FormSectionText_ForeColor", Aspose.Cells.ColorType.Theme, 7, 0.0);
            style1 = new Aspose.Cells.Style(worksheets);
            styleArray[2] = style1;
            style1.set_Color(5, "MessageBarBoundsText_ForeColor", Aspose.Cells.ColorType.Theme, 7, 0.0);
            style1 = new Aspose.Cells.Style(worksheets);
            styleArray[3] = style1;
            // Slot 3 (FirstRowStripe) and slot 6 (TotalRow) receive exactly the same colour call:
            // first argument 5, the same string and index 7. Only slot 6 also gets bold and border
            // 0.
            style1.set_Color(5, "CommandBarButtonDropDownOpenPressed", Aspose.Cells.ColorType.Theme, 7, 0.0);
            style1 = new Aspose.Cells.Style(worksheets);
            styleArray[4] = style1;
            style1.Font.IsBold = true;
            style1.SetBorder(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style1 = new Aspose.Cells.Style(worksheets);
            styleArray[5] = style1;
            style1.Font.IsBold = true;
            style1.SetBorder(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style1 = new Aspose.Cells.Style(worksheets);
            styleArray[6] = style1;
            style1.Font.IsBold = true;
            style1.SetBorder(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style1.set_Color(5, "CommandBarButtonDropDownOpenPressed", Aspose.Cells.ColorType.Theme, 7, 0.0);
            style1 = new Aspose.Cells.Style(worksheets);
            styleArray[7] = style1;
            style1.Font.IsBold = true;
            style1.SetBorder(0, Aspose.Cells.ColorType.Theme, 0, 0.0);
            style1.Pattern = Aspose.Cells.BackgroundType.Solid;
            // Header borders 1 and 2 use index 7, matching the accent used by every colour call in
            // this method.
            style1.SetBorder(1, Aspose.Cells.ColorType.Theme, 7, 0.0);
            style1.SetBorder(2, Aspose.Cells.ColorType.Theme, 7, 0.0);
            style1 = new Aspose.Cells.Style(worksheets);
            styleArray[8] = style1;
            style1.SetBorder(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style1.set_Color(3, "OptionsCategoryColorPickerNoColorItemDisabled_BackgroundColor", Aspose.Cells.ColorType.Theme, 7, 0.0);
            style1.set_Color(4, "EditElementTopHighlight_BackColorSelected", Aspose.Cells.ColorType.Theme, 7, 0.0);
            // This WholeTable call reuses the string from slot 1's colour call above, but with
            // first argument 5 instead of 3.
            style1.set_Color(5, "FormSectionText_ForeColor", Aspose.Cells.ColorType.Theme, 7, 0.0);
            style1.set_Color(0, "FontMappingsTableY0EmItalic", Aspose.Cells.ColorType.Theme, 7, 0.0);
            Aspose.Cells.Tables.TableStyle table_Style = new Aspose.Cells.Tables.TableStyle(worksheets.TableStyles, "BareButtonHoverArrowEnabled_ForeColorBase");
            // The mapping matches the other four methods slot for slot, so a change to one slot's
            // settings affects the same element in this style as it would in the others.
            table_Style.SetStyle(Aspose.Cells.Tables.TableStyleElementType.WholeTable, 1, styleArray[8]);
            table_Style.SetStyle(Aspose.Cells.Tables.TableStyleElementType.HeaderRow, 1, styleArray[7]);
            table_Style.SetStyle(Aspose.Cells.Tables.TableStyleElementType.TotalRow, 1, styleArray[6]);
            table_Style.SetStyle(Aspose.Cells.Tables.TableStyleElementType.FirstColumn, 1, styleArray[5]);
            table_Style.SetStyle(Aspose.Cells.Tables.TableStyleElementType.LastColumn, 1, styleArray[4]);
            table_Style.SetStyle(Aspose.Cells.Tables.TableStyleElementType.FirstRowStripe, 1, styleArray[3]);
            table_Style.SetStyle(Aspose.Cells.Tables.TableStyleElementType.SecondRowStripe, 1, styleArray[2]);
            table_Style.SetStyle(Aspose.Cells.Tables.TableStyleElementType.FirstColumnStripe, 1, styleArray[1]);
            table_Style.SetStyle(Aspose.Cells.Tables.TableStyleElementType.SecondColumnStripe, 1, styleArray[0]);
            return table_Style;
        }
    }
}
