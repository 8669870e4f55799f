using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Aspose.Cells;
using Aspose.Cells.Tables;
using Fqmw8a5l2GcDkN5QdcT;
using Xunit;

namespace WelsaTor.Tests.Engine
{
    /// <summary>
    /// The parts of a binary (.xlsb) package. Nothing in the engine starts the binary save, and
    /// the binary open stops at its hidden part names, so the tests hand a part writer its model
    /// and a part reader its bytes, as the missing callers would.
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
            table.JFlQ0hnlC(7);
            table.UFMl8KZNp("Table1");
            table.DisplayName = "Sales";
            table.TableStyleName = "TableStyleMedium2";
            table.ShowTableStyleFirstColumn = true;
            table.ListColumns.Add(new ListColumn(table.ListColumns, "Region", 0));
            table.ListColumns.Add(new ListColumn(table.ListColumns, "Amount", 1) { TotalsCalculation = TotalsCalculation.Sum });
            sheet.ListObjects.nCWgOF89p(table);

            var records = Records(WritePart(archive => new trkZq7X7lO8XAbcC2ei.TableWriter(null, table).Save("xl/tables/table1.bin", archive)));

            Assert.Equal(new[] { 343, 345, 347, 348, 347, 348, 346, 513, 344 }, records.ConvertAll(r => r.Key));
            byte[] header = records[0].Value;
            CellArea area = RecordWriter2.BnoZQKGn4(header, 0);
            Assert.Equal(new[] { 1, 5, 2, 3 }, new[] { area.StartRow, area.EndRow, area.StartColumn, area.EndColumn });
            Assert.Equal(7, BitConverter.ToInt32(header, 20));
            int offset = 64;
            Assert.Equal("Table1", RecordWriter2.eekRPfKlg(header, ref offset));
            Assert.Equal("Sales", RecordWriter2.eekRPfKlg(header, ref offset));
            byte[] amount = records[4].Value;
            Assert.Equal(TotalsCalculation.Sum, AVZTB55ExSpFa9JBJLb.EnumConverter.p4aFNtmkW(BitConverter.ToInt32(amount, 4)));
            offset = 24;
            Assert.Null(RecordWriter2.eekRPfKlg(amount, ref offset));
            Assert.Equal("Amount", RecordWriter2.eekRPfKlg(amount, ref offset));
            byte[] style = records[7].Value;
            Assert.Equal(1 | 4, style[0]);
            Assert.Equal("TableStyleMedium2", RecordWriter2.AIqQOnRO8(style, 2));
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
            var packager = new SpreadsheetExport4.WorkbookPackager(source, null, false, FileFormatType.Xlsb);
            byte[] part = WritePart(archive => new WorkbookFiles.Export.CommentExporter(null, new iUOKeSRXTPUoRrmmZlf.Worksheet2(packager, sheet, 0, 1)).Save("xl/comments1.bin", archive));

            Worksheet target = new Workbook().Worksheets[0];
            new Yjjo62XLhL4XdM1jf6Z.ThreadedCommentReader(null).Read(new UmCipL9NiXICDjpC1tn.SheetContext(null, target), new BinaryStreams.VarIntReader(part));

            Comment read = Assert.Single(target.Comments.Cast<Comment>());
            Assert.Equal(new[] { 2, 1 }, new[] { read.Row, read.Column });
            Assert.Equal("Ann", read.Author);
            Assert.Equal("Check this", read.GetTextShape().GetText());
        }
    }
}
