/*
 * Parses a pivot cache definition XML part with a forward-only XmlTextReader and builds one
 * PivotTableData entry in the workbook's pivot cache collection. ReadPivotTable registers the
 * entry, checks the root through PrepareRead and reads the root attributes. It then hands each
 * child element to a reader for the cache source, the cache fields or the calculated items; each
 * of these walks its own subtree with the same Read/MoveToContent/Skip/ReadEndElement pattern and
 * leaves the reader just past its element. The source readers turn worksheets, defined names or
 * tables into SheetRangeRecord areas and set counts on the shared entry, and ReadCacheFields later
 * sizes the record storage from those counts. Sources that can't be resolved are recorded through
 * ReportUnresolvedSource as load warnings and mark the cache as shared.
 */
using System;
using System.Collections;
using System.Xml;

using App.CellFormatting;
using App.ShapeLinks;
using Aspose.Cells;
using Aspose.Cells.Pivot;
using Aspose.Cells.Tables;
using Attributes;
using DefinedNameEntries;
using CellFormats;
using Descriptors;
using NumericTextParsing;
using PivotCacheItems;
using FormulaCollections;
using Formulas;
using Packaging;
using Parsing;
using PivotAreaReferences;
using PivotCacheFields;
using Pivot.Cache;
using PivotRecords;
using Resources2;
using TableDataImport;
using PivotCacheCollections;
using Tokens;
using PivotAxisItems;
using SheetImportRegistry;
using WorkbookLoading;
using FormulaParseContexts;
using FormulaTokenClasses;

namespace PivotTableImport
{
    /// <summary>
    /// Reads a pivot cache definition part and fills the pivot table data it belongs to.
    /// </summary>
    internal class PivotTableXmlReader
    {
        /// <summary>
        /// Protected Member Variables
        /// </summary>
        private string m_FileName;
        /// <summary>
        /// Pivot cache collection of the workbook's worksheets; each ReadPivotTable call appends
        /// one entry, and its Count before the add becomes that entry's StorageId.
        /// </summary>
        private PivotCacheCollection m_Tables;
        /// <summary>
        /// Entry being filled; null until ReadPivotTable runs, and every private reader writes into
        /// it.
        /// </summary>
        private PivotTableData m_PivotTable;
        /// <summary>
        /// Worksheet of the most recently resolved source range; set by ReadRangeSet and
        /// ReadWorksheetSource and passed into the SheetRangeRecord objects they build.
        /// </summary>
        private Worksheet m_WorkSheet;
        private Workbook m_Workbook;
        /// <summary>
        /// Namespace URI of the root element, atomized in the reader's name table by PrepareRead so
        /// that InDocumentNamespace can compare by reference.
        /// </summary>
        private string m_DFNamespaceURI;
        private PackageArchives.PackageArchive m_Archive;
        private WorksheetRegistry m_Registry;
        /// <summary>
        /// Set from a root attribute in ReadAttributes; ReadExternalPivotCache looks it up in the
        /// alias table and does nothing while it is null.
        /// </summary>
        private string m_ConnectionId;
        /// <summary>
        /// Cache id as text; parsed into SourceIndex and written into load warnings.
        /// </summary>
        private string m_CacheId;
        /// <summary>
        /// Stored unchanged as the entry's SourceFormula.
        /// </summary>
        private string m_FilePath;

        /// <summary>
        /// Returns null until ReadPivotTable has created an entry, and afterwards the entry this
        /// instance read last.
        /// </summary>
        public PivotTableData CurrentPivotTable()
        {
            return m_PivotTable;
        }

        /// <summary>
        /// Construction with parameters
        /// </summary>
        internal PivotTableXmlReader(WorksheetRegistry registry, string fileName, string cacheId, PackageArchives.PackageArchive archive, string filePath)
        {
            // Only references are stored here; no XML is touched until ReadPivotTable.
            m_Registry = registry;
            m_FileName = fileName;
            m_Tables = registry.Workbook.Worksheets.GetPivotTableCollection();
            m_Workbook = registry.Workbook;
            m_CacheId = cacheId;
            m_Archive = archive;
            m_FilePath = filePath;
        }

        /// <summary>
        /// Reads the pivot cache definition and registers a new pivot table data entry for it.
        /// </summary>
        internal void ReadPivotTable(XmlTextReader reader)
        {
            // The entry is added to the collection before any XML is parsed, so an empty root, or
            // a root that PrepareRead rejects with an exception, still leaves it registered; with
            // two entries already present the new one gets StorageId 2.
            m_PivotTable = new PivotTableData(m_Tables);
            m_PivotTable.SourceIndex = EnumConverters.ToInt32(m_CacheId);
            m_PivotTable.StorageId = m_Tables.Count;
            m_PivotTable.SourceFormula = m_FilePath;
            m_Tables.Add(m_PivotTable);

            // MaxSourceIndex keeps the highest cache id seen by any reader that shares this
            // collection.
            if (m_PivotTable.SourceIndex > m_Tables.MaxSourceIndex)
                m_Tables.MaxSourceIndex = m_PivotTable.SourceIndex;

            // PrepareRead must run before any InDocumentNamespace check, since it stores the
            // atomized namespace those checks compare against.
            PrepareRead(reader);
            if (reader.IsEmptyElement)
                return;

            // Root attributes are read first so the connection id, flags and ReservedCode are
            // known before any child; ReservedCode later sets the minimum storage size in
            // ReadCacheFields.
            if (IsElement(reader, 308688))
                ReadAttributes(reader);

            // Steps from the root start tag to its first child; the loop then stops on the root's
            // end tag and leaves it unread.
            reader.Read();

            while (reader.NodeType != XmlNodeType.EndElement)
            {
                // MoveToContent skips Comment, ProcessingInstruction, DocumentType, Whitespace
                // and SignificantWhitespace nodes.
                reader.MoveToContent();

                // Children are handled in the order they appear, so a cache source that comes
                // before the cache fields sets the counts that ReadCacheFields sizes storage from.
                if (IsElement(reader, 308732))
                    ReadCacheSource(reader);
                else if (IsElement(reader, 308758))
                    ReadCacheFields(reader);
                else if (IsElement(reader, 308784))
                    ReadCalculatedItems(reader);
                else if (IsElement(reader, 308818))
                    m_PivotTable.Key = reader.ReadOuterXml();
                else
                    reader.Skip();
            }
        }

        /// <summary>
        /// Reads the records of a cache whose data comes from an external connection.
        /// </summary>
        internal void ReadExternalPivotCache()
        {
            // Nothing is read when the alias table is null or no connection id was seen; an id
            // missing from a non-null table throws CellsException naming it.
            Hashtable aliases = m_Registry.ReadAliasTable();
            if (aliases != null && m_ConnectionId != null)
            {
                if (!aliases.ContainsKey(m_ConnectionId))
                    throw new CellsException(ExceptionType.InvalidData, FeatureFlags.GetString(308834) + m_ConnectionId + FeatureFlags.GetString(308880));

                ReferenceInfo info = (ReferenceInfo)aliases[m_ConnectionId];
                TableDataReader tableReader = new TableDataReader(m_Registry, m_PivotTable, info.Path, m_Archive);
                // The part to open is a fixed prefix string followed by the file name taken from
                // the aliased path.
                string partName = FeatureFlags.GetString(308952) + System.IO.Path.GetFileName(info.Path);

                // A missing part leaves the entry without external records and returns quietly.
                XmlTextReader reader = WorkbookLoader.OpenReader(m_Archive, partName);
                if (reader == null)
                    return;
                // No external resources are resolved while the table data is parsed.
                reader.XmlResolver = null;
                tableReader.ReadTable(reader);
            }
        }

        #region Private methods

        /// <summary>
        /// Compares only the local name and node type and ignores the namespace, so callers that
        /// need the namespace also call InDocumentNamespace.
        /// </summary>
        private static bool IsElement(XmlTextReader reader1, int nameId)
        {
            return reader1.LocalName == FeatureFlags.GetString(nameId) && reader1.NodeType == XmlNodeType.Element;
        }

        private bool InDocumentNamespace(XmlTextReader reader1)
        {
            // Reference comparison works because XmlTextReader returns namespace strings atomized
            // through its NameTable, and PrepareRead added the root namespace to that same table;
            // a reader with another name table would never match.
            return reader1.NodeType == XmlNodeType.Element && object.ReferenceEquals(reader1.NamespaceURI, m_DFNamespaceURI);
        }

        private void ReportUnresolvedSource()
        {
            // Records the file and cache id as a load warning and marks the entry as a shared
            // cache; every caller stops handling that source right after.
            DefinedNameEntry entry = new DefinedNameEntry();
            entry.FileName = m_FileName;
            entry.SourceId = m_CacheId;
            m_Workbook.InternalSettings.LoadWarnings.Items.Add(entry);
            m_PivotTable.IsSharedCache = true;
        }

        /// <summary>
        /// Grows to at least length, doubling when that is larger, so one-step growth doesn't
        /// reallocate each time; length 3 needing 4 becomes 6, length 0 needing 1 becomes 1.
        /// Array.Resize replaces the array, so callers must store the returned one and trim spare
        /// slots when done.
        /// </summary>
        private static T[] EnsureLength<T>(T[] array, int length)
        {
            if (array.Length < length)
                Array.Resize(ref array, Math.Max(length, array.Length * 2));
            return array;
        }

        private void StoreSourceAreas(ArrayList areas)
        {
            // An empty list leaves any earlier SourceAreas untouched; otherwise the array is
            // replaced by exactly the listed records in order.
            if (areas.Count == 0)
                return;

            m_PivotTable.SourceAreas = new SheetRangeRecord[areas.Count];
            for (int i = 0; i < areas.Count; i++)
                m_PivotTable.SourceAreas[i] = (SheetRangeRecord)areas[i];
        }

        /// <summary>
        /// The caller evaluates value before this call, so its attribute is read while the reader
        /// is still on the item element; Skip then moves past the element, so callers must not skip
        /// it again. IsUnused is set only when the attribute named by flagNameId equals the text
        /// for flagValueId.
        /// </summary>
        private void AddCacheItem(ArrayList items, XmlTextReader reader1, object value, int flagNameId, int flagValueId)
        {
            CacheItem item = new CacheItem();
            item.Value = value;
            if (reader1.GetAttribute(FeatureFlags.GetString(flagNameId)) == FeatureFlags.GetString(flagValueId))
                item.IsUnused = true;
            items.Add(item);
            reader1.Skip();
        }

        /// <summary>
        /// Each matching child becomes one formula in the entry's PivotTables list; an empty
        /// element adds nothing.
        /// </summary>
        [MarkerAttribute(true)]
        private void ReadCalculatedItems(XmlTextReader reader1)
        {
            if (reader1.IsEmptyElement)
            {
                reader1.Skip();
                return;
            }

            reader1.Read();
            while (reader1.NodeType != XmlNodeType.EndElement)
            {
                reader1.MoveToContent();

                if (IsElement(reader1, 308984))
                    ReadCalculatedItem(reader1);
                else
                    reader1.Skip();
            }
            // Consumes the end tag so the caller's loop resumes on the next sibling.
            reader1.ReadEndElement();
        }

        /// <summary>
        /// The formula is added to the list before its attributes are read, so an item without a
        /// formula attribute still appears as an entry.
        /// </summary>
        [MarkerAttribute(true)]
        private void ReadCalculatedItem(XmlTextReader reader1)
        {
            CalculatedItemFormula formula = new CalculatedItemFormula(m_PivotTable);
            if (m_PivotTable.PivotTables == null)
                m_PivotTable.PivotTables = new FormulaList();
            m_PivotTable.PivotTables.Add(formula);

            if (reader1.HasAttributes)
            {
                while (reader1.MoveToNextAttribute())
                {
                    if (reader1.NamespaceURI != string.Empty)
                        continue;

                    if (reader1.LocalName == FeatureFlags.GetString(309016))
                    {
                        string text = reader1.Value;
                        // When the text doesn't start with string 309034, string 309040 is
                        // prepended before SetRawText stores it.
                        if (!text.StartsWith(FeatureFlags.GetString(309034)))
                            text = FeatureFlags.GetString(309040) + text;
                        formula.SetRawText(text);
                    }
                }
                reader1.MoveToElement();
            }

            if (reader1.IsEmptyElement)
            {
                reader1.Skip();
                return;
            }

            reader1.Read();
            while (reader1.NodeType != XmlNodeType.EndElement)
            {
                reader1.MoveToContent();

                // Each pivot-area child replaces formula.Pipeline, so with several areas only the
                // last one's options remain.
                if (IsElement(reader1, 309046))
                    ReadPivotArea(reader1, formula);
                else
                    reader1.Skip();
            }
            reader1.ReadEndElement();
        }

        [MarkerAttribute(true)]
        private void ReadPivotArea(XmlTextReader reader1, CalculatedItemFormula formula)
        {
            // A fresh CellFormatOptions is attached to the formula at once and then filled from
            // attributes and reference children.
            CellFormatOptions options = new CellFormatOptions();
            formula.Pipeline = options;

            if (reader1.HasAttributes)
            {
                while (reader1.MoveToNextAttribute())
                {
                    if (reader1.NamespaceURI != string.Empty)
                        continue;

                    string attribute = reader1.LocalName;
                    if (attribute == FeatureFlags.GetString(309068))
                    {
                        // Outline is switched on only by a matching value; any other value leaves
                        // the default.
                        if (reader1.Value == FeatureFlags.GetString(309146))
                            options.SetOutline(true);
                    }
                    else if (attribute == FeatureFlags.GetString(309092))
                    {
                        // Unlike the outline flag, data-only is set either way: false for any
                        // value other than string 309140.
                        options.SetDataOnly(reader1.Value == FeatureFlags.GetString(309140));
                    }
                    else if (attribute == FeatureFlags.GetString(309110))
                    {
                        // The parsed integer is narrowed to a byte, so only values 0 to 255 keep
                        // their value.
                        options.Field = (byte)EnumConverters.ParseInteger(reader1.Value);
                    }
                }
                reader1.MoveToElement();
            }

            if (reader1.IsEmptyElement)
            {
                reader1.Skip();
                return;
            }

            reader1.Read();
            while (reader1.NodeType != XmlNodeType.EndElement)
            {
                reader1.MoveToContent();

                // Only children named by string 309152 in the root namespace reach ReadReferences;
                // a same-named element from another namespace is skipped.
                if (InDocumentNamespace(reader1) && IsElement(reader1, 309152))
                    ReadReferences(reader1, options, formula);
                else
                    reader1.Skip();
            }
            reader1.ReadEndElement();
        }

        /// <summary>
        /// Walks the child list and passes each matching element to ReadReference, which appends to
        /// options.References; other children are skipped.
        /// </summary>
        [MarkerAttribute(true)]
        private void ReadReferences(XmlTextReader reader1, CellFormatOptions options, CalculatedItemFormula formula)
        {
            if (reader1.IsEmptyElement)
            {
                reader1.Skip();
                return;
            }

            reader1.Read();
            while (reader1.NodeType != XmlNodeType.EndElement)
            {
                reader1.MoveToContent();

                if (IsElement(reader1, 309176))
                    ReadReference(reader1, options, formula);
                else
                    reader1.Skip();
            }
            reader1.ReadEndElement();
        }

        [MarkerAttribute(true)]
        private void ReadReference(XmlTextReader reader1, CellFormatOptions options, CalculatedItemFormula formula)
        {
            // The item is added before parsing, so an element without attributes still contributes
            // an item with default field and flags.
            PivotFieldItem item = new PivotFieldItem();
            options.References.Add(item);

            if (reader1.HasAttributes)
            {
                while (reader1.MoveToNextAttribute())
                {
                    if (reader1.NamespaceURI != string.Empty)
                        continue;

                    if (reader1.LocalName == FeatureFlags.GetString(309198))
                    {
                        // One attribute value sets both the item's field and the formula's sheet
                        // index; Flags combines that index with bit 1024, so value 3 gives 1027,
                        // and the count is fixed at 1. Each reference overwrites the formula's
                        // sheet index, so the last one wins.
                        item.SetField((ushort)EnumConverters.ParseInteger(reader1.Value));
                        formula.SetSheetIndex(EnumConverters.ParseInteger(reader1.Value));
                        item.Flags = (ushort)(formula.GetSheetIndex() | 1024);
                        item.SetCount(1);
                    }
                }
                reader1.MoveToElement();
            }

            if (reader1.IsEmptyElement)
            {
                reader1.Skip();
                return;
            }

            reader1.Read();
            while (reader1.NodeType != XmlNodeType.EndElement)
            {
                reader1.MoveToContent();

                // Each matching root-namespace child adds one integer from its attribute 309218 to
                // Indexes, created on first use; the count set above is not changed by these.
                if (InDocumentNamespace(reader1) && IsElement(reader1, 309212))
                {
                    string value = reader1.GetAttribute(FeatureFlags.GetString(309218));
                    if (item.Indexes == null)
                        item.Indexes = new ArrayList();
                    item.Indexes.Add(EnumConverters.ToInt32(value));
                    reader1.Skip();
                }
                else
                    reader1.Skip();
            }
            reader1.ReadEndElement();
        }

        [MarkerAttribute(true)]
        private void ReadCacheFields(XmlTextReader reader1)
        {
            // After all fields are read, the record storage is rebuilt from RecordCount,
            // ReservedCode and the final SourceColumnCount, replacing any storage ReadRangeSet
            // created.
            if (reader1.HasAttributes)
            {
                while (reader1.MoveToNextAttribute())
                {
                    if (reader1.NamespaceURI != string.Empty)
                        continue;

                    if (reader1.LocalName == FeatureFlags.GetString(309224))
                    {
                        // When this attribute is present the column count restarts at zero so only
                        // the fields below are counted; without it, counting continues from
                        // whatever the cache source set.
                        EnumConverters.ToInt32(reader1.Value);
                        m_PivotTable.SourceColumnCount = 0;
                    }
                }
                reader1.MoveToElement();
            }

            if (reader1.IsEmptyElement)
            {
                reader1.Skip();
                return;
            }

            reader1.Read();
            while (reader1.NodeType != XmlNodeType.EndElement)
            {
                reader1.MoveToContent();

                if (IsElement(reader1, 309238))
                    ReadCacheField(reader1);
                else
                    reader1.Skip();
            }
            reader1.ReadEndElement();

            // Storage gets at least ReservedCode rows: RecordCount 10 with ReservedCode 25 gives
            // 25 rows; 10 with 0 gives 10.
            int count = Math.Max(m_PivotTable.RecordCount, m_PivotTable.ReservedCode);
            m_PivotTable.RecordCache = new PivotDataStorageProvider(m_PivotTable, count, m_PivotTable.SourceColumnCount);
        }

        [MarkerAttribute(true)]
        private void ReadCacheField(XmlTextReader reader1)
        {
            // Each field counts as one source column unless it is marked calculated; after a reset
            // to zero, five fields with one calculated leave SourceColumnCount at 4.
            PivotCacheField field = new PivotCacheField(m_PivotTable);
            m_PivotTable.SourceColumnCount++;
            // Semi-mixed types start as true; only the matching shared-items attribute can clear
            // it.
            field.SetContainsSemiMixedTypes(true);
            // A source reader may already have created Fields with a capacity; otherwise it is
            // created on the first field.
            if (m_PivotTable.Fields == null)
                m_PivotTable.Fields = new ArrayList();
            m_PivotTable.Fields.Add(field);

            if (reader1.HasAttributes)
            {
                while (reader1.MoveToNextAttribute())
                {
                    if (reader1.NamespaceURI != string.Empty)
                        continue;

                    string attribute = reader1.LocalName;
                    if (attribute == FeatureFlags.GetString(309262))
                    {
                        field.Name = reader1.Value;
                        // Items is created only when the field already reports HasItems and is not
                        // yet a formula field, so the result depends on the constructor and on
                        // attributes read earlier on this element; ReadSharedItems adds into this
                        // list.
                        if (field.HasItems() && !field.IsFormulaField())
                            field.Items = new ArrayList();
                    }
                    else if (attribute == FeatureFlags.GetString(309294))
                    {
                        if (reader1.Value == FeatureFlags.GetString(309348))
                        {
                            field.IsCalculated = true;
                            // Calculated fields don't count as source columns, so the increment
                            // above is undone.
                            m_PivotTable.SourceColumnCount--;
                        }
                    }
                    else if (attribute == FeatureFlags.GetString(309324))
                    {
                        field.SetFormulaField(true);
                        // The attribute text is prefixed with string 309342 before parsing, and
                        // FormulaReferences starts empty.
                        field.Formula = FeatureFlags.GetString(309342) + reader1.Value;
                        field.FormulaReferences = new ArrayList();
                        // Any exception from parsing is caught and ignored, so CompiledFormula
                        // stays unassigned while Formula keeps the text.
                        try
                        {
                            WorksheetCollection worksheets = m_Tables.Worksheets;
                            // This entry is the active pivot table only around the HZTuntEqm call,
                            // so the compile runs with it in place and it is cleared afterwards.
                            worksheets.SetActivePivotTable(m_PivotTable);
                            field.CompiledFormula = worksheets.GetFormulaParser().HZTuntEqm(field.Formula, 0, 0, ParseContext.None, TokenClass.Value, false, false);
                            worksheets.SetActivePivotTable(null);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                reader1.MoveToElement();
            }

            if (reader1.IsEmptyElement)
            {
                reader1.Skip();
                return;
            }

            reader1.Read();
            while (reader1.NodeType != XmlNodeType.EndElement)
            {
                reader1.MoveToContent();

                // Shared-items children fill field.Items; a field-group child attaches a
                // PivotGroupRange.
                if (IsElement(reader1, 309354))
                    ReadSharedItems(reader1, field);
                else if (IsElement(reader1, 309380))
                    ReadFieldGroup(reader1, field);
                else
                    reader1.Skip();
            }
            reader1.ReadEndElement();
        }

        [MarkerAttribute(true)]
        private void ReadFieldGroup(XmlTextReader reader1, PivotCacheField field)
        {
            // The group is attached and the field flagged as grouped before parsing, so even an
            // empty group element leaves the field grouped.
            PivotGroupRange group = new PivotGroupRange(field);
            field.Group = group;
            field.SetGrouped(true);

            if (reader1.HasAttributes)
            {
                while (reader1.MoveToNextAttribute())
                {
                    // Unlike the other attribute loops here, namespaced attributes are not
                    // filtered out, so a prefixed attribute with the same local name also matches.
                    string attribute = reader1.LocalName;
                    if (attribute == FeatureFlags.GetString(309404))
                        group.FieldIndex = EnumConverters.ToInt32(reader1.Value);
                    else if (attribute == FeatureFlags.GetString(309416))
                        group.GroupIndex = EnumConverters.ToInt32(reader1.Value);
                }
                reader1.MoveToElement();
            }

            if (reader1.IsEmptyElement)
            {
                reader1.Skip();
                return;
            }

            reader1.Read();
            while (reader1.NodeType != XmlNodeType.EndElement)
            {
                reader1.MoveToContent();

                if (InDocumentNamespace(reader1))
                {
                    if (IsElement(reader1, 309426))
                    {
                        // These helpers leave the reader on the element or on its end tag; the
                        // Skip here moves past it.
                        ReadRangeProperties(reader1, group);
                        reader1.Skip();
                    }
                    else if (IsElement(reader1, 309444))
                    {
                        ReadDiscreteProperties(reader1, group);
                        reader1.Skip();
                    }
                    else if (IsElement(reader1, 309468))
                        ReadGroupItems(reader1, group);
                    else
                        reader1.Skip();
                }
                else
                    reader1.Skip();
            }
            reader1.ReadEndElement();
        }

        /// <summary>
        /// Collects one attribute value per matching child into Children in document order, adding
        /// null for a child without the attribute; Children is created only when the element has
        /// content.
        /// </summary>
        [MarkerAttribute(true)]
        private void ReadDiscreteProperties(XmlTextReader reader1, PivotGroupRange group)
        {
            // The caller skips the element itself.
            if (reader1.IsEmptyElement)
                return;

            group.Children = new ArrayList();
            reader1.Read();
            while (reader1.NodeType != XmlNodeType.EndElement)
            {
                reader1.MoveToContent();

                if (InDocumentNamespace(reader1))
                {
                    if (IsElement(reader1, 309492))
                    {
                        group.Children.Add(reader1.GetAttribute(FeatureFlags.GetString(309498)));
                        reader1.Skip();
                    }
                    else
                        reader1.Skip();
                }
                else
                    reader1.Skip();
            }
        }

        /// <summary>
        /// Reads attributes only and returns with the reader back on the element; the caller skips
        /// the subtree.
        /// </summary>
        [MarkerAttribute(true)]
        private void ReadRangeProperties(XmlTextReader reader1, PivotGroupRange group)
        {
            if (reader1.HasAttributes)
            {
                while (reader1.MoveToNextAttribute())
                {
                    if (reader1.NamespaceURI != string.Empty)
                        continue;

                    string attribute = reader1.LocalName;
                    // GroupBy text goes through ParseGroupBy, and each auto flag is true only when
                    // it equals its expected string.
                    if (attribute == FeatureFlags.GetString(309504))
                        group.GroupByType = EnumConverters.ParseGroupBy(reader1.Value);
                    else if (attribute == FeatureFlags.GetString(309522))
                        group.AutoEndFlag = reader1.Value == FeatureFlags.GetString(309668);
                    else if (attribute == FeatureFlags.GetString(309540))
                        group.AutoStartFlag = reader1.Value == FeatureFlags.GetString(309674);
                    else if (attribute == FeatureFlags.GetString(309562))
                        group.StartDate = DateTime.Parse(reader1.Value);
                    else if (attribute == FeatureFlags.GetString(309584))
                        group.EndDate = DateTime.Parse(reader1.Value);
                    else if (attribute == FeatureFlags.GetString(309602))
                        group.StartValue = EnumConverters.ToDouble(reader1.Value);
                    else if (attribute == FeatureFlags.GetString(309622))
                        group.EndValue = EnumConverters.ToDouble(reader1.Value);
                    else if (attribute == FeatureFlags.GetString(309638))
                        group.StepValue = EnumConverters.ToDouble(reader1.Value);
                }
                reader1.MoveToElement();
            }
        }

        /// <summary>
        /// Each recognised child becomes one CacheItem in group.Items, so positions in that list
        /// follow the XML order.
        /// </summary>
        [MarkerAttribute(true)]
        private void ReadGroupItems(XmlTextReader reader1, PivotGroupRange group)
        {
            if (reader1.IsEmptyElement)
            {
                reader1.Skip();
                return;
            }

            group.Items = new ArrayList();
            reader1.Read();
            while (reader1.NodeType != XmlNodeType.EndElement)
            {
                reader1.MoveToContent();

                if (InDocumentNamespace(reader1))
                {
                    if (IsElement(reader1, 309680))
                        AddCacheItem(group.Items, reader1, reader1.GetAttribute(FeatureFlags.GetString(309686)), 309692, 309698);
                    else if (IsElement(reader1, 309704))
                        AddCacheItem(group.Items, reader1, EnumConverters.ToDouble(reader1.GetAttribute(FeatureFlags.GetString(309710))), 309716, 309722);
                    else if (IsElement(reader1, 309728))
                        AddCacheItem(group.Items, reader1, Convert.ToDateTime(reader1.GetAttribute(FeatureFlags.GetString(309734))), 309740, 309746);
                    else if (IsElement(reader1, 309752))
                        AddCacheItem(group.Items, reader1, reader1.GetAttribute(FeatureFlags.GetString(309758)) == FeatureFlags.GetString(309764), 309770, 309776);
                    else if (IsElement(reader1, 309782))
                        AddCacheItem(group.Items, reader1, null, 309788, 309794);
                    else if (IsElement(reader1, 309800))
                        AddCacheItem(group.Items, reader1, reader1.GetAttribute(FeatureFlags.GetString(309806)), 309812, 309818);
                    else
                        reader1.Skip();
                }
                else
                    reader1.Skip();
            }
            reader1.ReadEndElement();
        }

        [MarkerAttribute(true)]
        private void ReadSharedItems(XmlTextReader reader1, PivotCacheField field)
        {
            // Each content-type flag on the field is true only when its attribute equals the
            // expected string; the children then fill field.Items.
            if (reader1.HasAttributes)
            {
                while (reader1.MoveToNextAttribute())
                {
                    if (reader1.NamespaceURI != string.Empty)
                        continue;

                    string attribute = reader1.LocalName;
                    if (attribute == FeatureFlags.GetString(309824))
                        field.SetContainsMixedTypes(reader1.Value == FeatureFlags.GetString(310122));
                    else if (attribute == FeatureFlags.GetString(309854))
                        field.SetContainsNonDate(reader1.Value == FeatureFlags.GetString(310128));
                    else if (attribute == FeatureFlags.GetString(309922))
                        field.SetContainsBlank(reader1.Value == FeatureFlags.GetString(310134));
                    else if (attribute == FeatureFlags.GetString(309954))
                        field.SetContainsString(reader1.Value == FeatureFlags.GetString(310140));
                    else if (attribute == FeatureFlags.GetString(310022))
                        field.SetContainsSemiMixedTypes(reader1.Value == FeatureFlags.GetString(310146));
                    else if (attribute == FeatureFlags.GetString(310102))
                        field.LongText = reader1.Value == FeatureFlags.GetString(310152);
                }
                reader1.MoveToElement();
            }

            if (reader1.IsEmptyElement)
            {
                // An empty element means no items, so HasItems is cleared.
                field.SetHasItems(false);
                reader1.Skip();
                return;
            }

            reader1.Read();
            while (reader1.NodeType != XmlNodeType.EndElement)
            {
                reader1.MoveToContent();

                if (InDocumentNamespace(reader1))
                {
                    // HasItems turns true on any root-namespace child, including kinds that are
                    // skipped below.
                    field.SetHasItems(true);

                    if (IsElement(reader1, 310158))
                    {
                        string text = reader1.GetAttribute(FeatureFlags.GetString(310164));
                        // Text items go through EnumConverters.DecodeName before being stored,
                        // unlike the group-item text.
                        AddCacheItem(field.Items, reader1, EnumConverters.DecodeName(text), 310170, 310176);
                    }
                    else if (IsElement(reader1, 310182))
                    {
                        string number = reader1.GetAttribute(FeatureFlags.GetString(310188));
                        object value;
                        if ((number.Length > 16 || number.IndexOf('.') == -1)
                            && number.IndexOf(FeatureFlags.GetString(310194)) == -1
                            && number.IndexOf(FeatureFlags.GetString(310200)) == -1)
                            value = (double)EnumConverters.ParseNumber(number);
                        else
                            value = EnumConverters.ToDouble(number);
                        AddCacheItem(field.Items, reader1, value, 310206, 310212);
                    }
                    else if (IsElement(reader1, 310218))
                        AddCacheItem(field.Items, reader1, Convert.ToDateTime(reader1.GetAttribute(FeatureFlags.GetString(310224))), 310230, 310236);
                    else if (IsElement(reader1, 310242))
                        AddCacheItem(field.Items, reader1, reader1.GetAttribute(FeatureFlags.GetString(310248)) == FeatureFlags.GetString(310254), 310260, 310266);
                    else if (IsElement(reader1, 310272))
                        AddCacheItem(field.Items, reader1, null, 310278, 310284);
                    else if (IsElement(reader1, 310290))
                        AddCacheItem(field.Items, reader1, reader1.GetAttribute(FeatureFlags.GetString(310296)), 310302, 310308);
                    else
                        reader1.Skip();
                }
                else
                    reader1.Skip();
            }
            reader1.ReadEndElement();
        }

        [MarkerAttribute(true)]
        private void ReadAttributes(XmlTextReader reader1)
        {
            if (reader1.IsEmptyElement)
            {
                reader1.Skip();
                return;
            }

            // Flag 1 is switched on here and switched off only by attribute 310384 carrying string
            // 310468.
            m_PivotTable.SetFlag(true, 1);

            if (reader1.HasAttributes)
            {
                while (reader1.MoveToNextAttribute())
                {
                    string attribute = reader1.LocalName;
                    if (attribute == FeatureFlags.GetString(310314))
                    {
                        // Kept for ReadExternalPivotCache, which resolves it through the alias
                        // table.
                        m_ConnectionId = reader1.Value;
                    }
                    else if (attribute == FeatureFlags.GetString(310322))
                    {
                        m_PivotTable.Description = reader1.Value;
                    }
                    else if (attribute == FeatureFlags.GetString(310354))
                    {
                        if (reader1.Value == FeatureFlags.GetString(310474))
                            m_PivotTable.SetTextFlag(true);
                    }
                    else if (attribute == FeatureFlags.GetString(310384))
                    {
                        if (reader1.Value == FeatureFlags.GetString(310468))
                            m_PivotTable.SetFlag(false, 1);
                    }
                    else if (attribute == FeatureFlags.GetString(310404))
                    {
                        // ReservedCode acts as a minimum row count wherever record storage is
                        // sized with Math.Max.
                        m_PivotTable.ReservedCode = EnumConverters.ToInt32(reader1.Value);
                    }
                    else if (attribute == FeatureFlags.GetString(310430))
                    {
                        m_PivotTable.SelectedIndex = EnumConverters.ToInt32(reader1.Value);
                    }
                }
                // Returns to the element so the caller's Read steps into its children.
                reader1.MoveToElement();
            }
        }

        private void ReadCacheSource(XmlTextReader reader1)
        {
            // The type is stored before it is checked; types other than the two handled here are
            // reported through ReportUnresolvedSource and their subtree skipped, so the entry gets
            // no source areas.
            string type = reader1.GetAttribute(FeatureFlags.GetString(310480));
            m_PivotTable.SourceType = EnumConverters.ParseSourceType(type);

            if (m_PivotTable.SourceType != PivotTableSourceType.ListDatabase && m_PivotTable.SourceType != PivotTableSourceType.Consilidation)
            {
                ReportUnresolvedSource();
                reader1.Skip();
                return;
            }

            // An empty source element keeps the parsed type but sets no areas or counts.
            if (reader1.IsEmptyElement)
            {
                reader1.Skip();
                return;
            }

            reader1.Read();
            while (reader1.NodeType != XmlNodeType.EndElement)
            {
                reader1.MoveToContent();

                if (IsElement(reader1, 310492))
                    ReadWorksheetSource(reader1);
                else if (IsElement(reader1, 310526))
                    ReadConsolidation(reader1);
                else
                    reader1.Skip();
            }
            reader1.ReadEndElement();
        }

        private void ReadConsolidation(XmlTextReader reader1)
        {
            // AutoPage is settled here, before ReadPages uses it to size ItemNames.
            if (reader1.GetAttribute(FeatureFlags.GetString(310556)) == FeatureFlags.GetString(310576))
                m_PivotTable.AutoPage = false;

            if (reader1.IsEmptyElement)
            {
                reader1.Skip();
                return;
            }

            reader1.Read();
            while (reader1.NodeType != XmlNodeType.EndElement)
            {
                reader1.MoveToContent();

                if (IsElement(reader1, 310582))
                    ReadPages(reader1);
                else if (IsElement(reader1, 310596))
                    ReadRangeSets(reader1);
                else
                    reader1.Skip();
            }
            reader1.ReadEndElement();
        }

        private void ReadRangeSets(XmlTextReader reader1)
        {
            // RangeSetIndexes is reset to an empty array even when the element is empty; each
            // range set grows it by one slot, so three range sets give capacities 1, 2 and 4 and a
            // final length of 3.
            ArrayList areas = new ArrayList();
            int index = 0;
            m_PivotTable.RangeSetIndexes = new int[0][];

            if (reader1.IsEmptyElement)
            {
                reader1.Skip();
                return;
            }

            reader1.Read();
            while (reader1.NodeType != XmlNodeType.EndElement)
            {
                reader1.MoveToContent();

                if (IsElement(reader1, 310632))
                {
                    m_PivotTable.RangeSetIndexes = EnsureLength(m_PivotTable.RangeSetIndexes, index + 1);
                    ReadRangeSet(reader1, areas, index);
                    index++;
                }
                else
                    reader1.Skip();
            }
            reader1.ReadEndElement();

            int[][] rangeSetIndexes = m_PivotTable.RangeSetIndexes;
            Array.Resize(ref rangeSetIndexes, index);
            m_PivotTable.RangeSetIndexes = rangeSetIndexes;

            // Range sets that failed to resolve add no record, so only resolved areas are stored.
            StoreSourceAreas(areas);
        }

        [MarkerAttribute(true)]
        private void ReadPages(XmlTextReader reader1)
        {
            // With AutoPage the array keeps at least one slot, so zero page elements still give
            // ItemNames of length 1 holding null; without AutoPage it may be empty. For two pages
            // the first fits the one slot, the second grows it to 2, and the final length is
            // max(2, 1) = 2.
            int index = 0;
            int minimum = m_PivotTable.AutoPage ? 1 : 0;
            m_PivotTable.ItemNames = new string[minimum][];

            if (reader1.IsEmptyElement)
            {
                reader1.Skip();
                return;
            }

            reader1.Read();
            while (reader1.NodeType != XmlNodeType.EndElement)
            {
                reader1.MoveToContent();

                if (IsElement(reader1, 310666))
                {
                    m_PivotTable.ItemNames = EnsureLength(m_PivotTable.ItemNames, index + 1);
                    ReadPage(reader1, index);
                    index++;
                }
                else
                    reader1.Skip();
            }
            reader1.ReadEndElement();

            string[][] itemNames = m_PivotTable.ItemNames;
            Array.Resize(ref itemNames, Math.Max(index, minimum));
            m_PivotTable.ItemNames = itemNames;
        }

        [MarkerAttribute(true)]
        private void ReadPage(XmlTextReader reader1, int index)
        {
            // The slot gets an empty array first, so an empty page element leaves a non-null
            // entry; names are gathered with the grow-then-trim pattern and written back, because
            // EnsureLength may have replaced the array.
            int itemIndex = 0;
            string[] names = new string[0];
            m_PivotTable.ItemNames[index] = names;

            if (reader1.IsEmptyElement)
            {
                reader1.Skip();
                return;
            }

            reader1.Read();
            while (reader1.NodeType != XmlNodeType.EndElement)
            {
                reader1.MoveToContent();

                if (IsElement(reader1, 310692))
                {
                    names = EnsureLength(names, itemIndex + 1);
                    // A child without the attribute stores null at its position.
                    names[itemIndex] = reader1.GetAttribute(FeatureFlags.GetString(310712));
                    itemIndex++;
                    reader1.Skip();
                }
                else
                    reader1.Skip();
            }
            reader1.ReadEndElement();

            Array.Resize(ref names, itemIndex);
            m_PivotTable.ItemNames[index] = names;
        }

        private void ReadRangeSet(XmlTextReader reader1, ArrayList areas, int index)
        {
            // The caller has already made a slot at index. The index array's length depends on
            // which of three attributes is present, checked in that order with 1 as the fallback;
            // with no attributes at all the slot stays null.
            string reference = null;
            string name = null;
            string sheetName = null;

            if (reader1.HasAttributes)
            {
                if (reader1.GetAttribute(FeatureFlags.GetString(310724)) != null)
                    m_PivotTable.RangeSetIndexes[index] = new int[4];
                else if (reader1.GetAttribute(FeatureFlags.GetString(310732)) != null)
                    m_PivotTable.RangeSetIndexes[index] = new int[3];
                else if (reader1.GetAttribute(FeatureFlags.GetString(310740)) != null)
                    m_PivotTable.RangeSetIndexes[index] = new int[2];
                else
                    m_PivotTable.RangeSetIndexes[index] = new int[1];

                // Integer attributes fill positions 0 to 3 of that array; the three text
                // attributes give the cell reference, a defined name and a sheet name.
                while (reader1.MoveToNextAttribute())
                {
                    if (reader1.NamespaceURI != string.Empty)
                        continue;

                    string attribute = reader1.LocalName;
                    if (attribute == FeatureFlags.GetString(310748))
                        m_PivotTable.RangeSetIndexes[index][0] = EnumConverters.ToInt32(reader1.Value);
                    else if (attribute == FeatureFlags.GetString(310756))
                        m_PivotTable.RangeSetIndexes[index][1] = EnumConverters.ToInt32(reader1.Value);
                    else if (attribute == FeatureFlags.GetString(310764))
                        m_PivotTable.RangeSetIndexes[index][2] = EnumConverters.ToInt32(reader1.Value);
                    else if (attribute == FeatureFlags.GetString(310772))
                        m_PivotTable.RangeSetIndexes[index][3] = EnumConverters.ToInt32(reader1.Value);
                    else if (attribute == FeatureFlags.GetString(310780))
                        reference = reader1.Value;
                    else if (attribute == FeatureFlags.GetString(310790))
                        name = reader1.Value;
                    else if (attribute == FeatureFlags.GetString(310802))
                        sheetName = reader1.Value;
                }
                reader1.MoveToElement();
            }

            // All data comes from attributes, so the whole element is skipped before the source is
            // resolved.
            reader1.Skip();

            // With a sheet but no name, the reference is read as a cell range on that sheet; an
            // 11-row by 3-column range gives FieldCount and SourceColumnCount 3, RecordCount 10,
            // and storage of max(10, ReservedCode) rows.
            if (name == null && sheetName != null)
            {
                m_WorkSheet = m_Workbook.Worksheets[sheetName];
                if (m_WorkSheet == null)
                {
                    ReportUnresolvedSource();
                    return;
                }

                SheetRangeRecord record = new SheetRangeRecord(m_PivotTable, m_WorkSheet, reference);
                Range range = m_WorkSheet.Cells.CreateRange(reference);
                record.Area = range;
                record.SourceRange = range;
                areas.Add(record);
                record.Sheet.Name = sheetName;

                // Each resolved range set overwrites these counts, Sheet and Fields, so after
                // several range sets the entry reflects the last one.
                m_PivotTable.FieldCount = m_PivotTable.SourceColumnCount = range.ColumnCount;
                m_PivotTable.RecordCount = range.RowCount - 1;
                m_PivotTable.Sheet = m_WorkSheet;
                m_PivotTable.Fields = new ArrayList(m_PivotTable.SourceColumnCount);

                int count = Math.Max(m_PivotTable.RecordCount, m_PivotTable.ReservedCode);
                m_PivotTable.RecordCache = new PivotDataStorageProvider(m_PivotTable, count, m_PivotTable.SourceColumnCount);
                return;
            }

            // Otherwise the name is looked up among names scoped to the given sheet, or with index
            // -1 when no sheet is given, then by name across the workbook; a match from the second
            // lookup also moves m_WorkSheet to the sheet its range lies on.
            bool isGlobal = sheetName == null;
            if (!isGlobal)
            {
                m_WorkSheet = m_Workbook.Worksheets[sheetName];
                if (m_WorkSheet == null)
                {
                    ReportUnresolvedSource();
                    return;
                }
            }

            bool fromWorkbookScope = false;
            int sheetIndex = isGlobal ? -1 : m_WorkSheet.Index;
            Name definedName = m_Workbook.Worksheets.Names.Find(name, sheetIndex);

            if (definedName == null)
            {
                fromWorkbookScope = true;
                definedName = m_Workbook.Worksheets.Names[name];
            }

            if (definedName == null)
            {
                ReportUnresolvedSource();
                return;
            }

            if (fromWorkbookScope)
                m_WorkSheet = definedName.GetRange().Worksheet;

            // A name that refers to no range is reported as unresolved.
            Range area = definedName.GetReferredRange();
            if (area == null)
            {
                ReportUnresolvedSource();
                return;
            }

            SheetRangeRecord namedRecord = new SheetRangeRecord(m_PivotTable, m_WorkSheet, name);
            namedRecord.Area = area;
            namedRecord.SourceRange = area;
            areas.Add(namedRecord);

            m_PivotTable.FieldCount = m_PivotTable.SourceColumnCount = area.ColumnCount;
            m_PivotTable.RecordCount = area.RowCount - 1;
            m_PivotTable.Sheet = m_WorkSheet;
            m_PivotTable.Fields = new ArrayList(m_PivotTable.SourceColumnCount);
            // Unlike the sheet-range branch, this storage is sized from RecordCount alone, without
            // ReservedCode.
            m_PivotTable.RecordCache = new PivotDataStorageProvider(m_PivotTable, m_PivotTable.RecordCount, m_PivotTable.SourceColumnCount);
        }

        private void ReadWorksheetSource(XmlTextReader reader1)
        {
            // A single source is resolved from attributes in one of three ways: a connection id
            // through the alias table, a cell range on a named sheet, or a reference resolved as a
            // defined name or a table. No storage is created here; ReadCacheFields builds it.
            ArrayList areas = new ArrayList();
            SheetRangeRecord record = null;
            string name = null;
            string reference = null;
            string sheetName = null;
            string id = null;

            if (reader1.HasAttributes)
            {
                while (reader1.MoveToNextAttribute())
                {
                    if (reader1.LocalName == FeatureFlags.GetString(310836))
                        name = reader1.Value;
                    else if (reader1.LocalName == FeatureFlags.GetString(310846))
                    {
                        reference = reader1.Value;
                        // When the reference starts with string 310858, its first character is
                        // dropped.
                        if (reference.StartsWith(FeatureFlags.GetString(310858)))
                            reference = reference.Substring(1);
                    }
                    else if (reader1.LocalName == FeatureFlags.GetString(310864))
                        sheetName = reader1.Value;
                    else if (reader1.LocalName == FeatureFlags.GetString(310878))
                        id = reader1.Value;
                }
                reader1.MoveToElement();
            }

            reader1.Skip();

            // With no reference attribute but a sheet, either the id or attribute 310836 decides
            // the source.
            if (reference == null && sheetName != null)
            {
                m_WorkSheet = m_Workbook.Worksheets[sheetName];

                // A non-empty id takes precedence over the sheet lookup, even when the sheet
                // exists.
                if (id != null && id.Length > 0)
                {
                    Hashtable aliases = m_Registry.ReadAliasTable();
                    // A missing alias table ends the read with nothing stored; an unknown id
                    // throws CellsException.
                    if (aliases == null)
                        return;
                    if (!aliases.ContainsKey(id))
                        throw new CellsException(ExceptionType.InvalidData, FeatureFlags.GetString(310886) + m_ConnectionId + FeatureFlags.GetString(310932));

                    ReferenceInfo info = (ReferenceInfo)aliases[id];

                    // This record has no worksheet, only an ExternalReference built from the
                    // aliased path.
                    record = new SheetRangeRecord(m_PivotTable, null, name);
                    areas.Add(record);

                    string path = info.Path;
                    string externalReference = "";
                    // The path loses its first character when it starts with string 311004; if it
                    // contains 311010 and ends with 311016, string 311034 is inserted after the
                    // last 311028 and 311040 is appended, otherwise the prefix stays empty.
                    if (path.StartsWith(FeatureFlags.GetString(311004)))
                        path = path.Substring(1);

                    if (path.IndexOf(FeatureFlags.GetString(311010)) != -1 && path.EndsWith(FeatureFlags.GetString(311016)))
                    {
                        int position = path.LastIndexOf(FeatureFlags.GetString(311028));
                        externalReference = path.Substring(0, position + 1) + FeatureFlags.GetString(311034) + path.Substring(position + 1) + FeatureFlags.GetString(311040);
                    }

                    // The sheet name is appended after the replacement.
                    record.ExternalReference = externalReference.Replace(FeatureFlags.GetString(311046), FeatureFlags.GetString(311056)) + sheetName;

                    m_PivotTable.Fields = new ArrayList(m_PivotTable.SourceColumnCount);
                    StoreSourceAreas(areas);
                    // The record is stored first, and the source is then still reported as
                    // unresolved and the cache marked shared.
                    ReportUnresolvedSource();
                    return;
                }

                // Without an id the sheet must exist.
                if (m_WorkSheet == null)
                {
                    ReportUnresolvedSource();
                    return;
                }

                // Attribute 310836 is read as a cell range on that sheet; when it is absent no
                // record is built and SourceAreas keep their earlier value.
                if (name != null)
                {
                    record = new SheetRangeRecord(m_PivotTable, m_WorkSheet, name);
                    Range range = m_WorkSheet.Cells.CreateRange(name);
                    record.Area = range;
                    record.SourceRange = range;
                    record.Text = id;
                    areas.Add(record);
                    record.Sheet.Name = sheetName;

                    m_PivotTable.FieldCount = m_PivotTable.SourceColumnCount = range.ColumnCount;
                    // One row fewer than the range, so a 21-row range gives RecordCount 20.
                    m_PivotTable.RecordCount = range.RowCount - 1;
                    m_PivotTable.Sheet = m_WorkSheet;
                    m_PivotTable.Fields = new ArrayList(m_PivotTable.SourceColumnCount);
                }
            }
            else
            {
                // With a reference, the lookup order is sheet-scoped name, workbook-wide name,
                // then the tables on every worksheet.
                bool isGlobal = sheetName == null;
                if (!isGlobal)
                {
                    m_WorkSheet = m_Workbook.Worksheets[sheetName];
                    if (m_WorkSheet == null)
                    {
                        ReportUnresolvedSource();
                        return;
                    }
                }

                bool fromWorkbookScope = false;
                int sheetIndex = isGlobal ? -1 : m_WorkSheet.Index;
                Name definedName = m_Workbook.Worksheets.Names.Find(reference, sheetIndex);
                Range area = null;

                if (definedName == null)
                {
                    fromWorkbookScope = true;
                    definedName = m_Workbook.Worksheets.Names[reference];
                }

                if (definedName != null)
                {
                    if (fromWorkbookScope)
                        m_WorkSheet = definedName.GetRange().Worksheet;

                    area = definedName.GetReferredRange();
                    if (area == null)
                    {
                        ReportUnresolvedSource();
                        return;
                    }
                }
                else
                {
                    bool found = false;

                    // Tables are searched sheet by sheet, and the search stops at the first match.
                    for (int i = 0; i < m_Workbook.Worksheets.Count && !found; i++)
                    {
                        Worksheet worksheet = m_Workbook.Worksheets[i];
                        if (worksheet.ListObjects.Count > 0)
                        {
                            for (int j = 0; j < worksheet.ListObjects.Count && !found; j++)
                            {
                                ListObject table = worksheet.ListObjects[j];

                                // An exact display-name match takes the table's span from StartRow
                                // to EndRow and StartColumn to EndColumn inclusive; rows 2 to 11
                                // and columns 1 to 3 give a 10 by 3 range.
                                if (reference.Equals(table.DisplayName))
                                {
                                    area = worksheet.Cells.CreateRange(table.StartRow, table.StartColumn,
                                        table.EndRow - table.StartRow + 1, table.EndColumn - table.StartColumn + 1);
                                    area.SetSourceName(table.GetStructuredName());
                                    m_WorkSheet = table.DataRange.Worksheet;
                                    found = true;
                                }
                                else if (reference.Length >= table.DisplayName.Length
                                    && reference.IndexOf(':') != -1 && reference.EndsWith(FeatureFlags.GetString(311062)))
                                {
                                    // A reference with ':' that ends with string 311062 is read as
                                    // a column span: after two replacements the text must begin
                                    // with the display name, the first column name runs from two
                                    // characters after it to one before the colon, and the last
                                    // from two after the colon to two before the end. With length
                                    // 30, colon at 15 and a 5-character name, that gives
                                    // characters 7–13 and 17–27.
                                    string text = reference.Replace(FeatureFlags.GetString(311068), FeatureFlags.GetString(311076))
                                        .Replace(FeatureFlags.GetString(311082), FeatureFlags.GetString(311090));
                                    string prefix = text.Substring(0, table.DisplayName.Length);
                                    if (prefix == table.DisplayName)
                                    {
                                        int colon = text.IndexOf(':');
                                        string firstName = text.Substring(prefix.Length + 2, colon - prefix.Length - 3);
                                        string lastName = text.Substring(colon + 2, text.Length - colon - 4);
                                        int firstColumn = table.ListColumns.IndexOfName(firstName);
                                        int lastColumn = table.ListColumns.IndexOfName(lastName);
                                        // Both column names must exist in the table; otherwise the
                                        // search moves on.
                                        if (firstColumn != -1 && lastColumn != -1)
                                        {
                                            area = worksheet.Cells.CreateRange(table.StartRow, firstColumn,
                                                table.EndRow - table.StartRow + 1, lastColumn - firstColumn + 1);
                                            area.SetSourceName(reference);
                                            m_WorkSheet = table.DataRange.Worksheet;
                                            found = true;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // A reference that is neither a name nor a table is reported as unresolved.
                    if (!found)
                    {
                        ReportUnresolvedSource();
                        return;
                    }
                }

                // The source name becomes the reference text in every case, replacing the
                // structured name that an exact table match assigned.
                area.SetSourceName(reference);

                SheetRangeRecord namedRecord = new SheetRangeRecord(m_PivotTable, m_WorkSheet, reference);
                // Without a sheet attribute the record is flagged IsExternal.
                if (sheetName == null)
                    namedRecord.IsExternal = true;
                namedRecord.Area = area;
                namedRecord.SourceRange = area;
                areas.Add(namedRecord);

                m_PivotTable.FieldCount = m_PivotTable.SourceColumnCount = area.ColumnCount;
                m_PivotTable.RecordCount = area.RowCount - 1;
                m_PivotTable.Sheet = m_WorkSheet;
                m_PivotTable.Fields = new ArrayList(m_PivotTable.SourceColumnCount);
            }

            // Areas are stored once at the end; early returns other than the id path leave
            // SourceAreas as they were.
            StoreSourceAreas(areas);
        }

        private void PrepareRead(XmlTextReader reader1)
        {
            // The reader is set up before anything is read: no external resources are resolved,
            // only significant whitespace is reported, and MoveToContent positions it on the root.
            // An unaccepted namespace throws CellsException with the namespace appended; a root
            // that isn't the expected element throws ApplicationException.
            reader1.XmlResolver = null;
            reader1.WhitespaceHandling = WhitespaceHandling.Significant;
            reader1.MoveToContent();
            // Get XML namespace.
            string ns = reader1.NamespaceURI;

            if (!EnumConverters.IsNameAccepted(ns))
                throw new CellsException(ExceptionType.InvalidData, FeatureFlags.GetString(311116) + ns);
            if (reader1.NodeType != XmlNodeType.Element || reader1.LocalName != FeatureFlags.GetString(311160))
                throw new ApplicationException(FeatureFlags.GetString(311204));

            XmlNameTable nameTable = reader1.NameTable;
            // Add returns the atomized instance, which InDocumentNamespace then compares by
            // reference.
            m_DFNamespaceURI = nameTable.Add(ns);
        }

        #endregion //Private methods
    }
}
