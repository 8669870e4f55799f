/*
 * Serializes one Aspose.Cells pivot table into a pivotTableDefinition XML document through a
 * caller-supplied XmlTextWriter. WriteXml is the entry point: it writes the root element's
 * attributes, then calls one private section writer per child element in a fixed order. A section
 * writer writes nothing when its source collection is null or empty. Pivot areas go through
 * WritePivotArea for conditional formats and auto-sort scopes, while calculated items write their
 * own inline variant. The only shared state is the table and cache id captured by the constructor,
 * and every method writes all of an element's attributes before any of its children.
 */
namespace PivotTablePartWriting
{
    using System;
    using System.Collections;
    using System.Xml;
    using Aspose.Cells;
    using Aspose.Cells.Pivot;
    using App.CellFormatting;

    /// <summary>
    /// One instance wraps one pivot table and its cache id and caches nothing else, so every
    /// WriteXml call reads the table's current property values afresh.
    /// </summary>
    internal class PivotTableWriter
    {
        /// <summary>
        /// Source of every value written; the writer methods only read from it and never assign its
        /// properties or change its collections.
        /// </summary>
        private Aspose.Cells.Pivot.PivotTable table;
        /// <summary>
        /// Written verbatim as the root cacheId attribute; it is neither parsed nor checked here,
        /// so its format is entirely the caller's responsibility.
        /// </summary>
        private string cacheId;

        /// <summary>
        /// Only stores both arguments. Nothing is validated at this point, so a null pivot table
        /// shows up as a NullReferenceException when WriteXml first reads from it.
        /// </summary>
        internal PivotTableWriter(Aspose.Cells.Pivot.PivotTable pivotTable, string cacheIdText)
        {
            table = pivotTable;
            cacheId = cacheIdText;
        }

        /// <summary>
        /// WriteStartDocument(true) emits an XML declaration with standalone="yes", and the root
        /// gets a default namespace from EnumConverters.PlaceholderText1. Flush pushes buffered
        /// output, but the writer is not closed, so the caller keeps ownership and must dispose it.
        /// </summary>
        internal void WriteXml(XmlTextWriter writer)
        {
            writer.WriteStartDocument(true);
            writer.WriteStartElement("pivotTableDefinition");
            writer.WriteAttributeString("xmlns", EnumConverters.PlaceholderText1);
            // Root attributes must be written here, before WriteLocation opens the first child,
            // because XmlTextWriter throws InvalidOperationException on an attribute written after
            // element content has started.
            WriteTableAttributes(writer);
            WriteLocation(writer);
            // The calls from here on emit sibling children of pivotTableDefinition in exactly this
            // sequence, so moving a call moves its element in the output. Any call may emit
            // nothing when its collection is empty.
            WritePivotFields(writer);
            WriteRowFields(writer);
            WriteRowItems(writer);
            WriteColumnFields(writer);
            WriteColumnItems(writer);
            WritePageFields(writer);
            WriteDataFields(writer);
            WriteCalculatedItems(writer);
            WriteRawExtensions(writer);
            WriteConditionalFormats(writer);
            WriteStyleInfo(writer);
            WriteFilters(writer);
            WritePivotTableExtension(writer);
            // Every section writer balances its own start and end calls, so only the root element
            // is still open when this line runs.
            writer.WriteEndElement();
            writer.WriteEndDocument();
            writer.Flush();
        }

        /// <summary>
        /// Writes extLst with a count taken from ExtensionCount and pastes ExtensionXml in
        /// unchanged. WriteRaw does no escaping or well-formedness checking, so the stored string
        /// lands in the document exactly as held. When the count is 0 nothing is written, even if
        /// ExtensionXml holds text.
        /// </summary>
        private void WriteRawExtensions(XmlTextWriter writer)
        {
            int count = table.ExtensionCount;
            if (count == 0) return;
            writer.WriteStartElement("extLst");
            writer.WriteAttributeString("count", EnumConverters.IntToString(count));
            writer.WriteRaw(table.ExtensionXml);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Emits one dataField per entry of DataFields, in collection order. fld is the base index
        /// of the underlying field, subtotal and numFmtId are always written, and name appears only
        /// when non-null. The consolidation function is written into the baseField attribute only
        /// when it is not Sum, so Sum data fields carry no such attribute.
        /// </summary>
        [Attributes.MarkerAttribute(true)]
        private void WriteDataFields(XmlTextWriter writer)
        {
            PivotFieldCollection pivotFieldCollection = table.DataFields;
            int count = pivotFieldCollection.Count;
            if (count == 0) return;
            writer.WriteStartElement("dataFields");
            writer.WriteAttributeString("count", EnumConverters.IntToString(count));
            for (int i = 0; i < count; i++)
            {
                PivotField pivotField = pivotFieldCollection[i];
                PivotDataFieldSettings.DataFieldInfo dataInfo = pivotField.DataInfo;
                writer.WriteStartElement("dataField");
                if (dataInfo.GetName() != null) writer.WriteAttributeString("name", dataInfo.GetName());
                writer.WriteAttributeString("fld", EnumConverters.IntToString(dataInfo.Field.BaseIndex));
                if (dataInfo.Function != ConsolidationFunction.Sum) writer.WriteAttributeString("baseField", EnumConverters.ConsolidationFunctionToString(dataInfo.Function));
                // showDataAs is written for every display format except Normal and the six formats
                // named in this condition. Those six are routed to WriteFieldExtension below
                // instead. Example: PercentageOfParentTotal writes no showDataAs but gets the
                // extension block, while any format outside the list writes showDataAs and no
                // extension.
                if ((dataInfo.DisplayFormat != PivotFieldDataDisplayFormat.Normal) && (dataInfo.DisplayFormat != PivotFieldDataDisplayFormat.PercentageOfParentColumnTotal) && (dataInfo.DisplayFormat != PivotFieldDataDisplayFormat.PercentageOfParentRowTotal) && (dataInfo.DisplayFormat != PivotFieldDataDisplayFormat.PercentageOfParentTotal) && (dataInfo.DisplayFormat != PivotFieldDataDisplayFormat.RankLargestToSmallest) && (dataInfo.DisplayFormat != PivotFieldDataDisplayFormat.RankSmallestToLargest) && (dataInfo.DisplayFormat != PivotFieldDataDisplayFormat.PercentageOfRunningTotalIn)) writer.WriteAttributeString("showDataAs", EnumConverters.DataDisplayFormatToString(dataInfo.DisplayFormat));
                writer.WriteAttributeString("subtotal", EnumConverters.IntToString(dataInfo.SubtotalValue));
                writer.WriteAttributeString("numFmtId", EnumConverters.IntToString(dataInfo.NumberFormatId));
                // A BaseItemIndex of 0 or below writes nothing; an index of 3 writes
                // stringValue1="3" through ShortToString.
                if (dataInfo.BaseItemIndex > 0) writer.WriteAttributeString("stringValue1", EnumConverters.ShortToString(dataInfo.BaseItemIndex));
                // The six formats listed here are the same six excluded above. Keep both lists in
                // step so each non-Normal format gets exactly one of the two outputs.
                if (dataInfo.DisplayFormat == PivotFieldDataDisplayFormat.PercentageOfParentColumnTotal
                    || dataInfo.DisplayFormat == PivotFieldDataDisplayFormat.PercentageOfParentRowTotal
                    || dataInfo.DisplayFormat == PivotFieldDataDisplayFormat.PercentageOfParentTotal
                    || dataInfo.DisplayFormat == PivotFieldDataDisplayFormat.RankLargestToSmallest
                    || dataInfo.DisplayFormat == PivotFieldDataDisplayFormat.RankSmallestToLargest
                    || dataInfo.DisplayFormat == PivotFieldDataDisplayFormat.PercentageOfRunningTotalIn)
                    WriteFieldExtension(writer, pivotField);
                // WriteFieldExtension runs before this end call, so the extension block nests
                // inside the current dataField.
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Each filter-area field becomes a pageField keyed by its cache field index. item is
        /// omitted when PageInfo.ItemIndex equals 32765, hier is always written, and cap and name
        /// appear only when non-null.
        /// </summary>
        [Attributes.MarkerAttribute(true)]
        private void WritePageFields(XmlTextWriter writer)
        {
            PivotFieldCollection pivotFieldCollection = table.PageFields;
            int count = pivotFieldCollection.Count;
            if (count == 0) return;
            writer.WriteStartElement("pageFields");
            writer.WriteAttributeString("count", EnumConverters.IntToString(count));
            for (int i = 0; i < count; i++)
            {
                PivotField pivotField = pivotFieldCollection[i];
                writer.WriteStartElement("pageField");
                writer.WriteAttributeString("fld", EnumConverters.IntToString(pivotField.CacheFieldIndex));
                if (pivotField.PageInfo.ItemIndex != 32765) writer.WriteAttributeString("item", EnumConverters.ShortToString(pivotField.PageInfo.ItemIndex));
                writer.WriteAttributeString("hier", EnumConverters.IntToString(pivotField.PageInfo.HierarchyIndex));
                if (pivotField.PageInfo.Caption != null) writer.WriteAttributeString("cap", pivotField.PageInfo.Caption);
                if (pivotField.PageInfo.Name != null) writer.WriteAttributeString("name", pivotField.PageInfo.Name);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Each row field becomes a field element whose x is the cache field index cast to short.
        /// The cast means an index above 32767 would wrap to a negative number in the output. When
        /// there are no row fields, no rowFields element is written.
        /// </summary>
        [Attributes.MarkerAttribute(true)]
        private void WriteRowFields(XmlTextWriter writer)
        {
            PivotFieldCollection pivotFieldCollection = table.RowFields;
            int count = pivotFieldCollection.Count;
            if (count == 0) return;
            writer.WriteStartElement("rowFields");
            writer.WriteAttributeString("count", EnumConverters.IntToString(count));
            for (int i = 0; i < count; i++)
            {
                PivotField pivotField = pivotFieldCollection[i];
                writer.WriteStartElement("field");
                writer.WriteAttributeString("x", EnumConverters.ShortToString((short)pivotField.CacheFieldIndex));
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Same shape as WriteRowFields, taken from ColumnFields and written under colFields, with
        /// the same short cast applied to x.
        /// </summary>
        [Attributes.MarkerAttribute(true)]
        private void WriteColumnFields(XmlTextWriter writer)
        {
            PivotFieldCollection pivotFieldCollection = table.ColumnFields;
            int count = pivotFieldCollection.Count;
            if (count == 0) return;
            writer.WriteStartElement("colFields");
            writer.WriteAttributeString("count", EnumConverters.IntToString(count));
            for (int i = 0; i < count; i++)
            {
                PivotField pivotField = pivotFieldCollection[i];
                writer.WriteStartElement("field");
                writer.WriteAttributeString("x", EnumConverters.ShortToString((short)pivotField.CacheFieldIndex));
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// RowItemList holds int arrays in the layout that WriteItem reads. A null list and an
        /// empty list both write nothing. Every entry must be an int[], otherwise the cast throws
        /// InvalidCastException.
        /// </summary>
        [Attributes.MarkerAttribute(true)]
        private void WriteRowItems(XmlTextWriter writer)
        {
            ArrayList itemList = table.RowItemList;
            if (itemList == null) return;
            int count = itemList.Count;
            if (count == 0) return;
            writer.WriteStartElement("rowItems");
            writer.WriteAttributeString("count", EnumConverters.IntToString(count));
            for (int i = 0; i < count; i++)
            {
                int[] itemData = (int[])itemList[i];
                WriteItem(writer, itemData);
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// The itemData layout as read here: [0] is the start position and is also written as i,
        /// [1] is the item kind (0 omits t), [2] is the exclusive end position, [3] holds packed
        /// bits, and [4+n] is the value for position n. Trace: {1,0,3,4,0,7,9} writes i="1" and
        /// r="2", then x elements for positions 1 and 2 with v from itemData[5]=7 and
        /// itemData[6]=9.
        /// </summary>
        [Attributes.MarkerAttribute(true)]
        private void WriteItem(XmlTextWriter writer, int[] itemData)
        {
            writer.WriteStartElement("i");
            if (itemData[1] != 0) writer.WriteAttributeString("t", EnumConverters.GetPatternKindName((PatternKinds.PivotItemKind)itemData[1]));
            // The mask 510 keeps bits 1 through 8, and the shift drops the unused bit 0, so r
            // ranges from 0 to 255. For example, 511 & 510 = 510, and 510 >> 1 = 255.
            int repeatCount = (itemData[3] & 510) >> 1;
            if (repeatCount != 0) writer.WriteAttributeString("r", EnumConverters.IntToString(repeatCount));
            if (itemData[0] != 0) writer.WriteAttributeString("i", EnumConverters.IntToString(itemData[0]));
            // The loop starts at itemData[0], not at zero, so nothing is written when itemData[2]
            // is at or below itemData[0]. The array must hold at least 4 + itemData[2] entries or
            // indexing throws. A zero value still writes an x element, just without v.
            if (itemData[2] > 0)
            {
                for (int i = itemData[0]; i < itemData[2]; i++)
                {
                    writer.WriteStartElement("x");
                    if (itemData[4 + i] != 0) writer.WriteAttributeString("v", EnumConverters.IntToString(itemData[4 + i]));
                    writer.WriteEndElement();
                }
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Mirror of WriteRowItems for ColumnItemList, written under colItems and decoded by the
        /// same WriteItem layout.
        /// </summary>
        [Attributes.MarkerAttribute(true)]
        private void WriteColumnItems(XmlTextWriter writer)
        {
            ArrayList itemList = table.ColumnItemList;
            if (itemList == null) return;
            int count = itemList.Count;
            if (count == 0) return;
            writer.WriteStartElement("colItems");
            writer.WriteAttributeString("count", EnumConverters.IntToString(count));
            for (int i = 0; i < count; i++)
            {
                int[] itemData = (int[])itemList[i];
                WriteItem(writer, itemData);
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// InternalFilters may be null, and that case writes nothing. fld, type, evalOrder, id and
        /// iMeasureHier are always written. selectFri, name and description appear only when
        /// non-null, and stringValue1 appears unless ValueIndex is -1.
        /// </summary>
        [Attributes.MarkerAttribute(true)]
        private void WriteFilters(XmlTextWriter writer)
        {
            PivotFilterCollection pivotFilterCollection = table.InternalFilters;
            if (pivotFilterCollection == null) return;
            int count = pivotFilterCollection.Count;
            if (count == 0) return;
            writer.WriteStartElement("filters");
            writer.WriteAttributeString("count", EnumConverters.IntToString(count));
            for (int i = 0; i < count; i++)
            {
                PivotFilter pivotFilter = pivotFilterCollection[i];
                writer.WriteStartElement("filter");
                writer.WriteAttributeString("fld", EnumConverters.IntToString(pivotFilter.InternalFieldIndex));
                writer.WriteAttributeString("type", PivotXmlEnums.EnumParser.FilterTypeToString(pivotFilter.InternalFilterType));
                writer.WriteAttributeString("evalOrder", EnumConverters.IntToString(pivotFilter.InternalEvaluationOrder));
                writer.WriteAttributeString("id", EnumConverters.IntToString(pivotFilter.InternalId));
                writer.WriteAttributeString("iMeasureHier", EnumConverters.IntToString(pivotFilter.MeasureHierarchy));
                if (pivotFilter.SelectionText != null) writer.WriteAttributeString("selectFri", pivotFilter.SelectionText);
                if (pivotFilter.InternalName != null) writer.WriteAttributeString("name", pivotFilter.InternalName);
                if (pivotFilter.InternalDescription != null) writer.WriteAttributeString("description", pivotFilter.InternalDescription);
                if (pivotFilter.ValueIndex != -1) writer.WriteAttributeString("stringValue1", EnumConverters.IntToString(pivotFilter.ValueIndex));
                // Called after the last filter attribute, so everything ConditionWriter emits
                // lands inside the filter element and after its attributes.
                AutoFilterConditionWriting.ConditionWriter.WriteConditions(writer, pivotFilter.AutoFilterData);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes one pivotArea element from a CellFormatOptions object. type is normal or none,
        /// and dataOnly is always written from DataOnlyValue. The remaining attributes depend on
        /// the area's flags, and a references child follows when the area has references.
        /// </summary>
        [Attributes.MarkerAttribute(true)]
        private void WritePivotArea(XmlTextWriter writer, PivotAreaReferences.CellFormatOptions area)
        {
            writer.WriteStartElement("pivotArea");
            if (area.IsNormalType()) writer.WriteAttributeString("type", "normal"); else writer.WriteAttributeString("type", "none");
            writer.WriteAttributeString("dataOnly", EnumConverters.ByteToString(area.DataOnlyValue));
            // Area kinds 2, 4, 1 and 8 are tested in turn, so at most one of these attributes
            // results. Any other kind writes none of them.
            if (area.GetAreaKind() == 2) writer.WriteAttributeString("labelOnly", "1"); else if (area.GetAreaKind() == 4) writer.WriteAttributeString("dataOnly", "0"); else if (area.GetAreaKind() == 1) writer.WriteAttributeString("grandRow", "1"); else if (area.GetAreaKind() == 8) writer.WriteAttributeString("grandCol", "1");
            if (area.HasCacheIndex) writer.WriteAttributeString("cacheIndex", "1");
            if (!area.IsOutline()) writer.WriteAttributeString("outline", "0");
            // A FieldPosition of 255 writes nothing, 254 writes offset="B1", and any other value
            // writes fieldPosition with that byte, for example 3 gives fieldPosition="3". The else
            // binds to the inner if, which produces this three-way split.
            if (area.FieldPosition != 255) if (area.FieldPosition == 254) writer.WriteAttributeString("offset", "B1");
                else writer.WriteAttributeString("fieldPosition", EnumConverters.ByteToString(area.FieldPosition));
            if (area.CollapsedLevelsAreSubtotals()) writer.WriteAttributeString("collapsedLevelsAreSubtotals", "1");
            if (area.IsRowAxis()) writer.WriteAttributeString("axis", "axisRow");
            if (area.IsColumnAxis()) writer.WriteAttributeString("axis", "axisCol");
            // When HasRange is true, the four bounds are copied into a fresh CellArea so
            // CellAreaToReference can render them as the reference text written to field.
            if (area.HasRange())
            {
                CellArea range = new CellArea();
                range.StartRow = area.StartRow;
                range.EndRow = area.EndRow;
                range.StartColumn = area.StartColumn;
                range.EndColumn = area.EndColumn;
                writer.WriteAttributeString("field", EnumConverters.CellAreaToReference(range));
            }
            // Field types 0 through 6 map to the names below. Any other value writes no fieldType.
            switch (area.GetFieldType())
            {
                case 0:
                    writer.WriteAttributeString("fieldType", "data");
                    break;
                case 1:
                    writer.WriteAttributeString("fieldType", "rows");
                    break;
                case 2:
                    writer.WriteAttributeString("fieldType", "cols");
                    break;
                case 3:
                    writer.WriteAttributeString("fieldType", "page");
                    break;
                case 4:
                    writer.WriteAttributeString("fieldType", "parent");
                    break;
                case 5:
                    writer.WriteAttributeString("fieldType", "dataAtRow");
                    break;
                case 6:
                    writer.WriteAttributeString("fieldType", "dataAtCol");
                    break;
            }
            // references appears only when at least one reference exists. Each reference carries
            // its field, one attribute per set subtotal flag, hidden="0" when not hidden, a count,
            // and one x per value.
            if (area.References.Count > 0)
            {
                int count = area.References.Count;
                writer.WriteStartElement("references");
                writer.WriteAttributeString("count", EnumConverters.IntToString(count));
                for (int i = 0; i < area.References.Count; i++)
                {
                    PivotAxisItems.PivotFieldItem reference = (PivotAxisItems.PivotFieldItem)area.References[i];
                    writer.WriteStartElement("reference");
                    // The double cast keeps the low 16 bits as a signed short, then reinterprets
                    // that value as unsigned. In an unchecked context, a field of -2 is written as
                    // 4294967294, while a field of 5 stays 5.
                    writer.WriteAttributeString("field", EnumConverters.UIntToString((uint)(short)reference.GetField()));
                    if (reference.ByPosition) writer.WriteAttributeString("byPosition", "1");
                    if (reference.Selected) writer.WriteAttributeString("selected", "1");
                    if (reference.Relative) writer.WriteAttributeString("relative", "1");
                    if (reference.DefaultSubtotal) writer.WriteAttributeString("defaultSubtotal", "1");
                    if (reference.SumSubtotal) writer.WriteAttributeString("sumSubtotal", "1");
                    if (reference.CountASubtotal) writer.WriteAttributeString("countASubtotal", "1");
                    if (reference.AvgSubtotal) writer.WriteAttributeString("avgSubtotal", "1");
                    if (reference.MaxSubtotal) writer.WriteAttributeString("maxSubtotal", "1");
                    if (reference.MinSubtotal) writer.WriteAttributeString("minSubtotal", "1");
                    if (reference.ProductSubtotal) writer.WriteAttributeString("productSubtotal", "1");
                    if (reference.CountSubtotal) writer.WriteAttributeString("countSubtotal", "1");
                    if (reference.StdDevSubtotal) writer.WriteAttributeString("stdDevSubtotal", "1");
                    // Only the not-hidden case is written, as hidden="0"; a hidden reference
                    // writes no hidden attribute.
                    if (!reference.IsHidden()) writer.WriteAttributeString("hidden", "0");
                    int valueCount = reference.Values.Count;
                    writer.WriteAttributeString("count", EnumConverters.IntToString(valueCount));
                    for (int j = 0; j < valueCount; j++)
                    {
                        writer.WriteStartElement("x");
                        writer.WriteAttributeString("v", EnumConverters.IntToString((int)reference.Values[j]));
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Counts every conditional format rule on the owning worksheet to derive a priority. It
        /// starts at 1, adds one per rule in each worksheet conditional formatting collection, and
        /// adds one per format condition on each pivot table of the sheet. It then subtracts one
        /// when the pivot table list exists. Example: collections with 3 and 1 rules plus 2 pivot
        /// conditions give 1+4+2-1 = 6. With no worksheet, the result is 1.
        /// </summary>
        private int GetConditionalFormatPriority()
        {
            int result = 1;
            Worksheet worksheet = table.ParentCollection.Worksheet;
            if (worksheet != null)
            {
                for (int i = 0; i < table.ParentCollection.Worksheet.ConditionalFormattings.Count; i++)
                {
                    FormatConditionCollection conditionalFormattings = worksheet.ConditionalFormattings[i];
                    // Adds one per rule, which gives the same result as adding
                    // conditionalFormattings.Count.
                    for (int j = 0; j < conditionalFormattings.Count; j++) result++;
                }
                if (worksheet.InternalPivotTables != null)
                {
                    for (int i = 0; i < worksheet.InternalPivotTables.Count; i++)
                    {
                        PivotTable pivotTable = worksheet.InternalPivotTables[i];
                        if (pivotTable.InternalFormatConditions != null)
                        {
                            for (int j = 0; j < pivotTable.InternalFormatConditions.Count; j++) result++;
                        }
                    }
                    // Applied once per call whenever the list is non-null, even if no pivot table
                    // has conditions. With no sheet rules and an empty pivot list, the result is 1
                    // - 1 = 0.
                    result--;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns early when the collection is null or empty. The priority is computed once before
        /// the loop, so every condition with InternalId 0 gets the same priority value. A condition
        /// with any other id writes id and no priority.
        /// </summary>
        [Attributes.MarkerAttribute(true)]
        private void WriteConditionalFormats(XmlTextWriter writer)
        {
            PivotFormatConditionCollection pivotFormatConditionCollection = table.InternalFormatConditions;
            if (pivotFormatConditionCollection == null || pivotFormatConditionCollection.Count == 0) return;
            int priority = GetConditionalFormatPriority();
            int count = pivotFormatConditionCollection.Count;
            writer.WriteStartElement("conditionalFormats");
            writer.WriteAttributeString("count", EnumConverters.IntToString(count));
            for (int i = 0; i < count; i++)
            {
                PivotFormatCondition pivotFormatCondition = pivotFormatConditionCollection[i];
                writer.WriteStartElement("conditionalFormat");
                if (pivotFormatCondition.InternalId == 0) writer.WriteAttributeString("priority", EnumConverters.IntToString(priority)); else writer.WriteAttributeString("id", EnumConverters.IntToString(pivotFormatCondition.InternalId));
                // scope is omitted for the selection scope type; every other type is written
                // through ScopeTypeToString.
                if (pivotFormatCondition.InternalScopeType != PivotConditionFormatScopeType.selection) writer.WriteAttributeString("scope", PivotXmlEnums.EnumParser.ScopeTypeToString(pivotFormatCondition.InternalScopeType));
                // pivotAreas is always written with its count, even when it is 0, so every
                // conditionalFormat has this child.
                int areaCount = pivotFormatCondition.PivotAreas.Count;
                writer.WriteStartElement("pivotAreas");
                writer.WriteAttributeString("count", EnumConverters.IntToString(areaCount));
                for (int j = 0; j < areaCount; j++)
                {
                    // Each PivotAreas entry must be a CellFormatOptions instance; the explicit
                    // cast throws InvalidCastException for anything else.
                    PivotAreaReferences.CellFormatOptions area = (PivotAreaReferences.CellFormatOptions)pivotFormatCondition.PivotAreas[j];
                    WritePivotArea(writer, area);
                }
                // These two end calls close pivotAreas and then conditionalFormat.
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }
        /// <summary>
        /// Emits one calculatedItem per rule in FormatRules, each holding a single pivotArea
        /// written inline rather than through WritePivotArea. The inline version differs: fieldType
        /// covers only values 3 to 6, references never get hidden="0", and a value of 0x7FFF is
        /// written as 1048832.
        /// </summary>
        [Attributes.MarkerAttribute(true)]
        private void WriteCalculatedItems(XmlTextWriter writer)
        {
            PivotFormatRules.PivotFormatRuleCollection ruleCollection = table.FormatRules;
            int count = ruleCollection.Count;
            if (count == 0) return;
            writer.WriteStartElement("calculatedItems");
            writer.WriteAttributeString("count", EnumConverters.IntToString(count));
            for (int i = 0; i < ruleCollection.Count; i++)
            {
                PivotAreaFormats.PivotFormatRule calculatedItem = ruleCollection.GetItem(i);
                writer.WriteStartElement("calculatedItem");
                // formula="#REF!" is written only when FormulaKind is 0; any other kind writes no
                // formula attribute at all.
                if (calculatedItem.FormulaKind == 0) writer.WriteAttributeString("formula", "#REF!");
                // A DataCacheIndex of -1 omits the attribute; any other value, including 0, is
                // written.
                if (calculatedItem.DataCacheIndex != -1) writer.WriteAttributeString("dataCacheIndex", EnumConverters.IntToString(calculatedItem.DataCacheIndex));
                PivotAreaReferences.CellFormatOptions pivotArea = calculatedItem.Area;
                writer.WriteStartElement("pivotArea");
                if (pivotArea.IsNormalType()) writer.WriteAttributeString("type", "normal"); else writer.WriteAttributeString("type", "none");
                writer.WriteAttributeString("dataOnly", EnumConverters.ByteToString(pivotArea.DataOnlyValue));
                if (pivotArea.GetAreaKind() == 2) writer.WriteAttributeString("labelOnly", "1"); else if (pivotArea.GetAreaKind() == 4) writer.WriteAttributeString("dataOnly", "0"); else if (pivotArea.GetAreaKind() == 1) writer.WriteAttributeString("grandRow", "1"); else if (pivotArea.GetAreaKind() == 8) writer.WriteAttributeString("grandCol", "1");
                if (pivotArea.HasCacheIndex) writer.WriteAttributeString("cacheIndex", "1");
                if (!pivotArea.IsOutline()) writer.WriteAttributeString("outline", "0");
                if (pivotArea.FieldPosition != 255) if (pivotArea.FieldPosition == 254) writer.WriteAttributeString("offset", "B1");
                    else writer.WriteAttributeString("fieldPosition", EnumConverters.ByteToString(pivotArea.FieldPosition));
                if (pivotArea.CollapsedLevelsAreSubtotals()) writer.WriteAttributeString("collapsedLevelsAreSubtotals", "1");
                if (pivotArea.IsRowAxis()) writer.WriteAttributeString("axis", "axisRow");
                if (pivotArea.IsColumnAxis()) writer.WriteAttributeString("axis", "axisCol");
                if (pivotArea.HasRange())
                {
                    CellArea range = new CellArea();
                    range.StartRow = pivotArea.StartRow;
                    range.EndRow = pivotArea.EndRow;
                    range.StartColumn = pivotArea.StartColumn;
                    range.EndColumn = pivotArea.EndColumn;
                    writer.WriteAttributeString("field", EnumConverters.CellAreaToReference(range));
                }
                // Field types 0 to 2 and any other unlisted value write no fieldType here, unlike
                // WritePivotArea.
                switch (pivotArea.GetFieldType())
                {
                    case 3:
                        writer.WriteAttributeString("fieldType", "page");
                        break;
                    case 4:
                        writer.WriteAttributeString("fieldType", "parent");
                        break;
                    case 5:
                        writer.WriteAttributeString("fieldType", "dataAtRow");
                        break;
                    case 6:
                        writer.WriteAttributeString("fieldType", "dataAtCol");
                        break;
                }
                if (pivotArea.References.Count > 0)
                {
                    int referenceCount = pivotArea.References.Count;
                    writer.WriteStartElement("references");
                    writer.WriteAttributeString("count", EnumConverters.IntToString(referenceCount));
                    for (int l = 0; l < pivotArea.References.Count; l++)
                    {
                        PivotAxisItems.PivotFieldItem reference = (PivotAxisItems.PivotFieldItem)pivotArea.References[l];
                        writer.WriteStartElement("reference");
                        writer.WriteAttributeString("field", EnumConverters.UIntToString((uint)(short)reference.GetField()));
                        if (reference.ByPosition) writer.WriteAttributeString("byPosition", "1");
                        if (reference.Selected) writer.WriteAttributeString("selected", "1");
                        if (reference.Relative) writer.WriteAttributeString("relative", "1");
                        if (reference.DefaultSubtotal) writer.WriteAttributeString("defaultSubtotal", "1");
                        if (reference.SumSubtotal) writer.WriteAttributeString("sumSubtotal", "1");
                        if (reference.CountASubtotal) writer.WriteAttributeString("countASubtotal", "1");
                        if (reference.AvgSubtotal) writer.WriteAttributeString("avgSubtotal", "1");
                        if (reference.MaxSubtotal) writer.WriteAttributeString("maxSubtotal", "1");
                        if (reference.MinSubtotal) writer.WriteAttributeString("minSubtotal", "1");
                        if (reference.ProductSubtotal) writer.WriteAttributeString("productSubtotal", "1");
                        if (reference.CountSubtotal) writer.WriteAttributeString("countSubtotal", "1");
                        if (reference.StdDevSubtotal) writer.WriteAttributeString("stdDevSubtotal", "1");
                        int valueCount = reference.Values.Count;
                        writer.WriteAttributeString("count", EnumConverters.IntToString(valueCount));
                        for (int l2 = 0; l2 < valueCount; l2++)
                        {
                            writer.WriteStartElement("x");
                            // Example: a stored value of 0x7FFF (32767) writes v="1048832", while
                            // a value of 12 writes v="12".
                            if ((int)reference.Values[l2] == 0x7FFF) writer.WriteAttributeString("v", EnumConverters.IntToString(1048832)); else writer.WriteAttributeString("v", EnumConverters.IntToString((int)reference.Values[l2]));
                            writer.WriteEndElement();
                        }
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                }
                // These two end calls close this item's pivotArea and then calculatedItem.
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Always writes pivotTableStyleInfo, even when the table has no style name. name appears
        /// only for a non-null, non-empty style name, and the five show flags are always written as
        /// "1" or "0".
        /// </summary>
        [Attributes.MarkerAttribute(true)]
        private void WriteStyleInfo(XmlTextWriter writer)
        {
            writer.WriteStartElement("pivotTableStyleInfo");
            if ((table.PivotTableStyleName != null) && (table.PivotTableStyleName.Length > 0)) writer.WriteAttributeString("name", table.PivotTableStyleName);
            writer.WriteAttributeString("showRowHeaders", table.ShowPivotStyleRowHeader ? "1" : "0");
            writer.WriteAttributeString("showColHeaders", table.ShowPivotStyleColumnHeader ? "1" : "0");
            writer.WriteAttributeString("showRowStripes", table.ShowPivotStyleRowStripes ? "1" : "0");
            writer.WriteAttributeString("showColStripes", table.ShowPivotStyleColumnStripes ? "1" : "0");
            writer.WriteAttributeString("showLastColumn", table.ShowPivotStyleLastColumn ? "1" : "0");
            writer.WriteEndElement();
        }

        /// <summary>
        /// Returns the count attribute WriteFieldItems writes: the item collection size, plus one
        /// when subtotals are automatic. When subtotals are neither automatic nor None, it adds one
        /// per set bit from 1 to 13 of SubtotalInfo.Flags instead. Example: 5 items with bits 1 and
        /// 3 set give 7, the same items with automatic subtotals give 6, and with None they give 5.
        /// </summary>
        private int GetItemCount(PivotField field)
        {
            int count = field.InternalItems.Count;
            if (field.IsAutoSubtotals) count++; else if (!field.GetSubtotals(PivotFieldSubtotalType.None))
            {
                uint flags = (uint)field.SubtotalInfo.Flags;
                // Bit 0 and bits above 13 are never counted. This range must match the loop in
                // WriteFieldItems so the count agrees with the number of subtotal items written.
                for (int i = 1; i < 14; i++)
                    if ((flags & (1 << i)) != 0) count++;
            }
            return count;
        }

        /// <summary>
        /// Writes one attribute per subtotal type that GetSubtotals reports. None maps to
        /// defaultSubtotal="0" and the others write "1", and several can appear on the same field.
        /// </summary>
        [Attributes.MarkerAttribute(true)]
        private void WriteSubtotalAttributes(XmlTextWriter writer, PivotField field)
        {
            if (field.GetSubtotals(PivotFieldSubtotalType.None)) writer.WriteAttributeString("defaultSubtotal", "0");
            if (field.GetSubtotals(PivotFieldSubtotalType.Sum)) writer.WriteAttributeString("sumSubtotal", "1");
            if (field.GetSubtotals(PivotFieldSubtotalType.Count)) writer.WriteAttributeString("countASubtotal", "1");
            if (field.GetSubtotals(PivotFieldSubtotalType.CountNums)) writer.WriteAttributeString("countSubtotal", "1");
            if (field.GetSubtotals(PivotFieldSubtotalType.Stdev)) writer.WriteAttributeString("stdDevSubtotal", "1");
            if (field.GetSubtotals(PivotFieldSubtotalType.Stdevp)) writer.WriteAttributeString("stdDevPSubtotal", "1");
            if (field.GetSubtotals(PivotFieldSubtotalType.Var)) writer.WriteAttributeString("varSubtotal", "1");
            if (field.GetSubtotals(PivotFieldSubtotalType.Varp)) writer.WriteAttributeString("varPSubtotal", "1");
            if (field.GetSubtotals(PivotFieldSubtotalType.Average)) writer.WriteAttributeString("avgSubtotal", "1");
            if (field.GetSubtotals(PivotFieldSubtotalType.Max)) writer.WriteAttributeString("maxSubtotal", "1");
            if (field.GetSubtotals(PivotFieldSubtotalType.Min)) writer.WriteAttributeString("minSubtotal", "1");
            if (field.GetSubtotals(PivotFieldSubtotalType.Product)) writer.WriteAttributeString("productSubtotal", "1");
        }

        /// <summary>
        /// Returns true only for Table1 through Table5 and Table7. Every other type, including
        /// Table6 and Classic, gives false.
        /// </summary>
        private bool IsTableAutoFormat()
        {
            if (! ((((table.AutoFormatType != PivotTableAutoFormatType.Table1)) && ((table.AutoFormatType != PivotTableAutoFormatType.Table2)) && ((table.AutoFormatType != PivotTableAutoFormatType.Table3)) && ((table.AutoFormatType != PivotTableAutoFormatType.Table4)) && ((table.AutoFormatType != PivotTableAutoFormatType.Table5)) && (table.AutoFormatType != PivotTableAutoFormatType.Table7))))
                return true;
            return false;
        }
        /// <summary>
        /// Writes all pivotField attributes before WriteFieldItems adds children. index is the
        /// field's position in BaseFields: position 0 may get subtotalCaption="Total" for the table
        /// auto formats, while every other position may get insertBlankRow.
        /// </summary>
        [Attributes.MarkerAttribute(true)]
        private void WritePivotFieldAttributes(XmlTextWriter writer, PivotField field, int index)
        {
            if (field.InternalFieldType != PivotFieldType.Undefined) writer.WriteAttributeString("axis", EnumConverters.FieldTypeToString(field.InternalFieldType));
            if (field.HasDataField()) writer.WriteAttributeString("dataField", "1");
            // compact and subtotalTop are handled identically in both branches; the non-outline
            // branch only adds outline="0".
            if (field.ShowInOutlineForm)
            {
                if (!field.ShowCompact) writer.WriteAttributeString("compact", "0");
                if (!field.ShowSubtotalAtTop) writer.WriteAttributeString("subtotalTop", "0");
            }
            else
            {
                if (!field.ShowCompact) writer.WriteAttributeString("compact", "0");
                writer.WriteAttributeString("outline", "0");
                if (!field.ShowSubtotalAtTop) writer.WriteAttributeString("subtotalTop", "0");
            }
            if (field.AllowMultipleSelection) writer.WriteAttributeString("multipleItemSelectionAllowed", "1");
            if (!field.ShowAllItems) writer.WriteAttributeString("showAll", "0");
            if (field.IsAutoShow)
            {
                writer.WriteAttributeString("autoShow", "1");
                if (!field.IsAscendShow) writer.WriteAttributeString("topAutoShow", "0");
            }
            if (index == 0)
            {
                if (IsTableAutoFormat()) writer.WriteAttributeString("subtotalCaption", "Total");
            }
            else
            {
                if (field.InsertBlankRow) writer.WriteAttributeString("insertBlankRow", "1");
            }
            // IsIncludeNewItemsInFilter is written as insertPageBreak here, and
            // IsInsertPageBreaksBetweenItems is written as pageBreaks further down.
            if (field.IsIncludeNewItemsInFilter) writer.WriteAttributeString("insertPageBreak", "1");
            if (field.IsAutoShow)
            {
                // An AutoShowCount of 10 writes nothing. Any other count is written as
                // measureShowAs after a cast to short, so a count beyond 32767 would wrap.
                short showCount = (short)field.AutoShowCount;
                if (showCount != 10) writer.WriteAttributeString("measureShowAs", EnumConverters.ShortToString(showCount));
            }
            if (field.IsServerField) writer.WriteAttributeString("serverField", "1");
            if (field.IsAutoSort)
            {
                // Only the direction is encoded: IsAscendSort gives ascendingAlpha, and anything
                // else gives descendingAlpha.
                string sortType = field.IsAscendSort?"ascendingAlpha":"descendingAlpha";
                writer.WriteAttributeString("sortType", sortType);
            }
            // An AutoShowField below 0 omits rankBy; 0 and above are written as is.
            if (field.AutoShowField >= 0) writer.WriteAttributeString("rankBy", EnumConverters.IntToString(field.AutoShowField));
            if (field.ItemPageInfo.PageCount > 0) writer.WriteAttributeString("itemPageCount", EnumConverters.ShortToString(field.ItemPageInfo.PageCount));
            if (field.DisplayName != null) writer.WriteAttributeString("name", field.DisplayName);
            if (field.IsInsertPageBreaksBetweenItems) writer.WriteAttributeString("pageBreaks", "1");
            if (!field.DragToRow) writer.WriteAttributeString("dragToRow", "0");
            if (!field.DragToColumn) writer.WriteAttributeString("dragToCol", "0");
            if (!field.DragToPage) writer.WriteAttributeString("dragToPage", "0");
            if (!field.DragToData) writer.WriteAttributeString("dragToData", "0");
            if (!field.DragToHide) writer.WriteAttributeString("dragToHide", "0");
            if (field.DragOff) writer.WriteAttributeString("dragOff", "1");
            // Subtotal attributes are written last, still before any child element of the
            // pivotField.
            WriteSubtotalAttributes(writer, field);
        }

        /// <summary>
        /// Wraps WritePivotArea in autoSortScope. WritePivotFields calls this only after checking
        /// that AutoSortScopeArea is non-null.
        /// </summary>
        [Attributes.MarkerAttribute(true)]
        private void WriteAutoSortScope(XmlTextWriter writer, PivotField field)
        {
            writer.WriteStartElement("autoSortScope");
            WritePivotArea(writer, field.AutoSortScopeArea);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes nothing when the item collection is null or empty. The count attribute comes from
        /// GetItemCount and includes subtotal entries. With automatic subtotals, one counted slot
        /// is the default subtotal, so one fewer regular item is read, and the loop never runs past
        /// the collection size. Example: 5 items with automatic subtotals give count 6, read 5
        /// items, then append t="default".
        /// </summary>
        [Attributes.MarkerAttribute(true)]
        private void WriteFieldItems(XmlTextWriter writer, PivotField field)
        {
            PivotItemCollection pivotItemCollection = field.InternalItems;
            if (pivotItemCollection == null || pivotItemCollection.Count == 0) return;
            writer.WriteStartElement("items");
            int count = GetItemCount(field);
            int itemCount = 0;
            writer.WriteAttributeString("count", EnumConverters.IntToString(count));
            if (field.IsAutoSubtotals) itemCount = count-1; else itemCount = count;
            itemCount = Math.Min(itemCount, pivotItemCollection.Count);
            for (int i = 0; i < itemCount; i++)
            {
                PivotItem pivotItem = pivotItemCollection[i];
                // Items whose Index is -1 are skipped here, but they were still included in the
                // count attribute written above.
                if (pivotItem.Index != -1)
                {
                    writer.WriteStartElement("item");
                    if ((pivotItem.InternalName != null) && (pivotItem.InternalName.Length > 0)) writer.WriteAttributeString("n", pivotItem.InternalName);
                    if (pivotItem.IsHidden) writer.WriteAttributeString("h", "1");
                    if (pivotItem.IsString()) writer.WriteAttributeString("s", "1");
                    if (pivotItem.HidesDetails()) writer.WriteAttributeString("sd", "0");
                    if (pivotItem.HasFormula()) writer.WriteAttributeString("f", "1");
                    if (pivotItem.IsMissing) writer.WriteAttributeString("m", "1");
                    if (pivotItem.IsChildItem) writer.WriteAttributeString("c", "1");
                    // x is always written, including for index 0, while the flag attributes above
                    // appear only when set.
                    writer.WriteAttributeString("x", EnumConverters.IntToString(pivotItem.Index));
                    if (pivotItem.IsExpanded) writer.WriteAttributeString("d", "1");
                    writer.WriteEndElement();
                }
            }
            // Subtotal items follow the regular ones and use the same bit range 1 to 13 as
            // GetItemCount. Each set bit j becomes the enum value 1 << j and is named by
            // SubtotalTypeToString. Example: flags with bits 1 and 3 set write two items, for the
            // values 2 and 8.
            if (field.IsAutoSubtotals) WriteItemAttribute(writer, "t", "default"); else if (!field.GetSubtotals(PivotFieldSubtotalType.None))
            {
                uint flags = (uint)field.SubtotalInfo.Flags;
                for (int j = 1; j < 14; j++)
                    if ((flags & (1 << j)) != 0)
                    {
                        PivotFieldSubtotalType subtotalType = (PivotFieldSubtotalType)(1 << j);
                        string subtotalName = EnumConverters.SubtotalTypeToString(subtotalType);
                        WriteItemAttribute(writer, "t", subtotalName);
                    }
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// For each entry of BaseFields, writes one pivotField holding attributes, then items, then
        /// an optional autoSortScope and an optional field extension. The attribute call must come
        /// first, because attributes cannot be added once items have started.
        /// </summary>
        [Attributes.MarkerAttribute(true)]
        private void WritePivotFields(XmlTextWriter writer)
        {
            PivotFieldCollection pivotFieldCollection = table.BaseFields;
            int count = pivotFieldCollection.Count;
            if (count == 0) return;
            writer.WriteStartElement("pivotFields");
            writer.WriteAttributeString("count", EnumConverters.IntToString(count));
            for (int i = 0; i < count; i++)
            {
                PivotField pivotField = pivotFieldCollection[i];
                writer.WriteStartElement("pivotField");
                WritePivotFieldAttributes(writer, pivotField, i);
                WriteFieldItems(writer, pivotField);
                // All three conditions are needed: auto sort must be on, AutoSortField must be
                // non-negative, and a scope area must exist, since WriteAutoSortScope passes the
                // area straight to WritePivotArea.
                if (((pivotField.IsAutoSort) && (((pivotField.AutoSortField >= 0) && (pivotField.AutoSortScopeArea != null))))) WriteAutoSortScope(writer, pivotField);
                // Fields with repeated item labels get the same extension block that
                // WriteDataFields uses for its six display formats.
                if (pivotField.IsRepeatItemLabels) WriteFieldExtension(writer, pivotField);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Written only when at least one of the four properties is set. The xpdl prefix is
        /// declared on ext from ExtensionNamespace, and uri comes from EnumConverters.ExtensionUri.
        /// An ExtMultipleFieldFilters of true writes multipleFieldFilters="0", and each other
        /// attribute appears only when its property is set.
        /// </summary>
        [Attributes.MarkerAttribute(true)]
        private void WritePivotTableExtension(XmlTextWriter writer)
        {
            if (((((table.ExtMultipleFieldFilters) || (table.EnableDataValueEditing)) || (table.PivotTableGuid != null)) || (table.ConnectionName != null)))
            {
                writer.WriteStartElement("extLst");
                writer.WriteStartElement("ext");
                writer.WriteAttributeString("xmlns:xpdl", table.ExtensionNamespace);
                writer.WriteAttributeString("uri", EnumConverters.ExtensionUri);
                writer.WriteStartElement("xpdl:pivotTableDefinition16");
                if (table.ExtMultipleFieldFilters) writer.WriteAttributeString("multipleFieldFilters", "0");
                if (table.EnableDataValueEditing) writer.WriteAttributeString("enableDataValueEditing", "1");
                if (table.PivotTableGuid != null) writer.WriteAttributeString("pivotTableGUID", table.PivotTableGuid);
                if (table.ConnectionName != null) writer.WriteAttributeString("connectionName", table.ConnectionName);
                // These three end calls close pivotTableDefinition16, ext and extLst, in that
                // order.
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Opens autoSortScope and a pivotArea, then optionally a nested pivotArea. The nested
        /// element is topRight when IsTopRight is set, otherwise it carries the display format name
        /// when that format is not Normal. IsTopRight takes precedence over the display format.
        /// Callers are WriteDataFields and WritePivotFields.
        /// </summary>
        [Attributes.MarkerAttribute(true)]
        private void WriteFieldExtension(XmlTextWriter writer, PivotField field)
        {
            writer.WriteStartElement("autoSortScope");
            writer.WriteStartElement("pivotArea");
            writer.WriteAttributeString("dataOnly", field.ExtensionValue);
            writer.WriteAttributeString("outline", EnumConverters.ExtensionUri);
            if (field.IsTopRight)
            {
                writer.WriteStartElement("pivotArea");
                writer.WriteAttributeString("type", "topRight");
            }
            else if (field.DataInfo.DisplayFormat != PivotFieldDataDisplayFormat.Normal)
            {
                writer.WriteStartElement("pivotArea");
                writer.WriteAttributeString("dataOnly", EnumConverters.DataDisplayFormatToString(field.DataInfo.DisplayFormat));
            }
            // The third end call is made only when a nested element was opened.
            writer.WriteEndElement();
            writer.WriteEndElement();
            // This test must stay equivalent to the two branches above, so that a third end call
            // happens exactly when a nested pivotArea was started.
            if (field.IsTopRight || field.DataInfo.DisplayFormat != PivotFieldDataDisplayFormat.Normal) writer.WriteEndElement();
        }

        /// <summary>
        /// Writes an empty item element carrying a single attribute; WriteFieldItems uses it for
        /// subtotal entries.
        /// </summary>
        [Attributes.MarkerAttribute(true)]
        private void WriteItemAttribute(XmlTextWriter writer, string name, string value)
        {
            writer.WriteStartElement("item");
            writer.WriteAttributeString(name, value);
            writer.WriteEndElement();
        }

        /// <summary>
        /// ref comes from TableRange1, and the three offsets are measured from the table's start
        /// row and column. Rows clamp to 0 and the column falls back to 1 when the difference is
        /// not positive. Example: start row 2, first header row 3 and first data row 5 give 1 and
        /// 3, and a first data column equal to the start column gives 1.
        /// </summary>
        private void WriteLocation(XmlTextWriter writer)
        {
            writer.WriteStartElement("location");
            writer.WriteAttributeString("ref", EnumConverters.CellAreaToReference(table.TableRange1));
            int firstHeaderRow = table.FirstHeaderRowIndex - table.StartRowIndex > 0 ? table.FirstHeaderRowIndex - table.StartRowIndex : 0;
            int firstDataRow = table.FirstDataRowIndex - table.StartRowIndex > 0 ? table.FirstDataRowIndex - table.StartRowIndex : 0;
            int firstDataColumn = table.FirstDataColumnIndex - table.StartColumnIndex > 0 ? table.FirstDataColumnIndex - table.StartColumnIndex : 1;
            writer.WriteAttributeString("firstHeaderRow", EnumConverters.IntToString(firstHeaderRow));
            writer.WriteAttributeString("firstDataRow", EnumConverters.IntToString(firstDataRow));
            writer.WriteAttributeString("firstDataCol", EnumConverters.IntToString(firstDataColumn));
            // The page field count is written as rowPageCount and colPageCount is fixed at 1. With
            // no page fields, both attributes are omitted.
            if (table.PageFields.Count > 0)
            {
                writer.WriteAttributeString("rowPageCount", EnumConverters.IntToString(table.PageFields.Count));
                writer.WriteAttributeString("colPageCount", "1");
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Decides where data fields sit. This is checked only when there is more than one data
        /// field; otherwise dataOnRows="1" and no dataPosition are written. A data field on the
        /// column axis clears dataOnRows. Position resets to -1, and is omitted, when the data
        /// field is last on its axis. Example: with 3 row fields, position 2 is omitted and
        /// position 1 writes dataPosition="1".
        /// </summary>
        [Attributes.MarkerAttribute(true)]
        private void WriteDataPosition(XmlTextWriter writer)
        {
            bool dataOnRows = true;
            int position = -1;
            if (table.DataSettings.Fields.Count > 1)
            {
                PivotField pivotField = table.DataField;
                if (pivotField != null)
                {
                    position = pivotField.Position;
                    // Field types other than Row and Column keep their Position unchanged and
                    // leave dataOnRows true.
                    switch (pivotField.InternalFieldType)
                    {
                        case PivotFieldType.Row:
                            if (position == (table.RowFields.Count - 1)) position = -1;
                            break;
                        case PivotFieldType.Column:
                            dataOnRows = false;
                            if (position == (table.ColumnFields.Count - 1)) position = -1;
                            break;
                    }
                }
            }
            if (dataOnRows) writer.WriteAttributeString("dataOnRows", "1");
            if (position != -1) writer.WriteAttributeString("dataPosition", EnumConverters.IntToString(position));
        }

        /// <summary>
        /// Writes the root attributes in a fixed order: name, cacheId, then data position, format
        /// flags, captions and behavior flags. Everything here must be written before WriteLocation
        /// adds the first child.
        /// </summary>
        [Attributes.MarkerAttribute(true)]
        private void WriteTableAttributes(XmlTextWriter writer)
        {
            writer.WriteAttributeString("name", table.Name);
            writer.WriteAttributeString("cacheId", cacheId);
            WriteDataPosition(writer);
            // Classic sets all five apply*Formats attributes to "1" and writes no autoFormatId.
            // Any other type writes autoFormatId from GetAutoFormatId and sets those five to "0".
            // applyWidthHeightFormats is always "1".
            string applyFormats = "1";
            if (table.AutoFormatType != PivotTableAutoFormatType.Classic)
            {
                int autoFormatId = EnumConverters.GetAutoFormatId(table.AutoFormatType);
                writer.WriteAttributeString("autoFormatId", EnumConverters.IntToString(autoFormatId));
                applyFormats = "0";
            }
            writer.WriteAttributeString("applyNumberFormats", applyFormats);
            writer.WriteAttributeString("applyBorderFormats", applyFormats);
            writer.WriteAttributeString("applyFontFormats", applyFormats);
            writer.WriteAttributeString("applyPatternFormats", applyFormats);
            writer.WriteAttributeString("applyAlignmentFormats", applyFormats);
            writer.WriteAttributeString("applyWidthHeightFormats", "1");
            writer.WriteAttributeString("dataCaption", table.DataSettings.Caption);
            // errorCaption, and missingCaption further down, are skipped only when the string
            // equals the empty string.
            if (table.ErrorString != "") writer.WriteAttributeString("errorCaption", table.ErrorString);
            // The condition checks GrandTotalInfo.Name, but the value written comes from
            // GrandTotalName.
            if (table.GrandTotalInfo != null && table.GrandTotalInfo.Name != null) writer.WriteAttributeString("grandTotalCaption", table.GrandTotalName);
            if (table.DisplayErrorString) writer.WriteAttributeString("showError", "1");
            if (table.NullString != "") writer.WriteAttributeString("missingCaption", table.NullString);
            // showMissing, useAutoFormatting and showMemberPropertyTips are always written as "1"
            // or "0". Most of the other flags here appear only when they differ from the case that
            // needs no attribute.
            if (table.DisplayNullString) writer.WriteAttributeString("showMissing", "1"); else writer.WriteAttributeString("showMissing", "0");
            if (!table.DisplayImmediateItems) writer.WriteAttributeString("showItems", "0");
            if (!table.AllowFieldProperties) writer.WriteAttributeString("enableFieldProperties", "0");
            if (!table.KeepFormatting) writer.WriteAttributeString("preserveFormatting", "0");
            // Several false flags map to differently named attributes. EnableDrilldown gives
            // disableFieldList="1", ShowDrill gives enableDrill="0", and further down
            // EnableFieldList, EnableWizard and EnableFieldDialog give fieldListSortAscending,
            // fieldPrintTitles and itemPrintTitles.
            if (!table.EnableDrilldown) writer.WriteAttributeString("disableFieldList", "1");
            if (!table.ShowDrill) writer.WriteAttributeString("enableDrill", "0");
            if (table.PreserveFormatting) writer.WriteAttributeString("useAutoFormatting", "1"); else writer.WriteAttributeString("useAutoFormatting", "0");
            if (table.IsAutoFormat) writer.WriteAttributeString("pageOverThenDown", "0");
            if (table.PageFieldWrapCount > 0) writer.WriteAttributeString("pageWrap", EnumConverters.IntToString(table.PageFieldWrapCount));
            if (table.PageFieldOrder == PrintOrderType.OverThenDown) writer.WriteAttributeString("pageOverThenDown", "1");
            if (table.SubtotalHiddenPageItems) writer.WriteAttributeString("subtotalHiddenItems", "1");
            if (!table.ColumnGrand) writer.WriteAttributeString("colGrandTotals", "0");
            if (!table.RowGrand) writer.WriteAttributeString("rowGrandTotals", "0");
            if (!table.EnableFieldList) writer.WriteAttributeString("fieldListSortAscending", "1");
            if (!table.EnableWizard) writer.WriteAttributeString("fieldPrintTitles", "1");
            if (!table.EnableFieldDialog) writer.WriteAttributeString("itemPrintTitles", "1");
            if (table.PrintTitles) writer.WriteAttributeString("printTitles", "1");
            if (table.ItemPrintTitles) writer.WriteAttributeString("mergeItem", "1");
            if (table.HasCreatedVersion) writer.WriteAttributeString("createdVersion", "1");
            if (table.NoIndent) writer.WriteAttributeString("indent", "0");
            if (table.MergeLabels) writer.WriteAttributeString("mergeItem", "1");
            // minRefreshableVersion and asteriskTotals are written only when their Has flags are
            // set, and a HiddenItemsValue of -1 omits subtotalHiddenItems.
            if (table.HasMinRefreshableVersion) writer.WriteAttributeString("minRefreshableVersion", EnumConverters.IntToString(table.MinRefreshableVersion));
            if (table.HasAsteriskTotals) writer.WriteAttributeString("asteriskTotals", EnumConverters.IntToString(table.AsteriskTotals));
            if (table.HiddenItemsValue != -1) writer.WriteAttributeString("subtotalHiddenItems", EnumConverters.IntToString(table.HiddenItemsValue));
            if (table.MdxSubqueries) writer.WriteAttributeString("mdxSubqueries", "1");
            if (table.RowHeaderCaption != null) writer.WriteAttributeString("rowHeaderCaption", table.RowHeaderCaption);
            if (table.ColumnHeaderCaption != null) writer.WriteAttributeString("colHeaderCaption", table.ColumnHeaderCaption);
            if (table.Tag != null) writer.WriteAttributeString("tag", table.Tag);
            // This root attribute is independent of the multipleFieldFilters attribute that
            // WritePivotTableExtension writes inside the extension element.
            if (!table.IsMultipleFieldFilters) writer.WriteAttributeString("multipleFieldFilters", "0");
            if (!table.ShowDataTips) writer.WriteAttributeString("showDataDropDown", "0");
            if (table.ShowMemberPropertyTips) writer.WriteAttributeString("showMemberPropertyTips", "1"); else writer.WriteAttributeString("showMemberPropertyTips", "0");
            if (table.ShowEmptyCol) writer.WriteAttributeString("showEmptyCol", "1");
            if (table.ShowEmptyRow) writer.WriteAttributeString("showEmptyRow", "1");
            if (table.FieldListSortAscending) writer.WriteAttributeString("fieldListSortAscending", "1");
            if (table.PrintDrill) writer.WriteAttributeString("printDrill", "1");
            if (table.EnableDataValueEditing) writer.WriteAttributeString("enableDrill", "1");
        }
    }
}
