namespace Aspose.Cells
{
	/// <summary>
	/// One sheet of a workbook: its cells, names, drawings and settings.
	/// </summary>
	/// <remarks>
	/// A sheet belongs to one WorksheetCollection; its index is its place there. The collections
	/// of its objects (shapes, charts, comments, hyperlinks, tables, ...) are made the first time
	/// they are asked for; the members that give null while nothing was made (r8KrOFpty for
	/// shapes, EdIN8QKwkl for conditional formats, wS0Ku9AWC for tables) tell writers whether a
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

		/// <summary>
		/// The next priority that a new conditional format of the sheet takes.
		/// </summary>
		internal int fcNewIndex;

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

		internal int gZv2cEvkH()
		{
			return Index;
		}

		public Workbook Workbook
		{
			get { return this.worksheets.Psq059UOA(); }
		}

		internal WorksheetCollection GetWorksheets()
		{
			return this.worksheets;
		}

		internal WorksheetCollection method_2()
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
					this.pageSetup = new PageSetup();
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
					this.shapes = new Drawing.ShapeCollection(this.worksheets, this, new global::Biff.BiffVersionInfo(this.worksheets, default(BiffVersion.FileVersion)), this, -1);
				}
				return this.shapes;
			}
		}

		internal Drawing.ShapeCollection GetShapes()
		{
			return Shapes;
		}

		/// <summary>
		/// The shapes of the sheet, or null while the sheet has none.
		/// </summary>
		internal Drawing.ShapeCollection r8KrOFpty()
		{
			return this.shapes;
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
		internal ConditionalFormattingCollection EdIN8QKwkl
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
					this.listObjects = new Tables.ListObjectCollection();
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
					this.validations = new ValidationCollection();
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
					this.autoFilter = new AutoFilter();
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
	}
}
