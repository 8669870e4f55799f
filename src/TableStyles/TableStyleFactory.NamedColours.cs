/*
 * Builds five table styles named PivotStyleLight13, 18, 19, 20 and 21, each from ten new Style
 * objects created on the given WorksheetCollection. Every method fills a local ten-entry array by
 * reusing one variable. It then creates a TableStyle on worksheets.TableStyles and passes the
 * entries to t8kuVhJqd in reverse index order: entry 9 first as WholeTable, entry 0 last as
 * PageFieldLabels. The methods share no state, so call order does not matter and each call returns
 * new objects. They differ only in their names and in the theme indexes and fourth arguments they
 * pass to GfdTZA9gU.
 */
using System;
using Aspose.Cells;
using Aspose.Cells.Tables;
#pragma warning disable

namespace TableStyles
{
    internal partial class TableStyleFactory
    {
        /// <summary>
        /// Builds PivotStyleLight13, the only style here that mixes theme indexes: GfdTZA9gU gets
        /// theme 1 for selector 0 and theme 0 for selectors 1 and 2. A null worksheets fails no
        /// later than the worksheets.TableStyles read before the TableStyle is created.
        /// </summary>
        internal static TableStyle BuildNeutralTableStyle2(WorksheetCollection worksheets)
        {
            #region 得到表格样式

            // k only ever points at the style being filled; its null start value is overwritten
            // before any read.
            Style k = null;
            // One entry per element type assigned at the end. Entry n is built in the nth block
            // and read back by index, so adding an element means growing this array and adding a
            // matching t8kuVhJqd call.
            Aspose.Cells.Style[] kz = new Aspose.Cells.Style[10];


            //Style for Light Style #13 (Table)

            k = new Aspose.Cells.Style(worksheets);
            // The style is stored before its settings are made. This works because Style is a
            // reference type, so the later changes through k land in the object the array holds.
            kz[0] = k;


            k.Font.IsBold = true;

            // Selector 0 is set before Pattern, while selectors 1 and 2 always follow Pattern =
            // Solid and take identical arguments; entries 6 and 9 keep this order.
            k.GfdTZA9gU(0, ColorType.Theme, 1, 0.499984740745262);
            k.Pattern = Aspose.Cells.BackgroundType.Solid;
            k.GfdTZA9gU(1, ColorType.Theme, 0, -0.249977111117893);
            k.GfdTZA9gU(2, ColorType.Theme, 0, -0.249977111117893);

            k = new Aspose.Cells.Style(worksheets);
            // Entries 1, 2 and 3 are identical: bold, selector 0 at theme 1 with fourth argument
            // 0, and no Pattern. They become FirstRowSubheading, SecondSubtotalRow and
            // FirstSubtotalRow.
            kz[1] = k;


            k.Font.IsBold = true;

            k.GfdTZA9gU(0, ColorType.Theme, 1, 0);

            k = new Aspose.Cells.Style(worksheets);
            kz[2] = k;


            k.Font.IsBold = true;

            k.GfdTZA9gU(0, ColorType.Theme, 1, 0);

            k = new Aspose.Cells.Style(worksheets);
            kz[3] = k;


            k.Font.IsBold = true;

            k.GfdTZA9gU(0, ColorType.Theme, 1, 0);

            k = new Aspose.Cells.Style(worksheets);
            // Entries 4 and 5 are identical and not bold: a Solid pattern plus selectors 1 and 2
            // with the same arguments as entry 0. They become SecondColumnStripe and
            // SecondRowStripe.
            kz[4] = k;


            k.Pattern = Aspose.Cells.BackgroundType.Solid;

            k.GfdTZA9gU(1, ColorType.Theme, 0, -0.249977111117893);
            k.GfdTZA9gU(2, ColorType.Theme, 0, -0.249977111117893);

            k = new Aspose.Cells.Style(worksheets);
            kz[5] = k;


            k.Pattern = Aspose.Cells.BackgroundType.Solid;
            k.GfdTZA9gU(1, ColorType.Theme, 0, -0.249977111117893);
            k.GfdTZA9gU(2, ColorType.Theme, 0, -0.249977111117893);

            k = new Aspose.Cells.Style(worksheets);
            // Entry 6 repeats entry 0 setting for setting, but as a separate object. It becomes
            // FirstColumn while entry 0 becomes PageFieldLabels, so editing one block leaves the
            // other element unchanged.
            kz[6] = k;


            k.Font.IsBold = true;


            k.GfdTZA9gU(0, ColorType.Theme, 1, 0.499984740745262);
            k.Pattern = Aspose.Cells.BackgroundType.Solid;
            k.GfdTZA9gU(1, ColorType.Theme, 0, -0.249977111117893);
            k.GfdTZA9gU(2, ColorType.Theme, 0, -0.249977111117893);

            k = new Aspose.Cells.Style(worksheets);
            // Entry 7, for GrandTotalRow, is bold with only a selector 0 call and no fill pattern.
            // Entry 8 matches it and adds one SetThemeBorder call.
            kz[7] = k;


            k.Font.IsBold = true;

            k.GfdTZA9gU(0, ColorType.Theme, 1, 0.499984740745262);

            k = new Aspose.Cells.Style(worksheets);
            // Entry 8 becomes HeaderRow.
            kz[8] = k;


            k.Font.IsBold = true;

            k.GfdTZA9gU(0, ColorType.Theme, 1, 0.499984740745262);
            // Only the header row (slot 0 here) and the whole table (slot 8 below) make an
            // mwjY4uMHN call. Both pass no line style and theme 0 at tint 0.
            k.SetThemeBorder(0, CellBorderType.None, ColorType.Theme, 0, 0);

            k = new Aspose.Cells.Style(worksheets);
            // Entry 9, the WholeTable style, is not bold, like entries 4 and 5. Its selectors 1
            // and 2 take -0.1499984740745262 where entries 0, 4, 5 and 6 take -0.249977111117893,
            // and its SetThemeBorder call passes 8 where entry 8 passes 0.
            kz[9] = k;


            k.GfdTZA9gU(0, ColorType.Theme, 1, 0.499984740745262);
            k.Pattern = Aspose.Cells.BackgroundType.Solid;
            k.GfdTZA9gU(1, ColorType.Theme, 0, -0.1499984740745262);

            k.GfdTZA9gU(2, ColorType.Theme, 0, -0.1499984740745262);
            k.SetThemeBorder(8, CellBorderType.None, ColorType.Theme, 0, 0);

            // Created only after all ten entries are complete. It is given worksheets.TableStyles,
            // so the table style and its element styles come from the same WorksheetCollection.
            TableStyle table = new TableStyle(worksheets.TableStyles, "PivotStyleLight13");

            // Entries run from index 9 down to 0, each with second argument 1. Each
            // TableStyleElementType appears once, so every element gets exactly one of the ten
            // styles and no style object is shared.
            table.t8kuVhJqd(TableStyleElementType.WholeTable, 1, kz[9]);
            table.t8kuVhJqd(TableStyleElementType.HeaderRow, 1, kz[8]);
            table.t8kuVhJqd(TableStyleElementType.GrandTotalRow, 1, kz[7]);
            table.t8kuVhJqd(TableStyleElementType.FirstColumn, 1, kz[6]);
            table.t8kuVhJqd(TableStyleElementType.SecondRowStripe, 1, kz[5]);
            table.t8kuVhJqd(TableStyleElementType.SecondColumnStripe, 1, kz[4]);
            table.t8kuVhJqd(TableStyleElementType.FirstSubtotalRow, 1, kz[3]);
            table.t8kuVhJqd(TableStyleElementType.SecondSubtotalRow, 1, kz[2]);
            table.t8kuVhJqd(TableStyleElementType.FirstRowSubheading, 1, kz[1]);
            table.t8kuVhJqd(TableStyleElementType.PageFieldLabels, 1, kz[0]);

            #endregion
            // Nothing in this file caches the result, so two calls give two distinct TableStyle
            // objects.
            return table;
        }
        /// <summary>
        /// Builds PivotStyleLight18 with the same ten-entry layout and element mapping as
        /// PivotStyleLight13. Every GfdTZA9gU call except those in entries 1 to 3 uses theme index
        /// 4.
        /// </summary>
        internal static TableStyle BuildBlueTableStyle(WorksheetCollection worksheets)
        {
            #region 得到表格样式

            Style k = null;
            // A new array per call; no entry survives between calls.
            Aspose.Cells.Style[] kz = new Aspose.Cells.Style[10];


            //Style for Light Style #18 (Table)

            k = new Aspose.Cells.Style(worksheets);
            kz[0] = k;


            k.Font.IsBold = true;

            // Selector 0 takes -0.249977111117893 here, the value the first method gave selectors
            // 1 and 2; selectors 1 and 2 now take 0.5999938962981048.
            k.GfdTZA9gU(0, ColorType.Theme, 4, -0.249977111117893);
            k.Pattern = Aspose.Cells.BackgroundType.Solid;
            k.GfdTZA9gU(1, ColorType.Theme, 4, 0.5999938962981048);
            k.GfdTZA9gU(2, ColorType.Theme, 4, 0.5999938962981048);

            k = new Aspose.Cells.Style(worksheets);
            kz[1] = k;


            k.Font.IsBold = true;

            // Entries 1 to 3 keep theme 1 with fourth argument 0, as in every builder here, so
            // they do not follow the style's theme index.
            k.GfdTZA9gU(0, ColorType.Theme, 1, 0);

            k = new Aspose.Cells.Style(worksheets);
            kz[2] = k;


            k.Font.IsBold = true;

            k.GfdTZA9gU(0, ColorType.Theme, 1, 0);

            k = new Aspose.Cells.Style(worksheets);
            kz[3] = k;


            k.Font.IsBold = true;

            k.GfdTZA9gU(0, ColorType.Theme, 1, 0);

            k = new Aspose.Cells.Style(worksheets);
            kz[4] = k;


            k.Pattern = Aspose.Cells.BackgroundType.Solid;

            k.GfdTZA9gU(1, ColorType.Theme, 4, 0.5999938962981048);
            k.GfdTZA9gU(2, ColorType.Theme, 4, 0.5999938962981048);

            k = new Aspose.Cells.Style(worksheets);
            kz[5] = k;


            k.Pattern = Aspose.Cells.BackgroundType.Solid;
            k.GfdTZA9gU(1, ColorType.Theme, 4, 0.5999938962981048);
            k.GfdTZA9gU(2, ColorType.Theme, 4, 0.5999938962981048);

            k = new Aspose.Cells.Style(worksheets);
            kz[6] = k;


            k.Font.IsBold = true;


            k.GfdTZA9gU(0, ColorType.Theme, 4, -0.249977111117893);
            k.Pattern = Aspose.Cells.BackgroundType.Solid;
            k.GfdTZA9gU(1, ColorType.Theme, 4, 0.5999938962981048);
            k.GfdTZA9gU(2, ColorType.Theme, 4, 0.5999938962981048);

            k = new Aspose.Cells.Style(worksheets);
            kz[7] = k;


            k.Font.IsBold = true;

            k.GfdTZA9gU(0, ColorType.Theme, 4, -0.249977111117893);

            k = new Aspose.Cells.Style(worksheets);
            kz[8] = k;


            k.Font.IsBold = true;

            k.GfdTZA9gU(0, ColorType.Theme, 4, -0.249977111117893);
            // Entry 8 differs from entry 7 only by this call, with first argument 0 and
            // CellBorderType.None.
            k.SetThemeBorder(0, CellBorderType.None, ColorType.Theme, 0, 0);

            k = new Aspose.Cells.Style(worksheets);
            kz[9] = k;


            k.GfdTZA9gU(0, ColorType.Theme, 4, -0.249977111117893);
            k.Pattern = Aspose.Cells.BackgroundType.Solid;
            // The WholeTable entry takes 0.7999816888943144 for selectors 1 and 2, where entries
            // 0, 4, 5 and 6 take 0.5999938962981048.
            k.GfdTZA9gU(1, ColorType.Theme, 4, 0.7999816888943144);

            k.GfdTZA9gU(2, ColorType.Theme, 4, 0.7999816888943144);
            k.SetThemeBorder(8, CellBorderType.None, ColorType.Theme, 0, 0);

            // The element mapping matches PivotStyleLight13; only the name and the GfdTZA9gU
            // arguments differ.
            TableStyle table = new TableStyle(worksheets.TableStyles, "PivotStyleLight18");

            table.t8kuVhJqd(TableStyleElementType.WholeTable, 1, kz[9]);
            table.t8kuVhJqd(TableStyleElementType.HeaderRow, 1, kz[8]);
            table.t8kuVhJqd(TableStyleElementType.GrandTotalRow, 1, kz[7]);
            table.t8kuVhJqd(TableStyleElementType.FirstColumn, 1, kz[6]);
            table.t8kuVhJqd(TableStyleElementType.SecondRowStripe, 1, kz[5]);
            table.t8kuVhJqd(TableStyleElementType.SecondColumnStripe, 1, kz[4]);
            table.t8kuVhJqd(TableStyleElementType.FirstSubtotalRow, 1, kz[3]);
            table.t8kuVhJqd(TableStyleElementType.SecondSubtotalRow, 1, kz[2]);
            table.t8kuVhJqd(TableStyleElementType.FirstRowSubheading, 1, kz[1]);
            table.t8kuVhJqd(TableStyleElementType.PageFieldLabels, 1, kz[0]);

            #endregion
            return table;
        }
        /// <summary>
        /// Builds PivotStyleLight19. It matches PivotStyleLight18 line for line except that theme
        /// index 5 replaces 4.
        /// </summary>
        internal static TableStyle BuildOrangeTableStyle(WorksheetCollection worksheets)
        {
            #region 得到表格样式

            Style k = null;
            Aspose.Cells.Style[] kz = new Aspose.Cells.Style[10];


            //Style for Light Style #19 (Table)

            k = new Aspose.Cells.Style(worksheets);
            kz[0] = k;


            k.Font.IsBold = true;

            // Same pairing as the theme-4 builder: selector 0 at -0.249977111117893, selectors 1
            // and 2 at 0.5999938962981048.
            k.GfdTZA9gU(0, ColorType.Theme, 5, -0.249977111117893);
            k.Pattern = Aspose.Cells.BackgroundType.Solid;
            k.GfdTZA9gU(1, ColorType.Theme, 5, 0.5999938962981048);
            k.GfdTZA9gU(2, ColorType.Theme, 5, 0.5999938962981048);

            k = new Aspose.Cells.Style(worksheets);
            kz[1] = k;


            k.Font.IsBold = true;

            k.GfdTZA9gU(0, ColorType.Theme, 1, 0);

            k = new Aspose.Cells.Style(worksheets);
            kz[2] = k;


            k.Font.IsBold = true;

            k.GfdTZA9gU(0, ColorType.Theme, 1, 0);

            k = new Aspose.Cells.Style(worksheets);
            kz[3] = k;


            k.Font.IsBold = true;

            k.GfdTZA9gU(0, ColorType.Theme, 1, 0);

            k = new Aspose.Cells.Style(worksheets);
            kz[4] = k;


            k.Pattern = Aspose.Cells.BackgroundType.Solid;

            k.GfdTZA9gU(1, ColorType.Theme, 5, 0.5999938962981048);
            k.GfdTZA9gU(2, ColorType.Theme, 5, 0.5999938962981048);

            k = new Aspose.Cells.Style(worksheets);
            kz[5] = k;


            k.Pattern = Aspose.Cells.BackgroundType.Solid;
            k.GfdTZA9gU(1, ColorType.Theme, 5, 0.5999938962981048);
            k.GfdTZA9gU(2, ColorType.Theme, 5, 0.5999938962981048);

            k = new Aspose.Cells.Style(worksheets);
            kz[6] = k;


            k.Font.IsBold = true;


            k.GfdTZA9gU(0, ColorType.Theme, 5, -0.249977111117893);
            k.Pattern = Aspose.Cells.BackgroundType.Solid;
            k.GfdTZA9gU(1, ColorType.Theme, 5, 0.5999938962981048);
            k.GfdTZA9gU(2, ColorType.Theme, 5, 0.5999938962981048);

            k = new Aspose.Cells.Style(worksheets);
            kz[7] = k;


            k.Font.IsBold = true;

            k.GfdTZA9gU(0, ColorType.Theme, 5, -0.249977111117893);

            k = new Aspose.Cells.Style(worksheets);
            kz[8] = k;


            k.Font.IsBold = true;

            k.GfdTZA9gU(0, ColorType.Theme, 5, -0.249977111117893);
            // Entry 9 below makes the same call with first argument 8 instead of 0.
            k.SetThemeBorder(0, CellBorderType.None, ColorType.Theme, 0, 0);

            k = new Aspose.Cells.Style(worksheets);
            kz[9] = k;


            k.GfdTZA9gU(0, ColorType.Theme, 5, -0.249977111117893);
            k.Pattern = Aspose.Cells.BackgroundType.Solid;
            k.GfdTZA9gU(1, ColorType.Theme, 5, 0.7999816888943144);

            k.GfdTZA9gU(2, ColorType.Theme, 5, 0.7999816888943144);
            k.SetThemeBorder(8, CellBorderType.None, ColorType.Theme, 0, 0);

            // Besides theme index 5, this name is the only thing that sets the method apart from
            // the other coloured builders, so a change to the shared layout must be made in all
            // four.
            TableStyle table = new TableStyle(worksheets.TableStyles, "PivotStyleLight19");

            table.t8kuVhJqd(TableStyleElementType.WholeTable, 1, kz[9]);
            table.t8kuVhJqd(TableStyleElementType.HeaderRow, 1, kz[8]);
            table.t8kuVhJqd(TableStyleElementType.GrandTotalRow, 1, kz[7]);
            table.t8kuVhJqd(TableStyleElementType.FirstColumn, 1, kz[6]);
            table.t8kuVhJqd(TableStyleElementType.SecondRowStripe, 1, kz[5]);
            table.t8kuVhJqd(TableStyleElementType.SecondColumnStripe, 1, kz[4]);
            table.t8kuVhJqd(TableStyleElementType.FirstSubtotalRow, 1, kz[3]);
            table.t8kuVhJqd(TableStyleElementType.SecondSubtotalRow, 1, kz[2]);
            table.t8kuVhJqd(TableStyleElementType.FirstRowSubheading, 1, kz[1]);
            table.t8kuVhJqd(TableStyleElementType.PageFieldLabels, 1, kz[0]);

            #endregion
            return table;
        }
        /// <summary>
        /// Builds PivotStyleLight20. It matches PivotStyleLight18 line for line except that theme
        /// index 6 replaces 4.
        /// </summary>
        internal static TableStyle BuildGrayTableStyle2(WorksheetCollection worksheets)
        {
            #region 得到表格样式

            Style k = null;
            Aspose.Cells.Style[] kz = new Aspose.Cells.Style[10];


            //Style for Light Style #20 (Table)

            k = new Aspose.Cells.Style(worksheets);
            kz[0] = k;


            k.Font.IsBold = true;

            // Theme 6 is used by entries 0 and 4 to 9; entries 1 to 3 stay on theme 1.
            k.GfdTZA9gU(0, ColorType.Theme, 6, -0.249977111117893);
            k.Pattern = Aspose.Cells.BackgroundType.Solid;
            k.GfdTZA9gU(1, ColorType.Theme, 6, 0.5999938962981048);
            k.GfdTZA9gU(2, ColorType.Theme, 6, 0.5999938962981048);

            k = new Aspose.Cells.Style(worksheets);
            kz[1] = k;


            k.Font.IsBold = true;

            k.GfdTZA9gU(0, ColorType.Theme, 1, 0);

            k = new Aspose.Cells.Style(worksheets);
            kz[2] = k;


            k.Font.IsBold = true;

            k.GfdTZA9gU(0, ColorType.Theme, 1, 0);

            k = new Aspose.Cells.Style(worksheets);
            kz[3] = k;


            k.Font.IsBold = true;

            k.GfdTZA9gU(0, ColorType.Theme, 1, 0);

            k = new Aspose.Cells.Style(worksheets);
            kz[4] = k;


            k.Pattern = Aspose.Cells.BackgroundType.Solid;

            k.GfdTZA9gU(1, ColorType.Theme, 6, 0.5999938962981048);
            k.GfdTZA9gU(2, ColorType.Theme, 6, 0.5999938962981048);

            k = new Aspose.Cells.Style(worksheets);
            kz[5] = k;


            k.Pattern = Aspose.Cells.BackgroundType.Solid;
            k.GfdTZA9gU(1, ColorType.Theme, 6, 0.5999938962981048);
            k.GfdTZA9gU(2, ColorType.Theme, 6, 0.5999938962981048);

            k = new Aspose.Cells.Style(worksheets);
            kz[6] = k;


            k.Font.IsBold = true;


            k.GfdTZA9gU(0, ColorType.Theme, 6, -0.249977111117893);
            k.Pattern = Aspose.Cells.BackgroundType.Solid;
            k.GfdTZA9gU(1, ColorType.Theme, 6, 0.5999938962981048);
            k.GfdTZA9gU(2, ColorType.Theme, 6, 0.5999938962981048);

            k = new Aspose.Cells.Style(worksheets);
            kz[7] = k;


            k.Font.IsBold = true;

            k.GfdTZA9gU(0, ColorType.Theme, 6, -0.249977111117893);

            k = new Aspose.Cells.Style(worksheets);
            kz[8] = k;


            k.Font.IsBold = true;

            k.GfdTZA9gU(0, ColorType.Theme, 6, -0.249977111117893);
            k.SetThemeBorder(0, CellBorderType.None, ColorType.Theme, 0, 0);

            k = new Aspose.Cells.Style(worksheets);
            kz[9] = k;


            k.GfdTZA9gU(0, ColorType.Theme, 6, -0.249977111117893);
            k.Pattern = Aspose.Cells.BackgroundType.Solid;
            // The WholeTable fill uses 0.7999816888943144, as in the other coloured builders,
            // against 0.5999938962981048 for the stripe and first-column entries.
            k.GfdTZA9gU(1, ColorType.Theme, 6, 0.7999816888943144);

            k.GfdTZA9gU(2, ColorType.Theme, 6, 0.7999816888943144);
            k.SetThemeBorder(8, CellBorderType.None, ColorType.Theme, 0, 0);

            // Returned unchanged after the ten t8kuVhJqd calls below.
            TableStyle table = new TableStyle(worksheets.TableStyles, "PivotStyleLight20");

            table.t8kuVhJqd(TableStyleElementType.WholeTable, 1, kz[9]);
            table.t8kuVhJqd(TableStyleElementType.HeaderRow, 1, kz[8]);
            table.t8kuVhJqd(TableStyleElementType.GrandTotalRow, 1, kz[7]);
            table.t8kuVhJqd(TableStyleElementType.FirstColumn, 1, kz[6]);
            table.t8kuVhJqd(TableStyleElementType.SecondRowStripe, 1, kz[5]);
            table.t8kuVhJqd(TableStyleElementType.SecondColumnStripe, 1, kz[4]);
            table.t8kuVhJqd(TableStyleElementType.FirstSubtotalRow, 1, kz[3]);
            table.t8kuVhJqd(TableStyleElementType.SecondSubtotalRow, 1, kz[2]);
            table.t8kuVhJqd(TableStyleElementType.FirstRowSubheading, 1, kz[1]);
            table.t8kuVhJqd(TableStyleElementType.PageFieldLabels, 1, kz[0]);

            #endregion
            return table;
        }
        /// <summary>
        /// Builds PivotStyleLight21. It matches PivotStyleLight18 line for line except that theme
        /// index 7 replaces 4.
        /// </summary>
        internal static TableStyle BuildGoldTableStyle(WorksheetCollection worksheets)
        {
            #region 得到表格样式

            Style k = null;
            Aspose.Cells.Style[] kz = new Aspose.Cells.Style[10];


            //Style for Light Style #21 (Table)

            k = new Aspose.Cells.Style(worksheets);
            kz[0] = k;


            k.Font.IsBold = true;

            // Entry 0, for PageFieldLabels, is bold with selector 0 at theme 7 and a Solid fill
            // from selectors 1 and 2.
            k.GfdTZA9gU(0, ColorType.Theme, 7, -0.249977111117893);
            k.Pattern = Aspose.Cells.BackgroundType.Solid;
            k.GfdTZA9gU(1, ColorType.Theme, 7, 0.5999938962981048);
            k.GfdTZA9gU(2, ColorType.Theme, 7, 0.5999938962981048);

            k = new Aspose.Cells.Style(worksheets);
            kz[1] = k;


            k.Font.IsBold = true;

            k.GfdTZA9gU(0, ColorType.Theme, 1, 0);

            k = new Aspose.Cells.Style(worksheets);
            kz[2] = k;


            k.Font.IsBold = true;

            k.GfdTZA9gU(0, ColorType.Theme, 1, 0);

            k = new Aspose.Cells.Style(worksheets);
            kz[3] = k;


            k.Font.IsBold = true;

            k.GfdTZA9gU(0, ColorType.Theme, 1, 0);

            k = new Aspose.Cells.Style(worksheets);
            kz[4] = k;


            k.Pattern = Aspose.Cells.BackgroundType.Solid;

            k.GfdTZA9gU(1, ColorType.Theme, 7, 0.5999938962981048);
            k.GfdTZA9gU(2, ColorType.Theme, 7, 0.5999938962981048);

            k = new Aspose.Cells.Style(worksheets);
            kz[5] = k;


            k.Pattern = Aspose.Cells.BackgroundType.Solid;
            k.GfdTZA9gU(1, ColorType.Theme, 7, 0.5999938962981048);
            k.GfdTZA9gU(2, ColorType.Theme, 7, 0.5999938962981048);

            k = new Aspose.Cells.Style(worksheets);
            kz[6] = k;


            k.Font.IsBold = true;


            k.GfdTZA9gU(0, ColorType.Theme, 7, -0.249977111117893);
            k.Pattern = Aspose.Cells.BackgroundType.Solid;
            k.GfdTZA9gU(1, ColorType.Theme, 7, 0.5999938962981048);
            k.GfdTZA9gU(2, ColorType.Theme, 7, 0.5999938962981048);

            k = new Aspose.Cells.Style(worksheets);
            kz[7] = k;


            k.Font.IsBold = true;

            k.GfdTZA9gU(0, ColorType.Theme, 7, -0.249977111117893);

            k = new Aspose.Cells.Style(worksheets);
            kz[8] = k;


            k.Font.IsBold = true;

            k.GfdTZA9gU(0, ColorType.Theme, 7, -0.249977111117893);
            // Entry 8 is the HeaderRow style; this call is the only setting it has beyond entry 7.
            k.SetThemeBorder(0, CellBorderType.None, ColorType.Theme, 0, 0);

            k = new Aspose.Cells.Style(worksheets);
            kz[9] = k;


            k.GfdTZA9gU(0, ColorType.Theme, 7, -0.249977111117893);
            k.Pattern = Aspose.Cells.BackgroundType.Solid;
            k.GfdTZA9gU(1, ColorType.Theme, 7, 0.7999816888943144);

            k.GfdTZA9gU(2, ColorType.Theme, 7, 0.7999816888943144);
            k.SetThemeBorder(8, CellBorderType.None, ColorType.Theme, 0, 0);

            TableStyle table = new TableStyle(worksheets.TableStyles, "PivotStyleLight21");

            // The order of the calls is the same as in the other four builders, from WholeTable
            // down to PageFieldLabels.
            table.t8kuVhJqd(TableStyleElementType.WholeTable, 1, kz[9]);
            table.t8kuVhJqd(TableStyleElementType.HeaderRow, 1, kz[8]);
            table.t8kuVhJqd(TableStyleElementType.GrandTotalRow, 1, kz[7]);
            table.t8kuVhJqd(TableStyleElementType.FirstColumn, 1, kz[6]);
            table.t8kuVhJqd(TableStyleElementType.SecondRowStripe, 1, kz[5]);
            table.t8kuVhJqd(TableStyleElementType.SecondColumnStripe, 1, kz[4]);
            table.t8kuVhJqd(TableStyleElementType.FirstSubtotalRow, 1, kz[3]);
            table.t8kuVhJqd(TableStyleElementType.SecondSubtotalRow, 1, kz[2]);
            table.t8kuVhJqd(TableStyleElementType.FirstRowSubheading, 1, kz[1]);
            table.t8kuVhJqd(TableStyleElementType.PageFieldLabels, 1, kz[0]);
            #endregion
            // Like the other four builders, this one builds a new style on every call and does not
            // reuse an earlier instance.
            return table;
        }

    }
}
