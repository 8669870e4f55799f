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

        private CalculationRouting.EngineRouter calcEngine;

        private bool calcEngineIsNew;

        private Tracking.RangeTracker rangeTracker;

        private bool cellIndexPresent;

        private WorkbookPackageWriting.WorkbookPackager packager;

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
                new SpreadsheetMlImport.WorkbookXmlLoader().Load(stream, this);
                return;
            }
            if (read < 4 || head[0] != 0x50 || head[1] != 0x4B || head[2] != 3 || head[3] != 4)
            {
                throw new CellsException(ExceptionType.FileFormat, "The file is not a spreadsheet package.");
            }
            WorkbookLoadSource source = new WorkbookLoadSource(file, stream);
            PackageArchives.PackageArchive archive = source.Archive;
            this.linkCleaner = new App.LinkCleanup.LinkCleaner(this);
            this.linkCleaner.Package = new LinkCleanupPackages.WorkbookPackage();
            this.linkCleaner.Package.eep = source;
            this.linkCleaner.Package.Obo86LMKT = archive;
            if (archive.IndexOf("xl/workbook.bin", true) != -1)
            {
                this.loadState = new WorkbookLoadState(source);
                this.fileFormat = FileFormatType.Xlsb;
                new BinaryWorkbookLoading.WorkbookLoader(this).Load();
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
        /// package: standard encryption (version 3.2 or 4.2) by the package encryptor, agile
        /// encryption by the password verifier. Any other compound file goes to the .xls reader.
        /// </summary>
        private void LoadCompoundFile(string file, System.IO.Stream stream)
        {
            CompoundFiles.CompoundFileHolder compoundFile = new CompoundFiles.CompoundFileHolder(stream);
            System.IO.MemoryStream encrypted = compoundFile.GetRoot().GetStream("EncryptedPackage");
            if (encrypted == null)
            {
                new Spreadsheet.Import.SheetRecordReader(this).LoadStorage(compoundFile);
                return;
            }
            byte[] info = compoundFile.GetRoot().GetStream("EncryptionInfo").ToArray();
            System.IO.Stream package = null;
            if (info[2] == 2)
            {
                EncryptedPackage.PackageEncryptor encryptor = new EncryptedPackage.PackageEncryptor(info, this.settings.Password);
                package = encryptor.VerifyPassword() ? encryptor.DecryptStream(encrypted) : null;
            }
            else
            {
                Encryption.PasswordVerifier verifier = new Encryption.PasswordVerifier(compoundFile, this.settings.Password);
                package = verifier.CheckVerifier() ? verifier.DecryptPayload() : null;
            }
            if (package == null)
            {
                throw new CellsException(ExceptionType.IncorrectPassword, "The password is not correct.");
            }
            if (file != null)
            {
                stream.Close();
            }
            Load(null, package);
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
            get { return this.worksheets.GetCodeName(); }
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
        internal string GetFileName()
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
                PackageArchives.PackageArchive archive = this.loadState.Source.Archive;
                if (archive == null)
                {
                    return this.signatureVerifier != null;
                }
                foreach (PackageArchiveEntries.ArchiveEntry entry in archive)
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
            get { return this.worksheets.HasVbaProject(); }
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
            this.worksheets.GetPalette().Add(color, index);
        }

        public bool IsColorInPalette(System.Drawing.Color color)
        {
            return this.worksheets.GetPalette().ContainsColor(color);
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
        /// Saves the workbook; the writer follows the file's extension: .xls, .htm/.html,
        /// .mht/.mhtml, .ods, .tif/.tiff, .svg, .xps and .pdf go to their writers and .dif is
        /// refused; .xlsm, .xltx and .xltm give those package formats, any other the xlsx format.
        /// </summary>
        public void Save(string fileName)
        {
            using (System.IO.FileStream stream = new System.IO.FileStream(fileName, System.IO.FileMode.Create, System.IO.FileAccess.Write))
            {
                Save(stream, fileName);
            }
        }

        /// <summary>
        /// Saves the workbook to a file in the format of the options (an xlsx-family package takes
        /// its kind from the file's extension).
        /// </summary>
        public void Save(string fileName, SaveOptions options)
        {
            using (System.IO.FileStream stream = new System.IO.FileStream(fileName, System.IO.FileMode.Create, System.IO.FileAccess.Write))
            {
                Save(stream, options, FormatOf(fileName));
            }
        }

        /// <summary>
        /// Saves the workbook to a stream in the format of the options.
        /// </summary>
        public void Save(System.IO.Stream stream, SaveOptions options)
        {
            Save(stream, options, FileFormatType.Xlsx);
        }

        /// <summary>
        /// Sends the workbook in the given format to an HTTP response, inline or as an attachment,
        /// named after fileName (the default format follows its extension); without a response it
        /// is saved to that file.
        /// </summary>
        public void Save(string fileName, ContentDisposition saveType, FileFormatType fileFormatType, System.Web.HttpResponse response)
        {
            if (response == null)
            {
                Save(fileName);
                return;
            }
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            if (fileFormatType == FileFormatType.Default)
            {
                Save(stream, fileName);
            }
            else
            {
                Save(stream, new OoxmlSaveOptions(), fileFormatType);
            }
            response.Clear();
            response.AddHeader("Content-Disposition", (saveType == ContentDisposition.Inline ? "inline" : "attachment") + "; filename=" + System.IO.Path.GetFileName(fileName));
            response.BinaryWrite(stream.ToArray());
        }

        private void Save(System.IO.Stream stream, string fileName)
        {
            string extension = System.IO.Path.GetExtension(fileName).ToLowerInvariant();
            if (extension == ".ods")
            {
                new WorkbookExport.WorkbookExporter(this).Export(stream);
            }
            else if (extension == ".mht" || extension == ".mhtml")
            {
                SaveMhtml(stream, null);
            }
            else
            {
                Save(stream, OptionsOf(extension), FormatOf(fileName));
            }
        }

        /// <summary>
        /// The options, turned into those of their format, become the workbook's save options
        /// (which the writers read back), and the workbook goes to the writer of that format.
        /// packageFormat is the kind of an xlsx-family package.
        /// </summary>
        private void Save(System.IO.Stream stream, SaveOptions options, FileFormatType packageFormat)
        {
            switch (options.SaveFormat)
            {
                case SaveFormat.Xlsx:
                    OoxmlSaveOptions ooxml = options as OoxmlSaveOptions ?? new OoxmlSaveOptions(options);
                    this.saveOptions = ooxml;
                    new App.Export.WorkbookSaver(this, stream, packageFormat, ooxml).Save();
                    return;
                case SaveFormat.Excel97To2003:
                    // The saver reads the password to encrypt with from Settings.Password.
                    this.saveOptions = options as XlsSaveOptions ?? new XlsSaveOptions(options);
                    new WorkbookSaving.WorkbookSaver(this, null).Save(stream);
                    return;
                case SaveFormat.Html:
                    this.saveOptions = options;
                    new HtmlSaving.HtmlSaver(this, stream, options as HtmlSaveOptions).Export(stream);
                    return;
                case SaveFormat.MHtml:
                    SaveMhtml(stream, options as HtmlSaveOptions);
                    return;
                case SaveFormat.TIFF:
                case SaveFormat.XPS:
                    ImageSaveOptions image = ImageSaveOptions.CastOrCreate(options);
                    this.saveOptions = image;
                    Rendering.ImageOrPrintOptions print = image.ImageOrPrintOptions;
                    if (options.SaveFormat == SaveFormat.XPS)
                    {
                        print.SaveFormat = SaveFormat.XPS;
                    }
                    SheetImageExport.SheetImageRenderer renderer = new SheetImageExport.SheetImageRenderer(this);
                    renderer.CollectWorkbookPages(print);
                    // TIFF and XPS hold every page; any other image format holds the first.
                    if (!renderer.SaveAllPages(stream, print))
                    {
                        renderer.SavePageImage(0, print, stream);
                    }
                    return;
                case SaveFormat.SVG:
                    // An SVG image holds one page: the first of its sheet (the active sheet when
                    // none is set).
                    SvgSaveOptions svg = SvgSaveOptions.ToSvgOptions(options);
                    this.saveOptions = svg;
                    svg.ImageOrPrintOptions.SaveFormat = SaveFormat.SVG;
                    SheetImageExport.SheetImageRenderer pages = new SheetImageExport.SheetImageRenderer(this);
                    pages.CollectSheetPages(this.worksheets[svg.SheetIndex < 0 ? this.worksheets.ActiveSheetIndex : svg.SheetIndex], svg.ImageOrPrintOptions);
                    pages.SavePageImage(0, svg.ImageOrPrintOptions, stream);
                    return;
                case SaveFormat.Pdf:
                    this.saveOptions = options as PdfSaveOptions ?? new PdfSaveOptions();
                    new SheetImageExport.SheetImageRenderer(this).ExportPdf(stream);
                    return;
                default:
                    throw new CellsException(ExceptionType.FileFormat, "No writer saves the " + options.SaveFormat + " format.");
            }
        }

        /// <summary>
        /// Writes the workbook's page as a MIME archive: the HTML writer writes the page into a
        /// first archive as one part (keeping its pictures as the writer's attributes, as for
        /// any writer whose format is not HTML), then the parts of that archive are written into
        /// the stream.
        /// </summary>
        private void SaveMhtml(System.IO.Stream stream, HtmlSaveOptions options)
        {
            options = options ?? new HtmlSaveOptions();
            this.saveOptions = options;
            System.Text.Encoding encoding = options.Encoding ?? System.Text.Encoding.UTF8;
            string boundary = "--" + System.Guid.NewGuid().ToString("N");
            System.IO.MemoryStream parts = new System.IO.MemoryStream();
            HtmlExport.MhtmlExporter archive = new HtmlExport.MhtmlExporter(parts, encoding);
            HtmlWriting.HtmlWriter writer = archive.BeginPage(boundary.Substring(2));
            writer.SaveFormat = SaveFormat.MHtml;
            HtmlWorkbookExport.HtmlWorkbookExporter exporter = new HtmlWorkbookExport.HtmlWorkbookExporter(this, options, parts);
            new HtmlWorkbookPages.HtmlWorkbookWriter(exporter, "").SaveAsHtml(writer, boundary, "", null, null, options);
            archive.WriteSection(boundary, true);
            archive.WriteMhtml(stream, new System.IO.MemoryStream(parts.ToArray()), encoding, boundary);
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

        private static SaveOptions OptionsOf(string extension)
        {
            switch (extension)
            {
                case ".xls":
                    return new XlsSaveOptions();
                case ".htm":
                case ".html":
                    return new HtmlSaveOptions();
                case ".tif":
                case ".tiff":
                    return new ImageSaveOptions();
                case ".svg":
                    return new SvgSaveOptions();
                case ".xps":
                    return new ImageSaveOptions(SaveFormat.XPS);
                case ".pdf":
                    return new PdfSaveOptions();
                case ".dif":
                    return new DifSaveOptions();
                default:
                    return new OoxmlSaveOptions();
            }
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
            return this.settings.FormulaVersion == FormulaVersions.FormulaVersion.Extended;
        }

        /// <summary>
        /// Whether the workbook has the large grid of the package formats (not the binary format).
        /// </summary>
        internal bool IsExtendedGrid()
        {
            return this.settings.IsExtendedGrid;
        }

        /// <summary>
        /// The calculation engine of the workbook: the evaluator that reads its token layout. A new
        /// one is made when the layout changed since the last was made.
        /// </summary>
        internal CalculationRouting.EngineRouter CalcEngine
        {
            get
            {
                bool isNew = UsesNewEngine();
                if (this.calcEngine == null || this.calcEngineIsNew != isNew)
                {
                    this.calcEngine = new CalculationRouting.EngineRouter(this);
                    this.calcEngineIsNew = isNew;
                }
                return this.calcEngine;
            }
        }

        internal CalculationRouting.EngineRouter o0LEVIagk
        {
            get { return CalcEngine; }
        }

        /// <summary>
        /// The ranges that each formula cell read while it was calculated.
        /// </summary>
        internal Tracking.RangeTracker FormulaReadRanges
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
        /// Calculates every formula of the workbook: the engine's caches are dropped, each formula
        /// cell is marked dirty (its calculation state reset), then the dirty cells are calculated
        /// in the order they were marked (a cell that another formula reads is calculated on that
        /// read) and their values stored.
        /// </summary>
        public void CalculateFormula()
        {
            CalculationRouting.EngineRouter engine = CalcEngine;
            NApn4iE1W();
            CalcTracking.DirtyCellTracker dirtyCells = new CalcTracking.DirtyCellTracker();
            for (int i = 0; i < this.worksheets.Count; i++)
            {
                RowCollection rows = this.worksheets[i].Cells.Rows;
                for (int r = 0; r < rows.Count; r++)
                {
                    Row row = rows.GetRowByIndex(r);
                    for (int c = 0; c < row.GetCellCount(); c++)
                    {
                        Cell cell = row.GetCellByIndex(c);
                        if (cell.IsFormula)
                        {
                            dirtyCells.MarkDirty(cell);
                        }
                    }
                }
            }
            for (Cell cell = dirtyCells.NextDirtyCell(); cell != null; cell = dirtyCells.NextDirtyCell())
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
        internal void SetPackager(WorkbookPackageWriting.WorkbookPackager packager)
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
