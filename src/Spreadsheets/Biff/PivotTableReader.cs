/*
 * Reads pivot-cache record streams from a child storage of the workbook's compound file and fills
 * a PivotTableData object. Each stream is a run of records: a 2-byte code, a 2-byte length, then
 * the record's bytes. LoadPivotCache copies the records of one stream into SerializedChunks up to
 * code 0x000a. LoadPivotView first turns already gathered RawChunks into item names, index tables
 * and source areas, then parses its stream into header values, refresh data, calculated formulas,
 * field definitions with items and grouping, and per-row values. All helpers share the current
 * record code, length, bytes and reader position through fields, and each leaves the reader just
 * before the first record it does not handle, so the caller reads that code next.
 */
using System;
using System.Collections;

using System.IO;

using System.Data;

using Aspose.Cells;
using Aspose.Cells.Pivot;
using Pivot.Cache;
using Streams;
using Spreadsheet.Import;
using App.ShapeLinks;
using FormulaCollections;
using Formulas;
using Resources2;
using NumericTextParsing;
using CalculatedItemMembers;
using CompoundFiles;
using PivotCacheItems;
using PivotAreaReferences;
using PivotCacheFields;
using PivotAxisItems;
using PivotXmlEnums;
using StreamKeyFormatting;


namespace Spreadsheets.Biff
{
	/// <summary>
	/// One instance carries the state of one load at a time: each public entry point sets tools,
	/// pivotCache, ws and the reader before any helper runs.
	/// </summary>
	class PivotTableReader
	{

		/// <summary>
		/// Code of the record now being handled; helpers overwrite it as they read ahead.
		/// </summary>
		ushort recordCode;
		/// <summary>
		/// Length word of the last record read by ReadRecordData or skipped by a default branch;
		/// ReadCacheData compares it with the expected index-row length.
		/// </summary>
		ushort recordLength;
		/// <summary>
		/// Two-byte scratch buffer passed to every ReadUInt16 call.
		/// </summary>
		byte[] buffer1=new byte[2];
		/// <summary>
		/// Bytes of the current record. ReadRecordData replaces it only when the length is nonzero,
		/// so a zero-length record leaves the previous record's bytes here.
		/// </summary>
		byte[] data;
		
		/// <summary>
		/// Target object that every reader method fills; set only after a matching stream has been
		/// found.
		/// </summary>
		PivotTableData pivotCache;
        

        /// <summary>
        /// Supplies the root storage and, in ReadContinuedRecord, gathers a record's bytes.
        /// </summary>
        SheetRecordReader tools;
		
		/// <summary>
		/// Default worksheet for source references with no sheet name; also gives access to the
		/// workbook's sheets, names and date settings.
		/// </summary>
		Worksheet ws;

        /// <summary>
        /// Reader over the current stream; every record loop advances it, so the methods must run
        /// in the nesting order used here.
        /// </summary>
        MemoryReader convertor;

		internal PivotTableReader()
		{
		}


	
		/// <summary>
		/// Handles Pivot caches stored in separate biff record continue..
		/// </summary>
		/// <param name="cache"></param>
		/// <param name="pws"></param>
        /// <param name="tl"></param>
		internal void LoadPivotCache(PivotTableData cache, Worksheet pws, SheetRecordReader tl)
		{
			this.tools= tl;

			CompoundFileHolder ds=tools.RootStorage;

			// No child storage means no separate pivot streams, and the cache is left unchanged.
			CacheStorage fs=ds.GetStorage().GetChildStorage(FeatureFlags.GetString(374750));

			if(fs==null)
				return;

			// The stream is keyed by the cache's SourceIndex, so each cache finds only its own
			// stream.
			string key=KeyFormatter.ToStreamName(cache.SourceIndex);

			MemoryStream _ms=fs.GetStream(key);
			if(_ms==null)
				return;

			pivotCache=cache;

			// Removing the stream once it is found means a second call with the same SourceIndex
			// finds nothing and returns early.
			fs.Remove(key);

			ws=pws;
			
			// ws must be set before this call, although record gathering itself uses only the
			// tools and the reader.
			ReadCacheRecords(_ms);
		}


		
		/// <summary>
		/// Copies every record up to the first 0x000a code into a new SerializedChunks list, one
		/// byte array per record, in stream order.
		/// </summary>
		private void ReadCacheRecords(MemoryStream ms)
		{
			ArrayList al=new ArrayList();

			pivotCache.SerializedChunks=al;
			
			convertor=new MemoryReader(ms);

			// The loop reads only a code; ReadContinuedRecord relies on tools to take the length
			// and bytes from the same reader.
			recordCode=convertor.ReadUInt16(buffer1);

			while(recordCode!=0x000a)
			{
				ReadContinuedRecord();

				al.Add(data);

				recordCode=convertor.ReadUInt16(buffer1);
			}

			// Steps back over the 0x000a code just read, so the reader stays positioned on that
			// record.
			convertor.SeekFromCurrent(-2);
		}

		/// <summary>
		/// Handles continue biff records.
		/// </summary>
		private void ReadContinuedRecord()
		{
		    // tools reads this record's bytes from the reader and exposes them through
		    // GetCurrentRecordData, which is then kept as the list entry.
		    this.tools.AppendRecordData(convertor, this.recordCode);
			
			data=this.tools.GetCurrentRecordData();
		}





		/// <summary>
		/// Handles Pivot caches stored in separate biff record continue..
		/// </summary>
		/// <param name="cache"></param>
		/// <param name="pws"></param>
        /// <param name="tl"></param>
        internal void LoadPivotView(PivotTableData cache, Worksheet pws, SheetRecordReader tl)
		{
			this.tools= tl;

			CompoundFileHolder ds=tools.RootStorage;

			// Same flow as LoadPivotCache, but with a different child storage, and the stream is
			// parsed in full rather than stored.
			CacheStorage fs=ds.GetStorage().GetChildStorage(FeatureFlags.GetString(374774));

			if(fs==null)
				return;

			string key=KeyFormatter.ToStreamName(cache.SourceIndex);

			MemoryStream _ms=fs.GetStream(key);
			if(_ms==null)
				return;

			pivotCache=cache;

			// Removed before parsing, so the stream is consumed even when parsing stops early.
			fs.Remove(key);

			ws=pws;
		    
			// Source ranges come from the chunks gathered earlier and must be resolved before the
			// stream records add the rest of the cache.
			ReadSourceRanges();

			ReadPivotViewRecords(_ms);
        }


      
        
        
		/// <summary>
		/// Reads a length-prefixed sheet name from this.data at offset: a 2-byte character count, a
		/// flag byte, then the characters. For example, bytes 03 00 00 'A' 'B' 'C' give "ABC". A
		/// count of zero gives null.
		/// </summary>
		string ReadSheetName (byte[] data, int offset)
		{
			int length = BitConverter.ToUInt16(this.data, offset);

			string result = null;

			if (length == 0)
				return null;

			// A zero flag means one byte per character; otherwise each character takes two UTF-16
			// bytes, so twice the count is read.
			if (this.data[offset + 2] == 0)
				result = System.Text.Encoding.ASCII.GetString(this.data, offset + 3, length);			
			else
				result = System.Text.Encoding.Unicode.GetString(this.data, offset + 3, length*2);

			// A leading 0x02 character is dropped before the name is returned.
			if (result[0] == 0x2)
				return result.Substring(1);
			else
				return result;
		}


		
		/// <summary>
		/// Walks RawChunks in order. Each chunk starts with its own 2-byte code, and the fields it
		/// fills depend on which chunks came first. When it finishes normally it clears RawChunks
		/// and publishes the ranges it found.
		/// </summary>
		private void ReadSourceRanges()
		{
			// Without gathered chunks there is nothing to resolve, and SourceAreas stays as it
			// was.
			if(pivotCache.RawChunks==null)
				return;

			
			ArrayList queries=new ArrayList();

			int srvBcount=0;
			int srtFcount = 0;

			// Declared outside the loop because item records consumed by a 0x00d1 chunk are
			// skipped by advancing this index.
			int recordIndex;

			for(recordIndex=0;recordIndex <pivotCache.RawChunks.Count;recordIndex++)
			{
				this.data=(byte[])pivotCache.RawChunks[recordIndex];

				this.recordCode = BitConverter.ToUInt16(this.data, 0);


				switch(this.recordCode)
				{

					// Everything after the first eight bytes is handed to Records.Load; shorter
					// chunks are ignored.
					case 0x0864:  //2148
					{
			
						if(this.data.Length < 8)
							break;

						byte[] buffer =new byte[this.data.Length-8];
						Array.Copy(this.data,8, buffer,0, buffer.Length);
						pivotCache.Records.Load(buffer);

					}
						break;

					case 0x00d0:  //208 
					{

						// Sizes the index table from the count at byte 4, so later 0x00d2 chunks
						// have a slot each.
						pivotCache.ItemIndexTable=new int[BitConverter.ToUInt16(this.data,4)][];
						
						// Bit 0x80 of byte 9 selects page fields. With it, a single name slot is
						// made; without it, the count at byte 8 sizes the table.
						bool hasPageSelection=((this.data[9]&0x80) != 0);

						pivotCache.HasPageFields=hasPageSelection;
					
						if(!hasPageSelection)
						{
							pivotCache.ItemNames=new string[BitConverter.ToUInt16(this.data, 8)][];
						}
						else
						{
							pivotCache.ItemNames=new string[1][];
							
						}

					}

						break;
					
					case 0x00d1:		//209
					{
						// Ignored until a 0x00d0 chunk has sized ItemNames, or once every slot is
						// filled.
						if(pivotCache.ItemNames==null || srtFcount >= pivotCache.ItemNames.Length)
							break;

						// The count at byte 4 says how many following chunks hold this field's
						// item values.
						pivotCache.ItemNames[srtFcount]=new string[BitConverter.ToUInt16(this.data,4)];

						string[] pf = pivotCache.ItemNames[srtFcount];

						// Each following chunk gives one item name. A chunk with an unlisted code
						// leaves its slot null. The bound check stops reading at the end of the
						// list.
						for(int i=0;i < pf.Length && recordIndex+1+i < pivotCache.RawChunks.Count;i++)
						{
							this.data =(byte[]) pivotCache.RawChunks[recordIndex+1+i];

							this.recordCode = BitConverter.ToUInt16(this.data, 0);

							switch(recordCode)
							{

								// Numbers and dates are stored as their ToString text. A boolean
								// picks one of two fixed strings by whether byte 4 is nonzero.
								case 0x00c9:   //201
									pf[i] = BitConverter.ToDouble(this.data,4).ToString();
									break;
						
								case 0x00ca:   //202
									pf[i] = (this.data[4] != 0) ? FeatureFlags.GetString(374812) : FeatureFlags.GetString(374798);
									break;
						
								case 0x00cd:		//205
									string s=null;
							
									// Byte 6 selects the encoding: zero decodes the rest as
									// ISO-8859-1 (code page 28591), and any other value decodes it
									// as UTF-16.
									if(this.data[6]==0)
										s=System.Text.Encoding.GetEncoding(28591).GetString(this.data, 7, this.data.Length-7);
									else
										s=System.Text.Encoding.Unicode.GetString(this.data, 7, this.data.Length-7);	

									pf[i]=s;
							
									break;
						
								case 0x00ce:
									pf[i] = ReadDateTime(this.data, 4).ToString();
									break;

								case 0x00cf:
									pf[i] = null;
									break;
						
							}
						}

					
						srtFcount++;

						// Skips the item chunks just read. With count 3 at index 5, chunks 6 to 8
						// are consumed, and the loop's increment moves on to 9.
						recordIndex += pf.Length;
					}
						break;

					case 0x00d2:
					{
						
						if(pivotCache.ItemIndexTable==null || srvBcount >= pivotCache.ItemIndexTable.Length)
							break;

						// Each 2-byte value after the 4-byte header becomes one entry. A 10-byte
						// chunk gives three entries, read from offsets 4, 6 and 8.
						pivotCache.ItemIndexTable[srvBcount]=new int[Math.Max(0, (this.data.Length-4)/2)];

						int[] mfs= pivotCache.ItemIndexTable[srvBcount];

						for(int i=0; i<mfs.Length;i++)
							mfs[i]=BitConverter.ToUInt16(this.data,i*2+4);
						
						srvBcount++;
					}
						break;


					case 0x0051:
					{

						// The sheet name is at byte 10. A missing or empty name means the
						// worksheet this view belongs to.
						string name=ReadSheetName(this.data, 10);

						Worksheet cws=	(name!=null && name!="")?ws.Workbook.Worksheets[name]:ws;

						// An unknown sheet ends the whole method, so RawChunks is not cleared and
						// no queued ranges are published.
						if(cws==null)
							return;

						// Columns are 2-byte values at bytes 4 and 6, while rows are single bytes
						// at 8 and 9.
						int scol=BitConverter.ToUInt16(data,4);

						int ecol=BitConverter.ToUInt16(data,6);

						int srow=data[8];
						int erow=data[9];

						// Width and height are inclusive counts. Columns 0 to 2 and rows 1 to 4
						// give a range 3 wide and 4 tall, starting at column 0, row 1.
						Range rge=new Range(scol, srow, ecol-scol+1, erow-srow+1, cws.Cells);

						string refersTo=null;

						// The sheet name is quoted only when NumericText.NeedsQuotes says so;
						// either way, the text is the sheet name joined to the range address.
						if(NumericText.NeedsQuotes(cws.Name))
							refersTo=FeatureFlags.GetString(374824)+cws.Name+FeatureFlags.GetString(374830)+rge.GetAddress();
						else
							refersTo=cws.Name+FeatureFlags.GetString(374838)+rge.GetAddress();
							
						SheetRangeRecord dsrc=new SheetRangeRecord(pivotCache, cws, refersTo);

						// Area and OriginalArea both start as the same parsed range.
						dsrc.Area = rge;
							
						dsrc.OriginalArea = rge;


						queries.Add(dsrc);

					}
						break;

					case 0x0052:		//82
					{

						// The name's character count is at byte 4 and its flag byte at 6. ReadName
						// moves offset past the name so the sheet name can be read right after it.
						int offset = 6;

						string name = ReadName(ref offset, this.data[4]);

						// A matching leading prefix of one character is removed before the name is
						// looked up.
						if (name.StartsWith(FeatureFlags.GetString(374844)))
							name = name.Substring(1);

						string referedws =ReadSheetName(this.data, offset);

						bool referisempty=(referedws == null || referedws == "");

						bool useNameToCell=false;

						Worksheet referws = referisempty ? ws : ws.Workbook.Worksheets[referedws];

						// An unknown sheet ends the method early, as in the 0x0051 case, with
						// RawChunks kept and nothing published.
						if (referws == null)
						{
							return;
						}

						
						// With no sheet given, -1 asks Find for a name not bound to one sheet;
						// otherwise the name is looked up in that sheet's scope.
						int referredIndex = referisempty? -1 : referws.Index;

						Name i = ws.Workbook.Worksheets.Names.Find(name, referredIndex);

						Range rge=null;

						// If no scoped match is found, the lookup falls back to the name alone and
						// marks that the sheet must come from the name's own range.
						if (i == null)
						{
							useNameToCell = true;
							
							i = ws.Workbook.Worksheets.Names[name];
						}

						// An unresolved name is recorded as SheetName and parsing stops, with the
						// same skipped cleanup as the earlier returns.
						if (i == null)
						{
							this.pivotCache.SheetName = name;

							return;
						}

						

						// For a name found by the fallback lookup, the worksheet is taken from the
						// range the name points to.
						if (useNameToCell && i.GetRange() != null)
							referws = i.GetRange().Worksheet;

						
						rge=i.GetLocalRange();
						
						// A name with no local range is also recorded as SheetName only, and the
						// method stops there.
						if (rge == null)
						{
							//for global names..
							this.pivotCache.SheetName = name;

							return;
						}

						// Without a sheet in the record, the reference text stays as the bare
						// name; otherwise it becomes a sheet-qualified address like in 0x0051.
						string refersTo = name;
						if (!referisempty)
						{
							if (NumericText.NeedsQuotes(referws.Name))
								refersTo = FeatureFlags.GetString(374850) + referws.Name + FeatureFlags.GetString(374856) + rge.GetAddress();
							else
								refersTo = referws.Name + FeatureFlags.GetString(374864) + rge.GetAddress();
						}
						
						
						SheetRangeRecord ds =new SheetRangeRecord(pivotCache, referws, refersTo);

						ds.Area = rge;
							
						ds.OriginalArea = rge;


						queries.Add(ds);
						
					}
						break;
				}

			}

			// Reached only when no case returned early; the gathered chunks are dropped once they
			// have been resolved.
			pivotCache.RawChunks=null;

			// SourceAreas is replaced only when at least one range was found, in record order.
			if(queries.Count!=0)
			{
				pivotCache.SourceAreas = new SheetRangeRecord[queries.Count];
				
				for(int i=0;i<queries.Count;i++)
					pivotCache.SourceAreas[i]=(SheetRangeRecord)queries[i];
			}
			

		}



		
		/// <summary>
		/// Reads len characters starting after the flag byte at offset and moves offset past them.
		/// For example, offset 6 with len 4 in one-byte form ends at 11, and the two-byte form ends
		/// at 15.
		/// </summary>
		private string ReadName(ref int offset, int len)
		{
			string name =null;

			if(this.data[offset]==0)
			{
				name=System.Text.Encoding.ASCII.GetString(this.data, offset+1, len);
				
				offset+=len+1;
			}
			else
			{
				name=System.Text.Encoding.Unicode.GetString(this.data, offset+1, len*2);

				offset+=len*2+1;
			}

			return name;
		}

		/// <summary>
		/// Top-level loop over the view stream. It returns after an end record or after handing
		/// over to ReadCacheData; otherwise it runs until the stream ends.
		/// </summary>
		private void ReadPivotViewRecords(MemoryStream ms)
		{
			convertor=new MemoryReader(ms);


			while(!convertor.IsEndOfStream())
			{
				recordCode=convertor.ReadUInt16(buffer1);

				
				switch(recordCode)
				{
					// An end record skips its two length bytes and returns, which also bypasses
					// the RecordCache check below.
					case 0x000a:
						convertor.SeekFromCurrent(2);
						return;

					// Steps back so ReadCacheData reads this row record's code itself.
					case 0x00c8:
						convertor.SeekFromCurrent(-2);
						ReadCacheData();
						return;

					case 0x0122:
						{

							ReadRecordData();

							
							
							// The first eight bytes are a serial date number, converted with the
							// workbook's 1904-date setting.
							pivotCache.RefreshDate =CellsHelper.GetDateTimeFromDouble(BitConverter.ToDouble(data,0), ws.Workbook.Settings.Date1904);
					

							// Only whether this value is nonzero matters: ReadCalculatedFormulas
							// reads its records from the current reader position and does not use
							// the value.
							int postoffset=BitConverter.ToUInt16(data,8);


							if(postoffset!=0)
								ReadCalculatedFormulas(postoffset);
			
							
						}
						break;


					case 0x00c6:
						{
							ReadRecordData();

							// Fixed layout: record count (4 bytes) at 0, then 2-byte SourceIndex,
							// Flags, FormatVersion, SourceColumnCount and FieldCount at 4 to 12,
							// and the source type as the byte at 16.
							this.pivotCache.RecordCount = BitConverter.ToInt32(data, 0);
			
							this.pivotCache.SourceIndex = BitConverter.ToUInt16(data,4);
							this.pivotCache.Flags = BitConverter.ToUInt16(data,6);
							this.pivotCache.FormatVersion = BitConverter.ToUInt16(data,8);
							this.pivotCache.SourceColumnCount = BitConverter.ToUInt16(data,10);
							this.pivotCache.FieldCount = BitConverter.ToUInt16(data,12);

			
							this.pivotCache.SourceType = (PivotTableSourceType)data[16];


							// The byte at 20 selects one-byte or UTF-16 text for the title, which
							// fills the rest of the record from byte 21.
							if(data[20]==0) 
								this.pivotCache.Title =System.Text.Encoding.ASCII.GetString(data, 21, data.Length-21);			
							else
								this.pivotCache.Title =System.Text.Encoding.Unicode.GetString(data, 21, data.Length-21);

						}
						
						break;
								
					// Steps back so the field-definition reader sees this field record first;
					// after it returns, this loop resumes.
					case 0x00c7:
						convertor.SeekFromCurrent(-2);
						ReadPivotViewDefinitions();
						break;						

				}
			
			
			}
			
			// Reached when the stream runs out; if no row cache was built along the way, flag 1 is
			// cleared.
			if(this.pivotCache.RecordCache==null)
				pivotCache.SetFlag(false, 1);
		}


		/// <summary>
		/// Reads calculated-item records up to the next end, field or row record, then steps back
		/// so the caller reads that code. The records form a tree: each formula owns its pipeline
		/// options, filters and reference groups, and each child record attaches to the most recent
		/// parent of the right kind.
		/// </summary>
		private void ReadCalculatedFormulas(int offset)
		{
			CalculatedItemFormula formula=null;
			ItemRef itemRef=null;
			CellFormatOptions vc=null;
			PivotFieldItem su=null;
			GroupMember svm=null;

			while(true)
			{
				recordCode=convertor.ReadUInt16(buffer1);

				// These three codes belong to the caller; each one ends the formula block.
				if(recordCode==0x000a || recordCode==0x00c7 || recordCode==0x00c8)
					break;

				switch(recordCode)
				{
					case 0x00f9:
					{
						this.ReadRecordData();

						formula=new CalculatedItemFormula(pivotCache);

						if(this.pivotCache.PivotTables==null)
							this.pivotCache.PivotTables=new FormulaList();

						this.pivotCache.PivotTables.Add(formula);

						// The copied length is the declared length at byte 0, capped at the bytes
						// after the 4-byte header. For example, a 20-byte record declaring 30
						// copies 16 bytes.
						int formulaLength=Math.Min((int)BitConverter.ToUInt16(this.data,0), Math.Max(this.data.Length-4, 0));

						formula.CompiledFormula=new byte[formulaLength];

						Array.Copy(this.data,4, formula.CompiledFormula,0, formulaLength);
					}
						break;

					// Applies to the last formula read, so a 0x00f9 record must come first.
					case 0x0103:
						this.ReadRecordData();
						formula.DependencyIndex =BitConverter.ToInt16(this.data, 2);
						break;

					// Replaces the current formula's pipeline; the filter records that follow
					// attach to this object.
					case 0x00f0:
						this.ReadRecordData();
						
						vc =new CellFormatOptions();

						formula.Pipeline = vc;
			
						vc.Dimension =this.data[0];
		
						vc.ViewFieldIndex = this.data[1];

						vc.Flags = BitConverter.ToUInt16(this.data,2);
						break;

					// Each filter is added to the current pipeline, so a 0x00f0 record must come
					// before it. SetItemCount takes the count at byte 4.
					case 0x00f2:
						this.ReadRecordData();
						
						su =new PivotFieldItem();
						
						vc.Filters.Add(su);

						su.Flags =BitConverter.ToUInt16(this.data,0);
						su.ViewFieldIndex = BitConverter.ToUInt16(this.data,2);
						su.SetItemCount(BitConverter.ToUInt16(this.data,4));
						break;

					// Each such record adds one 2-byte item index to the current filter; the list
					// is created on first use.
					case 0x00f5:
						this.ReadRecordData();
			
						if(su.Items == null)
							su.Items=new ArrayList();

						su.Items.Add((int)BitConverter.ToUInt16(this.data,0));
						break;

					// Starts a new reference group on the current formula; the 0x00f8 members that
					// follow belong to it.
					case 0x00f6:
						this.ReadRecordData();

						itemRef =new ItemRef();

						if(formula.ReferenceGroups==null)
							formula.ReferenceGroups=new CalculatedItemReferences();

						formula.ReferenceGroups.Add(itemRef);

						itemRef.Flags=BitConverter.ToUInt16(this.data,0);
						itemRef.FieldIndex =BitConverter.ToUInt16(this.data,2);
						itemRef.FunctionIndex =BitConverter.ToUInt16(this.data,4);
						break;

					// Adds one member to the most recent reference group: field index at byte 0,
					// item index at byte 2, and flags at byte 6.
					case 0x00f8:
						this.ReadRecordData();

						svm=new GroupMember();

						itemRef.GetMembers().Add(svm);

						svm.FieldIndex =BitConverter.ToUInt16(this.data,0);
						svm.ItemIndex = BitConverter.ToUInt16(this.data,2);
						svm.Flags=BitConverter.ToUInt16(this.data,6);
						break;

					// Unknown records are skipped by reading their length word and seeking past
					// their bytes.
					default:
						recordLength=convertor.ReadUInt16(buffer1);
						convertor.SeekFromCurrent(recordLength);
						break;
				}
			}

			convertor.SeekFromCurrent(-2);
		}


		/// <summary>
		/// Reads field definitions and their items until an end record or the end of the stream.
		/// Item records are attached to the field most recently defined, so a 0x00c7 record must
		/// come before any item record. A row-data record hands over to ReadCacheData, and the loop
		/// continues after it returns.
		/// </summary>
		internal void ReadPivotViewDefinitions()
		{
			PivotCacheField field=null;
			CacheItem cacheRange=null;

			while(!convertor.IsEndOfStream())
			{
				recordCode=convertor.ReadUInt16(buffer1);


				switch(recordCode)
				{
					case 0x000a:
						convertor.SeekFromCurrent(2);
						return;

					case 0x00c7:
						this.ReadRecordData();

						field=new PivotCacheField(pivotCache);

						if(this.pivotCache.Fields==null)
							this.pivotCache.Fields=new ArrayList();

						this.pivotCache.Fields.Add(field);

						field.Flags=BitConverter.ToUInt16(this.data,0);
						field.ParentIndex=BitConverter.ToUInt16(this.data,2);
						// The count at byte 12 is stored as CachedItemCount; the field's name is
						// taken from byte 17 onward, with the byte at 16 selecting its encoding.
						field.SetBaseIndex(BitConverter.ToUInt16(this.data,4));
						field.CachedItemCount=BitConverter.ToUInt16(this.data,12);

						if(this.data[16]==0)
							field.Name=System.Text.Encoding.ASCII.GetString(this.data, 17, this.data.Length-17);
						else
							field.Name=System.Text.Encoding.Unicode.GetString(this.data, 17, this.data.Length-17);

						// A field without items gets no Items list, so AddCacheItem drops any
						// items that arrive for it.
						if(!field.HasItems())
							break;

						field.Items=new ArrayList();
						field.SetHasText(false);

						// Grouped fields collect their items in GroupRange.Items instead of in
						// Items; see AddCacheItem.
						if(!field.IsGrouped())
							break;

						field.GroupRange=new PivotGroupRange(field);
						field.GroupRange.Items=new ArrayList();
						field.GroupRange.FieldIndex=field.Index;

						// The parent index is copied into the group range only when the field
						// reports that it has a parent.
						if(field.HasParent())
							field.GroupRange.GroupIndex=field.ParentIndex;
						break;

					case 0x00c8:
						convertor.SeekFromCurrent(-2);
						ReadCacheData();
						break;

					case 0x00c9:
						this.ReadRecordData();

						cacheRange = new CacheItem();
						
						cacheRange.Value = BitConverter.ToDouble(this.data, 0);

						AddCacheItem(field, cacheRange);
						break;

					case 0x00ca:
						this.ReadRecordData();

						cacheRange = new CacheItem();
						
						cacheRange.Value = this.data[0]!=0;

						AddCacheItem(field, cacheRange);
						break;

					case 0x00cb:
						this.ReadRecordData();

						cacheRange = new CacheItem();

						byte errorCode=this.data[0];


						// Each known error code becomes a fixed string; any other code leaves
						// Value unset, but the item is still added.
						switch(errorCode)
						{
							case 0x00:
								cacheRange.Value = FeatureFlags.GetString(374906);
								break;

							case 0x07:
								cacheRange.Value = FeatureFlags.GetString(374888);
								break;

							case 0x0f:
								cacheRange.Value = FeatureFlags.GetString(374870);
								break;

							case 0x17:
								cacheRange.Value = FeatureFlags.GetString(374938);
								break;

							case 0x1d:
								cacheRange.Value = FeatureFlags.GetString(374922);
								break;

							case 0x24:
								cacheRange.Value = FeatureFlags.GetString(374964);
								break;

							case 0x2a:
								cacheRange.Value = FeatureFlags.GetString(374952);
								break;
								
						}

						AddCacheItem(field, cacheRange);
						break;

					case 0x00cc:
						this.ReadRecordData();

						cacheRange = new CacheItem();

						cacheRange.Value = BitConverter.ToInt16(this.data, 0);

						AddCacheItem(field, cacheRange);
						break;


					case 0x00cd:
						this.ReadRecordData();

						string str=null;
							
							
						if(data[2]==0) 
						{

							//ASCII字符串是为了兼容excel95，这里去取巧方式：
							//将输出字符串放入to将到的byte数组当中。
							int cplength=this.data.Length-3;

							// A zero flag byte means one byte per character. Each byte goes into
							// the low half of a UTF-16 code unit with a zero high half, so byte
							// 0x41 becomes 41 00 and decodes as "A".
							byte[] buffer =new byte[cplength*2];

							for(int i=0;i<cplength;i++)
								buffer[i*2]=this.data[3+i];

							str=System.Text.Encoding.Unicode.GetString(buffer, 0, cplength*2);
						}
						else
							str =System.Text.Encoding.Unicode.GetString(this.data, 3, this.data.Length-3);	


						cacheRange = new CacheItem();

						cacheRange.Value = str;

						AddCacheItem(field, cacheRange);

						// Marks that the field holds text, but only for fields that are not
						// grouped.
						if(!field.IsGrouped())
							field.SetHasText(true);
						break;

					case 0x00ce:
						this.ReadRecordData();

						cacheRange = new CacheItem();
						
						cacheRange.Value = ReadDateTime(this.data, 0);

						AddCacheItem(field, cacheRange);
						break;

					// A null item has no data bytes; only its two length bytes are skipped, and
					// this.data keeps its previous contents.
					case 0x00cf:
						convertor.SeekFromCurrent(2);

						cacheRange = new CacheItem();
						
						cacheRange.Value = null;

						AddCacheItem(field, cacheRange);
						break;

					case 0x00d8:  

						// Grouping data for a field without a group range is skipped by its
						// length.
						if(field.GroupRange==null)
						{
							recordLength=convertor.ReadUInt16(buffer1);
							convertor.SeekFromCurrent(recordLength);
							break;
						}
			
						this.ReadRecordData();
						
						// Bit 0 sets the automatic start and bit 1 the automatic end. Bits 2 to 4
						// give the grouping type: byte 0x0D gives true, false and type 3.
						field.GroupRange.AutoStartFlag=(this.data[0]&0x1)!=0;
						field.GroupRange.AutoEndFlag=(this.data[0]&0x2)!=0;
						field.GroupRange.GroupByType = EnumParser.ToGroupByType((this.data[0]&0x1f)>>2);

						// Keeps the first two bytes of the record as they are in the group range's
						// buffer.
						Array.Copy(this.data,field.GroupRange.Buffer, 2);
						
						// The start, end, step and extra items follow right after this record, so
						// they are read before this loop continues.
						this.ReadGroupRange(field);
						break;
						
					case 0x01bb:
						this.ReadRecordData();
				
						field.SqlType=BitConverter.ToUInt16(this.data,0);
						break;

					case 0x00f9:
					{
						this.ReadRecordData();
				
						// Same capped copy as in ReadCalculatedFormulas. Starting a new NameRefs
						// list means the 0x00f6 records that follow attach to this formula.
						int controlledBytes=Math.Min((int)BitConverter.ToUInt16(this.data,0), Math.Max(this.data.Length-4, 0));

						field.FormulaData =new byte[controlledBytes];

						Array.Copy(this.data,4, field.FormulaData,0, controlledBytes);

						field.NameRefs   =new ArrayList();
					}
						break;

					case 0x00f6:
					{
						this.ReadRecordData();

						ItemRef itemRef =new ItemRef();

						// Relies on a 0x00f9 record having set NameRefs on the same field earlier.
						field.NameRefs.Add(itemRef);

						itemRef.Flags=BitConverter.ToUInt16(this.data,0);
					
						itemRef.FieldIndex =BitConverter.ToUInt16(this.data,2);

						itemRef.FunctionIndex =BitConverter.ToUInt16(this.data,4);
					}
						break;

					// Records of any other code are skipped whole by their length.
					default:
						recordLength=convertor.ReadUInt16(buffer1);
						convertor.SeekFromCurrent(recordLength);
						break;

				}

			}
		}


		/// <summary>
		/// Places an item by field kind: grouped fields use GroupRange.Items and the rest use
		/// Items. If the target list is missing, the item is dropped without error.
		/// </summary>
		private void AddCacheItem(PivotCacheField field, CacheItem cacheRange)
		{
			if(field.IsGrouped())
			{
				if(field.GroupRange!=null && field.GroupRange.Items !=null)
					field.GroupRange.Items.Add(cacheRange);
			}
			else
			{
				if(field.Items !=null)
					field.Items.Add(cacheRange);
			}
		}


		/// <summary>
		/// Reads the values after a grouping record by position. The first value is the start, the
		/// second the end, the third the step, and later values are added to fi.Items. It stops at
		/// the first other code and steps back over it.
		/// </summary>
		private void ReadGroupRange(PivotCacheField fi)
		{
			int rank=0;
			
			while(!convertor.IsEndOfStream())
			{
				recordCode=convertor.ReadUInt16(buffer1);
				
				switch(this.recordCode)
				{
					case 0x00cc:
						
						this.ReadRecordData();

						int step = BitConverter.ToInt16(this.data, 0);

						// A 2-byte integer counts only as the step, in third place; in any other
						// place it just advances the position.
						if(rank == 2)
							fi.GroupRange.StepValue = step;

						rank++;

						break;

					

					case 0x00ce:

						this.ReadRecordData();
						CacheItem vc = new CacheItem();


						vc.Value = ReadDateTime(this.data, 0);

						// Dates fill StartDate and EndDate. There is no date step, so a date in
						// third place or later becomes an item.
						if(rank == 0)
							fi.GroupRange.StartDate =(DateTime) vc.Value;
						else if(rank == 1)
							fi.GroupRange.EndDate = (DateTime) vc.Value;
						else
						{
							if(fi.Items != null)
								fi.Items.Add(vc);
						}

						rank++;


						break;

					case 0x00c9:

						this.ReadRecordData();


						vc = new CacheItem();
						vc.Value = BitConverter.ToDouble(this.data, 0);
						// Numbers fill start, end and step in turn. For example, 0, 100 and 10
						// give range 0 to 100 with step 10.
						if(rank == 0)
							fi.GroupRange.StartValue = (double) vc.Value;
						else if(rank == 1)
							fi.GroupRange.EndValue = (double) vc.Value;
						else if(rank == 2)
							fi.GroupRange.StepValue = (double) vc.Value;
						else
						{
							if(fi.Items != null)
								fi.Items.Add(vc);
						}


						
						rank++;

						
						
						break;

					// Steps back so the calling loop reads this code next.
					default:

						convertor.SeekFromCurrent(-2);
						return;

										
				}

					
			}
		}

		/// <summary>
		/// Fills the row cache. Each 0x00c8 record starts a new row and holds the index columns as
		/// packed bytes. The value records after it fill that row's other columns from left to
		/// right. Returns after an end record.
		/// </summary>
		private void ReadCacheData()
		{
			// The new store is attached to the cache before any rows are read, which is what the
			// check in ReadPivotViewRecords tests for.
			PivotDataStorageProvider dsp=new PivotDataStorageProvider(pivotCache, pivotCache.RecordCount, pivotCache.SourceColumnCount);

			pivotCache.RecordCache = dsp;

			dsp.Allocate();


			// Expected byte length of a row record when every index column takes one byte; used to
			// choose between the two unpacking loops.
			int rowCount = dsp.GetIndexRecordLength();
			int colCount=this.pivotCache.SourceColumnCount;

			bool[] isIndexFields=dsp.IndexedFields;
			bool[] isWideFields=dsp.WideIndexFields;

			// Starts at -1 so the first row record moves to row 0. A value record before any row
			// record would index row -1.
			int rowIndex=-1;
			int fieldIndex = 0;

			while(!convertor.IsEndOfStream())
			{
				recordCode=convertor.ReadUInt16(buffer1);
				

				switch(recordCode)
				{
					case 0x000a:
						convertor.SeekFromCurrent(2);
						return;

					case 0x00c8:
					{
						fieldIndex=0;
						rowIndex++;

						this.ReadRecordData();

						// Rows past the allocated count are read and then ignored.
						if(rowIndex >= dsp.Rows.Count)
							break;

						object[] ds=(object[])dsp.Rows[rowIndex];
						
						// One byte per index column: with index flags [true, false, true] and
						// bytes [4, 9], column 0 gets 4 and column 2 gets 9.
						if(recordLength==rowCount)
						{
							for(int i=0, j=0; j<recordLength && j<this.data.Length ; j++)
							{
								while(i<colCount && !isIndexFields[i])
									i++;

								if(i>=ds.Length)
									break;
								
								ds[i++]=(int)this.data[j];
							}

							break;
						}

						
						
						// Mixed widths: wide columns take two bytes. With two index columns, the
						// first one wide, bytes 03 01 05 give 259 and 5.
						int i0=0, j0=0;

						while(j0 <recordLength)
						{
							while(i0<colCount && !isIndexFields[i0])
								i0++;

							if(i0>=isWideFields.Length || i0>=ds.Length || j0>=this.data.Length)
								break;

			
							if(isWideFields[i0])
							{
								if(j0+1>=this.data.Length)
									break;
								ds[i0++]=(int)BitConverter.ToUInt16(this.data,j0);
								j0++;
							}
							else
							{
								ds[i0++]=(int)this.data[j0];
							}

						   j0++;
						}
					}
						break;

					// Any other record is skipped by its length; C# does not depend on the order
					// of the case labels.
					default:
						recordLength=convertor.ReadUInt16(buffer1);
						convertor.SeekFromCurrent(recordLength);
						break;
				

					case 0x00c9:
					case 0x00ca:
					case 0x00cd:
					case 0x00ce:
					case 0x00cf:
					{
						// Moves past index columns, which only row records fill, to the next
						// column that holds a value.
						while(fieldIndex<colCount && isIndexFields[fieldIndex])
							fieldIndex++;


						this.ReadRecordData();
						

						if(rowIndex >= dsp.Rows.Count)
							break;

						
						object[] _fs =(object[])dsp.Rows[rowIndex];

						// Values beyond the row's width are read but not stored.
						if(fieldIndex >= _fs.Length)
							break;

						
						switch(recordCode)
						{

							case 0x00c9:
								_fs[fieldIndex++]=BitConverter.ToDouble(this.data,0);
								break;
						
							
							case 0x00ca:
								_fs[fieldIndex++]=(this.data[0]!=0);
								break;

						
							case 0x00cd:
								string s=null;
							
								// Byte 2 selects ISO-8859-1 or UTF-16 for the text that starts at
								// byte 3.
								if(this.data[2]==0)
									s=System.Text.Encoding.GetEncoding(28591).GetString(this.data, 3, this.data.Length-3);
								else
									s=System.Text.Encoding.Unicode.GetString(this.data, 3, this.data.Length-3);	


								_fs[fieldIndex++]= s;
							
								break;
						
							case 0x00ce:
								_fs[fieldIndex++]=ReadDateTime(this.data, 0);
								break;

							case 0x00cf:
								_fs[fieldIndex++]=null;
								break;
						}
					}
						break;

				}
			}
		}






		/// <summary>
		/// Reads the length word and then exactly that many bytes into a new array; the reader ends
		/// on the next record's code.
		/// </summary>
		private void ReadRecordData()
		{
            recordLength= convertor.ReadUInt16(buffer1);

			// A zero length reads nothing and leaves this.data unchanged, although recordLength is
			// still set to 0.
			if (recordLength != 0)
			{
				this.data = new byte[recordLength];
				convertor.ReadBytes(this.data);
			}
			
		}


		/// <summary>
		/// Reads a date from this.data at offset: a 2-byte year and month, then one byte each for
		/// day, hour, minute and second.
		/// </summary>
		private DateTime ReadDateTime(byte[] data,int offset)
		{
			int year =BitConverter.ToUInt16(this.data,offset);

			int month =BitConverter.ToUInt16(this.data,2+offset);

			byte dayIndicator =this.data[4+offset];
			
			// A zero day byte means only the year and month are stored, so the first of the month
			// at midnight is returned.
			if(dayIndicator==0)
				return new DateTime(year, month, 1);

			// Day, hour, minute and second come from bytes 4 to 7 past offset. The bytes 15, 9, 30
			// and 0 give day 15 at 9:30:00.
			return new DateTime(year, month, this.data[4+offset], this.data[5+offset], this.data[6+offset], this.data[7+offset]);
					
		}
	}
}
