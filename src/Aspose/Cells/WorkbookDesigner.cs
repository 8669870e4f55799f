/*
 * Fills smart-marker cells in a template workbook with data from registered data sources. The
 * SetDataSource overloads wrap tables, views, readers, arrays and single objects as
 * ICellsDataTable and store them under upper-cased names. Process(bool) may first load a DataSet
 * from a stored connection. It then scans every worksheet bottom-up with CollectMarkers, which
 * parses each marker (ParseMarker) and makes room by inserting rows (PrepareRow, CountExtraRows,
 * InsertRowsForMarker) and columns (PrepareColumns). Next it fills each sheet through
 * ProcessTemplate: horizontal markers first, then vertical rows with grouping, subtotals and
 * sorting. Sources must be registered before Process, because markers look up their source while
 * being parsed; pendingMerges carries merged areas from row insertion to the end of the sheet
 * scan.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Aspose.Cells
{
    //
    // 摘要:
    //     Provides helper functions for Aspose.Cells Smart Markers.
    [System.Runtime.InteropServices.ComVisible(true)]
    public class WorkbookDesigner
    {
        //
        // 摘要:
        //     Indicates a Aspose.Cells.Workbook object.
        private Workbook workbook;
        //
        // 摘要:
        //     The data sources, keyed by their upper-case names.
        private System.Collections.Hashtable dataSources;
        //
        // 摘要:
        //     The database connection the data sources are loaded from.
        private object connection;
        //
        // 摘要:
        //     Splits the option list from a marker name.
        private readonly System.Text.RegularExpressions.Regex optionRegex;
        //
        // 摘要:
        //     Reads the offset written after '~' in a formula marker.
        private readonly System.Text.RegularExpressions.Regex offsetRegex;
        //
        // 摘要:
        //     Indicates whether references are updated when rows are inserted.
        private bool updateReference;
        //
        // 摘要:
        //     Indicate whether the file need re-calculate all the formula after the Aspose.Cells.WorkbookDesigner.Process
        //     method.
        private bool calculateFormula;
        //
        // 摘要:
        //     Merged areas of rows that received inserted rows; they are repeated on the
        //     inserted rows after the sheet is processed.
        private System.Collections.ArrayList pendingMerges;
        //
        // 摘要:
        //     Provides access to the  object contained within the designer.
        public Workbook Workbook { get => workbook; set => workbook = value; }
        //
        // 摘要:
        //     Constructs an instance of the Aspose.Cells.WorkbookDesigner class.
        public WorkbookDesigner()
        {
            // Bootstrap initialization is called before the two patterns are read from the
            // resource table.
            Runtime3.Bootstrap.Initialize();
            // ParseMarker applies optionRegex to plain and bracketed data markers: its first group
            // becomes the option list, and the marker text is cut where a resource-defined
            // delimiter begins. Matching ignores case.
            optionRegex = new System.Text.RegularExpressions.Regex(Resources2.FeatureFlags.GetString(247520), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            // ParseMarker applies offsetRegex only to the text after the last '~' in formula ('=')
            // and dynamic formula ('&') markers. Its first group becomes the option list.
            offsetRegex = new System.Text.RegularExpressions.Regex(Resources2.FeatureFlags.GetString(247540), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            // Starting from a new empty Workbook means the Workbook property is never null after
            // construction. Callers replace it through the property or the obsolete Open
            // overloads.
            workbook = new Workbook();
            // Keys are upper-cased by AddDataSource, GetDataSource and RemoveDataSource, so names
            // that differ only in letter case share one entry. Registering a second source under
            // such a name throws from Hashtable.Add.
            dataSources = new System.Collections.Hashtable();
        }
        //
        // 摘要:
        //     Open a designer spreadsheet.

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Obsolete("Use WorkbookDesigner.Workbook(string) construtor instead.")]
        [System.ComponentModel.Browsable(false)]
        public void Open(string designerSpreadsheet)
        {
            // Only the workbook is replaced. Data sources, the connection and the flags registered
            // earlier stay in place for the next Process call.
            workbook = new Workbook(designerSpreadsheet);
        }
        //
        // 摘要:
        //     Opens a designer spreadsheet from a Stream. Use this method instead of WorkbookDesigner.Open(string)
        //     to open a spreadsheet from a Stream.
        //
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Obsolete("Use WorkbookDesigner.Workbook(Stream) construtor instead.")]

        public void Open(System.IO.MemoryStream stream)
        {
            // Builds a new Workbook from the stream and discards the previous one. Registered data
            // sources are not touched.
            workbook = new Workbook(stream);
        }
        //
        // 摘要:
        //     Saves the spreadsheet into the file format based on the extension in the filename.
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Obsolete("Use WorkbookDesigner.Workbook.Save method instead.")]
        [System.ComponentModel.Browsable(false)]

        public void Save(string resultSpreadsheet)
        {
            // Delegates to Workbook.Save, which chooses the output format from the file name's
            // extension.
            workbook.Save(resultSpreadsheet);
        }
        //
        // 摘要:
        //     Saves the spreadsheet; the file format is taken from the extension in the filename.
        //
        // 参数:
        //   resultSpreadsheet:
        //
        //   fileFormatType:
        //     Not used.
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.Browsable(false)]
        [System.Obsolete("Use WorkbookDesigner.Workbook.Save method instead.")]

        public void Save(string resultSpreadsheet, FileFormatType fileFormatType)
        {
            workbook.Save(resultSpreadsheet);
        }
        //
        // 摘要:
        //     Saves the spreadsheet with the given save type and format to an HTTP response.
        [System.Obsolete("Use WorkbookDesigner.Workbook.Save method instead.")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.Browsable(false)]

        public void Save(string resultSpreadsheet, ContentDisposition saveType, FileFormatType fileFormatType, System.Web.HttpResponse response)
        {
            // All four arguments go unchanged to the matching Workbook.Save overload, which writes
            // the result to the HTTP response.
            workbook.Save(resultSpreadsheet, saveType, fileFormatType, response);
        }
        //
        // 摘要:
        //     Removes all data sources from Aspose.Cells.WorkbookDesigner.DataSources.
        public void ClearDataSource()
        {
            // Dropping the connection as well means a later Process(bool) call has no database to
            // load a DataSet from.
            connection = null;
            // Clearing is needed before registering sources again under the same names, because
            // AddDataSource uses Hashtable.Add, which throws on a duplicate key.
            dataSources.Clear();
        }
        //
        // 摘要:
        //     Sets all data tables from a DataSet into Aspose.Cells.WorkbookDesigner.DataSources.
        //
        // 参数:
        //   dataSet:
        //     The dataSet
        public void SetDataSource(System.Data.DataSet dataSet)
        {
            // A null DataSet registers nothing and raises no error.
            if (dataSet == null)
            {
                return;
            }
            // Each table is registered under its TableName. Two tables whose names differ only in
            // case collide once upper-cased, so the second one throws from Hashtable.Add.
            foreach (System.Data.DataTable table in dataSet.Tables)
            {
                // The wrapper gives marker code one ICellsDataTable interface for reading columns
                // and records, whatever the source type.
                ICellsDataTable value = new DataTables2.DataTableWrapper(table);
                AddDataSource(table.TableName, value);
            }
        }
        //
        // 摘要:
        //     Sets a DataTable into Aspose.Cells.WorkbookDesigner.DataSources.
        //
        // 参数:
        //   dataTable:
        //     The dataTable
        public void SetDataSource(System.Data.DataTable dataTable)
        {
            // A null table is ignored. Otherwise the table is registered under its own TableName.
            if (dataTable != null)
            {
                ICellsDataTable value = new DataTables2.DataTableWrapper(dataTable);
                AddDataSource(dataTable.TableName, value);
            }
        }
        //
        // 摘要:
        //     Sets a DataView into Aspose.Cells.WorkbookDesigner.DataSources.
        //
        // 参数:
        //   dataSourceName:
        //     the name associated with the DataView.
        //
        //   dataView:
        //     the DataView data.
        public void SetDataSource(string dataSourceName, System.Data.DataView dataView)
        {
            // A null view is ignored. The caller's name, not the underlying table name, becomes
            // the lookup key, so several views of one table can be registered side by side.
            if (dataView != null)
            {
                ICellsDataTable value = new DataViews.DataViewTable(dataView);
                AddDataSource(dataSourceName, value);
            }
        }
        //
        // 摘要:
        //     Sets a DataView into Aspose.Cells.WorkbookDesigner.DataSources under the name of its table.
        //
        // 参数:
        //   dataView:
        //     the DataView data.
        public void SetDataSource(System.Data.DataView dataView)
        {
            if (dataView != null)
            {
                // This overload keys the view by dataView.Table.TableName. A second view of the
                // same table registered this way collides with the first and throws.
                ICellsDataTable value = new DataViews.DataViewTable(dataView);
                AddDataSource(dataView.Table.TableName, value);
            }
        }
        //
        // 摘要:
        //     Sets a data reader to  Aspose.Cells.WorkbookDesigner.DataSources.
        //
        // 参数:
        //   name:
        //     The name associated with the DataReader.
        //
        //   dataReader:
        //     The data base IDataReader.
        //
        //   rowCount:
        //     The row count of the reader.
        public void SetDataSource(string name, System.Data.IDataReader dataReader, int rowCount)
        {
            // The reader and the caller's rowCount are passed as given; neither is checked here.
            // The name must not already be registered.
            ICellsDataTable option = new DataReaders.DataReaderTable(dataReader, rowCount);
            AddDataSource(name, option);
        }
        //
        // 摘要:
        //     Sets an object into Aspose.Cells.WorkbookDesigner.DataSources.
        //
        // 参数:
        //   variable:
        //     The variable string.
        //
        //   data:
        //     The data object.
        public void SetDataSource(string variable, object data)
        {
            // When feature flag 8164 is enabled, the method returns without registering anything.
            if (Resources2.FeatureFlags.IsEnabled(8164))
            {
                return;
            }
            // A null or empty variable name is ignored, so the data is not registered.
            if (variable != null && variable != "")
            {
                // The int[] and double[] branches must come before the ICollection test, because
                // these arrays are ICollections too. An int[] cannot be used as object[] (array
                // covariance applies only to reference types), so each element is boxed into a new
                // object[].
                if (data is int[])
                {
                    int[] numbers = (int[])data;
                    object[] values = new object[numbers.Length];
                    for (int i = 0; i < numbers.Length; i++)
                    {
                        values[i] = numbers.GetValue(i);
                    }
                    ICellsDataTable value = new ArrayDataTables.ObjectArrayTable(variable, values);
                    AddDataSource(variable, value);
                }
                else if (data is double[])
                {
                    // Same boxing as for int[]: each double is copied into an object[] slot so
                    // ObjectArrayTable receives object elements.
                    double[] numbers = (double[])data;
                    object[] values = new object[numbers.Length];
                    for (int j = 0; j < numbers.Length; j++)
                    {
                        values[j] = numbers.GetValue(j);
                    }
                    ICellsDataTable value = new ArrayDataTables.ObjectArrayTable(variable, values);
                    AddDataSource(variable, value);
                }
                else if (data is string[])
                {
                    // A string[] converts to object[] through array covariance, so no per-element
                    // loop is needed, unlike the value-type branches above.
                    object[] dataArray = (string[])data;
                    ICellsDataTable value = new ArrayDataTables.ObjectArrayTable(variable, dataArray);
                    AddDataSource(variable, value);
                }
                else if (data is System.Collections.ICollection)
                {
                    // Any other collection, including an object[] passed statically typed as
                    // object, is turned into a table by DataHelper.CreateTable instead of
                    // ObjectArrayTable.
                    System.Collections.ICollection collection = (System.Collections.ICollection)data;
                    ICellsDataTable value = SmartMarkerDataHelpers.DataHelper.CreateTable(collection);
                    AddDataSource(variable, value);
                }
                else
                {
                    // A single non-collection value becomes a one-record table. For example,
                    // SetDataSource("Title", someObject) yields a table named Title with one item.
                    ICellsDataTable value = new ArrayDataTables.ObjectArrayTable(variable, new object[1]
                    {
                        data
                    });
                    AddDataSource(variable, value);
                }
            }
        }
        //
        // 摘要:
        //     Sets an object array into Aspose.Cells.WorkbookDesigner.DataSources.
        //
        // 参数:
        //   variable:
        //     The variable string.The element name of the array.
        //
        //   dataArray:
        //     The data object.
        public void SetDataSource(string variable, object[] dataArray)
        {
            // A null or empty name is ignored. Each element of dataArray becomes one record;
            // dataArray itself is passed on without a null check.
            if (variable != null && variable != "")
            {
                ICellsDataTable value = new ArrayDataTables.ObjectArrayTable(variable, dataArray);
                AddDataSource(variable, value);
            }
        }
        //
        // 摘要:
        //     Processes the markers of one sheet: horizontal markers first, then the vertical
        //     markers row by row.
        private void ProcessTemplate(SheetSmartMarkers.SheetMarkers markers)
        {
            // When feature flag 8168 is enabled, the sheet's markers are left unprocessed.
            if (Resources2.FeatureFlags.IsEnabled(8168))
            {
                return;
            }
            Worksheet worksheet = markers.GetWorksheet();
            // Horizontal markers go first. ProcessHorizontal removes them from markers through
            // GetColumnMarkers(remove: true), so the loop below sees mostly vertical markers.
            ProcessHorizontal(worksheet.Cells, markers);
            // A value of -1 means no vertical marker has been seen yet. Otherwise it holds the
            // sheet row of the batch being gathered.
            int rowIndex = -1;
            bool hasGroup = false;
            System.Collections.ArrayList rowMarkers = new System.Collections.ArrayList();
            // CollectMarkers builds markers top to bottom and left to right, so the vertical
            // markers of one row sit next to each other. For example, markers on rows 3, 3 and 5
            // give ProcessRow(3, [a, b]) when row 5 is reached, and ProcessRow(5, [c]) after the
            // loop.
            for (int i = 0; i < markers.Count; i++)
            {
                SmartMarkerScanning.SmartMarker marker = markers.GetMarker(i);
                if (!marker.IsVertical)
                {
                    // Horizontal markers left in the list are skipped; they were filled by
                    // ProcessHorizontal.
                    continue;
                }
                if (rowIndex == -1)
                {
                    rowIndex = marker.Cell.Row;
                }
                else if (rowIndex != marker.Cell.Row)
                {
                    if (rowMarkers.Count != 0)
                    {
                        ProcessRow(worksheet.Cells, rowIndex, rowMarkers, hasGroup);
                    }
                    rowIndex = marker.Cell.Row;
                    rowMarkers.Clear();
                    hasGroup = false;
                }
                if (marker.IsGroup)
                {
                    hasGroup = true;
                }
                rowMarkers.Add(marker);
            }
            // The loop only flushes a batch when the row changes, so the last row's markers have
            // to be filled here.
            if (rowMarkers.Count != 0)
            {
                ProcessRow(worksheet.Cells, rowIndex, rowMarkers, hasGroup);
            }
        }
        //
        // 摘要:
        //     Sorts the filled range by the markers that carry a sort option.
        private void SortRange(Cells cells, int rowIndex, System.Collections.ArrayList markers)
        {
            // When feature flag 8172 is enabled, no sorting takes place.
            if (Resources2.FeatureFlags.IsEnabled(8172))
            {
                return;
            }
            // The sort area starts at the template row. Its other bounds come from the markers
            // below.
            CellArea cellArea = default(CellArea);
            cellArea.StartRow = rowIndex;
            // One DataSorter collects every sort criterion of this row and sorts the area once at
            // the end.
            DataSorter dataSorter = new DataSorter(Workbook);
            bool hasFormula = false;
            for (int i = 0; i < markers.Count; i++)
            {
                SmartMarkerScanning.SmartMarker marker = (SmartMarkerScanning.SmartMarker)markers[i];
                // The first marker fixes the start column and the last row. With rowIndex 4 and a
                // first-marker row count of 9, EndRow becomes 13.
                if (i == 0)
                {
                    cellArea.StartColumn = marker.Cell.Column;
                    cellArea.EndRow = marker.GetRowCount() + rowIndex;
                }
                // EndColumn is overwritten on every pass, so it ends at the column of the last
                // marker in the list. The area therefore spans from the first marker's column to
                // the last marker's column.
                cellArea.EndColumn = marker.Cell.Column;
                // Only vertical markers whose SortPriority is not -1 add a criterion. -1 means the
                // marker carries no sort option.
                if (marker.IsVertical && marker.SortPriority != -1)
                {
                    // A sort column filled by formula markers causes a full recalculation before
                    // sorting, so the sort compares calculated values.
                    if (marker.Kind == SmartMarkerKinds.MarkerKind.Formula || marker.Kind == SmartMarkerKinds.MarkerKind.DynamicFormula)
                    {
                        hasFormula = true;
                    }
                    Sorting.SortCriterion criterion = new Sorting.SortCriterion(dataSorter);
                    // Priorities are 1-based and are turned into list positions. Priority 2 seen
                    // first is appended (position 1 is past the empty list). Priority 1 seen next
                    // is inserted at position 0, giving the order 1, 2.
                    int position = marker.SortPriority - 1;
                    criterion.SetColumnIndex(marker.Cell.Column);
                    criterion.SetSortOrder(marker.SortAscending ? SortOrder.Ascending : SortOrder.Descending);
                    if (position >= dataSorter.GetCriteria().Count)
                    {
                        dataSorter.GetCriteria().Add(criterion);
                    }
                    else
                    {
                        dataSorter.GetCriteria().Insert(position, criterion);
                    }
                }
            }
            if (hasFormula)
            {
                Workbook.CalculateFormula();
            }
            // The sort covers cellArea on the passed cells with whatever criteria were gathered.
            dataSorter.Sort(cells, cellArea);
        }
        //
        // 摘要:
        //     Fills the markers of one template row with their data sources.
        private void ProcessRow(Cells cells, int rowIndex, System.Collections.ArrayList markers, bool hasGroup)
        {
            // When feature flag 8176 is enabled, the row is left unfilled.
            if (Resources2.FeatureFlags.IsEnabled(8176))
            {
                return;
            }
            SmartMarkerScanning.SmartMarker marker = null;
            // The loop below consumes markers by removing entries, so this copy keeps the full
            // list for SortRange at the end.
            System.Collections.ArrayList allMarkers = new System.Collections.ArrayList();
            allMarkers.AddRange(markers);
            for (int i = 0; i < markers.Count; i++)
            {
                marker = (SmartMarkerScanning.SmartMarker)markers[i];
                // Reset is called on each marker before anything is written for it in this row.
                marker.Reset();
                // A static formula marker ('=' kind) gets one formula at its own cell and is then
                // dropped. The i-- keeps the next entry from being skipped after RemoveAt.
                if (marker.Kind == SmartMarkerKinds.MarkerKind.Formula)
                {
                    string value = SmartMarkerDataHelpers.DataHelper.BuildFormula(marker.SourceName, marker.Cell.Row, marker.Cell.Column);
                    marker.Cell.Formula = value;
                    markers.RemoveAt(i--);
                }
            }
            object option = null;
            // Each pass picks the first Field marker and takes it, the rest of its source and the
            // pending dynamic formula markers out of the list. The list therefore shrinks, and the
            // loop ends when no Field marker is left.
            while (markers.Count > 0)
            {
                marker = null;
                int j;
                for (j = 0; j < markers.Count; j++)
                {
                    marker = (SmartMarkerScanning.SmartMarker)markers[j];
                    if (marker.Kind == SmartMarkerKinds.MarkerKind.Field)
                    {
                        break;
                    }
                    marker = null;
                }
                if (marker == null)
                {
                    break;
                }
                SmartMarkerKinds.MarkerKind kind = marker.Kind;
                if (kind == SmartMarkerKinds.MarkerKind.Field)
                {
                    // remove: true means every dynamic formula marker still in the list goes with
                    // the first source handled. Later sources in the same row do not receive those
                    // markers.
                    System.Collections.ArrayList sourceMarkers = TakeMarkersOfSource(markers, marker.SourceName, true, out bool grouped);
                    ICellsDataTable cellsDataTable = GetDataSource(marker.SourceName);
                    // A source with no records writes nothing except the dynamic formulas, each
                    // once at its current position.
                    if (cellsDataTable.Count == 0)
                    {
                        for (int k = 0; k < sourceMarkers.Count; k++)
                        {
                            marker = (SmartMarkerScanning.SmartMarker)sourceMarkers[k];
                            SmartMarkerKinds.MarkerKind sourceKind = marker.Kind;
                            if (sourceKind == SmartMarkerKinds.MarkerKind.DynamicFormula)
                            {
                                WriteFormula(marker, cells, marker.CurrentRow, marker.CurrentColumn);
                            }
                        }
                    }
                    else if (grouped)
                    {
                        // A source with at least one group marker is filled by ProcessGroups,
                        // which also writes subtotal rows and merges.
                        ProcessGroups(cells, sourceMarkers, cellsDataTable);
                    }
                    else
                    {
                        // Every record writes each Field marker at its own CurrentRow, then moves
                        // that marker down by SkipCount + 1. With SkipCount 1 starting at row 5,
                        // values land on rows 5, 7 and 9.
                        cellsDataTable.BeforeFirst();
                        while (cellsDataTable.Next())
                        {
                            for (int l = 0; l < sourceMarkers.Count; l++)
                            {
                                marker = (SmartMarkerScanning.SmartMarker)sourceMarkers[l];
                                // Field markers write and continue with the next marker.
                                // DynamicFormula breaks out of the switch to reach WriteFormula
                                // below. Any other kind is skipped.
                                switch (marker.Kind)
                                {
                                    case SmartMarkerKinds.MarkerKind.Field:
                                        option = cellsDataTable[marker.FieldIndex];
                                        WriteValue(marker, cells, marker.CurrentRow, marker.CurrentColumn, option);
                                        marker.CurrentRow += marker.SkipCount + 1;
                                        continue;
                                    case SmartMarkerKinds.MarkerKind.DynamicFormula:
                                        break;
                                    default:
                                        continue;
                                }
                                // A dynamic formula is written once per record at its own
                                // CurrentRow and advances the same way as a field.
                                WriteFormula(marker, cells, marker.CurrentRow, marker.CurrentColumn);
                                marker.CurrentRow += 1 + marker.SkipCount;
                            }
                        }
                    }
                }
            }
            // Markers left over are those not taken with any Field source. Their dynamic formulas
            // are written once at their current position.
            if (markers.Count != 0)
            {
                for (int m = 0; m < markers.Count; m++)
                {
                    marker = (SmartMarkerScanning.SmartMarker)markers[m];
                    if (marker.Kind == SmartMarkerKinds.MarkerKind.DynamicFormula)
                    {
                        WriteFormula(marker, cells, marker.CurrentRow, marker.CurrentColumn);
                    }
                }
            }
            // Sorting runs last, over the complete original marker list, after every value and
            // formula of the row is in place.
            SortRange(cells, rowIndex, allMarkers);
        }
        //
        // 摘要:
        //     Fills markers of a data source that has group fields, writing the subtotal
        //     rows whenever a group value changes.
        private void ProcessGroups(Cells cells, System.Collections.ArrayList markers, ICellsDataTable dataTable)
        {
            // When feature flag 8180 is enabled, the grouped source is not written.
            if (Resources2.FeatureFlags.IsEnabled(8180))
            {
                return;
            }
            // rowIndex is the next sheet row to fill. It starts at the first marker's template row
            // and grows by one per record plus any footer rows.
            bool hasSubtotal = false;
            SmartMarkerScanning.SmartMarker marker = (SmartMarkerScanning.SmartMarker)markers[0];
            int maxSkip = 0;
            System.Collections.ArrayList finishedMarkers = new System.Collections.ArrayList();
            int rowIndex = marker.Cell.Row;
            System.Collections.Hashtable subtotalMarkers = new System.Collections.Hashtable();
            int groupCount = 0;
            // First pass. Each group marker loses its start row and, when no explicit order was
            // parsed, gets an order from its list position. Each subtotal marker is filed under
            // every one of its group field names; a marker with fields [Region, City] lands in
            // both lists.
            for (int i = 0; i < markers.Count; i++)
            {
                marker = (SmartMarkerScanning.SmartMarker)markers[i];
                if (marker.IsGroup)
                {
                    marker.GroupStartRow = -1;
                    if (marker.GroupOrder == -1)
                    {
                        marker.GroupOrder = groupCount;
                    }
                    groupCount++;
                }
                else if (marker.SubtotalGroupFields != null && marker.HasSubtotal)
                {
                    for (int j = 0; j < marker.SubtotalGroupFields.Length; j++)
                    {
                        if (!subtotalMarkers.ContainsKey(marker.SubtotalGroupFields[j]))
                        {
                            System.Collections.ArrayList list = new System.Collections.ArrayList();
                            list.Add(marker);
                            subtotalMarkers.Add(marker.SubtotalGroupFields[j], list);
                        }
                        else
                        {
                            System.Collections.ArrayList list = (System.Collections.ArrayList)subtotalMarkers[marker.SubtotalGroupFields[j]];
                            list.Add(marker);
                        }
                    }
                }
            }
            // groupMarkers is indexed by GroupOrder, so orders must lie in 0..groupCount-1; an
            // explicit order outside that range throws IndexOutOfRangeException.
            SmartMarkerScanning.SmartMarker[] groupMarkers = new SmartMarkerScanning.SmartMarker[groupCount];
            for (int k = 0; k < markers.Count; k++)
            {
                marker = (SmartMarkerScanning.SmartMarker)markers[k];
                if (marker.IsGroup)
                {
                    groupMarkers[marker.GroupOrder] = marker;
                }
            }
            // groupValues stays null until the first record. After that it maps each group field
            // index to the value the current group started with.
            System.Collections.Hashtable groupValues = null;
            dataTable.BeforeFirst();
            while (dataTable.Next())
            {
                if (groupValues != null)
                {
                    System.Collections.ArrayList startedMarkers = new System.Collections.ArrayList();
                    // Levels are compared outermost first. The first level whose value changed
                    // ends itself and every deeper level that has started, then the scan stops,
                    // since deeper levels are covered.
                    for (int l = 0; l < groupMarkers.Length; l++)
                    {
                        marker = groupMarkers[l];
                        object previousValue = groupValues[marker.FieldIndex];
                        object currentValue = dataTable[marker.FieldIndex];
                        bool previousEmpty = SmartMarkerDataHelpers.DataHelper.IsEmpty(previousValue);
                        bool currentEmpty = SmartMarkerDataHelpers.DataHelper.IsEmpty(currentValue);
                        // Empty to empty counts as no change. Empty to a value on a group not yet
                        // started begins that group at this row without ending anything, and the
                        // marker is remembered so its start can be moved below any footer.
                        if (previousEmpty)
                        {
                            if (currentEmpty)
                            {
                                continue;
                            }
                            if (marker.GroupStartRow == -1)
                            {
                                marker.GroupStartRow = rowIndex;
                                groupValues[marker.FieldIndex] = currentValue;
                                startedMarkers.Add(marker);
                                continue;
                            }
                        }
                        else if (!currentEmpty && previousValue.Equals(currentValue))
                        {
                            continue;
                        }
                        // Example with Region and City: records (N, A), (N, B) end only City; a
                        // following (S, C) ends both Region and City. hasSubtotal turns true when
                        // any ended level has subtotal markers.
                        for (int k = l; k < groupMarkers.Length; k++)
                        {
                            marker = groupMarkers[k];
                            if (marker.GroupStartRow != -1)
                            {
                                if (maxSkip < marker.SkipCount)
                                {
                                    maxSkip = marker.SkipCount;
                                }
                                finishedMarkers.Add(marker);
                                if (subtotalMarkers.ContainsKey(marker.FieldName))
                                {
                                    hasSubtotal = true;
                                }
                            }
                        }
                        break;
                    }
                    // When groups ended, the footer goes at rowIndex and moves rowIndex past any
                    // subtotal rows. Ended groups are then reset, and groups started in this
                    // record move to the new rowIndex. The order matters: the reset must happen
                    // before UpdateGroupValues so that restarted groups begin below the footer.
                    if (finishedMarkers.Count != 0)
                    {
                        WriteGroupFooter(cells, ref rowIndex, finishedMarkers, subtotalMarkers, hasSubtotal, markers, groupValues);
                        for (int m = 0; m < finishedMarkers.Count; m++)
                        {
                            marker = (SmartMarkerScanning.SmartMarker)finishedMarkers[m];
                            marker.GroupStartRow = -1;
                        }
                        for (int n = 0; n < startedMarkers.Count; n++)
                        {
                            marker = (SmartMarkerScanning.SmartMarker)startedMarkers[n];
                            marker.GroupStartRow = rowIndex;
                        }
                        // Reloads the group values from the current record. Any group reset above
                        // that now holds a non-empty value starts at rowIndex.
                        groupValues = UpdateGroupValues(groupValues, dataTable, markers, rowIndex);
                        maxSkip = 0;
                        finishedMarkers.Clear();
                        hasSubtotal = false;
                    }
                }
                else
                {
                    // The first record only initializes the group values. Groups with non-empty
                    // values start at the first data row.
                    groupValues = UpdateGroupValues(groupValues, dataTable, markers, rowIndex);
                }
                // Writes the current record on rowIndex. A dynamic formula is rebuilt for this
                // row. A group value is written only on its group's first row, or on every row in
                // Repeat mode. A field value is always written. String values go through PutValue
                // with the marker's ConvertValue flag.
                for (int f = 0; f < markers.Count; f++)
                {
                    marker = (SmartMarkerScanning.SmartMarker)markers[f];
                    if (marker.Kind == SmartMarkerKinds.MarkerKind.DynamicFormula)
                    {
                        cells.GetOrCreateCell(rowIndex, marker.Cell.Column, false).Formula = SmartMarkerDataHelpers.DataHelper.BuildFormula(marker.SourceName, rowIndex, marker.Cell.Column);
                        continue;
                    }
                    object value = dataTable[marker.FieldIndex];
                    if (marker.IsGroup && marker.GroupStartRow != rowIndex)
                    {
                        if (marker.GroupMergeMode == SmartMarkerMergeModes.MergeMode.Repeat)
                        {
                            if (value != null && Type.GetTypeCode(value.GetType()) == TypeCode.String)
                            {
                                cells.GetOrCreateCell(rowIndex, marker.Cell.Column, false).PutValue((string)value, marker.ConvertValue);
                            }
                            else
                            {
                                cells.GetOrCreateCell(rowIndex, marker.Cell.Column, false).PutValue(value);
                            }
                        }
                    }
                    else if (marker.Kind == SmartMarkerKinds.MarkerKind.Field)
                    {
                        if (value != null && Type.GetTypeCode(value.GetType()) == TypeCode.String)
                        {
                            cells.GetOrCreateCell(rowIndex, marker.Cell.Column, false).PutValue((string)value, marker.ConvertValue);
                        }
                        else
                        {
                            cells.GetOrCreateCell(rowIndex, marker.Cell.Column, false).PutValue(value);
                        }
                    }
                }
                // Each record takes exactly one sheet row here. SkipCount only adds gap rows after
                // subtotal rows, inside WriteGroupFooter.
                rowIndex++;
            }
            // After the last record, every group that has started is closed. hasSubtotal is set
            // when any non-dynamic marker's field name has subtotal markers.
            for (int g = 0; g < markers.Count; g++)
            {
                marker = (SmartMarkerScanning.SmartMarker)markers[g];
                if (marker.IsGroup && marker.GroupStartRow != -1)
                {
                    finishedMarkers.Add(marker);
                }
                if (marker.Kind != SmartMarkerKinds.MarkerKind.DynamicFormula && subtotalMarkers.ContainsKey(marker.FieldName))
                {
                    hasSubtotal = true;
                }
            }
            // The final footer writes the closing subtotals and merges below the last record.
            WriteGroupFooter(cells, ref rowIndex, finishedMarkers, subtotalMarkers, hasSubtotal, markers, groupValues);
        }
        //
        // 摘要:
        //     Writes the subtotal rows of the finished groups and merges their group cells.
        //
        // 参数:
        //   rowIndex:
        //     The current row index; advanced by the rows written.
        //
        //   finishedMarkers:
        //     The group markers whose group has ended.
        //
        //   subtotalMarkers:
        //     The subtotal markers by group field name.
        //
        //   hasSubtotal:
        //     Whether any finished group has a subtotal.
        //
        //   rowMarkers:
        //     The markers of the template row.
        //
        //   groupValues:
        //     The current group values by field index.
        private void WriteGroupFooter(Cells cells, ref int rowIndex, System.Collections.ArrayList finishedMarkers, System.Collections.Hashtable subtotalMarkers, bool hasSubtotal, System.Collections.ArrayList rowMarkers, System.Collections.Hashtable groupValues)
        {
            // When feature flag 8184 is enabled, no footer rows or merges are written.
            if (Resources2.FeatureFlags.IsEnabled(8184))
            {
                return;
            }

            SmartMarkerScanning.SmartMarker marker = null;
            Row subtotalRow = null;
            bool insertRows = false;
            // The scan runs from the end of the list, so subtotalRow ends as the template subtotal
            // row of the first marker that has one. insertRows is true when any row marker inserts
            // rows.
            for (int r = rowMarkers.Count - 1; r >= 0; r--)
            {
                marker = (SmartMarkerScanning.SmartMarker)rowMarkers[r];
                if (marker.SubtotalRow != null)
                {
                    subtotalRow = marker.SubtotalRow;
                }
                if (marker.InsertRows)
                {
                    insertRows = marker.InsertRows;
                }
            }
            // When rows were inserted and the footer is not the template's own subtotal row, the
            // footer row takes the template subtotal row's settings and the style of each of its
            // cells.
            if (hasSubtotal && insertRows && subtotalRow != null && rowIndex != subtotalRow.Index)
            {
                Row row = cells.Rows.GetOrCreateRow(rowIndex, false, true);
                row.CopySettings(subtotalRow);
                for (int j = 0; j < subtotalRow.GetCellCount(); j++)
                {
                    Cell sourceCell = subtotalRow.GetCellByIndex(j);
                    row.GetOrCreateCell(sourceCell.Column).SetStyleIndex(sourceCell.GetStyleIndex());
                }
            }
            // Ended groups are walked from last to first, that is, innermost level first. Inner
            // subtotal rows therefore appear above outer ones, and each footer pushes rowIndex
            // down before the next.
            for (int f = finishedMarkers.Count - 1; f >= 0; f--)
            {
                marker = (SmartMarkerScanning.SmartMarker)finishedMarkers[f];
                int addedRows = 0;
                // The start row is read before rowIndex changes, so the subtotal range and the
                // merge cover only this group's rows.
                int startRow = marker.GroupStartRow;
                if (hasSubtotal)
                {
                    if (subtotalMarkers.ContainsKey(marker.FieldName))
                    {
                        System.Collections.ArrayList list = (System.Collections.ArrayList)subtotalMarkers[marker.FieldName];
                        for (int k = 0; k < list.Count; k++)
                        {
                            SmartMarkerScanning.SmartMarker subtotal = (SmartMarkerScanning.SmartMarker)list[k];
                            // Each subtotal marker fills its own column on the footer row. A
                            // parsed formula option is applied over startRow..rowIndex-1.
                            // Otherwise a formula is assembled from resource text pieces,
                            // SubtotalFunction and that range. For a group on rows 5..8, the
                            // footer is row 9 and the range spans rows 5 to 8 of the column.
                            Cell cell = cells.GetOrCreateCell(rowIndex, subtotal.Cell.Column, false);
                            if (subtotal.SubtotalFormula != null)
                            {
                                cell.Formula = SmartMarkerDataHelpers.DataHelper.BuildRangeFormula(subtotal.SubtotalFormula, true, startRow, subtotal.Cell.Column, rowIndex - 1, subtotal.Cell.Column);
                            }
                            else
                            {
                                string range = CellsHelper.CellIndexToName(startRow, subtotal.Cell.Column) + Resources2.FeatureFlags.GetString(247564) + CellsHelper.CellIndexToName(rowIndex - 1, subtotal.Cell.Column);
                                cell.Formula = string.Concat(new object[] { Resources2.FeatureFlags.GetString(247570), subtotal.SubtotalFunction, Resources2.FeatureFlags.GetString(247594), range, Resources2.FeatureFlags.GetString(247600) });
                            }
                            if (subtotal.SubtotalStyleIndex != -1)
                            {
                                cell.SetStyleIndex(subtotal.SubtotalStyleIndex);
                            }
                            // A label option writes the group's value through string.Format at
                            // ColumnOffset columns from the subtotal cell. A format "{0} Total"
                            // with group value North gives "North Total".
                            if (subtotal.SubtotalLabels != null && subtotal.SubtotalLabels[marker.FieldName] != null)
                            {
                                SubtotalLabelFormats.FormatSpec spec = (SubtotalLabelFormats.FormatSpec)subtotal.SubtotalLabels[marker.FieldName];
                                cell = cells.GetOrCreateCell(rowIndex, subtotal.Cell.Column + spec.ColumnOffset, false);
                                cell.PutValue(string.Format(spec.Format, groupValues[marker.FieldIndex]));
                            }
                        }
                        // One footer row is counted for a group level that has subtotal markers.
                        // Levels without them add no row.
                        addedRows++;
                    }
                    // Whenever any ended level has subtotals, every row marker with footer text
                    // writes it, as a formula or a plain value, on the current footer row. Markers
                    // with only a subtotal style get that style there.
                    for (int l = 0; l < rowMarkers.Count; l++)
                    {
                        SmartMarkerScanning.SmartMarker rowMarker = (SmartMarkerScanning.SmartMarker)rowMarkers[l];
                        if (rowMarker.FooterText != null)
                        {
                            Cell footerCell = cells.GetOrCreateCell(rowIndex, rowMarker.Cell.Column, false);
                            footerCell.SetStyleIndex(rowMarker.SubtotalStyleIndex);
                            if (rowMarker.FooterIsFormula)
                            {
                                footerCell.Formula = SmartMarkerDataHelpers.DataHelper.BuildFormula(rowMarker.FooterText, footerCell.Row, footerCell.Column);
                            }
                            else
                            {
                                footerCell.PutValue(rowMarker.FooterText);
                            }
                        }
                        else if (rowMarker.SubtotalStyleIndex != -1)
                        {
                            Cell styledCell = cells.GetOrCreateCell(rowIndex, rowMarker.Cell.Column, false);
                            styledCell.SetStyleIndex(rowMarker.SubtotalStyleIndex);
                        }
                    }
                }
                // Only Merge mode merges. The height is rowIndex - startRow + addedRows, so the
                // subtotal row is included: start 5, rowIndex 9, one added row gives Merge(5,
                // column, 5, 1), covering rows 5 to 9.
                switch (marker.GroupMergeMode)
                {
                    case SmartMarkerMergeModes.MergeMode.Merge:
                        cells.Merge(startRow, marker.Cell.Column, rowIndex - startRow + addedRows, 1);
                        break;
                    case SmartMarkerMergeModes.MergeMode.Normal:
                        break;
                    case SmartMarkerMergeModes.MergeMode.Repeat:
                        break;
                }
                // SkipCount blank rows follow a subtotal row only when one was written. With one
                // subtotal row and SkipCount 2, rowIndex moves down 3.
                if (addedRows != 0 && marker.SkipCount > 0)
                {
                    addedRows += marker.SkipCount;
                }
                rowIndex += addedRows;
            }
        }
        //
        // 摘要:
        //     Adds a picture from the image bytes at the given cell.
        //
        // 参数:
        //   marker:
        //     The image marker.
        //
        //   row:
        //     The row index.
        //
        //   column:
        //     The column index.
        //
        //   data:
        //     The image bytes.
        private void AddPicture(Cells cells, SmartMarkerScanning.SmartMarker marker, int row, int column, byte[] data)
        {
            // When feature flag 8188 is enabled, no picture is added.
            if (Resources2.FeatureFlags.IsEnabled(8188))
            {
                return;
            }
            // The picture is read from a MemoryStream over the bytes taken from the data source.
            System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(data);
            if (marker.FitToCell)
            {
                // FitToCell computes scale percentages from cell size over image size, rounded. A
                // column 64 px wide and an image 128 px wide give 64 * 100 / 128 + 0.5 = 50.5,
                // truncated to 50.
                System.Drawing.Image image = System.Drawing.Image.FromStream(memoryStream);
                int columnWidthPixel = cells.GetColumnWidthPixel(column);
                int rowHeightPixel = cells.GetRowHeightPixel(row);
                int heightCon = (int)((float)rowHeightPixel * 100f / (float)image.Height + 0.5);
                int widthCon = (int)((float)columnWidthPixel * 100f / (float)image.Width + 0.5);
                cells.GetWorksheet().Pictures.Add(row, column, memoryStream, widthCon, heightCon);
            }
            else if (marker.IsScaled)
            {
                // IsScaled uses the width and height percentages parsed from the marker's scale
                // option.
                cells.GetWorksheet().Pictures.Add(row, column, memoryStream, marker.ScaleWidth, marker.ScaleHeight);
            }
            else
            {
                // With no scaling, the picture is added at the cell at its natural size. Only the
                // position and size values named in the marker's options are then applied.
                int index = cells.GetWorksheet().Pictures.Add(row, column, memoryStream);
                Aspose.Cells.Drawing.Picture picture = cells.GetWorksheet().Pictures[index];
                if (marker.HasLeft)
                {
                    picture.Left = marker.Left;
                }
                if (marker.HasTop)
                {
                    picture.Top = marker.Top;
                }
                if (marker.HasWidth)
                {
                    picture.Width = marker.Width;
                }
                if (marker.HasHeight)
                {
                    picture.Height = marker.Height;
                }
            }
            // The marker cell's value is set to null when CheckCell returns a cell. When it
            // returns null, nothing is written.
            Cell cell = cells.CheckCell(row, column);
            if (cell != null)
            {
                cell.PutValue((string)null);
            }
        }
        //
        // 摘要:
        //     Parses a subtotal option: the subtotal function, the group fields, an optional
        //     formula and the label formats.
        //
        // 参数:
        //   option:
        //     The option text.
        private void ParseSubtotal(string option, SmartMarkerScanning.SmartMarker marker)
        {
            // The body runs only when feature flag 8192 is enabled. All of it sits inside a try
            // with an empty catch, so a malformed option leaves the marker with whatever fields
            // were set before the error.
            if (Resources2.FeatureFlags.IsEnabled(8192))
            {
                try
                {
                    // A prefix is stripped; its length is the length of a resource string. The
                    // rest is the function number, optionally followed by ':' and the group
                    // fields.
                    string text = option.Substring(Resources2.FeatureFlags.GetString(247606).Length);
                    int index = text.IndexOf(':');
                    if (index == -1)
                    {
                        marker.SubtotalFunction = int.Parse(text.Substring(0));
                    }
                    else
                    {
                        // With group fields present, the text before the first ':' is read as the
                        // function number; without them the whole text is parsed. An option body
                        // of "9:t.f" gives function 9 and group field f.
                        marker.SubtotalFunction = int.Parse(text.Substring(0, index));
                        // Group fields are separated by '&'. The last piece may instead be a
                        // formula option, handled next.
                        string[] fields = text.Substring(index + 1).Split('&');
                        // If the last piece starts with a resource-defined prefix, the text from
                        // its first '=' onward, '=' included, becomes SubtotalFormula, and that
                        // piece is removed from the group fields. The search starts at an offset
                        // equal to another resource string's length. Without an '=', the piece
                        // stays as a group field.
                        if (fields[fields.Length - 1] != null && fields[fields.Length - 1].StartsWith(Resources2.FeatureFlags.GetString(247626)))
                        {
                            string lastField = fields[fields.Length - 1];
                            for (int i = Resources2.FeatureFlags.GetString(247644).Length; i < lastField.Length; i++)
                            {
                                if (lastField[i] != '=')
                                {
                                    continue;
                                }
                                marker.SubtotalFormula = lastField.Substring(i);
                                break;
                            }
                            if (marker.SubtotalFormula != null)
                            {
                                string[] groupFields = new string[fields.Length - 1];
                                Array.Copy(fields, 0, groupFields, 0, groupFields.Length);
                                fields = groupFields;
                            }
                        }
                        // Each group field is split by SplitOptions. The part before the options
                        // is "table.field", and the trimmed field name becomes the group field. A
                        // piece without '.' makes names[1] throw, which the outer catch absorbs.
                        marker.SubtotalGroupFields = new string[fields.Length];
                        for (int j = 0; j < fields.Length; j++)
                        {
                            string field = fields[j];
                            string[] parts = SmartMarkerDataHelpers.DataHelper.SplitOptions(field);
                            string[] names = parts[0].Split('.');
                            names[1] = SmartMarkerDataHelpers.DataHelper.TrimName(names[1]);
                            marker.SubtotalGroupFields[j] = names[1];
                            // Extra parts are "key:value" label settings attached to that group
                            // field. Hashtable.Add throws if the same field appears twice with
                            // settings, and that error is absorbed too.
                            if (parts.Length > 1)
                            {
                                if (marker.SubtotalLabels == null)
                                {
                                    marker.SubtotalLabels = new Hashtable();
                                }
                                SubtotalLabelFormats.FormatSpec spec = new SubtotalLabelFormats.FormatSpec();
                                marker.SubtotalLabels.Add(marker.SubtotalGroupFields[j], spec);
                                for (int k = 1; k < parts.Length; k++)
                                {
                                    // Keys are compared in lower case with two resource names. One
                                    // sets the label format; the other sets a column offset parsed
                                    // as an integer. A part without ':' gives index -1, and
                                    // Substring then throws into the catch.
                                    index = parts[k].IndexOf(':');
                                    string key = parts[k].Substring(0, index);
                                    string value = parts[k].Substring(index + 1);
                                    string name = key.ToLower();
                                    if (!(name == Resources2.FeatureFlags.GetString(247662)))
                                    {
                                        if (name == Resources2.FeatureFlags.GetString(247676))
                                        {
                                            spec.ColumnOffset = int.Parse(value.Trim());
                                        }
                                    }
                                    else
                                    {
                                        // A format value starting with '"' loses its first and
                                        // last characters, so "\"{0} total\"" becomes {0} total.
                                        string format = value;
                                        if (format[0] == '"')
                                        {
                                            format = format.Substring(1, format.Length - 2);
                                        }
                                        spec.Format = format;
                                    }
                                }
                            }
                        }
                    }
                }
                catch
                {
                }
            }
        }
        //
        // 摘要:
        //     Parse the smart markers.
        //
        // 参数:
        //   cell:
        //     The smart marker cell.
        internal void ParseMarker(Cell cell, SmartMarkerScanning.SmartMarker marker, System.Collections.ArrayList rowMarkers, bool isPreserved)
        {
            // The body runs only when feature flag 8196 is enabled. Otherwise the marker is left
            // as constructed, and CollectMarkers drops it if its Kind is None.
            if (Resources2.FeatureFlags.IsEnabled(8196))
            {
                marker.Cell = cell;
                // The first two characters of the cell text are dropped before the marker body is
                // read. CollectMarkers passes only cells whose text starts with a resource-defined
                // prefix.
                string text = cell.StringValue.Substring(2);
                string options = null;
                // A leading '=' or '&' marks a formula marker, which carries its options after
                // '~'. Any other start is a data marker whose options follow the name.
                if (text[0] != '=' && text[0] != '&')
                {
                    // A name in brackets is ended by a resource-defined closing text and the next
                    // ']'. Anything after it is the option list, with one pair of outer
                    // parentheses removed, so "(a,b)" becomes "a,b". Nothing after it gives an
                    // empty, non-null option list.
                    if (text[0] == '[')
                    {
                        int index = text.IndexOf(Resources2.FeatureFlags.GetString(247706));
                        if (index != -1)
                        {
                            index = text.IndexOf(']', index + 2) + 1;
                            if (index >= text.Length)
                            {
                                options = "";
                            }
                            else
                            {
                                options = text.Substring(index);
                                if (options != null && options != "" && options[0] == '(' && options[options.Length - 1] == ')')
                                {
                                    options = options.Substring(1, options.Length - 2);
                                }
                            }
                            text = text.Substring(0, index);
                        }
                        else
                        {
                            // Bracketed names without that closing text, and all unbracketed
                            // names, fall back to optionRegex. The name is cut at a
                            // resource-defined delimiter only when the pattern matches.
                            System.Text.RegularExpressions.Match match = optionRegex.Match(text);
                            if (match.Success)
                            {
                                options = match.Groups[1].Value;
                                text = text.Substring(0, text.IndexOf(Resources2.FeatureFlags.GetString(247716)));
                            }
                        }
                    }
                    else
                    {
                        System.Text.RegularExpressions.Match match = optionRegex.Match(text);
                        if (match.Success)
                        {
                            options = match.Groups[1].Value;
                            text = text.Substring(0, text.IndexOf(Resources2.FeatureFlags.GetString(247722)));
                        }
                    }
                }
                else
                {
                    // Formula options come after the last '~'. The text is cut there only when
                    // offsetRegex matches. Otherwise the options are dropped and the whole text,
                    // '~' included, stays as the formula.
                    int index = text.LastIndexOf('~');
                    if (index != -1)
                    {
                        options = text.Substring(index + 1);
                        System.Text.RegularExpressions.Match match = offsetRegex.Match(options);
                        if (match.Success)
                        {
                            text = text.Substring(0, index);
                            options = match.Groups[1].Value;
                        }
                        else
                        {
                            options = null;
                        }
                    }
                }
                if (options != null)
                {
                    // Options are split on ',' and compared trimmed and lower-cased.
                    string[] parts = options.Split(',');
                    if (parts.Length > 0)
                    {
                        for (int i = 0; i < parts.Length; i++)
                        {
                            string option = parts[i].Trim().ToLower();
                            // The nine keywords are read from resources once and kept in a shared
                            // static cache. Each maps to a case number below.
                            if (Caches.LookupCache.MarkerOptions == null)
                            {
                                Dictionary<string, int> dictionary = new Dictionary<string, int>(9);
                                dictionary.Add(Resources2.FeatureFlags.GetString(247728), 0);
                                dictionary.Add(Resources2.FeatureFlags.GetString(247750), 1);
                                dictionary.Add(Resources2.FeatureFlags.GetString(247774), 2);
                                dictionary.Add(Resources2.FeatureFlags.GetString(247788), 3);
                                dictionary.Add(Resources2.FeatureFlags.GetString(247806), 4);
                                dictionary.Add(Resources2.FeatureFlags.GetString(247820), 5);
                                dictionary.Add(Resources2.FeatureFlags.GetString(247834), 6);
                                dictionary.Add(Resources2.FeatureFlags.GetString(247852), 7);
                                dictionary.Add(Resources2.FeatureFlags.GetString(247864), 8);
                                Caches.LookupCache.MarkerOptions = dictionary;
                            }
                            if (Caches.LookupCache.MarkerOptions.TryGetValue(option, out int optionIndex))
                            {
                                // Each keyword sets marker flags and moves to the next option.
                                // They cover: copy the cell's style, horizontal direction, no row
                                // insertion, value conversion, shift instead of insert, grouping,
                                // scaled image, HTML text and first-item-only.
                                switch (optionIndex)
                                {
                                    case 0:
                                        marker.CopyStyle = true;
                                        marker.StyleIndex = cell.GetStyleIndex();
                                        continue;
                                    case 1:
                                        marker.IsVertical = false;
                                        continue;
                                    case 2:
                                        marker.InsertRows = false;
                                        continue;
                                    case 3:
                                        marker.ConvertValue = true;
                                        continue;
                                    case 4:
                                        marker.InsertRows = false;
                                        marker.ShiftCells = true;
                                        continue;
                                    case 5:
                                        marker.IsGroup = true;
                                        continue;
                                    case 6:
                                        marker.IsImage = true;
                                        marker.IsScaled = true;
                                        continue;
                                    case 7:
                                        marker.IsHtml = true;
                                        continue;
                                    case 8:
                                        marker.UseFirstItem = true;
                                        continue;
                                }
                            }
                            // An option containing a resource-defined text carries a skip count
                            // after its first five characters. An unparsable number is ignored,
                            // leaving SkipCount unchanged.
                            if (option.IndexOf(Resources2.FeatureFlags.GetString(247876)) != -1)
                            {
                                try
                                {
                                    marker.SkipCount = int.Parse(option.Substring(5));
                                    continue;
                                }
                                catch
                                {
                                    continue;
                                }
                            }
                            // A shift option turns off row insertion, turns on cell shifting, and
                            // reads ShiftCount after the first five characters. A parse failure
                            // keeps the flags but leaves the count unchanged.
                            if (option.IndexOf(Resources2.FeatureFlags.GetString(247890)) != -1)
                            {
                                try
                                {
                                    marker.InsertRows = false;
                                    marker.ShiftCells = true;
                                    marker.ShiftCount = int.Parse(option.Substring(5));
                                    continue;
                                }
                                catch
                                {
                                    continue;
                                }
                            }
                            // Subtotal options are passed whole to ParseSubtotal, which strips its
                            // own prefix.
                            if (option.IndexOf(Resources2.FeatureFlags.GetString(247906)) != -1)
                            {
                                ParseSubtotal(option, marker);
                                continue;
                            }
                            // Grouping with a merge mode. The marker becomes a group even when the
                            // suffix matches none of the three modes; in that case the mode is
                            // left as it was.
                            if (option.IndexOf(Resources2.FeatureFlags.GetString(247926)) != -1)
                            {
                                marker.IsGroup = true;
                                option = option.Substring(Resources2.FeatureFlags.GetString(247942).Length);
                                if (option == Resources2.FeatureFlags.GetString(247958))
                                {
                                    marker.GroupMergeMode = SmartMarkerMergeModes.MergeMode.Normal;
                                }
                                else if (option == Resources2.FeatureFlags.GetString(247974))
                                {
                                    marker.GroupMergeMode = SmartMarkerMergeModes.MergeMode.Repeat;
                                }
                                else if (option == Resources2.FeatureFlags.GetString(247990))
                                {
                                    marker.GroupMergeMode = SmartMarkerMergeModes.MergeMode.Merge;
                                }
                                continue;
                            }
                            // Grouping with an explicit level order. The number is parsed outside
                            // any try, so a non-numeric order throws FormatException out of
                            // ParseMarker and the Process call.
                            if (option.IndexOf(Resources2.FeatureFlags.GetString(248004)) != -1)
                            {
                                marker.IsGroup = true;
                                option = option.Substring(Resources2.FeatureFlags.GetString(248030).Length);
                                marker.GroupOrder = int.Parse(option);
                                continue;
                            }
                            // Ascending and descending sort options set SortPriority. As with the
                            // group order, an unparsable number throws out of ParseMarker.
                            if (option.IndexOf(Resources2.FeatureFlags.GetString(248056)) != -1)
                            {
                                marker.SortAscending = true;
                                option = option.Substring(Resources2.FeatureFlags.GetString(248080).Length).Trim();
                                marker.SortPriority = int.Parse(option);
                                continue;
                            }
                            if (option.IndexOf(Resources2.FeatureFlags.GetString(248104)) != -1)
                            {
                                marker.SortAscending = false;
                                option = option.Substring(Resources2.FeatureFlags.GetString(248130).Length).Trim();
                                marker.SortPriority = int.Parse(option);
                                continue;
                            }
                            // Only an image option reaches the code below. Any other unrecognized
                            // option is skipped without error.
                            if (option.IndexOf(Resources2.FeatureFlags.GetString(248156)) != -1)
                            {
                                marker.IsImage = true;
                                option = option.Substring(Resources2.FeatureFlags.GetString(248176).Length).Trim().ToLower();
                            }
                            else
                            {
                                continue;
                            }
                            if (option == Resources2.FeatureFlags.GetString(248196))
                            {
                                marker.FitToCell = true;
                                continue;
                            }
                            // A scale option takes "w&h" or a single value for both sides: "50&80"
                            // gives 50 and 80, and "60" gives 60 and 60. Parse errors are ignored,
                            // leaving IsScaled set.
                            if (option.StartsWith(Resources2.FeatureFlags.GetString(248218)))
                            {
                                try
                                {
                                    marker.IsScaled = true;
                                    option = option.Substring(Resources2.FeatureFlags.GetString(248232).Length);
                                    int separator = option.IndexOf('&');
                                    if (separator != -1)
                                    {
                                        marker.ScaleWidth = int.Parse(option.Substring(0, separator));
                                        marker.ScaleHeight = int.Parse(option.Substring(separator + 1));
                                        continue;
                                    }
                                    marker.ScaleWidth = (marker.ScaleHeight = int.Parse(option));
                                    continue;
                                }
                                catch
                                {
                                    continue;
                                }
                            }
                            // Any other image option is a list of '&'-separated position and size
                            // entries. Each is converted by ParseSize with the workbook's size
                            // context, and entries with an unknown prefix are ignored.
                            marker.IsScaled = false;
                            string[] sizes = option.Split('&');
                            for (int j = 0; j < sizes.Length; j++)
                            {
                                if (sizes[j].StartsWith(Resources2.FeatureFlags.GetString(248246)))
                                {
                                    marker.HasLeft = true;
                                    marker.Left = SmartMarkerDataHelpers.DataHelper.ParseSize(sizes[j].Substring(Resources2.FeatureFlags.GetString(248260).Length).Trim(), workbook.Worksheets.GetSizeContext());
                                    continue;
                                }
                                if (sizes[j].StartsWith(Resources2.FeatureFlags.GetString(248274)))
                                {
                                    marker.HasTop = true;
                                    marker.Top = SmartMarkerDataHelpers.DataHelper.ParseSize(sizes[j].Substring(Resources2.FeatureFlags.GetString(248286).Length).Trim(), workbook.Worksheets.GetSizeContext());
                                    continue;
                                }
                                if (sizes[j].StartsWith(Resources2.FeatureFlags.GetString(248298)))
                                {
                                    marker.HasWidth = true;
                                    marker.Width = SmartMarkerDataHelpers.DataHelper.ParseSize(sizes[j].Substring(Resources2.FeatureFlags.GetString(248314).Length).Trim(), workbook.Worksheets.GetSizeContext());
                                    continue;
                                }
                                if (sizes[j].StartsWith(Resources2.FeatureFlags.GetString(248330)))
                                {
                                    marker.HasHeight = true;
                                    marker.Height = SmartMarkerDataHelpers.DataHelper.ParseSize(sizes[j].Substring(Resources2.FeatureFlags.GetString(248348).Length).Trim(), workbook.Worksheets.GetSizeContext());
                                }
                            }
                        }
                    }
                }
                // The first remaining character picks the kind. A marker that finds no source or
                // column keeps its previous Kind, so CollectMarkers may drop it.
                switch (text[0])
                {
                    case '=':
                        marker.Kind = SmartMarkerKinds.MarkerKind.Formula;
                        // A static formula keeps the whole text, leading '=' included, as
                        // SourceName; BuildFormula later turns it into a formula.
                        marker.SourceName = text;
                        break;
                    case '$':
                        {
                            // A '$' variable uses the name after '$' as both source and field,
                            // reading column 0. The cell is cleared unless preserved, even when no
                            // source of that name exists, and only an existing source makes it a
                            // Field.
                            string name = text.Substring(1);
                            marker.FieldName = name;
                            marker.SourceName = name;
                            marker.FieldIndex = 0;
                            ICellsDataTable cellsDataTable = GetDataSource(marker.SourceName);
                            if (!isPreserved)
                            {
                                cell.PutValue((string)null);
                            }
                            if (cellsDataTable != null)
                            {
                                marker.RecordCount = cellsDataTable.Count;
                                marker.Kind = SmartMarkerKinds.MarkerKind.Field;
                            }
                            break;
                        }
                    case '%':
                    default:
                        {
                            // Data markers clear their cell unless preserved, before the lookup,
                            // so an unmatched marker still leaves an empty cell.
                            if (!isPreserved)
                            {
                                cell.PutValue((string)null);
                            }
                            string[] names = text.Split('.');
                            string tableName = SmartMarkerDataHelpers.DataHelper.TrimName(names[0]);
                            if (tableName == null || tableName == "")
                            {
                                break;
                            }
                            ICellsDataTable cellsDataTable = GetDataSource(tableName);
                            if (cellsDataTable == null)
                            {
                                break;
                            }
                            if (names.Length == 2)
                            {
                                // With the first-item option on an array source, the source is
                                // replaced by a one-record table holding only the first element.
                                // Every later marker of that name then sees just that item.
                                if (marker.UseFirstItem && cellsDataTable is ArrayDataTables.ObjectArrayTable)
                                {
                                    RemoveDataSource(tableName);
                                    cellsDataTable.BeforeFirst();
                                    cellsDataTable.Next();
                                    object value = cellsDataTable[0];
                                    System.Collections.ArrayList items = new System.Collections.ArrayList();
                                    items.Add(value);
                                    cellsDataTable = SmartMarkerDataHelpers.DataHelper.CreateTable(items);
                                    AddDataSource(tableName, cellsDataTable);
                                }
                                string fieldName = SmartMarkerDataHelpers.DataHelper.TrimName(names[1]);
                                int fieldIndex = -1;
                                if (cellsDataTable != null)
                                {
                                    // The field name is resolved to a column index. A name not
                                    // found leaves the marker without a Field kind.
                                    fieldIndex = SmartMarkerDataHelpers.DataHelper.FindColumn(cellsDataTable.Columns, fieldName);
                                }
                                if (cellsDataTable != null && fieldIndex != -1)
                                {
                                    marker.SourceName = tableName;
                                    marker.FieldName = fieldName;
                                    marker.FieldIndex = fieldIndex;
                                    marker.Kind = SmartMarkerKinds.MarkerKind.Field;
                                    marker.RecordCount = cellsDataTable.Count;
                                }
                                break;
                            }
                            // Three or more parts name a field followed by a member path.
                            // "Orders.Customer.Address.City" gives source Orders, field Customer
                            // and path [Address, City], which WriteValue resolves on each value.
                            if (names.Length <= 2 || cellsDataTable == null)
                            {
                                break;
                            }
                            string columnName = SmartMarkerDataHelpers.DataHelper.TrimName(names[1]);
                            int columnIndex = SmartMarkerDataHelpers.DataHelper.FindColumn(cellsDataTable.Columns, columnName);
                            if (columnIndex != -1)
                            {
                                marker.SourceName = tableName;
                                marker.FieldName = columnName;
                                marker.FieldIndex = columnIndex;
                                marker.MemberPath = new string[names.Length - 2];
                                for (int l = 2; l < names.Length; l++)
                                {
                                    marker.MemberPath[l - 2] = SmartMarkerDataHelpers.DataHelper.TrimName(names[l]);
                                }
                                marker.Kind = SmartMarkerKinds.MarkerKind.Field;
                                marker.RecordCount = cellsDataTable.Count;
                            }
                            break;
                        }
                    case '&':
                        // A dynamic formula keeps the text after '&'. A bare '&' leaves an empty
                        // name, and the marker gets no kind.
                        marker.SourceName = text.Substring(1, text.Length - 1);
                        if (marker.SourceName != null && marker.SourceName != "")
                        {
                            marker.Kind = SmartMarkerKinds.MarkerKind.DynamicFormula;
                        }
                        break;
                }
            }
        }
        //
        // 摘要:
        //     Calculates the extra rows needed below a template row for the groups and subtotals
        //     of a data source.
        //
        // 参数:
        //   rowIndex:
        //     The template row index.
        //
        //   markers:
        //     The markers of the data source.
        //
        //   tableName:
        //     The data source name.
        //
        // 返回结果:
        //     The number of extra rows.
        private int CountExtraRows(Cells cells, int rowIndex, System.Collections.ArrayList markers, string tableName)
        {
            // Returns the extra rows a grouped source needs below the template row, beyond the
            // template row itself. It also strips formula markers from the list and reads the
            // subtotal and footer definitions from the row below.
            SmartMarkerScanning.SmartMarker marker = null;
            bool hasSubtotalRow = false;
            bool insertRows = false;

            int i;
            // The scan runs from the end, so RemoveAt(i) does not shift the markers still to be
            // visited.
            for (i = markers.Count - 1; i >= 0; i--)
            {
                marker = (SmartMarkerScanning.SmartMarker)markers[i];
                if (marker.InsertRows)
                {
                    insertRows = true;
                }
                // A marker without a subtotal function looks at the cell directly below. A text
                // with a resource-defined prefix is a subtotal definition, with two leading
                // characters dropped: it is parsed, its style is kept, the cell is cleared and
                // restyled, and its row is kept as SubtotalRow.
                if (marker.SubtotalFunction <= 0)
                {
                    Cell cell = cells.CheckCell(rowIndex + 1, marker.Cell.Column);
                    if (cell != null && cell.Type == CellValueType.IsString)
                    {
                        string text = cell.StringValue;
                        if (text.ToLower().StartsWith(Resources2.FeatureFlags.GetString(248366)))
                        {
                            text = text.Substring(2);
                            ParseSubtotal(text, marker);
                            marker.HasSubtotal = true;
                            marker.SubtotalStyleIndex = cell.GetStyleIndex();
                            hasSubtotalRow = true;
                            cell.ClearValue();
                            cell.SetStyleIndex(15);
                            marker.SubtotalRow = cells.CheckRow(rowIndex + 1);
                        }
                        else if (text.ToLower().StartsWith(Resources2.FeatureFlags.GetString(248390)))
                        {
                            marker.FooterText = text;
                            marker.SubtotalStyleIndex = cell.GetStyleIndex();
                            marker.FooterIsFormula = true;
                            marker.FooterText = text.Substring(3);
                            cell.ClearValue();
                            cell.SetStyleIndex(15);
                        }
                    }
                    else if (cell != null)
                    {
                        marker.SubtotalStyleIndex = cell.GetStyleIndex();
                    }
                }
                if (marker.Kind != SmartMarkerKinds.MarkerKind.DynamicFormula)
                {
                    // Static formula markers are removed here, and dynamic formula markers are
                    // removed at the end of the pass. Neither is counted for rows.
                    if (marker.Kind == SmartMarkerKinds.MarkerKind.Formula)
                    {
                        markers.RemoveAt(i);
                        continue;
                    }
                    // A subtotal marker without explicit group fields inherits the field of the
                    // nearest group marker before it in the list. With [Region, City, Sales],
                    // Sales subtotals on City.
                    if (marker.SubtotalFunction > 0 && marker.SubtotalGroupFields == null)
                    {
                        int j;
                        for (j = i - 1; j >= 0; j--)
                        {
                            SmartMarkerScanning.SmartMarker groupMarker = (SmartMarkerScanning.SmartMarker)markers[j];
                            if (groupMarker.IsGroup)
                            {
                                break;
                            }
                        }
                        if (j >= 0)
                        {
                            SmartMarkerScanning.SmartMarker groupMarker = (SmartMarkerScanning.SmartMarker)markers[j];
                            marker.SubtotalGroupFields = new string[1]
                            {
                                groupMarker.FieldName
                            };
                        }
                    }
                    continue;
                }
                markers.RemoveAt(i);
            }
            // Extra rows are counted only when some marker inserts rows. Otherwise the method
            // returns 0 and nothing is inserted for groups.
            if (insertRows)
            {
                Hashtable groupValues = null;
                int groupCount = 0;
                // Group orders and the level array are set up exactly as in ProcessGroups, so the
                // simulation below finds the same group breaks.
                for (int k = 0; k < markers.Count; k++)
                {
                    marker = (SmartMarkerScanning.SmartMarker)markers[k];
                    if (marker.IsGroup)
                    {
                        marker.GroupStartRow = -1;
                        if (marker.GroupOrder == -1)
                        {
                            marker.GroupOrder = groupCount;
                        }
                        groupCount++;
                    }
                }
                SmartMarkerScanning.SmartMarker[] groupMarkers = new SmartMarkerScanning.SmartMarker[groupCount];
                for (int k = 0; k < markers.Count; k++)
                {
                    marker = (SmartMarkerScanning.SmartMarker)markers[k];
                    if (marker.IsGroup)
                    {
                        groupMarkers[marker.GroupOrder] = marker;
                    }
                }
                // This holds the set of field names that carry subtotals. Only the keys are
                // consulted.
                Hashtable subtotalFields = new Hashtable();
                for (int k = 0; k < markers.Count; k++)
                {
                    marker = (SmartMarkerScanning.SmartMarker)markers[k];
                    if (marker.IsGroup || marker.SubtotalGroupFields == null)
                    {
                        continue;
                    }
                    for (int l = 0; l < marker.SubtotalGroupFields.Length; l++)
                    {
                        if (!subtotalFields.ContainsKey(marker.SubtotalGroupFields[l]))
                        {
                            subtotalFields.Add(marker.SubtotalGroupFields[l], false);
                        }
                    }
                }
                int subtotalRows = 0;
                int skippedRows = 0;
                ICellsDataTable cellsDataTable = GetDataSource(tableName);
                // The count starts at one row per record; subtotal and skip rows are added on each
                // group break.
                int result = cellsDataTable.Count;
                System.Collections.ArrayList finishedMarkers = new System.Collections.ArrayList();
                cellsDataTable.BeforeFirst();
                while (cellsDataTable.Next())
                {
                    if (groupValues == null)
                    {
                        // During this count a start row of 1 or rowIndex only marks a group as
                        // started. Only the test against -1 matters here.
                        groupValues = UpdateGroupValues(groupValues, cellsDataTable, markers, 1);
                        continue;
                    }
                    skippedRows = 0;
                    subtotalRows = 0;
                    bool unchanged = true;
                    // The comparison mirrors ProcessGroups without writing. The first changed
                    // level ends itself and its started deeper levels, each adding one subtotal
                    // row plus its SkipCount when its field has subtotals.
                    for (int m = 0; m < groupMarkers.Length; m++)
                    {
                        marker = groupMarkers[m];
                        if (marker.Kind != SmartMarkerKinds.MarkerKind.Field || !marker.IsGroup)
                        {
                            continue;
                        }
                        object previousValue = groupValues[marker.FieldIndex];
                        object currentValue = cellsDataTable[marker.FieldIndex];
                        bool previousEmpty = SmartMarkerDataHelpers.DataHelper.IsEmpty(previousValue);
                        bool currentEmpty = SmartMarkerDataHelpers.DataHelper.IsEmpty(currentValue);
                        if (previousEmpty)
                        {
                            if (currentEmpty)
                            {
                                continue;
                            }
                            if (marker.GroupStartRow == -1)
                            {
                                marker.GroupStartRow = rowIndex;
                                groupValues[marker.FieldIndex] = currentValue;
                                continue;
                            }
                        }
                        else if (!currentEmpty && previousValue.Equals(currentValue))
                        {
                            continue;
                        }
                        unchanged = false;
                        for (int n = m; n < groupMarkers.Length; n++)
                        {
                            marker = groupMarkers[n];

                            if (marker.Kind == SmartMarkerKinds.MarkerKind.Field)
                            {
                                if (marker.GroupStartRow != -1)
                                {
                                    finishedMarkers.Add(marker);
                                    if (subtotalFields.ContainsKey(marker.FieldName))
                                    {
                                        subtotalRows++;
                                        skippedRows += marker.SkipCount;
                                    }
                                }
                            }
                        }
                        break;
                    }
                    result += subtotalRows + skippedRows;
                    // After a break, the ended groups are reset and the values reloaded, so they
                    // can restart on this record.
                    if (!unchanged)
                    {
                        for (int l = 0; l < finishedMarkers.Count; l++)
                        {
                            ((SmartMarkerScanning.SmartMarker)finishedMarkers[l]).GroupStartRow = -1;
                        }
                        finishedMarkers.Clear();
                        groupValues = UpdateGroupValues(groupValues, cellsDataTable, markers, 1);
                    }
                }
                // Groups still open at the end add their closing subtotal row and SkipCount.
                for (int m = 0; m < markers.Count; m++)
                {
                    marker = (SmartMarkerScanning.SmartMarker)markers[m];
                    if (marker.IsGroup && marker.GroupStartRow != -1 && subtotalFields.Contains(marker.FieldName))
                    {
                        result++;
                        result += marker.SkipCount;
                    }
                }
                // The template's own subtotal row already exists, so it is not counted; the
                // template row holds the first record, hence the final -1. Ten records in three
                // Region groups with subtotals give 10 + 2 + 1 = 13, minus 1, returning 11.
                if (hasSubtotalRow)
                {
                    result--;
                }
                return result - 1;
            }
            return 0;
        }
        //
        // 摘要:
        //     Inserts the rows and shifts the cells a template row needs before it is filled.
        //
        // 参数:
        //   rowIndex:
        //     The template row index.
        //
        //   markers:
        //     The markers of the template row.
        private void PrepareRow(Cells cells, int rowIndex, System.Collections.ArrayList markers)
        {
            // The body runs only when feature flag 8204 is enabled.
            if (Resources2.FeatureFlags.IsEnabled(8204))
            {
                bool insertRows = false;
                bool hasDynamicFormula = false;

                SmartMarkerScanning.SmartMarker marker = null;
                int maxRows = 0;
                int i;
                // Each group marker's whole source, plus pending dynamic formulas, is taken out of
                // the list and measured with CountExtraRows, keeping the largest count. i = -1
                // restarts the scan because the list changed; it ends when no group marker
                // remains.
                for (i = 0; i < markers.Count; i++)
                {
                    marker = (SmartMarkerScanning.SmartMarker)markers[i];
                    if (!marker.IsGroup)
                    {
                        continue;
                    }

                    string tableName = marker.SourceName;
                    System.Collections.ArrayList tableMarkers = TakeMarkersOfSource(markers, tableName, true, out var _);
                    int extraRows = CountExtraRows(cells, rowIndex, tableMarkers, tableName);
                    if (extraRows > maxRows)
                    {
                        maxRows = extraRows;
                    }
                    if (extraRows > 0)
                    {
                        insertRows = true;
                    }
                    i = -1;
                }
                // The remaining markers decide whether rows are needed: a Field marker that
                // inserts rows sets insertRows, and a dynamic formula sets a flag used at the end.
                for (int k = 0; k < markers.Count; k++)
                {
                    marker = (SmartMarkerScanning.SmartMarker)markers[k];
                    switch (marker.Kind)
                    {
                        case SmartMarkerKinds.MarkerKind.Field:
                            if (!marker.InsertRows)
                            {
                                continue;
                            }

                            insertRows = true;
                            break;
                        case SmartMarkerKinds.MarkerKind.DynamicFormula:
                            hasDynamicFormula = true;
                            break;
                        default:
                            continue;
                    }
                }
                int maxInsert = 0;
                int maxShift = 0;
                int count = 0;
                // maxRows becomes the largest GetRowCount of any remaining marker. maxInsert is
                // the largest among row-inserting markers, and maxShift the largest shift count
                // among shifting markers.
                for (int j = 0; j < markers.Count; j++)
                {
                    marker = (SmartMarkerScanning.SmartMarker)markers[j];
                    count = marker.GetRowCount();
                    if (count > maxRows)
                    {
                        maxRows = count;
                    }
                    if (marker.InsertRows)
                    {
                        if (count > maxInsert)
                        {
                            maxInsert = marker.GetRowCount();
                        }
                    }
                    else if (marker.ShiftCells)
                    {
                        count = marker.GetShiftCount();
                        if (count > maxShift)
                        {
                            maxShift = marker.GetShiftCount();
                        }
                    }
                }
                // One block of max(maxRows, maxInsert) rows is inserted below the template row.
                // The inserted rows already give shifting markers that much room, so maxShift is
                // reduced by it.
                if (insertRows)
                {
                    if (maxRows > maxInsert)
                    {
                        maxInsert = maxRows;
                    }
                    InsertRowsForMarker(cells, rowIndex, maxInsert);
                    maxShift -= maxInsert;
                }
                // A shifting marker that still needs more room pushes down only its own column,
                // below its cell, by the difference. With 5 rows inserted and a shift count of 8,
                // that column moves down 3.
                if (maxShift > 0)
                {
                    for (int k = 0; k < markers.Count; k++)
                    {
                        marker = (SmartMarkerScanning.SmartMarker)markers[k];
                        if (marker.ShiftCells)
                        {
                            int shiftCount = marker.GetShiftCount();
                            if (shiftCount > maxInsert)
                            {
                                Cell cell = marker.Cell;

                                CellArea insertCellArea = default(CellArea);
                                insertCellArea.StartRow = cell.Row + 1;
                                insertCellArea.StartColumn = cell.Column;
                                insertCellArea.EndRow = cell.Row + 1;
                                insertCellArea.EndColumn = cell.Column;
                                cells.InsertRange(insertCellArea, shiftCount - maxInsert, ShiftType.Down);
                            }
                        }
                    }
                }
                if (!hasDynamicFormula)
                {
                    return;
                }
                for (int l = 0; l < markers.Count; l++)
                {
                    marker = (SmartMarkerScanning.SmartMarker)markers[l];
                    if (marker.Kind == SmartMarkerKinds.MarkerKind.DynamicFormula)
                    {
                        // A dynamic formula repeats over the template row plus every extra row:
                        // with maxRows 9 it repeats 10 times.
                        marker.RepeatCount = maxRows + 1;
                    }

                }
            }
        }
        //
        // 摘要:
        //     Indicates whether references are updated when rows are inserted.
        public bool UpdateReference
        {
            // InsertRowsForMarker passes this flag to Cells.InsertRows for every row block
            // inserted.
            get { return updateReference; }
            set { updateReference = value; }
        }
        //
        // 摘要:
        //     Indicates whether the formulas are calculated after the Aspose.Cells.WorkbookDesigner.Process
        //     method.
        public bool CalculateFormula
        {
            // Read only by Process(bool). The single-sheet Process overload never recalculates.
            get { return calculateFormula; }
            set { calculateFormula = value; }
        }
        //
        // 摘要:
        //     Process the  Aspose.Cells.WorkbookDesigner.Workbook object.
        public void Process()
        {
            // Runs with isPreserved false, so marker cells are cleared as they are parsed.
            Process(false);
        }
        //
        // 摘要:
        //     Processes all the smart markers.
        public void Process(bool isPreserved)
        {
            // The body runs only when feature flag 8208 is enabled.
            if (Resources2.FeatureFlags.IsEnabled(8208))
            {
                // A DataSet loaded from the stored connection is registered table by table. A
                // table whose name is already registered makes AddDataSource throw.
                System.Data.DataSet dataSet = DataSourceLoading.DataSourceLoader.Load(this, connection);
                if (dataSet != null && dataSet.Tables.Count > 0)
                {
                    SetDataSource(dataSet);
                }
                System.Collections.ArrayList sheetMarkers = new System.Collections.ArrayList();
                // Markers of every sheet are collected, with rows and columns already inserted,
                // before any sheet is filled.
                for (int i = 0; i < workbook.Worksheets.Count; i++)
                {
                    SheetSmartMarkers.SheetMarkers markers = CollectMarkers(i, isPreserved);
                    if (markers != null && markers.Count > 0)
                    {
                        sheetMarkers.Add(markers);
                    }
                }
                for (int j = 0; j < sheetMarkers.Count; j++)
                {
                    SheetSmartMarkers.SheetMarkers markers = (SheetSmartMarkers.SheetMarkers)sheetMarkers[j];
                    if (markers != null && markers.Count != 0)
                    {
                        ProcessTemplate(markers);
                    }
                }
                // The tables loaded from the connection are unregistered again. A later Process
                // call can then register them without a duplicate-key error.
                if (dataSet != null && dataSet.Tables.Count > 0)
                {
                    for (int k = 0; k < dataSet.Tables.Count; k++)
                    {
                        RemoveDataSource(dataSet.Tables[k].TableName);
                    }
                }
                bool calculated = false;
                // One full calculation runs, without building a calc chain, when CalculateFormula
                // is set.
                if (calculateFormula)
                {
                    calculated = true;
                    workbook.Settings.CreateCalcChain = false;
                    workbook.CalculateFormula();
                }
                for (int l = 0; l < workbook.Worksheets.Count; l++)
                {
                    Aspose.Cells.Pivot.PivotTableCollection pivotTables = workbook.Worksheets[l].PivotTables;
                    if (pivotTables.Count == 0)
                    {
                        continue;
                    }
                    for (int m = 0; m < pivotTables.Count; m++)
                    {
                        // Each pivot table is set to refresh when the file is opened. The workbook
                        // is calculated at most once before the first refresh, so pivot sources
                        // hold calculated values. Each pivot is then flagged and refreshed now.
                        if (!pivotTables[m].RefreshDataOnOpeningFile)
                        {
                            pivotTables[m].RefreshDataOnOpeningFile = true;
                        }
                        if (!calculated)
                        {
                            calculated = true;
                            workbook.Settings.CreateCalcChain = false;
                            workbook.CalculateFormula();
                        }
                        pivotTables[m].RefreshDataFlag = true;
                        pivotTables[m].RefreshData();
                    }
                }
            }
        }
        //
        // 摘要:
        //     Processes the smart markers of one sheet.
        public void Process(int sheetIndex, bool isPreserved)
        {
            // Processes one sheet without loading from a connection, recalculating or refreshing
            // pivots. A sheet without markers yields null, and nothing is done.
            SheetSmartMarkers.SheetMarkers markers = CollectMarkers(sheetIndex, isPreserved);
            if (markers != null)
            {
                ProcessTemplate(markers);
            }
        }
        //
        // 摘要:
        //     Checks whether the cell lies in one of the given areas.
        private bool IsInAreas(Cell cell, System.Collections.ArrayList areas)
        {
            // Returns true on the first area containing the cell; the bounds are inclusive on
            // every side.
            for (int i = 0; i < areas.Count; i++)
            {
                CellArea cellArea = (CellArea)areas[i];
                if (cell.Row >= cellArea.StartRow && cell.Row <= cellArea.EndRow && cell.Column >= cellArea.StartColumn && cell.Column <= cellArea.EndColumn)
                {
                    return true;
                }
            }
            return false;
        }
        //
        // 摘要:
        //     Collects and parses the smart markers of the specified sheet and prepares its rows
        //     and columns.
        //
        // 参数:
        //   sheetIndex:
        //     The worksheet index, 0 based.
        private SheetSmartMarkers.SheetMarkers CollectMarkers(int sheetIndex, bool isPreserved)
        {
            Worksheet worksheet = workbook.Worksheets[sheetIndex];
            SheetSmartMarkers.SheetMarkers markers = new SheetSmartMarkers.SheetMarkers(worksheet);
            SmartMarkerScanning.SmartMarker marker = null;
            System.Collections.ArrayList rowMarkers = new System.Collections.ArrayList();
            Cells cells = worksheet.Cells;
            // Cells inside these areas are never read as markers.
            System.Collections.ArrayList excludedAreas = cells.GetExcludedAreas();
            // Rows are scanned from last to first, so rows inserted below a template row do not
            // move rows that are still to be scanned. Cells within a row are scanned right to left
            // and inserted at index 0, leaving the list in top-to-bottom, left-to-right order.
            for (int rowIndex = cells.Rows.Count - 1; rowIndex >= 0; rowIndex--)
            {
                Row rowByIndex = cells.Rows.GetRowByIndex(rowIndex);
                bool hasSubtotalMarker = false;
                int j;
                // A first pass over the row checks whether any text cell outside the excluded
                // areas starts, case-insensitively, with a resource-defined prefix.
                for (j = rowByIndex.GetCellCount() - 1; j >= 0; j--)
                {
                    Cell cellByIndex = rowByIndex.GetCellByIndex(j);
                    if (cellByIndex.GetValueKind() == CellKinds.CellErrorCode.Text && (excludedAreas == null || !IsInAreas(cellByIndex, excludedAreas)) && cellByIndex.StringValue.ToLower().StartsWith(Resources2.FeatureFlags.GetString(248402)))
                    {
                        break;
                    }
                }
                if (j >= 0)
                {
                    hasSubtotalMarker = true;
                }
                int column = rowByIndex.GetCellCount() - 1;
                while (column >= 0)
                {
                    Cell cell = rowByIndex.GetCellByIndex(column);
                    if (cell.GetValueKind() == CellKinds.CellErrorCode.Text && (excludedAreas == null || !IsInAreas(cell, excludedAreas)))
                    {
                        string stringValue = cell.StringValue;
                        // A cell becomes a marker candidate when it starts with the marker prefix
                        // and not with a second prefix, compared in lower case. When the first
                        // pass found a match, it also must not start with a third prefix. All
                        // three prefixes are resource strings.
                        if (stringValue.StartsWith(Resources2.FeatureFlags.GetString(248426)) && !stringValue.ToLower().StartsWith(Resources2.FeatureFlags.GetString(248434)) && (!hasSubtotalMarker || !stringValue.StartsWith(Resources2.FeatureFlags.GetString(248458))))
                        {
                            marker = new SmartMarkerScanning.SmartMarker();
                            ParseMarker(cell, marker, rowMarkers, isPreserved);
                            // Only markers that parsing gave a kind other than None are kept.
                            // Vertical ones are also gathered for this row's PrepareRow.
                            if (marker.Kind != SmartMarkerKinds.MarkerKind.None)
                            {
                                markers.Insert(0, marker);
                                if (marker.IsVertical)
                                {
                                    rowMarkers.Insert(0, marker);
                                }
                            }
                        }
                    }
                    column--;
                }
                // PrepareRow receives the sheet row index from Row.Index, not the collection
                // position, and inserts rows before any upper row is read.
                if (rowMarkers.Count > 0)
                {
                    PrepareRow(cells, rowByIndex.Index, rowMarkers);
                    rowMarkers.Clear();
                }
            }
            if (markers.Count == 0)
            {
                return null;
            }
            // Replays merges for inserted rows. A merged area lying exactly on a recorded row is
            // copied onto each inserted row below it. For Row 4 with RowCount 3 and a merge over
            // columns 2..4, rows 5, 6 and 7 get the same merge.
            if (pendingMerges != null && cells.GetMergedAreas().Count > 0)
            {
                // The merged areas are copied first, because each Merge call adds an area to the
                // collection being read.
                System.Collections.ArrayList mergedAreas = new System.Collections.ArrayList(cells.GetMergedAreas().Count);
                for (int k = 0; k < cells.GetMergedAreas().Count; k++)
                {
                    mergedAreas.Add(cells.GetMergedAreas().GetArea(k));
                }
                for (int l = 0; l < pendingMerges.Count; l++)
                {
                    SmartMarkerMergeRegions.MergeRegion region = (SmartMarkerMergeRegions.MergeRegion)pendingMerges[l];
                    for (int m = 0; m < mergedAreas.Count; m++)
                    {
                        CellArea cellArea = (CellArea)mergedAreas[m];
                        if (cellArea.StartRow != region.Row || cellArea.EndRow != region.Row)
                        {
                            continue;
                        }
                        int rowCount = region.RowCount;
                        int startColumn = cellArea.StartColumn;
                        int columnCount = cellArea.EndColumn - startColumn + 1;
                        for (int n = 1; n <= rowCount; n++)
                        {
                            cells.Merge(region.Row + n, startColumn, 1, columnCount);
                        }
                    }
                }
                // The records are cleared so the next sheet scanned does not replay this sheet's
                // insertions.
                pendingMerges.Clear();
            }
            // Columns are prepared after all rows, on the final row layout.
            PrepareColumns(cells, markers);
            return markers;
        }
        //
        // 摘要:
        //     Get the horizontal markers of a column.
        //
        // 参数:
        //   markers:
        //     The sheet markers.
        //
        //   column:
        //     Column index.
        //
        //   remove:
        //     Indicate whether the markers are removed from the sheet markers.
        //
        // 返回结果:
        //     The markers of the column.
        private System.Collections.ArrayList GetColumnMarkers(SheetSmartMarkers.SheetMarkers markers, int column, bool remove)
        {
            // Collects the horizontal markers whose cell is in the given column. With remove, they
            // are also taken out of the sheet markers, and i-- keeps the index in step.
            System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
            for (int i = 0; i < markers.Count; i++)
            {
                if (markers.GetMarker(i).Cell.Column == column && !markers.GetMarker(i).IsVertical)
                {
                    arrayList.Add(markers.GetMarker(i));
                    if (remove)
                    {
                        markers.RemoveAt(i--);
                    }
                }
            }
            return arrayList;
        }
        //
        // 摘要:
        //     Inserts the columns and shifts the cells the horizontal markers need.
        private void PrepareColumns(Cells cells, SheetSmartMarkers.SheetMarkers markers)
        {
            // The body runs only when feature flag 8216 is enabled.
            if (Resources2.FeatureFlags.IsEnabled(8216))
            {
                int maxRow = 0; int maxColumn = 0;
                int maxCount = 0;
                System.Collections.ArrayList arrayList = null;
                int lastCol = cells.GetMaxColumnIndex(0);
                // Columns are scanned from the index returned by GetMaxColumnIndex(0) down to 0,
                // so columns inserted to the right do not move columns still to be visited.
                for (int k = lastCol; k >= 0; k--)
                {
                    arrayList = GetColumnMarkers(markers, k, false);
                    if (arrayList.Count != 0)
                    {
                        maxRow = 0; maxColumn = 0; maxCount = 0;
                        SmartMarkerScanning.SmartMarker marker = null;
                        for (int i = 0; i < arrayList.Count; i++)
                        {
                            marker = (SmartMarkerScanning.SmartMarker)arrayList[i];
                            // For horizontal markers, insertion means columns. maxRow holds the
                            // widest GetRowCount among inserting markers, maxColumn the largest
                            // shift count, and maxCount the largest column count.
                            if (marker.GetColumnCount() > maxCount)
                            {
                                maxCount = marker.GetColumnCount();
                            }
                            int count = 0;
                            if (marker.InsertRows)
                            {
                                count = marker.GetRowCount();
                                if (count > maxRow)
                                {
                                    maxRow = marker.GetRowCount();
                                }
                            }
                            else if (marker.ShiftCells)
                            {
                                count = marker.GetShiftCount();
                                if (count > maxColumn)
                                {
                                    maxColumn = marker.GetShiftCount();
                                }
                            }
                        }
                        if (maxRow != 0)
                        {
                            // maxRow columns are inserted after the cell of the last marker of the
                            // list, which is the value left in marker by the loop above.
                            InsertColumnsForMarker(cells, marker, marker.Cell, maxRow);
                        }
                        // Shifting markers that need more room than was inserted push their own
                        // row right, starting at the next column. The shift is by the column's
                        // overall maxColumn - maxRow.
                        if (maxColumn > maxRow)
                        {
                            for (int j = 0; j < arrayList.Count; j++)
                            {
                                marker = (SmartMarkerScanning.SmartMarker)arrayList[j];
                                if (!marker.ShiftCells)
                                {
                                    continue;
                                }
                                int shiftCount = marker.GetShiftCount();
                                if (shiftCount > maxRow)
                                {
                                    Cell cell = marker.Cell;

                                    CellArea insertCellArea = default(CellArea);
                                    insertCellArea.StartRow = cell.Row;
                                    insertCellArea.StartColumn = cell.Column + 1;
                                    insertCellArea.EndRow = cell.Row;
                                    insertCellArea.EndColumn = cell.Column + 1;
                                    cells.InsertRange(insertCellArea, maxColumn - maxRow, ShiftType.Right);
                                }
                            }
                        }
                        for (int l = 0; l < arrayList.Count; l++)
                        {
                            marker = (SmartMarkerScanning.SmartMarker)arrayList[l];
                            if (marker.Kind == SmartMarkerKinds.MarkerKind.DynamicFormula && !marker.IsVertical)
                            {
                                // Horizontal dynamic formulas repeat as many times as the widest
                                // column count of this column's markers.
                                marker.RepeatCount = maxCount;
                            }
                        }
                    }
                }
            }
        }
        //
        // 摘要:
        //     Writes one data value of a marker: an image, HTML text or a plain value.
        //
        // 参数:
        //   marker:
        //     The marker.
        //
        //   row:
        //     The row index.
        //
        //   column:
        //     The column index.
        //
        //   value:
        //     The data value.
        private void WriteValue(SmartMarkerScanning.SmartMarker marker, Cells cells, int row, int column, object value)
        {
            // The body runs only when feature flag 8220 is enabled.
            if (Resources2.FeatureFlags.IsEnabled(8220))
            {
                // Image markers accept only byte arrays. Any other value, null included, leaves
                // the cell and the sheet unchanged.
                if (marker.IsImage)
                {
                    if (value == null || !(value is byte[]))
                    {
                        return;
                    }

                    AddPicture(cells, marker, row, column, (byte[])value);
                }
                else if (marker.IsHtml)
                {
                    // HTML markers set the cell's HtmlString from the value's text. A null value
                    // gives a null HtmlString.
                    Cell cell = cells.GetOrCreateCell(row, column, false);
                    cell.HtmlString = value == null ? null : value.ToString();
                }
                else
                {
                    Cell cell = cells.GetOrCreateCell(row, column, false);
                    // With a member path, the property chain is resolved on each non-null value,
                    // and the resolved value is written.
                    if (value != null && marker.MemberPath != null)
                    {
                        value = PropertyPaths.PropertyPath.GetValue(marker.MemberPath, value);
                    }
                    // Strings on markers with value conversion go through PutValue(string, true).
                    // Every other value, null included, is written as is.
                    if (marker.ConvertValue && value != null && value is string)
                    {
                        cell.PutValue((string)value, true);
                    }
                    else
                    {
                        cell.PutValue(value);
                    }
                    // Copy-style markers give the written cell the style index taken from the
                    // marker cell during parsing.
                    if (marker.CopyStyle)
                    {
                        cell.TemplateStyleIndex = marker.StyleIndex;
                    }
                }
            }
        }
        //
        // 摘要:
        //     Writes the formula of a dynamic formula marker at its current position.
        private void WriteFormula(SmartMarkerScanning.SmartMarker marker, Cells cells, int row, int column)
        {
            string sourceName = marker.SourceName;
            // The cell position comes from the marker's CurrentRow and CurrentColumn. The formula
            // is rebuilt for that position from the marker's source text.
            Cell cell = cells.GetOrCreateCell(marker.CurrentRow, marker.CurrentColumn, false);
            cell.Formula = SmartMarkerDataHelpers.DataHelper.BuildFormula(sourceName, marker.CurrentRow, marker.CurrentColumn);
            if (marker.CopyStyle)
            {
                cell.TemplateStyleIndex = marker.StyleIndex;
            }
        }
        //
        // 摘要:
        //     Process the horizontal markers.
        private void ProcessHorizontal(Cells cells, SheetSmartMarkers.SheetMarkers markers)
        {
            // The body runs only when feature flag 8224 is enabled.
            if (Resources2.FeatureFlags.IsEnabled(8224))
            {
                System.Collections.ArrayList arrayList = null;
                object option = null;
                int lastCol = cells.GetMaxColumnIndex(0);
                // Columns are walked right to left. Each column's horizontal markers are removed
                // from the sheet markers, so the vertical pass in ProcessTemplate does not see
                // them.
                for (int i = lastCol; i >= 0; i--)
                {
                    arrayList = GetColumnMarkers(markers, i, remove: true);
                    if (arrayList.Count == 0)
                    {
                        continue;
                    }
                    // Static formula markers are written once in place and dropped; i2--
                    // compensates for RemoveAt.
                    for (int i2 = 0; i2 < arrayList.Count; i2++)
                    {
                        SmartMarkerScanning.SmartMarker marker = (SmartMarkerScanning.SmartMarker)arrayList[i2];
                        marker.Reset();
                        if (marker.Kind == SmartMarkerKinds.MarkerKind.Formula)
                        {
                            string value = SmartMarkerDataHelpers.DataHelper.BuildFormula(marker.SourceName, marker.Cell.Row, marker.Cell.Column);
                            marker.Cell.Formula = value;
                            arrayList.RemoveAt(i2--);
                        }
                    }
                    // Each pass fills one source: its first Field marker, all markers of the same
                    // source, and the pending dynamic formulas taken with it. The loop ends when
                    // no Field marker remains.
                    while (arrayList.Count > 0)
                    {
                        SmartMarkerScanning.SmartMarker fieldMarker = null;
                        for (int j = 0; j < arrayList.Count; j++)
                        {
                            SmartMarkerScanning.SmartMarker candidate = (SmartMarkerScanning.SmartMarker)arrayList[j];
                            if (candidate.Kind == SmartMarkerKinds.MarkerKind.Field)
                            {
                                fieldMarker = candidate;
                                break;
                            }
                        }
                        if (fieldMarker == null)
                        {
                            break;
                        }
                        System.Collections.ArrayList arrayList2 = TakeMarkersOfSource(arrayList, fieldMarker.SourceName, remove: true, out bool _);
                        ICellsDataTable cellsDataTable = GetDataSource(fieldMarker.SourceName);
                        // Every record writes each marker at its CurrentColumn and moves it right
                        // by SkipCount + 1: with SkipCount 0 from column 3, values land in columns
                        // 3, 4 and 5. A source with no records writes nothing, not even its
                        // dynamic formulas.
                        cellsDataTable.BeforeFirst();
                        while (cellsDataTable.Next())
                        {
                            for (int i3 = 0; i3 < arrayList2.Count; i3++)
                            {
                                fieldMarker = (SmartMarkerScanning.SmartMarker)arrayList2[i3];
                                switch (fieldMarker.Kind)
                                {
                                    case SmartMarkerKinds.MarkerKind.Field:
                                        option = cellsDataTable[fieldMarker.FieldIndex];
                                        WriteValue(fieldMarker, cells, fieldMarker.CurrentRow, fieldMarker.CurrentColumn, option);
                                        fieldMarker.CurrentColumn += fieldMarker.SkipCount + 1;
                                        continue;
                                    case SmartMarkerKinds.MarkerKind.DynamicFormula:
                                        break;
                                    default:
                                        continue;
                                }
                                WriteFormula(fieldMarker, cells, fieldMarker.CurrentRow, fieldMarker.CurrentColumn);
                                fieldMarker.CurrentColumn += 1 + fieldMarker.SkipCount;
                            }
                        }
                    }
                }
            }
        }
        //
        // 摘要:
        //     Inserts columns after the marker cell, or after the merged area holding it.
        //
        // 参数:
        //   marker:
        //     The marker.
        //
        //   cell:
        //     The marker cell.
        //
        //   count:
        //     The number of columns.
        private void InsertColumnsForMarker(Cells cells, SmartMarkerScanning.SmartMarker marker, Cell cell, int count)
        {
            // The body runs only when feature flag 8228 is enabled.
            if (Resources2.FeatureFlags.IsEnabled(8228))
            {
                // Columns go right after the marker cell, or right after a merged area that
                // contains it. A merge over columns 1..3 holding the marker puts the insertion at
                // column 4.
                int columnIndex = cell.Column + 1;
                for (int i = 0; i < cells.GetMergedAreas().Count; i++)
                {
                    CellArea cellArea = cells.GetMergedAreas().GetArea(i);
                    if (cellArea.StartRow <= cell.Row && cellArea.EndRow >= cell.Row && cellArea.StartColumn <= cell.Column && cellArea.EndColumn >= cell.Column)
                    {
                        columnIndex = cellArea.EndColumn + 1;
                        break;
                    }
                }
                // Copy-style markers shift cells and column settings directly, raising the stored
                // max column only when the insertion point lies within the used range. Other
                // markers use Cells.InsertColumns.
                if (marker.CopyStyle)
                {
                    cells.Rows.ShiftCellsRight(columnIndex, count);

                    if (columnIndex <= cells.MaxColumn)
                    {
                        cells.SetMaxColumn((short)(cells.MaxColumn + count));
                    }
                    cells.Columns.ShiftColumns(columnIndex, count);
                }
                else
                {
                    cells.InsertColumns(columnIndex, count);
                }
                // References are shifted for columns after columnIndex - 1; rowIndex -1 and
                // isVertical false mark a column insertion.
                AdjustReferences(cells, -1, columnIndex - 1, false, count);
            }
        }
        //
        // 摘要:
        //     Shifts the references of cell formulas, chart series and names after rows or
        //     columns were inserted.
        //
        // 参数:
        //   rowIndex:
        //     Row index.
        //
        //   columnIndex:
        //     Column index.
        //
        //   isVertical:
        //     Indicate whether rows were inserted.
        //
        //   count:
        //     The number of inserted rows or columns.
        private void AdjustReferences(Cells cells, int rowIndex, int columnIndex, bool isVertical, int count)
        {
            // When feature flag 8232 is enabled, no references are shifted.
            if (Resources2.FeatureFlags.IsEnabled(8232))
            {
                return;
            }
            // Every formula cell on the processed sheet has its references moved past the
            // insertion point.
            for (int i = 0; i < cells.Rows.Count; i++)
            {
                Row row = cells.Rows.GetRowByIndex(i);
                for (int j = 0; j < row.GetCellCount(); j++)
                {
                    Cell cellByIndex = row.GetCellByIndex(j);
                    if (cellByIndex.GetFormulaData() != null)
                    {
                        FormulaReferenceShifting.FormulaEvaluator.ShiftReferences(cells.GetWorksheet(), true, rowIndex, columnIndex, isVertical, count, -1, -1, cellByIndex.GetFormulaData());
                    }
                }
            }
            // Chart series on every worksheet are shifted too, since a chart on another sheet can
            // refer to the processed sheet.
            for (int i = 0; i < cells.GetWorksheets().Count; i++)
            {
                Worksheet worksheet = cells.GetWorksheets()[i];
                Aspose.Cells.Charts.ChartCollection charts = worksheet.Charts;
                for (int k = 0; k < charts.Count; k++)
                {
                    Aspose.Cells.Charts.Chart chart = charts[k];
                    for (int l = 0; l < chart.NSeries.Count; l++)
                    {
                        Aspose.Cells.Charts.Series series = chart.NSeries[l];
                        if (series.GetValuesData() != null && series.GetValuesData().GetFormulaData() != null)
                        {
                            // Chart series are shifted from the insertion point; the flag tells
                            // whether the chart sits on the processed sheet.
                            FormulaReferenceShifting.FormulaEvaluator.ShiftReferences(cells.GetWorksheet(), (object)worksheet == cells.GetWorksheet(), rowIndex, columnIndex, isVertical, count, -1, -1, series.GetValuesData().GetFormulaData());
                        }
                        if (series.GetCategoryData() != null && series.GetCategoryData().GetFormulaData() != null)
                        {
                            FormulaReferenceShifting.FormulaEvaluator.ShiftReferences(cells.GetWorksheet(), (object)worksheet == cells.GetWorksheet(), rowIndex, columnIndex, isVertical, count, -1, -1, series.GetCategoryData().GetFormulaData());
                        }
                    }
                }
            }

            // Workbook-level names are shifted with the flag false.
            NameCollection names = cells.GetWorksheets().Names;
            for (int m = 0; m < names.Count; m++)
            {
                Name name = names[m];
                if (name.GetFormulaData() != null)
                {
                    FormulaReferenceShifting.FormulaEvaluator.ShiftReferences(cells.GetWorksheet(), false, rowIndex, columnIndex, isVertical, count, -1, -1, name.GetFormulaData());
                }
            }
        }
        //
        // 摘要:
        //     Inserts rows below a template row and updates merged areas, tables and other
        //     row-dependent objects.
        //
        // 参数:
        //   rowIndex:
        //     The template row.
        //
        //   count:
        //     The number of rows to insert.
        private void InsertRowsForMarker(Cells cells, int rowIndex, int count)
        {
            // Unlike most helpers here, the body runs only when feature flag 8236 is not enabled.
            if (!Resources2.FeatureFlags.IsEnabled(8236))
            {
                // Rows are inserted directly below the template row, and references are then
                // shifted by AdjustReferences.
                cells.InsertRows(rowIndex + 1, count, updateReference);
                AdjustReferences(cells, rowIndex, -1, isVertical: true, count);
                // When the sheet has merged areas, the insertion is recorded for replay in
                // CollectMarkers. Rows are handled bottom-up, so earlier records lie lower and
                // move down by count: a record at row 10 becomes 13 after 3 rows are inserted
                // below row 4.
                if (cells.GetMergedAreas().Count != 0)
                {
                    if (pendingMerges == null)
                    {
                        pendingMerges = new System.Collections.ArrayList();
                    }
                    else
                    {
                        for (int i = 0; i < pendingMerges.Count; i++)
                        {
                            SmartMarkerMergeRegions.MergeRegion region = (SmartMarkerMergeRegions.MergeRegion)pendingMerges[i];
                            if (region.Row > rowIndex)
                            {
                                region.Row += count;
                            }
                        }
                    }
                    pendingMerges.Add(new SmartMarkerMergeRegions.MergeRegion(count, rowIndex));
                }
                // A table whose last row is the template row grows by count, so it takes in the
                // inserted rows.
                if (cells.GetWorksheet().ListObjects.Count != 0)
                {
                    Aspose.Cells.Tables.ListObjectCollection listObjects = cells.GetWorksheet().ListObjects;
                    for (int j = 0; j < listObjects.Count; j++)
                    {
                        Aspose.Cells.Tables.ListObject listObject = listObjects[j];
                        if (listObject.EndRow == rowIndex)
                        {
                            listObject.SetEndRow(listObject.EndRow + count);
                        }
                    }
                }
                // Every registered row listener is told about the insertion on this sheet.
                if (cells.GetWorksheets().GetRowListeners().Count != 0)
                {
                    for (int k = 0; k < cells.GetWorksheets().GetRowListeners().Count; k++)
                    {
                        cells.GetWorksheets().GetRowListeners().GetItem(k).OnRowsInserted(rowIndex, count, cells.GetWorksheet());
                    }
                }
            }
        }
        //
        // 摘要:
        //     Get the field lists for smarkt makers.
        //
        // 返回结果:
        //     The field lists.
        public string[] GetSmartMarkers()
        {
            // Returns the field names collected by the worksheet collection's marker scanner.
            return workbook.Worksheets.MarkerScanner.GetFieldNames();
        }
        //
        // 摘要:
        //     Sets an OleDbConnection the data sources are loaded from when processing.
        //
        // 参数:
        //   connection:
        //     OleDbConnection object.
        public void SetDataSource(System.Data.OleDb.OleDbConnection connection)
        {
            // The connection is only kept here; Process(bool) loads from it, and ClearDataSource
            // drops it.
            this.connection = connection;
        }
        //
        // 摘要:
        //     Sets a SqlConnection the data sources are loaded from when processing.
        //
        // 参数:
        //   connection:
        //     SqlConnection object .
        public void SetDataSource(System.Data.SqlClient.SqlConnection connection)
        {
            // The connection replaces any connection set earlier and is used the same way as the
            // OleDb overload.
            this.connection = connection;
        }
        //
        // 摘要:
        //     Takes the markers of a data source, and the dynamic formula markers, out of a
        //     marker list.
        //
        // 参数:
        //   markers:
        //     Initial marker list.
        //
        //   tableName:
        //     Specified table name.
        //
        //   remove:
        //     Indicate whether dynamic formula markers are taken as well.
        //
        //   hasGroup:
        //     Indicate whether any marker of the source is a group marker.
        //
        // 返回结果:
        //     The markers taken.
        private System.Collections.ArrayList TakeMarkersOfSource(System.Collections.ArrayList markers, string tableName, bool remove, out bool hasGroup)
        {
            // Markers of the source, matched ignoring case, are always moved into the result.
            // Dynamic formula markers move too, but only when remove is true; otherwise they stay
            // where they are.
            System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
            hasGroup = false;
            bool found = false;
            for (int i = 0; i < markers.Count; i++)
            {
                SmartMarkerScanning.SmartMarker marker = (SmartMarkerScanning.SmartMarker)markers[i];
                SmartMarkerKinds.MarkerKind kind = marker.Kind;
                if (kind == SmartMarkerKinds.MarkerKind.DynamicFormula)
                {
                    if (remove)
                    {
                        if (found)
                        {
                            arrayList.Add(marker);
                            markers.RemoveAt(i--);
                        }
                        else
                        {
                            arrayList.Add(marker);
                            markers.RemoveAt(i--);
                        }
                    }
                    continue;
                }
                if (string.Compare(tableName, marker.SourceName, ignoreCase: true) == 0)
                {
                    arrayList.Add(marker);
                    markers.RemoveAt(i--);
                    found = true;
                }
                // hasGroup reports whether any taken marker of the source is a group marker.
                if (marker.IsGroup && string.Compare(tableName, marker.SourceName, ignoreCase: true) == 0)
                {
                    hasGroup = true;
                }
            }
            return arrayList;
        }
        //
        // 摘要:
        //     Remove the a data source from hash.
        //
        // 参数:
        //   tableName:
        //     The dta source name.
        private void RemoveDataSource(string tableName)
        {
            // Removing a name that is not registered does nothing, since Hashtable.Remove ignores
            // missing keys.
            dataSources.Remove(tableName.ToUpper());
        }
        //
        // 摘要:
        //     Adds a data source under the upper-case name.
        //
        // 参数:
        //   name:
        //     Name of the data source.
        private void AddDataSource(string name, ICellsDataTable dataTable)
        {
            // A second source whose upper-cased name is already present makes Hashtable.Add throw
            // ArgumentException.
            dataSources.Add(name.ToUpper(), dataTable);
        }
        //
        // 摘要:
        //     Gets a data source by name.
        //
        // 参数:
        //   name:
        //     Name of the data source.
        //
        // 返回结果:
        //     A Aspose.Cells.ICellsDataTable
        private ICellsDataTable GetDataSource(string name)
        {
            // Returns null when no source of that name, in any case, is registered.
            return (ICellsDataTable)dataSources[name.ToUpper()];
        }
        //
        // 摘要:
        //     Stores the current record's values of the group fields and marks where the groups
        //     with a first non-empty value start.
        //
        // 参数:
        //   hashtable:
        //     Current hash table.
        //
        //   dataTable:
        //     The datatable record.
        //
        //   columnFields:
        //     Current cells template item list.
        //
        //   rowIndex:
        //     Current grouping field row index.
        //
        // 返回结果:
        //     Grouping field value hash table.
        private System.Collections.Hashtable UpdateGroupValues(System.Collections.Hashtable hashtable, ICellsDataTable dataTable, System.Collections.ArrayList columnFields, int rowIndex)
        {
            // When feature flag 8244 is enabled, the table is returned unchanged.
            if (Resources2.FeatureFlags.IsEnabled(8244))
            {
                return hashtable;
            }
            // The first call builds the table keyed by field index from the group markers. Two
            // group markers on the same field index make Hashtable.Add throw.
            if (hashtable == null)
            {
                hashtable = new System.Collections.Hashtable();
                for (int i = 0; i < columnFields.Count; i++)
                {
                    SmartMarkerScanning.SmartMarker marker = (SmartMarkerScanning.SmartMarker)columnFields[i];
                    if (marker.IsGroup)
                    {
                        object value = dataTable[marker.FieldIndex];
                        hashtable.Add(marker.FieldIndex, value);
                        // A group whose start row was reset (-1) and whose value is non-empty
                        // starts at rowIndex. Empty values leave the group unstarted.
                        if (marker.GroupStartRow == -1 && !SmartMarkerDataHelpers.DataHelper.IsEmpty(value))
                        {
                            marker.GroupStartRow = rowIndex;
                        }
                    }
                }
                return hashtable;
            }
            // Later calls overwrite the stored values with the current record and start any reset
            // group that now has a value.
            for (int j = 0; j < columnFields.Count; j++)
            {
                SmartMarkerScanning.SmartMarker marker = (SmartMarkerScanning.SmartMarker)columnFields[j];
                if (marker.IsGroup)
                {
                    object value = dataTable[marker.FieldIndex];
                    hashtable[marker.FieldIndex] = value;
                    if (marker.GroupStartRow == -1 && !SmartMarkerDataHelpers.DataHelper.IsEmpty(value))
                    {
                        marker.GroupStartRow = rowIndex;
                    }
                }
            }
            return hashtable;
        }
    }
}
