namespace Aspose.Cells
{
    /// <summary>
    /// The settings of a workbook: calculation, window, protection, regional and file options.
    /// </summary>
    public class WorkbookSettings
    {
        private Workbook workbook;

        private bool date1904;

        private CalcModeType calcMode = CalcModeType.Automatic;

        private int calcStackSize = 200;

        private bool iteration;

        private int maxIteration = 100;

        private double maxChange = 0.001;

        private bool precisionAsDisplayed;

        private bool recalculateBeforeSave = true;

        private bool reCalculateOnOpen = true;

        private bool createCalcChain = true;

        private bool checkCompatibility = true;

        private bool isR1C1;

        private DisplayDrawingObjects displayDrawingObjects = DisplayDrawingObjects.DisplayShapes;

        private System.Text.Encoding encoding = System.Text.Encoding.UTF8;

        private bool isHidden;

        private bool isMinimized;

        private bool isHScrollBarVisible = true;

        private bool isVScrollBarVisible = true;

        private bool showTabs = true;

        private int sheetTabBarWidth = 600;

        private int windowLeft;

        private int windowTop;

        private int windowWidth = 15360;

        private int windowHeight = 8190;

        private string password;

        private bool isWriteProtected;

        private ushort writeReservationHash;

        private bool recommendReadOnly;

        private bool shared;

        private bool reloadFlag;

        private CountryCode languageCode = CountryCode.Default;

        private CountryCode region = CountryCode.Default;

        private short codePage = 1200;

        private bool namesEscaped;

        private bool keepsSourceParts;

        private Markup.SmartTagOptions smartTagOptions;

        private bool calcOption;

        private string calculationId;

        private FontNames.FontNameDefaults fontDefaults;

        internal WorkbookSettings(Workbook workbook)
        {
            this.workbook = workbook;
        }

        /// <summary>
        /// Whether dates count from 1904-01-01 rather than from 1900-01-01.
        /// </summary>
        public bool Date1904
        {
            get { return this.date1904; }
            set { this.date1904 = value; }
        }

        // ----- calculation -----

        public CalcModeType CalcMode
        {
            get { return this.calcMode; }
            set { this.calcMode = value; }
        }

        /// <summary>
        /// How deep formulas that refer to other formulas are calculated before the rest waits.
        /// </summary>
        public int CalcStackSize
        {
            get { return this.calcStackSize; }
            set { this.calcStackSize = value; }
        }

        public bool Iteration
        {
            get { return this.iteration; }
            set { this.iteration = value; }
        }

        public int MaxIteration
        {
            get { return this.maxIteration; }
            set { this.maxIteration = value; }
        }

        public double MaxChange
        {
            get { return this.maxChange; }
            set { this.maxChange = value; }
        }

        public bool PrecisionAsDisplayed
        {
            get { return this.precisionAsDisplayed; }
            set { this.precisionAsDisplayed = value; }
        }

        public bool RecalculateBeforeSave
        {
            get { return this.recalculateBeforeSave; }
            set { this.recalculateBeforeSave = value; }
        }

        public bool ReCalculateOnOpen
        {
            get { return this.reCalculateOnOpen; }
            set { this.reCalculateOnOpen = value; }
        }

        public bool CreateCalcChain
        {
            get { return this.createCalcChain; }
            set { this.createCalcChain = value; }
        }

        /// <summary>
        /// Whether a binary save checks the workbook for features that older versions lose.
        /// </summary>
        public bool CheckComptiliblity
        {
            get { return this.checkCompatibility; }
            set { this.checkCompatibility = value; }
        }

        /// <summary>
        /// Whether formulas are shown in the R1C1 reference style.
        /// </summary>
        internal bool method_1()
        {
            return this.isR1C1;
        }

        internal void SetR1C1Mode(bool isR1C1)
        {
            this.isR1C1 = isR1C1;
        }

        /// <summary>
        /// Whether the grid has the rows and columns of the package formats (rather than the
        /// 65536 rows and 256 columns of the binary format).
        /// </summary>
        internal bool IsExtendedGrid
        {
            get { return this.workbook == null || this.workbook.FileFormat != FileFormatType.Default; }
        }

        /// <summary>
        /// The last row index of the grid.
        /// </summary>
        internal int MaxRow
        {
            get { return IsExtendedGrid ? 1048575 : 65535; }
        }

        /// <summary>
        /// The token layout that the workbook's formulas are compiled to.
        /// </summary>
        internal FormulaVersions.FormulaVersion FormulaVersion
        {
            get { return IsExtendedGrid ? FormulaVersions.FormulaVersion.Extended : FormulaVersions.FormulaVersion.Legacy; }
        }

        /// <summary>
        /// Whether names in formula text carry escaped characters to be decoded.
        /// </summary>
        internal bool FHHULn6on
        {
            get { return this.namesEscaped; }
            set { this.namesEscaped = value; }
        }

        // ----- window -----

        public DisplayDrawingObjects DisplayDrawingObjects
        {
            get { return this.displayDrawingObjects; }
            set { this.displayDrawingObjects = value; }
        }

        public bool IsHidden
        {
            get { return this.isHidden; }
            set { this.isHidden = value; }
        }

        public bool IsMinimized
        {
            get { return this.isMinimized; }
            set { this.isMinimized = value; }
        }

        public bool IsHScrollBarVisible
        {
            get { return this.isHScrollBarVisible; }
            set { this.isHScrollBarVisible = value; }
        }

        public bool IsVScrollBarVisible
        {
            get { return this.isVScrollBarVisible; }
            set { this.isVScrollBarVisible = value; }
        }

        public bool ShowTabs
        {
            get { return this.showTabs; }
            set { this.showTabs = value; }
        }

        /// <summary>
        /// The width of the sheet tab bar, in thousandths of the window's width.
        /// </summary>
        public int SheetTabBarWidth
        {
            get { return this.sheetTabBarWidth; }
            set { this.sheetTabBarWidth = value; }
        }

        /// <summary>
        /// The window's position and size, in twips.
        /// </summary>
        internal int GetWindowLeft()
        {
            return this.windowLeft;
        }

        internal int GetWindowTop()
        {
            return this.windowTop;
        }

        internal int GetWindowWidth()
        {
            return this.windowWidth;
        }

        internal int GetWindowHeight()
        {
            return this.windowHeight;
        }

        internal void SetWindowLeft(ushort value)
        {
            this.windowLeft = value;
        }

        internal void SetWindowTop(ushort value)
        {
            this.windowTop = value;
        }

        internal void SetWindowWidth(ushort value)
        {
            this.windowWidth = value;
        }

        internal void SetWindowHeight(ushort value)
        {
            this.windowHeight = value;
        }

        internal void method_13(int value)
        {
            this.windowLeft = value;
        }

        internal void method_15(int value)
        {
            this.windowTop = value;
        }

        internal void method_17(int value)
        {
            this.windowWidth = value;
        }

        internal void method_19(int value)
        {
            this.windowHeight = value;
        }

        // ----- protection and sharing -----

        /// <summary>
        /// The password that a save encrypts the workbook with, or null.
        /// </summary>
        public string Password
        {
            get { return this.password; }
            set { this.password = value; }
        }

        public bool IsWriteProtected
        {
            get { return this.isWriteProtected; }
            set { this.isWriteProtected = value; }
        }

        /// <summary>
        /// The hash of the password that write access is reserved with.
        /// </summary>
        internal void method_5(ushort hash)
        {
            this.writeReservationHash = hash;
        }

        internal ushort method_4()
        {
            return this.writeReservationHash;
        }

        public bool RecommendReadOnly
        {
            get { return this.recommendReadOnly; }
            set { this.recommendReadOnly = value; }
        }

        public bool Shared
        {
            get { return this.shared; }
            set { this.shared = value; }
        }

        /// <summary>
        /// Whether the workbook is read again when the file changes.
        /// </summary>
        internal bool ReloadFlag
        {
            get { return this.reloadFlag; }
            set { this.reloadFlag = value; }
        }

        /// <summary>
        /// Whether the parts of the source package that the engine does not model are copied
        /// into a package save.
        /// </summary>
        internal bool method_7()
        {
            return this.keepsSourceParts;
        }

        internal void method_8(bool value)
        {
            this.keepsSourceParts = value;
        }

        // ----- regional settings -----

        public CountryCode LanguageCode
        {
            get { return this.languageCode; }
            set { this.languageCode = value; }
        }

        public CountryCode Region
        {
            get { return this.region; }
            set { this.region = value; }
        }

        /// <summary>
        /// The code page of the workbook's text (1200 for UTF-16).
        /// </summary>
        internal short QYx7GRaat
        {
            get { return this.codePage; }
            set { this.codePage = value; }
        }

        /// <summary>
        /// The encoding that text files (HTML) are read and written in.
        /// </summary>
        public System.Text.Encoding Encoding
        {
            get { return this.encoding; }
            set { this.encoding = value; }
        }

        /// <summary>
        /// Whether the workbook is saved in a format that keeps macros.
        /// </summary>
        internal bool IsMacroFormat()
        {
            FileFormatType format = this.workbook == null ? FileFormatType.Xlsx : this.workbook.FileFormat;
            return format == FileFormatType.Xlsm || format == FileFormatType.Xltm;
        }

        /// <summary>
        /// The smart tag settings and declared smart tag types (made on first use).
        /// </summary>
        internal Markup.SmartTagOptions method_9()
        {
            if (this.smartTagOptions == null)
            {
                this.smartTagOptions = new Markup.SmartTagOptions();
            }
            return this.smartTagOptions;
        }

        /// <summary>
        /// The option of the calculation properties that the package reader sets from its text.
        /// </summary>
        internal void method_2(bool value)
        {
            this.calcOption = value;
        }

        /// <summary>
        /// The id of the calculation engine that last calculated the workbook, as read.
        /// </summary>
        internal string CalculationId
        {
            get { return this.calculationId; }
            set { this.calculationId = value; }
        }

        /// <summary>
        /// The default font names of the workbook's scripts, as read.
        /// </summary>
        internal void method_22(FontNames.FontNameDefaults fonts)
        {
            this.fontDefaults = fonts;
        }

        /// <summary>
        /// The number formats of the workbook (its own, else the built-in ones), by number.
        /// </summary>
        internal WorksheetCollection method_3()
        {
            return this.workbook.Worksheets;
        }
    }
}
