/*
 * Converts the spreadsheet library's enums to strings taken from Resources2.StringTable.IUuZohKNx,
 * and converts strings back to those enums. The Get...Name methods switch on the enum value and
 * fetch one string-table entry per value. The pivot group-by and pattern-kind parsers work
 * differently from the other parsers. On their first call with non-null input they build a
 * Dictionary<string,int> and store it in a Caches.LookupCache field, which later calls reuse, then
 * map the dictionary index to an enum value. The other parsers compare the input against entries
 * one at a time. Each parser returns a fixed fallback for null or unmatched input and never throws
 * for them.
 */
using System;
using System.Collections.Generic;
using Aspose.Cells.Drawing;
using Aspose.Cells.Pivot;

namespace App.CellFormatting
{
	internal partial class EnumConverters
	{
		/// <summary>
		/// Handles the same 39 text-effect shape values that IsTextAutoShapeType accepts, so the
		/// two switches must be edited together.
		/// </summary>
		internal static string GetAutoShapeTypeName(AutoShapeType shapeType)
		{
			switch (shapeType)
			{
			case AutoShapeType.TextPlainText:
				return Resources2.StringTable.IUuZohKNx(89948);
			case AutoShapeType.TextStop:
				return Resources2.StringTable.IUuZohKNx(89970);
			case AutoShapeType.TextTriangle:
				return Resources2.StringTable.IUuZohKNx(89990);
			case AutoShapeType.TextTriangleInverted:
				return Resources2.StringTable.IUuZohKNx(90018);
			case AutoShapeType.TextChevron:
				return Resources2.StringTable.IUuZohKNx(90062);
			case AutoShapeType.TextChevronInverted:
				return Resources2.StringTable.IUuZohKNx(90088);
			case AutoShapeType.TextRingInside:
				return Resources2.StringTable.IUuZohKNx(90130);
			case AutoShapeType.TextRingOutside:
				return Resources2.StringTable.IUuZohKNx(90162);
			case AutoShapeType.TextArchUpCurve:
				return Resources2.StringTable.IUuZohKNx(90196);
			case AutoShapeType.TextArchDownCurve:
				return Resources2.StringTable.IUuZohKNx(90220);
			case AutoShapeType.TextCircleCurve:
				return Resources2.StringTable.IUuZohKNx(90258);
			case AutoShapeType.TextButtonCurve:
				return Resources2.StringTable.IUuZohKNx(90292);
			case AutoShapeType.TextArchUpPour:
				return Resources2.StringTable.IUuZohKNx(90326);
			case AutoShapeType.TextArchDownPour:
				return Resources2.StringTable.IUuZohKNx(90358);
			case AutoShapeType.TextCirclePour:
				return Resources2.StringTable.IUuZohKNx(90394);
			case AutoShapeType.TextButtonPour:
				return Resources2.StringTable.IUuZohKNx(90426);
			case AutoShapeType.TextCurveUp:
				return Resources2.StringTable.IUuZohKNx(90458);
			case AutoShapeType.TextCurveDown:
				return Resources2.StringTable.IUuZohKNx(90484);
			case AutoShapeType.TextCascadeUp:
				return Resources2.StringTable.IUuZohKNx(90514);
			case AutoShapeType.TextCascadeDown:
				return Resources2.StringTable.IUuZohKNx(90544);
			case AutoShapeType.TextWave1:
				return Resources2.StringTable.IUuZohKNx(90578);
			case AutoShapeType.TextWave2:
				return Resources2.StringTable.IUuZohKNx(90600);
			case AutoShapeType.TextWave3:
				return Resources2.StringTable.IUuZohKNx(90622);
			case AutoShapeType.TextWave4:
				return Resources2.StringTable.IUuZohKNx(90656);
			case AutoShapeType.TextInflate:
				return Resources2.StringTable.IUuZohKNx(90678);
			case AutoShapeType.TextDeflate:
				return Resources2.StringTable.IUuZohKNx(90704);
			case AutoShapeType.TextInflateBottom:
				return Resources2.StringTable.IUuZohKNx(90730);
			case AutoShapeType.TextDeflateBottom:
				return Resources2.StringTable.IUuZohKNx(90768);
			case AutoShapeType.TextInflateTop:
				return Resources2.StringTable.IUuZohKNx(90806);
			case AutoShapeType.TextDeflateTop:
				return Resources2.StringTable.IUuZohKNx(90838);
			case AutoShapeType.TextDeflateInflateDeflate:
				return Resources2.StringTable.IUuZohKNx(90870);
			case AutoShapeType.TextFadeRight:
				return Resources2.StringTable.IUuZohKNx(90924);
			case AutoShapeType.TextFadeLeft:
				return Resources2.StringTable.IUuZohKNx(90954);
			case AutoShapeType.TextFadeUp:
				return Resources2.StringTable.IUuZohKNx(90982);
			case AutoShapeType.TextFadeDown:
				return Resources2.StringTable.IUuZohKNx(91006);
			case AutoShapeType.TextSlantUp:
				return Resources2.StringTable.IUuZohKNx(91034);
			case AutoShapeType.TextSlantDown:
				return Resources2.StringTable.IUuZohKNx(91060);
			case AutoShapeType.TextCanUp:
				return Resources2.StringTable.IUuZohKNx(91090);
			case AutoShapeType.TextCanDown:
				return Resources2.StringTable.IUuZohKNx(91112);
			// Any non-text shape type, or a value outside the enum, gets an empty string rather
			// than an exception.
			default:
				return "";
			}
		}

		/// <summary>
		/// Returns true for exactly the 39 values that GetAutoShapeTypeName names and false for
		/// everything else, including undefined numeric values.
		/// </summary>
		internal static bool IsTextAutoShapeType(AutoShapeType shapeType)
		{
			switch (shapeType)
			{
			default:
				return false;
			case AutoShapeType.TextPlainText:
			case AutoShapeType.TextStop:
			case AutoShapeType.TextTriangle:
			case AutoShapeType.TextTriangleInverted:
			case AutoShapeType.TextChevron:
			case AutoShapeType.TextChevronInverted:
			case AutoShapeType.TextRingInside:
			case AutoShapeType.TextRingOutside:
			case AutoShapeType.TextArchUpCurve:
			case AutoShapeType.TextArchDownCurve:
			case AutoShapeType.TextCircleCurve:
			case AutoShapeType.TextButtonCurve:
			case AutoShapeType.TextArchUpPour:
			case AutoShapeType.TextArchDownPour:
			case AutoShapeType.TextCirclePour:
			case AutoShapeType.TextButtonPour:
			case AutoShapeType.TextCurveUp:
			case AutoShapeType.TextCurveDown:
			case AutoShapeType.TextCascadeUp:
			case AutoShapeType.TextCascadeDown:
			case AutoShapeType.TextWave1:
			case AutoShapeType.TextWave2:
			case AutoShapeType.TextWave3:
			case AutoShapeType.TextWave4:
			case AutoShapeType.TextInflate:
			case AutoShapeType.TextDeflate:
			case AutoShapeType.TextInflateBottom:
			case AutoShapeType.TextDeflateBottom:
			case AutoShapeType.TextInflateTop:
			case AutoShapeType.TextDeflateTop:
			case AutoShapeType.TextDeflateInflateDeflate:
			case AutoShapeType.TextFadeRight:
			case AutoShapeType.TextFadeLeft:
			case AutoShapeType.TextFadeUp:
			case AutoShapeType.TextFadeDown:
			case AutoShapeType.TextSlantUp:
			case AutoShapeType.TextSlantDown:
			case AutoShapeType.TextCanUp:
			case AutoShapeType.TextCanDown:
				return true;
			}
		}

		/// <summary>
		/// Returns one string-table entry per group-by value; these entries are read at different
		/// offsets from the keys ParsePivotGroupByType matches against.
		/// </summary>
		internal static string GetPivotGroupByTypeName(PivotGroupByType groupByType)
		{
			switch (groupByType)
			{
			// Unlisted or out-of-range values give an empty string.
			default:
				return "";
			case PivotGroupByType.RangeOfValues:
				return Resources2.StringTable.IUuZohKNx(91138);
			case PivotGroupByType.Seconds:
				return Resources2.StringTable.IUuZohKNx(91152);
			case PivotGroupByType.Minutes:
				return Resources2.StringTable.IUuZohKNx(91170);
			case PivotGroupByType.Hours:
				return Resources2.StringTable.IUuZohKNx(91188);
			case PivotGroupByType.Days:
				return Resources2.StringTable.IUuZohKNx(91202);
			case PivotGroupByType.Months:
				return Resources2.StringTable.IUuZohKNx(91214);
			case PivotGroupByType.Quarters:
				return Resources2.StringTable.IUuZohKNx(91230);
			case PivotGroupByType.Years:
				return Resources2.StringTable.IUuZohKNx(91250);
			}
		}

		/// <summary>
		/// Matching uses the dictionary's default comparer, which is ordinal and case-sensitive, so
		/// only an exact key resolves.
		/// </summary>
		internal static PivotGroupByType ParsePivotGroupByType(string name)
		{
			string text = name;
			if (text != null)
			{
				// The dictionary is built once and stored in the shared cache field, and later
				// calls go straight to the lookup.
				if (Caches.LookupCache.apz == null)
				{
					// Dictionary.Add throws on a duplicate key, so the eight string-table entries
					// must all differ, or the first parse fails.
					Dictionary<string, int> dictionary = new Dictionary<string, int>(8);
					dictionary.Add(Resources2.StringTable.IUuZohKNx(91264), 0);
					dictionary.Add(Resources2.StringTable.IUuZohKNx(91276), 1);
					dictionary.Add(Resources2.StringTable.IUuZohKNx(91290), 2);
					dictionary.Add(Resources2.StringTable.IUuZohKNx(91308), 3);
					dictionary.Add(Resources2.StringTable.IUuZohKNx(91324), 4);
					dictionary.Add(Resources2.StringTable.IUuZohKNx(91344), 5);
					dictionary.Add(Resources2.StringTable.IUuZohKNx(91358), 6);
					dictionary.Add(Resources2.StringTable.IUuZohKNx(91376), 7);
					Caches.LookupCache.apz = dictionary;
				}
				// The index numbers the enum values in alphabetical order of their names rather
				// than in enum order. For example, a key stored with 5 resolves to RangeOfValues
				// and one stored with 0 resolves to Days.
				if (Caches.LookupCache.apz.TryGetValue(text, out var value))
				{
					switch (value)
					{
					case 0:
						return PivotGroupByType.Days;
					case 1:
						return PivotGroupByType.Hours;
					case 2:
						return PivotGroupByType.Minutes;
					case 3:
						return PivotGroupByType.Months;
					case 4:
						return PivotGroupByType.Quarters;
					case 5:
						return PivotGroupByType.RangeOfValues;
					case 6:
						return PivotGroupByType.Seconds;
					case 7:
						return PivotGroupByType.Years;
					}
				}
			}
			// Null, unknown names and the name mapped to 5 all give RangeOfValues, so callers
			// cannot tell a failed parse from a real one.
			return PivotGroupByType.RangeOfValues;
		}

		/// <summary>
		/// Kinds 0 to 14 each have a string-table entry, and any other numeric value gives an empty
		/// string.
		/// </summary>
		internal static string GetPatternKindName(PatternKinds.PivotItemKind kind)
		{
			switch (kind)
			{
			// An empty string here means the value lies outside 0 to 14.
			default:
				return "";
			case (PatternKinds.PivotItemKind)0:
				return Resources2.StringTable.IUuZohKNx(91390);
			case (PatternKinds.PivotItemKind)1:
				return Resources2.StringTable.IUuZohKNx(91402);
			case (PatternKinds.PivotItemKind)2:
				return Resources2.StringTable.IUuZohKNx(91420);
			case (PatternKinds.PivotItemKind)3:
				return Resources2.StringTable.IUuZohKNx(91430);
			case (PatternKinds.PivotItemKind)4:
				return Resources2.StringTable.IUuZohKNx(91446);
			case (PatternKinds.PivotItemKind)5:
				return Resources2.StringTable.IUuZohKNx(91460);
			case (PatternKinds.PivotItemKind)6:
				return Resources2.StringTable.IUuZohKNx(91470);
			case (PatternKinds.PivotItemKind)7:
				return Resources2.StringTable.IUuZohKNx(91480);
			case (PatternKinds.PivotItemKind)8:
				return Resources2.StringTable.IUuZohKNx(91490);
			case (PatternKinds.PivotItemKind)9:
				return Resources2.StringTable.IUuZohKNx(91508);
			case (PatternKinds.PivotItemKind)10:
				return Resources2.StringTable.IUuZohKNx(91524);
			case (PatternKinds.PivotItemKind)11:
				return Resources2.StringTable.IUuZohKNx(91542);
			case (PatternKinds.PivotItemKind)12:
				return Resources2.StringTable.IUuZohKNx(91552);
			case (PatternKinds.PivotItemKind)13:
				return Resources2.StringTable.IUuZohKNx(91564);
			case (PatternKinds.PivotItemKind)14:
				return Resources2.StringTable.IUuZohKNx(91578);
			}
		}

		/// <summary>
		/// Works like ParsePivotGroupByType: an exact, case-sensitive lookup in a lazily built,
		/// cached dictionary of 15 keys, followed by a translation from the dictionary index to a
		/// kind value.
		/// </summary>
		internal static PatternKinds.PivotItemKind ParsePatternKind(string name)
		{
			string text = name;
			if (text != null)
			{
				// Built on the first non-null call; the 15 keys must be distinct or Add throws.
				if (Caches.LookupCache.vQBF2UIqvv == null)
				{
					Dictionary<string, int> dictionary = new Dictionary<string, int>(15);
					dictionary.Add(Resources2.StringTable.IUuZohKNx(91592), 0);
					dictionary.Add(Resources2.StringTable.IUuZohKNx(91604), 1);
					dictionary.Add(Resources2.StringTable.IUuZohKNx(91622), 2);
					dictionary.Add(Resources2.StringTable.IUuZohKNx(91632), 3);
					dictionary.Add(Resources2.StringTable.IUuZohKNx(91646), 4);
					dictionary.Add(Resources2.StringTable.IUuZohKNx(91662), 5);
					dictionary.Add(Resources2.StringTable.IUuZohKNx(91676), 6);
					dictionary.Add(Resources2.StringTable.IUuZohKNx(91686), 7);
					dictionary.Add(Resources2.StringTable.IUuZohKNx(91696), 8);
					dictionary.Add(Resources2.StringTable.IUuZohKNx(91714), 9);
					dictionary.Add(Resources2.StringTable.IUuZohKNx(91730), 10);
					dictionary.Add(Resources2.StringTable.IUuZohKNx(91748), 11);
					dictionary.Add(Resources2.StringTable.IUuZohKNx(91758), 12);
					dictionary.Add(Resources2.StringTable.IUuZohKNx(91768), 13);
					dictionary.Add(Resources2.StringTable.IUuZohKNx(91780), 14);
					Caches.LookupCache.vQBF2UIqvv = dictionary;
				}
				if (Caches.LookupCache.vQBF2UIqvv.TryGetValue(text, out var value))
				{
					// The index is not always the kind value. For example, index 2 gives kind 5, 3
					// gives 4, 4 gives 3, 5 gives 13, 11 gives 2, 12 gives 11 and 13 gives 12,
					// while the other indexes map to the same number.
					switch (value)
					{
					case 0:
						return (PatternKinds.PivotItemKind)0;
					case 1:
						return (PatternKinds.PivotItemKind)1;
					case 2:
						return (PatternKinds.PivotItemKind)5;
					case 3:
						return (PatternKinds.PivotItemKind)4;
					case 4:
						return (PatternKinds.PivotItemKind)3;
					case 5:
						return (PatternKinds.PivotItemKind)13;
					case 6:
						return (PatternKinds.PivotItemKind)6;
					case 7:
						return (PatternKinds.PivotItemKind)7;
					case 8:
						return (PatternKinds.PivotItemKind)8;
					case 9:
						return (PatternKinds.PivotItemKind)9;
					case 10:
						return (PatternKinds.PivotItemKind)10;
					case 11:
						return (PatternKinds.PivotItemKind)2;
					case 12:
						return (PatternKinds.PivotItemKind)11;
					case 13:
						return (PatternKinds.PivotItemKind)12;
					case 14:
						return (PatternKinds.PivotItemKind)14;
					}
				}
			}
			// Null or unknown input gives kind 1, which is also the result for dictionary index 1.
			return (PatternKinds.PivotItemKind)1;
		}

		/// <summary>
		/// Clip and Ellipsis have their own entries, and every other value shares the Overflow
		/// entry.
		/// </summary>
		internal static string GetTextOverflowTypeName(TextOverflowType overflowType)
		{
			switch (overflowType)
			{
			case TextOverflowType.Clip:
				return Resources2.StringTable.IUuZohKNx(91794);
			case TextOverflowType.Ellipsis:
				return Resources2.StringTable.IUuZohKNx(91806);
			// An undefined value produces the same string as Overflow, so the round trip through
			// ParseTextOverflowType yields Overflow.
			default:
				return Resources2.StringTable.IUuZohKNx(91826);
			case TextOverflowType.Overflow:
				return Resources2.StringTable.IUuZohKNx(91826);
			}
		}

		/// <summary>
		/// Compares the input against three string-table entries with ordinal, case-sensitive
		/// string equality, checking the Clip entry first and then the Ellipsis entry.
		/// </summary>
		internal static TextOverflowType ParseTextOverflowType(string name)
		{
			string text = name;
			if (text != null)
			{
				if (!(text == Resources2.StringTable.IUuZohKNx(91846)))
				{
					if (!(text == Resources2.StringTable.IUuZohKNx(91858)))
					{
						// Whether or not this third comparison matches, the result is Overflow.
						if (text == Resources2.StringTable.IUuZohKNx(91878))
						{
							return TextOverflowType.Overflow;
						}
						return TextOverflowType.Overflow;
					}
					return TextOverflowType.Ellipsis;
				}
				return TextOverflowType.Clip;
			}
			// Null input also gives Overflow, the same default used for unmatched names.
			return TextOverflowType.Overflow;
		}

		/// <summary>
		/// Kinds 0 to 4 each have an entry, and any other value gets a separate default entry.
		/// </summary>
		internal static string GetDisplayKindName(DisplayKinds.DisplayKind kind)
		{
			DisplayKinds.DisplayKind displayKind = kind;
			switch (displayKind)
			{
			// This default entry is not among the strings ParseDisplayKind checks, so the name it
			// returns parses back as kind 1.
			default:
				return Resources2.StringTable.IUuZohKNx(91898);
			case (DisplayKinds.DisplayKind)0:
				return Resources2.StringTable.IUuZohKNx(91904);
			case (DisplayKinds.DisplayKind)1:
				return Resources2.StringTable.IUuZohKNx(91910);
			case (DisplayKinds.DisplayKind)2:
				return Resources2.StringTable.IUuZohKNx(91916);
			case (DisplayKinds.DisplayKind)3:
				return Resources2.StringTable.IUuZohKNx(91922);
			case (DisplayKinds.DisplayKind)4:
				return Resources2.StringTable.IUuZohKNx(91928);
			}
		}

		/// <summary>
		/// Tries five string-table entries in turn with exact, case-sensitive equality and returns
		/// kinds 0 to 4 in that order on a match.
		/// </summary>
		internal static DisplayKinds.DisplayKind ParseDisplayKind(string name)
		{
			string text = name;
			if (text != null)
			{
				if (!(text == Resources2.StringTable.IUuZohKNx(91934)))
				{
					if (!(text == Resources2.StringTable.IUuZohKNx(91940)))
					{
						if (!(text == Resources2.StringTable.IUuZohKNx(91946)))
						{
							if (!(text == Resources2.StringTable.IUuZohKNx(91952)))
							{
								if (!(text == Resources2.StringTable.IUuZohKNx(91958)))
								{
									// An unmatched name falls back to kind 1, the same result as a
									// match on the second entry.
									return (DisplayKinds.DisplayKind)1;
								}
								return (DisplayKinds.DisplayKind)4;
							}
							return (DisplayKinds.DisplayKind)3;
						}
						return (DisplayKinds.DisplayKind)2;
					}
					return (DisplayKinds.DisplayKind)1;
				}
				return (DisplayKinds.DisplayKind)0;
			}
			// Null input also gives kind 1.
			return (DisplayKinds.DisplayKind)1;
		}

		/// <summary>
		/// Returns the text between the last backslash and the last occurrence of a string-table
		/// marker. Only the backslash counts as a separator, and a null path throws when
		/// LastIndexOf is called on it.
		/// </summary>
		internal static string ExtractFileBaseName(string path)
		{
			// String.LastIndexOf(string) with no comparison argument uses the current culture's
			// comparison rules.
			int extensionIndex = path.LastIndexOf(Resources2.StringTable.IUuZohKNx(91964));
			// With no backslash this is -1, so the result starts at index 0. For example, a marker
			// found at index 4 yields the first 4 characters.
			int slashIndex = path.LastIndexOf('\\');
			// Without the marker in the file name the result is empty, not the whole file name.
			if (extensionIndex > slashIndex)
			{
				// The last marker comes after the last backslash, so the length is never negative.
				return path.Substring(slashIndex + 1, extensionIndex - slashIndex - 1);
			}
			// Also reached when the marker appears only before the last backslash, that is, in a
			// folder part of the path.
			return "";
		}
	}
}
