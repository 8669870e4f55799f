/*
 * Builds three table styles for a workbook, one per method, each from twelve newly created cell
 * styles. Every method follows the same path. It creates a Style bound to the given
 * WorksheetCollection, stores it in a twelve-slot array, and sets its font, fill and border
 * values. It then creates a TableStyle named by a resource string and attaches the slots to twelve
 * table elements. The three methods differ only in the accent theme index they use (6, 7 or 8) and
 * in the numeric resource ids passed for border and name strings. No fields are read or written,
 * so each call builds its own styles and TableStyle, and the methods can be called in any order.
 */
using System.Text;
using Aspose.Cells.Tables;
using Aspose.Cells;
namespace TableStyles
{
    partial class TableStyleFactory
    {

        /// <summary>
        /// Returns a TableStyle whose accent parts use theme index 6. Index 1 colors every bold
        /// font, and index 0 appears on two borders. Slots are filled from 0 upward but attached in
        /// the opposite order at the end, so a change to slot k lands on the element that the
        /// SetStyle list pairs with stylearray1[k], not on the k-th element in that list.
        /// </summary>
        internal static TableStyle BuildAccent3TableStyle2(WorksheetCollection wks)
        {
            // a1 is only a cursor to the slot being built. Each block stores the new Style in the
            // array before setting it up, so every setter between two "new Style" lines changes
            // that one slot.
            Style a1 = null;
            Style[] stylearray1 = new Style[12];
            // Every Style is bound to the same WorksheetCollection whose TableStyles property is
            // later passed to the TableStyle constructor.
            a1 = new Style(wks);
            stylearray1[0] = a1;
            // Slot 0 sets only a bold font and theme font color 1 with a zero last argument. Slot
            // 4 repeats exactly these two settings.
            a1.Font.IsBold = true;
            a1.SetThemeColor(StyleColorKind.Font, ColorType.Theme, 1, 0.0);

            a1 = new Style(wks);
            stylearray1[1] = a1;
            a1.Font.IsBold = true;
            a1.SetThemeColor(StyleColorKind.Font, ColorType.Theme, 1, 0.0);
            // Slot 1 gets a solid pattern with foreground and background set to the same theme
            // index and value, so both colors carry identical settings.
            a1.Pattern = BackgroundType.Solid;
            a1.SetThemeColor(StyleColorKind.Foreground, ColorType.Theme, 6, 0.7999816888943144);
            a1.SetThemeColor(StyleColorKind.Background, ColorType.Theme, 6, 0.7999816888943144);
            // This top border uses theme index 0, not the accent index 6 used by every other
            // border color in this method.
            a1.SetThemeBorder(BorderEdge.Top, Resources2.FeatureFlags.GetString(726430), ColorType.Theme, 0, 0.0);

            a1 = new Style(wks);
            stylearray1[2] = a1;
            // Slots 2 and 3 are identical: each holds only a bottom border in accent 6 with
            // 0.7999816888943144, and each looks up its border string under its own id.
            a1.SetThemeBorder(BorderEdge.Bottom, Resources2.FeatureFlags.GetString(726442), ColorType.Theme, 6, 0.7999816888943144);

            a1 = new Style(wks);
            stylearray1[3] = a1;
            a1.SetThemeBorder(BorderEdge.Bottom, Resources2.FeatureFlags.GetString(726454), ColorType.Theme, 6, 0.7999816888943144);

            a1 = new Style(wks);
            stylearray1[4] = a1;
            a1.Font.IsBold = true;
            a1.SetThemeColor(StyleColorKind.Font, ColorType.Theme, 1, 0.0);

            a1 = new Style(wks);
            stylearray1[5] = a1;
            a1.Font.IsBold = true;
            a1.SetThemeColor(StyleColorKind.Font, ColorType.Theme, 1, 0.0);
            // Slot 5 repeats slot 1's bold font and solid fill. In place of slot 1's single top
            // border at index 0, it has top and bottom borders in accent 6 with
            // 0.5999938962981048.
            a1.Pattern = BackgroundType.Solid;
            a1.SetThemeColor(StyleColorKind.Foreground, ColorType.Theme, 6, 0.7999816888943144);
            a1.SetThemeColor(StyleColorKind.Background, ColorType.Theme, 6, 0.7999816888943144);
            a1.SetThemeBorder(BorderEdge.Bottom, Resources2.FeatureFlags.GetString(726466), ColorType.Theme, 6, 0.5999938962981048);
            a1.SetThemeBorder(BorderEdge.Top, Resources2.FeatureFlags.GetString(726478), ColorType.Theme, 6, 0.5999938962981048);

            a1 = new Style(wks);
            stylearray1[6] = a1;
            // Slot 6 sets all four outer edges in accent 6 with a zero last argument. Slot 7 below
            // sets the same four edges with 0.5999938962981048. They are attached to
            // FirstColumnStripe and FirstRowStripe respectively.
            a1.SetThemeBorder(BorderEdge.Left, Resources2.FeatureFlags.GetString(726490), ColorType.Theme, 6, 0.0);
            a1.SetThemeBorder(BorderEdge.Right, Resources2.FeatureFlags.GetString(726502), ColorType.Theme, 6, 0.0);
            a1.SetThemeBorder(BorderEdge.Bottom, Resources2.FeatureFlags.GetString(726514), ColorType.Theme, 6, 0.0);
            a1.SetThemeBorder(BorderEdge.Top, Resources2.FeatureFlags.GetString(726526), ColorType.Theme, 6, 0.0);

            a1 = new Style(wks);
            stylearray1[7] = a1;
            a1.SetThemeBorder(BorderEdge.Left, Resources2.FeatureFlags.GetString(726538), ColorType.Theme, 6, 0.5999938962981048);
            a1.SetThemeBorder(BorderEdge.Right, Resources2.FeatureFlags.GetString(726550), ColorType.Theme, 6, 0.5999938962981048);
            a1.SetThemeBorder(BorderEdge.Bottom, Resources2.FeatureFlags.GetString(726562), ColorType.Theme, 6, 0.5999938962981048);
            a1.SetThemeBorder(BorderEdge.Top, Resources2.FeatureFlags.GetString(726574), ColorType.Theme, 6, 0.5999938962981048);

            a1 = new Style(wks);
            stylearray1[8] = a1;
            // Slot 8 has only a right border and no font or fill change. It becomes the
            // FirstColumn style.
            a1.SetThemeBorder(BorderEdge.Right, Resources2.FeatureFlags.GetString(726586), ColorType.Theme, 6, 0.0);

            a1 = new Style(wks);
            stylearray1[9] = a1;
            // Slots 9 and 10 share a bold theme-1 font and four accent-6 edges with a zero last
            // argument. Slot 9 goes to GrandTotalRow, and slot 10 to HeaderRow.
            a1.Font.IsBold = true;
            a1.SetThemeColor(StyleColorKind.Font, ColorType.Theme, 1, 0.0);
            a1.SetThemeBorder(BorderEdge.Left, Resources2.FeatureFlags.GetString(726598), ColorType.Theme, 6, 0.0);
            a1.SetThemeBorder(BorderEdge.Right, Resources2.FeatureFlags.GetString(726614), ColorType.Theme, 6, 0.0);
            a1.SetThemeBorder(BorderEdge.Bottom, Resources2.FeatureFlags.GetString(726630), ColorType.Theme, 6, 0.0);
            a1.SetThemeBorder(BorderEdge.Top, Resources2.FeatureFlags.GetString(726646), ColorType.Theme, 6, 0.0);

            a1 = new Style(wks);
            stylearray1[10] = a1;
            a1.Font.IsBold = true;
            a1.SetThemeColor(StyleColorKind.Font, ColorType.Theme, 1, 0.0);
            a1.SetThemeBorder(BorderEdge.Left, Resources2.FeatureFlags.GetString(726662), ColorType.Theme, 6, 0.0);
            a1.SetThemeBorder(BorderEdge.Right, Resources2.FeatureFlags.GetString(726678), ColorType.Theme, 6, 0.0);
            a1.SetThemeBorder(BorderEdge.Bottom, Resources2.FeatureFlags.GetString(726694), ColorType.Theme, 6, 0.0);
            a1.SetThemeBorder(BorderEdge.Top, Resources2.FeatureFlags.GetString(726710), ColorType.Theme, 6, 0.0);
            // Slot 10 differs from slot 9 only by this horizontal inner border, which uses theme
            // index 0.
            a1.SetThemeBorder(BorderEdge.Horizontal, Resources2.FeatureFlags.GetString(726726), ColorType.Theme, 0, 0.0);

            a1 = new Style(wks);
            stylearray1[11] = a1;
            // Slot 11 is the one slot with a negative value, -0.249977111117893, on its accent
            // font color. Together with its horizontal border, it becomes the WholeTable style.
            a1.SetThemeColor(StyleColorKind.Font, ColorType.Theme, 6, -0.249977111117893);
            a1.SetThemeBorder(BorderEdge.Horizontal, Resources2.FeatureFlags.GetString(726738), ColorType.Theme, 6, 0.7999816888943144);

            // The table style is named by a resource string and built against wks.TableStyles.
            // Every SetStyle call below passes the same integer 1.
            TableStyle tableStyle1 = new TableStyle(wks.TableStyles, Resources2.FeatureFlags.GetString(726750));
            // Slot k goes to position 11 − k in this list, counting from 0. For example, slot 11
            // maps to position 0 (WholeTable), slot 3 to position 8 (SecondColumnSubheading), and
            // slot 0 to position 11 (SecondRowSubheading).
            tableStyle1.SetStyle(TableStyleElementType.WholeTable, 1, stylearray1[11]);
            tableStyle1.SetStyle(TableStyleElementType.HeaderRow, 1, stylearray1[10]);
            tableStyle1.SetStyle(TableStyleElementType.GrandTotalRow, 1, stylearray1[9]);
            tableStyle1.SetStyle(TableStyleElementType.FirstColumn, 1, stylearray1[8]);
            tableStyle1.SetStyle(TableStyleElementType.FirstRowStripe, 1, stylearray1[7]);
            tableStyle1.SetStyle(TableStyleElementType.FirstColumnStripe, 1, stylearray1[6]);
            tableStyle1.SetStyle(TableStyleElementType.FirstSubtotalRow, 1, stylearray1[5]);
            tableStyle1.SetStyle(TableStyleElementType.SecondSubtotalRow, 1, stylearray1[4]);
            tableStyle1.SetStyle(TableStyleElementType.SecondColumnSubheading, 1, stylearray1[3]);
            tableStyle1.SetStyle(TableStyleElementType.ThirdColumnSubheading, 1, stylearray1[2]);
            tableStyle1.SetStyle(TableStyleElementType.FirstRowSubheading, 1, stylearray1[1]);
            tableStyle1.SetStyle(TableStyleElementType.SecondRowSubheading, 1, stylearray1[0]);
            // The caller receives a new TableStyle on every call. Nothing here caches or reuses an
            // earlier result.
            return(tableStyle1);
        }

        /// <summary>
        /// Same twelve-slot layout and reverse attachment as the Accent3 builder, with accent theme
        /// index 7 in place of 6 throughout. Index 1 fonts, index 0 borders and every numeric value
        /// are unchanged. Only the resource ids differ.
        /// </summary>
        internal static TableStyle BuildAccent4TableStyle2(WorksheetCollection wks)
        {
            // Slot 0, like slot 4, carries only a bold font in theme color 1.
            Style a1 = null;
            Style[] stylearray1 = new Style[12];
            a1 = new Style(wks);
            stylearray1[0] = a1;
            a1.Font.IsBold = true;
            a1.SetThemeColor(StyleColorKind.Font, ColorType.Theme, 1, 0.0);

            a1 = new Style(wks);
            stylearray1[1] = a1;
            a1.Font.IsBold = true;
            a1.SetThemeColor(StyleColorKind.Font, ColorType.Theme, 1, 0.0);
            a1.Pattern = BackgroundType.Solid;
            // Solid fill in accent 7 with 0.7999816888943144 on both foreground and background.
            // Slot 5 below repeats this fill.
            a1.SetThemeColor(StyleColorKind.Foreground, ColorType.Theme, 7, 0.7999816888943144);
            a1.SetThemeColor(StyleColorKind.Background, ColorType.Theme, 7, 0.7999816888943144);
            // As in the other two builders, slot 1's top border uses theme index 0 rather than the
            // accent index.
            a1.SetThemeBorder(BorderEdge.Top, Resources2.FeatureFlags.GetString(726788), ColorType.Theme, 0, 0.0);

            a1 = new Style(wks);
            stylearray1[2] = a1;
            // Slots 2 and 3 again hold just a bottom border in accent 7 with 0.7999816888943144.
            // They are attached to ThirdColumnSubheading and SecondColumnSubheading.
            a1.SetThemeBorder(BorderEdge.Bottom, Resources2.FeatureFlags.GetString(726800), ColorType.Theme, 7, 0.7999816888943144);

            a1 = new Style(wks);
            stylearray1[3] = a1;
            a1.SetThemeBorder(BorderEdge.Bottom, Resources2.FeatureFlags.GetString(726812), ColorType.Theme, 7, 0.7999816888943144);

            a1 = new Style(wks);
            stylearray1[4] = a1;
            a1.Font.IsBold = true;
            a1.SetThemeColor(StyleColorKind.Font, ColorType.Theme, 1, 0.0);

            a1 = new Style(wks);
            stylearray1[5] = a1;
            a1.Font.IsBold = true;
            a1.SetThemeColor(StyleColorKind.Font, ColorType.Theme, 1, 0.0);
            a1.Pattern = BackgroundType.Solid;
            a1.SetThemeColor(StyleColorKind.Foreground, ColorType.Theme, 7, 0.7999816888943144);
            a1.SetThemeColor(StyleColorKind.Background, ColorType.Theme, 7, 0.7999816888943144);
            // Slot 5's top and bottom borders use 0.5999938962981048, the same value slot 7 uses
            // on its four edges.
            a1.SetThemeBorder(BorderEdge.Bottom, Resources2.FeatureFlags.GetString(726824), ColorType.Theme, 7, 0.5999938962981048);
            a1.SetThemeBorder(BorderEdge.Top, Resources2.FeatureFlags.GetString(726836), ColorType.Theme, 7, 0.5999938962981048);

            a1 = new Style(wks);
            stylearray1[6] = a1;
            // Slot 6 has four accent-7 edges with a zero last argument, while slot 7 has the same
            // edges with 0.5999938962981048.
            a1.SetThemeBorder(BorderEdge.Left, Resources2.FeatureFlags.GetString(726848), ColorType.Theme, 7, 0.0);
            a1.SetThemeBorder(BorderEdge.Right, Resources2.FeatureFlags.GetString(726860), ColorType.Theme, 7, 0.0);
            a1.SetThemeBorder(BorderEdge.Bottom, Resources2.FeatureFlags.GetString(726872), ColorType.Theme, 7, 0.0);
            a1.SetThemeBorder(BorderEdge.Top, Resources2.FeatureFlags.GetString(726884), ColorType.Theme, 7, 0.0);

            a1 = new Style(wks);
            stylearray1[7] = a1;
            a1.SetThemeBorder(BorderEdge.Left, Resources2.FeatureFlags.GetString(726896), ColorType.Theme, 7, 0.5999938962981048);
            a1.SetThemeBorder(BorderEdge.Right, Resources2.FeatureFlags.GetString(726908), ColorType.Theme, 7, 0.5999938962981048);
            a1.SetThemeBorder(BorderEdge.Bottom, Resources2.FeatureFlags.GetString(726920), ColorType.Theme, 7, 0.5999938962981048);
            a1.SetThemeBorder(BorderEdge.Top, Resources2.FeatureFlags.GetString(726932), ColorType.Theme, 7, 0.5999938962981048);

            a1 = new Style(wks);
            stylearray1[8] = a1;
            // A lone right border in accent 7 makes up the FirstColumn style.
            a1.SetThemeBorder(BorderEdge.Right, Resources2.FeatureFlags.GetString(726944), ColorType.Theme, 7, 0.0);

            a1 = new Style(wks);
            stylearray1[9] = a1;
            // Slot 9 becomes the GrandTotalRow style: a bold theme-1 font inside four accent-7
            // edges.
            a1.Font.IsBold = true;
            a1.SetThemeColor(StyleColorKind.Font, ColorType.Theme, 1, 0.0);
            a1.SetThemeBorder(BorderEdge.Left, Resources2.FeatureFlags.GetString(726956), ColorType.Theme, 7, 0.0);
            a1.SetThemeBorder(BorderEdge.Right, Resources2.FeatureFlags.GetString(726972), ColorType.Theme, 7, 0.0);
            a1.SetThemeBorder(BorderEdge.Bottom, Resources2.FeatureFlags.GetString(726988), ColorType.Theme, 7, 0.0);
            a1.SetThemeBorder(BorderEdge.Top, Resources2.FeatureFlags.GetString(727004), ColorType.Theme, 7, 0.0);

            a1 = new Style(wks);
            stylearray1[10] = a1;
            a1.Font.IsBold = true;
            a1.SetThemeColor(StyleColorKind.Font, ColorType.Theme, 1, 0.0);
            a1.SetThemeBorder(BorderEdge.Left, Resources2.FeatureFlags.GetString(727020), ColorType.Theme, 7, 0.0);
            a1.SetThemeBorder(BorderEdge.Right, Resources2.FeatureFlags.GetString(727036), ColorType.Theme, 7, 0.0);
            a1.SetThemeBorder(BorderEdge.Bottom, Resources2.FeatureFlags.GetString(727052), ColorType.Theme, 7, 0.0);
            a1.SetThemeBorder(BorderEdge.Top, Resources2.FeatureFlags.GetString(727068), ColorType.Theme, 7, 0.0);
            // Slot 10 adds this index-0 horizontal inner border to the same bold font and four
            // edges that slot 9 has, and serves HeaderRow.
            a1.SetThemeBorder(BorderEdge.Horizontal, Resources2.FeatureFlags.GetString(727084), ColorType.Theme, 0, 0.0);

            a1 = new Style(wks);
            stylearray1[11] = a1;
            // The WholeTable slot colors its font in accent 7 with -0.249977111117893 and draws
            // horizontal inner borders in accent 7 with 0.7999816888943144.
            a1.SetThemeColor(StyleColorKind.Font, ColorType.Theme, 7, -0.249977111117893);
            a1.SetThemeBorder(BorderEdge.Horizontal, Resources2.FeatureFlags.GetString(727096), ColorType.Theme, 7, 0.7999816888943144);

            // The name resource id differs from the Accent3 builder's, so this method yields a
            // separately named table style.
            TableStyle tableStyle1 = new TableStyle(wks.TableStyles, Resources2.FeatureFlags.GetString(727108));
            // Same reverse mapping: slot k is attached at position 11 − k, so slot 5 lands on
            // FirstSubtotalRow at position 6.
            tableStyle1.SetStyle(TableStyleElementType.WholeTable, 1, stylearray1[11]);
            tableStyle1.SetStyle(TableStyleElementType.HeaderRow, 1, stylearray1[10]);
            tableStyle1.SetStyle(TableStyleElementType.GrandTotalRow, 1, stylearray1[9]);
            tableStyle1.SetStyle(TableStyleElementType.FirstColumn, 1, stylearray1[8]);
            tableStyle1.SetStyle(TableStyleElementType.FirstRowStripe, 1, stylearray1[7]);
            tableStyle1.SetStyle(TableStyleElementType.FirstColumnStripe, 1, stylearray1[6]);
            tableStyle1.SetStyle(TableStyleElementType.FirstSubtotalRow, 1, stylearray1[5]);
            tableStyle1.SetStyle(TableStyleElementType.SecondSubtotalRow, 1, stylearray1[4]);
            tableStyle1.SetStyle(TableStyleElementType.SecondColumnSubheading, 1, stylearray1[3]);
            tableStyle1.SetStyle(TableStyleElementType.ThirdColumnSubheading, 1, stylearray1[2]);
            tableStyle1.SetStyle(TableStyleElementType.FirstRowSubheading, 1, stylearray1[1]);
            tableStyle1.SetStyle(TableStyleElementType.SecondRowSubheading, 1, stylearray1[0]);
            return(tableStyle1);
        }

        /// <summary>
        /// Same twelve-slot layout as the two builders above, with accent theme index 8 in every
        /// accent position. Index 1 fonts, index 0 borders, the numeric values and the
        /// slot-to-element mapping all match theirs.
        /// </summary>
        internal static TableStyle BuildAccent5TableStyle5(WorksheetCollection wks)
        {
            // a1 is reassigned after each slot is stored, so the array, not a1, holds the finished
            // styles.
            Style a1 = null;
            Style[] stylearray1 = new Style[12];
            a1 = new Style(wks);
            stylearray1[0] = a1;
            a1.Font.IsBold = true;
            a1.SetThemeColor(StyleColorKind.Font, ColorType.Theme, 1, 0.0);

            a1 = new Style(wks);
            stylearray1[1] = a1;
            a1.Font.IsBold = true;
            a1.SetThemeColor(StyleColorKind.Font, ColorType.Theme, 1, 0.0);
            a1.Pattern = BackgroundType.Solid;
            // Slot 1's solid fill uses accent 8 with 0.7999816888943144 for both foreground and
            // background.
            a1.SetThemeColor(StyleColorKind.Foreground, ColorType.Theme, 8, 0.7999816888943144);
            a1.SetThemeColor(StyleColorKind.Background, ColorType.Theme, 8, 0.7999816888943144);
            // The one non-accent border color in slot 1 is theme index 0 on the top edge.
            a1.SetThemeBorder(BorderEdge.Top, Resources2.FeatureFlags.GetString(727146), ColorType.Theme, 0, 0.0);

            a1 = new Style(wks);
            stylearray1[2] = a1;
            // Slots 2 and 3 each carry only a bottom border in accent 8 with 0.7999816888943144.
            a1.SetThemeBorder(BorderEdge.Bottom, Resources2.FeatureFlags.GetString(727158), ColorType.Theme, 8, 0.7999816888943144);

            a1 = new Style(wks);
            stylearray1[3] = a1;
            a1.SetThemeBorder(BorderEdge.Bottom, Resources2.FeatureFlags.GetString(727170), ColorType.Theme, 8, 0.7999816888943144);

            a1 = new Style(wks);
            stylearray1[4] = a1;
            a1.Font.IsBold = true;
            a1.SetThemeColor(StyleColorKind.Font, ColorType.Theme, 1, 0.0);

            a1 = new Style(wks);
            stylearray1[5] = a1;
            a1.Font.IsBold = true;
            a1.SetThemeColor(StyleColorKind.Font, ColorType.Theme, 1, 0.0);
            // Slot 5 matches slot 1's font and fill but has top and bottom borders in accent 8
            // with 0.5999938962981048 instead of an index-0 top border.
            a1.Pattern = BackgroundType.Solid;
            a1.SetThemeColor(StyleColorKind.Foreground, ColorType.Theme, 8, 0.7999816888943144);
            a1.SetThemeColor(StyleColorKind.Background, ColorType.Theme, 8, 0.7999816888943144);
            a1.SetThemeBorder(BorderEdge.Bottom, Resources2.FeatureFlags.GetString(727182), ColorType.Theme, 8, 0.5999938962981048);
            a1.SetThemeBorder(BorderEdge.Top, Resources2.FeatureFlags.GetString(727194), ColorType.Theme, 8, 0.5999938962981048);

            a1 = new Style(wks);
            stylearray1[6] = a1;
            // Slot 6 sets four outer edges in accent 8 with a zero last argument, and slot 7 the
            // same edges with 0.5999938962981048. They serve FirstColumnStripe and FirstRowStripe.
            a1.SetThemeBorder(BorderEdge.Left, Resources2.FeatureFlags.GetString(727206), ColorType.Theme, 8, 0.0);
            a1.SetThemeBorder(BorderEdge.Right, Resources2.FeatureFlags.GetString(727218), ColorType.Theme, 8, 0.0);
            a1.SetThemeBorder(BorderEdge.Bottom, Resources2.FeatureFlags.GetString(727230), ColorType.Theme, 8, 0.0);
            a1.SetThemeBorder(BorderEdge.Top, Resources2.FeatureFlags.GetString(727242), ColorType.Theme, 8, 0.0);

            a1 = new Style(wks);
            stylearray1[7] = a1;
            a1.SetThemeBorder(BorderEdge.Left, Resources2.FeatureFlags.GetString(727254), ColorType.Theme, 8, 0.5999938962981048);
            a1.SetThemeBorder(BorderEdge.Right, Resources2.FeatureFlags.GetString(727266), ColorType.Theme, 8, 0.5999938962981048);
            a1.SetThemeBorder(BorderEdge.Bottom, Resources2.FeatureFlags.GetString(727278), ColorType.Theme, 8, 0.5999938962981048);
            a1.SetThemeBorder(BorderEdge.Top, Resources2.FeatureFlags.GetString(727290), ColorType.Theme, 8, 0.5999938962981048);

            a1 = new Style(wks);
            stylearray1[8] = a1;
            // Slot 8 holds only a right border in accent 8 and is attached to FirstColumn.
            a1.SetThemeBorder(BorderEdge.Right, Resources2.FeatureFlags.GetString(727302), ColorType.Theme, 8, 0.0);

            a1 = new Style(wks);
            stylearray1[9] = a1;
            // Slots 9 and 10 both use a bold theme-1 font with four accent-8 edges. Slot 10 alone
            // adds a horizontal border at theme index 0.
            a1.Font.IsBold = true;
            a1.SetThemeColor(StyleColorKind.Font, ColorType.Theme, 1, 0.0);
            a1.SetThemeBorder(BorderEdge.Left, Resources2.FeatureFlags.GetString(727314), ColorType.Theme, 8, 0.0);
            a1.SetThemeBorder(BorderEdge.Right, Resources2.FeatureFlags.GetString(727330), ColorType.Theme, 8, 0.0);
            a1.SetThemeBorder(BorderEdge.Bottom, Resources2.FeatureFlags.GetString(727346), ColorType.Theme, 8, 0.0);
            a1.SetThemeBorder(BorderEdge.Top, Resources2.FeatureFlags.GetString(727362), ColorType.Theme, 8, 0.0);

            a1 = new Style(wks);
            stylearray1[10] = a1;
            a1.Font.IsBold = true;
            a1.SetThemeColor(StyleColorKind.Font, ColorType.Theme, 1, 0.0);
            a1.SetThemeBorder(BorderEdge.Left, Resources2.FeatureFlags.GetString(727378), ColorType.Theme, 8, 0.0);
            a1.SetThemeBorder(BorderEdge.Right, Resources2.FeatureFlags.GetString(727394), ColorType.Theme, 8, 0.0);
            a1.SetThemeBorder(BorderEdge.Bottom, Resources2.FeatureFlags.GetString(727410), ColorType.Theme, 8, 0.0);
            a1.SetThemeBorder(BorderEdge.Top, Resources2.FeatureFlags.GetString(727426), ColorType.Theme, 8, 0.0);
            a1.SetThemeBorder(BorderEdge.Horizontal, Resources2.FeatureFlags.GetString(727442), ColorType.Theme, 0, 0.0);

            a1 = new Style(wks);
            stylearray1[11] = a1;
            // The WholeTable slot is the only one in this method with a negative value on its font
            // color, and its horizontal border uses 0.7999816888943144.
            a1.SetThemeColor(StyleColorKind.Font, ColorType.Theme, 8, -0.249977111117893);
            a1.SetThemeBorder(BorderEdge.Horizontal, Resources2.FeatureFlags.GetString(727454), ColorType.Theme, 8, 0.7999816888943144);

            // The TableStyle is named from its own resource id and receives slots 11 down to 0 in
            // element order, slot k at position 11 − k.
            TableStyle tableStyle1 = new TableStyle(wks.TableStyles, Resources2.FeatureFlags.GetString(727466));
            tableStyle1.SetStyle(TableStyleElementType.WholeTable, 1, stylearray1[11]);
            tableStyle1.SetStyle(TableStyleElementType.HeaderRow, 1, stylearray1[10]);
            tableStyle1.SetStyle(TableStyleElementType.GrandTotalRow, 1, stylearray1[9]);
            tableStyle1.SetStyle(TableStyleElementType.FirstColumn, 1, stylearray1[8]);
            tableStyle1.SetStyle(TableStyleElementType.FirstRowStripe, 1, stylearray1[7]);
            tableStyle1.SetStyle(TableStyleElementType.FirstColumnStripe, 1, stylearray1[6]);
            tableStyle1.SetStyle(TableStyleElementType.FirstSubtotalRow, 1, stylearray1[5]);
            tableStyle1.SetStyle(TableStyleElementType.SecondSubtotalRow, 1, stylearray1[4]);
            tableStyle1.SetStyle(TableStyleElementType.SecondColumnSubheading, 1, stylearray1[3]);
            tableStyle1.SetStyle(TableStyleElementType.ThirdColumnSubheading, 1, stylearray1[2]);
            tableStyle1.SetStyle(TableStyleElementType.FirstRowSubheading, 1, stylearray1[1]);
            tableStyle1.SetStyle(TableStyleElementType.SecondRowSubheading, 1, stylearray1[0]);
            // Returns the newly built TableStyle. The twelve Style objects are reached only
            // through the SetStyle calls above, since the array itself is local.
            return(tableStyle1);
        }
    }
}
