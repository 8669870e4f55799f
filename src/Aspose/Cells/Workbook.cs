namespace Aspose.Cells
{
    /// <summary>
    /// A workbook: its worksheets, settings and saving.
    /// </summary>
    /// <remarks>
    /// The sheets and everything they share live in Worksheets (a WorksheetCollection); Settings
    /// holds the workbook-wide options. Initialize gives the workbook a fresh, empty collection
    /// with the built-in styles, as a loader does before it fills the workbook.
    /// </remarks>
    public class Workbook
    {
        private WorksheetCollection worksheets;

        private WorkbookSettings settings;

        private FileFormatType fileFormat = FileFormatType.Xlsx;

        private string fileName;

        /// <summary>
        /// A new workbook with one empty sheet.
        /// </summary>
        public Workbook()
        {
            Initialize();
            this.worksheets.Add();
        }

        public Workbook(string file)
        {
        }

        public Workbook(System.IO.Stream stream)
        {
        }

        /// <summary>
        /// Replaces the sheets, styles and settings by those of a new workbook without sheets.
        /// </summary>
        internal void Initialize()
        {
            this.worksheets = new WorksheetCollection(this);
            this.worksheets.GetStyles().InitializeDefaultStyles();
            this.settings = new WorkbookSettings();
        }

        public WorksheetCollection Worksheets
        {
            get { return this.worksheets; }
        }

        public WorkbookSettings Settings
        {
            get { return this.settings; }
        }

        /// <summary>
        /// The format the workbook was read from, or is saved as.
        /// </summary>
        public FileFormatType FileFormat
        {
            get { return this.fileFormat; }
            set { this.fileFormat = value; }
        }

        /// <summary>
        /// The path the workbook was opened from, or null.
        /// </summary>
        public string FileName
        {
            get { return this.fileName; }
            set { this.fileName = value; }
        }

        /// <summary>
        /// The default cell style, entry 15 of the style list.
        /// </summary>
        public Style DefaultStyle
        {
            get
            {
                CellStyles.StyleCollection styles = this.worksheets.GetStyles();
                return styles.Count > 15 ? styles[15] : (styles.Count > 0 ? styles[0] : null);
            }
        }
    }
}
