using System;

namespace Export
{
    internal class SheetExporter
    {
        private WyjIFsWrmckHdtDFWs3.LegacyExporter legacyExporter;
        private Z4n8dByxiveteFrMQLT.ModernExporter modernExporter;
        private Aspose.Cells.Workbook workbook;

        /// <summary>
        /// Every method here dispatches on workbook.method_24(): true goes to the modern writer,
        /// false to the legacy one.
        /// </summary>
        internal void Flush()
        {
            if (workbook.method_24())
            {
                modernExporter.J4FNNUPQ3();
                return;
            }
            legacyExporter.RjTNJ67H4();
        }

        internal void Finish()
        {
            if (workbook.method_24())
            {
                modernExporter.LCDZOkd0D();
            }
            else
            {
                legacyExporter.exe();
            }
        }
        /// <summary>
        /// Both writers are built up front from the same sheets so either can serve whichever
        /// format the workbook reports.
        /// </summary>
        internal SheetExporter(Aspose.Cells.WorksheetCollection sheets)
        {
            workbook = sheets.Psq059UOA();
            legacyExporter = new WyjIFsWrmckHdtDFWs3.LegacyExporter(sheets);
            modernExporter = new Z4n8dByxiveteFrMQLT.ModernExporter(sheets);
        }
        internal string GetCellText(Aspose.Cells.Cell cell)
        {
            if (workbook.method_24())
            {
                return modernExporter.Yy9PYmQ49(cell);
            }
            return legacyExporter.HHJk4T5HY(cell);
        }
        /// <summary>
        /// An index of -1 is passed to the core routine for blocks that are not tied to a specific
        /// index.
        /// </summary>
        internal string FormatBlock(int code, byte[] data, int offset, int length, bool option) => 
            FormatBlockCore(code, -1, data, offset, length, option);
        internal string FormatBlockCore(int code, int index, byte[] data, int offset, int length, bool option)
        {
            if (workbook.method_24())
            {
                return modernExporter.vhRhAF8Q9(code, index, data, offset, length, option);
            }
            return legacyExporter.a5GSiQIxO(code, index, data, offset, length, option);
        }
        internal void AppendRange(System.Text.StringBuilder builder, FormulaTokens3.FormulaNode node, int startIndex, int endIndex, bool option)
        {
            if (workbook.method_24())
            {
                modernExporter.EbH9tV6oj(builder, node, startIndex, endIndex, option);
            }
            else
            {
                legacyExporter.g9bKuX5Ne(builder, node, startIndex, endIndex, option);
            }
        }
        /// <summary>
        /// Both branches use a fresh ValueFormatter; only the flag differs, true for the legacy
        /// format and false for the modern one.
        /// </summary>
        internal string FormatRequest(NameModels.Cell2 cell)
        {
            dx8L5UyT2VFAQbt7ye9.ValueFormatter formatter;
            if (workbook.method_24())
            {
                formatter = new dx8L5UyT2VFAQbt7ye9.ValueFormatter();
                return formatter.J4FNNUPQ3(cell, false);
            }
            dx8L5UyT2VFAQbt7ye9.ValueFormatter legacyFormatter = new dx8L5UyT2VFAQbt7ye9.ValueFormatter();
            return legacyFormatter.J4FNNUPQ3(cell, true);
        }
    }
}

namespace Aspose.Cells
{
    using System;
    using System.Runtime.InteropServices;
    using System.Collections;
    using System.Text;
    
    /// 
	/// Represents a collection of ReferredArea objects.
	/// 
    [ComVisible(true)]
	public class ReferredAreaCollection : CollectionBase
    {
        /// <summary>
        /// Set by the constructors but never read by the code shown.
        /// </summary>
        private bool isEnabled;

        /// <summary>
        /// The first assignment is overwritten at once; only the argument decides the final value.
        /// </summary>
        internal ReferredAreaCollection(bool value)
        {
            isEnabled = true;
            isEnabled = value;
        }

        internal ReferredAreaCollection()
        {
            isEnabled = true;
            isEnabled = true;
        }
        /// <summary>
        /// Appends without any check, so duplicates and nulls can accumulate.
        /// </summary>
        internal void Add(ReferredArea area)
        {
            InnerList.Add(area);
        }

        /// <summary>
        /// Skips the area when any non-null entry already matches it through RjTNJ67H4; null
        /// entries are never compared and a null area is still appended. Each call scans the whole
        /// list, so filling it this way costs quadratic time.
        /// </summary>
        internal void AddUnique(ReferredArea area)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i] != null && this[i].RjTNJ67H4(area))
                {
                    return;
                }
            }
            InnerList.Add(area);
        }
        public ReferredArea this[int index] => 
            (ReferredArea)InnerList[index];
    }
}

namespace Transport
{
    using System;
    using System.Text;

    internal class CellEncoder
    {
        private Aspose.Cells.Workbook workbook;
        private CellReferenceParsing.CellReferenceHelper referenceHelper;
        private FormulaCompilation.FormulaSerializer serializer;
        internal CellEncoder(Aspose.Cells.WorksheetCollection sheets)
        {
            workbook = sheets.Psq059UOA();
            referenceHelper = new CellReferenceParsing.CellReferenceHelper(sheets);
            serializer = new FormulaCompilation.FormulaSerializer(sheets);
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal bool IsModern()
        {
            if (workbook.method_24())
            {
                return serializer.HasOptionB();
            }
            return referenceHelper.IsParenthesized();
        }

        internal byte[] BuildPayload(FormulaTokens3.FormulaNode node, Aspose.Cells.WorksheetCollection sheets, Aspose.Cells.Cell cell, int row, int column, int sheetIndex, ZfovNwwE8gGuCbw9lbi.TokenClass token, ly.ParseContext context, bool option)
        {
            if (workbook.method_24())
            {
                // The serializer is shared across calls, so the target cell and position must be
                // set before serializing or the previous cell's context would be used.
                FormulaCompilation.FormulaSerializer currentSerializer = serializer;
                currentSerializer.SetTargetCell(cell);
                currentSerializer.vlANoysA9(cell, row, column, sheetIndex);
                return currentSerializer.SerializeFormula(node, token, context, option);
            }
            // Same order as the modern branch: bind the cell and position first, then encode.
            CellReferenceParsing.CellReferenceHelper helper = referenceHelper;
            helper.Cell = cell;
            helper.vlANoysA9(cell, row, column, sheetIndex);
            return helper.Encode(node, token, context, option);
        }
        internal byte[] BuildHeader(byte kind, int index, int count)
        {
            // When this feature flag reports true no header is built, so callers must accept a
            // null result.
            if (Resources2.FeatureFlags.iew(13800))
            {
                return null;
            }
            if (workbook.method_24()) 
            {
                // Modern header is 15 bytes: tag 7 at byte 0, kind at byte 4, the full 4-byte
                // index at bytes 5-8 and the low 2 bytes of count at 9-10; the rest stay zero.
                byte[] array = new byte[15];
                array[0] = 7;
                array[4] = kind;
                Array.Copy(BitConverter.GetBytes(index), 0, array, 5, 4);
                Array.Copy(BitConverter.GetBytes(count), 0, array, 9, 2);
                return array;
            }
            // Legacy header is 7 bytes: tag 5, kind at byte 2, only the low 2 bytes of index at
            // 3-4 and count truncated to one byte at 5, so an index of 70000 or a count of 300
            // does not survive here.
            byte[] array2 = new byte[7];
            array2[0] = 5;
            array2[2] = kind;
            Array.Copy(BitConverter.GetBytes(index), 0, array2, 3, 2);
            array2[5] = (byte)count;
            return array2;
        }
    }
}
