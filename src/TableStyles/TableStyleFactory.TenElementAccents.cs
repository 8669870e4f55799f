/*
 * Builds five TableStyle objects that share one layout. They differ only in the theme index passed
 * to most SetBorders calls (4, 5, 6, 7 and 8, in method order) and in the IUuZohKNx keys they look
 * up. Each method fills a ten-slot Style array whose Style objects are all made from the same
 * WorksheetCollection, and configures each slot through SetBorders, giving two slots a solid
 * Pattern as well. It then creates a TableStyle on worksheets.TableStyles and passes the slots to
 * SetStyleElement in reverse index order. The methods share no state, so they can be called in any
 * order, and each call makes new Style and TableStyle objects.
 */
using Aspose.Cells;
using Aspose.Cells.Tables;
namespace TableStyles
{
	internal partial class TableStyleFactory
	{
		/// <summary>
		/// Returns a TableStyle whose ten elements take their settings from slots 9 down to 0 of a
		/// local array, using theme index 4 everywhere except the two calls on slot 5 that pass
		/// index 1. The slots map this way: array[9] to WholeTable, array[8] to HeaderRow, array[7]
		/// to GrandTotalRow, and so on down to array[0] to PageFieldLabels.
		/// </summary>
		internal static TableStyle BuildAccent1TableStyle2(WorksheetCollection worksheets)
		{
			Style style = null;
			Style[] array = new Style[10];
			style = new Style(worksheets);
			// One variable is reused for every new Style. Style is a reference type, so storing it
			// in the array before configuring it still leaves the slot pointing at the object that
			// the following calls change.
			array[0] = style;
			// Slots 0 to 3 get only this base call (first argument 0, tint -0.249977111117893).
			// PageFieldLabels, SecondSubtotalRow, FirstSubtotalRow and FirstSubtotalColumn are
			// therefore configured alike.
			style.SetBorders(0, ColorType.Theme, 4, -0.249977111117893);
			style = new Style(worksheets);
			array[1] = style;
			style.SetBorders(0, ColorType.Theme, 4, -0.249977111117893);
			style = new Style(worksheets);
			array[2] = style;
			style.SetBorders(0, ColorType.Theme, 4, -0.249977111117893);
			style = new Style(worksheets);
			array[3] = style;
			style.SetBorders(0, ColorType.Theme, 4, -0.249977111117893);
			style = new Style(worksheets);
			array[4] = style;
			// Slots 4 and 5 are the only ones given a solid Pattern; they feed FirstColumnStripe
			// and FirstRowStripe. Unlike every other slot, they skip the base call and are
			// configured with first arguments 1 and 2 and tint 0.7999816888943144.
			style.Pattern = BackgroundType.Solid;
			style.SetBorders(1, ColorType.Theme, 4, 0.7999816888943144);
			style.SetBorders(2, ColorType.Theme, 4, 0.7999816888943144);
			style = new Style(worksheets);
			array[5] = style;
			style.Pattern = BackgroundType.Solid;
			style.SetBorders(1, ColorType.Theme, 4, 0.7999816888943144);
			style.SetBorders(2, ColorType.Theme, 4, 0.7999816888943144);
			// These two 5-argument calls use theme index 1 and tint 0.499984740745262 instead of
			// the method's own index, and they are the only difference between slot 5
			// (FirstRowStripe) and slot 4 (FirstColumnStripe). Within the method, each IUuZohKNx
			// key is 12 above the one before: 729294, 729306, and so on up to 729402 for the style
			// name, ten keys in all.
			style.SetBorders(5, Resources2.FeatureFlags.IUuZohKNx(729294), ColorType.Theme, 1, 0.499984740745262);
			style.SetBorders(0, Resources2.FeatureFlags.IUuZohKNx(729306), ColorType.Theme, 1, 0.499984740745262);
			style = new Style(worksheets);
			array[6] = style;
			// Slot 6 feeds FirstColumn and receives only the base call.
			style.SetBorders(0, ColorType.Theme, 4, -0.249977111117893);
			style = new Style(worksheets);
			array[7] = style;
			style.SetBorders(0, ColorType.Theme, 4, -0.249977111117893);
			// Slot 7 feeds GrandTotalRow and adds one 5-argument call, with first argument 5 and
			// tint 0.0, after the base call.
			style.SetBorders(5, Resources2.FeatureFlags.IUuZohKNx(729318), ColorType.Theme, 4, 0.0);
			style = new Style(worksheets);
			array[8] = style;
			style.SetBorders(0, ColorType.Theme, 4, -0.249977111117893);
			// Slot 8 feeds HeaderRow and gets two calls with first argument 0 through different
			// overloads: first the 4-argument one with tint -0.249977111117893, then the
			// 5-argument one with tint 0.0.
			style.SetBorders(0, Resources2.FeatureFlags.IUuZohKNx(729330), ColorType.Theme, 4, 0.0);
			style = new Style(worksheets);
			array[9] = style;
			style.SetBorders(0, ColorType.Theme, 4, -0.249977111117893);
			// Slot 9 feeds WholeTable and carries the most settings. After the base call come five
			// 5-argument calls with first arguments 3, 4, 5, 0 and 8, each with tint 0.0.
			style.SetBorders(3, Resources2.FeatureFlags.IUuZohKNx(729342), ColorType.Theme, 4, 0.0);
			style.SetBorders(4, Resources2.FeatureFlags.IUuZohKNx(729354), ColorType.Theme, 4, 0.0);
			style.SetBorders(5, Resources2.FeatureFlags.IUuZohKNx(729366), ColorType.Theme, 4, 0.0);
			style.SetBorders(0, Resources2.FeatureFlags.IUuZohKNx(729378), ColorType.Theme, 4, 0.0);
			style.SetBorders(8, Resources2.FeatureFlags.IUuZohKNx(729390), ColorType.Theme, 4, 0.0);
			// The TableStyle is created on worksheets.TableStyles and named by the string from key
			// 729402. Nothing in the method checks worksheets for null.
			TableStyle result = new TableStyle(worksheets.TableStyles, Resources2.FeatureFlags.IUuZohKNx(729402));
			// Each element is set with second argument 1, and each slot is used exactly once.
			result.SetStyleElement(TableStyleElementType.WholeTable, 1, array[9]);
			result.SetStyleElement(TableStyleElementType.HeaderRow, 1, array[8]);
			result.SetStyleElement(TableStyleElementType.GrandTotalRow, 1, array[7]);
			result.SetStyleElement(TableStyleElementType.FirstColumn, 1, array[6]);
			result.SetStyleElement(TableStyleElementType.FirstRowStripe, 1, array[5]);
			result.SetStyleElement(TableStyleElementType.FirstColumnStripe, 1, array[4]);
			result.SetStyleElement(TableStyleElementType.FirstSubtotalColumn, 1, array[3]);
			result.SetStyleElement(TableStyleElementType.FirstSubtotalRow, 1, array[2]);
			result.SetStyleElement(TableStyleElementType.SecondSubtotalRow, 1, array[1]);
			result.SetStyleElement(TableStyleElementType.PageFieldLabels, 1, array[0]);
			return result;
		}
		/// <summary>
		/// Same layout as BuildAccent1TableStyle2 with theme index 5 in place of 4, using keys
		/// 729440 to 729548, again 12 apart. The slot-to-element mapping, the Pattern on slots 4
		/// and 5, and the index 1 calls on slot 5 are unchanged.
		/// </summary>
		internal static TableStyle BuildAccent2TableStyle(WorksheetCollection worksheets)
		{
			Style style = null;
			Style[] array = new Style[10];
			style = new Style(worksheets);
			array[0] = style;
			style.SetBorders(0, ColorType.Theme, 5, -0.249977111117893);
			style = new Style(worksheets);
			array[1] = style;
			style.SetBorders(0, ColorType.Theme, 5, -0.249977111117893);
			style = new Style(worksheets);
			array[2] = style;
			style.SetBorders(0, ColorType.Theme, 5, -0.249977111117893);
			style = new Style(worksheets);
			array[3] = style;
			style.SetBorders(0, ColorType.Theme, 5, -0.249977111117893);
			style = new Style(worksheets);
			array[4] = style;
			// Only slots 4 and 5 receive a solid Pattern here too, with tint 0.7999816888943144 on
			// theme index 5.
			style.Pattern = BackgroundType.Solid;
			style.SetBorders(1, ColorType.Theme, 5, 0.7999816888943144);
			style.SetBorders(2, ColorType.Theme, 5, 0.7999816888943144);
			style = new Style(worksheets);
			array[5] = style;
			style.Pattern = BackgroundType.Solid;
			style.SetBorders(1, ColorType.Theme, 5, 0.7999816888943144);
			style.SetBorders(2, ColorType.Theme, 5, 0.7999816888943144);
			// Theme index 1 and tint 0.499984740745262 stay fixed across all five methods and do
			// not follow this method's index.
			style.SetBorders(5, Resources2.FeatureFlags.IUuZohKNx(729440), ColorType.Theme, 1, 0.499984740745262);
			style.SetBorders(0, Resources2.FeatureFlags.IUuZohKNx(729452), ColorType.Theme, 1, 0.499984740745262);
			style = new Style(worksheets);
			array[6] = style;
			style.SetBorders(0, ColorType.Theme, 5, -0.249977111117893);
			style = new Style(worksheets);
			array[7] = style;
			style.SetBorders(0, ColorType.Theme, 5, -0.249977111117893);
			style.SetBorders(5, Resources2.FeatureFlags.IUuZohKNx(729464), ColorType.Theme, 5, 0.0);
			style = new Style(worksheets);
			array[8] = style;
			style.SetBorders(0, ColorType.Theme, 5, -0.249977111117893);
			style.SetBorders(0, Resources2.FeatureFlags.IUuZohKNx(729476), ColorType.Theme, 5, 0.0);
			style = new Style(worksheets);
			array[9] = style;
			style.SetBorders(0, ColorType.Theme, 5, -0.249977111117893);
			// WholeTable's five extra calls keep the same first arguments (3, 4, 5, 0, 8) as in
			// every other method, at tint 0.0.
			style.SetBorders(3, Resources2.FeatureFlags.IUuZohKNx(729488), ColorType.Theme, 5, 0.0);
			style.SetBorders(4, Resources2.FeatureFlags.IUuZohKNx(729500), ColorType.Theme, 5, 0.0);
			style.SetBorders(5, Resources2.FeatureFlags.IUuZohKNx(729512), ColorType.Theme, 5, 0.0);
			style.SetBorders(0, Resources2.FeatureFlags.IUuZohKNx(729524), ColorType.Theme, 5, 0.0);
			style.SetBorders(8, Resources2.FeatureFlags.IUuZohKNx(729536), ColorType.Theme, 5, 0.0);
			// The name key 729548 is the tenth key of this method, 9 × 12 above the first key,
			// 729440.
			TableStyle result = new TableStyle(worksheets.TableStyles, Resources2.FeatureFlags.IUuZohKNx(729548));
			// Slots are handed over from 9 down to 0, matching the order in every sibling method.
			result.SetStyleElement(TableStyleElementType.WholeTable, 1, array[9]);
			result.SetStyleElement(TableStyleElementType.HeaderRow, 1, array[8]);
			result.SetStyleElement(TableStyleElementType.GrandTotalRow, 1, array[7]);
			result.SetStyleElement(TableStyleElementType.FirstColumn, 1, array[6]);
			result.SetStyleElement(TableStyleElementType.FirstRowStripe, 1, array[5]);
			result.SetStyleElement(TableStyleElementType.FirstColumnStripe, 1, array[4]);
			result.SetStyleElement(TableStyleElementType.FirstSubtotalColumn, 1, array[3]);
			result.SetStyleElement(TableStyleElementType.FirstSubtotalRow, 1, array[2]);
			result.SetStyleElement(TableStyleElementType.SecondSubtotalRow, 1, array[1]);
			result.SetStyleElement(TableStyleElementType.PageFieldLabels, 1, array[0]);
			return result;
		}
		/// <summary>
		/// Same layout with theme index 6, using keys 729586 to 729694. A change to one method's
		/// layout has to be repeated in the other four to keep them matching.
		/// </summary>
		internal static TableStyle BuildAccent3TableStyle3(WorksheetCollection worksheets)
		{
			Style style = null;
			Style[] array = new Style[10];
			style = new Style(worksheets);
			array[0] = style;
			style.SetBorders(0, ColorType.Theme, 6, -0.249977111117893);
			style = new Style(worksheets);
			array[1] = style;
			style.SetBorders(0, ColorType.Theme, 6, -0.249977111117893);
			style = new Style(worksheets);
			array[2] = style;
			style.SetBorders(0, ColorType.Theme, 6, -0.249977111117893);
			style = new Style(worksheets);
			array[3] = style;
			style.SetBorders(0, ColorType.Theme, 6, -0.249977111117893);
			style = new Style(worksheets);
			array[4] = style;
			// FirstColumnStripe slot: solid Pattern plus the two lighter-tint calls on index 6.
			style.Pattern = BackgroundType.Solid;
			style.SetBorders(1, ColorType.Theme, 6, 0.7999816888943144);
			style.SetBorders(2, ColorType.Theme, 6, 0.7999816888943144);
			style = new Style(worksheets);
			array[5] = style;
			style.Pattern = BackgroundType.Solid;
			style.SetBorders(1, ColorType.Theme, 6, 0.7999816888943144);
			style.SetBorders(2, ColorType.Theme, 6, 0.7999816888943144);
			// FirstRowStripe slot: the same two calls as slot 4, followed by the index 1 calls.
			style.SetBorders(5, Resources2.FeatureFlags.IUuZohKNx(729586), ColorType.Theme, 1, 0.499984740745262);
			style.SetBorders(0, Resources2.FeatureFlags.IUuZohKNx(729598), ColorType.Theme, 1, 0.499984740745262);
			style = new Style(worksheets);
			array[6] = style;
			style.SetBorders(0, ColorType.Theme, 6, -0.249977111117893);
			style = new Style(worksheets);
			array[7] = style;
			style.SetBorders(0, ColorType.Theme, 6, -0.249977111117893);
			// GrandTotalRow slot: base call plus one 5-argument call with first argument 5 on
			// index 6.
			style.SetBorders(5, Resources2.FeatureFlags.IUuZohKNx(729610), ColorType.Theme, 6, 0.0);
			style = new Style(worksheets);
			array[8] = style;
			style.SetBorders(0, ColorType.Theme, 6, -0.249977111117893);
			style.SetBorders(0, Resources2.FeatureFlags.IUuZohKNx(729622), ColorType.Theme, 6, 0.0);
			style = new Style(worksheets);
			array[9] = style;
			style.SetBorders(0, ColorType.Theme, 6, -0.249977111117893);
			style.SetBorders(3, Resources2.FeatureFlags.IUuZohKNx(729634), ColorType.Theme, 6, 0.0);
			style.SetBorders(4, Resources2.FeatureFlags.IUuZohKNx(729646), ColorType.Theme, 6, 0.0);
			style.SetBorders(5, Resources2.FeatureFlags.IUuZohKNx(729658), ColorType.Theme, 6, 0.0);
			style.SetBorders(0, Resources2.FeatureFlags.IUuZohKNx(729670), ColorType.Theme, 6, 0.0);
			style.SetBorders(8, Resources2.FeatureFlags.IUuZohKNx(729682), ColorType.Theme, 6, 0.0);
			// Named from key 729694. The first key of the next method, 729732, lies 38 above it,
			// the same gap as between every pair of neighbouring methods.
			TableStyle result = new TableStyle(worksheets.TableStyles, Resources2.FeatureFlags.IUuZohKNx(729694));
			result.SetStyleElement(TableStyleElementType.WholeTable, 1, array[9]);
			result.SetStyleElement(TableStyleElementType.HeaderRow, 1, array[8]);
			result.SetStyleElement(TableStyleElementType.GrandTotalRow, 1, array[7]);
			result.SetStyleElement(TableStyleElementType.FirstColumn, 1, array[6]);
			result.SetStyleElement(TableStyleElementType.FirstRowStripe, 1, array[5]);
			result.SetStyleElement(TableStyleElementType.FirstColumnStripe, 1, array[4]);
			result.SetStyleElement(TableStyleElementType.FirstSubtotalColumn, 1, array[3]);
			result.SetStyleElement(TableStyleElementType.FirstSubtotalRow, 1, array[2]);
			result.SetStyleElement(TableStyleElementType.SecondSubtotalRow, 1, array[1]);
			result.SetStyleElement(TableStyleElementType.PageFieldLabels, 1, array[0]);
			return result;
		}
		/// <summary>
		/// Same layout with theme index 7, using keys 729732 to 729840.
		/// </summary>
		internal static TableStyle BuildAccent4TableStyle(WorksheetCollection worksheets)
		{
			Style style = null;
			Style[] array = new Style[10];
			style = new Style(worksheets);
			array[0] = style;
			style.SetBorders(0, ColorType.Theme, 7, -0.249977111117893);
			style = new Style(worksheets);
			array[1] = style;
			style.SetBorders(0, ColorType.Theme, 7, -0.249977111117893);
			style = new Style(worksheets);
			array[2] = style;
			style.SetBorders(0, ColorType.Theme, 7, -0.249977111117893);
			style = new Style(worksheets);
			array[3] = style;
			style.SetBorders(0, ColorType.Theme, 7, -0.249977111117893);
			style = new Style(worksheets);
			array[4] = style;
			// Slots 4 and 5 again carry the only solid Pattern settings, on index 7.
			style.Pattern = BackgroundType.Solid;
			style.SetBorders(1, ColorType.Theme, 7, 0.7999816888943144);
			style.SetBorders(2, ColorType.Theme, 7, 0.7999816888943144);
			style = new Style(worksheets);
			array[5] = style;
			style.Pattern = BackgroundType.Solid;
			style.SetBorders(1, ColorType.Theme, 7, 0.7999816888943144);
			style.SetBorders(2, ColorType.Theme, 7, 0.7999816888943144);
			style.SetBorders(5, Resources2.FeatureFlags.IUuZohKNx(729732), ColorType.Theme, 1, 0.499984740745262);
			style.SetBorders(0, Resources2.FeatureFlags.IUuZohKNx(729744), ColorType.Theme, 1, 0.499984740745262);
			style = new Style(worksheets);
			array[6] = style;
			style.SetBorders(0, ColorType.Theme, 7, -0.249977111117893);
			style = new Style(worksheets);
			array[7] = style;
			style.SetBorders(0, ColorType.Theme, 7, -0.249977111117893);
			style.SetBorders(5, Resources2.FeatureFlags.IUuZohKNx(729756), ColorType.Theme, 7, 0.0);
			style = new Style(worksheets);
			array[8] = style;
			style.SetBorders(0, ColorType.Theme, 7, -0.249977111117893);
			// HeaderRow slot: the 4-argument and 5-argument calls with first argument 0 run in
			// this order, as in the other methods.
			style.SetBorders(0, Resources2.FeatureFlags.IUuZohKNx(729768), ColorType.Theme, 7, 0.0);
			style = new Style(worksheets);
			array[9] = style;
			style.SetBorders(0, ColorType.Theme, 7, -0.249977111117893);
			style.SetBorders(3, Resources2.FeatureFlags.IUuZohKNx(729780), ColorType.Theme, 7, 0.0);
			style.SetBorders(4, Resources2.FeatureFlags.IUuZohKNx(729792), ColorType.Theme, 7, 0.0);
			style.SetBorders(5, Resources2.FeatureFlags.IUuZohKNx(729804), ColorType.Theme, 7, 0.0);
			style.SetBorders(0, Resources2.FeatureFlags.IUuZohKNx(729816), ColorType.Theme, 7, 0.0);
			style.SetBorders(8, Resources2.FeatureFlags.IUuZohKNx(729828), ColorType.Theme, 7, 0.0);
			// Named from key 729840, the last of this method's ten keys.
			TableStyle result = new TableStyle(worksheets.TableStyles, Resources2.FeatureFlags.IUuZohKNx(729840));
			result.SetStyleElement(TableStyleElementType.WholeTable, 1, array[9]);
			result.SetStyleElement(TableStyleElementType.HeaderRow, 1, array[8]);
			result.SetStyleElement(TableStyleElementType.GrandTotalRow, 1, array[7]);
			result.SetStyleElement(TableStyleElementType.FirstColumn, 1, array[6]);
			result.SetStyleElement(TableStyleElementType.FirstRowStripe, 1, array[5]);
			result.SetStyleElement(TableStyleElementType.FirstColumnStripe, 1, array[4]);
			result.SetStyleElement(TableStyleElementType.FirstSubtotalColumn, 1, array[3]);
			result.SetStyleElement(TableStyleElementType.FirstSubtotalRow, 1, array[2]);
			result.SetStyleElement(TableStyleElementType.SecondSubtotalRow, 1, array[1]);
			result.SetStyleElement(TableStyleElementType.PageFieldLabels, 1, array[0]);
			return result;
		}
		/// <summary>
		/// Same layout with theme index 8, using keys 729878 to 729986. This is the last method in
		/// the sequence, with indexes 4 to 8 running across the five methods.
		/// </summary>
		internal static TableStyle BuildAccent5TableStyle(WorksheetCollection worksheets)
		{
			Style style = null;
			Style[] array = new Style[10];
			style = new Style(worksheets);
			array[0] = style;
			style.SetBorders(0, ColorType.Theme, 8, -0.249977111117893);
			style = new Style(worksheets);
			array[1] = style;
			style.SetBorders(0, ColorType.Theme, 8, -0.249977111117893);
			style = new Style(worksheets);
			array[2] = style;
			style.SetBorders(0, ColorType.Theme, 8, -0.249977111117893);
			style = new Style(worksheets);
			array[3] = style;
			style.SetBorders(0, ColorType.Theme, 8, -0.249977111117893);
			style = new Style(worksheets);
			array[4] = style;
			// Solid Pattern for the two stripe slots, on index 8.
			style.Pattern = BackgroundType.Solid;
			style.SetBorders(1, ColorType.Theme, 8, 0.7999816888943144);
			style.SetBorders(2, ColorType.Theme, 8, 0.7999816888943144);
			style = new Style(worksheets);
			array[5] = style;
			style.Pattern = BackgroundType.Solid;
			style.SetBorders(1, ColorType.Theme, 8, 0.7999816888943144);
			style.SetBorders(2, ColorType.Theme, 8, 0.7999816888943144);
			style.SetBorders(5, Resources2.FeatureFlags.IUuZohKNx(729878), ColorType.Theme, 1, 0.499984740745262);
			style.SetBorders(0, Resources2.FeatureFlags.IUuZohKNx(729890), ColorType.Theme, 1, 0.499984740745262);
			style = new Style(worksheets);
			array[6] = style;
			style.SetBorders(0, ColorType.Theme, 8, -0.249977111117893);
			style = new Style(worksheets);
			array[7] = style;
			style.SetBorders(0, ColorType.Theme, 8, -0.249977111117893);
			style.SetBorders(5, Resources2.FeatureFlags.IUuZohKNx(729902), ColorType.Theme, 8, 0.0);
			style = new Style(worksheets);
			array[8] = style;
			style.SetBorders(0, ColorType.Theme, 8, -0.249977111117893);
			style.SetBorders(0, Resources2.FeatureFlags.IUuZohKNx(729914), ColorType.Theme, 8, 0.0);
			style = new Style(worksheets);
			array[9] = style;
			// WholeTable slot: base call followed by the five 5-argument calls at tint 0.0.
			style.SetBorders(0, ColorType.Theme, 8, -0.249977111117893);
			style.SetBorders(3, Resources2.FeatureFlags.IUuZohKNx(729926), ColorType.Theme, 8, 0.0);
			style.SetBorders(4, Resources2.FeatureFlags.IUuZohKNx(729938), ColorType.Theme, 8, 0.0);
			style.SetBorders(5, Resources2.FeatureFlags.IUuZohKNx(729950), ColorType.Theme, 8, 0.0);
			style.SetBorders(0, Resources2.FeatureFlags.IUuZohKNx(729962), ColorType.Theme, 8, 0.0);
			style.SetBorders(8, Resources2.FeatureFlags.IUuZohKNx(729974), ColorType.Theme, 8, 0.0);
			// Named from key 729986, which is 729878 + 9 × 12.
			TableStyle result = new TableStyle(worksheets.TableStyles, Resources2.FeatureFlags.IUuZohKNx(729986));
			// Elements are filled from array[9] down to array[0], each once with second argument
			// 1, before result is returned.
			result.SetStyleElement(TableStyleElementType.WholeTable, 1, array[9]);
			result.SetStyleElement(TableStyleElementType.HeaderRow, 1, array[8]);
			result.SetStyleElement(TableStyleElementType.GrandTotalRow, 1, array[7]);
			result.SetStyleElement(TableStyleElementType.FirstColumn, 1, array[6]);
			result.SetStyleElement(TableStyleElementType.FirstRowStripe, 1, array[5]);
			result.SetStyleElement(TableStyleElementType.FirstColumnStripe, 1, array[4]);
			result.SetStyleElement(TableStyleElementType.FirstSubtotalColumn, 1, array[3]);
			result.SetStyleElement(TableStyleElementType.FirstSubtotalRow, 1, array[2]);
			result.SetStyleElement(TableStyleElementType.SecondSubtotalRow, 1, array[1]);
			result.SetStyleElement(TableStyleElementType.PageFieldLabels, 1, array[0]);
			return result;
		}
	}
}
