/*
 * Reads one pivot table definition from a binary record stream into a PivotTableData, and can then
 * load that table's cache from another archive entry. LoadPivotTable reads a packed type code for
 * each record and hands off to nested readers for the source, cache fields, definition header and
 * extensions. Each nested reader loops on its own type codes until it meets its end record, skips
 * unknown records by their varint length, and then returns to its caller. All readers share the
 * reader, buffer, recordType and pivotTable fields, and the sheet field carries the current
 * worksheet from one source reader to the next. ResolveCacheSource must run after LoadPivotTable,
 * because it needs the relation id that the definition header supplies.
 */
using System;
using System.Collections;
using System.IO;
using Aspose.Cells;
using Aspose.Cells.Pivot;
using App.CellFormatting;
using App.ShapeLinks;
using BinaryRecordEnumConversion;
using DefinedNameEntries;
using Descriptors;
using PivotCacheItems;
using FormulaCollections;
using Formulas;
using RecordFieldCoding;
using PivotAreaReferences;
using PivotCacheFields;
using Pivot.Cache;
using ExternalCacheLoading;
using PivotAxisItems;

namespace PivotTableLoading
{
	/// <summary>
	/// Call LoadPivotTable first; until then pivotTable is null, so GetPivotTable returns null and
	/// ResolveCacheSource has no table or relation id to work with.
	/// </summary>
	internal class PivotTableLoader
	{
		#region Fields
		/// <summary>
		/// Supplies ReadRecordBytes, which reads the body of the current record into a byte array,
		/// and is also passed on to the external cache loader.
		/// </summary>
		private BinaryWorkbookLoading.WorkbookLoader loader;
		private Workbook workbook;
		private PackageArchives.PackageArchive archive;
		/// <summary>
		/// Gives access to the workbook and to the alias table that ResolveCacheSource reads.
		/// </summary>
		private SheetImportRegistry.WorksheetRegistry registry;
		/// <summary>
		/// Set by LoadPivotTable and used by every reader; all nested loops advance this same
		/// stream, so their order of calls matches the order of the records.
		/// </summary>
		private BinaryStreams.VarIntReader reader;
		private Pivot.Cache.PivotTableData pivotTable;
		/// <summary>
		/// The workbook's pivot cache collection; each loaded table is added to it, and its count
		/// becomes the table's StorageId.
		/// </summary>
		private PivotCacheCollections.PivotCacheCollection pivotTables;
		/// <summary>
		/// The current worksheet, shared between ReadRange and ReadWorksheetSource; a named-range
		/// lookup can replace it, and a later reader may use the value an earlier one left.
		/// </summary>
		private Worksheet sheet;

		/// <summary>
		/// The last type code read; each nested loop overwrites it, so after a reader returns it
		/// holds that reader's end code.
		/// </summary>
		private int recordType;
		/// <summary>
		/// The body of the most recent record; each ReadRecordBytes call replaces it, so each
		/// reader parses it before reading the next record.
		/// </summary>
		private byte[] buffer;
		private int recordLength;
		private string entryName;

		private string cacheId;
		private string sourceFormula;
		/// <summary>
		/// Filled by ReadDefinitionHeader and used as the key into the alias table in
		/// ResolveCacheSource; it stays null if no definition header record appears.
		/// </summary>
		private string cacheRelationId;
		#endregion
		/// <summary>
		/// Only stores its arguments and looks up the workbook's pivot caches; no records are read
		/// until LoadPivotTable is called.
		/// </summary>
		internal PivotTableLoader(BinaryWorkbookLoading.WorkbookLoader workbookLoader, 
			SheetImportRegistry.WorksheetRegistry worksheetRegistry, string name, string id,
			PackageArchives.PackageArchive packageArchive, string formula)
		{
			loader=workbookLoader;
			registry=worksheetRegistry;
			entryName=name;
			pivotTables=worksheetRegistry.Workbook.Worksheets.GetPivotCaches();
			workbook = worksheetRegistry.Workbook;
			cacheId = id ;
			archive = packageArchive ;
			sourceFormula = formula;
		}

		internal Pivot.Cache.PivotTableData GetPivotTable()
		{
			return pivotTable;
		}

		internal void LoadPivotTable(BinaryStreams.VarIntReader recordReader)
		{
			reader=recordReader;
			pivotTable = new Pivot.Cache.PivotTableData(pivotTables);
			// The cache id text becomes the table's numeric source index.
			pivotTable.SourceIndex = EnumConverters.ParseInvariantInt(cacheId );
			// StorageId takes the collection's count before FV3KOagYu is called with the table.
			pivotTable.StorageId = pivotTables.Count;
			pivotTable.SourceFormula = sourceFormula ;
			pivotTables.FV3KOagYu(pivotTable);
			// f60nenXeL is kept at the largest SourceIndex seen so far; for example, after tables
			// with ids 2 and 5 it holds 5.
			if( pivotTable.SourceIndex > pivotTables.f60nenXeL )
			{
				pivotTables.f60nenXeL = pivotTable.SourceIndex ;
			}

			while(true)
			{
				// Reads records until the 180 end record; each case either parses a record fully
				// or skips its body, so the next ReadPackedInt always starts at a record boundary.
				recordType = reader.ReadPackedInt();
				switch(recordType)
				{
					case 185:
						ReadSource(); //source
						break;
					// Type 184 also ends a cache field, but ReadCacheField consumes that one
					// itself, so any 184 reaching this loop is skipped like other unhandled types.
					case 181:
					case 182:
					case 184:
						recordLength=reader.ReadVarInt();
						reader.Skip(recordLength);
						break;
					case 183:
						ReadCacheField();	//ViewDefinition
						break;
					case 179:
						ReadDefinitionHeader();
						break;
					case 245:
						ReadExtension(); //Extension
						break;
					case 180:
						// The end record is followed by a single byte, which is skipped instead of
						// reading a length.
						reader.Skip(1);
						return;
					default:
						recordLength=reader.ReadVarInt();
						reader.Skip(recordLength);
						break;
				}
			}
		}

		/// <summary>
		/// Parses the flags, two integers and the cache relation id from the header record.
		/// </summary>
		private void ReadDefinitionHeader()
		{
			buffer=loader.ReadRecordBytes(reader);
			// Bit 0 of byte 3 sets flag 1 and bit 2 sets the text flag; for example, 0x05 sets
			// both and 0x04 sets only the text flag.
			byte b = buffer[3];
			if((b & 1) == 1) 
				pivotTable.SetFlag(true, 1);
			else
				pivotTable.SetFlag(false, 1);
			if( (b & 4) != 0) 
				pivotTable.SetTextFlag(true);
			else
				pivotTable.SetTextFlag(false);
			pivotTable.SelectedIndex = BitConverter.ToInt32(buffer, 4);
			pivotTable.ReservedCode = BitConverter.ToInt32(buffer, 17);
			// The strings start at offset 21; the first is read only to move the offset forward,
			// and the second is kept as the relation id used by ResolveCacheSource.
			int i = 21;
			// The offset is passed by reference, so each read continues from where the previous
			// one left it.
			RecordFieldCodec.eekRPfKlg( buffer , ref i );
			cacheRelationId = RecordFieldCodec.eekRPfKlg( buffer , ref i );
		}

		private void ReadSource()
		{
			buffer=loader.ReadRecordBytes(reader);
			// The first integer of the record selects the source type, and that type decides
			// whether nested source records are parsed.
			int type = BitConverter.ToInt32(buffer, 0);
			pivotTable.SourceType = EnumConverter.xTttZGEnk(type);

			// Only list and consolidation sources have child records here; their loop ends at the
			// 186 end record.
			if( pivotTable.SourceType == PivotTableSourceType.ListDatabase || pivotTable.SourceType == PivotTableSourceType.Consilidation )
			{
				while(true)
				{
					recordType = reader.ReadPackedInt();
					switch(recordType)
					{
						case 187:
							ReadWorksheetSource();
							break;
						case 207:
							ReadConsolidation();
							break;
						case 186:
							reader.Skip(1);
							return;
						default:
							recordLength=reader.ReadVarInt();
							reader.Skip(recordLength);
							break;
					}
				}
			}
			else
			{
				// Any other source type is not parsed here: the entry name and cache id are added
				// to m3WWAx0NW, and the table is marked with IsSharedCache.
				DefinedNameEntry  warning=new DefinedNameEntry();
				warning.ho7Z6qjDO=entryName ;
				warning.aENNXZB04=cacheId ;
				workbook.ati.Scanner.m3WWAx0NW.Add(warning);
				pivotTable.IsSharedCache = true ;
			}
		}

		private void ReadConsolidation()
		{
			// The body of the consolidation header is read only to move past it; only its child
			// records are used.
			buffer=loader.ReadRecordBytes(reader);
			while(true)
			{
				recordType = reader.ReadPackedInt();
				switch(recordType)
				{
					case 208:
						reader.Skip(1);
						return;
					case 209:
						ReadPageItems();
						break;
					case 215:
						ReadRangeList();
						break;
					default:
						recordLength=reader.ReadVarInt();
						reader.Skip(recordLength);
						break;
				}
			}
		}

		//Location
		private void ReadRangeList()
		{
			// The first integer is the number of ranges; it sizes PageItemIndexes, and each 217
			// record fills the next slot in order.
			buffer=loader.ReadRecordBytes(reader);
			ArrayList arl = new ArrayList();
			int jj = 0;
			int kk = BitConverter.ToInt32(buffer, 0);
			// A negative count would fail the array allocation, so it is rejected first as invalid
			// data.
			EnsureValidRecord(kk >= 0);
			pivotTable.PageItemIndexes = new int[kk][];
			do
			{
				recordType = reader.ReadPackedInt();
				switch(recordType)
				{
					case 217:
						ReadRange(arl, jj);
						jj = jj + 1;
						break;
					// The 216 end record only stops the loop; its trailing byte is skipped after
					// the loop, not inside the switch.
					case 216:
						break;
					default:
						recordLength=reader.ReadVarInt();
						reader.Skip(recordLength);
						break;
				}
			}while(recordType!=216);

			// SourceAreas is set only when at least one range was resolved; if every range failed
			// or there were none, it keeps its earlier value.
			if(arl.Count !=0)
			{
				pivotTable.SourceAreas=new SheetRangeRecord[arl.Count];
				for(int j=0;j<arl.Count;j++)
					pivotTable.SourceAreas[j]=(SheetRangeRecord)arl[j];
			}
			reader.Skip(1);
		}

		/// <summary>
		/// Parses one consolidation range: four integers into PageItemIndexes, then either a sheet
		/// name with a cell area, or a named range.
		/// </summary>
		private void ReadRange(ArrayList areas, int index)
		{
			buffer=loader.ReadRecordBytes(reader);
			// Checks that index is inside the array sized by ReadRangeList, so more 217 records
			// than the declared count end with an InvalidData exception.
			EnsureValidRecord(index >= 0 && index < pivotTable.PageItemIndexes.Length);
			pivotTable.PageItemIndexes[index] = new int[4];
			pivotTable.PageItemIndexes[index][0] = BitConverter.ToInt32(buffer, 0);
			pivotTable.PageItemIndexes[index][1] = BitConverter.ToInt32(buffer, 4);
			pivotTable.PageItemIndexes[index][2] = BitConverter.ToInt32(buffer, 8);
			pivotTable.PageItemIndexes[index][3] = BitConverter.ToInt32(buffer, 12);
			// Bit 0 of byte 16 marks a named-range source; in byte 18, bit 1 means a sheet name
			// follows and bit 0 means a further string follows, which is read only to move past
			// it.
			byte b1 = buffer[16];
			bool isNameSource=((b1 & 1)==1);

			byte b2 = buffer[18];
			bool refreshOnOpen = ((b2 & 1)==1);
			bool hasName = (b2 & 2) == 0?false:true;

			string rangeName = null; //Range name
			string sheetName =null;
			string name=null;
			SheetRangeRecord rangeRecord = null;
			CellArea dataCellArea = new CellArea();

			// The optional strings start at offset 19 and are read in a fixed order: sheet name,
			// skipped string, then range name or cell area.
			int offset =19;
			if( hasName )
				name = RecordFieldCodec.eekRPfKlg(buffer, ref offset);
			if( refreshOnOpen )
				RecordFieldCodec.eekRPfKlg(buffer, ref offset);

			if(isNameSource) 
				rangeName = RecordFieldCodec.eekRPfKlg(buffer, ref offset);
			else
				dataCellArea =  RecordFieldCodec.BnoZQKGn4(buffer, offset);

			Range data;

			// With a sheet name and no range name, the source is the explicit cell area on that
			// sheet.
			if( rangeName ==null && name!=null)
			{
				// find the sheetName
				sheet = workbook.Worksheets[name];
				// If the sheet cannot be found, a warning entry is recorded, the table is marked
				// IsSharedCache, and this range is left out of areas.
				if(sheet ==null)
				{
					DefinedNameEntry  warning=new DefinedNameEntry();
					warning.ho7Z6qjDO=entryName ;
					warning.aENNXZB04=cacheId ;
					workbook.ati.Scanner.m3WWAx0NW.Add(warning);
					pivotTable.IsSharedCache = true ;
					return;
				}			

				// Row and column counts are inclusive; for example, rows 0 to 9 and columns 0 to 3
				// give a 10 by 4 range.
				data = new Range(dataCellArea.StartRow,
					dataCellArea.StartColumn,dataCellArea.EndRow-dataCellArea.StartRow+1,
					dataCellArea.EndColumn-dataCellArea.StartColumn+1,sheet.Cells);

				// The check on the sheet name selects one of two resource-built prefixes; both
				// forms end with the range's address.
				if(NumericTextParsing.NumericText.KYbv85kHv(sheet.Name))
					sheetName = Resources2.FeatureFlags.IUuZohKNx(93114) + sheet.Name +Resources2.FeatureFlags.IUuZohKNx(93120)+ data.GetAddress();
				else
					sheetName = sheet.Name +Resources2.FeatureFlags.IUuZohKNx(93128)+ data.GetAddress();

				rangeRecord=new SheetRangeRecord(pivotTable, sheet, sheetName);
				rangeRecord.Area = data;
				rangeRecord.SHJIextc9 = data;
				areas.Add(rangeRecord);
				rangeRecord.Sheet .Name = name;

				pivotTable.FieldCount = data.ColumnCount;
				pivotTable.SourceColumnCount = data.ColumnCount;
				// The first row is not counted as a record, so 10 rows give RecordCount 9 and
				// FieldCount is the column count.
				pivotTable.RecordCount = data.RowCount-1;
				pivotTable.Sheet = sheet;
				pivotTable.Fields = new ArrayList(pivotTable.SourceColumnCount);
			
				// The cache is sized for the larger of the record count and ReservedCode; for
				// example, 9 records with ReservedCode 20 give 20 rows.
				int maxCount=Math.Max(pivotTable.RecordCount , pivotTable.ReservedCode );
				pivotTable.RecordCache = new PivotDataStorageProvider(pivotTable, maxCount, pivotTable.SourceColumnCount);
				return;
			}

			// From here the source is a named range; a given sheet name only limits the first
			// lookup to that sheet.
			if(name!=null)
			{
				sheet = workbook.Worksheets[name];
				if(sheet == null)
				{
					DefinedNameEntry  warning=new DefinedNameEntry();
					warning.ho7Z6qjDO=entryName ;
					warning.aENNXZB04=cacheId ;
					workbook.ati.Scanner.m3WWAx0NW.Add(warning);
					pivotTable.IsSharedCache = true ;
					return;
				}			
			}

			bool isWorksheetNull = false ;
			// Index -1 is passed when no sheet name was given; otherwise the sheet found above
			// supplies its index.
			int si = name==null ? -1: sheet.Index;
			Aspose.Cells.Name definedName = workbook.Worksheets.Names.SF9q1prHW(rangeName ,si);
			Range namedRange = null;

			// first occurs at sheet level, then the workbook
			if( definedName == null )
			{
				isWorksheetNull = true ;
				// When the sheet-level lookup finds nothing, the workbook-wide name is tried.
				definedName = workbook.Worksheets.Names[rangeName];
			}
			
			if( definedName == null )
			{
				DefinedNameEntry  warning=new DefinedNameEntry();
				warning.ho7Z6qjDO=entryName ;
				warning.aENNXZB04=cacheId ;
				workbook.ati.Scanner.m3WWAx0NW.Add(warning);
				pivotTable.IsSharedCache = true ;
				return;
			}

			// For a workbook-level name, the sheet is taken from the range the name refers to;
			// after a sheet-level match, sheet keeps its current value.
			if( isWorksheetNull && definedName.GetRange()!=null)
				sheet = definedName.GetRange().Worksheet ;

			namedRange = definedName.GetRange() ;
			// A name that has no range is handled like a missing name: a warning is recorded and
			// the table is marked IsSharedCache.
			if( namedRange == null )
			{
				DefinedNameEntry  warning=new DefinedNameEntry();
				warning.ho7Z6qjDO=entryName ;
				warning.aENNXZB04=cacheId ;
				workbook.ati.Scanner.m3WWAx0NW.Add(warning);
				pivotTable.IsSharedCache = true ;
				return ;
			}

			rangeRecord=new SheetRangeRecord(pivotTable, sheet, rangeName);
			rangeRecord.Area = namedRange;
			rangeRecord.SHJIextc9 = namedRange;
			areas.Add(rangeRecord);

			pivotTable.FieldCount = namedRange.ColumnCount;
			pivotTable.SourceColumnCount = namedRange.ColumnCount;
			pivotTable.RecordCount = namedRange.RowCount -  1;
			pivotTable.Sheet = sheet ;
			pivotTable.Fields = new ArrayList(pivotTable.SourceColumnCount);
			// Unlike the cell-area branch, this cache is sized by RecordCount alone, without
			// comparing it to ReservedCode.
			pivotTable.RecordCache = new PivotDataStorageProvider(pivotTable, pivotTable.RecordCount, pivotTable.SourceColumnCount);

		}

		//PageItems
		private void ReadPageItems()
		{
			buffer=loader.ReadRecordBytes(reader);
			// The first integer is the number of page fields, and it sizes ItemNames.
			int count = BitConverter.ToInt32( buffer , 0 );
			// With AutoPageFields set, ItemNames has a single slot whatever the count is, so a
			// second 211 record fails the bounds check in ReadPageItemNames.
			if(!pivotTable.AutoPageFields)
			{
				EnsureValidRecord(count >= 0);
				pivotTable.ItemNames = new string[count][];
			}
			else
				pivotTable.ItemNames = new string[1][];
			int i=0 ;

			while(true)
			{
				recordType = reader.ReadPackedInt();
				switch(recordType)
				{
					case 211:
						ReadPageItemNames(i);	//PageFields
						i = i + 1;
						break;
					case 210:
						reader.Skip(1);
						return;
					default:
						recordLength=reader.ReadVarInt();
						reader.Skip(recordLength);
						break;															
				}
			}
		}

		/// <summary>
		/// Fills one ItemNames slot with the strings from the following 213 records, in order,
		/// until the 212 end record.
		/// </summary>
		private void ReadPageItemNames(int index)
		{
			buffer=loader.ReadRecordBytes(reader);
			int kk = BitConverter.ToInt32(buffer, 0);
			EnsureValidRecord(index >= 0 && index < pivotTable.ItemNames.Length);
			// kk is the declared number of names; if fewer 213 records follow, the remaining
			// entries stay null, and if more follow, the check below throws.
			EnsureValidRecord(kk >= 0);
			string[] xStr = pivotTable.ItemNames[index] = new string[kk];

			int jj = 0,k=0;
			while(true)
			{
				recordType = reader.ReadPackedInt();
				switch(recordType)
				{
					case 213:
						buffer=loader.ReadRecordBytes(reader);
						k = 0;
						EnsureValidRecord(jj < xStr.Length);
						// Each name record holds a single string at offset 0.
						xStr[jj++] = RecordFieldCodec.eekRPfKlg(buffer,ref k);
						break;
					case 212:
						reader.Skip(1);
						return;
					default:
						recordLength=reader.ReadVarInt();
						reader.Skip(recordLength);
						break;
				}
			}

		}
		/// <summary>
		/// Reads a worksheet source, either a sheet name with a cell area or a named range, and
		/// sets the table's field and record counts from it.
		/// </summary>
		private void ReadWorksheetSource()
		{
			ArrayList arl = new ArrayList();
			SheetRangeRecord rangeRecord = null;
			string rangeName = null, sheetName =null, range =null, name=null;
			int i = 3;

			buffer=loader.ReadRecordBytes(reader);
			bool isDa = false ;

			// Bit 0 of byte 0 chooses the form: clear means sheet name plus cell area, set means a
			// named range; the strings start at offset 3.
			if((buffer[0] & 1) == 0 )
			{
				name=RecordFieldCodec.eekRPfKlg(buffer, ref i);	// worksheet name

				// A null or empty name falls back to the current sheet field; if that is also
				// null, the method returns without adding a source area or a warning.
				Worksheet ws = (name ==null || name=="")? sheet:workbook.Worksheets[name] ;
				if( ws == null ) return ;
				CellArea  dataCellArea =  RecordFieldCodec.BnoZQKGn4(buffer, i);
				Range data = new Range(dataCellArea.StartRow,
					dataCellArea.StartColumn,dataCellArea.EndRow-dataCellArea.StartRow+1,
					dataCellArea.EndColumn-dataCellArea.StartColumn+1,ws.Cells);

				if(NumericTextParsing.NumericText.KYbv85kHv(ws.Name))
					sheetName = Resources2.FeatureFlags.IUuZohKNx(93154) + ws.Name +Resources2.FeatureFlags.IUuZohKNx(93160)+ data.GetAddress();
				else
					sheetName = ws.Name +Resources2.FeatureFlags.IUuZohKNx(93168)+ data.GetAddress();

				rangeRecord=new SheetRangeRecord(pivotTable, ws, sheetName);
				rangeRecord.Area = data;
				rangeRecord.SHJIextc9 = data;
				arl.Add(rangeRecord);
				rangeRecord.Sheet .Name = name ;

				pivotTable.FieldCount = data.ColumnCount;
				pivotTable.SourceColumnCount = data.ColumnCount;
				// As in ReadRange, the first row is excluded, and the cache is sized for the
				// larger of RecordCount and ReservedCode.
				pivotTable.RecordCount = data.RowCount-1;
				pivotTable.Sheet = ws;
				pivotTable.Fields = new ArrayList(pivotTable.SourceColumnCount);

				int maxCount=Math.Max(pivotTable.RecordCount , pivotTable.ReservedCode );
				pivotTable.RecordCache = new PivotDataStorageProvider(pivotTable, maxCount, pivotTable.SourceColumnCount);
			}
			else
			{
				if( isDa )
					name = RecordFieldCodec.eekRPfKlg(buffer, ref i);	// worksheet name

				rangeName = RecordFieldCodec.eekRPfKlg(buffer, ref i);	//range name
				// A leading equals sign is removed before the lookup, so "=Data" is looked up as
				// "Data".
				if( rangeName .StartsWith("="))
					rangeName = rangeName.Substring(1);

				bool isWorksheetNull = name==null ||name==""  ;
				bool defaultWorkbook = false ;

				// The sheet-level lookup uses the index of the current sheet field whenever a
				// sheet name is present; otherwise -1 is passed.
				int si=isWorksheetNull?-1: sheet.Index;
				Aspose.Cells.Name definedName = workbook.Worksheets.Names.SF9q1prHW(rangeName ,si);
				Range namedRange = null;
				if( definedName == null ) 
				{
					defaultWorkbook = true ;
					definedName = workbook.Worksheets.Names[rangeName];
				}

				// An unknown name or a name without a range leaves only SheetName set to the range
				// name; no counts, cache or source area are set, and RawChunks is left as it was.
				if( definedName == null )		// avoid when the name is invalid
				{
					pivotTable.SheetName = rangeName ;
					return ;
				}

				if(defaultWorkbook && definedName.GetRange() !=null)
					sheet = definedName.GetRange().Worksheet;

				namedRange = definedName.GetRange();
				if(namedRange == null ) 
				{
					pivotTable.SheetName = rangeName ;
					return ;
				}
				else
					range = namedRange.GetAddress();

				// With a sheet name, the label is the sheet plus the range address, using the same
				// two-prefix choice as above; without one, the label is the bare range name.
				if(!isWorksheetNull) 
				{
					if(NumericTextParsing.NumericText.KYbv85kHv(sheet.Name))
						sheetName = Resources2.FeatureFlags.IUuZohKNx(93180)+ sheet.Name + Resources2.FeatureFlags.IUuZohKNx(93186) +range;
					else
						sheetName = sheet.Name + Resources2.FeatureFlags.IUuZohKNx(93194)+ range;
				}
				else sheetName = rangeName;

				rangeRecord=new SheetRangeRecord(pivotTable, sheet, sheetName);
				rangeRecord.Area = namedRange;
				rangeRecord.SHJIextc9 = namedRange;
				arl.Add(rangeRecord);

				pivotTable.FieldCount = namedRange.ColumnCount;
				pivotTable.SourceColumnCount = namedRange.ColumnCount;
				pivotTable.RecordCount = namedRange.RowCount - 1;
				pivotTable.Sheet = sheet ;
				pivotTable.Fields = new ArrayList(pivotTable.SourceColumnCount);
			}

			// RawChunks is cleared only on the two success paths; each early return leaves it
			// unchanged.
			pivotTable.RawChunks = null;

			if(arl.Count!=0)
			{
				pivotTable.SourceAreas=new SheetRangeRecord[arl.Count];
				for(int j=0;j<arl.Count;j++)
					pivotTable.SourceAreas[j]=(SheetRangeRecord)arl[j];
			}
		}

		//ViewDefinition
		private void ReadCacheField()
		{
			// Byte 1 bit 0 marks a field with its own data, whose length-prefixed bytes follow the
			// field name.
			buffer=loader.ReadRecordBytes(reader);

			byte b=buffer[1];
			bool rowMultiDim=false, isSingleFld=((b &   0x1)==1);
			
			// The field starts with method_3(false); ReadSharedItems switches it to true once any
			// item record is read.
			PivotCacheField    fld = new PivotCacheField(pivotTable);
			fld.method_3(false);
			
			//init
			if(pivotTable.Fields==null ) pivotTable.Fields = new ArrayList();
			pivotTable.Fields.Add(fld );		//even sigle field is pushed in the field list

			// The field name string starts at offset 20; later reads continue from the offset it
			// leaves.
			int offset=20;
			fld.lZVmjYsW0 = RecordFieldCodec.eekRPfKlg(buffer, ref offset);
			if(rowMultiDim) 
				RecordFieldCodec.eekRPfKlg(buffer, ref offset);
			
			if(isSingleFld) 
			{
				fld.method_19(true) ;
				int pf = BitConverter.ToInt32(buffer , offset);
				if( pf >0)
				{
					// The length must fit after its own 4-byte prefix; for example, with a 40-byte
					// buffer and offset 30, at most 6 bytes are allowed.
					EnsureValidRecord(pf <= buffer.Length - offset - 4);
					fld.kOm1K1CHu = new byte[pf];
					Array.Copy(buffer, offset + 4, fld.kOm1K1CHu, 0, pf);
					fld.KYbv85kHv =new ArrayList();
				}
			}
			// A new item list is made for each field; ReadSharedItems appends to it until the 190
			// end record.
			fld.mJSUNv6uL = new ArrayList();
			while(true)
			{
				recordType = reader.ReadPackedInt();
				switch(recordType)
				{
					case 189:
						ReadSharedItems(fld);
						break;
					case 219:
						ReadFieldGroup(fld);
						break;
					case 184:
						reader.Skip(1);
						return;
					default:
						recordLength=reader.ReadVarInt();
						reader.Skip(recordLength);
						break;
				}
			}
		}

		private void ReadFieldGroup(PivotCacheField field)
		{
			buffer=loader.ReadRecordBytes(reader);
			// The group object is attached to the field before its child records are read, so
			// later reads update the attached instance.
			PivotGroupRange fr = new PivotGroupRange(field);
			field.SF9q1prHW = fr;
			field.method_21(true);

			// Two integers at offsets 0 and 4 give the group and field indexes; the loop then
			// reads children, items and range properties until the 220 end record.
			fr.GroupIndex = BitConverter.ToInt32(buffer, 0);
			fr.FieldIndex = BitConverter.ToInt32(buffer, 4);

			while(true)
			{
				recordType = reader.ReadPackedInt();
				switch(recordType)
				{
					case 225:
						ReadGroupChildren(fr);
						break;
					case 220:
						reader.Skip(1);
						return;
					case 221:
						ReadGroupItems(fr);
						break;
					case 223:
						ReadRangeProperties(fr);
						break;
					default:
						recordLength=reader.ReadVarInt();
						reader.Skip(recordLength);
						break;													
				}
			}
		}

		private void ReadRangeProperties(PivotGroupRange group)
		{
			buffer=loader.ReadRecordBytes(reader);
			
			// Byte 1 holds the flags: bit 0 auto start, bit 1 auto end, bit 2 date bounds instead
			// of numbers.
			group.GroupByType = EnumConverter.JQuy6Bbf6(buffer[0]);
			group.AutoStartFlag = (buffer[1] & 1) == 0 ?false:true;
			group.AutoEndFlag = (buffer[1] & 2) == 0?false:true;

			if((buffer[1] & 4) != 0)
			{
				// The start and end bounds are doubles at offsets 2 and 10 in either case; only
				// how they are stored differs.
				double d1 = BitConverter.ToDouble(buffer,2);
				double d2 = BitConverter.ToDouble(buffer,10);

				group.StartDate = CellsHelper.GetDateTimeFromDouble(d1, false);
				group.EndDate = CellsHelper.GetDateTimeFromDouble(d2, false);
			}
			else
			{
				group.StartNumberValue = BitConverter.ToDouble(buffer, 2);
				group.EndNumberValue = BitConverter.ToDouble(buffer, 10);
			}
			// The step at offset 18 is read for both date and number groups.
			group.StepValue = BitConverter.ToDouble(buffer, 18);
		}

		/// <summary>
		/// Collects the integer at offset 0 of each 26 record into a new Children list, until the
		/// 226 end record.
		/// </summary>
		private void ReadGroupChildren(PivotGroupRange group)
		{
			buffer=loader.ReadRecordBytes(reader);
			group.Children = new ArrayList();

			while(true)
			{
				recordType = reader.ReadPackedInt();
				switch(recordType)
				{
					case 26:
						buffer=loader.ReadRecordBytes(reader);
						group.Children.Add(BitConverter.ToInt32(buffer, 0));
						break;
					case 226:
						reader.Skip(1);
						return;
					default:
						recordLength=reader.ReadVarInt();
						reader.Skip(recordLength);
						break;
				}
			}
		}

		/// <summary>
		/// Builds a new Items list from single-value records 20 to 25 and from array records of
		/// type 191, until the 222 end record.
		/// </summary>
		private void ReadGroupItems(PivotGroupRange group)
		{
			buffer=loader.ReadRecordBytes(reader);
			group.Items =new ArrayList();
			CacheItem item;
			int offset;

			while(true)
			{
				recordType = reader.ReadPackedInt();
				switch(recordType)
				{
					case 25:				// date time
						buffer=loader.ReadRecordBytes(reader);
						item = new CacheItem();
						item.aENNXZB04 = ReadDate(buffer, 0);
						group.Items.Add(item);
						break;
					case 24:				// string
						buffer=loader.ReadRecordBytes(reader);
						item = new CacheItem();
						offset = 0;
						item.aENNXZB04 = RecordFieldCodec.eekRPfKlg(buffer, ref offset);
						group.Items.Add(item);
						break;
					case 23:				// error value
						buffer=loader.ReadRecordBytes(reader);
						item = new CacheItem();
						// Each of the seven listed codes maps to its own resource string; any
						// other code adds the item with aENNXZB04 unassigned.
						switch(buffer[0])
						{
							case 0:
								item.aENNXZB04 = Resources2.FeatureFlags.IUuZohKNx(93236);
								break;
							case 7:
								item.aENNXZB04 = Resources2.FeatureFlags.IUuZohKNx(93218);
								break;
							case 15:
								item.aENNXZB04 = Resources2.FeatureFlags.IUuZohKNx(93200);
								break;
							case 23:
								item.aENNXZB04 = Resources2.FeatureFlags.IUuZohKNx(93268);
								break;
							case 29:
								item.aENNXZB04 = Resources2.FeatureFlags.IUuZohKNx(93252);
								break;
							case 36:
								item.aENNXZB04 = Resources2.FeatureFlags.IUuZohKNx(93294);
								break;
							case 42:
								item.aENNXZB04 = Resources2.FeatureFlags.IUuZohKNx(93282);
								break;
						}
						group.Items.Add(item);
						break;
					case 191:
						buffer=loader.ReadRecordBytes(reader);

						// Array records hold a 16-bit data type at offset 0, a 32-bit count at
						// offset 2 and values from offset 6.
						int dataType = BitConverter.ToInt16(buffer, 0);
						int count = BitConverter.ToInt32(buffer, 2);
						offset = 6;

						switch(dataType)
						{
							case 1:
								// Doubles and dates take 8 bytes each; for example, three doubles
								// are read at offsets 6, 14 and 22.
								for(int i =0;i<count;i++)
								{
									item = new CacheItem();
									item.aENNXZB04 = BitConverter.ToDouble(buffer, offset);
									group.Items.Add(item);
									offset +=8;
								}
								break;
							case 32:			// date time
								for(int i =0;i<count;i++)
								{
									item = new CacheItem();
									item.aENNXZB04 = ReadDate(buffer, offset);
									group.Items.Add(item);
									offset +=8;
								}
								break;
							case 2:								// string
								for(int i =0;i<count;i++)
								{
									item = new CacheItem();
									item.aENNXZB04 = RecordFieldCodec.eekRPfKlg(buffer, ref offset);
									group.Items.Add(item);
								}
								break;
							case 4:								// Boolean
								for(int i =0;i<count;i++)
								{
									item = new CacheItem();
									item.aENNXZB04 = buffer[offset]==0?false:true;
									group.Items.Add(item);
									offset ++;
								}
								break;
							// Type 3 and unknown types add no items at all here, unlike
							// ReadSharedItems, which still adds one item for each counted entry.
							case 3:                 // null
								break;
							default:
								break;
						}
						break;
					case 22:				// boolean value
						buffer=loader.ReadRecordBytes(reader);
						item = new CacheItem();
						item.aENNXZB04 =buffer[0]==0?false:true;
						group.Items.Add(item);
						break;
					case 21:				// double value
						buffer=loader.ReadRecordBytes(reader);
						item = new CacheItem();
						item.aENNXZB04 = BitConverter.ToDouble(buffer, 0);
						group.Items.Add(item);
						break;
					case 20:				// no item
						buffer=loader.ReadRecordBytes(reader);
						item = new CacheItem();
						// Type 20 adds an item whose value is null, so item positions stay in line
						// with the record sequence.
						item.aENNXZB04 = null;
						group.Items.Add(item);
						break;
					case 222:
						reader.Skip(1);
						return;
					default:
						recordLength=reader.ReadVarInt();
						reader.Skip(recordLength);
						break;
				}
			}
		}
		/// <summary>
		/// Reads the field's flags from a 16-bit value at offset 0, then appends one CacheItem per
		/// value record to the field's item list until the 190 end record.
		/// </summary>
		private void ReadSharedItems(PivotCacheField field)
		{
			buffer=loader.ReadRecordBytes(reader);

			short option = BitConverter.ToInt16(buffer , 0 );

			field.method_15((option & 4) == 0?false:true );   //HasName
			field.method_13((option & 8) == 0?false:true);    //wasSelected
			field.method_30((option & 0x10) == 0?false:true);    //subtotalAtTop
			field.method_7((option & 0x40) == 0?false:true);    //Hiden
			field.method_9((option & 0x80) == 0?false:true);    // showAll
			// Bit 0x200 sets olcDW2MrK directly, while the other flags are set through method
			// calls.
			field.olcDW2MrK = (option & 0x200) == 0?false:true;			// GroupBy

			CacheItem item = new CacheItem() ;
			int offset =  0 ;

			while(true)
			{
				recordType = reader.ReadPackedInt();
				switch(recordType)
				{
					case 31:
						buffer=loader.ReadRecordBytes(reader);
						item = new CacheItem() ;
						offset =  0 ;
						item.aENNXZB04 = RecordFieldCodec.eekRPfKlg(buffer, ref offset);
						// The flag is taken from the first 16 bits of the same record whose string
						// was read from offset 0; option is reused for this, and the field flags
						// above are already set.
						option = BitConverter.ToInt16(buffer , 0 );
						item.ho7Z6qjDO = (option & 2) == 0?false:true;		// isUserDefined

						field.mJSUNv6uL.Add(item );
						field.method_3(true) ;		// always has sItems 
						break;
					case 190:
						reader.Skip(1);
						return;
					case 25:
						buffer=loader.ReadRecordBytes(reader);
						item = new CacheItem() ;
						item.aENNXZB04 = ReadDate(buffer, 0 );

						field.mJSUNv6uL.Add(item );
						field.method_3(true) ;		// always has sItems 
						break;
					case 24:
						buffer=loader.ReadRecordBytes(reader);
						item = new CacheItem() ;
						offset =  0 ;
						item.aENNXZB04 = RecordFieldCodec.eekRPfKlg(buffer, ref offset);

						field.mJSUNv6uL.Add(item );
						field.method_3(true) ;		// always has sItems 
						break;
					case 23:
						buffer=loader.ReadRecordBytes(reader);
						item = new CacheItem() ;
						switch(buffer[0])
						{
							case 0:
								item.aENNXZB04 = Resources2.FeatureFlags.IUuZohKNx(93344);
								break;
							case 7:
								item.aENNXZB04 = Resources2.FeatureFlags.IUuZohKNx(93326);
								break;
							case 15:
								item.aENNXZB04 = Resources2.FeatureFlags.IUuZohKNx(93308);
								break;
							case 23:
								item.aENNXZB04 = Resources2.FeatureFlags.IUuZohKNx(93376);
								break;
							case 29:
								item.aENNXZB04 = Resources2.FeatureFlags.IUuZohKNx(93360);
								break;
							case 36:
								item.aENNXZB04 = Resources2.FeatureFlags.IUuZohKNx(93402);
								break;
							case 42:
								item.aENNXZB04 = Resources2.FeatureFlags.IUuZohKNx(93390);
								break;
						}

						field.mJSUNv6uL.Add(item );
						field.method_3(true) ;		// always has sItems 
						break;
					case 22:
						buffer=loader.ReadRecordBytes(reader);
						item = new CacheItem() ;
						item.aENNXZB04 = buffer[0]==0?false:true;

						field.mJSUNv6uL.Add(item );
						field.method_3(true) ;		// always has sItems 
						break;
					case 21:
						buffer=loader.ReadRecordBytes(reader);
						item = new CacheItem() ;
						item.aENNXZB04 = BitConverter.ToDouble(buffer, 0);

						field.mJSUNv6uL.Add(item );
						field.method_3(true) ;		// always has sItems 
						break;
					case 20:
						buffer=loader.ReadRecordBytes(reader);
						item = new CacheItem() ;
						item.aENNXZB04 = null;

						field.mJSUNv6uL.Add(item );
						field.method_3(true) ;		// always has sItems 
						break;
					case 191:
						buffer=loader.ReadRecordBytes(reader);

						short dataType = BitConverter.ToInt16(buffer, 0);
						int count = BitConverter.ToInt32(buffer, 2);
						offset = 6;

						// Unlike ReadGroupItems, every counted entry adds an item, so an unknown
						// type or type 256 adds items without moving the offset.
						for(int i =0;i<count;i++)
						{
							item =new CacheItem() ;
							switch(dataType)
							{
								case 1:
									item.aENNXZB04 = BitConverter.ToDouble(buffer, offset);
									offset +=8;
									break;
								case 2:								// string
									item.aENNXZB04 = RecordFieldCodec.eekRPfKlg(buffer, ref offset);
									break;
								case 4:								// Boolean
									item.aENNXZB04 = buffer[offset]==0?false:true;
									offset ++;
									break;
								// The error byte uses the same seven-code mapping as the single
								// error record and always moves the offset forward by one.
								case 16:							// error value
									switch(buffer[offset])
									{
										case 0:
											item.aENNXZB04 = Resources2.FeatureFlags.IUuZohKNx(93452);
											break;
										case 7:
											item.aENNXZB04 = Resources2.FeatureFlags.IUuZohKNx(93434);
											break;
										case 15:
											item.aENNXZB04 = Resources2.FeatureFlags.IUuZohKNx(93416);
											break;
										case 23:
											item.aENNXZB04 = Resources2.FeatureFlags.IUuZohKNx(93484);
											break;
										case 29:
											item.aENNXZB04 = Resources2.FeatureFlags.IUuZohKNx(93468);
											break;
										case 36:
											item.aENNXZB04 = Resources2.FeatureFlags.IUuZohKNx(93510);
											break;
										case 42:
											item.aENNXZB04 = Resources2.FeatureFlags.IUuZohKNx(93498);
											break;
									}
									offset ++;
									break;
								case 32:			// date time
									item.aENNXZB04 =ReadDate(buffer, offset);
									offset +=8;
									break;
								case 256:
									item.aENNXZB04 = null;
									break;
								default:
									break;
							}
							field.mJSUNv6uL.Add(item);
						}
						// method_3(true) is called even when the array count is zero.
						field.method_3(true) ;		// always has sItems 
						break;
					default:
						recordLength=reader.ReadVarInt();
						reader.Skip(recordLength);
						break;
				}
			}
		}

		#region Extension
		/// <summary>
		/// Adds one CalculatedItemFormula per 245 record to pivotTable.PivotTables, which is
		/// created on first use.
		/// </summary>
		private void ReadExtension()
		{
			buffer=loader.ReadRecordBytes(reader);

			CalculatedItemFormula formula = new CalculatedItemFormula(pivotTable);

			if( pivotTable.PivotTables==null)
				pivotTable.PivotTables = new FormulaList();
			pivotTable.PivotTables.Add(formula);

			// Layout: sheet index at offset 0, formula length at 4, formula bytes from 8.
			formula.SetSheetIndex( BitConverter.ToInt32(buffer, 0 ));
			int offset = 4;

			int dataLength = BitConverter.ToInt32(buffer , offset );
			// The raw text is set from the evaluated text only when formula bytes exist; a zero
			// length leaves CompiledFormula and the raw text unset.
			if( dataLength >0)
			{
				EnsureValidRecord(dataLength <= buffer.Length - offset - 4);
				formula.CompiledFormula= new byte[dataLength];
				Array.Copy( buffer , offset+4 , formula.CompiledFormula , 0 , dataLength );
				formula.SetRawText( formula.GetEvaluatedText()) ;
			}

			CellFormatOptions pp = new CellFormatOptions() ;
			formula.Pipeline =pp;

			// The records that follow belong to this formula and are read into its new options
			// object until the 248 end record.
			ReadFormatOptions(formula.Pipeline);
		}

		private void ReadFormatOptions(CellFormatOptions options)
		{
			PivotFieldItem fieldItem = null;
			while(true)
			{
				recordType = reader.ReadPackedInt();
				switch(recordType)
				{
					case 248:
						reader.Skip(1);
						return;
					case 247:
						buffer=loader.ReadRecordBytes(reader);
						// Byte 0 is the field index; the 32-bit flags start at offset 4, and
						// SetRuleType gets byte 4, the low byte of that same value.
						options.FieldIndex =buffer[0];

						int iOptions = BitConverter.ToInt32(buffer, 4);
						options.SetRuleType(buffer[4]);  // rowHeaderCaption
						// Bits 0x100 to 0x4000 are the bits of byte 5 and each sets one option.
						options.SetDataOnly((( iOptions &  0x100 ) ==0)?false: true);
						options.SetLabelOnly((( iOptions &  0x200 ) ==0)?false: true);
						options.SetGrandRow((( iOptions &  0x400 ) ==0)?false: true);
						options.SetGrandColumn((( iOptions &  0x800 ) ==0)?false: true);
						options.SetGrandRowSaved((( iOptions &  0x1000 ) ==0)?false: true);
						options.SetCacheBased((( iOptions &  0x2000 ) ==0)?false: true);
						options.SetTablePart((( iOptions &  0x4000 ) ==0)?false: true);
						
						options.SetAxis((byte)((buffer[6] & 0xf)));
						// The low nibble of byte 6 is the axis; the position is the high nibble
						// shifted by 4 plus byte 7. For example, 0x31 with byte 7 at 0 gives axis
						// 1 and position 3, and with byte 7 at 1 gives position 1.
						options.AxisPosition =(byte)(((buffer[6] & 0xf0) >> (4 + buffer[7])) & 0xf);

						break;
					case 251:
						buffer=loader.ReadRecordBytes(reader);
						fieldItem = new PivotFieldItem();
						options.ReferenceList.Add(fieldItem);
						// Only the low 16 bits of the integer at offset 0 are kept.
						fieldItem.method_2((ushort)BitConverter.ToInt32(buffer, 0));

						// The twelve low bits of the 16-bit value at offset 8 each set one member
						// of the item, from bit 0x1 to bit 0x800; bit 0 of byte 10 is passed to
						// method_6.
						int flags = BitConverter.ToInt16(buffer, 8);
						fieldItem.bjsOixt0J = (flags & 0x1) != 0;
						fieldItem.nR2YWmtrx = (flags & 0x2) != 0;
						fieldItem.TCkpZArQK = (flags & 0x4) != 0;
						fieldItem.f60nenXeL = (flags & 0x8) != 0;
						fieldItem.CTA6OEGO5 = (flags & 0x10) != 0;
						fieldItem.m3WWAx0NW = (flags & 0x20) != 0;
						fieldItem.azw = (flags & 0x40) != 0;
						fieldItem.azx = (flags & 0x80) != 0;
						fieldItem.Sk0CBA9Q3 = (flags & 0x100) != 0;
						fieldItem.lZVmjYsW0 = (flags & 0x200) != 0;
						fieldItem.C5vRwEIiY = (flags & 0x400) != 0;
						fieldItem.mJSUNv6uL = (flags & 0x800) != 0;
						fieldItem.method_6((buffer[10] & 1) != 0);
						break;
					case 382:
						buffer=loader.ReadRecordBytes(reader);
						// Values are added to the item created by the most recent 251 record, so
						// this record relies on a 251 record having come first in the same run,
						// since fieldItem starts null.
						if(fieldItem.FV3KOagYu ==null)
							fieldItem.FV3KOagYu = new ArrayList();
						fieldItem.FV3KOagYu.Add(BitConverter.ToInt32(buffer, 0));
						break;
					default:
						recordLength=reader.ReadVarInt();
						reader.Skip(recordLength);
						break;
				}
			}
		}

		#endregion


		/// <summary>
		/// Does nothing when the alias table is null or no relation id was read; otherwise the id
		/// must be present in the table.
		/// </summary>
		internal void ResolveCacheSource()
		{
			Hashtable aliases = registry.ReadAliasTable();
			if(aliases !=null && cacheRelationId !=null )
			{
				if(!aliases.ContainsKey(cacheRelationId))
					throw new Aspose.Cells.CellsException(ExceptionType.InvalidData  ,  "Parsing failed, the PT's id=" + recordType + " does not have a pivot cache parsed.");
				
				ReferenceInfo reference =(ReferenceInfo)aliases[cacheRelationId];
				ExternalCacheLoader cacheLoader =new ExternalCacheLoader(loader, registry, pivotTable, reference.Path, archive);
				// The entry to load is named by a resource prefix plus the file name part of the
				// reference's path; the cache loader parses its bytes into this table.
				string shotname = Resources2.FeatureFlags.IUuZohKNx(93642)+ Path.GetFileName( reference.Path);
				cacheLoader.TD2NIffpX( BinaryWorkbookLoading.WorkbookLoader.ReadEntryBytes(archive , shotname));
			}
		}

		/// <summary>
		/// Raises a CellsException with InvalidData whenever a parsed count, length or index is out
		/// of range, so callers stop before allocating or indexing with it.
		/// </summary>
		private static void EnsureValidRecord(bool condition)
		{
			if(!condition)
				throw new Aspose.Cells.CellsException(ExceptionType.InvalidData, "Parsing failed, the pivot table record is invalid.");
		}

		/// <summary>
		/// Reads an 8-byte date: year and month as 16-bit values, then day, hour, minute and second
		/// as single bytes.
		/// </summary>
		private DateTime ReadDate(byte[] bytes, int offset)
		{
			int year = BitConverter.ToUInt16(bytes, offset);
			int month = BitConverter.ToUInt16(bytes, 2+offset);
			byte t = bytes[4+offset];

			DateTime dt;

			// A day byte of 0 gives the first of the month at midnight; any other value uses all
			// four bytes. The DateTime constructor throws for an out-of-range month or day, such
			// as month 0.
			if( t==0)
				dt =  new DateTime(year, month, 1);
			else
				dt = new DateTime(year, month, bytes[4+offset], bytes[5+offset], bytes[6+offset], bytes[7+offset]);
			return dt;
		}
	}
}
