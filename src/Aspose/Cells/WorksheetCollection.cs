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

		private FormulaManagement.FormulaManager formulaManager;

		private SharedStringTables.SharedStringList sharedStrings;

		private Tables.TableStyleCollection tableStyles;

		private Palette.ColorPalette palette;

		private int activeSheetIndex;

		private int firstVisibleTab;

		private int firstSelectedTab;

		private CellStyles.StyleCollection namedStyles;

		private CellStyles.StyleCollection differentialStyles;

		private ArrayList formatRecords = new ArrayList();

		private int maxFormatId = 163;

		private Properties.BuiltInDocumentPropertyCollection builtInProperties;

		private Properties.CustomDocumentPropertyCollection customProperties;

		private XmlMapCollection xmlMaps;

		private PivotCacheCollections.PivotCacheCollection pivotCaches;

		private ExternalLinkTargets.LinkTargetCollection links = new ExternalLinkTargets.LinkTargetCollection();

		private int selfLinkIndex = -1;

		private ExternReferences.ExternReferenceList externSheets = new ExternReferences.ExternReferenceList();

		private ExternalLinkCollection externalLinks;

		private object parsingOwner;

		private Font defaultFont;

		private string codeName;

		private ushort passwordHash;

		private bool isStructureProtected;

		private bool isWindowProtected;

		private bool hasMacros;

		private bool hasUnsignedMacros;

		private bool usesNaturalLanguageFormulas;

		private ushort saveExternalLinkValues;

		private ArrayList userViews = new ArrayList();

		private object oleSize;

		private int maxObjectId;

		private int maxTableId;

		private int lastPictureId;

		private Rc4Encryption.CryptoInfo cryptoInfo;

		private StandardEncryption.CompoundRecordData compoundRecordData;

		private CompoundFiles.CompoundFileHolder compoundFile;

		private System.IO.Stream vbaProject;

		private Biff.BinaryDrawingGroup drawingGroup;

		private Biff.BinaryDrawingGroup extendedDrawingGroup;

		private Biff.WorkbookGlobalRecords globalRecords;

		private RowInsertListenerCollection rowListeners;

		private bool hidePivotFieldList;

		private bool isRefreshAllConnections;

		/// <summary>
		/// The resolution, in dots per inch, that pixel sizes of pictures and shapes are taken at.
		/// </summary>
		private const int Dpi = 96;

		internal WorksheetCollection(Workbook workbook)
		{
			this.workbook = workbook;
			this.styles = new CellStyles.StyleCollection(this);
			this.fonts = new ArrayList();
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
		/// <summary>
		/// Removes the sheet of that name (compared without case); nothing when there is none.
		/// </summary>
		public void RemoveAt(string name)
		{
			Worksheet sheet = this[name];
			if (sheet != null)
			{
				InnerList.Remove(sheet);
			}
		}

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
		internal int GetFirstVisibleTab()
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
		internal FormulaManagement.FormulaManager GetFormulaManager()
		{
			if (this.formulaManager == null)
			{
				this.formulaManager = new FormulaManagement.FormulaManager(this);
			}
			return this.formulaManager;
		}

		/// <summary>
		/// The workbook's shared strings.
		/// </summary>
		internal SharedStringTables.SharedStringList SharedStrings
		{
			get
			{
				if (this.sharedStrings == null)
				{
					this.sharedStrings = new SharedStringTables.SharedStringList();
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

		internal Palette.ColorPalette GetPalette()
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
		internal FileFormatType GetFileFormat()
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

		/// <summary>
		/// The pixels a column adds to its characters: two margins of two pixels and a grid line.
		/// </summary>
		internal int GetCellPadding()
		{
			return 5;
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
	
		// ----- sheets by name -----

		/// <summary>
		/// The index of the sheet of that name (compared without regard to case), or -1.
		/// </summary>
		internal int IndexOfSheet(string sheetName)
		{
			Worksheet sheet = this[sheetName];
			return sheet == null ? -1 : sheet.Index;
		}

		/// <summary>
		/// Adds a sheet of that name, as a reader does for each sheet entry, and gives its index.
		/// </summary>
		internal int UvYqbERAE(string sheetName)
		{
			Add(sheetName);
			return Count - 1;
		}

		internal int GetSheetCount()
		{
			return Count;
		}

		/// <summary>
		/// The sheet that references without a sheet name resolve against: the active sheet.
		/// </summary>
		internal Worksheet GetDefaultSheet()
		{
			if (Count == 0)
			{
				return null;
			}
			int index = this.activeSheetIndex;
			return this[index >= 0 && index < Count ? index : 0];
		}

		/// <summary>
		/// The first selected sheet tab of the workbook window.
		/// </summary>
		internal void SetFirstSelectedTab(int index)
		{
			this.firstSelectedTab = index;
		}

		/// <summary>
		/// The table of that name in any sheet, or null.
		/// </summary>
		internal Tables.ListObject kdQeZYtbA(string tableName)
		{
			for (int i = 0; i < Count; i++)
			{
				Tables.ListObjectCollection tables = this[i].wS0Ku9AWC();
				if (tables == null)
				{
					continue;
				}
				for (int j = 0; j < tables.Count; j++)
				{
					if (string.Compare(tables[j].DisplayName, tableName, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
					{
						return tables[j];
					}
				}
			}
			return null;
		}

		/// <summary>
		/// The range that a defined name of the workbook refers to, or null.
		/// </summary>
		internal Range GetRangeByName(string name)
		{
			int index = Names.FindIndex(name, -1, true);
			return index == -1 ? null : Names[index].GetRange();
		}

		/// <summary>
		/// The defined names by their upper-case text.
		/// </summary>
		internal Hashtable GetNameTable()
		{
			Hashtable table = new Hashtable();
			for (int i = 0; i < Names.Count; i++)
			{
				string text = Names[i].Text;
				if (text != null)
				{
					table[text.ToUpper()] = Names[i];
				}
			}
			return table;
		}

		/// <summary>
		/// Rebuilds the built-in names (filter ranges, print areas and titles) from the sheets.
		/// </summary>
		internal void RefreshNames()
		{
			Names.RebuildBuiltInNames();
		}

		// ----- styles -----

		internal CellStyles.StyleCollection GetStyleCollection()
		{
			return this.styles;
		}

		/// <summary>
		/// The style at that index of the style list, or null past its end.
		/// </summary>
		internal Style GetStyleAt(int index)
		{
			return index >= 0 && index < this.styles.Count ? this.styles[index] : null;
		}

		/// <summary>
		/// The index of the default cell style in the style list.
		/// </summary>
		internal int GetGlobalStyleIndex()
		{
			return 15;
		}

		/// <summary>
		/// The workbook's default cell style.
		/// </summary>
		internal Style bSHNNXiUoC()
		{
			return GetStyleAt(GetGlobalStyleIndex());
		}

		/// <summary>
		/// Makes style the workbook's default cell style.
		/// </summary>
		internal void SetDefaultStyle(Style style)
		{
			int index = GetGlobalStyleIndex();
			Style current = GetStyleAt(index);
			if (current == null)
			{
				this.styles.SetStyleAt(index, style);
				this.styles[index] = style;
			}
			else if (current != style)
			{
				current.Copy(style);
			}
			this.defaultFont = null;
		}

		/// <summary>
		/// The named styles of the workbook (those that a style record names).
		/// </summary>
		internal CellStyles.StyleCollection GetNamedStyles()
		{
			if (this.namedStyles == null)
			{
				this.namedStyles = new CellStyles.StyleCollection(this);
			}
			return this.namedStyles;
		}

		internal void AddNamedStyle(Style style)
		{
			GetNamedStyles().Add(style);
		}

		/// <summary>
		/// The differential formats that conditional formats, tables and pivot tables point at.
		/// </summary>
		internal CellStyles.StyleCollection GetDifferentialStyles()
		{
			if (this.differentialStyles == null)
			{
				this.differentialStyles = new CellStyles.StyleCollection(this);
			}
			return this.differentialStyles;
		}

		/// <summary>
		/// The table styles, or null while none were made.
		/// </summary>
		internal Tables.TableStyleCollection o0TOLHUTc()
		{
			return this.tableStyles;
		}

		internal Tables.TableStyleCollection GetTableStyles()
		{
			return TableStyles;
		}

		/// <summary>
		/// Called when the style list has been read: the cached default font is taken again.
		/// </summary>
		internal void RefreshStyles()
		{
			this.defaultFont = null;
		}

		internal void PrepareStyles()
		{
			RefreshStyles();
		}

		/// <summary>
		/// Takes the default font again from the default cell style.
		/// </summary>
		internal void RefreshDefaultFont()
		{
			this.defaultFont = null;
		}

		/// <summary>
		/// The font of the default cell style (the first font while no style list was read).
		/// </summary>
		internal Font teWNlluGJM()
		{
			if (this.defaultFont == null)
			{
				Style style = bSHNNXiUoC();
				if (style != null)
				{
					this.defaultFont = style.Font;
				}
				else if (this.fonts.Count > 0)
				{
					this.defaultFont = (Font)this.fonts[0];
				}
				else
				{
					this.defaultFont = new Font(this, null, true);
				}
			}
			return this.defaultFont;
		}

		internal Font GetDefaultFont()
		{
			return teWNlluGJM();
		}

		/// <summary>
		/// The font at that index of the font list (the first font for an index past its end).
		/// </summary>
		internal Font auy(int index)
		{
			if (index >= 0 && index < this.fonts.Count)
			{
				return (Font)this.fonts[index];
			}
			return this.fonts.Count > 0 ? (Font)this.fonts[0] : teWNlluGJM();
		}

		/// <summary>
		/// The index of a font equal to font in the font list; a copy is added when none is.
		/// </summary>
		internal int y6e7Z7su6(Font font)
		{
			for (int i = 0; i < this.fonts.Count; i++)
			{
				Font item = (Font)this.fonts[i];
				if (item == font || item.IsSameAs(font))
				{
					return i;
				}
			}
			Font copy = new Font(this, null, false);
			copy.CopyFrom(font);
			copy.SetIndex(this.fonts.Count);
			this.fonts.Add(copy);
			return this.fonts.Count - 1;
		}

		// ----- number formats -----

		/// <summary>
		/// The custom number format records (BiffRecords2.StringRecord: id and format text).
		/// </summary>
		internal ArrayList GetFormatRecords()
		{
			return this.formatRecords;
		}

		internal ArrayList GetSheetNameRecords()
		{
			return this.formatRecords;
		}

		/// <summary>
		/// The custom number format record of that id, or null.
		/// </summary>
		internal NumberFormatRecords.StringRecord GetFormatRecord(int id)
		{
			foreach (NumberFormatRecords.StringRecord record in this.formatRecords)
			{
				if (record.Flags() == id)
				{
					return record;
				}
			}
			return null;
		}

		/// <summary>
		/// The format code of a number format id: the custom record's text, else the built-in code.
		/// </summary>
		/// <summary>
		/// The format code of a number format: the workbook's own, else the built-in one.
		/// </summary>
		internal string T6luatGVD(int number)
		{
			return GikXRCuE1((short)number);
		}

		/// <summary>
		/// The smart tag types the workbook declares (kept with the smart tag settings).
		/// </summary>
		internal Markup.SmartTagOptions GetSmartTagTypes()
		{
			return this.workbook.Settings.method_9();
		}

		internal string GikXRCuE1(short id)
		{
			NumberFormatRecords.StringRecord record = GetFormatRecord(id);
			if (record != null && record.Text() != null)
			{
				return record.Text();
			}
			return App.CellFormatting.EnumConverters.GetBuiltInNumberFormat(id);
		}

		/// <summary>
		/// The highest custom number format id in use; new formats are numbered above it.
		/// </summary>
		internal ushort method_41()
		{
			return (ushort)this.maxFormatId;
		}

		internal void method_42(ushort id)
		{
			this.maxFormatId = id;
		}

		internal ushort GetMaxFormatId()
		{
			return method_41();
		}

		internal void SetMaxFormatId(ushort id)
		{
			method_42(id);
		}

		// ----- formulas -----

		/// <summary>
		/// The formula or pivot cache whose formula is being parsed, or null: name lookups made
		/// while parsing resolve against it.
		/// </summary>
		internal object method_2()
		{
			return this.parsingOwner;
		}

		internal void method_3(object owner)
		{
			this.parsingOwner = owner;
		}

		internal void SetActivePivotTable(global::Pivot.Cache.PivotTableData pivotTable)
		{
			this.parsingOwner = pivotTable;
		}

		internal FormulaManagement.FormulaManager GetFormulaParser()
		{
			return GetFormulaManager();
		}

		internal FormulaManagement.FormulaManager GetNameParser()
		{
			return GetFormulaManager();
		}

		/// <summary>
		/// Turns the tokens of a formula back into its text.
		/// </summary>
		internal CellTextResolvers.CellTextResolver method_4()
		{
			if (this.textResolver == null)
			{
				this.textResolver = new CellTextResolvers.CellTextResolver(this);
			}
			return this.textResolver;
		}

		private CellTextResolvers.CellTextResolver textResolver;

		/// <summary>
		/// The styler of the pivot table that a GETPIVOTDATA evaluation reads from, or null.
		/// </summary>
		internal object GetPivotStyler()
		{
			return this.pivotStyler;
		}

		internal void SetPivotStyler(PivotStyling.PivotTableStyler styler)
		{
			this.pivotStyler = styler;
		}

		private PivotStyling.PivotTableStyler pivotStyler;

		// ----- external links and the extern sheet table -----

		/// <summary>
		/// The workbooks that formulas refer to (SUPBOOK entries), this workbook's own entry
		/// included; empty while none was read or made.
		/// </summary>
		internal ExternalLinkTargets.LinkTargetCollection GetExternalLinks()
		{
			return this.links;
		}

		internal void method_40(ExternalLinkTargets.LinkTargetCollection links)
		{
			this.links = links;
		}

		internal void SetExternalLinks(ExternalLinkTargets.LinkTargetCollection links)
		{
			this.links = links;
		}

		internal ExternalLinkTargets.LinkTargetCollection GetLinkTargets()
		{
			return this.links;
		}

		internal void SetLinkTargets(ExternalLinkTargets.LinkTargetCollection links)
		{
			this.links = links;
		}

		internal ExternalLinkTargets.LinkTargetCollection GetExternalReferences()
		{
			return this.links;
		}

		/// <summary>
		/// The index of this workbook's own entry in the links (-1 while there is none).
		/// </summary>
		internal int GetSelfLinkIndex()
		{
			return this.selfLinkIndex;
		}

		internal void method_37(int index)
		{
			this.selfLinkIndex = index;
		}

		internal int GetSelfBookIndex()
		{
			return this.selfLinkIndex;
		}

		internal int GetOwnBookIndex()
		{
			return this.selfLinkIndex;
		}

		internal void SetSelfLinkIndex(int index)
		{
			this.selfLinkIndex = index;
		}

		/// <summary>
		/// The extern sheet table: each entry names a link and a first and last sheet of it.
		/// </summary>
		internal ExternReferences.ExternReferenceList GetExternSheets()
		{
			return this.externSheets;
		}

		internal ExternReferences.ExternReferenceList GetExternSheetTable()
		{
			return this.externSheets;
		}

		internal ExternReferences.ExternReferenceList GetExternalSheets()
		{
			return this.externSheets;
		}

		internal ExternReferences.ExternReferenceList GetSheetIndexTable()
		{
			return this.externSheets;
		}

		/// <summary>
		/// The external links of the workbook.
		/// </summary>
		internal ExternalLinkCollection ExternalLinks
		{
			get
			{
				if (this.externalLinks == null)
				{
					this.externalLinks = new ExternalLinkCollection(this);
				}
				return this.externalLinks;
			}
		}

		/// <summary>
		/// The references that wait until every sheet is read: the links of the workbook.
		/// </summary>
		internal ExternalLinkCollection PendingReferences
		{
			get { return ExternalLinks; }
		}

		/// <summary>
		/// Starts reading a binary workbook: the links and the extern sheet table start empty.
		/// </summary>
		internal void BeginLoad()
		{
			this.links = null;
			this.selfLinkIndex = -1;
			this.externSheets.Clear();
		}

		// ----- document properties and parts -----

		public Properties.BuiltInDocumentPropertyCollection BuiltInDocumentProperties
		{
			get
			{
				if (this.builtInProperties == null)
				{
					this.builtInProperties = new Properties.BuiltInDocumentPropertyCollection();
				}
				return this.builtInProperties;
			}
		}

		public Properties.CustomDocumentPropertyCollection CustomDocumentProperties
		{
			get
			{
				if (this.customProperties == null)
				{
					this.customProperties = new Properties.CustomDocumentPropertyCollection();
				}
				return this.customProperties;
			}
		}

		/// <summary>
		/// The built-in properties, or null while none were read or set.
		/// </summary>
		internal Properties.BuiltInDocumentPropertyCollection GetBuiltInPropertiesOrNull()
		{
			return this.builtInProperties;
		}

		/// <summary>
		/// The custom properties, or null while none were read or set.
		/// </summary>
		internal Properties.CustomDocumentPropertyCollection avb()
		{
			return this.customProperties;
		}

		public XmlMapCollection XmlMaps
		{
			get
			{
				if (this.xmlMaps == null)
				{
					this.xmlMaps = new XmlMapCollection();
				}
				return this.xmlMaps;
			}
		}

		internal Workbook GetXmlMaps()
		{
			return this.workbook;
		}

		/// <summary>
		/// The pivot caches of the workbook.
		/// </summary>
		internal PivotCacheCollections.PivotCacheCollection GetPivotCaches()
		{
			if (this.pivotCaches == null)
			{
				this.pivotCaches = new PivotCacheCollections.PivotCacheCollection(this);
			}
			return this.pivotCaches;
		}

		internal PivotCacheCollections.PivotCacheCollection GetPivotCacheList()
		{
			return GetPivotCaches();
		}

		internal PivotCacheCollections.PivotCacheCollection GetPivotTableCollection()
		{
			return GetPivotCaches();
		}

		/// <summary>
		/// The pivot caches, or null while none were made.
		/// </summary>
		internal PivotCacheCollections.PivotCacheCollection DQ4AxeTm1()
		{
			return this.pivotCaches;
		}

		internal bool HidePivotFieldList
		{
			get { return this.hidePivotFieldList; }
			set { this.hidePivotFieldList = value; }
		}

		internal bool IsRefreshAllConnections
		{
			get { return this.isRefreshAllConnections; }
			set { this.isRefreshAllConnections = value; }
		}

		// ----- protection, code name and options of the workbook -----

		/// <summary>
		/// The code name of the workbook's VBA object, or null.
		/// </summary>
		internal string GetCodeName()
		{
			return this.codeName;
		}

		internal void mMPl8pnSq(string codeName)
		{
			this.codeName = codeName;
		}

		internal void method_17(string codeName)
		{
			this.codeName = codeName;
		}

		/// <summary>
		/// The hash of the password that protects the workbook's structure (0 for none).
		/// </summary>
		internal ushort GetPasswordHash()
		{
			return this.passwordHash;
		}

		internal void SetPasswordHash(ushort hash)
		{
			this.passwordHash = hash;
		}

		/// <summary>
		/// Whether the structure (the sheets) of the workbook is protected.
		/// </summary>
		internal bool GetStructureProtected()
		{
			return this.isStructureProtected;
		}

		internal void SetStructureProtected(bool value)
		{
			this.isStructureProtected = value;
		}

		/// <summary>
		/// Whether the windows of the workbook are protected.
		/// </summary>
		internal bool GetWindowProtected()
		{
			return this.isWindowProtected;
		}

		internal void SetWindowProtected(bool value)
		{
			this.isWindowProtected = value;
		}

		/// <summary>
		/// Whether the workbook is protected at all, so that its protection records are written.
		/// </summary>
		internal bool HasProtection()
		{
			return this.isStructureProtected || this.isWindowProtected || this.passwordHash != 0;
		}

		/// <summary>
		/// Whether the workbook holds a VBA project.
		/// </summary>
		internal bool HasVbaProject()
		{
			return this.hasMacros;
		}

		internal void method_18(bool value)
		{
			this.hasMacros = value;
		}

		/// <summary>
		/// Whether the VBA project is marked as not signed.
		/// </summary>
		internal bool method_19()
		{
			return this.hasUnsignedMacros;
		}

		internal void method_20(bool value)
		{
			this.hasUnsignedMacros = value;
		}

		/// <summary>
		/// Whether formulas may use natural language labels.
		/// </summary>
		internal bool method_14()
		{
			return this.usesNaturalLanguageFormulas;
		}

		internal void method_15(bool value)
		{
			this.usesNaturalLanguageFormulas = value;
		}

		/// <summary>
		/// The value of the save-external-link-values record.
		/// </summary>
		internal ushort method_8()
		{
			return this.saveExternalLinkValues;
		}

		internal void method_9(ushort value)
		{
			this.saveExternalLinkValues = value;
		}

		/// <summary>
		/// The custom view records of the workbook, kept as read.
		/// </summary>
		internal ArrayList method_21()
		{
			return this.userViews;
		}

		internal ArrayList gkT8AhiWT()
		{
			return this.userViews;
		}

		/// <summary>
		/// The area that an embedding document shows (a CellArea), or null.
		/// </summary>
		internal object OleSize
		{
			get { return this.oleSize; }
			set { this.oleSize = value; }
		}

		// ----- ids -----

		internal int GetMaxObjectId()
		{
			return this.maxObjectId;
		}

		internal void SetMaxObjectId(int id)
		{
			this.maxObjectId = id;
		}

		internal int MaxTableId
		{
			get { return this.maxTableId; }
			set { this.maxTableId = value; }
		}

		/// <summary>
		/// A new id for a picture, one past the last given.
		/// </summary>
		internal int NextPictureId()
		{
			return ++this.lastPictureId;
		}

		// ----- resolution -----

		internal int GetDpi()
		{
			return Dpi;
		}

		internal int GetDefaultDpi()
		{
			return Dpi;
		}

		internal int GetHorizontalDpi()
		{
			return Dpi;
		}

		internal int GetVerticalDpi()
		{
			return Dpi;
		}

		/// <summary>
		/// What sizes in smart marker options are measured against: the resolution.
		/// </summary>
		internal int GetSizeContext()
		{
			return Dpi;
		}

		/// <summary>
		/// The width of a character of the default font, in pixels.
		/// </summary>
		internal double method_71()
		{
			return GetMaxDigitWidth();
		}

		// ----- encryption and the compound file -----

		/// <summary>
		/// The encryption header read from the file, or null.
		/// </summary>
		internal Rc4Encryption.CryptoInfo method_28()
		{
			return this.cryptoInfo;
		}

		internal void method_29(Rc4Encryption.CryptoInfo info)
		{
			this.cryptoInfo = info;
		}

		/// <summary>
		/// The strong encryption settings made for a save, or null.
		/// </summary>
		internal StandardEncryption.CompoundRecordData method_30()
		{
			return this.compoundRecordData;
		}

		internal void method_31(StandardEncryption.CompoundRecordData data)
		{
			this.compoundRecordData = data;
		}

		/// <summary>
		/// The compound file that a binary workbook is saved into, or null before the first save.
		/// </summary>
		internal CompoundFiles.CompoundFileHolder GetCompoundFile()
		{
			return this.compoundFile;
		}

		internal void SetCompoundFile(CompoundFiles.CompoundFileHolder holder)
		{
			this.compoundFile = holder;
		}

		/// <summary>
		/// The root storage of a new workbook compound file.
		/// </summary>
		internal static CacheStorage auk
		{
			get { return new CacheStorage(new System.Guid(0x00020820, 0, 0, 0xC0, 0, 0, 0, 0, 0, 0, 0x46)); }
		}

		/// <summary>
		/// The VBA project of the workbook as a compound file stream, or null.
		/// </summary>
		internal System.IO.Stream BnoZQKGn4()
		{
			return this.vbaProject;
		}

		internal System.IO.Stream UDnuGM9HW()
		{
			return this.vbaProject;
		}

		// ----- drawing group and other records of the binary workbook -----

		/// <summary>
		/// The drawing group of the workbook (pictures and shape id clusters), made when needed.
		/// </summary>
		internal Biff.BinaryDrawingGroup method_84()
		{
			if (this.drawingGroup == null)
			{
				this.drawingGroup = new Biff.BinaryDrawingGroup(this, default(BiffVersion.FileVersion));
			}
			return this.drawingGroup;
		}

		/// <summary>
		/// The drawing group, or null while none was read or made.
		/// </summary>
		internal Biff.BinaryDrawingGroup L3Oh22Ldi()
		{
			return this.drawingGroup;
		}

		/// <summary>
		/// Drops the drawing group.
		/// </summary>
		internal void RemoveDrawingGroup(Biff.BinaryDrawingGroup info)
		{
			this.drawingGroup = info;
		}

		/// <summary>
		/// The drawing group of the extended records, made when needed.
		/// </summary>
		internal Biff.BinaryDrawingGroup GetOrCreateDrawingGroup()
		{
			if (this.extendedDrawingGroup == null)
			{
				this.extendedDrawingGroup = new Biff.BinaryDrawingGroup(this, BiffVersion.DrawingRecordFormat.Extended);
			}
			return this.extendedDrawingGroup;
		}

		/// <summary>
		/// The drawing group of the extended records, or null.
		/// </summary>
		internal Biff.BinaryDrawingGroup GetDrawingGroup()
		{
			return this.extendedDrawingGroup;
		}

		/// <summary>
		/// The pictures of the workbook, kept by the drawing group.
		/// </summary>
		internal DrawingGroupPictures.PictureStore GetPictureStore()
		{
			return method_84().GetPictures();
		}

		/// <summary>
		/// The records of the workbook globals that are kept as read and written back.
		/// </summary>
		internal Biff.WorkbookGlobalRecords GetGlobalRecords()
		{
			if (this.globalRecords == null)
			{
				this.globalRecords = new Biff.WorkbookGlobalRecords();
			}
			return this.globalRecords;
		}

		// ----- listeners and smart markers -----

		/// <summary>
		/// The objects that are told when rows are inserted for smart markers.
		/// </summary>
		internal RowInsertListenerCollection GetRowListeners()
		{
			if (this.rowListeners == null)
			{
				this.rowListeners = new RowInsertListenerCollection();
			}
			return this.rowListeners;
		}

		/// <summary>
		/// Finds the smart markers of the sheets.
		/// </summary>
		internal SmartMarkerScanning.MarkerScanner MarkerScanner
		{
			get { return new SmartMarkerScanning.MarkerScanner(this); }
		}

		/// <summary>
		/// The workbook's shared strings, under the name the binary reader uses.
		/// </summary>
		internal SharedStringTables.SharedStringList DefinedNameStore
		{
			get { return SharedStrings; }
		}
	}
}
