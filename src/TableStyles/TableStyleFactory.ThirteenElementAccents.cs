/*
 * Builds three table styles, one per method, each from thirteen Style objects created against the
 * given WorksheetCollection. Each method first calls FeatureFlags.iew with its own constant and
 * returns null at once when that call is true. Otherwise it fills a 13-slot array in order,
 * constructs a TableStyle with worksheets.TableStyles and a value from FeatureFlags.IUuZohKNx, and
 * attaches the slots to thirteen element types in reverse order before returning it. The three
 * bodies match call for call and differ only in the gate constant, the IUuZohKNx arguments and the
 * theme number in the coloured slots: 5, 6 and 7. The methods keep no fields, and each call builds
 * new objects.
 */
namespace TableStyles
{
    using Aspose.Cells;
    using Resources2;

    internal partial class TableStyleFactory
    {
        /// <summary>
        /// Callers must handle a null return, which happens only when the gate below is true.
        /// Otherwise the result is a new TableStyle whose WholeTable element uses the last slot
        /// built and whose PageFieldValues element uses the first.
        /// </summary>
        internal static Aspose.Cells.Tables.TableStyle CreateAccent1TableStyle5(WorksheetCollection worksheets)
        {
            // The gate runs before any Style is constructed, so a true result creates no Style or
            // TableStyle objects at all.
            if (FeatureFlags.iew(0x6370))
            {
                return null;
            }
            // The variable is reused for every slot. Each new Style is stored in the array right
            // after construction and then configured through this variable, so both refer to the
            // same object while its calls run.
            Style style = null;
            // There are thirteen slots, one for each element type assigned at the end. Slot 0 ends
            // up on PageFieldValues and slot 12 on WholeTable, so the fill order here is the
            // reverse of the assignment list.
            Style[] styleArray = new Style[13];
            style = new Style(worksheets);
            styleArray[0] = style;
            // Slots 0 and 1 make the same calls: first arguments 5 then 0, theme number 1 and a
            // last argument of 0.0. They differ only in their IUuZohKNx arguments.
            style.mwjY4uMHN(5, FeatureFlags.IUuZohKNx(733928), ColorType.Theme, 1, 0.0);
            style.mwjY4uMHN(0, FeatureFlags.IUuZohKNx(733940), ColorType.Theme, 1, 0.0);
            style = new Style(worksheets);
            styleArray[1] = style;
            style.mwjY4uMHN(5, FeatureFlags.IUuZohKNx(733952), ColorType.Theme, 1, 0.0);
            style.mwjY4uMHN(0, FeatureFlags.IUuZohKNx(733964), ColorType.Theme, 1, 0.0);
            style = new Style(worksheets);
            styleArray[2] = style;
            // Slots 2 to 5 set the font to bold. Slots 2 and 4 pass 0.0 as the last argument and
            // slots 3 and 5 pass 0.499984740745262, so the two pairs alternate and slot 2 matches
            // slot 4 exactly.
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
            style = new Style(worksheets);
            styleArray[3] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 1, 0.499984740745262);
            style = new Style(worksheets);
            styleArray[4] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
            style = new Style(worksheets);
            styleArray[5] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 1, 0.499984740745262);
            style = new Style(worksheets);
            styleArray[6] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
            // Slot 6 is the first slot to pass theme number 5 instead of 0 or 1. The same 5 recurs
            // in slots 7, 8, 9 and 12, and it is the only value the other two methods change, to 6
            // and to 7.
            style.mwjY4uMHN(0, FeatureFlags.IUuZohKNx(733976), ColorType.Theme, 5, 0.5999938962981048);
            style = new Style(worksheets);
            styleArray[7] = style;
            style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
            // The Pattern is set to Solid after the call with first argument 0 and before the
            // calls with first arguments 1 and 2. Those two calls carry identical arguments here,
            // as they do in slots 8, 9, 10, 11 and 12.
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 5, 0.5999938962981048);
            style.GfdTZA9gU(2, ColorType.Theme, 5, 0.5999938962981048);
            // Slot 7 is the only slot whose mwjY4uMHN calls pass 0.3999755851924192. Slots 8, 9
            // and 12 pass 0.5999938962981048 for calls of the same shape.
            style.mwjY4uMHN(3, FeatureFlags.IUuZohKNx(733988), ColorType.Theme, 5, 0.3999755851924192);
            style.mwjY4uMHN(4, FeatureFlags.IUuZohKNx(734000), ColorType.Theme, 5, 0.3999755851924192);
            style.mwjY4uMHN(5, FeatureFlags.IUuZohKNx(734012), ColorType.Theme, 5, 0.3999755851924192);
            style = new Style(worksheets);
            styleArray[8] = style;
            // Slots 8 and 9 share the Solid pattern and the pair of calls with 0.7999816888943144.
            // They differ in the first arguments of their two mwjY4uMHN calls: 3 and 4 in slot 8,
            // and 5 and 0 in slot 9.
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 5, 0.7999816888943144);
            style.GfdTZA9gU(2, ColorType.Theme, 5, 0.7999816888943144);
            style.mwjY4uMHN(3, FeatureFlags.IUuZohKNx(734024), ColorType.Theme, 5, 0.5999938962981048);
            style.mwjY4uMHN(4, FeatureFlags.IUuZohKNx(734036), ColorType.Theme, 5, 0.5999938962981048);
            style = new Style(worksheets);
            styleArray[9] = style;
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 5, 0.7999816888943144);
            style.GfdTZA9gU(2, ColorType.Theme, 5, 0.7999816888943144);
            style.mwjY4uMHN(5, FeatureFlags.IUuZohKNx(734048), ColorType.Theme, 5, 0.5999938962981048);
            style.mwjY4uMHN(0, FeatureFlags.IUuZohKNx(734060), ColorType.Theme, 5, 0.5999938962981048);
            style = new Style(worksheets);
            styleArray[10] = style;
            // Slots 10 and 11 are built alike call for call. Each passes theme number 0 with first
            // argument 0, theme number 1 with first arguments 1 and 2, and makes three
            // SetBorderLineStyle calls with 3, 4 and 8. Only their IUuZohKNx arguments differ.
            style.GfdTZA9gU(0, ColorType.Theme, 0, 0.0);
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 1, 0.0);
            style.GfdTZA9gU(2, ColorType.Theme, 1, 0.0);
            // In each of the three methods, SetBorderLineStyle appears only in slots 10 and 11.
            style.SetBorderLineStyle(3, FeatureFlags.IUuZohKNx(734072));
            style.SetBorderLineStyle(4, FeatureFlags.IUuZohKNx(734084));
            style.SetBorderLineStyle(8, FeatureFlags.IUuZohKNx(734096));
            style = new Style(worksheets);
            styleArray[11] = style;
            style.GfdTZA9gU(0, ColorType.Theme, 0, 0.0);
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 1, 0.0);
            style.GfdTZA9gU(2, ColorType.Theme, 1, 0.0);
            style.SetBorderLineStyle(3, FeatureFlags.IUuZohKNx(734108));
            style.SetBorderLineStyle(4, FeatureFlags.IUuZohKNx(734120));
            style.SetBorderLineStyle(8, FeatureFlags.IUuZohKNx(734132));
            style = new Style(worksheets);
            styleArray[12] = style;
            // Slot 12 repeats slot 8's Solid fill and mwjY4uMHN calls with 3 and 4. It adds a call
            // with first argument 0 and theme number 1, and an mwjY4uMHN call with first argument
            // 8.
            style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 5, 0.7999816888943144);
            style.GfdTZA9gU(2, ColorType.Theme, 5, 0.7999816888943144);
            style.mwjY4uMHN(3, FeatureFlags.IUuZohKNx(734144), ColorType.Theme, 5, 0.5999938962981048);
            style.mwjY4uMHN(4, FeatureFlags.IUuZohKNx(734156), ColorType.Theme, 5, 0.5999938962981048);
            style.mwjY4uMHN(8, FeatureFlags.IUuZohKNx(734168), ColorType.Theme, 5, 0.5999938962981048);
            // The constructor receives the workbook's TableStyles collection, and its second
            // argument comes from the method's own IUuZohKNx value. This is the only IUuZohKNx
            // call in the method that is not passed to a Style.
            Aspose.Cells.Tables.TableStyle style2 = new Aspose.Cells.Tables.TableStyle(worksheets.TableStyles, FeatureFlags.IUuZohKNx(734180));
            // Each element type gets exactly one slot, in descending slot order, and the middle
            // argument is 1 in every call. For example, HeaderRow receives slot 11, GrandTotalRow
            // slot 10, FirstRowStripe slot 9 and FirstColumnStripe slot 8. The array positions
            // carry no labels, so changing an index here silently moves formatting to another
            // element.
            style2.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.WholeTable, 1, styleArray[12]);
            style2.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.HeaderRow, 1, styleArray[11]);
            style2.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.GrandTotalRow, 1, styleArray[10]);
            style2.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstRowStripe, 1, styleArray[9]);
            style2.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstColumnStripe, 1, styleArray[8]);
            style2.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstSubtotalColumn, 1, styleArray[7]);
            style2.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstSubtotalRow, 1, styleArray[6]);
            style2.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.SecondSubtotalRow, 1, styleArray[5]);
            style2.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstRowSubheading, 1, styleArray[4]);
            style2.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.SecondRowSubheading, 1, styleArray[3]);
            style2.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.ThirdRowSubheading, 1, styleArray[2]);
            style2.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.PageFieldLabels, 1, styleArray[1]);
            style2.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.PageFieldValues, 1, styleArray[0]);
            // Apart from the constructor call, the method hands the TableStyle to nothing else
            // before returning it.
            return style2;
        }
        /// <summary>
        /// This method mirrors CreateAccent1TableStyle5 but uses theme colour index 6 and its own
        /// block of string keys.
        /// </summary>
        internal static Aspose.Cells.Tables.TableStyle CreateAccent2TableStyle4(WorksheetCollection worksheets)
        {
            // As in the first method, a true result returns null before any object is created. The
            // constant passed here differs from the one used by the other two methods.
            if (FeatureFlags.iew(0x6374))
            {
                return null;
            }
            Style style = null;
            Style[] styleArray = new Style[13];
            style = new Style(worksheets);
            styleArray[0] = style;
            // Slots 0 to 5 and slots 10 and 11 make the same calls as in the first method, because
            // only the coloured slots use the accent theme number.
            style.mwjY4uMHN(5, FeatureFlags.IUuZohKNx(734220), ColorType.Theme, 1, 0.0);
            style.mwjY4uMHN(0, FeatureFlags.IUuZohKNx(734232), ColorType.Theme, 1, 0.0);
            style = new Style(worksheets);
            styleArray[1] = style;
            style.mwjY4uMHN(5, FeatureFlags.IUuZohKNx(734244), ColorType.Theme, 1, 0.0);
            style.mwjY4uMHN(0, FeatureFlags.IUuZohKNx(734256), ColorType.Theme, 1, 0.0);
            style = new Style(worksheets);
            styleArray[2] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
            style = new Style(worksheets);
            styleArray[3] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 1, 0.499984740745262);
            style = new Style(worksheets);
            styleArray[4] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
            style = new Style(worksheets);
            styleArray[5] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 1, 0.499984740745262);
            style = new Style(worksheets);
            styleArray[6] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
            // From here on, the theme number 6 takes the place of the 5 used by the first method,
            // in slots 6, 7, 8, 9 and 12. The last arguments stay the same.
            style.mwjY4uMHN(0, FeatureFlags.IUuZohKNx(734268), ColorType.Theme, 6, 0.5999938962981048);
            style = new Style(worksheets);
            styleArray[7] = style;
            style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 6, 0.5999938962981048);
            style.GfdTZA9gU(2, ColorType.Theme, 6, 0.5999938962981048);
            style.mwjY4uMHN(3, FeatureFlags.IUuZohKNx(734280), ColorType.Theme, 6, 0.3999755851924192);
            style.mwjY4uMHN(4, FeatureFlags.IUuZohKNx(734292), ColorType.Theme, 6, 0.3999755851924192);
            style.mwjY4uMHN(5, FeatureFlags.IUuZohKNx(734304), ColorType.Theme, 6, 0.3999755851924192);
            style = new Style(worksheets);
            styleArray[8] = style;
            // Slot 8 again makes no call with first argument 0, unlike slots 7 and 12, which pass
            // theme number 1 for it.
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 6, 0.7999816888943144);
            style.GfdTZA9gU(2, ColorType.Theme, 6, 0.7999816888943144);
            style.mwjY4uMHN(3, FeatureFlags.IUuZohKNx(734316), ColorType.Theme, 6, 0.5999938962981048);
            style.mwjY4uMHN(4, FeatureFlags.IUuZohKNx(734328), ColorType.Theme, 6, 0.5999938962981048);
            style = new Style(worksheets);
            styleArray[9] = style;
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 6, 0.7999816888943144);
            style.GfdTZA9gU(2, ColorType.Theme, 6, 0.7999816888943144);
            style.mwjY4uMHN(5, FeatureFlags.IUuZohKNx(734340), ColorType.Theme, 6, 0.5999938962981048);
            style.mwjY4uMHN(0, FeatureFlags.IUuZohKNx(734352), ColorType.Theme, 6, 0.5999938962981048);
            style = new Style(worksheets);
            styleArray[10] = style;
            style.GfdTZA9gU(0, ColorType.Theme, 0, 0.0);
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 1, 0.0);
            style.GfdTZA9gU(2, ColorType.Theme, 1, 0.0);
            // The border calls keep the first arguments 3, 4 and 8 and differ from the first
            // method only in their IUuZohKNx arguments.
            style.SetBorderLineStyle(3, FeatureFlags.IUuZohKNx(734364));
            style.SetBorderLineStyle(4, FeatureFlags.IUuZohKNx(734376));
            style.SetBorderLineStyle(8, FeatureFlags.IUuZohKNx(734388));
            style = new Style(worksheets);
            styleArray[11] = style;
            style.GfdTZA9gU(0, ColorType.Theme, 0, 0.0);
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 1, 0.0);
            style.GfdTZA9gU(2, ColorType.Theme, 1, 0.0);
            style.SetBorderLineStyle(3, FeatureFlags.IUuZohKNx(734400));
            style.SetBorderLineStyle(4, FeatureFlags.IUuZohKNx(734412));
            style.SetBorderLineStyle(8, FeatureFlags.IUuZohKNx(734424));
            style = new Style(worksheets);
            styleArray[12] = style;
            style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 6, 0.7999816888943144);
            style.GfdTZA9gU(2, ColorType.Theme, 6, 0.7999816888943144);
            style.mwjY4uMHN(3, FeatureFlags.IUuZohKNx(734436), ColorType.Theme, 6, 0.5999938962981048);
            style.mwjY4uMHN(4, FeatureFlags.IUuZohKNx(734448), ColorType.Theme, 6, 0.5999938962981048);
            style.mwjY4uMHN(8, FeatureFlags.IUuZohKNx(734460), ColorType.Theme, 6, 0.5999938962981048);
            // The same constructor pattern is used, with a different IUuZohKNx argument, so each
            // method builds its own TableStyle.
            Aspose.Cells.Tables.TableStyle style2 = new Aspose.Cells.Tables.TableStyle(worksheets.TableStyles, FeatureFlags.IUuZohKNx(734472));
            // The slot-to-element mapping is identical to the first method's: WholeTable takes
            // slot 12 and PageFieldValues takes slot 0.
            style2.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.WholeTable, 1, styleArray[12]);
            style2.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.HeaderRow, 1, styleArray[11]);
            style2.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.GrandTotalRow, 1, styleArray[10]);
            style2.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstRowStripe, 1, styleArray[9]);
            style2.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstColumnStripe, 1, styleArray[8]);
            style2.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstSubtotalColumn, 1, styleArray[7]);
            style2.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstSubtotalRow, 1, styleArray[6]);
            style2.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.SecondSubtotalRow, 1, styleArray[5]);
            style2.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstRowSubheading, 1, styleArray[4]);
            style2.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.SecondRowSubheading, 1, styleArray[3]);
            style2.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.ThirdRowSubheading, 1, styleArray[2]);
            style2.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.PageFieldLabels, 1, styleArray[1]);
            style2.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.PageFieldValues, 1, styleArray[0]);
            return style2;
        }
        /// <summary>
        /// This method builds the same thirteen slots as the two methods above but passes theme
        /// number 7 in the coloured slots. Like them, it returns null when its gate is true.
        /// </summary>
        internal static Aspose.Cells.Tables.TableStyle CreateAccent3TableStyle3(WorksheetCollection worksheets)
        {
            // The gate is checked before any Style is built, with this method's own constant.
            if (FeatureFlags.iew(0x6378))
            {
                return null;
            }
            Style style = null;
            Style[] styleArray = new Style[13];
            style = new Style(worksheets);
            styleArray[0] = style;
            // The neutral slots 0 to 5 repeat the calls of the other methods and differ only in
            // their IUuZohKNx arguments.
            style.mwjY4uMHN(5, FeatureFlags.IUuZohKNx(734512), ColorType.Theme, 1, 0.0);
            style.mwjY4uMHN(0, FeatureFlags.IUuZohKNx(734524), ColorType.Theme, 1, 0.0);
            style = new Style(worksheets);
            styleArray[1] = style;
            style.mwjY4uMHN(5, FeatureFlags.IUuZohKNx(734536), ColorType.Theme, 1, 0.0);
            style.mwjY4uMHN(0, FeatureFlags.IUuZohKNx(734548), ColorType.Theme, 1, 0.0);
            style = new Style(worksheets);
            styleArray[2] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
            style = new Style(worksheets);
            styleArray[3] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 1, 0.499984740745262);
            style = new Style(worksheets);
            styleArray[4] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
            style = new Style(worksheets);
            styleArray[5] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 1, 0.499984740745262);
            style = new Style(worksheets);
            styleArray[6] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
            // Theme number 7 first appears here and is used again in slots 7, 8, 9 and 12, with
            // the same last arguments as in the other methods.
            style.mwjY4uMHN(0, FeatureFlags.IUuZohKNx(734560), ColorType.Theme, 7, 0.5999938962981048);
            style = new Style(worksheets);
            styleArray[7] = style;
            style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 7, 0.5999938962981048);
            style.GfdTZA9gU(2, ColorType.Theme, 7, 0.5999938962981048);
            style.mwjY4uMHN(3, FeatureFlags.IUuZohKNx(734572), ColorType.Theme, 7, 0.3999755851924192);
            style.mwjY4uMHN(4, FeatureFlags.IUuZohKNx(734584), ColorType.Theme, 7, 0.3999755851924192);
            style.mwjY4uMHN(5, FeatureFlags.IUuZohKNx(734596), ColorType.Theme, 7, 0.3999755851924192);
            style = new Style(worksheets);
            styleArray[8] = style;
            // Slots 8 and 9 again share the Solid pattern and the 0.7999816888943144 calls. Slot 8
            // uses mwjY4uMHN first arguments 3 and 4, and slot 9 uses 5 and 0.
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 7, 0.7999816888943144);
            style.GfdTZA9gU(2, ColorType.Theme, 7, 0.7999816888943144);
            style.mwjY4uMHN(3, FeatureFlags.IUuZohKNx(734608), ColorType.Theme, 7, 0.5999938962981048);
            style.mwjY4uMHN(4, FeatureFlags.IUuZohKNx(734620), ColorType.Theme, 7, 0.5999938962981048);
            style = new Style(worksheets);
            styleArray[9] = style;
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 7, 0.7999816888943144);
            style.GfdTZA9gU(2, ColorType.Theme, 7, 0.7999816888943144);
            style.mwjY4uMHN(5, FeatureFlags.IUuZohKNx(734632), ColorType.Theme, 7, 0.5999938962981048);
            style.mwjY4uMHN(0, FeatureFlags.IUuZohKNx(734644), ColorType.Theme, 7, 0.5999938962981048);
            style = new Style(worksheets);
            styleArray[10] = style;
            style.GfdTZA9gU(0, ColorType.Theme, 0, 0.0);
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 1, 0.0);
            style.GfdTZA9gU(2, ColorType.Theme, 1, 0.0);
            // Slots 10 and 11 keep theme numbers 0 and 1 rather than 7, so they match the other
            // methods apart from their IUuZohKNx arguments.
            style.SetBorderLineStyle(3, FeatureFlags.IUuZohKNx(734656));
            style.SetBorderLineStyle(4, FeatureFlags.IUuZohKNx(734668));
            style.SetBorderLineStyle(8, FeatureFlags.IUuZohKNx(734680));
            style = new Style(worksheets);
            styleArray[11] = style;
            style.GfdTZA9gU(0, ColorType.Theme, 0, 0.0);
            style.Pattern = BackgroundType.Solid;
            style.GfdTZA9gU(1, ColorType.Theme, 1, 0.0);
            style.GfdTZA9gU(2, ColorType.Theme, 1, 0.0);
            style.SetBorderLineStyle(3, FeatureFlags.IUuZohKNx(734692));
            style.SetBorderLineStyle(4, FeatureFlags.IUuZohKNx(734704));
            style.SetBorderLineStyle(8, FeatureFlags.IUuZohKNx(734716));
            style = new Style(worksheets);
            styleArray[12] = style;
            style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
            style.Pattern = BackgroundType.Solid;
            // Slot 12 becomes WholeTable, so these calls set the formatting that the whole table
            // receives from this style.
            style.GfdTZA9gU(1, ColorType.Theme, 7, 0.7999816888943144);
            style.GfdTZA9gU(2, ColorType.Theme, 7, 0.7999816888943144);
            style.mwjY4uMHN(3, FeatureFlags.IUuZohKNx(734728), ColorType.Theme, 7, 0.5999938962981048);
            style.mwjY4uMHN(4, FeatureFlags.IUuZohKNx(734740), ColorType.Theme, 7, 0.5999938962981048);
            style.mwjY4uMHN(8, FeatureFlags.IUuZohKNx(734752), ColorType.Theme, 7, 0.5999938962981048);
            // The new TableStyle gets this method's own IUuZohKNx value, in the same position as
            // in the other two methods.
            Aspose.Cells.Tables.TableStyle style2 = new Aspose.Cells.Tables.TableStyle(worksheets.TableStyles, FeatureFlags.IUuZohKNx(734764));
            // The assignments run in descending slot order, as above; reordering the array fill
            // without updating these indices would pair the slots with the wrong elements.
            style2.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.WholeTable, 1, styleArray[12]);
            style2.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.HeaderRow, 1, styleArray[11]);
            style2.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.GrandTotalRow, 1, styleArray[10]);
            style2.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstRowStripe, 1, styleArray[9]);
            style2.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstColumnStripe, 1, styleArray[8]);
            style2.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstSubtotalColumn, 1, styleArray[7]);
            style2.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstSubtotalRow, 1, styleArray[6]);
            style2.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.SecondSubtotalRow, 1, styleArray[5]);
            style2.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstRowSubheading, 1, styleArray[4]);
            style2.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.SecondRowSubheading, 1, styleArray[3]);
            style2.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.ThirdRowSubheading, 1, styleArray[2]);
            style2.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.PageFieldLabels, 1, styleArray[1]);
            style2.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.PageFieldValues, 1, styleArray[0]);
            // Returns the populated style. The null result from the gate is the method's only
            // other exit.
            return style2;
        }
    }
}
