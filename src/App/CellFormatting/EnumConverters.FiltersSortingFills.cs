/*
 * Converts between strings and enum values for dynamic filters, date-time grouping, chart display
 * units, sort order, filter operators, picture fills, mirroring, rectangle alignment, calculation
 * mode and text orientation. The text comes from StringTable by numeric key, apart from one
 * empty-string fallback. Methods that produce text switch on the enum and use a fixed entry, an
 * empty string or null for values without a case. Parse methods return a fixed default for null or
 * unrecognised input. Three of them build a string-to-index dictionary on first use, keep it in a
 * LookupCache field and then switch on the index; the rest compare against each entry in turn.
 */
using System.Collections.Generic;
using Resources2;
using Caches;

namespace App.CellFormatting
{
	internal partial class EnumConverters
	{
		/// <summary>
		/// Works in two steps: the cached dictionary turns the text into an index from 0 to 33, and
		/// the switch turns that index into the enum value. For example, a name equal to
		/// StringTable.Get(60470) finds index 1 and returns BelowAverage. Null text, unknown text,
		/// or an index without a case all return None.
		/// </summary>
		internal static Aspose.Cells.DynamicFilterType ParseDynamicFilterType(string name)
		{
			string text;
			int num;
			// The null check has to come before the lookup because Dictionary.TryGetValue throws
			// ArgumentNullException for a null key.
			if ((text = name) == null)
			{
				return Aspose.Cells.DynamicFilterType.None;
			}
			// The dictionary is built only while the cache field is null, so later calls reuse it.
			// The capacity of 34 matches the number of entries added. Dictionary.Add throws
			// ArgumentException on a repeated key, so the 34 table texts must be distinct.
			if (LookupCache.DynamicFilterTypes == null)
			{
				Dictionary<string, int> dictionary = new Dictionary<string, int>(34);
				dictionary.Add(StringTable.Get(60442), 0);
				dictionary.Add(StringTable.Get(60470), 1);
				dictionary.Add(StringTable.Get(60498), 2);
				dictionary.Add(StringTable.Get(60520), 3);
				dictionary.Add(StringTable.Get(60546), 4);
				dictionary.Add(StringTable.Get(60566), 5);
				dictionary.Add(StringTable.Get(60586), 6);
				dictionary.Add(StringTable.Get(60594), 7);
				dictionary.Add(StringTable.Get(60602), 8);
				dictionary.Add(StringTable.Get(60610), 9);
				dictionary.Add(StringTable.Get(60618), 10);
				dictionary.Add(StringTable.Get(60626), 11);
				dictionary.Add(StringTable.Get(60634), 12);
				dictionary.Add(StringTable.Get(60642), 13);
				dictionary.Add(StringTable.Get(60650), 14);
				dictionary.Add(StringTable.Get(60658), 15);
				dictionary.Add(StringTable.Get(60668), 16);
				dictionary.Add(StringTable.Get(60678), 17);
				dictionary.Add(StringTable.Get(60688), 18);
				dictionary.Add(StringTable.Get(60710), 19);
				dictionary.Add(StringTable.Get(60736), 20);
				dictionary.Add(StringTable.Get(60756), 21);
				dictionary.Add(StringTable.Get(60776), 22);
				dictionary.Add(StringTable.Get(60784), 23);
				dictionary.Add(StringTable.Get(60792), 24);
				dictionary.Add(StringTable.Get(60800), 25);
				dictionary.Add(StringTable.Get(60808), 26);
				dictionary.Add(StringTable.Get(60830), 27);
				dictionary.Add(StringTable.Get(60856), 28);
				dictionary.Add(StringTable.Get(60876), 29);
				dictionary.Add(StringTable.Get(60896), 30);
				dictionary.Add(StringTable.Get(60910), 31);
				dictionary.Add(StringTable.Get(60930), 32);
				dictionary.Add(StringTable.Get(60954), 33);
				// The dictionary is stored only once it is complete. If an Add call throws, the
				// field stays null and the next call starts the build again, instead of keeping a
				// partial table.
				LookupCache.DynamicFilterTypes = dictionary;
			}
			if (!LookupCache.DynamicFilterTypes.TryGetValue(text, out num))
			{
				return Aspose.Cells.DynamicFilterType.None;
			}
			// Each case number is the value given to Add for one table entry above. Changing
			// either the Add values or the cases changes which text maps to which enum value.
			switch (num)
			{
			case 0:
				return Aspose.Cells.DynamicFilterType.AboveAverage;
			case 1:
				return Aspose.Cells.DynamicFilterType.BelowAverage;
			case 2:
				return Aspose.Cells.DynamicFilterType.LastMonth;
			case 3:
				return Aspose.Cells.DynamicFilterType.LastQuarter;
			case 4:
				return Aspose.Cells.DynamicFilterType.LastWeek;
			case 5:
				return Aspose.Cells.DynamicFilterType.LastYear;
			case 6:
				return Aspose.Cells.DynamicFilterType.January;
			case 7:
				return Aspose.Cells.DynamicFilterType.Februray;
			case 8:
				return Aspose.Cells.DynamicFilterType.March;
			case 9:
				return Aspose.Cells.DynamicFilterType.April;
			case 10:
				return Aspose.Cells.DynamicFilterType.May;
			case 11:
				return Aspose.Cells.DynamicFilterType.June;
			case 12:
				return Aspose.Cells.DynamicFilterType.July;
			case 13:
				return Aspose.Cells.DynamicFilterType.August;
			case 14:
				return Aspose.Cells.DynamicFilterType.September;
			case 15:
				return Aspose.Cells.DynamicFilterType.October;
			case 16:
				return Aspose.Cells.DynamicFilterType.November;
			case 17:
				return Aspose.Cells.DynamicFilterType.December;
			case 18:
				return Aspose.Cells.DynamicFilterType.NextMonth;
			case 19:
				return Aspose.Cells.DynamicFilterType.NextQuarter;
			case 20:
				return Aspose.Cells.DynamicFilterType.NextWeek;
			case 21:
				return Aspose.Cells.DynamicFilterType.NextYear;
			case 22:
				return Aspose.Cells.DynamicFilterType.Quarter1;
			case 23:
				return Aspose.Cells.DynamicFilterType.Quarter2;
			case 24:
				return Aspose.Cells.DynamicFilterType.Quarter3;
			case 25:
				return Aspose.Cells.DynamicFilterType.Quarter4;
			case 26:
				return Aspose.Cells.DynamicFilterType.ThisMonth;
			case 27:
				return Aspose.Cells.DynamicFilterType.ThisQuarter;
			case 28:
				return Aspose.Cells.DynamicFilterType.ThisWeek;
			case 29:
				return Aspose.Cells.DynamicFilterType.ThisYear;
			case 30:
				return Aspose.Cells.DynamicFilterType.Today;
			case 31:
				return Aspose.Cells.DynamicFilterType.Tomorrow;
			case 32:
				return Aspose.Cells.DynamicFilterType.YearToDate;
			case 33:
				return Aspose.Cells.DynamicFilterType.Yesterday;
			}
			return Aspose.Cells.DynamicFilterType.None;
		}

		/// <summary>
		/// Values without their own case, including integers cast to the enum that have no name,
		/// take the default branch and get the StringTable.Get(60976) entry. In a C# switch, the
		/// position of default does not affect matching.
		/// </summary>
		internal static string DateTimeGroupingToName(Aspose.Cells.DateTimeGroupingType groupingType)
		{
			string result;
			switch (groupingType)
			{
			default:
				result = StringTable.Get(60976);
				break;
			case Aspose.Cells.DateTimeGroupingType.Day:
				result = StringTable.Get(60986);
				break;
			case Aspose.Cells.DateTimeGroupingType.Hour:
				result = StringTable.Get(60996);
				break;
			case Aspose.Cells.DateTimeGroupingType.Minute:
				result = StringTable.Get(61008);
				break;
			case Aspose.Cells.DateTimeGroupingType.Month:
				result = StringTable.Get(61024);
				break;
			case Aspose.Cells.DateTimeGroupingType.Second:
				result = StringTable.Get(61038);
				break;
			case Aspose.Cells.DateTimeGroupingType.Year:
				result = StringTable.Get(61054);
				break;
			}
			return result;
		}

		/// <summary>
		/// Uses string ==, which is ordinal and case-sensitive. It checks the entries in order and
		/// returns on the first match. Null or unmatched text falls back to Day, so callers cannot
		/// tell an unknown name from a real Day. It compares against different table keys than the
		/// ones DateTimeGroupingToName reads.
		/// </summary>
		internal static Aspose.Cells.DateTimeGroupingType ParseDateTimeGroupingType(string txt)
		{
			string text;
			if ((text = txt) != null)
			{
				if (text == StringTable.Get(61066))
				{
					return Aspose.Cells.DateTimeGroupingType.Day;
				}
				if (text == StringTable.Get(61076))
				{
					return Aspose.Cells.DateTimeGroupingType.Hour;
				}
				if (text == StringTable.Get(61088))
				{
					return Aspose.Cells.DateTimeGroupingType.Minute;
				}
				if (text == StringTable.Get(61104))
				{
					return Aspose.Cells.DateTimeGroupingType.Month;
				}
				if (text == StringTable.Get(61118))
				{
					return Aspose.Cells.DateTimeGroupingType.Second;
				}
				if (text == StringTable.Get(61134))
				{
					return Aspose.Cells.DateTimeGroupingType.Year;
				}
			}
			return Aspose.Cells.DateTimeGroupingType.Day;
		}

		/// <summary>
		/// Follows the same comparison chain. No entry maps to None, so None is returned only for
		/// null or unmatched text.
		/// </summary>
		internal static Aspose.Cells.Charts.DisplayUnitType ParseDisplayUnitType(string txt)
		{
			string text;
			if ((text = txt) != null)
			{
				if (text == StringTable.Get(61146))
				{
					return Aspose.Cells.Charts.DisplayUnitType.Hundreds;
				}
				if (text == StringTable.Get(61166))
				{
					return Aspose.Cells.Charts.DisplayUnitType.Thousands;
				}
				if (text == StringTable.Get(61188))
				{
					return Aspose.Cells.Charts.DisplayUnitType.Millions;
				}
				if (text == StringTable.Get(61208))
				{
					return Aspose.Cells.Charts.DisplayUnitType.Billions;
				}
				if (text == StringTable.Get(61228))
				{
					return Aspose.Cells.Charts.DisplayUnitType.Trillions;
				}
			}
			return Aspose.Cells.Charts.DisplayUnitType.None;
		}

		/// <summary>
		/// None and any other value without a case give an empty string, not null and not a table
		/// entry. A caller that tests only for null will treat this result as a name.
		/// </summary>
		internal static string DisplayUnitToName(Aspose.Cells.Charts.DisplayUnitType displayUnitType)
		{
			string result;
			switch (displayUnitType)
			{
			case Aspose.Cells.Charts.DisplayUnitType.Hundreds:
				result = StringTable.Get(61250);
				break;
			case Aspose.Cells.Charts.DisplayUnitType.Thousands:
				result = StringTable.Get(61270);
				break;
			case Aspose.Cells.Charts.DisplayUnitType.Millions:
				result = StringTable.Get(61292);
				break;
			case Aspose.Cells.Charts.DisplayUnitType.Billions:
				result = StringTable.Get(61312);
				break;
			case Aspose.Cells.Charts.DisplayUnitType.Trillions:
				result = StringTable.Get(61332);
				break;
			default:
				result = "";
				break;
			}
			return result;
		}

		/// <summary>
		/// Only Ascending and Descending have their own entries. None and any other value get the
		/// entry read in the default branch.
		/// </summary>
		internal static string SortOrderToName(SortOrders.SortConditionOrder sortOrder)
		{
			switch (sortOrder)
			{
			case SortOrders.SortConditionOrder.Ascending:
				return StringTable.Get(61354);
			case SortOrders.SortConditionOrder.Descending:
				return StringTable.Get(61382);
			default:
				return StringTable.Get(61370);
			}
		}

		/// <summary>
		/// Only the five comparison operators listed return text. Equal, None and any other value
		/// fall to default and return null, so callers must check for null before using the result.
		/// </summary>
		internal static string FilterOperatorToSymbol(Aspose.Cells.FilterOperatorType filterOperatorType)
		{
			string result;
			switch (filterOperatorType)
			{
			case Aspose.Cells.FilterOperatorType.GreaterThan:
				result = StringTable.Get(61450);
				break;
			case Aspose.Cells.FilterOperatorType.LessThan:
				result = StringTable.Get(61430);
				break;
			case Aspose.Cells.FilterOperatorType.NotEqual:
				result = StringTable.Get(61476);
				break;
			case Aspose.Cells.FilterOperatorType.GreaterOrEqual:
				result = StringTable.Get(61496);
				break;
			case Aspose.Cells.FilterOperatorType.LessOrEqual:
				result = StringTable.Get(61396);
				break;
			default:
				result = null;
				break;
			}
			return result;
		}

		/// <summary>
		/// Uses the same cached two-step lookup as ParseDynamicFilterType, here with 7 entries.
		/// Null or unknown text returns Equal, the same result as index 5. Index 6 is the only
		/// route to None.
		/// </summary>
		internal static Aspose.Cells.FilterOperatorType ParseFilterOperatorType(string name)
		{
			string text;
			int num;
			if ((text = name) == null)
			{
				return Aspose.Cells.FilterOperatorType.Equal;
			}
			// The dictionary is built once, with capacity 7 matching the entries added. A repeated
			// table text would make Add throw before the field is assigned, which leaves it null.
			if (LookupCache.FilterOperatorTypes == null)
			{
				Dictionary<string, int> dictionary = new Dictionary<string, int>(7);
				dictionary.Add(StringTable.Get(61536), 0);
				dictionary.Add(StringTable.Get(61562), 1);
				dictionary.Add(StringTable.Get(61602), 2);
				dictionary.Add(StringTable.Get(61622), 3);
				dictionary.Add(StringTable.Get(61656), 4);
				dictionary.Add(StringTable.Get(61676), 5);
				dictionary.Add(StringTable.Get(61690), 6);
				LookupCache.FilterOperatorTypes = dictionary;
			}
			// A lookup miss returns Equal. Text that is not an operator therefore looks the same
			// to callers as an explicit equality.
			if (!LookupCache.FilterOperatorTypes.TryGetValue(text, out num))
			{
				return Aspose.Cells.FilterOperatorType.Equal;
			}
			switch (num)
			{
			case 0:
				return Aspose.Cells.FilterOperatorType.GreaterThan;
			case 1:
				return Aspose.Cells.FilterOperatorType.GreaterOrEqual;
			case 2:
				return Aspose.Cells.FilterOperatorType.LessThan;
			case 3:
				return Aspose.Cells.FilterOperatorType.LessOrEqual;
			case 4:
				return Aspose.Cells.FilterOperatorType.NotEqual;
			case 5:
				return Aspose.Cells.FilterOperatorType.Equal;
			case 6:
				return Aspose.Cells.FilterOperatorType.None;
			}
			return Aspose.Cells.FilterOperatorType.Equal;
		}

		/// <summary>
		/// The third comparison returns None, which is also the fallback. Matching it only ends the
		/// checks early and gives the same result as no match.
		/// </summary>
		internal static SortOrders.SortConditionOrder ParseSortOrder(string txt)
		{
			string text;
			if ((text = txt) != null)
			{
				if (text == StringTable.Get(61702))
				{
					return SortOrders.SortConditionOrder.Ascending;
				}
				if (text == StringTable.Get(61718))
				{
					return SortOrders.SortConditionOrder.Descending;
				}
				if (text == StringTable.Get(61732))
				{
					return SortOrders.SortConditionOrder.None;
				}
			}
			return SortOrders.SortConditionOrder.None;
		}

		/// <summary>
		/// Stretch, Stack and StackAndScale have their own entries. Every other value, None
		/// included, gets the StringTable.Get(61744) entry.
		/// </summary>
		internal static string FillPictureToName(Aspose.Cells.Drawing.FillPictureType fillPictureType)
		{
			string result;
			switch (fillPictureType)
			{
			case Aspose.Cells.Drawing.FillPictureType.Stretch:
				result = StringTable.Get(61762);
				break;
			case Aspose.Cells.Drawing.FillPictureType.Stack:
				result = StringTable.Get(61780);
				break;
			case Aspose.Cells.Drawing.FillPictureType.StackAndScale:
				result = StringTable.Get(61794);
				break;
			default:
				result = StringTable.Get(61744);
				break;
			}
			return result;
		}

		/// <summary>
		/// Checks Stack, then Stretch, then StackAndScale, and stops at the first equal string.
		/// Null or unknown text returns Stretch, the same as the second match.
		/// </summary>
		internal static Aspose.Cells.Drawing.FillPictureType ParseFillPictureType(string txt)
		{
			string text;
			if ((text = txt) != null)
			{
				if (text == StringTable.Get(61818))
				{
					return Aspose.Cells.Drawing.FillPictureType.Stack;
				}
				if (text == StringTable.Get(61832))
				{
					return Aspose.Cells.Drawing.FillPictureType.Stretch;
				}
				if (text == StringTable.Get(61850))
				{
					return Aspose.Cells.Drawing.FillPictureType.StackAndScale;
				}
			}
			return Aspose.Cells.Drawing.FillPictureType.Stretch;
		}

		/// <summary>
		/// The three named mirror values have entries. Any other value, None included, gets the
		/// default entry read at StringTable.Get(61874).
		/// </summary>
		internal static string MirrorTypeToName(Aspose.Cells.Drawing.MirrorType mirrorType)
		{
			string result;
			switch (mirrorType)
			{
			case Aspose.Cells.Drawing.MirrorType.Horizonal:
				result = StringTable.Get(61886);
				break;
			case Aspose.Cells.Drawing.MirrorType.Vertical:
				result = StringTable.Get(61892);
				break;
			case Aspose.Cells.Drawing.MirrorType.Both:
				result = StringTable.Get(61898);
				break;
			default:
				result = StringTable.Get(61874);
				break;
			}
			return result;
		}

		/// <summary>
		/// The fourth comparison returns None, the same as the fallback after the chain. Null input
		/// skips every comparison.
		/// </summary>
		internal static Aspose.Cells.Drawing.MirrorType ParseMirrorType(string txt)
		{
			string text;
			if ((text = txt) != null)
			{
				if (text == StringTable.Get(61906))
				{
					return Aspose.Cells.Drawing.MirrorType.Horizonal;
				}
				if (text == StringTable.Get(61912))
				{
					return Aspose.Cells.Drawing.MirrorType.Vertical;
				}
				if (text == StringTable.Get(61918))
				{
					return Aspose.Cells.Drawing.MirrorType.Both;
				}
				if (text == StringTable.Get(61926))
				{
					return Aspose.Cells.Drawing.MirrorType.None;
				}
			}
			return Aspose.Cells.Drawing.MirrorType.None;
		}

		/// <summary>
		/// Nine alignments have their own entries. Any value without a case gets the
		/// StringTable.Get(61938) entry from the default branch.
		/// </summary>
		internal static string RectangleAlignmentToName(Aspose.Cells.Drawing.RectangleAlignmentType alignmentType)
		{
			string result;
			switch (alignmentType)
			{
			default:
				result = StringTable.Get(61938);
				break;
			case Aspose.Cells.Drawing.RectangleAlignmentType.Bottom:
				result = StringTable.Get(61944);
				break;
			case Aspose.Cells.Drawing.RectangleAlignmentType.BottomLeft:
				result = StringTable.Get(61950);
				break;
			case Aspose.Cells.Drawing.RectangleAlignmentType.BottomRight:
				result = StringTable.Get(61958);
				break;
			case Aspose.Cells.Drawing.RectangleAlignmentType.Center:
				result = StringTable.Get(61966);
				break;
			case Aspose.Cells.Drawing.RectangleAlignmentType.Left:
				result = StringTable.Get(61976);
				break;
			case Aspose.Cells.Drawing.RectangleAlignmentType.Right:
				result = StringTable.Get(61982);
				break;
			case Aspose.Cells.Drawing.RectangleAlignmentType.Top:
				result = StringTable.Get(61988);
				break;
			case Aspose.Cells.Drawing.RectangleAlignmentType.TopLeft:
				result = StringTable.Get(61994);
				break;
			case Aspose.Cells.Drawing.RectangleAlignmentType.TopRight:
				result = StringTable.Get(62002);
				break;
			}
			return result;
		}

		/// <summary>
		/// Uses a cached lookup of 9 entries, from the index in the dictionary to the alignment
		/// value. Null or unknown text returns Top, the same result as index 6, so a caller cannot
		/// tell an unrecognised name from a real Top.
		/// </summary>
		internal static Aspose.Cells.Drawing.RectangleAlignmentType ParseRectangleAlignmentType(string name)
		{
			string text;
			int num;
			if ((text = name) == null)
			{
				return Aspose.Cells.Drawing.RectangleAlignmentType.Top;
			}
			// The capacity of 9 matches the Add calls. As with the other caches, the field is set
			// only after every entry has been added without an exception.
			if (LookupCache.RectangleAlignmentTypes == null)
			{
				Dictionary<string, int> dictionary = new Dictionary<string, int>(9);
				dictionary.Add(StringTable.Get(62010), 0);
				dictionary.Add(StringTable.Get(62016), 1);
				dictionary.Add(StringTable.Get(62024), 2);
				dictionary.Add(StringTable.Get(62032), 3);
				dictionary.Add(StringTable.Get(62042), 4);
				dictionary.Add(StringTable.Get(62048), 5);
				dictionary.Add(StringTable.Get(62054), 6);
				dictionary.Add(StringTable.Get(62060), 7);
				dictionary.Add(StringTable.Get(62068), 8);
				LookupCache.RectangleAlignmentTypes = dictionary;
			}
			if (!LookupCache.RectangleAlignmentTypes.TryGetValue(text, out num))
			{
				return Aspose.Cells.Drawing.RectangleAlignmentType.Top;
			}
			switch (num)
			{
			case 0:
				return Aspose.Cells.Drawing.RectangleAlignmentType.Bottom;
			case 1:
				return Aspose.Cells.Drawing.RectangleAlignmentType.BottomLeft;
			case 2:
				return Aspose.Cells.Drawing.RectangleAlignmentType.BottomRight;
			case 3:
				return Aspose.Cells.Drawing.RectangleAlignmentType.Center;
			case 4:
				return Aspose.Cells.Drawing.RectangleAlignmentType.Left;
			case 5:
				return Aspose.Cells.Drawing.RectangleAlignmentType.Right;
			case 6:
				return Aspose.Cells.Drawing.RectangleAlignmentType.Top;
			case 7:
				return Aspose.Cells.Drawing.RectangleAlignmentType.TopLeft;
			case 8:
				return Aspose.Cells.Drawing.RectangleAlignmentType.TopRight;
			}
			return Aspose.Cells.Drawing.RectangleAlignmentType.Top;
		}

		/// <summary>
		/// Automatic, AutomaticExceptTable and Manual have their own entries. Any other value falls
		/// to the default branch and gets StringTable.Get(62076).
		/// </summary>
		internal static string CalcModeToName(Aspose.Cells.CalcModeType calcModeType)
		{
			string result;
			switch (calcModeType)
			{
			default:
				result = StringTable.Get(62076);
				break;
			case Aspose.Cells.CalcModeType.Automatic:
				result = StringTable.Get(62088);
				break;
			case Aspose.Cells.CalcModeType.AutomaticExceptTable:
				result = StringTable.Get(62100);
				break;
			case Aspose.Cells.CalcModeType.Manual:
				result = StringTable.Get(62126);
				break;
			}
			return result;
		}

		/// <summary>
		/// Compares in order and returns on the first equal string. Null or unmatched text returns
		/// Automatic, the same as the first match.
		/// </summary>
		internal static Aspose.Cells.CalcModeType ParseCalcModeType(string txt)
		{
			string text;
			if ((text = txt) != null)
			{
				if (text == StringTable.Get(62142))
				{
					return Aspose.Cells.CalcModeType.Automatic;
				}
				if (text == StringTable.Get(62154))
				{
					return Aspose.Cells.CalcModeType.AutomaticExceptTable;
				}
				if (text == StringTable.Get(62180))
				{
					return Aspose.Cells.CalcModeType.Manual;
				}
			}
			return Aspose.Cells.CalcModeType.Automatic;
		}

		/// <summary>
		/// Only ClockWise, CounterClockWise and TopToBottom produce text. Every other orientation
		/// returns null, so callers must handle a missing name.
		/// </summary>
		internal static string TextOrientationToName(Aspose.Cells.TextOrientationType textOrientationType)
		{
			string result;
			switch (textOrientationType)
			{
			case Aspose.Cells.TextOrientationType.ClockWise:
				result = StringTable.Get(62196);
				break;
			case Aspose.Cells.TextOrientationType.CounterClockWise:
				result = StringTable.Get(62208);
				break;
			case Aspose.Cells.TextOrientationType.TopToBottom:
				result = StringTable.Get(62226);
				break;
			default:
				result = null;
				break;
			}
			return result;
		}
	}
}
