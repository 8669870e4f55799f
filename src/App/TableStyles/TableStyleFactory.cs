/*
 * Builds seven table styles on an Aspose.Cells workbook, all from one recipe. Seven Style objects
 * are created against the given WorksheetCollection and kept in a seven-slot array. Each gets
 * fill, bold and colour calls, and the seven are then bound to TableStyleElementType entries of a
 * new TableStyle whose name comes from Resources2.FeatureFlags.IUuZohKNx. The methods differ only
 * in the integer passed to Resources2.FeatureFlags.iew, the theme index and double values passed
 * to GfdTZA9gU and mwjY4uMHN, and the ids used to fetch strings. Every method is static and keeps
 * no state between calls, so each call constructs a new TableStyle.
 */
using Aspose.Cells;
using System.Drawing;
namespace App.TableStyles
{
    internal partial class TableStyleFactory
    {
        /// <summary>
        /// Builds the style whose fills pass theme index 0 with -0.1499984740745262 and whose text
        /// colour calls pass theme index 1 with 0d. The six methods below repeat this exact
        /// sequence with other arguments, so a change to the slot layout here should be mirrored in
        /// all of them.
        /// </summary>
        internal static Aspose.Cells.Tables.TableStyle CreateGrayTableStyle(WorksheetCollection worksheets)
        {
            // style acts as a cursor. Each new Style is stored into array first and configured
            // afterwards. Because Style is a class, the array slot and style refer to the same
            // object, so setter calls made after the store still change that slot.
            Aspose.Cells.Style style = null;
            Aspose.Cells.Style[] array = null;
            // The array is allocated and slots 0 to 4 are created only when iew(25536) returns
            // false; the true branch is empty.
            if (Resources2.FeatureFlags.iew(25536))
            {
            }
            else
            {
                style = null;
                // The slot order is fixed by the binding at the end: 0 FirstColumnStripe, 1
                // FirstRowStripe, 2 LastColumn, 3 FirstColumn, 4 TotalRow, 5 HeaderRow, 6
                // WholeTable.
                array = new Aspose.Cells.Style[7];
                style = new Aspose.Cells.Style(worksheets);
                array[0] = style;
                // Slots 0 and 1 get identical setups. Each gets a Solid pattern and then GfdTZA9gU
                // for the values 1 and 2, both with theme index 0 and -0.1499984740745262, so the
                // column and row stripes come out alike.
                style.Pattern = Aspose.Cells.BackgroundType.Solid;
                style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262);
                style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262);
                style = new Aspose.Cells.Style(worksheets);
                array[1] = style;
                style.Pattern = Aspose.Cells.BackgroundType.Solid;
                style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262);
                style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262);
                // Slots 2 and 3, bound to LastColumn and FirstColumn, are bold and get one
                // GfdTZA9gU call with 0 as the first argument, theme index 1 and 0d. Neither gets
                // a pattern.
                style = new Aspose.Cells.Style(worksheets);
                array[2] = style;
                style.Font.IsBold = true;
                style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0d);
                style = new Aspose.Cells.Style(worksheets);
                array[3] = style;
                style.Font.IsBold = true;
                style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0d);
                // Slot 4 is only created here. Its settings come from the lines after the if/else,
                // which still reach it through style.
                style = new Aspose.Cells.Style(worksheets);
                array[4] = style;
            }
            // style still refers to slot 4, the TotalRow style. It becomes bold with the same
            // GfdTZA9gU call as slots 2 and 3, plus one mwjY4uMHN call whose first argument is 5.
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0d);
            style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(737660), Aspose.Cells.ColorType.Theme, 1, 0d);
            // Slot 5, bound to HeaderRow, matches slot 4 except that its mwjY4uMHN call takes 0 as
            // the first argument and a string fetched with 737672 instead of 737660.
            style = new Aspose.Cells.Style(worksheets);
            array[5] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0d);
            style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(737672), Aspose.Cells.ColorType.Theme, 1, 0d);
            // Slot 6, bound to WholeTable, is not bold. It gets two mwjY4uMHN calls, first with 5
            // and then with 0, each with its own fetched string, so it combines the single calls
            // made on slots 4 and 5.
            style = new Aspose.Cells.Style(worksheets);
            array[6] = style;
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0d);
            style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(737684), Aspose.Cells.ColorType.Theme, 1, 0d);
            style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(737696), Aspose.Cells.ColorType.Theme, 1, 0d);
            Aspose.Cells.Tables.TableStyle tableStyle;
            // The style name is fetched with 737708. Within this method the fetch ids step by 12:
            // 737660 for slot 4, then 737672, 737684, 737696 and this one. Each later method
            // shifts the whole run by 84.
            tableStyle = new Aspose.Cells.Tables.TableStyle(worksheets.TableStyles, Resources2.FeatureFlags.IUuZohKNx(737708));
            // Elements are bound from WholeTable down to FirstColumnStripe, each with 1 as the
            // middle argument and its matching slot. Swapping two slot indices here changes which
            // part of a table gets which formatting.
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.WholeTable, 1, array[6]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.HeaderRow, 1, array[5]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.TotalRow, 1, array[4]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstColumn, 1, array[3]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.LastColumn, 1, array[2]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstRowStripe, 1, array[1]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstColumnStripe, 1, array[0]);
            // The TableStyle goes back to the caller. Besides passing worksheets.TableStyles to
            // the constructor, this method does nothing with that collection.
            return tableStyle;
        }
        /// <summary>
        /// Uses the same seven-slot recipe as the method above, but every colour call passes theme
        /// index 4. The fills pass 0.7999816888943144, the GfdTZA9gU calls with 0 as first argument
        /// pass -0.249977111117893, and the mwjY4uMHN calls pass 0d.
        /// </summary>
        internal static Aspose.Cells.Tables.TableStyle CreateAccent1TableStyle3(WorksheetCollection worksheets)
        {
            Aspose.Cells.Style style = null;
            Aspose.Cells.Style[] array = null;
            // The flag id is 25540, four above the 25536 used before. Each later method adds four
            // more, up to 25560.
            if (Resources2.FeatureFlags.iew(25540))
            {
            }
            else
            {
                style = null;
                array = new Aspose.Cells.Style[7];
                style = new Aspose.Cells.Style(worksheets);
                array[0] = style;
                style.Pattern = Aspose.Cells.BackgroundType.Solid;
                // As before, slots 0 and 1 get the same solid fill, here GfdTZA9gU for 1 and 2 on
                // theme index 4 with 0.7999816888943144.
                style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 4, 0.7999816888943144);
                style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 4, 0.7999816888943144);
                style = new Aspose.Cells.Style(worksheets);
                array[1] = style;
                style.Pattern = Aspose.Cells.BackgroundType.Solid;
                style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 4, 0.7999816888943144);
                style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 4, 0.7999816888943144);
                style = new Aspose.Cells.Style(worksheets);
                array[2] = style;
                style.Font.IsBold = true;
                // Slots 2 and 3 differ from the first method only in the values passed: theme
                // index 4 with -0.249977111117893 instead of theme index 1 with 0d.
                style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 4, -0.249977111117893);
                style = new Aspose.Cells.Style(worksheets);
                array[3] = style;
                style.Font.IsBold = true;
                style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 4, -0.249977111117893);
                style = new Aspose.Cells.Style(worksheets);
                array[4] = style;
            }
            // style still holds slot 4, so these calls finish the TotalRow style that was created
            // at the end of the branch.
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 4, -0.249977111117893);
            // The string for slot 4 is fetched with 737744, which is the first method's 737660
            // plus 84.
            style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(737744), Aspose.Cells.ColorType.Theme, 4, 0d);
            style = new Aspose.Cells.Style(worksheets);
            array[5] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 4, -0.249977111117893);
            style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(737756), Aspose.Cells.ColorType.Theme, 4, 0d);
            style = new Aspose.Cells.Style(worksheets);
            array[6] = style;
            // Slot 6 takes the same GfdTZA9gU call as the bold slots without being bold, then two
            // mwjY4uMHN calls with strings fetched by 737768 and 737780.
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 4, -0.249977111117893);
            style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(737768), Aspose.Cells.ColorType.Theme, 4, 0d);
            style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(737780), Aspose.Cells.ColorType.Theme, 4, 0d);
            Aspose.Cells.Tables.TableStyle tableStyle;
            // The name id 737792 ends this method's run of five fetches: 737744, 737756, 737768,
            // 737780 and 737792.
            tableStyle = new Aspose.Cells.Tables.TableStyle(worksheets.TableStyles, Resources2.FeatureFlags.IUuZohKNx(737792));
            // The binding order and slot mapping match the first method, with slot 6 on WholeTable
            // and slot 0 on FirstColumnStripe.
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.WholeTable, 1, array[6]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.HeaderRow, 1, array[5]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.TotalRow, 1, array[4]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstColumn, 1, array[3]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.LastColumn, 1, array[2]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstRowStripe, 1, array[1]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstColumnStripe, 1, array[0]);
            return tableStyle;
        }
        /// <summary>
        /// Uses the same recipe with theme index 5 in every colour call, flag id 25544 and fetch
        /// ids 737828 to 737876. The fills again pass 0.7999816888943144 and the text calls pass
        /// -0.249977111117893.
        /// </summary>
        internal static Aspose.Cells.Tables.TableStyle CreateAccent2TableStyle(WorksheetCollection worksheets)
        {
            Aspose.Cells.Style style = null;
            Aspose.Cells.Style[] array = null;
            // As in every method here, the slots are built only when this iew call returns false.
            if (Resources2.FeatureFlags.iew(25544))
            {
            }
            else
            {
                style = null;
                array = new Aspose.Cells.Style[7];
                style = new Aspose.Cells.Style(worksheets);
                array[0] = style;
                style.Pattern = Aspose.Cells.BackgroundType.Solid;
                // The fill calls for the two stripe slots pass theme index 5. Their 1 and 2 first
                // arguments are the same as in the other methods.
                style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 5, 0.7999816888943144);
                style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 5, 0.7999816888943144);
                style = new Aspose.Cells.Style(worksheets);
                array[1] = style;
                style.Pattern = Aspose.Cells.BackgroundType.Solid;
                style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 5, 0.7999816888943144);
                style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 5, 0.7999816888943144);
                style = new Aspose.Cells.Style(worksheets);
                array[2] = style;
                style.Font.IsBold = true;
                style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 5, -0.249977111117893);
                style = new Aspose.Cells.Style(worksheets);
                array[3] = style;
                style.Font.IsBold = true;
                style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 5, -0.249977111117893);
                style = new Aspose.Cells.Style(worksheets);
                array[4] = style;
            }
            // These calls still act on slot 4 through style. The string for its single mwjY4uMHN
            // call comes from id 737828.
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 5, -0.249977111117893);
            style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(737828), Aspose.Cells.ColorType.Theme, 5, 0d);
            style = new Aspose.Cells.Style(worksheets);
            array[5] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 5, -0.249977111117893);
            style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(737840), Aspose.Cells.ColorType.Theme, 5, 0d);
            style = new Aspose.Cells.Style(worksheets);
            array[6] = style;
            // Slot 6 fetches its two strings with 737852 and 737864, which are 24 and 36 above
            // this method's first id.
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 5, -0.249977111117893);
            style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(737852), Aspose.Cells.ColorType.Theme, 5, 0d);
            style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(737864), Aspose.Cells.ColorType.Theme, 5, 0d);
            Aspose.Cells.Tables.TableStyle tableStyle;
            // The name id 737876 is 737792 plus 84, keeping the fixed gap between neighbouring
            // methods.
            tableStyle = new Aspose.Cells.Tables.TableStyle(worksheets.TableStyles, Resources2.FeatureFlags.IUuZohKNx(737876));
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.WholeTable, 1, array[6]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.HeaderRow, 1, array[5]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.TotalRow, 1, array[4]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstColumn, 1, array[3]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.LastColumn, 1, array[2]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstRowStripe, 1, array[1]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstColumnStripe, 1, array[0]);
            // The result is returned without further changes, just as in the other methods.
            return tableStyle;
        }
        /// <summary>
        /// Uses the same recipe with theme index 6, flag id 25548 and fetch ids 737912 to 737960.
        /// The slot contents otherwise match the theme index 4 and 5 methods.
        /// </summary>
        internal static Aspose.Cells.Tables.TableStyle CreateAccent3TableStyle(WorksheetCollection worksheets)
        {
            Aspose.Cells.Style style = null;
            Aspose.Cells.Style[] array = null;
            // If iew(25548) returns true, the branch leaves array and style as they were declared.
            if (Resources2.FeatureFlags.iew(25548))
            {
            }
            else
            {
                style = null;
                array = new Aspose.Cells.Style[7];
                style = new Aspose.Cells.Style(worksheets);
                array[0] = style;
                style.Pattern = Aspose.Cells.BackgroundType.Solid;
                // The stripe fills pass theme index 6 with 0.7999816888943144, so slots 0 and 1
                // again come out identical.
                style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 6, 0.7999816888943144);
                style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 6, 0.7999816888943144);
                style = new Aspose.Cells.Style(worksheets);
                array[1] = style;
                style.Pattern = Aspose.Cells.BackgroundType.Solid;
                style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 6, 0.7999816888943144);
                style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 6, 0.7999816888943144);
                style = new Aspose.Cells.Style(worksheets);
                array[2] = style;
                style.Font.IsBold = true;
                style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 6, -0.249977111117893);
                style = new Aspose.Cells.Style(worksheets);
                array[3] = style;
                style.Font.IsBold = true;
                style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 6, -0.249977111117893);
                style = new Aspose.Cells.Style(worksheets);
                array[4] = style;
            }
            style.Font.IsBold = true;
            // style still holds slot 4. Its mwjY4uMHN string comes from 737912, and slot 5 uses
            // 737924.
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 6, -0.249977111117893);
            style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(737912), Aspose.Cells.ColorType.Theme, 6, 0d);
            style = new Aspose.Cells.Style(worksheets);
            array[5] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 6, -0.249977111117893);
            style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(737924), Aspose.Cells.ColorType.Theme, 6, 0d);
            style = new Aspose.Cells.Style(worksheets);
            array[6] = style;
            // Slot 6 fetches its strings with 737936 and 737948, in the same 5-then-0 order as the
            // other methods.
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 6, -0.249977111117893);
            style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(737936), Aspose.Cells.ColorType.Theme, 6, 0d);
            style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(737948), Aspose.Cells.ColorType.Theme, 6, 0d);
            Aspose.Cells.Tables.TableStyle tableStyle;
            // The name id 737960 is the fifth fetch in this method, 48 above 737912.
            tableStyle = new Aspose.Cells.Tables.TableStyle(worksheets.TableStyles, Resources2.FeatureFlags.IUuZohKNx(737960));
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.WholeTable, 1, array[6]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.HeaderRow, 1, array[5]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.TotalRow, 1, array[4]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstColumn, 1, array[3]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.LastColumn, 1, array[2]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstRowStripe, 1, array[1]);
            // The last binding puts slot 0, the first solid fill, on FirstColumnStripe.
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstColumnStripe, 1, array[0]);
            return tableStyle;
        }
        /// <summary>
        /// Uses the same recipe with theme index 7, flag id 25552 and fetch ids 737996 to 738044.
        /// </summary>
        internal static Aspose.Cells.Tables.TableStyle CreateAccent4TableStyle2(WorksheetCollection worksheets)
        {
            Aspose.Cells.Style style = null;
            Aspose.Cells.Style[] array = null;
            // The slots are built only when iew(25552) returns false.
            if (Resources2.FeatureFlags.iew(25552))
            {
            }
            else
            {
                style = null;
                array = new Aspose.Cells.Style[7];
                style = new Aspose.Cells.Style(worksheets);
                array[0] = style;
                style.Pattern = Aspose.Cells.BackgroundType.Solid;
                // The stripe fills pass theme index 7 with 0.7999816888943144.
                style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 7, 0.7999816888943144);
                style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 7, 0.7999816888943144);
                style = new Aspose.Cells.Style(worksheets);
                array[1] = style;
                style.Pattern = Aspose.Cells.BackgroundType.Solid;
                style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 7, 0.7999816888943144);
                style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 7, 0.7999816888943144);
                style = new Aspose.Cells.Style(worksheets);
                array[2] = style;
                style.Font.IsBold = true;
                style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 7, -0.249977111117893);
                style = new Aspose.Cells.Style(worksheets);
                array[3] = style;
                style.Font.IsBold = true;
                style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 7, -0.249977111117893);
                style = new Aspose.Cells.Style(worksheets);
                array[4] = style;
            }
            // This tail completes slot 4, the TotalRow style, with a string from 737996, which is
            // 737912 plus 84.
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 7, -0.249977111117893);
            style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(737996), Aspose.Cells.ColorType.Theme, 7, 0d);
            style = new Aspose.Cells.Style(worksheets);
            array[5] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 7, -0.249977111117893);
            style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(738008), Aspose.Cells.ColorType.Theme, 7, 0d);
            style = new Aspose.Cells.Style(worksheets);
            array[6] = style;
            // Slot 6 uses strings fetched with 738020 and 738032 and is the only slot here that is
            // not bold.
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 7, -0.249977111117893);
            style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(738020), Aspose.Cells.ColorType.Theme, 7, 0d);
            style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(738032), Aspose.Cells.ColorType.Theme, 7, 0d);
            Aspose.Cells.Tables.TableStyle tableStyle;
            // The name is fetched with 738044, which is 737960 plus 84.
            tableStyle = new Aspose.Cells.Tables.TableStyle(worksheets.TableStyles, Resources2.FeatureFlags.IUuZohKNx(738044));
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.WholeTable, 1, array[6]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.HeaderRow, 1, array[5]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.TotalRow, 1, array[4]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstColumn, 1, array[3]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.LastColumn, 1, array[2]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstRowStripe, 1, array[1]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstColumnStripe, 1, array[0]);
            // The TableStyle is returned, and every element has been bound to one of the seven
            // slots.
            return tableStyle;
        }
        /// <summary>
        /// Uses the same recipe with theme index 8, flag id 25556 and fetch ids 738080 to 738128.
        /// </summary>
        internal static Aspose.Cells.Tables.TableStyle CreateAccent5TableStyle2(WorksheetCollection worksheets)
        {
            Aspose.Cells.Style style = null;
            Aspose.Cells.Style[] array = null;
            // The slots are built only when iew(25556) returns false.
            if (Resources2.FeatureFlags.iew(25556))
            {
            }
            else
            {
                style = null;
                array = new Aspose.Cells.Style[7];
                style = new Aspose.Cells.Style(worksheets);
                array[0] = style;
                style.Pattern = Aspose.Cells.BackgroundType.Solid;
                // The stripe fills pass theme index 8 with 0.7999816888943144.
                style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 8, 0.7999816888943144);
                style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 8, 0.7999816888943144);
                style = new Aspose.Cells.Style(worksheets);
                array[1] = style;
                style.Pattern = Aspose.Cells.BackgroundType.Solid;
                style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 8, 0.7999816888943144);
                style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 8, 0.7999816888943144);
                style = new Aspose.Cells.Style(worksheets);
                array[2] = style;
                style.Font.IsBold = true;
                style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 8, -0.249977111117893);
                style = new Aspose.Cells.Style(worksheets);
                array[3] = style;
                style.Font.IsBold = true;
                style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 8, -0.249977111117893);
                style = new Aspose.Cells.Style(worksheets);
                array[4] = style;
            }
            // This finishes slot 4 with a string from 738080. Slot 5 below uses 738092.
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 8, -0.249977111117893);
            style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(738080), Aspose.Cells.ColorType.Theme, 8, 0d);
            style = new Aspose.Cells.Style(worksheets);
            array[5] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 8, -0.249977111117893);
            style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(738092), Aspose.Cells.ColorType.Theme, 8, 0d);
            style = new Aspose.Cells.Style(worksheets);
            array[6] = style;
            // Slot 6 fetches its strings with 738104 and 738116.
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 8, -0.249977111117893);
            style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(738104), Aspose.Cells.ColorType.Theme, 8, 0d);
            style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(738116), Aspose.Cells.ColorType.Theme, 8, 0d);
            Aspose.Cells.Tables.TableStyle tableStyle;
            // The name id 738128 is 738044 plus 84.
            tableStyle = new Aspose.Cells.Tables.TableStyle(worksheets.TableStyles, Resources2.FeatureFlags.IUuZohKNx(738128));
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.WholeTable, 1, array[6]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.HeaderRow, 1, array[5]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.TotalRow, 1, array[4]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstColumn, 1, array[3]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.LastColumn, 1, array[2]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstRowStripe, 1, array[1]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstColumnStripe, 1, array[0]);
            // This method returns a TableStyle built in the same way as the others.
            return tableStyle;
        }
        /// <summary>
        /// Uses the same recipe with theme index 9, flag id 25560 and fetch ids 738164 to 738212.
        /// It is the last method in the four-step sequence of flag ids that starts at 25536.
        /// </summary>
        internal static Aspose.Cells.Tables.TableStyle CreateAccent6TableStyle(WorksheetCollection worksheets)
        {
            Aspose.Cells.Style style = null;
            Aspose.Cells.Style[] array = null;
            // The slots are built only when iew(25560) returns false.
            if (Resources2.FeatureFlags.iew(25560))
            {
            }
            else
            {
                style = null;
                array = new Aspose.Cells.Style[7];
                style = new Aspose.Cells.Style(worksheets);
                array[0] = style;
                style.Pattern = Aspose.Cells.BackgroundType.Solid;
                // The stripe fills pass theme index 9 with 0.7999816888943144.
                style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 9, 0.7999816888943144);
                style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 9, 0.7999816888943144);
                style = new Aspose.Cells.Style(worksheets);
                array[1] = style;
                style.Pattern = Aspose.Cells.BackgroundType.Solid;
                style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 9, 0.7999816888943144);
                style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 9, 0.7999816888943144);
                style = new Aspose.Cells.Style(worksheets);
                array[2] = style;
                style.Font.IsBold = true;
                style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 9, -0.249977111117893);
                style = new Aspose.Cells.Style(worksheets);
                array[3] = style;
                style.Font.IsBold = true;
                style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 9, -0.249977111117893);
                style = new Aspose.Cells.Style(worksheets);
                array[4] = style;
            }
            // This finishes slot 4 with a string from 738164, which is 738080 plus 84.
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 9, -0.249977111117893);
            style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(738164), Aspose.Cells.ColorType.Theme, 9, 0d);
            style = new Aspose.Cells.Style(worksheets);
            array[5] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 9, -0.249977111117893);
            style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(738176), Aspose.Cells.ColorType.Theme, 9, 0d);
            style = new Aspose.Cells.Style(worksheets);
            array[6] = style;
            // Slot 6 fetches its strings with 738188 and 738200.
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 9, -0.249977111117893);
            style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(738188), Aspose.Cells.ColorType.Theme, 9, 0d);
            style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(738200), Aspose.Cells.ColorType.Theme, 9, 0d);
            Aspose.Cells.Tables.TableStyle tableStyle;
            // The name id 738212 ends the last run of fetch ids, 552 above the first method's
            // 737660 after six shifts of 84.
            tableStyle = new Aspose.Cells.Tables.TableStyle(worksheets.TableStyles, Resources2.FeatureFlags.IUuZohKNx(738212));
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.WholeTable, 1, array[6]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.HeaderRow, 1, array[5]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.TotalRow, 1, array[4]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstColumn, 1, array[3]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.LastColumn, 1, array[2]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstRowStripe, 1, array[1]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstColumnStripe, 1, array[0]);
            // The TableStyle is returned, with each of its seven elements bound to its own Style
            // object.
            return tableStyle;
        }
    }
}
