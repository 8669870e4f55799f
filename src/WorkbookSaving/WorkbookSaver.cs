/*
 * Saves a workbook as a compound file in the binary format. Save builds the workbook stream
 * through WriteSheets, then adds XML maps, pivot caches, document properties, shared-workbook
 * streams and embedded OLE storages, and encrypts when crypto data or a password is set. It then
 * writes the compound file to the output. RestoreAfterSave then removes those entries and reverts
 * the drop-down and drawing changes, using shapeStates and externalPart as AddDropDowns left them,
 * so it depends on WriteSheets having run first.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using Aspose.Cells;
using Aspose.Cells.Drawing;
using Aspose.Cells.Pivot;
using XmlMapPartWriting;
using StreamKeyFormatting;
using CompoundFiles;
using StandardEncryption;
using BiffStreams;
using CbfgSELcPu4GjK2KLWb;
using D0B5pXnctn4n5kq7GBf;
using NumericTextParsing;
using BiffSheetWriting;
using XorObfuscation;
using HUyLNin0451ZX2sFmB9;
using JqV3Y8F4fbbsvtQQYmL;
using ku;
using Rc4Encryption;
using Pivot.Cache;
using Q1EbJrFNuTPAvjHp0hi;
using ChartSubstreamWriting;
using Resources2;
using Spreadsheet.Biff;
using PivotCacheCollections;
using uYwMDInW00hJ0Z3fQ1g;
using WorkbookGlobalsExport;
using Worksheets.Records;
using Entries;
using static Resources2.FeatureFlags;

namespace WorkbookSaving
{
	internal class WorkbookSaver
	{
		private Workbook workbook;

		private WorksheetCollection worksheets;

		private WriteOptions options;

		/// <summary>
		/// Holds one context per sheet in sheet order. WriteSheets sets each to null once that
		/// sheet is written.
		/// </summary>
		private BiffWriteContext[] writeContexts;

		/// <summary>
		/// Read once in the constructor, so every loop here covers the sheets present at that time.
		/// </summary>
		private readonly int sheetCount;

		/// <summary>
		/// Snapshot taken by AddDropDowns when L3Oh22Ldi() is non-null. RestoreAfterSave copies it
		/// back, or removes the drawing group when it is still null.
		/// </summary>
		private ExternalPart externalPart;

		/// <summary>
		/// Per sheet, the drop-down total added and the drawing record saved before changes.
		/// AddDropDowns fills it and RestoreAfterSave reads it.
		/// </summary>
		private SheetShapeState[] shapeStates;

		/// <summary>
		/// A saver of the workbook in the binary format, with one write context for each sheet.
		/// </summary>
		internal WorkbookSaver(Workbook workbook, WriteOptions options)
		{
			this.workbook = workbook;
			this.worksheets = workbook.Worksheets;
			// A null options object is replaced and a missing Format becomes a RelationMap for
			// this workbook, so later code can read both directly.
			this.options = options ?? new WriteOptions();
			if (this.options.Format == null)
			{
				this.options.Format = new RelationMap(workbook);
			}
			this.sheetCount = this.worksheets.Count;
			this.writeContexts = new BiffWriteContext[this.sheetCount];
			for (int i = 0; i < this.sheetCount; i++)
			{
				this.writeContexts[i] = new BiffWriteContext(this.worksheets[i]);
			}
		}

		/// <summary>
		/// Both branches run the same steps: build the stream and compound file, write the compound
		/// file to output, then undo save-time changes. With byy set, the workbook stream goes to a
		/// file at byy plus a suffix, which is deleted after the using block closes it.
		/// </summary>
		internal void Save(Stream output)
		{
			if (options.byy != null)
			{
				string text = options.byy + IUuZohKNx(220336);
				using (FileStream fileStream = File.Create(text))
				{
					WriteWorkbookStream(fileStream);
					worksheets.GetCompoundFile().p4VVhnjv7(output);
					RestoreAfterSave();
				}
				File.Delete(text);
			}
			else
			{
				MemoryStream memoryStream = new MemoryStream();
				WriteWorkbookStream(memoryStream);
				worksheets.GetCompoundFile().p4VVhnjv7(output);
				RestoreAfterSave();
				memoryStream.Close();
			}
		}

		private void WriteWorkbookStream(Stream stream)
		{
			// All work sits inside the iew(6564) check; when it returns false, nothing is written.
			if (FeatureFlags.iew(6564))
			{
				LittleEndianWriter writer = new LittleEndianWriter(stream);
				for (int i = 0; i < sheetCount; i++)
				{
					worksheets[i].lnCZsL8bo();
				}
				// A compound file is created only when none exists. If BnoZQKGn4 returns a source
				// stream, that stream is opened as a compound file and its root is attached under
				// a name.
				if (worksheets.GetCompoundFile() == null)
				{
					worksheets.SetCompoundFile(new CompoundFileHolder(WorksheetCollection.auk));
					Stream sourceStream = worksheets.BnoZQKGn4();
					if (sourceStream != null)
					{
						CompoundFileHolder holder = new CompoundFileHolder(sourceStream);
						worksheets.method_18(true);
						worksheets.GetCompoundFile().method_9().cdk(IUuZohKNx(220354), holder.method_9());
					}
				}
				WriteSheets(writer);
				worksheets.GetCompoundFile().method_9().Add(IUuZohKNx(220390), stream);
				// The XML map stream is written only when maps exist and the name lookup finds no
				// stream.
				if (worksheets.XmlMaps.Count > 0 && worksheets.GetCompoundFile().method_9().GetStream(IUuZohKNx(220410)) == null)
				{
					MemoryStream memoryStream = new MemoryStream();
					XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);
					worksheets.XmlMaps.fTCF23FIH = "";
					XmlMapsWriter xmlMapWriter = new XmlMapsWriter(worksheets.GetWorkbook());
					xmlMapWriter.Write(xmlTextWriter);
					xmlTextWriter.Flush();
					worksheets.GetCompoundFile().method_9().mICNcajAJ(IUuZohKNx(220420), memoryStream);
				}
				if (worksheets.DQ4AxeTm1() != null)
				{
					PivotCacheCollection pivotTables = worksheets.DQ4AxeTm1();
					if (pivotTables.Count > 0)
					{
						// The cache storage is created with a fixed class id when absent. Each
						// cache is saved under a name formatted from SourceIndex; a name already
						// present keeps its existing entry.
						CacheStorage pivotStorage = worksheets.GetCompoundFile().method_9()
							.GetStorage(IUuZohKNx(220430));
						if (pivotStorage == null)
						{
							pivotStorage = new CacheStorage(new Guid(IUuZohKNx(220454)));
							worksheets.GetCompoundFile().method_9().cdk(IUuZohKNx(220530), pivotStorage);
						}
						foreach (PivotTableData item in pivotTables)
						{
							MemoryStream memoryStream2 = new MemoryStream();
							item.SaveToStream(memoryStream2);
							string text = KeyFormatter.KoTKlWS43(item.SourceIndex);
							if (!pivotStorage.Contains(text))
							{
								pivotStorage.mICNcajAJ(text, memoryStream2);
							}
						}
					}
				}
				// Encryption follows a fixed precedence and at most one branch runs: method_28's
				// CryptoInfo first, then method_30's record data (cleared afterwards with
				// method_31(null)), then a non-empty password.
				if (worksheets.method_28() != null)
				{
					EncryptWithCryptoInfo(stream, worksheets.GetCompoundFile(), worksheets.method_28());
				}
				else if (worksheets.method_30() != null)
				{
					EncryptWithRecordData(stream, worksheets.GetCompoundFile(), worksheets.method_30());
					worksheets.method_31(null);
				}
				else if (workbook.Settings.Password != null && workbook.Settings.Password != "")
				{
					EncryptionInfo encryptionInfo = new EncryptionInfo(workbook.Settings.Password);
					EncryptWithPassword(stream, worksheets.GetCompoundFile(), encryptionInfo);
				}
				if (worksheets.GetBuiltInPropertiesOrNull() != null || worksheets.avb() != null)
				{
					PropertySetWriter propertyWriter = new PropertySetWriter();
					propertyWriter.Write(worksheets.BuiltInDocumentProperties, worksheets.CustomDocumentProperties, worksheets.GetCompoundFile().method_9());
				}
				// A shared workbook with the stream missing copies two streams from a template
				// workbook loaded from ImageStreamLoader bytes. A non-shared workbook has the
				// named stream removed.
				if (worksheets.GetWorkbook().Settings.Shared)
				{
					MemoryStream memoryStream3 = worksheets.GetCompoundFile().method_9().GetStream(IUuZohKNx(220554));
					if (memoryStream3 == null)
					{
						MemoryStream stream2 = new MemoryStream(ImageStreamLoader.mICNcajAJ());
						Workbook templateWorkbook = new Workbook(stream2);
						memoryStream3 = templateWorkbook.Worksheets.GetCompoundFile().method_9().GetStream(IUuZohKNx(220578));
						worksheets.GetCompoundFile().method_9()[IUuZohKNx(220602)] = memoryStream3;
						memoryStream3 = templateWorkbook.Worksheets.GetCompoundFile().method_9().GetStream(IUuZohKNx(220626));
						worksheets.GetCompoundFile().method_9()[IUuZohKNx(220654)] = memoryStream3;
					}
				}
				else
				{
					worksheets.GetCompoundFile().method_9().Remove(IUuZohKNx(220682));
				}
				for (int j = 0; j < sheetCount; j++)
				{
					Worksheet worksheet = worksheets[j];
					// OLE storages are added only where A9AL3P4xs() is non-null, method_0() is
					// false and objects exist. Objects with method_69() true are skipped, and keys
					// are a prefix plus the formatted object id.
					if (worksheet.A9AL3P4xs() != null && !worksheet.OleObjects.method_0() && worksheet.OleObjects.Count > 0)
					{
						if (worksheets.GetCompoundFile().method_9().GetStream(IUuZohKNx(220706)) == null)
						{
							byte[] source = ImageStreamLoader.Kt9uFefHx();
							MemoryStream memoryStream4 = new MemoryStream();
							memoryStream4.Write(source, 0, source.Length);
							worksheets.GetCompoundFile().method_9().mICNcajAJ(IUuZohKNx(220726), memoryStream4);
						}
						for (int k = 0; k < worksheet.OleObjects.Count; k++)
						{
							OleObject oleObject = worksheet.OleObjects[k];
							if (!oleObject.method_69())
							{
								string key = IUuZohKNx(220746) + KeyFormatter.t41Oj7SwQ(oleObject.GetObjectId());
								// The cases are checked in order. With method_79(), ObjectData
								// becomes one stream in a storage with the class id. With
								// method_85(), the BnoZQKGn4() bytes are stored the same way,
								// taking the class id from FileType when the object's own is
								// empty. Data accepted by m3WWAx0NW is attached whole as a
								// compound file, and anything else becomes one raw stream.
								if (oleObject.method_79())
								{
									CacheStorage objectStorage = new CacheStorage(oleObject.method_99());
									MemoryStream stream3 = new MemoryStream(oleObject.ObjectData);
									objectStorage.mICNcajAJ(IUuZohKNx(220756), stream3);
									worksheets.GetCompoundFile().method_9().cdk(key, objectStorage);
								}
								else if (oleObject.method_85())
								{
									Guid id = oleObject.method_99();
									if (id == Guid.Empty)
									{
										id = OleObject.aRHKwoGEL(oleObject.FileType);
									}
									CacheStorage packageStorage = new CacheStorage(id);
									MemoryStream stream4 = new MemoryStream(oleObject.BnoZQKGn4());
									packageStorage.mICNcajAJ(IUuZohKNx(220774), stream4);
									worksheets.GetCompoundFile().method_9().cdk(key, packageStorage);
								}
								else if (NumericText.m3WWAx0NW(oleObject.ObjectData))
								{
									MemoryStream stream5 = new MemoryStream(oleObject.ObjectData);
									CompoundFileHolder embeddedFile = new CompoundFileHolder(stream5);
									CacheStorage embeddedStorage = embeddedFile.method_9();
									// An embedded root with an empty class id takes the object's
									// class id. First, FileType is detected from the file when it
									// is Unknown, and a class id is derived from FileType only
									// when the object has none.
									if (embeddedStorage.method_1() == Guid.Empty)
									{
										if (oleObject.FileType == OleFileType.Unknown)
										{
											oleObject.FileType = NumericText.CTA6OEGO5(embeddedFile);
										}
										if (oleObject.FileType != OleFileType.Unknown && oleObject.method_99() == Guid.Empty)
										{
											oleObject.SetClassId(NumericText.f60nenXeL(oleObject.FileType));
										}
										embeddedStorage.method_2(oleObject.method_99());
									}
									// A MAPI message whose root lacks the named child is wrapped
									// in a new storage with the object's class id, which moves the
									// root one level down.
									if (oleObject.FileType == OleFileType.MapiMessage && embeddedStorage.GetStorage(IUuZohKNx(220802)) == null)
									{
										CacheStorage messageStorage = new CacheStorage(oleObject.method_99());
										messageStorage.cdk(IUuZohKNx(220828), embeddedStorage);
										embeddedStorage = messageStorage;
									}
									worksheets.GetCompoundFile().method_9().cdk(key, embeddedStorage);
								}
								else
								{
									CacheStorage rawStorage = new CacheStorage(oleObject.method_99());
									MemoryStream stream6 = new MemoryStream(oleObject.ObjectData);
									rawStorage.mICNcajAJ(IUuZohKNx(220854), stream6);
									worksheets.GetCompoundFile().method_9().cdk(key, rawStorage);
								}
							}
						}
					}
				}
			}
		}

		private void WriteSheets(LittleEndianWriter writer)
		{
			if (FeatureFlags.iew(6568))
			{
				PrepareValidations();
				AddDropDowns();
				writer.GetPosition();
				// WorkbookWriter fills array[i] with the stream position of a 4-byte slot that
				// must receive sheet i's start.
				int[] array = new int[sheetCount];
				new WorkbookWriter(workbook, options).WriteWorkbook(writer, array);
				// jZYm16XqJ(0) is called when ActiveSheetIndex is not below sheetCount, before
				// that index picks the sheet marked selected.
				if (worksheets.ActiveSheetIndex >= sheetCount)
				{
					worksheets.jZYm16XqJ(0);
				}
				Worksheet worksheet = worksheets[worksheets.ActiveSheetIndex];
				worksheet.IsSelected = true;
				for (int i = 0; i < sheetCount; i++)
				{
					options.FfMNBpVy3.Workbook.CheckInterrupt();
					// Each sheet's start is patched into its slot. For example, with the slot at
					// 120 and the sheet starting at 9000, 9000 is written at 120 and the writer
					// returns to 9000. The uint cast keeps only the low 32 bits of the position.
					long num = writer.GetPosition();
					writer.SeekTo(array[i]);
					writer.WriteUInt32((uint)num);
					writer.SeekTo(num);
					Worksheet worksheet2 = worksheets[i];
					// Chart sheets are written from their first chart only. Other sheets use
					// WorksheetSerializer with their own context, which is then released.
					if (worksheet2.Type == SheetType.Chart)
					{
						ChartSubstreamWriter chartWriter = new ChartSubstreamWriter(worksheets, i, worksheet2.Charts, writer);
						chartWriter.pCbTgZQpt(worksheet2.Charts[0]);
					}
					else
					{
						WorksheetSerializer serializer = new WorksheetSerializer(worksheet2, writeContexts[i]);
						serializer.WriteSheet(writer);
						writeContexts[i] = null;
					}
				}
			}
		}

		private void PrepareValidations()
		{
			for (int i = 0; i < sheetCount; i++)
			{
				Worksheet worksheet = worksheets[i];
				if (worksheet.Validations == null || worksheet.Validations.Count == 0)
				{
					continue;
				}
				foreach (Validation item in worksheet.Validations)
				{
					int startRow;
					int startCol;
					item.CEZ4e8Xp9(out startRow, out startCol);
				}
			}
		}

		private void AddDropDowns()
		{
			// Adds ComboBox shapes for filter, validation and pivot page-field drop-downs and
			// raises the drawing counters. When iew(6572) is false it returns at once and
			// shapeStates stays null.
			if (!FeatureFlags.iew(6572))
			{
				return;
			}
			if (worksheets.L3Oh22Ldi() != null)
			{
				// The external part is copied before any counter changes so RestoreAfterSave can
				// put it back.
				externalPart = new ExternalPart(worksheets.method_84());
				externalPart.mICNcajAJ(worksheets.method_84().GetExternalPart());
			}
			shapeStates = new SheetShapeState[sheetCount];
			for (int i = 0; i < sheetCount; i++)
			{
				Worksheet worksheet = worksheets[i];
				shapeStates[i] = new SheetShapeState();
				if (worksheet.GetShapeContainer() != null)
				{
					// A copy of the drawing record is kept before the changes below.
					shapeStates[i].SavedDrawingRecord = new ColumnRecord(0);
					shapeStates[i].SavedDrawingRecord.CopyFrom(worksheet.Shapes.GetDrawingContext().method_2());
				}
				int num = worksheet.method_24();
				int num2 = (worksheet.Validations.method_8() ? 1 : 0);
				int num3 = 0;
				if (worksheet.ExistingPivotTables != null && worksheet.ExistingPivotTables.Count > 0)
				{
					foreach (PivotTable item in worksheet.ExistingPivotTables)
					{
						PivotFieldCollection pageFields = item.PageFields;
						num3 += pageFields.Count;
					}
				}
				// The total is method_24(), plus 1 when method_8() is true, plus every page field;
				// for example 2 + 1 + 3 = 6. A total of zero leaves the sheet untouched.
				int num4 = num + num2 + num3;
				if (num4 == 0)
				{
					continue;
				}
				shapeStates[i].AddedDropDownCount = num4;
				if (worksheet.GetShapeContainer() != null)
				{
					int num5 = worksheets.method_84().GetExternalPart().Kt9uFefHx(worksheet.Shapes.GetDrawingContext().method_2()
						.GetFirstColumn(), num4);
					// Kt9uFefHx gives -1 or a width, and the width is applied only when it is not
					// -1.
					if (num5 != -1)
					{
						worksheet.Shapes.GetDrawingContext().method_2()
							.SetWidth(num5);
					}
				}
				// One ComboBox is added for the whole method_24() count. The shape counter, the
				// record's width and state, and the external part then grow by that count minus 1;
				// for example, with 3 they grow by 2.
				if (worksheet.method_24() != 0)
				{
					ComboBox comboBox = new ComboBox(worksheet.Shapes, worksheet.AutoFilter);
					worksheet.Shapes.CvoxSeTcn(comboBox);
					int num6 = worksheet.method_24();
					ShapeCollection shapes = worksheet.Shapes;
					shapes.method_9(shapes.method_8() + (num6 - 1));
					ColumnRecord column2 = worksheet.Shapes.GetDrawingContext().method_2();
					column2.SetWidth(column2.GetWidth() + (num6 - 1));
					ColumnRecord column3 = worksheet.Shapes.GetDrawingContext().method_2();
					column3.SetState(column3.GetState() + (num6 - 1));
					worksheets.method_84().GetExternalPart().p4VVhnjv7(worksheet.Shapes.GetDrawingContext().method_2().GetFirstColumn(), num6 - 1);
				}
				if (worksheet.Validations.method_8())
				{
					ComboBox comboBox2 = new ComboBox(worksheet.Shapes, worksheet.Validations);
					worksheet.Shapes.CvoxSeTcn(comboBox2);
					worksheet.Validations.method_7(comboBox2.GetObjectId());
				}
				if (worksheet.ExistingPivotTables == null || worksheet.ExistingPivotTables.Count <= 0)
				{
					continue;
				}
				// Each pivot table with page fields gets one ComboBox, whose id becomes
				// FirstDropDownId. The counters then grow by the page-field count minus 1, as for
				// filters.
				foreach (PivotTable item2 in worksheet.ExistingPivotTables)
				{
					PivotFieldCollection pageFields2 = item2.PageFields;
					if (pageFields2.Count != 0)
					{
						ComboBox comboBox3 = new ComboBox(worksheet.Shapes, item2);
						worksheet.Shapes.CvoxSeTcn(comboBox3);
						pageFields2.FirstDropDownId = comboBox3.GetObjectId();
						ShapeCollection shapes = worksheet.Shapes;
						shapes.method_9(shapes.method_8() + (pageFields2.Count - 1));
						ColumnRecord column4 = worksheet.Shapes.GetDrawingContext().method_2();
						column4.SetWidth(column4.GetWidth() + (pageFields2.Count - 1));
						ColumnRecord column5 = worksheet.Shapes.GetDrawingContext().method_2();
						column5.SetState(column5.GetState() + (pageFields2.Count - 1));
						worksheets.method_84().GetExternalPart().p4VVhnjv7(worksheet.Shapes.GetDrawingContext().method_2().GetFirstColumn(), pageFields2.Count - 1);
					}
				}
			}
		}

		private void RestoreAfterSave()
		{
			// When iew(6576) returns true, nothing is removed or reverted.
			if (FeatureFlags.iew(6576))
			{
				return;
			}
			worksheets.GetCompoundFile().method_9().Remove(IUuZohKNx(220874));
			if (worksheets.GetBuiltInPropertiesOrNull() != null)
			{
				worksheets.GetCompoundFile().method_9().Remove(IUuZohKNx(220894));
				worksheets.GetCompoundFile().method_9().Remove(IUuZohKNx(220936));
			}
			if (worksheets.DQ4AxeTm1() != null)
			{
				PivotCacheCollection pivotTables = worksheets.DQ4AxeTm1();
				if (pivotTables.Count > 0)
				{
					CacheStorage pivotStorage = worksheets.GetCompoundFile().method_9().GetStorage(IUuZohKNx(220994));
					foreach (PivotTableData item in pivotTables)
					{
						string key = KeyFormatter.KoTKlWS43(item.SourceIndex);
						pivotStorage.Remove(key);
					}
				}
			}
			for (int i = 0; i < sheetCount; i++)
			{
				Worksheet worksheet = worksheets[i];
				ShapeCollection shapes = worksheet.GetShapeContainer();
				if (shapes == null)
				{
					continue;
				}
				// The shape counter drops by the recorded drop-down total. The drawing record is
				// copied back, or y60TykDLH(null) is called when the sheet had no shape container
				// before the save.
				SheetShapeState state = shapeStates[i];
				if (state != null)
				{
					shapes.method_9(shapes.method_8() - state.AddedDropDownCount);
					if (state.SavedDrawingRecord == null)
					{
						worksheet.y60TykDLH(null);
					}
					else
					{
						shapes.GetDrawingContext().method_2().CopyFrom(state.SavedDrawingRecord);
					}
				}
				// Storages are removed by object id for each OLE shape not flagged by method_69().
				for (int j = 0; j < shapes.Count; j++)
				{
					MsoDrawingType msoDrawingType = shapes[j].MsoDrawingType;
					if (msoDrawingType == MsoDrawingType.OleObject)
					{
						OleObject oleObject = (OleObject)shapes[j];
						if (!oleObject.method_69())
						{
							worksheets.GetCompoundFile().method_9().Remove(IUuZohKNx(221018) + KeyFormatter.t41Oj7SwQ(oleObject.GetObjectId()));
						}
					}
				}
			}
			if (externalPart != null)
			{
				worksheets.method_84().GetExternalPart().mICNcajAJ(externalPart);
			}
			else
			{
				worksheets.RemoveDrawingGroup(null);
			}
		}

		private void EncryptWithPassword(Stream stream, CompoundFileHolder holder, EncryptionInfo info)
		{
			// The workbook stream is run through the cipher with its position saved and restored.
			// Then each stream of one named storage, if that storage exists, is cast to
			// MemoryStream, run through the same cipher and rewound to 0.
			StreamCipher cipher = new StreamCipher();
			long position = stream.Position;
			cipher.JlqeQaHPU(stream, info);
			stream.Position = position;
			CacheStorage storage = holder.method_9().GetStorage(IUuZohKNx(221028));
			if (storage == null)
			{
				return;
			}
			for (int i = 0; i < storage.Count; i++)
			{
				MemoryStream memoryStream = (MemoryStream)storage.GetByIndex(i);
				cipher.JlqeQaHPU(memoryStream, info);
				memoryStream.Position = 0L;
			}
		}

		private void EncryptWithCryptoInfo(Stream stream, CompoundFileHolder holder, CryptoInfo info)
		{
			StreamCipher cipher = new StreamCipher();
			long position = stream.Position;
			cipher.diEZUyIOd(stream, info);
			stream.Position = position;
			CacheStorage storage = holder.method_9().GetStorage(IUuZohKNx(221052));
			if (storage == null)
			{
				return;
			}
			for (int i = 0; i < storage.Count; i++)
			{
				MemoryStream memoryStream = (MemoryStream)storage.GetByIndex(i);
				cipher.diEZUyIOd(memoryStream, info);
				memoryStream.Position = 0L;
			}
		}

		private void EncryptWithRecordData(Stream stream, CompoundFileHolder holder, CompoundRecordData data)
		{
			StreamCipher cipher = new StreamCipher();
			long position = stream.Position;
			cipher.i2PuxPf0v(stream, data);
			stream.Position = position;
			CacheStorage storage = holder.method_9().GetStorage(IUuZohKNx(221076));
			if (storage == null)
			{
				return;
			}
			for (int i = 0; i < storage.Count; i++)
			{
				MemoryStream memoryStream = (MemoryStream)storage.GetByIndex(i);
				// wE7ZXFBjF runs on the record data before each storage stream, but not before the
				// workbook stream.
				data.wE7ZXFBjF();
				cipher.i2PuxPf0v(memoryStream, data);
				memoryStream.Position = 0L;
			}
		}
	}
}
