namespace Aspose.Cells
{
	/// <summary>
	/// One sheet of a workbook: its cells, names, drawings and settings.
	/// </summary>
	/// <remarks>
	/// A sheet belongs to one WorksheetCollection; its index is its place there. The collections
	/// of its objects (shapes, charts, comments, hyperlinks, tables, ...) are made the first time
	/// they are asked for; the members that give null while nothing was made (GetShapeContainer for
	/// shapes, ConditionalFormatsOrNull for conditional formats, wS0Ku9AWC for tables) tell writers whether a
	/// part has to be written.
	/// </remarks>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class Worksheet
	{
		private WorksheetCollection worksheets;

		private string name;

		private Cells cells;

		private SheetType type = SheetType.Worksheet;

		private Drawing.ShapeCollection shapes;

		private Charts.ChartCollection charts;

		private CommentCollection comments;

		private HyperlinkCollection hyperlinks;

		private ConditionalFormattingCollection conditionalFormattings;

		private HorizontalPageBreakCollection horizontalPageBreaks;

		private VerticalPageBreakCollection verticalPageBreaks;

		private Tables.ListObjectCollection listObjects;

		private ValidationCollection validations;

		private AutoFilter autoFilter;

		private Protection protection;

		private Pivot.PivotTableCollection pivotTables;

		private PageSetup pageSetup;

		private bool isVisible = true;

		private bool isVeryHidden;

		private bool isSelected;

		private bool isGridlinesVisible = true;

		private bool isRowColumnHeadersVisible = true;

		private bool displayZeros = true;

		private bool displayRightToLeft;

		private int zoom = 100;

		private int firstVisibleRow;

		private int firstVisibleColumn;

		private ViewType viewType = ViewType.NormalView;

		private string activeCell;

		private string codeName;

		private byte visibilityFlags;

		private ushort windowFlags = 0x06B6;

		private bool isPanesFrozen;

		private PaneCollection panes;

		private global::Biff.SelectionLists.AnchorEntryList anchorEntries;

		private int[] zoomScales;

		private int gridlineColorIndex = -1;

		private System.Drawing.Color gridlineColor;

		private App.Styling.CellColor tabColor = new App.Styling.CellColor(false);

		private short wsBoolFlags = 0x04C1;

		private bool isRulerVisible = true;

		private bool transitionEvaluation;

		private bool selectsWholeRows;

		private bool selectsRelative;

		private Outline outline;

		private Properties.CustomPropertyCollection customProperties;

		private ErrorCheckOptionCollection errorCheckOptions;

		private ProtectedRangeCollection allowEditRanges;

		private QueryTableCollection queryTables;

		private Drawing.PictureCollection pictures;

		private Drawing.OleObjectCollection oleObjects;

		private Drawing.CheckBoxCollection checkBoxes;

		private Drawing.TextBoxCollection textBoxes;

		private Charts.SparklineGroupCollection sparklineGroups;

		private WorksheetCellTracking.WorksheetRangeTracker rangeTracker;

		private DrawingRecords.BinaryDataRecord sortRecord;

		private object background;

		private System.Collections.ArrayList customViewRecords = new System.Collections.ArrayList();

		private System.Collections.ArrayList scenarioRecords;

		private System.Collections.ArrayList unparsedRecords;

		private System.Collections.ArrayList extraPropertyRecords;

		private object shapeBlock;

		/// <summary>
		/// The next priority that a new conditional format of the sheet takes.
		/// </summary>
		internal int fcNewIndex;

		/// <summary>
		/// The priority that the next conditional format rule of the sheet takes.
		/// </summary>
		internal int GetNextPriority()
		{
			return this.fcNewIndex;
		}

		internal void SetNextPriority(int priority)
		{
			this.fcNewIndex = priority;
		}

		/// <summary>
		/// The index of the calculation that chart caches of the sheet were last filled by.
		/// </summary>
		internal int indexOfCalcId;

		internal Worksheet(WorksheetCollection worksheets, string name)
		{
			this.worksheets = worksheets;
			this.name = name;
			this.cells = new Cells(this);
		}

		// ----- identity -----

		public Cells Cells
		{
			get { return this.cells; }
		}

		public string Name
		{
			get { return this.name; }
			set { this.name = value; }
		}

		internal void SetName(string name)
		{
			this.name = name;
		}

		/// <summary>
		/// The sheet's place in the workbook's tab order.
		/// </summary>
		public int Index
		{
			get { return this.worksheets.IndexOf(this); }
		}

		internal int GetSheetIndex()
		{
			return Index;
		}

		public Workbook Workbook
		{
			get { return this.worksheets.GetWorkbook(); }
		}

		internal WorksheetCollection GetWorksheets()
		{
			return this.worksheets;
		}

		internal WorksheetCollection GetOwner()
		{
			return this.worksheets;
		}

		public SheetType Type
		{
			get { return this.type; }
			set { this.type = value; }
		}

		// ----- view -----

		public bool IsVisible
		{
			get { return this.isVisible; }
			set
			{
				this.isVisible = value;
				if (value)
				{
					this.isVeryHidden = false;
				}
			}
		}

		/// <summary>
		/// Sets the visibility; a very hidden sheet is one that only code can show again.
		/// </summary>
		internal void EQMQ03lHS(bool isVisible, bool isVeryHidden)
		{
			this.isVisible = isVisible;
			this.isVeryHidden = !isVisible && isVeryHidden;
		}

		public bool IsSelected
		{
			get { return this.isSelected; }
			set { this.isSelected = value; }
		}

		public bool IsGridlinesVisible
		{
			get { return this.isGridlinesVisible; }
			set { this.isGridlinesVisible = value; }
		}

		internal void SetGridlinesOff(bool off)
		{
			this.isGridlinesVisible = !off;
		}

		public bool IsRowColumnHeadersVisible
		{
			get { return this.isRowColumnHeadersVisible; }
			set { this.isRowColumnHeadersVisible = value; }
		}

		public bool DisplayZeros
		{
			get { return this.displayZeros; }
			set { this.displayZeros = value; }
		}

		public bool DisplayRightToLeft
		{
			get { return this.displayRightToLeft; }
			set { this.displayRightToLeft = value; }
		}

		/// <summary>
		/// The zoom in percent.
		/// </summary>
		public int Zoom
		{
			get { return this.zoom; }
			set { this.zoom = value; }
		}

		public int FirstVisibleRow
		{
			get { return this.firstVisibleRow; }
			set { this.firstVisibleRow = value; }
		}

		public int FirstVisibleColumn
		{
			get { return this.firstVisibleColumn; }
			set { this.firstVisibleColumn = value; }
		}

		public ViewType ViewType
		{
			get { return this.viewType; }
			set { this.viewType = value; }
		}

		public bool IsPageBreakPreview
		{
			get { return this.viewType == ViewType.PageBreakPreview; }
			set
			{
				if (value)
				{
					this.viewType = ViewType.PageBreakPreview;
				}
				else if (this.viewType == ViewType.PageBreakPreview)
				{
					this.viewType = ViewType.NormalView;
				}
			}
		}

		/// <summary>
		/// The name of the active cell, such as "B3".
		/// </summary>
		public string ActiveCell
		{
			get { return this.activeCell; }
			set { this.activeCell = value; }
		}

		// ----- objects of the sheet -----

		public PageSetup PageSetup
		{
			get
			{
				if (this.pageSetup == null)
				{
					this.pageSetup = new PageSetup(this);
				}
				return this.pageSetup;
			}
		}

		public Drawing.ShapeCollection Shapes
		{
			get
			{
				if (this.shapes == null)
				{
					this.shapes = new Drawing.ShapeCollection(this.worksheets, this, new global::Biff.BinaryDrawingGroup(this.worksheets, default(BiffVersion.FileVersion)), this, -1);
				}
				return this.shapes;
			}
		}

		internal Drawing.ShapeCollection GetShapes()
		{
			return Shapes;
		}

		/// <summary>
		/// Prepares the sheet for the binary save: its built-in names (filter range, print area and
		/// print titles) are rebuilt from its settings, as the package save rebuilds them all.
		/// </summary>
		internal void lnCZsL8bo()
		{
			int index = this.Index;
			this.worksheets.Names.RebuildBuiltInNames(index, index + 1);
		}

		internal void y60TykDLH(Drawing.ShapeCollection shapes)
		{
			this.shapes = shapes;
		}

		public Charts.ChartCollection Charts
		{
			get
			{
				if (this.charts == null)
				{
					this.charts = new Charts.ChartCollection(this);
				}
				return this.charts;
			}
		}

		public CommentCollection Comments
		{
			get
			{
				if (this.comments == null)
				{
					this.comments = new CommentCollection(this);
				}
				return this.comments;
			}
		}

		public HyperlinkCollection Hyperlinks
		{
			get
			{
				if (this.hyperlinks == null)
				{
					this.hyperlinks = new HyperlinkCollection(this);
				}
				return this.hyperlinks;
			}
		}

		public ConditionalFormattingCollection ConditionalFormattings
		{
			get
			{
				if (this.conditionalFormattings == null)
				{
					this.conditionalFormattings = new ConditionalFormattingCollection(this);
				}
				return this.conditionalFormattings;
			}
		}

		/// <summary>
		/// The conditional formats, or null while the sheet has none.
		/// </summary>
		internal ConditionalFormattingCollection ConditionalFormatsOrNull
		{
			get { return this.conditionalFormattings; }
		}

		public HorizontalPageBreakCollection HorizontalPageBreaks
		{
			get
			{
				if (this.horizontalPageBreaks == null)
				{
					this.horizontalPageBreaks = new HorizontalPageBreakCollection();
				}
				return this.horizontalPageBreaks;
			}
		}

		public VerticalPageBreakCollection VerticalPageBreaks
		{
			get
			{
				if (this.verticalPageBreaks == null)
				{
					this.verticalPageBreaks = new VerticalPageBreakCollection();
				}
				return this.verticalPageBreaks;
			}
		}

		public Tables.ListObjectCollection ListObjects
		{
			get
			{
				if (this.listObjects == null)
				{
					this.listObjects = new Tables.ListObjectCollection(this);
				}
				return this.listObjects;
			}
		}

		/// <summary>
		/// The tables, or null while the sheet has none.
		/// </summary>
		internal Tables.ListObjectCollection wS0Ku9AWC()
		{
			return this.listObjects;
		}

		public ValidationCollection Validations
		{
			get
			{
				if (this.validations == null)
				{
					this.validations = new ValidationCollection(this);
				}
				return this.validations;
			}
		}

		public AutoFilter AutoFilter
		{
			get
			{
				if (this.autoFilter == null)
				{
					this.autoFilter = new AutoFilter(this);
				}
				return this.autoFilter;
			}
		}

		public Protection Protection
		{
			get
			{
				if (this.protection == null)
				{
					this.protection = new Protection();
				}
				return this.protection;
			}
		}

		/// <summary>
		/// The protection settings, or null while none were made.
		/// </summary>
		internal Protection GetProtection()
		{
			return this.protection;
		}

		public Pivot.PivotTableCollection PivotTables
		{
			get
			{
				if (this.pivotTables == null)
				{
					this.pivotTables = new Pivot.PivotTableCollection(this);
				}
				return this.pivotTables;
			}
		}
	
		// ----- identity -----

		internal int GetIndex()
		{
			return Index;
		}

		internal Workbook GetWorkbook()
		{
			return Workbook;
		}

		/// <summary>
		/// Names the sheet as a reader does when it adds it.
		/// </summary>
		internal void pgyvkqntG(string name)
		{
			this.name = name;
		}

		/// <summary>
		/// What tells one sheet from another while pages of several sheets are laid out.
		/// </summary>
		internal int GetSheetKey()
		{
			return Index;
		}

		/// <summary>
		/// The code name of the sheet's VBA object, or null.
		/// </summary>
		public string CodeName
		{
			get { return this.codeName; }
			set { this.codeName = value; }
		}

		internal string IxhH1MT2o()
		{
			return this.codeName;
		}

		internal void DeZcfebE7(string codeName)
		{
			this.codeName = codeName;
		}

		/// <summary>
		/// The visibility as a sheet entry stores it: 0 visible, 1 hidden, 2 very hidden.
		/// </summary>
		internal short GetVisibilityState()
		{
			if (this.isVisible)
			{
				return 0;
			}
			return (short)(this.isVeryHidden ? 2 : 1);
		}

		internal void SetVisibilityFlags(byte state)
		{
			this.visibilityFlags = state;
			EQMQ03lHS((state & 3) == 0, (state & 3) == 2);
		}

		// ----- window -----

		/// <summary>
		/// The option flags of the sheet's window record: formulas 0x1, gridlines 0x2, headers
		/// 0x4, frozen panes 0x8, zeros 0x10, default grid colour 0x20, right to left 0x40,
		/// outline symbols 0x80, selected 0x200; the flags that the sheet does not model are
		/// kept as read.
		/// </summary>
		internal ushort GetWindowFlags()
		{
			int flags = this.windowFlags & ~(0x2 | 0x4 | 0x8 | 0x10 | 0x40 | 0x200);
			if (this.isGridlinesVisible) flags |= 0x2;
			if (this.isRowColumnHeadersVisible) flags |= 0x4;
			if (this.isPanesFrozen) flags |= 0x8;
			if (this.displayZeros) flags |= 0x10;
			if (this.displayRightToLeft) flags |= 0x40;
			if (this.isSelected) flags |= 0x200;
			return (ushort)flags;
		}

		internal void SetWindowFlags(ushort flags)
		{
			this.windowFlags = flags;
			this.isGridlinesVisible = (flags & 0x2) != 0;
			this.isRowColumnHeadersVisible = (flags & 0x4) != 0;
			this.isPanesFrozen = (flags & 0x8) != 0;
			this.displayZeros = (flags & 0x10) != 0;
			this.displayRightToLeft = (flags & 0x40) != 0;
			this.isSelected = (flags & 0x200) != 0;
		}

		/// <summary>
		/// Whether the panes are frozen (rather than split).
		/// </summary>
		internal bool IsPanesFrozen()
		{
			return this.isPanesFrozen;
		}

		internal void SetPanesFrozen(bool frozen)
		{
			this.isPanesFrozen = frozen;
		}

		/// <summary>
		/// The panes of the window (split position, first visible cells, active pane).
		/// </summary>
		internal PaneCollection GetPanes()
		{
			if (this.panes == null)
			{
				this.panes = new PaneCollection();
			}
			return this.panes;
		}

		internal PaneCollection GetPaneCollection()
		{
			return GetPanes();
		}

		/// <summary>
		/// The selections of the window's panes, or null while none was read or set.
		/// </summary>
		internal global::Biff.SelectionLists.AnchorEntryList GetAnchorEntries()
		{
			return this.anchorEntries;
		}

		internal void SetAnchorEntries(global::Biff.SelectionLists.AnchorEntryList entries)
		{
			this.anchorEntries = entries;
		}

		internal void SetPaneEntries(global::Biff.SelectionLists.AnchorEntryList entries)
		{
			this.anchorEntries = entries;
		}

		/// <summary>
		/// How a selection is named: whole rows, and relative to the active cell.
		/// </summary>
		internal void SetSelectionMode(bool wholeRows, bool relative)
		{
			this.selectsWholeRows = wholeRows;
			this.selectsRelative = relative;
		}

		/// <summary>
		/// The zoom of the views: 0 normal, 1 page break preview, 2 page layout (0 = default).
		/// </summary>
		internal int[] GetZoomScales()
		{
			if (this.zoomScales == null)
			{
				this.zoomScales = new int[3];
			}
			return this.zoomScales;
		}

		public bool IsRulerVisible
		{
			get { return this.isRulerVisible; }
			set { this.isRulerVisible = value; }
		}

		/// <summary>
		/// The palette index of the gridline colour, or -1 for the automatic colour.
		/// </summary>
		internal int GetGridlineColorIndex()
		{
			return this.gridlineColorIndex;
		}

		internal void SetGridlineColorIndex(byte index)
		{
			this.gridlineColorIndex = index == 0x40 ? -1 : index;
		}

		/// <summary>
		/// The gridline colour (empty for the automatic colour).
		/// </summary>
		internal System.Drawing.Color GetGridlineColor()
		{
			return this.gridlineColor;
		}

		internal void SetGridlineColor(System.Drawing.Color color)
		{
			this.gridlineColor = color;
		}

		// ----- tab colour -----

		internal App.Styling.CellColor Fb6NJxSMhk
		{
			get { return this.tabColor; }
			set { this.tabColor = value == null ? new App.Styling.CellColor(false) : value; }
		}

		internal App.Styling.CellColor TabColorValue
		{
			get { return Fb6NJxSMhk; }
			set { Fb6NJxSMhk = value; }
		}

		public System.Drawing.Color TabColor
		{
			get { return this.tabColor.ToDrawingColor(Workbook); }
			set
			{
				if (value.IsEmpty)
				{
					this.tabColor.SetColor(ColorType.Automatic, 0);
				}
				else
				{
					this.tabColor.SetColor(ColorType.RGB, value.ToArgb());
				}
			}
		}

		internal void SetTabColorIndex(int index)
		{
			this.tabColor.SetColor(ColorType.IndexedColor, index);
		}

		/// <summary>
		/// The palette index of the tab colour (64 for none).
		/// </summary>
		internal int GetTabColorIndex()
		{
			if (this.tabColor.IsAutomatic())
			{
				return 64;
			}
			if (this.tabColor.Kind() == ColorType.IndexedColor)
			{
				return this.tabColor.GetRgbValue();
			}
			bool found;
			return this.tabColor.FindPaletteIndex(this.worksheets, 64, out found);
		}

		// ----- options -----

		/// <summary>
		/// The sheet options of the binary sheet (WSBOOL): fit to page 0x100, summary rows below
		/// 0x40, summary columns right 0x80, outline symbols 0x400, ...
		/// </summary>
		internal short WsBoolFlags
		{
			get
			{
				int flags = this.wsBoolFlags;
				if (this.outline != null)
				{
					flags = this.outline.SummaryRowBelow ? flags | 0x40 : flags & ~0x40;
					flags = this.outline.SummaryColumnRight ? flags | 0x80 : flags & ~0x80;
				}
				return (short)flags;
			}
			set { this.wsBoolFlags = value; }
		}

		internal short I4YtpGmGj
		{
			get { return WsBoolFlags; }
		}

		public bool IsOutlineShown
		{
			get { return (this.wsBoolFlags & 0x400) != 0; }
			set { this.wsBoolFlags = (short)(value ? this.wsBoolFlags | 0x400 : this.wsBoolFlags & ~0x400); }
		}

		public Outline Outline
		{
			get
			{
				if (this.outline == null)
				{
					this.outline = new Outline();
				}
				return this.outline;
			}
		}

		/// <summary>
		/// Whether formulas are evaluated with the rules of the older spreadsheet programs (text
		/// counts as 0).
		/// </summary>
		internal bool IsTransitionEvaluation()
		{
			return this.transitionEvaluation;
		}

		// ----- protection -----

		/// <summary>
		/// Whether the sheet is protected: its content, objects or scenarios are locked, or it
		/// has a password.
		/// </summary>
		public bool IsProtected
		{
			get
			{
				Protection p = this.protection;
				return p != null && (!p.AllowEditingContent || !p.AllowEditingObject || !p.AllowEditingScenario || p.GetPasswordHash() != 0);
			}
		}

		public void Protect(ProtectionType type)
		{
			Protection.AllowEditingContent = false;
			Protection.AllowEditingObject = false;
			Protection.AllowEditingScenario = false;
		}

		public void Unprotect()
		{
			if (this.protection == null)
			{
				return;
			}
			this.protection.AllowEditingContent = true;
			this.protection.AllowEditingObject = true;
			this.protection.AllowEditingScenario = true;
			this.protection.SetPasswordHash(0);
		}

		/// <summary>
		/// The ranges that stay editable while the sheet is protected.
		/// </summary>
		public ProtectedRangeCollection AllowEditRanges
		{
			get
			{
				if (this.allowEditRanges == null)
				{
					this.allowEditRanges = new ProtectedRangeCollection();
				}
				return this.allowEditRanges;
			}
		}

		// ----- collections of the sheet -----

		public Properties.CustomPropertyCollection CustomProperties
		{
			get
			{
				if (this.customProperties == null)
				{
					this.customProperties = new Properties.CustomPropertyCollection();
				}
				return this.customProperties;
			}
		}

		/// <summary>
		/// The custom properties, or null while none were made.
		/// </summary>
		internal Properties.CustomPropertyCollection OMrgASfB2()
		{
			return this.customProperties;
		}

		public ErrorCheckOptionCollection ErrorCheckOptions
		{
			get
			{
				if (this.errorCheckOptions == null)
				{
					this.errorCheckOptions = new ErrorCheckOptionCollection(this);
				}
				return this.errorCheckOptions;
			}
		}

		public QueryTableCollection QueryTables
		{
			get
			{
				if (this.queryTables == null)
				{
					this.queryTables = new QueryTableCollection();
				}
				return this.queryTables;
			}
		}

		public Drawing.PictureCollection Pictures
		{
			get
			{
				if (this.pictures == null)
				{
					this.pictures = new Drawing.PictureCollection(this);
				}
				return this.pictures;
			}
		}

		public Drawing.OleObjectCollection OleObjects
		{
			get
			{
				if (this.oleObjects == null)
				{
					this.oleObjects = new Drawing.OleObjectCollection(this);
				}
				return this.oleObjects;
			}
		}

		/// <summary>
		/// The OLE objects, or null while the sheet has none.
		/// </summary>
		internal Drawing.OleObjectCollection A9AL3P4xs()
		{
			return this.oleObjects;
		}

		public Drawing.CheckBoxCollection CheckBoxes
		{
			get
			{
				if (this.checkBoxes == null)
				{
					this.checkBoxes = new Drawing.CheckBoxCollection(this);
				}
				return this.checkBoxes;
			}
		}

		public Drawing.TextBoxCollection TextBoxes
		{
			get
			{
				if (this.textBoxes == null)
				{
					this.textBoxes = new Drawing.TextBoxCollection(this);
				}
				return this.textBoxes;
			}
		}

		/// <summary>
		/// The shapes of the sheet, or null while it has none.
		/// </summary>
		internal Drawing.ShapeCollection GetDrawingData()
		{
			return this.shapes;
		}

		internal Drawing.ShapeCollection GetShapeContainer()
		{
			return this.shapes;
		}

		public Charts.SparklineGroupCollection SparklineGroupCollection
		{
			get
			{
				if (this.sparklineGroups == null)
				{
					this.sparklineGroups = new Charts.SparklineGroupCollection(this);
				}
				return this.sparklineGroups;
			}
		}

		internal Pivot.PivotTableCollection PivotTableList
		{
			get { return this.pivotTables; }
			set { this.pivotTables = value; }
		}

		internal Pivot.PivotTableCollection InternalPivotTables
		{
			get { return this.pivotTables; }
		}

		/// <summary>
		/// The pivot tables of the sheet, or null while it has none.
		/// </summary>
		internal Pivot.PivotTableCollection ExistingPivotTables
		{
			get { return this.pivotTables; }
		}

		/// <summary>
		/// The number of columns of the sheet's filter range: its drop-down buttons (0 without a
		/// filter).
		/// </summary>
		internal int method_24()
		{
			return this.autoFilter == null ? 0 : this.autoFilter.GetDropDownCount();
		}

		internal int GetAutoFilterCount()
		{
			return method_24();
		}

		/// <summary>
		/// What the package reader keeps of the sheet: its tracked ranges and links, extension
		/// data and embedded objects.
		/// </summary>
		internal WorksheetCellTracking.WorksheetRangeTracker RangeTracker
		{
			get { return this.rangeTracker; }
			set { this.rangeTracker = value; }
		}

		internal WorksheetCellTracking.WorksheetRangeTracker ExtensionInfo
		{
			get { return this.rangeTracker; }
		}

		internal WorksheetCellTracking.WorksheetRangeTracker SheetData
		{
			get { return this.rangeTracker; }
		}

		/// <summary>
		/// The same tracker for the drawing import of a loader: made when the sheet has none.
		/// </summary>
		internal WorksheetCellTracking.WorksheetRangeTracker DrawingState
		{
			get
			{
				if (this.rangeTracker == null)
				{
					this.rangeTracker = new WorksheetCellTracking.WorksheetRangeTracker(this);
				}
				return this.rangeTracker;
			}
		}

		internal WorksheetCellTracking.WorksheetRangeTracker GetDrawingState()
		{
			return this.DrawingState;
		}

		/// <summary>
		/// The comments of the sheet as a list, for readers that add several at once.
		/// </summary>
		internal System.Collections.ArrayList GetCommentList()
		{
			return this.Comments.GetItems();
		}

		/// <summary>
		/// The workbook's sheets, whose default font new fonts of the sheet start from.
		/// </summary>
		internal WorksheetCollection GetDefaultFont()
		{
			return this.GetWorksheets();
		}

		/// <summary>
		/// The background picture of the sheet, as the picture data.
		/// </summary>
		internal void SetBackground(byte[] data)
		{
			this.background = data;
		}

		// ----- records kept as read -----

		/// <summary>
		/// The sort record of the sheet, or null.
		/// </summary>
		internal DrawingRecords.BinaryDataRecord GetSortRecord()
		{
			return this.sortRecord;
		}

		internal void SetSortRecord(DrawingRecords.BinaryDataRecord record)
		{
			this.sortRecord = record;
		}

		/// <summary>
		/// The background picture: the picture records as read (a list), or the picture data.
		/// </summary>
		internal object ajn()
		{
			return this.background;
		}

		internal void SetBackgroundRecords(System.Collections.ArrayList records)
		{
			this.background = records;
		}

		internal object BackgroundData
		{
			get { return this.background; }
		}

		/// <summary>
		/// The picture data of the background, or null (also while it is kept as records).
		/// </summary>
		internal byte[] BackgroundImage
		{
			get { return this.background as byte[]; }
		}

		/// <summary>
		/// The records of the sheet's custom views, each whole.
		/// </summary>
		internal System.Collections.ArrayList GetCustomViewRecords()
		{
			return this.customViewRecords;
		}

		internal System.Collections.ArrayList DEq1unbZr()
		{
			return this.customViewRecords;
		}

		/// <summary>
		/// The scenario records of the sheet, each whole, or null.
		/// </summary>
		internal System.Collections.ArrayList GetScenarioRecords()
		{
			return this.scenarioRecords;
		}

		internal void SetScenarioRecords(System.Collections.ArrayList records)
		{
			this.scenarioRecords = records;
		}

		/// <summary>
		/// The future records of the sheet that are not read, each whole, or null.
		/// </summary>
		internal System.Collections.ArrayList GetUnparsedRecords()
		{
			return this.unparsedRecords;
		}

		internal void SetUnparsedRecords(System.Collections.ArrayList records)
		{
			this.unparsedRecords = records;
		}

		/// <summary>
		/// The extra property records of the sheet, or null.
		/// </summary>
		internal System.Collections.ArrayList ajh
		{
			get { return this.extraPropertyRecords; }
		}

		/// <summary>
		/// The shape block of the sheet, or null.
		/// </summary>
		internal object GetShapeBlock()
		{
			return this.shapeBlock;
		}

		// ----- fitting -----

		/// <summary>
		/// Makes the column as wide as the longest text of its cells.
		/// </summary>
		public void AutoFitColumn(int column)
		{
			int longest = 0;
			RowCollection rows = this.cells.Rows;
			for (int i = 0; i < rows.Count; i++)
			{
				Cell cell = rows.GetRowByIndex(i).GetCellOrNull(column);
				if (cell == null)
				{
					continue;
				}
				string text = cell.StringValue;
				if (text != null && text.Length > longest)
				{
					longest = text.Length;
				}
			}
			if (longest > 0)
			{
				this.cells.SetColumnWidthPixel(column, longest * this.worksheets.GetMaxDigitWidth() + this.worksheets.GetCellPadding());
			}
		}

		/// <summary>
		/// Makes the row as high as the largest font of its cells needs.
		/// </summary>
		public void AutoFitRow(int row)
		{
			Row item = this.cells.Rows.GetExistingRow(row);
			if (item == null)
			{
				return;
			}
			double largest = 0;
			for (int i = 0; i < item.GetCellCount(); i++)
			{
				Style style = item.GetCellByIndex(i).GetSharedStyle();
				if (style != null && style.Font.DoubleSize > largest)
				{
					largest = style.Font.DoubleSize;
				}
			}
			if (largest > 0)
			{
				this.cells.SetRowHeight(row, System.Math.Ceiling(largest * 4 / 3) * 3 / 4 + 3.75);
			}
		}
	}
}
