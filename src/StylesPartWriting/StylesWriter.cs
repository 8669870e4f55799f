using System;
using System.Collections;
using System.IO;
using Aspose.Cells;
using Aspose.Cells.Charts;
using Resources2;
using WorkbookPackageWriting;
using ArgbPalette;
using Packaging;
using BinaryPartWriting;
using BinaryPartRecords;
using TableStyleListRecords;
using LFsLtvcodAUR4UDI5Iv;
using TableStyleWriting;
using BorderSetRecordWriting;
using eV46yMRHWVEdlfDUF0Q;
using kIiJECREipdUWKUO5uB;
using wukn9efghM33UstxuEI;
using Biff.Records.TableStyleElement;
using NumberFormatRecords;
using App.Columns;
using App.Fonts;
using App.Borders;
using App.StyleModel;
using App.StyleWriting;
using App.NameModel;
using App.DefinedNames;
using Styles;
using StyleSerialization;
namespace StylesPartWriting
{
	///<summary>
	///This class serializes the stylesheet part of a workbook. It contains the calls to the 
	///serialization classes of every element that makes up the stylesheet.
	///</summary>
	internal class StylesWriter
	{
		private WorkbookPackager packager;
		private Workbook workbook;
		private MemoryStream stream;
		private ChunkSerializer serializer;

		internal StylesWriter(ChunkSerializer serializer, WorkbookPackager packager)
		{
			this.packager = packager;
			this.serializer = serializer;
			workbook = packager.Workbook;
			stream = new MemoryStream();
		}

		///<summary>
		///Called from outer wb object in order to save actual part
		///</summary>
		internal void Save(string path, PackageArchive archive)
		{
			WriteStyleSheet();
			ChunkSerializer.Z1pUpi1uS(path, stream, archive);
			stream.Close();
			stream = null;
		}

		///<summary>
		///Calls all the serialization classes of the stylesheet.
		///In this method, it can be indicated which elements will be serialized, ergo which ones will
		///get into the package.
		///</summary>
		private void WriteStyleSheet()
		{	
			// Records 278 and 279 bracket the whole stylesheet; every section writes between them
			// in this fixed order.
			RecordBase startStyleSheet = new RecordBase(278);
			startStyleSheet.O2WNIQFKr(stream);
			WriteNumberFormats();
			WriteFonts();
			// Fills, borders, style formats, cell formats and cell styles come from the part
			// writer's style sheet, not from the workbook.
			WriteFills(packager.PartWriter);
			WriteBorders(packager.PartWriter);
			WriteCellStyleFormats(packager.PartWriter);
			WriteCellFormats(packager.PartWriter);
			WriteCellStyles(packager.PartWriter);
			WriteDifferentialFormats();
			WriteTableStyles();
			WritePalette();

			RecordBase endStyleSheet = new RecordBase(279);
			endStyleSheet.O2WNIQFKr(stream);
		}

		private void WritePalette()
		{
			// Unlike most sections, the palette is written only when this flag is set.
			if (FeatureFlags.iew(18828))
			{
				RecordBase startPalette = new RecordBase(473);
				startPalette.O2WNIQFKr(stream);

				RecordBase startPaletteColors = new RecordBase(565);
				startPaletteColors.O2WNIQFKr(stream);

				// The palette always holds exactly 64 colours, each written with alpha, red, green
				// and blue.
				for (int i = 0; i < 64; i++)
				{
					System.Drawing.Color c = workbook.Worksheets.GetPalette().GetColorByCode(i);
					ArgbColor argb = new ArgbColor(c.A, c.R, c.G, c.B);

					argb.O2WNIQFKr(stream);
				}

				RecordBase endPaletteColors = new RecordBase(566);
				endPaletteColors.O2WNIQFKr(stream);
				
				RecordBase endPalette = new RecordBase(474);
				endPalette.O2WNIQFKr(stream);
			}
		}

		private void WriteTableStyles()
		{
			Aspose.Cells.Tables.TableStyleCollection styles = workbook.Worksheets.o0TOLHUTc();
			// With no table style collection, neither the list record nor its end record 509 is
			// written.
			if (styles == null)
				return;

			int count = styles.Count;
			// The list record takes the whole collection; each style then follows with its
			// elements.
			TableStyleListRecord s = new TableStyleListRecord(styles);
			s.O2WNIQFKr(stream);
			for (int i = 0; i < count; i++)
			{
				Aspose.Cells.Tables.TableStyle tableStyle = styles[i];
				WriteTableStyle(tableStyle);
			}

			RecordBase endTableStyles = new RecordBase(509);
			endTableStyles.O2WNIQFKr(stream);
		}

		private void WriteTableStyle(Aspose.Cells.Tables.TableStyle tableStyle)
		{
			// Each table style is its element records bracketed by this header and end record 511.
			TableStyleWriter s = new TableStyleWriter(tableStyle);
			s.O2WNIQFKr(stream);

			int count = tableStyle.TableStyleElements.Count;

			for (int i = 0; i < count; i++)
			{
				Aspose.Cells.Tables.TableStyleElement element = tableStyle.TableStyleElements[i];
				TableStyleElementRecord t = new TableStyleElementRecord(element);
				t.O2WNIQFKr(stream);
			}

			RecordBase endTableStyle = new RecordBase(511);
			endTableStyle.O2WNIQFKr(stream);
		}

		private void WriteNumberFormats()
		{
			// This flag skips number formats, the reverse of the flags that enable fonts, fills,
			// borders and the palette.
			if (FeatureFlags.iew(18832))
				return;

			ArrayList formats = workbook.Worksheets.GetFormatRecords();
			// An empty list writes no begin or end record at all; the same holds for every counted
			// section below.
			if (formats.Count == 0)
				return;
			// The begin record carries the item count, so it must equal the number of records that
			// follow.
			RecordBase b = new RecordBase(615, formats.Count);
			b.O2WNIQFKr(stream);

			for (int i = 0; i < formats.Count; i++)
			{
				// Each entry must be a StringRecord; any other type fails the cast.
				StringRecord m = (StringRecord) formats[i];
				IndexedStringRecord h = new IndexedStringRecord();
				h.Serialize(m.Flags(), m.Text());
				h.O2WNIQFKr(stream);
			}
			
			RecordBase end = new RecordBase(616);
			end.O2WNIQFKr(stream);
		}

		///<summary>
		///Fonts
		///</summary>
		private void WriteFonts()
		{
			if (FeatureFlags.iew(18836))
			{
				ArrayList arrayList = workbook.Worksheets.GetFonts();
				if (arrayList.Count == 0)
					return;

				RecordBase record = new RecordBase(611, arrayList.Count);
				record.O2WNIQFKr(stream);

				// Every entry must be a Font; the foreach cast throws otherwise.
				foreach (Aspose.Cells.Font font in arrayList)
				{
					FontRecord s = new FontRecord();
					s.Serialize(font, workbook);
					s.O2WNIQFKr(stream);
				}

				//ends the fonts
				RecordBase endFontsRec = new RecordBase(612);

				endFontsRec.O2WNIQFKr(stream);
			}
		}

		private void WriteFills(StyleSheet list)
		{
			if (FeatureFlags.iew(18840))
			{
				ArrayList fills = list.Fills;
				if (fills.Count == 0)
					return;
				RecordBase b = new RecordBase(603, fills.Count);
				b.O2WNIQFKr(stream);

				foreach (FillInfo c in fills)
				{
					// Each fill is written through a BorderRecord built with the workbook.
					BorderRecord e = new BorderRecord(workbook);
					e.Serialize(c);
					e.O2WNIQFKr(stream);
				}

				RecordBase end = new RecordBase(604);
				end.O2WNIQFKr(stream);
			}
		}

		private void WriteBorders(StyleSheet list)
		{
			if (FeatureFlags.iew(18844))
			{
				ArrayList arrayList = list.Borders;
				if (arrayList.Count == 0)
					return;

				RecordBase record = new RecordBase(613, arrayList.Count);
				record.O2WNIQFKr(stream);

				foreach (BorderSet borderSet in arrayList)
				{
					BorderSetRecordWriter border = new BorderSetRecordWriter();
					border.QSnNf1Eyw(borderSet);
					border.O2WNIQFKr(stream);
				}

				RecordBase record2 = new RecordBase(614);
				record2.O2WNIQFKr(stream);
			}
		}

		/// <summary>
		/// Cell style formats always run, with no flag, and skip only when the list is empty.
		/// </summary>
		private void WriteCellStyleFormats(StyleSheet list)
		{
			ArrayList arrayList = list.CellStyleXfs;
			if (arrayList.Count == 0)
				return;

			RecordBase record = new RecordBase(626, arrayList.Count);
			record.O2WNIQFKr(stream);

			// Style formats and cell formats share StyleWriter but sit in separate sections,
			// 626/627 and 617/618.
			for (int i = 0; i < arrayList.Count; i++)
			{
				XfEntry d = (XfEntry) arrayList[i];
				StyleWriter e = new StyleWriter();
				e.WriteStyle(d);
				e.O2WNIQFKr(stream);
			}
			
			RecordBase record2 = new RecordBase(627);
			record2.O2WNIQFKr(stream);
		}
		
		private void WriteCellFormats(StyleSheet list)
		{
			ArrayList arrayList = list.CellXfs;
			if (arrayList.Count == 0)
				return;

			RecordBase record = new RecordBase(617, arrayList.Count);
			record.O2WNIQFKr(stream);

			for (int i = 0; i < arrayList.Count; i++)
			{
				XfEntry d = (XfEntry) arrayList[i];
				StyleWriter e = new StyleWriter();
				e.WriteStyle(d);
				e.O2WNIQFKr(stream);
			}
			
			RecordBase record2 = new RecordBase(618);
			record2.O2WNIQFKr(stream);
		}
		
		private void WriteCellStyles(StyleSheet list)
		{
			ArrayList arrayList = list.DefinedNames;
			if (arrayList.Count == 0)
				return;

			RecordBase record = new RecordBase(619, arrayList.Count);
			record.O2WNIQFKr(stream);

			for (int i = 0; i < arrayList.Count; i++)
			{
				// Entries here are DefinedNameData written by DefinedNameWriter inside the 619/620
				// section.
				DefinedNameData d = (DefinedNameData) arrayList[i];
				DefinedNameWriter e = new DefinedNameWriter();
				e.WriteDefinedName(d);
				e.O2WNIQFKr(stream);
			}

			RecordBase record2 = new RecordBase(620);
			record2.O2WNIQFKr(stream);
		}

		private void WriteDifferentialFormats()
		{
			if (FeatureFlags.iew(18848))
			{
				CellStyles.StyleCollection styles = workbook.Worksheets.GetDifferentialStyles();
				int count = styles.Count;

				// No styles means no 505/506 pair.
				if (count == 0)
					return;

				RecordBase record = new RecordBase(505, count);
				record.O2WNIQFKr(stream);

				for (int i = 0; i < styles.Count; i++)
				{
					// A new StyleRecord per style; the false argument is passed the same for every
					// entry.
					Style pStyle = styles.GetStyleAt(i); StyleRecord t = new StyleRecord();
					t.WriteStyle(pStyle, false, workbook);
					t.O2WNIQFKr(stream);
				}

				RecordBase endRecord = new RecordBase(506);
				endRecord.O2WNIQFKr(stream);
			}
		}
	}
}
