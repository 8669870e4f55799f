using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Aspose.Cells;
using Aspose.Cells.Tables;
using RecordFieldCoding;
using Xunit;

namespace WelsaTor.Tests.Engine
{
    /// <summary>
    /// The parts of a binary (.xlsb) package. The package saver writes them only behind a hidden
    /// flag, and the binary open stops at its hidden part names, so the tests hand a part writer
    /// its model as the saver does and a part reader its bytes, as the missing callers would.
    /// </summary>
    public class BinaryPartTests
    {
        /// <summary>The one part that the writer puts in a package.</summary>
        static byte[] WritePart(Action<Packaging.PackageArchive> save)
        {
            MemoryStream output = new MemoryStream();
            Packaging.PackageArchive archive = new Packaging.PackageArchive(output);
            save(archive);
            archive.Finish();
            using (ZipArchive zip = new ZipArchive(new MemoryStream(output.ToArray())))
            using (Stream entry = zip.Entries[0].Open())
            {
                MemoryStream part = new MemoryStream();
                entry.CopyTo(part);
                return part.ToArray();
            }
        }

        /// <summary>The records of a part: type (7 bits a byte) and data after its length.</summary>
        static List<KeyValuePair<int, byte[]>> Records(byte[] part)
        {
            var records = new List<KeyValuePair<int, byte[]>>();
            int position = 0;
            while (position < part.Length)
            {
                int type = part[position++];
                if (type >= 0x80)
                    type = (type & 0x7F) | (part[position++] << 7);
                int length = 0;
                for (int shift = 0; ; shift += 7)
                {
                    byte b = part[position++];
                    length |= (b & 0x7F) << shift;
                    if (b < 0x80)
                        break;
                }
                byte[] data = new byte[length];
                Array.Copy(part, position, data, 0, length);
                position += length;
                records.Add(new KeyValuePair<int, byte[]>(type, data));
            }
            return records;
        }

        /// <summary>
        /// A table part carries the table's cells, id, names and style, and each column's name and
        /// totals function, in the layout that the table reader takes back.
        /// </summary>
        [Fact]
        public void ATablePartCarriesTheTableItsColumnsAndItsStyle()
        {
            Worksheet sheet = new Workbook().Worksheets[0];
            ListObject table = new ListObject(sheet.ListObjects);
            table.KajZ6me8u(1);
            table.I6OuiW0yj(2);
            table.RinRDDIue(5);
            table.AOL92bmbO(3);
            table.SetId(7);
            table.UFMl8KZNp("Table1");
            table.DisplayName = "Sales";
            table.TableStyleName = "TableStyleMedium2";
            table.ShowTableStyleFirstColumn = true;
            table.ListColumns.Add(new ListColumn(table.ListColumns, "Region", 0));
            table.ListColumns.Add(new ListColumn(table.ListColumns, "Amount", 1) { TotalsCalculation = TotalsCalculation.Sum });
            sheet.ListObjects.nCWgOF89p(table);

            var records = Records(WritePart(archive => new TableRecordWriting.TableWriter(null, table).Save("xl/tables/table1.bin", archive)));

            Assert.Equal(new[] { 343, 345, 347, 348, 347, 348, 346, 513, 344 }, records.ConvertAll(r => r.Key));
            byte[] header = records[0].Value;
            CellArea area = RecordFieldCodec.BnoZQKGn4(header, 0);
            Assert.Equal(new[] { 1, 5, 2, 3 }, new[] { area.StartRow, area.EndRow, area.StartColumn, area.EndColumn });
            Assert.Equal(7, BitConverter.ToInt32(header, 20));
            int offset = 64;
            Assert.Equal("Table1", RecordFieldCodec.eekRPfKlg(header, ref offset));
            Assert.Equal("Sales", RecordFieldCodec.eekRPfKlg(header, ref offset));
            byte[] amount = records[4].Value;
            Assert.Equal(TotalsCalculation.Sum, BinaryRecordEnumConversion.EnumConverter.p4aFNtmkW(BitConverter.ToInt32(amount, 4)));
            offset = 24;
            Assert.Null(RecordFieldCodec.eekRPfKlg(amount, ref offset));
            Assert.Equal("Amount", RecordFieldCodec.eekRPfKlg(amount, ref offset));
            byte[] style = records[7].Value;
            Assert.Equal(1 | 4, style[0]);
            Assert.Equal("TableStyleMedium2", RecordFieldCodec.AIqQOnRO8(style, 2));
        }

        /// <summary>
        /// A binary sheet part, written as the package saver writes it for a binary package: the
        /// reader of a sheet's settings takes back its properties, view and header, and the
        /// validation records carry the rule; a chart sheet's part holds its own records. Hidden
        /// flags stop the row, the boolean and error cells and the hyperlink, each written empty;
        /// the number, text, blank and formula cells look their style up in the package's style
        /// table, which is filled only behind hidden flag 13852, so a part with one of them fails.
        /// </summary>
        [Fact]
        public void ASheetPartCarriesItsSettingsCellsRowValidationAndHyperlink()
        {
            Workbook book = new Workbook();
            Worksheet sheet = book.Worksheets[0];
            sheet.CodeName = "Sales";
            sheet.TabColor = System.Drawing.Color.Red;
            sheet.Zoom = 80;
            sheet.PageSetup.SetHeader(1, "Title");
            sheet.Cells[0, 2].PutValue(true);
            sheet.Cells[0, 5].PutValue((object)ErrorValues2.ErrorValue.NA);
            Validation validation = sheet.Validations[sheet.Validations.Add()];
            validation.AreaList.Add(new CellArea { StartRow = 1, EndRow = 2, StartColumn = 0, EndColumn = 0 });
            validation.InputTitle = "Pick";
            sheet.Hyperlinks.Add(0, 0, 1, 1, "http://example.com");

            byte[] part = WritePart(archive => SheetPart(book).Save("xl/worksheets/sheet1.bin", archive));

            var records = Records(part);
            Assert.Equal(new[] { 129, 147, 133, 137, 151, 138, 134, 145, 0, 0, 0, 146, 573, 64, 574, 494, 479, 480, 130 }, records.ConvertAll(r => r.Key));
            Assert.All(new[] { 8, 9, 10, 15 }, i => Assert.Empty(records[i].Value));
            Assert.Equal(1, BitConverter.ToInt32(records[12].Value, 14));
            byte[] rule = records[13].Value;
            Assert.Equal(1, BitConverter.ToInt32(rule, 4));
            Assert.Equal(new[] { 1, 2, 0, 0 }, new[] { 8, 12, 16, 20 }.Select(offset => BitConverter.ToInt32(rule, offset)));
            int position = 24;
            Assert.Equal(new[] { "", "", "Pick" }, new[] { 0, 1, 2 }.Select(i => RecordFieldCodec.eekRPfKlg(rule, ref position)).ToArray());
            Worksheet target = new Workbook().Worksheets[0];
            new WorksheetExtrasReading.WorksheetExtrasReader(null).Read(new SheetLoadContexts.SheetContext(null, target), new BinaryStreams.VarIntReader(part));
            Assert.Equal("Sales", target.CodeName);
            Assert.Equal(System.Drawing.Color.Red.ToArgb(), target.TabColor.ToArgb());
            Assert.Equal(80, target.Zoom);
            Assert.Equal(sheet.PageSetup.GetHeader(1), target.PageSetup.GetHeader(1));
            Assert.Contains("Title", target.PageSetup.GetHeader(1));

            Worksheet chartSheet = book.Worksheets[book.Worksheets.Add()];
            chartSheet.Type = SheetType.Chart;
            chartSheet.Charts.QM0wZBEgM(new Aspose.Cells.Charts.Chart(chartSheet));
            chartSheet.Protect(ProtectionType.All);
            var chartRecords = Records(WritePart(archive => SheetPart(book, 1).Save("xl/chartsheets/sheet1.bin", archive)));
            Assert.Equal(new[] { 129, 651, 139, 141, 142, 140, 669, 479, 480, 130 }, chartRecords.ConvertAll(r => r.Key));
            Assert.Equal(new byte[] { 0, 0, 1, 0, 0, 0, 1, 0, 0, 0 }, chartRecords[6].Value);

            foreach (Action<Cell> put in new Action<Cell>[] { c => c.PutValue(42), c => c.PutValue("abc"), c => c.GetStyle(), c => c.SetFormulaResult(new CellFormulaData.FormulaResult(null, new byte[] { 3, 0, 0x1E, 1, 0 }, null)) })
            {
                Workbook cellBook = new Workbook();
                put(cellBook.Worksheets[0].Cells[0, 0]);
                Assert.Throws<NullReferenceException>(() => WritePart(archive => SheetPart(cellBook).Save("xl/worksheets/sheet1.bin", archive)));
            }
        }

        /// <summary>The writer of a sheet's part, as the package saver makes it for a binary package.</summary>
        static WorkbookFiles.Export.WorksheetExporter SheetPart(Workbook book, int index = 0)
        {
            var packager = new WorkbookPackageWriting.WorkbookPackager(book, null, false, FileFormatType.Xlsb);
            return new WorkbookFiles.Export.WorksheetExporter(null, (PackageSheetParts.PackageSheetPart)packager.SheetParts[index]);
        }

        /// <summary>
        /// The comments part that the comments writer makes is read back into the sheet's
        /// comments: the cell, the author and the text.
        /// </summary>
        [Fact]
        public void TheCommentsPartIsReadIntoTheSheetsComments()
        {
            Workbook source = new Workbook();
            Worksheet sheet = source.Worksheets[0];
            Comment note = sheet.Comments[sheet.Comments.Add(2, 1)];
            note.Author = "Ann";
            note.GetTextShape().SetText("Check this");
            var packager = new WorkbookPackageWriting.WorkbookPackager(source, null, false, FileFormatType.Xlsb);
            byte[] part = WritePart(archive => new WorkbookFiles.Export.CommentExporter(null, new PackageSheetParts.PackageSheetPart(packager, sheet, 0, 1)).Save("xl/comments1.bin", archive));

            Worksheet target = new Workbook().Worksheets[0];
            new ThreadedCommentReading.ThreadedCommentReader(null).Read(new SheetLoadContexts.SheetContext(null, target), new BinaryStreams.VarIntReader(part));

            Comment read = Assert.Single(target.Comments.Cast<Comment>());
            Assert.Equal(new[] { 2, 1 }, new[] { read.Row, read.Column });
            Assert.Equal("Ann", read.Author);
            Assert.Equal("Check this", read.GetTextShape().GetText());
        }

        /// <summary>
        /// The styles part, written as the package saver writes it for a binary package, carries
        /// the workbook's table styles. Its fonts, fills, borders, differential formats and palette
        /// stand behind hidden flags; its cell formats and cell styles come from the package's
        /// style table, which is filled only behind hidden flag 13852.
        /// </summary>
        [Fact]
        public void TheStylesPartCarriesTheTableStyles()
        {
            Workbook book = new Workbook();
            book.Worksheets.TableStyles.AddTableStyle("Banded");
            var packager = new WorkbookPackageWriting.WorkbookPackager(book, null, false, FileFormatType.Xlsb);

            var records = Records(WritePart(archive => new StylesPartWriting.StylesWriter(null, packager).Save("xl/styles.bin", archive)));

            Assert.Equal(new[] { 278, 508, 510, 511, 509, 279 }, records.ConvertAll(r => r.Key));
            Assert.Equal(1, BitConverter.ToInt32(records[1].Value, 0));
            int offset = 6;
            Assert.Equal("Banded", RecordFieldCodec.eekRPfKlg(records[2].Value, ref offset));
        }

        /// <summary>
        /// The shared strings part, written as the package saver writes it for a binary package,
        /// holds each string that the cell records asked the table for, once; the binary reader
        /// takes them back into the table.
        /// </summary>
        [Fact]
        public void TheSharedStringsPartIsReadBackIntoTheStringTable()
        {
            Workbook book = new Workbook();
            Cells cells = book.Worksheets[0].Cells;
            foreach (string text in new[] { "apple", "pear", "apple" })
            {
                Cell cell = cells[cells.MaxDataRow + 1, 0];
                cell.PutValue(text);
                cell.GetSharedStringIndex();
            }

            byte[] part = WritePart(archive => new WorkbookPartWriting.WorkbookWriter(null, book).Save("xl/sharedStrings.bin", archive));

            Workbook target = new Workbook();
            var loader = (BinaryWorkbookLoading.WorkbookLoader)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(BinaryWorkbookLoading.WorkbookLoader));
            loader.workbook = target;
            loader.ReadRecordTable(new BinaryStreams.VarIntReader(part));
            Assert.Equal(new[] { "apple", "pear" }, target.Worksheets.SharedStrings.Items.Select(item => item.mICNcajAJ));
        }
    }
}
