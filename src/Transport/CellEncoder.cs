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
            workbook = sheets.GetWorkbook();
            referenceHelper = new CellReferenceParsing.CellReferenceHelper(sheets);
            serializer = new FormulaCompilation.FormulaSerializer(sheets);
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal bool IsModern()
        {
            if (workbook.UsesNewEngine())
            {
                return serializer.HasOptionB();
            }
            return referenceHelper.IsParenthesized();
        }

        internal byte[] BuildPayload(FormulaTokens3.FormulaNode node, Aspose.Cells.WorksheetCollection sheets, Aspose.Cells.Cell cell, int row, int column, int sheetIndex, FormulaTokenClasses.TokenClass token, FormulaParseContexts.ParseContext context, bool option)
        {
            if (workbook.UsesNewEngine())
            {
                // The serializer is shared across calls, so the target cell and position must be
                // set before serializing or the previous cell's context would be used.
                FormulaCompilation.FormulaSerializer currentSerializer = serializer;
                currentSerializer.SetTargetCell(cell);
                currentSerializer.PrepareForCell(cell, row, column, sheetIndex);
                return currentSerializer.SerializeFormula(node, token, context, option);
            }
            // Same order as the modern branch: bind the cell and position first, then encode.
            CellReferenceParsing.CellReferenceHelper helper = referenceHelper;
            helper.Cell = cell;
            helper.Prepare(cell, row, column, sheetIndex);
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
            if (workbook.UsesNewEngine()) 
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
