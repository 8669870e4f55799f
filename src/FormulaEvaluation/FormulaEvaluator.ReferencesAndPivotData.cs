/*
 * Evaluates the leaf tokens of a parsed formula tree that carry operands: 3D, plain and relative
 * cell and area references, defined names, string, number, boolean and error constants, and pivot
 * lookups. It also holds a few helpers for functions that take children. EvaluateReference
 * switches on the first byte of the node's token, reads fixed-offset fields from the rest, and
 * hands the work to ResolveCellValue for single cells, Evaluate or EvaluateFallback for areas,
 * RangeEvaluator for other workbooks, or EvaluateFormula2 to recurse into a name's parsed formula.
 * Several branches change their result according to the parent node's name, compared against
 * FeatureFlags strings. The helpers evaluate their children through EvaluateFormula2 first and
 * then transform or combine the results.
 */
using System;
using System.Text;
using Aspose.Cells;
using AlternateFunctions;
using Codecs;
using Conversions;
using ErrorValues;
using ErrorValues2;
using FormulaTokens3;
using NameRemapping;
using PivotStyling;
using Protocol.Headers;
using ReferenceEncoder;
using ReferenceModels;
using Resources2;
using ValueFunctions;

namespace FormulaEvaluation
{
    internal partial class FormulaEvaluator
    {
        /// <summary>
        /// Returns a cell value, an object[][] holding one row of per-sheet values, a
        /// RangeReference, an ErrorValue, or null when the first token byte matches no case. Every
        /// case reads the token at fixed offsets, so the token must be long enough for its kind.
        /// </summary>
        private object EvaluateReference(FormulaNode node, Cell cell)
        {
            byte[] token = node.GetToken();
            // The first byte picks the operand kind, and most kinds are listed under three byte
            // values that share one body.
            switch (token[0])
            {
                case 58:
                case 90:
                case 122:
                    {
                        // Bytes 1-2 index the extern-sheet table, and an index past its end yields
                        // #REF! before any lookup.
                        int index = BitConverter.ToUInt16(token, 1);
                        if (index >= this.tXQulkerJN.Worksheets.GetExternSheets().Count)
                        {
                            return ErrorValue.Ref;
                        }
                        PacketHeader ext = this.tXQulkerJN.Worksheets.GetExternSheets().Get(index);
                        // The extern entry's Flags is used as the supporting-book index, and
                        // Length and Kind as the first and last sheet indices of the span.
                        int supBookIndex = ext.Flags;
                        int sheetIndex = ext.Length;
                        // The row is a 32-bit value at offset 3 and the column a 16-bit value at
                        // offset 7.
                        int row = BitConverter.ToInt32(token, 3);
                        int col = ByteReader.ReadUInt16(token, 7);

                        // A reference into another book is read through RangeEvaluator, not from
                        // the local worksheets.
                        if (supBookIndex != this.tXQulkerJN.Worksheets.GetSelfBookIndex())
                        {
                            return RangeEvaluator.EvaluateExternalCell(this.tXQulkerJN.Worksheets, supBookIndex, sheetIndex, row, col);
                        }
                        if (sheetIndex != -1 && sheetIndex < this.tXQulkerJN.Worksheets.Count)
                        {
                            // When the entry spans several sheets and the parent function's name
                            // matches, the same cell is read on each sheet of the span. For
                            // example, Length 1 and Kind 3 give a one-row array of three values,
                            // taken from sheets 1, 2 and 3.
                            if (ext.Length != ext.Kind && node.GetParent() != null
                                && node.GetParent().GetName() == FeatureFlags.GetString(344198))
                            {
                                var arr = new object[1][];
                                arr[0] = new object[ext.Kind - ext.Length + 1];
                                for (int i = ext.Length; i <= ext.Kind; i++)
                                    arr[0][i - ext.Length] = ResolveCellValue(node, this.tXQulkerJN.Worksheets[i], cell, row, col);
                                return arr;
                            }
                            // Otherwise only the span's first sheet is read.
                            return ResolveCellValue(node, this.tXQulkerJN.Worksheets[sheetIndex], cell, row, col);
                        }
                        return ErrorValue.Ref;
                    }

                case 59:
                case 91:
                case 123:
                    {
                        int index = BitConverter.ToUInt16(token, 1);
                        if (index >= this.tXQulkerJN.Worksheets.GetExternSheets().Count)
                        {
                            return ErrorValue.Ref;
                        }
                        PacketHeader ext = this.tXQulkerJN.Worksheets.GetExternSheets().Get(index);
                        int supBookIndex = ext.Flags;
                        int sheetIndex = ext.Length;
                        // Area bounds are rows at offsets 3 and 7 (32-bit) and columns at offsets
                        // 11 and 13 (16-bit), so the token needs at least 15 bytes.
                        int firstRow = BitConverter.ToInt32(token, 3);
                        int endRow = BitConverter.ToInt32(token, 7);
                        int firstCol = ByteReader.ReadUInt16(token, 11);
                        int endCol = ByteReader.ReadUInt16(token, 13);

                        if (supBookIndex != this.tXQulkerJN.Worksheets.GetSelfBookIndex())
                        {
                            return RangeEvaluator.EvaluateExternalArea(node, supBookIndex, this.tXQulkerJN.Worksheets,
                                sheetIndex, firstRow, firstCol, endRow, endCol, ResultCache, null);
                        }
                        // Here any negative sheet index is rejected, not only -1.
                        if (sheetIndex >= 0 && sheetIndex < this.tXQulkerJN.Worksheets.Count)
                        {
                            if (ext.Length != ext.Kind && node.GetParent() != null
                                && node.GetParent().GetName() == FeatureFlags.GetString(344208))
                            {
                                var arr = new object[1][];
                                arr[0] = new object[ext.Kind - ext.Length + 1];
                                // Each sheet of the span goes through EvaluateFallback with the
                                // parent node, not the reference node, so the parent sees every
                                // sheet's area.
                                for (int i = ext.Length; i <= ext.Kind; i++)
                                    arr[0][i - ext.Length] = EvaluateFallback(node.GetParent(), this.tXQulkerJN.Worksheets[i], cell,
                                        firstRow, endRow, firstCol, endCol);
                                return arr;
                            }
                            return Evaluate(node, this.tXQulkerJN.Worksheets[sheetIndex], cell,
                                firstRow, endRow, firstCol, endCol, false);
                        }
                        return ErrorValue.Ref;
                    }

                case 57:
                case 89:
                case 105:
                    {
                        // Bytes 1-2 are the extern-sheet index and bytes 3-4 a one-based name
                        // index. The external lookup below gets it as zero-based (nameIndex - 1).
                        int index = BitConverter.ToUInt16(token, 1);
                        int nameIndex = BitConverter.ToUInt16(token, 3);
                        int supBookIndex = this.tXQulkerJN.Worksheets.GetExternSheets().GetSupBookIndex(index);
                        int sheetIndex = this.tXQulkerJN.Worksheets.GetExternSheets().GetSheetIndex(index);
                        if (supBookIndex != this.tXQulkerJN.Worksheets.GetSelfBookIndex())
                            return RangeEvaluator.EvaluateExternalName(node, this.tXQulkerJN.Worksheets, supBookIndex, sheetIndex,
                                nameIndex - 1, true, ResultCache);

                        if (sheetIndex == -1)
                            return ErrorValue.Ref;

                        // The local Names collection is zero-based, so the one-based token index
                        // is shifted down by one.
                        Name nam = this.tXQulkerJN.Worksheets.Names[nameIndex - 1];
                        int iFirstRow = 0;
                        int iEndRow = 0;
                        int iFirstColumn = 0;
                        int iEndColumn = 0;
                        int[] area = null;
                        // GetArea is given the formula cell's position so that relative parts
                        // resolve against it, or 0,0 when there is no cell. A null result means
                        // the name is not a plain area.
                        if (cell != null)
                            area = nam.GetArea(cell.Row, cell.Column, false);
                        else
                            area = nam.GetArea(0, 0, false);
                        if (area != null)
                        {
                            // The area array is laid out as extern-sheet index, first row, first
                            // column, end row, end column, so the end row sits after the first
                            // column.
                            int sheetRefIndex = area[0];
                            iFirstRow = area[1];
                            iFirstColumn = area[2];
                            iEndRow = area[3];
                            iEndColumn = area[4];
                            sheetIndex = this.tXQulkerJN.Worksheets.GetExternSheets().GetSheetIndex(sheetRefIndex);
                            // A one-cell area is read as a single value, and anything larger is
                            // evaluated as a rectangle.
                            if (iFirstRow == iEndRow && iFirstColumn == iEndColumn)
                                return ResolveCellValue(node, this.tXQulkerJN.Worksheets[sheetIndex], cell, iFirstRow, iFirstColumn);
                            return Evaluate(node, this.tXQulkerJN.Worksheets[sheetIndex],
                                cell, iFirstRow, iEndRow, iFirstColumn, iEndColumn, false);
                        }
                        else
                        {
                            // A name that is not a plain area but has a non-empty formula is
                            // parsed against the current cell and evaluated recursively.
                            if (nam.RefersTo != null && nam.RefersTo != "" && nam.RefersTo != FeatureFlags.GetString(344218))
                            {
                                object value;
                                try
                                {
                                    FormulaNode nameNode = this.tXQulkerJN.Worksheets.GetNameParser().Parse(nam, cell);
                                    value = EvaluateFormula2(nameNode, cell);
                                }
                                catch (Exception)
                                {
                                    // Parse or evaluation failures propagate unchanged, unless the
                                    // parent function's name matches, in which case the name
                                    // yields #NAME?.
                                    if (node.GetParent() == null || node.GetParent().GetName() != FeatureFlags.GetString(344224))
                                        throw;
                                    value = ErrorValue.Name;
                                }
                                return value;
                            }
                            return ErrorValue.Name;
                        }
                    }
                case 23:
                    {
                        // Bytes 1-2 count UTF-16 code units, and the text follows from offset 3.
                        // For example, a count of 3 decodes bytes 3 through 8.
                        int count = BitConverter.ToUInt16(token, 1);
                        if (count == 0) return string.Empty;
                        return Encoding.Unicode.GetString(token, 3, count * 2);
                    }
                case 24:
                    {
                        // The second byte chooses a sub-kind, and any sub-kind other than the two
                        // handled here falls to #REF!.
                        if (token[1] == 25)
                        {
                            int offset = 0;
                            byte[] tokenArray = token;
                            int rowNum = 0;
                            int columnNum = 0;
                            if (cell != null)
                            {
                                rowNum = cell.Row;
                                columnNum = cell.Column;
                            }
                            // DecodeArea reads the area from the start of the token, relative to
                            // the formula cell, or to 0,0 without one. Null means it could not be
                            // resolved.
                            int[] cArray = AreaTokenEncoder.DecodeArea(this.tXQulkerJN.Worksheets, tokenArray, offset, rowNum, columnNum);
                            if (null == cArray)
                                return ErrorValue.Ref;
                            int sheetRefIndex = cArray[0];
                            int startRow = cArray[1];
                            int startCol = cArray[2];
                            int endRow = cArray[3];
                            int endCol = cArray[4];
                            int sheetIndex = this.tXQulkerJN.Worksheets.GetExternSheets().GetSheetIndex(sheetRefIndex);
                            // When bit 0x08 of byte 5 is set, only column startCol is evaluated
                            // across the rows, and the last argument is passed as true.
                            if ((tokenArray[offset + 5] & 0x8) != 0)
                                return Evaluate(node, this.tXQulkerJN.Worksheets[sheetIndex], cell,
                                    startRow, endRow, startCol, startCol, true);
                            // Under implicit intersection a single value is read from the formula
                            // cell's own row at the area's first column.
                            if (ValueConverter.IsImplicitIntersection(node))
                                return ResolveCellValue(node, this.tXQulkerJN.Worksheets[sheetIndex], cell,
                                    cell.Row, startCol);
                            return Evaluate(node, this.tXQulkerJN.Worksheets[sheetIndex], cell,
                                    startRow, endRow, startCol, endCol, false);
                        }
                        if (token[1] == 29)
                        {
                            // A 32-bit position at offset 2 is looked up through the pivot styler.
                            // When no styler exists, control falls through to #REF!.
                            int position = BitConverter.ToInt32(token, 2);
                            if (this.tXQulkerJN.Worksheets.GetPivotStyler() != null)
                                return ((PivotTableStyler)this.tXQulkerJN.Worksheets.GetPivotStyler()).GetValue(position);
                        }
                        return ErrorValue.Ref;
                    }
                case 28:
                    {
                        // Byte 1 holds an error code that AlignmentConverter.FromErrorCode turns
                        // into the returned value.
                        return AlignmentConverter.FromErrorCode(token[1]);
                    }
                case 29:
                    {
                        // Any nonzero second byte counts as true.
                        if (token[1] == 0)
                            return false;
                        return true;
                    }
                case 30:
                    {
                        // A 16-bit integer at offset 1 is returned as a double. Under one parent
                        // function name the constant is replaced by 1.
                        if (node.GetParent() == null)
                            return (double)BitConverter.ToUInt16(token, 1);
                        string functionName = node.GetParent().GetName();
                        if (functionName != null && functionName == FeatureFlags.GetString(344242))
                            return 1d;
                        return (double)BitConverter.ToUInt16(token, 1);
                    }
                case 31:
                    {
                        // An 8-byte double at offset 1, which is also replaced by 1 under one
                        // parent function name.
                        if (node.GetParent() == null)
                            return BitConverter.ToDouble(token, 1);
                        string functionName = node.GetParent().GetName();
                        if (functionName != null && functionName == FeatureFlags.GetString(344256))
                            return 1d;
                        return BitConverter.ToDouble(token, 1);
                    }
                case 32:
                case 64:
                case 96:
                    {
                        // The first child object itself is returned, not evaluated, and null is
                        // returned when there are no children.
                        if (node.GetChildren() != null && node.GetChildren().Count != 0)
                            return node.GetChildren()[0];
                        return null;
                    }
                case 35:
                case 67:
                case 99:
                    {
                        // With no names defined, null is returned before the index below is used.
                        if (this.tXQulkerJN.Worksheets.Names.Count == 0)
                            return null;
                        // Bytes 1-2 hold a one-based index into Names.
                        int index = BitConverter.ToUInt16(token, 1);
                        Name nam = this.tXQulkerJN.Worksheets.Names[index - 1];
                        int iFirstRow = 0;
                        int iEndRow = 0;
                        int iFirstColumn = 0;
                        int iEndColumn = 0;
                        int externSheetIndex;
                        int[] area = null;
                        if (cell != null)
                            area = nam.GetArea(cell.Row, cell.Column, false);
                        else area = nam.GetArea(0, 0, false);

                        if (area != null)
                        {
                            int sheetRefIndex = area[0];
                            iFirstRow = area[1];
                            iFirstColumn = area[2];
                            iEndRow = area[3];
                            iEndColumn = area[4];
                            int supBookIndex = this.tXQulkerJN.Worksheets.GetExternSheets().GetSupBookIndex(sheetRefIndex);
                            externSheetIndex = this.tXQulkerJN.Worksheets.GetExternSheets().GetSheetIndex(sheetRefIndex);
                            // An extern-sheet index outside 0 through 65534 yields #REF!.
                            if (externSheetIndex < 0 || externSheetIndex >= 65535)
                                return ErrorValue.Ref;
                            // A name whose area lies in another book is read through
                            // RangeEvaluator, as a single cell or as an area.
                            if (supBookIndex != this.tXQulkerJN.Worksheets.GetSelfBookIndex())
                            {
                                if (iFirstRow == iEndRow && iFirstColumn == iEndColumn)
                                    return RangeEvaluator.EvaluateExternalCell(this.tXQulkerJN.Worksheets, supBookIndex, externSheetIndex,
                                        iFirstRow, iFirstColumn);
                                return RangeEvaluator.EvaluateExternalArea(node, supBookIndex, this.tXQulkerJN.Worksheets,
                                    externSheetIndex, iFirstRow, iFirstColumn, iEndRow, iEndColumn, ResultCache, null);
                            }
                            if (iFirstRow == iEndRow && iFirstColumn == iEndColumn)
                                return ResolveCellValue(node, this.tXQulkerJN.Worksheets[externSheetIndex], cell, iFirstRow, iFirstColumn);
                            // Only for first byte 67, in a cell outside an array formula, a
                            // one-row or one-column area is reduced to the cell lined up with the
                            // formula cell. For example, a name over row 0, columns 0-4, read from
                            // column 2, gives row 0, column 2. Out-of-line cells fall through to
                            // the whole area.
                            if (token[0] == 67 && cell != null && cell.IsInArray == false)
                            {
                                try
                                {
                                    if (iFirstRow == iEndRow)//如果为一行
                                    {
                                        if (cell.Column <= iEndColumn && cell.Column >= iFirstColumn)
                                            return ResolveCellValue(node, this.tXQulkerJN.Worksheets[externSheetIndex], cell,
                                                iFirstRow, cell.Column);
                                    }
                                    else if (((iFirstColumn == iEndColumn) && (cell.Row <= iEndRow)) && (cell.Row >= iFirstRow))
                                        return ResolveCellValue(node, this.tXQulkerJN.Worksheets[externSheetIndex], cell,
                                            cell.Row, iFirstColumn);
                                }
                                catch (Exception e)
                                {
                                    // Failures in the lookup are rethrown as a formula
                                    // CellsException that keeps only the message.
                                    throw new CellsException(ExceptionType.Formula, e.Message);
                                }
                            }
                            return Evaluate(node, this.tXQulkerJN.Worksheets[externSheetIndex], cell,
                                iFirstRow, iEndRow, iFirstColumn, iEndColumn, false);
                        }
                        else
                        {
                            // For a name that is not a plain area, the formula is evaluated. A
                            // RangeReference result is then narrowed exactly as above, and any
                            // other result is returned as is. An empty formula yields #N/A.
                            if (nam.RefersTo != null && nam.RefersTo != "" && nam.RefersTo != FeatureFlags.GetString(344270))
                            {
                                FormulaNode nameNode = this.tXQulkerJN.Worksheets.GetNameParser().Parse(nam, cell);
                                // This evaluation receives a null cell, unlike the defined-name
                                // case earlier, which passes the current cell.
                                object value = EvaluateFormula2(nameNode, null);

                                if (value is RangeReference)
                                {
                                    var reference = (RangeReference)value;
                                    externSheetIndex = reference.SheetIndex;
                                    iFirstRow = reference.Area.StartRow;
                                    iFirstColumn = reference.Area.StartColumn;
                                    iEndRow = reference.Area.EndRow;
                                    iEndColumn = reference.Area.EndColumn;
                                    if (iFirstRow == iEndRow && iFirstColumn == iEndColumn)
                                        return ResolveCellValue(node, this.tXQulkerJN.Worksheets[externSheetIndex], cell, iFirstRow, iFirstColumn);
                                    if (token[0] == 67 && cell != null && cell.IsInArray == false)
                                    {
                                        if (iFirstRow == iEndRow)//如果为一行
                                        {
                                            if (cell.Column <= iEndColumn && cell.Column >= iFirstColumn)
                                                return ResolveCellValue(node, this.tXQulkerJN.Worksheets[externSheetIndex], cell,
                                                    iFirstRow, cell.Column);
                                        }
                                        else if (((iFirstColumn == iEndColumn) && (cell.Row <= iEndRow)) && (cell.Row >= iFirstRow))
                                            return ResolveCellValue(node, this.tXQulkerJN.Worksheets[externSheetIndex], cell,
                                                cell.Row, iFirstColumn);
                                    }
                                    return Evaluate(node, this.tXQulkerJN.Worksheets[externSheetIndex], cell,
                                        iFirstRow, iEndRow, iFirstColumn, iEndColumn, false);
                                }

                                return value;
                            }
                            return ErrorValue.NA;
                        }
                    }
                case 36:
                case 68:
                case 100:
                    {
                        // The row is a 32-bit value at offset 1 and the column a 16-bit value at
                        // offset 5.
                        int row = BitConverter.ToInt32(token, 1);
                        int col = ByteReader.ReadUInt16(token, 5);
                        FormulaNode parent = node.GetParent();
                        if (parent != null)
                        {
                            string functionName = parent.GetName();
                            if (functionName != null)
                            {
                                bool asReference;
                                // The parent's name decides the outcome. Two names ask for a
                                // RangeReference, a third asks for one only when the grandparent
                                // matches a fourth, two others return 1, and the rest read the
                                // cell's value.
                                if (functionName == FeatureFlags.GetString(344276) || functionName == FeatureFlags.GetString(344292))
                                    asReference = true;
                                else if (functionName == FeatureFlags.GetString(344298))
                                    asReference = parent.GetParent() != null
                                        && parent.GetParent().GetName() == FeatureFlags.GetString(344336);
                                else if (functionName == FeatureFlags.GetString(344306) || functionName == FeatureFlags.GetString(344318))
                                    return 1d;
                                else
                                    asReference = false;

                                if (asReference)
                                {
                                    // The reference covers exactly one cell on the formula cell's
                                    // own worksheet, so the cell must not be null here.
                                    RangeReference reference = default(RangeReference);
                                    reference.Area.StartRow = row;
                                    reference.Area.EndRow = row;
                                    reference.Area.StartColumn = col;
                                    reference.Area.EndColumn = col;
                                    reference.SheetIndex = cell.GetCells().GetWorksheet().GetIndex();
                                    return reference;
                                }
                            }
                        }
                        // The cell is read from the worksheet that owns the formula cell.
                        return ResolveCellValue(node, cell.GetCells().GetWorksheet(), cell, row, col);
                    }
                case 37:
                case 69:
                case 101:
                    {
                        int startRow;
                        int startCol;
                        int endRow;
                        int endCol;
                        // ParseRangeHeader reads the bounds from offset 1, and the last argument
                        // to Evaluate is true only for byte 101.
                        ParseRangeHeader(token, 1, out startRow, out startCol, out endRow, out endCol);
                        return Evaluate(node, cell.GetCells().GetWorksheet(), cell, startRow, endRow, startCol, endCol, token[0] == 101);
                    }
                // Token kinds not handled here evaluate to null.
                default: return null;

                // These kinds are not resolved and always evaluate to #REF!.
                case 42:
                case 43:
                case 60:
                case 61:
                case 74:
                case 75:
                case 92:
                case 93:
                case 106:
                case 107:
                case 124:
                case 125:
                    return ErrorValue.Ref;

                case 44:
                case 76:
                case 108:
                    {
                        // The stored row and column are combined with the formula cell's position
                        // by ReadRelativeRow and ReadRelativeColumn, which are both given byte 6
                        // as the flags.
                        int row = ByteReader.ReadRelativeRow(token, 1, cell.Row, token[6]);
                        int col = ByteReader.ReadRelativeColumn(token, 5, cell.Column, token[6]);
                        return ResolveCellValue(node, cell.GetCells().GetWorksheet(), cell, row, col);
                    }
                case 45:
                case 77:
                case 109:
                    {
                        // Start bounds use the flags in byte 10 and end bounds those in byte 12.
                        // The rows sit at offsets 1 and 5 and the columns at offsets 9 and 11.
                        int startRow = ByteReader.ReadRelativeRow(token, 1, cell.Row, token[10]);
                        int endRow = ByteReader.ReadRelativeRow(token, 5, cell.Row, token[12]);
                        int startCol = ByteReader.ReadRelativeColumn(token, 9, cell.Column, token[10]);
                        int endCol = ByteReader.ReadRelativeColumn(token, 11, cell.Column, token[12]);
                        return Evaluate(node, cell.GetCells().GetWorksheet(), cell, startRow, endRow, startCol, endCol, false);
                    }
            }
        }

        /// <summary>
        /// Evaluates the single child and passes its value to ValueFunctionHelper.Apply.
        /// </summary>
        private object EvaluateUnaryValue(FormulaNode node, Cell cell)
        {
            object value = EvaluateFormula2((FormulaNode)node.GetChildren()[0], cell);
            return ValueFunctionHelper.Apply(value);
        }

        /// <summary>
        /// Returns the first UTF-16 code unit of the child's text as a number. For example, "Abc"
        /// gives 65. Null or empty text yields #VALUE!, and an error value is passed through.
        /// </summary>
        private object EvaluateCharCode(FormulaNode node, Cell cell)
        {
            object value = EvaluateFormula2((FormulaNode)node.GetChildren()[0], cell);
            if (value == null)
                return ErrorValue.Value;
            if (value is ErrorValue)
                return value;
            string text = value.ToString();
            if (text.Length == 0)
                return ErrorValue.Value;
            return (double)text[0];
        }

        /// <summary>
        /// Follows EvaluateUnaryValue but transforms the child's value through
        /// AlternateValueFunctions.Apply.
        /// </summary>
        private object EvaluateAlternateUnaryValue(FormulaNode node, Cell cell)
        {
            object value = EvaluateFormula2((FormulaNode)node.GetChildren()[0], cell);
            return AlternateValueFunctions.Apply(value);
        }

        /// <summary>
        /// Child 0 is the data field, child 1 must evaluate to a RangeReference, and every later
        /// child is one item argument. For example, five children give three items. A null anywhere
        /// yields #VALUE!, and the first error item is returned unchanged.
        /// </summary>
        private object EvaluatePivotTableData(FormulaNode node, Cell cell)
        {
            object dataField = EvaluateFormula2((FormulaNode)node.GetChildren()[0], cell);
            if (dataField == null)
                return ErrorValue.Value;
            object pivotRef = EvaluateFormula2((FormulaNode)node.GetChildren()[1], cell);
            if (!(pivotRef is RangeReference))
                return ErrorValue.Value;

            object[] items = new object[node.GetChildren().Count - 2];
            for (int i = 2; i < node.GetChildren().Count; i++)
            {
                object item = EvaluateFormula2((FormulaNode)node.GetChildren()[i], cell);
                if (item == null)
                    return ErrorValue.Value;
                if (item is ErrorValue)
                    return item;
                items[i - 2] = item;
            }

            RangeReference reference = (RangeReference)pivotRef;
            // The lookup goes to the pivot tables of the referenced worksheet, keyed by the
            // reference's top-left cell and the data field's text.
            return reference.Worksheet.PivotTables.GetPivotData(reference.Area.StartRow, reference.Area.StartColumn,
                dataField.ToString(), items);
        }
    }
}
