using System;
using System.Collections.Generic;
using System.Text;
using Aspose.Cells;

namespace LegacyFormulaEvaluation
{
    internal partial class FormulaEvaluator
    {
        /// <summary>
        /// Resolves a reference token to its row, column, book index and sheet index.
        /// </summary>
        /// <param name="node">the reference token</param>
        /// <param name="b">current processing cell</param>
        /// <returns>Row, column, book index and sheet index, or null</returns>
        private int[] ResolveReference(FormulaTokens3.FormulaNode node, Cell b)
        {
            // Null is returned for unlisted token types, so every caller has to check for null
            // before indexing.
            int[] num = null;
            int sheetIndex = 0;
            // With no current cell, the sheet, row and column all start at 0.
            if (b != null)
            {
                sheetIndex = b.GetCells().GetWorksheet().Index;
            }
            int externIndex = 0;
            int bookIndex = Workbook.Worksheets.GetSelfBookIndex();
            int row = 0;
            int column = 0;
            if (b != null)
            {
                row = b.Row;
                column = b.Column;
            }

            switch (node.GetData()[0])
            {
                case 58:
                case 90:
                case 122:
                    num = new int[4];
                    // Bytes 1 and 2 hold a little-endian 16-bit extern-sheet index; for bytes 0x05
                    // and 0x01 that gives 5 + 1 * 256 = 261.
                    externIndex = (int)((ushort)(((int)node.GetData()[1] & 255) | ((int)node.GetData()[2] & 255) << 8));
                    // For this group, the book and the sheet come from the extern-sheet table, not
                    // from the current cell, so the reference can point at another sheet or book.
                    bookIndex = Workbook.Worksheets.GetExternSheets().GetBookIndex(externIndex);
                    sheetIndex = Workbook.Worksheets.GetExternSheets().GetSheetIndex(externIndex);
                    // The row is an unsigned 16-bit little-endian value, so it is always between 0
                    // and 65535.
                    num[0] = (int)((ushort)(((int)node.GetData()[3] & 255) | ((int)node.GetData()[4] & 255) << 8));
                    // The column is a single byte here, so it is always between 0 and 255.
                    num[1] = (int)node.GetData()[5];
                    num[2] = bookIndex;
                    num[3] = sheetIndex;
                    break;

                case 59:
                case 91:
                case 123:
                    num = new int[4];
                    externIndex = (int)((ushort)(((int)node.GetData()[1] & 255) | ((int)node.GetData()[2] & 255) << 8));
                    bookIndex = Workbook.Worksheets.GetExternSheets().GetBookIndex(externIndex);
                    sheetIndex = Workbook.Worksheets.GetExternSheets().GetSheetIndex(externIndex);
                    num[0] = (int)((ushort)(((int)node.GetData()[3] & 255) | ((int)node.GetData()[4] & 255) << 8));
                    // This group has the same layout as the one above, except that the column byte
                    // sits at offset 7 instead of 5.
                    num[1] = (int)node.GetData()[7];
                    num[2] = bookIndex;
                    num[3] = sheetIndex;
                    break;

                case 44:
                case 76:
                case 108:
                    num = new int[4];
                    // The row and column are worked out from the current cell's row and column
                    // together with the flag byte at offset 4, so the same token can give
                    // different results in different cells.
                    num[0] = RangeOffsets.RangeOffsetHelper.GetRow(node.GetData(), 1, row, node.GetData()[4]);
                    num[1] = RangeOffsets.RangeOffsetHelper.GetColumn(node.GetData(), 3, column, node.GetData()[4]);
                    num[2] = bookIndex;
                    num[3] = sheetIndex;
                    break;

                case 45:
                case 77:
                case 109:
                    num = new int[4];
                    // Same as the group above, but the column starts at offset 5 and the flag byte
                    // sits at offset 6.
                    num[0] = RangeOffsets.RangeOffsetHelper.GetRow(node.GetData(), 1, row, node.GetData()[6]);
                    num[1] = RangeOffsets.RangeOffsetHelper.GetColumn(node.GetData(), 5, column, node.GetData()[6]);
                    num[2] = bookIndex;
                    num[3] = sheetIndex;
                    break;

                case 35:
                case 67:
                case 99:
                {
                    // The stored name index is one-based, so 1 is subtracted before indexing
                    // Names.
                    int num13 = (int)((ushort)(((int)node.GetData()[1] & 255) | ((int)node.GetData()[2] & 255) << 8)) - 1;
                    Name name = Workbook.Worksheets.Names[num13];
                    Range range = name.GetRange();
                    // A name that does not resolve to a range gives null, and callers treat null
                    // as "no reference".
                    if (range == null)
                    {
                        return null;
                    }
                    num = new int[4];

                    // Only the top-left corner of the named range is reported; the sheet comes
                    // from the range itself, not from the current cell.
                    num[0] = range.FirstRow;
                    num[1] = range.FirstColumn;
                    num[2] = bookIndex;
                    num[3] = range.Worksheet.Index;
                    break;
                }

                case 36:
                case 68:
                case 100:
                    num = new int[4];

                    // Row is an unsigned 16-bit little-endian value from bytes 1 and 2; the book
                    // and sheet stay those of the current cell.
                    num[0] = (int)((ushort)(((int)node.GetData()[1] & 255) | ((int)node.GetData()[2] & 255) << 8));
                    num[1] = (int)node.GetData()[3];
                    num[2] = bookIndex;
                    num[3] = sheetIndex;
                    break;

                case 37:
                case 69:
                case 101:
                    num = new int[4];
                    num[0] = (int)((ushort)(((int)node.GetData()[1] & 255) | ((int)node.GetData()[2] & 255) << 8));
                    // The first row and column sit at offsets 1 and 5, so any end coordinates
                    // stored between them are ignored.
                    num[1] = (int)node.GetData()[5];
                    num[2] = bookIndex;
                    num[3] = sheetIndex;
                    break;
            }

            // Stays null for any token type not listed above. Otherwise the array always holds {
            // row, column, book index, sheet index }, with row and column zero-based.
            return num;
        }

        /// <summary>
        /// Evaluates the CELL function: returns the requested information about a cell.
        /// </summary>
        /// <param name="node">the function token</param>
        /// <param name="b">current processing cell</param>
        /// <returns>The requested cell information</returns>
        private object EvaluateCellFunction(FormulaTokens3.FormulaNode node, Cell b)
        {
            if (b != null)
            {
                // CELL is registered as volatile so that it is recalculated every time, because
                // its result can depend on state outside its arguments.
                Workbook.CalcEngine.AddVolatileCell(b);
            }

            // CELL takes one or two arguments; any other count throws instead of returning an
            // error value.
            int num = node.GetArguments().Count;
            switch (num)
            {
                case 1:
                case 2:
                    break;

                default:
                    throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.GetString(338924) + b.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.GetString(338966) + b.Name);
            }

            FormulaTokens3.FormulaNode expDes = (FormulaTokens3.FormulaNode)node.GetArguments()[0];
            object obj = EvaluateCell(expDes, b);
            if (!(obj is string))
            {
                return ErrorValues2.ErrorValue.Value;
            }

            string text = (string)obj;
            // The info type is compared case-insensitively by upper-casing it before the lookup.
            string a2 = text.ToUpper();

            // The lookup table is built lazily once and cached, so later calls only do a
            // dictionary lookup.
            if (Caches.LookupCache.CellInfoTypes == null)
            {
                Dictionary<string, int> dictionary = new Dictionary<string, int>(12);
                dictionary.Add(Resources2.FeatureFlags.GetString(338972), 0);
                dictionary.Add(Resources2.FeatureFlags.GetString(338982), 1);
                dictionary.Add(Resources2.FeatureFlags.GetString(338992), 2);
                dictionary.Add(Resources2.FeatureFlags.GetString(339012), 3);
                dictionary.Add(Resources2.FeatureFlags.GetString(339030), 4);
                dictionary.Add(Resources2.FeatureFlags.GetString(339046), 5);
                dictionary.Add(Resources2.FeatureFlags.GetString(339062), 6);
                dictionary.Add(Resources2.FeatureFlags.GetString(339080), 7);
                dictionary.Add(Resources2.FeatureFlags.GetString(339100), 8);
                dictionary.Add(Resources2.FeatureFlags.GetString(339112), 9);
                dictionary.Add(Resources2.FeatureFlags.GetString(339126), 10);
                dictionary.Add(Resources2.FeatureFlags.GetString(339140), 11);
                Caches.LookupCache.CellInfoTypes = dictionary;
            }

            int num2;
            // An unknown info type gives an empty string rather than an error value.
            if (!Caches.LookupCache.CellInfoTypes.TryGetValue(a2, out num2))
            {
                return "";
            }

            switch (num2)
            {
                case 0:
                {
                    // With one argument, the current cell is used; the result is one-based, so
                    // column index 2 gives 3.
                    if (num == 1)
                    {
                        return b.Column + 1;
                    }
                    int[] array = this.ResolveReference((FormulaTokens3.FormulaNode)node.GetArguments()[1], b);
                    if (array == null)
                    {
                        // An unresolvable reference gives an empty string.
                        return "";
                    }
                    return array[1] + 1;
                }

                case 1:
                {
                    if (num == 1)
                    {
                        return b.Row + 1;
                    }
                    int[] array2 = this.ResolveReference((FormulaTokens3.FormulaNode)node.GetArguments()[1], b);
                    if (array2 == null)
                    {
                        return "";
                    }
                    return array2[0] + 1;
                }

                // The file name is split at its last backslash and the file part is wrapped in
                // brackets, followed by the sheet name. For "C:\\a\\b.xls" on Sheet1 this gives
                // "C:\\a\\[b.xls]Sheet1".
                case 2:
                {
                    string fileName = this.Workbook.FileName;
                    // An unsaved workbook with no file name gives an empty string.
                    if (fileName == null || fileName == "")
                    {
                        return "";
                    }
                    // When there is no backslash, num3 is -1, so the directory part is empty and
                    // the whole name goes inside the brackets.
                    int num3 = fileName.LastIndexOf('\\');
                    StringBuilder stringBuilder = new StringBuilder();
                    stringBuilder.Append(fileName.Substring(0, num3 + 1));
                    stringBuilder.Append('[');
                    stringBuilder.Append(fileName.Substring(num3 + 1));
                    stringBuilder.Append(']');
                    if (node.GetArguments().Count == 1)
                    {
                        stringBuilder.Append(b.GetCells().GetWorksheet().Name);
                    }
                    else
                    {
                        object obj2 = EvaluateCell((FormulaTokens3.FormulaNode)node.GetArguments()[1], b);
                        // If the second argument does not evaluate to a range reference, the
                        // current cell's sheet is used instead.
                        if (obj2 != null && obj2 is ReferenceModels.RangeReference)
                        {
                            stringBuilder.Append(this.Workbook.Worksheets[((ReferenceModels.RangeReference)obj2).SheetIndex].Name);
                        }
                        else
                        {
                            stringBuilder.Append(b.GetCells().GetWorksheet().Name);
                        }
                    }
                    return stringBuilder.ToString();
                }

                case 3:
                {
                    if (num == 1)
                    {
                        // The address is built from the column letters and the one-based row, so
                        // column 2 and row 0 give the letters for column 2 followed by 1.
                        return Resources2.FeatureFlags.GetString(339166) + CellsHelper.ColumnIndexToName(b.Column) + Resources2.FeatureFlags.GetString(339172) + (b.Row + 1).ToString();
                    }
                    int[] array3 = this.ResolveReference((FormulaTokens3.FormulaNode)node.GetArguments()[1], b);
                    if (array3 != null)
                    {
                        int num4 = array3[0];
                        int num5 = array3[1];
                        return Resources2.FeatureFlags.GetString(339178) + CellsHelper.ColumnIndexToName(num5) + Resources2.FeatureFlags.GetString(339184) + (num4 + 1).ToString();
                    }
                    return "";
                }

                // These info types need a target cell, which is resolved below.
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                case 9:
                case 10:
                case 11:
                    break;

                default:
                    return "";
            }

            // The cell stays null when the reference cannot be resolved or points to another book
            // or to a sheet index that is out of range; the info helpers then receive null.
            Cell cell = null;
            if (node.GetArguments().Count == 1)
            {
                cell = b;
            }
            else
            {
                int[] array4 = this.ResolveReference((FormulaTokens3.FormulaNode)node.GetArguments()[1], b);
                if (array4 != null)
                {
                    int num6 = array4[2];
                    int num7 = array4[3];
                    // Only references into this workbook with a valid sheet index are followed.
                    if (num6 == this.Workbook.Worksheets.GetSelfBookIndex() && num7 >= 0 && num7 < this.Workbook.Worksheets.Count)
                    {
                        // This info type is answered from the column width, not from a cell, and
                        // is rounded half up to a whole number, so 8.43 gives 8 and 8.5 gives 9.
                        if (a2 == Resources2.FeatureFlags.GetString(339190))
                        {
                            return (double)(int)(this.Workbook.Worksheets[num7].Cells.GetColumnWidth(array4[1]) + 0.5);
                        }
                        // CheckCell is used so that looking up the cell does not create a new one.
                        cell = this.Workbook.Worksheets[num7].Cells.CheckCell(array4[0], array4[1]);
                    }
                }
            }

            if (Caches.LookupCache.CellInfoProperties == null)
            {
                Dictionary<string, int> dictionary2 = new Dictionary<string, int>(8);

                dictionary2.Add(Resources2.FeatureFlags.GetString(339204), 0);
                dictionary2.Add(Resources2.FeatureFlags.GetString(339220), 1);
                dictionary2.Add(Resources2.FeatureFlags.GetString(339240), 2);
                dictionary2.Add(Resources2.FeatureFlags.GetString(339256), 3);
                dictionary2.Add(Resources2.FeatureFlags.GetString(339274), 4);
                dictionary2.Add(Resources2.FeatureFlags.GetString(339286), 5);
                dictionary2.Add(Resources2.FeatureFlags.GetString(339300), 6);
                dictionary2.Add(Resources2.FeatureFlags.GetString(339314), 7);
                Caches.LookupCache.CellInfoProperties = dictionary2;
            }

            int num8;
            // An info type found in the first table but not in this one gives a #VALUE! style
            // error.
            if (Caches.LookupCache.CellInfoProperties.TryGetValue(a2, out num8))
            {
                switch (num8)
                {
                    case 0:
                        return CellInformationFunctions.CellInfoFunctions.GetInfo0(cell);
                    case 1:
                        return CellInformationFunctions.CellInfoFunctions.GetInfo1(cell);
                    case 2:
                        return CellInformationFunctions.CellInfoFunctions.GetInfo2(cell);
                    case 3:
                        return CellInformationFunctions.CellInfoFunctions.GetInfo3(cell);
                    case 4:
                        return CellInformationFunctions.CellInfoFunctions.GetInfo4(cell);
                    case 5:
                        return CellInformationFunctions.CellInfoFunctions.GetInfo5(cell);
                    case 6:
                        return CellInformationFunctions.CellInfoFunctions.GetInfo6(cell);
                    case 7:
                        return CellInformationFunctions.CellInfoFunctions.GetInfo7(cell);
                }
            }
            return ErrorValues2.ErrorValue.Value;
        }

        /// <summary>
        /// Evaluates the CHAR function: returns the character for a code between 1 and 255.
        /// </summary>
        /// <param name="node">the function token</param>
        /// <param name="cell">current processing cell</param>
        /// <returns>The character as string, or an error value</returns>
        private object EvaluateCharFunction(FormulaTokens3.FormulaNode node, Cell cell)
        {
            FormulaTokens3.FormulaNode expDes = (FormulaTokens3.FormulaNode)node.GetArguments()[0];
            object obj = EvaluateCell(expDes, cell);
            // An empty argument is a #VALUE! error, not character 0.
            if (obj == null)
            {
                return ErrorValues2.ErrorValue.Value;
            }
            if (obj is ErrorValues2.ErrorValue)
            {
                return obj;
            }

            int charCode = 0;
            switch (Type.GetTypeCode(obj.GetType()))
            {
                case TypeCode.Double:
                    // The fraction is truncated, so 65.9 gives code 65. Only codes 1 to 255 are
                    // accepted.
                    charCode = (int)FormulaNumberConversion.NumberConverter.ToDouble(obj);
                    if (charCode <= 0 || charCode > 255)
                    {
                        return ErrorValues2.ErrorValue.Value;
                    }
                    break;

                case TypeCode.DateTime:
                    // A date is converted to its serial number using the workbook's 1900 or 1904
                    // date system before the range check.
                    charCode = (int)CellsHelper.GetDoubleFromDateTime((DateTime)obj, this.Workbook.Settings.Date1904);
                    if (charCode <= 0 || charCode > 255)
                    {
                        return ErrorValues2.ErrorValue.Value;
                    }
                    break;

                case TypeCode.String:
                {
                    string text = (string)obj;
                    // Non-numeric text is rejected before parsing; the catch covers any parse
                    // failure that still slips through.
                    if (!NumericTextParsing.NumericText.IsNumeric(text))
                    {
                        return ErrorValues2.ErrorValue.Value;
                    }
                    try
                    {
                        charCode = (int)double.Parse(text);
                        if (charCode <= 0 || charCode > 255)
                        {
                            return ErrorValues2.ErrorValue.Value;
                        }
                    }
                    catch
                    {
                        return ErrorValues2.ErrorValue.Value;
                    }
                    break;
                }

                // TRUE counts as code 1, and FALSE is an error because it would be code 0.
                case TypeCode.Boolean:
                    if (!(bool)obj)
                    {
                        return ErrorValues2.ErrorValue.Value;
                    }
                    charCode = 1;
                    break;

                default:
                    return ErrorValues2.ErrorValue.Value;
            }
            // The code is cast straight to a UTF-16 char, so codes 128 to 255 give the matching
            // Latin-1 code points.
            return ((char)charCode).ToString();
        }

        /// <summary>
        /// Choose a possible value as current calculated cell value from several optional choices list.
        /// There must be at least 2 or at most 30  parameters for this function.
        /// </summary>
        /// <param name="node">the function token</param>
        /// <param name="cell">current processing cell</param>
        /// <returns>The final value chosen from value list</returns>
        private object EvaluateChoose(FormulaTokens3.FormulaNode node, Cell cell)
        {
            // Between 2 and 30 arguments are required, meaning an index plus 1 to 29 choices; any
            // other count throws.
            if (node.GetArguments() == null || node.GetArguments().Count < 2 || node.GetArguments().Count > 30)
            {
                throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.GetString(339340) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.GetString(339382) + cell.Name);
            }

            object exp = this.EvaluateCell((FormulaTokens3.FormulaNode)node.GetArguments()[0], cell);
            // An empty index is an error instead of being treated as 0.
            if (exp == null)
            {
                return ErrorValues2.ErrorValue.Value;
            }
            // Converting to a number turns dates and booleans into numbers first; text that cannot
            // be converted stays a string and is rejected below.
            exp = Conversions.ValueConverter.ToNumeric(exp, this.Workbook.Settings.Date1904);

            if (exp is ErrorValues2.ErrorValue)
            {
                return exp;
            }

            if (exp is string)
            {
                return ErrorValues2.ErrorValue.Value;
            }

            // The index is truncated, so 2.9 selects the second choice.
            int num = (int)FormulaNumberConversion.NumberConverter.ToDouble(exp);

            if (num <= 0)
            {
                return ErrorValues2.ErrorValue.Value;
            }

            // Argument 0 is the index itself, so valid indexes run from 1 to Count - 1. With 4
            // arguments, 3 is the largest.
            if (num >= node.GetArguments().Count)
            {
                return ErrorValues2.ErrorValue.Value;
            }
            // Only the chosen argument is evaluated, so the other choices are never computed.
            return this.EvaluateCell((FormulaTokens3.FormulaNode)node.GetArguments()[num], cell);
        }

        /// <summary>
        /// Returns the number rounded up to the nearest multiple of significance.
        /// </summary>
        /// <param name="node">the function token</param>
        /// <param name="cell">current processing cell</param>
        /// <returns>The final value</returns>
        private object EvaluateCeiling(FormulaTokens3.FormulaNode node, Cell cell)
        {
            if (node.GetArguments().Count != 2)
                throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.GetString(339388) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.GetString(339430) + cell.Name);

            object obj = this.EvaluateCell((FormulaTokens3.FormulaNode)node.GetArguments()[0], cell);

            // An empty number or significance gives 0 instead of an error.
            if (obj == null)
                return 0.0;

            obj = Conversions.ValueConverter.ToNumeric(obj, this.Workbook.Settings.Date1904);

            if (obj is ErrorValues2.ErrorValue)
            {
                return obj;
            }

            if (obj is string)
            {
                return ErrorValues2.ErrorValue.Value;
            }

            double number = (double)obj;

            object obj2 = this.EvaluateCell((FormulaTokens3.FormulaNode)node.GetArguments()[1], cell);

            if (obj2 == null)
            {
                return 0.0;
            }

            obj2 = Conversions.ValueConverter.ToNumeric(obj2, this.Workbook.Settings.Date1904);

            if (obj2 is ErrorValues2.ErrorValue)
            {
                return obj2;
            }
            if (obj2 is string)
            {
                return ErrorValues2.ErrorValue.Value;
            }
            double significance = (double)obj2;

            // A zero number or significance gives 0 rather than a division by zero.
            if (number != 0.0 && significance != 0.0)
            {
                // Rounding is done on the quotient, so 7 with significance 2 gives ceil(3.5) = 4,
                // and the result is 8.
                double num = System.Math.Ceiling(number / significance);

                // A negative quotient, meaning the number and the significance have opposite
                // signs, gives #NUM!. For example, -7 with 2 gives ceil(-3.5) = -3.
                if (num < 0.0)
                {
                    return ErrorValues2.ErrorValue.Num;
                }

                return num * significance;
            }

            return 0.0;
        }

        /// <summary>
        /// Evaluates the AND function: returns true only if all logical arguments are true.
        /// </summary>
        /// <param name="node">the function token</param>
        /// <param name="cell">current processing cell</param>
        /// <returns>The logical result, or an error value</returns>
        private object EvaluateAnd(FormulaTokens3.FormulaNode node, Cell cell)
        {
            // AND accepts 1 to 30 arguments; any other count throws.
            if (node.GetArguments().Count == 0 || node.GetArguments().Count > 30)
            {
                throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.GetString(339436) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.GetString(339478) + cell.Name);
            }

            // count tracks how many arguments supplied a logical value. When none did, the result
            // is #VALUE!.
            int count = 0;
            object a2 = null;
            bool flag = true;
            for (int num = 0; num < node.GetArguments().Count; num++)
            {
                FormulaTokens3.FormulaNode token = (FormulaTokens3.FormulaNode)node.GetArguments()[num];
                a2 = this.EvaluateCell(token, cell);
                if (a2 == null)
                {
                    // An empty value from this token type counts as FALSE.
                    if (token.GetData()[0] == 22)
                    {
                        flag = false;
                        count++;
                    }
                    continue;
                }
                // An error in any argument is returned at once, even after the result is already
                // FALSE.
                if (a2 is ErrorValues2.ErrorValue)
                {
                    return a2;
                }

                // Once the result is FALSE, later scalar arguments are still counted but are no
                // longer examined for their value.
                if (!flag)
                {
                    count++;
                    continue;
                }

                switch (Type.GetTypeCode(a2.GetType()))
                {
                    case TypeCode.Double:
                        if ((double)a2 == 0.0)
                        {
                            flag = false;
                        }
                        count++;
                        continue;

                    case TypeCode.String:
                        // Text from a literal string or a reference is skipped. Any other text is
                        // a #VALUE! error.
                        if (token.GetData()[0] == 34 || Conversions.ValueConverter.IsReferenceToken(token.GetData()[0]))
                        {
                            continue;
                        }
                        return ErrorValues2.ErrorValue.Value;

                    case TypeCode.Int32:
                        if ((int)a2 == 0)
                        {
                            flag = false;
                        }
                        count++;
                        continue;

                    case TypeCode.Boolean:
                        if (!(bool)a2)
                        {
                            flag = false;
                        }
                        count++;
                        continue;

                    // A date counts as a value but never makes the result FALSE.
                    case TypeCode.DateTime:
                        count++;
                        continue;
                }

                // Other scalar types are ignored without being counted.
                if (!(a2 is Array))
                {
                    continue;
                }

                Array array = (Array)a2;
                bool flag2 = false;
                // The array is treated as rows of values. Only numbers and booleans decide the
                // result; text and empty entries are skipped.
                for (int num4 = 0; num4 < array.Length; num4++)
                {
                    Array rowValues = (Array)array.GetValue(num4);
                    if (rowValues == null)
                    {
                        continue;
                    }

                    for (int num5 = 0; num5 < rowValues.Length; num5++)
                    {
                        object obj = rowValues.GetValue(num5);
                        if (obj == null)
                        {
                            continue;
                        }
                        if (obj is ErrorValues2.ErrorValue)
                        {
                            return obj;
                        }
                        if (!flag)
                        {
                            continue;
                        }

                        switch (Type.GetTypeCode(obj.GetType()))
                        {
                            case TypeCode.Int32:
                                if ((int)obj == 0)
                                {
                                    flag = false;
                                }
                                flag2 = true;
                                break;
                            case TypeCode.Boolean:
                                if (!(bool)obj)
                                {
                                    flag = false;
                                }
                                flag2 = true;
                                break;
                            case TypeCode.Double:
                                if ((double)obj == 0.0)
                                {
                                    flag = false;
                                }
                                flag2 = true;
                                break;
                        }
                    }
                }
                // An array counts once, and only if it held at least one number or boolean.
                if (flag2)
                {
                    count++;
                }
            }

            if (count == 0)
            {
                return ErrorValues2.ErrorValue.Value;
            }
            return flag;
        }

        /// <summary>
        /// Calculate the average value of parameters.
        /// </summary>
        /// <param name="node">the function token</param>
        /// <param name="cell">current processing cell</param>
        /// <returns>average value of parameters.</returns>
        private object EvaluateAverage(FormulaTokens3.FormulaNode node, Cell cell)
        {
            // AVERAGE with no arguments throws.
            if (node.GetArguments().Count == 0)
                throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.GetString(339484) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.GetString(339526) + cell.Name);

            double sum = 0.0;
            int num = 0;
            for (int num2 = 0; num2 < node.GetArguments().Count; num2++)
            {
                FormulaTokens3.FormulaNode token = (FormulaTokens3.FormulaNode)node.GetArguments()[num2];
                object left = this.EvaluateCell(token, cell);
                if (left == null)
                {
                    continue;
                }

                // Inside arrays only numbers and dates are averaged. Text, booleans and empty
                // entries are neither added nor counted.
                if (left is Array)
                {
                    Array array = (Array)left;
                    for (int num3 = 0; num3 < array.Length; num3++)
                    {
                        Array array2 = (Array)array.GetValue(num3);
                        for (int num4 = 0; num4 < array2.Length; num4++)
                        {
                            object obj = array2.GetValue(num4);
                            if (obj == null)
                            {
                                continue;
                            }
                            if (obj is ErrorValues2.ErrorValue)
                            {
                                // The first error value found inside an array is returned at once.
                                return obj;
                            }
                            switch (Type.GetTypeCode(obj.GetType()))
                            {
                                case TypeCode.Double:
                                    sum += (double)obj;
                                    num++;
                                    break;

                                case TypeCode.DateTime:
                                    sum += CellsHelper.GetDoubleFromDateTime((DateTime)obj, this.Workbook.Settings.Date1904);
                                    num++;
                                    break;
                            }
                        }
                    }
                    // recursionDepth is reset after each argument so that a value left by one
                    // argument does not change the count for the next.
                    recursionDepth = 0;
                    continue;
                }

                if (left is ErrorValues2.ErrorValue)
                {
                    return left;
                }
                bool flag = true;
                if (token.GetData() != null)
                {
                    byte tokenType = token.GetData()[0];
                    // For these token types, flag is passed as false to the conversion to a
                    // number, so they are converted differently from other tokens.
                    if (tokenType == 11 || tokenType == 23 || tokenType == 29 || tokenType == 33 || tokenType == 34)
                    {
                        flag = false;
                    }
                }

                left = Conversions.ValueConverter.ToDouble(this.Workbook, left, flag);
                if (left is ErrorValues2.ErrorValue)
                {
                    return left;
                }
                sum += (double)left;
                // A scalar argument normally adds 1 to the count. recursionDepth adds the extra
                // values that were summed into it while it was evaluated.
                num += recursionDepth + 1;
                recursionDepth = 0;
            }

            // When nothing was counted, the result is #DIV/0!.
            if (num == 0)
            {
                return ErrorValues2.ErrorValue.DivideByZero;
            }

            sum /= (double)num;

            // The reset here keeps recursionDepth at 0 for the next function that is evaluated.
            recursionDepth = 0;
            return sum;
        }

        /// <summary>
        /// Returns the cosine value.
        /// </summary>
        /// <param name="node">the function token</param>
        /// <param name="cell">current processing cell</param>
        /// <returns>cosine value.</returns>
        private object EvaluateCos(FormulaTokens3.FormulaNode node, Cell cell)
        {
            // COS and SIN need exactly one argument; any other count throws.
            if (node.GetArguments().Count != 1)
            {
                throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.GetString(339532) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.GetString(339574) + cell.Name);
            }
            FormulaTokens3.FormulaNode expDes = (FormulaTokens3.FormulaNode)node.GetArguments()[0];
            // The argument is in radians. Anything that does not convert to a double, such as an
            // error value or text, is returned unchanged.
            object obj = Conversions.ValueConverter.ToNumeric(this.EvaluateCell(expDes, cell), this.Workbook.Settings.Date1904);
            if (obj is double)
            {
                return System.Math.Cos((double)obj);
            }
            return obj;
        }

        /// <summary>
        /// Returns the sine value.
        /// </summary>
        /// <param name="node">the function token</param>
        /// <param name="cell">current processing cell</param>
        /// <returns>sine value.</returns>
        private object EvaluateSin(FormulaTokens3.FormulaNode node, Cell cell)
        {
            if (node.GetArguments().Count != 1)
            {
                throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.GetString(339580) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.GetString(339622) + cell.Name);
            }
            FormulaTokens3.FormulaNode expDes = (FormulaTokens3.FormulaNode)node.GetArguments()[0];
            // The argument is in radians. A non-numeric result of the conversion is passed through
            // unchanged.
            object obj = Conversions.ValueConverter.ToNumeric(this.EvaluateCell(expDes, cell), this.Workbook.Settings.Date1904);
            if (obj is double)
            {
                return System.Math.Sin((double)obj);
            }
            return obj;
        }
    }
}
