using Aspose.Cells;
using Aspose.Cells.Pivot;

namespace PivotXmlEnums
{
    /// <summary>
    /// Converts pivot table enumerations to and from their XML names.
    /// </summary>
    internal static class EnumParser
    {
        // The pivot filter types of the package schema; a type's code is its place in the list.
        private static readonly string[] FilterTypes =
        {
            "unknown", "count", "percent", "sum", "captionEqual", "captionNotEqual",
            "captionBeginsWith", "captionNotBeginsWith", "captionEndsWith", "captionNotEndsWith",
            "captionContains", "captionNotContains", "captionGreaterThan", "captionGreaterThanOrEqual",
            "captionLessThan", "captionLessThanOrEqual", "captionBetween", "captionNotBetween",
            "valueEqual", "valueNotEqual", "valueGreaterThan", "valueGreaterThanOrEqual",
            "valueLessThan", "valueLessThanOrEqual", "valueBetween", "valueNotBetween",
            "dateEqual", "dateNotEqual", "dateOlderThan", "dateOlderThanOrEqual", "dateNewerThan",
            "dateNewerThanOrEqual", "dateBetween", "dateNotBetween", "tomorrow", "today", "yesterday",
            "nextWeek", "thisWeek", "lastWeek", "nextMonth", "thisMonth", "lastMonth", "nextQuarter",
            "thisQuarter", "lastQuarter", "nextYear", "thisYear", "lastYear", "yearToDate",
            "Q1", "Q2", "Q3", "Q4", "M1", "M2", "M3", "M4", "M5", "M6", "M7", "M8", "M9", "M10",
            "M11", "M12"
        };

        // The scopes of a pivot table's conditional format, in the order of their codes.
        private static readonly string[] ScopeTypes = { "selection", "data", "field" };

        /// <summary>
        /// The code of a pivot filter type name (0, unknown, for a name not in the list).
        /// </summary>
        internal static int eem(string name)
        {
            int index = System.Array.IndexOf(FilterTypes, name);
            return index < 0 ? 0 : index;
        }

        internal static string FilterTypeToString(int type)
        {
            return type >= 0 && type < FilterTypes.Length ? FilterTypes[type] : FilterTypes[0];
        }

        /// <summary>
        /// The scope of a conditional format from its name (selection for an unknown name).
        /// </summary>
        internal static PivotConditionFormatScopeType hB7ZClJjS(string name)
        {
            int index = System.Array.IndexOf(ScopeTypes, name);
            return (PivotConditionFormatScopeType)(index < 0 ? 0 : index);
        }

        internal static string ScopeTypeToString(PivotConditionFormatScopeType type)
        {
            int index = (int)type;
            return index >= 0 && index < ScopeTypes.Length ? ScopeTypes[index] : ScopeTypes[0];
        }

        /// <summary>
        /// The grouping of a field from the code of a binary group record: 0 ranges of values,
        /// then seconds, minutes, hours, days, months, quarters and years.
        /// </summary>
        internal static PivotGroupByType ToGroupByType(int code)
        {
            return (PivotGroupByType)code;
        }

        /// <summary>
        /// The reference text of an area on a sheet, such as "Sheet1!A1:C5" ('' around a sheet
        /// name that needs them).
        /// </summary>
        internal static string jGoCwBfHi(CellArea area, string sheetName)
        {
            string first = CellsHelper.CellIndexToName(area.StartRow, area.StartColumn);
            string address = area.StartRow == area.EndRow && area.StartColumn == area.EndColumn
                ? first
                : first + ":" + CellsHelper.CellIndexToName(area.EndRow, area.EndColumn);
            if (sheetName == null)
            {
                return address;
            }
            string sheet = NumericTextParsing.NumericText.NeedsQuotes(sheetName) ? "'" + sheetName.Replace("'", "''") + "'" : sheetName;
            return sheet + "!" + address;
        }
    }
}
