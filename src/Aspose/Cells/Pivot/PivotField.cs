using PivotDataFieldSettings;
using PivotAreaReferences;
using PivotCacheFields;
using DataFieldLinks;
using PivotViewFieldData;
using PivotFieldRecordData;

namespace Aspose.Cells.Pivot
{
	/// <summary>
	/// A field of a pivot table, placed on the row, column, page or data axis.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class PivotField
	{
		/// <summary>
		/// The collection that holds the field, and the table of the field.
		/// </summary>
		internal PivotFieldCollection OwnerCollection;
		private PivotTable table;

		/// <summary>
		/// The index of the field's cache field; -2 for the data pseudo-field.
		/// </summary>
		internal int SourceFieldIndex;

		private int position;

		/// <summary>
		/// The axis that the field lies on.
		/// </summary>
		internal PivotFieldType Axis;

		private bool isDataField;

		/// <summary>
		/// The base field that a data field summarizes.
		/// </summary>
		internal PivotField BaseField;

		/// <summary>
		/// The cache field of the field.
		/// </summary>
		internal PivotCacheField SourceCacheField;

		/// <summary>
		/// The summary settings of a data or page field.
		/// </summary>
		internal DataFieldInfo DataFieldSettings;

		/// <summary>
		/// The selected item and captions of a page field.
		/// </summary>
		internal FieldLink PageFieldLink;

		/// <summary>
		/// The field's extra view settings and its record data: its name and subtotals.
		/// </summary>
		internal ColumnData ViewSettings;
		internal PivotFieldData RecordData;

		/// <summary>
		/// The items of the field.
		/// </summary>
		internal PivotItemCollection Items;

		/// <summary>
		/// The area that the field's auto sort is scoped to.
		/// </summary>
		internal CellFormatOptions AutoSortScope;

		/// <summary>
		/// Flags that the readers keep as they find them.
		/// </summary>
		internal bool g6xC1hr4N;
		internal bool iW3AtH0Fq;
		internal bool QlpeIIqoh;
		internal string ExtensionText;

		private bool showInOutlineForm = true;
		private bool showCompact = true;
		private bool showSubtotalAtTop = true;
		private bool showAllItems = true;
		private bool insertBlankRow;
		private bool isInsertPageBreaksBetweenItems;
		private bool isAutoSort;
		private bool isAscendSort = true;
		private bool isAutoShow;
		private bool isAscendShow = true;
		private bool isIncludeNewItemsInFilter;
		private bool isMultipleItemSelectionAllowed;
		private bool isRepeatItemLabels;
		private bool dragToRow = true;
		private bool dragToColumn = true;
		private bool dragToPage = true;
		private bool dragToData = true;
		private bool dragToHide = true;
		private int autoShowCount = 10;
		private int autoShowField = -1;
		private int autoSortField = -1;

		internal PivotField()
		{
			this.ViewSettings = new ColumnData();
			this.RecordData = new PivotFieldData(this);
			this.RecordData.Subtotals = (ushort)PivotFieldSubtotalType.Automatic;
			this.Items = new PivotItemCollection(this);
		}

		internal PivotField(PivotFieldCollection fields)
			: this()
		{
			this.OwnerCollection = fields;
		}

		/// <summary>
		/// The data field that stands for all data fields on the row or column axis.
		/// </summary>
		internal PivotField(PivotTable table, PivotFieldCollection dataFields)
			: this(dataFields)
		{
			this.table = table;
			this.SourceFieldIndex = -2;
			this.BaseField = this;
		}

		#region Owner, index and axis

		internal PivotTable Table
		{
			get
			{
				if (this.table == null && this.OwnerCollection != null)
					return this.OwnerCollection.Table;
				return this.table;
			}
			set { this.table = value; }
		}

		/// <summary>
		/// The fields of a data pseudo-field: the data fields it stands for.
		/// </summary>
		internal PivotFieldCollection Fields
		{
			get { return this.OwnerCollection; }
		}

		/// <summary>
		/// The caption of the data fields.
		/// </summary>
		internal string Caption
		{
			get { return this.Table.View.DataFieldCaption; }
		}

		/// <summary>
		/// Whether the field is one of the table's data fields.
		/// </summary>
		private bool IsInDataFields
		{
			get { return this.OwnerCollection != null && this.OwnerCollection.Type == PivotFieldType.Data; }
		}

		/// <summary>
		/// The index of the cache field: a data field takes its base field's.
		/// </summary>
		public int BaseIndex
		{
			get
			{
				if (this.BaseField != null && this.BaseField != this)
					return this.BaseField.BaseIndex;
				return this.SourceFieldIndex;
			}
		}

		internal void SetSourceFieldIndex(int index)
		{
			this.SourceFieldIndex = index;
		}

		internal int CacheFieldIndex
		{
			get { return this.BaseIndex; }
		}

		internal int CacheIndex
		{
			get { return this.BaseIndex; }
		}

		internal int SourceIndex
		{
			get { return this.BaseIndex; }
		}

		internal PivotCacheField CacheField
		{
			get { return this.SourceCacheField; }
			set { this.SourceCacheField = value; }
		}

		/// <summary>
		/// The position of the field on its axis.
		/// </summary>
		public int Position
		{
			get { return this.position; }
		}

		internal void SetPosition(int position)
		{
			this.position = position;
		}

		internal int GetPosition()
		{
			return this.position;
		}

		internal PivotFieldType AreaType
		{
			get { return this.Axis; }
		}

		internal PivotFieldType InternalAxis
		{
			get { return this.Axis; }
		}

		internal PivotFieldType InternalFieldType
		{
			get { return this.Axis; }
		}

		public PivotFieldType FieldType
		{
			get { return this.Axis; }
		}

		/// <summary>
		/// Whether the field is also used as a data field.
		/// </summary>
		internal bool IsAlsoDataField()
		{
			return this.isDataField;
		}

		internal void SetAlsoDataField(bool value)
		{
			this.isDataField = value;
		}

		internal bool AlsoDataField
		{
			set { this.isDataField = value; }
		}

		internal bool HasDataField()
		{
			return this.isDataField;
		}

		internal bool HasFormula()
		{
			return this.SourceCacheField != null && this.SourceCacheField.IsFormulaField();
		}

		internal bool HasFormatConditions()
		{
			return this.SourceCacheField != null && this.SourceCacheField.HasItems();
		}

		#endregion

		#region Items, data and page settings

		public PivotItemCollection PivotItems
		{
			get { return this.Items; }
		}

		internal PivotItemCollection InternalItems
		{
			get { return this.Items; }
		}

		internal DataFieldInfo DataInfo
		{
			get { return this.DataFieldSettings; }
		}

		internal FieldLink PageInfo
		{
			get { return this.PageFieldLink; }
		}

		internal ColumnData ItemPageInfo
		{
			get { return this.ViewSettings; }
		}

		internal PivotFieldData SubtotalInfo
		{
			get { return this.RecordData; }
		}

		internal CellFormatOptions AutoSortScopeArea
		{
			get { return this.AutoSortScope; }
		}

		/// <summary>
		/// The name of the field; a data field shows the name of its summary.
		/// </summary>
		public string DisplayName
		{
			get
			{
				if (this.DataFieldSettings != null && this.DataFieldSettings.wQEwmYBBp != null)
					return this.DataFieldSettings.wQEwmYBBp;
				return this.RecordData.Name;
			}
			set { this.RecordData.Name = value; }
		}

		/// <summary>
		/// The summary function of a data field.
		/// </summary>
		public ConsolidationFunction Function
		{
			get { return this.DataFieldSettings == null ? ConsolidationFunction.Sum : this.DataFieldSettings.UH3OGF7Nn; }
		}

		/// <summary>
		/// The number format of the field's values: a data field's summary format, else the
		/// field's own.
		/// </summary>
		public int Number
		{
			get
			{
				if (this.IsInDataFields && this.DataFieldSettings != null)
					return this.DataFieldSettings.Yd9krBOKn;
				return this.ViewSettings.NumberFormatIndex;
			}
		}

		public string NumberFormat
		{
			get
			{
				if (this.IsInDataFields && this.DataFieldSettings != null)
					return this.DataFieldSettings.UGJM5589e;
				return this.ViewSettings.NumberFormat;
			}
		}

		/// <summary>
		/// Whether the field has no number format of its own, so that its cells keep theirs.
		/// </summary>
		internal bool HasNoNumberFormat()
		{
			return this.Number == 0 && this.NumberFormat == null;
		}

		internal string ExtensionValue
		{
			get { return this.ExtensionText; }
		}

		#endregion

		#region Subtotals

		/// <summary>
		/// Shows or hides a subtotal. None clears every subtotal; Automatic replaces the others,
		/// and any other subtotal replaces Automatic.
		/// </summary>
		public void SetSubtotals(PivotFieldSubtotalType subtotalType, bool shown)
		{
			int flags = this.RecordData.Subtotals;
			if (subtotalType == PivotFieldSubtotalType.None)
				flags = shown ? 0 : (int)PivotFieldSubtotalType.Automatic;
			else if (!shown)
				flags &= ~(int)subtotalType;
			else if (subtotalType == PivotFieldSubtotalType.Automatic)
				flags = (int)PivotFieldSubtotalType.Automatic;
			else
				flags = (flags & ~(int)PivotFieldSubtotalType.Automatic) | (int)subtotalType;
			this.RecordData.Subtotals = (ushort)flags;
		}

		/// <summary>
		/// Whether a subtotal is shown; for None, whether no subtotal is.
		/// </summary>
		public bool GetSubtotals(PivotFieldSubtotalType subtotalType)
		{
			if (subtotalType == PivotFieldSubtotalType.None)
				return this.RecordData.Subtotals == 0;
			return (this.RecordData.Subtotals & (int)subtotalType) != 0;
		}

		public bool IsAutoSubtotals
		{
			get { return GetSubtotals(PivotFieldSubtotalType.Automatic); }
		}

		#endregion

		#region Layout, sorting and dragging

		public bool ShowInOutlineForm
		{
			get { return this.showInOutlineForm; }
			set { this.showInOutlineForm = value; }
		}

		public bool ShowCompact
		{
			get { return this.showCompact; }
			set { this.showCompact = value; }
		}

		/// <summary>
		/// Whether the field's labels share one column with the other row fields.
		/// </summary>
		internal bool IsCompact()
		{
			return this.showCompact;
		}

		public bool ShowSubtotalAtTop
		{
			get { return this.showSubtotalAtTop; }
			set { this.showSubtotalAtTop = value; }
		}

		public bool ShowAllItems
		{
			get { return this.showAllItems; }
			set { this.showAllItems = value; }
		}

		public bool InsertBlankRow
		{
			get { return this.insertBlankRow; }
			set { this.insertBlankRow = value; }
		}

		public bool IsInsertPageBreaksBetweenItems
		{
			get { return this.isInsertPageBreaksBetweenItems; }
			set { this.isInsertPageBreaksBetweenItems = value; }
		}

		public bool IsAutoSort
		{
			get { return this.isAutoSort; }
			set { this.isAutoSort = value; }
		}

		public bool IsAscendSort
		{
			get { return this.isAscendSort; }
			set { this.isAscendSort = value; }
		}

		public int AutoSortField
		{
			get { return this.autoSortField; }
			set { this.autoSortField = value; }
		}

		public bool IsAutoShow
		{
			get { return this.isAutoShow; }
			set { this.isAutoShow = value; }
		}

		public bool IsAscendShow
		{
			get { return this.isAscendShow; }
			set { this.isAscendShow = value; }
		}

		public int AutoShowCount
		{
			get { return this.autoShowCount; }
			set { this.autoShowCount = value; }
		}

		internal int AutoShowItemCount
		{
			set { this.autoShowCount = value; }
		}

		public int AutoShowField
		{
			get { return this.autoShowField; }
			set { this.autoShowField = value; }
		}

		public bool IsIncludeNewItemsInFilter
		{
			get { return this.isIncludeNewItemsInFilter; }
			set { this.isIncludeNewItemsInFilter = value; }
		}

		public bool IsMultipleItemSelectionAllowed
		{
			get { return this.isMultipleItemSelectionAllowed; }
			set { this.isMultipleItemSelectionAllowed = value; }
		}

		internal bool AllowMultipleSelection
		{
			get { return this.isMultipleItemSelectionAllowed; }
		}

		public bool IsRepeatItemLabels
		{
			get { return this.isRepeatItemLabels; }
			set { this.isRepeatItemLabels = value; }
		}

		internal bool IsServerField
		{
			get { return this.g6xC1hr4N; }
		}

		internal bool IsTopRight
		{
			get { return this.iW3AtH0Fq; }
		}

		public bool DragToRow
		{
			get { return this.dragToRow; }
			set { this.dragToRow = value; }
		}

		public bool DragToColumn
		{
			get { return this.dragToColumn; }
			set { this.dragToColumn = value; }
		}

		public bool DragToPage
		{
			get { return this.dragToPage; }
			set { this.dragToPage = value; }
		}

		public bool DragToData
		{
			get { return this.dragToData; }
			set { this.dragToData = value; }
		}

		public bool DragToHide
		{
			get { return this.dragToHide; }
			set { this.dragToHide = value; }
		}

		/// <summary>
		/// Whether the field may be dragged nowhere.
		/// </summary>
		internal bool DragOff
		{
			get { return !this.dragToRow && !this.dragToColumn && !this.dragToPage && !this.dragToData && !this.dragToHide; }
		}

		#endregion
	}
}
