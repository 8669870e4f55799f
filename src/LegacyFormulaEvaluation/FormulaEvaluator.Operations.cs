using System;
using Aspose.Cells;
using FormulaNode = FormulaTokens3.FormulaNode;

namespace LegacyFormulaEvaluation
{
    partial class FormulaEvaluator
    {
        #region private methods
        /// <summary>
        /// Compares a value against a criteria for operator code ope (9 to 14) and returns a bool,
        /// an error value passed through, or null for an unrecognised code. A null side is treated
        /// as a blank cell, which compares as zero, false or empty text depending on the other
        /// side's type.
        /// </summary>
        private object CompareValues(object value, object criteria, byte ope)
        {
            // An error on the value side wins over an error in the criteria, so when both are
            // errors the value's error is returned.
            if (value != null && value is ErrorValues2.ErrorValue)
                return value;

            if (criteria != null && criteria is ErrorValues2.ErrorValue)
                return criteria;

            if (value == null)
            {
                // Two blanks are equal: codes 10, 11 and 12 return true, and codes 9, 13 and 14
                // return false.
                if (criteria == null)
                {
                    switch (ope)
                    {
                        case 10:
                        case 11:
                        case 12:
                            return true;

                        case 9:
                        case 13:
                        case 14:
                            return false;

                        default:
                            return null;
                    }
                }

                // From here on only the value is blank. Each case compares the criteria as if the
                // blank were 0, false or "", so a criteria of 5 under code 9 gives true and a
                // criteria of -1 gives false.
                switch (ope)
                {
                    case 9:
                        switch (Type.GetTypeCode(criteria.GetType()))
                        {
                            case TypeCode.Double:
                                return ((double)criteria <= 0 ? false : true);
                            case TypeCode.DateTime:
                                // DateTime criteria are converted to serial numbers using the
                                // workbook's 1904 setting, so the same date can give a different
                                // serial in a 1904 workbook.
                                return (CellsHelper.GetDoubleFromDateTime((DateTime)criteria, Workbook.Settings.Date1904) <= 0 ? false : true);
                            case TypeCode.Boolean:
                                return ((bool)criteria ? true : false);
                            default:
                                // Text and other non-numeric criteria fall through to a fixed
                                // result rather than being compared.
                                return true;
                        }

                    case 10:
                        switch (Type.GetTypeCode(criteria.GetType()))
                        {
                            case TypeCode.Double:
                                return ((double)criteria < 0 ? false : true);
                            case TypeCode.DateTime:
                                return (CellsHelper.GetDoubleFromDateTime((DateTime)criteria, Workbook.Settings.Date1904) < 0 ? false : true);
                            default:
                                return true;
                        }

                    case 11:
                        switch (Type.GetTypeCode(criteria.GetType()))
                        {
                            case TypeCode.Double:
                                return ((double)criteria == 0 ? true : false);
                            case TypeCode.DateTime:
                                return (CellsHelper.GetDoubleFromDateTime((DateTime)criteria, Workbook.Settings.Date1904) == 0 ? true : false);
                            case TypeCode.Boolean:
                                return ((bool)criteria ? false : true);
                            case TypeCode.String:
                                // Only an empty string matches a blank here; any other text does
                                // not.
                                return (((string)criteria == "") ? true : false);
                            default:
                                return false;
                        }

                    case 12:
                        switch (Type.GetTypeCode(criteria.GetType()))
                        {
                            case TypeCode.Double:
                                return ((double)criteria <= 0 ? true : false);
                            case TypeCode.DateTime:
                                return (CellsHelper.GetDoubleFromDateTime((DateTime)criteria, Workbook.Settings.Date1904) <= 0 ? true : false);
                            case TypeCode.Boolean:
                                return ((bool)criteria ? false : true);
                            default:
                                return false;
                        }

                    case 13:
                        switch (Type.GetTypeCode(criteria.GetType()))
                        {
                            case TypeCode.Double:
                                return ((double)criteria < 0 ? true : false);
                            case TypeCode.DateTime:
                                return (CellsHelper.GetDoubleFromDateTime((DateTime)criteria, Workbook.Settings.Date1904) < 0 ? true : false);
                            default:
                                return false;
                        }

                    case 14:
                        switch (Type.GetTypeCode(criteria.GetType()))
                        {
                            case TypeCode.Double:
                                return ((double)criteria == 0 ? false : true);
                            case TypeCode.DateTime:
                                return (CellsHelper.GetDoubleFromDateTime((DateTime)criteria, Workbook.Settings.Date1904) == 0 ? false : true);
                            case TypeCode.String:
                                return (((string)criteria == "") ? false : true);
                            case TypeCode.Boolean:
                                return ((bool)criteria ? true : false);
                            default:
                                return true;
                        }

                    default:
                        return null;
                }
            }

            // Mirror of the blank-value block with the operands reversed. Each code's result is
            // the flip of the matching case above, so for code 9 a value of -3 gives true.
            if (criteria == null)
            {
                switch (ope)
                {
                    case 9:
                        switch (Type.GetTypeCode(value.GetType()))
                        {
                            case TypeCode.Double:
                                return ((double)value < 0 ? true : false);
                            case TypeCode.DateTime:
                                return (CellsHelper.GetDoubleFromDateTime((DateTime)value, Workbook.Settings.Date1904) < 0 ? true : false);
                            default:
                                return false;
                        }

                    case 10:
                        switch (Type.GetTypeCode(value.GetType()))
                        {
                            case TypeCode.Double:
                                return ((double)value <= 0 ? true : false);
                            case TypeCode.DateTime:
                                return (CellsHelper.GetDoubleFromDateTime((DateTime)value, Workbook.Settings.Date1904) <= 0 ? true : false);
                            case TypeCode.Boolean:
                                return ((bool)value ? false : true);
                            default:
                                return false;
                        }

                    case 11:
                        switch (Type.GetTypeCode(value.GetType()))
                        {
                            case TypeCode.Double:
                                return ((double)value == 0 ? true : false);
                            case TypeCode.DateTime:
                                return (CellsHelper.GetDoubleFromDateTime((DateTime)value, Workbook.Settings.Date1904) == 0 ? true : false);
                            case TypeCode.String:
                                return (((string)value == "") ? true : false);
                            case TypeCode.Boolean:
                                return ((bool)value ? false : true);
                            default:
                                return false;
                        }

                    case 12:
                        switch (Type.GetTypeCode(value.GetType()))
                        {
                            case TypeCode.Double:
                                return ((double)value >= 0 ? true : false);
                            case TypeCode.DateTime:
                                return (CellsHelper.GetDoubleFromDateTime((DateTime)value, Workbook.Settings.Date1904) >= 0 ? true : false);
                            default:
                                return true;
                        }

                    case 13:
                        switch (Type.GetTypeCode(value.GetType()))
                        {
                            case TypeCode.Double:
                                return ((double)value > 0 ? true : false);
                            case TypeCode.DateTime:
                                return (CellsHelper.GetDoubleFromDateTime((DateTime)value, Workbook.Settings.Date1904) > 0 ? true : false);
                            case TypeCode.Boolean:
                                return ((bool)value ? true : false);
                            default:
                                return true;
                        }

                    case 14:
                        switch (Type.GetTypeCode(value.GetType()))
                        {
                            case TypeCode.Double:
                                return ((double)value == 0 ? false : true);
                            case TypeCode.DateTime:
                                return (CellsHelper.GetDoubleFromDateTime((DateTime)value, Workbook.Settings.Date1904) == 0 ? false : true);
                            case TypeCode.String:
                                return (((string)value == "") ? false : true);
                            case TypeCode.Boolean:
                                return ((bool)value ? true : false);
                            default:
                                return true;
                        }

                    default:
                        return null;
                }
            }
            else
            {
                // Neither side is blank, so the comparison goes to CriteriaHelper with the
                // operator text taken from the resource table. Code 11 uses CompareEqual with its
                // last argument set to false, while every other code uses Compare.
                switch (ope)
                {
                    case 9:
                        return FunctionCriteria.CriteriaHelper.Compare(value, criteria, Resources2.FeatureFlags.GetString(326710), Workbook.Settings.Date1904);

                    case 10:
                        return FunctionCriteria.CriteriaHelper.Compare(value, criteria, Resources2.FeatureFlags.GetString(326716), Workbook.Settings.Date1904);

                    case 11:
                        return FunctionCriteria.CriteriaHelper.CompareEqual(value, criteria, Resources2.FeatureFlags.GetString(326724), Workbook.Settings.Date1904, false);

                    case 12:
                        return FunctionCriteria.CriteriaHelper.Compare(value, criteria, Resources2.FeatureFlags.GetString(326730), Workbook.Settings.Date1904);

                    case 13:
                        return FunctionCriteria.CriteriaHelper.Compare(value, criteria, Resources2.FeatureFlags.GetString(326738), Workbook.Settings.Date1904);

                    case 14:
                        return FunctionCriteria.CriteriaHelper.Compare(value, criteria, Resources2.FeatureFlags.GetString(326744), Workbook.Settings.Date1904);

                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// Converts the first child to a date serial and adds the second child, reduced to a whole
        /// number, as an offset. Either conversion's non-double result, such as an error, is
        /// returned as is.
        /// </summary>
        private object EvaluateDateOffset(FormulaNode node, Cell currentCell)
        {
            DateTime b;

            object o = Conversions.ValueConverter.ToNumber(EvaluateCell((FormulaNode)node.get_ChildNodes()[0], currentCell), Workbook.Settings.Date1904);
            if (o is double)
            {
                b = CellsHelper.GetDateTimeFromDouble((double)o, Workbook.Settings.Date1904);
            }
            else
            {
                // A first operand that does not convert to a number is returned before the second
                // child is evaluated.
                return o;
            }

            object o1 = Conversions.ValueConverter.ToNumber(EvaluateCell((FormulaNode)node.get_ChildNodes()[1], currentCell), Workbook.Settings.Date1904);
            if (o1 is double)
            {
                // The offset is cast to int after ToWholeNumber, so a value outside the int range
                // cannot be represented here.
                int i = (int)FormulaNumberConversion.NumberConverter.ToWholeNumber(o1);
                return YearFractions.FinanceFunctions.AddToDate(b, i);
            }

            return o1;
        }

        /// <summary>
        /// Joins two operands as text. A blank side becomes "". An error from text conversion is
        /// returned, checking the left side first.
        /// </summary>
        private object EvaluateConcatenation(FormulaNode node, Cell currentCell)
        {
            FormulaNode node1 = (FormulaNode)node.get_ChildNodes()[0];
            FormulaNode node2 = (FormulaNode)node.get_ChildNodes()[1];
            object o;
            switch (node1.get_NodeType())
            {
                case FormulaNodeKinds.TokenKind.Operand:

                    o = EvaluateOperand(node1, currentCell);
                    break;

                case FormulaNodeKinds.TokenKind.Operator:

                    o = EvaluateOperator2(node1, currentCell);
                    break;

                case FormulaNodeKinds.TokenKind.Function:

                    o = EvaluateFunction(node1, currentCell);
                    break;

                default:

                    o = null;
                    break;
            }

            object o1;

            switch (node2.get_NodeType())
            {
                case FormulaNodeKinds.TokenKind.Operand:

                    o1 = EvaluateOperand(node2, currentCell);
                    break;

                case FormulaNodeKinds.TokenKind.Operator:

                    o1 = EvaluateOperator2(node2, currentCell);
                    break;

                case FormulaNodeKinds.TokenKind.Function:

                    o1 = EvaluateFunction(node2, currentCell);
                    break;

                default:

                    o1 = null;
                    break;

            }

            // The array path is taken only when the left side is an array. An array on the left
            // joined to a non-array on the right goes element-wise only when the left node starts
            // with '{', meaning an array constant. Otherwise it falls through to plain text
            // conversion of the array.
            if (o is System.Array)
            {
                System.Array a = (System.Array)o;

                if (o1 is System.Array)
                {
                    System.Array b = (System.Array)o1;

                    return ArrayOperators.ArrayOperations.Concatenate(a, b);
                }
                else
                {
                    byte ope = node1.get_Value()[0];

                    if (ope == '{')
                    {
                        return ArrayOperators.ArrayOperations.ConcatenateValue(a, o1);
                    }
                }
            }

            if (o == null)
            {
                o = "";
            }
            else
            {
                o = Conversions.ValueConverter.ToText(o);
                if (o is ErrorValues2.ErrorValue) return o;
            }

            if (o1 == null)
            {
                o1 = "";
            }
            else
            {
                o1 = Conversions.ValueConverter.ToText(o1);
                if (o1 is ErrorValues2.ErrorValue) return o1;
            }

            return o.ToString() + o1.ToString();
        }

        /// <summary>
        /// Applies a binary arithmetic operator. Blanks count as 0, and errors are checked after
        /// that substitution, left side first.
        /// </summary>
        private object EvaluateOperation(FormulaNode node, Cell currentCell)
        {
            FormulaNode node1 = (FormulaNode)node.get_ChildNodes()[0];
            FormulaNode node2 = (FormulaNode)node.get_ChildNodes()[1];
            object o = EvaluateCell(node1, currentCell);
            object o1 = EvaluateCell(node2, currentCell);

            if (o == null)
                o = 0d;

            if (o1 == null)
                o1 = 0d;

            if (o is ErrorValues2.ErrorValue) return o;
            if (o1 is ErrorValues2.ErrorValue) return o1;

            // Only a left-hand array selects array arithmetic. A scalar on the left with an array
            // on the right goes to the scalar Calculate.
            if (o is System.Array)
                return ArrayOperators.ArrayOperations.Calculate(Workbook, o, o1);

            return FormulaComparisons.ComparisonOperators.Calculate(Workbook, o, o1);
        }

        /// <summary>
        /// Returns (first - second) / third. A blank first or second operand counts as 0, while a
        /// blank or zero third operand gives a divide-by-zero error. For example, (10 - 4) / 3 = 2.
        /// </summary>
        private object EvaluateRatio(FormulaNode node, Cell currentCell)
        {
            FormulaNode node1 = (FormulaNode)node.get_ChildNodes()[0];
            FormulaNode node2 = (FormulaNode)node.get_ChildNodes()[1];
            FormulaNode node3 = (FormulaNode)node.get_ChildNodes()[2];

            object o = EvaluateCell(node1, currentCell);
            object o1 = EvaluateCell(node2, currentCell);
            object o2 = EvaluateCell(node3, currentCell);

            if (o == null)
                o = 0d;

            if (o1 == null)
                o1 = 0d;

            // The blank check on the divisor comes before any conversion, so a blank divisor
            // reports divide-by-zero even when another operand holds an error.
            if (o2 == null)
            {
                return ErrorValues2.ErrorValue.DivideByZero;
            }

            o = Conversions.ValueConverter.ToNumber(o, Workbook.Settings.Date1904);
            if (o is ErrorValues2.ErrorValue) return o;
            o1 = Conversions.ValueConverter.ToNumber(o1, Workbook.Settings.Date1904);
            if (o1 is ErrorValues2.ErrorValue) return o1;
            o2 = Conversions.ValueConverter.ToNumber(o2, Workbook.Settings.Date1904);
            if (o2 is ErrorValues2.ErrorValue) return o2;

            double dValue = (double)o;

            double dValue1 = (double)o1;

            double dValue2 = (double)o2;

            if (dValue2 == 0)
                return ErrorValues2.ErrorValue.DivideByZero;

            return (dValue - dValue1) / dValue2;
        }

        /// <summary>
        /// Computes (first - second) * (third - fourth + 1) * 2 / (third * (third + 1)). For
        /// example, with 1000, 100, 5 and 1 this is 900 * 5 * 2 / 30 = 300.
        /// </summary>
        private object EvaluateDepreciation(FormulaNode node, Cell currentCell)
        {
            FormulaNode node1 = (FormulaNode)node.get_ChildNodes()[0];
            FormulaNode node2 = (FormulaNode)node.get_ChildNodes()[1];
            FormulaNode node3 = (FormulaNode)node.get_ChildNodes()[2];
            FormulaNode node4 = (FormulaNode)node.get_ChildNodes()[3];
            object o = EvaluateCell(node1, currentCell);
            object o1 = EvaluateCell(node2, currentCell);
            object o2 = EvaluateCell(node3, currentCell);
            // A blank fourth operand is not replaced by 0 here, so the ToNumber call below decides
            // what it becomes.
            object o3 = EvaluateCell(node4, currentCell);
            if (o == null)
                o = 0d;

            if (o1 == null)
                o1 = 0d;

            if (o2 == null)
            {
                return ErrorValues2.ErrorValue.DivideByZero;
            }

            o = Conversions.ValueConverter.ToNumber(o, Workbook.Settings.Date1904);
            if (o is ErrorValues2.ErrorValue) return o;
            o1 = Conversions.ValueConverter.ToNumber(o1, Workbook.Settings.Date1904);
            if (o1 is ErrorValues2.ErrorValue) return o1;
            o2 = Conversions.ValueConverter.ToNumber(o2, Workbook.Settings.Date1904);
            if (o2 is ErrorValues2.ErrorValue) return o2;
            o3 = Conversions.ValueConverter.ToNumber(o3, Workbook.Settings.Date1904);
            if (o3 is ErrorValues2.ErrorValue) return o3;
            double dValue = (double)o;

            double dValue1 = (double)o1;

            double dValue2 = (double)o2;

            double dValue3 = (double)o3;

            if (dValue2 == 0)
                return ErrorValues2.ErrorValue.DivideByZero;

            // A fourth value of third + 1 or more is rejected with a number error. For example,
            // with third = 5, a fourth of 6 is refused but 5.5 is accepted.
            if (dValue3 >= dValue2 + 1)
            {
                return ErrorValues2.ErrorValue.Number;
            }

            return (dValue - dValue1) * (dValue2 - dValue3 + 1) * 2 / (dValue2 * (dValue2 + 1));
        }

        /// <summary>
        /// Reads three scalar numbers and a number series from the fourth child, then hands them to
        /// ConversionFunctions.Calculate. The first failing conversion's error is returned, and
        /// later children are not evaluated.
        /// </summary>
        private object EvaluateMatrixFunction(FormulaNode node, Cell currentCell)
        {
            object o = get_Double((FormulaNode)node.get_ChildNodes()[0], currentCell);
            if (o is ErrorValues2.ErrorValue) return o;
            double dBase = (double)o;

            o = get_Double((FormulaNode)node.get_ChildNodes()[1], currentCell);
            if (o is ErrorValues2.ErrorValue) return o;
            double dRate = (double)o;

            o = get_Double((FormulaNode)node.get_ChildNodes()[2], currentCell);
            if (o is ErrorValues2.ErrorValue) return o;
            double dValuePV = (double)o;

            object o1 = EvaluateCell((FormulaNode)node.get_ChildNodes()[3], currentCell);
            // The series is converted relative to the current cell. The meaning of the final true
            // flag is decided by ToNumberArray.
            o1 = Conversions.ValueConverter.ToNumberArray(o1, currentCell, Workbook.Settings.Date1904, true);
            if (o1 is ErrorValues2.ErrorValue) return o1;

            double[] dArrays = (double[])o1;

            return ConversionLibrary.ConversionFunctions.Calculate(dBase, dRate, dValuePV, dArrays);
        }
        #endregion
    }
}
