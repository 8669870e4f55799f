/*
 * Builds three predefined table styles for a workbook, each as a fixed recipe with no branching.
 * Every method creates a series of Style objects bound to the given WorksheetCollection and stores
 * them in a local array. It configures each one through the same few setters, then creates a
 * TableStyle against worksheets.TableStyles under a name read from Resources2.FeatureFlags and
 * attaches the array entries to element types. The array is filled in one order and attached in
 * the reverse order, so the last style built becomes the WholeTable element and the first becomes
 * PageFieldValues. The methods share no state, and each call produces fresh objects from the
 * collection passed in.
 */
using Aspose.Cells;
using Aspose.Cells.Tables;

namespace TableStyles;

internal partial class TableStyleFactory
{
	/// <summary>
	/// Builds a twelve-slot style with no ThirdRowSubheading entry, unlike the two methods below.
	/// Every fill and mwjY4uMHN call here passes theme index 9; the first-argument-0 calls pass
	/// theme index 1, except in the header slot, which passes 0. A null worksheets argument would
	/// throw no later than the worksheets.TableStyles access.
	/// </summary>
	internal static TableStyle CreateAccentSixTableStyle(WorksheetCollection worksheets)
	{
		// One variable is reused for every style. Each new instance is stored in its array slot
		// before it is configured, so the later setter calls act on the object the array already
		// holds. Moving a store below the next new would put the wrong object in the slot.
		Style style = null;
		// Twelve slots, indexes 0 to 11; every slot is filled before the TableStyle is assembled,
		// so no attach call below passes null.
		Style[] array = new Style[12];
		style = new Style(worksheets);
		array[0] = style;
		// Slots 0 and 1 are configured identically: a solid pattern, then GfdTZA9gU with first
		// arguments 1 and 2, sharing the same theme index and trailing value.
		style.Pattern = BackgroundType.Solid;
		style.GfdTZA9gU(1, ColorType.Theme, 9, 0.7999816888943144);
		style.GfdTZA9gU(2, ColorType.Theme, 9, 0.7999816888943144);
		style = new Style(worksheets);
		array[1] = style;
		style.Pattern = BackgroundType.Solid;
		style.GfdTZA9gU(1, ColorType.Theme, 9, 0.7999816888943144);
		style.GfdTZA9gU(2, ColorType.Theme, 9, 0.7999816888943144);
		style = new Style(worksheets);
		array[2] = style;
		// Slots 2 and 4 are identical bold styles whose only color call passes first argument 0,
		// theme index 1 and a trailing 0.0.
		style.Font.IsBold = true;
		style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
		style = new Style(worksheets);
		array[3] = style;
		style.Font.IsBold = true;
		style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
		// Slot 3 combines the bold text of slot 2 with the solid fill of slots 0 and 1.
		style.Pattern = BackgroundType.Solid;
		style.GfdTZA9gU(1, ColorType.Theme, 9, 0.7999816888943144);
		style.GfdTZA9gU(2, ColorType.Theme, 9, 0.7999816888943144);
		style = new Style(worksheets);
		array[4] = style;
		style.Font.IsBold = true;
		style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
		style = new Style(worksheets);
		array[5] = style;
		style.Font.IsBold = true;
		style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
		style.Pattern = BackgroundType.Solid;
		// Slot 5 repeats slot 3 but passes 0.5999938962981048 instead of 0.7999816888943144 as the
		// trailing value of both fill calls.
		style.GfdTZA9gU(1, ColorType.Theme, 9, 0.5999938962981048);
		style.GfdTZA9gU(2, ColorType.Theme, 9, 0.5999938962981048);
		style = new Style(worksheets);
		array[6] = style;
		style.Font.IsBold = true;
		style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
		// Slot 6 has no fill. Instead it calls mwjY4uMHN four times with first arguments 3, 4, 5
		// and 0, each with its own resource id, all with theme index 9 and the same trailing
		// value.
		style.mwjY4uMHN(3, Resources2.FeatureFlags.IUuZohKNx(733136), ColorType.Theme, 9, 0.5999938962981048);
		style.mwjY4uMHN(4, Resources2.FeatureFlags.IUuZohKNx(733152), ColorType.Theme, 9, 0.5999938962981048);
		style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(733168), ColorType.Theme, 9, 0.5999938962981048);
		style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(733184), ColorType.Theme, 9, 0.5999938962981048);
		style = new Style(worksheets);
		array[7] = style;
		// Slots 7 and 8 carry only mwjY4uMHN calls, all with 0.3999755851924192: slot 7 uses first
		// arguments 3 and 4, and slot 8 uses 5, 0 and 7.
		style.mwjY4uMHN(3, Resources2.FeatureFlags.IUuZohKNx(733200), ColorType.Theme, 9, 0.3999755851924192);
		style.mwjY4uMHN(4, Resources2.FeatureFlags.IUuZohKNx(733212), ColorType.Theme, 9, 0.3999755851924192);
		style = new Style(worksheets);
		array[8] = style;
		style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(733224), ColorType.Theme, 9, 0.3999755851924192);
		style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(733236), ColorType.Theme, 9, 0.3999755851924192);
		style.mwjY4uMHN(7, Resources2.FeatureFlags.IUuZohKNx(733248), ColorType.Theme, 9, 0.3999755851924192);
		style = new Style(worksheets);
		array[9] = style;
		style.Font.IsBold = true;
		style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
		// Slot 9 is bold with two mwjY4uMHN calls using the negative trailing value
		// -0.249977111117893, which slot 10 reuses.
		style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(733260), ColorType.Theme, 9, -0.249977111117893);
		style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(733272), ColorType.Theme, 9, -0.249977111117893);
		style = new Style(worksheets);
		array[10] = style;
		style.Font.IsBold = true;
		// Slot 10 is the only slot here whose first-argument-0 call passes theme index 0. Its fill
		// calls pass trailing value 0.0, and it adds a single mwjY4uMHN call with first argument
		// 5.
		style.GfdTZA9gU(0, ColorType.Theme, 0, 0.0);
		style.Pattern = BackgroundType.Solid;
		style.GfdTZA9gU(1, ColorType.Theme, 9, 0.0);
		style.GfdTZA9gU(2, ColorType.Theme, 9, 0.0);
		style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(733288), ColorType.Theme, 9, -0.249977111117893);
		style = new Style(worksheets);
		array[11] = style;
		// Slot 11 has one call, first argument 0 with theme index 1, and no pattern, bold or
		// mwjY4uMHN setting.
		style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
		// Created only after all twelve styles exist, so every attach call below refers to a
		// finished slot.
		TableStyle tableStyle = new TableStyle(worksheets.TableStyles, Resources2.FeatureFlags.IUuZohKNx(733304));
		// Slots are attached in descending order, 11 down to 0, and every call passes 1 as its
		// second argument. For example, WholeTable gets slot 11 and PageFieldValues gets slot 0,
		// so adding a slot means shifting this whole mapping, not just appending.
		tableStyle.t8kuVhJqd(TableStyleElementType.WholeTable, 1, array[11]);
		tableStyle.t8kuVhJqd(TableStyleElementType.HeaderRow, 1, array[10]);
		tableStyle.t8kuVhJqd(TableStyleElementType.GrandTotalRow, 1, array[9]);
		tableStyle.t8kuVhJqd(TableStyleElementType.FirstRowStripe, 1, array[8]);
		tableStyle.t8kuVhJqd(TableStyleElementType.FirstColumnStripe, 1, array[7]);
		tableStyle.t8kuVhJqd(TableStyleElementType.FirstSubtotalColumn, 1, array[6]);
		tableStyle.t8kuVhJqd(TableStyleElementType.FirstSubtotalRow, 1, array[5]);
		tableStyle.t8kuVhJqd(TableStyleElementType.SecondSubtotalRow, 1, array[4]);
		tableStyle.t8kuVhJqd(TableStyleElementType.FirstRowSubheading, 1, array[3]);
		tableStyle.t8kuVhJqd(TableStyleElementType.SecondRowSubheading, 1, array[2]);
		tableStyle.t8kuVhJqd(TableStyleElementType.PageFieldLabels, 1, array[1]);
		tableStyle.t8kuVhJqd(TableStyleElementType.PageFieldValues, 1, array[0]);
		return tableStyle;
	}

	/// <summary>
	/// Builds a thirteen-slot style using theme indexes 0 and 1 only. It calls the same setters
	/// slot for slot as CreateAccentOneTableStyle, but in slots 6 to 9 and 12 it passes negative
	/// trailing values where that method passes positive ones with theme index 4.
	/// </summary>
	internal static TableStyle CreateNeutralTableStyle(WorksheetCollection worksheets)
	{
		Style style = null;
		// Thirteen slots, one more than the accent-six method, because this style also fills
		// ThirdRowSubheading.
		Style[] array = new Style[13];
		style = new Style(worksheets);
		array[0] = style;
		// Slots 0 and 1 hold only two mwjY4uMHN calls each, with first arguments 5 and 0, theme
		// index 1 and trailing 0.0. Each call gets a distinct resource id even where its other
		// arguments match.
		style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(733344), ColorType.Theme, 1, 0.0);
		style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(733356), ColorType.Theme, 1, 0.0);
		style = new Style(worksheets);
		array[1] = style;
		style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(733368), ColorType.Theme, 1, 0.0);
		style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(733380), ColorType.Theme, 1, 0.0);
		style = new Style(worksheets);
		array[2] = style;
		style.Font.IsBold = true;
		style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
		style = new Style(worksheets);
		array[3] = style;
		style.Font.IsBold = true;
		// Slots 3 and 5 differ from the bold slots 2 and 4 only in the trailing value
		// 0.499984740745262 on their first-argument-0 call.
		style.GfdTZA9gU(0, ColorType.Theme, 1, 0.499984740745262);
		style = new Style(worksheets);
		array[4] = style;
		style.Font.IsBold = true;
		style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
		style = new Style(worksheets);
		array[5] = style;
		style.Font.IsBold = true;
		style.GfdTZA9gU(0, ColorType.Theme, 1, 0.499984740745262);
		style = new Style(worksheets);
		array[6] = style;
		style.Font.IsBold = true;
		style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
		// Slot 6 adds one mwjY4uMHN call with first argument 0, theme index 0 and a negative
		// trailing value.
		style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(733392), ColorType.Theme, 0, -0.249977111117893);
		style = new Style(worksheets);
		array[7] = style;
		style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
		style.Pattern = BackgroundType.Solid;
		// Slot 7 fills with -0.249977111117893, but its three mwjY4uMHN calls, first arguments 3,
		// 4 and 5, use the larger negative -0.3499862666707358.
		style.GfdTZA9gU(1, ColorType.Theme, 0, -0.249977111117893);
		style.GfdTZA9gU(2, ColorType.Theme, 0, -0.249977111117893);
		style.mwjY4uMHN(3, Resources2.FeatureFlags.IUuZohKNx(733404), ColorType.Theme, 0, -0.3499862666707358);
		style.mwjY4uMHN(4, Resources2.FeatureFlags.IUuZohKNx(733416), ColorType.Theme, 0, -0.3499862666707358);
		style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(733428), ColorType.Theme, 0, -0.3499862666707358);
		style = new Style(worksheets);
		array[8] = style;
		style.Pattern = BackgroundType.Solid;
		// Slots 8 and 9 share a fill of -0.1499984740745262 and mwjY4uMHN values of
		// -0.249977111117893. They differ only in which first arguments they set: 3 and 4 for slot
		// 8, 5 and 0 for slot 9.
		style.GfdTZA9gU(1, ColorType.Theme, 0, -0.1499984740745262);
		style.GfdTZA9gU(2, ColorType.Theme, 0, -0.1499984740745262);
		style.mwjY4uMHN(3, Resources2.FeatureFlags.IUuZohKNx(733440), ColorType.Theme, 0, -0.249977111117893);
		style.mwjY4uMHN(4, Resources2.FeatureFlags.IUuZohKNx(733452), ColorType.Theme, 0, -0.249977111117893);
		style = new Style(worksheets);
		array[9] = style;
		style.Pattern = BackgroundType.Solid;
		style.GfdTZA9gU(1, ColorType.Theme, 0, -0.1499984740745262);
		style.GfdTZA9gU(2, ColorType.Theme, 0, -0.1499984740745262);
		style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(733464), ColorType.Theme, 0, -0.249977111117893);
		style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(733476), ColorType.Theme, 0, -0.249977111117893);
		style = new Style(worksheets);
		array[10] = style;
		// Slots 10 and 11 are identical. Each has a first-argument-0 call with theme index 0, a
		// solid fill with theme index 1 and trailing 0.0, then SetBorderLineStyle for 3, 4 and 8,
		// each with its own resource id.
		style.GfdTZA9gU(0, ColorType.Theme, 0, 0.0);
		style.Pattern = BackgroundType.Solid;
		style.GfdTZA9gU(1, ColorType.Theme, 1, 0.0);
		style.GfdTZA9gU(2, ColorType.Theme, 1, 0.0);
		style.SetBorderLineStyle(3, Resources2.FeatureFlags.IUuZohKNx(733488));
		style.SetBorderLineStyle(4, Resources2.FeatureFlags.IUuZohKNx(733500));
		style.SetBorderLineStyle(8, Resources2.FeatureFlags.IUuZohKNx(733512));
		style = new Style(worksheets);
		array[11] = style;
		style.GfdTZA9gU(0, ColorType.Theme, 0, 0.0);
		style.Pattern = BackgroundType.Solid;
		style.GfdTZA9gU(1, ColorType.Theme, 1, 0.0);
		style.GfdTZA9gU(2, ColorType.Theme, 1, 0.0);
		style.SetBorderLineStyle(3, Resources2.FeatureFlags.IUuZohKNx(733524));
		style.SetBorderLineStyle(4, Resources2.FeatureFlags.IUuZohKNx(733536));
		style.SetBorderLineStyle(8, Resources2.FeatureFlags.IUuZohKNx(733548));
		style = new Style(worksheets);
		array[12] = style;
		style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
		style.Pattern = BackgroundType.Solid;
		// Slot 12, attached as WholeTable, uses the negative fill value closest to zero in this
		// method, -0.0499893185216834. Its mwjY4uMHN calls set first arguments 3, 4 and 8.
		style.GfdTZA9gU(1, ColorType.Theme, 0, -0.0499893185216834);
		style.GfdTZA9gU(2, ColorType.Theme, 0, -0.0499893185216834);
		style.mwjY4uMHN(3, Resources2.FeatureFlags.IUuZohKNx(733560), ColorType.Theme, 0, -0.1499984740745262);
		style.mwjY4uMHN(4, Resources2.FeatureFlags.IUuZohKNx(733572), ColorType.Theme, 0, -0.1499984740745262);
		style.mwjY4uMHN(8, Resources2.FeatureFlags.IUuZohKNx(733584), ColorType.Theme, 0, -0.1499984740745262);
		// Uses the same descending attach order as the other methods, slot 12 as WholeTable down
		// to slot 0 as PageFieldValues, with ThirdRowSubheading taking slot 2.
		TableStyle tableStyle = new TableStyle(worksheets.TableStyles, Resources2.FeatureFlags.IUuZohKNx(733596));
		tableStyle.t8kuVhJqd(TableStyleElementType.WholeTable, 1, array[12]);
		tableStyle.t8kuVhJqd(TableStyleElementType.HeaderRow, 1, array[11]);
		tableStyle.t8kuVhJqd(TableStyleElementType.GrandTotalRow, 1, array[10]);
		tableStyle.t8kuVhJqd(TableStyleElementType.FirstRowStripe, 1, array[9]);
		tableStyle.t8kuVhJqd(TableStyleElementType.FirstColumnStripe, 1, array[8]);
		tableStyle.t8kuVhJqd(TableStyleElementType.FirstSubtotalColumn, 1, array[7]);
		tableStyle.t8kuVhJqd(TableStyleElementType.FirstSubtotalRow, 1, array[6]);
		tableStyle.t8kuVhJqd(TableStyleElementType.SecondSubtotalRow, 1, array[5]);
		tableStyle.t8kuVhJqd(TableStyleElementType.FirstRowSubheading, 1, array[4]);
		tableStyle.t8kuVhJqd(TableStyleElementType.SecondRowSubheading, 1, array[3]);
		tableStyle.t8kuVhJqd(TableStyleElementType.ThirdRowSubheading, 1, array[2]);
		tableStyle.t8kuVhJqd(TableStyleElementType.PageFieldLabels, 1, array[1]);
		tableStyle.t8kuVhJqd(TableStyleElementType.PageFieldValues, 1, array[0]);
		return tableStyle;
	}

	/// <summary>
	/// Builds a thirteen-slot style whose later slots mostly pass theme index 4 with positive
	/// trailing values. Apart from resource ids, slots 0 to 5 and 10 to 11 carry exactly the same
	/// arguments as in CreateNeutralTableStyle.
	/// </summary>
	internal static TableStyle CreateAccentOneTableStyle(WorksheetCollection worksheets)
	{
		Style style = null;
		// Thirteen slots, all filled before the attach calls read them.
		Style[] array = new Style[13];
		style = new Style(worksheets);
		array[0] = style;
		style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(733636), ColorType.Theme, 1, 0.0);
		style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(733648), ColorType.Theme, 1, 0.0);
		style = new Style(worksheets);
		array[1] = style;
		style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(733660), ColorType.Theme, 1, 0.0);
		style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(733672), ColorType.Theme, 1, 0.0);
		style = new Style(worksheets);
		array[2] = style;
		style.Font.IsBold = true;
		style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
		style = new Style(worksheets);
		array[3] = style;
		style.Font.IsBold = true;
		style.GfdTZA9gU(0, ColorType.Theme, 1, 0.499984740745262);
		style = new Style(worksheets);
		array[4] = style;
		style.Font.IsBold = true;
		style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
		style = new Style(worksheets);
		array[5] = style;
		style.Font.IsBold = true;
		style.GfdTZA9gU(0, ColorType.Theme, 1, 0.499984740745262);
		style = new Style(worksheets);
		array[6] = style;
		style.Font.IsBold = true;
		style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
		// Slot 6 is the first slot here to use theme index 4.
		style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(733684), ColorType.Theme, 4, 0.5999938962981048);
		style = new Style(worksheets);
		array[7] = style;
		style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
		style.Pattern = BackgroundType.Solid;
		// Slot 7 pairs a fill of 0.5999938962981048 with mwjY4uMHN calls at 0.3999755851924192.
		// Slots 8, 9 and 12 instead use 0.7999816888943144 for fill and 0.5999938962981048 for
		// mwjY4uMHN.
		style.GfdTZA9gU(1, ColorType.Theme, 4, 0.5999938962981048);
		style.GfdTZA9gU(2, ColorType.Theme, 4, 0.5999938962981048);
		style.mwjY4uMHN(3, Resources2.FeatureFlags.IUuZohKNx(733696), ColorType.Theme, 4, 0.3999755851924192);
		style.mwjY4uMHN(4, Resources2.FeatureFlags.IUuZohKNx(733708), ColorType.Theme, 4, 0.3999755851924192);
		style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(733720), ColorType.Theme, 4, 0.3999755851924192);
		style = new Style(worksheets);
		array[8] = style;
		style.Pattern = BackgroundType.Solid;
		style.GfdTZA9gU(1, ColorType.Theme, 4, 0.7999816888943144);
		style.GfdTZA9gU(2, ColorType.Theme, 4, 0.7999816888943144);
		style.mwjY4uMHN(3, Resources2.FeatureFlags.IUuZohKNx(733732), ColorType.Theme, 4, 0.5999938962981048);
		style.mwjY4uMHN(4, Resources2.FeatureFlags.IUuZohKNx(733744), ColorType.Theme, 4, 0.5999938962981048);
		style = new Style(worksheets);
		array[9] = style;
		style.Pattern = BackgroundType.Solid;
		style.GfdTZA9gU(1, ColorType.Theme, 4, 0.7999816888943144);
		style.GfdTZA9gU(2, ColorType.Theme, 4, 0.7999816888943144);
		style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(733756), ColorType.Theme, 4, 0.5999938962981048);
		style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(733768), ColorType.Theme, 4, 0.5999938962981048);
		style = new Style(worksheets);
		array[10] = style;
		// Slots 10 and 11 repeat the neutral method's slots 10 and 11, using theme indexes 0 and 1
		// rather than 4.
		style.GfdTZA9gU(0, ColorType.Theme, 0, 0.0);
		style.Pattern = BackgroundType.Solid;
		style.GfdTZA9gU(1, ColorType.Theme, 1, 0.0);
		style.GfdTZA9gU(2, ColorType.Theme, 1, 0.0);
		style.SetBorderLineStyle(3, Resources2.FeatureFlags.IUuZohKNx(733780));
		style.SetBorderLineStyle(4, Resources2.FeatureFlags.IUuZohKNx(733792));
		style.SetBorderLineStyle(8, Resources2.FeatureFlags.IUuZohKNx(733804));
		style = new Style(worksheets);
		array[11] = style;
		style.GfdTZA9gU(0, ColorType.Theme, 0, 0.0);
		style.Pattern = BackgroundType.Solid;
		style.GfdTZA9gU(1, ColorType.Theme, 1, 0.0);
		style.GfdTZA9gU(2, ColorType.Theme, 1, 0.0);
		style.SetBorderLineStyle(3, Resources2.FeatureFlags.IUuZohKNx(733816));
		style.SetBorderLineStyle(4, Resources2.FeatureFlags.IUuZohKNx(733828));
		style.SetBorderLineStyle(8, Resources2.FeatureFlags.IUuZohKNx(733840));
		style = new Style(worksheets);
		array[12] = style;
		style.GfdTZA9gU(0, ColorType.Theme, 1, 0.0);
		style.Pattern = BackgroundType.Solid;
		// Slot 12 is the only slot here whose mwjY4uMHN calls include first argument 8, as in slot
		// 12 of the neutral method.
		style.GfdTZA9gU(1, ColorType.Theme, 4, 0.7999816888943144);
		style.GfdTZA9gU(2, ColorType.Theme, 4, 0.7999816888943144);
		style.mwjY4uMHN(3, Resources2.FeatureFlags.IUuZohKNx(733852), ColorType.Theme, 4, 0.5999938962981048);
		style.mwjY4uMHN(4, Resources2.FeatureFlags.IUuZohKNx(733864), ColorType.Theme, 4, 0.5999938962981048);
		style.mwjY4uMHN(8, Resources2.FeatureFlags.IUuZohKNx(733876), ColorType.Theme, 4, 0.5999938962981048);
		TableStyle tableStyle = new TableStyle(worksheets.TableStyles, Resources2.FeatureFlags.IUuZohKNx(733888));
		// The element-to-slot mapping matches CreateNeutralTableStyle's, so the two methods differ
		// only in resource ids and in slots 6 to 9 and 12.
		tableStyle.t8kuVhJqd(TableStyleElementType.WholeTable, 1, array[12]);
		tableStyle.t8kuVhJqd(TableStyleElementType.HeaderRow, 1, array[11]);
		tableStyle.t8kuVhJqd(TableStyleElementType.GrandTotalRow, 1, array[10]);
		tableStyle.t8kuVhJqd(TableStyleElementType.FirstRowStripe, 1, array[9]);
		tableStyle.t8kuVhJqd(TableStyleElementType.FirstColumnStripe, 1, array[8]);
		tableStyle.t8kuVhJqd(TableStyleElementType.FirstSubtotalColumn, 1, array[7]);
		tableStyle.t8kuVhJqd(TableStyleElementType.FirstSubtotalRow, 1, array[6]);
		tableStyle.t8kuVhJqd(TableStyleElementType.SecondSubtotalRow, 1, array[5]);
		tableStyle.t8kuVhJqd(TableStyleElementType.FirstRowSubheading, 1, array[4]);
		tableStyle.t8kuVhJqd(TableStyleElementType.SecondRowSubheading, 1, array[3]);
		tableStyle.t8kuVhJqd(TableStyleElementType.ThirdRowSubheading, 1, array[2]);
		tableStyle.t8kuVhJqd(TableStyleElementType.PageFieldLabels, 1, array[1]);
		tableStyle.t8kuVhJqd(TableStyleElementType.PageFieldValues, 1, array[0]);
		// Each call builds new Style and TableStyle objects, so two calls never share element
		// styles.
		return tableStyle;
	}
}
