using System;
using Aspose.Cells;
using Aspose.Cells.Pivot;
using Aspose.Cells.Tables;

namespace BinaryRecordEnumConversion
{
	/// <summary>
	/// Converts between the engine's enumerations and the codes of the binary workbook records.
	/// </summary>
	internal static class EnumConverter
	{
		#region Cell formats

		internal static int ToHorizontalAlignmentCode(TextAlignmentType value)
		{
			switch (value)
			{
				case TextAlignmentType.Left: return 1;
				case TextAlignmentType.Center: return 2;
				case TextAlignmentType.Right: return 3;
				case TextAlignmentType.Fill: return 4;
				case TextAlignmentType.Justify: return 5;
				case TextAlignmentType.CenterAcross: return 6;
				case TextAlignmentType.Distributed: return 7;
			}
			return 0;
		}

		internal static int nR2YWmtrx(TextAlignmentType value) => ToHorizontalAlignmentCode(value);

		internal static int ToVerticalAlignmentCode(TextAlignmentType value)
		{
			switch (value)
			{
				case TextAlignmentType.Top: return 0;
				case TextAlignmentType.Center: return 1;
				case TextAlignmentType.Justify: return 3;
				case TextAlignmentType.Distributed: return 4;
			}
			return 2;
		}

		internal static int SHJIextc9(TextAlignmentType value) => ToVerticalAlignmentCode(value);

		/// <summary>
		/// The fill pattern code; the enumeration is numbered as the records number the patterns.
		/// </summary>
		internal static int ToPatternCode(BackgroundType value) => (int)value;

		internal static int ToBackgroundCode(BackgroundType value) => ToPatternCode(value);

		/// <summary>
		/// The border line code; the enumeration is numbered as the records number the lines.
		/// </summary>
		internal static int ToBorderLineCode(CellBorderType value) => (int)value;

		internal static int ToUnderlineCode(FontUnderlineType value)
		{
			switch (value)
			{
				case FontUnderlineType.Single: return 1;
				case FontUnderlineType.Double: return 2;
				case FontUnderlineType.Accounting: return 0x21;
				case FontUnderlineType.DoubleAccounting: return 0x22;
			}
			return 0;
		}

		/// <summary>
		/// The font scheme code: 0 none, 1 the major (heading) font, 2 the minor (body) font.
		/// </summary>
		internal static byte ToSchemeCode(string scheme)
		{
			switch (scheme)
			{
				case "major": return 1;
				case "minor": return 2;
			}
			return 0;
		}

		internal static byte ToFontSchemeCode(string scheme) => ToSchemeCode(scheme);

		#endregion

		#region Conditional formats and filters

		/// <summary>
		/// The comparison code of a conditional format rule.
		/// </summary>
		internal static int ho7Z6qjDO(OperatorType value)
		{
			switch (value)
			{
				case OperatorType.Between: return 1;
				case OperatorType.NotBetween: return 2;
				case OperatorType.Equal: return 3;
				case OperatorType.NotEqual: return 4;
				case OperatorType.GreaterThan: return 5;
				case OperatorType.LessThan: return 6;
				case OperatorType.GreaterOrEqual: return 7;
				case OperatorType.LessOrEqual: return 8;
			}
			return 0;
		}

		// The icon sets in the order of their record codes, from 0.
		private static readonly IconSetType[] IconSets =
		{
			IconSetType.Arrows3, IconSetType.ArrowsGray3, IconSetType.Flags3, IconSetType.TrafficLights31, IconSetType.TrafficLights32,
			IconSetType.Signs3, IconSetType.Symbols3, IconSetType.Symbols32, IconSetType.Arrows4, IconSetType.ArrowsGray4,
			IconSetType.RedToBlack4, IconSetType.Rating4, IconSetType.TrafficLights4, IconSetType.Arrows5, IconSetType.ArrowsGray5,
			IconSetType.Rating5, IconSetType.Quarters5, IconSetType.Stars3, IconSetType.Triangles3, IconSetType.Boxes5
		};

		/// <summary>
		/// The icon set code; -1 for no icon set.
		/// </summary>
		internal static int ToIconSetCode(IconSetType value) => Array.IndexOf(IconSets, value);

		internal static int ays(IconSetType value) => ToIconSetCode(value);

		internal static IconSetType ayr(int code) => code >= 0 && code < IconSets.Length ? IconSets[code] : IconSetType.None;

		// The dynamic filters in the order of their record codes; the codes 2 to 7 are unused.
		private static readonly DynamicFilterType[] DynamicFilters =
		{
			DynamicFilterType.None, DynamicFilterType.AboveAverage, DynamicFilterType.BelowAverage,
			DynamicFilterType.None, DynamicFilterType.None, DynamicFilterType.None, DynamicFilterType.None, DynamicFilterType.None,
			DynamicFilterType.Tomorrow, DynamicFilterType.Today, DynamicFilterType.Yesterday, DynamicFilterType.NextWeek,
			DynamicFilterType.ThisWeek, DynamicFilterType.LastWeek, DynamicFilterType.NextMonth, DynamicFilterType.ThisMonth,
			DynamicFilterType.LastMonth, DynamicFilterType.NextQuarter, DynamicFilterType.ThisQuarter, DynamicFilterType.LastQuarter,
			DynamicFilterType.NextYear, DynamicFilterType.ThisYear, DynamicFilterType.LastYear, DynamicFilterType.YearToDate,
			DynamicFilterType.Quarter1, DynamicFilterType.Quarter2, DynamicFilterType.Quarter3, DynamicFilterType.Quarter4,
			DynamicFilterType.January, DynamicFilterType.Februray, DynamicFilterType.March, DynamicFilterType.April,
			DynamicFilterType.May, DynamicFilterType.June, DynamicFilterType.July, DynamicFilterType.August,
			DynamicFilterType.September, DynamicFilterType.October, DynamicFilterType.November, DynamicFilterType.December
		};

		internal static int ToDynamicFilterCode(DynamicFilterType value) => value == DynamicFilterType.None ? 0 : Array.IndexOf(DynamicFilters, value);

		internal static DynamicFilterType lZVmjYsW0(int code) => code >= 0 && code < DynamicFilters.Length ? DynamicFilters[code] : DynamicFilterType.None;

		/// <summary>
		/// The comparison code of a custom filter: 1 less, 2 equal, 3 less or equal, 4 greater,
		/// 5 not equal, 6 greater or equal.
		/// </summary>
		internal static byte ToFilterOperatorCode(FilterOperatorType value)
		{
			switch (value)
			{
				case FilterOperatorType.LessThan: return 1;
				case FilterOperatorType.Equal: return 2;
				case FilterOperatorType.LessOrEqual: return 3;
				case FilterOperatorType.GreaterThan: return 4;
				case FilterOperatorType.NotEqual: return 5;
				case FilterOperatorType.GreaterOrEqual: return 6;
			}
			return 0;
		}

		internal static FilterOperatorType mJSUNv6uL(byte code)
		{
			switch (code)
			{
				case 1: return FilterOperatorType.LessThan;
				case 2: return FilterOperatorType.Equal;
				case 3: return FilterOperatorType.LessOrEqual;
				case 4: return FilterOperatorType.GreaterThan;
				case 5: return FilterOperatorType.NotEqual;
				case 6: return FilterOperatorType.GreaterOrEqual;
			}
			return FilterOperatorType.None;
		}

		// The date groupings in the order of their record codes.
		private static readonly DateTimeGroupingType[] DateGroupings =
		{
			DateTimeGroupingType.Year, DateTimeGroupingType.Month, DateTimeGroupingType.Day,
			DateTimeGroupingType.Hour, DateTimeGroupingType.Minute, DateTimeGroupingType.Second
		};

		internal static int ToDateGroupingCode(DateTimeGroupingType value) => Array.IndexOf(DateGroupings, value);

		internal static DateTimeGroupingType kOm1K1CHu(int code) => code >= 0 && code < DateGroupings.Length ? DateGroupings[code] : DateTimeGroupingType.Year;

		/// <summary>
		/// The calendar of a filter by its calendar number; null for none.
		/// </summary>
		internal static string Sk0CBA9Q3(int code)
		{
			switch (code)
			{
				case 1: return "gregorian";
				case 2: return "gregorianUs";
				case 3: return "japan";
				case 4: return "taiwan";
				case 5: return "korea";
				case 6: return "hijri";
				case 7: return "thai";
				case 8: return "hebrew";
				case 9: return "gregorianMeFrench";
				case 10: return "gregorianArabic";
				case 11: return "gregorianXlitEnglish";
				case 12: return "gregorianXlitFrench";
			}
			return null;
		}

		#endregion

		#region Tables and pivot tables

		/// <summary>
		/// Where a table's data comes from, by its record code (0 worksheet, 1 SharePoint, 2 XML,
		/// 3 query); an unknown code reads as a worksheet.
		/// </summary>
		internal static EnumHolders.SourceKind SF9q1prHW(int code) => code >= 0 && code <= 3 ? (EnumHolders.SourceKind)code : EnumHolders.SourceKind.Worksheet;

		/// <summary>
		/// The type number that a pivot filter keeps for its record code: the records number the
		/// filter types in the order of their names, from 1 for the count filter, as the pivot
		/// filter does.
		/// </summary>
		internal static int YdSEMLmI4(int code) => code;

		// The table style elements in the order of their record codes.
		private static readonly TableStyleElementType[] TableElements =
		{
			TableStyleElementType.WholeTable, TableStyleElementType.HeaderRow, TableStyleElementType.TotalRow,
			TableStyleElementType.FirstColumn, TableStyleElementType.LastColumn, TableStyleElementType.FirstRowStripe,
			TableStyleElementType.SecondRowStripe, TableStyleElementType.FirstColumnStripe, TableStyleElementType.SecondColumnStripe,
			TableStyleElementType.FirstHeaderCell, TableStyleElementType.LastHeaderCell, TableStyleElementType.FirstTotalCell,
			TableStyleElementType.LastTotalCell, TableStyleElementType.FirstSubtotalColumn, TableStyleElementType.SecondSubtotalColumn,
			TableStyleElementType.ThirdSubtotalColumn, TableStyleElementType.FirstSubtotalRow, TableStyleElementType.SecondSubtotalRow,
			TableStyleElementType.ThirdSubtotalRow, TableStyleElementType.BlankRow, TableStyleElementType.FirstColumnSubheading,
			TableStyleElementType.SecondColumnSubheading, TableStyleElementType.ThirdColumnSubheading, TableStyleElementType.FirstRowSubheading,
			TableStyleElementType.SecondRowSubheading, TableStyleElementType.ThirdRowSubheading, TableStyleElementType.PageFieldLabels,
			TableStyleElementType.PageFieldValues
		};

		/// <summary>
		/// The element code; a pivot style's grand total column and row share the codes of the
		/// last column and the total row.
		/// </summary>
		internal static int m8kdHWZl0(TableStyleElementType value)
		{
			if (value == TableStyleElementType.GrandTotalColumn)
				value = TableStyleElementType.LastColumn;
			else if (value == TableStyleElementType.GrandTotalRow)
				value = TableStyleElementType.TotalRow;
			return Array.IndexOf(TableElements, value);
		}

		internal static TableStyleElementType ToTableStyleElementType(int code)
		{
			if (code < 0 || code >= TableElements.Length)
				throw new ArgumentOutOfRangeException("code");
			return TableElements[code];
		}

		// The totals functions of a table column in the order of their record codes.
		private static readonly TotalsCalculation[] Totals =
		{
			TotalsCalculation.None, TotalsCalculation.Sum, TotalsCalculation.Min, TotalsCalculation.Max, TotalsCalculation.Average,
			TotalsCalculation.Count, TotalsCalculation.CountNums, TotalsCalculation.StdDev, TotalsCalculation.Var, TotalsCalculation.Custom
		};

		internal static TotalsCalculation p4aFNtmkW(int code) => code >= 0 && code < Totals.Length ? Totals[code] : TotalsCalculation.None;

		/// <summary>
		/// The subtotal function of a pivot item type code: 1 automatic, 2 sum, 3 count, 4 average,
		/// 5 max, 6 min, 7 product, 8 count numbers, 9 and 10 standard deviations, 11 and 12
		/// variances.
		/// </summary>
		internal static PivotFieldSubtotalType ayw(int code)
		{
			switch (code)
			{
				case 1: return PivotFieldSubtotalType.Automatic;
				case 2: return PivotFieldSubtotalType.Sum;
				case 3: return PivotFieldSubtotalType.Count;
				case 4: return PivotFieldSubtotalType.Average;
				case 5: return PivotFieldSubtotalType.Max;
				case 6: return PivotFieldSubtotalType.Min;
				case 7: return PivotFieldSubtotalType.Product;
				case 8: return PivotFieldSubtotalType.CountNums;
				case 9: return PivotFieldSubtotalType.Stdev;
				case 10: return PivotFieldSubtotalType.Stdevp;
				case 11: return PivotFieldSubtotalType.Var;
				case 12: return PivotFieldSubtotalType.Varp;
			}
			return PivotFieldSubtotalType.None;
		}

		/// <summary>
		/// The grouping of a pivot range; the enumeration is numbered as the records number them.
		/// </summary>
		internal static PivotGroupByType JQuy6Bbf6(byte code) => (PivotGroupByType)code;

		/// <summary>
		/// The source of a pivot cache: 1 external data, 2 a consolidation; any other code a
		/// worksheet range.
		/// </summary>
		internal static PivotTableSourceType xTttZGEnk(int code)
		{
			switch (code)
			{
				case 1: return PivotTableSourceType.External;
				case 2: return PivotTableSourceType.Consilidation;
			}
			return PivotTableSourceType.ListDatabase;
		}

		/// <summary>
		/// The cells that a pivot table's conditional format applies to, numbered as the records
		/// number them (0 the selection).
		/// </summary>
		internal static PivotConditionFormatScopeType LqfPMkVAk(int code) => (PivotConditionFormatScopeType)code;

		#endregion

		#region Names

		// The built-in defined names in the order of their codes.
		private static readonly string[] BuiltInNames =
		{
			"Consolidate_Area", "Auto_Open", "Auto_Close", "Extract", "Database", "Criteria", "Print_Area",
			"Print_Titles", "Recorder", "Data_Form", "Auto_Activate", "Auto_Deactivate", "Sheet_Title", "_FilterDatabase"
		};

		/// <summary>
		/// The code of a built-in defined name, with or without its "_xlnm." prefix; -1 for any
		/// other name.
		/// </summary>
		internal static int TViknTksF(string name)
		{
			if (name.StartsWith("_xlnm.", StringComparison.OrdinalIgnoreCase))
				name = name.Substring(6);
			for (int i = 0; i < BuiltInNames.Length; i++)
				if (string.Equals(BuiltInNames[i], name, StringComparison.OrdinalIgnoreCase))
					return i;
			return -1;
		}

		/// <summary>
		/// The built-in defined name of a code, without its "_xlnm." prefix; null for an unknown
		/// code.
		/// </summary>
		internal static string GetBuiltInName(int code)
		{
			return code >= 0 && code < BuiltInNames.Length ? BuiltInNames[code] : null;
		}

		#endregion
	}
}
