/*
 * Reads a workbook stream out of a compound file and fills a worksheet collection with its sheets,
 * styles, fonts, names, external links and cells. The stream is a chain of records, each a 2-byte
 * type, a 2-byte length and a payload. Most readers peek at the next type and seek back two bytes
 * when it is not theirs, so the caller's loop sees it again. J8qItyseZ finds the stream and
 * ReadWorkbook first walks the global section, then each sheet's records. The shared fields hold
 * the last record read, and once the 0x2F record has set up a decryptor, ReadRecord decrypts each
 * later record.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Collections;

namespace SpreadsheetImport
{
	/// <summary>
	/// A single instance keeps the current record in fields, so its methods only work when called
	/// in stream order, each leaving the reader on the next record type.
	/// </summary>
	internal class WorkbookReader
	{
		private Aspose.Cells.Workbook workbook;
		private Aspose.Cells.WorksheetCollection worksheets;
		/// <summary>
		/// Cells of the sheet that ReadSheets is filling; every cell reader writes through it, so
		/// it must be set before ReadSheet runs.
		/// </summary>
		private Aspose.Cells.Cells cells;
		/// <summary>
		/// Sheet that ReadSheets is filling; ReadWindow2 writes its view settings here.
		/// </summary>
		private Aspose.Cells.Worksheet currentSheet;
		/// <summary>
		/// Type of the last record peeked or read; many loops assign it inside their while
		/// condition.
		/// </summary>
		private ushort recordType;
		/// <summary>
		/// Length of the last record read; ReadArrayFormula and ReadSharedFormula size their
		/// formula copies from it, and ReadSupBook compares offsets against it.
		/// </summary>
		private ushort recordLength;
		/// <summary>
		/// Two-byte scratch buffer handed to every ReadUInt16 call; allocated once in the
		/// constructor.
		/// </summary>
		private byte[] lengthBuffer;
		/// <summary>
		/// Payload of the last record read, or null after ReadRecord meets a zero length.
		/// </summary>
		private byte[] recordData;

		/// <summary>
		/// Raw payloads buffered until ReadBoundSheets turns them into styles, after which the
		/// field is set to null.
		/// </summary>
		private ArrayList xfRecords;
		/// <summary>
		/// Created on first use and added to across calls, so it stays null when the stream has no
		/// 0x0293 records.
		/// </summary>
		private ArrayList styleRecords;
		/// <summary>
		/// Stays null until the 0x2F record is handled; while it is null, payloads are used as
		/// read.
		/// </summary>
		private Rc4Encryption.CryptoInfo decryptor;
		/// <summary>
		/// Raw font payloads buffered until ReadBoundSheets turns them into fonts; set to null
		/// afterwards.
		/// </summary>
		private ArrayList fontRecords;

		/// <summary>
		/// May be null, in which case every sheet is loaded and formulas are imported.
		/// </summary>
		private Aspose.Cells.LoadDataOption loadOption;

		private Aspose.Cells.FileFormatType fileFormat;
		/// <summary>
		/// Clears the collection, so the loaded sheets are the only ones left in it.
		/// </summary>
		internal WorkbookReader(Aspose.Cells.Workbook wb, Aspose.Cells.LoadDataOption importOption)
		{
            fileFormat = Aspose.Cells.FileFormatType.Default;
            workbook = wb;
			worksheets = workbook.Worksheets; 
			worksheets.Clear();
			lengthBuffer = new byte[2];
			loadOption = importOption; 
		}

		/// <summary>
		/// The first record must have type 0x0809 and a second payload byte of 0x06, or an
		/// exception is thrown; the payload is read without ReadRecord and so is never decrypted.
		/// </summary>
		private void ReadBof (Streams.MemoryReader rdr)
		{
			recordType = rdr.ReadUInt16 (lengthBuffer);
			if (recordType != 0x0809) 
				throw new Exception(Resources2.FeatureFlags.IUuZohKNx (749010));
			recordLength = rdr.ReadUInt16 (lengthBuffer);
			recordData = new byte[recordLength];
			rdr.ReadBytes (recordData);
			if (recordData [1] != 0x06)
				throw new Exception(Resources2.FeatureFlags.IUuZohKNx (749064));
			fileFormat = Aspose.Cells.FileFormatType.Default;
		}

		/// <summary>
		/// Entered after the caller has already consumed a 0x041e type. Each payload becomes a
		/// format record, and the loop keeps going while the next type is 0x041e.
		/// </summary>
		private void ReadFormats (Streams.MemoryReader rdr)
		{
			if (Resources2.FeatureFlags.iew (25888))
			{
				do
				{
					ReadRecord (rdr);
					NumberFormatRecords.StringRecord format = new NumberFormatRecords.StringRecord ();
					format.SetRecordData (recordData);
					worksheets.GetFormatRecords ().Add (format);
					ushort formatIndex = BitConverter.ToUInt16 (recordData, 0);
					// The format index is the payload's first ushort; when it is higher than the
					// value from method_41, it is passed to method_42.
					if (formatIndex > worksheets.method_41 ())
						worksheets.method_42 (formatIndex);
				}
				while ((recordType = rdr.ReadUInt16 (lengthBuffer)) == 0x041e);

				// Steps back over the non-format type just peeked, so the caller's loop reads it
				// again.
				rdr.SeekFromCurrent (-2);
			}
		}

		/// <summary>
		/// Expects the type to be consumed already; reads length and payload, then decrypts.
		/// Callers that index recordData depend on a nonzero length, since a zero length leaves it
		/// null.
		/// </summary>
		private int ReadRecord (Streams.MemoryReader rdr)
		{
			recordLength = rdr.ReadUInt16 (lengthBuffer);
			if (recordLength != 0) 
			{
				recordData = new byte[recordLength];
				rdr.ReadBytes (recordData);
				DecryptRecord (rdr);
			}
			else recordData = null;
			return recordLength;
		}

		/// <summary>
		/// A new list is made on each call, so a later run of 0x00e0 records replaces an earlier
		/// one instead of adding to it.
		/// </summary>
		private void ReadXfRecords (Streams.MemoryReader rdr)
		{
			xfRecords = new ArrayList ();
			do 
			{
				ReadRecord (rdr);
				xfRecords.Add (recordData);
			} 
			while ((recordType = rdr.ReadUInt16 (lengthBuffer)) == 0x00e0);

			rdr.SeekFromCurrent (-2);
		}

		/// <summary>
		/// Styles are appended in the order of the buffered records; AddStyleName later looks them
		/// up by that position through StyleAt.
		/// </summary>
		private void AddStyle (byte[] value)
		{
            Aspose.Cells.Style style = new Aspose.Cells.Style(worksheets);
			style.Read (value); 
			worksheets.GetStyles ().Add (style);
		}

		/// <summary>
		/// Parses the record ReadBoundSheets has already placed in recordData. Byte 7 picks the
		/// name encoding, byte 5 the sheet type and byte 4 the visibility flags. Any exception
		/// while parsing is rethrown as an InvalidData CellsException.
		/// </summary>
		private void AddSheet(Streams.MemoryReader rdr)
		{
			if (Resources2.FeatureFlags.iew (25892))
			{
				try
				{
					byte[] bu;
					int i;
					string str; 
					int n;
					// A zero at byte 7 means one byte per character from offset 8. Each byte is
					// put in the low byte of a UTF-16 pair, so bytes 41 62 become 41 00 62 00.
					if (recordData [7] == 0) 
					{
						// Two bytes per character for the length minus the 8 header bytes, e.g. a
						// 13-byte payload gives a 10-byte buffer.
						bu = new byte[2 * recordData.Length - 16];
						for (i = 0; i < recordData.Length - 8; i++)
							bu [2 * i] = recordData [8 + i];

						str = System.Text.Encoding.Unicode.GetString (bu);
						// UvYqbERAE takes the name and returns the index n of the sheet that the
						// following lines configure.
						n = worksheets.UvYqbERAE (str);
						if (recordData [5] == 0) worksheets[n].Type = Aspose.Cells.SheetType.Worksheet; 
						else if (recordData [5] == 0x02) worksheets [n].Type = Aspose.Cells.SheetType.Chart; 
						else if (recordData [5] == 0x06) worksheets [n].Type = Aspose.Cells.SheetType.VB; 
						else worksheets[n].Type = Aspose.Cells.SheetType.Other;
					}
					else 
					{
						// Any other value of byte 7 means the name is already UTF-16 from offset
						// 8. Only the single-byte branch above maps type 0x06 to VB; here it falls
						// through to Other.
						str = System.Text.Encoding.Unicode.GetString (recordData, 8, recordData.Length - 8); 
						n = worksheets.UvYqbERAE (str);
						if (recordData [5] == 0) worksheets[n].Type = Aspose.Cells.SheetType.Worksheet; 
						else if (recordData [5] == 0x02) worksheets [n].Type = Aspose.Cells.SheetType.Chart; 
						else worksheets[n].Type = Aspose.Cells.SheetType.Other;
					}
					worksheets[n].SetVisibilityFlags (recordData [4]);
				}
				catch
				{
					throw new Aspose.Cells.CellsException (Aspose.Cells.ExceptionType.InvalidData, Resources2.FeatureFlags.IUuZohKNx (749118));
				}
			}
		}

		/// <summary>
		/// Entered for type 0xfc. Collects its payload plus every following 0x003c payload, then
		/// hands the whole list to GgjNQ5aJe.
		/// </summary>
		private void ReadSharedStrings(Streams.MemoryReader rdr)
		{
			ArrayList al = new ArrayList();
			do 
			{
				ReadRecord (rdr);
				al.Add (recordData);
			} 
			while ((recordType = rdr.ReadUInt16 (lengthBuffer)) == 0x003c);

			rdr.SeekFromCurrent (-2);

            ExternalNameReading.ExternalNameReader.GgjNQ5aJe(al, worksheets);
		}

		/// <summary>
		/// Runs only when iew(25896) is true. It dispatches each global record by type until type
		/// 0x000a; each handler must leave the reader on the next type, and unknown types are
		/// skipped by their length.
		/// </summary>
		private void ReadWorkbookGlobals (Streams.MemoryReader rdr)
		{
			if (Resources2.FeatureFlags.iew (25896)) 
			{
				ReadBof (rdr);
				while ((recordType = rdr.ReadUInt16 (lengthBuffer)) != 0x000a)
				{
					switch (recordType) 
					{
						case 0xfc:
							ReadSharedStrings (rdr);
							break; 
						case 0xe0:
							ReadXfRecords (rdr);
							break;
						case 0x92:
							ReadPalette (rdr); 
							break; 
						case 0x041e:
							ReadFormats (rdr); 
							break;
						case 0x0293:
							ReadStyleRecords (rdr);
							break;
						case 0x01ae:
							ReadSupBook (rdr); 
							break; 
						case 0x17:
							ReadExternSheet (rdr);
							break;
						case 0x18:
							ReadNames (rdr);
							break;
						case 0x85:
							ReadBoundSheets (rdr); 
							break; 
						case 0x3D:
							ReadWindow1 (rdr); 
							break; 
						case 0x2F: 
							// Read without ReadRecord, so this record itself is never decrypted.
							// Both of its first bytes being zero, or byte 4 not being 0x01, is
							// rejected as unsupported.
							recordLength = rdr.ReadUInt16 (lengthBuffer);
							recordData = new byte[recordLength];
							rdr.ReadBytes (recordData);
							if (recordData [0] == 0x00 && recordData [1] == 0x00)
								throw new Aspose.Cells.CellsException (Aspose.Cells.ExceptionType.UnsupportedFeature, Resources2.FeatureFlags.IUuZohKNx (749336));
							if (recordData [4] != 0x01)
								throw new Aspose.Cells.CellsException (Aspose.Cells.ExceptionType.UnsupportedFeature, Resources2.FeatureFlags.IUuZohKNx (749408));
							// Three 16-byte blocks at payload offsets 6, 22 and 38 feed the
							// decryptor.
							byte[] salt = new byte[16];
							byte[] block = new byte[16]; 
							byte[] verifier = new byte[16]; 
							Array.Copy (recordData, 6, salt, 0, 16); 
							Array.Copy (recordData, 6 + 16, block, 0, 16); 
							Array.Copy (recordData, 6 + 32, verifier, 0, 16);
							try
							{
                                // Uses the workbook password when one is set and a fixed resource
                                // string otherwise. A failure in either the constructor or
                                // method_29 becomes IncorrectPassword, with a message that depends
                                // on whether a password was supplied.
                                if (workbook.Settings.Password != null && workbook.Settings.Password != "")
                                    decryptor = new Rc4Encryption.CryptoInfo(workbook.Settings.Password, salt, block, verifier);
                                else
                                    decryptor = new Rc4Encryption.CryptoInfo(Resources2.FeatureFlags.IUuZohKNx(749168), salt, block, verifier);
								worksheets.method_29 (decryptor);
							}
							catch
							{
                                if (workbook.Settings.Password != null && workbook.Settings.Password != "")
                                    throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.IncorrectPassword, Resources2.FeatureFlags.IUuZohKNx(749202));
                                else
                                    throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.IncorrectPassword, Resources2.FeatureFlags.IUuZohKNx(749240));
							}
							break;
						case 0x31:
							ReadFontRecords (rdr);
							break; 
						default:
							recordLength = rdr.ReadUInt16 (lengthBuffer); 
							rdr.SeekFromCurrent (recordLength);	
							break;
					}
				}
				// Skips only the length field of the 0x000a record, so this relies on that record
				// having no payload.
				rdr.SeekFromCurrent (2); 
				// Integer arithmetic: with a max digit width of 7 and padding of 5, (56+5)/8 = 7,
				// plus 1 is 8, times 8 is 64. defaultCharNum is then (64-5)/7 ≈ 8.43, applied to
				// every sheet created so far.
				int nWindow1Record = ((worksheets.GetMaxDigitWidth () * 8 + worksheets.GetCellPadding ()) / 8 + 1) * 8; 
				double defaultCharNum = (double)(nWindow1Record - worksheets.GetCellPadding ()) / (double)worksheets.GetMaxDigitWidth (); 
				for (int i = 0; i < worksheets.Count; i++)
				{
					Aspose.Cells.Cells cls = worksheets[i].Cells;
					cls.SetStandardWidth (defaultCharNum); 
				}
				WorkbookStateHost.WorkbookImportState.qWOZlsBCN ();
			}
		}
		
		/// <summary>
		/// Returns at once when iew(25900) is true. Otherwise it clears the extern sheet entries
		/// and rebuilds them from 6-byte entries of three ushorts (book, first sheet, last sheet)
		/// that follow a ushort count.
		/// </summary>
		private void ReadExternSheet (Streams.MemoryReader rdr)
		{
			if (Resources2.FeatureFlags.iew (25900)) return;
			ReadRecord (rdr);
			ushort refCount = BitConverter.ToUInt16 (recordData, 0);
			worksheets.GetExternSheets ().Clear ();
			// When the entries would take more than 8224 bytes, the code reads them in spill mode.
			// With 1500 entries, 1500*6+2 = 9002 exceeds the limit; an 8224-byte first payload
			// then holds (8224-2)/6 = 1370 entries, and the rest come from 0x003c records whose
			// entries start at offset 0.
			if (refCount * 6 + 2 > 8224)
			{
				int n = (recordData.Length - 2) / 6;
				ushort book, firstSheet, lastSheet;
				for (int i = 0; i < n; i++)
				{
					book = BitConverter.ToUInt16 (recordData, 6 * i + 2); 
					firstSheet = BitConverter.ToUInt16 (recordData, 6 * i + 4); 
					lastSheet = BitConverter.ToUInt16 (recordData, 6 * i + 6); 
					worksheets.GetExternSheets ().AddEntry (book, firstSheet, lastSheet); 
				}
				while ((recordType = rdr.ReadUInt16 (lengthBuffer)) == 0x003c)
				{
					ReadRecord (rdr); 
					n = recordData.Length / 6;
					ushort loc, locFirst, locLast;
					for (int i = 0; i < n; i++)
					{
						loc = BitConverter.ToUInt16 (recordData, 6 * i); 
						locFirst = BitConverter.ToUInt16 (recordData, 6 * i + 2); 
						locLast = BitConverter.ToUInt16 (recordData, 6 * i + 4); 
						worksheets.GetExternSheets ().AddEntry (loc, locFirst, locLast); 
					}
				}

				rdr.SeekFromCurrent (-2);
				return;
			}
			ushort loc1, locFirst1, locLast1;
			for (int i = 0; i < refCount; i++) 
			{
				loc1 = BitConverter.ToUInt16 (recordData, 6 * i + 2); 
				locFirst1 = BitConverter.ToUInt16 (recordData, 6 * i + 4); 
				locLast1 = BitConverter.ToUInt16 (recordData, 6 * i + 6); 
				worksheets.GetExternSheets ().AddEntry (loc1, locFirst1, locLast1); 
			}
		}

		/// <summary>
		/// Runs only when iew(25904) is true. It builds one link from this record and any 0x0023
		/// name records after it, registers the link, and then reads its 0x0059 cache records.
		/// </summary>
		private void ReadSupBook (Streams.MemoryReader rdr)
		{
			if (Resources2.FeatureFlags.iew (25904)) 
			{
				ReadRecord (rdr); 
				if (worksheets.GetExternalLinks () == null) worksheets.method_40 (new ExternalLinkTargets.LinkTargetCollection ()); 
				LinkModel.LinkTarget link = new LinkModel.LinkTarget (); 
				// A 4-byte payload is either internal (bytes 2-3 are 01 04), where method_37 gets
				// the index this link is about to take, or an add-in (bytes 0, 2, 3 are 01, 01,
				// 3a). Any other 4-byte payload keeps the default kind.
				if (recordData.Length == 4)
				{
					if (recordData[2] == 0x01 && recordData[3] == 0x04)
					{
						link.oKcRbrS0w (CellType.LinkKind.Internal); 
						worksheets.method_37 (worksheets.GetExternalLinks ().Count); 
					}	
					else if (recordData[0] == 0x01 && recordData[2] == 0x01 && recordData[3] == 0x3a)//Add-in function reference, for udf
					{
						link.oKcRbrS0w (CellType.LinkKind.AddIn); 
					}
				}
				else
				{
					// The first ushort n is the count of sheet names; zero marks the link
					// OleOrDde, anything else External.
					int n = BitConverter.ToUInt16 (recordData, 0); 
					link.oKcRbrS0w (n == 0 ? CellType.LinkKind.OleOrDde : CellType.LinkKind.External);
					int endindex = 2; 
					int len = BitConverter.ToUInt16 (recordData, 2); 
					// Each string is a ushort length, a flag byte (0x01 means UTF-16) and then the
					// text. A 5-character UTF-16 string starting at offset 2 moves endindex to
					// 2+3+10 = 15.
					if (recordData[2 + 2] == 0x01)
					{
						link.method_17 (Encoding.Unicode.GetString (recordData, endindex + 3, len * 2)); 
						endindex += 3 + len * 2; 
					}
					else 
					{
						link.method_17 (Encoding.ASCII.GetString (recordData, endindex + 3, len)); 
						endindex += 3 + len; 
					}

					if (n != 0)
					{
						string[] sheetNames = new string[n];
						for (int t = 0; t < n; t++)
						{
							len = BitConverter.ToUInt16 (recordData, endindex); 
							if (recordData[endindex + 2] == 0x01)
							{
								sheetNames[t] = Encoding.Unicode.GetString (recordData, endindex + 3, len * 2); 
								endindex += 3 + len * 2; 
							}
							else 
							{
								sheetNames[t] = Encoding.ASCII.GetString (recordData, endindex + 3, len); 
								endindex += 3 + len; 
							}

							// When a name ends at or past the record's end and more names remain,
							// the next 0x003c record is loaded and parsing continues from its
							// offset 0. Any other type stops the list, leaving the remaining
							// entries null.
							if (endindex >= recordLength && t != n - 1)
							{
								recordType = rdr.ReadUInt16 (lengthBuffer); 
								if (recordType == 0x003c) //continue record
								{
									ReadRecord (rdr);
									endindex = 0;
								}
								else 
								{
									rdr.SeekFromCurrent (-2); 
									break;
								}
							}
						}

						link.method_5 (sheetNames);
					}
				}

				// For each 0x0023 record, the ushort at 0 goes to method_11 and the int at 2 to
				// method_2. Byte 6 gives the character count, byte 7 the encoding (0 for
				// single-byte) and the text starts at 8; any bytes after the text go to method_13.
				while ((recordType = rdr.ReadUInt16 (lengthBuffer)) == 0x0023)
				{
					ReadRecord (rdr);
					NameModels.LinkedExternalName externalName = new NameModels.LinkedExternalName (link);
					externalName.method_11 (BitConverter.ToUInt16 (recordData, 0));
					externalName.method_2 (BitConverter.ToInt32 (recordData, 2));
					int offset = 8;
					if (recordData[7] == 0)
					{
						externalName.Ai2ymiREm (Encoding.ASCII.GetString (recordData, 8, (int) recordData[6]));
						offset += recordData[6];
					}
					else
					{
						externalName.Ai2ymiREm (Encoding.Unicode.GetString (recordData, 8, recordData[6] * 2));
						offset += recordData[6] * 2;
					}
					if (recordData.Length - offset > 0)
					{
						byte[] extra = new byte[recordData.Length - offset];
						Array.Copy (recordData, offset, extra, 0, extra.Length);
						externalName.method_13 (extra);
					}
					// An OleOrDde link whose first name record is exactly 9 bytes long is
					// reclassified as Ole.
					if (link.Kind () == CellType.LinkKind.OleOrDde && link.Names ().Count == 0 && recordData.Length == 9)
						link.oKcRbrS0w (CellType.LinkKind.Ole);
					link.Names ().Add (externalName);
				}
				rdr.SeekFromCurrent (-2);
				worksheets.GetExternalLinks ().ip9ZaRLsu (link);

				while ((recordType = rdr.ReadUInt16 (lengthBuffer)) == 0x0059)
					ReadExternalCache (rdr, link);
				rdr.SeekFromCurrent (-2);
			} 
		}
		/// <summary>
		/// Returns at once when iew(25908) is true. Otherwise it fills the cached values for one
		/// sheet of the link, one 0x005a or 0x003c record per row, up to the row count in the
		/// payload's first ushort.
		/// </summary>
		private void ReadExternalCache (Streams.MemoryReader rdr, LinkModel.LinkTarget link)
		{
			if (Resources2.FeatureFlags.iew (25908)) return;
			ReadRecord (rdr); 
			int rowCount = BitConverter.ToUInt16 (recordData, 0);
			int sheetIndex = BitConverter.ToUInt16 (recordData, 2);
			// With zero rows, nothing more is read and any following records are left to the
			// caller's loop.
			if (rowCount == 0) return;
			Biff.CellIndex.SortedCellIndex cache = link.GetOrCreateSlot (sheetIndex); 

			for (int i = 0; i < rowCount; i++)
			{
				recordType = rdr.ReadUInt16 (lengthBuffer); 
				// A record of any other type ends the cache early, and the reader steps back so
				// that record is read again.
				if (recordType != 0x005a && recordType != 0x003c)//CRN or continue
				{
					rdr.SeekFromCurrent (-2);
					return;
				}
				ReadRecord (rdr);
				// Byte 0 is the last column and byte 1 the first, read in that order; the row
				// index is the ushort at 2.
				int firstColumn = (int) recordData[1]; 
				int lastColumn = (int) recordData[0]; 
				int rowIndex = BitConverter.ToUInt16 (recordData, 2); 
				CellRecordStorage.CellRecord rowRecord = cache.GetOrCreate (rowIndex); 
				int index = 4; 
				for (int j = firstColumn; j <= lastColumn; j++)
				{
					// Values can run past the end of a payload; reading then continues in the next
					// 0x003c record from offset 0.
					if (index >= recordData.Length)
					{
						recordType = rdr.ReadUInt16 (lengthBuffer); 
						if (recordType != 0x003c)//continue
						{
							rdr.SeekFromCurrent (-2);
							break;
						}
						ReadRecord (rdr);
						index = 0;
					}
					// A non-string value needs 9 bytes. If fewer remain, the tail of this payload
					// is joined to the start of the next 0x003c payload so the value can be read
					// whole; strings are not joined this way.
					if (recordData [index] != 0x02 && (index + 9) > recordData.Length)
					{
						byte[] sub = recordData; 
						recordType = rdr.ReadUInt16 (lengthBuffer); 
						if (recordType != 0x003C)
						{
							rdr.SeekFromCurrent (-2); 
							break;
						}
						ReadRecord (rdr);
						byte[] sub2 = recordData; 
						recordData = new byte[recordData.Length + sub.Length - index];
						Array.Copy (sub, index, recordData, 0, sub.Length - index); 
						Array.Copy (sub2, 0, recordData, sub.Length - index, sub2.Length); 
						index = 0; 
					}
				
					switch (recordData [index])
					{
						case 0x00://empty
							index += 9;
							break;
						case 0x01://double
							rowRecord.SetValue (j, BitConverter.ToDouble (recordData, index + 1));
							index += 9;
							break;
						case 0x02://string
							// A string takes a ushort length at +1, a flag at +3 (0 for
							// single-byte) and text from +4, so "abc" in single-byte form moves
							// index by 3+1+3 = 7.
							int len = BitConverter.ToUInt16 (recordData, index + 1);
							if (recordData [index + 3] == 0)
							{
								rowRecord.SetValue (j, Encoding.ASCII.GetString (recordData, index + 3 + 1, len)); 
								index += 3 + 1 + len;
							}
							else
							{
								rowRecord.SetValue (j, Encoding.Unicode.GetString (recordData, index + 3 + 1, len * 2));
								index += 3 + 1 + len * 2;
							}
							break;
						case 0x04://boolean
							rowRecord.SetValue (j, recordData [index + 1] == 0x01);
							index += 9;
							break;
						case 0x10://error
                            rowRecord.SetValue(j, ErrorValues.AlignmentConverter.AiHoroWuP(recordData[index + 1]));
							index += 9;
							break; 
						// Type 0x03 and unknown types end the whole cache read without seeking
						// back.
						case 0x03:
							return; 
						default: 
							return; 
					}
				}
			}
		}

		/// <summary>
		/// Unlike the font and XF readers, this keeps the existing list, so separate runs of 0x0293
		/// records all add to it.
		/// </summary>
		private void ReadStyleRecords (Streams.MemoryReader rdr)
		{
			ReadRecord (rdr);
			if (styleRecords == null) styleRecords = new ArrayList ();
			styleRecords.Add (recordData);
			
			while ((recordType = rdr.ReadUInt16 (lengthBuffer)) == 0x0293)
			{
				ReadRecord (rdr);
				styleRecords.Add (recordData);			
			}
			rdr.SeekFromCurrent (-2);
		}

		/// <summary>
		/// Runs only when iew(25912) is true. On the first 0x85 record it builds the buffered
		/// fonts, then styles, then style names; the names look styles up by index, so the styles
		/// must exist first. Each 0x85 record then goes to AddSheet.
		/// </summary>
		private void ReadBoundSheets (Streams.MemoryReader rdr)
		{
			if (Resources2.FeatureFlags.iew (25912)) 
			{
				for (int i = 0; i < fontRecords.Count; i++) AddFont((byte[]) fontRecords[i]); 
				fontRecords = null; 
				for (int i = 0; i < xfRecords.Count; i++) AddStyle((byte[])xfRecords[i]); 
				if (styleRecords != null)
				{
					for (int i = 0; i < styleRecords.Count; i++) AddStyleName((byte[]) styleRecords[i]); 
				}
                worksheets.RefreshStyles();
				xfRecords = null; 
				do 
				{
					recordLength = rdr.ReadUInt16 (lengthBuffer); 
					recordData = new byte[recordLength];
					rdr.ReadBytes (recordData);
					// Only bytes 4 onward are decrypted, and bytes 0-3 stay as read. iPos is the
					// stream offset of payload byte 4: a 20-byte payload ending at position 1000
					// gives 1000-20+4 = 984.
					if (decryptor != null)
					{
						uint iPos = (uint)(rdr.Position () - recordData.Length + 4L);
                        byte[] retbytes = decryptor.ip9ZaRLsu(recordData, 4, (ushort)(recordData.Length - 4), iPos);
						Array.Copy (retbytes, 0, recordData, 4, retbytes.Length); 
					}

					AddSheet (rdr);
				} 
				while ((recordType = rdr.ReadUInt16 (lengthBuffer)) == 0x0085);

				rdr.SeekFromCurrent (-2);
			}
		}

		/// <summary>
		/// Returns at once when iew(25916) is true. Bit 0x8000 of the first ushort marks a built-in
		/// style, and its low 12 bits give the style index: 0x8003 is built-in with index 3.
		/// </summary>
		[Attributes.MarkerAttribute(true)]
		private void AddStyleName (byte[] value)
		{
			if (Resources2.FeatureFlags.iew (25916)) return;
			int xfIndex = BitConverter.ToUInt16 (value, 0);
			int builtIn = xfIndex & 0x8000;
			xfIndex &= 0x0fff;
			string styleName = "";
			if (builtIn == 0)
			{
				// A user-defined style with zero at byte 2 gets no name. Byte 4 picks single-byte
				// text, widened into UTF-16 pairs, or UTF-16 text, both starting at offset 5.
				if (value [2] == 0) return;
				if (value [4] == 0)
				{
					byte[] bu = new byte[2 * value.Length - 10];
					for (int i = 0; i < value.Length - 5; i++)
						bu [2 * i] = value [i + 5];
					styleName = Encoding.Unicode.GetString (bu);
				}
				else
					styleName = Encoding.Unicode.GetString (value, 5, value.Length - 5);
			}
			else
			{
				// Byte 2 picks one of ten built-in names; for cases 1 and 2, byte 3 is appended in
				// decimal. Any other value leaves the name empty, so the style is left unnamed.
				switch (value [2])
				{
					case 0:
						styleName = Resources2.FeatureFlags.IUuZohKNx (749500);
						break;
					case 1:
						styleName = Resources2.FeatureFlags.IUuZohKNx (749516) + value [3].ToString ();
						break;
					case 2:
						styleName = Resources2.FeatureFlags.IUuZohKNx (749538) + value [3].ToString ();
						break;
					case 3:
						styleName = Resources2.FeatureFlags.IUuZohKNx (749560);
						break;
					case 4:
						styleName = Resources2.FeatureFlags.IUuZohKNx (749574);
						break;
					case 5:
						styleName = Resources2.FeatureFlags.IUuZohKNx (749594);
						break;
					case 6:
						styleName = Resources2.FeatureFlags.IUuZohKNx (749612);
						break;
					case 7:
						styleName = Resources2.FeatureFlags.IUuZohKNx (749634);
						break;
					case 8:
						styleName = Resources2.FeatureFlags.IUuZohKNx (749662);
						break;
					case 9:
						styleName = Resources2.FeatureFlags.IUuZohKNx (749684);
						break;
				}
			}
			if (styleName != null && styleName != "")
			{
				// The style at the index is added to the named styles and then given its name.
				Aspose.Cells.Style style = worksheets.GetStyles ().StyleAt (xfIndex);
				worksheets.GetNamedStyles ().AddUniqueStyle (style);
				style.BnoZQKGn4 (styleName);
			}
		}

		/// <summary>
		/// The stream offset passed in is where the payload starts (current position minus payload
		/// length). The whole payload is decrypted, and the returned array replaces recordData.
		/// </summary>
		private void DecryptRecord (Streams.MemoryReader rdr)
		{
			if (decryptor != null)
			{
				uint position = (uint)(rdr.Position () - recordData.Length);
				recordData = decryptor.ip9ZaRLsu (recordData, 0, (ushort)recordData.Length, position);
			}
		}

		/// <summary>
		/// Entered with the first font type already consumed; a new list is made on each call.
		/// </summary>
		private void ReadFontRecords (Streams.MemoryReader rdr)
		{
			fontRecords = new ArrayList ();
			ReadRecord (rdr);
			fontRecords.Add (recordData);
			
			while ((recordType = rdr.ReadUInt16 (lengthBuffer)) == 0x0031)
			{
				ReadRecord (rdr);
				fontRecords.Add (recordData);
			}
			rdr.SeekFromCurrent (-2);
		}

		/// <summary>
		/// While the collection holds 0 to 3 fonts, the new index equals the count; from 4 on it is
		/// the count plus 1, so index 4 is never assigned here.
		/// </summary>
		private void AddFont(byte[] value) 
		{
            Aspose.Cells.Font font = new Aspose.Cells.Font(worksheets, null, false);
			font.Read (value); 
			if (worksheets.GetFonts ().Count > 3)
				font.SetIndex (worksheets.GetFonts ().Count + 1);
			else font.SetIndex (worksheets.GetFonts ().Count);
			worksheets.GetFonts ().Add (font);
		}

		/// <summary>
		/// Runs only when iew(25920) is true. Bits 0x08, 0x10 and 0x20 of byte 8 set horizontal
		/// scroll bar, vertical scroll bar and tab visibility. The ushorts at 10 and 12 go to
		/// jZYm16XqJ and ava.
		/// </summary>
		private void ReadWindow1 (Streams.MemoryReader rdr)
		{
			if (Resources2.FeatureFlags.iew (25920)) 
			{
				ReadRecord (rdr);
				byte flag = recordData [8];
				byte flag2 = (byte) (flag & 0x08); 
				if (flag2 == 0) worksheets.GetWorkbook().Settings.IsHScrollBarVisible = false;
				else worksheets.GetWorkbook().Settings.IsHScrollBarVisible = true; 
				flag2 = (byte) (flag & 0x10); 
				if (flag2 == 0) worksheets.GetWorkbook().Settings.IsVScrollBarVisible = false;
				else worksheets.GetWorkbook().Settings.IsVScrollBarVisible = true; 
				flag2 = (byte) (flag & 0x20); 
				if (flag2 == 0) worksheets.GetWorkbook().Settings.ShowTabs = false;
				else worksheets.GetWorkbook().Settings.ShowTabs = true;
				worksheets.jZYm16XqJ (BitConverter.ToUInt16 (recordData, 10));
				worksheets.ava (BitConverter.ToUInt16 (recordData, 12)); 
			}
		}

		/// <summary>
		/// Reads the first name record and every directly following 0x0018 record, adding each
		/// through AddName.
		/// </summary>
		private void ReadNames (Streams.MemoryReader rdr)
		{
			ReadRecord (rdr);
			AddName ();
			while ((recordType = rdr.ReadUInt16 (lengthBuffer)) == 0x0018)
			{
				ReadRecord (rdr);
				AddName ();			
			}
			rdr.SeekFromCurrent (-2);
		}

		/// <summary>
		/// Returns at once when iew(25924) is true. Each name is added to the collection, and two
		/// specific name texts also update the page setup of a sheet.
		/// </summary>
		private void AddName ()
		{
			if (Resources2.FeatureFlags.iew (25924)) return;
			Aspose.Cells.Name name = new Aspose.Cells.Name (worksheets);
			name.Read (recordData);
			worksheets.Names.TViknTksF (name, false);
			string text = name.Text;
			if (text != null)
			{
				string first, second;
				if (text == Resources2.FeatureFlags.IUuZohKNx (749724))
				{
					// SheetIndex is treated as 1-based here, so 0 means no sheet and sheet n maps
					// to worksheets[n-1]. External-link names are skipped.
					if (name.SheetIndex > 0 && !name.IsExternalLink ())
					{
						CellCalculation.Calculator.bbv9SD819 (name, true, out first, out second);
						worksheets[name.SheetIndex - 1].PageSetup.PrintArea = first;
						worksheets[name.SheetIndex - 1].PageSetup.method_30 (false);
					}
				}
				else if (text == Resources2.FeatureFlags.IUuZohKNx (749748))
				{
					if (name.SheetIndex > 0 && !name.IsExternalLink ())
					{
						CellCalculation.Calculator.bbv9SD819 (name, false, out first, out second);
						worksheets[name.SheetIndex - 1].PageSetup.PrintTitleRows = first;
						worksheets[name.SheetIndex - 1].PageSetup.PrintTitleColumns = second;
						worksheets[name.SheetIndex - 1].PageSetup.method_3 (false);
					}
				}
			}
		}

		/// <summary>
		/// Used when formulas are not imported. It stores only the cached result and any string
		/// record that follows, and runs only when iew(25928) is true.
		/// </summary>
		private void ReadFormulaValue (Streams.MemoryReader rdr)
		{
			if (Resources2.FeatureFlags.iew (25928)) 
			{
				ReadRecord (rdr);
				recordData[14] |= (byte)0x02; 
				ushort r = BitConverter.ToUInt16 (recordData, 0);
				ushort c = BitConverter.ToUInt16 (recordData, 2);
				ushort xf = BitConverter.ToUInt16 (recordData, 4);
				Aspose.Cells.Cell cell = cells.Rows.GetCell (r, c, false, false, false);
				cell.SetStyleIndex (xf);
				object v = null;
				// Bytes 12-13 being 0xff mark a non-double result whose kind is byte 6: 1 is one
				// of two DesignatorStrings values chosen by byte 8, 2 is an error built from byte
				// 8, and 0 and 3 leave null. Other kinds read bytes 6-13 as a double.
				if (recordData[12] == 0xff && recordData[13] == 0xff)
				{
					switch (recordData[6])
					{
						case 0:
							break;
						default :
							double dv = BitConverter.ToDouble(recordData, 6); 
							v = dv == 0 ? DrawingUnitConstants.DesignatorStrings.bck : (object) dv; 
							break;
						case 1:
							v = (recordData[8] == 0) ? DrawingUnitConstants.DesignatorStrings.cxnL540hl : DrawingUnitConstants.DesignatorStrings.g5yuDPmeE;
							break;
						case 2:
							v = ErrorValues.AlignmentConverter.FHxKqbhMF (recordData[8]);
							break;
						case 3:
							v = null;
							break;
					} 
				}
				else
				{
					double value1 = BitConverter.ToDouble(recordData, 6); 
					// A zero double is replaced by DesignatorStrings.bck instead of being stored
					// as 0.
					v = value1 == 0 ? DrawingUnitConstants.DesignatorStrings.bck : (object) value1; 
				}
				
				cell.SetLoadedValue (v);
				recordType = rdr.ReadUInt16 (lengthBuffer);
				
				switch (recordType)
				{
					// A following 0x0221 or 0x04bc record is skipped unread. Only a 0x0207 record
					// after it supplies a string value.
					case 0x0221:
					case 0x04bc:
						recordLength = rdr.ReadUInt16 (lengthBuffer);
						rdr.SeekFromCurrent (recordLength);
						recordType = rdr.ReadUInt16 (lengthBuffer);
						if (recordType == 0x0207)
						{
							ReadRecord (rdr);
							string t;
							if (recordData [2] == 0x00)
								t = Encoding.ASCII.GetString (recordData, 3, recordData.Length - 3);
							else 
								t = Encoding.Unicode.GetString (recordData, 3, recordData.Length - 3);
							cell.PutValue (t);
						}
						else rdr.SeekFromCurrent (-2); 
						break; 
					case 0x0207:
						ReadRecord (rdr);
						string s;
						if (recordData [2] == 0x00)
						{
							// Single-byte text from offset 3 is widened into UTF-16 pairs, so an
							// n-byte payload yields 2n-6 bytes.
							byte[] bu = new byte[2 * recordData.Length - 6];
							for (int i = 0; i < recordData.Length - 3; i++)
								bu [2 * i] = recordData [i + 3];
							s = System.Text.Encoding.Unicode.GetString (bu);
						}
						else 
							s = System.Text.Encoding.Unicode.GetString (recordData, 3, recordData.Length - 3); 
						cell.PutValue (s);
						break;
					default :
						rdr.SeekFromCurrent (-2); 
						break;
				}
			} 
		}

		/// <summary>
		/// Runs only when iew(25932) is true. The formula record is parsed into the cell, and up to
		/// two trailing records are taken in order: a 0x04bc shared formula, then a 0x0221 array
		/// formula or 0x0207 string, or a 0x0221 followed by an optional 0x0207.
		/// </summary>
		private void ReadFormula (Streams.MemoryReader rdr)
		{
			if (Resources2.FeatureFlags.iew (25932)) 
			{
				ReadRecord (rdr);
				ushort r = BitConverter.ToUInt16 (recordData, 0);
				ushort c = BitConverter.ToUInt16 (recordData, 2);
				ushort xf = BitConverter.ToUInt16 (recordData, 4);
                Aspose.Cells.Cell cell = cells.Rows.GetCell(r, c, false, false, false);
                cell.SetStyleIndex(xf);
				cell.ReadFormulaRecord (recordData, fileFormat);
				recordType = rdr.ReadUInt16 (lengthBuffer); 
				string s;
				switch (recordType)
				{
					case 0x04bc:
						ReadSharedFormula (cell, rdr);
				
						recordType = rdr.ReadUInt16(lengthBuffer);
						switch (recordType)
						{
							case 0x0221:
								ReadArrayFormula (cell, rdr);
								break;
							case 0x0207:
								ReadRecord (rdr);
								if (recordData [2] == 0)
									s = TextCodec.ByteStringDecoder.ReadCompressedChars (recordData, 3, recordData.Length - 3); 
								else
									s = Encoding.Unicode.GetString (recordData, 3, recordData.Length - 3); 
								cell.SetLoadedValue (s); 
								break;
							default :
								rdr.SeekFromCurrent (-2); 
								break; 
						}
						break;
					case 0x0221:
						ReadArrayFormula (cell, rdr);
						
						recordType = rdr.ReadUInt16 (lengthBuffer); 
						if (recordType == 0x0207)
						{
							ReadRecord (rdr);
							if (recordData [2] == 0x00)
								s = Encoding.ASCII.GetString (recordData, 3, recordData.Length - 3); 
							else
								s = Encoding.Unicode.GetString (recordData, 3, recordData.Length - 3); 
							cell.SetLoadedValue (s); 
						}
						else
							rdr.SeekFromCurrent (-2);
						break;
					case 0x0207:
						ReadRecord (rdr);
						if (recordData [2] == 0x00)
						{
							byte[] bu = new byte[2 * recordData.Length - 6];
							for (int i = 0; i < recordData.Length - 3; i++)
								bu [2 * i] = recordData [i + 3];
							s = System.Text.Encoding.Unicode.GetString (bu);
						}
						else 
							s = System.Text.Encoding.Unicode.GetString (recordData, 3, recordData.Length - 3); 
						cell.SetLoadedValue (s); 
						break; 
					default :
						rdr.SeekFromCurrent (-2);
						break;
				}
			} 

		}

		/// <summary>
		/// Runs only when iew(25936) is true. Rows come from the ushorts at 0 and 2 and columns
		/// from bytes 4 and 5; formula bytes run from offset 12 to recordLength, e.g. a 27-byte
		/// record gives 15 bytes.
		/// </summary>
		private void ReadArrayFormula (Aspose.Cells.Cell cell, Streams.MemoryReader rdr)
		{
			if (Resources2.FeatureFlags.iew (25936)) 
			{
				ReadRecord (rdr);
				Aspose.Cells.CellArea ca = new Aspose.Cells.CellArea ();
				ca.StartRow = BitConverter.ToUInt16(recordData, 0);
				ca.EndRow = BitConverter.ToUInt16(recordData, 2);
				ca.StartColumn = (int) recordData [4];
				ca.EndColumn = (int) recordData [5];
				byte[] bu = new byte[recordLength - 12];
				Array.Copy (recordData, 12, bu, 0, bu.Length); 
				cell.SetArrayFormula(new ArrayFormulas.ArrayFormula(ca, true, bu));
				cell.GetFormulaResult ().method_8 (true); 
			}
		}

		/// <summary>
		/// Returns at once when iew(25940) is true. It has the same area layout as
		/// ReadArrayFormula, but the formula bytes start at offset 8 and the ArrayFormula flag is
		/// false.
		/// </summary>
		private void ReadSharedFormula (Aspose.Cells.Cell cell, Streams.MemoryReader rdr)
		{
			if (Resources2.FeatureFlags.iew (25940)) return;
			ReadRecord (rdr);
			Aspose.Cells.CellArea ca = new Aspose.Cells.CellArea ();
			ca.StartRow = BitConverter.ToUInt16(recordData, 0);
			ca.EndRow = BitConverter.ToUInt16(recordData, 2);
			ca.StartColumn = (int) recordData [4];
			ca.EndColumn = (int) recordData [5];
			byte[] bu = new byte[recordLength - 8];
			Array.Copy (recordData, 8, bu, 0, bu.Length); 
			cell.SetArrayFormula(new ArrayFormulas.ArrayFormula(ca, false, bu));
		}

		private void ReadBoolErr (Streams.MemoryReader rdr)
		{
			if (Resources2.FeatureFlags.iew (25944)) return;
			ReadRecord (rdr);
			ushort r = BitConverter.ToUInt16 (recordData, 0);
			byte c = (byte) recordData[2];
			ushort xfindex = BitConverter.ToUInt16 (recordData, 4);
			byte bv = (byte) recordData[6];
			byte ft = (byte) recordData[7];
			// Byte 7 chooses the kind: zero means byte 6 is a boolean (any nonzero is true);
			// otherwise byte 6 is an error value stored through FHxKqbhMF.
			if (ft == 0)
			{
				Aspose.Cells.Cell cell = cells.Rows.GetCell (r, c, false, false, false);
				cell.SetStyleIndex (xfindex); 
				bool b;
				if (bv == 0) b = false;
				else b = true;
				cell.PutValue (b); 
			}
			else 
			{
                Aspose.Cells.Cell cell = cells.Rows.GetCell(r, c, false, false, false);
                cell.SetStyleIndex(xfindex);
				cell.SetLoadedValue (ErrorValues.AlignmentConverter.FHxKqbhMF (bv));
			}
		}

		/// <summary>
		/// Only the style index is applied; the cell gets no value.
		/// </summary>
		private void ReadBlank (Streams.MemoryReader rdr)
		{
			ReadRecord (rdr);
			ushort r = BitConverter.ToUInt16 (recordData, 0);
			byte c = (byte) recordData[2];
			ushort xfindex = BitConverter.ToUInt16 (recordData, 4);
			Aspose.Cells.Cell cell = cells.Rows.GetCell (r, c, false, false, false);
			cell.SetStyleIndex (xfindex); 
		}

		/// <summary>
		/// Does nothing when iew(25948) is true.
		/// </summary>
		private void ReadMulBlank (Streams.MemoryReader rdr)
		{
			if (Resources2.FeatureFlags.iew (25948))
			{
			}
			else 
			{
				ReadRecord (rdr);
				ushort r = BitConverter.ToUInt16 (recordData, 0);
				byte c = (byte) recordData[2];
				// The payload has 4 header bytes, 2 bytes per column and 2 trailing bytes. A
				// 12-byte payload gives 12/2-3 = 3 cells, at c, c+1 and c+2, with style indexes at
				// 4, 6 and 8.
				for (int i = 0; i < (recordData.Length / 2) - 3; i++)
				{
					ushort xfindex = BitConverter.ToUInt16 (recordData, 4 + 2 * i); 
					Aspose.Cells.Cell cell = cells.Rows.GetCell (r, (int)c + i, false, false, false); 
					cell.SetStyleIndex (xfindex);
				}
			}
		}

		private void ReadNumber (Streams.MemoryReader rdr)
		{
			ReadRecord (rdr);
			ushort r = BitConverter.ToUInt16 (recordData, 0);
			byte c = (byte) recordData[2];
			ushort xfindex = BitConverter.ToUInt16 (recordData, 4);
			double d = BitConverter.ToDouble (recordData, 6); 
			Aspose.Cells.Cell cell = cells.Rows.GetCell (r, c, false, false, false);
			cell.SetStyleIndex (xfindex); 
			cell.PutValue (d); 
		}

		/// <summary>
		/// Runs only when iew(25952) is true. The int at 6 packs a number: with bit 1 set, the
		/// value is the integer num&gt;&gt;2; otherwise the top 30 bits become the high half of a
		/// double whose low half is zero. Bit 0 then divides by 100.
		/// </summary>
		private void ReadRk (Streams.MemoryReader rdr)
		{			
			if (Resources2.FeatureFlags.iew (25952)) 
			{
			
				ReadRecord (rdr);
				ushort r = BitConverter.ToUInt16 (recordData, 0);
				byte c = (byte) recordData[2];
				ushort xfindex = BitConverter.ToUInt16 (recordData, 4);
				int num = BitConverter.ToInt32 (recordData, 6); 
				double d = 0.0; 
				// Example: 0x1F6 (502) has bit 1 set and bit 0 clear, so it gives 502>>2 = 125;
				// 0x1F7 gives 125/100 = 1.25.
				if ((num & 0x2) != 0)
					d = (num >> 2); 
				else 
				{
					// With the two flag bits cleared, 0x3FF00000 becomes bytes 00 00 00 00 00 00
					// F0 3F, which read as 1.0 on a little-endian platform.
					int high = (num - (num & 0x3));
					byte[] bu = new byte [8];
					Array.Copy (BitConverter.GetBytes (high), 0, bu, 4, 4); 
					d = BitConverter.ToDouble (bu, 0);
				}
				if ((num & 0x1) != 0)
					d /= 100; 
				Aspose.Cells.Cell cell = cells.Rows.GetCell (r, c, false, false, false);
				cell.SetStyleIndex (xfindex); 
				cell.PutValue (d);
			}
		}

		/// <summary>
		/// Returns at once when iew(25956) is true. The first column is a ushort here, not a byte,
		/// and each 6-byte entry holds a style index and a packed number decoded as in ReadRk.
		/// </summary>
		private void ReadMulRk (Streams.MemoryReader rdr)
		{
			if (Resources2.FeatureFlags.iew (25956)) return;
			ReadRecord (rdr);
			ushort r = BitConverter.ToUInt16 (recordData, 0);
			ushort c = BitConverter.ToUInt16 (recordData, 2);
			// There are 4 header bytes and 2 trailing bytes, so an 18-byte record holds (18-6)/6 =
			// 2 cells.
			int num = (recordLength - 6) / 6;
			for (int i = 0; i < num; i++)
			{
				ushort xfindex = BitConverter.ToUInt16 (recordData, 4 + 6 * i);
				int nd = BitConverter.ToInt32 (recordData, 6 + 6 * i); 
				double d = 0.0;
				if ((nd & 0x2) != 0)
					d = (nd >> 2);
				else 
				{
					int high = (nd - (nd & 0x3));
					byte[] bu = new byte [8];
					Array.Copy (BitConverter.GetBytes (high), 0, bu, 4, 4); 
					d = BitConverter.ToDouble (bu, 0);
				}
				if ((nd & 0x1) != 0)
					d /= 100; 
				Aspose.Cells.Cell cell = cells.Rows.GetCell (r, c + i, false, false, false);	
				cell.SetStyleIndex (xfindex); 
				cell.SetLoadedValue (d); 
			}
		}

		private void ReadLabelSst (Streams.MemoryReader rdr)
		{
			ReadRecord (rdr);
			ushort r = BitConverter.ToUInt16 (recordData, 0);
			byte c = (byte) recordData[2];
			ushort xfindex = BitConverter.ToUInt16 (recordData, 4);
			// The int at 6 is an index into the shared strings, resolved through SetCellString.
			int isf = BitConverter.ToInt32 (recordData, 6); 
			Aspose.Cells.Cell cell = cells.Rows.GetCell (r, c, false, false, false);
			cell.SetStyleIndex (xfindex); 
			cells.GetSharedStrings().SetCellString (cell, isf); 
		}

		/// <summary>
		/// Runs only when iew(25960) is true. It skips the current record, then reads a following
		/// 0x005d record; when that record's byte 4 is 0x05 and a 0x0809 record follows, it skips
		/// the whole nested section up to its 0x000a record.
		/// </summary>
		private void SkipDrawing (Streams.MemoryReader rdr)
		{
			if (Resources2.FeatureFlags.iew (25960)) 
			{
				recordLength = rdr.ReadUInt16 (lengthBuffer); 
				rdr.SeekFromCurrent (recordLength); 
				recordType = rdr.ReadUInt16 (lengthBuffer); 
				if (recordType != 0x005d) 
					rdr.SeekFromCurrent (-2); 
				else 
				{
					ReadRecord (rdr); 
					if (recordData [4] != 0x05)
						return;
					recordType = rdr.ReadUInt16 (lengthBuffer); 
					// When the next type is anything else, that record is skipped whole instead of
					// being stepped back to.
					if (recordType != 0x0809)
					{
						recordLength = rdr.ReadUInt16 (lengthBuffer); 
						rdr.SeekFromCurrent (recordLength);
					}
					else 
					{
						// Skips without reading the length, which relies on a 2-byte length field
						// followed by a 16-byte payload.
						rdr.SeekFromCurrent (18);
						while ((recordType = rdr.ReadUInt16 (lengthBuffer)) != 0x000a)
						{
							recordLength = rdr.ReadUInt16 (lengthBuffer); 
							rdr.SeekFromCurrent (recordLength);
						}
						rdr.SeekFromCurrent (2); 
					}
				}
			}
		}

		/// <summary>
		/// Runs only when iew(25964) is true. num counts nesting depth: 0x0809 adds one and 0x000a
		/// removes one. A sheet with one nested section goes 1, 2, 1, 0 and returns at 0.
		/// </summary>
		private void SkipSheet (Streams.MemoryReader rdr)
		{
			if (Resources2.FeatureFlags.iew (25964)) 
			{
				int num = 0; 
				do
				{	
					if ((recordType = rdr.ReadUInt16(lengthBuffer)) == 0x000a)
					{				
						rdr.SeekFromCurrent (2);
						num--;
						if (num == 0) return;			
					}
					else 
					{   
						if (recordType == 0x0809)
						{
							recordLength = rdr.ReadUInt16 (lengthBuffer); 
							rdr.SeekFromCurrent (recordLength);
							num++;
						}
						else 
						{
							recordLength = rdr.ReadUInt16 (lengthBuffer);
							rdr.SeekFromCurrent (recordLength);
						}
					}
				}while (true);			
			}
		}

		/// <summary>
		/// Returns at once when iew(25968) is true. Otherwise it dispatches the sheet's records to
		/// their cell readers until 0x000a, whose length field is skipped before returning.
		/// </summary>
		private void ReadSheet (Streams.MemoryReader rdr)
		{
			if (Resources2.FeatureFlags.iew (25968)) return;
			while (true)
			{
				recordType = rdr.ReadUInt16 (lengthBuffer); 
				switch (recordType)
				{
					case 0x0208:
						ReadRow (rdr); 
						break;
					case 0x0201:
						ReadBlank (rdr); 
						break;
					case 0x0203:
						ReadNumber (rdr); 
						break;
					case 0x0205:
						ReadBoolErr (rdr); 
						break; 
					case 0x00fd:
						ReadLabelSst (rdr); 
						break; 
					case 0x023e:
						ReadWindow2 (rdr);
						break;
					case 0x027e:
						ReadRk (rdr);
						break;
					case 0x0225:
						ReadDefaultRowHeight (rdr);
						break; 
					case 0x0406:
					case 0x0006:
						// With a load option whose ImportFormula is false, only cached results are
						// kept; a null option imports formulas.
						if (loadOption != null && !loadOption.ImportFormula) 
						{
							ReadFormulaValue(rdr); 
						}
						else ReadFormula(rdr); 
						break; 
					case 0x0055:
						ReadDefaultColumnWidth (rdr);
						break;
					case 0x000a:
						rdr.SeekFromCurrent (2); 
						return;
					case 0x00bd:
						ReadMulRk (rdr); 
						break;
					case 0x00be:
						ReadMulBlank (rdr);
						break; 
					case 0x00ec:
						SkipDrawing (rdr);
						break; 
					case 0x0007d:
						ReadColumnInfo (rdr);
						break;									
					default:
						recordLength = rdr.ReadUInt16(lengthBuffer); 
						rdr.SeekFromCurrent (recordLength);
						break; 
				}
			}
		}

		/// <summary>
		/// Returns at once when iew(25972) is true. The height is the ushort at 6 unless bit 0x80
		/// of byte 7 is set, in which case the sheet's standard height is used.
		/// </summary>
		private void ReadRow (Streams.MemoryReader rdr)
		{
			if (Resources2.FeatureFlags.iew (25972)) return;
			ReadRecord (rdr);
			ushort r = BitConverter.ToUInt16 (recordData, 0);
			Int16 lcLeft = BitConverter.ToInt16 (recordData, 2);
			Int16 lcRight = BitConverter.ToInt16 (recordData, 4);  

			ushort h = (ushort) cells.GetStandardHeightTwips ();
			if ((recordData[7] & 0x80) == 0)
				h = BitConverter.ToUInt16 (recordData, 6); 
            Aspose.Cells.Row row = cells.Rows.akb(r, false, false);
			row.xQwj6YpWX (h); 
			UInt32 t = BitConverter.ToUInt32 (recordData, 12); 
			// Any of the top four flag bits are moved down into bits 12-15: 0x30000100 becomes
			// 0x3000 | 0x100 = 0x3100, and the next check then adds 0x000F0000.
			if ((t & 0xf0000000) != 0)
				t = (t & 0xf0000000) >> 16 | (t & 0x0fffffff); 			
			// When bit 0x100 is clear, the low four bits are cleared and 0x100 is set.
			if ((t & 0x00000100) == 0) 
			{
				t &= 0xfffffff0;
				t |= 0x00000100;
			}
			if ((t & 0x0fff0000) == 0) 
				t |= 0x000f0000;			
			// A zero height also sets bit 0x20 before the flags are stored.
			if (h <= 0) t |= 0x000000020; 
			row.method_9 ((int)t); 
			if (row.GetOutlineLevel () > cells.GetMaxRowOutlineLevel ()) 
				cells.SetMaxRowOutlineLevel (row.GetOutlineLevel ()); 			
		}

		private void ReadDefaultRowHeight (Streams.MemoryReader rdr)
		{
			ReadRecord (rdr);
			byte i = (byte) recordData[0];
			ushort rh = BitConverter.ToUInt16(recordData, 2);
			// Peeks the next ushort; the defaults are applied only when it is not 0x0080, and the
			// reader steps back either way.
			ushort nv = rdr.ReadUInt16(lengthBuffer);
			if (nv != 0x0080)
			{
				cells.SetDefaultRowHeightOptions (i); 
				cells.aZAkIWX4D = rh; 
			}
			rdr.SeekFromCurrent (-2);
		}

		/// <summary>
		/// Runs only when iew(25976) is true. A width of 8 leaves the standard width unchanged.
		/// Otherwise, w=10 gives 80 and (80-5)/7 ≈ 10.71, and w=1 gives 8 and 8/12 ≈ 0.67.
		/// </summary>
		private void ReadDefaultColumnWidth (Streams.MemoryReader rdr)
		{
			if (Resources2.FeatureFlags.iew (25976)) 
			{
				ReadRecord (rdr); 
				ushort w = BitConverter.ToUInt16 (recordData, 0);
				if (w != 0x0008)
				{
					int chars = w * 8; 
					double wd = 0.0; 
					if (chars >= 12)
					    wd = (chars - 5) / 7.0; 
					else 
						wd = chars / 12.0; 
					cells.SetStandardWidth (wd); 
				}
				// A directly following 0x0200 record is read and discarded; any other type is
				// stepped back to.
				recordType = rdr.ReadUInt16 (lengthBuffer); 
				if (recordType == 0x0200)
					ReadRecord (rdr);
				else rdr.SeekFromCurrent (-2); 
			}
		}

		private void ReadColumnInfo (Streams.MemoryReader rdr)
		{
			ReadRecord (rdr);
			ushort c1 = BitConverter.ToUInt16(recordData, 0);
			ushort c2 = BitConverter.ToUInt16(recordData, 2);
			// The range is inclusive, so columns 2 to 4 load three columns, each from the same
			// payload. Any index above 0xff ends the loop.
			for (int j = c1; j <= c2; j++)
			{
				if (j > 0xff)
				{
					return; 
				}
				Aspose.Cells.Column col = cells.Columns[j]; 
				col.LoadColumnRecord (recordData);
				if (col.GetOutlineLevel() > cells.GetMaxColumnOutlineLevel())
					cells.SetMaxColumnOutlineLevel (col.GetOutlineLevel()); 
			}
			return; 
		}

		/// <summary>
		/// Returns at once when iew(25980) is true. The window flags keep only the low 10 bits; bit
		/// 0x08 of byte 1 is handled separately as page break preview.
		/// </summary>
		private void ReadWindow2 (Streams.MemoryReader rdr)
		{
			if (Resources2.FeatureFlags.iew (25980)) return;
			ReadRecord (rdr);
			currentSheet.SetWindowFlags ((ushort)(BitConverter.ToUInt16 (recordData, 0) & 0x03ff)); 
			if ((recordData[1] & 0x08) != 0)
				currentSheet.ViewType = Aspose.Cells.ViewType.PageBreakPreview; 
			currentSheet.FirstVisibleRow = BitConverter.ToUInt16 (recordData, 2); 
			currentSheet.FirstVisibleColumn = ((int) recordData [4]) & 0x00ff; 
			currentSheet.SetGridlineColorIndex ((byte) recordData[6]); 
			// Zoom values exist only in records longer than 10 bytes. The ushort at 10 fills slot
			// 1 and the ushort at 12 fills slot 0, and a zero leaves the slot unchanged.
			if (recordLength > 10)
			{
				int zoom = BitConverter.ToUInt16 (recordData, 10); 
				if (zoom != 0)
					currentSheet.GetZoomScales()[1] = zoom; 
				zoom = BitConverter.ToUInt16 (recordData, 12); 
				if (zoom != 0)
					currentSheet.GetZoomScales()[0] = zoom; 
			}
		}

		/// <summary>
		/// Returns at once when iew(25984) is true. Sheet sections are read in collection order,
		/// which relies on them appearing in the stream in the same order as the worksheets.
		/// </summary>
		private void ReadSheets (Streams.MemoryReader rdr)
		{
			if (Resources2.FeatureFlags.iew (25984)) return;
			for (int i = 0; i < worksheets.Count; i++)
			{
				if (loadOption != null)
				{
					bool write = false; 
					// SheetNames, compared case-insensitively through ToUpper, take precedence
					// over SheetIndexes; when both are null, every sheet is loaded.
					if (loadOption.SheetNames != null)
					{
						for (int j = 0; j < loadOption.SheetNames.Length; j++)
							if (worksheets[i].Name.ToUpper() == loadOption.SheetNames[j].ToUpper())
							{
								write = true; 
								break; 
							}					
					}
					else if (loadOption.SheetIndexes != null)
					{
						for (int j = 0; j < loadOption.SheetIndexes.Length; j++)
							if (i == loadOption.SheetIndexes[j])
							{
								write = true; 
								break; 
							}
					}
					else write = true; 
					if (!write) 
					{
						SkipSheet (rdr); 
						continue; 
					}					
				}

				currentSheet = worksheets[i]; 
				cells = currentSheet.Cells;
				// Chart sheets are turned into worksheets, and their records are skipped up to
				// 0x000a without being read.
				if (currentSheet.Type == Aspose.Cells.SheetType.Chart) 
				{
					currentSheet.Type = Aspose.Cells.SheetType.Worksheet;
					while ((recordType=rdr.ReadUInt16(lengthBuffer)) != 0x000a)
					{
						recordLength = rdr.ReadUInt16(lengthBuffer); 
						rdr.SeekFromCurrent (recordLength);
					}
					rdr.SeekFromCurrent(2);
					continue; 
				}
				else ReadSheet (rdr);
			}
		}

		/// <summary>
		/// Looks for the stream under one resource name, then under a second, and throws a
		/// FileFormat CellsException when neither exists.
		/// </summary>
		internal void J8qItyseZ (CompoundFiles.CompoundFileHolder odc)
		{
			System.IO.MemoryStream reader;
            if ((reader = odc.method_9().GetStream(Resources2.FeatureFlags.IUuZohKNx(749776))) == null)
                reader = odc.method_9().GetStream(Resources2.FeatureFlags.IUuZohKNx(749796)); 
            if (reader == null)
                    throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.FileFormat, Resources2.FeatureFlags.IUuZohKNx(749816));
            ReadWorkbook(reader);
		}

		/// <summary>
		/// Returns at once when iew(25988) is true. After the globals, an OnlyCreateWorksheet
		/// option stops here, leaving sheets created but with no cells.
		/// </summary>
		private void ReadWorkbook (System.IO.MemoryStream reader)
		{
			if (Resources2.FeatureFlags.iew (25988)) return;
			Streams.MemoryReader rdr = new Streams.MemoryReader (reader);
            worksheets.BeginLoad();
            ReadWorkbookGlobals (rdr);
			if (loadOption != null && loadOption.OnlyCreateWorksheet) return; 
	
			// shInd is the index of the first self-referencing link, or 0 when there is none.
			// Every sheet i then gets an extern sheet entry (shInd, i, i).
			int shInd = 0; 
			if (worksheets.GetExternalLinks () != null && worksheets.GetExternalLinks ().Count != 0)
			{
				int i = 0; 
				for (; i < worksheets.GetExternalLinks ().Count; i++)			
				{
					LinkModel.LinkTarget link = worksheets.GetExternalLinks ().Gi0KQbSth (i); 
					if (link.IsSelfReference ())
						break; 
				}
				if (i < worksheets.GetExternalLinks ().Count)
					shInd = i; 
			}
			for (int i = 0; i < worksheets.Count; i++)
				worksheets.GetExternSheets().FindOrAddEntry((ushort)shInd, (ushort)i, (ushort)i); 

			worksheets.ExternalLinks.LoadTargets (worksheets.GetExternalLinks ()); 
			ReadSheets (rdr);
            worksheets.SharedStrings.ClearAfterLoad();
		}

		/// <summary>
		/// The count is the first ushort, and each color is an int at 2+4i that is stored at
		/// palette position i+8, so the first color lands at 8.
		/// </summary>
		private void ReadPalette (Streams.MemoryReader rdr)
		{
			ReadRecord (rdr); 
			ushort cf = BitConverter.ToUInt16 (recordData, 0); 
			for (int i = 0; i < cf; i++)
			{
				int pos = BitConverter.ToInt32 (recordData, 4 * i + 2); 
				worksheets.GetPalette().SetColor (pos, i + 8); 
			}
		}
	}
}
