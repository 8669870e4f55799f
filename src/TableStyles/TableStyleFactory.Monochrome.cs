/*
 * Builds three named table styles, each from eleven new Style objects that are configured one
 * after another and then attached to table elements. Each method fills a local array from index 0
 * upward through one reused style variable. Only once all eleven entries exist does it create a
 * TableStyle over worksheets.TableStyles, named by a resource lookup, and assign the entries to
 * elements in descending index order. The two accent methods share one layout and differ only in
 * theme index (8 versus 9) and resource keys, while the monochrome method uses theme indices 0 and
 * 1 and a different element set.
 */
using Aspose.Cells;
using Aspose.Cells.Tables;
using Microsoft.VisualBasic.CompilerServices;

namespace TableStyles
{
	[StandardModule]
	internal sealed partial class TableStyleFactory
	{
		/// <summary>
		/// Returns a table style whose accent colour and borders use theme index 8. Entries map in
		/// reverse: array[10] goes to WholeTable, array[9] to HeaderRow, and so on down to array[0]
		/// on PageFieldValues. Index k therefore lands at position 10 − k in the assignment list;
		/// for example, array[8] becomes GrandTotalRow. Each call builds new Style objects, so two
		/// calls never share style instances.
		/// </summary>
		internal static TableStyle CreateAccent5TableStyle2(WorksheetCollection worksheets)
		{
			Style style = null;
			// There are eleven slots, one per SetElementStyle call at the end, and all of them are
			// filled before any is used. Adding an element needs a larger array as well as a new
			// assignment.
			Style[] array = new Style[11];
			// The reference goes into the array before it is configured. Later calls through style
			// still change array[0], because both names refer to the same object until style is
			// reassigned.
			style = new Style(worksheets);
			array[0] = style;
			// Every border call in this file passes a numeric index, a value looked up from
			// Resources2.FeatureFlags by its own key, theme colour index 8 here, and a trailing
			// fraction. No two calls reuse a key.
			style.SetBorder(5, Resources2.FeatureFlags.GetString(730890), ColorType.Theme, 8, 0.0);
			style.SetBorder(0, Resources2.FeatureFlags.GetString(730902), ColorType.Theme, 8, 0.0);
			style = new Style(worksheets);
			array[1] = style;
			style.SetBorder(5, Resources2.FeatureFlags.GetString(730914), ColorType.Theme, 8, 0.0);
			style.SetBorder(0, Resources2.FeatureFlags.GetString(730926), ColorType.Theme, 8, 0.0);
			style = new Style(worksheets);
			array[2] = style;
			// array[2] and array[4] are the same (bold, colour slot 0 on theme 8), and so are
			// array[3] and array[5] on theme 1. Subheading and subtotal rows therefore alternate
			// colours in the same way.
			style.Font.IsBold = true;
			style.SetColor(0, ColorType.Theme, 8, 0.0);
			style = new Style(worksheets);
			array[3] = style;
			style.Font.IsBold = true;
			style.SetColor(0, ColorType.Theme, 1, 0.0);
			style = new Style(worksheets);
			array[4] = style;
			style.Font.IsBold = true;
			style.SetColor(0, ColorType.Theme, 8, 0.0);
			style = new Style(worksheets);
			array[5] = style;
			style.Font.IsBold = true;
			style.SetColor(0, ColorType.Theme, 1, 0.0);
			style = new Style(worksheets);
			array[6] = style;
			// array[6], which becomes FirstColumnStripe, gets the most border calls in this
			// method: six, at indices 3, 4, 5, 0, 8 and 7. It also gets a solid fill whose colour
			// slots 1 and 2 share theme 8 at fraction 0.7999..., while its borders use 0.5999....
			style.Pattern = BackgroundType.Solid;
			style.SetColor(1, ColorType.Theme, 8, 0.79998168889431442);
			style.SetColor(2, ColorType.Theme, 8, 0.79998168889431442);
			style.SetBorder(3, Resources2.FeatureFlags.GetString(730938), ColorType.Theme, 8, 0.59999389629810485);
			style.SetBorder(4, Resources2.FeatureFlags.GetString(730950), ColorType.Theme, 8, 0.59999389629810485);
			style.SetBorder(5, Resources2.FeatureFlags.GetString(730962), ColorType.Theme, 8, 0.59999389629810485);
			style.SetBorder(0, Resources2.FeatureFlags.GetString(730974), ColorType.Theme, 8, 0.59999389629810485);
			style.SetBorder(8, Resources2.FeatureFlags.GetString(730986), ColorType.Theme, 8, 0.59999389629810485);
			style.SetBorder(7, Resources2.FeatureFlags.GetString(730998), ColorType.Theme, 8, 0.59999389629810485);
			style = new Style(worksheets);
			array[7] = style;
			// array[7], which becomes FirstRowStripe, copies array[6]'s fill but keeps only
			// borders 5 and 0. The row and column stripes share a fill colour and differ only in
			// borders.
			style.Pattern = BackgroundType.Solid;
			style.SetColor(1, ColorType.Theme, 8, 0.79998168889431442);
			style.SetColor(2, ColorType.Theme, 8, 0.79998168889431442);
			style.SetBorder(5, Resources2.FeatureFlags.GetString(731010), ColorType.Theme, 8, 0.59999389629810485);
			style.SetBorder(0, Resources2.FeatureFlags.GetString(731022), ColorType.Theme, 8, 0.59999389629810485);
			style = new Style(worksheets);
			array[8] = style;
			style.Font.IsBold = true;
			style.SetColor(0, ColorType.Theme, 1, 0.0);
			// This is the only entry here that combines bold text, a fill on theme index 0 and
			// borders on theme index 8. That combination is what sets GrandTotalRow apart from
			// HeaderRow in array[9].
			style.Pattern = BackgroundType.Solid;
			style.SetColor(1, ColorType.Theme, 0, 0.0);
			style.SetColor(2, ColorType.Theme, 0, 0.0);
			style.SetBorder(5, Resources2.FeatureFlags.GetString(731034), ColorType.Theme, 8, 0.0);
			style.SetBorder(0, Resources2.FeatureFlags.GetString(731046), ColorType.Theme, 8, 0.0);
			style = new Style(worksheets);
			array[9] = style;
			style.Font.IsBold = true;
			style.SetColor(0, ColorType.Theme, 1, 0.0);
			style.SetBorder(5, Resources2.FeatureFlags.GetString(731058), ColorType.Theme, 8, 0.0);
			style.SetBorder(0, Resources2.FeatureFlags.GetString(731070), ColorType.Theme, 8, 0.0);
			style = new Style(worksheets);
			array[10] = style;
			style.SetColor(0, ColorType.Theme, 1, 0.0);
			// WholeTable gets a single border, index 7, at the 0.7999... fraction used for the
			// stripe fills rather than the 0.5999... used for the stripe borders.
			style.SetBorder(7, Resources2.FeatureFlags.GetString(731082), ColorType.Theme, 8, 0.79998168889431442);
			// The TableStyle is created only after every element style is finished, and its name
			// comes from a separate resource key.
			TableStyle tableStyle = new TableStyle(worksheets.TableStyles, Resources2.FeatureFlags.GetString(731094));
			// The constant 1 is passed with every element in all three methods.
			tableStyle.SetElementStyle(TableStyleElementType.WholeTable, 1, array[10]);
			tableStyle.SetElementStyle(TableStyleElementType.HeaderRow, 1, array[9]);
			tableStyle.SetElementStyle(TableStyleElementType.GrandTotalRow, 1, array[8]);
			tableStyle.SetElementStyle(TableStyleElementType.FirstRowStripe, 1, array[7]);
			tableStyle.SetElementStyle(TableStyleElementType.FirstColumnStripe, 1, array[6]);
			tableStyle.SetElementStyle(TableStyleElementType.FirstSubtotalRow, 1, array[5]);
			tableStyle.SetElementStyle(TableStyleElementType.SecondSubtotalRow, 1, array[4]);
			tableStyle.SetElementStyle(TableStyleElementType.FirstRowSubheading, 1, array[3]);
			tableStyle.SetElementStyle(TableStyleElementType.SecondRowSubheading, 1, array[2]);
			tableStyle.SetElementStyle(TableStyleElementType.PageFieldLabels, 1, array[1]);
			tableStyle.SetElementStyle(TableStyleElementType.PageFieldValues, 1, array[0]);
			return tableStyle;
		}

		/// <summary>
		/// Mirrors the Accent5 method line for line, with theme index 9 in place of 8 in every
		/// accent colour and border call. It uses a higher, non-overlapping run of resource keys.
		/// Calls on theme indices 0 and 1 are unchanged, so a change to one accent layout must be
		/// copied into the other by hand to keep them matching.
		/// </summary>
		internal static TableStyle CreateAccent6TableStyle2(WorksheetCollection worksheets)
		{
			Style style = null;
			Style[] array = new Style[11];
			style = new Style(worksheets);
			array[0] = style;
			style.SetBorder(5, Resources2.FeatureFlags.GetString(731130), ColorType.Theme, 9, 0.0);
			style.SetBorder(0, Resources2.FeatureFlags.GetString(731142), ColorType.Theme, 9, 0.0);
			style = new Style(worksheets);
			array[1] = style;
			style.SetBorder(5, Resources2.FeatureFlags.GetString(731154), ColorType.Theme, 9, 0.0);
			style.SetBorder(0, Resources2.FeatureFlags.GetString(731166), ColorType.Theme, 9, 0.0);
			style = new Style(worksheets);
			array[2] = style;
			style.Font.IsBold = true;
			style.SetColor(0, ColorType.Theme, 9, 0.0);
			style = new Style(worksheets);
			array[3] = style;
			style.Font.IsBold = true;
			style.SetColor(0, ColorType.Theme, 1, 0.0);
			style = new Style(worksheets);
			array[4] = style;
			style.Font.IsBold = true;
			style.SetColor(0, ColorType.Theme, 9, 0.0);
			style = new Style(worksheets);
			array[5] = style;
			style.Font.IsBold = true;
			style.SetColor(0, ColorType.Theme, 1, 0.0);
			style = new Style(worksheets);
			array[6] = style;
			style.Pattern = BackgroundType.Solid;
			style.SetColor(1, ColorType.Theme, 9, 0.79998168889431442);
			style.SetColor(2, ColorType.Theme, 9, 0.79998168889431442);
			style.SetBorder(3, Resources2.FeatureFlags.GetString(731178), ColorType.Theme, 9, 0.59999389629810485);
			style.SetBorder(4, Resources2.FeatureFlags.GetString(731190), ColorType.Theme, 9, 0.59999389629810485);
			style.SetBorder(5, Resources2.FeatureFlags.GetString(731202), ColorType.Theme, 9, 0.59999389629810485);
			style.SetBorder(0, Resources2.FeatureFlags.GetString(731214), ColorType.Theme, 9, 0.59999389629810485);
			style.SetBorder(8, Resources2.FeatureFlags.GetString(731226), ColorType.Theme, 9, 0.59999389629810485);
			style.SetBorder(7, Resources2.FeatureFlags.GetString(731238), ColorType.Theme, 9, 0.59999389629810485);
			style = new Style(worksheets);
			array[7] = style;
			style.Pattern = BackgroundType.Solid;
			style.SetColor(1, ColorType.Theme, 9, 0.79998168889431442);
			style.SetColor(2, ColorType.Theme, 9, 0.79998168889431442);
			style.SetBorder(5, Resources2.FeatureFlags.GetString(731250), ColorType.Theme, 9, 0.59999389629810485);
			style.SetBorder(0, Resources2.FeatureFlags.GetString(731262), ColorType.Theme, 9, 0.59999389629810485);
			style = new Style(worksheets);
			array[8] = style;
			style.Font.IsBold = true;
			style.SetColor(0, ColorType.Theme, 1, 0.0);
			style.Pattern = BackgroundType.Solid;
			style.SetColor(1, ColorType.Theme, 0, 0.0);
			style.SetColor(2, ColorType.Theme, 0, 0.0);
			style.SetBorder(5, Resources2.FeatureFlags.GetString(731274), ColorType.Theme, 9, 0.0);
			style.SetBorder(0, Resources2.FeatureFlags.GetString(731286), ColorType.Theme, 9, 0.0);
			style = new Style(worksheets);
			array[9] = style;
			style.Font.IsBold = true;
			style.SetColor(0, ColorType.Theme, 1, 0.0);
			style.SetBorder(5, Resources2.FeatureFlags.GetString(731298), ColorType.Theme, 9, 0.0);
			style.SetBorder(0, Resources2.FeatureFlags.GetString(731310), ColorType.Theme, 9, 0.0);
			style = new Style(worksheets);
			array[10] = style;
			style.SetColor(0, ColorType.Theme, 1, 0.0);
			style.SetBorder(7, Resources2.FeatureFlags.GetString(731322), ColorType.Theme, 9, 0.79998168889431442);
			// The name key differs from the Accent5 one, so the two styles get distinct names from
			// the resource table.
			TableStyle tableStyle = new TableStyle(worksheets.TableStyles, Resources2.FeatureFlags.GetString(731334));
			tableStyle.SetElementStyle(TableStyleElementType.WholeTable, 1, array[10]);
			tableStyle.SetElementStyle(TableStyleElementType.HeaderRow, 1, array[9]);
			tableStyle.SetElementStyle(TableStyleElementType.GrandTotalRow, 1, array[8]);
			tableStyle.SetElementStyle(TableStyleElementType.FirstRowStripe, 1, array[7]);
			tableStyle.SetElementStyle(TableStyleElementType.FirstColumnStripe, 1, array[6]);
			tableStyle.SetElementStyle(TableStyleElementType.FirstSubtotalRow, 1, array[5]);
			tableStyle.SetElementStyle(TableStyleElementType.SecondSubtotalRow, 1, array[4]);
			tableStyle.SetElementStyle(TableStyleElementType.FirstRowSubheading, 1, array[3]);
			tableStyle.SetElementStyle(TableStyleElementType.SecondRowSubheading, 1, array[2]);
			tableStyle.SetElementStyle(TableStyleElementType.PageFieldLabels, 1, array[1]);
			tableStyle.SetElementStyle(TableStyleElementType.PageFieldValues, 1, array[0]);
			return tableStyle;
		}

		/// <summary>
		/// Builds a style using only theme indices 0 and 1, with fractions 0.0, -0.1499...,
		/// -0.3499..., -0.4499... and 0.4999.... Its element set differs from the accent methods:
		/// it adds FirstColumn and SecondColumnSubheading and leaves out PageFieldLabels and
		/// PageFieldValues. The mapping shifts accordingly: array[7] goes to FirstColumn, array[2]
		/// to SecondColumnSubheading, and array[0] to SecondRowSubheading.
		/// </summary>
		internal static TableStyle CreateMonochromeTableStyle2(WorksheetCollection worksheets)
		{
			Style style = null;
			Style[] array = new Style[11];
			// array[0] and array[3] are the same (bold, colour slot 0 on theme 1). They style
			// SecondRowSubheading and SecondSubtotalRow.
			style = new Style(worksheets);
			array[0] = style;
			style.Font.IsBold = true;
			style.SetColor(0, ColorType.Theme, 1, 0.0);
			// array[1] becomes FirstRowSubheading. It adds a solid fill on theme 0 at -0.1499...
			// and a single border, index 0, at fraction 0.0.
			style = new Style(worksheets);
			array[1] = style;
			style.Font.IsBold = true;
			style.SetColor(0, ColorType.Theme, 1, 0.0);
			style.Pattern = BackgroundType.Solid;
			style.SetColor(1, ColorType.Theme, 0, -0.14999847407452621);
			style.SetColor(2, ColorType.Theme, 0, -0.14999847407452621);
			style.SetBorder(0, Resources2.FeatureFlags.GetString(731370), ColorType.Theme, 0, 0.0);
			style = new Style(worksheets);
			array[2] = style;
			// SecondColumnSubheading is the one entry with a lone border at index 5 and no font or
			// fill setting.
			style.SetBorder(5, Resources2.FeatureFlags.GetString(731382), ColorType.Theme, 0, -0.34998626667073579);
			style = new Style(worksheets);
			array[3] = style;
			style.Font.IsBold = true;
			style.SetColor(0, ColorType.Theme, 1, 0.0);
			// array[4], which becomes FirstSubtotalRow, shares array[1]'s fill. Its borders are
			// indices 5 and 0 at -0.3499... instead of a single index-0 border.
			style = new Style(worksheets);
			array[4] = style;
			style.Font.IsBold = true;
			style.SetColor(0, ColorType.Theme, 1, 0.0);
			style.Pattern = BackgroundType.Solid;
			style.SetColor(1, ColorType.Theme, 0, -0.14999847407452621);
			style.SetColor(2, ColorType.Theme, 0, -0.14999847407452621);
			style.SetBorder(5, Resources2.FeatureFlags.GetString(731394), ColorType.Theme, 0, -0.34998626667073579);
			style.SetBorder(0, Resources2.FeatureFlags.GetString(731406), ColorType.Theme, 0, -0.34998626667073579);
			style = new Style(worksheets);
			array[5] = style;
			// array[5] and array[6] set the same four border indices (3, 4, 5, 0) and differ only
			// in fraction. FirstColumnStripe gets -0.4499... and FirstRowStripe gets -0.3499....
			style.SetBorder(3, Resources2.FeatureFlags.GetString(731418), ColorType.Theme, 0, -0.44999542222357861);
			style.SetBorder(4, Resources2.FeatureFlags.GetString(731430), ColorType.Theme, 0, -0.44999542222357861);
			style.SetBorder(5, Resources2.FeatureFlags.GetString(731442), ColorType.Theme, 0, -0.44999542222357861);
			style.SetBorder(0, Resources2.FeatureFlags.GetString(731454), ColorType.Theme, 0, -0.44999542222357861);
			style = new Style(worksheets);
			array[6] = style;
			style.SetBorder(3, Resources2.FeatureFlags.GetString(731466), ColorType.Theme, 0, -0.34998626667073579);
			style.SetBorder(4, Resources2.FeatureFlags.GetString(731478), ColorType.Theme, 0, -0.34998626667073579);
			style.SetBorder(5, Resources2.FeatureFlags.GetString(731490), ColorType.Theme, 0, -0.34998626667073579);
			style.SetBorder(0, Resources2.FeatureFlags.GetString(731502), ColorType.Theme, 0, -0.34998626667073579);
			style = new Style(worksheets);
			array[7] = style;
			// FirstColumn gets one border, index 4, on theme 1 at 0.4999..., the same colour and
			// fraction as the header and total borders below.
			style.SetBorder(4, Resources2.FeatureFlags.GetString(731514), ColorType.Theme, 1, 0.499984740745262);
			style = new Style(worksheets);
			array[8] = style;
			style.Font.IsBold = true;
			style.SetColor(0, ColorType.Theme, 1, 0.0);
			// array[8], which becomes GrandTotalRow, is bold with four borders on theme 1.
			// array[9] repeats all of this and adds one more border.
			style.SetBorder(3, Resources2.FeatureFlags.GetString(731526), ColorType.Theme, 1, 0.499984740745262);
			style.SetBorder(4, Resources2.FeatureFlags.GetString(731542), ColorType.Theme, 1, 0.499984740745262);
			style.SetBorder(5, Resources2.FeatureFlags.GetString(731558), ColorType.Theme, 1, 0.499984740745262);
			style.SetBorder(0, Resources2.FeatureFlags.GetString(731574), ColorType.Theme, 1, 0.499984740745262);
			style = new Style(worksheets);
			array[9] = style;
			style.Font.IsBold = true;
			style.SetColor(0, ColorType.Theme, 1, 0.0);
			style.SetBorder(3, Resources2.FeatureFlags.GetString(731590), ColorType.Theme, 1, 0.499984740745262);
			style.SetBorder(4, Resources2.FeatureFlags.GetString(731606), ColorType.Theme, 1, 0.499984740745262);
			style.SetBorder(5, Resources2.FeatureFlags.GetString(731622), ColorType.Theme, 1, 0.499984740745262);
			style.SetBorder(0, Resources2.FeatureFlags.GetString(731638), ColorType.Theme, 1, 0.499984740745262);
			// This index-7 border on theme 0 at 0.0 is the only thing that makes HeaderRow differ
			// from GrandTotalRow.
			style.SetBorder(7, Resources2.FeatureFlags.GetString(731654), ColorType.Theme, 0, 0.0);
			style = new Style(worksheets);
			array[10] = style;
			style.SetColor(0, ColorType.Theme, 1, 0.0);
			// WholeTable gets one border, index 7, at -0.1499..., the same theme and fraction used
			// for the subheading and subtotal fills.
			style.SetBorder(7, Resources2.FeatureFlags.GetString(731666), ColorType.Theme, 0, -0.14999847407452621);
			// The name is looked up only once the elements are built; the key is separate from
			// both accent style names.
			TableStyle tableStyle = new TableStyle(worksheets.TableStyles, Resources2.FeatureFlags.GetString(731678));
			tableStyle.SetElementStyle(TableStyleElementType.WholeTable, 1, array[10]);
			tableStyle.SetElementStyle(TableStyleElementType.HeaderRow, 1, array[9]);
			tableStyle.SetElementStyle(TableStyleElementType.GrandTotalRow, 1, array[8]);
			// FirstColumn is assigned between GrandTotalRow and FirstRowStripe so that array
			// indices keep descending through the list.
			tableStyle.SetElementStyle(TableStyleElementType.FirstColumn, 1, array[7]);
			tableStyle.SetElementStyle(TableStyleElementType.FirstRowStripe, 1, array[6]);
			tableStyle.SetElementStyle(TableStyleElementType.FirstColumnStripe, 1, array[5]);
			tableStyle.SetElementStyle(TableStyleElementType.FirstSubtotalRow, 1, array[4]);
			tableStyle.SetElementStyle(TableStyleElementType.SecondSubtotalRow, 1, array[3]);
			tableStyle.SetElementStyle(TableStyleElementType.SecondColumnSubheading, 1, array[2]);
			tableStyle.SetElementStyle(TableStyleElementType.FirstRowSubheading, 1, array[1]);
			tableStyle.SetElementStyle(TableStyleElementType.SecondRowSubheading, 1, array[0]);
			return tableStyle;
		}
	}
}
