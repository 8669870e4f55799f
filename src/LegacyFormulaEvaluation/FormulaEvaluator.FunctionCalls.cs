using System;
using System.Collections.Generic;
using Aspose.Cells;

namespace LegacyFormulaEvaluation {
    internal partial class FormulaEvaluator {
        private static readonly int[] FunctionNameIds = {
            327594, 327604, 327622, 327638, 327656, 327682, 327696, 327712, 327724, 327732,
            327744, 327756, 327766, 327776, 327786, 327794, 327808, 327826, 327844, 327858,
            327874, 327890, 327904, 327922, 327944, 327960, 327988, 328008, 328040, 328050,
            328062, 328082, 328098, 328118, 328138, 328156, 328166, 328188, 328212, 328228,
            328242, 328248, 328254, 328260
        };

        private static Dictionary<string, int> functionNameLookup;

        /// <summary>
        /// Evaluates a range argument according to the function it is passed to.
        /// </summary>
        /// <param name="nf">Range token</param>
        /// <param name="wsCurrent">Current worksheet</param>
        /// <param name="currentCell">Current Cell</param>
        /// <param name="firstRow">First Row index</param>
        /// <param name="lastRow">Last Row index</param>
        /// <param name="firstColumn">First Column index</param>
        /// <param name="lastColumn">Last Column index</param>
        /// <param name="isRange">Is range</param>
        /// <param name="isConcurrent">Concurrent Calc</param>
        private object EvaluateFunction(FormulaTokens3.FormulaNode nf, Aspose.Cells.Worksheet wsCurrent, Aspose.Cells.Cell currentCell, int firstRow,
            int lastRow, int firstColumn, int lastColumn, bool isRange, bool isConcurrent) {
            // An array formula or an explicit range skips the circularity check below, so
            // ignoreErr stays false in that case.
            bool isInArray = isRange || (currentCell != null && currentCell.IsInArray);

            bool ignoreErr = false;
            // The circularity check runs only outside array context; it decides whether the range
            // collapses to a single cell instead of being evaluated per function.
            if (!isInArray)
                ignoreErr = References.CircularityChecker.RjTNJ67H4(nf, isConcurrent);

            // When enabled, the collapsed case reads just the corner cell at (firstRow,
            // firstColumn), using the bounds as passed, before any swap.
            if (ignoreErr && IsEnabled)
                return ResolveReferenceValue(nf, wsCurrent, currentCell, firstRow, firstColumn);


            if (ignoreErr) {
                // Otherwise eys picks a row and column pair from the range relative to the current
                // cell. A null result means no usable position, and the argument becomes Missing.
                int[] pos = References.CircularityChecker.eys(currentCell, firstRow, firstColumn, lastRow, lastColumn);
                if (pos != null)
                    return ResolveReferenceValue(nf, wsCurrent, currentCell, pos[0], pos[1]);
                return ErrorValues2.ErrorValue.Missing;
            }
            Aspose.Cells.Row r = null;

            double sum;
            bool isFirst = true;
            sum = 0;

            // These keep the bounds as given, before the swaps below. No branch reads them: every
            // reference below, the 327858 branch's too, is built from the ordered bounds.
            var preLastRow = lastRow;
            var preLastColumn = lastColumn;

            // This runs before normalisation, so Track receives the raw, possibly reversed,
            // bounds in column-row order.
            if (Host == Calculation.CalcContext.Default)
                wsCurrent.Workbook.FormulaReadRanges.Track(currentCell, wsCurrent, firstColumn, firstRow, lastColumn, lastRow);
            int tmp;
            // Every loop below walks upward from first to last. With reversed bounds the loops
            // would not run, so the range is put in ascending order here. For example, rows 7..3
            // become 3..7.
            if (firstRow > lastRow) {
                tmp = firstRow;
                firstRow = lastRow;
                lastRow = tmp;
            }

            if (firstColumn > lastColumn) {
                tmp = firstColumn;
                firstColumn = lastColumn;
                lastColumn = tmp;
            }

            if (nf.GetParent() == null)
                return ReadCellGrid(nf, wsCurrent, currentCell, firstRow, lastRow, firstColumn, lastColumn);

            string functionName = nf.GetParent().GetText();
            if (functionName == null)
                return ReadCellGrid(nf, wsCurrent, currentCell, firstRow, lastRow, firstColumn, lastColumn);

            // The map from function name to id is built once and shared by all evaluators. It is
            // assigned only after it is fully filled, so a concurrent reader sees either null (and
            // rebuilds) or a complete map. Dictionary.Add throws if two ids resolve to the same
            // name.
            if (functionNameLookup == null) {
                Dictionary<string, int> lookup = new Dictionary<string, int>(FunctionNameIds.Length);
                foreach (int id in FunctionNameIds)
                    lookup.Add(Resources2.FeatureFlags.IUuZohKNx(id), id);
                functionNameLookup = lookup;
            }

            int functionId;
            // Functions not in the table, and tokens with no function name, get the plain cell
            // grid.
            if (!functionNameLookup.TryGetValue(functionName, out functionId))
                return ReadCellGrid(nf, wsCurrent, currentCell, firstRow, lastRow, firstColumn, lastColumn);

            switch (functionId) {

                case 327594:
                case 327604: {
                        int cnt = 0;
                        RowCollection rows = wsCurrent.Cells.Rows;

                        // akc gives the position of the first stored row to visit, or -1 when
                        // there is none, in which case the sum stays 0. The loop walks stored rows
                        // only, so empty rows cost nothing.
                        int index = rows.akc(firstRow, lastRow);
                        if (index != -1) {
                            for (; index < rows.Count; index++) {
                                r = rows.lCG8vbAyI(index);

                                // The break assumes stored rows come in ascending row order. Once
                                // one row lies past lastRow, no later row can be inside the range.
                                if (r.index > lastRow)
                                    break;


                                for (int j = firstColumn; j <= lastColumn; j++) {
                                    Aspose.Cells.Cell c2 = r.GetCellOrNull(j);
                                    if (c2 != null) {
                                        object obj = CalculateCell(c2);
                                        double d;

                                        if (obj == null)
                                            continue;

                                        // The first error cell ends the whole evaluation and
                                        // becomes the result.
                                        if (obj is ErrorValues2.ErrorValue)
                                            return obj;

                                        // Only numbers and dates add to the sum. Text, booleans
                                        // and other types are skipped silently.
                                        switch (Type.GetTypeCode(obj.GetType())) {
                                            case TypeCode.Double: {
                                                    sum += (double)obj;

                                                    // cnt and isFirst change only when the function name
                                                    // matches these strings. For other functions,
                                                    // isFirst stays true throughout this branch.
                                                    if (nf.GetParent().GetText() == Resources2.FeatureFlags.IUuZohKNx(328288)) {
                                                        cnt++;
                                                        isFirst = false;
                                                    }
                                                    break;
                                                }
                                            case TypeCode.DateTime: {
                                                    d = CellsHelper.GetDoubleFromDateTime((DateTime)obj, Workbook.Settings.Date1904);
                                                    sum = sum + d;
                                                    if (nf.GetParent().GetText() == Resources2.FeatureFlags.IUuZohKNx(328306)) {
                                                        cnt++;
                                                        isFirst = false;
                                                    }
                                                    break;
                                                }
                                        }

                                    }
                                }
                            }
                        }

                        // For the matching function, a range with no counted cells gives null
                        // instead of 0. Otherwise recursionDepth is set to one less than the
                        // count; for example, three numeric cells give 2.
                        if (nf.GetParent().GetText() == Resources2.FeatureFlags.IUuZohKNx(328324)) {
                            if (isFirst)
                                return null;

                            recursionDepth = cnt - 1;
                        }

                        return sum;
                    }
                case 327622:
                    // Converts the zero-based first column to a one-based number. Column index 0
                    // gives 1.
                    return (double)(firstColumn + 1);
                case 327638:
                    // Width of the normalised range. Columns 2..5 give 4.
                    return (double)(lastColumn - firstColumn + 1);
                case 327656:
                    return ErrorValues2.ErrorValue.Missing;
                case 327682:
                case 327696: {
                        double counted = 0;
                        // Rows past the last used row hold nothing to count, so the scan stops
                        // there. MaxRow is used as the bound in full.
                        if (lastRow > wsCurrent.Cells.MaxRow)
                            lastRow = wsCurrent.Cells.MaxRow;

                        for (int i = firstRow; i <= lastRow; i++) {
                            r = wsCurrent.Cells.Rows.pgyvkqntG(i);
                            if (r != null) {
                                for (int j = firstColumn; j <= lastColumn; j++) {
                                    Aspose.Cells.Cell c = r.GetCellOrNull(j);
                                    if (c != null) {
                                        object obj = CalculateCell(c);
                                        if (obj != null) {
                                            // For the matching name, only numeric cells are
                                            // counted. Any other function counts every cell with a
                                            // non-null value, whatever its type.
                                            if (nf.GetParent().GetText() == Resources2.FeatureFlags.IUuZohKNx(328342)) {
                                                if (Type.GetTypeCode(obj.GetType()) == TypeCode.Double)
                                                    counted++;
                                            } else {
                                                counted = counted + 1;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        return counted;
                    }
                case 327712:
                    return ErrorValues2.ErrorValue.Missing;
                case 327724: {
                        if (!isInArray) {
                            // Outside array context, a function text starting with 'B' gets
                            // Missing, and any other text gets the cell grid.
                            if (nf.GetParent().method_9()[0] != 'B')
                                return ReadCellGrid(nf, wsCurrent, currentCell, firstRow, lastRow, firstColumn, lastColumn);

                            return ErrorValues2.ErrorValue.Missing;
                        }
                        return ReadCellGrid(nf, wsCurrent, currentCell, firstRow, lastRow, firstColumn, lastColumn);
                    }

                case 327732:
                case 327744:
                    for (int i = firstRow; i <= lastRow; i++) {
                        // Rows beyond i8WM6N85F(0) are not scanned, which bounds the loop for
                        // whole-column ranges.
                        if (i > wsCurrent.Cells.GetMaxRowIndex(0))
                            break;

                        for (int j = firstColumn; j <= lastColumn; j++) {
                            Cell c = wsCurrent.Cells.CheckCell(i, j);
                            object obj;

                            // A missing cell counts as 0.0, so blank cells take part in this
                            // minimum or maximum. The trailing loop below skips them instead.
                            if (c != null) {
                                obj = CalculateCell(c);

                                // THYQ5jx2G must yield a double or an ErrorValue here, because the
                                // casts below assume a double.
                                obj = Conversions.ValueConverter.THYQ5jx2G(obj, Workbook.Settings.Date1904);
                                if (obj is ErrorValues2.ErrorValue)
                                    return obj;
                            }
                            else
                                obj = 0.0;

                            if (isFirst) {
                                sum = (double)obj;
                                isFirst = false;
                            } else {
                                // For the matching name, the largest value is kept; for any other
                                // name in this case, the smallest.
                                if (nf.GetParent().GetText() == Resources2.FeatureFlags.IUuZohKNx(328370)) {
                                    if ((double)obj > sum)
                                        sum = (double)obj;
                                } else {
                                    if ((double)obj < sum)
                                        sum = (double)obj;
                                }
                            }
                        }
                    }
                    if (isFirst)
                        return null;
                    return sum;
                case 327756:
                case 327766:
                    // These cases leave the switch and fall to the trailing loop below. It is the
                    // only code reached after the switch.
                    break;
                case 327776:
                    for (int i = firstRow; i <= lastRow; i++) {
                        for (int j = firstColumn; j <= lastColumn; j++) {
                            Cell c = wsCurrent.Cells.CheckCell(i, j);

                            if (c != null) {
                                object obj = CalculateCell(c);

                                if (obj != null) {
                                    //if it's a double, then 0 means FALSE, all other means TRUE
                                    if (Type.GetTypeCode(obj.GetType()) == TypeCode.Double) {
                                        sum = (double)obj;
                                        // Math.Abs(x) < double.Epsilon holds only for exactly
                                        // zero, since Epsilon is the smallest positive double. Any
                                        // non-zero number counts as TRUE.
                                        if (Math.Abs(sum) < double.Epsilon)
                                            return (object)false;
                                        else
                                            isFirst = false;
                                    }

                                    if (Type.GetTypeCode(obj.GetType()) == TypeCode.Boolean) {
                                        if (!(bool)obj)
                                            return (object)false;
                                        else
                                            isFirst = false;
                                    }
                                }
                            }
                        }
                    }

                    // No numeric or boolean cell was seen, so null is returned rather than TRUE.
                    // Text cells do not count.
                    if (!isFirst)
                        return true;
                    else
                        return null;
                case 327786:
                    for (int i = firstRow; i <= lastRow; i++) {
                        for (int j = firstColumn; j <= lastColumn; j++) {
                            Cell c = wsCurrent.Cells.CheckCell(i, j);

                            if (c != null) {
                                object obj = CalculateCell(c);

                                if (obj != null) {
                                    //if it's a double, then 0 means FALSE, all other means TRUE
                                    if (Type.GetTypeCode(obj.GetType()) == TypeCode.Double) {
                                        sum = (double)obj;
                                        // The OR test returns at the first non-zero number or
                                        // TRUE. FALSE is returned only if at least one logical
                                        // value was seen.
                                        if (Math.Abs(sum) >= double.Epsilon)
                                            return true;
                                        else
                                            isFirst = false;
                                    }

                                    if (Type.GetTypeCode(obj.GetType()) == TypeCode.Boolean) {
                                        if ((bool)obj)
                                            return (object)true;
                                        else
                                            isFirst = false;
                                    }
                                }
                            }
                        }
                    }

                    if (!isFirst)
                        return (object)false;
                    else
                        return null;
                case 327794:
                    // Reference identity decides whether this token is the first argument. Only
                    // then is the range handed on as a reference, not as values.
                    if (nf.GetParent().method_7()[0] == (object)nf) {
                        ReferenceModels.RangeReference td = default(ReferenceModels.RangeReference);
                        td.sWWc4RHLu.StartRow = firstRow;
                        td.sWWc4RHLu.EndRow = lastRow;
                        td.sWWc4RHLu.StartColumn = firstColumn;
                        td.sWWc4RHLu.EndColumn = lastColumn;
                        td.cnsZcMBPg = wsCurrent.Index;
                        return td;
                    }
                    return ReadCellGrid(nf, wsCurrent, currentCell, firstRow, lastRow, firstColumn, lastColumn);
                case 327808:
                case 327826:
                case 327844:
                    if (nf.GetParent().method_7()[1] == (object)nf) {
                        ReferenceModels.RangeReference td = default(ReferenceModels.RangeReference);
                        td.sWWc4RHLu.StartRow = firstRow;
                        td.sWWc4RHLu.EndRow = lastRow;
                        td.sWWc4RHLu.StartColumn = firstColumn;
                        td.sWWc4RHLu.EndColumn = lastColumn;
                        td.cnsZcMBPg = wsCurrent.Index;
                        return td;
                    }
                    return ReadCellGrid(nf, wsCurrent, currentCell, firstRow, lastRow, firstColumn, lastColumn);
                case 327858:
                    // Guards against calls with only two arguments, where index 2 would be out of
                    // range.
                    if (nf.GetParent().method_7().Count > 2 && nf.GetParent().method_7()[2] == (object)nf) {
                        ReferenceModels.RangeReference td = default(ReferenceModels.RangeReference);
                        td.sWWc4RHLu.StartRow = firstRow;
                        // The end corner is normalised like the start corner, so a range written
                        // backwards keeps all its rows and columns.
                        td.sWWc4RHLu.EndRow = lastRow;
                        td.sWWc4RHLu.StartColumn = firstColumn;
                        td.sWWc4RHLu.EndColumn = lastColumn;
                        td.cnsZcMBPg = wsCurrent.Index;
                        return td;
                    }
                    return ReadCellGrid(nf, wsCurrent, currentCell, firstRow, lastRow, firstColumn, lastColumn);
                case 327874: {
                        ReferenceModels.RangeReference td = default(ReferenceModels.RangeReference);
                        td.sWWc4RHLu.StartRow = firstRow;
                        td.sWWc4RHLu.EndRow = lastRow;
                        td.sWWc4RHLu.StartColumn = firstColumn;
                        td.sWWc4RHLu.EndColumn = lastColumn;
                        td.cnsZcMBPg = wsCurrent.Index;
                        // This branch alone also sets yiPNpruUd from the workbook's worksheets.
                        td.yiPNpruUd = Workbook.Worksheets.GetSelfLinkIndex();
                        return td;
                    }
                case 327890:
                case 327904:
                case 327922:
                    if (nf.GetParent().method_7()[1] != (object)nf) {
                        // When this token is not the second argument, the end row is clamped to
                        // i8WM6N85F(0) so that whole-column references stay bounded.
                        lastRow = wsCurrent.Cells.GetMaxRowIndex(0) < lastRow
                            ? wsCurrent.Cells.GetMaxRowIndex(0)
                            : lastRow;
                        ReferenceModels.RangeReference td = default(ReferenceModels.RangeReference);
                        td.sWWc4RHLu.StartRow = firstRow;
                        td.sWWc4RHLu.EndRow = lastRow;
                        td.sWWc4RHLu.StartColumn = firstColumn;
                        td.sWWc4RHLu.EndColumn = lastColumn;
                        td.cnsZcMBPg = wsCurrent.Index;
                        return td;
                    }
                    return ReadCellGrid(nf, wsCurrent, currentCell, firstRow, lastRow, firstColumn, lastColumn);
                case 327944:
                case 327960:
                case 327988:
                case 328008: {
                        lastRow = wsCurrent.Cells.GetMaxRowIndex(0) < lastRow
                            ? wsCurrent.Cells.GetMaxRowIndex(0)
                            : lastRow;
                        ReferenceModels.RangeReference ti = default(ReferenceModels.RangeReference);
                        ti.sWWc4RHLu.StartRow = firstRow;
                        ti.sWWc4RHLu.EndRow = lastRow;
                        ti.sWWc4RHLu.StartColumn = firstColumn;
                        ti.sWWc4RHLu.EndColumn = lastColumn;
                        ti.cnsZcMBPg = wsCurrent.Index;
                        return ti;
                    }
                case 328040: {
                        if (currentCell != null && currentCell.IsInArray) {
                            // In an array formula, this returns a one-column array of one-based
                            // row numbers; rows 4..6 give {5; 6; 7}. Otherwise it returns the
                            // number of the first row only.
                            object[][] rnum = new object[lastRow - firstRow + 1][];
                            for (int i = 0; i < rnum.Length; i++)
                                rnum[i] = new object[1]
                                    {(double) (firstRow + i + 1)};
                            return rnum;
                        }
                        return (double)(firstRow + 1);
                    }
                case 328050:
                    // Height of the normalised range. Rows 0..9 give 10.
                    return (double)(lastRow - firstRow + 1);
                case 328062:
                    // The reference is returned only when this token is not the first argument.
                    if (nf.GetParent().method_7()[0] != (object)nf) {
                        ReferenceModels.RangeReference td = default(ReferenceModels.RangeReference);
                        td.sWWc4RHLu.StartRow = firstRow;
                        td.sWWc4RHLu.StartColumn = firstColumn;
                        td.sWWc4RHLu.EndRow = lastRow;
                        td.sWWc4RHLu.EndColumn = lastColumn;
                        td.cnsZcMBPg = wsCurrent.Index;
                        return td;
                    }
                    return ReadCellGrid(nf, wsCurrent, currentCell, firstRow, lastRow, firstColumn, lastColumn);
                case 328082:
                case 328098:
                case 328118:
                case 328138:
                case 328156:
                case 328166:
                    return ReadDoubleMatrix(nf, wsCurrent, currentCell, firstRow, lastRow, firstColumn, lastColumn);
                case 328188:
                    return ReadNumericRange(nf, wsCurrent, currentCell, firstRow, lastRow, firstColumn, lastColumn);
                case 328212:
                    return BuildNumericArray(nf, wsCurrent, currentCell, firstRow, lastRow, firstColumn, lastColumn, false, false);
                case 328228:
                    if (lastRow > wsCurrent.Cells.GetMaxRowIndex(0))
                        lastRow = (ushort)wsCurrent.Cells.GetMaxRowIndex(0);
                    return ReadCellGrid(nf, wsCurrent, currentCell, firstRow, lastRow, firstColumn, lastColumn);
                case 328242:
                case 328248:
                case 328254: {
                        ReferenceModels.RangeReference tm = default(ReferenceModels.RangeReference);
                        tm.sWWc4RHLu.StartRow = firstRow;
                        tm.sWWc4RHLu.EndRow = lastRow;
                        tm.sWWc4RHLu.StartColumn = firstColumn;
                        tm.sWWc4RHLu.EndColumn = lastColumn;
                        tm.cnsZcMBPg = wsCurrent.Index;

                        return tm;
                    }
                case 328260:
                    if (nf.GetParent().method_7()[1] == (object)nf) {
                        ReferenceModels.RangeReference bh = default(ReferenceModels.RangeReference);
                        bh.sWWc4RHLu.StartRow = firstRow;
                        bh.sWWc4RHLu.EndRow = lastRow;
                        bh.sWWc4RHLu.StartColumn = firstColumn;
                        bh.sWWc4RHLu.EndColumn = lastColumn;
                        bh.cnsZcMBPg = wsCurrent.Index;
                        // Only this reference also carries the worksheet object itself, in
                        // addition to its index.
                        bh.jKcuwmi8H = wsCurrent;

                        return bh;
                    }
                    return ReadCellGrid(nf, wsCurrent, currentCell, firstRow, lastRow, firstColumn, lastColumn);
                default:
                    return ReadCellGrid(nf, wsCurrent, currentCell, firstRow, lastRow, firstColumn, lastColumn);

            }


            // Dates are converted to numbers, and then only doubles compete. For the matching name
            // the maximum is kept, otherwise the minimum. An error cell is returned at once, and a
            // range with no numbers gives null.
            for (int i = firstRow; i <= lastRow; i++) {
                if (i > wsCurrent.Cells.GetMaxRowIndex(0))
                    break;

                for (int j = firstColumn; j <= lastColumn; j++) {
                    Cell c = wsCurrent.Cells.CheckCell((ushort)i, j);

                    if (c != null) {

                        object obj = CalculateCell(c);

                        if (obj == null)
                            continue;

                        if (obj is ErrorValues2.ErrorValue)
                            return obj;

                        if (obj is DateTime)
                            obj = Conversions.ValueConverter.UakMmRXli(obj, Workbook.Settings.Date1904);

                        if (obj is double) {
                            if (nf.GetParent().GetText() == Resources2.FeatureFlags.IUuZohKNx(328382)) {
                                if (isFirst) {
                                    sum = (double)obj;
                                    isFirst = false;
                                }
                                else {
                                    if ((double)obj > sum)
                                        sum = (double)obj;
                                }
                            }
                            else {
                                if (isFirst) {
                                    sum = (double)obj;
                                    isFirst = false;
                                }
                                else {
                                    if ((double)obj < sum)
                                        sum = (double)obj;
                                }
                            }
                        }
                    }
                }
            }

            if (isFirst)
                return null;

            return sum;
        }

        /// <summary>
        /// Copying is done only in the default host and is a no-op in every other context.
        /// </summary>
        internal void CopyCellValue(Aspose.Cells.Cell c1, Aspose.Cells.Cell c2) {
            if (Host != Calculation.CalcContext.Default) {
                return;
            }
            c2.AddDependent(c1);
        }

        /// <summary>
        /// Resolves a defined name that holds a single cell address, adjusting it relative to the
        /// formula's base cell when the name is relative.
        /// </summary>
        private object ResolveNamedReference(Aspose.Cells.Name nameObj, FormulaTokens3.FormulaNode nameToken, Aspose.Cells.Cell currentcell, int ri) {
            int row, column;
            string text;
            // When method_23 fails, any name reference gives #REF!.
            if (!Workbook.IsExtendedGrid())
                return ErrorValues2.ErrorValue.Reference;

            text = nameObj.Text;
            // The matched text is removed before parsing, so dza sees a bare address. An address
            // that does not parse gives #REF!.
            text = text.Replace(Resources2.FeatureFlags.IUuZohKNx(328392), "");
            if (!Conversions.ValueConverter.dza(text, out row, out column))
                return ErrorValues2.ErrorValue.Reference;

            // GetEntrySheet(ri) is called before GetEntryFirst(ri) reads the sheet index; keep this order.
            Workbook.Worksheets.GetExternSheets().GetEntrySheet(ri);
            int i32 = Workbook.Worksheets.GetExternSheets().GetEntryFirst(ri);

            // A sheet index outside the worksheet collection gives #REF! instead of an index
            // exception.
            if ((i32 >= Workbook.Worksheets.Count) || (i32 < 0))
                return ErrorValues2.ErrorValue.Reference;

            if (currentcell.IsSharedFormulaReference()) {
                byte[] ptg = currentcell.GetFormulaData();
                // Bytes 3-4 of the token hold the base row as a little-endian UInt16, and byte 5
                // holds the base column.
                int baseRow = BitConverter.ToUInt16(ptg, 3);
                int baseColumn = ptg[5];

                // A row is shifted by the current cell's distance from the base cell unless the
                // text starts with '$'. For example, base row 2 and current row 5 add 3.
                if (nameObj.Text.IndexOf('$') != 0)
                    row += currentcell.Row - baseRow;

                // The column is shifted unless the only '$' is the first character. A text with a
                // '$' inside the address (or none at all) gets the column offset.
                if (nameObj.Text.LastIndexOf('$') != 0)
                    column += currentcell.Column - baseColumn;
            }
            return ResolveReferenceValue(nameToken, Workbook.Worksheets[i32], currentcell, row, column);
        }
    }
}
