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

        internal WorkbookSettings settings;

        private FileFormatType fileFormat = FileFormatType.Xlsx;

        private string fileName;

        private WorkbookLoadState loadState;

        private App.LinkCleanup.LinkCleaner linkCleaner;

        private NYN9OyULivfUDlnS0f2.SignatureVerifier signatureVerifier;

        private Properties.ContentTypePropertyCollection contentTypeProperties;

        private System.Collections.Hashtable embeddedFiles = new System.Collections.Hashtable();

        private SaveOptions saveOptions;

        private string ribbonXml;


        private EncryptionType encryptionType = EncryptionType.XOR;

        private int keyLength = 40;

        private Calculation2.EngineRouter calcEngine;

        private bool calcEngineIsNew;

        private Tracking.RangeTracker rangeTracker;

        private bool cellIndexPresent;

        private SpreadsheetExport4.WorkbookPackager packager;

        private byte[] connectionData;

        private WorkbookTheme theme;

        /// <summary>
        /// A new workbook with one empty sheet.
        /// </summary>
        public Workbook()
        {
            Initialize();
            this.worksheets.Add();
        }

        /// <summary>
        /// Opens the workbook of a file: a package (xlsx family, .xlsb, ODS), a compound file (an
        /// .xls, or an encrypted package) or a SpreadsheetML 2003 XML file.
        /// </summary>
        public Workbook(string file) : this(file, null)
        {
        }

        /// <summary>
        /// Opens the workbook of a file with load options: HTML options read an HTML page, text
        /// options a text file of separated values into the first sheet from A1; other options
        /// read the file by its kind, as without options. The options' password opens an
        /// encrypted file.
        /// </summary>
        public Workbook(string file, LoadOptions options)
        {
            Initialize();
            this.fileName = file;
            if (LoadByOptions(file, null, options))
            {
                return;
            }
            System.IO.Stream stream = System.IO.File.Open(file, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
            try
            {
                Load(file, stream);
            }
            finally
            {
                if (this.loadState == null)
                {
                    stream.Close();
                }
            }
        }

        /// <summary>
        /// Opens the workbook of a file held in a stream (which must be seekable).
        /// </summary>
        public Workbook(System.IO.Stream stream) : this(stream, null)
        {
        }

        /// <summary>
        /// Opens the workbook of a file held in a stream with load options, as the constructor
        /// that takes a path with load options does.
        /// </summary>
        public Workbook(System.IO.Stream stream, LoadOptions options)
        {
            Initialize();
            if (!LoadByOptions(null, stream, options))
            {
                Load(null, stream);
            }
        }

        /// <summary>
        /// Sets the options' password on the settings, where the readers read it; HTML options
        /// take the file (the path, or else the stream) to the HTML reader and text options to
        /// the text importer, and answer true. Other options answer false.
        /// </summary>
        private bool LoadByOptions(string file, System.IO.Stream stream, LoadOptions options)
        {
            if (options == null)
            {
                return false;
            }
            this.settings.Password = options.Password;
            if (options is HTMLLoadOptions)
            {
                HtmlLoading.HtmlWorkbookLoader loader = new HtmlLoading.HtmlWorkbookLoader(null);
                if (file != null)
                {
                    loader.LoadFromPath(file, this, options);
                }
                else
                {
                    loader.LoadFromStream(stream, this, options);
                }
                return true;
            }
            TxtLoadOptions text = options as TxtLoadOptions;
            if (text == null)
            {
                return false;
            }
            this.worksheets.Add();
            if (file != null)
            {
                TextImport.CsvImporter.ImportFile(file, this.worksheets[0].Cells, 0, 0, text);
            }
            else
            {
                System.IO.StreamReader reader = text.DetectEncoding ? new System.IO.StreamReader(stream) : new System.IO.StreamReader(stream, text.Encoding);
                TextImport.CsvImporter.ImportFromReader(reader, this.worksheets[0].Cells, 0, 0, text);
            }
            return true;
        }

        /// <summary>
        /// Reads the file by its kind: a compound file (D0 CF 11 E0) by LoadCompoundFile, a file
        /// whose text starts with markup by the SpreadsheetML 2003 reader, a package by its parts:
        /// a binary workbook part makes it an .xlsb, a content part an ODS spreadsheet, anything
        /// else an xlsx-family package. The package of an xlsx or .xlsb stays the workbook's
        /// source (closed when reading ends, opened again when a part is read later).
        /// </summary>
        private void Load(string file, System.IO.Stream stream)
        {
            byte[] head = new byte[256];
            int read = stream.Read(head, 0, head.Length);
            stream.Position = 0;
            if (read >= 4 && head[0] == 0xD0 && head[1] == 0xCF && head[2] == 0x11 && head[3] == 0xE0)
            {
                LoadCompoundFile(file, stream);
                return;
            }
            if (new System.IO.StreamReader(new System.IO.MemoryStream(head, 0, read)).ReadToEnd().TrimStart().StartsWith("<"))
            {
                new SheetXmlImport2.WorkbookXmlLoader().Load(stream, this);
                return;
            }
            if (read < 4 || head[0] != 0x50 || head[1] != 0x4B || head[2] != 3 || head[3] != 4)
            {
                throw new CellsException(ExceptionType.FileFormat, "The file is not a spreadsheet package.");
            }
            WorkbookLoadSource source = new WorkbookLoadSource(file, stream);
            ez.PackageArchive archive = source.Archive;
            this.linkCleaner = new App.LinkCleanup.LinkCleaner(this);
            this.linkCleaner.Package = new wnatcfj7U4bsiH1JAfl.WorkbookPackage();
            this.linkCleaner.Package.eep = source;
            this.linkCleaner.Package.Obo86LMKT = archive;
            if (archive.IndexOf("xl/workbook.bin", true) != -1)
            {
                this.loadState = new WorkbookLoadState(source);
                this.fileFormat = FileFormatType.Xlsb;
                new WorkbookLoading3.WorkbookLoader(this).Load();
            }
            else if (archive.IndexOf("content.xml", true) != -1 && archive.IndexOf("xl/workbook.xml", true) == -1)
            {
                stream.Position = 0;
                new Loading.WorkbookLoader(this).LoadFromStream(stream);
            }
            else
            {
                this.loadState = new WorkbookLoadState(source);
                this.fileFormat = archive.IndexOf("xl/vbaProject.bin", true) != -1 ? FileFormatType.Xlsm : FileFormatType.Xlsx;
                try
                {
                    new WorkbookLoading.WorkbookLoader(this).Load();
                }
                finally
                {
                    source.Close();
                }
            }
        }

        /// <summary>
        /// A compound file that holds an encrypted package is checked with the settings'
        /// password, which it refuses when wrong or missing, then decrypted and read as a
        /// package; any other compound file goes to the .xls reader.
        /// </summary>
        private void LoadCompoundFile(string file, System.IO.Stream stream)
        {
            B8VYxonXDH5hM8rfHAn.CompoundFileHolder compoundFile = new B8VYxonXDH5hM8rfHAn.CompoundFileHolder(stream);
            if (compoundFile.GetRoot().GetStream("EncryptedPackage") == null)
            {
                new Spreadsheet.Import.SheetRecordReader(this).LoadStorage(compoundFile);
                return;
            }
            Encryption.PasswordVerifier verifier = new Encryption.PasswordVerifier(compoundFile, this.settings.Password);
            if (!verifier.CheckVerifier())
            {
                throw new CellsException(ExceptionType.IncorrectPassword, "The password is not correct.");
            }
            if (file != null)
            {
                stream.Close();
            }
            Load(null, verifier.DecryptPayload());
        }

        /// <summary>
        /// Replaces the sheets, styles and settings by those of a new workbook without sheets.
        /// </summary>
        internal void Initialize()
        {
            this.worksheets = new WorksheetCollection(this);
            this.worksheets.GetStyles().InitializeDefaultStyles();
            this.settings = new WorkbookSettings(this);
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

        internal FileFormatType DeM0DBMsc
        {
            get { return this.fileFormat; }
            set { this.fileFormat = value; }
        }

        /// <summary>
        /// The code name of the workbook's VBA project, or null.
        /// </summary>
        internal string CodeName
        {
            get { return this.worksheets.xlHPHYKXX(); }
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
    
        // ----- loading -----

        /// <summary>
        /// What the readers keep of the package the workbook was read from, or null.
        /// </summary>
        internal WorkbookLoadState LoadState
        {
            get { return this.loadState; }
        }

        internal WorkbookLoadState InternalData
        {
            get { return this.loadState; }
        }

        /// <summary>
        /// The load state under the names the readers and writers give it: its warnings and its
        /// kept extension data.
        /// </summary>
        internal WorkbookLoadState InternalSettings
        {
            get { return this.loadState; }
        }

        internal WorkbookLoadState ExtendedSettings
        {
            get { return this.loadState; }
        }

        internal WorkbookLoadState Extensions
        {
            get { return this.loadState; }
        }

        /// <summary>
        /// The path the workbook was opened from, or null.
        /// </summary>
        internal string method_19()
        {
            return this.fileName;
        }

        /// <summary>
        /// What the package reader keeps of the parts it does not model, to copy them on save.
        /// </summary>
        internal App.LinkCleanup.LinkCleaner ati
        {
            get { return this.linkCleaner; }
            set { this.linkCleaner = value; }
        }

        /// <summary>
        /// The files that the package embeds beside its parts, by part name.
        /// </summary>
        internal System.Collections.Hashtable GetEmbeddedFiles()
        {
            return this.embeddedFiles;
        }

        internal System.Collections.Hashtable method_33()
        {
            return this.embeddedFiles;
        }

        /// <summary>
        /// The ribbon customisation part, as read.
        /// </summary>
        internal string RibbonXml
        {
            get { return this.ribbonXml; }
            set { this.ribbonXml = value; }
        }

        // ----- signatures and macros -----

        /// <summary>
        /// Whether the package the workbook was read from holds digital signatures.
        /// </summary>
        public bool IsDigitallySigned
        {
            get
            {
                if (this.loadState == null || this.loadState.Source == null)
                {
                    return false;
                }
                ez.PackageArchive archive = this.loadState.Source.Archive;
                if (archive == null)
                {
                    return this.signatureVerifier != null;
                }
                foreach (Threading2.ArchiveEntry entry in archive)
                {
                    if (entry.GetName().StartsWith("_xmlsignatures/", System.StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        internal NYN9OyULivfUDlnS0f2.SignatureVerifier DigitalSignatureVerifier
        {
            get { return this.signatureVerifier; }
            set { this.signatureVerifier = value; }
        }

        /// <summary>
        /// Whether the workbook holds a VBA project.
        /// </summary>
        public bool HasMacro
        {
            get { return this.worksheets.vyVgQ19cd(); }
        }

        public Properties.ContentTypePropertyCollection ContentTypeProperties
        {
            get
            {
                if (this.contentTypeProperties == null)
                {
                    this.contentTypeProperties = new Properties.ContentTypePropertyCollection();
                }
                return this.contentTypeProperties;
            }
        }

        // ----- encryption -----

        /// <summary>
        /// How a binary save encrypts the workbook when it has a password.
        /// </summary>
        internal EncryptionType method_12()
        {
            return this.encryptionType;
        }

        internal void method_13(EncryptionType type)
        {
            this.encryptionType = type;
        }

        /// <summary>
        /// The key length in bits of the encryption.
        /// </summary>
        internal int method_14()
        {
            return this.keyLength;
        }

        internal void method_15(int bits)
        {
            this.keyLength = bits;
        }

        // ----- palette -----

        public void ChangePalette(System.Drawing.Color color, int index)
        {
            this.worksheets.method_24().Add(color, index);
        }

        public bool IsColorInPalette(System.Drawing.Color color)
        {
            return this.worksheets.method_24().ContainsColor(color);
        }

        // ----- saving -----

        /// <summary>
        /// The options of the save under way (or the last one), or null.
        /// </summary>
        internal SaveOptions SaveOptions
        {
            get { return this.saveOptions; }
        }

        internal SaveOptions GetSaveOptions()
        {
            return this.saveOptions;
        }

        /// <summary>
        /// Saves the workbook; the format follows the file's extension (.xlsm, .xltx and .xltm
        /// give those formats, any other the xlsx format).
        /// </summary>
        public void Save(string fileName)
        {
            using (System.IO.FileStream stream = new System.IO.FileStream(fileName, System.IO.FileMode.Create, System.IO.FileAccess.Write))
            {
                Save(stream, FormatOf(fileName));
            }
        }

        /// <summary>
        /// Sends the workbook in the given format to an HTTP response as an attachment named
        /// after fileName; without a response it is saved to that file.
        /// </summary>
        public void Save(string fileName, SaveType saveType, FileFormatType fileFormatType, System.Web.HttpResponse response)
        {
            if (response == null)
            {
                Save(fileName);
                return;
            }
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            Save(stream, fileFormatType == FileFormatType.Default ? FormatOf(fileName) : fileFormatType);
            response.Clear();
            response.AddHeader("Content-Disposition", "attachment; filename=" + System.IO.Path.GetFileName(fileName));
            response.BinaryWrite(stream.ToArray());
        }

        private void Save(System.IO.Stream stream, FileFormatType format)
        {
            OoxmlSaveOptions options = new OoxmlSaveOptions();
            this.saveOptions = options;
            new App.Export.WorkbookSaver(this, stream, format, options).Save();
        }

        /// <summary>
        /// Signs the package just written to the stream with those of the workbook's signatures
        /// whose certificate holds a private key; the stream is left as it is when there are none.
        /// </summary>
        internal void Nhq49s99k(System.IO.Stream stream)
        {
            if (this.signatureVerifier == null || this.signatureVerifier.Signatures() == null)
            {
                return;
            }
            DigitalSignatures.DigitalSignatureCollection signatures = new DigitalSignatures.DigitalSignatureCollection();
            foreach (DigitalSignatures.DigitalSignature signature in this.signatureVerifier.Signatures())
            {
                if (signature.Certificate != null && signature.Certificate.HasPrivateKey)
                {
                    signatures.drq.Add(signature);
                }
            }
            if (signatures.drq.Count == 0)
            {
                return;
            }
            new DigitalSigning.DigitalSignatureBuilder(signatures).SignStream(stream);
        }

        private static FileFormatType FormatOf(string fileName)
        {
            switch (System.IO.Path.GetExtension(fileName).ToLowerInvariant())
            {
                case ".xlsm":
                    return FileFormatType.Xlsm;
                case ".xltx":
                    return FileFormatType.Xltx;
                case ".xltm":
                    return FileFormatType.Xltm;
                default:
                    return FileFormatType.Xlsx;
            }
        }

        // ----- theme -----

        /// <summary>
        /// The theme of the workbook (its colour and font schemes), made on first use; the theme
        /// reader fills it.
        /// </summary>
        internal WorkbookTheme Styles
        {
            get
            {
                if (this.theme == null)
                {
                    this.theme = new WorkbookTheme(this);
                }
                return this.theme;
            }
        }

        internal WorkbookTheme YQiVKI6EV
        {
            get { return Styles; }
        }

        internal WorkbookTheme Globalization
        {
            get { return Styles; }
        }

        // ----- calculation -----

        /// <summary>
        /// Whether the formulas of the workbook are kept in the extended token layout, which the
        /// new evaluator reads (the legacy evaluator reads the binary-format layout).
        /// </summary>
        internal bool UsesNewEngine()
        {
            return this.settings.FormulaVersion == oo.FormulaVersion.Extended;
        }

        internal bool method_24()
        {
            return UsesNewEngine();
        }

        /// <summary>
        /// Whether the workbook has the large grid of the package formats (not the binary format).
        /// </summary>
        internal bool method_23()
        {
            return this.settings.IsExtendedGrid;
        }

        /// <summary>
        /// The calculation engine of the workbook: the evaluator that reads its token layout. A new
        /// one is made when the layout changed since the last was made.
        /// </summary>
        internal Calculation2.EngineRouter CalcEngine
        {
            get
            {
                bool isNew = UsesNewEngine();
                if (this.calcEngine == null || this.calcEngineIsNew != isNew)
                {
                    this.calcEngine = new Calculation2.EngineRouter(this);
                    this.calcEngineIsNew = isNew;
                }
                return this.calcEngine;
            }
        }

        internal Calculation2.EngineRouter o0LEVIagk
        {
            get { return CalcEngine; }
        }

        /// <summary>
        /// The ranges that each formula cell read while it was calculated.
        /// </summary>
        internal Tracking.RangeTracker UVA1GdrQy
        {
            get
            {
                if (this.rangeTracker == null)
                {
                    this.rangeTracker = new Tracking.RangeTracker();
                }
                return this.rangeTracker;
            }
        }

        /// <summary>
        /// Calculates every formula of the workbook: the calculation state of each formula cell is
        /// reset, the engine's caches are dropped, then each formula cell is calculated (a cell
        /// that another formula reads is calculated on that read) and its value stored.
        /// </summary>
        public void CalculateFormula()
        {
            Calculation2.EngineRouter engine = CalcEngine;
            NApn4iE1W();
            System.Collections.ArrayList formulaCells = new System.Collections.ArrayList();
            for (int i = 0; i < this.worksheets.Count; i++)
            {
                RowCollection rows = this.worksheets[i].Cells.Rows;
                for (int r = 0; r < rows.Count; r++)
                {
                    Row row = rows.GetRowByIndex(r);
                    for (int c = 0; c < row.method_0(); c++)
                    {
                        Cell cell = row.GetCellByIndex(c);
                        if (cell.IsFormula)
                        {
                            cell.method_61(0);
                            formulaCells.Add(cell);
                        }
                    }
                }
            }
            foreach (Cell cell in formulaCells)
            {
                engine.EvaluateCell(cell);
            }
            engine.Reset();
        }

        /// <summary>
        /// Drops what the calculation keeps between runs (cached range values, read ranges), as
        /// cells are about to change under it.
        /// </summary>
        internal void NApn4iE1W()
        {
            if (this.calcEngine != null)
            {
                this.calcEngine.Calculate();
            }
            if (this.rangeTracker != null)
            {
                this.rangeTracker.Clear();
            }
        }

        /// <summary>
        /// Releases the data the workbook caches for calculation while a long export runs.
        /// </summary>
        internal void ClearData()
        {
            NApn4iE1W();
        }

        // ----- long jobs -----

        /// <summary>
        /// The point where a long job (a load, an export) may be stopped or report its progress.
        /// Nothing in this program asks a workbook to stop or listens to its progress, so the jobs
        /// go on.
        /// </summary>
        internal void CheckInterrupt()
        {
        }

        internal void oXmQ0gCXV()
        {
            CheckInterrupt();
        }

        internal void PrepareForExport()
        {
            CheckInterrupt();
        }

        internal void ReportProgress()
        {
            CheckInterrupt();
        }

        // ----- reading and writing -----

        /// <summary>
        /// Whether the binary sheet being read holds a cell index (DBCELL records); set again
        /// for each sheet.
        /// </summary>
        internal void MarkCellIndexPresent()
        {
            this.cellIndexPresent = true;
        }

        internal void ResetReadState()
        {
            this.cellIndexPresent = false;
        }

        /// <summary>
        /// The packager of the package save under way.
        /// </summary>
        internal void SetPackager(SpreadsheetExport4.WorkbookPackager packager)
        {
            this.packager = packager;
        }

        /// <summary>
        /// The data connections part of the package the workbook was read from, or null (a
        /// connections part is written only when there is one).
        /// </summary>
        internal byte[] ConnectionData
        {
            get { return this.connectionData; }
        }

        internal byte[] axkmQBgmd
        {
            get { return this.connectionData; }
        }

        /// <summary>
        /// The defined names, which also turn stored formula data into text.
        /// </summary>
        internal NameCollection GetNames()
        {
            return this.worksheets.Names;
        }
    }
}
