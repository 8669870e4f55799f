using System;
using System.Collections;
using System.Globalization;
using System.Text;
using System.Xml;
using Aspose.Cells;

namespace AutoFilterConditionWriting
{
    /// <summary>
    /// Writes a worksheet part with its auto filter conditions. The names that the readers of
    /// this tree read through lookups (the rows and cells that SheetXmlImport.WorksheetXmlReader
    /// reads, the auto filter and sort state of a table part that the table reader reads) are
    /// written through the same lookups.
    /// </summary>
    internal class ConditionWriter
    {
        private const string ExtensionNamespace = "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main";
        private const string FormulaNamespace = "http://schemas.microsoft.com/office/excel/2006/main";

        private PackageSheetParts.PackageSheetPart part;
        private StyleSerialization.StyleSheet styles;
        private OoxmlSaveOptions options;

        /// <summary>
        /// The writer of the workbook's style part, which the cells' style indexes go through.
        /// </summary>
        internal StylesPartExport.WorkbookXmlWriter iL8NuH3pfn;

        internal ConditionWriter(PackageSheetParts.PackageSheetPart sheet, StyleSerialization.StyleSheet styles, Aspose.Cells.OoxmlSaveOptions options)
        {
            this.part = sheet;
            this.styles = styles;
            this.options = options;
        }

        /// <summary>
        /// Writes the worksheet part: the sheet's view and format, its columns, its rows and cells,
        /// its auto filter, merged areas, print settings, page breaks, tables and extensions. The
        /// parts that need relationships to other parts (drawings, comments, hyperlinks to
        /// outside) are not written: their relationships are the package's hidden strings.
        /// </summary>
        internal void est(XmlTextWriter writer)
        {
            Worksheet sheet = part.Sheet;
            Cells cells = sheet.Cells;
            writer.WriteStartDocument(true);
            writer.WriteStartElement("worksheet", App.CellFormatting.EnumConverters.UseLegacyNameEncoding ? App.CellFormatting.EnumConverters.PlaceholderText1 : App.CellFormatting.EnumConverters.PlaceholderText2);
            writer.WriteAttributeString("xmlns", "r", null, RelationshipNamespace);
            WriteDimension(writer, cells);
            WriteSheetViews(writer, sheet);
            writer.WriteStartElement("sheetFormatPr");
            writer.WriteAttributeString("defaultRowHeight", ToText(cells.StandardHeight));
            writer.WriteEndElement();
            WriteColumns(writer, cells);
            WriteSheetData(writer, cells);
            AutoFilter autoFilter = sheet.AutoFilter;
            if (autoFilter != null && autoFilter.Range != null)
            {
                WriteAutoFilter(writer, autoFilter);
            }
            WriteMergedAreas(writer, cells);
            WritePageSettings(writer, sheet.PageSetup);
            WritePageBreaks(writer, sheet);
            WriteTableParts(writer);
            new App.SheetExport.SheetExtensionWriter(part).WriteExtensions(writer, this);
            writer.WriteEndElement();
            writer.WriteEndDocument();
        }

        /// <summary>
        /// Declares the prefixes of the extension namespaces that stored fragments use.
        /// </summary>
        internal void WritePrefixNamespaces(XmlTextWriter writer)
        {
            writer.WriteAttributeString("xmlns", "x14", null, ExtensionNamespace);
            writer.WriteAttributeString("xmlns", "xm", null, FormulaNamespace);
        }

        /// <summary>
        /// Declares the relationships prefix that stored fragments use.
        /// </summary>
        // The namespace of relationship ids, as the workbook part reader names it.
        private static string RelationshipNamespace
        {
            get { return Resources2.FeatureFlags.GetString(568550); }
        }

        internal void WriteDefaultNamespaces(XmlTextWriter writer)
        {
            writer.WriteAttributeString("xmlns", "r", null, RelationshipNamespace);
        }

        private void WriteDimension(XmlTextWriter writer, Cells cells)
        {
            int lastRow = Math.Max(cells.MaxDataRow, 0);
            int lastColumn = Math.Max(cells.MaxColumn, 0);
            writer.WriteStartElement("dimension");
            writer.WriteAttributeString("ref", "A1:" + CellsHelper.CellIndexToName(lastRow, lastColumn));
            writer.WriteEndElement();
        }

        private void WriteSheetViews(XmlTextWriter writer, Worksheet sheet)
        {
            writer.WriteStartElement("sheetViews");
            writer.WriteStartElement("sheetView");
            if (!sheet.IsGridlinesVisible)
            {
                writer.WriteAttributeString("showGridLines", "0");
            }
            if (sheet.IsSelected)
            {
                writer.WriteAttributeString("tabSelected", "1");
            }
            writer.WriteAttributeString("workbookViewId", "0");
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        private void WriteColumns(XmlTextWriter writer, Cells cells)
        {
            if (cells.Columns.Count == 0)
            {
                return;
            }
            writer.WriteStartElement("cols");
            foreach (Column column in cells.Columns)
            {
                writer.WriteStartElement("col");
                string index = ToText(column.Index + 1);
                writer.WriteAttributeString("min", index);
                writer.WriteAttributeString("max", index);
                writer.WriteAttributeString("width", ToText(column.Width));
                int styleIndex = column.GetStyleIndex();
                if (styleIndex != -1)
                {
                    writer.WriteAttributeString("style", ToText(GetFormatIndex(styleIndex)));
                }
                if (column.IsHidden)
                {
                    writer.WriteAttributeString("hidden", "1");
                }
                writer.WriteAttributeString("customWidth", "1");
                if (column.GetOutlineLevel() != 0)
                {
                    writer.WriteAttributeString("outlineLevel", ToText(column.GetOutlineLevel()));
                }
                if (column.method_14())
                {
                    writer.WriteAttributeString("collapsed", "1");
                }
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        private void WriteSheetData(XmlTextWriter writer, Cells cells)
        {
            writer.WriteStartElement("sheetData");
            foreach (Row row in cells.Rows)
            {
                writer.WriteStartElement(Key(573052));
                writer.WriteAttributeString(Key(573126), ToText(row.Index + 1));
                if (row.HasStyle())
                {
                    writer.WriteAttributeString(Key(573132), ToText(GetFormatIndex(row.GetStoredStyleIndex())));
                    writer.WriteAttributeString(Key(573138), Key(573166));
                }
                if (!row.IsHeightMatched)
                {
                    writer.WriteAttributeString(Key(573172), ToText(row.GetHeightInPoints()));
                    writer.WriteAttributeString(Key(573180), Key(573208));
                }
                if (row.IsHidden)
                {
                    writer.WriteAttributeString(Key(573214), Key(573230));
                }
                if (row.GetOutlineLevel() != 0)
                {
                    writer.WriteAttributeString(Key(573236), ToText(row.GetOutlineLevel()));
                }
                if (row.method_15())
                {
                    writer.WriteAttributeString(Key(573264), Key(573286));
                }
                for (int i = 0; i < row.GetCellCount(); i++)
                {
                    WriteCell(writer, row.GetCellByIndex(i));
                }
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        private static string Key(int key)
        {
            return Resources2.FeatureFlags.IUuZohKNx(key);
        }

        // A cell: its reference and style, then its formula and its value, with the kind of the
        // value. Text goes inline, so the cell needs no shared string; the reader reads formula
        // results that are text and errors alike as text, under the first of its two kinds.
        private void WriteCell(XmlTextWriter writer, Cell cell)
        {
            CellValueType type = cell.Type;
            string formula = cell.IsFormula ? cell.Formula : null;
            int styleIndex = GetFormatIndex(cell.GetStyleIndexOrDefault());
            if (type == CellValueType.IsNull && formula == null && styleIndex == 0)
            {
                return;
            }
            writer.WriteStartElement(Key(573354));
            writer.WriteAttributeString(Key(573366), CellsHelper.CellIndexToName(cell.Row, cell.Column));
            if (styleIndex != 0)
            {
                writer.WriteAttributeString(Key(573372), ToText(styleIndex));
            }
            switch (type)
            {
                case CellValueType.IsNull:
                    break;
                case CellValueType.IsString:
                    writer.WriteAttributeString(Key(573378), formula != null ? Key(573594) : Key(573560));
                    break;
                case CellValueType.IsBool:
                    writer.WriteAttributeString(Key(573378), Key(573610));
                    break;
                case CellValueType.IsError:
                    writer.WriteAttributeString(Key(573378), Key(573594));
                    break;
                default:
                    writer.WriteAttributeString(Key(573378), Key(573582));
                    break;
            }
            if (formula != null)
            {
                writer.WriteElementString(Key(573422), formula.StartsWith("=") ? formula.Substring(1) : formula);
            }
            switch (type)
            {
                case CellValueType.IsNull:
                    break;
                case CellValueType.IsString:
                    if (formula != null)
                    {
                        writer.WriteElementString(Key(573546), cell.StringValue);
                    }
                    else
                    {
                        // The text element and its space attribute as the shared strings part
                        // writer names them.
                        writer.WriteStartElement(Key(573552));
                        writer.WriteStartElement(Resources2.FeatureFlags.GetString(0xa5676));
                        writer.WriteAttributeString(Resources2.FeatureFlags.GetString(0xa567c), null, Resources2.FeatureFlags.GetString(0xa5692));
                        writer.WriteString(cell.StringValue);
                        writer.WriteEndElement();
                        writer.WriteEndElement();
                    }
                    break;
                case CellValueType.IsBool:
                    writer.WriteElementString(Key(573546), cell.BoolValue ? Key(573616) : ToText(0));
                    break;
                case CellValueType.IsError:
                    writer.WriteElementString(Key(573546), cell.StringValue);
                    break;
                default:
                    writer.WriteElementString(Key(573546), ToText(cell.DoubleValue));
                    break;
            }
            writer.WriteEndElement();
        }

        // The position of a style among the cell formats of the style part; 0 for a style that
        // has none.
        private int GetFormatIndex(int styleIndex)
        {
            object index = styles.xfIndexByStyle[styleIndex];
            return index == null ? 0 : (int)index;
        }

        private void WriteMergedAreas(XmlTextWriter writer, Cells cells)
        {
            CellAreas.CellAreaCollection areas = cells.GetMergedAreas();
            if (areas == null || areas.Count == 0)
            {
                return;
            }
            writer.WriteStartElement("mergeCells");
            writer.WriteAttributeString("count", ToText(areas.Count));
            for (int i = 0; i < areas.Count; i++)
            {
                writer.WriteStartElement("mergeCell");
                writer.WriteAttributeString("ref", ToReference(areas.GetArea(i)));
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        private void WritePageSettings(XmlTextWriter writer, PageSetup pageSetup)
        {
            if (pageSetup.PrintGridlines || pageSetup.PrintHeadings || pageSetup.CenterHorizontally || pageSetup.CenterVertically)
            {
                writer.WriteStartElement("printOptions");
                if (pageSetup.CenterHorizontally)
                    writer.WriteAttributeString("horizontalCentered", "1");
                if (pageSetup.CenterVertically)
                    writer.WriteAttributeString("verticalCentered", "1");
                if (pageSetup.PrintHeadings)
                    writer.WriteAttributeString("headings", "1");
                if (pageSetup.PrintGridlines)
                    writer.WriteAttributeString("gridLines", "1");
                writer.WriteEndElement();
            }
            writer.WriteStartElement("pageMargins");
            writer.WriteAttributeString("left", ToText(pageSetup.LeftMarginInch));
            writer.WriteAttributeString("right", ToText(pageSetup.RightMarginInch));
            writer.WriteAttributeString("top", ToText(pageSetup.TopMarginInch));
            writer.WriteAttributeString("bottom", ToText(pageSetup.BottomMarginInch));
            writer.WriteAttributeString("header", ToText(pageSetup.HeaderMarginInch));
            writer.WriteAttributeString("footer", ToText(pageSetup.FooterMarginInch));
            writer.WriteEndElement();
            writer.WriteStartElement("pageSetup");
            writer.WriteAttributeString("paperSize", ToText((int)pageSetup.PaperSize));
            if (pageSetup.IsPercentScale)
            {
                writer.WriteAttributeString("scale", ToText(pageSetup.Zoom));
            }
            else
            {
                writer.WriteAttributeString("fitToWidth", ToText(pageSetup.FitToPagesWide));
                writer.WriteAttributeString("fitToHeight", ToText(pageSetup.FitToPagesTall));
            }
            if (!pageSetup.IsAutoFirstPageNumber)
            {
                writer.WriteAttributeString("firstPageNumber", ToText(pageSetup.FirstPageNumber));
                writer.WriteAttributeString("useFirstPageNumber", "1");
            }
            writer.WriteAttributeString("orientation", pageSetup.Orientation == PageOrientationType.Landscape ? "landscape" : "portrait");
            writer.WriteEndElement();
            string header = JoinSections(pageSetup, true);
            string footer = JoinSections(pageSetup, false);
            if (header != null || footer != null)
            {
                writer.WriteStartElement("headerFooter");
                if (header != null)
                    writer.WriteElementString("oddHeader", header);
                if (footer != null)
                    writer.WriteElementString("oddFooter", footer);
                writer.WriteEndElement();
            }
        }

        // The whole header or footer: its three sections, each with its section code; null when
        // all are empty.
        private static string JoinSections(PageSetup pageSetup, bool header)
        {
            StringBuilder text = new StringBuilder();
            for (int i = 0; i < 3; i++)
            {
                string section = header ? pageSetup.GetHeader(i) : pageSetup.GetFooter(i);
                if (section != null)
                {
                    text.Append(section);
                }
            }
            return text.Length == 0 ? null : text.ToString();
        }

        private void WritePageBreaks(XmlTextWriter writer, Worksheet sheet)
        {
            HorizontalPageBreakCollection rowBreaks = sheet.HorizontalPageBreaks;
            if (rowBreaks != null && rowBreaks.Count > 0)
            {
                writer.WriteStartElement("rowBreaks");
                writer.WriteAttributeString("count", ToText(rowBreaks.Count));
                writer.WriteAttributeString("manualBreakCount", ToText(rowBreaks.Count));
                for (int i = 0; i < rowBreaks.Count; i++)
                {
                    HorizontalPageBreak pageBreak = rowBreaks[i];
                    writer.WriteStartElement("brk");
                    writer.WriteAttributeString("id", ToText(pageBreak.Row));
                    writer.WriteAttributeString("min", ToText(pageBreak.StartColumn));
                    writer.WriteAttributeString("max", ToText(pageBreak.EndColumn));
                    writer.WriteAttributeString("man", "1");
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
            VerticalPageBreakCollection columnBreaks = sheet.VerticalPageBreaks;
            if (columnBreaks != null && columnBreaks.Count > 0)
            {
                writer.WriteStartElement("colBreaks");
                writer.WriteAttributeString("count", ToText(columnBreaks.Count));
                writer.WriteAttributeString("manualBreakCount", ToText(columnBreaks.Count));
                for (int i = 0; i < columnBreaks.Count; i++)
                {
                    VerticalPageBreak pageBreak = columnBreaks[i];
                    writer.WriteStartElement("brk");
                    writer.WriteAttributeString("id", ToText(pageBreak.Column));
                    writer.WriteAttributeString("min", ToText(pageBreak.StartRow));
                    writer.WriteAttributeString("max", ToText(pageBreak.EndRow));
                    writer.WriteAttributeString("man", "1");
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
        }

        private void WriteTableParts(XmlTextWriter writer)
        {
            if (part.d2DOHeZBC.Count == 0)
            {
                return;
            }
            writer.WriteStartElement("tableParts");
            writer.WriteAttributeString("count", ToText(part.d2DOHeZBC.Count));
            foreach (DictionaryEntry entry in part.d2DOHeZBC)
            {
                writer.WriteStartElement("tablePart");
                writer.WriteAttributeString("r", "id", RelationshipNamespace, (string)entry.Value);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes an auto filter element: its range and its filter columns.
        /// </summary>
        internal static void WriteAutoFilter(XmlTextWriter writer, AutoFilter autoFilter)
        {
            writer.WriteStartElement(Resources2.FeatureFlags.GetString(554230));
            if (autoFilter.Range != null)
            {
                writer.WriteAttributeString("ref", autoFilter.Range);
            }
            WriteFilterColumns(writer, autoFilter);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes the conditions of a pivot table filter: its auto filter.
        /// </summary>
        internal static void WriteConditions(XmlTextWriter writer, AutoFilter autoFilter)
        {
            if (autoFilter != null)
            {
                WriteAutoFilter(writer, autoFilter);
            }
        }

        private static void WriteFilterColumns(XmlTextWriter writer, AutoFilter autoFilter)
        {
            FilterColumnCollection columns = autoFilter.FilterColumnCollection;
            for (int i = 0; i < columns.Count; i++)
            {
                FilterColumn column = columns.GetByIndex(i);
                if (column == null)
                {
                    continue;
                }
                writer.WriteStartElement("filterColumn");
                writer.WriteAttributeString("colId", ToText(column.FieldIndex));
                if (column.method_0())
                {
                    writer.WriteAttributeString("hiddenButton", "1");
                }
                if (!column.method_2())
                {
                    writer.WriteAttributeString("showButton", "0");
                }
                WriteFilter(writer, column);
                writer.WriteEndElement();
            }
        }

        // The filter of a column in the element of its kind, as WorksheetXmlReader reads it back.
        private static void WriteFilter(XmlTextWriter writer, FilterColumn column)
        {
            switch (column.FilterType)
            {
                case FilterType.MultipleFilters:
                {
                    MultipleFilterCollection filters = (MultipleFilterCollection)column.Filter;
                    writer.WriteStartElement("filters");
                    if (filters.MatchBlank)
                        writer.WriteAttributeString("blank", "1");
                    if (filters.sCRmfENIp != null)
                        writer.WriteAttributeString("calendarType", filters.sCRmfENIp);
                    for (int i = 0; i < filters.Count; i++)
                    {
                        object item = filters[i];
                        DateTimeGroupItem group = item as DateTimeGroupItem;
                        if (group == null)
                        {
                            writer.WriteStartElement("filter");
                            writer.WriteAttributeString("val", item.ToString());
                            writer.WriteEndElement();
                            continue;
                        }
                        writer.WriteStartElement("dateGroupItem");
                        writer.WriteAttributeString("year", ToText(group.Year));
                        writer.WriteAttributeString("month", ToText(group.Month));
                        writer.WriteAttributeString("day", ToText(group.Day));
                        writer.WriteAttributeString("hour", ToText(group.Hour));
                        writer.WriteAttributeString("minute", ToText(group.Minute));
                        writer.WriteAttributeString("second", ToText(group.Second));
                        writer.WriteAttributeString("dateTimeGrouping", ToLowerFirst(group.DateTimeGroupingType.ToString()));
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                    break;
                }
                case FilterType.CustomFilters:
                {
                    CustomFilterCollection filters = (CustomFilterCollection)column.Filter;
                    writer.WriteStartElement("customFilters");
                    if (filters.And)
                        writer.WriteAttributeString("and", "1");
                    for (int i = 0; i < filters.Count; i++)
                    {
                        CustomFilter filter = filters[i];
                        writer.WriteStartElement("customFilter");
                        if (filter.FilterOperatorType != FilterOperatorType.Equal && filter.FilterOperatorType != FilterOperatorType.None)
                            writer.WriteAttributeString("operator", ToLowerFirst(filter.FilterOperatorType.ToString().Replace("OrEqual", "ThanOrEqual")));
                        if (filter.Criteria != null)
                            writer.WriteAttributeString("val", Convert.ToString(filter.Criteria, CultureInfo.InvariantCulture));
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                    break;
                }
                case FilterType.Top10:
                {
                    Top10Filter filter = (Top10Filter)column.Filter;
                    writer.WriteStartElement("top10");
                    if (!filter.IsTop)
                        writer.WriteAttributeString("top", "0");
                    if (filter.IsPercent)
                        writer.WriteAttributeString("percent", "1");
                    writer.WriteAttributeString("val", ToText(filter.Items));
                    if (filter.Criteria != null)
                        writer.WriteAttributeString("filterVal", Convert.ToString(filter.Criteria, CultureInfo.InvariantCulture));
                    writer.WriteEndElement();
                    break;
                }
                case FilterType.DynamicFilter:
                {
                    DynamicFilter filter = (DynamicFilter)column.Filter;
                    writer.WriteStartElement("dynamicFilter");
                    writer.WriteAttributeString("type", ToLowerFirst(filter.DynamicFilterType.ToString()));
                    if (filter.Value != null)
                        writer.WriteAttributeString("val", Convert.ToString(filter.Value, CultureInfo.InvariantCulture));
                    if (filter.MaxValue != null)
                        writer.WriteAttributeString("maxVal", Convert.ToString(filter.MaxValue, CultureInfo.InvariantCulture));
                    writer.WriteEndElement();
                    break;
                }
                case FilterType.ColorFilter:
                {
                    ColorFilter filter = (ColorFilter)column.Filter;
                    writer.WriteStartElement("colorFilter");
                    if (!filter.FilterByFillColor)
                        writer.WriteAttributeString("cellColor", "0");
                    writer.WriteEndElement();
                    break;
                }
                case FilterType.IconFilter:
                {
                    IconFilter filter = (IconFilter)column.Filter;
                    // The icon set is named with its count first (Arrows3 as 3Arrows).
                    string name = filter.IconSetType.ToString();
                    int digit = name.Length - 1;
                    if (digit > 0 && char.IsDigit(name[digit]))
                        name = name[digit] + name.Substring(0, digit);
                    writer.WriteStartElement("iconFilter");
                    writer.WriteAttributeString("iconSet", name);
                    writer.WriteAttributeString("iconId", ToText(filter.IconId));
                    writer.WriteEndElement();
                    break;
                }
            }
        }

        /// <summary>
        /// Writes a sort state element: the sorted area, the direction and one sort condition
        /// for each criterion (its column, or row, across the area and its order).
        /// </summary>
        internal static void WriteSortState(XmlTextWriter writer, DataSorter sorter)
        {
            CellArea area = sorter.GetSortedArea();
            writer.WriteStartElement(Resources2.FeatureFlags.GetString(554314));
            writer.WriteAttributeString("ref", ToReference(area));
            if (sorter.SortLeftToRight)
                writer.WriteAttributeString("columnSort", "1");
            foreach (Sorting.SortCriterion criterion in sorter.GetCriteria())
            {
                CellArea key = area;
                if (sorter.SortLeftToRight)
                {
                    key.StartRow = criterion.GetColumnIndex();
                    key.EndRow = criterion.GetColumnIndex();
                }
                else
                {
                    key.StartColumn = criterion.GetColumnIndex();
                    key.EndColumn = criterion.GetColumnIndex();
                }
                writer.WriteStartElement("sortCondition");
                if (criterion.GetSortOrder() == SortOrder.Descending)
                    writer.WriteAttributeString("descending", "1");
                writer.WriteAttributeString("ref", ToReference(key));
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        private static string ToReference(CellArea area)
        {
            string start = CellsHelper.CellIndexToName(area.StartRow, area.StartColumn);
            if (area.StartRow == area.EndRow && area.StartColumn == area.EndColumn)
            {
                return start;
            }
            return start + ":" + CellsHelper.CellIndexToName(area.EndRow, area.EndColumn);
        }

        private static string ToLowerFirst(string name)
        {
            return name.Length == 0 ? name : char.ToLowerInvariant(name[0]) + name.Substring(1);
        }

        private static string ToText(int value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }

        private static string ToText(double value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
