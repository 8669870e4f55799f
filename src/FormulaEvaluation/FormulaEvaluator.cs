using System;
using System.Collections;
using Aspose.Cells;
using Aspose;

namespace FormulaEvaluation
{
    internal partial class FormulaEvaluator
    {
        //variable declarations
        internal Calculation.CalcContext calcContext;
        /// <summary>
        /// Set by the surrounding calculation driver; this file only declares it.
        /// </summary>
        internal bool isCalculating;
        private bool customFunctionOption;

        /// <summary>
        /// Small cache of built range arrays, capped at 20 entries by BuildRangeArray; the oldest
        /// entry is dropped first.
        /// </summary>
        ArrayList iterationStates;
        /// <summary>
        /// Cleared together with the range cache, so results never outlive a ClearCaches call.
        /// </summary>
        Hashtable ResultCache;
        /// <summary>
        /// One cached MaxDataRow per sheet, rebuilt whenever the sheet count changes or ClearCaches
        /// resets it to null.
        /// </summary>
        int[] maxDataRows = null;

        //last row index holding data per sheet and column
        //the key is a sheet index and a col index
        Hashtable rowIndexCache;

        /// <summary>
        /// Only replaced through SetCustomFunction; ClearCaches drops it, so it must be set again
        /// after every clear.
        /// </summary>
        private ICustomFunction customFunction;

        /// <summary>
        /// Reset to zero by ClearCaches so a new calculation starts without leftover blank counts.
        /// </summary>
        int pendingBlankCount = 0;

        internal Workbook workbook;//global workbook instance

        internal Workbook tXQulkerJN
        {
            get { return workbook; }
        }

        /// <summary>
        /// The option handed in beside the custom function: when set, a cell keeps its stored
        /// value instead of being recalculated or turned into a circular-reference error.
        /// </summary>
        internal bool KeepStoredValues
        {
            get { return customFunctionOption; }
        }

        /// <summary>
        /// Not touched here; it is kept as evaluator state for callers.
        /// </summary>
        bool inIteration = false;

        /// <summary>
        /// Created lazily elsewhere, which is why ClearCaches checks it for null before clearing.
        /// </summary>
        Hashtable dependencyTable;
        ArrayList dependencyList;
        ArrayList dependencyList2;
        /// <summary>
        /// Copied once from the workbook settings at construction, so later changes to
        /// CalcStackSize are not picked up by this instance.
        /// </summary>
        int calcStackSize = 0;

        /// <summary>
        /// One evaluator serves one workbook; all sheet indexes passed to its methods refer to that
        /// workbook's worksheet list.
        /// </summary>
        internal FormulaEvaluator(Workbook workbook)
        {

            // The last-row cache is emptied by ClearCaches, so its entries last until the next
            // clear.
            rowIndexCache = new Hashtable();
            dependencyList2 = new ArrayList();

            this.workbook = workbook;
            this.iterationStates = new ArrayList();

            this.ResultCache = new Hashtable();

            // Reading Settings here means the workbook must be non-null; a null workbook throws
            // during construction.
            calcStackSize = workbook.Settings.CalcStackSize;
        }

        /// <summary>
        /// The option flag and the function are stored together so that one never changes without
        /// the other.
        /// </summary>
        internal void SetCustomFunction(bool option, ICustomFunction function)
        {
            customFunction = function;
            customFunctionOption = option;
        }

        /// <summary>
        /// Call between calculations: the range arrays, results, custom function and per-sheet row
        /// counts are all discarded so that stale sheet data is not reused.
        /// </summary>
        internal void ClearCaches()
        {
            iterationStates.Clear();
            ResultCache.Clear();
            customFunction = null;

            // The dependency table may never have been created, so it is only cleared when it
            // exists.
            if (dependencyTable != null)
                dependencyTable.Clear();

            pendingBlankCount = 0;

            // Setting this to null forces GetMaxDataRow to rescan every sheet on its next call.
            maxDataRows = null;
            rowIndexCache.Clear();
        }


        /// <summary>
        /// Returns the last data row of a sheet, clamped to zero, and caches the result for all
        /// sheets in one pass. The cache is only trusted while the sheet count is unchanged, so
        /// adding or removing a sheet rebuilds it, but editing data on a sheet does not.
        /// </summary>
        internal int GetMaxDataRow(int sheetIndex)
        {
            //gets the worksheet count
            int sheetCount = workbook.Worksheets.Count;

            //if array is prepared and matches size
            if (maxDataRows != null && sheetCount == maxDataRows.Length)
                //return
                return maxDataRows[sheetIndex];

            //prepare the size
            maxDataRows = new int[sheetCount];

            //loops through all
            for (int i = 0; i < sheetCount; i++)
            {
                // MaxDataRow is -1 for an empty sheet; the clamp below turns that into 0, so an
                // empty sheet and a sheet with data only in row 0 look the same.
                maxDataRows[i] = workbook.Worksheets[i].Cells.MaxDataRow;

                //return -1 as 0
                if (maxDataRows[i] < 0) maxDataRows[i] = 0;
            }

            //return
            return maxDataRows[sheetIndex];
        }

        /// <summary>
        /// Scans a column from the bottom and returns the index of the last row holding a value or
        /// a formula, or -1 when there is none. The result is cached per sheet and column, for
        /// example under the key "2:;;;5" for sheet 2, column 5.
        /// </summary>
        internal int FindLastRowWithValue(int sheetIndex, int column)
        {
            //gets the max row
            int maxRow = GetMaxDataRow(sheetIndex);
            // Returns 0 without consulting or filling the cache, so a sheet that is empty or has
            // data only in row 0 always yields row 0 here.
            if (maxRow == 0) return 0;

            //cell key
            string key = sheetIndex + ":;;;" + column;

            //if the cell is already calculated
            if (rowIndexCache[key] != null)
                //returns its value
                return (int)rowIndexCache[key];

            //gets row collection
            RowCollection rows = workbook.Worksheets[sheetIndex].Cells.Rows;

            //gets the row index
            int i = rows.Count - 1;

            //current row
            Row row = null;

            //current cell
            Cell cell;

            //loops all rows
            for (; i >= 0; i--)
            {
                //current row
                row = rows.lCG8vbAyI(i);

                //gets the cell
                cell = row.GetCellOrNull(column);

                //if the cell is not null and has a formula or a value
                if (cell != null
                    && (cell.IsFormula
                        || !cell.Fb6NJxSMhk()
                        )
                )
                {
                    //breaks the loop
                    break;
                }
            }

            //if no any cell has data or formula occurred
            if (i < 0)
            {
                //key and row index as -1
                rowIndexCache[key] = -1;

                //return -1
                return -1;
            }

            //sets the row index
            rowIndexCache[key] = row.Index;

            //returns the result
            return row.Index;
        }

        /// <summary>
        /// Clamps the reference to the sheet's used area before building it. Start and end rows are
        /// put in order, the end row is capped at the last data row or the cells' last row, and the
        /// end column is capped at MaxColumn. An end that falls below its start is raised to the
        /// start, so the result always has at least one row and one column.
        /// </summary>
        internal RangeValueCaching.CacheEntry GetArea(ReferenceModels.RangeReference range, bool register, bool build, bool limitToDataRows, bool convertCells)
        {
            // The sheet index is used directly; an index outside the worksheet list throws here.
            int sheetIndex = range.cnsZcMBPg;

            Cells cells = workbook.Worksheets[sheetIndex].Cells;

            // Columns are not swapped like rows, so a reversed column pair is collapsed to a
            // single column by the later check.
            int startRow = range.sWWc4RHLu.StartRow;
            int startColumn = range.sWWc4RHLu.StartColumn;
            int endRow = range.sWWc4RHLu.EndRow;
            int endColumn = range.sWWc4RHLu.EndColumn;

            //switch start with end index and vice versa
            if (startRow > endRow)
            {
                //swap
                int temp = startRow;
                // For example, rows 9 to 3 become rows 3 to 9.
                startRow = endRow;
                endRow = temp;
            }

            //gets the last row to consider
            int lastRow;
            // When limited to data rows, a reference to a whole column such as rows 0 to 1048575
            // on a sheet whose last data row is 40 is shrunk to rows 0 to 40.
            if (limitToDataRows)
                lastRow = GetMaxDataRow(sheetIndex);
            else
                lastRow = cells.GetMaxRowIndex(0);

            //checks the max row 
            if (endRow > lastRow)
                endRow = lastRow;

            //check the start row
            if (endRow < startRow)
                endRow = startRow;

            //check the max column
            if (endColumn > cells.MaxColumn)
                endColumn = cells.MaxColumn;

            //check the start column 
            if (endColumn < startColumn)
                endColumn = startColumn;

            //collction range
            return BuildRangeArray(sheetIndex, startRow, startColumn, endRow, endColumn, register, build, convertCells);
        }

        //converts the given range into a collection of objects
        internal RangeValueCaching.CacheEntry BuildRangeArray(int sheetIndex, int startRow, int startColumn, int endRow, int endColumn, bool register, bool build, bool convertCells)
        {
            // Returns the cached entry for the exact rectangle or a new one. It is null when the
            // rectangle is not cached and register is false. Only the five bounds form the match
            // key; the convert flag does not, so the same rectangle shares one entry in both
            // converted and unconverted form.
            RangeValueCaching.CacheEntry entry = null;

            //flag
            bool found = false;

            //loops on all ranges
            for (int i = 0; i < iterationStates.Count; i++)
            {
                //next collection
                entry = (RangeValueCaching.CacheEntry)iterationStates[i];

                //finds matching the worksheet and range
                if (entry.yiPNpruUd == sheetIndex
                    && entry.jKcuwmi8H == startColumn
                    && entry.cnsZcMBPg == startRow
                    && entry.sWWc4RHLu == endRow
                    && entry.ean == endColumn
                    )
                {
                    //yes
                    found = true;

                    //a registered range is always built
                    build = true;
                    //found
                    break;
                }
            }

            //if not found
            if (!found)
            {
                //makes null
                entry = null;

                //register new range only if register is true
                if (register)
                {
                    //creates new collection
                    entry = new RangeValueCaching.CacheEntry();

                    //assigns the properties
                    entry.yiPNpruUd = sheetIndex;
                    // These field assignments must mirror the comparison in the lookup loop above,
                    // or registered entries would never be found again.
                    entry.cnsZcMBPg = startRow;
                    entry.jKcuwmi8H = startColumn;
                    entry.sWWc4RHLu = endRow;
                    entry.ean = endColumn;

                    //adds to collection of ranges
                    if (iterationStates.Count >= 20)
                        iterationStates.RemoveAt(0);

                    // Once there are 20 entries, the oldest is evicted first, so a repeated lookup
                    // can miss and rebuild a range that was used earlier.
                    iterationStates.Add(entry);
                }
            }
            else
            {
                //otherwise reset the array, so that it is not returned from the collection
                if (entry.s1fPpbdWP == true)
                    entry.RplDdZxkL = null;
            }

            //checks the flag
            if (build == false || entry == null)
                //simply returns the collection
                return entry;

            //checks if the array exists, conversion is requested and not done yet
            if (entry.RplDdZxkL != null && convertCells == true && entry.TqnLV8mgd == false)
            {
                //sets the flag so that conversion is not repeated
                entry.TqnLV8mgd = true;

                //gets the converted array
                object[][] values = (object[][])entry.RplDdZxkL;

                //gets the first dimension
                int rowCount = values.Length;

                //loops through the range
                for (int k = 0; k < rowCount; k++)
                {
                    //gets the array objects
                    object[] rowValues = values[k];

                    //if no row
                    if (rowValues == null)
                    {
                        //continue
                        continue;
                    }

                    //loops through the objects
                    for (int t = 0; t < rowValues.Length; t++)
                    {
                        //gets the object
                        object item = rowValues[t];

                        //checks if the object is a cell
                        if (item != null && item is Cell)
                        {
                            //converts the cell into an immutable cell
                            rowValues[t] = GetCellValue((Cell)item);
                        }
                    }
                }

                //returns the result
                return entry;
            }

            //checks if subject to build
            //and collection is null (being the first time)
            if (build == true && entry.RplDdZxkL == null)
            {
                //subject to conversion
                entry.TqnLV8mgd = convertCells;

                //gets row difference
                int rowCount = endRow - startRow + 1;

                //gets col difference
                int columnCount = endColumn - startColumn + 1;

                //creates a matrix of given size
                object[][] matrix = new object[rowCount][];

                //creates an array equivalent to given cols
                //size of zero row
                matrix[0] = new object[columnCount];

                //gets the worksheet
                Worksheet sheet = workbook.Worksheets[sheetIndex];

                //row collection
                RowCollection rows = sheet.Cells.Rows;

                //safety check for row bound
                if (endRow > GetMaxDataRow(sheetIndex))
                    endRow = GetMaxDataRow(sheetIndex);

                //safety check for column bound
                if (endColumn > sheet.Cells.GetMaxColumnIndex(0))
                    endColumn = sheet.Cells.GetMaxColumnIndex(0);

                //finds the index of the row greater than equal to startRow
                int rowPosition = sheet.Cells.Rows.akc(startRow, endRow);

                //cell
                Cell cell = null;

                //checks if the index is valid, otherwise given range is empty
                //loops through the rows untill the row is less than end index
                if (rowPosition != -1)
                    for (; rowPosition < rows.Count; rowPosition++)
                    {
                        //current row
                        Row row = rows.lCG8vbAyI(rowPosition);

                        //gets the current row
                        int rowIndex = row.Index;

                        //checks the current row is beyond rows
                        if (rowIndex > endRow)
                        {
                            //breaks the loop
                            break;
                        }

                        //difference
                        int offset = rowIndex - startRow;

                        //creates current row array
                        matrix[offset] = new object[columnCount];

                        //iterares untill all cells are covered
                        for (int l = 0; l < columnCount; l++)
                        {
                            //cell
                            cell = row.GetCellOrNull(startColumn + l);

                            //checks if valid
                            if (cell != null)
                            {
                                //checks if the cells are to be converted
                                if (convertCells == true)
                                {
                                    //creates immutable object
                                    matrix[offset][l] = GetCellValue(cell);

                                    //checks the if current cell is an array formula
                                    //this bit is used later to update the cells
                                    if (cell.IsFormula == true && cell.IsIterating() == true)
                                        entry.s1fPpbdWP = true;
                                }
                                else if (cell.IsFormula && cell.GetCalcState() != 2)
                                    //keeps the formula cell itself
                                    matrix[offset][l] = cell;
                                else
                                    //wraps the cell value
                                    matrix[offset][l] = cell.GetCalculationValue();
                            }
                        }
                    }

                //assigns the result
                entry.RplDdZxkL = matrix;
            }

            //returns the result
            return entry;
        }

        //evaluates the given node, resolving cells that belong to an array formula first
        internal object EvaluateFormula2(FormulaTokens3.FormulaNode node, Cell cell)
        {
            //local declarations
            object result = null;

            //checks if self is an array formula cell
            if (cell != null && cell.IsInArray == true)
            {
                //gets bytes
                byte[] data = cell.GetFormulaData();

                //gets row
                int row = BitConverter.ToInt32(data, 5);

                //gets column
                int column = Codecs.ByteReader.wHdZDarrJ(data, 9);

                //if row and col do not match
                if (row != cell.Row || column != cell.Column)
                {
                    //gets precedent cell
                    Cell anchor = cell.GetCells().aju(row, column, false);

                    //check cell type
                    switch (anchor.GetCalcState())
                    {
                        //if formula
                        case 0:
                            //gets tree
                            FormulaTokens3.FormulaNode tree = workbook.Worksheets.GetFormulaManager().ParseCellFormula(anchor);

                            //checks if tree is not null
                            if (tree != null)
                            {
                                //evaluates
                                result = EvaluateFormula2(tree, anchor);

                                // The anchor's result is spread over the whole array range, and
                                // the current cell's own value is then read from it. Because of
                                // this, a cell inside an array formula returns its filled slice
                                // rather than evaluating the node it was given.
                                FormulaManagement.FormulaManager.FillRangeValues(result, anchor);

                                //returns the result of the evaluation
                                return cell.GetCalculationValue();
                            }
                            // A null tree falls through to normal evaluation of the given node.
                            break;
                        // This kind gives #NAME? for every non-anchor cell of the array.
                        case 1:
                            return ErrorValues2.ErrorValue.Name;
                        // The anchor already holds a value, so the cell's current value is
                        // returned without re-evaluating.
                        case 2:
                            //returns the value
                            return cell.GetCalculationValue();
                    }
                }
            }

            //holds the result
            object value;

            //checks the type of the node to process
            switch (node.GetState())
            {
                //if operand
                case FormulaNodeKinds.TokenKind.CellValue:
                    // Result holds an anchor evaluation only when the array branch above ran
                    // without returning, and is otherwise null; only the default case below uses
                    // it.
                    value = EvaluateReference(node, cell);
                    break;
                //if operator
                case FormulaNodeKinds.TokenKind.Formula:
                    // Operator nodes are routed by their operator code.
                    value = DispatchFunction(node, cell);
                    break;
                //if function or name
                case FormulaNodeKinds.TokenKind.Name:
                // Names and functions share one evaluation path.
                case FormulaNodeKinds.TokenKind.Function:
                    value = EvaluateFormula(node, cell);
                    break;
                // Any other node kind yields whatever result holds, which is normally null.
                default:
                    value = result;
                    break;
            }

            //returns the calculated result
            return value;
        }

        //processes the operator
        private object DispatchFunction(FormulaTokens3.FormulaNode node, Cell cell)
        {
            //gets the operator code
            byte operatorCode = node.method_9()[0];

            //checks operation
            switch (operatorCode)
            {
                // Codes 3 and 18 both map to the comparison evaluator, and codes 4 and 19 both map
                // to the signed-operand evaluator.
                case 3:
                    return EvaluateComparison(node, cell);
                case 4:
                    return EvaluateSignedOperand(node, cell);
                case 5:
                    return EvaluateProduct(node, cell);
                case 6:
                    return EvaluateBinaryArithmetic(node, cell);
                case 7:
                    return EvaluateAddition(node, cell);
                case 8:
                    return EvaluateConcatenation(node, cell);
                case 9:
                case 10:
                case 11:
                case 12:
                case 13:
                case 14:
                    // Codes 9 to 14 are the six relational operators; the code itself is passed on
                    // to CompareValues to pick the test.
                    return EvaluateRelational(node, cell);
                // Code 15 is space intersection, code 16 is the union operator, which builds a
                // one-row array, and code 17 is the colon range operator.
                case 15:
                    return EvaluateIntersection(node, cell);
                case 16:
                    return EvaluateArrayConstant(node, cell);
                case 17:
                    return EvaluateRange(node, cell);
                case 18:
                    return EvaluateComparison(node, cell);
                case 19:
                    return EvaluateSignedOperand(node, cell);
                case 20:
                    // Code 20 divides its operand by 100.
                    return EvaluatePercent(node, cell);
                case 21:
                    // Code 21 evaluates its single child unchanged.
                    return EvaluateUnary(node, cell);
                case 22:
                case 23:
                case 24:
                case 25:
                case 26:
                case 27:
                case 28:
                case 29:
                case 30:
                case 31:
                case 32:
                case 33:
                case 34:
                case 35:
                    // Codes 22 to 35 have no handler, so they fall to the null result below.
                    break;
                case 36:
                case 68:
                case 100:
                    // Reference tokens can also arrive as operator nodes under these codes.
                    return EvaluateReference(node, cell);
            }

            //unsupported operator
            return null;
        }

        //evaluates the single operand
        private object EvaluateUnary(FormulaTokens3.FormulaNode node, Cell cell) { return EvaluateFormula2((FormulaTokens3.FormulaNode)node.method_7()[0], cell); }
        
        //applies the percent operation
        private object EvaluatePercent(FormulaTokens3.FormulaNode node, Cell cell)
        {
            //holds core
            object operand = null;

            //gets the expression
            FormulaTokens3.FormulaNode expression = (FormulaTokens3.FormulaNode)node.method_7()[0];

            //top level expression
            //check the type
            switch (expression.GetState())
            {
                //if it is an operator
                case FormulaNodeKinds.TokenKind.Formula:
                    //evluates the expression
                    operand = DispatchFunction(expression, cell);

                    //breaks the type
                    break;
                //if it is a cell
                case FormulaNodeKinds.TokenKind.CellValue:
                    //evaluates the expression
                    operand = EvaluateReference(expression, cell);

                    //breaks the type
                    break;

                //if function or name
                case FormulaNodeKinds.TokenKind.Name:
                    //evluates the expression
                    operand = EvaluateFormula(expression, cell);

                    //breaks the type
                    break;
            }

            //converts the collection
            operand = Conversions.ValueConverter.UakMmRXli(operand, workbook.Settings.Date1904);

            //checks the result
            if (operand == null)
                //returns the value 
                return 0d;

            //checks the value type
            if (Type.GetTypeCode(operand.GetType()) != TypeCode.Double)
                //returns the error
                return ErrorValues2.ErrorValue.Value;

            //returns the calculated value
            return (((double)operand) / 100);
        }

        //applies the union operator
        private object EvaluateArrayConstant(FormulaTokens3.FormulaNode node, Cell cell)
        {
            //holds 1st
            FormulaTokens3.FormulaNode first = (FormulaTokens3.FormulaNode)node.method_7()[0];

            //holds 2nd
            FormulaTokens3.FormulaNode second = (FormulaTokens3.FormulaNode)node.method_7()[1];

            //local variables
            object left, right;

            //checks the type
            left = EvaluateFormula2(first, cell);

            //if error
            if (left is ErrorValues2.ErrorValue)
                //returns the error
                return left;

            //gets the second
            right = EvaluateFormula2(second, cell);

            //if error
            if (right is ErrorValues2.ErrorValue)
                //returns the error
                return right;

            //holds the temperary collection
            ArrayList items = new ArrayList();

            //registers left operand value
            Conversions.ValueConverter.N6ZstFp8Y(items, left);

            //registers right operand value
            Conversions.ValueConverter.N6ZstFp8Y(items, right);

            //creates a matrix object
            object[][] matrix = new object[1][];

            //makes it equal to the collection
            matrix[0] = new object[items.Count];

            //loops through the collection
            for (int k = 0; k < items.Count; k++)
            {
                //copies all elements into array
                matrix[0][k] = items[k];
            }

            //returns a one row array
            return matrix;
        }

        //intersects two ranges
        private object EvaluateIntersection(FormulaTokens3.FormulaNode node, Cell cell)
        {
            ReferenceModels.RangeReference leftRange;
            //holds 1st
            FormulaTokens3.FormulaNode first = (FormulaTokens3.FormulaNode)node.method_7()[0];

            //holds 2nd
            FormulaTokens3.FormulaNode second = (FormulaTokens3.FormulaNode)node.method_7()[1];

            //local variables
            object left, right;

            //checks the type
            left = EvaluateFormula2(first, cell);

            //if error
            if (left is ErrorValues2.ErrorValue)
                //returns the error
                return left;

            //gets the second
            right = EvaluateFormula2(second, cell);

            //if error
            if (right is ErrorValues2.ErrorValue)
                //returns the error
                return right;

            //may be
            if (left is ReferenceModels.RangeReference && right is ReferenceModels.RangeReference)
            {
                //extreact left infor
                leftRange = (ReferenceModels.RangeReference)left;

                //gets right info
                ReferenceModels.RangeReference rightRange = (ReferenceModels.RangeReference)right;

                //checks the sheet index
                if (leftRange.cnsZcMBPg != rightRange.cnsZcMBPg)
                    //in the end no overlapping
                    return ErrorValues2.ErrorValue.Value;

                //gets the intersection area
                object intersection = RangeShifting.RangeShifter.TqnLV8mgd(leftRange.sWWc4RHLu, rightRange.sWWc4RHLu);

                //check if empty
                if (intersection == null)
                    //no area in intersection
                    return ErrorValues2.ErrorValue.Null;

                //checks the context for integrity
                if (node.GetParent() != null && node.GetText() == Resources2.FeatureFlags.IUuZohKNx(342616))
                    //returns a constant as integrity check don't include actual values (just references), that must not be considered in this step
                    //subsequent steps determines this
                    return 1d;

                //gets the area
                CellArea area = (CellArea)intersection;

                //processes the area
                return Evaluate(node, workbook.Worksheets[leftRange.cnsZcMBPg], cell, area.StartRow, area.EndRow, area.StartColumn, area.EndColumn, false);
            }

            //not two ranges
            return null;
        }

        //applies the range operation
        private object EvaluateRange(FormulaTokens3.FormulaNode node, Cell cell)
        {
            bool isArrayContext = false;
            ReferenceModels.RangeReference leftRange;
            ReferenceModels.RangeReference rightRange;
            //holds 1st
            FormulaTokens3.FormulaNode first = (FormulaTokens3.FormulaNode)node.method_7()[0];

            //holds 2nd
            FormulaTokens3.FormulaNode second = (FormulaTokens3.FormulaNode)node.method_7()[1];

            //assume to be area info
            object left, right;

            //checks the type
            left = EvaluateFormula2(first, cell);

            //if error
            if (left is ErrorValues2.ErrorValue)
                //returns the error
                return left;

            //gets the second
            right = EvaluateFormula2(second, cell);

            //if error
            if (right is ErrorValues2.ErrorValue)
                //returns the error
                return right;

            isArrayContext = cell == null || cell.IsInArray == true;

            //check if both are just area strings
            if (cell != null && left is string && right is string
                && CellNameValidation.CellNameValidator.Yy9PYmQ49((string)left) && CellNameValidation.CellNameValidator.Yy9PYmQ49((string)right)
            )
            {
                //local declarations
                int firstRow, firstColumn;
                int secondRow, secondColumn;

                //gets first's area
                Aspose.Cells.CellsHelper.CellNameToIndex((string)left, out firstRow, out firstColumn);

                //gets second's area
                Aspose.Cells.CellsHelper.CellNameToIndex((string)right, out secondRow, out secondColumn);

                //swaps row
                if (firstRow > secondRow)
                {
                    int tempRow = secondRow;
                    secondRow = firstRow;
                    firstRow = tempRow;
                }

                //swaps col
                if (firstColumn > secondColumn)
                {
                    int tempColumn = secondColumn;
                    secondColumn = firstColumn;
                    firstColumn = tempColumn;
                }

                //processes the area
                return Evaluate(node, cell.GetCells().GetWorksheet(), cell, firstRow, secondRow, firstColumn, secondColumn, isArrayContext);
            }

            //checks if both are areas
            else if (left is ReferenceModels.RangeReference && right is ReferenceModels.RangeReference)
            {
                //extreact left infor
                leftRange = (ReferenceModels.RangeReference)left;

                //gets right info
                rightRange = (ReferenceModels.RangeReference)right;
            }
            else
                //returns null indicating wrong operation
                return null;

            //checks the sheet index
            if (leftRange.cnsZcMBPg != rightRange.cnsZcMBPg)
                //no connection between the sheets
                return ErrorValues2.ErrorValue.Value;

            //holds the start row
            int startRow;

            //holds the start col
            int startColumn;

            //holds the end row
            int endRow;

            //holds the end col
            int endColumn;

            //gets smallest row
            startRow = leftRange.sWWc4RHLu.StartRow < rightRange.sWWc4RHLu.StartRow
                ? leftRange.sWWc4RHLu.StartRow
                : rightRange.sWWc4RHLu.StartRow;

            //gets smallest col
            startColumn = leftRange.sWWc4RHLu.StartColumn < rightRange.sWWc4RHLu.StartColumn
                ? leftRange.sWWc4RHLu.StartColumn
                : rightRange.sWWc4RHLu.StartColumn;

            //gets largest row
            endRow = leftRange.sWWc4RHLu.EndRow < rightRange.sWWc4RHLu.EndRow
                ? rightRange.sWWc4RHLu.EndRow
                : leftRange.sWWc4RHLu.EndRow;

            //gets largest col
            endColumn = leftRange.sWWc4RHLu.EndColumn < rightRange.sWWc4RHLu.EndColumn
                ? rightRange.sWWc4RHLu.EndColumn
                : leftRange.sWWc4RHLu.EndColumn;

            //checks for integrity checks
            if (node.GetParent() != null && node.GetText() == Resources2.FeatureFlags.IUuZohKNx(342630))
            {
                //verifies the integrity
                if (endColumn < startColumn || endRow < startRow)
                    //returns the error
                    return ErrorValues2.ErrorValue.Null;

                //returns as integript check
                //subsequent steps determines this
                return 1d;
            }

            //checks if context is null
            if (cell == null)
            {
                //passes the reachest areainfo object
                ReferenceModels.RangeReference result = new ReferenceModels.RangeReference();
                result.cnsZcMBPg = leftRange.cnsZcMBPg;
                result.sWWc4RHLu.StartRow = startRow;
                result.sWWc4RHLu.StartColumn = startColumn;
                result.sWWc4RHLu.EndRow = endRow;
                result.sWWc4RHLu.EndColumn = endColumn;
                
                //returns the object
                return result;
            }

            //just creates the area from the given information
            return Evaluate(node, workbook.Worksheets[leftRange.cnsZcMBPg], cell, startRow, endRow, startColumn, endColumn, isArrayContext);
        }

        //applies the comparison operators
        private object EvaluateRelational(FormulaTokens3.FormulaNode node, Cell cell)
        {
            //holds 1st
            FormulaTokens3.FormulaNode first = (FormulaTokens3.FormulaNode)node.method_7()[0];

            //holds 2nd
            FormulaTokens3.FormulaNode second = (FormulaTokens3.FormulaNode)node.method_7()[1];

            //calcs 1
            object left;

            //check the type
            switch (first.GetState())
            {
                //if this is an operator
                case FormulaNodeKinds.TokenKind.Formula:
                    left = DispatchFunction(first, cell);
                    break;
                //if this is a cell reference
                case FormulaNodeKinds.TokenKind.CellValue:
                    left = EvaluateReference(first, cell);
                    break;
                //if function or name
                case FormulaNodeKinds.TokenKind.Name:
                    left = EvaluateFormula(first, cell);
                    break;
                //otherwise
                default:
                    //null
                    left = null;
                    break;
            }

            //calcs 2
            object right;

            //check the type
            switch (second.GetState())
            {
                //if this is an operator
                case FormulaNodeKinds.TokenKind.Formula:
                    right = DispatchFunction(second, cell);
                    break;
                //if this is a cell reference
                case FormulaNodeKinds.TokenKind.CellValue:
                    right = EvaluateReference(second, cell);
                    break;
                //if function or name
                case FormulaNodeKinds.TokenKind.Name:
                    right = EvaluateFormula(second, cell);
                    break;
                //otherwise
                default:
                    //null
                    right = null;
                    break;
            }

            //checks if the first arg is an array
            if (left is object[][])
            {
                //holds first
                object[][] leftArray = (object[][])left;

                //holds the new collection
                object[][] results = new object[leftArray.Length][];

                //holds the columns in left/first array
                int columnCount = leftArray[0].Length;

                //loops through the collection
                for (int l = 0; l < leftArray.Length; l++)
                {
                    //gets the array row value
                    object[] leftRow = leftArray[l];

                    //creates the result row
                    results[l] = new object[columnCount];

                    //checks if left row is null
                    if (leftRow == null)
                    {
                        //holds the compared value
                        object blankResult = CompareValues(null, right, node.method_9()[0]);

                        //fills the row with the value
                        for (int k = 0; k < columnCount; k++)
                            results[l][k] = blankResult;

                        //continues
                        continue;
                    }

                    //loops throguh the row
                    for (int k = 0; k < leftRow.Length; k++)
                    {
                        //gets the array value
                        object item = leftRow[k];

                        //applies the operator on left operand
                        results[l][k] = CompareValues(item, right, node.method_9()[0]);
                    }
                }

                //returns the array
                return results;
            }

            //checks the second one's type
            else if (right is object[][])
            {
                //holds a collection
                object[][] rightArray = (object[][])right;

                //holds the new collection
                object[][] results = new object[rightArray.Length][];

                //holds the columns in right/second array
                int columnCount = rightArray[0].Length;

                //loops through the collection
                for (int l = 0; l < rightArray.Length; l++)
                {
                    //gets the array row value
                    object[] rightRow = rightArray[l];

                    //creates the result row
                    results[l] = new object[columnCount];

                    //checks if base object is null
                    if (rightRow == null)
                    {
                        //gets the base value
                        object blankResult = CompareValues(left, null, node.method_9()[0]);

                        //fills the row with the base object
                        for (int k = 0; k < columnCount; k++)
                            results[l][k] = blankResult;

                        //just continue
                        continue;
                    }

                    //loops through the row
                    for (int k = 0; k < rightRow.Length; k++)
                    {
                        //gets the row object
                        object item = rightRow[k];

                        //registers the operation
                        results[l][k] = CompareValues(left, item, node.method_9()[0]);
                    }
                }

                //returns the collection
                return results;
            }

            //may be both are single values
            if (cell != null && cell.GetCells().GetWorksheet().IsTransitionEvaluation())
            {
                //checks for empty string
                if (left != null && left is string && ((string)left).Trim() == string.Empty)
                    //converts to zero
                    left = 0d;

                //checks for empty string
                if (right != null && right is string && ((string)right).Trim() == string.Empty)
                    //converts to zero
                    right = 0d;
            }

            //applies the operation
            return CompareValues(left, right, node.method_9()[0]);
        }

        /// <summary>
        /// The number an argument node stands for: its value converted as ValueConverter.ToNumber
        /// converts (an array by its first item, a blank as 0), or the error value.
        /// </summary>
        internal object EvaluateToNumber(FormulaTokens3.FormulaNode node, Cell cell)
        {
            object value = EvaluateFormula2(node, cell);
            return Conversions.ValueConverter.ToNumber(value, this.tXQulkerJN.Settings.Date1904);
        }

        internal object EvaluateNumber(FormulaTokens3.FormulaNode node, Cell cell)
        {
            return EvaluateToNumber(node, cell);
        }

        /// <summary>
        /// The handlers of the function table that are written under other names: the same
        /// branch of the second evaluator's table calls the matching handler (its absolute value,
        /// character code and period payment), which these hold here.
        /// </summary>
        private object EvaluateUnaryNumber(FormulaTokens3.FormulaNode node, Cell cell)
        {
            return CalcAbs(node, cell);
        }

        private object EvaluateTextCode(FormulaTokens3.FormulaNode node, Cell cell)
        {
            return EvaluateCharCode(node, cell);
        }

        private object EvaluateSeriesIntercept(FormulaTokens3.FormulaNode node, Cell cell)
        {
            return EvaluatePaymentForPeriod(node, cell);
        }

        /// <summary>
        /// Shifts a date serial by a number of units, 1 by default, as the second evaluator's
        /// handler at the same table position (EvaluateDateShift) does: the serial is read in the
        /// workbook's date system and a fractional count is truncated toward zero.
        /// </summary>
        private object EvaluateCalendarFunction(FormulaTokens3.FormulaNode node, Cell cell)
        {
            if (node.method_7() == null || node.method_7().Count < 1 || node.method_7().Count > 2)
            {
                throw new CellsException(ExceptionType.Formula, "函数调用错误，发生于" + cell.GetCells().GetWorksheet().Name + "!" + cell.Name);
            }
            object value = Conversions.ValueConverter.BQYpk0n6i(this.tXQulkerJN, EvaluateFormula2((FormulaTokens3.FormulaNode)node.method_7()[0], cell), true);
            if (value is ErrorValues2.ErrorValue)
            {
                return value;
            }
            DateTime date = CellsHelper.GetDateTimeFromDouble((double)value, this.tXQulkerJN.Settings.Date1904);
            int count = 1;
            if (node.method_7().Count > 1)
            {
                value = Conversions.ValueConverter.BQYpk0n6i(this.tXQulkerJN, EvaluateFormula2((FormulaTokens3.FormulaNode)node.method_7()[1], cell), true);
                if (value is ErrorValues2.ErrorValue)
                {
                    return value;
                }
                count = (int)FormulaNumberConversion.NumberConverter.ToDouble(value);
            }
            return FormulaArrayHelpers.ArrayFunctions.ShiftDate(date, count);
        }
    }
}
