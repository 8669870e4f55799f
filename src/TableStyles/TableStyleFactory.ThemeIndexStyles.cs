/*
 * Builds four table styles, one per method, each tied to the given worksheet collection and
 * coloured mainly from a single theme index (9, 5, 6 or 7). Each method creates a fresh Style for
 * every slot of a local array and configures it through GfdTZA9gU and mwjY4uMHN calls that take
 * ColorType.Theme, a theme index and a double. It then constructs a TableStyle on a.TableStyles
 * and maps the slots onto TableStyleElementType values through t8kuVhJqd, from the highest slot
 * down to slot 0. The methods share no state and can be called in any order, and each call yields
 * new Style and TableStyle objects. The theme 5, 6 and 7 builders follow one eleven-slot layout
 * that differs only in theme index and string arguments, while the theme 9 builder uses its own
 * ten-slot layout.
 */
using Aspose.Cells;
using Aspose.Cells.Tables;

namespace TableStyles
{
    internal partial class TableStyleFactory
    {
        /// <summary>
        /// Builds a ten-slot table style in which nearly every colour call uses theme index 9.
        /// </summary>
        internal static TableStyle CreateTableStyleTheme9(WorksheetCollection a)
        {
            Style b = null;
            // Slots 0 to 9 are filled in ascending order but mapped in descending order, so c[9]
            // ends up on WholeTable and c[0] on PageFieldLabels.
            Style[] c = new Style[10];
            // Each slot gets its own Style object and b is only a cursor. Storing b in c before
            // configuring it works because the array holds the reference, so the calls made on b
            // afterwards change the stored style.
            b = new Style(a);
            c[0] = b;
            // Slots 0 to 3 and slot 6 get only this call: first argument 0, theme index 9 and the
            // negative double -0.249977111117893. Slots 7 to 9 start with the same call.
            b.GfdTZA9gU(0, ColorType.Theme, 9, -0.249977111117893);
            b = new Style(a);
            c[1] = b;
            b.GfdTZA9gU(0, ColorType.Theme, 9, -0.249977111117893);
            b = new Style(a);
            c[2] = b;
            b.GfdTZA9gU(0, ColorType.Theme, 9, -0.249977111117893);
            b = new Style(a);
            c[3] = b;
            b.GfdTZA9gU(0, ColorType.Theme, 9, -0.249977111117893);
            b = new Style(a);
            c[4] = b;
            // Slots 4 and 5 set Pattern to BackgroundType.Solid and then call GfdTZA9gU with first
            // arguments 1 and 2 at 0.7999816888943144. They do not get the first-argument-0 call
            // that the other slots receive.
            b.Pattern = BackgroundType.Solid;
            b.GfdTZA9gU(1, ColorType.Theme, 9, 0.7999816888943144);
            b.GfdTZA9gU(2, ColorType.Theme, 9, 0.7999816888943144);
            b = new Style(a);
            c[5] = b;
            b.Pattern = BackgroundType.Solid;
            b.GfdTZA9gU(1, ColorType.Theme, 9, 0.7999816888943144);
            b.GfdTZA9gU(2, ColorType.Theme, 9, 0.7999816888943144);
            // Only slot 5 receives these two mwjY4uMHN calls, and they are the only calls in this
            // method that use theme index 1 instead of 9.
            b.mwjY4uMHN(5, "yyChrome", ColorType.Theme, 1, 0.499984740745262);
            b.mwjY4uMHN(0, "za-BocAgH0BODByMjg0NTk7cUsxcSQ=", ColorType.Theme, 1, 0.499984740745262);
            b = new Style(a);
            c[6] = b;
            b.GfdTZA9gU(0, ColorType.Theme, 9, -0.249977111117893);
            b = new Style(a);
            c[7] = b;
            b.GfdTZA9gU(0, ColorType.Theme, 9, -0.249977111117893);
            // Slots 7, 8 and 9 add mwjY4uMHN calls at theme 9 and 0.0. Slot 7 uses first argument
            // 5, slot 8 uses 0, and slot 9 uses 3, 4, 5, 0 and 8.
            b.mwjY4uMHN(5, "jZzOLhs", ColorType.Theme, 9, 0.0);
            b = new Style(a);
            c[8] = b;
            b.GfdTZA9gU(0, ColorType.Theme, 9, -0.249977111117893);
            b.mwjY4uMHN(0, "W87EH8UTwoarkYFqcwmTfH+/uWl>", ColorType.Theme, 9, 0.0);
            b = new Style(a);
            c[9] = b;
            b.GfdTZA9gU(0, ColorType.Theme, 9, -0.249977111117893);
            // With five mwjY4uMHN calls, slot 9 carries the most settings of this method and is
            // mapped to WholeTable below.
            b.mwjY4uMHN(3, "PHF5bnCw", ColorType.Theme, 9, 0.0);
            b.mwjY4uMHN(4, "ZnxoZ3VidA==", ColorType.Theme, 9, 0.0);
            b.mwjY4uMHN(5, "X5aEpFubZdXfipRt", ColorType.Theme, 9, 0.0);
            b.mwjY4uMHN(0, "JKHY9MLqwZGNE8XY38k=", ColorType.Theme, 9, 0.0);
            b.mwjY4uMHN(8, "EJOcqoLCXP27jO0nZKhg", ColorType.Theme, 9, 0.0);
            // The TableStyle is built on the collection's TableStyles with a string argument,
            // after all ten slots have been configured.
            TableStyle e = new TableStyle(a.TableStyles, "MaQn/zDwMu6Qb3Q6F7NV0PhS9/3<");
            // Every mapping passes 1 as its second argument. This layout covers FirstColumn and
            // FirstSubtotalColumn but gives no style to PageFieldValues or to either RowSubheading
            // element, unlike the other three builders.
            e.t8kuVhJqd(TableStyleElementType.WholeTable, 1, c[9]);
            e.t8kuVhJqd(TableStyleElementType.HeaderRow, 1, c[8]);
            e.t8kuVhJqd(TableStyleElementType.GrandTotalRow, 1, c[7]);
            e.t8kuVhJqd(TableStyleElementType.FirstColumn, 1, c[6]);
            // Slot 5, the only slot with theme 1 calls, becomes FirstRowStripe. Slot 4 has the
            // same solid fill without those calls and becomes FirstColumnStripe.
            e.t8kuVhJqd(TableStyleElementType.FirstRowStripe, 1, c[5]);
            e.t8kuVhJqd(TableStyleElementType.FirstColumnStripe, 1, c[4]);
            e.t8kuVhJqd(TableStyleElementType.FirstSubtotalColumn, 1, c[3]);
            e.t8kuVhJqd(TableStyleElementType.FirstSubtotalRow, 1, c[2]);
            e.t8kuVhJqd(TableStyleElementType.SecondSubtotalRow, 1, c[1]);
            e.t8kuVhJqd(TableStyleElementType.PageFieldLabels, 1, c[0]);
            // Returns the style with ten elements mapped; nothing in this method reads it back.
            return e;
        }

        /// <summary>
        /// Builds an eleven-slot table style keyed mainly to theme index 5. The theme 6 and 7
        /// builders repeat this layout slot for slot.
        /// </summary>
        internal static TableStyle CreateTableStyleTheme5(WorksheetCollection a)
        {
            Style b = null;
            // Slots 0 to 10 are mapped in descending order, from c[10] on WholeTable down to c[0]
            // on PageFieldValues.
            Style[] c = new Style[11];
            b = new Style(a);
            c[0] = b;
            // Slots 0 and 1 each get only two mwjY4uMHN calls, with first arguments 5 then 0,
            // theme 5 and 0.0, and no GfdTZA9gU call.
            b.mwjY4uMHN(5, "g+wsPrtaG0cEIyQ9N7Rred5wxk==", ColorType.Theme, 5, 0.0);
            b.mwjY4uMHN(0, "QN88y1r7HUDxLkVXCoLsT/SAxgI9a8no", ColorType.Theme, 5, 0.0);
            b = new Style(a);
            c[1] = b;
            b.mwjY4uMHN(5, "uEBjciMKVUfAfHo4Q/2/vk80Uh41kQ==", ColorType.Theme, 5, 0.0);
            b.mwjY4uMHN(0, "ImC7Y0PmK5NywXIn2A==", ColorType.Theme, 5, 0.0);
            b = new Style(a);
            c[2] = b;
            // Slots 2 to 5 are bold and alternate the GfdTZA9gU theme index: 5 for slots 2 and 4,
            // and 1 for slots 3 and 5. As a result, SecondRowSubheading and SecondSubtotalRow
            // share one look, and FirstRowSubheading and FirstSubtotalRow share the other.
            b.Font.IsBold = true;
            b.GfdTZA9gU(0, ColorType.Theme, 5, 0.0);
            b = new Style(a);
            c[3] = b;
            b.Font.IsBold = true;
            b.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
            b = new Style(a);
            c[4] = b;
            b.Font.IsBold = true;
            b.GfdTZA9gU(0, ColorType.Theme, 5, 0.0);
            b = new Style(a);
            c[5] = b;
            b.Font.IsBold = true;
            b.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
            b = new Style(a);
            c[6] = b;
            // Slot 6 has the most calls: a solid pattern, GfdTZA9gU first arguments 1 and 2 at
            // 0.7999816888943144, and then six mwjY4uMHN calls with first arguments 3, 4, 5, 0, 8
            // and 7 at 0.5999938962981048. It becomes FirstColumnStripe.
            b.Pattern = BackgroundType.Solid;
            b.GfdTZA9gU(1, ColorType.Theme, 5, 0.7999816888943144);
            b.GfdTZA9gU(2, ColorType.Theme, 5, 0.7999816888943144);
            b.mwjY4uMHN(3, "5yKD14fC/Hq+7qNkPvx2", ColorType.Theme, 5, 0.5999938962981048);
            b.mwjY4uMHN(4, "5jVF1bP2/Gmu4oZkele3", ColorType.Theme, 5, 0.5999938962981048);
            b.mwjY4uMHN(5, "5SGC1qPE+FuA9Zxtpt/p", ColorType.Theme, 5, 0.5999938962981048);
            b.mwjY4uMHN(0, "x7+/zpqj3qnQ5ySkDop9", ColorType.Theme, 5, 0.5999938962981048);
            b.mwjY4uMHN(8, "+aeUzp2i0A==", ColorType.Theme, 5, 0.5999938962981048);
            b.mwjY4uMHN(7, "+QSX35+i35erA==", ColorType.Theme, 5, 0.5999938962981048);
            b = new Style(a);
            c[7] = b;
            // Slot 7 has the same fill as slot 6 but keeps only the mwjY4uMHN calls with first
            // arguments 5 and 0. It becomes FirstRowStripe.
            b.Pattern = BackgroundType.Solid;
            b.GfdTZA9gU(1, ColorType.Theme, 5, 0.7999816888943144);
            b.GfdTZA9gU(2, ColorType.Theme, 5, 0.7999816888943144);
            b.mwjY4uMHN(5, "y66AzlX51VxYy8xi9z1G", ColorType.Theme, 5, 0.5999938962981048);
            b.mwjY4uMHN(0, "5nhs1gykEt3/GxZSOgpQ", ColorType.Theme, 5, 0.5999938962981048);
            b = new Style(a);
            c[8] = b;
            // Slot 8, used for GrandTotalRow, is bold, has a theme 1 call with first argument 0,
            // and has a solid pattern whose first-argument 1 and 2 calls use theme index 0 instead
            // of 5.
            b.Font.IsBold = true;
            b.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
            b.Pattern = BackgroundType.Solid;
            b.GfdTZA9gU(1, ColorType.Theme, 0, 0.0);
            b.GfdTZA9gU(2, ColorType.Theme, 0, 0.0);
            b.mwjY4uMHN(5, "5OaC0oi7yyY=", ColorType.Theme, 5, 0.0);
            b.mwjY4uMHN(0, "gJ1C29CI6QGQpXy28w==", ColorType.Theme, 5, 0.0);
            b = new Style(a);
            c[9] = b;
            // Slot 9 is slot 8 without the solid pattern and its two theme 0 calls, and it goes to
            // HeaderRow.
            b.Font.IsBold = true;
            b.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
            b.mwjY4uMHN(5, "0u2qw9SD0IC63hU=", ColorType.Theme, 5, 0.0);
            b.mwjY4uMHN(0, "J8nzk5wpUxwEtBc=", ColorType.Theme, 5, 0.0);
            b = new Style(a);
            c[10] = b;
            // Slot 10, used for WholeTable, is not bold and is the only slot with a single
            // mwjY4uMHN call (first argument 7, at 0.7999816888943144).
            b.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
            b.mwjY4uMHN(7, "5sS8zho4rQ==", ColorType.Theme, 5, 0.7999816888943144);
            // The TableStyle is built only after all eleven slots are configured, and each element
            // below receives one slot with second argument 1.
            TableStyle e = new TableStyle(a.TableStyles, "aivOSrXwWUWxO6uomvELqzMAjeF7");
            e.t8kuVhJqd(TableStyleElementType.WholeTable, 1, c[10]);
            e.t8kuVhJqd(TableStyleElementType.HeaderRow, 1, c[9]);
            e.t8kuVhJqd(TableStyleElementType.GrandTotalRow, 1, c[8]);
            e.t8kuVhJqd(TableStyleElementType.FirstRowStripe, 1, c[7]);
            e.t8kuVhJqd(TableStyleElementType.FirstColumnStripe, 1, c[6]);
            e.t8kuVhJqd(TableStyleElementType.FirstSubtotalRow, 1, c[5]);
            e.t8kuVhJqd(TableStyleElementType.SecondSubtotalRow, 1, c[4]);
            e.t8kuVhJqd(TableStyleElementType.FirstRowSubheading, 1, c[3]);
            e.t8kuVhJqd(TableStyleElementType.SecondRowSubheading, 1, c[2]);
            e.t8kuVhJqd(TableStyleElementType.PageFieldLabels, 1, c[1]);
            // Eleven mappings for eleven slots means every array entry is used exactly once.
            e.t8kuVhJqd(TableStyleElementType.PageFieldValues, 1, c[0]);
            return e;
        }

        /// <summary>
        /// Same layout as the theme 5 builder, element for element, with theme index 6 in place of
        /// 5. Theme indexes 1 and 0 stay unchanged.
        /// </summary>
        internal static TableStyle CreateTableStyleTheme6(WorksheetCollection a)
        {
            Style b = null;
            // Eleven slots, mapped in descending order just as in the theme 5 builder.
            Style[] c = new Style[11];
            b = new Style(a);
            c[0] = b;
            b.mwjY4uMHN(5, "xi6gz6SB0s/MnlA=", ColorType.Theme, 6, 0.0);
            b.mwjY4uMHN(0, "7VJcXfAPzag/6Ch5Pf7ZoVp8dw==", ColorType.Theme, 6, 0.0);
            b = new Style(a);
            c[1] = b;
            b.mwjY4uMHN(5, "wVJcXfAPzag/iVBAoQ==", ColorType.Theme, 6, 0.0);
            b.mwjY4uMHN(0, "on0suV1BEWE1b2suPvewRPYHWg==", ColorType.Theme, 6, 0.0);
            b = new Style(a);
            c[2] = b;
            // Bold slots 2 to 5 alternate between theme 6 and theme 1, which pairs the subheading
            // and subtotal rows as in the theme 5 builder.
            b.Font.IsBold = true;
            b.GfdTZA9gU(0, ColorType.Theme, 6, 0.0);
            b = new Style(a);
            c[3] = b;
            b.Font.IsBold = true;
            b.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
            b = new Style(a);
            c[4] = b;
            b.Font.IsBold = true;
            b.GfdTZA9gU(0, ColorType.Theme, 6, 0.0);
            b = new Style(a);
            c[5] = b;
            b.Font.IsBold = true;
            b.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
            b = new Style(a);
            c[6] = b;
            // Slot 6 again carries six mwjY4uMHN calls at 0.5999938962981048 on top of the solid
            // fill and becomes FirstColumnStripe.
            b.Pattern = BackgroundType.Solid;
            b.GfdTZA9gU(1, ColorType.Theme, 6, 0.7999816888943144);
            b.GfdTZA9gU(2, ColorType.Theme, 6, 0.7999816888943144);
            b.mwjY4uMHN(3, "d3lZRbIlb0V+D79oJ4c7", ColorType.Theme, 6, 0.5999938962981048);
            b.mwjY4uMHN(4, "d3RUT7Y3bUaeDoRrKYs5", ColorType.Theme, 6, 0.5999938962981048);
            b.mwjY4uMHN(5, "WGeSRbALV285D7BCfQ4c", ColorType.Theme, 6, 0.5999938962981048);
            b.mwjY4uMHN(0, "ck9dSbkNWkEpEa8hLQJg", ColorType.Theme, 6, 0.5999938962981048);
            b.mwjY4uMHN(8, "c1SeTbIfaWcQEb9OeDZZbk92", ColorType.Theme, 6, 0.5999938962981048);
            b.mwjY4uMHN(7, "c1SeTbIfaWcQE79zbEJbcFpC", ColorType.Theme, 6, 0.5999938962981048);
            b = new Style(a);
            c[7] = b;
            b.Pattern = BackgroundType.Solid;
            b.GfdTZA9gU(1, ColorType.Theme, 6, 0.7999816888943144);
            b.GfdTZA9gU(2, ColorType.Theme, 6, 0.7999816888943144);
            b.mwjY4uMHN(5, "QGrITpwFSkVX", ColorType.Theme, 6, 0.5999938962981048);
            b.mwjY4uMHN(0, "4+zODqsvb3PdKQ==", ColorType.Theme, 6, 0.5999938962981048);
            b = new Style(a);
            c[8] = b;
            // In the GrandTotalRow slot the fill calls use theme index 0, not 6, as in the other
            // builders that share this layout.
            b.Font.IsBold = true;
            b.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
            b.Pattern = BackgroundType.Solid;
            b.GfdTZA9gU(1, ColorType.Theme, 0, 0.0);
            b.GfdTZA9gU(2, ColorType.Theme, 0, 0.0);
            b.mwjY4uMHN(5, "Uw3MTqMA6Q==", ColorType.Theme, 6, 0.0);
            b.mwjY4uMHN(0, "2IZVTSdKgYfOjy+ORWb3", ColorType.Theme, 6, 0.0);
            b = new Style(a);
            c[9] = b;
            b.Font.IsBold = true;
            b.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
            b.mwjY4uMHN(5, "UwXPTrEDx0==", ColorType.Theme, 6, 0.0);
            b.mwjY4uMHN(0, "5+dHQq4c3iXaRA==", ColorType.Theme, 6, 0.0);
            b = new Style(a);
            c[10] = b;
            // The WholeTable slot is the unbolded one, with a single mwjY4uMHN call that uses
            // first argument 7.
            b.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
            b.mwjY4uMHN(7, "RJBzTpYAVvxq8ts=", ColorType.Theme, 6, 0.7999816888943144);
            // Every element receives its slot only after all slots are complete, as in the other
            // builders.
            TableStyle e = new TableStyle(a.TableStyles, "OAezYEZ0r1DUc4YU0jDc/TJxSiQ");
            e.t8kuVhJqd(TableStyleElementType.WholeTable, 1, c[10]);
            e.t8kuVhJqd(TableStyleElementType.HeaderRow, 1, c[9]);
            e.t8kuVhJqd(TableStyleElementType.GrandTotalRow, 1, c[8]);
            e.t8kuVhJqd(TableStyleElementType.FirstRowStripe, 1, c[7]);
            e.t8kuVhJqd(TableStyleElementType.FirstColumnStripe, 1, c[6]);
            e.t8kuVhJqd(TableStyleElementType.FirstSubtotalRow, 1, c[5]);
            e.t8kuVhJqd(TableStyleElementType.SecondSubtotalRow, 1, c[4]);
            e.t8kuVhJqd(TableStyleElementType.FirstRowSubheading, 1, c[3]);
            e.t8kuVhJqd(TableStyleElementType.SecondRowSubheading, 1, c[2]);
            e.t8kuVhJqd(TableStyleElementType.PageFieldLabels, 1, c[1]);
            e.t8kuVhJqd(TableStyleElementType.PageFieldValues, 1, c[0]);
            return e;
        }

        /// <summary>
        /// Third copy of the eleven-slot layout, here keyed to theme index 7. The three copies stay
        /// parallel only if a layout change is made in the theme 5, 6 and 7 builders alike.
        /// </summary>
        internal static TableStyle CreateTableStyleTheme7(WorksheetCollection a)
        {
            Style b = null;
            // Eleven slots, indexed 0 to 10, with the same slot-to-element mapping as the theme 5
            // and 6 builders.
            Style[] c = new Style[11];
            b = new Style(a);
            c[0] = b;
            b.mwjY4uMHN(5, "2ZN2yvjF", ColorType.Theme, 7, 0.0);
            b.mwjY4uMHN(0, "OERwsgqnwV2OkYxTQ7sS7hH9EgE=", ColorType.Theme, 7, 0.0);
            b = new Style(a);
            c[1] = b;
            b.mwjY4uMHN(5, "blb/Pji8nnmsZA==", ColorType.Theme, 7, 0.0);
            b.mwjY4uMHN(0, "yKCv+1QCqtiHWRmpn5KhmQ==", ColorType.Theme, 7, 0.0);
            b = new Style(a);
            c[2] = b;
            b.Font.IsBold = true;
            b.GfdTZA9gU(0, ColorType.Theme, 7, 0.0);
            b = new Style(a);
            c[3] = b;
            b.Font.IsBold = true;
            b.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
            b = new Style(a);
            c[4] = b;
            b.Font.IsBold = true;
            b.GfdTZA9gU(0, ColorType.Theme, 7, 0.0);
            b = new Style(a);
            c[5] = b;
            b.Font.IsBold = true;
            b.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
            b = new Style(a);
            c[6] = b;
            // Slot 6 combines the solid fill at 0.7999816888943144 with six mwjY4uMHN calls at
            // 0.5999938962981048, making it the most detailed slot of the method.
            b.Pattern = BackgroundType.Solid;
            b.GfdTZA9gU(1, ColorType.Theme, 7, 0.7999816888943144);
            b.GfdTZA9gU(2, ColorType.Theme, 7, 0.7999816888943144);
            b.mwjY4uMHN(3, "LPLtAc7O7UuueW8efoN+IP5zFyo=", ColorType.Theme, 7, 0.5999938962981048);
            b.mwjY4uMHN(4, "LPTsAsDL7UuvdmYOfo13PPo=", ColorType.Theme, 7, 0.5999938962981048);
            b.mwjY4uMHN(5, "LPHoAtLH7kutdXYfcoZ2", ColorType.Theme, 7, 0.5999938962981048);
            b.mwjY4uMHN(0, "LOjqBdbE6kutdnUOfoto", ColorType.Theme, 7, 0.5999938962981048);
            b.mwjY4uMHN(8, "LOnoDMbE6kutfn8YfZZodIw3", ColorType.Theme, 7, 0.5999938962981048);
            b.mwjY4uMHN(7, "LOnoDMbEz1mudXYQeZdveoM=", ColorType.Theme, 7, 0.5999938962981048);
            b = new Style(a);
            c[7] = b;
            b.Pattern = BackgroundType.Solid;
            b.GfdTZA9gU(1, ColorType.Theme, 7, 0.7999816888943144);
            b.GfdTZA9gU(2, ColorType.Theme, 7, 0.7999816888943144);
            b.mwjY4uMHN(5, "LOnYEd/R40usdnxKe4k+bH8cGUY=", ColorType.Theme, 7, 0.5999938962981048);
            b.mwjY4uMHN(0, "LO30Bdi/60utdnUKfzA=", ColorType.Theme, 7, 0.5999938962981048);
            b = new Style(a);
            c[8] = b;
            // The GrandTotalRow slot mixes three theme indexes: 1 for the first-argument-0 call, 0
            // for the fill calls, and 7 for its mwjY4uMHN calls.
            b.Font.IsBold = true;
            b.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
            b.Pattern = BackgroundType.Solid;
            b.GfdTZA9gU(1, ColorType.Theme, 0, 0.0);
            b.GfdTZA9gU(2, ColorType.Theme, 0, 0.0);
            b.mwjY4uMHN(5, "LPXyAtGr7ECxeg==", ColorType.Theme, 7, 0.0);
            b.mwjY4uMHN(0, "LPW/B9OE/FCJoDyU", ColorType.Theme, 7, 0.0);
            b = new Style(a);
            c[9] = b;
            b.Font.IsBold = true;
            b.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
            b.mwjY4uMHN(5, "LO7kBc6K7Q==", ColorType.Theme, 7, 0.0);
            b.mwjY4uMHN(0, "LO3YGMTE/03v", ColorType.Theme, 7, 0.0);
            b = new Style(a);
            // Slot 10 becomes WholeTable, so it is the style every other element is mapped
            // alongside.
            c[10] = b;
            b.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
            b.mwjY4uMHN(7, "LOnsGO3b", ColorType.Theme, 7, 0.7999816888943144);
            TableStyle e = new TableStyle(a.TableStyles, "LNnXNcu++7TDuHw6dovM");
            e.t8kuVhJqd(TableStyleElementType.WholeTable, 1, c[10]);
            e.t8kuVhJqd(TableStyleElementType.HeaderRow, 1, c[9]);
            e.t8kuVhJqd(TableStyleElementType.GrandTotalRow, 1, c[8]);
            e.t8kuVhJqd(TableStyleElementType.FirstRowStripe, 1, c[7]);
            e.t8kuVhJqd(TableStyleElementType.FirstColumnStripe, 1, c[6]);
            e.t8kuVhJqd(TableStyleElementType.FirstSubtotalRow, 1, c[5]);
            e.t8kuVhJqd(TableStyleElementType.SecondSubtotalRow, 1, c[4]);
            e.t8kuVhJqd(TableStyleElementType.FirstRowSubheading, 1, c[3]);
            e.t8kuVhJqd(TableStyleElementType.SecondRowSubheading, 1, c[2]);
            e.t8kuVhJqd(TableStyleElementType.PageFieldLabels, 1, c[1]);
            e.t8kuVhJqd(TableStyleElementType.PageFieldValues, 1, c[0]);
            // Returns the style with all eleven elements mapped.
            return e;
        }
    }
}
