/*
 * Prepares the layout of a workbook package before any part of it is written, all in the single
 * Prepare pass the constructor runs. That pass numbers sheets, pictures, shapes, pivot caches and
 * pivot tables, registers workbook-level relationships and builds the list of content-type
 * entries. Relationships go through AddRelation into PropertyEntries, where each id follows the
 * order of the calls. Content-type entries go into OutputParts, either keyed by extension or by
 * part name. Parts carried over from the read package come from Workbook.ati and
 * Workbook.LoadState, are renumbered where needed and are added to the same lists. The steps in
 * Prepare must keep their order, because later steps read the maps and id sets that earlier ones
 * fill.
 */
namespace WorkbookPackageWriting {
    using System;
    using System.Collections;
    using System.IO;
    using System.Xml;
    using Aspose.Cells;
    using App.CellFormatting;
    using CellType;
    using Descriptors;
    using ImportState;
    using LinkModel;
    using Pivot.Cache;
    using Resources2;
    using PackageArchiveEntries;
    using XmlHelpers;
    using MediaReferences;
    using PackageCustomProperties;
    using PackageSheetParts;
    using ExternalLinkTargets;
    using StyleForwarding;
    using StyleSerialization;
    using PackageArchives;
    using CellStyleIndexing;
    using PivotCacheCollections;
    using DefinedNameEntries;

    /// <summary>
    /// Holds the state of one save: the numbering maps, the relationship list, the content-type
    /// list and the running counters that the internal Next... methods hand out.
    /// </summary>
    internal class WorkbookPackager {
        internal Aspose.Cells.Workbook Workbook;
        internal RelationMap RelationMap;
        /// <summary>
        /// One PackageSheetPart per worksheet, and one per chart sheet that InitSheetParts accepts,
        /// in workbook order.
        /// </summary>
        internal ArrayList SheetParts;
        internal StyleSheet PartWriter;
        /// <summary>
        /// Workbook relationships as ReferenceInfo entries; AddRelation builds each id from the
        /// list's count, so removing or reordering entries would change the ids given out later.
        /// </summary>
        internal ArrayList PropertyEntries;
        /// <summary>
        /// Keys are either the 1-based position of a collected picture or a linked picture's
        /// SourceFullName; the values are the media names or source names used when listing image
        /// extensions.
        /// </summary>
        internal Hashtable PictureIds;
        /// <summary>
        /// Null when no shapes are collected; otherwise maps each 1-based position of a shape that
        /// has image data to its media name.
        /// </summary>
        internal Hashtable ShapeIds;
        /// <summary>
        /// Maps each pivot cache (PivotTableData) to a DefinedNameEntry that carries its number,
        /// source path, cache id and relation id; it stays null when the workbook has no pivot
        /// caches.
        /// </summary>
        internal Hashtable ExternalLinkMap;
        /// <summary>
        /// Maps each PivotTable on an ordinary worksheet to the number its part name is built from.
        /// </summary>
        internal Hashtable PivotTableIds;
        /// <summary>
        /// Number of extra sheet parts that AddNewFormatParts and AddParts list, numbered from 1;
        /// NextDrawingIndex starts counting above it.
        /// </summary>
        internal int ExtraSheetCount;
        internal bool KeepMacros;
        /// <summary>
        /// Next candidate for NextFreeId; it starts at 1 and only grows.
        /// </summary>
        private int m_NextId;
        /// <summary>
        /// Numbers parsed from imported link entries by CollectUsedIds; NextFreeId never returns
        /// one of them.
        /// </summary>
        private ArrayList m_UsedIds;
        /// <summary>
        /// The package the workbook was read from, which parts kept as read are loaded from.
        /// </summary>
        internal PackageArchive Archive;
        internal ArrayList ImagePaths;
        /// <summary>
        /// Content-type entries (PackageCustomProperty) for the output package, in the order they
        /// are added.
        /// </summary>
        internal ArrayList OutputParts;
        internal string FileSuffix;
        internal bool UsesNewFormat;
        /// <summary>
        /// Per-kind counters that start at 0; each Next... method returns the current value and
        /// then increments it.
        /// </summary>
        private int m_PivotCount;
        private int m_XmlCount;
        private int m_ImageCount;
        private int m_DrawingCount;
        private int m_ChartCount;
        private FileFormatType m_FileFormat;
        /// <summary>
        /// Maps each add-in, external or DDE LinkTarget to its relation id, filled by
        /// InitExternalLinkRelations.
        /// </summary>
        internal Hashtable HiddenSheetNames;
        internal ColumnIndexMap LightData;
        /// <summary>
        /// Set only when the save options are OoxmlSaveOptions with a LightCellsDataProvider;
        /// otherwise it stays null.
        /// </summary>
        internal int PartCount;
        internal bool IsExporting;
        internal bool VbaPresent;

        /// <summary>
        /// The packager of a workbook about to be saved: the package it was read from (or null),
        /// whether macros are kept and the format of the package. Parts of the older format carry
        /// the binary suffix. All parts, ids and relationships are prepared here.
        /// </summary>
        internal WorkbookPackager(Aspose.Cells.Workbook workbook, PackageArchive sourceArchive, bool keepMacros, FileFormatType fileFormat) {
            Workbook = workbook;
            Archive = sourceArchive;
            KeepMacros = keepMacros;
            m_FileFormat = fileFormat;
            UsesNewFormat = fileFormat != FileFormatType.Xlsb;
            FileSuffix = UsesNewFormat ? ".xml" : ".bin";
            m_UsedIds = new ArrayList();
            m_NextId = 1;
            PictureIds = new Hashtable();
            ImagePaths = new ArrayList();
            OutputParts = new ArrayList();
            Prepare();
        }

        /// <summary>
        /// Numbers the pivot tables on ordinary worksheets consecutively in sheet order and table
        /// order, starting above the highest number already used in the source package. For
        /// example, with a first number of 4 and two tables on the first worksheet and one on the
        /// third, they get 4, 5 and 6.
        /// </summary>
        private void InitPivotTableIds() {
            PivotTableIds = new Hashtable();
            int index = GetFirstPivotCacheNumber();
            for (int i = 0; i < Workbook.Worksheets.Count; i++) {
                Worksheet worksheet = Workbook.Worksheets[i];
                Aspose.Cells.Pivot.PivotTableCollection pivotTables = worksheet.ExistingPivotTables;
                // Chart sheets and worksheets with no pivot tables are skipped, so they take no
                // numbers.
                if (worksheet.Type == SheetType.Worksheet && pivotTables != null && pivotTables.Count > 0) {
                    for (int j = 0; j < pivotTables.Count; j++) {
                        Aspose.Cells.Pivot.PivotTable pivotTable = pivotTables[j];
                        PivotTableIds[pivotTable] = index;
                        index++;
                    }
                }
            }
        }

        /// <summary>
        /// Scans the source package for file names with a given prefix and suffix, parses the part
        /// before the last dot, and returns one more than the largest number found. Files numbered
        /// 1 and 3 give 4; no package, or no match, gives 1.
        /// </summary>
        private int GetFirstPivotCacheNumber() {
            if (Archive == null) return 1;
            int result = 1;
            IEnumerator entries = Archive.GetEnumerator();
            while (entries.MoveNext()) {
                ArchiveEntry entry = (ArchiveEntry)entries.Current;
                // Directory entries have no file name to parse.
                if (entry.IsDirectory()) {
                    continue;
                }
                string fileName = Path.GetFileName(entry.GetName());
                if (!fileName.StartsWith(FeatureFlags.GetString(142306)) || !fileName.EndsWith(FeatureFlags.GetString(142330))) {
                    continue;
                }
                // The suffix check above guarantees a dot, so the text before the last dot holds
                // the number.
                int dot = fileName.LastIndexOf('.');
                fileName = fileName.Substring(0, dot);
                int number = EnumConverters.ParseNumber(fileName);
                // Only a number at or above the current result raises it, so entries may be
                // visited in any order.
                if (number >= result)
                    result = number + 1;
            }
            return result;
        }

        internal int NextPivotIndex() {
            return m_PivotCount++;
        }

        internal int NextXmlIndex() {
            return m_XmlCount++;
        }

        /// <summary>
        /// Drawing numbers start after ExtraSheetCount, so imported drawings do not take the names
        /// AddNewFormatParts and AddParts give the extra sheets numbered 1 through ExtraSheetCount.
        /// For example, with ExtraSheetCount 2, the first call returns 3 and the next returns 4.
        /// </summary>
        internal int NextDrawingIndex() {
            int offset = ExtraSheetCount + 1;
            return offset + m_DrawingCount++;
        }

        /// <summary>
        /// Returns the lowest id at or above m_NextId that is not in m_UsedIds, then moves m_NextId
        /// past it. With used ids {1, 2} and m_NextId 1, the loop climbs to 3, returns 3 and leaves
        /// m_NextId at 4. Skipped ids are not revisited later, so ids stay unique among those
        /// handed out here.
        /// </summary>
        internal int NextFreeId() {
            int id = m_NextId;
            while (m_UsedIds.Contains(id)) {
                m_NextId = m_NextId + 1;
                id = m_NextId;
            }
            m_NextId++;
            return id;
        }

        internal int NextChartIndex() {
            return m_ChartCount++;
        }

        internal int NextImageIndex() {
            return m_ImageCount++;
        }

        /// <summary>
        /// Gives each sheet two numbers: sheetIndex counts every sheet that gets a part, while
        /// worksheets and chart sheets each keep their own running number for their target names.
        /// For example, worksheet, chart, worksheet gives sheetIndex 1, 2, 3 with numbers 1, 1, 2.
        /// </summary>
        private void InitSheetParts() {
            int sheetIndex = 1;
            int worksheetNumber = 1;
            int chartNumber = 1;
            for (int i = 0; i < Workbook.Worksheets.Count; i++) {
                Worksheet worksheet = Workbook.Worksheets[i];
                if (worksheet.Type == SheetType.Worksheet) {
                    PackageSheetPart part = new PackageSheetPart(this, worksheet, sheetIndex, worksheetNumber);
                    SheetParts.Add(part);
                    string target = FeatureFlags.GetString(142342) + EnumConverters.ToText(worksheetNumber) + FileSuffix;
                    part.RelationId = AddRelation(FeatureFlags.GetString(142378), target);
                    sheetIndex++;
                    worksheetNumber++;
                }
                else if (worksheet.Type == SheetType.Chart) {
                    // A chart sheet gets a part only when all series of its first chart pass the
                    // support check or it has background data; otherwise neither counter advances,
                    // so later sheets close the gap.
                    if (EnumConverters.AreAllSeriesSupported(worksheet.Charts[0]) || worksheet.BackgroundData != null) {
                        PackageSheetPart part = new PackageSheetPart(this, worksheet, sheetIndex, chartNumber);
                        SheetParts.Add(part);
                        string target = FeatureFlags.GetString(142536) + chartNumber + FileSuffix;
                        part.RelationId = AddRelation(FeatureFlags.GetString(142574), target);
                        sheetIndex++;
                        chartNumber++;
                    }
                }
            }
        }

        /// <summary>
        /// Registers one relation per add-in, external or DDE link, numbering them from 1 in link
        /// order and skipping every other kind. The same filter and numbering are repeated in
        /// AddExternalLinkParts, so both produce matching names.
        /// </summary>
        private void InitExternalLinkRelations() {
            HiddenSheetNames = new Hashtable();
            LinkTargetCollection links = Workbook.Worksheets.GetExternalLinks();
            int number = 0;
            for (int i = 0; i < links.Count; i++) {
                LinkTarget link = links.GetLink(i);
                if (link.Kind() == LinkKind.AddIn || link.Kind() == LinkKind.External || link.Kind() == LinkKind.Dde) {
                    number++;
                    string relationId = AddRelation(FeatureFlags.GetString(142734), FeatureFlags.GetString(142898) + number + FileSuffix);
                    HiddenSheetNames.Add(link, relationId);
                }
            }
        }

        /// <summary>
        /// Gives each entry in Workbook.ati.Scanner.m3WWAx0NW a fresh relation id pointing at its
        /// own Target; it does nothing when Workbook.ati is null.
        /// </summary>
        private void UpdateDefinedNameRelations() {
            if (Workbook.ati != null) {
                ArrayList definedNames = Workbook.ati.Scanner.m3WWAx0NW;
                for (int i = 0; i < definedNames.Count; i++) {
                    DefinedNameEntry entry = (DefinedNameEntry)definedNames[i];
                    entry.RelationId = AddRelation(FeatureFlags.GetString(142954), entry.Target);
                }
            }
        }

        /// <summary>
        /// Order matters here. SetPackager and the new PropertyEntries list must come before any
        /// AddRelation call. CollectUsedIds must run before InitPictureIds and InitShapeIds, since
        /// NextFreeId consults m_UsedIds. InitPivotCaches must fill ExternalLinkMap before
        /// InitPivotCacheRelations and AddPivotParts read it, and SheetParts must exist before the
        /// part-listing step loops over it.
        /// </summary>
        private void Prepare() {
            Workbook.SetPackager(this);
            RelationMap = new RelationMap(Workbook);
            PartWriter = StyleSheet.Create(this);
            Workbook.Worksheets.RefreshNames();
            SheetParts = new ArrayList();
            PropertyEntries = new ArrayList();
            VbaPresent = DetectVbaPart();
            CollectUsedIds();
            InitPictureIds();
            InitShapeIds();
            InitPivotCaches();
            InitPivotTableIds();
            // Sheet relations are registered first, so sheet relation ids come before those of
            // pivot caches, styles and links.
            InitSheetParts();
            if (UsesNewFormat)
                UpdateDefinedNameRelations();
            InitPivotCacheRelations();
            if (KeepMacros && Workbook.HasMacro)
                AddRelation(FeatureFlags.GetString(143134), FeatureFlags.GetString(143268));
            AddRelation(FeatureFlags.GetString(143300), FeatureFlags.GetString(143452) + FileSuffix);
            AddRelation(FeatureFlags.GetString(143468), FeatureFlags.GetString(143634) + FileSuffix);
            AddRelation(FeatureFlags.GetString(143664), FeatureFlags.GetString(143814));
            AddPropertyRelations();
            InitExternalLinkRelations();
            if (Workbook.ConnectionData != null)
                AddRelation(FeatureFlags.GetString(143850), FeatureFlags.GetString(144012));
            if (Workbook.Worksheets.XmlMaps != null && Workbook.Worksheets.XmlMaps.Count > 0)
                AddRelation(FeatureFlags.GetString(144046), FeatureFlags.GetString(144200));
            // Both branches run the same steps except the part-listing step: AddNewFormatParts for
            // the XML format, AddParts for the binary one.
            if (UsesNewFormat) {
                // Imported relations are re-registered before the parts are listed, so their new
                // ids follow the ids of the workbook's own relations.
                UpdateReferences();
                AddNewFormatParts();
                UpdateImportedParts();
                PrepareSheetParts();
            }
            else {
                UpdateReferences();
                AddParts();
                UpdateImportedParts();
                PrepareSheetParts();
            }
            if (Workbook.GetSaveOptions() is OoxmlSaveOptions) {
                LightCellsDataProvider dataProvider = ((OoxmlSaveOptions)Workbook.GetSaveOptions()).LightCellsDataProvider;
                if (dataProvider != null)
                    LightData = new LightDataWriter(this, dataProvider);
            }
        }

        private void PrepareSheetParts() {
            for (int i = 0; i < SheetParts.Count; i++) {
                PackageSheetPart part = (PackageSheetPart)SheetParts[i];
                part.Prepare();
            }
        }

        /// <summary>
        /// Opens the entry named by SecondText, loads it as XML and reports whether its root
        /// element's local name matches one fixed name; UpdateImportedParts uses this to pick a
        /// content type.
        /// </summary>
        private bool HasMatchingRoot(ImportContext item) {
            ArchiveEntry entry = Archive.GetEntry(item.SecondText);
            Stream stream = Archive.OpenEntry(entry);
            XmlDocument doc = XmlDocumentLoader.Load(stream);
            stream.Close();
            if (doc.DocumentElement.LocalName == FeatureFlags.GetString(144226))
                return true;
            return false;
        }

        /// <summary>
        /// For link entries of one kind, parses the number embedded in the file name and records it
        /// in m_UsedIds. The text starts five characters after the last slash and ends before the
        /// last dot, or at the end when there is no dot after the slash. For example, a path ending
        /// in /abcde12.xyz yields 12. A number that fails to parse is skipped without an error.
        /// </summary>
        private void CollectUsedIds() {
            if (Workbook.ati != null && Workbook.ati.LinkEntries.Count != 0) {
                ArrayList parts = Workbook.ati.LinkEntries;
                for (int i = 0; i < parts.Count; i++) {
                    ImportContext item = (ImportContext)parts[i];
                    if (item.FirstText.Equals(FeatureFlags.GetString(144250))) {
                        string path = item.SecondText;
                        int slash = path.LastIndexOf('/');
                        int dot = path.LastIndexOf('.');
                        string number;
                        if (slash < dot)
                            number = path.Substring(slash + 6, dot - slash - 6);
                        else
                            number = path.Substring(slash + 6);
                        try {
                            m_UsedIds.Add(int.Parse(number));
                        }
                        catch {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gives imported parts their output names in ThirdText. One kind is renamed with the next
        /// xml index and gets one of two content types depending on its root element. Another kind
        /// is renamed with the next drawing index. All others keep their source name. This must run
        /// after the part-listing step so that drawing numbers follow ExtraSheetCount.
        /// </summary>
        private void UpdateImportedParts() {
            if (Workbook.ati != null && Workbook.ati.LinkEntries.Count != 0) {
                ArrayList parts = Workbook.ati.LinkEntries;
                for (int i = 0; i < parts.Count; i++) {
                    ImportContext item = (ImportContext)parts[i];
                    if (item.FirstText.Equals(FeatureFlags.GetString(144264))) {
                        int index = NextXmlIndex();
                        item.ThirdText = FeatureFlags.GetString(144284) + index + FeatureFlags.GetString(144326);
                        if (HasMatchingRoot(item))
                            AddDefaultPart(FeatureFlags.GetString(144338) + item.ThirdText, FeatureFlags.GetString(144344));
                        else
                            AddDefaultPart(FeatureFlags.GetString(144490) + item.ThirdText, FeatureFlags.GetString(144496));
                    }
                    else if (item.FirstText.Equals(FeatureFlags.GetString(144614))) {
                        int index = NextDrawingIndex();
                        item.ThirdText = FeatureFlags.GetString(144630) + index + FeatureFlags.GetString(144664);
                        AddDefaultPart(FeatureFlags.GetString(144676) + item.ThirdText, FeatureFlags.GetString(144682));
                    }
                    else {
                        item.ThirdText = item.SecondText;
                    }
                }
            }
        }

        /// <summary>
        /// For each pivot cache that is not shared, registers a relation and stores its id on the
        /// cache's entry. A cache with a source formula targets the text before a separator plus
        /// the file suffix; a cache without one targets a name built from the entry's number. A
        /// formula without the separator leaves the target null.
        /// </summary>
        private void InitPivotCacheRelations() {
            if (ExternalLinkMap != null && ExternalLinkMap.Count != 0) {
                IDictionaryEnumerator em = ExternalLinkMap.GetEnumerator();
                while (em.MoveNext()) {
                    DefinedNameEntry entry = (DefinedNameEntry)em.Value;
                    PivotTableData cache = (PivotTableData)em.Key;
                    if (!cache.IsSharedCache) {
                        string target = null;
                        if (cache.SourceFormula != null) {
                            int pos = cache.SourceFormula.IndexOf(FeatureFlags.GetString(144830));
                            if (pos != -1) {
                                string fileName = cache.SourceFormula.Substring(0, pos) + FileSuffix;
                                target = FeatureFlags.GetString(144836) + fileName;
                            }
                        }
                        else {
                            target = FeatureFlags.GetString(144862) + entry.Number + FileSuffix;
                        }
                        string relationId = AddRelation(FeatureFlags.GetString(144928), target);
                        entry.RelationId = relationId;
                    }
                }
            }
        }

        /// <summary>
        /// Creates one DefinedNameEntry per pivot cache, numbered from 1 in collection order. When
        /// the cache has a source path, the number parsed from the text before its last dot
        /// replaces the position, so a cache at position 1 read as number 5 keeps 5. Each entry
        /// also keeps the cache's SourceIndex as text.
        /// </summary>
        private void InitPivotCaches() {
            int first = 1;
            PivotCacheCollection caches = Workbook.Worksheets.GetPivotCaches();
            int count = caches.Count;
            if (count == 0) return;
            ExternalLinkMap = new Hashtable(count);
            for (int i = 0; i < count; i++) {
                PivotTableData cache = caches.GetCache(i);
                int number = first + i;
                DefinedNameEntry entry = new DefinedNameEntry();
                entry.SourcePath = cache.SourceFormula;
                entry.Number = number;
                if (entry.SourcePath != null) {
                    int dot = entry.SourcePath.LastIndexOf('.');
                    string name = entry.SourcePath.Substring(0, dot);
                    int parsed = EnumConverters.ParseNumber(name);
                    if (parsed != number) number = parsed;
                    entry.Number = number;
                }
                entry.CacheId = EnumConverters.ToText(cache.SourceIndex);
                ExternalLinkMap[cache] = entry;
            }
        }

        /// <summary>
        /// Adds an extension-keyed entry (IsDefault true), at most once per extension; a second
        /// request for the same extension is ignored, even with a different content type.
        /// </summary>
        private void AddExtensionPart(string extension, string contentType) {
            if (HasExtension(extension)) return;
            PackageCustomProperty part = new PackageCustomProperty();
            part.IsDefault = true;
            part.Extension = extension;
            part.ContentType = contentType;
            OutputParts.Add(part);
        }

        /// <summary>
        /// A linear scan of OutputParts comparing Extension, so its cost grows with the number of
        /// entries listed so far.
        /// </summary>
        private bool HasExtension(string extension) {
            for (int i = 0; i < OutputParts.Count; i++) {
                PackageCustomProperty part = (PackageCustomProperty)OutputParts[i];
                if (part.Extension == extension) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Adds a part-name entry (IsDefault false) with no duplicate check, so the callers must
        /// each list a name only once.
        /// </summary>
        internal void AddDefaultPart(string partName, string contentType) {
            PackageCustomProperty part = new PackageCustomProperty();
            part.IsDefault = false;
            part.PartName = partName;
            part.ContentType = contentType;
            OutputParts.Add(part);
        }

        /// <summary>
        /// Returns early only when no picture ids, no shape ids and no image paths exist. Otherwise
        /// it registers the extension of every path from all three sources; ShapeIds may be null
        /// here, which the null check covers.
        /// </summary>
        private void RegisterImageExtensions() {
            if (PictureIds == null || PictureIds.Count == 0) {
                if (ShapeIds == null || ShapeIds.Count == 0) {
                    if (ImagePaths.Count == 0) return;
                }
            }
            ArrayList paths = new ArrayList();
            paths.AddRange(ImagePaths);
            if (PictureIds != null) paths.AddRange(PictureIds.Values);
            if (ShapeIds != null) paths.AddRange(ShapeIds.Values);
            for (int i = 0; i < paths.Count; i++) {
                string path = (string)paths[i];
                RegisterExtension(path);
            }
        }

        /// <summary>
        /// Maps a path's extension to a content type, for five known extensions, and registers it
        /// once. Path.GetExtension returns an empty string when there is no extension and "." for a
        /// trailing dot, so anything shorter than two characters is ignored. If reading the
        /// extension throws, a path containing one fixed marker still gets a fixed extension and
        /// type. An unknown extension adds nothing.
        /// </summary>
        internal void RegisterExtension(string path) {
            string contentType = null;
            string extension = null;
            try {
                extension = Path.GetExtension(path);
                if (extension.Length < 2) return;
                // The leading dot is dropped so the comparison and stored extension are bare, e.g.
                // ".abc" becomes "abc".
                extension = extension.Substring(1);
                if (extension == FeatureFlags.GetString(145108))
                    contentType = FeatureFlags.GetString(145120) + extension;
                else if (extension == FeatureFlags.GetString(145136))
                    contentType = FeatureFlags.GetString(145146) + extension;
                else if (extension == FeatureFlags.GetString(145162))
                    contentType = FeatureFlags.GetString(145172);
                else if (extension == FeatureFlags.GetString(145198))
                    contentType = FeatureFlags.GetString(145208);
                else if (extension == FeatureFlags.GetString(145234))
                    contentType = FeatureFlags.GetString(145244) + extension;
            }
            catch {
                if (path.IndexOf(FeatureFlags.GetString(145260)) != -1) {
                    extension = FeatureFlags.GetString(145272);
                    contentType = FeatureFlags.GetString(145284) + extension;
                }
            }
            if (contentType != null)
                AddExtensionPart(extension, contentType);
        }

        /// <summary>
        /// Lists the content-type entries for the XML format. Fixed extensions and images come
        /// first, then the workbook part, whose content type depends on KeepMacros and on whether
        /// the format is a macro template or a plain template. Then come the sheet, comment,
        /// drawing and extra-sheet parts, followed by properties, connections, pivots, external
        /// links, copied imported entries and media.
        /// </summary>
        private void AddNewFormatParts() {
            AddExtensionPart(FeatureFlags.GetString(145300), FeatureFlags.GetString(145312));
            AddExtensionPart(FeatureFlags.GetString(145428), FeatureFlags.GetString(145438));
            RegisterImageExtensions();
            AddDefaultPart(FeatureFlags.GetString(145472), FeatureFlags.GetString(145516));
            AddDefaultPart(FeatureFlags.GetString(145630), FeatureFlags.GetString(145662));
            if (KeepMacros) {
                // With KeepMacros set, the workbook entry depends on the template format even if
                // the workbook has no macros; the extra macro part is listed only when
                // Workbook.HasMacro is true.
                if (m_FileFormat == FileFormatType.Xltm)
                    AddDefaultPart(FeatureFlags.GetString(145806), FeatureFlags.GetString(145842));
                else
                    AddDefaultPart(FeatureFlags.GetString(145956), FeatureFlags.GetString(145992));
                if (Workbook.HasMacro)
                    AddDefaultPart(FeatureFlags.GetString(146100), FeatureFlags.GetString(146140));
            }
            else if (m_FileFormat == FileFormatType.Xltx) {
                AddDefaultPart(FeatureFlags.GetString(146216), FeatureFlags.GetString(146252));
            }
            else {
                AddDefaultPart(FeatureFlags.GetString(146410), FeatureFlags.GetString(146446));
            }
            AddDefaultPart(FeatureFlags.GetString(146598), FeatureFlags.GetString(146636));
            bool vmlAdded = false;
            for (int i = 0; i < SheetParts.Count; i++) {
                PackageSheetPart part = (PackageSheetPart)SheetParts[i];
                if (part.Sheet.Type == SheetType.Worksheet) {
                    string partName = FeatureFlags.GetString(146778) + EnumConverters.ToText(part.Number) + FeatureFlags.GetString(146822);
                    AddDefaultPart(partName, FeatureFlags.GetString(146834));
                }
                else if (part.Sheet.Type == SheetType.Chart) {
                    string partName = FeatureFlags.GetString(146984) + EnumConverters.ToText(part.Number) + FeatureFlags.GetString(147030);
                    AddDefaultPart(partName, FeatureFlags.GetString(147042));
                }
                if (part.CommentsPart != null && part.CommentsPart.Length > 0)
                    AddDefaultPart(FeatureFlags.GetString(147194) + part.CommentsPart, FeatureFlags.GetString(147206));
                // The VML extension entry is added for the first sheet whose comment or header VML
                // has content; vmlAdded stops the check on later sheets, although AddExtensionPart
                // would also skip a repeat.
                if (!vmlAdded) {
                    if (part.CommentVml.Content != null || part.HeaderVml.Content != null) {
                        AddExtensionPart(FeatureFlags.GetString(147354), FeatureFlags.GetString(147364));
                        vmlAdded = true;
                    }
                }
                if (part.Drawing.Data != null) {
                    string drawingName = FeatureFlags.GetString(147480) + part.Drawing.FileName;
                    AddDefaultPart(drawingName, FeatureFlags.GetString(147510));
                }
            }
            for (int i = 1; i <= ExtraSheetCount; i++) {
                string partName = FeatureFlags.GetString(147628) + EnumConverters.ToText(i) + FeatureFlags.GetString(147664);
                AddDefaultPart(partName, FeatureFlags.GetString(147676));
            }
            AddDefaultPart(FeatureFlags.GetString(147810), FeatureFlags.GetString(147856));
            AddDefaultPart(FeatureFlags.GetString(148014), FeatureFlags.GetString(148054));
            if (HasCustomProperties())
                AddDefaultPart(FeatureFlags.GetString(148174), FeatureFlags.GetString(148218));
            if (Workbook.ConnectionData != null)
                AddDefaultPart(FeatureFlags.GetString(148356), FeatureFlags.GetString(148398));
            AddPropertyParts();
            AddPivotParts();
            AddExternalLinkParts();
            CopyImportedContentTypes();
            AddMediaParts();
        }

        /// <summary>
        /// Lists one part name per add-in, external or DDE link, numbered from 1 in link order with
        /// the same filter as InitExternalLinkRelations; the content type depends on UsesNewFormat.
        /// </summary>
        private void AddExternalLinkParts() {
            LinkTargetCollection links = Workbook.Worksheets.GetExternalLinks();
            int number = 0;
            for (int i = 0; i < links.Count; i++) {
                LinkTarget link = links.GetLink(i);
                if (link.Kind() == LinkKind.AddIn || link.Kind() == LinkKind.External || link.Kind() == LinkKind.Dde) {
                    number++;
                    string partName = FeatureFlags.GetString(148552) + number + FileSuffix;
                    if (UsesNewFormat)
                        AddDefaultPart(partName, FeatureFlags.GetString(148616));
                    else
                        AddDefaultPart(partName, FeatureFlags.GetString(148772));
                }
            }
        }

        /// <summary>
        /// For every media reference on every sheet, a recognized extension gets a single
        /// extension-keyed entry. An unrecognized extension, or an empty target, gets a part-name
        /// entry built from the target instead, unless the media's owner is a link, in which case
        /// nothing is listed.
        /// </summary>
        private void AddMediaParts() {
            int count = SheetParts.Count;
            for (int i = 0; i < count; i++) {
                PackageSheetPart part = (PackageSheetPart)SheetParts[i];
                int mediaCount = part.Media.Count;
                for (int j = 0; j < mediaCount; j++) {
                    MediaReference media = (MediaReference)part.Media[j];
                    string extension = null;
                    string contentType = null;
                    if (media.Target != null && media.Target != "") {
                        extension = Path.GetExtension(media.Target);
                        // Path.GetExtension returns an empty string when there is no extension, so
                        // the dot is stripped only when one is present.
                        if (extension.Length > 0)
                            extension = extension.Substring(1);
                        if (extension == FeatureFlags.GetString(148850) || extension == FeatureFlags.GetString(148860) || extension == FeatureFlags.GetString(148872))
                            contentType = FeatureFlags.GetString(148964);
                        else if (extension == FeatureFlags.GetString(148884))
                            contentType = FeatureFlags.GetString(149016);
                        else if (extension == FeatureFlags.GetString(148896))
                            contentType = FeatureFlags.GetString(149150);
                        else if (extension == FeatureFlags.GetString(148908))
                            contentType = FeatureFlags.GetString(149246);
                        else if (extension == FeatureFlags.GetString(148918))
                            contentType = FeatureFlags.GetString(149286);
                        else if (extension == FeatureFlags.GetString(148930))
                            contentType = FeatureFlags.GetString(149432);
                        else if (extension == FeatureFlags.GetString(148940))
                            contentType = FeatureFlags.GetString(149494);
                        else if (extension == FeatureFlags.GetString(148952))
                            contentType = FeatureFlags.GetString(149644);
                    }
                    if (contentType != null) {
                        if (!HasExtension(extension))
                            AddExtensionPart(extension, contentType);
                    }
                    else if (!media.Owner.IsLink) {
                        AddDefaultPart(FeatureFlags.GetString(149780) + media.Target, FeatureFlags.GetString(149814));
                    }
                }
            }
        }

        /// <summary>
        /// Adds three relations when the workbook has content-type properties or PropertyEntries
        /// already holds an entry whose Scope equals one fixed value. AddPropertyParts applies the
        /// same test to list the matching parts.
        /// </summary>
        private void AddPropertyRelations() {
            bool found = ContainsPartName(PropertyEntries, FeatureFlags.GetString(149928));
            if ((Workbook.ContentTypeProperties != null && Workbook.ContentTypeProperties.Count > 0) || found) {
                AddRelation(FeatureFlags.GetString(150086), FeatureFlags.GetString(150244));
                AddRelation(FeatureFlags.GetString(150292), FeatureFlags.GetString(150450));
                AddRelation(FeatureFlags.GetString(150498), FeatureFlags.GetString(150656));
            }
        }

        private void AddPropertyParts() {
            bool found = ContainsPartName(PropertyEntries, FeatureFlags.GetString(150704));
            if ((Workbook.ContentTypeProperties != null && Workbook.ContentTypeProperties.Count > 0) || found) {
                AddDefaultPart(FeatureFlags.GetString(150862), FeatureFlags.GetString(150916));
                AddDefaultPart(FeatureFlags.GetString(151058), FeatureFlags.GetString(151112));
                AddDefaultPart(FeatureFlags.GetString(151254), FeatureFlags.GetString(151308));
            }
        }

        /// <summary>
        /// Lists the parts for each pivot cache and each pivot table. A records part is listed when
        /// the cache has a RecordCache or Workbook.ati.Scanner.m3WWAx0NW is not empty; the
        /// definition part is always listed. Both maps are Hashtables, so these entries come out in
        /// no defined order.
        /// </summary>
        private void AddPivotParts() {
            if (ExternalLinkMap != null && ExternalLinkMap.Count > 0) {
                IDictionaryEnumerator em = ExternalLinkMap.GetEnumerator();
                while (em.MoveNext()) {
                    DefinedNameEntry entry = (DefinedNameEntry)em.Value;
                    PivotTableData cache = (PivotTableData)em.Key;
                    string definitionName = FeatureFlags.GetString(151450) + entry.Number + FeatureFlags.GetString(151524);
                    if (cache.RecordCache != null || (Workbook.ati != null && Workbook.ati.Scanner.m3WWAx0NW.Count > 0)) {
                        string recordsName = FeatureFlags.GetString(151536) + entry.Number + FeatureFlags.GetString(151604);
                        AddDefaultPart(recordsName, FeatureFlags.GetString(151616));
                    }
                    AddDefaultPart(definitionName, FeatureFlags.GetString(151782));
                }
            }
            if (PivotTableIds != null && PivotTableIds.Count > 0) {
                IEnumerator ids = PivotTableIds.Values.GetEnumerator();
                while (ids.MoveNext()) {
                    int id = (int)ids.Current;
                    string partName = FeatureFlags.GetString(151954) + id + FeatureFlags.GetString(152010);
                    AddDefaultPart(partName, FeatureFlags.GetString(152022));
                }
            }
        }

        /// <summary>
        /// The binary-format counterpart of AddNewFormatParts. It registers three fixed extensions
        /// and picks the workbook content type only from KeepMacros and HasMacro. It lists no
        /// property, connection, pivot or media parts, and does not check templates.
        /// </summary>
        private void AddParts() {
            AddExtensionPart(FeatureFlags.GetString(152174), FeatureFlags.GetString(152186));
            AddExtensionPart(FeatureFlags.GetString(152302), FeatureFlags.GetString(152312));
            AddExtensionPart(FeatureFlags.GetString(152346), FeatureFlags.GetString(152356));
            RegisterImageExtensions();
            AddDefaultPart(FeatureFlags.GetString(152470), FeatureFlags.GetString(152514));
            AddDefaultPart(FeatureFlags.GetString(152628), FeatureFlags.GetString(152660));
            if (KeepMacros && Workbook.HasMacro)
                AddDefaultPart(FeatureFlags.GetString(152726), FeatureFlags.GetString(152766));
            else
                AddDefaultPart(FeatureFlags.GetString(152842), FeatureFlags.GetString(152860));
            AddDefaultPart(FeatureFlags.GetString(152974), FeatureFlags.GetString(153012));
            bool vmlAdded = false;
            for (int i = 0; i < SheetParts.Count; i++) {
                PackageSheetPart part = (PackageSheetPart)SheetParts[i];
                if (part.Sheet.Type == SheetType.Worksheet) {
                    string partName = FeatureFlags.GetString(153154) + EnumConverters.ToText(part.Number) + FeatureFlags.GetString(153198);
                    AddDefaultPart(partName, FeatureFlags.GetString(153210));
                }
                else if (part.Sheet.Type == SheetType.Chart) {
                    string partName = FeatureFlags.GetString(153282) + EnumConverters.ToText(part.Number) + FeatureFlags.GetString(153328);
                    AddDefaultPart(partName, FeatureFlags.GetString(153340));
                }
                if (part.CommentsPart != null && part.CommentsPart.Length > 0)
                    AddDefaultPart(FeatureFlags.GetString(153438) + part.CommentsPart, FeatureFlags.GetString(153450));
                if (!vmlAdded) {
                    if (part.CommentVml.Content != null || part.HeaderVml.Content != null) {
                        AddExtensionPart(FeatureFlags.GetString(153520), FeatureFlags.GetString(153530));
                        vmlAdded = true;
                    }
                }
                if (part.Drawing.Data != null) {
                    string drawingName = FeatureFlags.GetString(153646) + part.Drawing.FileName;
                    AddDefaultPart(drawingName, FeatureFlags.GetString(153676));
                }
            }
            for (int i = 1; i <= ExtraSheetCount; i++) {
                string partName = FeatureFlags.GetString(153794) + EnumConverters.ToText(i) + FeatureFlags.GetString(153830);
                AddDefaultPart(partName, FeatureFlags.GetString(153842));
            }
            AddDefaultPart(FeatureFlags.GetString(153976), FeatureFlags.GetString(154022));
            AddDefaultPart(FeatureFlags.GetString(154102), FeatureFlags.GetString(154142));
            if (HasCustomProperties())
                AddDefaultPart(FeatureFlags.GetString(154262), FeatureFlags.GetString(154306));
            AddExternalLinkParts();
            CopyImportedContentTypes();
        }

        /// <summary>
        /// Reports whether Workbook.ati.CTA6OEGO5 holds an entry whose lower-cased extension equals
        /// one fixed value while its content type differs from another; it returns false without a
        /// source.
        /// </summary>
        private bool DetectVbaPart() {
            if (Workbook.ati == null) return false;
            ArrayList parts = Workbook.ati.CTA6OEGO5;
            for (int i = 0; i < parts.Count; i++) {
                PackageCustomProperty part = (PackageCustomProperty)parts[i];
                if (part.ContentType != FeatureFlags.GetString(154444) && part.Extension != null && part.Extension.ToLower() == FeatureFlags.GetString(154598)) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Copies the imported content-type entries from Workbook.ati.CTA6OEGO5 into OutputParts.
        /// Part-name entries are always copied; extension entries are copied only if that extension
        /// is not listed yet. When the settings are not a macro format, entries with any of three
        /// content types are dropped. This runs after the workbook's own entries, so those take
        /// precedence for shared extensions.
        /// </summary>
        private void CopyImportedContentTypes() {
            if (Workbook.ati == null) return;
            ArrayList parts = Workbook.ati.CTA6OEGO5;
            for (int i = 0; i < parts.Count; i++) {
                PackageCustomProperty part = (PackageCustomProperty)parts[i];
                if (!part.IsDefault || !HasExtension(part.Extension)) {
                    if (!Workbook.Settings.IsMacroFormat()) {
                        string contentType = part.ContentType;
                        if (contentType != null && (contentType == FeatureFlags.GetString(154608) || contentType == FeatureFlags.GetString(154762) || contentType == FeatureFlags.GetString(154912))) {
                            continue;
                        }
                    }
                    OutputParts.Add(part);
                }
            }
        }

        /// <summary>
        /// Re-registers each relation read from the source package under a fresh id and keeps the
        /// old id in PreviousReference. When the settings are not a macro format, relations with
        /// either of two scopes are dropped and keep their old id.
        /// </summary>
        private void UpdateReferences() {
            if (Workbook.ati == null) return;
            ArrayList references = Workbook.LoadState.PackageRelations.Items;
            for (int i = 0; i < references.Count; i++) {
                ReferenceInfo reference = (ReferenceInfo)references[i];
                if (!Workbook.Settings.IsMacroFormat()) {
                    string scope = reference.Scope;
                    if (scope != null && (scope == FeatureFlags.GetString(155074) || scope == FeatureFlags.GetString(155244))) {
                        continue;
                    }
                }
                reference.PreviousReference = reference.Reference;
                reference.Reference = AddRelation(reference.Scope, reference.Path);
            }
        }

        /// <summary>
        /// Assigns a media name from NextFreeId to each collected picture that has image data. The
        /// key is the picture's 1-based position in the collector, so pictures without data leave
        /// gaps in the keys. Each linked picture is then listed once under its SourceFullName, with
        /// the name as the value.
        /// </summary>
        private void InitPictureIds() {
            PictureIds.Clear();
            DrawingCollector collector = new DrawingCollector();
            collector.CollectPictures(Workbook.Worksheets);
            int count = collector.Count;
            PictureIds = new Hashtable();
            for (int i = 0; i < count; i++) {
                DrawingObject drawing = collector.GetItem(i);
                if (drawing.GetImageData() != null) {
                    int id = NextFreeId();
                    string name = EnumConverters.FormatName(FeatureFlags.GetString(155402), id, drawing.GetImageExtension());
                    PictureIds.Add(i + 1, name);
                }
            }
            for (int i = 0; i < Workbook.Worksheets.Count; i++) {
                Worksheet worksheet = Workbook.Worksheets[i];
                Aspose.Cells.Drawing.PictureCollection pictureCollection = worksheet.Pictures;
                for (int j = 0; j < pictureCollection.Count; j++) {
                    Aspose.Cells.Drawing.Picture picture = pictureCollection[j];
                    if (picture.IsLinkedSource() && !PictureIds.ContainsKey(picture.SourceFullName)) {
                        PictureIds.Add(picture.SourceFullName, picture.SourceFullName);
                    }
                }
            }
        }

        /// <summary>
        /// Same numbering as InitPictureIds for collected shapes. It draws from the same NextFreeId
        /// sequence, so shape ids follow picture ids without overlap. ShapeIds stays null when
        /// nothing is collected.
        /// </summary>
        private void InitShapeIds() {
            ShapeIds = null;
            DrawingCollector collector = new DrawingCollector();
            collector.CollectShapes(Workbook.Worksheets);
            int count = collector.Count;
            if (count == 0) return;
            ShapeIds = new Hashtable(count);
            for (int i = 0; i < count; i++) {
                DrawingObject drawing = collector.GetItem(i);
                if (drawing.GetImageData() != null) {
                    int id = NextFreeId();
                    string name = EnumConverters.FormatName(FeatureFlags.GetString(155416), id, drawing.GetImageExtension());
                    ShapeIds.Add(i + 1, name);
                }
            }
        }

        internal bool HasCustomProperties() {
            if (Workbook.Worksheets.CustomDocumentProperties.Count <= 0)
                return false;
            return true;
        }

        /// <summary>
        /// Returns true when any ReferenceInfo in the list has a Scope equal to the given name; a
        /// null or empty list gives false.
        /// </summary>
        internal bool ContainsPartName(ArrayList entries, string name) {
            if (entries != null && entries.Count != 0) {
                IEnumerator em = entries.GetEnumerator();
                while (em.MoveNext()) {
                    ReferenceInfo entry = (ReferenceInfo)em.Current;
                    if (entry.Scope.Equals(name)) {
                        return true;
                    }
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Builds the id from a fixed prefix and the list's new length, so the first relation gets
        /// suffix 1, the second 2, and so on. The entry is stored with no fourth value.
        /// </summary>
        private string AddRelation(string type, string target) {
            string id = FeatureFlags.GetString(155430) + (PropertyEntries.Count + 1);
            ReferenceInfo entry = new ReferenceInfo(id, type, target, null);
            PropertyEntries.Add(entry);
            return id;
        }

        /// <summary>
        /// Returns false when there are fewer than two links. Otherwise it returns true as soon as
        /// a link with a non-blank file path is an add-in, external or DDE link. Links with a null
        /// or blank path are ignored.
        /// </summary>
        internal bool HasDisplayedSheets() {
            LinkTargetCollection links = Workbook.Worksheets.GetExternalLinks();
            if (links == null || links.Count <= 1) {
                return false;
            }
            for (int i = 0; i < links.Count; i++) {
                LinkTarget link = links.GetLink(i);
                string path = link.FilePath();
                if (path == null) {
                    continue;
                }
                if (path.Trim().Length != 0) {
                    if (link.Kind() == LinkKind.AddIn || link.Kind() == LinkKind.External) {
                        return true;
                    }
                    if (link.Kind() == LinkKind.Dde)
                        return true;
                }
            }
            return false;
        }
    }
}
