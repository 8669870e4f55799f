namespace WorkbookGlobalsExport
{
	using Aspose.Cells;
	using Aspose.Cells.Tables;
	using StandardEncryption;
	using Biff.CellIndex;
	using BiffFontRecords;
	using BiffRecords;
	using BiffStreams;
	using EofRecords;
	using BofRecords;
	using Caches;
	using CellRecordStorage;
	using CellStyleRecords;
	using ChartRecords;
	using Checksums;
	using CLc8bofHmqxqS1sR8Iv;
	using CodePages;
	using FileFormatHeaders;
	using ExtendedFormats;
	using ExternSheetRecords;
	using FdLBbjfxQ2N4pT96aLE;
	using FGh0p8fTRUVC3i9PMGU;
	using FillRecords;
	using frmxTVfEeemvAw6KVV5;
	using kn;
	using ku;
	using LinkModel;
	using NameModels;
	using NameRecords;
	using np;
	using ContinueRecordWriting;
	using oj;
	using Palettes;
	using Pivot.Cache;
	using RecordModels;
	using Records;
	using RecordWriter;
	using RecordWriters;
	using Resources2;
	using rFQgGZfuZvCtTjK1bjC;
	using Runtime3;
	using SharedStringRecords;
	using StringRecords;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using TKNO1SfNXePaKm9p6OR;
	using ObjectDataRecords;
	using wqxZ4qpvC1QgdO7Js8N;
	using Biff.Records.TableStyleElement;
	using DefinedNameRecords;
	using Entries;

	/// <summary>
	/// Writes the workbook globals of a legacy BIFF8 file: everything before the first sheet's own
	/// records, ending with EOF.
	/// </summary>
	internal class WorkbookWriter
	{
		private Workbook workbook;
		private WorksheetCollection sheets;
		private WriteOptions options;
		private readonly int sheetCount;

		public WorkbookWriter(Workbook workbook, WriteOptions options)
		{
			Bootstrap.Initialize();
			this.workbook = workbook;
			this.sheets = workbook.Worksheets;
			this.sheetCount = this.sheets.Count;
			this.options = options;
		}

		/// <summary>
		/// sheetOffsets must hold at least one slot per worksheet; each slot receives the stream
		/// position just past that sheet's BOUNDSHEET record header.
		/// </summary>
		internal void WriteWorkbook(LittleEndianWriter writer, int[] sheetOffsets)
		{
			// When this flag is set nothing is written and sheetOffsets is left untouched.
			if (FeatureFlags.iew(5808))
			{
				return;
			}
			BofRecord bof = new BofRecord(this.sheets.GetFileFormat());
			bof.Write(writer);
			// The write-protect marker is written this early, straight after BOF; the fuller
			// write-protect record comes later, after the encryption header.
			if (this.workbook.Settings.IsWriteProtected)
			{
				// One Int32 writes the two 16-bit fields 0x86 and length 0 in little-endian order,
				// which makes a complete empty record.
				writer.WriteInt32(134);
			}
			// Existing crypto info takes precedence, so a password is only used to build a new
			// header when no such info is present.
			if (this.sheets.method_28() != null)
			{
				EncryptionHeaderRecord encryption = new EncryptionHeaderRecord();
				encryption.WriteCryptoInfo(this.sheets.method_28());
				encryption.Write(writer);
			}
			else if ((this.workbook.Settings.Password != null) && (this.workbook.Settings.Password != ""))
			{
				// A zero result selects the password-hash header; any other value builds a
				// compound record, which is also handed back to the sheet collection.
				if ((int) this.workbook.method_12() == 0)
				{
					EncryptionHeaderRecord passwordRecord = new EncryptionHeaderRecord();
					passwordRecord.WriteStringHashes(this.workbook.Settings.Password);
					passwordRecord.Write(writer);
				}
				else
				{
					CompoundRecordData compound = CompoundRecordData.FfMNBpVy3(this.workbook.Settings.Password, this.workbook.method_12(), this.workbook.method_14());
					EncryptionHeaderRecord compoundRecord = new EncryptionHeaderRecord();
					compoundRecord.WriteCompoundRecord(compound);
					compoundRecord.Write(writer);
					this.sheets.method_31(compound);
				}
			}
			if (this.workbook.Settings.IsWriteProtected)
			{
				WriteProtectRecord writeProtect = new WriteProtectRecord(this.workbook);
				writeProtect.Write(writer);
			}
			if (((this.sheets.GetGlobalRecords() != null) && (this.sheets.GetGlobalRecords().GetInterfaceRecords() != null)) && (this.sheets.GetGlobalRecords().GetInterfaceRecords().Count != 0))
			{
				for (int i = 0; i < this.sheets.GetGlobalRecords().GetInterfaceRecords().Count; i++)
				{
					byte[] targetArray = (byte[]) this.sheets.GetGlobalRecords().GetInterfaceRecords()[i];
					writer.WriteAllBytes(targetArray);
				}
			}
			// Six-byte record: id 0x42, length 2, then a 16-bit value that replaces the default
			// 0x04B0 at offset 4.
			byte[] sourceArray = new byte[] { 0x42, 0, 2, 0, 0xb0, 4 };
			Array.Copy(BitConverter.GetBytes(this.workbook.Settings.QYx7GRaat), 0, sourceArray, 4, 2);
			writer.WriteAllBytes(sourceArray);
			if (this.sheets.HasVbaProject())
			{
				// As a single Int32 this is an empty record with id 0xD3; 0x1BD is written the
				// same way, and only inside this branch.
				writer.WriteInt32(0xd3);
				if (this.sheets.method_19())
				{
					writer.WriteInt32(0x1bd);
				}
			}
			if (this.sheets.GetCodeName() != null)
			{
				BiffStringRecords.StringRecord stringRecord = new BiffStringRecords.StringRecord();
				stringRecord.WriteString(this.sheets.GetCodeName());
				stringRecord.Write(writer);
			}
			// Each sheet costs 2 bytes of payload, so with 0x1010 sheets the length is 0x2020;
			// this record is skipped at 0x1011 sheets or more.
			if (this.sheetCount < 0x1011)
			{
				writer.WriteInt16FromInt(0x13d);
				writer.WriteInt16FromInt(2 * this.sheetCount);
				// Entries are 1-based sheet numbers, for example 1, 2, 3 when there are three
				// sheets.
				for (int j = 1; j <= this.sheetCount; j++)
				{
					writer.WriteInt16FromInt(j);
				}
			}
			if (this.sheets.OleSize != null)
			{
				OleSizeRecord oleSize = new OleSizeRecord((CellArea) this.sheets.OleSize);
				oleSize.Write(writer);
			}
			if (this.sheets.HasProtection())
			{
				// Three two-byte flag records follow (ids 0x19, 0x12 and 0x13), each with length 2
				// and then its value.
				writer.WriteInt16FromInt(0x19);
				writer.WriteInt16FromInt(2);
				if (this.sheets.GetWindowProtected())
				{
					writer.WriteInt16FromInt(1);
				}
				else
				{
					writer.WriteInt16FromInt(0);
				}
				writer.WriteInt16FromInt(0x12);
				writer.WriteInt16FromInt(2);
				if (this.sheets.GetStructureProtected())
				{
					writer.WriteInt16FromInt(1);
				}
				else
				{
					writer.WriteInt16FromInt(0);
				}
				writer.WriteInt16FromInt(0x13);
				if (this.sheets.GetPasswordHash() == 0)
				{
					writer.WriteInt16FromInt(2);
					writer.WriteInt16FromInt(0);
				}
				else
				{
					writer.WriteInt16FromInt(2);
					writer.WriteUInt16(this.sheets.GetPasswordHash());
				}
			}
			if (this.sheets.GetGlobalRecords() != null)
			{
				this.sheets.GetGlobalRecords().WriteFunctionGroupsAndRevision(writer);
			}
			this.WriteWindowSettings(writer);
			FontRecord fontRecord = new FontRecord();
			Hashtable fontFills = new Hashtable();
			// Keys skip index 4, so font 4 is stored under key 5 and later fonts are shifted by
			// one; WriteXf looks fonts up with these same keys.
			for (int k = 0; k < this.sheets.GetFonts().Count; k++)
			{
				Font font = (Font) this.sheets.GetFonts()[k];
				StyleRecordList fontRecords = fontRecord.BuildFontRecord(font, FileFormatType.Default);
				if ((fontRecords != null) && (fontRecords.Count != 0))
				{
					// Only fonts whose build returned a non-empty record list get an entry.
					fontFills[k >= 4 ? (k + 1) : k] = fontRecords;
				}
				// The record is written on every pass, including passes where no extra records
				// were built.
				fontRecord.Write(writer);
			}
			for (int m = 0; m < this.sheets.GetFormatRecords().Count; m++)
			{
				NumberFormatRecords.StringRecord record = (NumberFormatRecords.StringRecord) this.sheets.GetFormatRecords()[m];
				record.Write(writer);
			}
			XfRecord xf = new XfRecord();
			Hashtable styleFills = new Hashtable();
			Crc32Calculator crc = new Crc32Calculator();
			// With these options the first block of XFs comes from the sheet styles, then the
			// extra styles follow, numbered on from that count.
			if ((this.options != null) && (this.options.wE7ZXFBjF != null))
			{
				for (int n = 0; n < this.options.wE7ZXFBjF.t83I9rUfj; n++)
				{
					Style stl = this.sheets.GetStyles().StyleAt(n);
					this.WriteXf(stl, n, xf, crc, fontFills, styleFills);
					xf.Write(writer);
				}
				for (int extraIndex = 0; extraIndex < this.options.wE7ZXFBjF.hdnDBoE8i.Count; extraIndex++)
				{
					Style extraStyle = (Style) this.options.wE7ZXFBjF.hdnDBoE8i[extraIndex];
					this.WriteXf(extraStyle, extraIndex + this.options.wE7ZXFBjF.t83I9rUfj, xf, crc, fontFills, styleFills);
					xf.Write(writer);
				}
			}
			else
			{
				for (int styleIndex = 0; styleIndex < this.sheets.GetStyles().Count; styleIndex++)
				{
					Style style = this.sheets.GetStyles().StyleAt(styleIndex);
					this.WriteXf(style, styleIndex, xf, crc, fontFills, styleFills);
					xf.Write(writer);
				}
			}
			// The frame header carries the style count and the CRC of every XF written above, so
			// it has to come after all XF records.
			if (styleFills.Count != 0)
			{
				FrameRecord frame = new FrameRecord();
				frame.SetPosition(this.sheets.GetStyles().Count, crc.Value());
				frame.Write(writer);
				// This loops over the style count even on the option path, so extra-style entries
				// at or above that count are never written here.
				for (int fillIndex = 0; fillIndex < this.sheets.GetStyles().Count; fillIndex++)
				{
					StyleRecordList fillRecords = (StyleRecordList) styleFills[fillIndex];
					if (fillRecords != null)
					{
						FillRecordWriter fill = new FillRecordWriter();
						fill.WriteFill(fillIndex, fillRecords);
						fill.Write(writer);
					}
				}
			}
			crc = null;
			this.WriteNamedStyles(writer);
			for (int nameIndex = 0; nameIndex < this.sheets.GetStyles().Count; nameIndex++)
			{
				Style namedStyle = this.sheets.GetStyles().StyleAt(nameIndex);
				if ((namedStyle.Name != null) && (namedStyle.Name != ""))
				{
					StyleRecordWriter styleName = new StyleRecordWriter();
					string name = namedStyle.Name;
					bool isBuiltIn = false;
					if (name != null)
					{
						int builtInIndex;
						// The lookup table is built lazily on first use and then shared through
						// the static cache.
						if (LookupCache.DkbNJaUhLh == null)
						{
							Dictionary<string, int> dictionary = new Dictionary<string, int>(6);
							dictionary.Add(FeatureFlags.IUuZohKNx(0x34284), 0);
							dictionary.Add(FeatureFlags.IUuZohKNx(0x34294), 1);
							dictionary.Add(FeatureFlags.IUuZohKNx(0x342a2), 2);
							dictionary.Add(FeatureFlags.IUuZohKNx(0x342b6), 3);
							dictionary.Add(FeatureFlags.IUuZohKNx(0x342c8), 4);
							dictionary.Add(FeatureFlags.IUuZohKNx(0x342de), 5);
							LookupCache.DkbNJaUhLh = dictionary;
						}
						if (LookupCache.DkbNJaUhLh.TryGetValue(name, out builtInIndex))
						{
							// A built-in style name maps to a fixed built-in id (0, 3 to 7); any
							// other name is written by its text.
							switch (builtInIndex)
							{
								case 0:
									styleName.WriteColorIndex((ushort) nameIndex, 0);
									isBuiltIn = true;
									break;

								case 1:
									styleName.WriteColorIndex((ushort) nameIndex, 3);
									isBuiltIn = true;
									break;

								case 2:
									styleName.WriteColorIndex((ushort) nameIndex, 4);
									isBuiltIn = true;
									break;

								case 3:
									styleName.WriteColorIndex((ushort) nameIndex, 5);
									isBuiltIn = true;
									break;

								case 4:
									styleName.WriteColorIndex((ushort) nameIndex, 6);
									isBuiltIn = true;
									break;

								case 5:
									styleName.WriteColorIndex((ushort) nameIndex, 7);
									isBuiltIn = true;
									break;
							}
						}
					}
					if (!isBuiltIn)
					{
						styleName.WriteName((ushort) nameIndex, namedStyle.Name);
					}
					styleName.Write(writer);
				}
			}
			this.WriteTableStyles(writer);
			PaletteRecordWriter palette = new PaletteRecordWriter();
			palette.WritePalette(this.sheets.GetPalette());
			palette.Write(writer);
			if (this.sheets.gkT8AhiWT() != null)
			{
				ArrayList list3 = this.sheets.gkT8AhiWT();
				if (list3.Count > 0)
				{
					for (int blockIndex = 0; blockIndex < list3.Count; blockIndex++)
					{
						byte[] buffer2 = (byte[]) list3[blockIndex];
						// Each stored block becomes a record with id 0x1A9 and a length prefix
						// taken from the block size; the block is written as a short, so its
						// length must fit in 16 bits.
						writer.WriteInt16FromInt(0x1a9);
						writer.WriteInt16((short) buffer2.Length);
						writer.WriteAllBytes(buffer2);
					}
					writer.WriteInt16FromInt(0x160);
					writer.WriteInt16FromInt(2);
					if (this.sheets.method_14())
					{
						writer.WriteInt16FromInt(1);
					}
					else
					{
						writer.WriteInt16FromInt(0);
					}
				}
			}
			if ((this.sheets.DQ4AxeTm1() != null) && (this.sheets.DQ4AxeTm1().Count != 0))
			{
				foreach (PivotTableData pivot in this.sheets.DQ4AxeTm1())
				{
					pivot.WriteRecords(writer);
				}
			}
			// This 0x160 record is written here only when the block above has not already
			// written it.
			if (this.sheets.method_14() && ((this.sheets.gkT8AhiWT() == null) || (this.sheets.gkT8AhiWT().Count == 0)))
			{
				writer.WriteInt16FromInt(0x160);
				writer.WriteInt16FromInt(2);
				writer.WriteInt16FromInt(1);
			}
			for (int sheetIndex = 0; sheetIndex < this.sheetCount; sheetIndex++)
			{
				// A BOUNDSHEET has a 4-byte header, so this slot points at its payload; the caller
				// fills in the real offsets there later.
				sheetOffsets[sheetIndex] = (int) (writer.GetPosition() + 4L);
				Worksheet worksheet = this.sheets[sheetIndex];
				string sheetName = worksheet.Name;
				short sheetFlags = worksheet.GetVisibilityState();
				// The sheet type is added onto the visibility flags, for example 0 for a
				// worksheet and 0x200 for a chart.
				if (worksheet.Type == SheetType.Worksheet)
				{
					sheetFlags += 0;
				}
				else if (worksheet.Type == SheetType.Chart)
				{
					sheetFlags += 0x200;
				}
				else if (worksheet.Type == SheetType.BIFF4Macro)
				{
					sheetFlags += 0x100;
				}
				SizedRecord sheetRecord = new SizedRecord(sheetFlags, sheetName, FileFormatType.Default);
				sheetRecord.WriteTo(writer);
			}
			CodePageResolver codePage = new CodePageResolver(this.workbook.Settings.LanguageCode, this.workbook.Settings.Region);
			codePage.Write(writer);
			// This value never changes from -1 and is passed on as it is.
			int linkIndex = -1;
			if ((this.sheets.GetExternalLinks() != null) && (this.sheets.GetExternalLinks().Count != 0))
			{
				for (int targetIndex = 0; targetIndex < this.sheets.GetExternalLinks().Count; targetIndex++)
				{
					LinkTarget link = this.sheets.GetExternalLinks().Gi0KQbSth(targetIndex);
					LinkRecordWriter linkWriter = new LinkRecordWriter();
					linkWriter.WriteRecord(link, this.sheetCount);
					linkWriter.WriteTo(writer);
					for (int externalIndex = 0; externalIndex < link.Names().Count; externalIndex++)
					{
						ExternalNameRecord externalName = new ExternalNameRecord();
						externalName.Write((LinkedExternalName) link.Names()[externalIndex]);
						externalName.Write(writer);
					}
					if (link.GetSlots() != null)
					{
						ArrayList slots = link.GetSlots();
						for (int slotIndex = 0; slotIndex < slots.Count; slotIndex++)
						{
							SortedCellIndex cellIndex = (SortedCellIndex) slots[slotIndex];
							if ((cellIndex != null) && cellIndex.HasEntries())
							{
								this.WriteExternalCells(writer, cellIndex, slotIndex);
							}
						}
					}
				}
			}
			// EXTERNSHEET has to follow the SUPBOOK/link records and come before the NAME records
			// that refer into it.
			this.WriteExternSheet(writer, linkIndex);
			this.WriteNames(writer, linkIndex);
			FileFormatHeader header = new FileFormatHeader(FileFormatType.Default);
			header.Write(writer);
			if ((this.sheets.GetDrawingGroup() != null) && (this.sheets.GetDrawingGroup().GetBlobs().Count != 0))
			{
				ObjectDataRecord objectData = new ObjectDataRecord();
				objectData.WriteRecords(this.sheets, this.sheets.GetDrawingGroup());
				objectData.WriteBody(writer);
			}
			if (this.sheets.L3Oh22Ldi() != null)
			{
				ContinueRecordWriter continueWriter = new ContinueRecordWriter(this.sheets, 0);
				continueWriter.Begin(this.sheets.L3Oh22Ldi());
				continueWriter.WriteTo(writer);
			}
			ChunkedRecordWriter chunked = new ChunkedRecordWriter();
			if ((this.options != null) && (this.options.wE7ZXFBjF != null))
			{
				chunked.ContinueBlock(this.sheets.SharedStrings, this.options.wE7ZXFBjF);
			}
			else
			{
				chunked.StartBlock(this.sheets.SharedStrings);
			}
			chunked.FlushBlock(writer, this.sheets);
			if (this.sheets.GetGlobalRecords() != null)
			{
				this.sheets.GetGlobalRecords().WriteBookExtension(writer);
				this.sheets.GetGlobalRecords().WriteExtensionRecords(writer);
			}
			if (this.workbook.YQiVKI6EV.ip9ZaRLsu())
			{
				VbaProjectRecord vbaProject = new VbaProjectRecord();
				vbaProject.Build(this.workbook);
				vbaProject.Write(writer);
			}
			// CompatibilityRecord and EOF must come last, since EOF closes the globals substream.
			CompatibilityRecord compatibility = new CompatibilityRecord(0, this.sheets.GetWorkbook().Settings.CheckComptiliblity);
			compatibility.Write(writer);
			EofRecord eof = new EofRecord();
			eof.Write(writer);
		}

		private void WriteNamedStyles(LittleEndianWriter writer)
		{
			TableStyleCollection styles = this.workbook.Worksheets.o0TOLHUTc();
			if ((styles != null) && (styles.Count != 0))
			{
				CellStyles.StyleCollection namedStyles = this.workbook.Worksheets.GetDifferentialStyles();
				int count = namedStyles.Count;
				if (count == 0)
				{
					return;
				}
				for (int i = 0; i < namedStyles.Count; i++)
				{
					Style style = namedStyles.GetStyleAt(i);
					NamedStyleRecord record = new NamedStyleRecord();
					record.Build(style, false, this.workbook);
					record.Write(writer);
				}
			}
		}

		private void WriteTableStyles(LittleEndianWriter writer)
		{
			TableStyleCollection styles = this.workbook.Worksheets.o0TOLHUTc();
			if (styles != null)
			{
				int count = styles.Count;
				if (count != 0)
				{
					TableStylesRecord tableStyles = new TableStylesRecord(styles);
					tableStyles.Write(writer);
					for (int i = 0; i < count; i++)
					{
						TableStyle style = styles[i];
						this.WriteTableStyle(style, writer);
					}
				}
			}
		}

		private void WriteTableStyle(TableStyle tableStyle, LittleEndianWriter writer)
		{
			TableStyleRecord styleRecord = new TableStyleRecord(tableStyle);
			styleRecord.Write(writer);
			int count = tableStyle.TableStyleElements.Count;
			for (int i = 0; i < count; i++)
			{
				TableStyleElement tableStyleElement = tableStyle.TableStyleElements[i];
				TableStyleElementRecord elementRecord = new TableStyleElementRecord(tableStyleElement);
				elementRecord.Write(writer);
			}
		}

		private void WriteWindowSettings(LittleEndianWriter writer)
		{
			if (FeatureFlags.iew(0x16b4))
			{
				return;
			}
			WorkbookSettings settings = this.workbook.Settings;
			// Keeps the active sheet within 10 tabs of the first visible tab by moving that first
			// tab forward.
			if ((this.sheets.ActiveSheetIndex - this.sheets.GetFirstVisibleTab()) > 10)
			{
				this.sheets.ava(this.sheets.ActiveSheetIndex - 10);
			}
			BookViewRecord bookView = new BookViewRecord(this.sheets);
			bookView.Write(writer);
			// Each record below is written as id, length 2, then a two-byte value.
			writer.WriteInt16FromInt(0x40);
			writer.WriteInt16FromInt(2);
			writer.WriteInt16FromInt(0);
			writer.WriteInt16FromInt(0x8d);
			writer.WriteInt16FromInt(2);
			switch (settings.DisplayDrawingObjects)
			{
				case DisplayDrawingObjects.DisplayShapes:
					writer.WriteInt16FromInt(0);
					break;

				case DisplayDrawingObjects.Placeholders:
					writer.WriteInt16FromInt(1);
					break;

				case DisplayDrawingObjects.Hide:
					writer.WriteInt16FromInt(2);
					break;

				default:
					writer.WriteInt16FromInt(0);
					break;
			}
			writer.WriteInt16FromInt(0x22);
			writer.WriteInt16FromInt(2);
			if (settings.Date1904)
			{
				writer.WriteInt16FromInt(1);
			}
			else
			{
				writer.WriteInt16FromInt(0);
			}
			writer.WriteInt16FromInt(14);
			writer.WriteInt16FromInt(2);
			// The flag is inverted: it is written as 1 when precision-as-displayed is off.
			if (settings.PrecisionAsDisplayed)
			{
				writer.WriteInt16FromInt(0);
			}
			else
			{
				writer.WriteInt16FromInt(1);
			}
			writer.WriteInt16FromInt(0x1b7);
			writer.WriteInt16FromInt(2);
			writer.WriteInt16FromInt(0);
			writer.WriteInt16FromInt(0xda);
			writer.WriteInt16FromInt(2);
			writer.WriteUInt16(this.sheets.method_8());
		}

		private void WriteExternalCells(LittleEndianWriter writer, SortedCellIndex cellIndex, int slotIndex)
		{
			if (FeatureFlags.iew(0x16b8))
			{
				return;
			}
			// Header: id 0x59, length 4, then the entry count and the slot index, each as a 16-bit
			// value.
			byte[] buffer = new byte[8];
			buffer[0] = 0x59;
			buffer[2] = 4;
			// The count is cast to ushort, so counts above 65535 wrap around.
			Array.Copy(BitConverter.GetBytes((ushort) cellIndex.entries.Count), 0, buffer, 4, 2);
			Array.Copy(BitConverter.GetBytes((ushort) slotIndex), 0, buffer, 6, 2);
			writer.WriteAllBytes(buffer);
			for (int i = 0; i < cellIndex.entries.Count; i++)
			{
				CellRecord cell = (CellRecord) cellIndex.entries[i];
				if (cell.HasEntries())
				{
					SharedStringTable table = new SharedStringTable();
					table.WriteRecord(cell);
					table.WriteTo(writer);
				}
			}
		}

		private void WriteNames(LittleEndianWriter writer, int linkIndex)
		{
			NameCollection names = this.sheets.Names;
			for (int i = 0; i < names.Count; i++)
			{
				Name name = names[i];
				DefinedNameRecord definedName = new DefinedNameRecord(name);
				definedName.Write(writer);
				if ((name.Comment != null) && (name.Comment != ""))
				{
					NameRecord comment = new NameRecord();
					comment.WriteName(name);
					comment.Write(writer);
				}
			}
		}

		private void WriteExternSheet(LittleEndianWriter writer, int linkIndex)
		{
			ExternSheetRecord externSheet = new ExternSheetRecord(this.sheets.GetFileFormat());
			this.sheets.GetExternSheets().ExportTo(externSheet.Entries);
			externSheet.WriteTo(writer);
		}

		/// <summary>
		/// Fills xf for this style, adds its bytes to the running CRC, and stores any extra records
		/// under the style index; xf is reused by the caller, so it must be written out before the
		/// next call.
		/// </summary>
		private void WriteXf(Style style, int index, XfRecord xf, Crc32Calculator crc, Hashtable fontFills, Hashtable styleFills)
		{
			xf.ResetDefaults();
			xf.SetParentIndex((ushort) style.Font.GetIndex());
			StyleRecordList records = xf.BuildStyleRecords(style, index);
			crc.Update(xf.GetData());
			StyleRecordList fontRecords = (StyleRecordList) fontFills[style.Font.GetIndex()];
			if (fontRecords != null)
			{
				records.AppendList(fontRecords);
			}
			if (records.Count != 0)
			{
				styleFills[index] = records;
			}
		}
	}
}
