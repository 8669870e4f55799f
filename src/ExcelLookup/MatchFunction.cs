/*
 * Finds the 1-based position of a lookup value inside a one-row or one-column range, returning an
 * error value when there is no match, in the manner of a spreadsheet MATCH function. Evaluate
 * evaluates the three arguments through the formula evaluator, clamps the match type, trims the
 * scanned rows against the sheet's used area and turns the range into a jagged array. MatchValue
 * then chooses the line to search and sends the value by type to MatchString or MatchNumber. Both
 * searches read cells through GetItem, which writes each resolved cell value back into the shared
 * array. Dates are compared as serial numbers using the workbook's 1904 date setting.
 */
using System;
using LookupTextComparison;

namespace ExcelLookup
{
    /// <summary>
    /// Evaluates one MATCH call at a time; its only state is the evaluator and workbook given at
    /// construction, so one instance can serve many calls.
    /// </summary>
    internal class MatchFunction
    {
        /// <summary>
        /// Evaluates the argument nodes, builds range arrays, finds the last filled row of a column
        /// and resolves Cell objects to values.
        /// </summary>
        private FormulaEvaluation.FormulaEvaluator evaluator;

        /// <summary>
        /// Provides the worksheets a range reference points to and the Date1904 flag used for every
        /// date-to-serial conversion.
        /// </summary>
        private Aspose.Cells.Workbook workbook;

        internal MatchFunction(FormulaEvaluation.FormulaEvaluator evaluator, Aspose.Cells.Workbook workbook)
        {
            this.evaluator = evaluator;
            this.workbook = workbook;
        }

        /// <summary>
        /// Returns a double position, a jagged array of positions for an array lookup value, or an
        /// error value; argument 0 is the lookup value, 1 the range and the optional 2 the match
        /// type.
        /// </summary>
        internal object Evaluate(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
        {
            // A blank lookup value is treated as 0, an error value is returned unchanged, and a
            // DateTime is turned into its serial number so it compares against numeric cells.
            object lookupValue = evaluator.EvaluateFormula2(((FormulaTokens3.FormulaNode)(node.GetArguments()[0])), cell);
            if ((lookupValue == null))
            {
                lookupValue = 0D;
            }
            else
            {
                if ((lookupValue is ErrorValues2.ErrorValue))
                {
                    return lookupValue;
                }
                if ((lookupValue is DateTime))
                {
                    lookupValue = Aspose.Cells.CellsHelper.GetDoubleFromDateTime(((DateTime)(lookupValue)), workbook.Settings.Date1904);
                }
            }
            // With only two arguments the match type is 1, the ascending approximate search.
            int matchType = 1;
            if ((node.GetArguments().Count == 3))
            {
                // The third argument is coerced to a number; anything that does not come back as a
                // double (such as an error) is returned as the result.
                object typeValue = Conversions.ValueConverter.ToNumber(evaluator.EvaluateFormula2(((FormulaTokens3.FormulaNode)(node.GetArguments()[2])), cell), workbook.Settings.Date1904);
                if ((typeValue is double))
                {
                    // The cast truncates toward zero before clamping, so 2.7 gives 1, -3 gives -1
                    // and -0.5 gives 0, an exact match.
                    matchType = ((int)(((double)(typeValue))));
                    if ((matchType < 0))
                    {
                        matchType = (-1);
                    }
                    else
                    {
                        if ((matchType > 0))
                        {
                            matchType = 1;
                        }
                    }
                }
                else
                {
                    return typeValue;
                }
            }
            // For a reference these are absolute sheet rows and columns; for an array value they
            // are reset below to 0-based bounds of the array.
            int startRow = 0;
            int endRow = 0;
            int startColumn = 0;
            int endColumn = 0;
            Aspose.Cells.Worksheet sheet = null;
            object range = evaluator.EvaluateFormula2(((FormulaTokens3.FormulaNode)(node.GetArguments()[1])), cell);
            object[][] values = null;
            if ((range is ReferenceModels.RangeReference))
            {
                ReferenceModels.RangeReference reference = ((ReferenceModels.RangeReference)(range));
                sheet = workbook.Worksheets[reference.SheetIndex];
                startRow = reference.Area.StartRow;
                startColumn = reference.Area.StartColumn;
                endColumn = reference.Area.EndColumn;
                endRow = reference.Area.EndRow;
                // MaxRow of -1 means the sheet has no cells, so nothing can match.
                int maxRow = sheet.Cells.MaxRow;
                if ((maxRow == (-1)))
                {
                    return ErrorValues2.ErrorValue.NotAvailable;
                }
                // An exact search down one column stops at the last row holding a value in that
                // column, e.g. A1:A1048576 with the last value in row index 119 scans rows 0 to
                // 119 only.
                if (((matchType == 0)
                            && (startColumn == endColumn)))
                {
                    maxRow = evaluator.FindLastRowWithValue(sheet.Index, startColumn);
                    if ((maxRow == (-1)))
                    {
                        return ErrorValues2.ErrorValue.NotAvailable;
                    }
                    // If the column's last value lies above the range, the scan shrinks to the
                    // single start row rather than ending before it begins.
                    if ((maxRow < startRow))
                    {
                        maxRow = startRow;
                    }
                    if ((endRow > maxRow))
                    {
                        endRow = maxRow;
                    }
                }
                else
                {
                    // Otherwise a range reaching below the sheet's last used row is cut back to
                    // that row, except for the whole-column approximate case widened just below.
                    if ((endRow > maxRow))
                    {
                        if (((startRow == 0)
                                    && ((endRow == 1048575)
                                    && (matchType != 0))))
                        {
                            // Whole-column reference (rows 0 to 1048575) with an approximate
                            // match: the scan end is widened to the next power of two minus one
                            // above the last used row, e.g. maxRow 300 gives 2^9 - 1 = 511. With
                            // maxRow 0, the scan end stays at row 0.
                            double rounded = Math.Pow(2, Math.Ceiling(Math.Log(((double)(maxRow + 1)), 2)));
                            maxRow = (((int)(rounded)) - 1);
                        }
                        endRow = maxRow;
                        // A range starting below the used area keeps one row so the bounds stay
                        // ordered.
                        if ((startRow > endRow))
                        {
                            endRow = startRow;
                        }
                    }
                }
                int sheetIndex = sheet.Index;
                // The array is built from startRow and startColumn, so index 0 of values is the
                // range's first row and positions found in it are relative to the range.
                values = ((object[][])(evaluator.BuildRangeArray(sheetIndex, startRow, startColumn, endRow, endColumn, true, true, false).Values));
            }
            else
            {
                // A value that is neither a reference nor a jagged array cannot be searched and
                // gives #N/A.
                if ((!(range is object[][])))
                {
                    return ErrorValues2.ErrorValue.NotAvailable;
                }
                values = ((object[][])(range));
                startRow = 0;
                endRow = (values.Length - 1);
                startColumn = 0;
                // Column bounds come from the first row, so the array's rows are taken to be at
                // least as wide as row 0.
                endColumn = (values[0].Length - 1);
            }
            // The row and column bounds passed on only decide the search direction and length;
            // indexes into values stay 0-based.
            return this.MatchValue(lookupValue, values, startRow, endRow, startColumn, endColumn, matchType);
        }

        /// <summary>
        /// Converts the 0-based index from MatchString or MatchNumber into a 1-based position, e.g.
        /// index 2 becomes 3.
        /// </summary>
        private object MatchValue(object lookupValue, object[][] values, int startRow, int endRow, int startColumn, int endColumn, int matchType)
        {
            if ((lookupValue == null))
            {
                lookupValue = 0D;
            }
            if ((lookupValue is ErrorValues2.ErrorValue))
            {
                return lookupValue;
            }
            // A range of several rows is searched down column 0 of the array, even when it has
            // several columns; only a single-row range of several columns is searched across row
            // 0.
            bool byColumn = true;
            int lineIndex = 0;
            int first = 0;
            int last = (endRow - startRow);
            if ((startRow == endRow))
            {
                if (!(byColumn = (endColumn == startColumn)))
                {
                    lineIndex = 0;
                    first = 0;
                    last = (endColumn - startColumn);
                }
            }
            // Starts as #VALUE!; each type case below replaces it.
            object result = ErrorValues2.ErrorValue.Value;
            switch (Type.GetTypeCode(lookupValue.GetType()))
            {
                case TypeCode.String:
                    result = this.MatchString(((string)(lookupValue)), values, first, last, lineIndex, byColumn, matchType);
                    break;
                case TypeCode.Double:
                    result = this.MatchNumber(((double)(lookupValue)), values, first, last, lineIndex, byColumn, matchType);
                    break;
                case TypeCode.DateTime:
                    result = this.MatchNumber(Aspose.Cells.CellsHelper.GetDoubleFromDateTime(((DateTime)(lookupValue)), workbook.Settings.Date1904), values, first, last, lineIndex, byColumn, matchType);
                    break;
                default:
                    // An array lookup value returns a same-shaped array of positions; null rows
                    // and null elements stay null in it.
                    if ((lookupValue is Array))
                    {
                        Array rows = ((Array)(lookupValue));
                        object[][] positions = new object[rows.Length][];
                        for (int row = 0; (row < rows.Length); row++)
                        {
                            Array items = ((Array)(rows.GetValue(row)));
                            if ((items != null))
                            {
                                positions[row] = new object[items.Length];
                                for (int column = 0; (column < items.Length); column++)
                                {
                                    object item = items.GetValue(column);
                                    if ((item != null))
                                    {
                                        // An element of a type other than double, DateTime or
                                        // string leaves result unchanged: #VALUE! if nothing has
                                        // matched yet, otherwise the previous element's index.
                                        switch (Type.GetTypeCode(item.GetType()))
                                        {
                                            case TypeCode.Double:
                                                result = this.MatchNumber(((double)(item)), values, first, last, lineIndex, byColumn, matchType);
                                                break;
                                            case TypeCode.DateTime:
                                                result = this.MatchNumber(Aspose.Cells.CellsHelper.GetDoubleFromDateTime(((DateTime)(item)), workbook.Settings.Date1904), values, first, last, lineIndex, byColumn, matchType);
                                                break;
                                            case TypeCode.String:
                                                result = this.MatchString(((string)(item)), values, first, last, lineIndex, byColumn, matchType);
                                                break;
                                        }
                                        // The first element without a match returns its error for
                                        // the whole call.
                                        if ((!(result is double)))
                                        {
                                            return result;
                                        }
                                        // The +1 is applied here because positions is returned
                                        // directly and skips the conversion at the end.
                                        positions[row][column] = (((double)(result)) + 1);
                                    }
                                }
                            }
                        }
                        return positions;
                    }
                    // Any other scalar, such as a bool, is matched by its string form.
                    result = this.MatchString(lookupValue.ToString(), values, first, last, lineIndex, byColumn, matchType);
                    break;
            }
            if ((result is double))
            {
                return (((double)(result)) + 1);
            }
            return result;
        }

        /// <summary>
        /// byColumn reads values[index][lineIndex], otherwise values[lineIndex][index]; a missing
        /// row or cell gives null, which the searches treat as blank.
        /// </summary>
        private object GetItem(object[][] values, int index, int lineIndex, bool byColumn)
        {
            object item = null;
            if (byColumn)
            {
                if (((values[index] != null)
                            && (values[index][lineIndex] != null)))
                {
                    item = values[index][lineIndex];
                    if ((item is Aspose.Cells.Cell))
                    {
                        // Cell objects are resolved to their values on first read and stored back,
                        // so later reads of the same slot, including from recursive searches, skip
                        // the lookup; the caller's array is changed.
                        item = evaluator.GetCellValue(((Aspose.Cells.Cell)(item)));
                        values[index][lineIndex] = item;
                    }
                }
            }
            else
            {
                if (((values[lineIndex] != null)
                            && (values[lineIndex][index] != null)))
                {
                    item = values[lineIndex][index];
                    if ((item is Aspose.Cells.Cell))
                    {
                        item = evaluator.GetCellValue(((Aspose.Cells.Cell)(item)));
                        values[lineIndex][index] = item;
                    }
                }
            }
            return item;
        }

        /// <summary>
        /// Returns a 0-based index as a double or #N/A; match types 1 and -1 binary-search over an
        /// assumed sorted line, 0 scans linearly.
        /// </summary>
        private object MatchString(string text, object[][] values, int first, int last, int lineIndex, bool byColumn, int matchType)
        {
            int found = (-1);
            string upperText = text;
            // Approximate searches compare uppercased text with String.CompareTo, which uses
            // current-culture ordering.
            upperText = upperText.ToUpper();
            switch (matchType)
            {
                case -1:
                    {
                        // Match type -1 expects descending order and keeps the last item that
                        // sorts after the text, e.g. lookup "C" in "E","D","B" ends at index 1
                        // ("D").
                        int middle = (-1);
                        while ((first <= last))
                        {
                            middle = ((first + last)
                                        / 2);
                            object item = this.GetItem(values, middle, lineIndex, byColumn);
                            // A blank at the midpoint gives no direction, so the right half is
                            // searched first and then the left half, with the candidate found so
                            // far as the fallback when both fail.
                            if ((item == null))
                            {
                                object result = this.MatchString(upperText, values, (middle + 1), last, lineIndex, byColumn, matchType);
                                if ((result is ErrorValues2.ErrorValue))
                                {
                                    result = this.MatchString(upperText, values, first, (middle - 1), lineIndex, byColumn, matchType);
                                }
                                if (((result is ErrorValues2.ErrorValue)
                                            && (found != (-1))))
                                {
                                    return ((double)(found));
                                }
                                return result;
                            }
                            int comparison = upperText.CompareTo(item.ToString().ToUpper());
                            // On equality the scan moves forward over the run of equal items,
                            // skipping blanks, and returns the last one, e.g. "A","B","B","C" for
                            // "b" gives index 2.
                            if ((comparison == 0))
                            {
                                found = middle;
                                for (int index = (middle + 1); (index <= last); index++)
                                {
                                    object next = this.GetItem(values, index, lineIndex, byColumn);
                                    if ((next != null))
                                    {
                                        if ((!(next.ToString().ToUpper() == upperText)))
                                        {
                                            break;
                                        }
                                        found = index;
                                    }
                                }
                                return ((double)(found));
                            }
                            // The item sorts after the text, so it is a candidate and the search
                            // continues to the right for a closer one.
                            if ((comparison < 0))
                            {
                                found = middle;
                                first = (middle + 1);
                            }
                            else
                            {
                                last = (middle - 1);
                            }
                        }
                        if ((found != (-1)))
                        {
                            return ((double)(found));
                        }
                        return ErrorValues2.ErrorValue.NotAvailable;
                    }
                case 0:
                    // Exact match returns the first item whose string form TextComparer.Compare
                    // (third argument true) reports as equal, using the original text rather than
                    // the uppercased copy.
                    for (int index = first; (index <= last); index++)
                    {
                        object item = this.GetItem(values, index, lineIndex, byColumn);
                        if ((item != null))
                        {
                            if ((TextComparer.Compare(text, item.ToString(), true) == 0))
                            {
                                return ((double)(index));
                            }
                        }
                    }
                    return ErrorValues2.ErrorValue.NotAvailable;
                case 1:
                    {
                        // Match type 1 expects ascending order and keeps the last item that sorts
                        // at or before the text, e.g. "B" in "A","C","E" gives index 0.
                        int middle = (-1);
                        while ((first <= last))
                        {
                            middle = ((first + last)
                                        / 2);
                            object item = this.GetItem(values, middle, lineIndex, byColumn);
                            // As in the -1 branch, a candidate found before reaching the blank is
                            // the fallback when both halves fail.
                            if ((item == null))
                            {
                                object result = this.MatchString(upperText, values, (middle + 1), last, lineIndex, byColumn, matchType);
                                if ((result is ErrorValues2.ErrorValue))
                                {
                                    result = this.MatchString(upperText, values, first, (middle - 1), lineIndex, byColumn, matchType);
                                }
                                if (((result is ErrorValues2.ErrorValue)
                                            && (found != (-1))))
                                {
                                    return ((double)(found));
                                }
                                return result;
                            }
                            int comparison = upperText.CompareTo(item.ToString().ToUpper());
                            if ((comparison == 0))
                            {
                                found = middle;
                                for (int index = (middle + 1); (index <= last); index++)
                                {
                                    object next = this.GetItem(values, index, lineIndex, byColumn);
                                    if ((next != null))
                                    {
                                        if ((!(next.ToString().ToUpper() == upperText)))
                                        {
                                            break;
                                        }
                                        found = index;
                                    }
                                }
                                return ((double)(found));
                            }
                            // The text sorts after the item, so the item is a candidate and the
                            // search moves right.
                            if ((comparison > 0))
                            {
                                found = middle;
                                first = (middle + 1);
                            }
                            else
                            {
                                last = (middle - 1);
                            }
                        }
                        if ((found != (-1)))
                        {
                            return ((double)(found));
                        }
                        return ErrorValues2.ErrorValue.NotAvailable;
                    }
                default:
                    // Evaluate clamps the match type to -1, 0 or 1, so other values only arrive
                    // from another caller.
                    return ErrorValues2.ErrorValue.NotAvailable;
            }
        }

        /// <summary>
        /// Scans linearly in every mode and stops at the first item that breaks the expected order,
        /// returning a 0-based index as a double or #N/A.
        /// </summary>
        private object MatchNumber(double number, object[][] values, int first, int last, int lineIndex, bool byColumn, int matchType)
        {
            int found = (-1);
            for (int index = first; (index <= last); index++)
            {
                object item = this.GetItem(values, index, lineIndex, byColumn);
                if ((item == null))
                {
                    continue;
                }
                // Date cells become serial numbers so they can equal a numeric or date lookup
                // value.
                if ((item is DateTime))
                {
                    item = Aspose.Cells.CellsHelper.GetDoubleFromDateTime(((DateTime)(item)), workbook.Settings.Date1904);
                }
                // Text, booleans and other non-numbers are skipped without ending the scan.
                if ((!(item is double)))
                {
                    continue;
                }
                double current = ((double)(item));
                // double.Epsilon is the smallest positive double, so this holds only when the
                // difference is exactly zero.
                if ((Math.Abs((number - current)) < double.Epsilon))
                {
                    // Exact and descending searches return the first equal item; the ascending
                    // search returns the last item of the equal run.
                    if ((matchType != 1))
                    {
                        return ((double)(index));
                    }
                    found = index;
                    // Only double items extend or end the run; blanks and non-doubles are stepped
                    // over.
                    for (int next = (index + 1); (next <= last); next++)
                    {
                        object nextItem = this.GetItem(values, next, lineIndex, byColumn);
                        if (((nextItem != null)
                                    && (nextItem is double)))
                        {
                            if ((!(Math.Abs((number - ((double)(nextItem)))) < double.Epsilon)))
                            {
                                break;
                            }
                            found = next;
                        }
                    }
                    return ((double)(found));
                }
                // In a descending line the first value smaller than the lookup ends the search,
                // e.g. 6 in 9,7,5 stops at 5 and returns index 1 (7); a smaller value at index 0
                // gives #N/A.
                if ((matchType == -1))
                {
                    if ((number > current))
                    {
                        if ((found == (-1)))
                        {
                            return ErrorValues2.ErrorValue.NotAvailable;
                        }
                        return ((double)(found));
                    }
                    found = index;
                }
                else if ((matchType == 1))
                {
                    // In an ascending line the first value larger than the lookup ends the search,
                    // e.g. 4 in 1,3,5 returns index 1 (3).
                    if ((number < current))
                    {
                        if ((found == (-1)))
                        {
                            return ErrorValues2.ErrorValue.NotAvailable;
                        }
                        return ((double)(found));
                    }
                    found = index;
                }
            }
            // Reaching the end without a stop means the last candidate is the answer for
            // approximate searches; an exact search that gets here found nothing.
            if (((matchType != 0)
                        && (found != (-1))))
            {
                return ((double)(found));
            }
            return ErrorValues2.ErrorValue.NotAvailable;
        }
    }
}
