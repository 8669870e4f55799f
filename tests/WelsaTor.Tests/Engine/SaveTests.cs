using System;
using System.IO;
using Aspose.Cells;
using Xunit;

namespace WelsaTor.Tests.Engine
{
    public class SaveTests
    {
        /// <summary>
        /// Saving to a path makes the file, and the package saver writes its parts only behind a
        /// hidden flag (which answers false): the file is left empty.
        /// </summary>
        [Fact]
        public void SavingAsXlsxLeavesAnEmptyFileBehindTheFlag()
        {
            Workbook workbook = new Workbook();
            workbook.Worksheets[0].Cells[0, 0].PutValue(42);
            string path = Path.GetTempFileName() + ".xlsx";
            workbook.Save(path);
            Assert.Equal(0, new FileInfo(path).Length);
            File.Delete(path);
        }

        /// <summary>
        /// Nothing in the engine starts the ODS export (the test reaches it as an internal). Its
        /// constructor adds the evaluation sheet; the export writes the stored entries and builds
        /// its model, then stops at the content part's namespace declarations, whose prefixes are
        /// hidden strings (the lookup hands back its key, which no declaration defines).
        /// </summary>
        [Fact]
        public void SavingAsOdsStopsAtTheHiddenNamespacePrefixes()
        {
            Workbook workbook = new Workbook();
            workbook.Worksheets[0].Cells[0, 0].PutValue(42);
            WorkbookExport.WorkbookExporter exporter = new WorkbookExport.WorkbookExporter(workbook);
            Assert.Equal(2, workbook.Worksheets.Count);
            Assert.Throws<ArgumentException>(() => exporter.Export(new MemoryStream()));
        }

        /// <summary>
        /// Nothing in the engine starts the binary (.xls) saver (the test reaches it as an
        /// internal). Its constructor prepares each sheet's cell records, putting string cells in
        /// the shared strings; the workbook stream and its compound file are made only behind a
        /// hidden flag (which answers false), so handing the compound file on to the output fails.
        /// </summary>
        [Fact]
        public void SavingAsXlsPreparesTheCellRecordsThenStopsBehindTheFlag()
        {
            Workbook workbook = new Workbook();
            workbook.Worksheets[0].Cells[0, 0].PutValue("hello");
            workbook.Worksheets[0].Cells[1, 0].PutValue(42);
            WorkbookSaving.WorkbookSaver saver = new WorkbookSaving.WorkbookSaver(workbook, null);
            Assert.Equal(1, workbook.Worksheets.aQXNy8MJqB.GetItemCount());
            Assert.Throws<NullReferenceException>(() => saver.Save(new MemoryStream()));
        }
    }
}
