/*
 * Parses workbook-level records from a byte stream into the shared worksheets model: external link
 * targets and their cached values, extern sheet references, palette and tab colours, fonts, cell
 * and named styles, table styles, differential formats, window settings and defined names. Each
 * reader fills the shared recordData buffer through ReadRecordData and then decodes fixed
 * little-endian offsets from it. A reader that consumes a run of records peeks at the next
 * two-byte id with reader.ReadUInt16(headerBuffer). On an id it does not own, it seeks back two
 * bytes so the caller's dispatch sees that id again. Fonts, format records and style records wait
 * in the pendingBlocks, continuationBlocks and recordBuffers lists, with extended properties in
 * indexLookup, until BuildStyles turns them into fonts and styles.
 */
using System;
using System.Collections;
using System.Text;
using Biff.CellIndex;
using CellStyleRecords;
using LinkModel;
using Streams;

namespace Spreadsheet.Import
{
	/// <summary>
	/// Reads the workbook structure.
	/// </summary>
	internal partial class SheetRecordReader
	{
		/// <summary>
		/// Makes sure the external link list holds a self-reference target, appending one and
		/// recording its index when none exists. Then it rebuilds the extern sheet table from
		/// 6-byte entries (link index, first sheet, last sheet) that follow a 2-byte count.
		/// </summary>
		private void ReadExternSheet(MemoryReader reader)
		{
			if (Resources2.FeatureFlags.IsSet(16612)) return;

			ExternalLinkTargets.LinkTargetCollection links = worksheets.GetExternalLinks();
			bool hasSelfReference = false;
			for (int i = 0; i < links.Count; i++)
			{
				LinkTarget link = links.Get(i);
				if (link.IsSelfReference())
				{
					hasSelfReference = true;
					break;
				}
			}

			if (!hasSelfReference)
			{
				LinkTarget selfLink = new LinkTarget(CellType.LinkKind.Self);
				// The index is taken before the Add, so it equals the position the new target
				// lands at; e.g. with 3 existing links the self link gets index 3.
				worksheets.SetSelfLinkIndex(links.Count);
				links.Add(selfLink);
			}

			ReadRecordData(reader);
			ushort count = BitConverter.ToUInt16(recordData, 0);
			// Existing entries are cleared so the table holds only this record and its
			// continuations.
			worksheets.GetExternSheets().Clear();
			// When the declared entries (6 bytes each plus the 2-byte count) would exceed 8224
			// bytes, they are spread over this record and following records with id 60; e.g. count
			// 1400 needs 8402 bytes. Only the entries this record actually holds are read first.
			if (count * 6 + 2 > 8224)
			{
				// Entries in the first record start after the count, hence the +2 in each offset
				// and the (Length - 2) / 6 entry count.
				int entryCount = (recordData.Length - 2) / 6;
				for (int i = 0; i < entryCount; i++)
				{
					ushort linkIndex = BitConverter.ToUInt16(recordData, 6 * i + 2);
					ushort firstSheet = BitConverter.ToUInt16(recordData, 6 * i + 4);
					ushort lastSheet = BitConverter.ToUInt16(recordData, 6 * i + 6);
					worksheets.GetExternSheets().Add(linkIndex, firstSheet, lastSheet);
				}

				while (true)
				{
					// Each following record with id 60 carries further entries with no count
					// prefix, so their offsets start at zero.
					recordId = reader.ReadUInt16(headerBuffer);
					if (recordId != 60)
					{
						break;
					}

					ReadRecordData(reader);
					entryCount = recordData.Length / 6;
					for (int i = 0; i < entryCount; i++)
					{
						ushort linkIndex = BitConverter.ToUInt16(recordData, 6 * i);
						ushort firstSheet = BitConverter.ToUInt16(recordData, 6 * i + 2);
						ushort lastSheet = BitConverter.ToUInt16(recordData, 6 * i + 4);
						worksheets.GetExternSheets().Add(linkIndex, firstSheet, lastSheet);
					}
				}

				// The id that ended the loop belongs to the next record; stepping back two bytes
				// leaves it for the caller.
				reader.SeekFromCurrent(-2);
				return;
			}

			for (int i = 0; i < count; i++)
			{
				ushort linkIndex = BitConverter.ToUInt16(recordData, 6 * i + 2);
				ushort firstSheet = BitConverter.ToUInt16(recordData, 6 * i + 4);
				ushort lastSheet = BitConverter.ToUInt16(recordData, 6 * i + 6);
				worksheets.GetExternSheets().Add(linkIndex, firstSheet, lastSheet);
			}
		}

		/// <summary>
		/// Builds one link target from this record, then consumes the records with id 35 that
		/// follow as its names and the records with id 89 as its cached values. The target is
		/// appended to the link list after its names are read and before its cache records are.
		/// </summary>
		private void ReadSupBook(MemoryReader reader)
		{
			if (Resources2.FeatureFlags.IsSet(16616)) return;

			ReadRecordData(reader);
			if (worksheets.GetExternalLinks() == null)
			{
				worksheets.SetExternalLinks(new ExternalLinkTargets.LinkTargetCollection());
			}

			LinkTarget target = new LinkTarget();
			// A 4-byte body carries no file name: bytes 2 and 3 equal to 1 and 4 mark a self
			// reference, and byte 0 equal to 1 with bytes 2 and 3 equal to 1 and 58 marks an
			// add-in; any other 4-byte body keeps the target's default kind.
			if (recordData.Length == 4)
			{
				if (recordData[2] == 1 && recordData[3] == 4)
				{
					target.SetKind(CellType.LinkKind.Self);
					// The count is taken before this target is appended at the end of the method,
					// so it is the target's own index.
					worksheets.SetSelfLinkIndex(worksheets.GetExternalLinks().Count);
				}
				else if (recordData[0] == 1 && recordData[2] == 1 && recordData[3] == 58)
				{
					target.SetKind(CellType.LinkKind.AddIn);
				}
			}
			else
			{
				// Otherwise the body is a sheet count, then the file name, then one name per
				// sheet; a sheet count of zero gives the Dde kind and skips the sheet names.
				int sheetCount = BitConverter.ToUInt16(recordData, 0);
				target.SetKind(sheetCount == 0 ? CellType.LinkKind.Dde : CellType.LinkKind.External);
				int offset = 2;
				// Each string is a 2-byte character count, a 1-byte width flag and the characters:
				// flag 1 means two bytes per character, any other value one byte.
				int length = BitConverter.ToUInt16(recordData, 2);
				if (recordData[4] == 1)
				{
					target.SetFileName(Encoding.Unicode.GetString(recordData, offset + 3, length * 2));
					offset += 3 + length * 2;
				}
				else
				{
					// One-byte characters are widened by putting each byte in the low byte of a
					// UTF-16 unit with a zero high byte; e.g. length 5 fills a 10-byte buffer and
					// advances offset by 8.
					byte[] wide = new byte[2 * length];
					for (int i = 0; i < length; i++)
					{
						wide[2 * i] = recordData[offset + 3 + i];
					}

					target.SetFileName(Encoding.Unicode.GetString(wide, 0, wide.Length));
					offset += 3 + length;
				}

				if (sheetCount != 0)
				{
					string[] sheetNames = new string[sheetCount];
					for (int i = 0; i < sheetCount; i++)
					{
						length = BitConverter.ToUInt16(recordData, offset);
						if (recordData[offset + 2] == 1)
						{
							sheetNames[i] = Encoding.Unicode.GetString(recordData, offset + 3, length * 2);
							offset += 3 + length * 2;
						}
						else
						{
							byte[] wide = new byte[2 * length];
							for (int j = 0; j < length; j++)
							{
								wide[2 * j] = recordData[offset + 3 + j];
							}

							sheetNames[i] = Encoding.Unicode.GetString(wide, 0, wide.Length);
							offset += 3 + length;
						}

						// When the names run past the end of this record and more are expected,
						// the next record must have id 60. Its data replaces recordData and
						// reading resumes at offset 0. Any other id is pushed back, and the
						// remaining names stay null.
						if (offset >= recordLength && i != sheetCount - 1)
						{
							recordId = reader.ReadUInt16(headerBuffer);
							if (recordId != 60)
							{
								reader.SeekFromCurrent(-2);
								break;
							}

							ReadRecordData(reader);
							offset = 0;
						}
					}

					target.SetSheetNames(sheetNames);
				}
			}

			while (true)
			{
				recordId = reader.ReadUInt16(headerBuffer);
				if (recordId != 35)
				{
					break;
				}

				ReadRecordData(reader);
				NameModels.LinkedExternalName externalName = new NameModels.LinkedExternalName(target);
				externalName.SetOptions(BitConverter.ToUInt16(recordData, 0));
				// The name part starts at offset 8, with byte 6 as its character count and byte 7
				// as its width flag.
				externalName.SetSheetIndex(BitConverter.ToInt32(recordData, 2));
				int position = 8;
				// Built-in names store a single index byte instead of text. Indexes 0 to 13 map to
				// resource strings, and any other index leaves the name unset. Position advances
				// past that byte either way.
				if (externalName.IsBuiltIn())
				{
					externalName.BuiltInIndex = recordData[position];
					switch (recordData[position])
					{
						case 0:
							externalName.SetName(Resources2.FeatureFlags.GetString(375864));
							break;
						case 1:
							externalName.SetName(Resources2.FeatureFlags.GetString(375900));
							break;
						case 2:
							externalName.SetName(Resources2.FeatureFlags.GetString(375922));
							break;
						case 3:
							externalName.SetName(Resources2.FeatureFlags.GetString(375946));
							break;
						case 4:
							externalName.SetName(Resources2.FeatureFlags.GetString(375964));
							break;
						case 5:
							externalName.SetName(Resources2.FeatureFlags.GetString(375984));
							break;
						case 6:
							externalName.SetName(Resources2.FeatureFlags.GetString(376004));
							break;
						case 7:
							externalName.SetName(Resources2.FeatureFlags.GetString(376028));
							break;
						case 8:
							externalName.SetName(Resources2.FeatureFlags.GetString(376056));
							break;
						case 9:
							externalName.SetName(Resources2.FeatureFlags.GetString(376076));
							break;
						case 10:
							externalName.SetName(Resources2.FeatureFlags.GetString(376098));
							break;
						case 11:
							externalName.SetName(Resources2.FeatureFlags.GetString(376128));
							break;
						case 12:
							externalName.SetName(Resources2.FeatureFlags.GetString(376162));
							break;
						case 13:
							externalName.SetName(Resources2.FeatureFlags.GetString(376188));
							break;
					}

					position++;
				}
				else if (recordData[7] == 0)
				{
					int nameLength = recordData[6];
					byte[] wide = new byte[2 * nameLength];
					for (int i = 0; i < nameLength; i++)
					{
						wide[2 * i] = recordData[8 + i];
					}

					externalName.SetName(Encoding.Unicode.GetString(wide, 0, wide.Length));
					position += recordData[6];
				}
				else
				{
					externalName.SetName(Encoding.Unicode.GetString(recordData, 8, recordData[6] * 2));
					position += recordData[6] * 2;
				}

				// Whatever follows the name is copied out as the name's formula bytes; an empty
				// remainder leaves no formula.
				if (recordData.Length - position > 0)
				{
					byte[] formula = new byte[recordData.Length - position];
					Array.Copy(recordData, position, formula, 0, formula.Length);
					externalName.SetFormulaData(formula);
				}

				// A Dde target becomes Ole when its first name record is exactly 9 bytes long; the
				// check runs before the name is added, so only the first name can change the kind.
				if (target.Kind() == CellType.LinkKind.Dde && target.Names().Count == 0 && recordData.Length == 9)
				{
					target.SetKind(CellType.LinkKind.Ole);
				}

				target.Names().Add(externalName);
			}

			// The id that ended the name loop is pushed back so the cache loop can read it again.
			reader.SeekFromCurrent(-2);
			worksheets.GetExternalLinks().Add(target);
			while (true)
			{
				recordId = reader.ReadUInt16(headerBuffer);
				if (recordId != 89)
				{
					break;
				}

				ReadExternalCache(reader, target);
			}

			reader.SeekFromCurrent(-2);
		}

		/// <summary>
		/// Reads cached cell values of one external sheet: a header with a row count and a sheet
		/// index, then one record per row (id 90, or a continuation with id 60) holding typed
		/// values for a column range. Values go into the target's per-sheet row index through
		/// AppendEntry, which also receives the last column handled.
		/// </summary>
		private void ReadExternalCache(MemoryReader reader, LinkTarget target)
		{
			if (Resources2.FeatureFlags.IsSet(16620))
			{
				ReadRecordData(reader);
				int rowCount = BitConverter.ToUInt16(recordData, 0);
				int sheetIndex = BitConverter.ToUInt16(recordData, 2);
				// A zero row count means the header is all there is, and no row records are
				// consumed.
				if (rowCount == 0)
				{
					return;
				}

				SortedCellIndex rows = target.GetOrCreateSlot(sheetIndex);
				for (int i = 0; i < rowCount; i++)
				{
					recordId = reader.ReadUInt16(headerBuffer);
					// A record that is neither a row nor a continuation ends the block early and
					// is pushed back for the caller.
					if (recordId != 90 && recordId != 60)
					{
						reader.SeekFromCurrent(-2);
						return;
					}

					ReadRecordData(reader);
					// Byte 0 holds the last column and byte 1 the first, both inclusive; e.g.
					// first 2 and last 4 give three values.
					int firstColumn = recordData[1];
					int lastColumn = recordData[0];
					int rowIndex = BitConverter.ToUInt16(recordData, 2);
					CellRecordStorage.CellRecord row = rows.GetOrCreate(rowIndex);
					int offset = 4;
					int previousColumn = -1;
					bool cutShort = false;
					for (int column = firstColumn; column <= lastColumn; column++)
					{
						// Running out of data between values means the row goes on in a record
						// with id 60, whose data is read from offset 0.
						if (offset >= recordData.Length)
						{
							recordId = reader.ReadUInt16(headerBuffer);
							if (recordId != 60)
							{
								cutShort = true;
								break;
							}

							ReadRecordData(reader);
							offset = 0;
						}

						// Values other than strings take 9 bytes (type byte plus 8 data bytes).
						// When fewer remain, the tail of this record and the whole next record are
						// joined into a new buffer; e.g. 5 bytes left and a 20-byte continuation
						// give a 25-byte buffer read from 0.
						if (recordData[offset] != 2 && offset + 9 > recordData.Length)
						{
							byte[] previous = recordData;
							recordId = reader.ReadUInt16(headerBuffer);
							if (recordId != 60)
							{
								cutShort = true;
								break;
							}

							ReadRecordData(reader);
							byte[] next = recordData;
							recordData = new byte[recordData.Length + previous.Length - offset];
							Array.Copy(previous, offset, recordData, 0, previous.Length - offset);
							Array.Copy(next, 0, recordData, previous.Length - offset, next.Length);
							offset = 0;
						}

						// Type 1 is a number, 2 a string, 4 a boolean and 16 an error; type 0 is
						// skipped without storing a value. Type 3 or any unknown type ends the
						// whole cache read at once, without pushing back an id.
						switch (recordData[offset])
						{
							case 3:
								return;
							case 16:
								row.AppendEntry(previousColumn, column, CellValueTypes.CellValueCategory.Error, recordData, offset + 1);
								offset += 9;
								break;
							case 0:
								offset += 9;
								break;
							case 1:
								row.AppendEntry(previousColumn, column, CellValueTypes.CellValueCategory.Number, recordData, offset + 1);
								offset += 9;
								break;
							case 2:
								{
									row.AppendEntry(previousColumn, column, CellValueTypes.CellValueCategory.String, recordData, offset + 1);
									// A string is a 2-byte character count and a width flag byte,
									// then the characters, one byte each when the flag is 0 and
									// otherwise two; e.g. count 5 with flag 0 advances 9 bytes.
									int textLength = BitConverter.ToUInt16(recordData, offset + 1);
									if (recordData[offset + 3] == 0)
									{
										offset += 4 + textLength;
									}
									else
									{
										offset += 4 + textLength * 2;
									}

									break;
								}
							case 4:
								row.AppendEntry(previousColumn, column, CellValueTypes.CellValueCategory.Boolean, recordData, offset + 1);
								offset += 9;
								break;
							default:
								return;
						}

						// Skipped type-0 values also reach this line, so previousColumn is the
						// last column read, whether or not a value was stored.
						previousColumn = column;
					}

					// The id that cut the row short is pushed back; the outer loop reads it again
					// and stops unless it is a row or continuation id.
					if (cutShort)
					{
						reader.SeekFromCurrent(-2);
					}
				}
			}
		}

		/// <summary>
		/// The tab colour index at offset 16 is kept only when it is at most 65; a 40-byte record
		/// also carries a full colour at offset 24.
		/// </summary>
		private void ReadSheetExtension(MemoryReader reader)
		{
			ReadRecordData(reader);
			int colorIndex = BitConverter.ToInt32(recordData, 16);
			if (colorIndex <= 65)
			{
				currentSheet.SetTabColorIndex(colorIndex);
			}

			if (recordLength == 40)
			{
				currentSheet.TabColorValue = ReadColor(recordData, 24);
			}
		}

		/// <summary>
		/// Palette entries are 4-byte colours after a 2-byte count and fill slots from 8 upward;
		/// e.g. the third colour (i = 2) goes into slot 10.
		/// </summary>
		private void ReadPalette(MemoryReader reader)
		{
			ReadRecordData(reader);
			ushort colorCount = BitConverter.ToUInt16(recordData, 0);
			for (int i = 0; i < colorCount; i++)
			{
				int color = BitConverter.ToInt32(recordData, 4 * i + 2);
				worksheets.GetPalette().SetColor(color, i + 8);
			}
		}

		/// <summary>
		/// Turns the buffered font and format records into fonts and styles, then reads the current
		/// record and hands over to ReadBoundSheets. Both buffers are set to null afterwards, so a
		/// later call with nothing buffered only does the reading.
		/// </summary>
		private void BuildStyles(MemoryReader reader)
		{
			if (Resources2.FeatureFlags.IsSet(16624))
			{
				if (pendingBlocks != null || continuationBlocks != null)
				{
					// Buffered fonts are added in stream order; without them, default fonts are
					// created instead.
					if (pendingBlocks != null)
					{
						for (int i = 0; i < pendingBlocks.Count; i++)
						{
							byte[] fontData = (byte[])pendingBlocks[i];
							AddFont(fontData);
						}
					}
					else
					{
						worksheets.GetStyles().CreateDefaultFonts();
					}

					pendingBlocks = null;
					for (int i = 0; i < continuationBlocks.Count; i++)
					{
						byte[] styleData = (byte[])continuationBlocks[i];
						// Each format record becomes a style at list position i, the same index
						// that keys its extended properties in indexLookup.
						Aspose.Cells.Style style = new Aspose.Cells.Style(worksheets);
						style.Read(styleData);
						worksheets.GetStyles().Add(style);
						// Extended properties stored for the same index are applied to the style,
						// and when that succeeds for index 15, the style's font replaces font 0.
						if (indexLookup != null && indexLookup[i] != null && ((StyleRecordList)indexLookup[i]).ApplyToStyle(style) && i == 15)
						{
							worksheets.GetFonts()[0] = style.Font;
						}
					}

					// Style records are read only after every style exists, because ReadStyle
					// looks styles up by index.
					if (recordBuffers != null)
					{
						for (int i = 0; i < recordBuffers.Count; i++)
						{
							byte[] styleRecord = (byte[])recordBuffers[i];
							ReadStyle(styleRecord);
						}
					}

					worksheets.RefreshStyles();
					continuationBlocks = null;
				}

				ReadRecordData(reader);
				ReadBoundSheets(reader);
			}
		}

		/// <summary>
		/// Names one existing style. The low 12 bits of the first word give its index and bit 15
		/// marks a built-in style; e.g. 0x8010 gives built-in style 16.
		/// </summary>
		private void ReadStyle(byte[] data)
		{
			if (Resources2.FeatureFlags.IsSet(16628)) return;

			int styleIndex = BitConverter.ToUInt16(data, 0);
			int builtIn = styleIndex & 32768;
			styleIndex &= 4095;
			string styleName = "";
			if (builtIn == 0)
			{
				// User-defined style: a zero at byte 2 drops the record. Otherwise the name starts
				// at byte 5, one byte per character when byte 4 is 0 and UTF-16 when it is not.
				if (data[2] == 0)
				{
					return;
				}

				if (data[4] == 0)
				{
					// The buffer holds two bytes for each of the data.Length - 5 name bytes, so 2
					// * data.Length - 10 fits exactly.
					byte[] wide = new byte[2 * data.Length - 10];
					for (int i = 0; i < data.Length - 5; i++)
					{
						wide[2 * i] = data[i + 5];
					}

					styleName = Encoding.Unicode.GetString(wide);
				}
				else
				{
					styleName = Encoding.Unicode.GetString(data, 5, data.Length - 5);
				}
			}
			else
			{
				// Built-in style: byte 2 picks the name resource, and for values 1 and 2 the value
				// of byte 3 is appended in decimal; other values leave the name empty, so the
				// style is not named.
				switch (data[2])
				{
					case 0:
						styleName = Resources2.FeatureFlags.GetString(376222);
						break;
					case 1:
						styleName = Resources2.FeatureFlags.GetString(376238) + data[3].ToString();
						break;
					case 2:
						styleName = Resources2.FeatureFlags.GetString(376260) + data[3].ToString();
						break;
					case 3:
						styleName = Resources2.FeatureFlags.GetString(376282);
						break;
					case 4:
						styleName = Resources2.FeatureFlags.GetString(376296);
						break;
					case 5:
						styleName = Resources2.FeatureFlags.GetString(376316);
						break;
					case 6:
						styleName = Resources2.FeatureFlags.GetString(376334);
						break;
					case 7:
						styleName = Resources2.FeatureFlags.GetString(376356);
						break;
					case 8:
						styleName = Resources2.FeatureFlags.GetString(376384);
						break;
					case 9:
						styleName = Resources2.FeatureFlags.GetString(376406);
						break;
				}
			}

			// Only a non-empty name registers the style as named; styleIndex must already exist in
			// the styles list.
			if (!string.IsNullOrEmpty(styleName))
			{
				Aspose.Cells.Style style = worksheets.GetStyles().Get(styleIndex);
				worksheets.GetNamedStyles().Add(style);
				style.SetName(styleName);
			}
		}

		/// <summary>
		/// Buffers the current record and each directly following record with id 659 in
		/// recordBuffers, for BuildStyles to read as style records.
		/// </summary>
		private void CollectStyleRecords(MemoryReader reader)
		{
			ReadRecordData(reader);
			if (recordBuffers == null)
			{
				recordBuffers = new ArrayList();
			}

			recordBuffers.Add(recordData);
			while (true)
			{
				recordId = reader.ReadUInt16(headerBuffer);
				if (recordId != 659)
				{
					break;
				}

				ReadRecordData(reader);
				recordBuffers.Add(recordData);
			}

			reader.SeekFromCurrent(-2);
		}

		/// <summary>
		/// Reads the default table and pivot style names as UTF-16 strings starting at offset 20,
		/// with their character counts at offsets 16 and 18.
		/// </summary>
		private void ReadTableStyles(MemoryReader reader)
		{
			if (Resources2.FeatureFlags.IsSet(16632))
			{
				ReadRecordData(reader);
				Aspose.Cells.Tables.TableStyleCollection tableStyles = worksheets.TableStyles;
				int tableStyleLength = BitConverter.ToUInt16(recordData, 16);
				int pivotStyleLength = BitConverter.ToUInt16(recordData, 18);
				int offset = 20;
				tableStyles.SetDefaultTableStyleName(Encoding.Unicode.GetString(recordData, 20, tableStyleLength * 2));
				if (tableStyles.GetDefaultTableStyle() != null)
				{
					offset += tableStyleLength * 2;
				}

				tableStyles.SetDefaultPivotStyleName(Encoding.Unicode.GetString(recordData, offset, pivotStyleLength * 2));
				// A following record with id 2191 goes to ReadTableStyle, which pushes back its
				// own ending id; any other id is pushed back here.
				recordId = reader.ReadUInt16(headerBuffer);
				if (recordId == 2191)
				{
					ReadTableStyle(reader);
					return;
				}

				reader.SeekFromCurrent(-2);
			}
		}

		/// <summary>
		/// Adds a named table style and sets its pivot and table flags from bits 1 and 2 of byte
		/// 12. It then gives the style a new element collection and fills it from the records with
		/// id 2192 that follow.
		/// </summary>
		private void ReadTableStyle(MemoryReader reader)
		{
			if (Resources2.FeatureFlags.IsSet(16636))
			{
				ReadRecordData(reader);
				Aspose.Cells.Tables.TableStyle tableStyle = null;
				int nameLength = BitConverter.ToUInt16(recordData, 18);
				string name = Encoding.Unicode.GetString(recordData, 20, nameLength * 2);
				int styleIndex = worksheets.TableStyles.AddTableStyle(name);
				tableStyle = worksheets.TableStyles[styleIndex];
				// E.g. byte 12 equal to 6 marks the style as both pivot and table.
				tableStyle.SetIsPivot((recordData[12] & 2) != 0);
				tableStyle.SetIsTable((recordData[12] & 4) != 0);
				Aspose.Cells.Tables.TableStyleElementCollection tableStyleElements = new Aspose.Cells.Tables.TableStyleElementCollection(tableStyle);
				tableStyle.SetElements(tableStyleElements);

				while (true)
				{
					recordId = reader.ReadUInt16(headerBuffer);
					if (recordId != 2192)
					{
						break;
					}

					ReadTableStyleElement(tableStyle, reader);
				}

				reader.SeekFromCurrent(-2);
			}
		}

		/// <summary>
		/// Each element record gives a type, a size and a differential format index as 4-byte
		/// values at offsets 12, 16 and 20.
		/// </summary>
		private void ReadTableStyleElement(Aspose.Cells.Tables.TableStyle tableStyle, MemoryReader reader)
		{
			ReadRecordData(reader);
			int elementType = BitConverter.ToInt32(recordData, 12);
			int size = BitConverter.ToInt32(recordData, 16);
			int formatIndex = BitConverter.ToInt32(recordData, 20);
			// If creating or adding the element throws, that element is dropped and reading goes
			// on.
			try
			{
				Aspose.Cells.Tables.TableStyleElement element = new Aspose.Cells.Tables.TableStyleElement(tableStyle.TableStyleElements, BinaryRecordEnumConversion.EnumConverter.ToTableStyleElementType(elementType));
				element.Size = size;
				element.DifferentialFormatIndex = formatIndex;
				tableStyle.TableStyleElements.AddElement(element);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Starts a fresh pendingBlocks list, replacing any earlier one, and buffers this record
		/// and each directly following record with id 49.
		/// </summary>
		private void CollectFontRecords(MemoryReader reader)
		{
			pendingBlocks = new ArrayList();
			ReadRecordData(reader);
			pendingBlocks.Add(recordData);
			while (true)
			{
				recordId = reader.ReadUInt16(headerBuffer);
				if (recordId != 49)
				{
					break;
				}

				ReadRecordData(reader);
				pendingBlocks.Add(recordData);
			}

			reader.SeekFromCurrent(-2);
		}

		/// <summary>
		/// Once more than 3 fonts exist, a new font gets index Count + 1, so this method never
		/// assigns index 4: the first four fonts get 0 to 3 and the fifth gets 5.
		/// </summary>
		private void AddFont(byte[] data)
		{
			Aspose.Cells.Font font = new Aspose.Cells.Font(worksheets, null, false);
			font.Read(data);
			if (worksheets.GetFonts().Count > 3)
			{
				font.SetIndex(worksheets.GetFonts().Count + 1);
			}
			else
			{
				font.SetIndex(worksheets.GetFonts().Count);
			}

			worksheets.GetFonts().Add(font);
		}

		/// <summary>
		/// Window position and size are four 2-byte values from offset 0. Byte 8 holds flags: 1
		/// hidden, 2 minimized, 8 horizontal scroll bar, 16 vertical scroll bar and 32 tabs. The
		/// active sheet, first visible tab and tab bar width follow at offsets 10, 12 and 16.
		/// </summary>
		private void ReadWindow1(MemoryReader reader)
		{
			if (Resources2.FeatureFlags.IsSet(16640)) return;

			ReadRecordData(reader);
			Aspose.Cells.WorkbookSettings settings = worksheets.GetWorkbook().Settings;
			settings.SetWindowLeft(BitConverter.ToUInt16(recordData, 0));
			settings.SetWindowTop(BitConverter.ToUInt16(recordData, 2));
			settings.SetWindowWidth(BitConverter.ToUInt16(recordData, 4));
			settings.SetWindowHeight(BitConverter.ToUInt16(recordData, 6));
			byte flags = recordData[8];
			settings.IsHidden = (flags & 1) != 0;
			settings.IsMinimized = (flags & 2) != 0;
			settings.IsHScrollBarVisible = (flags & 8) != 0;
			settings.IsVScrollBarVisible = (flags & 16) != 0;
			settings.ShowTabs = (flags & 32) != 0;
			worksheets.SetActiveSheetIndex(BitConverter.ToUInt16(recordData, 10));
			worksheets.SetFirstVisibleTab(BitConverter.ToUInt16(recordData, 12));
			settings.SheetTabBarWidth = BitConverter.ToUInt16(recordData, 16);
		}

		/// <summary>
		/// Attaches a comment to the most recently added defined name; with no names or a zero
		/// comment length, nothing is set.
		/// </summary>
		private void ReadNameComment(MemoryReader reader)
		{
			if (Resources2.FeatureFlags.IsSet(16644))
			{
				ReadRecordData(reader);
				Aspose.Cells.Name name = null;
				if (worksheets.Names.Count > 0)
				{
					name = worksheets.Names[worksheets.Names.Count - 1];
					int nameLength = BitConverter.ToUInt16(recordData, 12);
					int commentLength = BitConverter.ToUInt16(recordData, 14);
					if (commentLength == 0)
					{
						return;
					}

					int offset = 0;
					// The name text before the comment is skipped, with byte 16 as its width flag;
					// e.g. a 4-character name puts the comment flag at offset 25 when wide and 21
					// when not.
					offset = ((recordData[16] != 0) ? (17 + nameLength * 2) : (17 + nameLength));
					// Comment flag 0 means one byte per character, read as ASCII; any other value
					// means UTF-16.
					if (recordData[offset] == 0)
					{
						name.Comment = Encoding.ASCII.GetString(recordData, offset + 1, commentLength);
					}
					else
					{
						name.Comment = Encoding.Unicode.GetString(recordData, offset + 1, commentLength * 2);
					}

					return;
				}
			}
		}

		/// <summary>
		/// Reads an extended format record: the extra properties of one cell format, kept by its
		/// index until the formats are built.
		/// </summary>
		private void ReadExtendedFormat(MemoryReader reader)
		{
			ReadRecordData(reader);
			// The properties are stored under the format index from offset 14, which BuildStyles
			// matches to the style built at that index.
			int xfIndex = BitConverter.ToUInt16(recordData, 14);
			int count = BitConverter.ToUInt16(recordData, 18);
			int offset = 20;
			indexLookup[xfIndex] = ReadExtendedProperties(recordData, ref offset, count);
		}

		/// <summary>
		/// Reads count extended properties from offset on, in the layout that the extended format
		/// record writer uses: kind, size, then the value. Kinds that are not read here are passed
		/// over by their size.
		/// </summary>
		private StyleRecordList ReadExtendedProperties(byte[] data, ref int offset, int count)
		{
			StyleRecordList list = new StyleRecordList();
			// The loop also stops when fewer than 4 bytes remain for a kind and size header.
			for (int i = 0; i < count && offset + 4 <= data.Length; i++)
			{
				StyleExtensionProperties.ExtensionPropertyType kind = (StyleExtensionProperties.ExtensionPropertyType)BitConverter.ToUInt16(data, offset);
				int size = BitConverter.ToUInt16(data, offset + 2);
				switch (kind)
				{
					case StyleExtensionProperties.ExtensionPropertyType.ForegroundColor:
					case StyleExtensionProperties.ExtensionPropertyType.BackgroundColor:
					case StyleExtensionProperties.ExtensionPropertyType.TopBorderColor:
					case StyleExtensionProperties.ExtensionPropertyType.BottomBorderColor:
					case StyleExtensionProperties.ExtensionPropertyType.LeftBorderColor:
					case StyleExtensionProperties.ExtensionPropertyType.RightBorderColor:
					case StyleExtensionProperties.ExtensionPropertyType.DiagonalBorderColor:
					case StyleExtensionProperties.ExtensionPropertyType.TextColor:
						list.AddValue(kind, ReadExtendedColor(data, offset + 4));
						break;
					case StyleExtensionProperties.ExtensionPropertyType.FontScheme:
						list.AddValue(kind, data[offset + 4]);
						break;
					case StyleExtensionProperties.ExtensionPropertyType.Indent:
						list.AddValue(kind, BitConverter.ToInt16(data, offset + 4));
						break;
				}
				// The advance counts from the property's start, so size includes the 4-byte
				// header; a size of 0 is treated as 4 so the loop always moves forward.
				offset += size == 0 ? 4 : size;
			}
			return list;
		}

		// A full colour: its kind (automatic, indexed, RGB, theme) in two bytes, the tint scaled to
		// 32767, then the index, theme or red, green and blue bytes.
		private static App.Styling.CellColor ReadExtendedColor(byte[] data, int offset)
		{
			App.Styling.CellColor color = new App.Styling.CellColor(false);
			switch (BitConverter.ToUInt16(data, offset))
			{
				case 1:
					color.SetColor(Aspose.Cells.ColorType.IndexedColor, BitConverter.ToInt32(data, offset + 4));
					break;
				case 2:
					// Kind 2 builds an opaque colour from the red, green and blue bytes at offsets
					// 4 to 6.
					color.SetColor(Aspose.Cells.ColorType.RGB, System.Drawing.Color.FromArgb(data[offset + 4], data[offset + 5], data[offset + 6]).ToArgb());
					break;
				case 3:
					color.SetColor(Aspose.Cells.ColorType.Theme, BitConverter.ToInt32(data, offset + 4));
					// E.g. a stored tint of -16384 gives about -0.5.
					color.SetTintAmount(BitConverter.ToInt16(data, offset + 2) / 32767d);
					break;
				default:
					color.SetColor(Aspose.Cells.ColorType.Automatic, 0);
					break;
			}
			return color;
		}

		/// <summary>
		/// Reads a differential format record (the formats that table styles point at by index)
		/// into a style of the workbook's differential style list.
		/// </summary>
		private void ReadDifferentialFormat(MemoryReader reader)
		{
			ReadRecordData(reader);
			Aspose.Cells.Style style = new Aspose.Cells.Style(worksheets);
			int count = BitConverter.ToUInt16(recordData, 16);
			int offset = 18;
			// The loop stops after count properties or at the record's length, whichever comes
			// first.
			for (int i = 0; i < count && offset + 4 <= recordLength; i++)
			{
				int type = BitConverter.ToUInt16(recordData, offset);
				int size = BitConverter.ToUInt16(recordData, offset + 2);
				// value is the offset of the property's data, just past its 2-byte type and 2-byte
				// size.
				int value = offset + 4;
				switch (type)
				{
					case 0:
						style.Pattern = (Aspose.Cells.BackgroundType)recordData[value];
						break;
					case 1:
						style.InternalForegroundColor = ReadPropertyColor(value);
						break;
					case 2:
						style.InternalBackgroundColor = ReadPropertyColor(value);
						break;
					case 5:
						style.Font.StoredColor = ReadPropertyColor(value);
						break;
					case 6:
					case 7:
					case 8:
					case 9:
					{
						// Types 6 to 9 map to the top, bottom, left and right borders in that
						// order.
						Aspose.Cells.BorderType borderType = type == 6 ? Aspose.Cells.BorderType.TopBorder : type == 7 ? Aspose.Cells.BorderType.BottomBorder : type == 8 ? Aspose.Cells.BorderType.LeftBorder : Aspose.Cells.BorderType.RightBorder;
						style.Borders[borderType].InternalColor = ReadPropertyColor(value);
						// A border value carries the colour, then a 2-byte line style 8 bytes in.
						style.Borders[borderType].LineStyle = (Aspose.Cells.CellBorderType)BitConverter.ToUInt16(recordData, value + 8);
						break;
					}
					case 15:
						style.HorizontalAlignment = ErrorValues.AlignmentConverter.cbt(recordData[value], false);
						break;
					case 16:
						style.VerticalAlignment = ErrorValues.AlignmentConverter.cbt(recordData[value], true);
						break;
					case 17:
						style.IsTextWrapped = recordData[value] != 0;
						break;
					case 25:
						style.Font.SetWeight(BitConverter.ToUInt16(recordData, value));
						break;
					case 28:
						style.Font.IsItalic = recordData[value] != 0;
						break;
					case 29:
						style.Font.IsStrikeout = recordData[value] != 0;
						break;
					case 36:
						// The stored size is divided by 20 in integer arithmetic; e.g. 220 and 230
						// both give 11.
						style.Font.Size = BitConverter.ToInt32(recordData, value) / 20;
						break;
					case 41:
						style.atv(BitConverter.ToUInt16(recordData, value));
						break;
				}
				// A size below 4 still advances by 4, so the loop always moves forward.
				offset += size < 4 ? 4 : size;
			}
			worksheets.GetDifferentialStyles().Add(style);
		}

		// The colour of a format property: a byte whose upper bits give its kind, the palette or
		// theme index, the tint scaled to 32767, then red, green, blue and alpha.
		private App.Styling.CellColor ReadPropertyColor(int offset)
		{
			App.Styling.CellColor color = new App.Styling.CellColor(false);
			// The bits above bit 0 of the first byte pick the kind, and bit 0 is ignored; e.g. a
			// byte of 5 shifts to 2, an RGB colour.
			switch (recordData[offset] >> 1)
			{
				case 1:
					color.SetColor(Aspose.Cells.ColorType.IndexedColor, recordData[offset + 1]);
					break;
				case 2:
					color.SetColor(Aspose.Cells.ColorType.RGB, System.Drawing.Color.FromArgb(recordData[offset + 4], recordData[offset + 5], recordData[offset + 6]).ToArgb());
					break;
				case 3:
					color.SetColor(Aspose.Cells.ColorType.Theme, recordData[offset + 1]);
					color.SetTintAmount(BitConverter.ToInt16(recordData, offset + 2) / 32767d);
					break;
				default:
					color.SetColor(Aspose.Cells.ColorType.Automatic, 0);
					break;
			}
			return color;
		}

		/// <summary>
		/// Adds the current record and each directly following record with id 24 as defined names,
		/// pushing back the first other id.
		/// </summary>
		private void ReadNames(MemoryReader reader)
		{
			ReadRecordData(reader);
			AddName();

			while (true)
			{
				recordId = reader.ReadUInt16(headerBuffer);
				if (recordId != 24)
				{
					break;
				}

				ReadRecordData(reader);
				AddName();
			}

			reader.SeekFromCurrent(-2);
		}

		/// <summary>
		/// Builds a name from recordData and inserts it. Two names matched by resource strings also
		/// set the print area or print titles of their sheet when that sheet has none yet.
		/// </summary>
		private void AddName()
		{
			if (Resources2.FeatureFlags.IsSet(16648))
			{
				Aspose.Cells.Name name = new Aspose.Cells.Name(worksheets);
				name.Read(recordData);
				worksheets.Names.InsertName(name, false);
				string text = name.Text;
				if (text == null)
				{
					return;
				}

				string firstRange;
				string secondRange;
				if (text == Resources2.FeatureFlags.GetString(376446))
				{
					// SheetIndex counts from 1, with 0 left out here, so sheet n is worksheets[n -
					// 1]; external links and sheets that already have a print area are left
					// unchanged.
					if (name.SheetIndex > 0 && !name.IsExternalLink() && worksheets[name.SheetIndex - 1].PageSetup.PrintArea == null)
					{
						CellCalculation.Calculator.GetRanges(name, true, out firstRange, out secondRange);
						worksheets[name.SheetIndex - 1].PageSetup.PrintArea = firstRange;
						worksheets[name.SheetIndex - 1].PageSetup.SetPrintAreaModified(false);
					}
				}
				else if (text == Resources2.FeatureFlags.GetString(376470))
				{
					// Print titles are set only when both rows and columns are still unset, and
					// GetRanges' two outputs become the title rows and title columns.
					if (name.SheetIndex > 0 && !name.IsExternalLink() && worksheets[name.SheetIndex - 1].PageSetup.PrintTitleRows == null && worksheets[name.SheetIndex - 1].PageSetup.PrintTitleColumns == null)
					{
						CellCalculation.Calculator.GetRanges(name, false, out firstRange, out secondRange);
						worksheets[name.SheetIndex - 1].PageSetup.PrintTitleRows = firstRange;
						worksheets[name.SheetIndex - 1].PageSetup.PrintTitleColumns = secondRange;
						worksheets[name.SheetIndex - 1].PageSetup.SetPrintTitlesModified(false);
					}
				}
			}
		}
	}
}
