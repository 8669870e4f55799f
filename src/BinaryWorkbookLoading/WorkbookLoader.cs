/*
 * Reads a workbook package, made of binary record parts and XML parts, into the workbook object.
 * Load sets the order: it checks that the main entry exists, reads the package-level relationships
 * into the shared registry, feeds the main binary part to a record loader, and then reads the
 * manifest, the workbook part, the document properties, colors, defined names, auxiliary entries,
 * sheets and pivot tables, linking pivot caches last. The registry in loadContext is the shared
 * state: tables written early, such as the package relationship table keyed by relationship id,
 * are looked up later by LoadWorkbookPart, LoadSheets and LoadPivotTables. Binary parts are read
 * whole into memory by ReadEntryBytes and parsed with a VarIntReader, while XML parts go through
 * OpenXmlReader. The workbook's source is closed when Load ends, whether it succeeds or fails.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;
namespace BinaryWorkbookLoading
{
    class WorkbookLoader
    {
        /// <summary>
        /// Axis codes that UpdateFormulaFields writes into a calculated-item rule, chosen by the
        /// pivot field's area; fields in any other area leave the rule's axis as it was.
        /// </summary>
        private const int ColumnAxis = 2;
        private const int PageAxis = 4;
        private const int DataAxis = 8;
        /// <summary>
        /// Record type that ReadRecordTable requires as the first record; if any other type comes
        /// first, no names are read.
        /// </summary>
        private const int NameDefineRecord = 159;

        /// <summary>
        /// The workbook being filled; both the registry and the package are derived from it in the
        /// constructor.
        /// </summary>
        internal Aspose.Cells.Workbook workbook;
        /// <summary>
        /// Registry shared with every helper reader that receives this loader or the registry;
        /// relationship, alias and shared tables pass between load steps through it.
        /// </summary>
        internal SheetImportRegistry.WorksheetRegistry loadContext;
        internal PackageArchives.PackageArchive package;

        internal static System.Xml.XmlTextReader
            OpenXmlReader(PackageArchives.PackageArchive a, string b)
        {
            return XmlReaderNavigation.XmlReaderHelper.Open(a, b);
        }

        /// <summary>
        /// Loads the whole entry into a byte array sized by the entry's reported size and wraps it
        /// for variable-length integer reading. Returns null when the package has no entry of that
        /// name; LoadSheetPivotParts and LoadControls check for null, while the other callers hand
        /// the result straight to their reader.
        /// </summary>
        internal static BinaryStreams.VarIntReader 
            ReadEntryBytes(PackageArchives.PackageArchive a, string b)
        {
            PackageArchiveEntries.ArchiveEntry oEntry = a.GetEntry(b);
            if (oEntry != null)
            {
                System.IO.Stream stream = a.OpenEntry(oEntry);
                // If the stream ends early, ReadFully stops and the tail of the buffer stays
                // zero-filled.
                byte[] buff = new byte[(int)oEntry.GetSize()];
                ReadFully(stream, buff);
                // An error while closing the stream is swallowed, so bytes that were already read
                // are still returned.
                try
                {
                    stream.Close();
                }
                catch {}
                return new BinaryStreams.VarIntReader(buff);
            }
            return null;
        }

        /// <summary>
        /// Runtime initialization runs before any field is set. The package comes from the
        /// workbook's source, so that source must be open for as long as Load runs.
        /// </summary>
        internal WorkbookLoader(Aspose.Cells.Workbook a)
        {
            Runtime3.Bootstrap.Initialize();

            workbook = a;
            loadContext = new SheetImportRegistry.WorksheetRegistry(a);
            package = a.InternalData.Source.Package;
        }

        /// <summary>
        /// Stream.Read may return fewer bytes than requested, so the loop keeps reading until the
        /// buffer is full or Read returns zero or less. Example: a 10-byte buffer filled by reads
        /// of 6 and then 4 ends with pos at 10.
        /// </summary>
        private static void ReadFully(System.IO.Stream s, byte[] buff)
        {
            int pos = 0;
            while (pos < buff.Length)
            {
                int n = s.Read(buff, pos, buff.Length - pos);
                if (n <= 0) break;
                pos += n;
            }
        }

        /// <summary>
        /// Reads a record body: first a variable-length integer for its size, then that many bytes.
        /// This leaves the reader positioned at the next record, which ReadRecordTable relies on
        /// when it walks consecutive records.
        /// </summary>
        internal byte[] ReadRecordBytes(BinaryStreams.VarIntReader a)
        {
            int size = a.ReadVarInt();
            return a.ReadBytes(size);
        }

        /// <summary>
        /// Read
        /// </summary>
        internal void Load()
        {
            // Declared outside the try so the finally block can close whichever reader was open
            // when an exception interrupted loading.
            System.Xml.XmlTextReader reader = null;
            try
            {

                string str = "\x00B7\x0436\x01B8\x0153\x0285\x0133\x00F0\x026C\x0217\x02AB\x0117";
                // The bare catch also catches the exception thrown inside the try, so a missing
                // entry and a failed lookup both reach the caller as the same FileFormat error
                // carrying the outer message.
                try
                {                        
                    if ((package.IndexOf(str, true) == -1))
                    {
                        throw new Aspose.Cells.CellsException(
                            Aspose.Cells.ExceptionType.FileFormat,
                            "\x00B8\x0436\x01B8\x0153\x0285\x0133\x00F0\x026C\x0217\x02AB\x0117");
                    }
                }
                catch
                {
                    throw new Aspose.Cells.CellsException(
                        Aspose.Cells.ExceptionType.FileFormat, 
                        "\x00BA\x0436\x01B8\x0153\x0285\x0133\x00F0\x026C\x0217\x02AB\x0117");
                }
                // The package-level relationships are read first because the name table they fill
                // is looked up later by LoadWorkbookPart, LoadSheets and LoadPivotTables.
                string paramsName = "\x00BC\x0436\x01B8\x0153\x0285\x0133\x00F0\x026C\x0217\x02AB\x0117";
                reader = OpenXmlReader(package, paramsName);

                
                loadContext.WriteNameTable(RelationshipParsing.MappingParser.ParseRelationships(reader));
                reader.Close();
                // Headers are registered before the main binary part, named by str, is handed to
                // the record loader together with this loader and the package.
                loadContext.RegisterHeaders(workbook.InternalData.Layout.Headers);
                (new WorkbookFiles.Import.WorkbookRecordLoader(
                    this)).LoadRecords(
                    ReadEntryBytes(
                    package, str),
                    package);

                // The manifest and the workbook part are read after the main records and before
                // the document properties.
                ReadPackageManifest(package);
                LoadWorkbookPart(package);

                // Core properties are opened without an IndexOf check, so the entry must exist;
                // the extended and custom properties below are read only when their entries are
                // present.
                str = "\x00BF\x0436\x01B8\x0153\x0285\x0133\x00F0\x026C\x0219\x02AA\x0110";
                App.DocumentProperties.CorePropertiesReader coreReader =
                    new App.DocumentProperties.CorePropertiesReader(loadContext);
                reader = OpenXmlReader(package, str);
                coreReader.ReadCoreProperties(reader);
                reader.Close();
                str = "\x00C1\x0436\x01B8\x0153\x0285\x0133\x00F0\x026A\x0219\x02AA\x0110";
                if (package.IndexOf(str, false) != -1)
                {
                    App.BuiltInProperties.ExtendedPropertiesReader extendedReader =
                        new App.BuiltInProperties.ExtendedPropertiesReader(loadContext);
                    reader = OpenXmlReader(package, str);
                    extendedReader.ReadExtendedProperties(reader);
                    reader.Close();
                }
                str = "\x00C3\x0436\x01B8\x0153\x0285\x0133\x00F0\x026A\x0219\x02AA\x0110";
                if (package.IndexOf(str, false) != -1)
                {
                    App.CustomProperties.CustomPropertiesReader customReader =
                        new App.CustomProperties.CustomPropertiesReader(loadContext);
                    reader = OpenXmlReader(package, str);
                    customReader.ReadCustomProperties(reader);
                    reader.Close();
                }

                // Colors come from a binary entry; if it is absent, ReadEntryBytes returns null
                // and that null is passed to ReadColors.
                str = "\x00C5\x0436\x01B8\x0153\x0285\x0133\x00F0\x026C\x020C\x02AA\x0115";
                (new PaletteReading.ColorParser(this)
                    ).ReadColors(ReadEntryBytes(package, str));
                // Defined names are read only when their entry is present.
                str = "\x00C1\x0436\x01B8\x0153\x0285\x0133\x00F0\x0264\x020C\x02AA\x0115";
                if (package.IndexOf(str, false) != -1)
                    ReadRecordTable(ReadEntryBytes(package, str));
                
                // Auxiliary entries are collected from a full scan of the package before any sheet
                // is loaded.
                CollectAuxiliaryEntries(package);

                // Sheets are loaded and the workbook's loading is finished before pivot tables are
                // loaded. LinkPivotCaches runs last because it walks the pivot tables on every
                // worksheet.
                LoadSheets(package);
                
                workbook.InternalData.FinishLoading();
                
                LoadPivotTables();
                LinkPivotCaches();
            }
            finally
            {
                // reader holds the last XML reader that was opened, which may already have been
                // closed in the try block.
                if (reader != null)
                    reader.Close();
                // Runs on both success and failure, so the source is released after the load in
                // every case.
                workbook.InternalData.Source.Close();
            }
        }


        /// <summary>
        /// For each pivot table on each worksheet, looks up its cache definition by id in the
        /// workbook's pivot cache list. When a definition with cache fields is found, cache field z
        /// is assigned to base field z by position, so the table needs at least as many base fields
        /// as the cache has fields. Its formula fields are then updated.
        /// </summary>
        private void LinkPivotCaches()
        {
            for (int a = 0; a < workbook.Worksheets.Count; a++)
            {

                Aspose.Cells.Worksheet wks = workbook.Worksheets[a];
                //fox pivot table
                if (wks.PivotTableList != null && wks.PivotTableList.Count > 0)
                {
                    for (int hk = 0; hk < wks.PivotTableList.Count; hk++)
                    {
                        Aspose.Cells.Pivot.PivotTable upTable = wks.PivotTableList[hk];

                        // GetById may return null; the table then keeps a null definition and its
                        // fields and formulas are skipped.
                        upTable.CacheDefinition = loadContext.Workbook.Worksheets.GetPivotCacheList().GetById(upTable.CacheDefinitionId);
                        if (upTable.CacheDefinition != null && upTable.CacheDefinition.CacheFields != null)
                        {
                            for (int z = 0; z < upTable.CacheDefinition.CacheFields.Count; z++)
                                upTable.BaseFields[z].CacheField = (PivotCacheFields.
                                    PivotCacheField)upTable.CacheDefinition.CacheFields[z];

                            //format all the fields which have formula
                            UpdateFormulaFields(upTable);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// For each base field that has a formula, scans every calculated formula in the table's
        /// cache. A formula matches when its first pipeline item has the same source index as the
        /// field. Example: a column-area field with source index 3 and a formula whose first item
        /// also has source index 3 give that item axis 2, and the formula is recompiled from its
        /// raw text and sheet index.
        /// </summary>
        private void UpdateFormulaFields(Aspose.Cells.Pivot.PivotTable
            a)
        {
            for (int i = 0; i < a.BaseFields.Count; i++)
            {
                Aspose.Cells.Pivot.PivotField pf = a.BaseFields[i];
                if (pf.HasFormula())
                {
                    if (a.CacheDefinition.CalculatedFormulas != null)
                    {
                        FormulaCollections.FormulaList frs = a.CacheDefinition.CalculatedFormulas;

                        for (int j = 0; j < frs.Count; j++)
                        {
                            Formulas.CalculatedItemFormula ffpss = frs.Get(j);
                            // The first pipeline item is cast to a field item, so any other item
                            // type there raises an InvalidCastException.
                            PivotAxisItems.PivotFieldItem
                                rule = (PivotAxisItems.PivotFieldItem)
                                ffpss.Pipeline.Items[0];
                            if (rule.GetSourceIndex() == pf.SourceIndex)
                            {
                                if (pf.AreaType == 
                                    Aspose.Cells.Pivot.PivotFieldType.Column)
                                    rule.Axis = ColumnAxis;
                                else if (pf.AreaType == Aspose.Cells.Pivot.
                                        PivotFieldType.Page)
                                    rule.Axis = PageAxis;
                                else if (pf.AreaType == Aspose.Cells.Pivot.
                                        PivotFieldType.Data)
                                    rule.Axis = DataAxis;

                                // Recompilation runs for every match after the axis assignment,
                                // including fields whose area matched none of the three branches.
                                ffpss.CompileFormula(ffpss.GetSheetIndex(), 
                                    ffpss.GetRawText());
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each pending name entry must have its relationship id in the package-level name table;
        /// if it is missing, loading stops with an InvalidData error that includes the id. The file
        /// name of the related path serves as the key for both the cache relationships and the
        /// binary pivot entry.
        /// </summary>
        private void LoadPivotTables()
        {
            System.Collections.Hashtable shares = loadContext.GetNameTable();
            System.Collections.ArrayList array = loadContext.pendingNames;
            for (int i = 0; i < array.Count; i++)
            {
                DefinedNameEntries.DefinedNameEntry worksheet =
                    (DefinedNameEntries.DefinedNameEntry)array[i];

                if (shares.ContainsKey(worksheet.RelationshipId) == false)
                    throw new Aspose.Cells.CellsException(
                        Aspose.Cells.ExceptionType.InvalidData, 
                        "\x00C3\x0436\x01B6\x0153\x0285\x0129\x00F0\x0252\x0215\x02A2\x0117" + worksheet.RelationshipId +
                        "\x00C3\x0436\x01B6\x0153\x0285\x0129\x00F0\x0262\x0207\x02A1\x010B");

                Descriptors.ReferenceInfo share =
                    (Descriptors.ReferenceInfo)shares[worksheet.RelationshipId];

                string shareKeyName = System.IO.Path.GetFileName(share.Path);
                
                PivotTableLoading.PivotTableLoader
                    sheet = new PivotTableLoading.PivotTableLoader(
                    this, loadContext, share.Path, worksheet.Target,
                    package, shareKeyName);

                // Cache relationships are read before the pivot table and attached only after
                // LoadPivotTable, so the alias table is in place when ResolveCacheSource runs.
                Hashtable hss = LoadPivotCacheRelations(shareKeyName);

                // The binary entry name is a fixed prefix followed by the file name taken from the
                // relationship path.
                string vName = "\x00C1\x0434\x01B8\x0153\x0285\x0133\x00F2\x0217" + shareKeyName;
                sheet.LoadPivotTable(ReadEntryBytes(package, vName));
                

                sheet.GetPivotTable().AliasTable = hss;
                sheet.ResolveCacheSource();
            }
        }

        /// <summary>
        /// Parses the relationships entry built from name, if the package has it, and stores the
        /// result as the registry's alias table. The return value is always whatever the registry
        /// holds, so when the entry is absent, the table from an earlier write is returned
        /// unchanged.
        /// </summary>
        private Hashtable LoadPivotCacheRelations(string
           name)
        {
            string str = "\x00C1\x0436\x01B8\x0153\x0285\x0133\x00F0\x0260\x0219\x02AA\x0110\x00F2\x0208" + name +
                "\x00F2\x010B";
            if (package.IndexOf(str, true) != -1)
            {
                XmlTextReader reader = WorkbookLoading.WorkbookLoader.OpenXmlReader(
                    package, str);

                Hashtable vHss = RelationshipParsing.MappingParser.ParseRelationships(reader);
                loadContext.WriteAliasTable(vHss);

                reader.Close();
            }

            return loadContext.ReadAliasTable();
        }

       

        /// <summary>
        /// Finds a relationship of one type in the package-level name table; if there is none, the
        /// workbook is marked as having no workbook part. Otherwise the part name is a fixed prefix
        /// plus the target's file name and is stored on the workbook, whether or not the package
        /// contains that entry.
        /// </summary>
        private void LoadWorkbookPart(PackageArchives.PackageArchive a)
        {
            Descriptors.ReferenceInfo oEntry = 
                RelationshipParsing.MappingParser.FindByType(loadContext.GetNameTable(),
                "\x00C1\x0438\x01B8\x0153\x0285\x0131\x00F2\x0213");
            if (oEntry == null)
                workbook.InternalData.HasWorkbookPart = false;
            else
            {
                string str = "\x00C1\x0436\x01B8\x0153\x0285\x0133\x00F0\x0253\x0207\x02A1\x010B" + System.IO.Path.GetFileName(oEntry.Path);
                workbook.InternalData.WorkbookPartName = str;

                // Only an existing entry sets HasWorkbookPart to true and is loaded; if the name
                // is recorded but the entry is absent, the flag keeps its previous value.
                if (a.IndexOf(str, true) != -1)
                {
                    workbook.InternalData.HasWorkbookPart = true;
                    PackageArchiveEntries.ArchiveEntry oEntry2 =
                        a.GetEntry(str);
                    System.IO.Stream oEntryStream =
                        a.OpenEntry(oEntry2);
                    XmlDocument doc =
                        XmlHelpers.XmlDocumentLoader.Load(oEntryStream);

                    // The stream is closed right after the DOM is built, since the document
                    // already holds the whole part.
                    oEntryStream.Close();

                    WorkbookXmlImport.WorkbookXmlLoader ss =
                        new WorkbookXmlImport.WorkbookXmlLoader(loadContext, str);
                    ss.Load(doc);
                }
            }
        }

        /// <summary>
        /// Scans every non-directory entry in enumeration order and skips names with either of two
        /// suffixes. An entry whose base name equals one of three type names is recorded with its
        /// name and type. Its items are parsed from a related path built by DecorateFileName when
        /// that entry exists; otherwise it is added without items.
        /// </summary>
        private void CollectAuxiliaryEntries(PackageArchives.PackageArchive a)
        {
            System.Collections.IEnumerator itr = a.GetEnumerator();
            while (itr.MoveNext())
            {
                PackageArchiveEntries.ArchiveEntry oEntry =
                    (PackageArchiveEntries.ArchiveEntry)itr.Current;
                if (!oEntry.IsDirectory())
                {
                    string name = oEntry.GetName();

                    string type = App.CellFormatting.EnumConverters.GetBaseName(name);

                    if (!name.EndsWith("\x00F2\x0213")
                        && !name.EndsWith("\x00F2\x0215"))
                    {
                        if (type.Equals(
                            "\x00C5\x034F\x01B6\x0209\x00FA\x0258\x026F\x0286\x0115\x00F4\x021B\x01B6\x019A\x00E3"
                            ) || type.Equals(
                            "\x00C5\x034F\x01B6\x0209\x00FA\x0258\x026F\x0286\x0115\x00F4\x021B\x01B6\x019A"
                            ) || type.Equals("\x00C5\x034F\x01B6\x0209\x00FA\x0258\x026F\x0286\x0115\x00F4\x021B\x01B6\x0194\x00F4\x011B"))
                        {
                            ImportState.ImportContext
                                entry = new ImportState.
                                ImportContext();
                            entry.SecondText = name;
                            entry.FirstText = type;

                            string relatedPath = App.CellFormatting.EnumConverters.DecorateFileName(name);
                            if (a.IndexOf(relatedPath, true) != -1)
                            {
                                System.Xml.XmlTextReader tReader =
                                    OpenXmlReader(a, relatedPath);

                                entry.Items = RelationshipParsing.MappingParser.
                                    ParseItems(tReader);
                                tReader.Close();
                            }

                            workbook.InternalData.AuxiliaryEntries.Add(entry);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The manifest entry is opened without an IndexOf check, so a package without it fails
        /// here.
        /// </summary>
        private void ReadPackageManifest(PackageArchives.PackageArchive a)
        {
            string str = "\x00C1\x0436\x01B8\x0153\x0285\x0133\x00F0\x0260\x0209\x02AE\x0110\x00F2\x0211";
            SpreadsheetPackageReader.PackageReader ssd =
                new SpreadsheetPackageReader.PackageReader(
                loadContext);
            System.Xml.XmlTextReader reader = OpenXmlReader(
                a, str);
            ssd.ReadEntries(reader);
            reader.Close();
        }

        /// <summary>
        /// Each bound sheet context is linked to the registry, and its relationship info is looked
        /// up in the name table by SheetId. The path prefix chooses the handling: a worksheet is
        /// fully loaded, while a chart sheet is loaded only when compatibility mode is enabled. Any
        /// other sheet, including a chart sheet with that mode off, is removed from the workbook by
        /// name.
        /// </summary>
        internal void LoadSheets(PackageArchives.PackageArchive
           a)
        {
            System.Collections.IEnumerator itr = loadContext.ReadBindings().Values.GetEnumerator();
            while (itr.MoveNext())
            {
                SheetLoadContexts.SheetContext sheet =
                    (SheetLoadContexts.SheetContext)
                    itr.Current;
                sheet.Registry = loadContext;
                Descriptors.ReferenceInfo worksheet = (
                    Descriptors.ReferenceInfo)loadContext.ReadNameTable()[sheet.SheetId];

                string worksheetKeyName = System.IO.Path.GetFileName(worksheet.Path);

                if (worksheet.Path.StartsWith(
                    "\x00C9\x037A\x01B6\x0196\x01CE\x01E3\x00F0\x0210\x0217\x02AD\x010B"))
                {
                    LoadWorksheet(sheet, worksheetKeyName, a);

                    // After LoadWorksheet, the relationships from this entry, if present, replace
                    // those set by LoadSheetRelationships, once the parts that used them have been
                    // loaded.
                    string worksheetPath ="\x00C1\x035F\x01B6\x0196\x01CE\x01E3\x00F0\x0210" + 
                        worksheetKeyName +
                        "\x00F2\x0217" +
                        "\x00F2\x0211";

                    if (a.IndexOf(
                        worksheetPath, false) != -1)
                    {
                        System.Xml.XmlTextReader tReader =
                            OpenXmlReader(a, worksheetPath);

                        sheet.Relationships = RelationshipParsing.MappingParser.
                            ParseRelationships(tReader);
                        tReader.Close();
                    }
                }

                else if (worksheet.Path.StartsWith(
                    "\x00C9\x037F\x01B6\x0194\x00F4\x021B\x01B6\x0194"
                    ) && App.CellFormatting.EnumConverters.IsCompatibilityModeEnabled)
                {
                    LoadChartSheet(sheet, worksheetKeyName, a);
                }
                else
                {
                    loadContext.Workbook.Worksheets.RemoveAt(
                        sheet.Worksheet.Name);
                }
            }
        }

        /// <summary>
        /// Loads a chart sheet in order: its relationships, then its binary sheet record part (a
        /// fixed prefix plus the file name), then both kinds of drawing, then the background, which
        /// is read only when a background id was set.
        /// </summary>
        private void LoadChartSheet(SheetLoadContexts.SheetContext
          sheet, string worksheetName, PackageArchives.PackageArchive
          a)
        {
            LoadSheetRelationships(sheet, Aspose.Cells.SheetType.Chart, worksheetName, a);

            string worksheetFOKeyName = "\x00C1\x0438\x01B6\x0194\x00F4\x021B\x01B6\x0194\x00F2\x0213" + worksheetName;
            WorksheetRecordImport.SheetRecordReader
                movedObjectsLoader = new WorksheetRecordImport.SheetRecordReader(
                    this);
            movedObjectsLoader.ApplySheetRecord(sheet, ReadEntryBytes(a, worksheetFOKeyName));
            

            LoadDrawing(sheet, a);
            LoadChartDrawing(sheet, a);
            
            
            if (sheet.BackgroundId != null)
                LoadBackground(sheet, a);
        }

        /// <summary>
        /// Relationships are read first because the controls, tables, pivot parts and drawings
        /// below resolve their targets through sheet.Relationships. Threaded comments are read only
        /// when the sheet names an entry for them. The extras part, drawings, header and footer
        /// pictures and the background follow in that order.
        /// </summary>
        private void LoadWorksheet(SheetLoadContexts.SheetContext sheet, string worksheetName, PackageArchives.PackageArchive a)
        {
            LoadSheetRelationships(sheet, Aspose.Cells.SheetType.Worksheet, worksheetName, a);
            
            LoadControls(sheet, a);
            LoadTables(sheet, a);

            LoadSheetPivotParts(sheet, a);

            string worksheetThreadEntry = sheet.GetThreadedCommentsEntry();
            if (worksheetThreadEntry != null)
            {
                ThreadedCommentReading.ThreadedCommentReader
                    threadReader = new ThreadedCommentReading.ThreadedCommentReader(this);
                threadReader.Read(sheet, ReadEntryBytes(a, worksheetThreadEntry));
            }


            string worksheetFOKeyName = "\x00C1\x0438\x01B6\x0196\x01CE\x01E3\x00F0\x0210" + worksheetName;
            WorksheetExtrasReading.WorksheetExtrasReader
                movedObjectsLoader = new WorksheetExtrasReading.WorksheetExtrasReader(this);
            movedObjectsLoader.Read(sheet, ReadEntryBytes(a, worksheetFOKeyName));


            LoadDrawing(sheet, a);
            LoadChartDrawing(sheet, a);
            LoadHeaderFooterPictures(sheet, a);

            if (sheet.BackgroundId != null)
                LoadBackground(sheet, a);
        }

        /// <summary>
        /// Resolves the background id to a part name, reads that entry whole, sets it as the sheet
        /// background and records its file name on the workbook. The entry is fetched without an
        /// existence check.
        /// </summary>
        private void LoadBackground(SheetLoadContexts.SheetContext
            sheet, PackageArchives.PackageArchive
            a)
        {
            string uri = App.CellFormatting.EnumConverters.NormalizePartName(
                sheet.GetRelationshipTarget(sheet.BackgroundId));
            PackageArchiveEntries.ArchiveEntry bgEntry = a.GetEntry(uri);
            System.IO.Stream stream = a.OpenEntry(bgEntry);

            byte[] imgBytes = new byte[(int)bgEntry.GetSize()];
            ReadFully(stream, imgBytes);
            stream.Close();
            sheet.Worksheet.SetBackground(imgBytes);

            workbook.InternalData.BackgroundImages.Add(System.IO.Path.GetFileName(uri));
        }

        /// <summary>
        /// For every sheet relationship of one type, builds a binary entry name from a prefix and
        /// the target's file name and loads it as a pivot table. A fresh loader is made per
        /// relationship, and an absent entry is skipped.
        /// </summary>
        private void LoadSheetPivotParts(SheetLoadContexts.SheetContext
            sheet, PackageArchives.PackageArchive
            a)
        {
            System.Collections.ArrayList sheetImgs = RelationshipParsing.MappingParser.FindAllByType(sheet.Relationships, 
                "\x00C5\x034F\x01B6\x0209\x00FA\x0258\x026F\x0287\x02AC\x010B");

            for (int i = 0; i < sheetImgs.Count; i++)
            {
                Descriptors.ReferenceInfo oEntry = (
                    Descriptors.ReferenceInfo)sheetImgs[i];
                string u = "\x00C1\x0434\x01B6\x0209\x00FA\x0258\x026F\x0287\x02AC\x010B" + System.IO.Path.GetFileName(oEntry.Path);

                XlsbPivotTables.PivotTableLoader
                    imageLoader = new XlsbPivotTables.PivotTableLoader(
                    this);

                BinaryStreams.VarIntReader imgEntry = ReadEntryBytes(a, u);
                if(imgEntry!= null)
                    imageLoader.LoadPivotTable(sheet, imgEntry);
            }
        }

        /// <summary>
        /// Same pattern as LoadSheetPivotParts, for control parts: one binary entry per matching
        /// relationship, skipped when ReadEntryBytes returns null.
        /// </summary>
        private void LoadControls(SheetLoadContexts.SheetContext
            sheet, PackageArchives.PackageArchive
            a)
        {
            System.Collections.ArrayList sheetControls = RelationshipParsing.MappingParser.FindAllByType(sheet.Relationships, 
                "\x00C5\x034F\x01B6\x019B\x00F4\x0232\x0209\x02AE\x0110\x00F4\x021B\x01B6\x0198");

            for (int i = 0; i < sheetControls.Count; i++)
            {
                Descriptors.ReferenceInfo oEntry = (
                    Descriptors.ReferenceInfo)sheetControls[i];
                string u = "\x00C1\x0436\x01B6\x019B\x00F4\x0232\x0209\x02AE\x0110\x00F4\x021B\x01B6\x0198" + System.IO.Path.GetFileName(oEntry.Path);

                SheetControlReading.ControlReader
                    ctrlLoader = new SheetControlReading.ControlReader(this);

                BinaryStreams.VarIntReader ctrlEntry = ReadEntryBytes(a, u);

                if(ctrlEntry!= null)
                    ctrlLoader.ReadControls(sheet, ctrlEntry);
            }
        }

        /// <summary>
        /// For each matching relationship, reads the binary table part, then parses the
        /// relationships entry next to it when that entry exists.
        /// </summary>
        private void LoadTables(SheetLoadContexts.SheetContext
            sheet, PackageArchives.PackageArchive
            a)
        {
            System.Collections.ArrayList oleObjects = RelationshipParsing.MappingParser.FindAllByType(sheet.Relationships,
                "\x00C9\x0378\x01B8\x0153\x0285\x0133\x00F0\x0255\x0209\x02AE\x0110\x00F4\x021B\x01B6\x0198");

            for (int i = 0; i < oleObjects.Count; i++)
            {
                Descriptors.ReferenceInfo oEntry = (
                Descriptors.ReferenceInfo)oleObjects[i];

                string str = "\x00C1\x0436\x01B6\x0209\x00F4\x0219\x01C6\x0270\x027E\x0153\x0285\x0133\x00F0\x0255\x0209\x02AE\x0110\x00F4\x021B\x01B6\x0198" + System.
                    IO.Path.GetFileName(oEntry.Path);

                Spreadsheet.XlsbTableImport.TableReader
                    oleLoader = new Spreadsheet.XlsbTableImport.TableReader(this);

                oleLoader.ReadTable(sheet,
                    ReadEntryBytes(a, 
                    str));

                XmlTextReader xReader = null;
                string entryName = "\x00C1\x0436\x01B6\x0209\x00F4\x0219\x01C6\x0270\x027E\x0153\x0285\x0133\x00F0\x0255\x0209\x02AE\x0110\x00F4\x021B\x01B6\x0198" + System.IO.Path.GetFileName(oEntry.Path)
                    + "\x00F2\x0208\x00F4\x021B\x01B6\x0198";

                if(a.IndexOf(entryName, false) != -1)
                {
                    xReader =
                        OpenXmlReader(a, entryName);

                    RelationshipParsing.MappingParser.
                            ParseRelationships(xReader);
                    xReader.Close();
                }
            }
        }

        /// <summary>
        /// Returns at once when the sheet has no drawing target. The relationship entry name is
        /// built from the target's file name before the target is normalized; rel stays null when
        /// that entry is absent, and the importer gets it as null. The normalized part name is
        /// marked as loaded on the workbook.
        /// </summary>
        private void LoadDrawing(SheetLoadContexts.SheetContext
               sheet, PackageArchives.PackageArchive
               a)
        {
            string vkn1 = sheet.GetRelationshipTarget(
                sheet.DrawingId);
            if (vkn1 == null) return;

            XmlTextReader reader = null;
            string entryName = "\x00C1\x035F\x01B8\x0153\x0285\x0133\x00F0\x0259\x0204\x02A8" + System.IO.Path.GetFileName(vkn1) + "\x00F2\x0213";

            vkn1 = App.CellFormatting.EnumConverters.NormalizePartName(vkn1);
            Hashtable rel = null;
            if (a.IndexOf(entryName, true) != -1)
            {
                reader = OpenXmlReader(
                    a, entryName);

                rel = RelationshipParsing.MappingParser.ParseRelationships(
                    reader);
                reader.Close();
            }

            DrawingImport.SpreadsheetDrawingImporter v =
                new DrawingImport.SpreadsheetDrawingImporter(
                sheet, rel, a, vkn1);
            v.ImportRootElements();
            // Relationships the importer actually used are kept on the worksheet's drawing state.
            sheet.Worksheet.DrawingState.UsedRelationships = v.GetUsedRelationships();

            workbook.InternalData.MarkLoaded(vkn1);
        }

        /// <summary>
        /// Parses picture settings from the header/footer drawing part, then reads that part's
        /// relationships. It returns silently when no settings were parsed or the relationships
        /// entry is missing, and it throws InvalidData when the relationships are empty. Each
        /// picture with a title must have a relationship keyed by that title; its image bytes are
        /// added at the picture's placement, and the settings are applied using the workbook's
        /// default DPI.
        /// </summary>
        private void LoadHeaderFooterPictures(SheetLoadContexts.SheetContext
          sheet, PackageArchives.PackageArchive
          a)
        {
            string uri = sheet.GetRelationshipTarget(
                sheet.HeaderFooterDrawingId);
            if (uri != null)
            {
                uri = App.CellFormatting.EnumConverters.NormalizePartName(uri);
                System.Xml.XmlTextReader sR = OpenXmlReader(
                    a, uri);
                PictureSettingsParsing.PictureSettingsParser oIh = new PictureSettingsParsing.PictureSettingsParser();
                System.Collections.ArrayList vkn1 = oIh.Parse(
                    sR);
                sR.Close();

                string key = "\x00C5\x034F\x01B6\x0209\x010D\x0217\x02A8" + System.IO.Path.GetFileName(uri)
                    + "\x00F2\x0213";
                // Both checks come after the settings part has been read and closed, so the
                // settings part itself must exist even when nothing else is loaded.
                if (vkn1 == null) return;
                if (a.IndexOf(key, true) == -1)
                    return;

                sR = OpenXmlReader(a, key);
                System.Collections.Hashtable rels =
                    RelationshipParsing.MappingParser.ParseRelationships(sR);

                sR.Close();

                if (rels != null && rels.Count > 0)
                {
                    for (int k = 0; k < vkn1.Count; k++)
                    {
                        Drawing.Pictures.PictureSettings pic = (
                            Drawing.Pictures.PictureSettings)vkn1[k];

                        // Pictures without a title are skipped and add nothing.
                        if (pic.Title != null)
                        {
                            if (rels.ContainsKey(pic.Title) == false)
                            {
                                throw new Aspose.Cells.CellsException(
                                    Aspose.Cells.ExceptionType.InvalidData,
                                    key + App.CellFormatting.EnumConverters.MissingRelationshipText + pic.Title);
                            }

                            Descriptors.ReferenceInfo oEntry = 
                                (Descriptors.ReferenceInfo)rels[pic.Title];
                            string rName = App.CellFormatting.EnumConverters.NormalizePartName(
                                oEntry.Path);

                            PackageArchiveEntries.ArchiveEntry rEntry = a.GetEntry(
                                rName);
                            System.IO.Stream rStream2 = a.OpenEntry(
                                rEntry);

                            byte[] buff = new byte[(int)rEntry.GetSize()];
                            ReadFully(rStream2, buff);
                            rStream2.Close();
                            
                            Aspose.Cells.Drawing.Picture rPicture = 
                                sheet.Worksheet.PageSetup.AddHeaderFooterPicture(
                                pic.GetPlacement(), buff);
                            pic.ApplyToPicture(rPicture, workbook.Worksheets.GetDefaultDpi());
                        }
                    }
                }
                else
                    throw new Aspose.Cells.CellsException(
                        Aspose.Cells.ExceptionType.InvalidData,
                        key + App.CellFormatting.EnumConverters.NoRelationshipsText);
            }
        }

        /// <summary>
        /// Returns at once when the sheet has no legacy drawing target. As in LoadDrawing, the
        /// relationship entry name comes from the file name before normalization, and rel may stay
        /// null. The part is loaded as a whole DOM, any comments the importer finds are appended to
        /// the sheet's comment list, and the part name is marked as loaded.
        /// </summary>
        private void LoadChartDrawing(SheetLoadContexts.SheetContext
            sheet, PackageArchives.PackageArchive
            a)
        {
            string uri = sheet.GetRelationshipTarget(
                sheet.LegacyDrawingId);
            if (uri == null) return;

            XmlTextReader reader = null;
            string entryName = "\x00C1\x035F\x01B8\x0153\x0285\x0133\x00F0\x0259\x0219\x02AF" + System.IO.Path.GetFileName(uri) + "\x00F2\x0213";

            uri = App.CellFormatting.EnumConverters.NormalizePartName(uri);
            Hashtable rel = null;
            if (a.IndexOf(entryName, false) != -1)
            {
                reader = OpenXmlReader(
                    a, entryName);

                rel = RelationshipParsing.MappingParser.ParseRelationships(
                    reader);
                reader.Close();   
            }
            PackageArchiveEntries.ArchiveEntry oEntry = a.GetEntry(
                uri);
            System.IO.Stream rStream = a.OpenEntry(
                oEntry);
            System.Xml.XmlDocument vDoc = XmlHelpers.XmlDocumentLoader.
                Load(rStream);
            rStream.Close();


            ChartDrawingImport.DrawingImporter fIF = new ChartDrawingImport.DrawingImporter(
                sheet, vDoc,
                rel,
                a);
            fIF.ImportChildren();

            if (fIF.GetComments().Count > 0)
                sheet.Worksheet.GetCommentList().AddRange(fIF.GetComments());


            workbook.InternalData.MarkLoaded(uri);
        }

        /// <summary>
        /// The entry name depends on the sheet type: worksheets and chart sheets each have their
        /// own prefix, and any other type throws a SheetType error. If the entry is absent,
        /// sheet.Relationships stays as it was and no relationship scope is applied.
        /// </summary>
        private void LoadSheetRelationships(SheetLoadContexts.SheetContext
             sheet, Aspose.Cells.SheetType stype, string keyName, PackageArchives.PackageArchive
             a)
        {
            string entryName = null;
            if (stype == Aspose.Cells.SheetType.Worksheet)
                entryName = "\x00C1\x0436\x01B8\x0153\x0285\x0133\x00F0\x0255\x0210" + keyName +
                    "\x00F2\x0211";
            else if (stype == Aspose.Cells.SheetType.Chart)
                entryName = "\x00C1\x0436\x01B6\x0194\x00F4\x021B\x01B6\x0194\x00F0\x0210" + keyName +
                    "\x00F2\x0211";
            else
            {
                throw new Aspose.Cells.CellsException(
                    Aspose.Cells.ExceptionType.SheetType,
                    "\x00C1\x034F\x01B6\x0195\x012F\x0150\xFFC9\xFFD8\xFFCF\xFFC8\xFFDD\xFFC3\xFFCE\xFFC9\xFFDD\xFFCA\xFFD3\x00F0\x026B\x0207\x02A1\x0117");
            }            

            if (a.IndexOf(
                entryName, false) == -1)
                return;

            System.Xml.XmlTextReader rXml = OpenXmlReader(
                a, entryName);

            sheet.Relationships = RelationshipParsing.MappingParser.ParseRelationships(
                rXml);
            rXml.Close();
            
            // The scope is applied only after the new relationships are in place.
            sheet.ApplyRelationshipScope(sheet.Worksheet.DrawingState.RelationshipScope);
        }

        /// <summary>
        /// The header record must be of type NameDefineRecord, and the first four bytes of its body
        /// give the number of name records, in the machine's byte order. Each name record must be
        /// of type 0x13; any other type stops reading, and names already added are kept. Bit 0 of a
        /// record's first byte marks a local name, and the name string starts at byte 1.
        /// </summary>
        internal void ReadRecordTable(BinaryStreams.VarIntReader a)
        {
            int type = a.ReadPackedInt();
            if (type != NameDefineRecord)
                return;

            SharedStringTables.SharedStringList b =
                workbook.Worksheets.DefinedNameStore;

            byte[] buff = ReadRecordBytes(a);
            int size = System.BitConverter.ToInt32(buff, 0);
            bool isLocal = false;
            string name = null;
            int offset = 0;
            for (int i = 0; i < size; i++)
            {
                type = a.ReadPackedInt();
                if (type != 0x0013)
                    return;
                buff = ReadRecordBytes(a);
                isLocal = ((buff[0] & 0x0001) == 0) ? false : true;
                int ci = 1;
                name = RecordFieldCoding.RecordFieldCodec.ReadString(buff, ref ci);
                if (isLocal)
                {
                    //get the sheet index first, each sheet index 
                    offset = System.BitConverter.ToInt32(buff, ci);
                    if (offset < 0 || offset > (buff.Length - ci - 4) / 4)
                        return;

                    byte[] buff2 = new byte[offset * 4];
                    ci = ci + 4;
                    // Each 4-byte entry is copied as it is, then its upper two bytes are read as
                    // an index into the shared table. If that index is in range, those bytes are
                    // replaced with the mapped value. Example: on a little-endian machine, entry
                    // bytes 01 00 05 00 give index 5, and if entry 5 of the shared table is 2, the
                    // copy ends 02 00.
                    for (int j = 0; j < offset; j++)
                    {
                        System.Array.Copy(buff, ci, buff2, j * 4, 4);
                        int val = System.BitConverter.ToUInt16(buff, ci + 2);
                        if (val < loadContext.ReadSharedTable().Count)
                        {
                            int sval = (int)loadContext.ReadSharedTable()[val];
                            System.Array.Copy(System.BitConverter.GetBytes(
                                (ushort)sval), 0,
                                buff2, j * 4 + 2, 2);

                        }
                        ci = ci + 4;
                    }

                    // The local name is stored with its record position i and the remapped index
                    // bytes.
                    b.AddLocalName(name, i, buff2);
                }
                else
                {
                    // A global name is wrapped as a rich string with 0 as the second argument and
                    // stored under its record position i.
                    RichTextStrings.RichString c =
                        new RichTextStrings.RichString(name, 0);
                    b.AddGlobalName(c, i);
                }
            }
        }
    }
}
