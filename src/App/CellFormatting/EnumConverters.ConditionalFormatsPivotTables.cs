/*
 * Converts text values to and from Aspose.Cells enumerations for conditional formatting (icon
 * sets, value types, text direction, data-bar axes, time periods) and pivot tables (source types,
 * auto-format codes, field types), plus a trailing-number parser and an icon-count lookup. Every
 * text value is fetched from Resources2.StringTable by numeric ID, so the exact spellings live in
 * that table, not here. Three parsers build a string-to-index dictionary on first use, keep it in
 * Caches.LookupCache and reuse it; a switch then turns the index into the enum value. On unknown
 * input, some parsers throw CellsException with InvalidData and others return a default.
 */
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;


namespace App.CellFormatting
{
	internal partial class EnumConverters
	{
		/// <summary>
		/// Maps a string to an IconSetType through a cached dictionary of 21 entries. A null key, a
		/// key missing from the dictionary, or a set IsFlagSet(2312) all reach the throw at the
		/// end, so this never returns a default.
		/// </summary>
		internal static Aspose.Cells.IconSetType ParseIconSetType(string value)
		{
			string key;
			// When IsFlagSet(2312) returns true, the lookup is skipped entirely and the method
			// throws for every input, including valid ones.
			if (!Resources2.StringTable.IsFlagSet(2312))
			{
				key = value;
				if (key != null)
				{
					// The dictionary is built only once, on the first call with a non-null key,
					// and stored in Caches.LookupCache; later calls reuse it. Dictionary.Add
					// throws if two table IDs yield the same string.
					if (Caches.LookupCache.IconSetTypeMap == null)
					{
						// Each integer value is only an index for the switch below, so adding an
						// icon set means adding both an entry here and a matching case there. For
						// example, the string at 55212 maps to index 7, which the switch turns
						// into Quarters5.
						Dictionary<string, int> dictionary = new Dictionary<string, int>(21);
						dictionary.Add(Resources2.StringTable.GetString(55064), 0);
						dictionary.Add(Resources2.StringTable.GetString(55082), 1);
						dictionary.Add(Resources2.StringTable.GetString(55100), 2);
						dictionary.Add(Resources2.StringTable.GetString(55118), 3);
						dictionary.Add(Resources2.StringTable.GetString(55144), 4);
						dictionary.Add(Resources2.StringTable.GetString(55170), 5);
						dictionary.Add(Resources2.StringTable.GetString(55196), 6);
						dictionary.Add(Resources2.StringTable.GetString(55212), 7);
						dictionary.Add(Resources2.StringTable.GetString(55234), 8);
						dictionary.Add(Resources2.StringTable.GetString(55252), 9);
						dictionary.Add(Resources2.StringTable.GetString(55270), 10);
						dictionary.Add(Resources2.StringTable.GetString(55296), 11);
						dictionary.Add(Resources2.StringTable.GetString(55312), 12);
						dictionary.Add(Resources2.StringTable.GetString(55332), 13);
						dictionary.Add(Resources2.StringTable.GetString(55354), 14);
						dictionary.Add(Resources2.StringTable.GetString(55388), 15);
						dictionary.Add(Resources2.StringTable.GetString(55422), 16);
						dictionary.Add(Resources2.StringTable.GetString(55454), 17);
						dictionary.Add(Resources2.StringTable.GetString(55470), 18);
						dictionary.Add(Resources2.StringTable.GetString(55486), 19);
						dictionary.Add(Resources2.StringTable.GetString(55510), 20);
						Caches.LookupCache.IconSetTypeMap = dictionary;
					}
					int num;
					// The string comparison is ordinal and case-sensitive, since the dictionary
					// uses the default string comparer.
					if (Caches.LookupCache.IconSetTypeMap.TryGetValue(key, out num))
					{
						switch (num)
						{
							case 0:
								return Aspose.Cells.IconSetType.Arrows3;
							case 1:
								return Aspose.Cells.IconSetType.Arrows4;
							case 2:
								return Aspose.Cells.IconSetType.Arrows5;
							case 3:
								return Aspose.Cells.IconSetType.ArrowsGray3;
							case 4:
								return Aspose.Cells.IconSetType.ArrowsGray4;
							case 5:
								return Aspose.Cells.IconSetType.ArrowsGray5;
							case 6:
								return Aspose.Cells.IconSetType.Flags3;
							case 7:
								return Aspose.Cells.IconSetType.Quarters5;
							case 8:
								return Aspose.Cells.IconSetType.Rating4;
							case 9:
								return Aspose.Cells.IconSetType.Rating5;
							case 10:
								return Aspose.Cells.IconSetType.RedToBlack4;
							case 11:
								return Aspose.Cells.IconSetType.Signs3;
							case 12:
								return Aspose.Cells.IconSetType.Symbols3;
							case 13:
								return Aspose.Cells.IconSetType.Symbols32;
							case 14:
								return Aspose.Cells.IconSetType.TrafficLights31;
							case 15:
								return Aspose.Cells.IconSetType.TrafficLights32;
							case 16:
								return Aspose.Cells.IconSetType.TrafficLights4;
							case 17:
								return Aspose.Cells.IconSetType.Stars3;
							case 18:
								return Aspose.Cells.IconSetType.Boxes5;
							case 19:
								return Aspose.Cells.IconSetType.Triangles3;
							case 20:
								return Aspose.Cells.IconSetType.None;
						}
					}
				}
			}
			// Reached for a null value, an unknown string, or when the flag check above
			// short-circuits the lookup.
			throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.InvalidData, Resources2.StringTable.GetString(55528));
		}

		/// <summary>
		/// Gives the text form of a FormatConditionValueType. Any enum value without a case returns
		/// null, so callers must handle a null result.
		/// </summary>
		internal static string FormatConditionValueTypeToString(Aspose.Cells.FormatConditionValueType value)
		{
			switch (value)
			{
				case Aspose.Cells.FormatConditionValueType.Formula:
					return Resources2.StringTable.GetString(55578);
				case Aspose.Cells.FormatConditionValueType.Max:
					return Resources2.StringTable.GetString(55596);
				case Aspose.Cells.FormatConditionValueType.Min:
					return Resources2.StringTable.GetString(55606);
				case Aspose.Cells.FormatConditionValueType.Number:
					return Resources2.StringTable.GetString(55616);
				case Aspose.Cells.FormatConditionValueType.Percent:
					return Resources2.StringTable.GetString(55626);
				case Aspose.Cells.FormatConditionValueType.Percentile:
					return Resources2.StringTable.GetString(55644);
				case Aspose.Cells.FormatConditionValueType.AutomaticMax:
					return Resources2.StringTable.GetString(55668);
				case Aspose.Cells.FormatConditionValueType.AutomaticMin:
					return Resources2.StringTable.GetString(55686);
				default:
					return null;
			}
		}

		/// <summary>
		/// Unlike the dictionary-based parsers, this never throws. A null or unrecognised string
		/// falls through to Context.
		/// </summary>
		internal static Aspose.Cells.TextDirectionType ParseTextDirection(string value)
		{
			string key;
			// The two IDs here (55704, 55730) differ from those used by TextDirectionToString
			// (55756, 55782); whether the texts agree depends on the string table.
			if ((key = value) != null)
			{
				if (!(key == Resources2.StringTable.GetString(55704)))
				{
					if (key == Resources2.StringTable.GetString(55730))
					{
						return Aspose.Cells.TextDirectionType.RightToLeft;
					}
				}
				else
				{
					return Aspose.Cells.TextDirectionType.LeftToRight;
				}
			}
			// Context is also the round trip for Context itself: TextDirectionToString returns
			// null for it, and a null passed back in lands here.
			return Aspose.Cells.TextDirectionType.Context;
		}

		/// <summary>
		/// Only the two explicit directions have text; Context and any other value give null.
		/// </summary>
		internal static string TextDirectionToString(Aspose.Cells.TextDirectionType value)
		{
			switch (value)
			{
				case Aspose.Cells.TextDirectionType.LeftToRight:
					return Resources2.StringTable.GetString(55756);
				case Aspose.Cells.TextDirectionType.RightToLeft:
					return Resources2.StringTable.GetString(55782);
				default:
					return null;
			}
		}

		/// <summary>
		/// Never throws. A null or unrecognised string yields DataBarAxisAutomatic.
		/// </summary>
		internal static Aspose.Cells.DataBarAxisPosition ParseDataBarAxisPosition(string value)
		{
			string key;
			if ((key = value) != null)
			{
				if (!(key == Resources2.StringTable.GetString(55808)))
				{
					if (key == Resources2.StringTable.GetString(55820))
					{
						return Aspose.Cells.DataBarAxisPosition.DataBarAxisMidpoint;
					}
				}
				else
				{
					return Aspose.Cells.DataBarAxisPosition.DataBarAxisNone;
				}
			}
			// Matches DataBarAxisPositionToString, which returns null for Automatic: passing that
			// null back in gives Automatic again.
			return Aspose.Cells.DataBarAxisPosition.DataBarAxisAutomatic;
		}

		/// <summary>
		/// Only Midpoint and None have text; Automatic and any other value give null.
		/// </summary>
		internal static string DataBarAxisPositionToString(Aspose.Cells.DataBarAxisPosition value)
		{
			switch (value)
			{
				case Aspose.Cells.DataBarAxisPosition.DataBarAxisMidpoint:
					return Resources2.StringTable.GetString(55836);
				case Aspose.Cells.DataBarAxisPosition.DataBarAxisNone:
					return Resources2.StringTable.GetString(55852);
				default:
					return null;
			}
		}

		/// <summary>
		/// Works like ParseIconSetType: a cached dictionary of 8 entries, with indices resolved by
		/// the switch below. A null key, an unknown key or a set IsFlagSet(2316) leads to the
		/// throw.
		/// </summary>
		internal static Aspose.Cells.FormatConditionValueType ParseFormatConditionValueType(string value)
		{
			string key;
			if (!Resources2.StringTable.IsFlagSet(2316))
			{
				key = value;
				if (key != null)
				{
					// Built once, on the first non-null call, then reused from Caches.LookupCache.
					// The index order matches the switch cases, not the order of
					// FormatConditionValueTypeToString.
					if (Caches.LookupCache.FormatConditionValueTypeMap == null)
					{
						Dictionary<string, int> dictionary = new Dictionary<string, int>(8);
						dictionary.Add(Resources2.StringTable.GetString(55864), 0);
						dictionary.Add(Resources2.StringTable.GetString(55882), 1);
						dictionary.Add(Resources2.StringTable.GetString(55892), 2);
						dictionary.Add(Resources2.StringTable.GetString(55902), 3);
						dictionary.Add(Resources2.StringTable.GetString(55912), 4);
						dictionary.Add(Resources2.StringTable.GetString(55930), 5);
						dictionary.Add(Resources2.StringTable.GetString(55954), 6);
						dictionary.Add(Resources2.StringTable.GetString(55972), 7);
						Caches.LookupCache.FormatConditionValueTypeMap = dictionary;
					}
					int num;
					// Lookup is exact and case-sensitive. A string in a different case is treated
					// as unknown and throws.
					if (Caches.LookupCache.FormatConditionValueTypeMap.TryGetValue(key, out num))
					{
						switch (num)
						{
							case 0:
								return Aspose.Cells.FormatConditionValueType.Formula;
							case 1:
								return Aspose.Cells.FormatConditionValueType.Max;
							case 2:
								return Aspose.Cells.FormatConditionValueType.Min;
							case 3:
								return Aspose.Cells.FormatConditionValueType.Number;
							case 4:
								return Aspose.Cells.FormatConditionValueType.Percent;
							case 5:
								return Aspose.Cells.FormatConditionValueType.Percentile;
							case 6:
								return Aspose.Cells.FormatConditionValueType.AutomaticMax;
							case 7:
								return Aspose.Cells.FormatConditionValueType.AutomaticMin;
						}
					}
				}
			}
			// Reached for a null value, an unknown string, or when IsFlagSet(2316) is true.
			throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.InvalidData, Resources2.StringTable.GetString(55990));
		}

		/// <summary>
		/// Gives the text for each of the ten time periods. Any other enum value returns null.
		/// </summary>
		internal static string TimePeriodTypeToString(Aspose.Cells.TimePeriodType value)
		{
			switch (value)
			{
				case Aspose.Cells.TimePeriodType.Today:
					return Resources2.StringTable.GetString(56066);
				case Aspose.Cells.TimePeriodType.Yesterday:
					return Resources2.StringTable.GetString(56080);
				case Aspose.Cells.TimePeriodType.Tomorrow:
					return Resources2.StringTable.GetString(56102);
				case Aspose.Cells.TimePeriodType.Last7Days:
					return Resources2.StringTable.GetString(56122);
				case Aspose.Cells.TimePeriodType.ThisMonth:
					return Resources2.StringTable.GetString(56144);
				case Aspose.Cells.TimePeriodType.LastMonth:
					return Resources2.StringTable.GetString(56166);
				case Aspose.Cells.TimePeriodType.NextMonth:
					return Resources2.StringTable.GetString(56188);
				case Aspose.Cells.TimePeriodType.ThisWeek:
					return Resources2.StringTable.GetString(56210);
				case Aspose.Cells.TimePeriodType.LastWeek:
					return Resources2.StringTable.GetString(56230);
				case Aspose.Cells.TimePeriodType.NextWeek:
					return Resources2.StringTable.GetString(56250);
				default:
					return null;
			}
		}

		/// <summary>
		/// Same cached-dictionary scheme as the other parsers, with 10 entries. A null key, an
		/// unknown key or a set IsFlagSet(2320) ends in the throw.
		/// </summary>
		internal static Aspose.Cells.TimePeriodType ParseTimePeriodType(string value)
		{
			string key;
			if (!Resources2.StringTable.IsFlagSet(2320))
			{
				key = value;
				if (key != null)
				{
					// The indices here follow a different order from TimePeriodTypeToString. Index
					// 0 means Last7Days, not Today, so only the switch below defines what each
					// index means.
					if (Caches.LookupCache.TimePeriodTypeMap == null)
					{
						Dictionary<string, int> dictionary = new Dictionary<string, int>(10);
						dictionary.Add(Resources2.StringTable.GetString(56270), 0);
						dictionary.Add(Resources2.StringTable.GetString(56292), 1);
						dictionary.Add(Resources2.StringTable.GetString(56314), 2);
						dictionary.Add(Resources2.StringTable.GetString(56334), 3);
						dictionary.Add(Resources2.StringTable.GetString(56356), 4);
						dictionary.Add(Resources2.StringTable.GetString(56376), 5);
						dictionary.Add(Resources2.StringTable.GetString(56398), 6);
						dictionary.Add(Resources2.StringTable.GetString(56418), 7);
						dictionary.Add(Resources2.StringTable.GetString(56432), 8);
						dictionary.Add(Resources2.StringTable.GetString(56452), 9);
						Caches.LookupCache.TimePeriodTypeMap = dictionary;
					}
					int num;
					if (Caches.LookupCache.TimePeriodTypeMap.TryGetValue(key, out num))
					{
						// Each case must agree with the dictionary index above. For example, the
						// string at 56418 is index 7, which resolves to Today.
						switch (num)
						{
							case 0:
								return Aspose.Cells.TimePeriodType.Last7Days;
							case 1:
								return Aspose.Cells.TimePeriodType.LastMonth;
							case 2:
								return Aspose.Cells.TimePeriodType.LastWeek;
							case 3:
								return Aspose.Cells.TimePeriodType.NextMonth;
							case 4:
								return Aspose.Cells.TimePeriodType.NextWeek;
							case 5:
								return Aspose.Cells.TimePeriodType.ThisMonth;
							case 6:
								return Aspose.Cells.TimePeriodType.ThisWeek;
							case 7:
								return Aspose.Cells.TimePeriodType.Today;
							case 8:
								return Aspose.Cells.TimePeriodType.Tomorrow;
							case 9:
								return Aspose.Cells.TimePeriodType.Yesterday;
						}
					}
				}
			}
			// Thrown for null, unknown text, or when IsFlagSet(2320) is set.
			throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.InvalidData, Resources2.StringTable.GetString(56474));
		}

		/// <summary>
		/// Returns how many icons an icon set shows, taken from the count built into each listed
		/// type: for example Rating4 gives 4, Boxes5 gives 5 and Stars3 gives 3.
		/// </summary>
		internal static int GetIconCount(Aspose.Cells.IconSetType value)
		{
			// Starts at 0, so None and any value not listed below return 0 rather than throwing.
			int result = 0;
			switch (value)
			{
				case Aspose.Cells.IconSetType.Arrows4:
				case Aspose.Cells.IconSetType.ArrowsGray4:
				case Aspose.Cells.IconSetType.Rating4:
				case Aspose.Cells.IconSetType.RedToBlack4:
				case Aspose.Cells.IconSetType.TrafficLights4:
					result = 4;
					break;
				case Aspose.Cells.IconSetType.Arrows5:
				case Aspose.Cells.IconSetType.ArrowsGray5:
				case Aspose.Cells.IconSetType.Quarters5:
				case Aspose.Cells.IconSetType.Rating5:
				case Aspose.Cells.IconSetType.Boxes5:
					result = 5;
					break;
				case Aspose.Cells.IconSetType.Arrows3:
				case Aspose.Cells.IconSetType.ArrowsGray3:
				case Aspose.Cells.IconSetType.Flags3:
				case Aspose.Cells.IconSetType.Signs3:
				case Aspose.Cells.IconSetType.Symbols3:
				case Aspose.Cells.IconSetType.Symbols32:
				case Aspose.Cells.IconSetType.TrafficLights31:
				case Aspose.Cells.IconSetType.TrafficLights32:
				case Aspose.Cells.IconSetType.Stars3:
				case Aspose.Cells.IconSetType.Triangles3:
					result = 3;
					break;
			}
			return result;
		}

		/// <summary>
		/// Returns the run of decimal digits at the end of a string as an integer, or -1 if there
		/// is none. For example, "Sheet12" gives 12, "42" gives 42, and "abc" gives -1.
		/// </summary>
		internal static int ParseTrailingNumber(string value)
		{
			// A null or empty string returns -1 without entering the loop.
			if (value != null && value.Length != 0)
			{
				int result = -1;
				// Any exception thrown while building or parsing the digits is caught and
				// swallowed, leaving the result at -1.
				try
				{
					bool flag = false;
					// Sized to the whole string, since at most every character can be a digit.
					StringBuilder stringBuilder = new StringBuilder(value.Length);
					// Scans from the last character backwards. For "Sheet12" it reads '2', then
					// '1', and stops at 't'.
					for (int i = value.Length - 1; i >= 0; i--)
					{
						char c = value[i];
						// Only ASCII '0' to '9' count as digits. The first character outside that
						// range ends the scan, so digits earlier in the string are ignored.
						if (c < '0' || c > '9')
						{
							break;
						}
						flag = true;
						// Inserting at position 0 restores the original left-to-right order: '2'
						// then '1' builds "12", not "21".
						stringBuilder.Insert(0, c);
					}
					// If the flag was never set, the last character was not a digit, so
					// ParseInteger is not called and the result stays -1.
					if (flag)
					{
						// ParseInteger is another member of this partial class. Any exception it
						// throws on the digit string is caught below.
						result = ParseInteger(stringBuilder.ToString());
					}
				}
				catch
				{
				}
				return result;
			}
			return -1;
		}

		/// <summary>
		/// Gives the text for the four pivot source types. Any other value returns null.
		/// </summary>
		internal static string PivotTableSourceTypeToString(Aspose.Cells.Pivot.PivotTableSourceType value)
		{
			switch (value)
			{
				case Aspose.Cells.Pivot.PivotTableSourceType.PivotTable:
					return Resources2.StringTable.GetString(56522);
				case Aspose.Cells.Pivot.PivotTableSourceType.ListDatabase:
					return Resources2.StringTable.GetString(56542);
				case Aspose.Cells.Pivot.PivotTableSourceType.External:
					return Resources2.StringTable.GetString(56564);
				case Aspose.Cells.Pivot.PivotTableSourceType.Consilidation:
					return Resources2.StringTable.GetString(56584);
				default:
					return null;
			}
		}

		/// <summary>
		/// Tests the string against four table entries in turn and throws on null or no match. The
		/// IDs differ from those used by PivotTableSourceTypeToString, so a round trip relies on
		/// the table texts agreeing.
		/// </summary>
		internal static Aspose.Cells.Pivot.PivotTableSourceType ParsePivotTableSourceType(string value)
		{
			string key;
			if ((key = value) != null)
			{
				// Comparisons use string equality, so matching is exact and case-sensitive.
				if (key == Resources2.StringTable.GetString(56614))
				{
					return Aspose.Cells.Pivot.PivotTableSourceType.ListDatabase;
				}
				if (key == Resources2.StringTable.GetString(56636))
				{
					return Aspose.Cells.Pivot.PivotTableSourceType.Consilidation;
				}
				if (key == Resources2.StringTable.GetString(56666))
				{
					return Aspose.Cells.Pivot.PivotTableSourceType.External;
				}
				if (key == Resources2.StringTable.GetString(56686))
				{
					return Aspose.Cells.Pivot.PivotTableSourceType.PivotTable;
				}
			}
			// A null value skips every comparison and also ends here.
			throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.InvalidData, Resources2.StringTable.GetString(56706));
		}

		/// <summary>
		/// Maps Report1 to Report10 and Table1 to Table10 onto the consecutive codes 4096 to 4115,
		/// in that order. For example, Table3 is the thirteenth entry, giving 4096 + 12 = 4108.
		/// </summary>
		internal static int AutoFormatTypeToCode(Aspose.Cells.Pivot.PivotTableAutoFormatType value)
		{
			switch (value)
			{
				case Aspose.Cells.Pivot.PivotTableAutoFormatType.Report1:
					return 4096;
				case Aspose.Cells.Pivot.PivotTableAutoFormatType.Report2:
					return 4097;
				case Aspose.Cells.Pivot.PivotTableAutoFormatType.Report3:
					return 4098;
				case Aspose.Cells.Pivot.PivotTableAutoFormatType.Report4:
					return 4099;
				case Aspose.Cells.Pivot.PivotTableAutoFormatType.Report5:
					return 4100;
				case Aspose.Cells.Pivot.PivotTableAutoFormatType.Report6:
					return 4101;
				case Aspose.Cells.Pivot.PivotTableAutoFormatType.Report7:
					return 4102;
				case Aspose.Cells.Pivot.PivotTableAutoFormatType.Report8:
					return 4103;
				case Aspose.Cells.Pivot.PivotTableAutoFormatType.Report9:
					return 4104;
				case Aspose.Cells.Pivot.PivotTableAutoFormatType.Report10:
					return 4105;
				case Aspose.Cells.Pivot.PivotTableAutoFormatType.Table1:
					return 4106;
				case Aspose.Cells.Pivot.PivotTableAutoFormatType.Table2:
					return 4107;
				case Aspose.Cells.Pivot.PivotTableAutoFormatType.Table3:
					return 4108;
				case Aspose.Cells.Pivot.PivotTableAutoFormatType.Table4:
					return 4109;
				case Aspose.Cells.Pivot.PivotTableAutoFormatType.Table5:
					return 4110;
				case Aspose.Cells.Pivot.PivotTableAutoFormatType.Table6:
					return 4111;
				case Aspose.Cells.Pivot.PivotTableAutoFormatType.Table7:
					return 4112;
				case Aspose.Cells.Pivot.PivotTableAutoFormatType.Table8:
					return 4113;
				case Aspose.Cells.Pivot.PivotTableAutoFormatType.Table9:
					return 4114;
				case Aspose.Cells.Pivot.PivotTableAutoFormatType.Table10:
					return 4115;
				// None and any value not listed map to 4117. Code 4116 is never produced.
				default:
					return 4117;
			}
		}

		/// <summary>
		/// Inverse of AutoFormatTypeToCode. For example, 4108 gives Table3, matching the forward
		/// mapping above.
		/// </summary>
		internal static Aspose.Cells.Pivot.PivotTableAutoFormatType CodeToAutoFormatType(int value)
		{
			switch (value)
			{
				case 4096:
					return Aspose.Cells.Pivot.PivotTableAutoFormatType.Report1;
				case 4097:
					return Aspose.Cells.Pivot.PivotTableAutoFormatType.Report2;
				case 4098:
					return Aspose.Cells.Pivot.PivotTableAutoFormatType.Report3;
				case 4099:
					return Aspose.Cells.Pivot.PivotTableAutoFormatType.Report4;
				case 4100:
					return Aspose.Cells.Pivot.PivotTableAutoFormatType.Report5;
				case 4101:
					return Aspose.Cells.Pivot.PivotTableAutoFormatType.Report6;
				case 4102:
					return Aspose.Cells.Pivot.PivotTableAutoFormatType.Report7;
				case 4103:
					return Aspose.Cells.Pivot.PivotTableAutoFormatType.Report8;
				case 4104:
					return Aspose.Cells.Pivot.PivotTableAutoFormatType.Report9;
				case 4105:
					return Aspose.Cells.Pivot.PivotTableAutoFormatType.Report10;
				case 4106:
					return Aspose.Cells.Pivot.PivotTableAutoFormatType.Table1;
				case 4107:
					return Aspose.Cells.Pivot.PivotTableAutoFormatType.Table2;
				case 4108:
					return Aspose.Cells.Pivot.PivotTableAutoFormatType.Table3;
				case 4109:
					return Aspose.Cells.Pivot.PivotTableAutoFormatType.Table4;
				case 4110:
					return Aspose.Cells.Pivot.PivotTableAutoFormatType.Table5;
				case 4111:
					return Aspose.Cells.Pivot.PivotTableAutoFormatType.Table6;
				case 4112:
					return Aspose.Cells.Pivot.PivotTableAutoFormatType.Table7;
				case 4113:
					return Aspose.Cells.Pivot.PivotTableAutoFormatType.Table8;
				case 4114:
					return Aspose.Cells.Pivot.PivotTableAutoFormatType.Table9;
				case 4115:
					return Aspose.Cells.Pivot.PivotTableAutoFormatType.Table10;
				// 4117 is the code AutoFormatTypeToCode emits for None, so None round-trips. Any
				// other unknown code, including 4116, also becomes None instead of throwing.
				case 4117:
					return Aspose.Cells.Pivot.PivotTableAutoFormatType.None;
				default:
					return Aspose.Cells.Pivot.PivotTableAutoFormatType.None;
			}
		}

		/// <summary>
		/// Gives the text for the row, column, page and data field types.
		/// </summary>
		internal static string PivotFieldTypeToString(Aspose.Cells.Pivot.PivotFieldType value)
		{
			switch (value)
			{
				case Aspose.Cells.Pivot.PivotFieldType.Row:
					return Resources2.StringTable.GetString(56774);
				case Aspose.Cells.Pivot.PivotFieldType.Column:
					return Resources2.StringTable.GetString(56792);
				case Aspose.Cells.Pivot.PivotFieldType.Page:
					return Resources2.StringTable.GetString(56810);
				case Aspose.Cells.Pivot.PivotFieldType.Data:
					return Resources2.StringTable.GetString(56830);
				// Undefined shares the default branch, so both it and any unlisted value return
				// null.
				case Aspose.Cells.Pivot.PivotFieldType.Undefined:
				default:
					return null;
			}
		}

	}
}
