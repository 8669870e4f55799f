/*
 * Implements several operator evaluators of the partial evaluator class. They cover comparison of
 * two values under a byte code, concatenation, addition, and three numeric multi-operand
 * calculations. The node-based methods take their operands by position from a node's method_7()
 * list and evaluate them through EvaluateFormula2, EvaluateReference, DispatchFunction,
 * EvaluateFormula or EvaluateNumber before combining the results. An ErrorValue found in an
 * operand becomes the result unchanged, and the left or earlier operand is usually checked first.
 * Date values are turned into serial numbers using the Settings.Date1904 flag read from
 * tXQulkerJN, so the same DateTime can give different numbers under the two settings.
 */
using System;

namespace FormulaEvaluation
{
    internal partial class FormulaEvaluator
    {
        /// <summary>
        /// Compares a and b under the byte code c and returns a boxed bool, an error value passed
        /// through, or null when c is none of the codes handled for that mix of blank and non-blank
        /// operands. A null operand is treated as blank and settled by the sign or emptiness of the
        /// other value; only when both are non-null does the work go to the CriteriaHelper methods.
        /// </summary>
        private object CompareValues(object a, object b, byte c)
        {
            // Error values are returned before any blank handling, and the left one wins when both
            // sides are errors.
            if (a != null && a is ErrorValues2.ErrorValue)
            {
                return a;
            }

            if (b != null && b is ErrorValues2.ErrorValue)
            {
                return b;
            }

            // a=左边，b=右边

            if (a == null)
            {
                // Both blank: the result depends on the code alone, e.g. c=10 gives true and c=9
                // gives false, and a code outside 9 to 14 gives null.
                if (b == null)
                {
                    switch (c)
                    {
                    case 9:
                    case 13:
                        {
                            return false;
                        }
                    case 10:
                    case 11:
                    case 12:
                        {
                            return true;
                        }

                    case 14:
                        {
                            return false;
                        }
                    default:
                        {
                            return null;
                        }
                    }
                }

                // Left is blank and right is not: each code looks at b's runtime type, turns a
                // DateTime into its serial number first, and compares against zero, false or the
                // empty string. For c=9, b=5.0 gives true and b=-2.0 gives false.
                switch (c)
                {
                case 9:
                    {
                        switch (System.Type.GetTypeCode(b.GetType()))
                        {
                        case System.TypeCode.DateTime:
                            {
                                return Aspose.Cells.CellsHelper.GetDoubleFromDateTime((System.DateTime)b, this.tXQulkerJN.Settings.Date1904) > 0;
                            }
                        case System.TypeCode.Boolean:
                            {
                                return (bool)b == true;
                            }

                        case System.TypeCode.Double:
                            {
                                return (double)b > 0;
                            }

                        case System.TypeCode.String:
                            {
                                return (string)b != "";
                            }

                        default:
                            {
                                // Any other right-hand type is taken to rank above a blank for
                                // this code.
                                return true;
                            }
                        }
                    }
                case 10:
                    {
                        // For this code a String or Boolean on the right reaches the default and
                        // gives true, whereas the neighbouring codes test those types.
                        switch (System.Type.GetTypeCode(b.GetType()))
                        {
                        case System.TypeCode.DateTime:
                            {
                                return Aspose.Cells.CellsHelper.GetDoubleFromDateTime((System.DateTime)b, this.tXQulkerJN.Settings.Date1904) >= 0;
                            }

                        case System.TypeCode.Double:
                            {
                                return (double)b >= 0;
                            }

                        default:
                            {
                                return true;
                            }
                        }
                    }

                case 11:
                    {
                        // True only when b is the neutral value of its type: empty text, serial 0,
                        // false or 0.0; any other type gives false.
                        switch (System.Type.GetTypeCode(b.GetType()))
                        {
                        case System.TypeCode.String:
                            {
                                return (string)b == "";
                            }
                        case System.TypeCode.DateTime:
                            {
                                return Aspose.Cells.CellsHelper.GetDoubleFromDateTime((System.DateTime)b, this.tXQulkerJN.Settings.Date1904) == 0;
                            }

                        case System.TypeCode.Boolean:
                            {
                                return (bool)b == false;
                            }

                        case System.TypeCode.Double:
                            {
                                return (double)b == 0;
                            }

                        default:
                            {
                                return false;
                            }
                        }
                    }

                case 12:
                    {
                        // Same as the previous code for text and booleans, but any non-positive
                        // date serial or double counts, so b=-3.0 gives true.
                        switch (System.Type.GetTypeCode(b.GetType()))
                        {
                        case System.TypeCode.String:
                            {
                                return (string)b == "";
                            }

                        case System.TypeCode.DateTime:
                            {
                                return Aspose.Cells.CellsHelper.GetDoubleFromDateTime((System.DateTime)b, this.tXQulkerJN.Settings.Date1904) <= 0;
                            }
                        case System.TypeCode.Boolean:
                            {
                                return (bool)b == false;
                            }

                        case System.TypeCode.Double:
                            {
                                return (double)b <= 0;
                            }

                        default:
                            {
                                return false;
                            }
                        }
                    }

                case 13:
                    {
                        // This code has no direct return: control leaves the switch and reaches
                        // the type check below, which is true only for a negative double or a
                        // DateTime with a negative serial number.
                        break;
                    }

                case 14:
                    {
                        // Inverse of the equality-style code above: true whenever b differs from
                        // its type's neutral value, and true for any type not listed.
                        switch (System.Type.GetTypeCode(b.GetType()))
                        {
                        case System.TypeCode.String:
                            {
                                return (string)b != "";
                            }

                        case System.TypeCode.DateTime:
                            {
                                return Aspose.Cells.CellsHelper.GetDoubleFromDateTime((System.DateTime)b, this.tXQulkerJN.Settings.Date1904) != 0;
                            }

                        case System.TypeCode.Boolean:
                            {
                                return (bool)b == true;
                            }

                        case System.TypeCode.Double:
                            {
                                return (double)b != 0;
                            }

                        default:
                            {
                                return true;
                            }
                        }
                    }

                default:
                    {
                        return null;
                    }
                }

                // Reached only through the break for code 13; e.g. b=-1.5 gives true, while b="x"
                // or b=true gives false.
                switch (System.Type.GetTypeCode(b.GetType()))
                {
                case System.TypeCode.DateTime:
                    {
                        return Aspose.Cells.CellsHelper.GetDoubleFromDateTime((System.DateTime)b, this.tXQulkerJN.Settings.Date1904) < 0;
                    }

                case System.TypeCode.Double:
                    {
                        return (double)b < 0;
                    }

                default:
                    {
                        return false;
                    }
                }
            }
            else
            if (b == null)
            {
                // Right is blank and left is not; the same type tests are applied to a, with the
                // signs reversed relative to the branch above. For c=9 a left value of -2.0 gives
                // true, and for c=12 any string or boolean gives true, as does 0.0.
                switch (c)
                {
                case 9:
                    {
                        switch (System.Type.GetTypeCode(a.GetType()))
                        {
                        case System.TypeCode.DateTime:
                            {
                                return Aspose.Cells.CellsHelper.GetDoubleFromDateTime((System.DateTime)a, this.tXQulkerJN.Settings.Date1904) < 0;
                            }

                        case System.TypeCode.Double:
                            {
                                return (double)a < 0;
                            }
                        default:
                            {
                                return false;
                            }
                        }
                    }

                case 10:
                    {
                        // Empty text, false, and any non-positive double or date serial give true
                        // here.
                        switch (System.Type.GetTypeCode(a.GetType()))
                        {
                        case System.TypeCode.String:
                            {
                                return ((string)a).Length == 0;
                            }

                        case System.TypeCode.DateTime:
                            {
                                return Aspose.Cells.CellsHelper.GetDoubleFromDateTime((System.DateTime)a, this.tXQulkerJN.Settings.Date1904) <= 0;
                            }
                        case System.TypeCode.Boolean:
                            {
                                return (bool)a == false;
                            }

                        case System.TypeCode.Double:
                            {
                                return (double)a <= 0;
                            }

                        default:
                            {
                                return false;
                            }
                        }
                    }

                case 11:
                    {
                        switch (System.Type.GetTypeCode(a.GetType()))
                        {
                        case System.TypeCode.String:
                            {
                                return ((string)a).Length == 0;
                            }

                        case System.TypeCode.DateTime:
                            {
                                return Aspose.Cells.CellsHelper.GetDoubleFromDateTime((System.DateTime)a, this.tXQulkerJN.Settings.Date1904) == 0;
                            }
                        case System.TypeCode.Boolean:
                            {
                                return (bool)a == false;
                            }

                        case System.TypeCode.Double:
                            {
                                return (double)a == 0;
                            }

                        default:
                            {
                                return false;
                            }
                        }
                    }

                case 12:
                    {
                        switch (System.Type.GetTypeCode(a.GetType()))
                        {
                        case System.TypeCode.DateTime:
                            {
                                return Aspose.Cells.CellsHelper.GetDoubleFromDateTime((System.DateTime)a, this.tXQulkerJN.Settings.Date1904) >= 0;
                            }
                        
                        case System.TypeCode.Double:
                            {
                                return (double)a >= 0;
                            }

                        default:
                            {
                                return true;
                            }
                        }
                    }

                case 13:
                    {
                        // Non-empty text, true, and a positive double or date serial give true; a
                        // type not listed also gives true.
                        switch (System.Type.GetTypeCode(a.GetType()))
                        {
                        case System.TypeCode.String:
                            {
                                return ((string)a).Length != 0;
                            }

                        case System.TypeCode.DateTime:
                            {
                                return Aspose.Cells.CellsHelper.GetDoubleFromDateTime((System.DateTime)a, this.tXQulkerJN.Settings.Date1904) > 0;
                            }
                        case System.TypeCode.Boolean:
                            {
                                return (bool)a == true;
                            }

                        case System.TypeCode.Double:
                            {
                                return (double)a > 0;
                            }

                        default:
                            {
                                return true;
                            }
                        }
                    }

                case 14:
                    {
                        switch (System.Type.GetTypeCode(a.GetType()))
                        {
                        case System.TypeCode.DateTime:
                            {
                                return Aspose.Cells.CellsHelper.GetDoubleFromDateTime((System.DateTime)a, this.tXQulkerJN.Settings.Date1904) != 0;
                            }
                        case System.TypeCode.Boolean:
                            {
                                return (bool)a == true;
                            }

                        case System.TypeCode.Double:
                            {
                                return (double)a != 0;
                            }

                        case System.TypeCode.String:
                            {
                                return ((string)a).Length != 0;
                            }

                        default:
                            {
                                return true;
                            }
                        }
                    }
                }
                // The switch above has no default, so a code outside 9 to 14 drops out of it and
                // yields null.
                return null;
            }
            else
            {
                // Both operands present: the comparison is delegated, passing the string returned
                // by FeatureFlags.IUuZohKNx for that code together with the Date1904 flag.
                switch (c)
                {
                case 9:
                    {
                        return FunctionCriteria.CriteriaHelper.cvT4rc2Qw(a, b, Resources2.FeatureFlags.IUuZohKNx(342644), this.tXQulkerJN.Settings.Date1904);
                    }

                case 10:
                    {
                        return FunctionCriteria.CriteriaHelper.cvT4rc2Qw(a, b, Resources2.FeatureFlags.IUuZohKNx(342650), this.tXQulkerJN.Settings.Date1904);
                    }

                case 11:
                    {
                        // Code 11 alone uses Q8ZOd7o4x, with an extra false argument, instead of
                        // cvT4rc2Qw.
                        return FunctionCriteria.CriteriaHelper.Q8ZOd7o4x(a, b, Resources2.FeatureFlags.IUuZohKNx(342658), this.tXQulkerJN.Settings.Date1904, false);
                    }

                case 12:
                    {
                        return FunctionCriteria.CriteriaHelper.cvT4rc2Qw(a, b, Resources2.FeatureFlags.IUuZohKNx(342664), this.tXQulkerJN.Settings.Date1904);
                    }

                case 13:
                    {
                        return FunctionCriteria.CriteriaHelper.cvT4rc2Qw(a, b, Resources2.FeatureFlags.IUuZohKNx(342672), this.tXQulkerJN.Settings.Date1904);
                    }

                case 14:
                    {
                        return FunctionCriteria.CriteriaHelper.cvT4rc2Qw(a, b, Resources2.FeatureFlags.IUuZohKNx(342678), this.tXQulkerJN.Settings.Date1904);
                    }
                }

                // As in the blank branches, an unlisted code gives null.
                return null;
            }
        }

        /// <summary>
        /// Reads a start value and a count from the first two child nodes, converts each with
        /// UakMmRXli, and passes the start date and the count cast to int to
        /// FinanceFunctions.RjTNJ67H4. If a converted value is not a double it is returned as the
        /// result, so when the first one fails the second child is never evaluated.
        /// </summary>
        private object EvaluateEdate(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
        {
            // The initial date only satisfies definite assignment; it is always replaced or the
            // method returns before using it.
            System.DateTime beginDate = new System.DateTime(1900, 1, 1);
            var o = Conversions.ValueConverter.UakMmRXli(this.EvaluateFormula2((FormulaTokens3.FormulaNode)node.method_7()[0], cell), this.tXQulkerJN.Settings.Date1904);
            // The double is read as a date serial under Date1904, so the same number maps to
            // different dates depending on that flag.
            if (o is double)
                beginDate = Aspose.Cells.CellsHelper.GetDateTimeFromDouble((double)o, this.tXQulkerJN.Settings.Date1904);
            else
                return o;

            object yearvalue = Conversions.ValueConverter.UakMmRXli(this.EvaluateFormula2((FormulaTokens3.FormulaNode)node.method_7()[1], cell), this.tXQulkerJN.Settings.Date1904);

            if (yearvalue is double)
            {
                // The count goes through NumberConverter.dqh before the int cast, and that int is
                // what the date routine receives.
                int years = (int)FormulaNumberConversion.NumberConverter.dqh(yearvalue);
                var value = YearFractions.FinanceFunctions.RjTNJ67H4(beginDate, years);
                return value;
            }
            else
                return yearvalue;
        }

        /// <summary>
        /// Evaluates the two child operands by token kind and compares them. It picks the array
        /// comparer when the cell is in an array or the node's first method_9 byte is 97; otherwise
        /// ComparisonOperators.TFISCHldr decides. Blank operands are settled before either comparer
        /// is called.
        /// </summary>
        private object EvaluateComparison2(FormulaTokens3.FormulaNode a, Aspose.Cells.Cell cell)
        {
            // Child 0 is the left operand and child 1 the right.
            FormulaTokens3.FormulaNode ex = (FormulaTokens3.FormulaNode)a.method_7()[0];
            FormulaTokens3.FormulaNode ey = (FormulaTokens3.FormulaNode)a.method_7()[1];

            object l = null;

            // Only the Reference, Operator and Function kinds are evaluated; any other kind leaves
            // l null, and it is then handled exactly like a blank operand.
            switch (ex.GetState())
            {
            case FormulaNodeKinds.TokenKind.Reference:
                {
                    l = this.EvaluateReference(ex, cell);
                    break;
                }
            case FormulaNodeKinds.TokenKind.Operator:
                {
                    l = this.DispatchFunction(ex, cell);
                    break;
                }
            case FormulaNodeKinds.TokenKind.Function:
                {
                    l = this.EvaluateFormula(ex, cell);
                    break;
                }
            }

            object r = null;

            switch (ey.GetState())
            {
            case FormulaNodeKinds.TokenKind.Reference:
                {
                    r = this.EvaluateReference(ey, cell);
                    break;
                }
            case FormulaNodeKinds.TokenKind.Operator:
                {
                    r = this.DispatchFunction(ey, cell);
                    break;
                }
            case FormulaNodeKinds.TokenKind.Function:
                {
                    r = this.EvaluateFormula(ey, cell);
                    break;
                }
            }

            // Two blanks give true whatever comparison the node holds; a blank against an error
            // returns that error; a blank against any other value gives false.
            if (l == null)
            {
                if (r == null) return true;
                    if (r is ErrorValues2.ErrorValue) return r;
                return false;
            }
            else
            {
                // A non-blank left with a blank right returns the left error if there is one,
                // otherwise false. When both are non-null, errors are not checked here and go to
                // the comparer as they are.
                if (r == null) {
                        if (l is ErrorValues2.ErrorValue) return l;
                    return false;
                }
                else if (cell.IsInArray)
                {
                    // Inside an array cell every pair that reaches this point, both sides
                    // non-null, goes to the array comparer.
                    return ArrayOperators.ArrayOperations.TFISCHldr(this.tXQulkerJN, l, r);
                }
                else
                {
                    // Outside an array cell, a first method_9 byte of 97 still selects the array
                    // comparer; any other byte falls through to the scalar comparer below.
                    if ((byte)a.method_9()[0]==(byte)97)
                        return ArrayOperators.ArrayOperations.TFISCHldr(this.tXQulkerJN, l, r);
                }
            }

            return FormulaComparisons.ComparisonOperators.TFISCHldr(this.tXQulkerJN, l, r);
        }

        /// <summary>
        /// Joins the text of two operands. Two arrays are combined by ArrayOperations.KUJLxn9Mb.
        /// Otherwise each side becomes text: blank becomes empty text, a DateTime becomes its date
        /// serial formatted by double.ToString, and anything else passes through Go7rBNSEH, whose
        /// error result is returned. The left side is converted and checked first, so a left error
        /// wins over a right one, and a blank left yields just the right side's text.
        /// </summary>
        private object EvaluateConcatenation(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
        {
            FormulaTokens3.FormulaNode ex = (FormulaTokens3.FormulaNode)node.method_7()[0];
            FormulaTokens3.FormulaNode ey = (FormulaTokens3.FormulaNode)node.method_7()[1];

            object l = null;

            switch (ex.GetState())
            {
            case FormulaNodeKinds.TokenKind.Reference:
                {
                    l = this.EvaluateReference(ex, cell);
                    break;
                }
            case FormulaNodeKinds.TokenKind.Operator:
                {
                    l = this.DispatchFunction(ex, cell);
                    break;
                }
            case FormulaNodeKinds.TokenKind.Function:
                {
                    l = this.EvaluateFormula(ex, cell);
                    break;
                }
            }

            object r = null;

            switch (ey.GetState())
            {
            case FormulaNodeKinds.TokenKind.Reference:
                {
                    r = this.EvaluateReference(ey, cell);
                    break;
                }
            case FormulaNodeKinds.TokenKind.Operator:
                {
                    r = this.DispatchFunction(ey, cell);
                    break;
                }
            case FormulaNodeKinds.TokenKind.Function:
                {
                    r = this.EvaluateFormula(ey, cell);
                    break;
                }
            }

            // Only a pair of arrays takes this path; a single array side goes through the scalar
            // conversion below.
            if (l is Array && r is Array)
                return ArrayOperators.ArrayOperations.KUJLxn9Mb((Array)l, (Array)r);

            // Date serials are formatted with the current culture's double.ToString, so a
            // fractional serial can use a comma as its decimal separator.
            if (l == null)
                l = "";
            else if (l is System.DateTime)
                l = Aspose.Cells.CellsHelper.GetDoubleFromDateTime((System.DateTime)l, this.tXQulkerJN.Settings.Date1904).ToString();
            else
            {
                l = Conversions.ValueConverter.Go7rBNSEH(l);
                if (l is ErrorValues2.ErrorValue) return l;
            }

            if (r == null)
                r = "";
            else if (r is System.DateTime)
                r = Aspose.Cells.CellsHelper.GetDoubleFromDateTime((System.DateTime)r, this.tXQulkerJN.Settings.Date1904).ToString();
            else
            {
                r = Conversions.ValueConverter.Go7rBNSEH(r);
                if (r is ErrorValues2.ErrorValue) return r;
            }

            return l.ToString() + r.ToString();
        }

        /// <summary>
        /// Evaluates the two child operands and hands them to ComparisonOperators.BQYpk0n6i, or to
        /// ArrayOperations.dyr when either side is an array.
        /// </summary>
        private object EvaluateAddition(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
        {
            FormulaTokens3.FormulaNode ex = (FormulaTokens3.FormulaNode)node.method_7()[0];
            FormulaTokens3.FormulaNode ey = (FormulaTokens3.FormulaNode)node.method_7()[1];

            // Unlike the comparison and concatenation evaluators, both operands go through
            // EvaluateFormula2 whatever their token kind.
            object l = this.EvaluateFormula2(ex, cell);
            object r = this.EvaluateFormula2(ey, cell);
            // A blank side becomes 0.0 before the error checks, so a blank with 3.0 reaches the
            // combiner as 0.0 and 3.0; a left error is returned before a right one.
            if (l == null) l = (double)0;
            if (r == null) r = (double)0;
            if (l is ErrorValues2.ErrorValue) return l;
            if (r is ErrorValues2.ErrorValue) return r;
            if (l is Array || r is Array)
                return ArrayOperators.ArrayOperations.dyr(this.tXQulkerJN, l, r);

            return FormulaComparisons.ComparisonOperators.BQYpk0n6i(this.tXQulkerJN, l, r);
        }

        /// <summary>
        /// Computes (first - second) / third from three child operands. A blank first or second
        /// operand counts as 0, and each operand is converted by UakMmRXli, with any error returned
        /// in the order first, second, third. For example, 10, 4 and 3 give (10 - 4) / 3 = 2.
        /// </summary>
        private object EvaluateDifferenceRatio(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
        {
            FormulaTokens3.FormulaNode ex = (FormulaTokens3.FormulaNode)node.method_7()[0];
            FormulaTokens3.FormulaNode ey = (FormulaTokens3.FormulaNode)node.method_7()[1];
            FormulaTokens3.FormulaNode ez = (FormulaTokens3.FormulaNode)node.method_7()[2];

            object l = this.EvaluateFormula2(ex, cell);
            object r = this.EvaluateFormula2(ey, cell);
            object rt = this.EvaluateFormula2(ez, cell);
            if (l == null) l = (double)0;
            if (r == null) r = (double)0;
            // A blank divisor gives DivideByZero before any conversion, so it wins over an error
            // in the first two operands.
            if (rt == null) return ErrorValues2.ErrorValue.DivideByZero;
            l = Conversions.ValueConverter.UakMmRXli(l, this.tXQulkerJN.Settings.Date1904);
            if (l is ErrorValues2.ErrorValue) return l;
            r = Conversions.ValueConverter.UakMmRXli(r, this.tXQulkerJN.Settings.Date1904);
            if (r is ErrorValues2.ErrorValue) return r;
            rt = Conversions.ValueConverter.UakMmRXli(rt, this.tXQulkerJN.Settings.Date1904);
            if (rt is ErrorValues2.ErrorValue) return rt;

            double douL = Convert.ToDouble(l);
            double douR = Convert.ToDouble(r);
            double douRT = Convert.ToDouble(rt);

            // A divisor that converts to exactly 0.0 is the second DivideByZero path; a very small
            // non-zero divisor is divided by as it is.
            if (douRT == (double)0) return ErrorValues2.ErrorValue.DivideByZero;
            return ((double)douL - (double)douR) / (double)douRT;
        }

        /// <summary>
        /// Computes (first - second) * (third - fourth + 1) * 2 / (third * (third + 1)) from four
        /// child operands, with the same blank handling, conversion and error order as
        /// EvaluateDifferenceRatio and the fourth operand checked last. For example, 1000, 100, 5
        /// and 1 give 900 * 5 * 2 / 30 = 300, and with 5 as the fourth, 900 * 1 * 2 / 30 = 60.
        /// </summary>
        private object EvaluateWeightedSeries(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
        {
            FormulaTokens3.FormulaNode ex = (FormulaTokens3.FormulaNode)node.method_7()[0];
            FormulaTokens3.FormulaNode ey = (FormulaTokens3.FormulaNode)node.method_7()[1];
            FormulaTokens3.FormulaNode ez = (FormulaTokens3.FormulaNode)node.method_7()[2];
            FormulaTokens3.FormulaNode ez2 = (FormulaTokens3.FormulaNode)node.method_7()[3];

            object l = this.EvaluateFormula2(ex, cell);
            object r = this.EvaluateFormula2(ey, cell);
            object rt = this.EvaluateFormula2(ez, cell);
            object rp = this.EvaluateFormula2(ez2, cell);
            if (l == null) l = (double)0;
            if (r == null) r = (double)0;
            // Only the third operand is checked for blank; the fourth is passed to UakMmRXli as
            // evaluated.
            if (rt == null) return ErrorValues2.ErrorValue.DivideByZero;
            l = Conversions.ValueConverter.UakMmRXli(l, this.tXQulkerJN.Settings.Date1904);
            if (l is ErrorValues2.ErrorValue) return l;
            r = Conversions.ValueConverter.UakMmRXli(r, this.tXQulkerJN.Settings.Date1904);
            if (r is ErrorValues2.ErrorValue) return r;
            rt = Conversions.ValueConverter.UakMmRXli(rt, this.tXQulkerJN.Settings.Date1904);
            if (rt is ErrorValues2.ErrorValue) return rt;
            rp = Conversions.ValueConverter.UakMmRXli(rp, this.tXQulkerJN.Settings.Date1904);
            if (rp is ErrorValues2.ErrorValue) return rp;

            double douL = Convert.ToDouble(l);
            double douR = Convert.ToDouble(r);
            double douRT = Convert.ToDouble(rt);
            double douRP = Convert.ToDouble(rp);

            if (douRT == (double)0) return ErrorValues2.ErrorValue.DivideByZero;
            // A fourth value of third + 1 or more gives Num, e.g. a third of 5 with a fourth of 6
            // or 7.5.
            if ((double)douRP >= (double)douRT + (double)1) return ErrorValues2.ErrorValue.Num;
            return (((double)douL - (double)douR) * ((double)douRT - (double)douRP + (double)1) * 2 / ((double)douRT * ((double)douRT + 1)));
        }

        /// <summary>
        /// Reads three numbers through EvaluateNumber and a fourth operand converted by HlQx7oHXf
        /// into a double array, then passes all four to ConversionFunctions.RjTNJ67H4. An error in
        /// any of the three numbers is returned at once, so the operands after it are not
        /// evaluated.
        /// </summary>
        private object EvaluateCashFlow(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell b)
        {
            object o0 = this.EvaluateNumber((FormulaTokens3.FormulaNode)node.method_7()[0], b);
            if (o0 is ErrorValues2.ErrorValue) return o0;
            // A non-error result of EvaluateNumber must be a boxed double; any other type makes
            // this cast throw InvalidCastException.
            double d0 = (double)o0;
            o0 = this.EvaluateNumber((FormulaTokens3.FormulaNode)node.method_7()[1], b);
            if (o0 is ErrorValues2.ErrorValue) return o0;
            double d1 = (double)o0;
            o0 = this.EvaluateNumber((FormulaTokens3.FormulaNode)node.method_7()[2], b);
            if (o0 is ErrorValues2.ErrorValue) return o0;
            double d2 = (double)o0;
            object o = this.EvaluateFormula2((FormulaTokens3.FormulaNode)node.method_7()[3], b);
            // The cell, the Date1904 flag and a true argument go to the conversion; a non-error
            // result is then cast to double[], which throws if it is any other type.
            o = Conversions.ValueConverter.HlQx7oHXf(o, b, this.tXQulkerJN.Settings.Date1904, true);
            if (o is ErrorValues2.ErrorValue) return o;
            double[] da = (double[])o;
            return ConversionLibrary.ConversionFunctions.RjTNJ67H4(d0, d1, d2, da);
        }
    }
}
