/*
 * Builds table styles for a workbook, one method per color scheme, and each call returns a new
 * TableStyle created against the passed WorksheetCollection. Every method follows the same path:
 * it creates seven Style objects bound to track3 and configures them through GfdTZA9gU and
 * mwjY4uMHN with ColorType.Theme arguments. It then constructs the TableStyle under a name read
 * from Resources2.FeatureFlags and attaches the seven styles to seven table elements through
 * t8kuVhJqd. The methods share no state and cache nothing, so two calls yield two independent sets
 * of Style objects. The variants differ in theme indexes, non-zero fourth arguments, header-row
 * setup and how many mwjY4uMHN calls the whole-table style receives.
 */
using Aspose.Cells;
using Aspose.Cells.Tables;

namespace App.TableStyles
{
	internal partial class TableStyleFactory
	{
		/// <summary>
		/// Theme index 7 appears in every accent call here, matching the number in the method name,
		/// while the calls whose first argument is 0 use theme index 1. A null track3 fails no
		/// later than the track3.TableStyles read, before any TableStyle exists.
		/// </summary>
		internal static TableStyle CreateColor7TableStyle(WorksheetCollection track3)
		{
			Style style = null;
			// Slots are filled from 0 to 6 but attached in reverse below, so slot i ends up on the
			// element at position 6 - i of the t8kuVhJqd block: array[6] becomes WholeTable and
			// array[0] becomes FirstColumnStripe.
			Style[] array = new Style[7];
			// The one style variable is reused. Each new Style is stored in the array before it is
			// configured, and because Style is a reference type, the changes that follow still
			// reach the stored object.
			style = new Style(track3);
			array[0] = style;
			// Slots 0 and 1 get the same solid pattern and the same two calls with first arguments
			// 1 and 2, so the two stripe elements receive identical settings.
			style.Pattern = BackgroundType.Solid;
			style.GfdTZA9gU(1, ColorType.Theme, 7, 0.7999816888943144);
			style.GfdTZA9gU(2, ColorType.Theme, 7, 0.7999816888943144);
			style = new Style(track3);
			array[1] = style;
			style.Pattern = BackgroundType.Solid;
			style.GfdTZA9gU(1, ColorType.Theme, 7, 0.7999816888943144);
			style.GfdTZA9gU(2, ColorType.Theme, 7, 0.7999816888943144);
			// Slots 2 and 3 are configured identically: bold text and a single call with first
			// argument 0 and theme 1.
			style = new Style(track3);
			array[2] = style;
			style.Font.IsBold = true;
			style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
			style = new Style(track3);
			array[3] = style;
			style.Font.IsBold = true;
			style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
			// Slot 4 repeats the slot 2 setup. Its only difference is one extra mwjY4uMHN call
			// with first argument 5.
			style = new Style(track3);
			array[4] = style;
			style.Font.IsBold = true;
			style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
			style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(739862), ColorType.Theme, 7, 0.0);
			// Slot 5 is bold and gets one mwjY4uMHN call with first argument 0. The Gray, Color4
			// and Color5 variants give this slot a solid pattern instead.
			style = new Style(track3);
			array[5] = style;
			style.Font.IsBold = true;
			style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
			style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(739878), ColorType.Theme, 7, 0.0);
			// Slot 6 is the only style without bold text. It receives six mwjY4uMHN calls with
			// first arguments 3, 4, 5, 0, 8 and 7, each with its own resource key and theme 7.
			style = new Style(track3);
			array[6] = style;
			style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
			style.mwjY4uMHN(3, Resources2.FeatureFlags.IUuZohKNx(739894), ColorType.Theme, 7, 0.0);
			style.mwjY4uMHN(4, Resources2.FeatureFlags.IUuZohKNx(739906), ColorType.Theme, 7, 0.0);
			style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(739918), ColorType.Theme, 7, 0.0);
			style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(739930), ColorType.Theme, 7, 0.0);
			style.mwjY4uMHN(8, Resources2.FeatureFlags.IUuZohKNx(739942), ColorType.Theme, 7, 0.0);
			style.mwjY4uMHN(7, Resources2.FeatureFlags.IUuZohKNx(739954), ColorType.Theme, 7, 0.0);
			// The TableStyle is constructed with track3.TableStyles and a name read from a
			// resource key that no other method in this file uses.
			TableStyle result = new TableStyle(track3.TableStyles, Resources2.FeatureFlags.IUuZohKNx(739966));
			// Every attachment passes 1 as the middle argument. Each of the seven element types
			// receives exactly one style, so no element is assigned twice.
			result.t8kuVhJqd(TableStyleElementType.WholeTable, 1, array[6]);
			result.t8kuVhJqd(TableStyleElementType.HeaderRow, 1, array[5]);
			result.t8kuVhJqd(TableStyleElementType.TotalRow, 1, array[4]);
			result.t8kuVhJqd(TableStyleElementType.FirstColumn, 1, array[3]);
			result.t8kuVhJqd(TableStyleElementType.LastColumn, 1, array[2]);
			result.t8kuVhJqd(TableStyleElementType.FirstRowStripe, 1, array[1]);
			result.t8kuVhJqd(TableStyleElementType.FirstColumnStripe, 1, array[0]);
			// The returned object holds the only references to the seven styles built above.
			return result;
		}

		/// <summary>
		/// Same layout as CreateColor7TableStyle, with theme index 8 in place of 7 and its own
		/// block of resource keys. A change to one variant has to be copied by hand to the others.
		/// </summary>
		internal static TableStyle CreateColor8TableStyle(WorksheetCollection track3)
		{
			Style style = null;
			Style[] array = new Style[7];
			style = new Style(track3);
			array[0] = style;
			style.Pattern = BackgroundType.Solid;
			style.GfdTZA9gU(1, ColorType.Theme, 8, 0.7999816888943144);
			style.GfdTZA9gU(2, ColorType.Theme, 8, 0.7999816888943144);
			style = new Style(track3);
			array[1] = style;
			style.Pattern = BackgroundType.Solid;
			style.GfdTZA9gU(1, ColorType.Theme, 8, 0.7999816888943144);
			style.GfdTZA9gU(2, ColorType.Theme, 8, 0.7999816888943144);
			style = new Style(track3);
			array[2] = style;
			style.Font.IsBold = true;
			style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
			style = new Style(track3);
			array[3] = style;
			style.Font.IsBold = true;
			style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
			style = new Style(track3);
			array[4] = style;
			style.Font.IsBold = true;
			style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
			// Each resource key here is 142 above the matching key in CreateColor7TableStyle: for
			// example, 739862 there becomes 740004 here.
			style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(740004), ColorType.Theme, 8, 0.0);
			style = new Style(track3);
			array[5] = style;
			style.Font.IsBold = true;
			style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
			style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(740020), ColorType.Theme, 8, 0.0);
			style = new Style(track3);
			array[6] = style;
			style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
			style.mwjY4uMHN(3, Resources2.FeatureFlags.IUuZohKNx(740036), ColorType.Theme, 8, 0.0);
			style.mwjY4uMHN(4, Resources2.FeatureFlags.IUuZohKNx(740048), ColorType.Theme, 8, 0.0);
			style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(740060), ColorType.Theme, 8, 0.0);
			style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(740072), ColorType.Theme, 8, 0.0);
			// As in the theme-7 variant, the whole-table style gets a call with first argument 8.
			// The Gray, Color4 and Color5 variants leave that call out.
			style.mwjY4uMHN(8, Resources2.FeatureFlags.IUuZohKNx(740084), ColorType.Theme, 8, 0.0);
			style.mwjY4uMHN(7, Resources2.FeatureFlags.IUuZohKNx(740096), ColorType.Theme, 8, 0.0);
			// Name key 740108 is 142 above the theme-7 name key 739966, the same offset as every
			// other key in this method.
			TableStyle result = new TableStyle(track3.TableStyles, Resources2.FeatureFlags.IUuZohKNx(740108));
			result.t8kuVhJqd(TableStyleElementType.WholeTable, 1, array[6]);
			result.t8kuVhJqd(TableStyleElementType.HeaderRow, 1, array[5]);
			result.t8kuVhJqd(TableStyleElementType.TotalRow, 1, array[4]);
			result.t8kuVhJqd(TableStyleElementType.FirstColumn, 1, array[3]);
			result.t8kuVhJqd(TableStyleElementType.LastColumn, 1, array[2]);
			result.t8kuVhJqd(TableStyleElementType.FirstRowStripe, 1, array[1]);
			result.t8kuVhJqd(TableStyleElementType.FirstColumnStripe, 1, array[0]);
			return result;
		}

		/// <summary>
		/// Theme index 9 version of the same layout. Its keys sit another 142 above those of
		/// CreateColor8TableStyle, for example 740146 against 740004.
		/// </summary>
		internal static TableStyle CreateColor9TableStyle(WorksheetCollection track3)
		{
			Style style = null;
			Style[] array = new Style[7];
			style = new Style(track3);
			array[0] = style;
			style.Pattern = BackgroundType.Solid;
			style.GfdTZA9gU(1, ColorType.Theme, 9, 0.7999816888943144);
			style.GfdTZA9gU(2, ColorType.Theme, 9, 0.7999816888943144);
			style = new Style(track3);
			array[1] = style;
			style.Pattern = BackgroundType.Solid;
			style.GfdTZA9gU(1, ColorType.Theme, 9, 0.7999816888943144);
			style.GfdTZA9gU(2, ColorType.Theme, 9, 0.7999816888943144);
			style = new Style(track3);
			array[2] = style;
			style.Font.IsBold = true;
			style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
			style = new Style(track3);
			array[3] = style;
			style.Font.IsBold = true;
			style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
			style = new Style(track3);
			array[4] = style;
			style.Font.IsBold = true;
			style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
			style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(740146), ColorType.Theme, 9, 0.0);
			style = new Style(track3);
			array[5] = style;
			style.Font.IsBold = true;
			style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
			style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(740162), ColorType.Theme, 9, 0.0);
			style = new Style(track3);
			array[6] = style;
			style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
			style.mwjY4uMHN(3, Resources2.FeatureFlags.IUuZohKNx(740178), ColorType.Theme, 9, 0.0);
			style.mwjY4uMHN(4, Resources2.FeatureFlags.IUuZohKNx(740190), ColorType.Theme, 9, 0.0);
			style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(740202), ColorType.Theme, 9, 0.0);
			style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(740214), ColorType.Theme, 9, 0.0);
			// The first-argument-8 call is kept here too, so all three of the 7, 8 and 9 variants
			// give the whole-table style six calls.
			style.mwjY4uMHN(8, Resources2.FeatureFlags.IUuZohKNx(740226), ColorType.Theme, 9, 0.0);
			style.mwjY4uMHN(7, Resources2.FeatureFlags.IUuZohKNx(740238), ColorType.Theme, 9, 0.0);
			TableStyle result = new TableStyle(track3.TableStyles, Resources2.FeatureFlags.IUuZohKNx(740250));
			result.t8kuVhJqd(TableStyleElementType.WholeTable, 1, array[6]);
			result.t8kuVhJqd(TableStyleElementType.HeaderRow, 1, array[5]);
			result.t8kuVhJqd(TableStyleElementType.TotalRow, 1, array[4]);
			result.t8kuVhJqd(TableStyleElementType.FirstColumn, 1, array[3]);
			result.t8kuVhJqd(TableStyleElementType.LastColumn, 1, array[2]);
			result.t8kuVhJqd(TableStyleElementType.FirstRowStripe, 1, array[1]);
			result.t8kuVhJqd(TableStyleElementType.FirstColumnStripe, 1, array[0]);
			return result;
		}

		/// <summary>
		/// Gray scheme built from theme indexes 0 and 1 instead of one accent index. The stripes
		/// use theme 0 with a fourth argument of -0.1499984740745262, where the accent variants
		/// pass 0.7999816888943144.
		/// </summary>
		internal static TableStyle CreateGrayTableStyle2(WorksheetCollection track3)
		{
			Style style = null;
			Style[] array = new Style[7];
			style = new Style(track3);
			array[0] = style;
			style.Pattern = BackgroundType.Solid;
			style.GfdTZA9gU(1, ColorType.Theme, 0, -0.1499984740745262);
			style.GfdTZA9gU(2, ColorType.Theme, 0, -0.1499984740745262);
			style = new Style(track3);
			array[1] = style;
			style.Pattern = BackgroundType.Solid;
			style.GfdTZA9gU(1, ColorType.Theme, 0, -0.1499984740745262);
			style.GfdTZA9gU(2, ColorType.Theme, 0, -0.1499984740745262);
			style = new Style(track3);
			array[2] = style;
			style.Font.IsBold = true;
			style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
			style = new Style(track3);
			array[3] = style;
			style.Font.IsBold = true;
			style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
			style = new Style(track3);
			array[4] = style;
			style.Font.IsBold = true;
			style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
			// The slot 4 call uses theme 1, the same index the bold text uses, rather than an
			// accent index.
			style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(740288), ColorType.Theme, 1, 0.0);
			// This header style differs from the Color7 to Color9 variants. Its first-argument-0
			// call uses theme 0, and instead of an mwjY4uMHN call it gets a solid pattern with
			// calls for first arguments 1 and 2 on theme 1.
			style = new Style(track3);
			array[5] = style;
			style.Font.IsBold = true;
			style.GfdTZA9gU(0, ColorType.Theme, 0, 0.0);
			style.Pattern = BackgroundType.Solid;
			style.GfdTZA9gU(1, ColorType.Theme, 1, 0.0);
			style.GfdTZA9gU(2, ColorType.Theme, 1, 0.0);
			style = new Style(track3);
			array[6] = style;
			// The whole-table style gets five mwjY4uMHN calls, with first arguments 3, 4, 5, 0 and
			// 7. There is no call with first argument 8.
			style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
			style.mwjY4uMHN(3, Resources2.FeatureFlags.IUuZohKNx(740304), ColorType.Theme, 1, 0.0);
			style.mwjY4uMHN(4, Resources2.FeatureFlags.IUuZohKNx(740316), ColorType.Theme, 1, 0.0);
			style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(740328), ColorType.Theme, 1, 0.0);
			style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(740340), ColorType.Theme, 1, 0.0);
			style.mwjY4uMHN(7, Resources2.FeatureFlags.IUuZohKNx(740352), ColorType.Theme, 1, 0.0);
			// This method makes seven resource lookups in all, against nine in each of the Color7
			// to Color9 methods.
			TableStyle result = new TableStyle(track3.TableStyles, Resources2.FeatureFlags.IUuZohKNx(740364));
			result.t8kuVhJqd(TableStyleElementType.WholeTable, 1, array[6]);
			result.t8kuVhJqd(TableStyleElementType.HeaderRow, 1, array[5]);
			result.t8kuVhJqd(TableStyleElementType.TotalRow, 1, array[4]);
			result.t8kuVhJqd(TableStyleElementType.FirstColumn, 1, array[3]);
			result.t8kuVhJqd(TableStyleElementType.LastColumn, 1, array[2]);
			result.t8kuVhJqd(TableStyleElementType.FirstRowStripe, 1, array[1]);
			result.t8kuVhJqd(TableStyleElementType.FirstColumnStripe, 1, array[0]);
			return result;
		}

		/// <summary>
		/// Theme index 4 variant that follows the Gray layout for slots 5 and 6. It puts accent
		/// index 4 where Gray uses theme 1 for the header fill and the whole-table calls.
		/// </summary>
		internal static TableStyle CreateColor4TableStyle(WorksheetCollection track3)
		{
			Style style = null;
			Style[] array = new Style[7];
			style = new Style(track3);
			array[0] = style;
			style.Pattern = BackgroundType.Solid;
			style.GfdTZA9gU(1, ColorType.Theme, 4, 0.7999816888943144);
			style.GfdTZA9gU(2, ColorType.Theme, 4, 0.7999816888943144);
			style = new Style(track3);
			array[1] = style;
			style.Pattern = BackgroundType.Solid;
			style.GfdTZA9gU(1, ColorType.Theme, 4, 0.7999816888943144);
			style.GfdTZA9gU(2, ColorType.Theme, 4, 0.7999816888943144);
			style = new Style(track3);
			array[2] = style;
			style.Font.IsBold = true;
			style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
			style = new Style(track3);
			array[3] = style;
			style.Font.IsBold = true;
			style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
			style = new Style(track3);
			array[4] = style;
			style.Font.IsBold = true;
			style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
			// The slot 4 call uses the accent index 4, as the Color7 to Color9 variants do with
			// their own index, rather than theme 1 as in Gray.
			style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(740402), ColorType.Theme, 4, 0.0);
			style = new Style(track3);
			array[5] = style;
			style.Font.IsBold = true;
			style.GfdTZA9gU(0, ColorType.Theme, 0, 0.0);
			style.Pattern = BackgroundType.Solid;
			style.GfdTZA9gU(1, ColorType.Theme, 4, 0.0);
			style.GfdTZA9gU(2, ColorType.Theme, 4, 0.0);
			style = new Style(track3);
			array[6] = style;
			style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
			// The whole-table calls pass 0.3999755851924192 rather than 0.0. Only this method and
			// CreateColor5TableStyle do so in this file.
			style.mwjY4uMHN(3, Resources2.FeatureFlags.IUuZohKNx(740418), ColorType.Theme, 4, 0.3999755851924192);
			style.mwjY4uMHN(4, Resources2.FeatureFlags.IUuZohKNx(740430), ColorType.Theme, 4, 0.3999755851924192);
			style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(740442), ColorType.Theme, 4, 0.3999755851924192);
			style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(740454), ColorType.Theme, 4, 0.3999755851924192);
			style.mwjY4uMHN(7, Resources2.FeatureFlags.IUuZohKNx(740466), ColorType.Theme, 4, 0.3999755851924192);
			// Each key in this method is 114 above the matching key in CreateGrayTableStyle2: for
			// example, 740364 there becomes 740478 here.
			TableStyle result = new TableStyle(track3.TableStyles, Resources2.FeatureFlags.IUuZohKNx(740478));
			result.t8kuVhJqd(TableStyleElementType.WholeTable, 1, array[6]);
			result.t8kuVhJqd(TableStyleElementType.HeaderRow, 1, array[5]);
			result.t8kuVhJqd(TableStyleElementType.TotalRow, 1, array[4]);
			result.t8kuVhJqd(TableStyleElementType.FirstColumn, 1, array[3]);
			result.t8kuVhJqd(TableStyleElementType.LastColumn, 1, array[2]);
			result.t8kuVhJqd(TableStyleElementType.FirstRowStripe, 1, array[1]);
			result.t8kuVhJqd(TableStyleElementType.FirstColumnStripe, 1, array[0]);
			return result;
		}

		/// <summary>
		/// Theme index 5 copy of CreateColor4TableStyle: every 4 passed as a theme index becomes 5,
		/// and every resource key rises by 114, for example 740402 to 740516.
		/// </summary>
		internal static TableStyle CreateColor5TableStyle(WorksheetCollection track3)
		{
			Style style = null;
			Style[] array = new Style[7];
			style = new Style(track3);
			array[0] = style;
			style.Pattern = BackgroundType.Solid;
			style.GfdTZA9gU(1, ColorType.Theme, 5, 0.7999816888943144);
			style.GfdTZA9gU(2, ColorType.Theme, 5, 0.7999816888943144);
			style = new Style(track3);
			array[1] = style;
			style.Pattern = BackgroundType.Solid;
			style.GfdTZA9gU(1, ColorType.Theme, 5, 0.7999816888943144);
			style.GfdTZA9gU(2, ColorType.Theme, 5, 0.7999816888943144);
			style = new Style(track3);
			array[2] = style;
			style.Font.IsBold = true;
			style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
			style = new Style(track3);
			array[3] = style;
			style.Font.IsBold = true;
			style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
			style = new Style(track3);
			array[4] = style;
			style.Font.IsBold = true;
			style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
			style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(740516), ColorType.Theme, 5, 0.0);
			style = new Style(track3);
			array[5] = style;
			style.Font.IsBold = true;
			// Header text uses theme 0 and the fill calls use theme 5 with 0.0. The whole-table
			// calls below pass 0.3999755851924192 on the same index instead.
			style.GfdTZA9gU(0, ColorType.Theme, 0, 0.0);
			style.Pattern = BackgroundType.Solid;
			style.GfdTZA9gU(1, ColorType.Theme, 5, 0.0);
			style.GfdTZA9gU(2, ColorType.Theme, 5, 0.0);
			style = new Style(track3);
			array[6] = style;
			style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
			// As in the theme-4 variant, there are five calls and none with first argument 8.
			style.mwjY4uMHN(3, Resources2.FeatureFlags.IUuZohKNx(740532), ColorType.Theme, 5, 0.3999755851924192);
			style.mwjY4uMHN(4, Resources2.FeatureFlags.IUuZohKNx(740544), ColorType.Theme, 5, 0.3999755851924192);
			style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(740556), ColorType.Theme, 5, 0.3999755851924192);
			style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(740568), ColorType.Theme, 5, 0.3999755851924192);
			style.mwjY4uMHN(7, Resources2.FeatureFlags.IUuZohKNx(740580), ColorType.Theme, 5, 0.3999755851924192);
			TableStyle result = new TableStyle(track3.TableStyles, Resources2.FeatureFlags.IUuZohKNx(740592));
			result.t8kuVhJqd(TableStyleElementType.WholeTable, 1, array[6]);
			result.t8kuVhJqd(TableStyleElementType.HeaderRow, 1, array[5]);
			result.t8kuVhJqd(TableStyleElementType.TotalRow, 1, array[4]);
			result.t8kuVhJqd(TableStyleElementType.FirstColumn, 1, array[3]);
			result.t8kuVhJqd(TableStyleElementType.LastColumn, 1, array[2]);
			result.t8kuVhJqd(TableStyleElementType.FirstRowStripe, 1, array[1]);
			// FirstColumnStripe is attached last and receives slot 0, which is set up the same way
			// as the FirstRowStripe style in slot 1.
			result.t8kuVhJqd(TableStyleElementType.FirstColumnStripe, 1, array[0]);
			return result;
		}
	}
}
