/*
 * Loads a spreadsheet package from the archive held by the workbook's load state into the workbook
 * object model. Load runs a fixed sequence of readers: package and workbook relationships first,
 * then the sheet list and linked parts, then workbook-level parts and media, then every sheet, and
 * finally fixups for external links, names, signatures, tables, pivot tables and embedded OLE
 * shapes. The registry made in the constructor is the shared state: early steps fill its name
 * table and lists, and later steps look parts up in it by relationship id. The cell format
 * resolver is created by ReadCellFormats when its part exists, otherwise in ReadSheets, and is
 * handed to each worksheet reader. Static helpers open XML readers on archive parts and rebuild a
 * shape from its drawing part after loading.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;
using Aspose.Cells;
using Aspose.Cells.Drawing;
using Aspose.Cells.Pivot;
using System.Text;

namespace WorkbookLoading
{
    /// <summary>
    /// Each instance is bound to one workbook and to that workbook's source archive at
    /// construction; all part reads in the instance methods go through that archive.
    /// </summary>
    class WorkbookLoader
    {
        private Workbook workbook;
        /// <summary>
        /// Lookup state shared by every step: name table of workbook relationships, sheet bindings,
        /// linked-part history, pending pivot entries and the alias table.
        /// </summary>
        private SheetImportRegistry.WorksheetRegistry registry;

        /// <summary>
        /// Taken from the load state's source in the constructor, so the source must already be
        /// attached before a loader is created.
        /// </summary>
        private PackageArchives.PackageArchive archive;
        /// <summary>
        /// Stays null until ReadCellFormats finds its part; ReadSheets creates a default resolver
        /// if it is still null, so every worksheet reader gets one.
        /// </summary>
        private CellFormatResolution.CellFormatResolver formatResolver;

        /// <summary>
        /// Reads workbook.LoadState.Source.Archive directly, so the load state and its source must
        /// be set up before this is called.
        /// </summary>
        internal WorkbookLoader(Workbook workbook)
        {
            this.workbook = workbook;
            this.registry = new SheetImportRegistry.WorksheetRegistry(workbook);
            this.archive = workbook.LoadState.Source.Archive;
        }

        /// <summary>
        /// The order of the calls below matters: relationship tables must exist before anything
        /// looks parts up by id, the format resolver must exist before sheets are read, and the
        /// post-load fixups need every sheet already loaded.
        /// </summary>
        internal void Load()
        {
            // The package-level relationships part is opened with no existence check, so its
            // reader goes straight to ReadEntries.
            this.ReadPackageRelationships();
            // Stops the load with a file-format exception before any further parsing when no
            // workbook part can be found.
            this.CheckWorkbookPart();
            this.ReadSharedStrings();
            // Fills the registry's name table, which ReadCustomXml, ReadCellHeaders,
            // ReadImageParts, ReadSheets and ReadPivotTables all look up, so this must run before
            // them.
            this.ReadWorkbookRelationships();
            this.ReadSheetList();
            // Walks the registry's linked-part history, which must already have been filled by the
            // steps above; an empty history makes this a no-op.
            this.ReadLinkedParts();
            this.ReadWorkbookPart();
            this.ReadThumbnailsAndVectorImages();
            this.ReadCustomXml(); //解析自定义XML设置
            this.ReadRibbonXml();
            this.ReadCoreProperties();
            this.ReadExtendedProperties();
            this.ReadCustomProperties();
            this.ReadStylesPart();
            // Must come before ReadSheets, which only builds a default resolver when this step did
            // not create one.
            this.ReadCellFormats();
            this.ReadXmlMaps();
            this.ReadCellHeaders();
            // Media entries for bitmap formats are collected before sheets are read; emf entries
            // are added earlier by ReadThumbnailsAndVectorImages, but only when ReadImageParts
            // returned false.
            this.CollectImageEntries();
            this.ReadSheets();
            this.workbook.LoadState.FinishLoading();
            // External links are resolved against the default sheet only after every sheet has
            // been read.
            workbook.Worksheets.ExternalLinks.Resolve(workbook.Worksheets.GetDefaultSheet());
            // Defined names are refreshed once all sheets, links and the load state are complete.
            workbook.Worksheets.Names.Refresh(true);
            //解析签名信息--必须放在后面，因为有些文件如Chart等部件属于影响签名的文件，必须优先解析。
            if (workbook.IsDigitallySigned)
            {
                workbook.DigitalSignatureVerifier = new NYN9OyULivfUDlnS0f2.SignatureVerifier(archive);
            }
            // Runs after every sheet has been read, so table references are resolved against the
            // fully loaded workbook.
            this.FinalizeListObjects();
            // Reads the cache parts listed in the registry's pending entries; LinkPivotCaches runs
            // after this so the caches parsed here can be found by CacheId.
            this.ReadPivotTables(); //透视表
            this.LinkPivotCaches(); //透视表连接
            // The last step, so it sees shapes and embedded object lists produced by all sheet and
            // drawing readers.
            this.RemoveEmbeddedOleShapes();
        }


        /// <summary>
        /// 检查所有的内嵌Shape,如果是内嵌的OleObject形成的Shape
        /// 则清理因为某个错误添加的Shape
        /// </summary>
        [Attributes.Marker(true)]
        private void RemoveEmbeddedOleShapes()
        {
            // Every sheet is visited; the shape scan is limited to sheets with recorded OLE shape
            // ids, while the cleanup of non-OLE embedded entries below runs on every sheet.
            for (int i = 0; i < workbook.Worksheets.Count; i++)
            {
                Worksheet ws = workbook.Worksheets[i];
                if (ws.SheetData != null
                        && ws.SheetData.OleShapeIds.Count > 0)
                {
                    // Walks shapes from the end because shapes can be removed at index j; going
                    // backwards keeps the indices of shapes not yet visited valid.
                    for (int j = ws.Shapes.Count - 1; j >= 0; j--)
                    {
                        Shape shape = ws.Shapes[j];
                        // Only shapes carrying non-empty extension XML can describe an OLE object,
                        // so all others are skipped.
                        if (shape.ExtensionData != null && shape.ExtensionData.Xml != null
                                && shape.ExtensionData.Xml.Length > 0)
                        {
                            XmlDocument doc = XmlHelpers.XmlDocumentLoader.LoadXml(shape.ExtensionData.Xml);
                            XmlElement ele = doc.DocumentElement;
                            // Only extension XML whose root element is OLEObjects is considered.
                            if (doc != null && ele.LocalName == "OLEObjects")
                            {
                                string fileName = null;
                                bool isVBASign = false;
                                string strShapeId = null;
                                // Only the first embeddedObject element is read; its name and
                                // progId decide which branch applies.
                                XmlNodeList nodes = ele.GetElementsByTagName("embeddedObject");
                                if (nodes != null && nodes.Count > 0)
                                {
                                    XmlElement ele2 = (XmlElement)nodes[0];
                                    fileName = App.CellFormatting.EnumConverters.GetAttributeValue(ele2, "name");
                                    string progId = App.CellFormatting.EnumConverters.GetAttributeValue(ele2, "progId");
                                    // A progId of exactly "Excel.Sheet.12" selects the
                                    // embedded-workbook branch; any other progId, or none, uses
                                    // the embeddedPictPr branch.
                                    if ("Excel.Sheet.12" == progId)
                                        isVBASign = true;
                                }

                                // Without a name attribute on the embedded object nothing on this
                                // shape is touched.
                                if (fileName != null)
                                {
                                    if (isVBASign)
                                    {
                                        // The embedded-workbook branch needs at least one entry in
                                        // the sheet's embedded object list to pair the shape with.
                                        if (ws.SheetData.EmbeddedObjectList.Count != 0)
                                        {
                                            // The shape id comes from the first embeddedObjPr
                                            // element and is passed through DecodeName before
                                            // being compared with the sheet's OLE shape ids.
                                            XmlNodeList nodes2 = ele.GetElementsByTagName("embeddedObjPr");
                                            if (nodes2 != null && nodes2.Count > 0)
                                            {
                                                XmlElement ele3 = (XmlElement)nodes2[0];
                                                strShapeId = App.CellFormatting.EnumConverters.GetAttributeValue(ele3, "shapeId");
                                                if (strShapeId != null)
                                                    strShapeId = App.CellFormatting.EnumConverters.DecodeName(strShapeId);
                                            }
                                            if (strShapeId != null && ws.SheetData.OleShapeIds.Contains(strShapeId))
                                            {
                                                bool isInsert = false;
                                                // Searches the embedded list from the end and
                                                // removes only the first entry, seen from the back,
                                                // whose name equals the object's name.
                                                for (int k = ws.SheetData.EmbeddedObjectList.Count - 1; k >= 0; k--)
                                                {
                                                    EmbeddedObjects.EmbeddedObjectEntry te = (EmbeddedObjects.EmbeddedObjectEntry)ws.SheetData.EmbeddedObjectList[k];
                                                    if (te.Name == fileName)
                                                    {
                                                        ws.SheetData.EmbeddedObjectList.RemoveAt(k);
                                                        isInsert = true;
                                                        break;
                                                    }
                                                }
                                                // The shape is removed only when a matching embedded
                                                // entry was removed, so the entry and the shape
                                                // leave together; with no match both stay.
                                                if (isInsert)
                                                    ws.Shapes.RemoveAt(j);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // In this branch the id comes from embeddedPictPr, and the
                                        // shape is removed whenever its decoded id is among the
                                        // sheet's OLE shape ids, with no embedded entry removed.
                                        XmlNodeList nodes2 = ele.GetElementsByTagName("embeddedPictPr");
                                        if (nodes2 != null && nodes2.Count > 0)
                                        {
                                            XmlElement ele3 = (XmlElement)nodes2[0];
                                            strShapeId = App.CellFormatting.EnumConverters.GetAttributeValue(ele3, "shapeId");
                                            if (strShapeId != null)
                                                strShapeId = App.CellFormatting.EnumConverters.DecodeName(strShapeId);
                                        }
                                        if (strShapeId != null && ws.SheetData.OleShapeIds.Contains(strShapeId))
                                            ws.Shapes.RemoveAt(j);
                                    }
                                    
                                }
                            }
                        }
                    }
                }

                //移除那些最外面不包含OleObject标签的内嵌OLE图片
                for (int j = 0; j < ws.SheetData.EmbeddedObjectList.Count; j++)
                {
                    EmbeddedObjects.EmbeddedObjectEntry te = (EmbeddedObjects.EmbeddedObjectEntry)ws.SheetData.EmbeddedObjectList[j];
                    // After RemoveAt the index is stepped back so the entry shifted into slot j is
                    // checked next; for example with entries [A, B] where A is not an OLE object,
                    // A is removed, j goes from 0 to -1 and back to 0, and B is then checked.
                    if (!te.IsOleObject)
                        ws.SheetData.EmbeddedObjectList.RemoveAt(j--);
                }
            }
        }

        /// <summary>
        /// Resolves table references on each sheet that has at least one table; sheets without a
        /// list or with an empty list are skipped.
        /// </summary>
        private void FinalizeListObjects()
        {
            for (int i = 0; i < workbook.Worksheets.Count; i++)
            {
                Worksheet ws = workbook.Worksheets[i];
                if (ws.ListObjects != null && ws.ListObjects.Count > 0)
                    ws.ListObjects.ResolveReferences();
            }
        }

        /// <summary>
        /// For each pivot table on each sheet, attaches the cache whose id equals the table's
        /// CacheId and then links the cache fields to the table's base fields.
        /// </summary>
        private void LinkPivotCaches()
        {
            for (int i = 0; i < workbook.Worksheets.Count; i++)
            {
                Worksheet ws = workbook.Worksheets[i];
                if (ws.PivotTableList != null && ws.PivotTableList.Count > 0)
                {
                    for (int j = 0; j < ws.PivotTableList.Count; j++)
                    {
                        PivotTable pt = ws.PivotTableList[j];
                        // When no cache has that id the definition is null, so field linking and
                        // format-condition updates are skipped for this table.
                        pt.CacheDefinition = this.registry.Workbook.Worksheets.GetPivotCaches().GetById(pt.CacheId);
                        if (pt.CacheDefinition != null && pt.CacheDefinition.Fields != null)
                        {
                            // Fields are paired by position: cache field k goes to base field k,
                            // which requires BaseFields to have at least as many entries as the
                            // cache has fields.
                            for (int k = 0; k < pt.CacheDefinition.Fields.Count; k++)
                                pt.BaseFields[k].CacheField = (PivotCacheFields.PivotCacheField)pt.CacheDefinition.Fields[k];

                            this.UpdatePivotFormatConditions(pt);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For each base field with format conditions, finds the cache's format formulas whose
        /// first item refers to that field, marks the field's axis on the item and recompiles the
        /// formula.
        /// </summary>
        private void UpdatePivotFormatConditions(PivotTable pt)
        {
            for (int i = 0; i < pt.BaseFields.Count; i++)
            {
                PivotField pf = pt.BaseFields[i];
                // Nothing is done for fields without format conditions or when the cache has no
                // format formula list.
                if (pf.HasFormatConditions() && pt.CacheDefinition.FormatFormulas != null)
                {
                    FormulaCollections.FormulaList fccs = pt.CacheDefinition.FormatFormulas;
                    for (int j = 0; j < fccs.Count; j++)
                    {
                        Formulas.CalculatedItemFormula fc = fccs.GetAt(j);
                        // Only the first item of each formula's pipeline is inspected, and it is
                        // cast to a field item, so the match is by that item's field index.
                        PivotAxisItems.PivotFieldItem fcv = (PivotAxisItems.PivotFieldItem)fc.Pipeline.Items[0];
                        // A formula matches when its first item's field index equals the base
                        // field's cache index.
                        if (fcv.GetFieldIndex() == pf.CacheIndex)
                        {
                            // Axis flags used: Column sets 2, Page sets 4, Data sets 8; any other
                            // axis leaves the item's flags as they were.
                            if (pf.InternalAxis == PivotFieldType.Column)
                                fcv.AxisFlags = 2;
                            else if (pf.InternalAxis == PivotFieldType.Page)
                                fcv.AxisFlags = 4;
                            else if (pf.InternalAxis == PivotFieldType.Data)
                                fcv.AxisFlags = 8;

                            // The formula is recompiled from its own raw text and sheet index
                            // after the flag has been set.
                            fc.CompileFormula(fc.GetSheetIndex(), fc.GetRawText());
                        }
                    }
                }
            }
        }




        /// <summary>
        /// Scans every non-directory entry of the archive and records bitmap-type parts, with their
        /// relationship lists when they have one, as media entries on the load state.
        /// </summary>
        private void CollectImageEntries()
        {
            IEnumerator entries = this.archive.GetEnumerator();
            while (entries.MoveNext())
            {
                PackageArchiveEntries.ArchiveEntry entry = (PackageArchiveEntries.ArchiveEntry)entries.Current;
                if (!entry.IsDirectory())
                {
                    string entryName = entry.GetName();
                    string pathExtension = App.CellFormatting.EnumConverters.GetBaseName(entryName);
                    // Entries ending in vbaProject.bin or vbaData.xml are excluded before the type
                    // check.
                    if (!(entryName.EndsWith("vbaProject.bin")) && !(entryName.EndsWith("vbaData.xml")))
                    {
                        // Accepted values are gif, png, jpeg and wdp exactly, plus anything ending
                        // in tif.
                        if (pathExtension.Equals("gif") || pathExtension.Equals("png")
                            || pathExtension.Equals("jpeg") || pathExtension.Equals("wdp")
                            || pathExtension.EndsWith("tif"))
                        {
                            ImportState.ImportContext rwis = new ImportState.ImportContext();
                            rwis.SecondText = entryName;
                            rwis.FirstText = pathExtension;
                            // DecorateFileName gives the path of the entry's relationship part;
                            // its list is parsed only when that part exists in the archive.
                            string relationPath = App.CellFormatting.EnumConverters.DecorateFileName(entryName);
                            if (this.archive.IndexOf(relationPath, true) != -1)
                            {
                                XmlTextReader relationReader = OpenReader(this.archive, relationPath);
                                rwis.Items = RelationshipParsing.MappingParser.ParseRelationshipList(relationReader);
                                relationReader.Close();
                            }
                            // Each matching entry is added, with or without relationship items.
                            this.workbook.LoadState.MediaEntries.Add(rwis);
                        }
                    }
                }
            }
        }



        /// <summary>
        /// Leaves SharedStringItems unset and returns at once when the fixed shared-strings path is
        /// not in the archive.
        /// </summary>
        private void ReadSharedStrings()
        {

            string filePath = "xl/sharedStrings.xml";
            if (this.archive.IndexOf(filePath, true) == -1)
                return;

            XmlTextReader xr = OpenReader(this.archive, filePath);
            // The part is parsed into a table; FindAllByType collects the "si" items and Remove
            // then drops them from that table, which is discarded afterwards.
            Hashtable staticTable = RelationshipParsing.MappingParser.ParseRelationships(xr);
            xr.Close();

            workbook.LoadState.SharedStringItems = RelationshipParsing.MappingParser.FindAllByType(staticTable, "si");
            RelationshipParsing.MappingParser.Remove(staticTable, workbook.LoadState.SharedStringItems, "si");
        }
        /// <summary>
        /// A registry Label replaces the default workbook path; the part counts as present if
        /// either that path or "/xl/workbook.xml" is found.
        /// </summary>
        private void CheckWorkbookPart()
        {
            string path = "xl/workbook.xml";
            string documentCore = "/xl/workbook.xml";
            if (this.registry.Label != null)
                path = this.registry.Label;

            // The catch below turns every failure inside the try, including the CellsException
            // thrown there, into a new exception carrying the FileFormatMisMatch resource message,
            // so callers only ever see that message.
            try
            {
                if (this.archive.IndexOf(path, true) == -1 && this.archive.IndexOf(documentCore, true) == -1)
                {
                    throw new CellsException(ExceptionType.FileFormat, "无法加载xlsx文件，原因：xl/workbook.xml或 /xl/workbook.xml不存在");
                }
            }
            catch
            {
                throw new CellsException(ExceptionType.FileFormat, Resource.FileFormatMisMatch);
            }
        }

        /// <summary>
        /// A registry Label replaces the default workbook path; when OpenReader returns null for
        /// that path, the leading-slash path is tried.
        /// </summary>
        private void ReadWorkbookPart()
        {
            string path = "xl/workbook.xml";
            string backupPath = "/xl/workbook.xml";
            if (this.registry.Label != null)          
                path = this.registry.Label;

            // The reader is built over the shared registry, so what it reads from the workbook
            // part is stored there for later steps.
            WorkbookReaders.WorkbookXmlReader yd = new WorkbookReaders.WorkbookXmlReader(this.registry, this.archive);
            XmlTextReader wbr = OpenReader(this.archive, path);

            if (wbr == null)          
                wbr = OpenReader(this.archive, backupPath);            

            yd.ReadWorkbook(wbr);
            wbr.Close();
        }

        /// <summary>
        /// A registry Label, when set, replaces the relationship path; when OpenReader returns null
        /// for it, the path without the "xl/" prefix is tried.
        /// </summary>
        private void ReadSheetList()
        {
            string relPath = "xl/_rels/workbook.xml.rels";
            string relPath2 = "_rels/workbook.xml.rels";
            if (this.registry.Label != null)
                relPath = this.registry.Label;
            

            WorkbookReaders.WorkbookXmlReader yd = new WorkbookReaders.WorkbookXmlReader(this.registry, this.archive);
            XmlTextReader wbr = OpenReader(this.archive, relPath);

            if (wbr == null)            
                wbr = OpenReader(this.archive, relPath2);

            yd.ReadSheetList(wbr);
            wbr.Close();
        }

        /// <summary>
        /// For each linked part recorded in the registry history, opens the part under xl/ together
        /// with its optional relationship table and reads it with a reader bound to that table.
        /// </summary>
        private void ReadLinkedParts()
        {
            ArrayList pivotTables = this.registry.history;
            if (pivotTables.Count == 0)
                return;

            for (int i = 0; i < pivotTables.Count; i++)
            {
                WorkbookPartLinks.SheetLink pti = (WorkbookPartLinks.SheetLink)pivotTables[i];
                // A leading "../" is stripped from the target in place, so later users of this
                // link see the stripped form; for example
                // "../pivotCache/pivotCacheDefinition1.xml" becomes
                // "pivotCache/pivotCacheDefinition1.xml".
                if (pti.Target.StartsWith("../"))
                    pti.Target = pti.Target.Substring(3);

                string path = "xl/" + pti.Target;

                // Continuing the example, the part path is
                // "xl/pivotCache/pivotCacheDefinition1.xml" and its relationship path is
                // "xl/pivotCache/_rels/pivotCacheDefinition1.xml.rels".
                string cachePath = "xl/" + System.IO.Path.GetDirectoryName(pti.Target) + "/_rels/" + System.IO.Path.GetFileName(pti.Target) + ".rels";

                // Stays null when the relationship part is missing, and the reader is then built
                // with a null table.
                Hashtable cacheStaticTable = null;
                XmlTextReader cacheReader = null;

                if (this.archive.IndexOf(cachePath, true) != -1)
                {
                    cacheReader = OpenReader(this.archive, cachePath);
                    cacheStaticTable = RelationshipParsing.MappingParser.ParseRelationships(cacheReader);
                    cacheReader.Close();
                }

                XmlTextReader tr = OpenReader(this.archive, path);
                WorkbookPartReading.WorkbookReader yd = new WorkbookPartReading.WorkbookReader(this.registry, cacheStaticTable);
                yd.ReadWorkbook(tr);
                tr.Close();
            }
        }

        /// <summary>
        /// Reads the package-level relationship part at the fixed root path and hands its entries
        /// to the registry through the package reader.
        /// </summary>
        private void ReadPackageRelationships()
        {
            string documentCore = "_rels/.rels";
            SpreadsheetPackageReader.PackageReader yd = new SpreadsheetPackageReader.PackageReader(this.registry);
            XmlTextReader wbr = OpenReader(this.archive, documentCore);
            yd.ReadEntries(wbr);
            wbr.Close();
        }

        /// <summary>
        /// Parses the workbook's relationship table into the registry's name table and records the
        /// main document path on the load state.
        /// </summary>
        private void ReadWorkbookRelationships()
        {
            string sheetRel = "xl/_rels/sheets.xml.rels";
            string sheetRel2 = "_rels/sheets.xml.rels";
            // With a Label such as "xl/workbook2.xml", the last slash gives the file name
            // "workbook2.xml" and the path becomes "xl/_rels/workbook2.xml.rels"; a Label without
            // a slash is used whole as the file name.
            if (this.registry.Label != null)
            {
                int index = this.registry.Label.LastIndexOf('/');
                string fileName = this.registry.Label;
                if (index != -1)
                    fileName = fileName.Substring(index + 1);
                sheetRel = @"xl/_rels/" + fileName + ".rels";
            }

            XmlTextReader rxr = OpenReader(this.archive, sheetRel);
            // When the first path cannot be opened, the path without the "xl/" prefix is tried.
            if (rxr == null)
                rxr = OpenReader(this.archive, sheetRel2);
            Hashtable relTable = RelationshipParsing.MappingParser.ParseRelationships(rxr);
            // Every later lookup by relationship id in this loader goes through this table.
            this.registry.SetNameTable(relTable);
            rxr.Close();

            // When an officeDocument relation exists, its path is stored with "../" in front as
            // the document path; otherwise the document path is left unchanged.
            Descriptors.ReferenceInfo rs = RelationshipParsing.MappingParser.FindByType(relTable, "officeDocument");
            if (rs != null)
                this.workbook.LoadState.DocumentPath = "../" + rs.Path;

            // The package-level relation items held on the load state are passed to the registry
            // here.
            this.registry.RegisterFooters(this.workbook.LoadState.PackageRelations.Items);
        }

        /// <summary>
        /// Looks up the "customXml" relation in the name table and, when its properties part
        /// exists, loads it as a document and passes it to the custom XML loader.
        /// </summary>
        private void ReadCustomXml()
        {
            Descriptors.ReferenceInfo dRL = RelationshipParsing.MappingParser.FindByType(this.registry.GetNameTable(), "customXml");
            if (dRL == null)
            {
                // With no relation the flag is set false explicitly before returning.
                this.workbook.LoadState.HasCustomXml = false;
                return;
            }

            // The path is "customXml/itemProps" followed directly by the relation path's file
            // name; for example a path ending in "item1.xml" gives "customXml/itemPropsitem1.xml".
            string path = "customXml/itemProps" + System.IO.Path.GetFileName(dRL.Path);
            // The path is recorded even when the part is missing; in that case HasCustomXml keeps
            // whatever value it already had.
            workbook.LoadState.CustomXmlPath = path;
            if (this.archive.IndexOf(path, true) != -1)
            {
                workbook.LoadState.HasCustomXml = true;
                PackageArchiveEntries.ArchiveEntry entry = this.archive.GetEntry(path);
                Stream abaiStream = this.archive.OpenEntry(entry);
                XmlDocument doc = XmlHelpers.XmlDocumentLoader.LoadDocument(abaiStream);
                abaiStream.Close();

                WorkbookXmlImport.WorkbookXmlLoader xsc = new WorkbookXmlImport.WorkbookXmlLoader(this.registry, path);
                xsc.Load(doc);
            }
        }

        /// <summary>
        /// When the fixed ribbon part exists, stores it as a string on the workbook.
        /// </summary>
        private void ReadRibbonXml()
        {
            string id = "customUI/customUI.xml";
            if (this.archive.IndexOf(id, true) != -1)
            {
                XmlTextReader xr = OpenReader(this.archive, id);
                // MoveToContent skips the declaration and leading whitespace so that ReadOuterXml
                // returns the whole root element.
                xr.MoveToContent();
                this.workbook.RibbonXml = xr.ReadOuterXml();
                xr.Close();
            }
        }


        /// <summary>
        /// Reads the fixed part only when the archive contains it; otherwise the registry is left
        /// unchanged.
        /// </summary>
        private void ReadXmlMaps()
        {
            string id = "xl/smartTags/smartTagData.xml";
            if (this.archive.IndexOf(id, true) != -1)
            {
                XmlMapSerialization.XmlMapsReader xsc = new XmlMapSerialization.XmlMapsReader(this.registry);
                XmlTextReader xr = OpenReader(this.archive, id);
                xsc.ReadXmlMaps(xr);
                xr.Close();
            }
        }
        /// <summary>
        /// Like the readers next to it, does nothing unless the fixed path is in the archive, then
        /// hands a reader on that part to the reader class built over the registry.
        /// </summary>
        private void ReadCoreProperties()
        {
            string id = "xl/worksheets/datavalidation.xml";
            if (this.archive.IndexOf(id, true) != -1)
            {
                App.DocumentProperties.CorePropertiesReader xsc = new App.DocumentProperties.CorePropertiesReader(this.registry);
                XmlTextReader xr = OpenReader(this.archive, id);
                xsc.ReadCoreProperties(xr);
                xr.Close();
            }
        }
        /// <summary>
        /// Reads the part at the fixed path only when present, through a reader bound to the shared
        /// registry.
        /// </summary>
        private void ReadExtendedProperties()
        {
            string id = "xl/webextensions/webextension4.xml";
            if (this.archive.IndexOf(id, true) != -1)
            {
                App.BuiltInProperties.ExtendedPropertiesReader xsc = new App.BuiltInProperties.ExtendedPropertiesReader(this.registry);
                XmlTextReader xr = OpenReader(this.archive, id);
                xsc.ReadExtendedProperties(xr);
                xr.Close();
            }
        }
        /// <summary>
        /// Reads the part at the fixed path only when present, through a reader bound to the shared
        /// registry.
        /// </summary>
        private void ReadCustomProperties()
        {
            string id = "xl/richdata/rdarray.xml";
            if (this.archive.IndexOf(id, true) != -1)
            {
                App.CustomProperties.CustomPropertiesReader xsc = new App.CustomProperties.CustomPropertiesReader(this.registry);
                XmlTextReader xr = OpenReader(this.archive, id);
                xsc.ReadCustomProperties(xr);
                xr.Close();
            }
        }

        /// <summary>
        /// The same part is read twice because an XmlTextReader is forward-only: the first reader
        /// feeds ReadWorkbook and a second, fresh reader feeds ReadStyles.
        /// </summary>
        private void ReadStylesPart()
        {
            string id = "xl/loadingProgress.xml";
            if (this.archive.IndexOf(id, true) != -1)
            {
                Spreadsheet.StylesPart.WorkbookReader xsc = new Spreadsheet.StylesPart.WorkbookReader(this.registry);
                XmlTextReader xr = OpenReader(this.archive, id);
                xsc.ReadWorkbook(xr);
                xr.Close();
                xr = OpenReader(this.archive, id);
                xsc.ReadStyles(xr);
                xr.Close();
            }
        }

        /// <summary>
        /// Creates the format resolver only when the fixed part exists, and fills it from that
        /// part; otherwise the field stays null for ReadSheets to handle.
        /// </summary>
        private void ReadCellFormats()
        {
            string id = "xl/themeCellChar.xml";
            if (this.archive.IndexOf(id, true) != -1)
            {
                this.formatResolver = new CellFormatResolution.CellFormatResolver(this.registry);
                XmlTextReader xr = OpenReader(this.archive, id);
                this.formatResolver.Read(xr);
                xr.Close();
            }
        }

        /// <summary>
        /// Makes two passes over the registry's sheet bindings: the first imports macro sheets, the
        /// second reads worksheets and chart sheets, so all macro sheets are handled before any
        /// worksheet.
        /// </summary>
        private void ReadSheets()
        {
            if (this.formatResolver == null)
                this.formatResolver = new CellFormatResolution.CellFormatResolver(this.registry);

            // Each binding's relationship id is looked up in the workbook relationship table
            // filled by ReadWorkbookRelationships.
            Hashtable dictRID = this.registry.GetNameTable();
            IEnumerator iter = this.registry.GetBindings().Values.GetEnumerator();
            while (iter.MoveNext())
            {
                SheetLoadContexts.SheetContext sr = (SheetLoadContexts.SheetContext)iter.Current;
                // Bindings with a null or empty relationship id are skipped in both passes.
                if (sr.RelationshipId != null && "" != sr.RelationshipId)
                {
                    Descriptors.ReferenceInfo rs = (Descriptors.ReferenceInfo)dictRID[sr.RelationshipId];
                    string ns = System.IO.Path.GetFileName(rs.Path);

                    /*
                     * 解析Excel 4.0宏表
                     */
                    if (rs.Path.IndexOf("macrosheets/") != -1)
                        this.ImportMacroSheet(sr, ns);
                }
            }

            iter = this.registry.GetBindings().Values.GetEnumerator();
            while (iter.MoveNext())
            {
                SheetLoadContexts.SheetContext sr = (SheetLoadContexts.SheetContext)iter.Current;
                if (sr.RelationshipId != null && "" != sr.RelationshipId)
                {
                    Descriptors.ReferenceInfo rs = (Descriptors.ReferenceInfo)dictRID[sr.RelationshipId];
                    String fileName = System.IO.Path.GetFileName(rs.Path);
                    /*
                     * 解析Worksheets内容
                     */
                    if (rs.Path.IndexOf("worksheets/") != -1)
                        this.ReadWorksheet(sr, fileName);
                    else if (rs.Path.IndexOf("chartsheets/") != -1 && App.CellFormatting.EnumConverters.IsCompatibilityModeEnabled)
                        this.ReadChartSheet(sr, fileName);
                    
                }
            }
        }

        /// <summary>
        /// Macro sheets use the worksheet relationship folder, then pick up chart sheet relations
        /// and tables from the relationships just read.
        /// </summary>
        private void ImportMacroSheet(SheetLoadContexts.SheetContext sr, string str)
        {
            this.ReadSheetRelationships(sr, SheetType.Worksheet, str);
            this.ImportMacroSheetCharts(sr);
            this.ReadTables(sr);
        }

        /// <summary>
        /// For each chartsheet relation of the sheet whose part exists, loads it as a document and
        /// hands it to the macro sheet chart reader together with its path.
        /// </summary>
        private void ImportMacroSheetCharts(SheetLoadContexts.SheetContext sr)
        {
            ArrayList al = RelationshipParsing.MappingParser.FindAllByType(sr.Relationships, "http://schemas.openxmlformats.org/officeDocument/2006/relationships/chartsheet");

            for (int i = 0; i < al.Count; i++)
            {
                Descriptors.ReferenceInfo rs = (Descriptors.ReferenceInfo)al[i];
                // The path is the relation's file name under "xl/chartsheets/_rels/" with no
                // suffix added; for example "../chartsheets/sheet1.xml" gives
                // "xl/chartsheets/_rels/sheet1.xml".
                string relPath = "xl/chartsheets/_rels/" + System.IO.Path.GetFileName(rs.Path);
                if (this.archive.IndexOf(relPath, true) != -1)
                {
                    PackageArchiveEntries.ArchiveEntry rwis = this.archive.GetEntry(relPath);
                    Stream se = this.archive.OpenEntry(rwis);
                    XmlDocument doc = XmlHelpers.XmlDocumentLoader.LoadDocument(se);
                    se.Close();

                    MacroSheets.MacroSheetChartReader chartRParser
                        = new MacroSheets.MacroSheetChartReader(sr, relPath);
                    chartRParser.Read(doc);
                }
            }
        }


        /// <summary>
        /// Reads one worksheet's parts in a fixed order, reporting progress between the first five
        /// steps; the drawing, slicer, header/footer, background, VML and custom-property steps run
        /// after the sheet content and use ids held on the sheet context.
        /// </summary>
        private void ReadWorksheet(SheetLoadContexts.SheetContext sr, String fileName)
        {
            workbook.ReportProgress();

            this.ReadSheetPivotTables(sr);

            workbook.ReportProgress();

            this.ReadComments(sr);

            workbook.ReportProgress();

            this.ReadWorksheetContent(sr, fileName);

            workbook.ReportProgress();

            this.ReadDrawing(sr);

            workbook.ReportProgress();

            this.ReadSlicerDrawing(sr);

            // Header/footer pictures, background and custom properties are read only when their id
            // or table is set on the context.
            if (sr.HeaderFooterDrawingId != null)
                this.ReadHeaderFooterPictures(sr);

            if (sr.BackgroundId != null)
                this.ReadBackground(sr);

            // Called on every worksheet; the method itself checks both the legacy drawing id and
            // the VML relationship list.
            ReadVmlDrawings(sr);

            if (sr.CustomPropertyIds != null)
                this.ReadCustomPropertyParts(sr);

        }

        /// <summary>
        /// Stores the legacy VML drawing's bytes on the page setup and every other VML part's bytes
        /// in the sheet's VML table, keyed by relationship id.
        /// </summary>
        private void ReadVmlDrawings(SheetLoadContexts.SheetContext sr)
        {
            if (sr.LegacyDrawingId != null)
            {
                string partPath = sr.ResolvePath(sr.LegacyDrawingId);
                // A legacy drawing id that does not resolve to a path is skipped.
                if (partPath != null)
                {
                    partPath = App.CellFormatting.EnumConverters.NormalizePartName(partPath);
                    PackageArchiveEntries.ArchiveEntry rwis = this.archive.GetEntry(partPath);
                    Stream se = this.archive.OpenEntry(rwis);
                    byte[] vmlFileBytes = StreamUtilities.StreamHelper.ReadAllBytes(se, false);
                    sr.Worksheet.PageSetup.SetLegacyDrawing(vmlFileBytes);
                }
            }

            if (sr.VmlRelationships.Count != 0)
            {
                for (int j = 0; j < sr.VmlRelationships.Count; j++)
                {
                    Descriptors.ReferenceInfo rs = (Descriptors.ReferenceInfo)sr.VmlRelationships[j];
                    // The legacy drawing was already stored above, so its relation is skipped here
                    // to avoid storing it twice.
                    if (rs.Reference == sr.LegacyDrawingId)
                        continue;
                    string partPath = App.CellFormatting.EnumConverters.NormalizePartName(rs.Path);
                    PackageArchiveEntries.ArchiveEntry rwis = this.archive.GetEntry(partPath);
                    Stream se = this.archive.OpenEntry(rwis);
                    byte[] vmlFileBytes = StreamUtilities.StreamHelper.ReadAllBytes(se, false);
                    sr.Worksheet.SheetData.VmlParts.Add(rs.Reference, vmlFileBytes);

                }
            }


        }

        /// <summary>
        /// For each table relation of the sheet, reads the table part under "xl/tables/" and then
        /// attaches the table's own relationship table when one exists.
        /// </summary>
        private void ReadTables(SheetLoadContexts.SheetContext sr)
        {
            ArrayList al = RelationshipParsing.MappingParser.FindAllByType(sr.Relationships, "http://schemas.openxmlformats.org/officeDocument/2006/relationships/table");

            for (int i = 0; i < al.Count; i++)
            {
                Descriptors.ReferenceInfo rs = (Descriptors.ReferenceInfo)al[i];
                string tpath = "xl/tables/" + System.IO.Path.GetFileName(rs.Path);
                XmlTextReader xr = OpenReader(this.archive, tpath);
                SpreadsheetTableReading.TableReader foParser = new SpreadsheetTableReading.TableReader(sr);
                foParser.ReadTable(xr);
                xr.Close();

                string path = "xl/tables/_rels/" + System.IO.Path.GetFileName(rs.Path) + ".rels";
                if (this.archive.IndexOf(path, false) != -1)
                {
                    xr = OpenReader(this.archive, path);
                    // CurrentTable is the table the parser has just read, so the relationships are
                    // attached to the right table.
                    foParser.CurrentTable().Relationships = RelationshipParsing.MappingParser.ParseRelationships(xr);
                    xr.Close();
                }
            }
        }



        /// <summary>
        /// Each entry maps a custom property name to a relationship id; the resolved part's bytes
        /// are decoded as UTF-16 text and added to the sheet under that name.
        /// </summary>
        private void ReadCustomPropertyParts(SheetLoadContexts.SheetContext sr)
        {
            IDictionaryEnumerator emu = sr.CustomPropertyIds.GetEnumerator();
            while (emu.MoveNext())
            {
                string property_name = (string)emu.Key;
                string property_valueID = (string)emu.Value;
                string path = sr.ResolvePath(property_valueID);

                // Ids that do not resolve to a part path are skipped without error.
                if (path != null)
                {
                    path = App.CellFormatting.EnumConverters.NormalizePartName(path);
                    PackageArchiveEntries.ArchiveEntry rwis = this.archive.GetEntry(path);
                    Stream se = this.archive.OpenEntry(rwis);
                    byte[] barray = StreamUtilities.StreamHelper.ReadAllBytes(se, false);
                    String content = Encoding.Unicode.GetString(barray);
                    sr.Worksheet.CustomProperties.Add(property_name, content);
                }
            }
        }


        /// <summary>
        /// Resolves the background id to a part, stores its bytes as the sheet background and
        /// records the part's file name as loaded.
        /// </summary>
        private void ReadBackground(SheetLoadContexts.SheetContext sr)
        {
            string path = App.CellFormatting.EnumConverters.NormalizePartName(sr.ResolvePath(sr.BackgroundId));
            PackageArchiveEntries.ArchiveEntry rwis = this.archive.GetEntry(path);
            Stream se = this.archive.OpenEntry(rwis);
            byte[] barray = StreamUtilities.StreamHelper.ReadAllBytes(se, false);
            sr.Worksheet.SetBackground(barray);
            this.workbook.LoadState.LoadedPartNames.Add(System.IO.Path.GetFileName(path));
        }



        /// <summary>
        /// Reads the VML pictures of the header/footer drawing and loads each titled picture's
        /// image through the drawing's relationship part.
        /// </summary>
        private void ReadHeaderFooterPictures(SheetLoadContexts.SheetContext sr)
        {
            string path = sr.ResolvePath(sr.HeaderFooterDrawingId);
            if (path != null)
            {
                /*
                 * 图片要与绘图的相对应
                 */
                path = App.CellFormatting.EnumConverters.NormalizePartName(path);
                XmlTextReader xr = OpenReader(this.archive, path);
                HeaderFooterDrawings.VmlPictureReader feParser = new HeaderFooterDrawings.VmlPictureReader();
                ArrayList pels = feParser.ReadPictures(xr);
                xr.Close();

                /*
                 * 解析对应的的ole额外文件
                 */
                string picPath = "/xl/media/" + System.IO.Path.GetFileName(path) + ".rels";
                // No pictures or no relationship part ends the method quietly, while an empty
                // relationship table is treated as invalid data.
                if (pels == null)
                    return;
                if (this.archive.IndexOf(picPath, true) == -1)
                    return;

                xr = OpenReader(this.archive, picPath);
                Hashtable picRelations = RelationshipParsing.MappingParser.ParseRelationships(xr);
                xr.Close();

                if (picRelations == null || picRelations.Count == 0)
                    throw new CellsException(ExceptionType.InvalidData, picPath + " there is a invalid oleObject picture node!");


                for (int i = 0; i < pels.Count; i++)
                {
                    Drawing.Pictures.PictureSettings pel = (Drawing.Pictures.PictureSettings)pels[i];

                    // Pictures without a title have no relationship id to follow and are skipped.
                    if (pel.Title == null)
                        continue;

                    // Each title is used as a relationship id and must be present in the table,
                    // otherwise the load fails.
                    if (!picRelations.ContainsKey(pel.Title))
                        throw new CellsException(ExceptionType.InvalidData, picPath + " there is not reference " + pel.Title);

                    Descriptors.ReferenceInfo rs = (Descriptors.ReferenceInfo)picRelations[pel.Title];
                    string oleObjectPath = App.CellFormatting.EnumConverters.NormalizePartName(rs.Path);
                    PackageArchiveEntries.ArchiveEntry rwis = this.archive.GetEntry(oleObjectPath);
                    Stream se = this.archive.OpenEntry(rwis);
                    byte[] barray = StreamUtilities.StreamHelper.ReadAllBytes(se, false);
                    // The picture is created with the placement parsed from the VML, then takes
                    // its other settings and the next free picture id.
                    Picture pi = sr.Worksheet.PageSetup.AddHeaderFooterPicture(pel.GetPlacement(), barray);
                    pel.ApplyToPicture(pi, this.workbook.Worksheets.NextPictureId());
                    this.workbook.LoadState.LoadedPartNames.Add(System.IO.Path.GetFileName(oleObjectPath));
                }
            }
        }



        /// <summary>
        /// Reads a chart sheet's relationships, content, drawing, slicer drawing, background and
        /// legacy VML, reporting progress between the first steps.
        /// </summary>
        private void ReadChartSheet(SheetLoadContexts.SheetContext sr, String str)
        {

            this.ReadSheetRelationships(sr, SheetType.Chart, str);
            this.workbook.ReportProgress();
            ReadChartSheetContent(sr, str);

            this.workbook.ReportProgress();
            this.ReadDrawing(sr);

            this.workbook.ReportProgress();
            this.ReadSlicerDrawing(sr);

            if (sr.BackgroundId != null)
                this.ReadBackground(sr);

            // Unlike the worksheet path, VML parts are read here only when a legacy drawing id is
            // set.
            if (sr.LegacyDrawingId != null)
                ReadVmlDrawings(sr);
        }


        /// <summary>
        /// The content part is always taken from "xl/worksheets/" plus the file name, and the
        /// shared format resolver is handed to the parser before reading.
        /// </summary>
        private void ReadWorksheetContent(SheetLoadContexts.SheetContext sr, String fileName)
        {

            string path = "xl/worksheets/" + fileName;
            SheetXmlImport.WorksheetXmlReader kaaParser = new SheetXmlImport.WorksheetXmlReader(this.registry, sr, false);
            XmlTextReader xr = OpenReader(this.archive, path);
            kaaParser.SetFormulaReader(this.formatResolver);
            kaaParser.ReadSheetContent(xr);
            xr.Close();
            // The part path is recorded on the sheet data only after the content has been read.
            sr.Worksheet.SheetData.PartPath = path;
        }

        /*
         * 该函数支持解析 chart sheet
         */
        private void ReadSheetRelationships(SheetLoadContexts.SheetContext sr, SheetType sheetType, string fileName)
        {
            // Only worksheet and chart sheet types map to a relationship folder; any other type
            // throws.
            string path = null;
            if (sheetType == SheetType.Worksheet)
                path = "xl/worksheets/_rels/" + fileName + ".rels";
            else if (sheetType == SheetType.Chart)
                path = "xl/chartsheets/_rels/" + fileName + ".rels";
            else
                throw new CellsException(ExceptionType.SheetType, "可能解析的表单不是图表表单!");

            // When the relationship part is missing, sr.Relationships is left as it was and
            // nothing is applied.
            if (this.archive.IndexOf(path, true) == -1)
                return;
            XmlTextReader xr = OpenReader(this.archive, path);

            sr.Relationships = RelationshipParsing.MappingParser.ParseRelationships(xr);
            xr.Close();

            // After parsing, the relationships are applied to the context using the sheet data's
            // relationship collection.
            sr.ApplyRelationships(sr.Worksheet.SheetData.Relationships);
        }

        /// <summary>
        /// Looks up the cell spreadsheet headers relation in the name table and, when its part
        /// exists under "xl/cellHeaders/", loads it as a document for the headers reader.
        /// </summary>
        private void ReadCellHeaders()
        {

            Descriptors.ReferenceInfo rs = RelationshipParsing.MappingParser.FindByType(this.registry.GetNameTable(), "http://schemas.microsoft.com/office/2006/relationships/cellSpreadsheetHeaders");
            if (rs == null)
                return;
            string path = "xl/cellHeaders/" + System.IO.Path.GetFileName(rs.Path);

            if (this.archive.IndexOf(path, true) != -1)
            {
                PackageArchiveEntries.ArchiveEntry rwis = this.archive.GetEntry(path);
                Stream se = this.archive.OpenEntry(rwis);
                XmlDocument doc = XmlHelpers.XmlDocumentLoader.LoadDocument(se);
                se.Close();

                CellHeaders.CellHeadersReader xsc = new CellHeaders.CellHeadersReader(this.registry, path);
                xsc.Read(doc);
            }
        }

        /// <summary>
        /// Thumbnails and emf media entries are collected only when ReadImageParts returns false;
        /// when it returns true, neither is added.
        /// </summary>
        private void ReadThumbnailsAndVectorImages()
        {
            if (!ReadImageParts())
            {
                Hashtable dictRID = this.registry.GetNameTable();
                ArrayList thumbnails = RelationshipParsing.MappingParser.FindAllByType(dictRID, "http://schemas.openxmlformats.org/officeDocument/2006/relationships/thumbnail");
                // Thumbnail relations found in the name table are appended to the package relation
                // items.
                if (thumbnails.Count != 0)
                    this.workbook.LoadState.PackageRelations.Items.AddRange(thumbnails);

                /*
                 * 包中所有的图形对象由于没有在紧密的位置保存，故解析后单独存放
                 */
                IEnumerator entries = this.archive.GetEnumerator();
                while (entries.MoveNext())
                {
                    PackageArchiveEntries.ArchiveEntry rwis = (PackageArchiveEntries.ArchiveEntry)entries.Current;
                    if (!rwis.IsDirectory())
                    {
                        string name = rwis.GetName();
                        string pathExtension = App.CellFormatting.EnumConverters.GetBaseName(name);
                        // VBA project and vbaData parts are excluded before the emf check, as in
                        // CollectImageEntries.
                        if (!(name.EndsWith("vbaProject.bin")) && !(name.EndsWith("vbaData.xml")))
                        {
                            if (pathExtension == "emf")
                            {
                                ImportState.ImportContext rwis1 = new ImportState.ImportContext();
                                rwis1.SecondText = name;
                                rwis1.FirstText = pathExtension;
                                string relationPath = App.CellFormatting.EnumConverters.DecorateFileName(name);
                                if (this.archive.IndexOf(relationPath, true) != -1)
                                {
                                    XmlTextReader xr = OpenReader(this.archive, relationPath);
                                    rwis1.Items = RelationshipParsing.MappingParser.ParseRelationshipList(xr);
                                    xr.Close();
                                }
                                this.workbook.LoadState.MediaEntries.Add(rwis1);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns false when no image relation exists; otherwise the result is that of the last
        /// image whose part exists under "xl/media/".
        /// </summary>
        private bool ReadImageParts()
        {
            Hashtable dictRID = this.registry.GetNameTable();
            ArrayList images = RelationshipParsing.MappingParser.FindAllByType(dictRID,
                "http://schemas.openxmlformats.org/officeDocument/2006/relationships/image");

            if (images.Count == 0)
                return false;


            bool res = false;
            XmlTextReader xr = null;
            String picPath = null;

            for (int i = 0; i < images.Count; i++)
            {

                Descriptors.ReferenceInfo rs = (Descriptors.ReferenceInfo)images[i];
                picPath = "xl/media/" + System.IO.Path.GetFileName(rs.Path);

                // Image relations whose part is missing are skipped and do not change the result.
                if (this.archive.IndexOf(picPath, true) == -1)
                    continue;
                xr = OpenReader(this.archive, picPath);

                ContentTypeSerialization.ContentTypePropertiesReader hgf = new ContentTypeSerialization.ContentTypePropertiesReader(this.registry);
                // For example with images a and b, if a reads true but b fails with both readers,
                // the method returns false.
                res = hgf.ReadProperties(xr, images.Count);
                xr.Close();

                /*
                 * 解析内嵌使用metafile的图片
                 */
                if (!res)
                {
                    xr = OpenReader(this.archive, picPath);
                    Metafiles.MetafileImageReader hdParser = new Metafiles.MetafileImageReader(this.registry);
                    res = hdParser.Read(xr);
                    xr.Close();
                }
            }
            return res;
        }


        /// <summary>
        /// For each pending pivot entry in the registry, finds its cache part through the name
        /// table and reads it; an entry whose relationship id is missing stops the load with an
        /// invalid-data exception.
        /// </summary>
        private void ReadPivotTables()
        {

            Hashtable dictRID = this.registry.GetNameTable();
            ArrayList als = this.registry.pendingNames;
            for (int i = 0; i < als.Count; i++)
            {
                DefinedNameEntries.DefinedNameEntry pts = (DefinedNameEntries.DefinedNameEntry)als[i];

                if (dictRID.ContainsKey(pts.RelationshipId))
                {
                    Descriptors.ReferenceInfo rs = (Descriptors.ReferenceInfo)dictRID[pts.RelationshipId];
                    string cacheFileName = System.IO.Path.GetFileName(rs.Path);

                    PivotTableImport.PivotTableXmlReader ptParser = new PivotTableImport.PivotTableXmlReader(this.registry, rs.Path, pts.CacheId, this.archive, cacheFileName);

                    // The cache's relationships are read into the registry's alias table before
                    // the cache part itself is parsed.
                    Hashtable deDict = this.ReadPivotCacheRelationships(cacheFileName);
                    string cachePath = "xl/pivotCache/" + cacheFileName;
                    XmlTextReader xr = OpenReader(this.archive, cachePath);
                    ptParser.ReadPivotTable(xr);
                    // The table returned above is attached to the pivot table the parser has just
                    // read, before any external cache is read.
                    ptParser.CurrentPivotTable().Relationships = deDict;
                    ptParser.ReadExternalPivotCache();
                    // A found entry continues to the next one, so the throw below is reached only
                    // for ids missing from the name table.
                    continue;
                }

                //Found pivot table's cache which is not exist!
                throw new CellsException(ExceptionType.InvalidData, "没有发现透视表的缓存文件 [" + pts.RelationshipId + "], 可能文件已损坏。");
            }
        }

        /// <summary>
        /// Writes the cache's relationship table into the registry's alias table when the part
        /// exists and always returns the alias table; when the part is absent, the value returned
        /// is whatever the registry already holds.
        /// </summary>
        private Hashtable ReadPivotCacheRelationships(string cacheFileName)
        {
            string path2 = "xl/pivotCache/_rels/" + cacheFileName + ".rels";
            if (this.archive.IndexOf(path2, true) != -1)
            {
                XmlTextReader xr = OpenReader(this.archive, path2);
                Hashtable hrs = RelationshipParsing.MappingParser.ParseRelationships(xr);
                this.registry.WriteAliasTable(hrs);
                xr.Close();
            }
            return this.registry.ReadAliasTable();
        }

        /// <summary>
        /// When the sheet has any relationships, a new pivot table collection is created and each
        /// pivotTable relation is read from "xl/pivotTables/"; this happens even when no pivot
        /// relation is found.
        /// </summary>
        private void ReadSheetPivotTables(SheetLoadContexts.SheetContext sr)
        {
            if (sr.Relationships != null && sr.Relationships.Count != 0)
            {
                ArrayList al = RelationshipParsing.MappingParser.FindAllByType(sr.Relationships, "http://schemas.openxmlformats.org/officeDocument/2006/relationships/pivotTable");

                sr.Worksheet.PivotTableList = new PivotTableCollection(sr.Worksheet);
                for (int i = 0; i < al.Count; i++)
                {
                    Descriptors.ReferenceInfo rs = (Descriptors.ReferenceInfo)al[i];
                    string pivotpath = "xl/pivotTables/" + System.IO.Path.GetFileName(rs.Path);
                    XmlTextReader xr = OpenReader(this.archive, pivotpath);
                    // Parts that OpenReader cannot open are skipped.
                    if (xr != null)
                    {
                        XmlPivotTableImport.PivotTableReader uuParser = new XmlPivotTableImport.PivotTableReader(this.registry, sr, rs.Path);
                        uuParser.ReadPivotTable(xr);
                        xr.Close();
                    }
                }
            }
        }


        /// <summary>
        /// Returns when the slicer drawing id does not resolve; otherwise reads the optional
        /// relationship table, imports the drawing and records its used relationships.
        /// </summary>
        private void ReadSlicerDrawing(SheetLoadContexts.SheetContext sr)
        {
            string relationPath = sr.ResolvePath(sr.SlicerDrawingId);
            if (relationPath == null)
                return;
            XmlTextReader xr = null;
            // The relationship path is built from the unnormalized path's file name with a leading
            // slash; for example "slicer1.xml" gives "/xl/slicers/_rels/slicer1.xml.rels".
            string path = "/xl/slicers/_rels/" + System.IO.Path.GetFileName(relationPath) + ".rels";
            relationPath = App.CellFormatting.EnumConverters.NormalizePartName(relationPath);
            Hashtable relationTable = null;
            if (this.archive.IndexOf(path, true) != -1)
            {
                xr = OpenReader(this.archive, path);
                relationTable = RelationshipParsing.MappingParser.ParseRelationships(xr);
                xr.Close();
            }

            DrawingImport.SpreadsheetDrawingImporter bpParser
                = new DrawingImport.SpreadsheetDrawingImporter(sr, relationTable, this.archive, relationPath);
            bpParser.ImportRootElements();
            // The relationships the importer actually used are stored on the sheet data.
            sr.Worksheet.SheetData.UsedRelationships = bpParser.GetUsedRelationships();

            this.workbook.LoadState.MarkPartLoaded(relationPath);
        }

        /// <summary>
        /// Reads comments only when the context yields a comments part path.
        /// </summary>
        private void ReadComments(SheetLoadContexts.SheetContext sr)
        {
            string tcellArray = sr.GetCommentsPath();
            if (tcellArray != null)
            {
                XmlTextReader tcellReader = OpenReader(this.archive, tcellArray);
                Spreadsheet.Comments.Reader.CommentsReader tcParsers = new Spreadsheet.Comments.Reader.CommentsReader(this.registry, sr);
                tcParsers.ReadComments(tcellReader);
                tcellReader.Close();
            }
        }

        /// <summary>
        /// The content part is taken from "xl/chartsheets/" plus the file name, and its path is
        /// recorded on the sheet data after reading.
        /// </summary>
        private void ReadChartSheetContent(SheetLoadContexts.SheetContext sr, String fileName)
        {

            string path = "xl/chartsheets/" + fileName;
            ChartSheetXml.ChartSheetReader hkaParser = new ChartSheetXml.ChartSheetReader(this.registry, sr);
            XmlTextReader xr = OpenReader(this.archive, path);
            hkaParser.ReadWorksheet(xr);
            xr.Close();
            sr.Worksheet.SheetData.PartPath = path;
        }

        /// <summary>
        /// Returns when the drawing id does not resolve; otherwise loads the drawing part with its
        /// optional relationship table, imports its shapes and marks the part as loaded.
        /// </summary>
        private void ReadDrawing(SheetLoadContexts.SheetContext sr)
        {
            string drawingPath = sr.ResolvePath(sr.DrawingId);
            if (drawingPath == null)
                return;

            XmlTextReader drawingLoader = null;
            // The relationship path comes from the unnormalized path; for example
            // "../drawings/drawing1.xml" gives "xl/drawings/_rels/drawing1.xml.rels".
            string chartRelationPath = "xl/drawings/_rels/" + System.IO.Path.GetFileName(drawingPath) + ".rels";
            drawingPath = App.CellFormatting.EnumConverters.NormalizePartName(drawingPath);
            Hashtable relationTable = null;
            if (this.archive.IndexOf(chartRelationPath, false) != -1)
            {
                drawingLoader = OpenReader(this.archive, chartRelationPath);
                relationTable = RelationshipParsing.MappingParser.ParseRelationships(drawingLoader);
                drawingLoader.Close();
            }

            PackageArchiveEntries.ArchiveEntry rwis = this.archive.GetEntry(drawingPath);
            Stream se = this.archive.OpenEntry(rwis);
            XmlDocument doc = XmlHelpers.XmlDocumentLoader.LoadDrawingDocument(se);
            se.Close();

            ChartDrawingImport.DrawingImporter gaParser = new ChartDrawingImport.DrawingImporter(sr, doc, relationTable, this.archive);
            gaParser.ImportChildren();
            // Groups the importer collected are added to the sheet's drawing state only when there
            // are any.
            if (gaParser.GetPendingGroups().Count > 0)
                sr.Worksheet.GetDrawingState().AddGroups(gaParser.GetPendingGroups());

            this.workbook.LoadState.MarkPartLoaded(drawingPath);
        }



        /// <summary>
        /// 根据shape取得该shape的图表对象
        /// </summary>
        static internal Shape CreateShapeFromDrawing(Shape sourceShape)
        {
            // Returns null when the workbook has no load state or source; otherwise reopens the
            // source and rebuilds a shape group from the drawing part the source shape came from.
            PackageArchives.PackageArchive archive = null;
            Workbook workbook = sourceShape.GetWorksheets().GetWorkbook();

            if (workbook.LoadState != null && workbook.LoadState.Source != null)
            {
                // The source is reopened before its archive is read, since this can run after the
                // main load.
                workbook.LoadState.Source.Reopen();
                archive = workbook.LoadState.Source.Archive;
            }
            else
            {
                return null;
            }

            string path = sourceShape.DrawingPath;
            XmlTextReader xr = null;
            string chartRelationPath = "xl/drawings/_rels/" + System.IO.Path.GetFileName(path) + ".rels";
            path = App.CellFormatting.EnumConverters.NormalizePartName(path);
            Hashtable relationTable = null;
            // As in ReadDrawing, the drawing's relationship table is optional and stays null when
            // its part is missing.
            if (archive.IndexOf(chartRelationPath, false) != -1)
            {
                xr = OpenReader(archive, chartRelationPath);
                relationTable = RelationshipParsing.MappingParser.ParseRelationships(xr);
            }
            if (xr != null)
                xr.Close();

            PackageArchiveEntries.ArchiveEntry rwis = archive.GetEntry(path);
            Stream se = archive.OpenEntry(rwis);
            XmlDocument doc = XmlHelpers.XmlDocumentLoader.LoadDrawingDocument(se);
            se.Close();

            Worksheet ws = sourceShape.GetWorksheet();
            // A fresh registry and sheet context are built for this one call rather than reusing
            // any state from the main load.
            SheetImportRegistry.WorksheetRegistry registry = new SheetImportRegistry.WorksheetRegistry(workbook);
            SheetLoadContexts.SheetContext csh = new SheetLoadContexts.SheetContext(registry, ws);
            ChartDrawingImport.DrawingImporter drawingParser
                = new ChartDrawingImport.DrawingImporter(csh, doc, relationTable, archive);


            // The parser writes into a new shape collection with its own binary drawing group
            // rather than into the sheet's existing shapes.
            ShapeCollection sc = new ShapeCollection(ws.GetOwner(), ws, new Biff.BinaryDrawingGroup(ws.GetOwner(), default(BiffVersion.FileVersion)), ws, -1);
            drawingParser.shapes = sc;

            Shape shape = drawingParser.CreateGroupFromShape(sourceShape);

            return shape;
        }

        /// <summary>
        /// Every part read in this loader goes through here; callers such as ReadWorkbookPart,
        /// ReadSheetList and ReadSheetPivotTables treat a null result as a part that could not be
        /// opened.
        /// </summary>
        static internal XmlTextReader OpenReader(PackageArchives.PackageArchive archive, string path)
        {
            return XmlReaderNavigation.XmlReaderHelper.Open(archive, path);
        }

        /// <summary>
        /// Forwards to OpenReader with the same arguments.
        /// </summary>
        static internal XmlTextReader Abim6bufA(PackageArchives.PackageArchive archive, string path)
        {
            return OpenReader(archive, path);
        }

        /// <summary>
        /// Forwards to OpenReader with the same arguments.
        /// </summary>
        static internal XmlTextReader CreateReader(PackageArchives.PackageArchive archive, string path)
        {
            return OpenReader(archive, path);
        }

        /// <summary>
        /// Forwards to OpenReader with the same arguments.
        /// </summary>
        static internal XmlTextReader OpenXmlReader(PackageArchives.PackageArchive archive, string path)
        {
            return OpenReader(archive, path);
        }
    }
}
