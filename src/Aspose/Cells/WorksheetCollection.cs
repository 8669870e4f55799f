using System.Collections;

namespace Aspose.Cells
{
	/// <summary>
	/// The worksheets of a workbook, in tab order.
	/// </summary>
	/// <remarks>
	/// Besides the sheets (InnerList, in tab order), the collection keeps what the sheets share:
	/// the style list (index 15 is the default cell style), the fonts, the defined names, the
	/// shared strings, the table styles and the formula manager.
	/// </remarks>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class WorksheetCollection : CollectionBase
	{
		private Workbook workbook;

		private CellStyles.StyleCollection styles;

		private ArrayList fonts;

		private NameCollection names;

		private Formulas2.FormulaManager formulaManager;

		private TpYcYGfvjvRZEyurMVU.Worksheet2 sharedStrings;

		private Tables.TableStyleCollection tableStyles;

		private Palette.ColorPalette palette;

		private int activeSheetIndex;

		private int firstVisibleTab;

		internal WorksheetCollection(Workbook workbook)
		{
			this.workbook = workbook;
			this.styles = new CellStyles.StyleCollection(this);
			this.fonts = new ArrayList();
		}

		internal Workbook Psq059UOA()
		{
			return this.workbook;
		}

		internal Workbook GetWorkbook()
		{
			return this.workbook;
		}

		internal WorkbookSettings GetSettings()
		{
			return this.workbook.Settings;
		}

		// ----- sheets -----

		public Worksheet this[int index]
		{
			get { return (Worksheet)InnerList[index]; }
		}

		/// <summary>
		/// The sheet of that name, compared without regard to case, or null.
		/// </summary>
		public Worksheet this[string sheetName]
		{
			get
			{
				foreach (Worksheet sheet in InnerList)
				{
					if (string.Compare(sheet.Name, sheetName, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
					{
						return sheet;
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Adds a sheet with a new name ("Sheet" and the first free number) and returns its index.
		/// </summary>
		public int Add()
		{
			int number = Count + 1;
			while (this["Sheet" + number] != null)
			{
				number++;
			}
			Add("Sheet" + number);
			return Count - 1;
		}

		internal int IndexOf(Worksheet sheet)
		{
			return InnerList.IndexOf(sheet);
		}

		public Worksheet Add(string sheetName)
		{
			Worksheet sheet = new Worksheet(this, sheetName);
			InnerList.Add(sheet);
			return sheet;
		}

		public int ActiveSheetIndex
		{
			get { return this.activeSheetIndex; }
			set { this.activeSheetIndex = value; }
		}

		internal void SetActiveSheetIndex(ushort index)
		{
			this.activeSheetIndex = index;
		}

		internal void jZYm16XqJ(int index)
		{
			this.activeSheetIndex = index;
		}

		/// <summary>
		/// The first sheet tab that the window shows.
		/// </summary>
		internal int iwQBCF8XC()
		{
			return this.firstVisibleTab;
		}

		internal void ava(int index)
		{
			this.firstVisibleTab = index;
		}

		internal void SetFirstVisibleTab(ushort index)
		{
			ava(index);
		}

		// ----- shared stores -----

		/// <summary>
		/// The workbook's list of styles that cells, rows and columns point at by index.
		/// </summary>
		internal CellStyles.StyleCollection GetStyles()
		{
			return this.styles;
		}

		internal CellStyles.StyleCollection method_58()
		{
			return this.styles;
		}

		/// <summary>
		/// The index of a cell style equal to style in the list; a copy is added when none is.
		/// </summary>
		internal int QYFFgACZW(Style style)
		{
			return this.styles.FindOrAddStyle(style, 0);
		}

		internal object AddStyle(Style style)
		{
			return QYFFgACZW(style);
		}

		internal ArrayList GetFonts()
		{
			return this.fonts;
		}

		internal ArrayList method_52()
		{
			return this.fonts;
		}

		public NameCollection Names
		{
			get
			{
				if (this.names == null)
				{
					this.names = new NameCollection(this);
				}
				return this.names;
			}
		}

		/// <summary>
		/// Compiles and reads formulas for the sheets of this workbook.
		/// </summary>
		internal Formulas2.FormulaManager JGt2d1F45()
		{
			if (this.formulaManager == null)
			{
				this.formulaManager = new Formulas2.FormulaManager(this);
			}
			return this.formulaManager;
		}

		/// <summary>
		/// The workbook's shared strings.
		/// </summary>
		internal TpYcYGfvjvRZEyurMVU.Worksheet2 aQXNy8MJqB
		{
			get
			{
				if (this.sharedStrings == null)
				{
					this.sharedStrings = new TpYcYGfvjvRZEyurMVU.Worksheet2();
				}
				return this.sharedStrings;
			}
		}

		public Tables.TableStyleCollection TableStyles
		{
			get
			{
				if (this.tableStyles == null)
				{
					this.tableStyles = new Tables.TableStyleCollection();
				}
				return this.tableStyles;
			}
		}

		internal Palette.ColorPalette method_24()
		{
			if (this.palette == null)
			{
				this.palette = new Palette.ColorPalette();
			}
			return this.palette;
		}

		/// <summary>
		/// The file format the workbook was read from or is written to.
		/// </summary>
		internal FileFormatType method_23()
		{
			return this.workbook.FileFormat;
		}

		// ----- character metrics of the default font -----

		/// <summary>
		/// The width in pixels of the widest digit of the default font (Calibri 11 at 96 dpi).
		/// </summary>
		internal int GetMaxDigitWidth()
		{
			return 7;
		}

		internal int GetCharWidth()
		{
			return GetMaxDigitWidth();
		}

		internal int method_72()
		{
			return GetMaxDigitWidth();
		}

		/// <summary>
		/// The pixels a column adds to its characters: two margins of two pixels and a grid line.
		/// </summary>
		internal int GetCellPadding()
		{
			return 5;
		}

		internal int method_73()
		{
			return GetCellPadding();
		}

		/// <summary>
		/// The padding in the 1/256 character units of the binary column width.
		/// </summary>
		internal int GetWidthPadding()
		{
			return GetCellPadding() * 256 / GetMaxDigitWidth();
		}

		internal int GetPaddingFactor()
		{
			return GetWidthPadding();
		}
	}
}
