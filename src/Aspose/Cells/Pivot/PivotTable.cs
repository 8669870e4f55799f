using System.Collections;
using PivotFormatRules;
using PivotQuerySettings;
using Pivot.Cache;
using Pivot.CacheRecords;
using Pivot.Descriptors;
using Pivot.FieldWriters;
using Pivot.StateWriters;
using Pivot.TableWriters;
using PivotFieldRecordSettings;
using PivotCacheRecordLists;
using PivotAreaFormats;

namespace Aspose.Cells.Pivot
{
	/// <summary>
	/// A pivot table of a worksheet: its fields, layout, format rules and filters.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class PivotTable
	{
		// Bits of the view's flag word that the grand totals and the auto format keep.
		private const int RowGrandFlag = 0x1;
		private const int ColumnGrandFlag = 0x2;
		private const int AutoFormatFlag = 0x8;

		/// <summary>
		/// The collection that holds the table.
		/// </summary>
		internal PivotTableCollection Parent;

		/// <summary>
		/// The table's view: its name, data caption, flags and auto format code.
		/// </summary>
		internal PivotViewInfo View;

		/// <summary>
		/// The cache that the table shows.
		/// </summary>
		internal PivotTableData CacheData;

		/// <summary>
		/// The id of the cache that the table shows.
		/// </summary>
		internal int PivotCacheId;

		/// <summary>
		/// The data pseudo-field that stands for all data fields on the row or column axis; null
		/// while the table has fewer than two data fields.
		/// </summary>
		internal PivotField DataPseudoField;

		/// <summary>
		/// The field whose top-N filter a binary file gave last.
		/// </summary>
		internal PivotField TopFilterField;

		/// <summary>
		/// The row and column item lines: one int array each, as ItemSpan lays them out.
		/// </summary>
		internal ArrayList RowItems;
		internal ArrayList ColumnItems;

		/// <summary>
		/// The table's records kept as read when the table could not be read into fields.
		/// </summary>
		internal ArrayList RawRecords;

		/// <summary>
		/// The table's area: first and last row, first and last column; then the first header
		/// row, the first data row and the first data column.
		/// </summary>
		internal int FirstRow;
		internal int LastRow;
		internal int FirstColumn;
		internal int LastColumn;
		internal int HeaderFirstRow;
		internal int DataFirstRow;
		internal int DataFirstColumn;

		/// <summary>
		/// The settings of the table's field records, the query settings, the format rules, the
		/// stored extension records, the protection descriptor and the filters.
		/// </summary>
		internal PivotFieldSettings FieldSettings;
		internal PivotQueryInfo QueryInfo;
		internal PivotFormatRuleCollection FormatRuleList;
		internal RecordList ExtensionRecords;
		internal PivotDescriptor Descriptor;
		internal PivotFilterCollection FilterList;

		/// <summary>
		/// Set once a reader has filled the table.
		/// </summary>
		internal bool IsLoaded;

		/// <summary>
		/// Flags and values that the readers keep as they find them.
		/// </summary>
		internal bool NhdVdJlwy = true;
		internal bool Rtp619EI3 = true;
		internal bool RHAtRjmrO;
		internal bool QNY0QYjGL;
		internal bool sN2YfAW3j;
		internal bool aPIo3LBom;
		internal bool qdt1qFwIY;
		internal bool oYXBwLIiQ;
		internal bool JGKmdG5wv;
		internal bool NqVXW1S05;
		internal bool VmwyYDdsO;
		internal int QWkglVsqM;
		internal int ZbWHH1U4k;
		internal int PUjS0cFsT;
		internal int YBtNJqiiTx;
		internal string bfw;
		internal string ero4adI0d;
		internal string ERg2jQ5Pk;
		internal string bfv;

		private PivotFieldCollection baseFields;
		private PivotFieldCollection rowFields;
		private PivotFieldCollection columnFields;
		private PivotFieldCollection pageFields;
		private PivotFieldCollection dataFields;
		private PivotField dataSettings;
		private PivotFormatConditionCollection formatConditions;
		private Style[,] cellStyles;
		private Style[,] pageFieldStyles;

		private PivotTableAutoFormatType autoFormatType = PivotTableAutoFormatType.None;
		private PrintOrderType pageFieldOrder = PrintOrderType.DownThenOver;
		private int pageFieldWrapCount;
		private int hiddenItemsValue = -1;
		private string errorString;
		private string nullString;
		private string tag;
		private string pivotTableStyleName;
		private string rowHeaderCaption;
		private string columnHeaderCaption;
		private string altTextTitle;
		private string altTextDescription;
		private bool showDrill = true;
		private bool printDrill;
		private bool displayImmediateItems = true;
		private bool enableFieldList = true;
		private bool showDataTips = true;
		private bool showRowHeaderCaption = true;
		private bool showEmptyRow;
		private bool showEmptyCol;
		private bool enableWizard = true;
		private bool enableDrilldown = true;
		private bool enableFieldDialog = true;
		private bool preserveFormatting = true;
		private bool displayErrorString;
		private bool displayNullString = true;
		private bool subtotalHiddenPageItems;
		private bool printTitles;
		private bool itemPrintTitles;
		private bool mergeLabels;
		private bool isMultipleFieldFilters = true;
		private bool fieldListSortAscending;
		private bool customListSort = true;
		private bool showMemberPropertyTips = true;
		private bool enableDataValueEditing;
		private bool showPivotStyleRowHeader = true;
		private bool showPivotStyleColumnHeader = true;
		private bool showPivotStyleRowStripes;
		private bool showPivotStyleColumnStripes;
		private bool showPivotStyleLastColumn;

		internal PivotTable(PivotTableCollection parent)
		{
			this.Parent = parent;
			this.baseFields = new PivotFieldCollection(this, PivotFieldType.Undefined);
			this.rowFields = new PivotFieldCollection(this, PivotFieldType.Row);
			this.columnFields = new PivotFieldCollection(this, PivotFieldType.Column);
			this.pageFields = new PivotFieldCollection(this, PivotFieldType.Page);
			this.dataFields = new PivotFieldCollection(this, PivotFieldType.Data);
			this.dataSettings = new PivotField(this, this.dataFields);
			this.View = new PivotViewInfo(this);
			this.FieldSettings = new PivotFieldSettings(this);
			this.QueryInfo = new PivotQueryInfo(this);
			this.FormatRuleList = new PivotFormatRuleCollection();
			this.ExtensionRecords = new RecordList();
			this.FilterList = new PivotFilterCollection();
			this.formatConditions = new PivotFormatConditionCollection(this);
		}

		#region Owner and cache

		internal PivotTableCollection ParentCollection
		{
			get { return this.Parent; }
		}

		internal PivotTableData Cache
		{
			get { return this.CacheData; }
		}

		internal PivotTableData CacheSource
		{
			get { return this.CacheData; }
		}

		internal PivotTableData CacheDefinition
		{
			get { return this.CacheData; }
			set { this.CacheData = value; }
		}

		internal int CacheId
		{
			get { return this.PivotCacheId; }
		}

		internal int CacheDefinitionId
		{
			get { return this.PivotCacheId; }
		}

		#endregion

		#region Fields

		public PivotFieldCollection BaseFields
		{
			get { return this.baseFields; }
		}

		public PivotFieldCollection RowFields
		{
			get { return this.rowFields; }
		}

		public PivotFieldCollection ColumnFields
		{
			get { return this.columnFields; }
		}

		public PivotFieldCollection PageFields
		{
			get { return this.pageFields; }
		}

		public PivotFieldCollection DataFields
		{
			get { return this.dataFields; }
		}

		/// <summary>
		/// The data pseudo-field, or null while the table has fewer than two data fields.
		/// </summary>
		public PivotField DataField
		{
			get { return this.DataPseudoField; }
		}

		/// <summary>
		/// The data pseudo-field, or the table's own stand-in for it when there is none: its
		/// fields are the data fields and its caption the data caption.
		/// </summary>
		internal PivotField DataSettings
		{
			get { return this.DataPseudoField ?? this.dataSettings; }
		}

		internal ArrayList RowItemList
		{
			get { return this.RowItems; }
		}

		internal ArrayList ColumnItemList
		{
			get { return this.ColumnItems; }
		}

		internal int GetRowItemCount()
		{
			return this.RowItems == null ? 0 : this.RowItems.Count;
		}

		internal int GetColumnItemCount()
		{
			return this.ColumnItems == null ? 0 : this.ColumnItems.Count;
		}

		internal PivotFormatRuleCollection FormatRules
		{
			get { return this.FormatRuleList; }
		}

		internal PivotFilterCollection InternalFilters
		{
			get { return this.FilterList; }
		}

		public PivotFormatConditionCollection PivotFormatConditions
		{
			get { return this.formatConditions; }
		}

		internal PivotFormatConditionCollection ConditionalFormats
		{
			get { return this.formatConditions; }
		}

		internal PivotFormatConditionCollection InternalFormatConditions
		{
			get { return this.formatConditions; }
		}

		#endregion

		#region Location

		internal int StartRowIndex
		{
			get { return this.FirstRow; }
		}

		internal int StartColumnIndex
		{
			get { return this.FirstColumn; }
		}

		internal int FirstHeaderRow
		{
			get { return this.HeaderFirstRow; }
		}

		internal int FirstHeaderRowIndex
		{
			get { return this.HeaderFirstRow; }
		}

		internal int FirstDataRowIndex
		{
			get { return this.DataFirstRow; }
		}

		internal int FirstDataColumnIndex
		{
			get { return this.DataFirstColumn; }
		}

		/// <summary>
		/// The whole area of the table, page fields left out.
		/// </summary>
		public CellArea TableRange1
		{
			get
			{
				CellArea area = new CellArea();
				area.StartRow = this.FirstRow;
				area.EndRow = this.LastRow;
				area.StartColumn = this.FirstColumn;
				area.EndColumn = this.LastColumn;
				return area;
			}
		}

		/// <summary>
		/// The column header area: from the first header row to the row before the data, from
		/// the first data column to the last column.
		/// </summary>
		internal CellArea ColumnRange
		{
			get
			{
				CellArea area = new CellArea();
				area.StartRow = this.HeaderFirstRow;
				area.EndRow = this.DataFirstRow - 1;
				area.StartColumn = this.DataFirstColumn;
				area.EndColumn = this.LastColumn;
				return area;
			}
		}

		/// <summary>
		/// One style a cell of the table's area, by row and column from the area's first cell.
		/// </summary>
		internal Style[,] CellStyles
		{
			get
			{
				int rows = this.LastRow - this.FirstRow + 1;
				int columns = this.LastColumn - this.FirstColumn + 1;
				if (this.cellStyles == null || this.cellStyles.GetLength(0) != rows || this.cellStyles.GetLength(1) != columns)
					this.cellStyles = CreateStyles(rows, columns);
				return this.cellStyles;
			}
		}

		/// <summary>
		/// One style a cell of the page field area: a row a page field, its name and its value.
		/// </summary>
		internal Style[,] PageFieldStyles
		{
			get
			{
				int rows = this.pageFields.Count;
				if (this.pageFieldStyles == null || this.pageFieldStyles.GetLength(0) != rows)
					this.pageFieldStyles = CreateStyles(rows, 2);
				return this.pageFieldStyles;
			}
		}

		private Style[,] CreateStyles(int rows, int columns)
		{
			if (rows < 0)
				rows = 0;
			if (columns < 0)
				columns = 0;
			WorksheetCollection worksheets = this.Parent.ParentSheet.Workbook.Worksheets;
			Style[,] styles = new Style[rows, columns];
			for (int i = 0; i < rows; i++)
			{
				for (int j = 0; j < columns; j++)
					styles[i, j] = new Style(worksheets);
			}
			return styles;
		}

		#endregion

		#region Names and captions

		public string Name
		{
			get { return this.View.TableName; }
			set { this.View.TableName = value; }
		}

		public string ErrorString
		{
			get { return this.errorString; }
			set { this.errorString = value; }
		}

		public string NullString
		{
			get { return this.nullString; }
			set { this.nullString = value; }
		}

		public string Tag
		{
			get { return this.tag; }
			set { this.tag = value; }
		}

		public string PivotTableStyleName
		{
			get { return this.pivotTableStyleName; }
			set { this.pivotTableStyleName = value; }
		}

		public string RowHeaderCaption
		{
			get { return this.rowHeaderCaption; }
			set { this.rowHeaderCaption = value; }
		}

		public string ColumnHeaderCaption
		{
			get { return this.columnHeaderCaption; }
			set { this.columnHeaderCaption = value; }
		}

		public string AltTextTitle
		{
			get { return this.altTextTitle; }
			set { this.altTextTitle = value; }
		}

		public string AltTextDescription
		{
			get { return this.altTextDescription; }
			set { this.altTextDescription = value; }
		}

		/// <summary>
		/// The grand totals' settings, whose Name is the caption given to them.
		/// </summary>
		internal PivotQueryInfo GrandTotalInfo
		{
			get { return this.QueryInfo; }
		}

		public string GrandTotalName
		{
			get { return this.QueryInfo.GrandTotalCaption; }
			set { this.QueryInfo.GrandTotalCaption = value; }
		}

		#endregion

		#region Layout and behaviour

		public PivotTableAutoFormatType AutoFormatType
		{
			get { return this.autoFormatType; }
			set
			{
				this.autoFormatType = value;
				this.View.AutoFormatCode = (short)PivotAutoFormatRecords.PivotAutoFormatCodes.GetFormatCode(value);
			}
		}

		public bool IsAutoFormat
		{
			get { return (this.View.FlagWord & AutoFormatFlag) != 0; }
			set { SetViewFlag(AutoFormatFlag, value); }
		}

		public bool RowGrand
		{
			get { return (this.View.FlagWord & RowGrandFlag) != 0; }
			set { SetViewFlag(RowGrandFlag, value); }
		}

		public bool ColumnGrand
		{
			get { return (this.View.FlagWord & ColumnGrandFlag) != 0; }
			set { SetViewFlag(ColumnGrandFlag, value); }
		}

		private void SetViewFlag(int flag, bool value)
		{
			if (value)
				this.View.FlagWord = (ushort)(this.View.FlagWord | flag);
			else
				this.View.FlagWord = (ushort)(this.View.FlagWord & ~flag);
		}

		public PrintOrderType PageFieldOrder
		{
			get { return this.pageFieldOrder; }
			set { this.pageFieldOrder = value; }
		}

		public int PageFieldWrapCount
		{
			get { return this.pageFieldWrapCount; }
			set { this.pageFieldWrapCount = value; }
		}

		public bool ShowDrill
		{
			get { return this.showDrill; }
			set { this.showDrill = value; }
		}

		public bool PrintDrill
		{
			get { return this.printDrill; }
			set { this.printDrill = value; }
		}

		public bool DisplayImmediateItems
		{
			get { return this.displayImmediateItems; }
			set { this.displayImmediateItems = value; }
		}

		public bool EnableFieldList
		{
			get { return this.enableFieldList; }
			set { this.enableFieldList = value; }
		}

		public bool ShowDataTips
		{
			get { return this.showDataTips; }
			set { this.showDataTips = value; }
		}

		public bool ShowRowHeaderCaption
		{
			get { return this.showRowHeaderCaption; }
			set { this.showRowHeaderCaption = value; }
		}

		public bool ShowEmptyRow
		{
			get { return this.showEmptyRow; }
			set { this.showEmptyRow = value; }
		}

		public bool ShowEmptyCol
		{
			get { return this.showEmptyCol; }
			set { this.showEmptyCol = value; }
		}

		public bool EnableWizard
		{
			get { return this.enableWizard; }
			set { this.enableWizard = value; }
		}

		public bool EnableDrilldown
		{
			get { return this.enableDrilldown; }
			set { this.enableDrilldown = value; }
		}

		public bool EnableFieldDialog
		{
			get { return this.enableFieldDialog; }
			set { this.enableFieldDialog = value; }
		}

		/// <summary>
		/// Whether the fields' property dialog may be shown; the readers keep it under its
		/// obfuscated name.
		/// </summary>
		internal bool AllowFieldProperties
		{
			get { return this.NhdVdJlwy; }
		}

		public bool PreserveFormatting
		{
			get { return this.preserveFormatting; }
			set { this.preserveFormatting = value; }
		}

		internal bool KeepFormatting
		{
			get { return this.Rtp619EI3; }
		}

		public bool DisplayErrorString
		{
			get { return this.displayErrorString; }
			set { this.displayErrorString = value; }
		}

		public bool DisplayNullString
		{
			get { return this.displayNullString; }
			set { this.displayNullString = value; }
		}

		public bool SubtotalHiddenPageItems
		{
			get { return this.subtotalHiddenPageItems; }
			set { this.subtotalHiddenPageItems = value; }
		}

		public bool PrintTitles
		{
			get { return this.printTitles; }
			set { this.printTitles = value; }
		}

		public bool ItemPrintTitles
		{
			get { return this.itemPrintTitles; }
			set { this.itemPrintTitles = value; }
		}

		public bool MergeLabels
		{
			get { return this.mergeLabels; }
			set { this.mergeLabels = value; }
		}

		public bool IsMultipleFieldFilters
		{
			get { return this.isMultipleFieldFilters; }
			set { this.isMultipleFieldFilters = value; }
		}

		public bool FieldListSortAscending
		{
			get { return this.fieldListSortAscending; }
			set { this.fieldListSortAscending = value; }
		}

		public bool CustomListSort
		{
			get { return this.customListSort; }
			set { this.customListSort = value; }
		}

		public bool ShowMemberPropertyTips
		{
			get { return this.showMemberPropertyTips; }
			set { this.showMemberPropertyTips = value; }
		}

		public bool EnableDataValueEditing
		{
			get { return this.enableDataValueEditing; }
			set { this.enableDataValueEditing = value; }
		}

		public bool IsGridDropZones
		{
			get { return this.RHAtRjmrO; }
			set { this.RHAtRjmrO = value; }
		}

		internal bool NoIndent
		{
			get { return this.oYXBwLIiQ; }
		}

		internal bool MdxSubqueries
		{
			get { return this.qdt1qFwIY; }
		}

		internal bool HasAsteriskTotals
		{
			get { return this.aPIo3LBom; }
		}

		internal int AsteriskTotals
		{
			get { return this.aPIo3LBom ? 1 : 0; }
		}

		/// <summary>
		/// The stored value of the hidden items subtotal setting; -1 when none is stored.
		/// </summary>
		internal int HiddenItemsValue
		{
			get { return this.hiddenItemsValue; }
			set { this.hiddenItemsValue = value; }
		}

		internal bool HasCreatedVersion
		{
			get { return this.VmwyYDdsO; }
		}

		internal bool HasMinRefreshableVersion
		{
			get { return this.NqVXW1S05; }
		}

		internal int MinRefreshableVersion
		{
			get { return this.QWkglVsqM; }
		}

		#endregion

		#region Style info and extensions

		public bool ShowPivotStyleRowHeader
		{
			get { return this.showPivotStyleRowHeader; }
			set { this.showPivotStyleRowHeader = value; }
		}

		public bool ShowPivotStyleColumnHeader
		{
			get { return this.showPivotStyleColumnHeader; }
			set { this.showPivotStyleColumnHeader = value; }
		}

		public bool ShowPivotStyleRowStripes
		{
			get { return this.showPivotStyleRowStripes; }
			set { this.showPivotStyleRowStripes = value; }
		}

		public bool ShowPivotStyleColumnStripes
		{
			get { return this.showPivotStyleColumnStripes; }
			set { this.showPivotStyleColumnStripes = value; }
		}

		public bool ShowPivotStyleLastColumn
		{
			get { return this.showPivotStyleLastColumn; }
			set { this.showPivotStyleLastColumn = value; }
		}

		/// <summary>
		/// The extension block as read: its count and its raw markup.
		/// </summary>
		internal int ExtensionCount
		{
			get { return this.YBtNJqiiTx; }
		}

		internal string ExtensionXml
		{
			get { return this.bfw; }
		}

		/// <summary>
		/// The settings of the table's extension element, kept as the readers found them.
		/// </summary>
		internal string ExtensionNamespace
		{
			get { return this.ero4adI0d; }
		}

		internal bool ExtMultipleFieldFilters
		{
			get { return this.JGKmdG5wv; }
		}

		internal string PivotTableGuid
		{
			get { return this.ERg2jQ5Pk; }
		}

		internal string ConnectionName
		{
			get { return this.bfv; }
		}

		#endregion

		#region Refresh

		/// <summary>
		/// Set while the table is being refreshed from its source.
		/// </summary>
		internal bool RefreshDataFlag;

		/// <summary>
		/// Whether the table has been refreshed from its cache since it was made or read.
		/// </summary>
		internal bool IsInitialized;

		/// <summary>
		/// Whether the table's cache is refreshed when the file is opened.
		/// </summary>
		public bool RefreshDataOnOpeningFile
		{
			get { return this.CacheData != null && this.CacheData.HasTextFlag(); }
			set
			{
				if (this.CacheData != null)
					this.CacheData.SetTextFlag(value);
			}
		}

		/// <summary>
		/// Refreshes the table's cache from its source range and brings the table's fields and
		/// their items in line with the cache: a field for each cache field and an item for each
		/// of its shared items, keeping hidden the items of a value that was hidden before.
		/// </summary>
		public void RefreshData()
		{
			PivotTableData cache = this.CacheData;
			if (cache == null)
				return;
			this.RefreshDataFlag = true;
			if (cache.SourceType == PivotTableSourceType.ListDatabase && cache.SourceAreas != null && cache.SourceAreas.Length > 0 && cache.SourceAreas[0] != null)
				cache.RefreshFromSource(cache.SourceAreas[0].GetName());
			if (cache.Fields != null)
			{
				for (int i = 0; i < cache.Fields.Count; i++)
				{
					PivotCacheFields.PivotCacheField cacheField = (PivotCacheFields.PivotCacheField)cache.Fields[i];
					PivotField field = i < this.baseFields.Count ? this.baseFields[i] : this.baseFields.AddCacheField(cacheField);
					RefreshItems(field, cacheField);
				}
			}
			this.RefreshDataFlag = false;
			this.IsInitialized = true;
		}

		private static void RefreshItems(PivotField field, PivotCacheFields.PivotCacheField cacheField)
		{
			// The hidden values are read through the field's old cache field, before it is replaced.
			ArrayList hidden = new ArrayList();
			foreach (PivotItem item in field.PivotItems)
			{
				if (item.IsHidden && item.Value != null)
					hidden.Add(item.Value);
			}
			field.SourceCacheField = cacheField;
			if (cacheField.mJSUNv6uL == null)
				return;
			field.PivotItems.Clear();
			for (int i = 0; i < cacheField.mJSUNv6uL.Count; i++)
			{
				PivotItem item = new PivotItem(field.PivotItems);
				item.Index = i;
				field.PivotItems.Add(item);
				if (item.Value != null && hidden.Contains(item.Value))
					item.IsHidden = true;
			}
		}

		#endregion

		#region Binary records

		/// <summary>
		/// Writes the table's view records to a binary sheet stream: the view, each field with
		/// its extra settings, the row, column and page field lists, the data fields, the row and
		/// column line items, the table's extra settings and its formats. A table kept as raw
		/// records writes them back as read.
		/// </summary>
		internal void WriteRecords(BiffStreams.LittleEndianWriter writer)
		{
			if (this.RawRecords != null)
			{
				foreach (byte[] record in this.RawRecords)
					writer.WriteAllBytes(record);
				return;
			}
			new PivotTableRecord(this.View).Write(writer);
			foreach (PivotField field in this.baseFields)
			{
				PivotFieldInfoRecords.PivotFieldInfoRecord fieldRecord = new PivotFieldInfoRecords.PivotFieldInfoRecord();
				fieldRecord.Build(field.RecordData);
				fieldRecord.Write(writer);
				ColumnInfoRecords.ColumnInfoRecord viewRecord = new ColumnInfoRecords.ColumnInfoRecord();
				viewRecord.Build(field.ViewSettings);
				viewRecord.Write(writer);
			}
			WriteFieldIndexes(writer, this.rowFields);
			WriteFieldIndexes(writer, this.columnFields);
			if (this.pageFields.Count > 0)
			{
				PivotFieldMapRecords.PivotFieldMapRecord pageRecord = new PivotFieldMapRecords.PivotFieldMapRecord();
				pageRecord.Build(this.pageFields);
				pageRecord.Write(writer);
			}
			foreach (PivotField field in this.dataFields)
			{
				PivotDataFieldRecords.PivotDataFieldRecord dataRecord = new PivotDataFieldRecords.PivotDataFieldRecord();
				dataRecord.Build(field.DataFieldSettings);
				dataRecord.Write(writer);
			}
			foreach (ArrayList lines in new ArrayList[] { this.RowItems, this.ColumnItems })
			{
				PivotCacheRecord lineRecord = new PivotCacheRecord();
				lineRecord.WriteRows(lines);
				lineRecord.Write(writer);
			}
			new PivotFieldRecord(this.FieldSettings).Write(writer);
			for (int i = 0; i < this.FormatRuleList.Count; i++)
				new PivotStateRecord(this.FormatRuleList.GetItem(i)).Write(writer);
		}

		private static void WriteFieldIndexes(BiffStreams.LittleEndianWriter writer, PivotFieldCollection fields)
		{
			if (fields.Count == 0)
				return;
			PivotFieldIndexRecords.PivotFieldIndexRecord record = new PivotFieldIndexRecords.PivotFieldIndexRecord();
			record.Build(fields);
			record.Write(writer);
		}

		#endregion
	}
}
