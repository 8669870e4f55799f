/*
 * Builds a PivotTable from the XML of a pivot table definition and registers it in the sheet's
 * pivot table collection. ReadPivotTable checks the root element, stores its atomized namespace
 * and reads the root attributes. It then walks the root's children and passes each recognized
 * element to a reader that consumes that element and leaves the XML reader on the next node. Base
 * fields are created from the pageFields section in document order, and most later sections refer
 * to them by position in BaseFields, while the item readers size each entry from the current row
 * or column field count, so the order of sections matters. The readers share the table being built
 * and the namespace string, which nested readers compare by reference so they accept only child
 * elements in the root's namespace.
 */
using System.Collections;
using System;
using System.Xml;
using Aspose.Cells;
using Aspose.Cells.Rendering;
using Aspose.Cells.Drawing;
using Aspose.Cells.Pivot;
using App.CellFormatting;
using Resources2;
using SheetImportRegistry;
using SheetLoadContexts;
using PivotDataFieldSettings;
using DataFieldLinks;
using PivotAreaReferences;
using PivotAxisItems;
using PivotAreaFormats;
using PivotXmlEnums;
using SheetXmlImport;


namespace XmlPivotTableImport
{
    /// <summary>
    /// Deserializes the pivot table in the xml format.
    /// </summary>
    internal class PivotTableReader
    {
        /// <summary>
        /// Registry whose Workbook.Worksheets.GikXRCuE1 turns a parsed short into the number format
        /// value stored on data fields and base fields.
        /// </summary>
        WorksheetRegistry packet;
        /// <summary>
        /// Sheet context. Its VK9oDwATV object supplies the pivot table collections the new table
        /// joins, and every PivotFilter created here is constructed with it.
        /// </summary>
        SheetContext wsh;
        /// <summary>
        /// Namespace of the root element, atomized in the reader's NameTable by ReadRootElement.
        /// Several nested readers compare child namespaces with it by reference, so it must be set
        /// before any of them run.
        /// </summary>
        string ns;
        string txtFileName;
        /// <summary>
        /// Table being filled. ReadPivotTable creates it and every other reader writes into it, so
        /// no reader may run before ReadPivotTable.
        /// </summary>
        PivotTable pivotTable;
        /// <summary>
        /// Last base field that ReadRowFieldIndexes or ReadColumnFieldIndexes placed on an axis.
        /// </summary>
        PivotField pivotField;
        PivotFieldType fieldType;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="txtFileName">The file name which doesn't have extension.</param>
        internal PivotTableReader(WorksheetRegistry packet,
            SheetContext wsh, string txtFileName)
        {
            this.packet = packet;
            this.wsh = wsh;
            this.txtFileName = txtFileName;

            this.fieldType = PivotFieldType.Undefined;
        }

        /// <summary>
        /// Returns the string that FeatureFlags.IUuZohKNx yields for an id. Several readers compare
        /// attribute names, element names or values with these strings instead of literals, so what
        /// they match depends entirely on what that call returns.
        /// </summary>
        private static string Text(int id)
        {
            return FeatureFlags.IUuZohKNx(id);
        }

        /// <summary>
        /// Deserializes the pivot table.
        /// </summary>
        internal void ReadPivotTable(XmlTextReader xtr)
        {
            {
                // The table is created and added to PivotTables before any XML is read, so it
                // stays in the collection even if ReadRootElement throws or a later reader stops
                // partway through.
                this.pivotTable = new PivotTable(this.wsh.VK9oDwATV.ExistingPivotTables);
                // The flag is set here and again after the child loop, so an empty root that
                // returns early still leaves it true.
                this.pivotTable.IsLoaded = true;
                this.wsh.VK9oDwATV.PivotTables.Add(this.pivotTable);

                // Must run first: it throws unless the root is a pivotTableDefinition element in
                // an accepted namespace, and it stores the atomized namespace that later readers
                // compare by reference.
                this.ReadRootElement(xtr);
                // An empty root returns at once, so its attributes are never read and the table
                // keeps only the values the PivotTable constructor gave it.
                if (xtr.IsEmptyElement)
                    return;

                // Always true after ReadRootElement, which throws otherwise. ReadDefinition reads
                // the root's attributes and moves back to the element so the Read below can step
                // into the children.
                if ((xtr.LocalName == "pivotTableDefinition") && (xtr.NodeType == XmlNodeType.Element))
                    ReadDefinition(xtr);

                // Read moves onto the first child. Every branch in the loop must leave the reader
                // past the element it handled; a handler that did not advance would make the loop
                // see the same node again and never end. The loop stops on the root's end tag
                // without consuming it.
                xtr.Read();
                // Sections that index BaseFields (rowItems, colFields, dataFields, pivotFields,
                // references under extLst and the top-10 step under conditionalFormats) expect the
                // pageFields section to have come first. colItems sizes each entry from
                // RowFields.Count and location from ColumnFields.Count, so rowItems and colFields
                // should precede them.
                while (xtr.NodeType != XmlNodeType.EndElement)
                {
                    // MoveToContent skips comments, processing instructions and whitespace, so the
                    // tests below see an element, a text node or an end tag.
                    xtr.MoveToContent();

                    // Dispatch uses the local name alone, with no namespace test. Effects by
                    // element: pageFields builds BaseFields, rowFields sets the location, rowItems
                    // fills RowFields, colItems fills RowItems, colFields fills ColumnFields,
                    // location fills ColumnItems, pivotFields adds data fields, dataFields adds
                    // page fields, conditionalFormats adds pivot filters and filters adds format
                    // conditions. Unknown elements are skipped whole.
                    if ((xtr.LocalName == "pageFields") && (xtr.NodeType == XmlNodeType.Element))
                        ReadFieldList(xtr);
                    else if ((xtr.LocalName == "rowFields") && (xtr.NodeType == XmlNodeType.Element))
                        ReadLocation(xtr);
                    else if ((xtr.LocalName == "rowItems") && (xtr.NodeType == XmlNodeType.Element))
                        ReadRowFieldIndexes(xtr);
                    else if ((xtr.LocalName == "colItems") && (xtr.NodeType == XmlNodeType.Element))
                        ReadRowItems(xtr);
                    else if ((xtr.LocalName == "colFields") && (xtr.NodeType == XmlNodeType.Element))
                        ReadColumnFieldIndexes(xtr);
                    else if ((xtr.LocalName == "location") && (xtr.NodeType == XmlNodeType.Element))
                        ReadColumnItems(xtr);
                    else if ((xtr.LocalName == "pivotFields") && (xtr.NodeType == XmlNodeType.Element))
                        ReadDataFieldList(xtr);
                    else if ((xtr.LocalName == "dataFields") && (xtr.NodeType == XmlNodeType.Element))
                        ReadPageFieldList(xtr);
                    else if ((xtr.LocalName == "pivotTableStyleInfo") && (xtr.NodeType == XmlNodeType.Element))
                        ReadStyleInfo(xtr);
                    else if ((xtr.LocalName == "extLst") && (xtr.NodeType == XmlNodeType.Element))
                        ReadExtensionList(xtr);
                    else if ((xtr.LocalName == "conditionalFormats") && (xtr.NodeType == XmlNodeType.Element))
                        ReadPivotFilters(xtr);
                    else if ((xtr.LocalName == "pivotHierarchies") && (xtr.NodeType == XmlNodeType.Element))
                        ReadHierarchies(xtr);
                    else if ((xtr.LocalName == "filters") && (xtr.NodeType == XmlNodeType.Element))
                        ReadFormatConditions(xtr);
                    else if ((xtr.LocalName == "formats") && (xtr.NodeType == XmlNodeType.Element))
                        ReadFormats(xtr);
                    else xtr.Skip();
                }

                // Set again once all children are read; the reader is left on the root's end tag.
                this.pivotTable.IsLoaded = true;
            }
        }

        private void ReadFormats(XmlTextReader xtr)
        {
            // An empty formats element is skipped without reading applyNumberFormats.
            if (xtr.IsEmptyElement)
            {
                xtr.Skip();
                return;
            }

            // The attribute is read while the reader is still on the element, before ReadInnerXml
            // moves off it.
            this.pivotTable.YBtNJqiiTx = EnumConverters.ParseInvariantInt(xtr.GetAttribute("applyNumberFormats"));
            // The children are kept as raw markup in bfw and not parsed. ReadInnerXml also moves
            // the reader past the end tag, which the main loop needs in order to continue at the
            // next sibling.
            this.pivotTable.bfw = xtr.ReadInnerXml();
        }
        private void ReadDefinition(XmlTextReader xtr)
        {
            // ReadPivotTable reaches this method only for a non-empty root, because it returns
            // earlier on an empty one.
            if (xtr.IsEmptyElement)
            {
                xtr.Skip();
                return;
            }


            // These defaults are set before the attribute loop, so attributes that are absent, or
            // whose value matches no branch, leave them: NhdVdJlwy, EnableFieldList and Rtp619EI3
            // true, ItemPrintTitles false, PUjS0cFsT 1.
            this.pivotTable.NhdVdJlwy = true;
            this.pivotTable.ItemPrintTitles = false;
            this.pivotTable.EnableFieldList = true;
            // Records whether useAutoFormatting appeared at all; the check after the loop depends
            // on it.
            bool autoFormattingSeen = false;
            this.pivotTable.Rtp619EI3 = true;
            this.pivotTable.PUjS0cFsT = 1;

            if (xtr.HasAttributes)
            {
                // Attributes are visited in document order. Many cases only ever set a value and
                // never clear it, so the result for those depends on what held before.
                while (xtr.MoveToNextAttribute())
                {
                    switch (xtr.LocalName)
                    {
                        case "name":
                            this.pivotTable.View.TableName = xtr.Value;
                            break;

                        case "cacheId":
                            int cacheId = EnumConverters.ParseInvariantInt(xtr.Value);
                            this.pivotTable.PivotCacheId = cacheId;
                            break;

                        // Flags like this one are written only when the value is exactly "1"; "0",
                        // "true" or any other text leaves the current value.
                        case "colGrandTotals":
                            if (xtr.Value == "1")
                            {
                                this.pivotTable.RHAtRjmrO = true;
                            }
                            break;

                        // Overrides the false default set before the loop.
                        case "hideValuesRow":
                            if (xtr.Value == "1")
                            {
                                this.pivotTable.ItemPrintTitles = true;
                            }
                            break;

                        case "printTitles":
                            if (xtr.Value == "1")
                            {
                                this.pivotTable.PrintTitles = true;
                            }
                            break;

                        case "rowGrandTotals":
                            if (xtr.Value == "1")
                            {
                                // A value of "1" sets the flag. Any other value leaves it at
                                // whatever the PivotTable constructor set.
                                this.pivotTable.RowGrand = true;
                            }
                            break;

                        // Names with trailing underscores are matched literally. This one clears
                        // ColumnGrand when the value is "1" and otherwise leaves it.
                        case "colGrandTotals_":
                            if (xtr.Value == "1")
                            {
                                this.pivotTable.ColumnGrand = false;
                            }
                            break;

                        // Only "1" sets SubtotalHiddenPageItems; it is never cleared here.
                        case "subtotalHiddenItems":
                            if (xtr.Value == "1")
                            {
                                this.pivotTable.SubtotalHiddenPageItems = true;
                            }
                            break;
                        // Only "1" switches PageFieldOrder to OverThenDown; any other value keeps
                        // the constructor's order.
                        case "pageOverThenDown":
                            if (xtr.Value == "1")
                            {
                                this.pivotTable.PageFieldOrder = PrintOrderType.OverThenDown;
                            }
                            break;
                        // Marked as seen whatever its value, so the check after the loop does not
                        // force IsAutoFormat to false.
                        case "useAutoFormatting":
                            autoFormattingSeen = true;
                            if (xtr.Value == "1")
                            {
                                this.pivotTable.IsAutoFormat = true;
                            }
                            break;

                        // Both branches assign, so any value other than "1", including "true",
                        // stores false.
                        case "preserveFormatting":
                            if (xtr.Value == "1")
                            {
                                this.pivotTable.PreserveFormatting = true;
                            }
                            else
                            {
                                this.pivotTable.PreserveFormatting = false;
                            }
                            break;

                        case "itemPrintTitles":
                            // itemPrintTitles drives EnableDrilldown, and any value other than "1"
                            // stores false.
                            if (xtr.Value == "1")
                            {
                                this.pivotTable.EnableDrilldown = true;
                            }
                            else
                            {
                                this.pivotTable.EnableDrilldown = false;
                            }
                            break;

                        // Only "0" clears ShowDrill. Every other value, including a missing or
                        // malformed one, leaves it as the constructor set it.
                        case "enableDrill":
                            if (xtr.Value == "0")
                            {
                                this.pivotTable.ShowDrill = false;
                            }
                            break;

                        // DisplayImmediateItems is true only for "1"; every other value stores
                        // false.
                        case "showDataDropDown":
                            if (xtr.Value == "1")
                            {
                                this.pivotTable.DisplayImmediateItems = true;
                            }
                            else
                            {
                                this.pivotTable.DisplayImmediateItems = false;
                            }
                            break;

                        // fieldPrintTitles drives DisplayNullString, true only for "1".
                        case "fieldPrintTitles":
                            if (xtr.Value == "1")
                            {
                                this.pivotTable.DisplayNullString = true;
                            }
                            else
                            {
                                this.pivotTable.DisplayNullString = false;
                            }
                            break;

                        // Only "0" clears the NhdVdJlwy default set before the loop.
                        case "rowGrandTotals_":
                            if (xtr.Value == "0")
                            {
                                this.pivotTable.NhdVdJlwy = false;
                            }
                            break;

                        // The raw attribute text becomes NullString with no conversion.
                        case "mdxSubqueries":
                            this.pivotTable.NullString = xtr.Value;
                            break;

                        // Only "1" sets DisplayErrorString; ErrorString itself comes from
                        // errorCaption below.
                        case "colGrandTotals__":
                            if (xtr.Value == "1")
                            {
                                this.pivotTable.DisplayErrorString = true;
                            }
                            break;

                        case "errorCaption":
                            this.pivotTable.ErrorString = xtr.Value;
                            break;

                        // The text goes to the view's DataFieldCaption unchanged.
                        case "customSubtotals":
                            this.pivotTable.View.DataFieldCaption = xtr.Value;
                            break;

                        case "showDrill":
                            // The value is dropped when QueryInfo is null. This reader never
                            // creates that object.
                            if (this.pivotTable.QueryInfo != null)
                            {
                                this.pivotTable.QueryInfo.GrandTotalCaption = xtr.Value;
                            }
                            break;

                        // Compared as text, so only the exact string "4128" sets QNY0QYjGL; a
                        // value such as "04128" does not.
                        case "autoFormatId":
                            if (xtr.Value == "4128")
                            {
                                this.pivotTable.QNY0QYjGL = true;
                            }
                            break;

                        // Only "1" sets sN2YfAW3j; this is separate from useAutoFormatting, which
                        // drives IsAutoFormat.
                        case "useAutoFormatting_":
                            if (xtr.Value == "1")
                            {
                                this.pivotTable.sN2YfAW3j = true;
                            }
                            break;

                        case "mergeLabels":
                            if (xtr.Value == "1")
                            {
                                this.pivotTable.MergeLabels = true;
                            }
                            break;

                        // The boolean records that the attribute was present and the parsed number
                        // goes to QWkglVsqM. Both are set whenever the attribute appears, even
                        // when its number is zero.
                        case "minRefreshableVersion":
                            this.pivotTable.NqVXW1S05 = true;
                            this.pivotTable.QWkglVsqM = EnumConverters.ParseInvariantInt(xtr.Value);
                            break;

                        // Same pattern: VmwyYDdsO marks presence and ZbWHH1U4k holds the parsed
                        // number.
                        case "updatedVersion":
                            this.pivotTable.VmwyYDdsO = true;
                            this.pivotTable.ZbWHH1U4k = EnumConverters.ParseInvariantInt(xtr.Value);
                            break;

                        case "multipleFieldFilters":
                            // Replaces the default of 1 set before the loop.
                            this.pivotTable.PUjS0cFsT = EnumConverters.ParseInvariantInt(xtr.Value);
                            break;


                        // The integer code is mapped through AutoFormatTypeFromCode, so the result
                        // for an unknown code is whatever that helper returns for it.
                        case "showInPageTitlesRow":
                            this.pivotTable.AutoFormatType = EnumConverters.AutoFormatTypeFromCode(EnumConverters.ParseInvariantInt(xtr.Value));
                            break;

                        case "pageFieldWrap":
                            this.pivotTable.PageFieldWrapCount = EnumConverters.ParseInvariantInt(xtr.Value);
                            break;

                        // The test is reversed here: only "0" disables the field list, while any
                        // other value, such as "false", enables it.
                        case "enableFieldList":
                            if (xtr.Value == "0")
                            {
                                this.pivotTable.EnableFieldList = false;
                            }
                            else
                            {
                                this.pivotTable.EnableFieldList = true;
                            }
                            break;

                        // Unlike enableFieldList, enableWizard and enableFieldDialog are true only
                        // for "1" and false for anything else.
                        case "enableWizard":
                            if (xtr.Value == "1")
                            {
                                this.pivotTable.EnableWizard = true;
                            }
                            else
                            {
                                this.pivotTable.EnableWizard = false;
                            }
                            break;

                        case "enableFieldDialog":
                            if (xtr.Value == "1")
                            {
                                this.pivotTable.EnableFieldDialog = true;
                            }
                            else
                            {
                                this.pivotTable.EnableFieldDialog = false;
                            }
                            break;

                        case "tag":
                            this.pivotTable.Tag = xtr.Value;
                            break;

                        // This and the following flags use IsTruthyFlag instead of an exact "1"
                        // compare, so the accepted spellings are those that helper accepts.
                        case "autoFormatting":
                            this.pivotTable.IsMultipleFieldFilters = EnumConverters.IsTruthyFlag(xtr.Value);
                            break;

                        case "mdxTooltips":
                            pivotTable.ShowDataTips = EnumConverters.IsTruthyFlag(xtr.Value);
                            break;

                        case "mdxTooltips_":
                            pivotTable.ShowMemberPropertyTips = EnumConverters.IsTruthyFlag(xtr.Value);
                            break;

                        case "showMemberPropertyTips":
                            pivotTable.ShowEmptyCol = EnumConverters.IsTruthyFlag(xtr.Value);
                            break;

                        case "showMemberPropertyTips__":
                            pivotTable.ShowEmptyRow = EnumConverters.IsTruthyFlag(xtr.Value);
                            break;

                        case "showMemberPropertyTips___":
                            pivotTable.FieldListSortAscending = EnumConverters.IsTruthyFlag(xtr.Value);
                            break;

                        case "showMissing":
                            pivotTable.aPIo3LBom = EnumConverters.IsTruthyFlag(xtr.Value);
                            break;

                        // The value set here for qdt1qFwIY can later be overwritten by a
                        // measureGroup element in a field extension, which sets it from its
                        // uniqueName.
                        case "showMemberPropertyTips____":
                            pivotTable.qdt1qFwIY = EnumConverters.IsTruthyFlag(xtr.Value);
                            break;

                        // Remaining names are compared with strings from Text. The third test
                        // needs both the name and the value to match before it clears the
                        // Rtp619EI3 default; a match on the name alone leaves it true.
                        default:
                            if (xtr.LocalName == Text(702846))
                                this.pivotTable.RowHeaderCaption = xtr.Value;
                            else if (xtr.LocalName == Text(702882))
                                this.pivotTable.ColumnHeaderCaption = xtr.Value;
                            else if (xtr.LocalName == Text(702918) && xtr.Value == Text(703494))
                                this.pivotTable.Rtp619EI3 = false;
                            break;
                    }
                }

                // Moves from the last attribute back to the element node, which ReadPivotTable
                // needs before its Read steps into the children.
                xtr.MoveToElement();
            }

            // With no useAutoFormatting attribute, IsAutoFormat is forced to false. When the
            // attribute is present but not "1", the constructor's value is kept, so an absent
            // attribute and a "0" can give different results.
            if (!autoFormattingSeen)
                this.pivotTable.IsAutoFormat = false;
        }

        /// <summary>
        /// Reads the attributes of a rowFields element: the table's cell range and the header and
        /// data offsets. It then skips the element together with any children.
        /// </summary>
        private void ReadLocation(XmlTextReader xtr)
        {
            if (xtr.HasAttributes)
            {
                while (xtr.MoveToNextAttribute())
                {
                    switch (xtr.LocalName)
                    {
                        // One parsed CellArea sets all four bounds of the table.
                        case "ref":
                            CellArea ca = EnumConverters.ParseCellArea(xtr.Value);
                            this.pivotTable.FirstRow = ca.StartRow;
                            this.pivotTable.FirstColumn = ca.StartColumn;
                            this.pivotTable.LastRow = ca.EndRow;
                            this.pivotTable.LastColumn = ca.EndColumn;
                            break;

                        // The offset is added to FirstRow as it stands when the attribute is met.
                        // Attributes come in document order, so if headerRowCount precedes ref it
                        // is offset from the earlier FirstRow. Example: ref read first with start
                        // row 2, then headerRowCount "1", gives HeaderFirstRow 3.
                        case "headerRowCount":
                            this.pivotTable.HeaderFirstRow = EnumConverters.ParseInvariantInt(xtr.Value) + this.pivotTable.FirstRow;
                            break;

                        case "headerColCount":
                            // This is also offset by the start row (FirstRow), not by the start column.
                            this.pivotTable.DataFirstRow = EnumConverters.ParseInvariantInt(xtr.Value) + this.pivotTable.FirstRow;
                            break;

                        // dataCaption is offset by FirstColumn. With a start column of 1 and a
                        // value of 2, DataFirstColumn becomes 3, subject to the same ordering
                        // rule.
                        case "dataCaption":
                            this.pivotTable.DataFirstColumn = EnumConverters.ParseInvariantInt(xtr.Value) + this.pivotTable.FirstColumn;
                            break;

                        default:
                            break;
                    }
                }
                xtr.MoveToElement();
            }
            // Skip moves past the element whether or not it is empty, so no IsEmptyElement check
            // is needed here.
            xtr.Skip();
        }

        /// <summary>
        /// Handles pageFields. Each pageField child becomes a new base field appended to
        /// BaseFields, so positions follow document order and later readers find the fields by
        /// those positions.
        /// </summary>
        private void ReadFieldList(XmlTextReader xtr)
        {
            if (xtr.IsEmptyElement)
            {
                xtr.Skip();
                return;
            }

            xtr.Read();
            while (xtr.NodeType != XmlNodeType.EndElement)
            {
                xtr.MoveToContent();
                if ((xtr.LocalName == "pageField") && (xtr.NodeType == XmlNodeType.Element))
                    ReadBaseField(xtr);
                else
                    xtr.Skip();
            }
            // Consumes the end tag so the main loop continues at the next sibling.
            xtr.ReadEndElement();
        }

        /// <summary>
        /// Handles rowItems. Each i child puts one field on the row axis in order, which fixes the
        /// RowFields.Count that ReadRowItems uses to size its entries.
        /// </summary>
        private void ReadRowFieldIndexes(XmlTextReader xtr)
        {
            {
                // The collection is fetched before the empty check; an empty element adds nothing
                // to it.
                PivotFieldCollection rowFields = pivotTable.RowFields;

                if (xtr.IsEmptyElement == true)
                {
                    xtr.Skip();
                    return;
                }

                xtr.Read();
                while (xtr.NodeType != XmlNodeType.EndElement)
                {
                    xtr.MoveToContent();
                    if ((xtr.LocalName == "i") && (xtr.NodeType == XmlNodeType.Element))
                    {
                        int fieldIndex = EnumConverters.ParseInvariantInt(xtr.GetAttribute("x"));

                        // An entry with t="data" creates a new DataPseudoField on the row axis
                        // each time it appears, replacing any earlier one, then adds
                        // pivotTable.DataField to RowFields.
                        if (xtr.GetAttribute("t") == "data")
                        {
                            pivotTable.DataPseudoField = new PivotField(this.pivotTable, pivotTable.DataFields);
                            pivotTable.DataPseudoField.SourceFieldIndex = -2;
                            pivotTable.DataPseudoField.Axis = PivotFieldType.Row;
                            rowFields.Add(pivotTable.DataField);
                        }
                        else
                        {
                            // Otherwise x is a position in BaseFields. The field takes that
                            // position as its SourceFieldIndex and is also kept in
                            // this.pivotField.
                            PivotField pivotField = pivotTable.BaseFields[fieldIndex];
                            pivotField.SourceFieldIndex = fieldIndex;
                            rowFields.Add(pivotField);
                            this.pivotField = pivotField;
                        }
                        // Skip consumes the i element with any children so the loop moves on.
                        xtr.Skip();
                    }
                    else
                        xtr.Skip();
                }

                xtr.ReadEndElement();
            }
        }

        /// <summary>
        /// Handles colItems. Each i child becomes an int array added to RowItems: [0] repeat count
        /// from i, [1] pattern kind from t, [2] number of index slots set, [3] flag bits, and from
        /// [4] one item index per row field.
        /// </summary>
        private void ReadRowItems(XmlTextReader xtr)
        {
            ArrayList dataFileds =
                new ArrayList();
            // The list is assigned before the empty check, so even an empty element replaces any
            // earlier RowItems with an empty list.
            pivotTable.RowItems = dataFileds;
            if (xtr.IsEmptyElement)
            {
                xtr.Skip();
                return;
            }

            xtr.Read();
            while (xtr.NodeType != XmlNodeType.EndElement)
            {
                xtr.MoveToContent();
                if ((xtr.LocalName == "i") && (xtr.NodeType == XmlNodeType.Element))
                {
                    // Width is 4 plus RowFields.Count as it is now; with 3 row fields each array
                    // has 7 entries. Index slots start at 32767.
                    int filedsCount = (4 + pivotTable.RowFields.Count);
                    int[] dims = new int[filedsCount];
                    for (int t = 4; t < filedsCount; t++)
                        dims[t] = 32767;

                    // The array is added before it is filled, so the list's last element is always
                    // the current entry, which the repeat step below relies on.
                    dataFileds.Add(dims);

                    // 0x1000 is set on every entry while the data field sits on the row axis.
                    if (pivotTable.DataField != null && pivotTable.DataField.Axis == PivotFieldType.Row)
                        dims[3] = dims[3] | 0x1000;
                    string s = xtr.GetAttribute("r");
                    // r is shifted left one bit and ORed in. Example: r="2" with the data field on
                    // rows gives 0x1000 | 0x4 = 0x1004.
                    if (s != null)
                        dims[3] = (dims[3] | (EnumConverters.ParseInvariantInt(s) << 1));
                    string t1 = xtr.GetAttribute("t");
                    if (t1 != null)
                    {
                        dims[1] = (int)EnumConverters.ParsePatternKind(t1);

                        if (t1 == "blank")
                        {
                            // A blank row sets 0x0a00. Bit 0 is also set when CountDataFields on the
                            // base fields reports more than one.
                            dims[3] = dims[3] | 0x0a00;
                            // Example: with r="2", the data field on rows and two data fields,
                            // dims[3] ends as 0x1004 | 0x0A00 | 0x01 = 0x1A05.
                            if (pivotTable.BaseFields.CountDataFields() > 1)
                                dims[3] |= 0x01;
                        }
                        else if (t1 == "grand")
                        {
                            // grand assigns rather than ORs, so the 0x1000 and r bits are dropped
                            // and dims[3] is exactly 0x2000.
                            dims[3] = 0x2000;
                        }
                        else if (t1 == "default")
                        {
                            // default adds 0x0200 and is the only type that keeps the 32767 index
                            // slots.
                            dims[3] = dims[3] | 0x0200;
                        }
                        // Any t other than default zeroes the index slots. Entries with no t keep
                        // 32767 in every slot not filled by the repeat copy or the x children.
                        if (t1 != "default")
                            for (int n = 4; n < filedsCount; n++)
                                dims[n] = 0;

                    }
                    string c = xtr.GetAttribute("i");
                    int repeatCount = 0;
                    if (c != null)
                        repeatCount = EnumConverters.ParseInvariantInt(c);

                    // A missing i attribute gives a repeat count of 0, so no slots are copied.
                    dims[0] = repeatCount;

                    // A repeat count n copies the first n item indexes from the previous entry.
                    // Because the current array is already last in the list, the previous one is
                    // at Count - 2; for the very first entry Count is 1 and the array copies from
                    // itself, which changes nothing.
                    if (repeatCount > 0)
                    {
                        ArrayList lastPivotColFields = null;

                        int[] _lastPivotColFields = null;
                        lastPivotColFields = pivotTable.RowItems;

                        int c1 = lastPivotColFields.Count;
                        if (c1 > 1)
                            _lastPivotColFields = (int[])lastPivotColFields[c1 - 2];
                        else
                            _lastPivotColFields = (int[])lastPivotColFields[c1 - 1];

                        // The copy stops at n or at the end of the shorter array. Example:
                        // previous slots 4 to 6 holding 5, 2, 9 and i="2" give this entry 5 and 2
                        // in slots 4 and 5.
                        for (int n = 0; n < repeatCount && 4 + n < dims.Length && 4 + n < _lastPivotColFields.Length; n++)
                            dims[4 + n] = _lastPivotColFields[4 + n];

                    }
                    // The x children are written into the slots after the copied ones.
                    ReadItemIndexes(xtr, dims, repeatCount);
                }
                else
                    xtr.Skip();
            }
            xtr.ReadEndElement();
        }

        
        /// <summary>
        /// Fills one entry's index slots from its x children, starting after the dims[0] slots
        /// copied from the previous entry, then records in dims[2] how many slots are set.
        /// </summary>
        private void ReadItemIndexes(XmlTextReader xtr, int[] dims, int repeatCount)
        {
            {
                int start = 4;
                int bmCount = 0;
                // n comes from dims[0], where the caller stored the repeat count.
                int n = dims[0];
                // An empty i element returns here, leaving dims[2] at 0 even when slots were
                // copied.
                if (xtr.IsEmptyElement)
                {
                    xtr.Skip();
                    return;
                }

                xtr.Read();
                while (xtr.NodeType != XmlNodeType.EndElement)
                {
                    xtr.MoveToContent();
                    // Children match only when their namespace is the same atomized instance as
                    // the root's, so x elements in any other namespace are skipped.
                    if ((xtr.NodeType == XmlNodeType.Element) && (object.ReferenceEquals(xtr.NamespaceURI, this.ns)))
                        if ((xtr.LocalName == "x") && (xtr.NodeType == XmlNodeType.Element))
                        {
                            bmCount++;
                            // The k-th x child writes slot 4 + n + k. A v value is stored there;
                            // an x without v stores 0.
                            int pos = start + n;
                            if (xtr.GetAttribute("v") != null)
                            {
                                // Positions past the array end are dropped but still counted in
                                // bmCount.
                                if (pos >= 0 && pos < dims.Length)
                                    dims[pos] = EnumConverters.ParseInvariantInt(xtr.GetAttribute("v"));
                                start++;
                            }
                            else
                            {
                                if (pos >= 0 && pos < dims.Length)
                                    dims[pos] = 0;
                                start++;
                            }
                            xtr.Skip();
                        }
                        else
                            xtr.Skip();
                    else
                        xtr.Skip();
                }
                xtr.ReadEndElement();
                // Example: repeat count 1 with two x children, one with v="3" and one without v,
                // gives slot 5 = 3, slot 6 = 0 and dims[2] = 3.
                dims[2] = bmCount + n;
            }
        }

        /// <summary>
        /// Handles location elements. Builds ColumnItems the way ReadRowItems builds RowItems,
        /// except that the width is 4 plus ColumnFields.Count, the index slots start at 0 instead
        /// of 32767, and 0x1000 is set when the data field is on the column axis.
        /// </summary>
        private void ReadColumnItems(XmlTextReader xtr)
        {
            {
                ArrayList dataFields =
                    new ArrayList();
                // Assigned before the empty check, so an empty location element leaves ColumnItems
                // empty.
                pivotTable.ColumnItems = dataFields;
                if (xtr.IsEmptyElement)
                {
                    xtr.Skip();
                    return;
                }


                xtr.Read();
                while (xtr.NodeType != XmlNodeType.EndElement)
                {
                    xtr.MoveToContent();
                    if ((xtr.LocalName == "i") && (xtr.NodeType == XmlNodeType.Element))
                    {
                        int filedsCount = (4 + pivotTable.ColumnFields.Count);
                        int[] dims = new int[filedsCount];

                        // Added before it is filled, so the previous entry sits at Count - 2 in
                        // the repeat step below.
                        dataFields.Add(dims);

                        if (pivotTable.DataField != null && pivotTable.DataField.Axis == PivotFieldType.Column)
                            dims[3] = dims[3] | 0x1000;

                        string c = xtr.GetAttribute("r");

                        // r is shifted left one bit and ORed in, as for row entries.
                        if (c != null)
                            dims[3] = (EnumConverters.ParseInvariantInt(c) << 1) | dims[3];


                        string t = xtr.GetAttribute("t");
                        if (t != null)
                        {
                            dims[1] = (int)EnumConverters.ParsePatternKind(t);

                            if (t == "blank")
                            {
                                dims[3] = dims[3] | 0x0a00;
                                if (pivotTable.BaseFields.CountDataFields() > 1)
                                    dims[3] |= 0x01;
                            }
                            else if (t == "grand")
                            {
                                // grand assigns 0x2000 outright, dropping the r and data-axis
                                // bits.
                                dims[3] = 0x2000;
                            }
                            else if (t == "default")
                            {
                                dims[3] = dims[3] | 0x0200;
                            }

                            if (t != "default")
                                for (int n = 4; n < filedsCount; n++)
                                    dims[n] = 0;

                        }

                        string c2 = xtr.GetAttribute("i");
                        int b = 0;
                        if (c2 != null)
                            b = EnumConverters.ParseInvariantInt(c2);

                        dims[0] = b;

                        // Same repeat copy as for rows; the first entry copies from itself, which
                        // changes nothing.
                        if (b > 0)
                        {

                            ArrayList lastColItems = null;

                            int[] _lastColItems = null;
                            lastColItems = pivotTable.ColumnItems;

                            int c1 = lastColItems.Count;
                            if (c1 > 1)
                                _lastColItems = (int[])lastColItems[c1 - 2];
                            else
                                _lastColItems = (int[])lastColItems[c1 - 1];

                            for (int i = 0; i < b && 4 + i < dims.Length && 4 + i < _lastColItems.Length; i++)
                                dims[4 + i] = _lastColItems[4 + i];
                        }


                        // x children fill the slots after the copied ones and set dims[2].
                        ReadItemIndexes(xtr, dims, b);
                    }
                    else
                        xtr.Skip();
                }
                xtr.ReadEndElement();
            }
        }

        /// <summary>
        /// Handles colFields. It works like ReadRowFieldIndexes but for the column axis, and the
        /// resulting ColumnFields.Count sets the width of each ColumnItems entry.
        /// </summary>
        private void ReadColumnFieldIndexes(XmlTextReader xtr)
        {
            PivotFieldCollection colFields = pivotTable.ColumnFields;
            if (xtr.IsEmptyElement)
            {
                xtr.Skip();
                return;
            }
            xtr.Read();
            while (xtr.NodeType != XmlNodeType.EndElement)
            {
                xtr.MoveToContent();
                if ((xtr.LocalName == "i") && (xtr.NodeType == XmlNodeType.Element))
                {
                    int fieldIndex = EnumConverters.ParseInvariantInt(xtr.GetAttribute("x"));
                    // t="data" creates a new DataPseudoField on the column axis. If rowItems also
                    // held such an entry, the field created later replaces the earlier one.
                    if (xtr.GetAttribute("t") == "data")
                    {
                        pivotTable.DataPseudoField = new PivotField(this.pivotTable, pivotTable.DataFields);
                        pivotTable.DataPseudoField.SourceFieldIndex = -2;
                        pivotTable.DataPseudoField.Axis = PivotFieldType.Column;
                        colFields.Add(pivotTable.DataField);
                    }
                    else
                    {
                        // Otherwise x is a position in BaseFields, which must already hold that
                        // many fields.
                        PivotField pivotField = pivotTable.BaseFields[fieldIndex];
                        pivotField.SourceFieldIndex = fieldIndex;
                        colFields.Add(pivotField);
                        this.pivotField = pivotField;
                    }
                    xtr.Skip();
                }
                else
                    xtr.Skip();
            }
            xtr.ReadEndElement();
        }

        /// <summary>
        /// Handles dataFields. Each i child is read by ReadPageField, which puts a base field on
        /// PageFields.
        /// </summary>
        private void ReadPageFieldList(XmlTextReader xtr)
        {
            if (xtr.IsEmptyElement)
            {
                xtr.Skip();
                return;
            }

            xtr.Read();
            while (xtr.NodeType != XmlNodeType.EndElement)
            {
                xtr.MoveToContent();
                if ((xtr.LocalName == "i") && (xtr.NodeType == XmlNodeType.Element))
                    ReadPageField(xtr);
                else
                    xtr.Skip();
            }
            xtr.ReadEndElement();
        }

        private void ReadPageField(XmlTextReader xtr)
        {
            PivotField pf = null;
            if (xtr.HasAttributes)
            {
                while (xtr.MoveToNextAttribute())
                {
                    // Attributes with a namespace are ignored; only unqualified names are matched.
                    if (xtr.NamespaceURI != "")
                        continue;
                    switch (xtr.LocalName)
                    {
                        // fld must come before item, hier, name and cap, because they all write
                        // through pf, which is null until fld sets it.
                        case "fld":
                            int fldIndex = EnumConverters.ParseInvariantInt(xtr.Value);
                            pf = pivotTable.BaseFields[fldIndex];
                            pivotTable.PageFields.Add(pf);
                            // Each page field gets a new DataFieldInfo and a FieldLink to itself,
                            // replacing any it had before.
                            pf.DataFieldSettings = new DataFieldInfo();
                            pf.PageFieldLink = new FieldLink(pf);
                            pf.SourceFieldIndex = fldIndex;
                            break;

                        case "item":
                            // The value is stored twice: cast to short in IhmuH6lbR, and mapped
                            // through pf.Items to that item's Index in rvCI6DHWR. It must be a
                            // valid position in pf.Items, and the short cast keeps only the low 16
                            // bits.
                            int selItemIndex = EnumConverters.ParseInvariantInt(xtr.Value);
                            pf.PageFieldLink.IhmuH6lbR = (short)selItemIndex;
                            pf.PageFieldLink.rvCI6DHWR = pf.Items[selItemIndex].Index;
                            break;

                        case "hier":
                            pf.PageFieldLink.bhk = EnumConverters.ParseInvariantInt(xtr.Value);
                            break;

                        case "name":
                            pf.PageFieldLink.UVvfNNH1Z = xtr.Value;
                            break;

                        case "cap":
                            pf.PageFieldLink.bhl = xtr.Value;
                            break;

                        default:
                            break;
                    }
                }
                xtr.MoveToElement();
            }
            // Skip consumes the element with any children.
            xtr.Skip();

        }

        /// <summary>
        /// Handles pivotFields. Each pivotField child adds one entry to DataFields.
        /// </summary>
        private void ReadDataFieldList(XmlTextReader xtr)
        {
            if (xtr.IsEmptyElement)
            {
                xtr.Skip();
                return;
            }

            xtr.Read();
            while (xtr.NodeType != XmlNodeType.EndElement)
            {
                xtr.MoveToContent();
                if ((xtr.LocalName == "pivotField") && (xtr.NodeType == XmlNodeType.Element))
                    ReadDataField(xtr);
                else
                    xtr.Skip();
            }
            xtr.ReadEndElement();
        }

        private void ReadDataField(XmlTextReader xtr)
        {
            PivotFieldCollection pivotFields =
                this.pivotTable.DataFields;
            PivotField pivotField = null;
            // dataSourceName is copied into the settings only when fld is read, so it takes effect
            // only if it appears before fld in the attribute order.
            string dataSourceName = null;
            DataFieldInfo fldItm = null;
            if (xtr.HasAttributes)
            {
                while (xtr.MoveToNextAttribute())
                {
                    if (xtr.NamespaceURI != "")
                        continue;
                    switch (xtr.LocalName)
                    {
                        case "dataSourceName":
                            dataSourceName = xtr.Value;
                            break;
                        
                        // Each fld builds a new data field whose BaseField is the base field at
                        // that position, places it at the end of DataFields and marks it as also a
                        // data field. A second fld on the same element would add a second data
                        // field.
                        case "fld":
                            int fldIndex = EnumConverters.ParseInvariantInt(xtr.Value);
                            pivotField = new PivotField();
                            pivotField.OwnerCollection = pivotFields;
                            pivotField.BaseField = this.pivotTable.BaseFields[fldIndex];
                            pivotField.SetPosition(pivotFields.Count);
                            pivotFields.Add(pivotField);
                            pivotField.SetAlsoDataField(true);

                            pivotField.DataFieldSettings = new DataFieldInfo();
                            fldItm = pivotField.DataFieldSettings;
                            if (dataSourceName != null)
                                fldItm.wQEwmYBBp = dataSourceName;

                            // The settings point back to the owning field, and the source index is
                            // parsed again from the same fld text.
                            fldItm.bhh = pivotField;

                            fldItm.bhh.SetSourceFieldIndex(EnumConverters.ParseInvariantInt(xtr.Value));

                            break;

                        // subtotal, showDataAs, baseField, baseItem and numFmtId all write into
                        // fldItm, which is null until fld has been read.
                        case "subtotal":
                            fldItm.chihnSfSD = EnumConverters.ParseInvariantInt(xtr.Value);
                            break;

                        case "showDataAs":
                            fldItm.OqXptaWdg = EnumConverters.ParseInvariantInt(xtr.Value);
                            break;

                        case "baseField":

                            // The short is kept in Yd9krBOKn and also passed to the workbook's
                            // Worksheets.GikXRCuE1, whose result is stored in UGJM5589e.
                            fldItm.Yd9krBOKn = EnumConverters.ParseShort(xtr.Value);
                            fldItm.UGJM5589e = this.packet.Workbook.Worksheets.GikXRCuE1(fldItm.Yd9krBOKn);
                            break;

                        case "baseItem":

                            // baseItem is converted with ParseConsolidationFunction and numFmtId
                            // with ParseDataDisplayFormat.
                            fldItm.UH3OGF7Nn = EnumConverters.ParseConsolidationFunction(xtr.Value);
                            break;

                        case "numFmtId":

                            fldItm.jlBlUujTK = EnumConverters.ParseDataDisplayFormat(xtr.Value);
                            break;

                        default:
                            break;

                    }

                }
                xtr.MoveToElement();
            }

            // When a data pseudo field exists, which happens after a t="data" entry in rowItems or
            // colFields, each data field also gets a PivotItem in that field's items, indexed by
            // its position in DataFields; the third data field read gets Index 2. Without a fld
            // attribute, pivotField is null and the item's DataField stays null.
            if (this.pivotTable.DataField != null)
            {
                PivotItem pivotItem = new PivotItem(this.pivotTable.DataPseudoField.Items);
                this.pivotTable.DataPseudoField.Items.Add(pivotItem);
                pivotItem.Index = this.pivotTable.DataFields.Count - 1;
                pivotItem.DataField = pivotField;
            }

            // Attributes were handled above, so an empty pivotField still adds its data field and
            // pseudo item.
            if (xtr.IsEmptyElement)
            {
                xtr.Skip();
                return;
            }

            xtr.Read();

            while (xtr.NodeType != XmlNodeType.EndElement)
            {
                xtr.MoveToContent();
                // extLst children are read with this data field, whose DataFieldSettings is
                // already set.
                if ((xtr.LocalName == "extLst") && (xtr.NodeType == XmlNodeType.Element))
                    ReadFieldExtensions(xtr, pivotField);
                else
                    xtr.Skip();
            }
            xtr.ReadEndElement();
        }

        /// <summary>
        /// Handles pivotTableStyleInfo. The style name and five show flags come from attributes;
        /// other attributes are ignored and the element is skipped with any children.
        /// </summary>
        private void ReadStyleInfo(XmlTextReader xtr)
        {
            {
                if (xtr.HasAttributes)
                {
                    while (xtr.MoveToNextAttribute())
                    {
                        if (xtr.NamespaceURI != "")
                            continue;
                        switch (xtr.LocalName)
                        {
                            case "name":
                                this.pivotTable.PivotTableStyleName = xtr.Value;
                                break;

                            case "showRowHeaders":
                                this.pivotTable.ShowPivotStyleRowHeader = EnumConverters.IsTruthyFlag(xtr.Value);
                                break;

                            case "showColHeaders":
                                this.pivotTable.ShowPivotStyleColumnHeader = EnumConverters.IsTruthyFlag(xtr.Value);
                                break;

                            case "showRowStripes":
                                this.pivotTable.ShowPivotStyleRowStripes = EnumConverters.IsTruthyFlag(xtr.Value);
                                break;

                            case "showColStripes":
                                this.pivotTable.ShowPivotStyleColumnStripes = EnumConverters.IsTruthyFlag(xtr.Value);
                                break;

                            case "showLastColumn":
                                this.pivotTable.ShowPivotStyleLastColumn = EnumConverters.IsTruthyFlag(xtr.Value);
                                break;
                        }
                    }
                    xtr.MoveToElement();
                }
                xtr.Skip();
            }
        }

        private void ReadBaseField(XmlTextReader xtr)
        {
            {
                // The field's position is set to the current count and it is added before any
                // attribute is read, so its place in BaseFields is fixed even if a later attribute
                // fails to parse.
                PivotField pf = new PivotField(this.pivotTable.BaseFields);
                pf.SetPosition(this.pivotTable.BaseFields.Count);
                pf.Table = this.pivotTable;
                // These four defaults hold unless the matching attribute is present.
                pf.ShowInOutlineForm = true;
                pf.ShowCompact = true;
                pf.ShowSubtotalAtTop = true;
                pf.ShowAllItems = true;
                this.pivotTable.BaseFields.Add(pf);

                if (xtr.HasAttributes)
                {
                    while (xtr.MoveToNextAttribute())
                    {
                        if (xtr.NamespaceURI != "")
                            continue;
                        switch (xtr.LocalName)
                        {
                            // Only axisRow, axisCol and axisPage set the axis; any other value
                            // leaves Axis as the constructor set it.
                            case "axis":
                                if (xtr.Value == "axisRow")
                                {
                                    pf.Axis = PivotFieldType.Row;
                                    break;
                                }
                                if (xtr.Value == "axisCol")
                                {
                                    pf.Axis = PivotFieldType.Column;
                                    break;
                                }
                                if (xtr.Value == "axisPage")
                                {
                                    pf.Axis = PivotFieldType.Page;
                                    break;
                                }

                                break;

                            case "dataField":
                                {
                                    // Only "1" marks the field as also a data field; other values
                                    // leave AlsoDataField as it was.
                                    if (xtr.Value == "1")
                                    {
                                        pf.AlsoDataField = true;
                                        break;
                                    }

                                    break;
                                }

                            // compact drives ShowInOutlineForm and outline drives ShowCompact. For
                            // both, any value other than "1" stores false.
                            case "compact":
                                {
                                    if (xtr.Value == "1")
                                    {
                                        pf.ShowInOutlineForm = true;
                                        break;
                                    }

                                    pf.ShowInOutlineForm = false;
                                    break;
                                }

                            case "outline":
                                {
                                    if (xtr.Value == "1")
                                    {
                                        pf.ShowCompact = true;
                                        break;
                                    }

                                    pf.ShowCompact = false;
                                    break;
                                }

                            case "subtotalTop":
                                {
                                    if (xtr.Value == "1")
                                    {
                                        pf.ShowSubtotalAtTop = true;
                                        break;
                                    }

                                    pf.ShowSubtotalAtTop = false;
                                    break;
                                }

                            case "sortType":
                                {
                                    // Subtotals are cleared only for "manual", and not when the
                                    // field is both a data field and on the data axis. The test
                                    // uses the values read so far, so dataField and axis affect it
                                    // only if they appear before sortType.
                                    if ((xtr.Value != "manual") || (pf.IsAlsoDataField() && (pf.Axis == PivotFieldType.Data)))
                                        break;
                                    pf.SetSubtotals(PivotFieldSubtotalType.None, true);
                                    break;
                                }
                            // defaultSubtotal drives ShowAllItems; any value other than "1" stores
                            // false.
                            case "defaultSubtotal":
                                {
                                    if (xtr.Value == "1")
                                    {
                                        pf.ShowAllItems = true;
                                        break;
                                    }

                                    pf.ShowAllItems = false;
                                    break;
                                }


                            // showDropDowns drives IsAutoShow and rankBy drives IsAscendShow, each
                            // true only for "1".
                            case "showDropDowns":
                                {
                                    if (xtr.Value == "1")
                                    {
                                        pf.IsAutoShow = true;
                                        break;
                                    }

                                    pf.IsAutoShow = false;
                                    break;
                                }

                            case "rankBy":
                                {
                                    if (xtr.Value == "1")
                                    {
                                        pf.IsAscendShow = true;
                                        break;
                                    }
                                    pf.IsAscendShow = false;
                                    break;
                                }

                            case "topN":
                                {
                                    // The byte cast keeps the low 8 bits in an unchecked context,
                                    // so topN="300" stores 44.
                                    pf.AutoShowCount = (byte)EnumConverters.ParseInvariantInt(xtr.Value);
                                    break;
                                }

                            case "rankBy_":
                                {
                                    // IsAutoSort becomes true whenever rankBy_ is present,
                                    // whatever its value; the value only chooses ascending for "1"
                                    // and descending otherwise.
                                    pf.IsAutoSort = true;
                                    if (xtr.Value == "1")
                                    {
                                        pf.IsAscendSort = true;
                                        break;
                                    }

                                    pf.IsAscendSort = false;
                                    break;
                                }

                            case "dataSourceSort":
                                {
                                    // dataSourceSort is parsed into AutoShowField.
                                    pf.AutoShowField = EnumConverters.ParseInvariantInt(xtr.Value);
                                    break;
                                }

                            case "nonAutoSortDefault":
                                {
                                    pf.QlpeIIqoh = EnumConverters.IsTruthyFlag(xtr.Value);
                                    break;
                                }

                            case "baseItem":
                                {
                                    // Writes through ViewSettings, which this method does not create,
                                    // so it relies on the PivotField constructor having set it.
                                    pf.ViewSettings.NumberFormatIndex = EnumConverters.ParseShort(xtr.Value);
                                    pf.ViewSettings.NumberFormat = this.packet.Workbook.Worksheets.GikXRCuE1(pf.ViewSettings.NumberFormatIndex);
                                    break;
                                }

                            case "defaultAttributeDrillState":
                                pf.InsertBlankRow = EnumConverters.IsTruthyFlag(xtr.Value);
                                break;

                            case "itemPageCount":
                                pf.IsInsertPageBreaksBetweenItems = EnumConverters.IsTruthyFlag(xtr.Value);
                                break;

                            // numFmtId is stored as text in DisplayName, with no parsing.
                            case "numFmtId":
                                pf.DisplayName = xtr.Value;
                                break;

                            // The drag flags use IsTruthyFlag, unlike the exact "1" tests above.
                            case "AllowDragToRow":
                                pf.DragToRow = EnumConverters.IsTruthyFlag(xtr.Value);
                                break;

                            case "AllowDragToColumn":
                                pf.DragToColumn = EnumConverters.IsTruthyFlag(xtr.Value);
                                break;

                            case "AllowDragToPage":
                                pf.DragToPage = EnumConverters.IsTruthyFlag(xtr.Value);
                                break;

                            case "AllowDragToData":
                                pf.DragToData = EnumConverters.IsTruthyFlag(xtr.Value);
                                break;

                            case "AllowDragToHide":
                                pf.DragToHide = EnumConverters.IsTruthyFlag(xtr.Value);
                                break;

                            case "includeNewItemsInFilter":
                                pf.IsIncludeNewItemsInFilter = EnumConverters.IsTruthyFlag(xtr.Value);
                                break;

                            case "serverField":
                                pf.g6xC1hr4N = EnumConverters.IsTruthyFlag(xtr.Value);
                                break;

                            case "uniqueMemberProperty":
                                pf.iW3AtH0Fq = EnumConverters.IsTruthyFlag(xtr.Value);
                                break;
                        }
                    }
                    xtr.MoveToElement();
                }

                // An empty pageField has no items, sort scope or extensions, but its attributes
                // are still applied.
                if (xtr.IsEmptyElement)
                {
                    xtr.Skip();
                    return;
                }

                xtr.Read();
                while (xtr.NodeType != XmlNodeType.EndElement)
                {
                    xtr.MoveToContent();
                    // items fills PivotItems and subtotals, autoSortScope sets AutoSortScope, and
                    // extLst reads field extension attributes.
                    if ((xtr.LocalName == "items") && (xtr.NodeType == XmlNodeType.Element))
                        ReadItems(xtr, pf);
                    else if ((xtr.LocalName == "autoSortScope") && (xtr.NodeType == XmlNodeType.Element))
                        ReadAutoSortScopeList(xtr, pf);
                    else if ((xtr.LocalName == "extLst") && (xtr.NodeType == XmlNodeType.Element))
                        ReadFieldExtensions(xtr, pf);
                    else
                        xtr.Skip();
                }
                xtr.ReadEndElement();
            }
        }

        /// <summary>
        /// Handles pivotHierarchies; only pivotHierarchy children in the root namespace are read.
        /// </summary>
        private void ReadHierarchies(XmlTextReader xtr)
        {
            {
                if (xtr.IsEmptyElement)
                {
                    xtr.Skip();
                    return;
                }

                xtr.Read();
                while (xtr.NodeType != XmlNodeType.EndElement)
                {
                    xtr.MoveToContent();
                    if ((xtr.NodeType == XmlNodeType.Element) && (object.ReferenceEquals(xtr.NamespaceURI, this.ns)))
                        if ((xtr.LocalName == "pivotHierarchy") && (xtr.NodeType == XmlNodeType.Element))
                            ReadHierarchy(xtr);
                        else
                            xtr.Skip();
                    else
                        xtr.Skip();
                }
                xtr.ReadEndElement();
            }
        }

        private void ReadHierarchy(XmlTextReader xtr)
        {
            {
                if (xtr.HasAttributes)
                {
                    while (xtr.MoveToNextAttribute())
                    {
                        if (xtr.NamespaceURI != "")
                            continue;
                        switch (xtr.LocalName)
                        {
                            // The text is stored in ero4adI0d, and a later pivotHierarchy
                            // overwrites it.
                            case "unboundColumnsLeft":
                                pivotTable.ero4adI0d = xtr.Value;
                                break;
                        }
                    }
                    xtr.MoveToElement();
                }

                if (xtr.IsEmptyElement)
                {
                    xtr.Skip();
                    return;
                }

                xtr.Read();
                while (xtr.NodeType != XmlNodeType.EndElement)
                {
                    xtr.MoveToContent();

                    // Text and other non-element nodes between the children are skipped.
                    if (xtr.NodeType != XmlNodeType.Element)
                        xtr.Skip();
                    else if ((xtr.LocalName == "mps") && (xtr.NodeType == XmlNodeType.Element))
                    {
                        // A headerName of exactly "[Measures]" sets JGKmdG5wv, and a show value of
                        // "[Measures]" sets EnableDataValueEditing. Neither flag is ever cleared
                        // here.
                        string header = xtr.GetAttribute("headerName");

                        if ((header != null) && (header.Equals("[Measures]")))
                            this.pivotTable.JGKmdG5wv = true;
                        header = xtr.GetAttribute("show");
                        if ((header != null) && (header.Equals("[Measures]")))
                            this.pivotTable.EnableDataValueEditing = true;
                        // These two are stored raw on every mps element, so a later mps overwrites
                        // earlier values, with null when the attribute is missing.
                        this.pivotTable.ERg2jQ5Pk = xtr.GetAttribute("subtotalTop");
                        this.pivotTable.bfv = xtr.GetAttribute("showInMemberCaptions");
                        xtr.Skip();
                    }
                    else
                        xtr.Skip();
                }
                xtr.ReadEndElement();
            }
        }

        /// <summary>
        /// Handles an extLst under a field; only webExtension children in the root namespace are
        /// read.
        /// </summary>
        private void ReadFieldExtensions(XmlTextReader xtr, PivotField pf)
        {
            {
                if (xtr.IsEmptyElement)
                {
                    xtr.Skip();
                    return;
                }

                xtr.Read();
                while (xtr.NodeType != XmlNodeType.EndElement)
                {
                    xtr.MoveToContent();
                    if ((xtr.NodeType == XmlNodeType.Element) && (object.ReferenceEquals(xtr.NamespaceURI, this.ns)))
                        if ((xtr.LocalName == "webExtension") && (xtr.NodeType == XmlNodeType.Element))
                            ReadFieldExtension(xtr, pf);
                        else
                            xtr.Skip();
                    else
                        xtr.Skip();
                }
                xtr.ReadEndElement();
            }
        }

        private void ReadFieldExtension(XmlTextReader xtr, PivotField pf)
        {
            if (xtr.HasAttributes)
            {
                while (xtr.MoveToNextAttribute())
                {
                    if (xtr.NamespaceURI != "")
                        continue;
                    switch (xtr.LocalName)
                    {
                        // The text is stored on the field unchanged.
                        case "unboundColumnsRight":
                            pf.ExtensionText = xtr.Value;
                            break;
                    }
                }
                xtr.MoveToElement();
            }

            if (xtr.IsEmptyElement)
            {
                xtr.Skip();
                return;
            }

            xtr.Read();
            while (xtr.NodeType != XmlNodeType.EndElement)
            {
                xtr.MoveToContent();

                if (xtr.NodeType != XmlNodeType.Element)
                    xtr.Skip();
                else if ((xtr.LocalName == "repeatItemsOnEachPrintedPage") && (xtr.NodeType == XmlNodeType.Element))
                {
                    // val must be present, because Equals on the null value of a missing attribute
                    // throws NullReferenceException. Only "1" sets IsRepeatItemLabels, and it is
                    // never cleared.
                    string v3 = xtr.GetAttribute("val");
                    if (v3.Equals("1"))
                        pf.IsRepeatItemLabels = true;
                    xtr.Skip();
                }
                else if ((xtr.LocalName == "pageItemOverflowText") && (xtr.NodeType == XmlNodeType.Element))
                {
                    string r3 = xtr.GetAttribute("val");
                    // Writes through pf.DataFieldSettings, which ReadDataField assigns before it
                    // reads the field's extLst.
                    pf.DataFieldSettings.jlBlUujTK = EnumConverters.ParseDataDisplayFormat(r3);
                    xtr.Skip();
                }
                else if ((xtr.LocalName == "measureGroup") && (xtr.NodeType == XmlNodeType.Element))
                {
                    // Both name and uniqueName must be present, for the same reason as val above.
                    // A name of exactly "Measures" sets JGKmdG5wv.
                    string val = xtr.GetAttribute("name");

                    if (val.Equals("Measures"))
                    {
                        this.pivotTable.JGKmdG5wv = true;
                    }

                    val = xtr.GetAttribute("uniqueName");

                    // qdt1qFwIY is assigned either way, so the last measureGroup read decides it
                    // and overrides the value ReadDefinition took from showMemberPropertyTips____.
                    if (val.Equals("[CAUSALID]"))
                    {
                        this.pivotTable.qdt1qFwIY = true;
                    }
                    else
                    {
                        this.pivotTable.qdt1qFwIY = false;
                    }

                    xtr.Skip();
                }
                else
                    xtr.Skip();

            }

            xtr.ReadEndElement();
        }


        /// <summary>
        /// Handles a field's outer autoSortScope element; each inner autoSortScope in the root
        /// namespace is read by ReadAutoSortScope.
        /// </summary>
        private void ReadAutoSortScopeList(XmlTextReader xtr, PivotField pf)
        {
            {
                if (xtr.IsEmptyElement)
                {
                    xtr.Skip();
                    return;
                }

                xtr.Read();
                while (xtr.NodeType != XmlNodeType.EndElement)
                {
                    xtr.MoveToContent();
                    if ((xtr.NodeType == XmlNodeType.Element) && (object.ReferenceEquals(xtr.NamespaceURI, this.ns)))
                        if ((xtr.LocalName == "autoSortScope") && (xtr.NodeType == XmlNodeType.Element))
                            ReadAutoSortScope(xtr, pf);
                        else
                            xtr.Skip();
                    else
                        xtr.Skip();
                }
                xtr.ReadEndElement();
            }
        }

        private void ReadAutoSortScope(XmlTextReader xtr, PivotField pf)
        {
            {
                // A new options object replaces pf.AutoSortScope for every inner element, so only
                // the last one read stays on the field.
                CellFormatOptions pivotAutoSortScope = new CellFormatOptions();
                pf.AutoSortScope = pivotAutoSortScope;
                if (xtr.HasAttributes)
                {
                    while (xtr.MoveToNextAttribute())
                    {
                        if (xtr.NamespaceURI != "")
                            continue;
                        switch (xtr.LocalName)
                        {
                            // hideValuesRow is true only for "1"; printTitles is parsed as a short
                            // and cast to byte, keeping its low 8 bits.
                            case "hideValuesRow":
                                pivotAutoSortScope.SetCacheBased(xtr.Value == "1");
                                break;
                            case "printTitles":
                                pivotAutoSortScope.AxisPosition = (byte)EnumConverters.ParseShort(xtr.Value);
                                break;

                            default:
                                break;
                        }
                    }
                    xtr.MoveToElement();
                }
                if (xtr.IsEmptyElement)
                {
                    xtr.Skip();
                    return;
                }

                xtr.Read();


                while (xtr.NodeType != XmlNodeType.EndElement)
                {
                    xtr.MoveToContent();
                    // references children add their entries to this options object's
                    // ReferenceList.
                    if ((xtr.NodeType == XmlNodeType.Element) && (object.ReferenceEquals(xtr.NamespaceURI, this.ns)))
                        if ((xtr.LocalName == "references") && (xtr.NodeType == XmlNodeType.Element))
                            ReadSortReferences(xtr, pivotAutoSortScope, pf);
                        else
                            xtr.Skip();
                    else
                        xtr.Skip();
                }
                xtr.ReadEndElement();
            }
        }

        /// <summary>
        /// Children whose local name equals Text(705658) each add one sort reference. Unlike most
        /// nested readers, this one makes no namespace test.
        /// </summary>
        private void ReadSortReferences(XmlTextReader xtr, CellFormatOptions options, PivotField pf)
        {
            if (xtr.IsEmptyElement)
            {
                xtr.Skip();
                return;
            }

            xtr.Read();
            while (xtr.NodeType != XmlNodeType.EndElement)
            {
                xtr.MoveToContent();
                if ((xtr.LocalName == Text(705658)) && (xtr.NodeType == XmlNodeType.Element))
                    ReadSortReference(xtr, options, pf);
                else
                    xtr.Skip();
            }
            xtr.ReadEndElement();
        }

        private void ReadSortReference(XmlTextReader xtr, CellFormatOptions options, PivotField pf)
        {
            // The item is added to the list first, so it is kept even when it has no attributes or
            // children.
            PivotFieldItem item = new PivotFieldItem();
            options.ReferenceList.Add(item);

            if (xtr.HasAttributes)
            {
                while (xtr.MoveToNextAttribute())
                {
                    if (xtr.NamespaceURI != "")
                        continue;
                    if (xtr.LocalName == Text(705680))
                    {
                        // The value is parsed with ParseIntText and cast to ushort, so -2 becomes
                        // 0xFFFE. When method_1 then reports 0xFFFE, method_3 is called with 8.
                        item.method_2((ushort)EnumConverters.ParseIntText(xtr.Value));
                        if (item.method_1() == 0xFFFE)
                            item.method_3(8);
                    }
                    else if ((xtr.LocalName == Text(705694)) && (xtr.Value == Text(705714)))
                    {
                        // method_6(false) runs only when both the name and the value match their
                        // Text strings.
                        item.method_6(false);
                    }
                }
                xtr.MoveToElement();
            }

            if (xtr.IsEmptyElement)
            {
                xtr.Skip();
                return;
            }

            xtr.Read();
            while (xtr.NodeType != XmlNodeType.EndElement)
            {
                xtr.MoveToContent();
                if ((xtr.NodeType == XmlNodeType.Element) && (object.ReferenceEquals(xtr.NamespaceURI, this.ns)))
                    if ((xtr.LocalName == Text(705720)) && (xtr.NodeType == XmlNodeType.Element))
                    {
                        // Each matching child sets pf.AutoSortField, so the last one wins, and is
                        // also appended to FV3KOagYu, which is created on first use.
                        string v = xtr.GetAttribute(Text(705726));
                        int index = EnumConverters.ParseInvariantInt(v);
                        pf.AutoSortField = index;

                        if (item.FV3KOagYu == null)
                        {
                            item.FV3KOagYu = new System.Collections.ArrayList();
                        }

                        item.FV3KOagYu.Add(index);
                        xtr.Skip();
                    }
                    else
                        xtr.Skip();
                else
                    xtr.Skip();
            }
            xtr.ReadEndElement();
        }

        private void ReadFilterColumn(XmlTextReader xtr, PivotFormatCondition pfc)
        {
            // Every filterColumn adds its own options object to the condition's Areas, so a
            // condition with several columns gets several areas in document order.
            CellFormatOptions options = new CellFormatOptions();
            pfc.Areas.Add(options);

            if (xtr.HasAttributes)
            {
                while (xtr.MoveToNextAttribute())
                {
                    if (xtr.NamespaceURI != "")
                        continue;
                    string name = xtr.LocalName;
                    string value = xtr.Value;

                    // Names and values come from Text. A value that matches none of the listed
                    // strings leaves that setting unchanged.
                    if (name == Text(705732))
                        options.SetCacheBased(value == Text(705974));
                    else if (name == Text(705750))
                        options.AxisPosition = (byte)EnumConverters.ParseShort(value);
                    else if (name == Text(705780))
                    {
                        // The four recognized axis values map to codes 2, 4, 1 and 8.
                        if (value == Text(705980))
                            options.SetAxis(2);
                        else if (value == Text(705998))
                            options.SetAxis(4);
                        else if (value == Text(706018))
                            options.SetAxis(1);
                        else if (value == Text(706036))
                            options.SetAxis(8);
                    }
                    else if (name == Text(705792))
                        options.CollapsedAsSubtotals = (value == Text(706060));
                    else if (name == Text(705850))
                        options.SetDataOnly(value == Text(706066));
                    else if (name == Text(705870))
                        options.FieldIndex = (byte)EnumConverters.ParseShort(value);
                    else if (name == Text(705884))
                        options.SetGrandColumn(value == Text(706072));
                    else if (name == Text(705904))
                        options.SetGrandRow(value == Text(706078));
                    else if (name == Text(705924))
                        options.SetLabelOnly(value == Text(706084));
                    else if (name == Text(705946))
                    {
                        // The parsed bounds are cast to byte, so in an unchecked context row or
                        // column 300 is stored as 44. Any area also marks the options as a table
                        // part.
                        CellArea ca = EnumConverters.ParseCellArea(value);
                        options.FirstRow = (byte)ca.StartRow;
                        options.LastRow = (byte)ca.EndRow;
                        options.FirstColumn = (byte)ca.StartColumn;
                        options.LastColumn = (byte)ca.EndColumn;
                        options.SetTablePart(true);
                    }
                    else if (name == Text(705962))
                    {
                        // Seven recognized values map to rule types 6 down to 0.
                        if (value == Text(706090))
                            options.SetRuleType(6);
                        else if (value == Text(706110))
                            options.SetRuleType(5);
                        else if (value == Text(706126))
                            options.SetRuleType(4);
                        else if (value == Text(706142))
                            options.SetRuleType(3);
                        else if (value == Text(706152))
                            options.SetRuleType(2);
                        else if (value == Text(706164))
                            options.SetRuleType(1);
                        else if (value == Text(706180))
                            options.SetRuleType(0);
                    }
                }
                xtr.MoveToElement();
            }

            if (xtr.IsEmptyElement)
            {
                xtr.Skip();
                return;
            }

            xtr.Read();
            while (xtr.NodeType != XmlNodeType.EndElement)
            {
                xtr.MoveToContent();
                // Only children in the root namespace named Text(706192) are read as references.
                if ((xtr.NodeType == XmlNodeType.Element) && (object.ReferenceEquals(xtr.NamespaceURI, this.ns)))
                    if ((xtr.LocalName == Text(706192)) && (xtr.NodeType == XmlNodeType.Element))
                        ReadReferences(xtr, options);
                    else
                        xtr.Skip();
                else
                    xtr.Skip();
            }
            xtr.ReadEndElement();
        }

        /// <summary>
        /// Deserializes the condition format.
        /// </summary>
        private void ReadConditionalFormat(XmlTextReader xtr, PivotFormatRule pcf)
        {
            {
                // Each pivotConditionalFormat replaces pcf.AreaOptions with a new object, so only
                // the last one under an ext stays on the rule.
                CellFormatOptions f = new CellFormatOptions();
                pcf.AreaOptions = f;
                if (xtr.HasAttributes)
                {
                    while (xtr.MoveToNextAttribute())
                    {
                        if (xtr.NamespaceURI != "")
                            continue;
                        string name = xtr.LocalName;
                        string value = xtr.Value;

                        // Handled like ReadFilterColumn, but hideValuesRow, printTitles and ref
                        // are literal names, and only four rule-type values are recognized,
                        // mapping to 6, 5, 4 and 3.
                        if (name == "hideValuesRow")
                            f.SetCacheBased(value == "1");
                        else if (name == "printTitles")
                            f.AxisPosition = (byte)EnumConverters.ParseShort(value);
                        else if (name == Text(706286))
                        {
                            if (value == Text(706486))
                                f.SetAxis(2);
                            else if (value == Text(706504))
                                f.SetAxis(4);
                            else if (value == Text(706524))
                                f.SetAxis(1);
                            else if (value == Text(706542))
                                f.SetAxis(8);
                        }
                        else if (name == Text(706298))
                            f.CollapsedAsSubtotals = (value == Text(706566));
                        else if (name == Text(706356))
                            f.SetDataOnly(value == Text(706572));
                        else if (name == Text(706376))
                            f.FieldIndex = (byte)EnumConverters.ParseShort(value);
                        else if (name == Text(706390))
                            f.SetGrandColumn(value == Text(706578));
                        else if (name == Text(706410))
                            f.SetGrandRow(value == Text(706584));
                        else if (name == Text(706430))
                            f.SetLabelOnly(value == Text(706590));
                        else if (name == "ref")
                        {
                            // The same byte casts and table-part marking as in ReadFilterColumn.
                            CellArea ca = EnumConverters.ParseCellArea(value);
                            f.FirstRow = (byte)ca.StartRow;
                            f.LastRow = (byte)ca.EndRow;
                            f.FirstColumn = (byte)ca.StartColumn;
                            f.LastColumn = (byte)ca.EndColumn;
                            f.SetTablePart(true);
                        }
                        else if (name == Text(706468))
                        {
                            if (value == Text(706596))
                                f.SetRuleType(6);
                            else if (value == Text(706616))
                                f.SetRuleType(5);
                            else if (value == Text(706632))
                                f.SetRuleType(4);
                            else if (value == Text(706648))
                                f.SetRuleType(3);
                        }
                    }
                    xtr.MoveToElement();
                }
                if (xtr.IsEmptyElement)
                {
                    xtr.Skip();
                    return;
                }

                xtr.Read();
                while (xtr.NodeType != XmlNodeType.EndElement)
                {
                    xtr.MoveToContent();
                    if ((xtr.NodeType == XmlNodeType.Element) && (object.ReferenceEquals(xtr.NamespaceURI, this.ns)))
                        if ((xtr.LocalName == "references") && (xtr.NodeType == XmlNodeType.Element))
                            ReadReferences(xtr, f);
                        else
                            xtr.Skip();
                    else
                        xtr.Skip();
                }
                xtr.ReadEndElement();
            }
        }

        /// <summary>
        /// Each reference child adds one PivotFieldItem to cfg.ReferenceList; no namespace test is
        /// made here.
        /// </summary>
        private void ReadReferences(XmlTextReader xtr,
            CellFormatOptions cfg)
        {
            {
                if (xtr.IsEmptyElement)
                {
                    xtr.Skip();
                    return;
                }

                xtr.Read();
                while (xtr.NodeType != XmlNodeType.EndElement)
                {
                    xtr.MoveToContent();
                    if ((xtr.LocalName == "reference") && (xtr.NodeType == XmlNodeType.Element))
                        ReadReference(xtr, cfg);
                    else
                        xtr.Skip();
                }
                xtr.ReadEndElement();
            }
        }

        private void ReadReference(XmlTextReader xtr,
            CellFormatOptions cfg)
        {
            {
                PivotFieldItem f = new PivotFieldItem();
                cfg.ReferenceList.Add(f);
                // M5VupUCZG(1) is called before the attributes and again after them if ho7Z6qjDO()
                // returns 0.
                f.M5VupUCZG(1);

                if (xtr.HasAttributes)
                {
                    while (xtr.MoveToNextAttribute())
                    {
                        if (xtr.NamespaceURI != "")
                            continue;
                        switch (xtr.LocalName)
                        {
                            case "field":
                                // The field value is cast to ushort. For 0xFFFE (from -2),
                                // method_3(8) is called with no BaseFields lookup. Any other value
                                // must be a valid BaseFields position; that field's axis then
                                // picks 1 for row, 2 for column and 4 for page, and no call is
                                // made for other axes.
                                f.method_2((ushort)EnumConverters.ParseIntText(xtr.Value));

                                if (f.method_1() == 0xFFFE)
                                {
                                    f.method_3(8);
                                    break;
                                }

                                PivotField pf = pivotTable.BaseFields[f.method_1()];

                                if (pf.Axis == PivotFieldType.Row)
                                {
                                    f.method_3(1);
                                    break;
                                }

                                if (pf.Axis == PivotFieldType.Column)
                                {
                                    f.method_3(2);
                                    break;
                                }

                                if (pf.Axis != PivotFieldType.Page)
                                    break;

                                f.method_3(4);
                                break;

                            // Each flag below is set only by "1"; other values leave the new
                            // item's default.
                            case "grandRow":
                                if (xtr.Value == "1")
                                {
                                    f.f60nenXeL = true;
                                    break;
                                }
                                break;

                            case "grandCol":
                                if (xtr.Value == "1")
                                {
                                    f.TCkpZArQK = true;
                                    break;
                                }
                                break;
                            case "cacheIndex":
                                if (xtr.Value == "1")
                                {
                                    f.azx = true;
                                    break;
                                }
                                break;

                            case "collapsedLevelsAreSubtotals":
                                if (xtr.Value == "1")
                                {
                                    f.bjsOixt0J = true;
                                    break;
                                }
                                break;

                            case "pivotFieldPosition":
                                if (xtr.Value == "1")
                                {
                                    f.CTA6OEGO5 = true;
                                    break;
                                }
                                break;

                            case "offsetInPivotCache":
                                if (xtr.Value == "1")
                                {
                                    f.m3WWAx0NW = true;
                                    break;
                                }
                                break;

                            case "itemInPivotCache":
                                if (xtr.Value == "1")
                                {
                                    f.azw = true;
                                    break;
                                }
                                break;

                            case "dataField":
                                if (xtr.Value == "1")
                                {
                                    f.lZVmjYsW0 = true;
                                    break;
                                }
                                break;

                            case "subtotal":
                                if (xtr.Value == "1")
                                {
                                    f.Sk0CBA9Q3 = true;
                                    break;
                                }
                                break;

                            case "countASubtotal":
                                if (xtr.Value == "1")
                                {
                                    f.nR2YWmtrx = true;
                                    break;
                                }
                                break;

                            case "serverFieldPosition":
                                if (xtr.Value == "1")
                                {
                                    f.mJSUNv6uL = true;
                                    break;
                                }
                                break;

                            case "serverSubtotalFlag":
                                if (xtr.Value == "1")
                                {
                                    f.C5vRwEIiY = true;
                                    break;
                                }
                                break;

                            // createdBySystem "1" makes the same method_6(false) call as the sort
                            // reference reader.
                            case "createdBySystem":
                                if (xtr.Value == "1")
                                {
                                    f.method_6(false);
                                    break;
                                }
                                break;
                        }
                    }
                    xtr.MoveToElement();
                }

                if (f.ho7Z6qjDO() == 0)
                    f.M5VupUCZG(1);

                if (xtr.IsEmptyElement)
                {
                    xtr.Skip();
                    return;
                }

                xtr.Read();
                while (xtr.NodeType != XmlNodeType.EndElement)
                {
                    xtr.MoveToContent();
                    if ((xtr.NodeType == XmlNodeType.Element) && (object.ReferenceEquals(xtr.NamespaceURI, this.ns)))
                        if ((xtr.LocalName == "x") && (xtr.NodeType == XmlNodeType.Element))
                        {
                            // Each x child appends its parsed v to FV3KOagYu in document order,
                            // creating the list on first use.
                            string v = xtr.GetAttribute("v");

                            if (f.FV3KOagYu == null)
                            {
                                f.FV3KOagYu = new System.Collections.ArrayList();
                            }

                            f.FV3KOagYu.Add(EnumConverters.ParseInvariantInt(v));
                            xtr.Skip();
                        }
                        else
                            xtr.Skip();
                    else
                        xtr.Skip();
                }
                xtr.ReadEndElement();
            }
        }
        private void ReadItems(XmlTextReader xtr, PivotField pf)
        {
            if (xtr.IsEmptyElement)
            {
                xtr.Skip();
                return;
            }

            xtr.Read();
            while (xtr.NodeType != XmlNodeType.EndElement)
            {
                xtr.MoveToContent();
                if ((xtr.NodeType == XmlNodeType.Element) && (object.ReferenceEquals(xtr.NamespaceURI, this.ns)))
                    if ((xtr.LocalName == "item") && (xtr.NodeType == XmlNodeType.Element))
                    {
                        // An item without t becomes a PivotItem. An item with t adds no PivotItem:
                        // "default" is ignored and any other type goes to SetSubtotals, so
                        // positions in PivotItems count only items without t.
                        if (xtr.GetAttribute("t") == null)
                            ReadItem(xtr, pf);
                        else
                        {
                            if (xtr.GetAttribute("t") != "default")
                                pf.SetSubtotals(EnumConverters.ParseSubtotal(xtr.GetAttribute("t")), true);
                            xtr.Skip();
                        }
                    }
                    else
                        xtr.Skip();
                else
                    xtr.Skip();
            }
            xtr.ReadEndElement();
        }

        private void ReadItem(XmlTextReader xtr, PivotField pf)
        {
            // The item is added before its attributes are read, so it is kept even with none.
            PivotItem pivotItem = new PivotItem(pf.PivotItems);
            pf.PivotItems.Add(pivotItem);

            if (xtr.HasAttributes)
            {
                while (xtr.MoveToNextAttribute())
                {
                    if (xtr.NamespaceURI != "")
                        continue;
                    if (xtr.LocalName == "x")
                    {
                        pivotItem.Index = EnumConverters.ParseInvariantInt(xtr.Value);
                        continue;
                    }
                    if (xtr.LocalName == "n")
                    {
                        pivotItem.OwnName = xtr.Value;
                        continue;
                    }
                    // h is true only for "1" and any other value stores false; an absent h leaves
                    // the default.
                    if (xtr.LocalName == "h")
                    {
                        if (xtr.Value == "1")
                        {
                            pivotItem.IsHidden = true;
                            continue;
                        }

                        pivotItem.IsHidden = false;
                        continue;
                    }
                    // d collapses the item only for "0"; any other value expands it, and an absent
                    // d leaves the default.
                    if (xtr.LocalName == "d")
                    {
                        if (xtr.Value == "0")
                        {
                            pivotItem.SetExpanded(false);
                            continue;
                        }

                        pivotItem.SetExpanded(true);
                        continue;
                    }
                    // m and c follow the same exact "1" test as h.
                    if (xtr.LocalName == "m")
                    {
                        if (xtr.Value == "1")
                        {
                            pivotItem.SetMissing(true);
                            continue;
                        }

                        pivotItem.SetMissing(false);
                        continue;
                    }
                    if (xtr.LocalName == "c")
                    {
                        if (xtr.Value == "1")
                        {
                            pivotItem.SetChildItem(true);
                            continue;
                        }

                        pivotItem.SetChildItem(false);
                        continue;
                    }

                    if (xtr.LocalName == "t")
                    {
                        if (xtr.Value != "default")
                            pf.SetSubtotals(EnumConverters.ParseSubtotal(xtr.Value), true);
                        continue;
                    }

                    // Three further flags use names from Text and IsTruthyFlag.
                    if (xtr.LocalName == Text(707294))
                    {
                        pivotItem.StringItem = EnumConverters.IsTruthyFlag(xtr.Value);
                        continue;
                    }
                    if (xtr.LocalName == Text(707300))
                    {
                        pivotItem.DetailsHidden = EnumConverters.IsTruthyFlag(xtr.Value);
                        continue;
                    }
                    if (xtr.LocalName == Text(707306))
                        pivotItem.FormulaItem = EnumConverters.IsTruthyFlag(xtr.Value);
                }

                xtr.MoveToElement();
            }

            // Skip consumes the item element with any children.
            xtr.Skip();
        }


        /// <summary>
        /// Handles the table's extLst. Each ext child becomes one format rule.
        /// </summary>
        private void ReadExtensionList(XmlTextReader xtr)
        {
            if (xtr.IsEmptyElement)
            {
                xtr.Skip();
                return;
            }

            xtr.Read();
            while (xtr.NodeType != XmlNodeType.EndElement)
            {
                xtr.MoveToContent();
                if ((xtr.LocalName == "ext") && (xtr.NodeType == XmlNodeType.Element))
                    ReadExtension(xtr);
                else
                    xtr.Skip();
            }
            xtr.ReadEndElement();
        }

        private void ReadExtension(XmlTextReader xtr)
        {
            {
                // The rule is created and registered through FormatRuleList.dxHNOSgKe before its
                // attributes are read, so it is kept even if it has none.
                PivotFormatRule pcf = new PivotFormatRule(this.pivotTable.FormatRuleList);
                this.pivotTable.FormatRuleList.dxHNOSgKe(pcf);

                if (xtr.HasAttributes)
                {
                    while (xtr.MoveToNextAttribute())
                    {
                        if (xtr.NamespaceURI != "")
                            continue;
                        switch (xtr.LocalName)
                        {
                            case "xmlns":
                                if (xtr.Value == "0")
                                {
                                    pcf.Kind = 0;
                                    break;
                                }
                                break;
                            // fieldId is parsed into DifferentialFormatIndex.
                            case "fieldId":
                                pcf.DifferentialFormatIndex = EnumConverters.ParseInvariantInt(xtr.Value);
                                break;
                        }
                    }
                    xtr.MoveToElement();
                }
                if (xtr.IsEmptyElement)
                {
                    xtr.Skip();
                    return;
                }

                xtr.Read();
                while (xtr.NodeType != XmlNodeType.EndElement)
                {
                    xtr.MoveToContent();
                    // pivotConditionalFormat children set the rule's area options; the last one
                    // read wins.
                    if ((xtr.LocalName == "pivotConditionalFormat") && (xtr.NodeType == XmlNodeType.Element))
                        ReadConditionalFormat(xtr, pcf);
                    else
                        xtr.Skip();
                }
                xtr.ReadEndElement();
            }
        }

        /// <summary>
        /// Handles conditionalFormats. Each format child becomes one PivotFilter on the table.
        /// </summary>
        private void ReadPivotFilters(XmlTextReader xtr)
        {
            if (xtr.IsEmptyElement)
            {
                xtr.Skip();
                return;
            }

            xtr.Read();
            while (xtr.NodeType != XmlNodeType.EndElement)
            {
                xtr.MoveToContent();
                if ((xtr.LocalName == "format") && (xtr.NodeType == XmlNodeType.Element))
                    ReadPivotFilter(xtr);
                else
                    xtr.Skip();
            }
            xtr.ReadEndElement();
        }

        private void ReadPivotFilter(XmlTextReader xtr)
        {
            // The filter is added to FilterList before its attributes are read.
            PivotFilter pf = new PivotFilter(this.wsh.VK9oDwATV);
            this.pivotTable.FilterList.Add(pf);

            if (xtr.HasAttributes)
            {
                while (xtr.MoveToNextAttribute())
                {
                    if (xtr.NamespaceURI != "")
                        continue;
                    switch (xtr.LocalName)
                    {
                        // dataOnly sets FieldIndex, the BaseFields position that the top-10 step
                        // below uses; it must appear for that step to address the right field.
                        case "dataOnly":
                            pf.FieldIndex = EnumConverters.ParseInvariantInt(xtr.Value);
                            break;
                        case "labelOnly":
                            pf.EvaluationOrder = EnumConverters.ParseInvariantInt(xtr.Value);
                            break;
                        case "measureFilter":
                            pf.MeasureHierarchyIndex = EnumConverters.ParseInvariantInt(xtr.Value);
                            break;
                        case "fieldId":
                            pf.FilterId = EnumConverters.ParseInvariantInt(xtr.Value);
                            break;
                        case "type":
                            // type is converted with EnumParser.eem.
                            pf.FilterKind = EnumParser.eem(xtr.Value);
                            break;
                        case "fld":
                            pf.Selection = xtr.Value;
                            break;
                        case "Value1":
                            pf.FilterName = xtr.Value;
                            break;
                        case "Value2":
                            pf.Description = xtr.Value;
                            break;

                        default:
                            // One further name from Text sets CompareValueIndex.
                            if (xtr.LocalName == Text(707556))
                                pf.CompareValueIndex = EnumConverters.ParseInvariantInt(xtr.Value);
                            break;
                    }
                }
                xtr.MoveToElement();
            }

            if (xtr.IsEmptyElement)
            {
                xtr.Skip();
                return;
            }

            xtr.Read();
            while (xtr.NodeType != XmlNodeType.EndElement)
            {
                xtr.MoveToContent();

                if ((xtr.LocalName == "autoFilter") && (xtr.NodeType == XmlNodeType.Element))
                {
                    // ReadAutoFilter must leave the reader past the autoFilter element, because
                    // this loop does not skip it. Afterwards every Top10 column copies its Items
                    // to the base field at FieldIndex; the loop walks all columns in Conditions,
                    // so a second autoFilter revisits the first one's columns.
                    WorksheetXmlReader.ReadAutoFilter(xtr, pf.Conditions);
                    for (int i = 0; i < pf.Conditions.FilterColumnCollection.Count; i++)
                    {
                        FilterColumn fc = pf.Conditions.FilterColumnCollection.GetByIndex(i);
                        if (fc.FilterType == FilterType.Top10)
                        {
                            PivotField field = this.pivotTable.BaseFields[pf.FieldIndex];
                            field.AutoShowItemCount = (fc.Filter as Top10Filter).Items;
                        }
                    }

                }
                else
                    xtr.Skip();
            }
            xtr.ReadEndElement();
        }

        /// <summary>
        /// Handles filters. Each filter child in the root namespace becomes one condition in
        /// PivotFormatConditions.
        /// </summary>
        private void ReadFormatConditions(XmlTextReader xtr)
        {
            if (xtr.IsEmptyElement)
            {
                xtr.Skip();
                return;
            }
            // The collection is fetched only for a non-empty element.
            PivotFormatConditionCollection pfc =
                this.pivotTable.PivotFormatConditions;
            xtr.Read();
            while (xtr.NodeType != XmlNodeType.EndElement)
            {
                xtr.MoveToContent();
                if ((xtr.NodeType == XmlNodeType.Element) && (object.ReferenceEquals(xtr.NamespaceURI, this.ns)))
                    if ((xtr.LocalName == "filter") && (xtr.NodeType == XmlNodeType.Element))
                        ReadFormatCondition(xtr, pfc);

                    else
                        xtr.Skip();
                else
                    xtr.Skip();
            }
            xtr.ReadEndElement();
        }

        private void ReadFormatCondition(XmlTextReader xtr, PivotFormatConditionCollection pfc)
        {
            // The condition is not created here. It is taken from the collection at the index Add
            // returns, so every filter element writes into that existing condition.
            int last = pfc.Add();
            PivotFormatCondition pf = pfc[last];
            if (xtr.HasAttributes)
            {
                while (xtr.MoveToNextAttribute())
                {
                    if (xtr.NamespaceURI != "")
                        continue;
                    switch (xtr.LocalName)
                    {
                        // type is converted by EnumParser.hB7ZClJjS into ScopeType, and evalOrder
                        // is parsed into RuleId.
                        case "type":
                            pf.ScopeType = EnumParser.hB7ZClJjS(xtr.Value);
                            break;

                        case "evalOrder":
                            pf.RuleId = EnumConverters.ParseInvariantInt(xtr.Value);
                            break;
                    }
                }
                xtr.MoveToElement();
            }

            if (xtr.IsEmptyElement)
            {
                xtr.Skip();
                return;
            }

            xtr.Read();
            while (xtr.NodeType != XmlNodeType.EndElement)
            {
                xtr.MoveToContent();

                // autoFilter children add one area per filterColumn to this condition.
                if ((xtr.LocalName == "autoFilter") && (xtr.NodeType == XmlNodeType.Element))
                    ReadFormatConditionFilter(xtr, pf);
                else
                    xtr.Skip();
            }
            xtr.ReadEndElement();
        }

        /// <summary>
        /// Each filterColumn child is read by ReadFilterColumn, which appends one area to the
        /// condition; other children are skipped.
        /// </summary>
        private void ReadFormatConditionFilter(XmlTextReader xtr, PivotFormatCondition pfc)
        {
            if (xtr.IsEmptyElement)
            {
                xtr.Skip();
                return;
            }

            xtr.Read();

            while (xtr.NodeType != XmlNodeType.EndElement)
            {
                xtr.MoveToContent();

                if ((xtr.LocalName == "filterColumn") && (xtr.NodeType == XmlNodeType.Element))
                    ReadFilterColumn(xtr, pfc);
                else
                    xtr.Skip();
            }
            xtr.ReadEndElement();
        }

        private void ReadRootElement(XmlTextReader xtr)
        {
            // With significant whitespace handling the reader does not report insignificant
            // whitespace as nodes, so MoveToContent below lands on the root element.
            xtr.WhitespaceHandling = WhitespaceHandling.Significant;

            xtr.MoveToContent();
            string ns = xtr.NamespaceURI;
            // The namespace is checked before the element name, so an unknown namespace raises
            // CellsException with InvalidData even when the name is right.
            if (!(EnumConverters.IsNameAccepted(ns)))
                throw new CellsException(ExceptionType.InvalidData, "Pivot Namespace is unrecongized " + ns);

            // A root with the wrong name or node type raises ApplicationException instead.
            if ((xtr.NodeType != XmlNodeType.Element) || (xtr.LocalName != "pivotTableDefinition"))
                throw new ApplicationException("This element is PivotTableDefinition Element");


            XmlNameTable nameTable = xtr.NameTable;
            // NameTable.Add returns the reader's own atomized instance of the string, so the later
            // ReferenceEquals checks match child elements in the same namespace. A namespace
            // string obtained any other way would fail those checks.
            this.ns = nameTable.Add(ns);
        }
    }
}
