/*
 * Reads workbook-level records from a binary record stream into an Aspose.Cells workbook.
 * LoadRecords reads packed record ids until id 132 and dispatches each known id to a handler;
 * unknown records are skipped by their varint length. Handlers share the id, byteVal, reader and
 * fileManager fields, so LoadRecords must set reader and fileManager before any handler runs. The
 * external-link, window and worksheet sections run their own nested loops until their own end id.
 * Names and sheet bindings that need later resolution are queued in loader.loadContext rather than
 * finished here.
 */
using System;
using System.Collections;
using System.Xml;
using Aspose.Cells;
using App.CellFormatting;
using App.LinkCleanup.Scanning;
using DefinedNameEntries;
using BinaryStreams;
using BytecodeReader;
using Descriptors;
using RecordFieldCoding;
using LinkModel;
using NameModels;
using SheetLoadContexts;
using SheetImportRegistry;
using BinaryWorkbookLoading;
using WorksheetCellTracking;
using NameModels;
namespace WorkbookFiles.Import
{
	internal class WorkbookRecordLoader
	{
		private Aspose.Cells.Workbook Book;
		private WorksheetCollection Sheets;


		/// <summary>
		/// Holds the most recent record id; the nested section loops overwrite it too.
		/// </summary>
		private int id;

		private int wordVal;
		/// <summary>
		/// Payload of the most recent record read through loader.ReadRecordBytes; each handler
		/// overwrites it.
		/// </summary>
		private byte[] byteVal;
		private WorkbookLoader loader;
		private VarIntReader reader;
		private PackageArchives.PackageArchive fileManager;

		internal WorkbookRecordLoader(WorkbookLoader workbookLoader)
		{	
			Runtime3.Bootstrap.Initialize();
			loader = workbookLoader;
			Book = workbookLoader.workbook;
			Sheets = Book.Worksheets;

		}
		internal void LoadRecords(VarIntReader recordReader, PackageArchives.PackageArchive archive)
		{
			// When this flag check is true nothing is read and the reader is left untouched.
			if(Resources2.FeatureFlags.iew(18360))
				return;
			
			fileManager = archive;
			reader = recordReader;
			
			while((id = reader.ReadPackedInt()) != 132)
			{
				switch(id)
				{
					case 153:
						LoadWorkbookProperties();
						continue;
					case 386:
						LoadDefinedName();
						continue;
					case 549:
						LoadOleSize();
						continue;
					case 39:
						LoadName();
						continue;
					case 353:
						LoadExternalLinks();
						continue;
					case 534:
						LoadBookOptions();
						continue;
					case 135:
						LoadWindowInfo();
						continue;
					case 143:
						LoadWorksheets();
						continue;
					default:
						
						// Unknown record: its payload length follows as a varint, e.g. 12 means
						// Skip(12); a zero length needs no skip.
						wordVal = reader.ReadVarInt();
						if(wordVal == 0)
							continue;
						reader.Skip(wordVal);
						
						continue;
				}
			}
			// One more byte is consumed after the terminating id, the same step each nested
			// section takes after its begin and end ids.
			reader.Skip(1);
		}

		private void LoadBookOptions()
		{
			byteVal = loader.ReadRecordBytes(reader);
			WorksheetCollection mWorksheets = Book.Worksheets;
			// The password hash is the first two bytes; byte 4 holds flags.
			mWorksheets.SetPasswordHash(BitConverter.ToUInt16(byteVal,0));
			// Whatever the local names say, bit 0 of byte 4 sets structure protection and bit 1
			// sets window protection; byte 4 = 0x03 sets both.
			bool b1904 = ((byteVal[4] & 0x0001) == 0) ? false : true;
			bool bSaveExternalLinkVL = ((byteVal[4] & 0x0002) == 0) ? false : true;
			mWorksheets.SetStructureProtected(b1904);
			mWorksheets.SetWindowProtected(bSaveExternalLinkVL);
		}
		
		private void LoadDefinedName()
		{
			if(Resources2.FeatureFlags.iew(18364))
				return;
			
			byteVal = loader.ReadRecordBytes(reader);
			
			DefinedNameEntry tAuthor = new DefinedNameEntry();
			
			// Layout: a 4-byte int at offset 0, converted to text, then a string starting at
			// offset 4.
			int tIndex = BitConverter.ToInt32(byteVal,0);
			tAuthor.aENNXZB04 = EnumConverters.IntToText(tIndex);
			
			int tIndex2 = 4;
			
			string tName = RecordFieldCodec.eekRPfKlg(byteVal,ref tIndex2);
			
			Hashtable map = loader.loadContext.GetNameTable();
			
			// The name must already be in the loader's name table, or the load fails with
			// InvalidData.
			if(!map.ContainsKey(tName))
				throw new Aspose.Cells.CellsException(ExceptionType.InvalidData,Resources2.FeatureFlags.IUuZohKNx(412216) + tName +Resources2.FeatureFlags.IUuZohKNx(412250));
			tAuthor.M5VupUCZG = tName;
			// The entry is queued in pendingNames rather than applied now.
			loader.loadContext.pendingNames.Add(tAuthor);
		}
		
		private void LoadOleSize()
		{
			byteVal = loader.ReadRecordBytes(reader);
			Sheets.OleSize = RecordFieldCodec.BnoZQKGn4(byteVal,0);
		}
		private void LoadName()
		{
			// Unlike most handlers here, this one does its work only when the flag check is true.
			if(Resources2.FeatureFlags.iew(18368))
			{
				byteVal = loader.ReadRecordBytes(reader);
				Name xlName = new Aspose.Cells.Name(Sheets);
				xlName.SetOptions((ushort)BitConverter.ToInt32(byteVal,0));
				xlName.SetKeyboardShortcut((byte)(byteVal[4]));
				// The stored index is the record value plus one, so a record value of -1 gives 0,
				// which the checks below treat as having no sheet.
				xlName.SheetIndex = BitConverter.ToInt32(byteVal,5) + 1;
				int posIndex = 9;
				// Kind 0 names and other kinds store the string read at offset 9 through different
				// setters.
				if(xlName.GetKind() == 0)
					xlName.aENNXZB04(RecordFieldCodec.eekRPfKlg(byteVal,ref posIndex));
				else
					xlName.M5VupUCZG(RecordFieldCodec.eekRPfKlg(byteVal,ref posIndex));
				byte[] tNewByte = new byte[byteVal.Length - posIndex];
				Array.Copy(byteVal,posIndex,tNewByte,0,tNewByte.Length);
				int tCount = BitConverter.ToInt32(byteVal,posIndex);
				// Formula data is a 4-byte length, that many bytes, another 4-byte length and its
				// bytes. With posIndex 20 and a 60-byte record, tCount may be at most 32; with
				// tCount 10 the extra part may be at most 22, so the copy of 10 + 8 + 22 bytes
				// ends exactly at 60.
				if(tCount < 0 || tCount > byteVal.Length - posIndex - 8)
					throw new Aspose.Cells.CellsException(ExceptionType.InvalidData, "Invalid name record.");
				int tExtraCount = BitConverter.ToInt32(byteVal, posIndex + 4 + tCount);
				if(tExtraCount < 0 || tExtraCount > byteVal.Length - posIndex - 8 - tCount)
					throw new Aspose.Cells.CellsException(ExceptionType.InvalidData, "Invalid name record.");
				// The stored formula data keeps both length prefixes, hence the extra 8 bytes.
				xlName.SetFormulaData(new byte[tCount + 8 + tExtraCount]);
				Array.Copy(byteVal,posIndex,xlName.GetFormulaData(),0,tCount + 8 + tExtraCount);
				posIndex += tCount + 8 + tExtraCount;
				// The name's comment string follows directly after the formula data.
				xlName.Comment = RecordFieldCodec.eekRPfKlg(byteVal,ref posIndex);
				// Non-built-in function names carry four more strings in this fixed order.
				if(xlName.IsFunction() && !xlName.IsBuiltIn())
				{
					xlName.SetMenuText(RecordFieldCodec.eekRPfKlg(byteVal,ref posIndex));
					xlName.SetDescription(RecordFieldCodec.eekRPfKlg(byteVal,ref posIndex));
					xlName.SetHelpTopic(RecordFieldCodec.eekRPfKlg(byteVal,ref posIndex));
					xlName.SetStatusText(RecordFieldCodec.eekRPfKlg(byteVal,ref posIndex));
				}
				// The name is registered before the print settings below are derived from it.
				Sheets.Names.TViknTksF(xlName, false);
				if(xlName.GetKind() == 0)
				{
					string tText = xlName.Text;
					// A name whose text matches this resource string becomes the sheet's print
					// area, computed from the name by Calculator.bbv9SD819 with true.
					if(tText == Resources2.FeatureFlags.IUuZohKNx(412318))
					{
						if(xlName.SheetIndex > 0 && !xlName.IsExternalLink())
						{
							// SheetIndex - 1 turns the one-based index from the record back into a
							// zero-based worksheet position.
							PageSetup pageStyle = Sheets[xlName.SheetIndex-1].PageSetup;
							string tPrintArea;
							string tUrl;
							CellCalculation.Calculator.bbv9SD819(xlName,
								true,
								out tPrintArea,
								out tUrl);
							pageStyle.PrintArea = tPrintArea;
							pageStyle.method_30(false);
						}
					}
					else if(tText == Resources2.FeatureFlags.IUuZohKNx(412342))
					{
						if(xlName.SheetIndex > 0 && !xlName.IsExternalLink())
						{
							PageSetup pageStyle = Sheets[xlName.SheetIndex-1].PageSetup;
							string tHRows;
							string tVLs;
							CellCalculation.Calculator.bbv9SD819(xlName,
								false,
								out tHRows,
								out tVLs);
							pageStyle.PrintTitleRows = tHRows;
							pageStyle.PrintTitleColumns = tVLs;
							pageStyle.method_3(false);
						}
					}

				}
			}
		}
		private void LoadExternalLinks()
		{
			if(Resources2.FeatureFlags.iew(18372))
				return;
			// Consumes one byte after the section's begin id.
			reader.Skip(1);
			ExternalLinkTargets.LinkTargetCollection tEntry = new ExternalLinkTargets.LinkTargetCollection();
			// The collection is attached to Sheets before any link target is read into it.
			Sheets.method_40(tEntry);
			LinkTarget header = null;
			bool bAdd = false;
			while(true)
			{
				id = reader.ReadPackedInt();
				switch(id)
				{
					case 362:
						LoadExternSheets();
						continue;
					// Record 361 adds a name to the most recent target, so an earlier 358, 357,
					// 355 or 667 record must have set header.
					case 361:
						byteVal = loader.ReadRecordBytes(reader);
						string hyHeaderKey = RecordFieldCodec.AIqQOnRO8(byteVal,0);
						LinkedExternalName hyperlink = new LinkedExternalName(header);
						hyperlink.Ai2ymiREm(hyHeaderKey);
						header.Names().Add(hyperlink);
						continue;
					case 358:
						reader.Skip(1);
						header = new LinkTarget(CellType.LinkKind.SameSheet);
						tEntry.ip9ZaRLsu(header);
						continue;
					case 357:
						reader.Skip(1);
						bAdd = true;
						header = new LinkTarget(CellType.LinkKind.Self);
						tEntry.ip9ZaRLsu(header);
						// Records the position of the new Self target, which is the last index in
						// the collection.
						Sheets.method_37(tEntry.Count - 1);
						continue;
					case 355:
						byteVal = loader.ReadRecordBytes(reader);
						string exSheetKey = RecordFieldCodec.AIqQOnRO8(byteVal,0);
						ReferenceInfo tReference = (ReferenceInfo)loader.loadContext.ReadNameTable()[exSheetKey];
						Hashtable txmlInfo = null;
						string fileName = System.IO.Path.GetFileName(tReference.Path);
						// The relationship entry path is built from the linked file's name placed
						// between two resource strings; it is parsed only when the archive
						// contains that entry.
						string url = Resources2.FeatureFlags.IUuZohKNx(412370) + fileName + Resources2.FeatureFlags.IUuZohKNx(412420);
						if(fileManager.m3WWAx0NW(url,false) != -1)
						{
							XmlTextReader rr = WorkbookLoader.OpenXmlReader(fileManager,url);
							txmlInfo = RelationshipParsing.MappingParser.emw(rr);
							rr.Close();
						}
						string pureUrl = Resources2.FeatureFlags.IUuZohKNx(412434) + tReference.Path;
						header = new LinkTarget(CellType.LinkKind.External);
						InstructionReader tInstructions = new InstructionReader(loader, header);
						// The target's own part is read from a path made of a resource prefix and
						// the reference's full path, with the relationship map when one was found.
						tInstructions.Read(WorkbookLoader.ReadEntryBytes(fileManager ,pureUrl), txmlInfo);
						tEntry.ip9ZaRLsu(header);
						continue;
					case 354:
						reader.Skip(1);
						// If the section had no 357 record, a Self target is added and its index
						// recorded, so every completed section contains one.
						if(!bAdd)
						{
							header = new LinkTarget(CellType.LinkKind.Self);
							tEntry.ip9ZaRLsu(header);
							Sheets.method_37(tEntry.Count - 1);
						}
						return;
					case 667:
						reader.Skip(1);
						header = new LinkTarget(CellType.LinkKind.AddIn);
						tEntry.ip9ZaRLsu(header);
						continue;
					default:
						// Unlike LoadRecords, this path calls Skip even for a zero length.
						wordVal = reader.ReadVarInt();
						reader.Skip(wordVal);
						continue;
				}
			}
		}
		[Attributes.MarkerAttribute(true)]
		private void LoadExternSheets()
		{
			if(Resources2.FeatureFlags.iew(18376))
				return;
			
			// Existing extern-sheet entries are discarded, so the last 362 record read wins.
			Sheets.GetExternSheets().Clear();
			byteVal = loader.ReadRecordBytes(reader);
			int count = BitConverter.ToInt32(byteVal,0);
			for(int i = 0;i < count;++i)
			{
				// Each entry is 12 bytes after the 4-byte count, holding three ints truncated to
				// ushort; count 2 uses offsets 4 to 27, a 28-byte record.
				int first = BitConverter.ToInt32(byteVal, 4 + i * 12);
				int last = BitConverter.ToInt32(byteVal, 8 + i * 12);
				int diff = BitConverter.ToInt32(byteVal ,12 + i * 12);
				Sheets.GetExternSheets().AddEntry((ushort)first,(ushort)last,(ushort)diff);
			}
		}
		internal void LoadWorkbookProperties(){
			if(Resources2.FeatureFlags.iew(18380))
				return;
			LinkScanner dsref = Book.ati.yjHc20JTn;
			byteVal = loader.ReadRecordBytes(reader);
			
			// This bit can only turn Date1904 on; a clear bit leaves the current setting as it
			// was.
			if((byteVal[0] & 0x0001) != 0)
				Book.Settings.Date1904 = true;
			
			dsref.bjsOixt0J = ((byteVal[0] & 8) >> 3).ToString();
			// Mask 384 takes bits 7 and 8 of the first 16-bit word, giving 0 to 3; a word of
			// 0x0180 yields "3".
			dsref.WorkbookPath = (((BitConverter.ToInt16(byteVal,0) & 384) >> 7)).ToString();
			dsref.ExternSuffix = (((byteVal[1] & 4) >> 2)).ToString();
			dsref.PackageName = (((byteVal[1] & 8) >> 3)).ToString();
			dsref.SHJIextc9 = BitConverter.ToInt32(byteVal,4).ToString();
			int tPos = 8;
			// The string starts at offset 8, after the flag word and the int at offset 4, and is
			// applied only when non-empty.
			string shName = RecordFieldCodec.eekRPfKlg(byteVal,ref tPos);
			if(shName.Length > 0)
				Book.Worksheets.method_17(shName);
		}
		internal void LoadWindowInfo(){
			if(Resources2.FeatureFlags.iew(18384))
				return;
			reader.Skip(1);
			// The section runs until id 0x0088; only record 158 may appear inside it, and any
			// other id fails the load.
			while((id = reader.ReadPackedInt()) != 0x0088)
			{
				switch(id)
				{
					case 158:
						byteVal = loader.ReadRecordBytes(reader);
						// Record 158 holds seven ints at offsets 0 to 24, followed by a flag byte
						// at offset 28.
						Sheets.GetWorkbook().Settings.method_13(BitConverter.ToInt32(byteVal,0));
						Sheets.GetWorkbook().Settings.method_15(BitConverter.ToInt32(byteVal,4));
						Sheets.GetWorkbook().Settings.method_17(BitConverter.ToInt32(byteVal,8));
						Sheets.GetWorkbook().Settings.method_19(BitConverter.ToInt32(byteVal,12));
						Sheets.GetWorkbook().Settings.SheetTabBarWidth = BitConverter.ToInt32(byteVal,16);
						Sheets.ava(BitConverter.ToInt32(byteVal,20));
						Sheets.SetFirstSelectedTab(BitConverter.ToInt32(byteVal,24));
						//Option flags
						Sheets.GetWorkbook().Settings.IsHidden = ((byteVal[28] & 1) == 0) ? false : true;
						Sheets.GetWorkbook().Settings.IsMinimized = ((byteVal[28] & 4) == 0) ? false : true;
						Sheets.GetWorkbook().Settings.IsHScrollBarVisible = ((byteVal[28] & 8) == 0) ? false : true;
						Sheets.GetWorkbook().Settings.IsVScrollBarVisible = ((byteVal[28] & 16) == 0) ? false : true;						
						Sheets.GetWorkbook().Settings.ShowTabs = ((byteVal[28] & 32) == 0) ? false : true;
						// This break leaves only the switch, and the loop then reads the next id.
						break ;
					default:
						throw new Aspose.Cells.CellsException(ExceptionType.InvalidData, Resources2.FeatureFlags.IUuZohKNx(412444));
				}
			}
			reader.Skip(1);
		}
		
		internal void LoadWorksheets(){
			// Like LoadName, this runs only when the flag check is true.
			if(Resources2.FeatureFlags.iew(18388))
			{
				reader.Skip(1);
				WorkbookStateHost.WorkbookImportState.qWOZlsBCN();
				
				// Existing worksheets are cleared, so the workbook ends up holding exactly the
				// sheets listed in this section.
				Sheets.Clear();
				int xlScenIndex = 0;
				// Only record 156 may appear before the section's end id 0x0090; any other id
				// fails the load.
				while((id = reader.ReadPackedInt()) != 0x0090)
				{
					switch(id)
					{
						case 156:
							byteVal = loader.ReadRecordBytes(reader);
							// Layout: a state byte at offset 0, an int at offset 4, then two
							// strings from offset 8; the second string becomes the sheet name.
							int tVarMax = 4;
							int tChangingCells = BitConverter.ToInt32(byteVal,tVarMax);
							tVarMax += 4;
							string tScenString = RecordFieldCodec.eekRPfKlg(byteVal,ref tVarMax);
							string scenName = RecordFieldCodec.eekRPfKlg(byteVal,ref tVarMax);
							Worksheet tmpSheet = Sheets.Add(scenName);
							tmpSheet.RangeTracker = new WorksheetRangeTracker(tmpSheet);
							// State byte 1 or 2 selects the EQMQ03lHS call arguments; any other
							// value leaves the sheet as added.
							if(byteVal[0] == 0x01)
								tmpSheet.EQMQ03lHS(false,false);
							else if(byteVal[0] == 0x02)
								tmpSheet.EQMQ03lHS(false,true);
							WorksheetRegistry scenario = null;
							SheetContext scenarios = new SheetContext(scenario,tmpSheet);
							scenarios.VK9oDwATV = tmpSheet;
							scenarios.jHfhUkxGp = xlScenIndex;
							scenarios.PIfK4DfVL = tChangingCells.ToString();
							scenarios.dgVM5OxhD = tScenString;

							// Bindings are keyed by the order sheet records appear, starting at 0
							// for the first.
							loader.loadContext.ReadBindings().Add(xlScenIndex,scenarios);
							++xlScenIndex;
							break;
						default:
							throw new Aspose.Cells.CellsException(ExceptionType.InvalidData, Resources2.FeatureFlags.IUuZohKNx(412540));
					}
				}
				reader.Skip(1);
			}
		}
	}
}
