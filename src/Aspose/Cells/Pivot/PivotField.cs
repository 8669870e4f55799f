using gp;
using pFg6X65cMbvWRqqddJ7;
using pHcCcS57XN3wm2GwtQT;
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
		internal PivotFieldCollection OqXptaWdg;
		private PivotTable table;

		/// <summary>
		/// The index of the field's cache field; -2 for the data pseudo-field.
		/// </summary>
		internal int bgp;

		private int position;

		/// <summary>
		/// The axis that the field lies on.
		/// </summary>
		internal PivotFieldType HFAFLko2i;

		private bool isDataField;

		/// <summary>
		/// The base field that a data field summarizes.
		/// </summary>
		internal PivotField fPRcYCnSo;

		/// <summary>
		/// The cache field of the field.
		/// </summary>
		internal PivotCacheField HUoQAwrVn;

		/// <summary>
		/// The summary settings of a data or page field.
		/// </summary>
		internal DataFieldInfo MKJarKcd1;

		/// <summary>
		/// The selected item and captions of a page field.
		/// </summary>
		internal FieldLink wIP7FJfyR;

		/// <summary>
		/// The field's extra view settings and its record data: its name and subtotals.
		/// </summary>
		internal ColumnData UGJM5589e;
		internal PivotFieldData Yd9krBOKn;

		/// <summary>
		/// The items of the field.
		/// </summary>
		internal PivotItemCollection wQEwmYBBp;

		/// <summary>
		/// The area that the field's auto sort is scoped to.
		/// </summary>
		internal CellFormatOptions bgo;

		/// <summary>
		/// Flags that the readers keep as they find them.
		/// </summary>
		internal bool g6xC1hr4N;
		internal bool iW3AtH0Fq;
		internal bool QlpeIIqoh;
		internal string SKgrWuwIs;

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
			this.UGJM5589e = new ColumnData();
			this.Yd9krBOKn = new PivotFieldData(this);
			this.Yd9krBOKn.fARZG4afK = (ushort)PivotFieldSubtotalType.Automatic;
			this.wQEwmYBBp = new PivotItemCollection(this);
		}

		internal PivotField(PivotFieldCollection fields)
			: this()
		{
			this.OqXptaWdg = fields;
		}

		/// <summary>
		/// The data field that stands for all data fields on the row or column axis.
		/// </summary>
		internal PivotField(PivotTable table, PivotFieldCollection dataFields)
			: this(dataFields)
		{
			this.table = table;
			this.bgp = -2;
			this.fPRcYCnSo = this;
		}

		#region Owner, index and axis

		internal PivotTable AMHDZhbNs
		{
			get
			{
				if (this.table == null && this.OqXptaWdg != null)
					return this.OqXptaWdg.Table;
				return this.table;
			}
			set { this.table = value; }
		}

		/// <summary>
		/// The fields of a data pseudo-field: the data fields it stands for.
		/// </summary>
		internal PivotFieldCollection Fields
		{
			get { return this.OqXptaWdg; }
		}

		/// <summary>
		/// The caption of the data fields.
		/// </summary>
		internal string Caption
		{
			get { return this.AMHDZhbNs.View.Yd9krBOKn; }
		}

		/// <summary>
		/// Whether the field is one of the table's data fields.
		/// </summary>
		private bool IsInDataFields
		{
			get { return this.OqXptaWdg != null && this.OqXptaWdg.Type == PivotFieldType.Data; }
		}

		/// <summary>
		/// The index of the cache field: a data field takes its base field's.
		/// </summary>
		public int BaseIndex
		{
			get
			{
				if (this.fPRcYCnSo != null && this.fPRcYCnSo != this)
					return this.fPRcYCnSo.BaseIndex;
				return this.bgp;
			}
		}

		internal void bgr(int index)
		{
			this.bgp = index;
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
			get { return this.HUoQAwrVn; }
			set { this.HUoQAwrVn = value; }
		}

		/// <summary>
		/// The position of the field on its axis.
		/// </summary>
		public int Position
		{
			get { return this.position; }
		}

		internal void jlBlUujTK(int position)
		{
			this.position = position;
		}

		internal int UH3OGF7Nn()
		{
			return this.position;
		}

		internal PivotFieldType AreaType
		{
			get { return this.HFAFLko2i; }
		}

		internal PivotFieldType InternalAxis
		{
			get { return this.HFAFLko2i; }
		}

		internal PivotFieldType InternalFieldType
		{
			get { return this.HFAFLko2i; }
		}

		public PivotFieldType FieldType
		{
			get { return this.HFAFLko2i; }
		}

		/// <summary>
		/// Whether the field is also used as a data field.
		/// </summary>
		internal bool method_4()
		{
			return this.isDataField;
		}

		internal void method_5(bool value)
		{
			this.isDataField = value;
		}

		internal bool guosdNuAg
		{
			set { this.isDataField = value; }
		}

		internal bool HasDataField()
		{
			return this.isDataField;
		}

		internal bool HasFormula()
		{
			return this.HUoQAwrVn != null && this.HUoQAwrVn.IsFormulaField();
		}

		internal bool HasFormatConditions()
		{
			return this.HUoQAwrVn != null && this.HUoQAwrVn.HasItems();
		}

		#endregion

		#region Items, data and page settings

		public PivotItemCollection PivotItems
		{
			get { return this.wQEwmYBBp; }
		}

		internal PivotItemCollection InternalItems
		{
			get { return this.wQEwmYBBp; }
		}

		internal DataFieldInfo DataInfo
		{
			get { return this.MKJarKcd1; }
		}

		internal FieldLink PageInfo
		{
			get { return this.wIP7FJfyR; }
		}

		internal ColumnData ItemPageInfo
		{
			get { return this.UGJM5589e; }
		}

		internal PivotFieldData SubtotalInfo
		{
			get { return this.Yd9krBOKn; }
		}

		internal CellFormatOptions AutoSortScopeArea
		{
			get { return this.bgo; }
		}

		/// <summary>
		/// The name of the field; a data field shows the name of its summary.
		/// </summary>
		public string DisplayName
		{
			get
			{
				if (this.MKJarKcd1 != null && this.MKJarKcd1.wQEwmYBBp != null)
					return this.MKJarKcd1.wQEwmYBBp;
				return this.Yd9krBOKn.D9FuotH03;
			}
			set { this.Yd9krBOKn.D9FuotH03 = value; }
		}

		/// <summary>
		/// The summary function of a data field.
		/// </summary>
		public ConsolidationFunction Function
		{
			get { return this.MKJarKcd1 == null ? ConsolidationFunction.Sum : this.MKJarKcd1.UH3OGF7Nn; }
		}

		/// <summary>
		/// The number format of the field's values: a data field's summary format, else the
		/// field's own.
		/// </summary>
		public int Number
		{
			get
			{
				if (this.IsInDataFields && this.MKJarKcd1 != null)
					return this.MKJarKcd1.Yd9krBOKn;
				return this.UGJM5589e.chihnSfSD;
			}
		}

		public string NumberFormat
		{
			get
			{
				if (this.IsInDataFields && this.MKJarKcd1 != null)
					return this.MKJarKcd1.UGJM5589e;
				return this.UGJM5589e.OqXptaWdg;
			}
		}

		/// <summary>
		/// Whether the field has no number format of its own, so that its cells keep theirs.
		/// </summary>
		internal bool method_6()
		{
			return this.Number == 0 && this.NumberFormat == null;
		}

		internal string ExtensionValue
		{
			get { return this.SKgrWuwIs; }
		}

		#endregion

		#region Subtotals

		/// <summary>
		/// Shows or hides a subtotal. None clears every subtotal; Automatic replaces the others,
		/// and any other subtotal replaces Automatic.
		/// </summary>
		public void SetSubtotals(PivotFieldSubtotalType subtotalType, bool shown)
		{
			int flags = this.Yd9krBOKn.fARZG4afK;
			if (subtotalType == PivotFieldSubtotalType.None)
				flags = shown ? 0 : (int)PivotFieldSubtotalType.Automatic;
			else if (!shown)
				flags &= ~(int)subtotalType;
			else if (subtotalType == PivotFieldSubtotalType.Automatic)
				flags = (int)PivotFieldSubtotalType.Automatic;
			else
				flags = (flags & ~(int)PivotFieldSubtotalType.Automatic) | (int)subtotalType;
			this.Yd9krBOKn.fARZG4afK = (ushort)flags;
		}

		/// <summary>
		/// Whether a subtotal is shown; for None, whether no subtotal is.
		/// </summary>
		public bool GetSubtotals(PivotFieldSubtotalType subtotalType)
		{
			if (subtotalType == PivotFieldSubtotalType.None)
				return this.Yd9krBOKn.fARZG4afK == 0;
			return (this.Yd9krBOKn.fARZG4afK & (int)subtotalType) != 0;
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
		internal bool method_9()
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

		internal int IbcUswKT2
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
