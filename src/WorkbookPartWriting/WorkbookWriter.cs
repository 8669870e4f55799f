using System;
using System.IO;
using Aspose.Cells;
using Packaging;
using BinaryPartWriting;
using BinaryPartRecords;
using Resources2;
using SharedStringTables;
using SheetHeaderWriting;
using RichTextStrings;
using Biff.Records.SheetName;
using Spreadsheet.RichText;

namespace WorkbookPartWriting
{
	///<summary>
	///Writes the workbook part with its sheet records.
	///</summary>
	internal class WorkbookWriter
	{
		private Workbook workbook;
		private MemoryStream stream;
		private ChunkSerializer serializer;

		internal WorkbookWriter(ChunkSerializer serializer, Workbook workbook)
		{
			this.serializer = serializer;
			this.workbook = workbook;
			stream = new MemoryStream();
		}

		//saves the part, called by outer user program
		internal void Save(String path, PackageArchive archive)
		{
			// The part is built fully in memory before it is handed to the archive, so nothing
			// reaches the package if building throws.
			WriteWorkbook();

			ChunkSerializer.Z1pUpi1uS(path, stream, archive);

			stream.Close();
			// The stream is closed and dropped after one save, so Save can run only once per
			// writer.
			stream = null;
		}

		internal void WriteWorkbook()
		{
			// When this flag is set nothing is written and the saved part is empty.
			if (FeatureFlags.iew(18824)) return;
			SharedStringList sheet = workbook.Worksheets.SharedStrings;
			SheetHeaderWriter header = new SheetHeaderWriter();
			header.QSnNf1Eyw(sheet.method_2(), 0);
			header.O2WNIQFKr(stream);

			SheetNameRecord nameRecord = new SheetNameRecord();
			int count = sheet.method_3();
			int g;

			// One name record per cell, in cell order; the same record object is refilled and
			// written each pass.
			for (g = 0; g < count; g++)
			{
				RichString cell = sheet.Daovo36q9[g];
				if (cell.method_1())
					nameRecord.BuildSheetNames((CellRichText)(object)cell, workbook);
				else
					nameRecord.SetSheetName(cell.mICNcajAJ);
				nameRecord.O2WNIQFKr(stream);
			}

			// Record 160 closes the sheet list and must come after every name record.
			RecordBase m = new RecordBase(160);
			m.O2WNIQFKr(stream);
		}
	}
}
