/*
 * Builds Aspose.Cells table styles from code, one static factory method per style, each taking the
 * workbook's WorksheetCollection and returning a newly built TableStyle. Every method follows the
 * same three steps: create Style objects against the given worksheets, fill them with theme
 * colors, bold fonts, fill patterns and borders, then name a TableStyle and attach each Style to
 * one table element. Two layouts appear: a nine-slot layout with both row and column stripes, and
 * a seven-slot layout with one row stripe and one column stripe. The methods share no state and
 * can be called in any order.
 */
namespace App.TableStyles
{
	internal partial class TableStyleFactory
	{
		/// <summary>
		/// Uses the nine-slot layout, with theme color index 8 on every border and on the header
		/// fill. Each call builds new Style objects, so two calls never share a Style instance.
		/// </summary>
		internal static Aspose.Cells.Tables.TableStyle CreateAccent5TableStyle3(Aspose.Cells.WorksheetCollection worksheets)
		{
			Aspose.Cells.Style style = null;
			// Slots are filled from 0 upward but attached in reverse further down: slot 8 is the
			// whole table, slot 7 the header row, and so on down to slot 0 for the second column
			// stripe. A slot added in the middle would shift this mapping.
			Aspose.Cells.Style[] array = new Aspose.Cells.Style[9];
			// The one local `style` is reused for every slot, and each new Style goes into the
			// array before it is set up, so the calls that follow change that array element
			// through the shared reference.
			style = new Aspose.Cells.Style(worksheets);
			array[0] = style;
            // Slots 0 and 1 get the same single border on edge code 3. They are still separate
            // instances, so a change to one does not carry over to the other.
            style.SetBorder(3, Resources2.FeatureFlags.IUuZohKNx(738994), Aspose.Cells.ColorType.Theme, 8, 0.0);
			style = new Aspose.Cells.Style(worksheets);
			array[1] = style;
            style.SetBorder(3, Resources2.FeatureFlags.IUuZohKNx(739006), Aspose.Cells.ColorType.Theme, 8, 0.0);
			style = new Aspose.Cells.Style(worksheets);
			array[2] = style;
            // Slots 2 and 3 have the same shape as slots 0 and 1, but use edge code 5 instead of
            // 3.
            style.SetBorder(5, Resources2.FeatureFlags.IUuZohKNx(739018), Aspose.Cells.ColorType.Theme, 8, 0.0);
			style = new Aspose.Cells.Style(worksheets);
			array[3] = style;
            style.SetBorder(5, Resources2.FeatureFlags.IUuZohKNx(739030), Aspose.Cells.ColorType.Theme, 8, 0.0);
			style = new Aspose.Cells.Style(worksheets);
			array[4] = style;
			// Slots 4 and 5 are identical: a bold font plus a SetColor call with slot code 0 and
			// theme index 1, and no border or fill.
			style.Font.IsBold = true;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
			style = new Aspose.Cells.Style(worksheets);
			array[5] = style;
			style.Font.IsBold = true;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
			style = new Aspose.Cells.Style(worksheets);
			array[6] = style;
			style.Font.IsBold = true;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            // Slot 6 has the same bold font and color as slots 4 and 5, plus one border on edge
            // code 5. That extra border is the only thing that sets it apart from them.
            style.SetBorder(5, Resources2.FeatureFlags.IUuZohKNx(739042), Aspose.Cells.ColorType.Theme, 8, 0.0);
			style = new Aspose.Cells.Style(worksheets);
			array[7] = style;
			style.Font.IsBold = true;
            // The header slot is the only one in this method that passes theme index 0 with slot
            // code 0, where the other bold slots pass 1.
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 0, 0.0);
			// The pattern is set to Solid, and then the same theme index 8 is passed for both
			// color slot codes 1 and 2, with no tint.
			style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetColor(1, Aspose.Cells.ColorType.Theme, 8, 0.0);
            style.SetColor(2, Aspose.Cells.ColorType.Theme, 8, 0.0);
			// Slot 8 combines the color call with slot code 0 and theme index 1 with four border
			// calls, on edge codes 3, 4, 5 and 0, all in theme index 8.
			style = new Aspose.Cells.Style(worksheets);
			array[8] = style;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style.SetBorder(3, Resources2.FeatureFlags.IUuZohKNx(739058), Aspose.Cells.ColorType.Theme, 8, 0.0);
            style.SetBorder(4, Resources2.FeatureFlags.IUuZohKNx(739070), Aspose.Cells.ColorType.Theme, 8, 0.0);
            style.SetBorder(5, Resources2.FeatureFlags.IUuZohKNx(739082), Aspose.Cells.ColorType.Theme, 8, 0.0);
            style.SetBorder(0, Resources2.FeatureFlags.IUuZohKNx(739094), Aspose.Cells.ColorType.Theme, 8, 0.0);
			// The table style gets its name from the IUuZohKNx key passed here, inside
			// worksheets.TableStyles. If worksheets is null, this line throws
			// NullReferenceException, unless the Style constructor above has already failed first.
			Aspose.Cells.Tables.TableStyle result = new Aspose.Cells.Tables.TableStyle(worksheets.TableStyles, Resources2.FeatureFlags.IUuZohKNx(739106));
            // Every SetStyleElement call passes 1 as its middle argument. Tracing the reverse
            // mapping: the k-th call, counting from 0, passes array[8 - k], so WholeTable gets
            // array[8] and the ninth call, SecondColumnStripe, gets array[0].
            result.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.WholeTable, 1, array[8]);
            result.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.HeaderRow, 1, array[7]);
            result.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.TotalRow, 1, array[6]);
            result.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.FirstColumn, 1, array[5]);
            result.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.LastColumn, 1, array[4]);
            result.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.FirstRowStripe, 1, array[3]);
            result.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.SecondRowStripe, 1, array[2]);
            // The two column-stripe elements get slots 1 and 0. Both of these use edge code 3,
            // while the row stripes use edge code 5.
            result.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.FirstColumnStripe, 1, array[1]);
            result.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.SecondColumnStripe, 1, array[0]);
			return result;
		}

		/// <summary>
		/// Same slot layout, styles and element mapping as CreateAccent5TableStyle3. The only
		/// differences are theme index 9 in place of 8 and a different set of IUuZohKNx keys.
		/// </summary>
		internal static Aspose.Cells.Tables.TableStyle CreateAccent6TableStyle2(Aspose.Cells.WorksheetCollection worksheets)
		{
			Aspose.Cells.Style style = null;
			// The nine slots follow the same reverse mapping: slot 8 for the whole table down to
			// slot 0 for the second column stripe.
			Aspose.Cells.Style[] array = new Aspose.Cells.Style[9];
			style = new Aspose.Cells.Style(worksheets);
			array[0] = style;
            style.SetBorder(3, Resources2.FeatureFlags.IUuZohKNx(739144), Aspose.Cells.ColorType.Theme, 9, 0.0);
			style = new Aspose.Cells.Style(worksheets);
			array[1] = style;
            style.SetBorder(3, Resources2.FeatureFlags.IUuZohKNx(739156), Aspose.Cells.ColorType.Theme, 9, 0.0);
			style = new Aspose.Cells.Style(worksheets);
			array[2] = style;
            style.SetBorder(5, Resources2.FeatureFlags.IUuZohKNx(739168), Aspose.Cells.ColorType.Theme, 9, 0.0);
			style = new Aspose.Cells.Style(worksheets);
			array[3] = style;
            style.SetBorder(5, Resources2.FeatureFlags.IUuZohKNx(739180), Aspose.Cells.ColorType.Theme, 9, 0.0);
			style = new Aspose.Cells.Style(worksheets);
			array[4] = style;
			style.Font.IsBold = true;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
			style = new Aspose.Cells.Style(worksheets);
			array[5] = style;
			style.Font.IsBold = true;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
			style = new Aspose.Cells.Style(worksheets);
			array[6] = style;
			style.Font.IsBold = true;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            // The total-row slot adds its edge-5 border in theme index 9. Without this line it
            // would match slots 4 and 5 exactly.
            style.SetBorder(5, Resources2.FeatureFlags.IUuZohKNx(739192), Aspose.Cells.ColorType.Theme, 9, 0.0);
			style = new Aspose.Cells.Style(worksheets);
			array[7] = style;
			style.Font.IsBold = true;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 0, 0.0);
			style.Pattern = Aspose.Cells.BackgroundType.Solid;
            // The header fill uses theme index 9 in both color slot codes, after the pattern has
            // been set to Solid just above.
            style.SetColor(1, Aspose.Cells.ColorType.Theme, 9, 0.0);
            style.SetColor(2, Aspose.Cells.ColorType.Theme, 9, 0.0);
			style = new Aspose.Cells.Style(worksheets);
			array[8] = style;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            // The whole-table slot gets four borders, on edge codes 3, 4, 5 and 0, all in theme
            // index 9.
            style.SetBorder(3, Resources2.FeatureFlags.IUuZohKNx(739208), Aspose.Cells.ColorType.Theme, 9, 0.0);
            style.SetBorder(4, Resources2.FeatureFlags.IUuZohKNx(739220), Aspose.Cells.ColorType.Theme, 9, 0.0);
            style.SetBorder(5, Resources2.FeatureFlags.IUuZohKNx(739232), Aspose.Cells.ColorType.Theme, 9, 0.0);
            style.SetBorder(0, Resources2.FeatureFlags.IUuZohKNx(739244), Aspose.Cells.ColorType.Theme, 9, 0.0);
			// As in the other methods, the name comes from a key of its own, so each method names
			// its table style separately.
			Aspose.Cells.Tables.TableStyle result = new Aspose.Cells.Tables.TableStyle(worksheets.TableStyles, Resources2.FeatureFlags.IUuZohKNx(739256));
            // WholeTable through SecondColumnStripe take array[8] down to array[0], one slot per
            // call.
            result.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.WholeTable, 1, array[8]);
            result.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.HeaderRow, 1, array[7]);
            result.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.TotalRow, 1, array[6]);
            result.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.FirstColumn, 1, array[5]);
            result.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.LastColumn, 1, array[4]);
            result.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.FirstRowStripe, 1, array[3]);
            result.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.SecondRowStripe, 1, array[2]);
            result.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.FirstColumnStripe, 1, array[1]);
            result.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.SecondColumnStripe, 1, array[0]);
			return result;
		}

		/// <summary>
		/// Uses the seven-slot layout. The row and column stripes get a solid fill with theme index
		/// 0 and a negative tint, and every border uses theme index 1. No second row stripe or
		/// second column stripe is set.
		/// </summary>
		internal static Aspose.Cells.Tables.TableStyle CreateGrayTableStyle3(Aspose.Cells.WorksheetCollection worksheets)
		{
			Aspose.Cells.Style style = null;
			// Seven slots: slot 6 is the whole table, slot 5 the header, slot 4 the total row,
			// slots 3 and 2 the first and last columns, slot 1 the first row stripe, and slot 0
			// the first column stripe.
			Aspose.Cells.Style[] array = new Aspose.Cells.Style[7];
			style = new Aspose.Cells.Style(worksheets);
			array[0] = style;
			style.Pattern = Aspose.Cells.BackgroundType.Solid;
            // Slots 0 and 1 are identical solid fills. Both color slot codes 1 and 2 get theme
            // index 0 with the same tint of -0.1499984740745262.
            style.SetColor(1, Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262);
            style.SetColor(2, Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262);
			style = new Aspose.Cells.Style(worksheets);
			array[1] = style;
			style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetColor(1, Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262);
            style.SetColor(2, Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262);
			style = new Aspose.Cells.Style(worksheets);
			array[2] = style;
			// Slots 2 and 3 carry only a bold font and the color call with slot code 0 and theme
			// index 1. Here the first and last columns are styled alike.
			style.Font.IsBold = true;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
			style = new Aspose.Cells.Style(worksheets);
			array[3] = style;
			style.Font.IsBold = true;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
			style = new Aspose.Cells.Style(worksheets);
			array[4] = style;
			style.Font.IsBold = true;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            // The total row differs from the column slots only by this border on edge code 5.
            style.SetBorder(5, Resources2.FeatureFlags.IUuZohKNx(739294), Aspose.Cells.ColorType.Theme, 1, 0.0);
			style = new Aspose.Cells.Style(worksheets);
			array[5] = style;
			style.Font.IsBold = true;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            // The header row's border uses edge code 0. In the nine-slot methods the header gets a
            // solid fill instead of a border.
            style.SetBorder(0, Resources2.FeatureFlags.IUuZohKNx(739310), Aspose.Cells.ColorType.Theme, 1, 0.0);
			style = new Aspose.Cells.Style(worksheets);
			array[6] = style;
            // The whole-table slot has no bold font. It sets the color call with slot code 0 and
            // theme index 1, then six borders.
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style.SetBorder(3, Resources2.FeatureFlags.IUuZohKNx(739326), Aspose.Cells.ColorType.Theme, 1, 0.0);
            style.SetBorder(4, Resources2.FeatureFlags.IUuZohKNx(739338), Aspose.Cells.ColorType.Theme, 1, 0.0);
            style.SetBorder(5, Resources2.FeatureFlags.IUuZohKNx(739350), Aspose.Cells.ColorType.Theme, 1, 0.0);
            style.SetBorder(0, Resources2.FeatureFlags.IUuZohKNx(739362), Aspose.Cells.ColorType.Theme, 1, 0.0);
            // In the seven-slot layout, edge codes 8 and 7 are added to the four codes used in the
            // nine-slot whole-table style, for six border calls in all.
            style.SetBorder(8, Resources2.FeatureFlags.IUuZohKNx(739374), Aspose.Cells.ColorType.Theme, 1, 0.0);
            style.SetBorder(7, Resources2.FeatureFlags.IUuZohKNx(739386), Aspose.Cells.ColorType.Theme, 1, 0.0);
			// The name key is passed along with the worksheets' TableStyles collection, as in the
			// other methods.
			Aspose.Cells.Tables.TableStyle result = new Aspose.Cells.Tables.TableStyle(worksheets.TableStyles, Resources2.FeatureFlags.IUuZohKNx(739398));
            // Reverse mapping for seven slots: the k-th call, from 0 up to 5, passes array[6 - k].
            // So WholeTable gets array[6] and FirstRowStripe gets array[1].
            result.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.WholeTable, 1, array[6]);
            result.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.HeaderRow, 1, array[5]);
            result.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.TotalRow, 1, array[4]);
            result.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.FirstColumn, 1, array[3]);
            result.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.LastColumn, 1, array[2]);
            result.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.FirstRowStripe, 1, array[1]);
            // The last call breaks the 6 - k pattern: FirstColumnStripe gets array[0], because no
            // second row stripe sits between them.
            result.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.FirstColumnStripe, 1, array[0]);
			return result;
		}

		/// <summary>
		/// Same seven-slot structure as CreateGrayTableStyle3, but the stripe fills use theme index
		/// 4 with a positive tint of 0.7999816888943144, and the borders use index 4 instead of 1.
		/// </summary>
		internal static Aspose.Cells.Tables.TableStyle CreateAccent1TableStyle2(Aspose.Cells.WorksheetCollection worksheets)
		{
			Aspose.Cells.Style style = null;
			// Seven slots, mapped to elements in reverse exactly as in the gray style.
			Aspose.Cells.Style[] array = new Aspose.Cells.Style[7];
			style = new Aspose.Cells.Style(worksheets);
			array[0] = style;
			style.Pattern = Aspose.Cells.BackgroundType.Solid;
            // Color slot codes 1 and 2 of the stripe fill both get theme index 4 at the same tint.
            // Slot 1 repeats this for the first row stripe.
            style.SetColor(1, Aspose.Cells.ColorType.Theme, 4, 0.7999816888943144);
            style.SetColor(2, Aspose.Cells.ColorType.Theme, 4, 0.7999816888943144);
			style = new Aspose.Cells.Style(worksheets);
			array[1] = style;
			style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetColor(1, Aspose.Cells.ColorType.Theme, 4, 0.7999816888943144);
            style.SetColor(2, Aspose.Cells.ColorType.Theme, 4, 0.7999816888943144);
			style = new Aspose.Cells.Style(worksheets);
			array[2] = style;
			style.Font.IsBold = true;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
			style = new Aspose.Cells.Style(worksheets);
			array[3] = style;
			style.Font.IsBold = true;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
			style = new Aspose.Cells.Style(worksheets);
			array[4] = style;
			style.Font.IsBold = true;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            // The total row is bold, with the color call using theme index 1 and a single edge-5
            // border in theme index 4.
            style.SetBorder(5, Resources2.FeatureFlags.IUuZohKNx(739436), Aspose.Cells.ColorType.Theme, 4, 0.0);
			style = new Aspose.Cells.Style(worksheets);
			array[5] = style;
			style.Font.IsBold = true;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            // The header row's single border is on edge code 0 and uses theme index 4.
            style.SetBorder(0, Resources2.FeatureFlags.IUuZohKNx(739452), Aspose.Cells.ColorType.Theme, 4, 0.0);
			style = new Aspose.Cells.Style(worksheets);
			array[6] = style;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            // The whole-table slot sets six borders in theme index 4, on edge codes 3, 4, 5, 0, 8
            // and 7, in that order.
            style.SetBorder(3, Resources2.FeatureFlags.IUuZohKNx(739468), Aspose.Cells.ColorType.Theme, 4, 0.0);
            style.SetBorder(4, Resources2.FeatureFlags.IUuZohKNx(739480), Aspose.Cells.ColorType.Theme, 4, 0.0);
            style.SetBorder(5, Resources2.FeatureFlags.IUuZohKNx(739492), Aspose.Cells.ColorType.Theme, 4, 0.0);
            style.SetBorder(0, Resources2.FeatureFlags.IUuZohKNx(739504), Aspose.Cells.ColorType.Theme, 4, 0.0);
            style.SetBorder(8, Resources2.FeatureFlags.IUuZohKNx(739516), Aspose.Cells.ColorType.Theme, 4, 0.0);
            style.SetBorder(7, Resources2.FeatureFlags.IUuZohKNx(739528), Aspose.Cells.ColorType.Theme, 4, 0.0);
			// A separate key names this table style.
			Aspose.Cells.Tables.TableStyle result = new Aspose.Cells.Tables.TableStyle(worksheets.TableStyles, Resources2.FeatureFlags.IUuZohKNx(739540));
            // Calls 0 through 5 pass array[6] down to array[1]. The final FirstColumnStripe call
            // reuses the pattern's end with array[0].
            result.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.WholeTable, 1, array[6]);
            result.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.HeaderRow, 1, array[5]);
            result.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.TotalRow, 1, array[4]);
            result.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.FirstColumn, 1, array[3]);
            result.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.LastColumn, 1, array[2]);
            result.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.FirstRowStripe, 1, array[1]);
            result.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.FirstColumnStripe, 1, array[0]);
			return result;
		}

		/// <summary>
		/// Identical in shape to CreateAccent1TableStyle2, with theme index 5 in place of 4 and its
		/// own IUuZohKNx keys.
		/// </summary>
		internal static Aspose.Cells.Tables.TableStyle CreateAccent2TableStyle2(Aspose.Cells.WorksheetCollection worksheets)
		{
			Aspose.Cells.Style style = null;
			Aspose.Cells.Style[] array = new Aspose.Cells.Style[7];
			style = new Aspose.Cells.Style(worksheets);
			array[0] = style;
			style.Pattern = Aspose.Cells.BackgroundType.Solid;
            // Both stripe slots fill solid with theme index 5 at tint 0.7999816888943144.
            style.SetColor(1, Aspose.Cells.ColorType.Theme, 5, 0.7999816888943144);
            style.SetColor(2, Aspose.Cells.ColorType.Theme, 5, 0.7999816888943144);
			style = new Aspose.Cells.Style(worksheets);
			array[1] = style;
			style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetColor(1, Aspose.Cells.ColorType.Theme, 5, 0.7999816888943144);
            style.SetColor(2, Aspose.Cells.ColorType.Theme, 5, 0.7999816888943144);
			style = new Aspose.Cells.Style(worksheets);
			array[2] = style;
			style.Font.IsBold = true;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
			style = new Aspose.Cells.Style(worksheets);
			array[3] = style;
			style.Font.IsBold = true;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
			style = new Aspose.Cells.Style(worksheets);
			array[4] = style;
			style.Font.IsBold = true;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style.SetBorder(5, Resources2.FeatureFlags.IUuZohKNx(739578), Aspose.Cells.ColorType.Theme, 5, 0.0);
			style = new Aspose.Cells.Style(worksheets);
			array[5] = style;
			style.Font.IsBold = true;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            // The header border on edge code 0 uses theme index 5.
            style.SetBorder(0, Resources2.FeatureFlags.IUuZohKNx(739594), Aspose.Cells.ColorType.Theme, 5, 0.0);
			style = new Aspose.Cells.Style(worksheets);
			array[6] = style;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style.SetBorder(3, Resources2.FeatureFlags.IUuZohKNx(739610), Aspose.Cells.ColorType.Theme, 5, 0.0);
            style.SetBorder(4, Resources2.FeatureFlags.IUuZohKNx(739622), Aspose.Cells.ColorType.Theme, 5, 0.0);
            style.SetBorder(5, Resources2.FeatureFlags.IUuZohKNx(739634), Aspose.Cells.ColorType.Theme, 5, 0.0);
            style.SetBorder(0, Resources2.FeatureFlags.IUuZohKNx(739646), Aspose.Cells.ColorType.Theme, 5, 0.0);
            style.SetBorder(8, Resources2.FeatureFlags.IUuZohKNx(739658), Aspose.Cells.ColorType.Theme, 5, 0.0);
            // The last of the six whole-table borders, edge code 7, closes the same sequence as
            // the other seven-slot methods.
            style.SetBorder(7, Resources2.FeatureFlags.IUuZohKNx(739670), Aspose.Cells.ColorType.Theme, 5, 0.0);
			Aspose.Cells.Tables.TableStyle result = new Aspose.Cells.Tables.TableStyle(worksheets.TableStyles, Resources2.FeatureFlags.IUuZohKNx(739682));
            // The element mapping matches the other seven-slot methods: whole table from slot 6,
            // first column stripe from slot 0.
            result.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.WholeTable, 1, array[6]);
            result.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.HeaderRow, 1, array[5]);
            result.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.TotalRow, 1, array[4]);
            result.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.FirstColumn, 1, array[3]);
            result.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.LastColumn, 1, array[2]);
            result.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.FirstRowStripe, 1, array[1]);
            result.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.FirstColumnStripe, 1, array[0]);
			return result;
		}

		/// <summary>
		/// Identical in shape to CreateAccent1TableStyle2, with theme index 6 in place of 4 and its
		/// own keys.
		/// </summary>
		internal static Aspose.Cells.Tables.TableStyle CreateAccent3TableStyle2(Aspose.Cells.WorksheetCollection worksheets)
		{
			Aspose.Cells.Style style = null;
			Aspose.Cells.Style[] array = new Aspose.Cells.Style[7];
			style = new Aspose.Cells.Style(worksheets);
			array[0] = style;
			style.Pattern = Aspose.Cells.BackgroundType.Solid;
            // Stripe slots 0 and 1 fill solid with theme index 6 at the same positive tint.
            style.SetColor(1, Aspose.Cells.ColorType.Theme, 6, 0.7999816888943144);
            style.SetColor(2, Aspose.Cells.ColorType.Theme, 6, 0.7999816888943144);
			style = new Aspose.Cells.Style(worksheets);
			array[1] = style;
			style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.SetColor(1, Aspose.Cells.ColorType.Theme, 6, 0.7999816888943144);
            style.SetColor(2, Aspose.Cells.ColorType.Theme, 6, 0.7999816888943144);
			style = new Aspose.Cells.Style(worksheets);
			array[2] = style;
			style.Font.IsBold = true;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
			style = new Aspose.Cells.Style(worksheets);
			array[3] = style;
			style.Font.IsBold = true;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
			style = new Aspose.Cells.Style(worksheets);
			array[4] = style;
			style.Font.IsBold = true;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            style.SetBorder(5, Resources2.FeatureFlags.IUuZohKNx(739720), Aspose.Cells.ColorType.Theme, 6, 0.0);
			style = new Aspose.Cells.Style(worksheets);
			array[5] = style;
			style.Font.IsBold = true;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            // The header row gets one edge-0 border in theme index 6, on top of the bold font.
            style.SetBorder(0, Resources2.FeatureFlags.IUuZohKNx(739736), Aspose.Cells.ColorType.Theme, 6, 0.0);
			style = new Aspose.Cells.Style(worksheets);
			array[6] = style;
            style.SetColor(0, Aspose.Cells.ColorType.Theme, 1, 0.0);
            // The whole-table borders start here: six calls in theme index 6, on edge codes 3, 4,
            // 5, 0, 8 and 7.
            style.SetBorder(3, Resources2.FeatureFlags.IUuZohKNx(739752), Aspose.Cells.ColorType.Theme, 6, 0.0);
            style.SetBorder(4, Resources2.FeatureFlags.IUuZohKNx(739764), Aspose.Cells.ColorType.Theme, 6, 0.0);
            style.SetBorder(5, Resources2.FeatureFlags.IUuZohKNx(739776), Aspose.Cells.ColorType.Theme, 6, 0.0);
            style.SetBorder(0, Resources2.FeatureFlags.IUuZohKNx(739788), Aspose.Cells.ColorType.Theme, 6, 0.0);
            style.SetBorder(8, Resources2.FeatureFlags.IUuZohKNx(739800), Aspose.Cells.ColorType.Theme, 6, 0.0);
            style.SetBorder(7, Resources2.FeatureFlags.IUuZohKNx(739812), Aspose.Cells.ColorType.Theme, 6, 0.0);
			// The table style is named from its own key in worksheets.TableStyles, before any
			// element is attached.
			Aspose.Cells.Tables.TableStyle result = new Aspose.Cells.Tables.TableStyle(worksheets.TableStyles, Resources2.FeatureFlags.IUuZohKNx(739824));
            result.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.WholeTable, 1, array[6]);
            result.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.HeaderRow, 1, array[5]);
            result.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.TotalRow, 1, array[4]);
            result.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.FirstColumn, 1, array[3]);
            result.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.LastColumn, 1, array[2]);
            result.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.FirstRowStripe, 1, array[1]);
            // As in the other seven-slot methods, slot 0 is attached last, as FirstColumnStripe,
            // and the finished style is returned.
            result.SetStyleElement(Aspose.Cells.Tables.TableStyleElementType.FirstColumnStripe, 1, array[0]);
			return result;
		}
	}
}
