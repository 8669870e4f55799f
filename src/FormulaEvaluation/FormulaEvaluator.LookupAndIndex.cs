/*
 * Evaluates a group of worksheet functions from a parsed formula tree: a text lookup, a text
 * replacement, a first-or-second text pick, a last-match lookup, a conditional, an index, and a
 * reference resolver. Each method reads its arguments from the node's method_7() list and
 * evaluates them with EvaluateFormula2 against currentCell. Each returns a plain value, an array,
 * a RangeReference or an ErrorValue, and throws CellsException for an argument count it cannot
 * take. The lookup and index methods read from either in-memory jagged arrays or worksheet ranges.
 * Range reads resolve the worksheet through tXQulkerJN.Worksheets, and the lookup uses HasExtent
 * and GetElementAt to choose and read its result.
 */
using System;
using Aspose.Cells;
using FormulaTokens3;
using DrawingUnitConstants;
using FormulaTextHelpers;
using ErrorValues2;
using FormulaDateLookups;
using FormulaNumberConversion;
using ReferenceModels;
using Conversions;
using ArrayOperators;
using FunctionCriteria;

namespace FormulaEvaluation
{
	internal partial class FormulaEvaluator
	{
        /// <summary>
        /// Needs at least two arguments: a value and a scheme name, plus an optional third
        /// argument. A jagged-array value goes to TextFunctions.fx3HAF3jb. Any other value goes to
        /// TextFunctions.JIhYoaMJN as upper-cased text. Both calls get the workbook settings and
        /// the extended flag.
        /// </summary>
        private object EvaluateLookup(FormulaNode node, Cell currentCell, bool extended)
        {
            // A null argument list or fewer than two arguments throws, naming the sheet and cell,
            // rather than returning an error value.
            if (node.method_7() == null || node.method_7().Count < 2)
                throw new CellsException(ExceptionType.Formula, "Invalid function param count in '" + currentCell.GetCells().GetWorksheet().Name + "', Cell: " + currentCell.Name);

            object v1 = EvaluateFormula2((FormulaNode)node.method_7()[0], currentCell);
            // A null first argument returns the integer 1 at once, before the scheme name is
            // evaluated.
            if (v1 == null) return 1;
            if (v1 is ErrorValue) return v1;
            // Only the non-array path uses this upper-cased copy; a jagged-array value is passed
            // on unchanged.
            string parName = v1.ToString().ToUpper();

            object schName = EvaluateFormula2((FormulaNode)node.method_7()[1], currentCell);
            if (schName == null) return (ErrorValue)8;
            if (schName is ErrorValue) return schName;
            // An array scheme name must hold exactly one element at both levels. For example,
            // {{"x"}} becomes "x", while {{"x","y"}} or two rows give error 8. The inner value is
            // cast to Array, so a flat array is not expected here.
            if (schName is Array)
            {
                Array ar = (Array)schName;
                if (ar.Length > 1) return (ErrorValue)8;

                ar = (Array)ar.GetValue(0);
                if (ar.Length > 1) return (ErrorValue)8;

                schName = ar.GetValue(0);
                if (schName == null) return (ErrorValue)8;
                
            }
            // The name is upper-cased before the check, so any text casing reaches the helpers in
            // one form.
            string schemeName = schName.ToString().ToUpper();
            if (schemeName == "") return (ErrorValue)8;

            object arg = null;
            // The third argument is optional. When it is present, null gives error 8, but an
            // ErrorValue is not filtered and passes to the helper as is.
            if (node.method_7().Count > 2)
            {
                arg = EvaluateFormula2((FormulaNode)node.method_7()[2], currentCell);
                if (arg == null) return (ErrorValue)8;
            }

            if (v1 is object[][])
            {
                return TextFunctions.fx3HAF3jb((object[][])v1, schemeName, arg, extended, tXQulkerJN.Settings);
            }
            else
            {
                return TextFunctions.JIhYoaMJN(parName, schemeName, arg, extended, tXQulkerJN.Settings);
            }
        }

        /// <summary>
        /// Replaces a run of characters in a text with another text. The extended mode delegates to
        /// TextFunctions.uhlvpC0ok; otherwise the splice is done here with Substring.
        /// </summary>
        private object EvaluateReplace(FormulaNode node, Cell currentCell, bool extended)
        {
 //REPLACE(old_text,start_num,num_chars,new_text)

            if (node.method_7() == null)
                throw new CellsException(ExceptionType.Formula, "Invalid function param count in '" + currentCell.GetCells().GetWorksheet().Name + "', Cell: " + currentCell.Name);
            // Exactly four arguments are required; any other count throws.
            if(node.method_7().Count != 4)
                throw new CellsException(ExceptionType.Formula, "Invalid function param count in '" + currentCell.GetCells().GetWorksheet().Name + "', Cell: " + currentCell.Name);

            object oldTextObj = EvaluateFormula2((FormulaNode)node.method_7()[0], currentCell);
            // d1n5m9ip3 turns the value into text or an ErrorValue. The string cast below relies
            // on it giving a string whenever it does not give an error.
            oldTextObj = ValueConverter.d1n5m9ip3(oldTextObj);
            if (oldTextObj is ErrorValue) return oldTextObj;
            string oldText = (string)oldTextObj;
            

            object startPosObj = EvaluateFormula2((FormulaNode)node.method_7()[1], currentCell);
            if (startPosObj == null) return (ErrorValue)8;
            // The start is converted with the flag true. The plain path below uses the result as a
            // zero-based offset, and the extended path adds one back. A negative result gives
            // error 8.
            int startPos = ValueConverter.ZxcjsPgt3(tXQulkerJN, startPosObj, true);
            if (startPos < 0) return (ErrorValue)8;
            
                

            object charsObj = EvaluateFormula2((FormulaNode)node.method_7()[2], currentCell);
            if (charsObj == null) return (ErrorValue)8;
            // The count is converted with the flag false, and a negative result gives error 8.
            int chars = ValueConverter.ZxcjsPgt3(tXQulkerJN, charsObj, false);
            if (chars < 0) return (ErrorValue)8;
                

            object newTextObj = EvaluateFormula2((FormulaNode)node.method_7()[3], currentCell);
            newTextObj = ValueConverter.d1n5m9ip3(newTextObj);
            if (newTextObj is ErrorValue) return newTextObj;
            string newText = (string)newTextObj;
            


            // The extended helper takes a one-based start, hence startPos + 1.
            if (extended)
                return TextFunctions.uhlvpC0ok(oldText, (startPos + 1), chars, newText);
            

            // An empty old text yields just the new text, whatever the start and count.
            if (oldText == "") return newText;
            // A start at or past the end appends. For example, "abc" with start 3 and new text "X"
            // gives "abcX".
            if (startPos >= oldText.Length) return oldText + newText;
            // A run that passes the end drops the rest of the text. For example, "abcdef" with
            // start 4, count 5 and "X": 4 + 5 = 9 > 6, so the result is "abcd" + "X".
            if (startPos + chars > oldText.Length)
                return oldText.Substring(0, startPos) + newText;
            // This is the normal splice. For example, "abcdef" with start 2, count 3 and "X" gives
            // "ab" + "X" + "f" = "abXf".
            return oldText.Substring(0, startPos) + newText + oldText.Substring(startPos + chars);
        }

        /// <summary>
        /// Returns the second argument's text when a second argument exists and evaluates to
        /// non-null; otherwise it returns the first argument's text. No count check is made, and
        /// argument [0] is read directly.
        /// </summary>
        private object EvaluateFirstText(FormulaNode node, Cell currentCell)
        {
            string result;
            object valObj = EvaluateFormula2((FormulaNode)node.method_7()[0], currentCell);
            // A null first argument returns null without evaluating the second one.
            if (valObj == null) return null;
            valObj = ValueConverter.d1n5m9ip3(valObj);
            if (valObj is ErrorValue) return valObj;
            string str = (string)valObj;
            result = str;
             if (node.method_7().Count > 1)
             {
                 valObj = EvaluateFormula2((FormulaNode)node.method_7()[1], currentCell);
                 // A null second argument is ignored, and the first text stands. An error from
                 // either argument is returned.
                 if (valObj != null)
                 {
                     valObj = ValueConverter.d1n5m9ip3(valObj);
                     if (valObj is ErrorValue) return valObj;
                     result = (string)valObj;
                 }
             }

             
             return result;
        }


        /// <summary>
        /// With two arguments, it delegates to DateFunctions.RjTNJ67H4. With three, it searches a
        /// table from the end for the last entry whose comparison with the value is non-negative,
        /// and returns the matching position of the third argument.
        /// </summary>
        private object EvaluateLookupMatch(FormulaNode node, Cell currentCell)
        {
            if (node.method_7() == null || node.method_7().Count < 2)
                throw new CellsException(ExceptionType.Formula, "Invalid function param count in '" + currentCell.GetCells().GetWorksheet().Name + "', Cell: " + currentCell.Name); 
            
            object value = EvaluateFormula2((FormulaNode)node.method_7()[0], currentCell);
            
            object tableArray = EvaluateFormula2((FormulaNode)node.method_7()[1], currentCell);

            // In the two-argument form, the null and array checks on the value below do not apply.
            if (node.method_7().Count == 2) return DateFunctions.RjTNJ67H4(value, tableArray, tXQulkerJN.Settings.Date1904);

            // The third argument is evaluated before the value is validated, so its evaluation
            // happens even when the value is null.
            object rowIndexNumObj = EvaluateFormula2((FormulaNode)node.method_7()[2], currentCell);
            if (value == null) return (ErrorValue)2;
            if (value is Array) return (ErrorValue)8;

            // A range result must be a single row or a single column. For example, a 2x2 range
            // gives error 2.
            if (rowIndexNumObj is RangeReference)
            {
                RangeReference area = (RangeReference)rowIndexNumObj;
                if (area.sWWc4RHLu.StartRow != area.sWWc4RHLu.EndRow && area.sWWc4RHLu.StartColumn != area.sWWc4RHLu.EndColumn)
                    return (ErrorValue)2;
            }
            // A table that is not an Array, such as a range reference or a scalar, skips the
            // search and gives error 2.
            if (tableArray is Array)
            {
                Array ar = (Array)tableArray;
                // A one-row table is searched across its columns; otherwise the first column of
                // each row is searched.
                if (ar.Length == 1)
                {
                    Array row = (Array)ar.GetValue(0);
                    // Scanning from the last element means the first hit is the rightmost
                    // qualifying one. For example, a row {1,3,5} is checked as 5, then 3, then 1.
                    for (int i3 = row.Length - 1; i3 >= 0; i3--)
                    {
                        object oj = row.GetValue(i3);
                        if (oj == null) continue;
                        // Null cells are skipped. An error from the comparison, or a non-double
                        // result after the cast, ends the search. Error-valued cells are not
                        // skipped in this branch.
                        object r = CriteriaHelper.LbnLWgJOo(value, oj, tXQulkerJN.Settings.Date1904, true);
                        if (r is ErrorValue) return r;
                        double r2 = (double)r;
                        if (r2 >= 0)
                        {
                            // A result that spans rows only is read by row i3. Anything else,
                            // including a single cell or a horizontal range, is read along its
                            // first row at column i3.
                            if (HasExtent(rowIndexNumObj, true) && !HasExtent(rowIndexNumObj, false))
                                return GetElementAt(rowIndexNumObj, i3, 0);
                            return GetElementAt(rowIndexNumObj, 0, i3);
                        }
                    }
                }
                else
                {
                    // Rows are compared by their first element, bottom to top. Null and error
                    // first elements are skipped.
                    for (int i2 = ar.Length - 1; i2 >= 0; i2--)
                    {
                        Array row = (Array)ar.GetValue(i2);
                        object row0 = row.GetValue(0);
                        if (row0 == null) continue;
                        if (row0 is ErrorValue) continue;
                        object r = CriteriaHelper.LbnLWgJOo(value, row0, tXQulkerJN.Settings.Date1904, true);
                        if (r is ErrorValue) return r;
                        double r2 = (double)r;
                        if (r2 >= 0)
                        {
                            // This mirrors the one-row case: a result that spans columns only is
                            // read by column i2, and otherwise by row i2.
                            if (HasExtent(rowIndexNumObj, false) && !HasExtent(rowIndexNumObj, true))
                                return GetElementAt(rowIndexNumObj, 0, i2);
                            return GetElementAt(rowIndexNumObj, i2, 0);
                        }
                    }
                }
            }
                
            // No qualifying entry, or a non-array table, ends here with error 2.
            return (ErrorValue)2;

        }

        /// <summary>
        /// Tells whether a range or array spans more than one row (rows true) or column (rows false).
        /// </summary>
        private static bool HasExtent(object source, bool rows)
        {
            if (source is RangeReference)
            {
                CellArea a = ((RangeReference)source).sWWc4RHLu;
                return rows ? a.StartRow != a.EndRow : a.StartColumn != a.EndColumn;
            }
            if (source is Array)
            {
                Array ar = (Array)source;
                // The outer array holds the rows, so more than one element means more than one
                // row.
                if (rows) return ar.Length > 1;
                // Columns are measured from the first row only. For example, {{1,2,3}} gives false
                // for rows and true for columns.
                return ar.Length > 0 && ar.GetValue(0) is Array && ((Array)ar.GetValue(0)).Length > 1;
            }
            return false;
        }

        /// <summary>
        /// Reads the element at zero-based row and column offsets from an array, a range or a
        /// scalar. It returns null instead of an error when an array offset is out of range.
        /// </summary>
        private object GetElementAt(object source, int rowIndex, int columnIndex)
        {
            if (source == null) return source;
            if (source is Array)
            {
                Array ar = (Array)source;
                // Only the upper bounds are compared here.
                if (rowIndex >= ar.Length) return null;

                object o = ar.GetValue(rowIndex);
                if (o is Array)
                {
                    Array ar1 = (Array)o;
                    if (columnIndex >= ar1.Length) return null;
                    return ar1.GetValue(columnIndex);
                }
                else
                {
                    // A flat array element is treated as a one-column row, so only column 0
                    // reaches it.
                    if (columnIndex == 0)
                        return o;
                }

                return null;
            }

            if (source is RangeReference)
            {
                RangeReference ar = (RangeReference)source;

                // The offsets are added to the area's start. The cell is fetched with aju (flag
                // false) from the worksheet at index cnsZcMBPg and read through GetCellValue.
                int row = ar.sWWc4RHLu.StartRow + rowIndex;
                int col = ar.sWWc4RHLu.StartColumn + columnIndex;
                Cell tCe = this.tXQulkerJN.Worksheets[ar.cnsZcMBPg].Cells.aju(row, col, false);
                return GetCellValue(tCe);
            }

            // A scalar acts as a 1x1 block, so only offset (0,0) returns it.
            if (rowIndex == 0 && columnIndex == 0)
                return source;

            return null;
        }
		
        /// <summary>
        /// A two- or three-argument conditional. A jagged-array condition is applied element by
        /// element. A scalar condition evaluates only the chosen branch.
        /// </summary>
        private object EvaluateArrayIf(FormulaNode node, Cell currentCell)
        { 
            if (node.method_7() == null || !(node.method_7().Count == 2 || node.method_7().Count == 3))
                throw new CellsException(ExceptionType.Formula, "Invalid function param count in '" + currentCell.GetCells().GetWorksheet().Name + "', Cell: " + currentCell.Name);

           
            object columnIndexNumObj = EvaluateFormula2((FormulaNode)node.method_7()[0], currentCell);
            if (columnIndexNumObj is ErrorValue) return columnIndexNumObj;

            // The missing-argument test is made on the node itself, before anything is evaluated.
            bool am = ((FormulaNode)node.method_7()[1]).IsMissingArgument();
            


            if (columnIndexNumObj is object[][])
            {
                // In the array path, both branches are evaluated up front, even for elements that
                // will not use them.
                object o2 = EvaluateFormula2((FormulaNode)node.method_7()[1], currentCell);
                object o3 = null;
                if (node.method_7().Count == 3) o3 = EvaluateFormula2((FormulaNode)node.method_7()[2], currentCell);
                // dyq gets the condition, true values and false values in that order, and its
                // results are read back in the same order as jagged arrays.
                object[] os = ArrayOperations.dyq(new object[] { columnIndexNumObj, o2, o3 });

                object[][] values = (object[][])os[0], indexValues = (object[][])os[1], emptyValues = (object[][])os[2];

               // Result rows mirror the condition rows, and a null condition row leaves a null
               // result row.
               object[][] result = new object[values.Length][];


                for (int i = 0; i < values.Length; i++)
                {
                    if (values[i] == null) continue;
                    
                    
                    object[] ar = values[i];
                    result[i] = new object[ar.Length];
                    
                    
                    for (int j = 0; j < ar.Length; j++)
                    {
                        // Each element is converted by Enggn44u5. The first non-bool result, such
                        // as an error, is returned as the whole result and drops the partly built
                        // array.
                        object ou = ValueConverter.Enggn44u5(ar[j], tXQulkerJN.Settings.Date1904);
                        if (ou is bool)
                        {
                            if ((bool)ou)
                            {
                                // With a missing true argument, DesignatorStrings.bcl is stored. A
                                // missing true-value row leaves the slot null.
                                if (am)
                                    result[i][j] = DesignatorStrings.bcl;
                                else if (indexValues != null && indexValues[i] != null)
                                    result[i][j] = indexValues[i][j];
                            }
                            else
                            {
                                // With only two arguments, a false condition stores false.
                                // Otherwise the false-value element is stored, or null when that
                                // row is absent.
                                if (node.method_7().Count == 2)
                                    result[i][j] = false;
                                else if (emptyValues != null && emptyValues[i] != null)
                                    result[i][j] = emptyValues[i][j];
                            }
                            
                        }
                        else
                        {
                            return ou;
                        }
                    }
                    
                }
                return result;
            }
            else
            {

             

                // A non-bool condition after conversion is returned as is. Because only one branch
                // runs, an error in the other branch never surfaces.
                object conditionObj = ValueConverter.Enggn44u5(columnIndexNumObj, tXQulkerJN.Settings.Date1904);
                if (!(conditionObj is bool)) return conditionObj;
                if ((bool)conditionObj)
                    return EvaluateFormula2((FormulaNode)node.method_7()[1], currentCell);
                else if (node.method_7().Count == 2)
                    return false;
                else
                    return EvaluateFormula2((FormulaNode)node.method_7()[2], currentCell);
            }


        }

        /// <summary>
        /// Takes two to four arguments: a reference, a row and a column; any fourth argument is
        /// never evaluated. It returns a cell value, a narrowed RangeReference, a sub-array or an
        /// ErrorValue.
        /// </summary>
        private object EvaluateIndex(FormulaNode node, Cell currentCell)
        {
            if (node.method_7() == null || node.method_7().Count < 2 || node.method_7().Count > 4)
                throw new CellsException(ExceptionType.Formula, "Invalid function param count in '" + currentCell.GetCells().GetWorksheet().Name + "', Cell: " + currentCell.Name);
            
            object reference = EvaluateFormula2((FormulaNode)node.method_7()[0], currentCell);
            if (reference is ErrorValue) return reference;
             
            // The row defaults to 1, and a missing row argument becomes 0, which selects whole
            // columns. A missing third argument leaves the column at 1, not 0.
            object rows = 1d;
            if (node.method_7().Count > 1)
            {
                FormulaNode arg2 = (FormulaNode)node.method_7()[1];
                if (arg2.IsMissingArgument())
                    rows = 0d;
                else
                {
                    rows = EvaluateFormula2(arg2, currentCell);
                    // UakMmRXli converts the argument to a number, and errors are returned. A
                    // non-double result, such as an array, falls through to error 8 at the end.
                    rows = ValueConverter.UakMmRXli(rows, tXQulkerJN.Settings.Date1904);
                    if (rows != null && rows is ErrorValue) return rows;
                }
            }
            
            object cols = 1d;
            if (node.method_7().Count > 2)
            {
                FormulaNode arg3 = (FormulaNode)node.method_7()[2];
                if (!arg3.IsMissingArgument())
                {
                    cols = EvaluateFormula2(arg3, currentCell);
                    cols = ValueConverter.UakMmRXli(cols, tXQulkerJN.Settings.Date1904);
                    if (cols != null && cols is ErrorValue) return cols;
                }
            }
            if (rows is double && cols is double)
            {
                if (reference is RangeReference)
                {
            
                    RangeReference grage = (RangeReference)reference;
                    Cells cells = this.tXQulkerJN.Worksheets[grage.cnsZcMBPg].Cells;
                    CellArea area = grage.sWWc4RHLu;
                    // Both indexes go through dqh and are then truncated to int.
                    int row = (int)NumberConverter.dqh(rows);
                    int col = (int)NumberConverter.dqh(cols);
            
                    // Row 0 selects columns. A nonzero col picks the single column StartColumn +
                    // col - 1; for example, an area starting at column 1 with col 2 gives column
                    // 2. Col 0 keeps the full width.
                    if (row == 0)
                    {
                        int c1, c2;
                        c1 = c2 = 0;
                        if (col != 0)
                        {
                            col--;
                            c2 = c1 = area.StartColumn + col;
                        }
                        else
                        {
                            c1 = area.StartColumn;
                            c2 = area.EndColumn;
                        }
            
                        // A one-row area returns only the cell at c1, or null when CheckCell finds
                        // no cell there.
                        if (area.StartRow == area.EndRow)
                        {
                            Cell cell = cells.CheckCell(area.StartRow, c1);
                            if (cell != null)
                                return GetCellValue(cell);
                            return null;
                        }
                        else
                        {
                            // Under a SUM parent, the stored area is narrowed to columns c1..c2
                            // and the RangeReference itself is returned. Other callers get
                            // EvaluateCore over all rows of those columns.
                            if (node.GetParent() != null)
                            {

                                switch (node.GetParent().GetText())
                                {
                                    case "SUM":
                                        area.StartColumn = c1;
                                        area.EndColumn = c2;
                                        grage.sWWc4RHLu = area;
                                        return grage;
                                    default:
                                        break;
                                }
                            }
                            return EvaluateCore(node, cells.GetWorksheet(), currentCell, area.StartRow, area.EndRow, c1, c2, false, true);
                        }
                    }
                    else if (col == 0)
                    {
                        // Col 0 selects one row, r = StartRow + row - 1. For example, with
                        // StartRow 1 and EndRow 4, row 4 gives r = 4, while row 5 gives r = 5 > 4
                        // and error 6.
                        row--;
                        int r = area.StartRow + row;
                        if (r > area.EndRow)
                            return (ErrorValue)6;
            
                        // A one-column area returns that single cell's value, or null when there
                        // is no cell.
                        if (area.StartColumn == area.EndColumn)
                        {
                            Cell cell = cells.CheckCell(r, area.StartColumn);
                            if (cell != null)
                                return GetCellValue(cell);
                            return null;
                        }
                        else
                        {
                            // Under a SUM parent, the range is narrowed to row r and returned.
                            // Otherwise Evaluate runs across that row's columns.
                            if (node.GetParent() != null)
                            {

                                switch (node.GetParent().GetText())
                                {
                                    case "SUM":
                                        area.StartRow = r;
                                        area.EndRow = r;
                                        grage.sWWc4RHLu = area;
                                        return grage;
                                    default:
                                        break;
                                }
                            }
                            
                            return Evaluate(node, cells.GetWorksheet(), currentCell, r, r, area.StartColumn, area.EndColumn, false);
                        }
                        
                    }
                    else
                    {
                        // Both indexes are now zero-based.
                        row--;
                        col--;
                        // In a one-row area, a row index above 1 is taken as the column and the
                        // column argument is dropped. For example, an area A1:E1 with (3,1) gives
                        // row 2 and col 0, so col becomes 2, the third cell.
                        if (area.StartRow == area.EndRow && row > 0)
                        {
                            col = row;
                            row = 0;
                        }
                        // Only the upper bounds are tested; a position past the area's end gives
                        // error 6.
                        if (area.StartRow + row <= area.EndRow && area.StartColumn + col <= area.EndColumn)
                        {
                            int r = area.StartRow + row;
                            int cl = area.StartColumn + col;
                            if (node.GetParent() != null)
                            {
                                // Under a WRAPPER node, the function name is taken from the
                                // grandparent.
                                string functionName = node.GetParent().GetText();
                                if (functionName == "WRAPPER")
                                    functionName = node.GetParent().GetParent().GetText();

                                switch (functionName)
                                {
                                    // SUM and VAR receive a one-cell RangeReference, so they read
                                    // the cell as a reference rather than a value.
                                    case "SUM":
                                    case "VAR":
                                        area.StartRow = area.EndRow = r;
                                        area.StartColumn = area.EndColumn = cl;
                                        grage.sWWc4RHLu = area;
                                        return grage;
                                    default:
                                        break;
                                }
                            }
                            // Other callers get the cell value, or null when the cell does not
                            // exist.
                            Cell cell = cells.CheckCell(r, cl);
                            if (cell != null)
                                return GetCellValue(cell);
                            return null;
                        }
                        else
                        {
                            return (ErrorValue)6;
                        }
                    }
                }
                else//范围为数组
                {
                    if (reference is Array)
                    {
                        Array array = (Array)reference;
                        // An empty array gives error 6.
                        if (array.Length == 0) return (ErrorValue)6;
                        // Row 0 extracts a column. For example, from {{1,2},{3,4}} with col 2 the
                        // result is {{2},{4}}. Col 0 returns the whole array, and a one-row array
                        // returns the single element.
                        if ((int)NumberConverter.dqh(rows) == 0)
                        {
                            cols = (int)NumberConverter.dqh(cols);
                            cols = (int)cols - 1;
                            Array ar = (Array)array.GetValue(0);
                            if ((int)cols == -1)
                                return array;
                            // Column bounds are measured on the first row only.
                            if ((int)cols < 0 || (int)cols > ar.Length - 1) 
                                return (ErrorValue)6;
                            if (array.Length == 1)
                                return ar.GetValue((int)cols);
                            object[][] result = new object[array.Length][];
                            for (int i9 = 0; i9 < array.Length; i9++)
                            {
                                ar = (Array)array.GetValue(i9);
                                result[i9] = new object[] { ar.GetValue((int)cols) };

                            }
                            return result;
                        }
                        else
                        {
                            rows = (int)NumberConverter.dqh(rows);
                            rows = (int)rows - 1;
                            // A row past the last one is taken as a column position when the array
                            // has one row. For example, {{10,20,30}} with row 3 gives 30;
                            // otherwise the result is error 6.
                            if ((int)rows > array.Length - 1)
                            {
                                if (array.Length == 1)
                                {
                                    Array ar10 = (Array)array.GetValue(0);
                                    if ((int)rows < ar10.Length)
                                        return ar10.GetValue((int)rows);
                                }
                                return (ErrorValue)6;
                            }
                        
                            object os2 = array.GetValue((int)rows);

                            array = (Array)os2;

                            // Col 0 returns the whole row: the bare element when the row has one
                            // element, or else the row wrapped as a one-row jagged array.
                            if ((int)NumberConverter.dqh(cols) == 0)
                            {
                                if (array.Length == 1)
                                    return array.GetValue(0);
                                else
                                    return new object[] { array };
                            }
                            else
                            {
                                // The column is checked against this row's own length.
                                cols = (int)NumberConverter.dqh(cols) - 1;
                                if ((int)cols > array.Length - 1)
                                    return (ErrorValue)6;

                                return array.GetValue((int)cols);
                            }
                        
                        
                        }
                     

                    }
                    else
                    {
                        // A scalar reference is returned only for position (1,1); any other
                        // position gives error 6.
                        if ((int)NumberConverter.dqh(rows) == 1 && (int)NumberConverter.dqh(cols) == 1)
                        {
                            return reference;
                        }
                        else {
                            return (ErrorValue)6;
                        }
                    }
                    
                }
            }

            // A row or column that did not convert to a double ends here.
            return (ErrorValue)8;
        }
		
		/// <summary>
		/// One argument resolves the reference in mode true. A second argument of zero gives
		/// false, any other number gives true, and a bool gives its own value.
		/// </summary>
		private object EvaluateByType(FormulaNode node, Cell currentCell)
        {
            if (node.method_7().Count == 1)
                return ResolveReference(node, currentCell, true);

            if (node.method_7().Count == 2)
            {
                FormulaNode arg2 = (FormulaNode)node.method_7()[1];
                object v2 = EvaluateFormula2(arg2, currentCell);
                // A null second argument gives error 6; any type other than double or
                // bool gives error 6.
                if (v2 == null) return (ErrorValue)6;
                switch (Type.GetTypeCode(v2.GetType()))
                {
                    case TypeCode.Double:
                        double c = (double)v2;
                        // Only zero gives false, so 1 and 2.5 both give true, as TRUE does.
                        if (Math.Abs(c) < double.Epsilon)
                            return ResolveReference(node, currentCell, false); 
                        else
                            return ResolveReference(node, currentCell, true);
                    case TypeCode.Boolean:
                        // A bool second argument is passed through directly as the mode.
                        return ResolveReference(node, currentCell, (Boolean)v2);
                }
                return (ErrorValue)6;
            }
            // Any argument count other than one or two reaches this exception.
            throw new CellsException(ExceptionType.Formula, "Invalid function param count in '" + currentCell.GetCells().GetWorksheet().Name + "', Cell: " + currentCell.Name);
        }
	}

}
