/*
 * Reads a workbook XML part with a forward-only XmlTextReader and copies what it finds onto the
 * Workbook held by a WorksheetRegistry: sheets, views, defined names, calculation, protection,
 * sharing, font and smart tag settings. ReadWorkbook, or the narrower ReadSheetList, first calls
 * ReadRoot, which checks the root element and adds the namespace URIs to the reader's name table,
 * so every later namespace test can be a reference comparison. The top loop then hands each child
 * element to a private reader method. Each method must consume its whole element, leaving the
 * reader on the next sibling. State is shared through the registry's sheet bindings, relation
 * tables, history and pendingNames lists, and through activeSheetIndex, which ReadViews captures
 * and the entry points apply at the end.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Text;
using System.Xml;
using Aspose.Cells;
using App.CellFormatting;
using App.LinkCleanup.Scanning;
using Conversions;
using Descriptors;
using FontNames;
using Resources2;
using SheetImportRegistry;
using WorkbookStateHost;
using WorksheetCellTracking;

namespace WorkbookReaders
{
    /// <summary>
    /// Holds per-read state, so one instance serves one workbook part: ReadRoot overwrites both
    /// namespace fields each time it runs.
    /// </summary>
    internal class WorkbookXmlReader
    {
        /// <summary>
        /// Shared target of every reader method: it supplies the Workbook, the relation-id tables
        /// used to resolve links, and the sheet position bindings that defined names look up.
        /// </summary>
        private WorksheetRegistry registry;
        /// <summary>
        /// Atomized string from the reader's NameTable, set by ReadRoot; comparisons against
        /// reader.NamespaceURI use object.ReferenceEquals, which only matches because the reader
        /// returns the same atomized instance.
        /// </summary>
        private string workbookNamespace;
        private string relationshipNamespace;
        /// <summary>
        /// Filled by ReadViews and written to Worksheets.ActiveSheetIndex only after the whole
        /// child list is read, so it is applied after ReadSheets has rebuilt the sheet list,
        /// whichever of the two elements comes first.
        /// </summary>
        private int activeSheetIndex;
        private PackageArchives.PackageArchive archive;

        internal WorkbookXmlReader(WorksheetRegistry registry, PackageArchives.PackageArchive archive)
        {
            this.registry = registry;
            this.archive = archive;
        }

        /// <summary>
        /// Entry point for the full workbook part; ReadRoot must run first, because the namespace
        /// fields it sets are compared in every branch below.
        /// </summary>
        internal void ReadWorkbook(XmlTextReader reader)
        {
            ReadRoot(reader);
            // An empty root has no children to read, and the method returns before the active
            // sheet index is assigned.
            if (reader.IsEmptyElement) return;
            reader.Read();
            // Each pass must consume exactly one node or element; every handler ends with Skip,
            // ReadEndElement, ReadElementString or ReadOuterXml, otherwise this loop would never
            // advance.
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.MoveToContent();
                if (reader.NodeType != XmlNodeType.Element)
                {
                    reader.Skip();
                    continue;
                }
                string name = reader.LocalName;
                // Reference equality is valid here because ReadRoot added workbookNamespace to
                // this reader's own NameTable, and XmlTextReader hands back atomized strings from
                // that table.
                bool inWorkbookNamespace = object.ReferenceEquals(reader.NamespaceURI, workbookNamespace);
                // Dispatch on local name; most branches also require the workbook namespace, while
                // the last three accept the name in any namespace, and the two ReadOuterXml
                // branches store the element's raw markup, tags included, into the scanner's
                // BackupPath and TempPath properties.
                if (name == FeatureFlags.GetString(565786) && inWorkbookNamespace) ReadViews(reader);
                else if (name == FeatureFlags.GetString(565808) && inWorkbookNamespace) ReadSheets(reader);
                else if (name == FeatureFlags.GetString(565824) && inWorkbookNamespace) ReadSheetLinks(reader);
                else if (name == FeatureFlags.GetString(565864) && inWorkbookNamespace) ReadDefinedNames(reader);
                else if (name == FeatureFlags.GetString(565892) && inWorkbookNamespace) ReadWorkbookProperties(reader);
                else if (name == FeatureFlags.GetString(565916) && inWorkbookNamespace) ReadFontDefaults(reader);
                else if (name == FeatureFlags.GetString(565942) && inWorkbookNamespace) ReadSharingSettings(reader);
                else if (name == FeatureFlags.GetString(565968) && inWorkbookNamespace) ReadNameLinks(reader);
                else if (name == FeatureFlags.GetString(565994) && inWorkbookNamespace) ReadProtection(reader);
                else if (name == FeatureFlags.GetString(566034) && inWorkbookNamespace) ReadCalculationProperties(reader);
                else if (name == FeatureFlags.GetString(566050) && inWorkbookNamespace) registry.Workbook.ati.yjHc20JTn.BackupPath = reader.ReadOuterXml();
                else if (name == FeatureFlags.GetString(566092)) registry.Workbook.ati.yjHc20JTn.TempPath = reader.ReadOuterXml();
                else if (name == FeatureFlags.GetString(566108)) ReadSmartTagProperties(reader);
                else if (name == FeatureFlags.GetString(566132)) ReadPropertyList(reader);
                else reader.Skip();
            }
            // Applied last so a value read from the views element lands on the final sheet
            // collection rather than one that ReadSheets clears afterwards.
            registry.Workbook.Worksheets.ActiveSheetIndex = activeSheetIndex;
        }

        /// <summary>
        /// Handles an element whose only data is attributes; the element's content, if any, is
        /// skipped whole.
        /// </summary>
        [Attributes.Marker(true)]
        private void ReadSmartTagProperties(XmlTextReader reader)
        {
            if (reader.HasAttributes)
            {
                Workbook workbook = registry.Workbook;
                while (reader.MoveToNextAttribute())
                {
                    string name = reader.LocalName;
                    // The embed flag is only ever switched on; any attribute value other than the
                    // single matching string leaves the existing setting.
                    if (name == FeatureFlags.GetString(566162))
                    {
                        if (reader.Value == FeatureFlags.GetString(566236)) workbook.Settings.method_9().EmbedSmartTags = true;
                    }
                    else if (name == FeatureFlags.GetString(566176))
                    {
                        string value = reader.Value;
                        // Three recognised values map to the three SmartTagShowType members; any
                        // other value leaves ShowType unchanged.
                        if (value == FeatureFlags.GetString(566188)) workbook.Settings.method_9().ShowType = Aspose.Cells.Markup.SmartTagShowType.All;
                        else if (value == FeatureFlags.GetString(566198)) workbook.Settings.method_9().ShowType = Aspose.Cells.Markup.SmartTagShowType.None;
                        else if (value == FeatureFlags.GetString(566210)) workbook.Settings.method_9().ShowType = Aspose.Cells.Markup.SmartTagShowType.NoSmartTagIndicator;
                    }
                }
                // Returns the reader from the last attribute to the element, so the Skip below
                // consumes the element and its children rather than acting on an attribute node.
                reader.MoveToElement();
            }
            reader.Skip();
        }

        /// <summary>
        /// Reads a list of child entries and registers each as a smart tag type on the worksheet
        /// collection.
        /// </summary>
        [Attributes.Marker(true)]
        private void ReadPropertyList(XmlTextReader reader)
        {
            // A self-closing element has no end tag, so it is skipped instead of entering the loop
            // that ends with ReadEndElement.
            if (reader.IsEmptyElement)
            {
                reader.Skip();
                return;
            }
            reader.Read();
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.MoveToContent();
                // Children outside the workbook namespace, and non-element nodes, fall through to
                // Skip without being inspected.
                if (reader.NodeType == XmlNodeType.Element && object.ReferenceEquals(reader.NamespaceURI, workbookNamespace))
                {
                    if (reader.LocalName == FeatureFlags.GetString(566242) && reader.HasAttributes)
                    {
                        string first = null;
                        string second = null;
                        string third = null;
                        while (reader.MoveToNextAttribute())
                        {
                            string name = reader.LocalName;
                            if (name == FeatureFlags.GetString(566270)) first = reader.Value;
                            else if (name == FeatureFlags.GetString(566298)) second = reader.Value;
                            else if (name == FeatureFlags.GetString(566310)) third = reader.Value;
                        }
                        reader.MoveToElement();
                        // The first two attributes are required, and an entry missing either is
                        // dropped silently; the third is optional and may reach AddType as null.
                        if (first != null && second != null) registry.Workbook.Worksheets.GetSmartTagTypes().AddType(first, second, third);
                    }
                    reader.Skip();
                }
                else reader.Skip();
            }
            // Consumes the list's closing tag so the caller's loop resumes on the next sibling.
            reader.ReadEndElement();
        }

        [Attributes.Marker(true)]
        private void ReadCalculationProperties(XmlTextReader reader)
        {
            // Every setting here comes from attributes; EnumConverters does the string-to-value
            // conversion for mode, flags, integers and doubles.
            if (reader.HasAttributes)
            {
                WorksheetCollection worksheets = registry.Workbook.Worksheets;
                while (reader.MoveToNextAttribute())
                {
                    string name = reader.LocalName;
                    // PrecisionAsDisplayed receives the negation of the parsed flag, so a truthy
                    // attribute value leaves it false and any other value sets it true.
                    if (name == FeatureFlags.GetString(566320)) registry.Workbook.Settings.CalcMode = EnumConverters.ParseCalcModeType(reader.Value);
                    else if (name == FeatureFlags.GetString(566340)) worksheets.GetWorkbook().Settings.PrecisionAsDisplayed = !EnumConverters.IsTruthyFlag(reader.Value);
                    else if (name == FeatureFlags.GetString(566370)) registry.Workbook.Settings.RecalculateBeforeSave = EnumConverters.IsTruthyFlag(reader.Value);
                    else if (name == FeatureFlags.GetString(566394)) registry.Workbook.Settings.ReCalculateOnOpen = EnumConverters.IsTruthyFlag(reader.Value);
                    else if (name == FeatureFlags.GetString(566426)) registry.Workbook.Settings.Iteration = EnumConverters.IsTruthyFlag(reader.Value);
                    else if (name == FeatureFlags.GetString(566444)) registry.Workbook.Settings.MaxIteration = EnumConverters.ParseInt32(reader.Value);
                    else if (name == FeatureFlags.GetString(566472)) registry.Workbook.Settings.MaxChange = EnumConverters.ParseDouble(reader.Value);
                    else if (name == FeatureFlags.GetString(566500)) registry.Workbook.Settings.method_2(reader.Value == FeatureFlags.GetString(566518));
                    else if (name == FeatureFlags.GetString(566530)) registry.Workbook.Settings.CalculationId = reader.Value;
                }
                reader.MoveToElement();
            }
            reader.Skip();
        }

        /// <summary>
        /// Applies workbook protection from attributes: a hex password hash and two on-only flags.
        /// </summary>
        private void ReadProtection(XmlTextReader reader)
        {
            if (reader.HasAttributes)
            {
                WorksheetCollection worksheets = registry.Workbook.Worksheets;
                while (reader.MoveToNextAttribute())
                {
                    string name = reader.LocalName;
                    // The hash is parsed as hexadecimal, so "CC1A" gives 0xCC1A = 52250; a value
                    // that is not hex throws FormatException, and one above FFFF such as "10000"
                    // (65536) throws OverflowException.
                    if (name == FeatureFlags.GetString(566546)) worksheets.SetPasswordHash(ushort.Parse(reader.Value, NumberStyles.HexNumber, CultureInfo.InvariantCulture));
                    else if (name == FeatureFlags.GetString(566582) && reader.Value == FeatureFlags.GetString(566612)) worksheets.SetStructureProtected(true);
                    else if (name == FeatureFlags.GetString(566618) && reader.Value == FeatureFlags.GetString(566644)) worksheets.SetWindowProtected(true);
                }
                reader.MoveToElement();
            }
            reader.Skip();
        }

        /// <summary>
        /// Narrower entry point that reuses ReadRoot but processes only the sheet-link list,
        /// ignoring every other child; it still applies activeSheetIndex, which nothing in this
        /// path sets.
        /// </summary>
        [Attributes.Marker(true)]
        internal void ReadSheetList(XmlTextReader reader)
        {
            ReadRoot(reader);
            if (reader.IsEmptyElement) return;
            reader.Read();
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.MoveToContent();
                if (reader.NodeType != XmlNodeType.Element)
                {
                    // After MoveToContent, an end tag here belongs to the root, so the loop stops
                    // instead of skipping past it.
                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    reader.Skip();
                }
                else if (reader.LocalName == FeatureFlags.GetString(566650) && object.ReferenceEquals(reader.NamespaceURI, workbookNamespace)) ReadSheetLinks(reader);
                else reader.Skip();
            }
            registry.Workbook.Worksheets.ActiveSheetIndex = activeSheetIndex;
        }

        /// <summary>
        /// Reads file-sharing attributes: a read-only recommendation flag and a hexadecimal value
        /// passed to Settings.method_5.
        /// </summary>
        [Attributes.Marker(true)]
        private void ReadSharingSettings(XmlTextReader reader)
        {
            if (reader.HasAttributes)
            {
                while (reader.MoveToNextAttribute())
                {
                    if (reader.LocalName == FeatureFlags.GetString(566690))
                    {
                        if (reader.Value == FeatureFlags.GetString(566732)) registry.Workbook.Settings.RecommendReadOnly = true;
                    }
                    else if (reader.LocalName == FeatureFlags.GetString(566738) && reader.Value != FeatureFlags.GetString(566780))
                    {
                        // Convert.ToUInt16 with base 16 parses the value as hex, for example "1A"
                        // gives 26, and throws on values above FFFF; one specific value is
                        // excluded by the condition above and never parsed.
                        registry.Workbook.Settings.method_5(Convert.ToUInt16(reader.Value, 16));
                    }
                }
                reader.MoveToElement();
            }
            reader.Skip();
        }

        /// <summary>
        /// Builds a FontNameDefaults from up to five attributes; attributes that are absent stay at
        /// whatever the constructor gave them.
        /// </summary>
        [Attributes.Marker(true)]
        private void ReadFontDefaults(XmlTextReader reader)
        {
            if (reader.HasAttributes)
            {
                FontNameDefaults fonts = new FontNameDefaults(false);
                while (reader.MoveToNextAttribute())
                {
                    string name = reader.LocalName;
                    if (name == FeatureFlags.GetString(566786)) fonts.MajorFont = reader.Value;
                    else if (name == FeatureFlags.GetString(566804)) fonts.MinorFont = reader.Value;
                    else if (name == FeatureFlags.GetString(566828)) fonts.HeadingFont = reader.Value;
                    else if (name == FeatureFlags.GetString(566856)) fonts.BodyFont = reader.Value;
                    else if (name == FeatureFlags.GetString(566876)) fonts.SymbolFont = reader.Value;
                }
                reader.MoveToElement();
                // Only handed to the settings when the element had attributes; an attribute-less
                // element changes nothing.
                registry.Workbook.Settings.method_22(fonts);
            }
            reader.Skip();
        }

        /// <summary>
        /// Turns each matching child element into a SheetLink whose Target is the package path
        /// found for its relationship id, appending it to registry.history in document order.
        /// </summary>
        [Attributes.Marker(true)]
        private void ReadSheetLinks(XmlTextReader reader)
        {
            if (reader.IsEmptyElement)
            {
                reader.Skip();
                return;
            }
            reader.Read();
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.MoveToContent();
                if (reader.NodeType == XmlNodeType.Element && object.ReferenceEquals(reader.NamespaceURI, workbookNamespace) && reader.LocalName == FeatureFlags.GetString(566896))
                {
                    WorkbookPartLinks.SheetLink link = new WorkbookPartLinks.SheetLink();
                    // A missing attribute yields null, and Hashtable.ContainsKey rejects a null
                    // key with ArgumentNullException rather than the CellsException below.
                    string relationId = reader.GetAttribute(FeatureFlags.GetString(566934), relationshipNamespace);
                    Hashtable table = registry.ReadNameTable();
                    if (!table.ContainsKey(relationId))
                    {
                        // An id with no entry in the relation table aborts the whole read with
                        // InvalidData, with the id quoted in the message.
                        throw new CellsException(ExceptionType.InvalidData, FeatureFlags.GetString(566942) + relationId + FeatureFlags.GetString(566990));
                    }
                    ReferenceInfo info = (ReferenceInfo)table[relationId];
                    link.Target = info.Path;
                    registry.history.Add(link);
                    reader.Skip();
                }
                else reader.Skip();
            }
            reader.ReadEndElement();
        }

        /// <summary>
        /// Similar to ReadSheetLinks, but it validates ids against registry.GetNameTable and queues
        /// DefinedNameEntry objects on registry.pendingNames, storing the relationship id itself
        /// instead of a resolved path.
        /// </summary>
        [Attributes.Marker(true)]
        private void ReadNameLinks(XmlTextReader reader)
        {
            if (reader.IsEmptyElement)
            {
                reader.Skip();
                return;
            }
            reader.Read();
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.MoveToContent();
                if (reader.NodeType == XmlNodeType.Element && object.ReferenceEquals(reader.NamespaceURI, workbookNamespace) && reader.LocalName == FeatureFlags.GetString(567058))
                {
                    DefinedNameEntries.DefinedNameEntry entry = new DefinedNameEntries.DefinedNameEntry();
                    // The name attribute is read without a namespace, so entry.Name is null when
                    // that attribute is absent; only the relationship id is checked.
                    entry.Name = reader.GetAttribute(FeatureFlags.GetString(567082));
                    string relationId = reader.GetAttribute(FeatureFlags.GetString(567100), relationshipNamespace);
                    Hashtable table = registry.GetNameTable();
                    if (!table.ContainsKey(relationId))
                    {
                        throw new CellsException(ExceptionType.InvalidData, FeatureFlags.GetString(567108) + relationId + FeatureFlags.GetString(567142));
                    }
                    entry.RelationshipId = relationId;
                    registry.pendingNames.Add(entry);
                    reader.Skip();
                }
                else reader.Skip();
            }
            reader.ReadEndElement();
        }

        /// <summary>
        /// Routes attributes to the worksheet collection, the workbook's link scanner
        /// (ati.yjHc20JTn) and settings; the boolean ones are only switched on when the value
        /// matches, never switched off.
        /// </summary>
        [Attributes.Marker(true)]
        private void ReadWorkbookProperties(XmlTextReader reader)
        {
            if (reader.HasAttributes)
            {
                LinkScanner scanner = registry.Workbook.ati.yjHc20JTn;
                while (reader.MoveToNextAttribute())
                {
                    string name = reader.LocalName;
                    // The raw attribute string is passed to method_17 without conversion.
                    if (name == FeatureFlags.GetString(567210)) registry.Workbook.Worksheets.method_17(reader.Value);
                    else if (name == FeatureFlags.GetString(567230)) scanner.FirstSetting = reader.Value;
                    else if (name == FeatureFlags.GetString(567272)) scanner.SecondSetting = reader.Value;
                    else if (name == FeatureFlags.GetString(567302) && reader.Value == FeatureFlags.GetString(567342)) registry.Workbook.Worksheets.HidePivotFieldList = true;
                    else if (name == FeatureFlags.GetString(567348))
                    {
                        if (reader.Value == FeatureFlags.GetString(567394)) registry.Workbook.Worksheets.IsRefreshAllConnections = true;
                    }
                    else if (name == FeatureFlags.GetString(567400)) scanner.WorkbookPath = reader.Value;
                    else if (name == FeatureFlags.GetString(567426)) scanner.PackageName = reader.Value;
                    else if (name == FeatureFlags.GetString(567454) && reader.Value == FeatureFlags.GetString(567474)) registry.Workbook.Settings.Date1904 = true;
                }
                reader.MoveToElement();
            }
            reader.Skip();
        }

        /// <summary>
        /// Reads the window view entries; every matching child is processed in turn, so when there
        /// are several, later values overwrite earlier ones.
        /// </summary>
        [Attributes.Marker(true)]
        private void ReadViews(XmlTextReader reader)
        {
            if (reader.IsEmptyElement)
            {
                reader.Skip();
                return;
            }
            reader.Read();
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.MoveToContent();
                // Same end-tag guard as in ReadSheetList: after MoveToContent an end tag means the
                // list is finished.
                if (reader.NodeType != XmlNodeType.Element)
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    reader.Skip();
                }
                else if (reader.LocalName == FeatureFlags.GetString(567480) && object.ReferenceEquals(reader.NamespaceURI, workbookNamespace))
                {
                    if (reader.HasAttributes)
                    {
                        WorkbookSettings settings = registry.Workbook.Settings;
                        while (reader.MoveToNextAttribute())
                        {
                            // Attributes carrying any namespace are ignored, so only unqualified
                            // names are matched below.
                            if (reader.NamespaceURI != "") continue;
                            string name = reader.LocalName;
                            // Only remembered here; the entry point assigns it to the worksheet
                            // collection once all children are read.
                            if (name == FeatureFlags.GetString(567508)) activeSheetIndex = EnumConverters.ParseInt32(reader.Value);
                            else if (name == FeatureFlags.GetString(567530)) registry.Workbook.Worksheets.ava(EnumConverters.ParseInt32(reader.Value));
                            else if (name == FeatureFlags.GetString(567554) && reader.Value == FeatureFlags.GetString(567598)) settings.IsHScrollBarVisible = false;
                            else if (name == FeatureFlags.GetString(567604) && reader.Value == FeatureFlags.GetString(567644)) settings.IsVScrollBarVisible = false;
                            else if (name == FeatureFlags.GetString(567650) && reader.Value == FeatureFlags.GetString(567680)) settings.ShowTabs = false;
                            else if (name == FeatureFlags.GetString(567686) && reader.Value == FeatureFlags.GetString(567708)) settings.IsMinimized = true;
                            else if (name == FeatureFlags.GetString(567714))
                            {
                                // Either of two values marks the workbook window hidden.
                                if (reader.Value == FeatureFlags.GetString(567738)) settings.IsHidden = true;
                                else if (reader.Value == FeatureFlags.GetString(567754)) settings.IsHidden = true;
                            }
                            else if (name == FeatureFlags.GetString(567778)) settings.SheetTabBarWidth = EnumConverters.ParseInt32(reader.Value);
                            else if (name == FeatureFlags.GetString(567798)) settings.method_19(EnumConverters.ParseInt32(reader.Value));
                            else if (name == FeatureFlags.GetString(567826)) settings.method_17(EnumConverters.ParseInt32(reader.Value));
                            else if (name == FeatureFlags.GetString(567852)) settings.method_13(EnumConverters.ParseInt32(reader.Value));
                            else if (name == FeatureFlags.GetString(567870)) settings.method_15(EnumConverters.ParseInt32(reader.Value));
                        }
                        reader.MoveToElement();
                    }
                    reader.Skip();
                }
                else reader.Skip();
            }
            reader.ReadEndElement();
        }

        /// <summary>
        /// Rebuilds the worksheet collection from the sheet list: it clears existing sheets,
        /// creates one Worksheet per accepted entry and registers it with the registry under its
        /// list position, sheet id and relationship id.
        /// </summary>
        private void ReadSheets(XmlTextReader reader)
        {
            // Cleared before the empty check, so even an empty list leaves the workbook with no
            // sheets.
            registry.Workbook.Worksheets.Clear();
            if (reader.IsEmptyElement)
            {
                reader.Skip();
                return;
            }
            // Resets WorkbookImportState before the first sheet entry is read.
            WorkbookImportState.Reset();
            // Counts each sheet entry that has attributes, including entries whose type is not
            // accepted below, so the value passed to RegisterSheet is the entry's position in the
            // list rather than the count of sheets created.
            int index = 0;
            reader.Read();
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.MoveToContent();
                if (reader.NodeType != XmlNodeType.Element) reader.Skip();
                else if (reader.LocalName == FeatureFlags.GetString(567888) && object.ReferenceEquals(reader.NamespaceURI, workbookNamespace))
                {
                    if (reader.HasAttributes)
                    {
                        string sheetName = null;
                        string sheetId = null;
                        string relationId = null;
                        string sheetType = null;
                        string visibility = null;
                        while (reader.MoveToNextAttribute())
                        {
                            string name = reader.LocalName;
                            if (name == FeatureFlags.GetString(567902) && reader.NamespaceURI == "") sheetName = reader.Value;
                            else if (name == FeatureFlags.GetString(567914) && reader.NamespaceURI == "")
                            {
                                EnumConverters.ParseInt32(reader.Value);
                                sheetId = reader.Value;
                            }
                            else if (name == FeatureFlags.GetString(567932) && object.ReferenceEquals(relationshipNamespace, reader.NamespaceURI)) relationId = reader.Value;
                            else if (name == FeatureFlags.GetString(567940) && reader.NamespaceURI == "") sheetType = reader.Value;
                            else if (name == FeatureFlags.GetString(567952)) visibility = reader.Value;
                        }
                        // An entry with no type attribute, or with the one accepted type, becomes
                        // a worksheet; others are counted in index but create no sheet.
                        if (sheetType == null || sheetType == FeatureFlags.GetString(567966))
                        {
                            // Name must be non-empty and the sheet id present, otherwise the read
                            // fails with InvalidData.
                            if (sheetName == null || sheetName.Length == 0 || sheetId == null)
                            {
                                throw new CellsException(ExceptionType.InvalidData, FeatureFlags.GetString(568030));
                            }
                            // Add returns the new sheet's index, which is used to fetch the sheet
                            // from the collection.
                            Worksheet sheet = registry.Workbook.Worksheets[registry.Workbook.Worksheets.Add()];
                            sheet.pgyvkqntG(sheetName);
                            // Each sheet gets its own WorksheetRangeTracker, whose SheetName is
                            // set to the sheet id string rather than the display name.
                            sheet.RangeTracker = new WorksheetRangeTracker(sheet);
                            sheet.RangeTracker.SheetName = sheetId;
                            if (visibility != null)
                            {
                                // Two visibility values call EQMQ03lHS with different second
                                // arguments; any other value, or none, leaves the sheet as
                                // created.
                                if (visibility == FeatureFlags.GetString(567990)) sheet.EQMQ03lHS(false, false);
                                else if (visibility == FeatureFlags.GetString(568006)) sheet.EQMQ03lHS(false, true);
                            }
                            registry.RegisterSheet(sheet, index, sheetId, relationId);
                        }
                        reader.MoveToElement();
                        index++;
                    }
                    reader.Skip();
                }
            }
            // Runs once after all sheets exist, passing the self-link index to GroupBySheet on the
            // extern sheet list.
            registry.Workbook.Worksheets.GetExternSheets().GroupBySheet(registry.Workbook.Worksheets.GetSelfLinkIndex());
            reader.ReadEndElement();
        }

        /// <summary>
        /// Removes any sheet prefix from each comma-separated reference, keeping only what follows
        /// the last '!'; for example "Sheet1!$A$1" gives "$A$1", and a reference without '!' is
        /// returned whole because LastIndexOf gives -1 and Substring(0) keeps everything.
        /// </summary>
        private string StripSheetNames(string reference)
        {
            int position = 0;
            if (reference.IndexOf(',') != -1)
            {
                // If SplitReferences yields the pieces "Sheet1!$A$1:$B$2" and "Sheet1!$D$4", the
                // rebuilt string is "$A$1:$B$2,$D$4"; a null result falls back to stripping the
                // whole string once.
                string[] parts = ValueConverter.SplitReferences(reference);
                if (parts != null)
                {
                    StringBuilder builder = new StringBuilder();
                    for (int i = 0; i < parts.Length; i++)
                    {
                        position = parts[i].LastIndexOf('!');
                        builder.Append(parts[i].Substring(position + 1));
                        if (i != parts.Length - 1) builder.Append(',');
                    }
                    return builder.ToString();
                }
            }
            position = reference.LastIndexOf('!');
            return reference.Substring(position + 1);
        }

        /// <summary>
        /// Reads defined names: two reserved names bound to a registered sheet become that sheet's
        /// print area or print titles, and every other name is added to Worksheets.Names with its
        /// comment, hidden flag and optional help and hint text.
        /// </summary>
        private void ReadDefinedNames(XmlTextReader reader)
        {
            if (reader.IsEmptyElement)
            {
                reader.Skip();
                return;
            }
            reader.Read();
            WorksheetCollection worksheets = registry.Workbook.Worksheets;
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.MoveToContent();
                if (reader.NodeType != XmlNodeType.Element) reader.Skip();
                else if (reader.LocalName == FeatureFlags.GetString(568092) && object.ReferenceEquals(reader.NamespaceURI, workbookNamespace))
                {
                    // -1 stands for a name with no sheet attribute, that is, workbook scope.
                    int sheetIndex = -1;
                    bool hidden = false;
                    string name = null;
                    string text = null;
                    string help = null;
                    string hint = null;
                    string comment = null;
                    if (reader.HasAttributes)
                    {
                        while (reader.MoveToNextAttribute())
                        {
                            string attribute = reader.LocalName;
                            if (attribute == FeatureFlags.GetString(568118) && reader.NamespaceURI == "") name = reader.Value;
                            else if (attribute == FeatureFlags.GetString(568130) && reader.NamespaceURI == "") sheetIndex = EnumConverters.ParseInt32(reader.Value);
                            else if (attribute == FeatureFlags.GetString(568158) && reader.NamespaceURI == "") hidden = reader.Value == FeatureFlags.GetString(568174);
                            else if (attribute == FeatureFlags.GetString(568180)) help = reader.Value;
                            else if (attribute == FeatureFlags.GetString(568214)) hint = reader.Value;
                            else if (attribute == FeatureFlags.GetString(568252)) comment = reader.Value;
                        }
                        reader.MoveToElement();
                    }
                    // ReadElementString returns the formula text and also moves past the end tag,
                    // which is why this branch needs no Skip and why the continue statements below
                    // still leave the reader on the next node.
                    text = reader.ReadElementString();
                    if (name == null || text == null)
                    {
                        // Both the name attribute and the element text are required; otherwise the
                        // read stops with InvalidData.
                        throw new CellsException(ExceptionType.InvalidData, FeatureFlags.GetString(568392));
                    }
                    // Name matching is case-insensitive through ToUpper, and the special handling
                    // applies only when the sheet position is bound in the registry; an unbound
                    // position falls through to the ordinary-name branch.
                    if (name.ToUpper().Equals(FeatureFlags.GetString(568270).ToUpper()) && registry.ReadBindings().ContainsKey(sheetIndex))
                    {
                        // Text containing the marker string is dropped; otherwise sheet prefixes
                        // are removed before the text is assigned as the print area.
                        if (text.ToUpper().IndexOf(FeatureFlags.GetString(568306)) == -1)
                        {
                            Worksheet sheet = registry.GetSheet(sheetIndex);
                            text = StripSheetNames(text);
                            sheet.PageSetup.PrintArea = text;
                        }
                    }
                    else if (name.ToUpper().Equals(FeatureFlags.GetString(568318).ToUpper()) && registry.ReadBindings().ContainsKey(sheetIndex))
                    {
                        // Print-title text containing the marker string is ignored entirely.
                        if (text.ToUpper().IndexOf(FeatureFlags.GetString(568358)) != -1)
                        {
                            continue;
                        }
                        Worksheet sheet = registry.GetSheet(sheetIndex);
                        // With a comma, the first part is assigned as title columns and the second
                        // as title rows: "Sheet1!$A:$B,Sheet1!$1:$2" gives columns "$A:$B" and
                        // rows "$1:$2".
                        int comma = text.IndexOf(',');
                        if (comma != -1)
                        {
                            string part = text.Substring(0, comma);
                            int start = part.LastIndexOf('!') + 1;
                            sheet.PageSetup.PrintTitleColumns = part.Substring(start);
                            part = text.Substring(comma + 1);
                            start = part.LastIndexOf('!') + 1;
                            sheet.PageSetup.PrintTitleRows = part.Substring(start);
                            continue;
                        }
                        int titleStart = text.LastIndexOf('!') + 1;
                        string title = text.Substring(titleStart);
                        // A single range is classified by GetTitleKind: 1 sets title rows, 2 sets
                        // title columns, and 0 (mixed or unexpected characters) sets neither.
                        switch (GetTitleKind(title))
                        {
                            case 1:
                                sheet.PageSetup.PrintTitleRows = title;
                                break;
                            case 2:
                                sheet.PageSetup.PrintTitleColumns = title;
                                break;
                        }
                    }
                    else
                    {
                        string upperName = name.ToUpper();
                        // When the upper-cased name starts with the prefix string, the first six
                        // characters are dropped, and the upper-cased remainder is passed to
                        // aENNXZB04 after the name is created.
                        bool hasPrefix = upperName.StartsWith(FeatureFlags.GetString(568370));
                        if (hasPrefix)
                        {
                            name = name.Substring(6);
                            upperName = name.ToUpper();
                        }
                        // Converts the list position from the attribute into the Worksheet's
                        // actual Index; GetSheet is called without the binding check used above.
                        if (sheetIndex != -1) sheetIndex = registry.GetSheet(sheetIndex).Index;
                        // ho7Z6qjDO returns the index of the name in the collection, used to fetch
                        // the Name object for the assignments below.
                        int nameIndex = worksheets.Names.ho7Z6qjDO(sheetIndex, name);
                        Name definedName = worksheets.Names[nameIndex];
                        definedName.Comment = comment;
                        if (hasPrefix) definedName.aENNXZB04(upperName);
                        // The stored formula is the text with a fixed string from FeatureFlags
                        // prepended.
                        definedName.qmYh75wiK = FeatureFlags.GetString(568386) + text;
                        definedName.SetHidden(hidden);
                        // NameExtras is created only when help or hint text exists, so names
                        // without them keep SF9q1prHW unset.
                        if (help != null || hint != null)
                        {
                            definedName.SF9q1prHW = new DefinedNameExtras.NameExtras();
                            definedName.SF9q1prHW.Hint = hint;
                            definedName.SF9q1prHW.Help = help;
                        }
                    }
                }
            }
            // Called once after the whole list is read, with false.
            worksheets.Names.Ej88A6iq5(false);
            reader.ReadEndElement();
        }

        /// <summary>
        /// Classifies a reference ignoring '$' and ':': digits only gives 1, as in "$1:$3"; letters
        /// only gives 2, as in "$A:$C"; both, as in "$A$1:$B$2", any other character, or an empty
        /// string gives 0.
        /// </summary>
        private int GetTitleKind(string reference)
        {
            bool hasDigit = false;
            bool hasLetter = false;
            for (int i = 0; i < reference.Length; i++)
            {
                char current = reference[i];
                if (current == '$' || current == ':') continue;
                if (char.IsDigit(current)) hasDigit = true;
                else if (char.IsLetter(current)) hasLetter = true;
                else return 0;
            }
            if (hasDigit)
            {
                if (hasLetter) return 0;
                return 1;
            }
            if (hasLetter) return 2;
            return 0;
        }

        /// <summary>
        /// Precondition for both entry points: it checks the root element and prepares the
        /// namespace fields that all reference comparisons rely on.
        /// </summary>
        private void ReadRoot(XmlTextReader reader)
        {
            // With whitespace handling off, whitespace-only text between elements is not returned
            // as nodes, so the loops do not stop on it.
            reader.WhitespaceHandling = WhitespaceHandling.None;
            reader.MoveToContent();
            string namespaceUri = reader.NamespaceURI;
            // The namespace is checked before the root name, so a document in an unaccepted
            // namespace reports that namespace in the message.
            if (!EnumConverters.IsNameAccepted(namespaceUri)) throw new CellsException(ExceptionType.InvalidData, FeatureFlags.GetString(568430) + namespaceUri);
            if (reader.NodeType != XmlNodeType.Element || reader.LocalName != FeatureFlags.GetString(568474)) throw new CellsException(ExceptionType.InvalidData, FeatureFlags.GetString(568494));
            XmlNameTable nameTable = reader.NameTable;
            // NameTable.Add returns the atomized instance the reader itself uses, which is what
            // makes the later object.ReferenceEquals tests work.
            workbookNamespace = nameTable.Add(namespaceUri);
            relationshipNamespace = nameTable.Add(FeatureFlags.GetString(568550));
        }
    }
}
