/*
 * Routes each export call to one of two exporters built over the same worksheet collection. The
 * choice is made per call by asking the workbook whether it uses the new engine. The workbook and
 * both exporters are set up once in the constructor, so either path is ready whenever it is
 * picked. The engine check is repeated on every call rather than stored.
 */
using System;

namespace Export
{
    internal class SheetExporter
    {
        private LegacySheetExport.LegacyExporter legacyExporter;
        private ModernSheetExport.ModernExporter modernExporter;
        /// <summary>
        /// Taken from the sheets at construction, and asked on each call which exporter applies.
        /// </summary>
        private Aspose.Cells.Workbook workbook;

        internal void Flush()
        {
            if (workbook.UsesNewEngine())
            {
                modernExporter.J4FNNUPQ3();
                return;
            }
            legacyExporter.RjTNJ67H4();
        }

        internal void Finish()
        {
            if (workbook.UsesNewEngine())
            {
                modernExporter.LCDZOkd0D();
            }
            else
            {
                legacyExporter.exe();
            }
        }
        /// <summary>
        /// Builds both exporters eagerly, even though each call uses only one of them.
        /// </summary>
        internal SheetExporter(Aspose.Cells.WorksheetCollection sheets)
        {
            workbook = sheets.GetWorkbook();
            legacyExporter = new LegacySheetExport.LegacyExporter(sheets);
            modernExporter = new ModernSheetExport.ModernExporter(sheets);
        }
        internal string GetCellText(Aspose.Cells.Cell cell)
        {
            if (workbook.UsesNewEngine())
            {
                return modernExporter.Yy9PYmQ49(cell);
            }
            return legacyExporter.HHJk4T5HY(cell);
        }
        /// <summary>
        /// Passes -1 as the index, so callers without an index go through the same core path.
        /// </summary>
        internal string FormatBlock(int code, byte[] data, int offset, int length, bool option) => 
            FormatBlockCore(code, -1, data, offset, length, option);
        internal string FormatBlockCore(int code, int index, byte[] data, int offset, int length, bool option)
        {
            if (workbook.UsesNewEngine())
            {
                return modernExporter.vhRhAF8Q9(code, index, data, offset, length, option);
            }
            return legacyExporter.a5GSiQIxO(code, index, data, offset, length, option);
        }
        /// <summary>
        /// Writes into the caller's builder instead of returning a string, and passes startIndex
        /// and endIndex to the exporter unchanged.
        /// </summary>
        internal void AppendRange(System.Text.StringBuilder builder, FormulaTokens3.FormulaNode node, int startIndex, int endIndex, bool option)
        {
            if (workbook.UsesNewEngine())
            {
                modernExporter.EbH9tV6oj(builder, node, startIndex, endIndex, option);
            }
            else
            {
                legacyExporter.g9bKuX5Ne(builder, node, startIndex, endIndex, option);
            }
        }
        /// <summary>
        /// Creates a new formatter on both branches, which differ only in the flag: false under the
        /// new engine, true otherwise.
        /// </summary>
        internal string FormatRequest(NameModels.LinkedExternalName cell)
        {
            ExportValueFormatting.ValueFormatter formatter;
            if (workbook.UsesNewEngine())
            {
                formatter = new ExportValueFormatting.ValueFormatter();
                return formatter.J4FNNUPQ3(cell, false);
            }
            ExportValueFormatting.ValueFormatter legacyFormatter = new ExportValueFormatting.ValueFormatter();
            return legacyFormatter.J4FNNUPQ3(cell, true);
        }
    }
}
