/*
 * Holds one pivot cache: its source kind, its source ranges, its shared fields with their items,
 * and a record store in which each source row is kept as item indexes or raw values.
 * RefreshFromSource reads a list range cell by cell: header cells become fields, distinct values
 * become shared items, and each record slot gets the index of its item. InitializeSources does the
 * same for consolidation sources, building a data field, a method field, a row/column field and
 * page fields. ToBytes and WriteRecords write the source description records, while SaveToStream
 * writes the cache header, calculated item formulas, fields and records; stored raw or serialized
 * chunks take precedence over both. Many properties are aliases over one backing field, so a value
 * set through one name is seen through all of them.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using Aspose.Cells;
using Aspose.Cells.Pivot;
using Aspose.Cells.Tables;
using App.LinkCleanup;
using App.ShapeLinks;
using StreamKeyFormatting;
using CompoundFiles;
using BiffStreams;
using PivotCacheItems;
using FormulaCollections;
using Formulas;
using FormulaParseContexts;
using PivotCacheFields;
using rD3wCTj39QAih32LmTl;
using PivotCacheCollections;
using uYwMDInW00hJ0Z3fQ1g;
using PivotCacheRecordLists;
using LinkCleanupPackages;
using FormulaTokenClasses;

namespace Pivot.Cache
{
    /// <summary>
    /// Represent a pivot cache.
    /// </summary>
    /// <remarks>You cannot directly manually instance this class!</remarks>
    internal class PivotTableData
    {
        /// <summary>
        /// Owning cache collection; its TCkpZArQK worksheet collection supplies the compound file,
        /// the workbook, the formula manager, defined names and the sheets searched when sources
        /// are resolved.
        /// </summary>
        internal PivotCacheCollection Workbook;

        /// <summary>
        /// the source type of pivot cache.
        /// </summary>
        internal PivotTableSourceType SourceType;

        /// <summary>
        /// A solid range of the pivot cache.
        /// </summary>
        internal SheetRangeRecord[] SourceAreas;


        /// <summary>
        /// caption in consolidation 
        /// </summary>
        internal String[][] ItemNames;

        /// <summary>
        /// each caption in item
        /// </summary>
        internal int[][] PageItemIndexes;

        /// <summary>
        /// if use page fields
        /// </summary>
        internal bool AutoPageFields;

        /// <summary>
        /// the number of shared fields.
        /// </summary>
        internal int SourceColumnCount;

        /// <summary>
        /// Record cache field number
        /// </summary>
        internal int FieldCount;

        /// <summary>
        /// The number of records in this pivot cache.
        /// </summary>
        internal int RecordCount;

        /// <summary>
        /// Bit set read and written through HasFlag and SetFlag; bit value 4 is the one behind
        /// HasTextFlag and SetTextFlag.
        /// </summary>
        internal ushort Flags;

        internal int ReservedCode;

        /// <summary>
        /// Every record 
        /// </summary>
        internal PivotDataStorageProvider RecordCache;

        /// <summary>
        /// use for page count.
        /// </summary>
        internal int CacheItemCount;

        /// <summary>
        /// The shared fields contained in the pivot cache.
        /// </summary>
        internal ArrayList Fields;


        /// <summary>
        /// To store old shareditem
        /// </summary>
        internal ArrayList OldFields;

        /// <summary>
        /// Written as the first record by ToBytes through WriteSheetIndex, and formatted by
        /// KeyFormatter to name this cache's stream when CopyFrom copies raw data.
        /// </summary>
        internal int SourceIndex;

        /// <summary>
        /// the last data time of pivottable refreshed. 
        ///	</summary>
        internal DateTime RefreshDate;

        /// <summary>
        /// sheet using
        /// </summary>
        internal Worksheet Sheet;

        /// <summary>
        /// Returned as-is by GetIndex.
        /// </summary>
        internal int StorageId { get; set; }

        /// <summary>
        /// CalculatedItemFormula entries that SaveToStream writes with their field, item and area
        /// records; CalculatedFormulas and FormatFormulas both return this same list.
        /// </summary>
        internal FormulaList PivotTables;
        internal String Title;
		internal String Description;
		internal int FormatVersion;
		/// <summary>
		/// When non-null, WriteRecords writes these byte arrays verbatim and nothing else, and
		/// CopyFrom copies them together with the cache stream instead of copying fields.
		/// </summary>
		internal ArrayList RawChunks;
        /// <summary>
        /// The first constructor binds this list to the cache through hB7ZClJjS; WriteRecords
        /// writes each entry, or an empty cache when the list has none.
        /// </summary>
        internal RecordList Records;
		internal int SelectedIndex;

        /// <summary>
        /// Backing store for both AliasTable and Relationships.
        /// </summary>
        internal Hashtable LookupTable;
		/// <summary>
		/// Backing store for SourceName; nothing in this class assigns it.
		/// </summary>
		internal String SheetName;
		/// <summary>
		/// Set by CopyFrom when the copied cache is shared; such a copy takes only the workbook
		/// package and scanner state plus the source index.
		/// </summary>
		internal bool IsSharedCache;
        internal string SourceFormula;
		/// <summary>
		/// When non-null, SaveToStream writes these byte arrays and returns before building any
		/// record.
		/// </summary>
		internal ArrayList SerializedChunks;
		internal string Key;

        /// <summary>
        /// Set by GetFieldIndex to the last entry of Fields and read by GetFieldName, so
        /// GetFieldName returns an empty string until GetFieldIndex has run.
        /// </summary>
        internal PivotCacheField CurrentField;

        /// <summary>
        /// The names that each reader gives the same settings: the relationship table, the
        /// page fields' automatic flag, the item indexes of each page and the fields.
        /// </summary>
        internal Hashtable AliasTable
        {
            get { return LookupTable; }
            set { LookupTable = value; }
        }

        internal Hashtable Relationships
        {
            get { return LookupTable; }
            set { LookupTable = value; }
        }

        /// <summary>
        /// AutoPage, AutoPageFlag and HasPageFields all map to AutoPageFields; AutoPageFlag has no
        /// setter.
        /// </summary>
        internal bool AutoPage
        {
            get { return AutoPageFields; }
            set { AutoPageFields = value; }
        }

        internal bool AutoPageFlag
        {
            get { return AutoPageFields; }
        }

        internal bool HasPageFields
        {
            get { return AutoPageFields; }
            set { AutoPageFields = value; }
        }

        internal int[][] ItemIndexTable
        {
            get { return PageItemIndexes; }
            set { PageItemIndexes = value; }
        }

        /// <summary>
        /// Setting ItemIndexTable or RangeSetIndexes replaces PageItemIndexes, which
        /// InitializeSources, BuildPageFieldItems, ItemsByteSize and WriteItemIndexes all read.
        /// </summary>
        internal int[][] RangeSetIndexes
        {
            get { return PageItemIndexes; }
            set { PageItemIndexes = value; }
        }

        internal int[][] PageFields
        {
            get { return PageItemIndexes; }
        }

        /// <summary>
        /// Returns the live Fields list rather than a copy, so adding to it changes the cache's
        /// fields.
        /// </summary>
        internal ArrayList CacheFields
        {
            get { return Fields; }
        }

        /// <summary>
        /// The formulas of the cache's calculated items.
        /// </summary>
        internal FormulaList CalculatedFormulas
        {
            get { return PivotTables; }
        }

        internal FormulaList FormatFormulas
        {
            get { return PivotTables; }
        }

        /// <summary>
        /// The name of the source that a binary file gave and that could not be resolved yet,
        /// and the source areas once it is.
        /// </summary>
        internal string SourceName
        {
            get { return SheetName; }
        }

        /// <summary>
        /// Replacing this array changes what ByteSize, ToBytes and DataRowCount see.
        /// </summary>
        internal SheetRangeRecord[] SourceRanges
        {
            get { return SourceAreas; }
            set { SourceAreas = value; }
        }
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="sharedCollection">pivot cache sharedcollection</param>
		/// <param name="source">source index</param>
		/// <param name="sheet">sheet in using</param>
        internal PivotTableData(PivotCacheCollection sharedCollection, int source, Worksheet sheet)
		{
			Title = Resources2.FeatureFlags.IUuZohKNx(100394);
			Description = Resources2.FeatureFlags.IUuZohKNx(100410);
			FormatVersion = 2730;
			SelectedIndex = -1;
			Workbook = sharedCollection;
			SourceIndex = source;
			Sheet = sheet;
			// RefreshDate starts at the default DateTime value until a caller sets it.
			RefreshDate = new System.DateTime();
			// Only this constructor records the source index and sheet and binds Records to the
			// cache; the other one leaves Sheet null, so CreateSourceArea then has no sheet to
			// fall back on.
			Records = new RecordList();
			Records.hB7ZClJjS(this);
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="sharedCollection">源PivotCacheSharedCollectionImpl</param>
		internal PivotTableData(PivotCacheCollection sharedCollection)
		{
			Title = Resources2.FeatureFlags.IUuZohKNx(100416);
			Description = Resources2.FeatureFlags.IUuZohKNx(100432);
			FormatVersion = 2730;
			SelectedIndex = -1;
			Workbook = sharedCollection;
			RefreshDate = new System.DateTime();
			// Records is created but not bound to the cache, unlike in the first constructor.
			Records = new RecordList();
		}
		
		/// <summary>
		/// 复制
		/// </summary>
		/// <param name="source">源缓存</param>
		internal void CopyFrom(PivotTableData source)
		{
			// A cache with raw chunks is copied as bytes: the list is new but holds the same
			// arrays, the cache stream is copied into this workbook's storage, and the method
			// returns without touching fields or source areas.
			if (source.RawChunks != null)
			{
				RawChunks = new ArrayList();
				int i;
				for (i = 0; i < source.RawChunks.Count; i++)
					RawChunks.Add(source.RawChunks[i]);
				// The compound file is created on demand so the storage lookup below always has a
				// file to search.
				if (Workbook.TCkpZArQK.GetCompoundFile() == null)
					Workbook.TCkpZArQK.SetCompoundFile(new CompoundFileHolder(WorksheetCollection.auk));
				// When the storage is absent, a new CacheStorage with a Guid parsed from a
				// resource string is created and added before the stream is placed in it.
				CacheStorage prop = Workbook.TCkpZArQK.GetCompoundFile().method_9().GetStorage(Resources2.FeatureFlags.IUuZohKNx(100438));
				if (prop == null)
				{
					prop = new CacheStorage(new System.Guid(Resources2.FeatureFlags.IUuZohKNx(100462)));
					Workbook.TCkpZArQK.GetCompoundFile().method_9().cdk(Resources2.FeatureFlags.IUuZohKNx(100538), prop);
				}
				// The stream is read under the source's SourceIndex key but stored under this
				// cache's own SourceIndex key, so the copy gets its own entry; when the source has
				// no such stream nothing is stored.
				String index = KeyFormatter.KoTKlWS43(SourceIndex);
				System.IO.MemoryStream s = source.Workbook.TCkpZArQK.GetCompoundFile().method_9().GetStorage(Resources2.FeatureFlags.IUuZohKNx(100562)).GetStream(KeyFormatter.KoTKlWS43(source.SourceIndex));
				if (s != null)
					prop.mICNcajAJ(index, s);
				return;
			}
			SourceType = source.SourceType;
			if (source.SourceAreas != null)
				SourceAreas = new SheetRangeRecord[source.SourceAreas.Length];
			Flags = source.Flags;
			CacheItemCount = 0;
			RefreshDate = source.RefreshDate;
			AutoPageFields = source.AutoPageFields;
			// A shared cache copies only workbook-level package and scanner state and reuses the
			// source index; it builds no fields or records here.
			if (source.IsSharedCache)
			{
                // The LinkCleaner and its WorkbookPackage are created on demand so the three
                // assignments below have a target.
                if (Workbook.TCkpZArQK.GetWorkbook().ati == null)
				{
                    Workbook.TCkpZArQK.GetWorkbook().ati = new LinkCleaner(Workbook.TCkpZArQK.GetWorkbook());
                    Workbook.TCkpZArQK.GetWorkbook().ati.Package = new WorkbookPackage();
				}
				Workbook.TCkpZArQK.GetWorkbook().ati.Package.eep = source.Workbook.TCkpZArQK.GetWorkbook().ati.Package.eep;
				Workbook.TCkpZArQK.GetWorkbook().ati.Package.Obo86LMKT = source.Workbook.TCkpZArQK.GetWorkbook().ati.Package.Obo86LMKT;
                Workbook.TCkpZArQK.GetWorkbook().ati.Scanner.m3WWAx0NW = source.Workbook.TCkpZArQK.GetWorkbook().ati.Scanner.m3WWAx0NW;
				SourceIndex = source.SourceIndex;
				IsSharedCache = true;
				return;
			}
			switch (SourceType)
			{
				// Consolidation copies share the source's page arrays by reference and then
				// rebuild fields and records from the source's range names.
				case PivotTableSourceType.Consilidation:
                    ItemNames = source.ItemNames;
                    PageItemIndexes = source.PageItemIndexes;
					AutoPageFields = source.AutoPageFields;
					InitializeSources(source.GetSourceAreaNames());
					break;
				// For a list source each area is re-resolved by its name; every call stores into
				// slot 0 of SourceAreas, so with several areas the last one remains there.
				case PivotTableSourceType.ListDatabase:
					if (source.SourceAreas != null)
					{
						for (int i = 0; i < source.SourceAreas.Length; i++)
							BeginRefresh(source.SourceAreas[i].GetName());
					}
					break;
				// Any other source kind throws, before Fields or RecordCache are replaced.
				default:
					throw new System.ArgumentException(Resources2.FeatureFlags.IUuZohKNx(100586));
			}
			// Whatever InitializeSources or BeginRefresh put in Fields is replaced by a new list
			// holding the source's own field objects.
			Fields = new ArrayList(source.Fields.Count);
			for (int i = 0; i < source.Fields.Count; i++)
				Fields.Add(source.Fields[i]);
            // The record store ends up being the source's object itself, shared between both
            // caches.
            RecordCache = new PivotDataStorageProvider(this);
			RecordCache = source.RecordCache;
		}
		/// <summary>
		/// 查找字段
		/// </summary>
		/// <param name="strName">字段名</param>
		/// <returns></returns>
        internal int GetFieldIndex(string strName)
		{
            // Looks the name up case-insensitively among the field references of the last field
            // and returns the reference's position; if no reference matches but some field in
            // Fields has the name, a new ItemRef to that field is appended and its position
            // returned; otherwise -1.
            ArrayList tmp = Fields;
            string fieldName = strName.ToUpper();
            // A quoted name loses its first and last character, so "'SALES'" becomes "SALES", the
            // form GetFieldName produces.
            if (fieldName != null && fieldName[0] == '\'')
                fieldName = fieldName.Substring(1, fieldName.Length - 2);
            // Fields must hold at least one field; the last one becomes CurrentField, which
            // GetFieldName reads later.
            CurrentField = (PivotCacheField)Fields[Fields.Count - 1];
            ArrayList items = CurrentField.KYbv85kHv;
			int iretField = -1;
			for (int i = 0; i < items.Count; i++)
			{
                ItemRef idx = (ItemRef)items[i];
                if (((PivotCacheField)tmp[(int)idx.FieldIndex]).lZVmjYsW0.ToUpper().Equals(fieldName))
				{
					iretField = i;
					break;
				}
			}
			// Example: references point to fields 2 and 0 and the name matches Fields[5];
			// ItemRef(5) is appended at position 2 and 2 is returned.
			if (iretField == -1)
			{
				for (int i = 0; i < tmp.Count; i++)
                    if (((PivotCacheField)tmp[i]).lZVmjYsW0.ToUpper().Equals(fieldName))
					{
						iretField = items.Count;
						items.Add(new ItemRef(i));
						break;
					}
			}
            return iretField;		
		}
		/// <summary>
		/// 添加域
		/// </summary>
		/// <param name="strName">域名</param>
		/// <param name="formula">公式</param>
		internal void AddField(string strName, string formula)
		{
            // The duplicate check compares names exactly and case-sensitively and throws before
            // any state changes.
            for (int i = 0; i < Fields.Count; i++)
            {
                PivotCacheField fld = (PivotCacheField)Fields[i];
                if (fld.lZVmjYsW0 != null && fld.lZVmjYsW0 == strName)
                {
                    throw new CellsException(ExceptionType.Limitation, Resources2.FeatureFlags.IUuZohKNx(100660));
                }
            }
            PivotCacheField item = new PivotCacheField(this, strName, formula);
            Fields.Add(item);
            FieldCount++;
            WorksheetCollection Worksheets = Workbook.TCkpZArQK;
            // The cache is registered with the worksheet collection only while the formula is
            // parsed, and the registration is cleared afterwards.
            Worksheets.method_3(this);
            // The formula is parsed at row 0, column 0 with the default parse context and the
            // Value token class, and the parsed result is kept on the new field.
            item.kOm1K1CHu = Worksheets.GetFormulaManager().HZTuntEqm(formula, 0, 0, ParseContext.Default, TokenClass.Value, false, false);
            Worksheets.method_3(null);
            // Every pivot table on every sheet whose CacheData is this cache gets the new field,
            // plus each other field where method_18() is true and the table has no field of that
            // name yet.
            foreach (Worksheet sheet in Workbook.TCkpZArQK)
            {
                if (sheet.ExistingPivotTables != null && sheet.ExistingPivotTables.Count != 0)
                {
                    for (int i = 0; i < sheet.ExistingPivotTables.Count; ++i)
                    {
                        if (sheet.ExistingPivotTables[i].CacheData == this)
                        {
                            sheet.ExistingPivotTables[i].BaseFields.AddCacheField(item);
                            for (int j = 0; j < Fields.Count; j++)
                            {
                                PivotCacheField vs = (PivotCacheField)Fields[j];
                                if (vs.method_18() && vs != item && sheet.ExistingPivotTables[i].BaseFields.GetField(vs.lZVmjYsW0) == null)
                                    sheet.ExistingPivotTables[i].BaseFields.AddCacheField(vs);
                            }
                        }
                    }
                }
            }
		}
		/// <summary>
		/// 字段类型
		/// </summary>
		/// <param name="field">字段</param>
        internal void ClassifyItemTypes(int field)
		{
			// Walks the field's items and sets a type flag from each value's runtime type: Double
			// sets method_11, Int32 or Decimal sets method_9, String sets method_13, and null sets
			// method_30. Other types set nothing, and flags are only ever set to true here, never
			// cleared.
			PivotCacheField item = (PivotCacheField)Fields[field];
			for (int j = 0; j < item.mJSUNv6uL.Count; j++)
			{
				CacheItem fieldItem = (CacheItem)item.mJSUNv6uL[j];
                if (fieldItem.aENNXZB04 is System.Double)
                    item.method_11(true);
                else if (fieldItem.aENNXZB04 is System.Int32 || fieldItem.aENNXZB04 is System.Decimal)
					item.method_9(true);
                else if (fieldItem.aENNXZB04 is System.String)
					item.method_13(true);
				else if ( fieldItem.aENNXZB04 == null)
                    item.method_30(true);
			}
		}
		/// <summary>
		/// 增加源范围
		/// </summary>
		/// <param name="name">范围名</param>
		/// <returns></returns>
        internal SheetRangeRecord CreateSourceArea(string name)
		{
			// The result starts with this cache's Sheet and is then given the resolved area and
			// sheet.
			SheetRangeRecord range = new SheetRangeRecord(this, Sheet, name);
            // ResolveRangeTarget returns [target, sheet], or [table, sheet, startColumn,
            // endColumn] for a column span of a table.
            object[] objects = ResolveRangeTarget(Workbook.TCkpZArQK, name);
            object obj = objects[0];
            Worksheet sheet = (Worksheet)objects[1];
            if (sheet == null && Sheet != null)
                sheet = Sheet;
            // For a defined name, the area is the name's range, the sheet is taken from that
            // range, and the area is renamed from the Name through M5VupUCZG.
            if (obj is Name)
            {
                range.Area = ((Name)obj).GetRange();
                if (range.Area == null)
                    throw new System.ArgumentException(Resources2.FeatureFlags.IUuZohKNx(100820));
                sheet = range.Area.Worksheet;
                range.Area.M5VupUCZG(((Name)obj).ho7Z6qjDO());
            }
            else if (obj is ListObject)
            {
                ListObject table = (ListObject)obj;
                CellArea ca = new CellArea();
                // A column span takes its rows from the table and its columns from objects[2] and
                // objects[3]; example: rows 0 to 10 and columns 2 to 5 give CreateRange(0, 2, 11,
                // 4).
                if (objects.Length > 2)
                {
                    ca.StartRow = table.StartRow;
                    ca.EndRow = table.EndRow;
                    ca.StartColumn = (int)objects[2];
                    ca.EndColumn = (int)objects[3];
                }
                else
                {
                    ca.StartRow = table.StartRow;
                    ca.EndRow = table.EndRow;
                    ca.StartColumn = table.StartColumn;
                    ca.EndColumn = table.EndColumn;
                }
                // For a table, ResolveRangeTarget always fills the sheet, so sheet is set here.
                range.Area = sheet.Cells.CreateRange(ca.StartRow, ca.StartColumn, ca.EndRow - ca.StartRow + 1, ca.EndColumn - ca.StartColumn + 1);
                if (range.Area == null)
                    throw new System.ArgumentException(Resources2.FeatureFlags.IUuZohKNx(100886));
                sheet = range.Area.Worksheet;
                // A whole table is named by its structured name, while a column span keeps the
                // text it was resolved from.
                if (objects.Length <= 2)
                    range.Area.M5VupUCZG(((ListObject)obj).GetStructuredName());
                else
                    range.Area.M5VupUCZG(name);
            }
            else
            {
                // A plain cell reference needs a sheet from the name or from this cache's Sheet;
                // otherwise it throws.
                if (sheet == null)
                    throw new System.ArgumentException(Resources2.FeatureFlags.IUuZohKNx(100940));
                CellArea area = (CellArea)obj;
                // CellArea bounds are inclusive, so rows 2 to 6 give a row count of 6 - 2 + 1 = 5.
                range.Area = sheet.Cells.CreateRange(area.StartRow, area.StartColumn, area.EndRow - area.StartRow + 1, area.EndColumn - area.StartColumn + 1);
            }
            range.Sheet = sheet;
			return range;
		}

        /// <summary>
        /// Updates source areas after count rows are inserted at row cr of owner. An area whose
        /// range name matches the text of a workbook Name is re-read from that Name and the method
        /// returns at once, leaving later areas as they were. Otherwise an area on owner whose last
        /// row is cr grows by count rows and keeps its name; example: rows 0 to 9 with cr 9 and
        /// count 3 become rows 0 to 12.
        /// </summary>
        internal void AdjustForRowInsert(int cr, int count, Worksheet owner)
		{
            if (SourceAreas != null)
			{
				for (int i = 0; i < SourceAreas.Length; i++)
				{
					SheetRangeRecord range = SourceAreas[i];
                    Range r = range.Area;
                    CellArea area = r.GetCellArea();
					for (int ii = 0; ii < owner.GetWorksheets().Names.Count; ii++)
					{
						Name name = owner.GetWorksheets().Names[ii];
                        if (r.Name == name.Text)
						{
                            range.Area = name.GetRange();
							return;
						}
					}
                    if (owner == range.Sheet && cr == area.EndRow)
					{
                        string title = range.Area.Name;
						range.Area = new Range(area.StartRow, area.StartColumn, area.EndRow + count - area.StartRow + 1, area.EndColumn - area.StartColumn + 1, owner.Cells);
						range.Area.M5VupUCZG(title);
					}
				}
			}
		}

        /// <summary>
        /// Shifts source areas on owner through RangeShifter.cnsZcMBPg for a change of count at cr.
        /// When owner has any list objects the loop ends before touching any area. A named area is
        /// re-read from its Name and the method returns. A shifted area is rebuilt as a new Range
        /// without re-applying its name.
        /// </summary>
        internal void AdjustForRangeChange(int cr, int count, Worksheet owner)
		{
            if (SourceAreas != null)
			{
				for (int i = 0; i < SourceAreas.Length; i++)
				{
					SheetRangeRecord range = SourceAreas[i];
                    Range r = range.Area;
                    CellArea area = r.GetCellArea();
					//if owner is tabble worksheet.
					if (owner.ListObjects != null && owner.ListObjects.Count > 0)
					{
						break;
					}
					for (int ii = 0; ii < owner.GetWorksheets().Names.Count; ii++)
					{
						Name name = owner.GetWorksheets().Names[ii];
                        if (r.Name == name.Text)
						{
                            range.Area = name.GetRange();
							return;
						}
					}
                    if (owner == range.Sheet)
					{
						bool bVertical = false;
                        CellArea source = RangeShifting.RangeShifter.cnsZcMBPg(area, cr, count, ref bVertical);
                        range.Area = new Range(source.StartRow, source.StartColumn, source.EndRow - source.StartRow + 1, source.EndColumn - source.StartColumn + 1, owner.Cells);
					}
				}
			}
		}
		/// <summary>
		/// 取字段名
		/// </summary>
		/// <param name="val">索引</param>
		/// <returns></returns>
        internal String GetFieldName(int val)
		{
			// Returns the name of the field behind reference val of CurrentField, where val is a
			// position returned by GetFieldIndex.
			if (CurrentField == null)
				return "";
            ArrayList tmp_items = CurrentField.KYbv85kHv;
            // val must lie within the reference list; an index outside it throws.
            ItemRef tmp_val = (ItemRef)tmp_items[val];
            PivotCacheField tmp_realFld = (PivotCacheField)Fields[(int)tmp_val.FieldIndex];
			String fieldName = tmp_realFld.lZVmjYsW0;
			String fieldName2 = "";
			// A field without a name gets a default name from resources.
			if (fieldName == null)
				fieldName2 = Resources2.FeatureFlags.IUuZohKNx(101006);
			else
				fieldName2 = fieldName;
            // When ValueConverter.GclPD7U9W accepts the name, it is wrapped in single quotes,
            // which GetFieldIndex strips again.
            if (Conversions.ValueConverter.GclPD7U9W(fieldName2))
				fieldName2 = "'" + fieldName2 + "'";
			return fieldName2;
		}

        /// <summary>
        /// Adds to a each field with yjHc20JTn set, with method_18() true, or with an empty item
        /// list and SF9q1prHW set; the refresh methods count these fields and RefreshFromSource
        /// re-appends them after the source columns.
        /// </summary>
        internal void CollectReusableFields(ArrayList a)
		{
			for (int i = 0; i < Fields.Count; i++)
			{
                PivotCacheField fld = (PivotCacheField)Fields[i];
                if (fld.yjHc20JTn != null || fld.method_18() || (fld.mJSUNv6uL != null && fld.mJSUNv6uL.Count == 0 && fld.SF9q1prHW != null))
					a.Add(fld);
			}
		}

        /// <summary>
        /// Returns the non-null items of the field whose ho7Z6qjDO is true, in list order;
        /// RefreshFromSource appends them after the rebuilt items so they survive a refresh.
        /// </summary>
        internal ArrayList GetMarkedItems(PivotCacheField item)
		{
			ArrayList ar = new ArrayList();
            if (item.mJSUNv6uL != null)
            {
                for (int i = 0; i < item.mJSUNv6uL.Count; i++)
                {
                    CacheItem itemData = (CacheItem)item.mJSUNv6uL[i];
                    if (itemData != null && itemData.ho7Z6qjDO)
                        ar.Add(itemData);
                }
            }
			return ar;
		}
		/// <summary>
		/// 外部数据源
		/// </summary>
		/// <param name="name">指定数据源名</param>
        internal void BeginRefresh(String name)
		{
            // Resolves the source like RefreshFromSource and sets the same counts, but reads no
            // cells: Fields is left as an empty list and the previous list moves to OldFields.
            // Example: 11 rows by 4 columns with 2 reusable fields gives FieldCount 6,
            // SourceColumnCount 4 and RecordCount 10, the first row being headers. SourceAreas
            // must already hold at least one slot.
            SheetRangeRecord range = CreateSourceArea(name);
			SourceAreas[0] = range;
			ArrayList tempFields = new ArrayList();
            if (Fields != null)
                CollectReusableFields(tempFields);
            Range Range = range.Area;
			Cells cells = range.Sheet.Cells;
			int firstRow = Range.FirstRow;
			int firstColumn = Range.FirstColumn;
			FieldCount = Range.ColumnCount + tempFields.Count;
			SourceColumnCount = Range.ColumnCount;
			RecordCount = Range.RowCount - 1;
			OldFields = Fields;
			Fields = new ArrayList(SourceColumnCount);
		}
		/// <summary>
		/// 数据库数据源
		/// </summary>
		/// <param name="name">指定数据源名</param>
        internal void RefreshFromSource(String name)
		{
			//增加源
            SheetRangeRecord range = CreateSourceArea(name);
			// SourceAreas must already exist with at least one slot; only slot 0 is used for a
			// list source.
			SourceAreas[0] = range;
			//需要重用的域集合
			ArrayList tempFields = new ArrayList();
            if (Fields != null)
                CollectReusableFields(tempFields);
			//区域
            Range Range = range.Area;
			Cells cells = range.Sheet.Cells;
			int firstRow = Range.FirstRow;
			int firstColumn = Range.FirstColumn;
			//计算 Cache中field的个数
			FieldCount = Range.ColumnCount + tempFields.Count;
			SourceColumnCount = Range.ColumnCount;
			RecordCount = Range.RowCount - 1;
			OldFields = Fields;
			Fields = new ArrayList(SourceColumnCount);
            // Rows read are capped at the sheet's MaxRow; example: RecordCount 100 and MaxRow 40
            // give iRow 40 and storage for 41 rows, where the row at index 40 gets a single null
            // item for the unread rows.
            int iMaxRow = cells.MaxRow;
            int iRow = System.Math.Min(iMaxRow, RecordCount);
            if (RecordCount > iRow)
                RecordCache = new PivotDataStorageProvider(this, iRow + 1, SourceColumnCount );
            else
                RecordCache = new PivotDataStorageProvider(this, RecordCount, SourceColumnCount);
			Cell cell = null;
			int nullIdx = -1;
			bool ignoreCase = false;
            Hashtable ItemUsed = new Hashtable();
			// One counter serves all columns, so suffixes keep rising across different headers:
			// "A", "A", "A", "B", "B" become "A", "A2", "A3", "B", "B4".
			int eeee = 2;
			for (int i = 0; i < Range.ColumnCount; i++)
			{
				cell = cells.aju(firstRow, i + firstColumn, false);
				//域名不能重复
				if (!ItemUsed.Contains(cell.StringValue))
				{
					// The header text maps to its column index; keys are exact strings, so "Name"
					// and "NAME" are distinct headers.
					ItemUsed.Add(cell.StringValue, i);
					Fields.Add(new PivotCacheField(this, cell.StringValue, true));
				}
				else
				{
					String name2 = cell.StringValue + eeee++;
					// The number keeps rising until the name is unused, for example when "A2" is
					// itself also a header.
					while (ItemUsed.Contains(name2))
						name2 = cell.StringValue + eeee++;
					ItemUsed.Add(name2, i);
					Fields.Add(new PivotCacheField(this, name2, true));
				}
				PivotCacheField field = (PivotCacheField)Fields[i];
				nullIdx = -1;
                Hashtable tempIdxs = new Hashtable();
                ArrayList tempItems = new ArrayList();
                int itemNum = 0;
                // The column is flagged in IndexedFieldFlags, and each of its record slots below
                // receives an index into this field's items rather than a value.
                RecordCache.IndexedFieldFlags[i] = true;
				// A missing cell, an empty cell and a value that NormalizeValue turns into null
				// all share one null item, created at its first occurrence, so its index depends
				// on where the first empty row falls.
				for (int j = 1; j <= iRow; j++)
				{
					cell = cells.CheckCell(j + firstRow, i + firstColumn);
					if (cell == null)
					{
						if (nullIdx == -1)
						{
							nullIdx = itemNum++;
                            CacheItem nullItem = new CacheItem();
							nullItem.aENNXZB04 = null;
							tempItems.Add(nullItem);
							field.method_30(true);
						}
						((object[])(RecordCache.RecordRows[j - 1]))[i] = nullIdx;
						continue;
					}
					//如果为空引用或者为空
					if (cell.Type == CellValueType.IsNull)
					{
						if (nullIdx == -1)
						{
							nullIdx = itemNum++;
                            CacheItem nullItem = new CacheItem();
							nullItem.aENNXZB04 = null;
							tempItems.Add(nullItem);
							field.method_30(true);
						}
						((object[])(RecordCache.RecordRows[j - 1]))[i] = nullIdx;
						continue;
					}
					// NormalizeValue also sets the field's type flags and reports whether the
					// value is a string, which makes the lookup case-insensitive: "Apple" and
					// "APPLE" share one item holding the spelling seen first.
					object objVal = NormalizeValue(cell.Value, field, out ignoreCase);
                    //不认识的类型同样作为空
					if (objVal == null)
					{
						if (nullIdx == -1)
						{
                            CacheItem nullItem = new CacheItem();
							nullItem.aENNXZB04 = null;
							tempItems.Add(nullItem);
							nullIdx = itemNum++;
							field.method_30(true);
						}
						((object[])(RecordCache.RecordRows[j - 1]))[i] = nullIdx;
						continue;
					}
					object idx2 = (ignoreCase) ? tempIdxs[((System.String)objVal).ToUpper()] : tempIdxs[objVal];
					// Example: column values x, y, x, empty give items [x, y, null] and record
					// slots 0, 1, 0, 2.
					if (idx2 == null)
					{
						((object[])(RecordCache.RecordRows[j - 1]))[i] = itemNum;
						if (ignoreCase)
							tempIdxs.Add(((System.String)objVal).ToUpper(), itemNum++);
						else
							tempIdxs.Add(objVal, itemNum++);
                        CacheItem objItem = new CacheItem();
						objItem.aENNXZB04 = objVal;
						tempItems.Add(objItem);
					}
					else
					{
						((object[])(RecordCache.RecordRows[j - 1]))[i] = (int)idx2;
					}
				}
				//如果存在空格
				if (RecordCount > iRow && !field.method_29())
				{
                    // Only when rows were cut off and the field has no null item yet (method_29()
                    // false) is a null item added, with the extra storage row pointing at it.
                    CacheItem nullItem = new CacheItem();
					nullItem.aENNXZB04 = null;
					tempItems.Add(nullItem);
					field.method_30(true);
					((object[])(RecordCache.RecordRows[iRow]))[i] = tempItems.Count - 1;
				}
				// Marked items of the previous field at the same column position follow the fresh
				// items, so their indexes come after every value read from the cells.
				if (OldFields != null && i < OldFields.Count)
					tempItems.AddRange(GetMarkedItems((PivotCacheField)OldFields[i]));
				field.mJSUNv6uL = tempItems;
				// SF9q1prHW is carried over from the previous field at the same position, and
				// method_21(true) is called whenever the field ends up with one.
				if (OldFields != null && i < OldFields.Count)
					field.SF9q1prHW = ((PivotCacheField)OldFields[i]).SF9q1prHW;
				if (field.SF9q1prHW != null)
					field.method_21(true);
			}
            // Reusable fields follow the source columns, which matches the FieldCount set above.
            for (int i = 0; i < tempFields.Count; i++)
				Fields.Add(tempFields[i]);
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="field"></param>
		/// <param name="item"></param>
        private void BuildPageFieldItems(int field, PivotCacheField item)
		{
			// Builds the items of page field field from ItemNames[field]. Each source's item index
			// for the field is collected and sorted ascending, one string item is added per
			// distinct index, and one null item goes last if any source had -1. Example: indexes
			// [2, -1, 0, 2] sort to [-1, 0, 2, 2] and give items ItemNames[field][0],
			// ItemNames[field][2], null. InitializeSources relies on that last null item when it
			// maps -1 to the final index.
			bool isNull = true;
            Hashtable visted = new Hashtable();
            ArrayList v = new ArrayList();
			int num = 0;
			int[] fieldG = new int[PageItemIndexes.Length];
			for (int i = 0; i < PageItemIndexes.Length; i++)
				fieldG[i] = PageItemIndexes[i][field];
			int temp = 0;
			bool flag = false;
			// Bubble sort that stops after a pass with no swap.
			for (int i = 0; i < fieldG.Length; i++)
			{
				flag = false;
				//从后往前鼓泡
				for (int j = fieldG.Length - 2; j >= i; j--)
				{
					if (fieldG[j + 1] < fieldG[j])
					{
						//交换两元素
						temp = fieldG[j + 1];
						fieldG[j + 1] = fieldG[j];
						fieldG[j] = temp;
						flag = true;
					}
				}
				//如果整理好，退出
				if (!flag)
					break;
			}
			//查找成员
			for (int i = 0; i < fieldG.Length; i++)
			{
				int index = fieldG[i];
				// isNull turns false once any source has -1, and the -1 itself adds no named item.
				if (index == -1)
				{
					if (isNull)
						isNull = false;
					continue;
				}
				int iItem = 0;
				// Sorting puts equal indexes side by side, so scanning earlier entries finds
				// repeats and each index yields one item.
				for (; iItem < i; iItem++)
				{
					if (index == fieldG[iItem])
						break;
				}
				if (iItem == i)
				{
					// Hashtable.Add throws when two different indexes carry the same name text.
					visted.Add(ItemNames[field][index], num++);
                    CacheItem itemData = new CacheItem();
					itemData.aENNXZB04 = ItemNames[field][index];
					v.Add(itemData);
				}
			}
			//添加null成员
			if (!isNull)
			{
                CacheItem nullItem = new CacheItem();
				nullItem.aENNXZB04 = null;
				v.Add(nullItem);
			}
			item.mJSUNv6uL = v;
			item.method_13(true);
		}

		/// <summary>
		/// 转化成Base数据
		/// </summary>
		/// <param name="val">源数据</param>
		/// <param name="fld">域</param>
		/// <param name="ignoringCase">是否部分大小写</param>
		/// <returns>转化到的数据</returns>
        internal static object NormalizeValue(object val, PivotCacheField fld, out bool ignoringCase)
		{
            // Turns a cell value into the form stored as a shared item and raises the matching
            // type flag on fld unless its check already reports it. Strings are cut to 255
            // characters and make the caller compare case-insensitively. Whole doubles become int
            // when they fit, and dates are rounded to the nearest second. null stays null, which
            // callers treat as an empty cell.
            ignoringCase = false;
			//空处理
            if (val == null)
                return null;
			switch (System.Type.GetTypeCode(val.GetType()))
			{
				case System.TypeCode.String:
					ignoringCase = true;
                    string strTmp = (System.String)val;
					//超长裁减
                    if (strTmp.Length > 255)
                        strTmp = strTmp.Substring(0, 255);
					if (!fld.method_12())
						fld.method_13(true);
					return strTmp;
				case System.TypeCode.Int32:
					if (!fld.method_6())
						fld.method_9(true);
					break;
                // Booleans raise the string flag but are returned unchanged as bool.
                case System.TypeCode.Boolean:
                    if (!fld.method_12())
                        fld.method_13(true);
                    break;
				case System.TypeCode.Double:
                    double tmpDouble = (System.Double)val;
                    string strDouble = tmpDouble.ToString(CultureInfo.InvariantCulture);
                    // The double is round-tripped through its invariant string form before being
                    // tested. Example: 3.0 becomes int 3 with the integer flag; 1e12 stays a
                    // double but also raises the integer flag because it is whole; 2.5 raises the
                    // double flag and stays 2.5.
                    double realDouble = double.Parse(strDouble, CultureInfo.InvariantCulture);
                    //if it is int,return as int.
                    if ((realDouble <= System.Int32.MaxValue && realDouble == (int)realDouble) || System.Math.Ceiling(realDouble) == realDouble)
                    {
                        if (!fld.method_6())
                            fld.method_9(true);
                        // Whole values outside the Int32 range are returned as double.
                        if (realDouble <= System.Int32.MaxValue && realDouble >= System.Int32.MinValue)
                            return (int)realDouble;
                        else
                            return realDouble;
                    }
                    if (!fld.method_10())
                        fld.method_11(true);
                    return realDouble;
				case System.TypeCode.DateTime:
                    System.DateTime dt = (System.DateTime)val;
                    // Milliseconds above 500 round up to the next second and 500 or less round
                    // down; example: .600 becomes the next whole second and .500 drops to the
                    // current one.
                    if (dt.Millisecond != 0)
                        if (dt.Millisecond > 500)
                            dt = dt.AddMilliseconds(1000 - dt.Millisecond);
                        else
                            dt = dt.AddMilliseconds(-dt.Millisecond);
                    if (!fld.method_14())
                        fld.method_15(true);
                    return dt;
			}
			// Types the switch does not handle, such as Decimal, are returned unchanged and set no
			// flag.
			return val;
		}
		/// <summary>
		/// Consolidation数据源.
		/// </summary>
		/// <param name="names">范围名</param>
        internal void InitializeSources(string[] names)
		{
			// With automatic page fields, one page field is generated with a numbered item per
			// source; example: 3 sources give ItemNames[0] of three resource-prefixed names ending
			// in 1, 2 and 3 and PageItemIndexes [[0], [1], [2]].
			if (AutoPageFields)
			{
				int con = names.Length;
				//item name
				string[] vals = new String[con];
				//each consolidation have item location
				PageItemIndexes = new int[con][];
				for (int j = 0; j < con; j++)
				{
                    vals[j] = Resources2.FeatureFlags.IUuZohKNx(101166) + (j + 1);
					PageItemIndexes[j] = new int[1];
					PageItemIndexes[j][0] = j;
				}
				//caption of consolidation
                ItemNames = new string[1][];
                ItemNames[0] = vals;
			}
            int num = ItemNames == null ? 0 : ItemNames.Length;
            // Three fixed fields plus one per page field; example: one page field gives 4 source
            // columns and 4 fields.
            SourceColumnCount = FieldCount = 3 + num;
            //创建域
            Fields = new ArrayList(SourceColumnCount);
            //数据域
            PivotCacheField data = new PivotCacheField(this, Resources2.FeatureFlags.IUuZohKNx(101178), true);
            Fields.Add(data);
            //方法域
            PivotCacheField method = new PivotCacheField(this, Resources2.FeatureFlags.IUuZohKNx(101188), true);
            Fields.Add(method);
            //行列域
            PivotCacheField RowCol = new PivotCacheField(this, Resources2.FeatureFlags.IUuZohKNx(101204), false);
            Fields.Add(RowCol);
            if (ItemNames != null)
            {
                for (int i = 0; i < ItemNames.Length; i++)
                {
                    // Page field i sits at Fields[3 + i], which is the position the record columns
                    // 3 and up refer to.
                    Fields.Add(new PivotCacheField(this, Resources2.FeatureFlags.IUuZohKNx(101218) + (i + 1), true));
                    BuildPageFieldItems(i, (PivotCacheField)Fields[3 + i]);
                }
            }            
            //获得总的数据行数
            for (int i = 0; i < names.Length; i++)
            {
                // SourceAreas must already hold at least names.Length slots.
                SourceAreas[i] = CreateSourceArea(names[i]);
                Range RangeDb = SourceAreas[i].Area;
                // Each source's first row and first column are labels, so it adds one record per
                // data cell; example: 5 rows by 4 columns add 4 × 3 = 12 records.
                RecordCount += ((RangeDb.RowCount - 1) * (RangeDb.ColumnCount - 1));
            }
            RecordCache = new PivotDataStorageProvider(this, RecordCount, SourceColumnCount);
            Hashtable usedData = new Hashtable();
            ArrayList dataDatas = new ArrayList();
            data.mJSUNv6uL = dataDatas;
            int dataNum = 0;
            Hashtable usedMethod = new Hashtable();
            ArrayList methodDatas = new ArrayList();
            method.mJSUNv6uL = methodDatas;
            int methodNum = 0;
            int recNum = 0;
            //取出二维表名和数据
            Cell cell = null;
            int item = 0;
            // The null item indexes are shared across all sources, so the method and data fields
            // each get at most one null item.
            int nullIndex = -1;
            int tempNull = -1;
            bool fieldIgnoringCase = false;
            for (int i = 0; i < SourceAreas.Length; i++)
            {
                Cells cells = SourceAreas[i].Sheet.Cells;
                Range Range = SourceAreas[i].Area;
                int rowFirst = Range.FirstRow;
                int rowCount = Range.RowCount - 1;
                int colFirst = Range.FirstColumn;
                int colCount = Range.ColumnCount - 1;
                ushort[] fieldIndex = null;
                if (PageItemIndexes != null)
                {
                    // A -1 page index maps to the last item of that page field, which is the null
                    // item BuildPageFieldItems appends.
                    fieldIndex = new ushort[PageItemIndexes[i].Length];
                    for (int j = 0; j < fieldIndex.Length; j++)
                        if (PageItemIndexes[i][j] == -1)
                            fieldIndex[j] = (ushort)(((PivotCacheField)Fields[3 + j]).mJSUNv6uL.Count - 1);
                        else
                            fieldIndex[j] = (ushort)PageItemIndexes[i][j];
                }
                // Column header labels of this source map to item indexes of the method field, one
                // per data column.
                int[] rowColIdx = new int[colCount];
                for (int j = 1; j <= colCount;j++)
                {
                    cell = cells.aju(rowFirst, colFirst + j, false);
                    if (cell.Type == CellValueType.IsNull)
                    {
                        if (nullIndex == -1)
                        {
                            CacheItem nullItem = new CacheItem();
                            nullItem.aENNXZB04 = null;
                            methodDatas.Add(nullItem);
                            nullIndex = methodNum++;
                        }
                        rowColIdx[j - 1] = nullIndex;
                        continue;
                    }
                    //转换空格为NULL
                    object val = NormalizeValue(cell.Value, method, out fieldIgnoringCase);
                    if (val == null)
                    {
                        if (nullIndex == -1)
                        {
                            CacheItem nullItem = new CacheItem();
                            nullItem.aENNXZB04 = null;
                            methodDatas.Add(nullItem);
                            nullIndex = methodNum++;
                        }
                        rowColIdx[j - 1] = nullIndex;
                        continue;
                    }
                    // Method values are looked up by their raw value, so unlike RefreshFromSource
                    // the case of strings matters here.
                    object idx = usedMethod[val];
                    if (idx == null)
                    {
                        item = methodNum;
                        usedMethod.Add(val, methodNum++);
                        CacheItem itemData = new CacheItem();
                        itemData.aENNXZB04 = val;
                        methodDatas.Add(itemData);
                    }
                    else
                        item = (int)idx;
                    rowColIdx[j - 1] = item;
                }
                // Each row label maps to an item of the data field, then one record is written per
                // data cell in that row.
                for (int j = 1; j <= rowCount; j++)
                {
                    cell = cells.aju(j + rowFirst, colFirst, false);
                    if (cell.Type == CellValueType.IsNull)
                    {
                        if (tempNull == -1)
                        {
                            CacheItem nullItem = new CacheItem();
                            nullItem.aENNXZB04 = null;
                            dataDatas.Add(nullItem);
                            tempNull = dataNum++;
                        }
                        item = tempNull;
                    }
                    else
                    {
                        object val = NormalizeValue(cell.Value, data, out fieldIgnoringCase);
                        if (val == null)
                        {
                            if (tempNull == -1)
                            {
                                tempNull = dataNum++;
                                CacheItem nullItem = new CacheItem();
                                nullItem.aENNXZB04 = null;
                                dataDatas.Add(nullItem);
                            }
                            item = tempNull;
                        }
                        else
                        {
                            object idx = usedData[val];
                            if (idx == null)
                            {
                                item = dataNum;
                                usedData.Add(val, dataNum++);
                                CacheItem itemData = new CacheItem();
                                itemData.aENNXZB04 = val;
                                dataDatas.Add(itemData);
                            }
                            else
                                item = (int)idx;
                        }
                    }
                    // Record layout is [data item, method item, raw value, page item indexes…];
                    // example: row label East (item 0) with headers Q1 and Q2 (items 0 and 1)
                    // yields [0, 0, v1, …] and [0, 1, v2, …].
                    for (int ii = 0; ii < colCount; ii++)
                    {
                        object[] ar = (object[])RecordCache.RecordRows[recNum];
                        ar[0] = item;
                        ar[1] = rowColIdx[ii];
                        // A cell that does not exist stores null as its value.
                        cell = cells.CheckCell(j + rowFirst, colFirst + ii + 1);
                        if (cell == null)
                            ar[2] = null;
                        else
                            ar[2] = cell.Value;
                        if (fieldIndex != null)
                            for (int iii = 0; iii < fieldIndex.Length; iii++)
                                ar[3 + iii] = (int)fieldIndex[iii];
                        recNum++;
                    }
                }
            }
        }

        /// <summary>
        /// The index of the cache among the workbook's caches.
        /// </summary>
        internal int GetIndex()
        {
            return StorageId;
        }

        /// <summary>
        /// The value of a cache field in one source record: the value of its shared item for a
        /// field whose records hold item indexes, the stored value otherwise; null for a record or
        /// field outside the cache.
        /// </summary>
        internal object GetRecordValue(int record, int field)
        {
            if (RecordCache == null || record < 0 || record >= RecordCache.Records.Count)
                return null;
            object[] values = (object[])RecordCache.Records[record];
            if (field < 0 || field >= values.Length)
                return null;
            object value = values[field];
            PivotCacheField cacheField = Fields != null && field < Fields.Count ? Fields[field] as PivotCacheField : null;
            // Only an int in a field marked in IndexedFields with an item list is read as an
            // index; example: slot value 2 returns the value of item 2, and an index outside the
            // list returns null.
            if (value is int && RecordCache.IndexedFields[field] && cacheField != null && cacheField.mJSUNv6uL != null)
            {
                int index = (int)value;
                if (index < 0 || index >= cacheField.mJSUNv6uL.Count)
                    return null;
                CacheItem item = (CacheItem)cacheField.mJSUNv6uL[index];
                return item == null ? null : item.Value;
            }
            return value;
        }

        /// <summary>
        /// Whether a source record holds a shared item of a cache field: its item index, or for a
        /// field whose records hold values, the item's value.
        /// </summary>
        internal bool RecordHasItem(int record, int field, int item)
        {
            if (RecordCache == null || record < 0 || record >= RecordCache.Records.Count)
                return false;
            object[] values = (object[])RecordCache.Records[record];
            if (field < 0 || field >= values.Length)
                return false;
            // For an indexed field the stored index is compared with item directly, without
            // reading the item list.
            if (values[field] is int && RecordCache.IndexedFields[field])
                return (int)values[field] == item;
            PivotCacheField cacheField = Fields != null && field < Fields.Count ? Fields[field] as PivotCacheField : null;
            if (cacheField == null || cacheField.mJSUNv6uL == null || item < 0 || item >= cacheField.mJSUNv6uL.Count)
                return false;
            CacheItem cacheItem = (CacheItem)cacheField.mJSUNv6uL[item];
            // object.Equals compares boxed values by type and value, so a stored int 3 does not
            // match an item value of 3.0.
            return object.Equals(cacheItem == null ? null : cacheItem.Value, values[field]);
        }

        /// <summary>
        /// Reads bit value 4 of Flags.
        /// </summary>
        internal bool HasTextFlag()
		{
			return HasFlag(4);
		}

        internal void SetTextFlag(bool value)
		{
			SetFlag(value, 4);
		}
		/// <summary>
		/// 设置域
		/// </summary>
		/// <param name="set">是否置位</param>
		/// <param name="flag">域</param>
        internal void SetFlag(bool set, int flag)
		{
			// The bit is cleared and then set only when set is true; example: Flags 0x0005 with
			// SetFlag(false, 4) gives 0x0001, and SetFlag(true, 4) restores 0x0005.
			Flags &= (ushort)(~flag);
            Flags |= (ushort)(set ? flag : 0);
        }
		/// <summary>
		/// 查询域
		/// </summary>
		/// <param name="flag">域</param>
		/// <returns>域是否置位</returns>
        internal bool HasFlag(int flag)
		{
			return (Flags & flag) != 0;
		}
		/// <summary>
		/// 记录长度
		/// </summary>
        internal int ByteSize
		{
			get
			{
				// The 12 bytes are the two 6-byte records ToBytes writes first; consolidation adds
				// ItemsByteSize and a list source adds only the first area's size. -1 with no
				// areas makes ToBytes return null.
				int len = 12;
				switch (SourceType)
				{
					case PivotTableSourceType.Consilidation:
						len += ItemsByteSize;
						break;
					case PivotTableSourceType.ListDatabase:
						if (SourceAreas == null)
							return -1;

						len += SourceAreas[0].GetSize();
						break;
					default:
						throw new System.ArgumentException(Resources2.FeatureFlags.IUuZohKNx(101230));
				}
				return len;
			}
		}
		/// <summary>
		/// 写缓存
		/// </summary>
		/// <param name="output"></param>
        internal void WriteRecords(LittleEndianWriter output)
		{
			// Raw chunks replace everything else written here.
			if (RawChunks != null)
			{
				for (int i = 0; i < RawChunks.Count; i++)
					output.WriteAllBytes((byte[])(RawChunks[i]));
				return;
			}
			byte[] ar = ToBytes();
			if (ar != null)
				output.WriteAllBytes(ar);
			// Without records, an empty cache is written for this cache instead.
			if (Records.Count > 0)
			{
				for (int i = 0; i < Records.Count; i++)
                    PivotCacheRecordWriting.PivotCacheRecordWriter.WriteRecord(output, Records.Obo86LMKT(i));
			}
			else
                PivotCacheRecordWriting.PivotCacheRecordWriter.WriteEmptyCache(output, this);
		}
		/// <summary>
		/// 创建数组
		/// </summary>
		/// <returns>实际记录</returns>
        internal byte[] ToBytes()
		{
            // Bytes 0 to 5 hold the sheet index record and 6 to 11 the source type record,
            // followed by the source body; the array is sized from ByteSize, so that size and the
            // bytes written here must agree.
            byte[] ar;
            int offset;
            PivotTableSourceType type;
            if (ByteSize < 0) return null;
            ar = new byte[ByteSize];
            offset = 0;
            offset += WriteSheetIndex(ar, 0, SourceIndex);
            offset += WriteSourceType(ar, offset, SourceType);
            type = SourceType;
            switch (type)
            {
                case PivotTableSourceType.Consilidation:
                    offset += SerializeFields(ar, offset);
                    break;
                case PivotTableSourceType.ListDatabase:
                    offset += SourceAreas[0].Write(ar, offset);
                    break;
                default:
                    throw new System.ArgumentException(Resources2.FeatureFlags.IUuZohKNx(101304));
            }
            return ar;
		}

        internal void SaveToStream(System.IO.MemoryStream fs)
		{
			LittleEndianWriter output = new LittleEndianWriter(fs);
            // Serialized chunks replace every record below.
            if (SerializedChunks != null)
            {
                foreach (byte[] ar in SerializedChunks)
                {
                    output.WriteAllBytes(ar);
                }
                return;
            }
			
            // Records go out in a fixed order: header, extra header, calculated item formulas,
            // fields, record data and a closing 32-bit value.
            PivotCacheHeaderRecords.PivotCacheHeaderRecord qd = new PivotCacheHeaderRecords.PivotCacheHeaderRecord(this);
            qd.Write(output);
			
            PivotCacheExtraHeaderRecords.PivotCacheExtraHeaderRecord def = new PivotCacheExtraHeaderRecords.PivotCacheExtraHeaderRecord(this);
            def.Write(output);
			// Each formula writes its formula record, each field reference followed by its member
			// records, its area record, each area item with an index list record when it has
			// indexes, and an end record.
			if (PivotTables != null)
			{
				foreach (CalculatedItemFormula at in PivotTables)
				{
					CalculatedItemFormulaRecords.CalculatedItemFormulaRecord jz = new CalculatedItemFormulaRecords.CalculatedItemFormulaRecord(at);
					jz.Write(output);
					if (at.ReferenceGroups != null)
					{
						for (int i = 0; i < at.ReferenceGroups.Count; i++)
						{
							ItemRef klw = at.ReferenceGroups.ItemAt(i);
							CalculatedItemFieldRecords.CalculatedItemFieldRecord p = new CalculatedItemFieldRecords.CalculatedItemFieldRecord(klw);
							p.Write(output);
							for (int j = 0; j < klw.method_1().Count; j++)
							{
								CalculatedItemMembers.GroupMember member = klw.method_1().GetItem(j);
								CalculatedItemReferenceItemRecords.CalculatedItemReferenceItemRecord r = new CalculatedItemReferenceItemRecords.CalculatedItemReferenceItemRecord(member);
								r.Write(output);
							}
						}
					}
					CalculatedItemAreaRecords.CalculatedItemAreaRecord gj = new CalculatedItemAreaRecords.CalculatedItemAreaRecord(at.Pipeline);
					gj.Write(output);
					if (at.Pipeline.ReferenceList != null)
					{
						for (int i = 0; i < at.Pipeline.ReferenceList.Count; i++)
						{
							PivotAxisItems.PivotFieldItem item = (PivotAxisItems.PivotFieldItem)at.Pipeline.ReferenceList[i];
							CalculatedItemAreaItemRecords.CalculatedItemAreaItemRecord csh = new CalculatedItemAreaItemRecords.CalculatedItemAreaItemRecord(item);
							csh.Write(output);
							// One record holds all of the item's indexes, as the reader takes them.
							if (item.FV3KOagYu.Count > 0)
								new IndexListRecords.IndexListRecord(item.FV3KOagYu).Write(output);
						}
					}
					CalculatedItemFormulaEndRecords.CalculatedItemFormulaEndRecord ac = new CalculatedItemFormulaEndRecords.CalculatedItemFormulaEndRecord(at);
					ac.Write(output);
				}
			}
            //写域
            if (Fields != null)
            {
                // Fields write themselves in list order, the order record slots refer to.
                for (int i = 0; i < Fields.Count; i++)
                {
                    PivotCacheField fld = (PivotCacheField)Fields[i];
                    fld.M5VupUCZG(output);
                }
            }
            //写记录
            if (RecordCache != null)
                RecordCache.WriteRecords(output);
			
            output.WriteInt32(0x0A);
		}
		/// <summary>
		/// 计算不包括文件头的缓存的长度
		/// </summary>
        internal int ItemsByteSize
		{
			get
			{
	            // Mirrors SerializeFields: 10 bytes of header block, each area's size, 4 bytes per
	            // empty index record when there are no page indexes or 4 + 2n per index list, and
	            // 6 bytes per name count plus 6 plus the text size per name. Example: 2 areas
	            // without page indexes or names take 10 + both area sizes + 8.
	            int result = 10;
	            for (int i = 0; i < SourceAreas.Length; i++)
	                result += SourceAreas[i].GetSize();
	            if (PageItemIndexes == null)
	                result += 4 * SourceAreas.Length;
	            else
	            {
	                for (int i = 0; i < PageItemIndexes.Length; i++)
	                    result += 4 + 2 * PageItemIndexes[i].Length;
	            }
	            if (ItemNames != null)
	            {
	                for (int ii = 0; ii < ItemNames.Length; ii++)
	                {
	                    int len = ItemNames[ii].Length;
	                    result += 6;
	                    for (int i = 0; i < len; i++)
	                        result += 6 + NumericTextParsing.NumericText.xTttZGEnk(ItemNames[ii][i]);
	                }
	            }
				return result;
			}
		}
		/// <summary>
		/// 计算实际行数
		/// </summary>
        internal int DataRowCount
		{
			get
			{
				// Counts data rows without each area's header row; example: areas of 11 and 6 rows
				// give 15, and an area without a range adds nothing.
				int num = 0;
				if (SourceAreas == null)
					return 0;
				foreach (SheetRangeRecord range in SourceAreas)
					if (range.Area != null)
						num += range.Area.RowCount - 1;
					
				return num;
			}
		}
		/// <summary>
		/// 取名
		/// </summary>
		/// <returns>外部数据源名</returns>
        internal string[] GetSourceAreaNames()
		{
			// Returns null with no areas; CopyFrom passes these names to InitializeSources to
			// rebuild consolidation sources.
			if (SourceAreas == null)
				return null;
			string[] names = new string[SourceAreas.Length];
			for (int i = 0; i < SourceAreas.Length; i++)
				names[i] = SourceAreas[i].GetName();
			return names;
		}
        /// <summary>
        /// 增加标签
        /// </summary>
        /// <param name="recordData">数据源</param>
        /// <param name="offset">偏移</param>
        /// <returns>偏移</returns>
        internal int SerializeFields(byte[] recordData, int offset)
		{
            // Writes the consolidation body in the order ItemsByteSize sizes it and returns the
            // number of bytes written.
            int originOffset = offset;
            offset += WriteHeaderBlock(recordData, offset);
            for(int i = 0; i <  SourceAreas.Length ; i++ )
                offset += SourceAreas[i].Write( recordData, offset );
            offset += WriteItemIndexes(recordData, offset);
            if (ItemNames != null)
                offset += WriteItemNames(recordData, offset);
			
            return offset - originOffset;
		}
		/// <summary>
		/// 增加数据源
		/// </summary>
		/// <param name="recs">原始数据</param>
		/// <param name="offset">偏移</param>
		/// <returns>偏移</returns>
        internal int WriteHeaderBlock(byte[] recs, int offset)
		{
            short flags;
			// record sid
            recs[offset++] = (byte)0xD0;
            recs[offset++] = 0x00;
			// length of data to follow
            recs[offset++] = 0x06;
            recs[offset++] = 0x00;
            // number of sources
            System.Array.Copy(System.BitConverter.GetBytes((short)SourceAreas.Length), 0, recs, offset, 2);
            // number of consolidations
            System.Array.Copy(System.BitConverter.GetBytes((short)(PageItemIndexes == null ? SourceAreas.Length : PageItemIndexes.Length)), 0, recs, offset+2, 2);
            // Low bits hold the number of page fields and 0x8000 marks automatic page fields;
            // example: one automatic page field gives 0x8001.
            flags = (short)((ItemNames == null ? 0 : ItemNames.Length) | (AutoPageFields ? 0x8000 : 0x0000));
            // flags field
            System.Array.Copy(System.BitConverter.GetBytes((short)flags), 0, recs, offset+4, 2);
            return 10;
		}
		/// <summary>
		/// 增加源描述
		/// </summary>
		/// <param name="recs">原始数据</param>
		/// <param name="offset">偏移</param>
		/// <returns>偏移</returns>
        internal int WriteItemIndexes(byte[] recs, int offset)
		{
            // Without page indexes, each source gets one 4-byte empty record. Otherwise each
            // consolidation gets 4 bytes plus 2 per index, written as shorts so -1 becomes 0xFFFF;
            // example: [0, -1] gives length 4 and data 00 00 FF FF.
            int originOffset = offset;

            // if there are no consolidations, add empty items
            if (PageItemIndexes == null)
            {
                for (int i = 0; i < SourceAreas.Length; i++)
                {
                    recs[offset++] = (byte)0xD2;    // record sid
                    recs[offset++] = 0x00;          // zero-length record
                    recs[offset++] = 0x00;          // zero-length record
                    recs[offset++] = 0x00;          // zero-length record
                }

                return offset - originOffset;
            }
        
            for (int i = 0; i < PageItemIndexes.Length; i++)
            {
                recs[offset++] = (byte)0xD2;        // record sid
                recs[offset++] = 0x00;
                int num = PageItemIndexes[i].Length;
                System.Array.Copy(System.BitConverter.GetBytes((short)(num * 2)), 0, recs, offset, 2);	// length of data to follow
                offset += 2;
                for (int ii = 0; ii < num; ii++)
                {
                    System.Array.Copy(System.BitConverter.GetBytes((short)PageItemIndexes[i][ii]), 0, recs, offset, 2);		// actual data
                    offset += 2;
                }
            }
            return offset - originOffset;
		}
        /// <summary>
        /// 增加描述
        /// </summary>
        /// <param name="recs">原始数据</param>
        /// <param name="offset">偏移</param>
        /// <returns>偏移</returns>
        internal int WriteItemNames(byte[] recs, int offset)
		{
            // Each page field's names follow a count record, and each name is written by
            // PivotCacheField.FV3KOagYu.
            int originOffset = offset;
            for (int desNum = 0; desNum < ItemNames.Length; desNum++)
            {
                int num = ItemNames[desNum].Length;
                offset += WriteNameCount(recs, offset, num);
                for (int i = 0; i < num; i++)
                    offset += PivotCacheField.FV3KOagYu(recs, offset, ItemNames[desNum][i]);
            }
            return offset - originOffset;
        }
		/// <param name="recs">原始数据</param>
		/// <param name="offset">偏移</param>
		/// <param name="v">作为标识的数字</param>
		/// <returns>偏移</returns>
        internal static int WriteNameCount(byte[] recs, int offset, int v)
		{
            // A 4-byte prefix plus a 2-byte count, 6 bytes in all; the count is cut to a short.
            recs[offset++] = (byte)0xD1;    // record sid
            recs[offset++] = 0x00;
            recs[offset++] = 0x02;          // length of data to follow
            recs[offset++] = 0x00;
            System.Array.Copy(System.BitConverter.GetBytes((short)v), 0, recs, offset, 2);
            return 6;
		}
		
        /// <param name="recs">原始数据</param>
        /// <param name="offset">偏移</param>
        /// <param name="v">作为标识的数字</param>
        /// <returns>偏移</returns>
        internal static int WriteSheetIndex(byte[] recs, int offset, int v)
		{
            // Same 6-byte layout as WriteNameCount, with v cut to a short.
            recs[offset++] = (byte)0xD5;
            recs[offset++] = 0x00;
            recs[offset++] = 0x02;
            recs[offset++] = 0x00;
            // offset to data in record
            System.Array.Copy(System.BitConverter.GetBytes((short)v), 0, recs, offset, 2);
            return 6;
		}
		/// <summary>
		/// 创建来源类型标签
		/// </summary>
		/// <param name="recs">原始数据</param>
		/// <param name="offset">偏移</param>
		/// <param name="v">来源类型</param>
		/// <returns>偏移</returns>
        internal static int WriteSourceType(byte[] recs, int offset, PivotTableSourceType v)
		{
            // The enum is cast to byte before widening to short, so only its low 8 bits are
            // written.
            recs[offset++] = (byte)0xE3;
            recs[offset++] = 0x00;
            recs[offset++] = 0x02;
            recs[offset++] = 0x00;
            System.Array.Copy(System.BitConverter.GetBytes((short)(byte)v), 0, recs, offset, 2);
            return 6;
		}
		/// <summary>
		/// 区域转换 
		/// </summary>
		/// <param name="book">工作簿</param>
		/// <param name="name">范围名称</param>
		/// <returns>范围</returns>
        internal static object[] ResolveRangeTarget(WorksheetCollection book, string name)
		{
		    // Splits the text into a sheet part and the rest, then tries three readings in turn: a
		    // table name, a column span of a table, and finally a cell reference. A sheet that is
		    // not named stays null.
		    string[] r_name = NumericTextParsing.NumericText.LqfPMkVAk(name);
		    String sname = r_name[0];
		    String cname = r_name[1];
		    Worksheet tsh = null;
		    if ( sname != null )
			    tsh = book[sname];
		    Object ro = null;

		    object[] v = new object[2];
		    //表格
		    ListObject table = book.kdQeZYtbA(cname);
		    // A name that matches a table returns the table with the sheet from the name, or the
		    // table's own sheet when the name has none.
		    if (table != null)
		    {
			    // A table match returns the sheet named in the text, or the table's own sheet when
			    // the text names none.
			    v[0] = table;
			    v[1] = tsh != null ? tsh : table.DataRange.Worksheet;
			    return v;
		    }

		    //下面检查是否是一个范围
		    Object[] v2 = new Object[4];
		    for (int ie = 0; ie < book.Count; ie++)
		    {
				Worksheet sh = book[ie];
			    if ( sh.ListObjects.Count > 0 )
				    for (int ito = 0; ito < sh.ListObjects.Count; ito++)
				    {
						ListObject to = sh.ListObjects[ito];
					    // A table is tried only when the text is at least as long as its display
					    // name, contains ':', and ends with a resource suffix.
					    if (cname.Length < to.DisplayName.Length || cname.IndexOf(':') == -1 || !cname.EndsWith(Resources2.FeatureFlags.IUuZohKNx(101378)))
					    {
						    continue;
					    }
					    cname = cname.Replace(Resources2.FeatureFlags.IUuZohKNx(101384), Resources2.FeatureFlags.IUuZohKNx(101392)).Replace(Resources2.FeatureFlags.IUuZohKNx(101398), Resources2.FeatureFlags.IUuZohKNx(101406));
					    String header = cname.Substring(0, to.DisplayName.Length);
					    if (header != to.DisplayName)
						    continue;

					    // The start field name skips two characters after the table name and drops
					    // one before the colon; the end field name skips two after the colon and
					    // drops the last two.
					    int mis = cname.IndexOf(':');
					    String startField = cname.Substring(header.Length + 2, mis - header.Length - 3);
					    String endField = cname.Substring(mis + 2, cname.Length - mis - 4);

					    // IndexOfName gives positions within the table's columns; the span is
					    // returned only when both names are found.
					    int o = to.ListColumns.IndexOfName(startField);
					    int e = to.ListColumns.IndexOfName(endField);
					    if (o != -1 && e != -1)
					    {
						    v2[0] = to;
						    v2[1] = to.DataRange.Worksheet;
						    v2[2] = o;
						    v2[3] = e;
						    return v2;
					    }
				    }
		    }
		    // The remaining text is parsed as a reference relative to the named sheet, or with
		    // index -1 when there is none; a failed parse throws.
		    ro = NumericTextParsing.NumericText.JQuy6Bbf6(book, tsh == null ? -1 : tsh.Index, cname.ToCharArray());
		    if (ro == null)
			    throw new System.ArgumentException(Resources2.FeatureFlags.IUuZohKNx(101412));
            // The sheet may be null here, in which case CreateSourceArea falls back to the cache's
            // Sheet.
            v[0] = ro;
            v[1] = tsh;
            return v;
		}
	}
}
