using System;
using System.Collections;
using Aspose.Cells;

namespace FormulaEvaluation
{
    partial class FormulaEvaluator
    {
        /// <summary>
        /// 判断参数是否为数组或错误值（#N/A等除外）
        /// </summary>
        private object HasErrorResult(FormulaTokens3.FormulaNode funcData, Cell callCell)
        {
            // 参数数量必须是1。
            FormulaTokens3.FormulaNode argData = (FormulaTokens3.FormulaNode)funcData.FunctionOperandsData[0];
            // Only the first operand is read, so index 0 must exist; any further operands are
            // ignored.
            object arg = EvaluateFormula2(argData, callCell);

            // Any Array result is reported as true before error values are examined, even an array
            // whose elements contain no error.
            if (arg is Array)
                return true;

            // Only the six error kinds listed below give true; ErrorValue.NA is not listed, so an
            // #N/A result falls through to false, as does every non-error scalar.
            if (arg is ErrorValues2.ErrorValue)
            {
                switch ((ErrorValues2.ErrorValue)arg)
                {
                    case ErrorValues2.ErrorValue.Div0:
                    case ErrorValues2.ErrorValue.Name:
                    case ErrorValues2.ErrorValue.Null:
                    case ErrorValues2.ErrorValue.Num:
                    case ErrorValues2.ErrorValue.Ref:
                    case ErrorValues2.ErrorValue.Value:
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 计算ISNA
        /// </summary>
        private object IsNaError(FormulaTokens3.FormulaNode funcData, Cell callCell)
        {
            // 参数数量必须是1。
            FormulaTokens3.FormulaNode argData = (FormulaTokens3.FormulaNode)funcData.FunctionOperandsData[0];
            // The argument is evaluated once and its result kind decides the answer; nothing is
            // converted first.
            object arg = EvaluateFormula2(argData, callCell);
            // Only ErrorValue.NA gives true; arrays, null, ordinary values and every other error
            // kind give false.
            if (arg is ErrorValues2.ErrorValue)
                return (ErrorValues2.ErrorValue)arg == ErrorValues2.ErrorValue.NA;

            return false;
        }

        /// <summary>
        /// 计算ISNUMBER
        /// </summary>
        private object IsNumericResult(FormulaTokens3.FormulaNode funcData, Cell callCell)
        {
            // 参数数量必须是1。
            FormulaTokens3.FormulaNode argData = (FormulaTokens3.FormulaNode)funcData.FunctionOperandsData[0];
            object arg = EvaluateFormula2(argData, callCell);
            // An empty argument evaluates to null and is reported as not numeric.
            if (arg == null)
                return false;

            // Array arguments are handed to BQYpk0n6i and its result is returned without further
            // checks.
            if (arg is Array)
                return ArrayOperators.ArrayOperations.BQYpk0n6i(arg);

            // Only boxed double and DateTime count as numbers, so a numeric-looking string such as
            // "12", a bool or a boxed int all give false.
            switch (Type.GetTypeCode(arg.GetType()))
            {
                case TypeCode.Double:
                case TypeCode.DateTime:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 返回参数中的操作数个数或参数值
        /// </summary>
        private object CountOrValue(FormulaTokens3.FormulaNode funcData, Cell callCell)
        {
            // 参数数量必须是1。
            FormulaTokens3.FormulaNode argData = (FormulaTokens3.FormulaNode)funcData.FunctionOperandsData[0];
            // The choice is made from the first byte of the operand's raw OperandData without
            // evaluating it: code 21 returns the operand's own child count as a boxed int, code 17
            // returns the evaluated value, and every other code returns the double 1.
            switch (argData.OperandData[0])
            {
                case 21:
                    return argData.FunctionOperandsData.Count;
                case 17:
                    return EvaluateFormula2(argData, callCell);
            }
            return 1d;
        }

        /// <summary>
        /// 按函数名分派计算
        /// </summary>
        private object DispatchByName(FormulaTokens3.FormulaNode funcData, Cell callCell)
        {
            // 参数数量必须是1。
            FormulaTokens3.FormulaNode argData = (FormulaTokens3.FormulaNode)funcData.FunctionOperandsData[0];
            // The argument is evaluated before the function name is examined, so it is evaluated
            // even when no name matches.
            object arg = EvaluateFormula2(argData, callCell);

            string funcName = funcData.FunctionName;
            // A node without a function name gives null rather than an error value.
            if (funcName == null)
                return null;

            // Each comparison uses a name string looked up by numeric key; in this first branch an
            // error argument passes through unchanged, and otherwise the result is true only for a
            // boxed bool.
            if (funcName == Resources2.FeatureFlags.IUuZohKNx(353484))
            {
                if (arg is ErrorValues2.ErrorValue)
                    return arg;
                return arg != null && arg is bool;
            }
            if (funcName == Resources2.FeatureFlags.IUuZohKNx(353506))
                return InformationFunctions.ScalarFunctions.PeYA3e5J8(arg);
            if (funcName == Resources2.FeatureFlags.IUuZohKNx(353522))
                return InformationFunctions.ScalarFunctions.nGUKq3IF7(arg);
            // This branch and two of the later ones also receive the workbook's Date1904 flag, so
            // date serials are handled in the workbook's date system.
            if (funcName == Resources2.FeatureFlags.IUuZohKNx(353544))
                return InformationFunctions.ScalarFunctions.vhRhAF8Q9(arg, tXQulkerJN.Settings.Date1904);
            if (funcName == Resources2.FeatureFlags.IUuZohKNx(353560))
                return InformationFunctions.ScalarFunctions.EbH9tV6oj(arg, tXQulkerJN.Settings.Date1904);
            if (funcName == Resources2.FeatureFlags.IUuZohKNx(353574))
                return InformationFunctions.ScalarFunctions.Yy9PYmQ49(arg);
            if (funcName == Resources2.FeatureFlags.IUuZohKNx(353598))
                return InformationFunctions.ScalarFunctions.LCDZOkd0D(arg, tXQulkerJN.Settings.Date1904);
            if (funcName == Resources2.FeatureFlags.IUuZohKNx(353604))
                return InformationFunctions.ScalarFunctions.J4FNNUPQ3(arg);

            // A name that matches none of the branches gives null.
            return null;
        }

        /// <summary>
        /// 计算ISREF
        /// </summary>
        private object IsReferenceResult(FormulaTokens3.FormulaNode funcData, Cell callCell)
        {
            // 参数数量必须是1。
            FormulaTokens3.FormulaNode argData = (FormulaTokens3.FormulaNode)funcData.FunctionOperandsData[0];

            // When the node carries raw operand bytes, the first byte classifies the token, and
            // most codes are decided without evaluating anything.
            if (argData.OperandData != null && argData.OperandData.Length > 0)
            {
                switch (argData.OperandData[0])
                {
                    // These codes are the constant operands, and they give false immediately.
                    case 22:    //常量操作数
                    case 23:
                    case 28:
                    case 29:
                    case 30:
                    case 31:
                    case 32:
                    case 64:
                    case 96:
                        return false;

                    // Name operands: if the workbook has no names, the result is false before any
                    // lookup.
                    case 35:    //名称操作数
                    case 67:
                    case 99:
                        if (tXQulkerJN.Worksheets.Names.Count == 0)
                            return false;

                        // Bytes 1 and 2 hold a 1-based name index, read as a UInt16 in the
                        // machine's byte order; index 1 selects Names[0].
                        ushort index = BitConverter.ToUInt16(argData.OperandData, 1);
                        Name name = tXQulkerJN.Worksheets.Names[index - 1];
                        // The name is treated as a reference only when GetArea returns an area
                        // array; a null result gives false.
                        int[] indexs = name.GetArea(0, 0, false);
                        if (indexs != null)
                            return true;
                        return false;

                    // These codes are reference and area operands, and they are reported as
                    // references without evaluation.
                    case 36:    //引用及区域操作数
                    case 37:
                    case 44:
                    case 45:
                    case 58:
                    case 59:
                    case 68:
                    case 69:
                    case 76:
                    case 77:
                    case 90:
                    case 91:
                    case 100:
                    case 101:
                    case 108:
                    case 109:
                    case 122:
                    case 123:
                        return true;

                    default:    //其它操作数，计算后判断是否为区域
                        // Any other code is evaluated, and only a CellArea result counts as a
                        // reference.
                        object refObj = EvaluateFormula2(argData, callCell);
                        if (refObj != null && refObj is Aspose.Cells.CellArea)
                            return true;

                        return false;
                }
            }

            // Nodes with no operand bytes are evaluated and judged by the result type and the
            // node's own function name.
            object arg = EvaluateFormula2(argData, callCell);
            if (arg == null)
                return false;
            if (arg is string)
            {
                // A string result counts as a reference only when the node's function name equals
                // one specific stored name.
                if (argData.FunctionName == Resources2.FeatureFlags.IUuZohKNx(353616))
                    return true;
                return false;
            }
            if (arg is Aspose.Cells.CellArea)
                return true;

            // A non-string, non-area result is still a reference when the node's function name
            // equals another stored name.
            if (argData.FunctionName == Resources2.FeatureFlags.IUuZohKNx(353630))
                return true;

            return false;
        }

        /// <summary>
        /// 计算ISBLANK
        /// </summary>
        private object IsEmptyArg(FormulaTokens3.FormulaNode funcData, Cell callCell)
        {
            // 参数数量必须是1。
            FormulaTokens3.FormulaNode argData = (FormulaTokens3.FormulaNode)funcData.FunctionOperandsData[0];
            object arg = EvaluateFormula2(argData, callCell);
            // Only a null evaluation counts as blank; zero, false and error values are non-null
            // and give false.
            return (arg == null);
        }

        /// <summary>
        /// 计算DATEVALUE
        /// </summary>
        private object ToDateSerial(FormulaTokens3.FormulaNode funcData, Cell callCell)
        {
            // 参数数量必须是1。
            FormulaTokens3.FormulaNode argData = (FormulaTokens3.FormulaNode)funcData.FunctionOperandsData[0];
            object arg = EvaluateFormula2(argData, callCell);

            // An empty argument gives serial 0 rather than an error.
            if (arg == null)
                return (double)0;

            if (arg is ErrorValues2.ErrorValue)
                return arg;

            TypeCode tc = Type.GetTypeCode(arg.GetType());
            // Only strings are parsed; a numeric argument, already a serial, falls through to
            // #VALUE!.
            if (tc == TypeCode.String)
            {
                string str = (string)arg;
                try
                {
                    // DateTime.Parse uses the current culture, so the accepted date formats depend
                    // on the thread's culture settings.
                    DateTime dt = DateTime.Parse(str);     //解析失败将引发异常。
                    // Math.Floor drops the time of day, for example serial 45000.75 becomes 45000.
                    double tmp = Math.Floor(CellsHelper.GetDoubleFromDateTime(dt, tXQulkerJN.Settings.Date1904));
                    // A floored serial of 0 or less is rejected with #VALUE!.
                    if (tmp <= 0)
                        return ErrorValues2.ErrorValue.Value;
                    return tmp;
                }
                catch      //数值错误
                {
                    // Any exception from parsing or from the serial conversion is turned into
                    // #VALUE!.
                    return ErrorValues2.ErrorValue.Value;
                }
            }

            return ErrorValues2.ErrorValue.Value;
        }

        /// <summary>
        /// 计算TIMEVALUE
        /// </summary>
        private object ToTimeFraction(FormulaTokens3.FormulaNode funcData, Cell callCell)
        {
            // 参数数量必须是1。
            FormulaTokens3.FormulaNode argData = (FormulaTokens3.FormulaNode)funcData.FunctionOperandsData[0];
            object arg = EvaluateFormula2(argData, callCell);

            // As with ToDateSerial, an empty argument gives 0 and error arguments pass through
            // unchanged.
            if (arg == null)
                return (double)0;

            if (arg is ErrorValues2.ErrorValue)
                return arg;

            TypeCode tc = Type.GetTypeCode(arg.GetType());
            if (tc == TypeCode.String)
            {
                string str = (string)arg;
                try
                {
                    // For a time-only string DateTime.Parse fills in the current date, so the
                    // serial below stays positive.
                    DateTime dt = DateTime.Parse(str);     //解析失败将引发异常。
                    // The full serial is kept, not floored, so the positivity check covers the
                    // date and the time together.
                    double tmp = CellsHelper.GetDoubleFromDateTime(dt, tXQulkerJN.Settings.Date1904);
                    if (tmp <= 0)
                        return ErrorValues2.ErrorValue.Value;
                    // Only the fractional part is returned, for example 45000.75 gives 0.75.
                    return tmp - (int)tmp;
                }
                catch      //数值错误
                {
                    return ErrorValues2.ErrorValue.Value;
                }
            }

            return ErrorValues2.ErrorValue.Value;
        }

        /// <summary>
        /// 以两个数值和一个字符串参数计算
        /// </summary>
        private object FormatNumberText(FormulaTokens3.FormulaNode funcData, Cell callCell)
        {
            // 参数数量必须是3。
            object argObj = EvaluateFormula2((FormulaTokens3.FormulaNode)funcData.FunctionOperandsData[0], callCell);
            // The first operand is converted; if it is not a double (for example an error), it is
            // returned unchanged before the others are evaluated.
            argObj = Conversions.ValueConverter.UakMmRXli(argObj, tXQulkerJN.Settings.Date1904);
            if (argObj is double)
            {
                double year = (double)argObj;
                // The second operand is converted the same way and also stops evaluation when it
                // is not a double.
                argObj = Conversions.ValueConverter.UakMmRXli(EvaluateFormula2((FormulaTokens3.FormulaNode)funcData.FunctionOperandsData[1], callCell), tXQulkerJN.Settings.Date1904);
                if (argObj is double)
                {
                    double month = (double)argObj;
                    // The third operand must evaluate to a string; null and any other type both
                    // give #NUM!.
                    object argObj1 = EvaluateFormula2((FormulaTokens3.FormulaNode)funcData.FunctionOperandsData[2], callCell);
                    if (argObj1 == null)
                        return ErrorValues2.ErrorValue.Num;
                    if (argObj1 is string)
                        return FormulaArrayHelpers.ArrayFunctions.RjTNJ67H4(year, month, (string)argObj1, tXQulkerJN.Settings.Date1904);
                    return ErrorValues2.ErrorValue.Num;
                }
                return argObj;
            }
            return argObj;
        }

        /// <summary>
        /// 计算TIME
        /// </summary>
        private object CombineArrays(FormulaTokens3.FormulaNode funcData, Cell callCell)
        {
            // 参数数量是3。
            object[] args = new object[3];
            // The three operands are evaluated in order; null becomes 0.0, and the first error
            // value is returned at once, so later operands are not evaluated.
            for (int i = 0; i < 3; i++)
            {
                FormulaTokens3.FormulaNode argData = (FormulaTokens3.FormulaNode)funcData.FunctionOperandsData[i];
                args[i] = EvaluateFormula2(argData, callCell);
                if (args[i] == null)
                    args[i] = 0.0;
                else if (args[i] is ErrorValues2.ErrorValue)  //发生计算错误。
                    return args[i];
            }
            
            //返回矩阵计算结果。
            if (callCell.IsInArray && args[0] is object[][] && args[1] is object[][] && args[2] is object[][])
                return FormulaArrayHelpers.ArrayFunctions.soP3LMELq(args, tXQulkerJN);

            // This path is taken when the calling cell is not part of an array formula or when any
            // argument is not an object[][], including a mix of arrays and scalars; the matrix
            // path is used only when all three are object[][] in an array formula.
            return FormulaArrayHelpers.ArrayFunctions.uhlvpC0ok(args, tXQulkerJN);
        }

        /// <summary>
        /// 计算DAYS360
        /// </summary>
        private object ComputeRateWithFlag(FormulaTokens3.FormulaNode funcData, Cell callCell)
        {
            // 参数数量为2或3个。
            object argObj;
            double startDate;
            double endDate;
            // Without a third operand the flag stays false.
            bool method = false;      //测算方法，缺省为美国方式。

            // The two dates are converted with the workbook's date system, and a non-double
            // result, such as an error, is returned at once.
            argObj = Conversions.ValueConverter.UakMmRXli(EvaluateFormula2((FormulaTokens3.FormulaNode)funcData.FunctionOperandsData[0], callCell), tXQulkerJN.Settings.Date1904);
            if (!(argObj is double))
                return argObj;

            startDate = (double)argObj;

            argObj = Conversions.ValueConverter.UakMmRXli(EvaluateFormula2((FormulaTokens3.FormulaNode)funcData.FunctionOperandsData[1], callCell), tXQulkerJN.Settings.Date1904);
            if (!(argObj is double))
                return argObj;

            endDate = (double)argObj;

            // The optional third operand is converted too; any nonzero number such as 1 or -1 sets
            // the flag, 0 leaves it false, and a non-double is returned as the result.
            if (funcData.FunctionOperandsData.Count > 2)
            {
                argObj = Conversions.ValueConverter.UakMmRXli(EvaluateFormula2((FormulaTokens3.FormulaNode)funcData.FunctionOperandsData[2], callCell), tXQulkerJN.Settings.Date1904);
                if (argObj is double)
                {
                    if ((double)argObj != 0)
                        method = true;   //欧洲方式。
                }
                else
                    return argObj;
            }

            //返回计算结果。
            return YearFractions.FinanceFunctions.exx(startDate, endDate, method, tXQulkerJN.Settings.Date1904);
        }

        /// <summary>        
        /// 计算FIXED
        /// </summary>
        private object RoundToDigits(FormulaTokens3.FormulaNode funcData, Cell callCell)
        {
            // With only one operand the value is formatted to two decimals.
            int digits = 2;     //缺省保留两位小数。
            double value;

            // Only error values are returned early here; the result is then unboxed as a double.
            object argObj = Conversions.ValueConverter.UakMmRXli(EvaluateFormula2((FormulaTokens3.FormulaNode)funcData.FunctionOperandsData[0], callCell), tXQulkerJN.Settings.Date1904);
            if (argObj is ErrorValues2.ErrorValue)
                return argObj;

            value = (double)argObj;

            //检查参数2个。
            if (funcData.FunctionOperandsData.Count == 2)
            {
                // The second operand, when present, is converted the same way and its errors are
                // returned before the digit count is derived.
                argObj = Conversions.ValueConverter.UakMmRXli(EvaluateFormula2((FormulaTokens3.FormulaNode)funcData.FunctionOperandsData[1], callCell), tXQulkerJN.Settings.Date1904);
                if (argObj is ErrorValues2.ErrorValue)
                    return argObj;

                // The digit count comes from dqh on the converted second operand and is cast to
                // int.
                digits = (int)FormulaNumberConversion.NumberConverter.dqh(argObj);
            }

            // More than 127 decimals gives #VALUE!; no lower bound is checked, because negative
            // counts round to the left of the point.
            if (digits > 127)
                return ErrorValues2.ErrorValue.Value;

            // The sign is removed so that formatting works on the magnitude, and a minus is added
            // back as literal text.
            bool flag = false;
            if (value < 0)
            {
                flag = true;
                value = Math.Abs(value);
            }

            if (digits >= 0)
            {
                string fmt;
                // The format string has one zero per decimal, for example 3 digits gives "0.000",
                // and 1234.5678 becomes "1234.568"; the decimal separator follows the current
                // culture.
                if (digits == 0)
                    fmt = "0";
                else
                    fmt = "0." + new string('0', digits);

                // Negative results carry the character U+0001 after the digits and positive
                // results carry it in front, for example -3.14159 with 2 digits gives "-3.14"
                // followed by U+0001.
                if (flag)
                    return "-" + value.ToString(fmt) + "\u0001";
                return "\u0001" + value.ToString(fmt);
            }
            else     //digits < 0
            {
                // For negative digits the magnitude is rounded half up to a multiple of
                // 10^-digits; e.g. 1234.5 with digits -2 gives Truncate(12.345 + 0.5) * 100 = 1200.
                // Truncation stays in double, so large quotients keep their magnitude.
                value = Math.Truncate(value / Math.Pow(10, -digits) + .5) * Math.Pow(10, -digits);

                // The rounded value uses default double formatting, which changes to exponent
                // notation for large magnitudes such as 1E+20.
                if (flag)
                    return "-" + value.ToString() + "\u0001";
                return "\u0001" + value.ToString();
            }
        }

        /// <summary>        
        /// 将参数转换为二维数值数组
        /// </summary>
        private double[][] ToJaggedDoubles(FormulaTokens3.FormulaNode funcData, Cell callCell)
        {
            // The node passed in is evaluated itself, so callers pass an operand node, not the
            // function node.
            object arg = EvaluateFormula2(funcData, callCell);
            if (arg == null)
                return null;

            // Only arrays are converted; scalars, errors and empty arguments all give null, and
            // VMEKY5qJI's result is returned even if it is null.
            if (arg is Array)
            {
                double[][] result = Conversions.ValueConverter.VMEKY5qJI(arg, tXQulkerJN.Settings.Date1904);
                return result;
            }

            return null;
        }

        /// <summary>        
        /// 将参数转换为数值数组
        /// </summary>
        private double[] ToDoubleVector(FormulaTokens3.FormulaNode funcData, Cell callCell)
        {
            // An empty argument gives null before any conversion.
            object arg = EvaluateFormula2(funcData, callCell);
            if (arg == null)
                return null;

            // The value goes to HlQx7oHXf with the calling cell and the Date1904 flag; any result
            // other than double[], including an error value, is reported as null.
            arg = Conversions.ValueConverter.HlQx7oHXf(arg, callCell, tXQulkerJN.Settings.Date1904, true);
            if (arg is double[])
                return (double[])arg;

            return null;
        }

        /// <summary>        
        /// 计算矩阵函数
        /// </summary>
        private object ToMatrixResult(FormulaTokens3.FormulaNode funcData, Cell callCell)
        {
            //参数个数确保等于1
            FormulaTokens3.FormulaNode argData = (FormulaTokens3.FormulaNode)funcData.FunctionOperandsData[0];
            // A null here, from a scalar, an error or an empty argument, makes the handler return
            // null instead of an error value.
            double[][] arg = ToJaggedDoubles(argData, callCell);
            if (arg == null)
                return null;

            // B4XsxxYjg works on the jagged numeric form, and aqERall6L converts its output into
            // the value returned to the evaluator.
            return Conversions.ValueConverter.aqERall6L(MatrixFunctions.MathFunctions.B4XsxxYjg(arg));
        }

        /// <summary>        
        /// 计算统计函数
        /// </summary>
        private object AggregateStatistic(FormulaTokens3.FormulaNode funcData, Cell callCell)
        {            
            // The list collects the numbers from all operands; it is passed to WwPhGm61T for each
            // operand, and later code reads every entry as a double.
            ArrayList values = new ArrayList();

            //数据整理到一个数组中。
            for (int i = 0; i < funcData.FunctionOperandsData.Count; i++)
            {
                FormulaTokens3.FormulaNode argData = (FormulaTokens3.FormulaNode)funcData.FunctionOperandsData[i];
                object arg = EvaluateFormula2(argData, callCell);
                // Empty operands are skipped without adding anything.
                if (arg == null)
                    continue;

                //计算整理可能发生错误。
                arg = Conversions.ValueConverter.WwPhGm61T(values, arg, callCell, tXQulkerJN.Settings.Date1904);
                // The first error reported during collection ends the evaluation and is returned.
                if (arg != null && arg is ErrorValues2.ErrorValue)
                    return arg;
            }

            double[] nums = new double[values.Count];

            //全部转换为数值
            for (int i = 0; i < nums.Length; i++)
                nums[i] = (double)values[i];

            string funcName = funcData.FunctionName;
            // The function name is compared with stored names by numeric key to choose the
            // statistic.
            if (funcName == Resources2.FeatureFlags.IUuZohKNx(353714))
                return ConversionLibrary.ConversionFunctions.exz(nums);

            if (funcName == Resources2.FeatureFlags.IUuZohKNx(353724))
                return ConversionLibrary.ConversionFunctions.iTRpWyws2(nums);

            if (funcName == Resources2.FeatureFlags.IUuZohKNx(353734))
            {
                //MEDIAN
                int len = values.Count;
                // With no collected numbers this branch gives #NUM!.
                if (len == 0)
                    return ErrorValues2.ErrorValue.Num;

                // Sorting uses the default comparer on the boxed doubles, so the values end up in
                // ascending order.
                values.Sort();

                // An even count averages the two middle values, for example {7,1,5,3} sorts to
                // {1,3,5,7} and gives (3+5)/2 = 4; an odd count such as {2,9,4} sorts to {2,4,9}
                // and returns values[1] = 4.
                if (len % 2 == 0)
                {
                    double item1 = (double)values[len / 2 - 1];
                    double item2 = (double)values[len / 2];
                    return (item1 + item2) / 2;
                }
                return values[len / 2];
            }

            // Any other function name gives #NAME?.
            return ErrorValues2.ErrorValue.Name;
        }

        /// <summary>        
        /// 计算两组数值的配对统计
        /// </summary>
        private object EvaluatePairedArrays(FormulaTokens3.FormulaNode funcData, Cell callCell)
        {            
            // 参数数量必须大于等于两个。
            FormulaTokens3.FormulaNode argData0 = (FormulaTokens3.FormulaNode)funcData.FunctionOperandsData[0];
            // An empty first operand gives #VALUE! before the second operand is evaluated.
            object arg = EvaluateFormula2(argData0, callCell);
            if (arg == null)
                return ErrorValues2.ErrorValue.Value;

            FormulaTokens3.FormulaNode argData1 = (FormulaTokens3.FormulaNode)funcData.FunctionOperandsData[1];
            object lowerLimit = EvaluateFormula2(argData1, callCell);
            if (lowerLimit == null)
                return ErrorValues2.ErrorValue.Value;
            // Two arrays are paired element by element; an array mixed with a scalar gives #N/A.
            if (arg is Array)
            {
                if (lowerLimit is Array)
                {
                    Array x = (Array)arg;
                    Array probRange = (Array)lowerLimit;

                    // bCMnFRfql must accept the two arrays as matching, otherwise the result is
                    // #N/A.
                    if (!ArrayOperators.ArrayOperations.bCMnFRfql(x, probRange))  //两个参数数组不一致，参数出错。
                        return ErrorValues2.ErrorValue.NA;
                                        
                    ArrayList xValues = new ArrayList();
                    ArrayList probValues = new ArrayList();

                    //取得两个值数组。
                    object obj = ArrayOperators.ArrayOperations.dys(tXQulkerJN, x, probRange, xValues, probValues);
                    if (obj != null)    //发生错误。
                        return obj;
                    // Fewer than two pairs, for example a single pair, gives #DIV/0!.
                    if (xValues.Count < 2)             //至少需要2对数值。
                        return ErrorValues2.ErrorValue.Div0;   

                    //返回计算结果。
                    return MatrixFunctions.MathFunctions.lW5d2E2CU(xValues, probValues);
                }               

                return ErrorValues2.ErrorValue.NA;  //lowerLimit不是数组。
            }

            // With two scalars each is converted and its error values propagate; a scalar paired
            // with an array gives #N/A.
            arg = Conversions.ValueConverter.UakMmRXli(arg, tXQulkerJN.Settings.Date1904);
            if (arg is ErrorValues2.ErrorValue)
                return arg; 

            if (lowerLimit is Array)
                return ErrorValues2.ErrorValue.NA;   

            // Once both scalars convert without error, the result is #DIV/0!, because the numeric
            // path is only reached with arrays.
            lowerLimit = Conversions.ValueConverter.UakMmRXli(lowerLimit, tXQulkerJN.Settings.Date1904);
            if (lowerLimit is ErrorValues2.ErrorValue)
                return lowerLimit;

            //返回计算结果。
            return ErrorValues2.ErrorValue.Div0;
        }

        /// <summary>       
        /// 计算两组数值数组的运算
        /// </summary>
        private object VectorPairOperation(FormulaTokens3.FormulaNode funcData, Cell callCell)
        {
            // 参数数量必须是两个。
            FormulaTokens3.FormulaNode argData0 = (FormulaTokens3.FormulaNode)funcData.FunctionOperandsData[0];
            double[] arg = ToDoubleVector(argData0, callCell);
            if (arg == null)
                return null;

            FormulaTokens3.FormulaNode argData1 = (FormulaTokens3.FormulaNode)funcData.FunctionOperandsData[1];
            double[] chosenItem = ToDoubleVector(argData1, callCell);
            if (chosenItem == null)
                return null;

            // Only lengths are compared, so a 3-element and a 4-element vector give #N/A, while
            // two vectors of equal length and different shape are accepted.
            if (arg.Length != chosenItem.Length)
                return ErrorValues2.ErrorValue.NA;

            return MatrixFunctions.MathFunctions.F2JBLHdN5(arg, chosenItem);
        }

        /// <summary>
        /// 在区域中比较查找值
        /// </summary>
        private object CompareValues(FormulaTokens3.FormulaNode funcData, Cell callCell)
        {
            // Both operands are evaluated in order and passed on without checks; eyz receives the
            // whole Settings object, not only the Date1904 flag.
            object obj = EvaluateFormula2((FormulaTokens3.FormulaNode)funcData.FunctionOperandsData[0], callCell);
            object range = EvaluateFormula2((FormulaTokens3.FormulaNode)funcData.FunctionOperandsData[1], callCell);

            return FinancialHelpers.FinancialFunctions.eyz(obj, range, tXQulkerJN.Settings);
        }

        /// <summary>
        /// 计算IPMT
        /// </summary>
        private object ComputeDistribution2(FormulaTokens3.FormulaNode funcData, Cell callCell)
        {
            // The operand count decides whether the optional fifth and sixth operands are read.
            int count = funcData.FunctionOperandsData.Count;
            object obj;
            double rate, per, nper, pv;
            double fv = 0;
            double type = 0;

            // Each required operand is converted in turn, and the first non-double result, such as
            // an error, is returned before later operands are evaluated.
            obj = Conversions.ValueConverter.UakMmRXli(EvaluateFormula2((FormulaTokens3.FormulaNode)funcData.FunctionOperandsData[0], callCell), tXQulkerJN.Settings.Date1904);
            if (!(obj is double))
                return obj;
            rate = (double)obj;         //利率

            obj = Conversions.ValueConverter.UakMmRXli(EvaluateFormula2((FormulaTokens3.FormulaNode)funcData.FunctionOperandsData[1], callCell), tXQulkerJN.Settings.Date1904);
            if (!(obj is double))
                return obj;
            per = (double)obj;          //计息期数。

            obj = Conversions.ValueConverter.UakMmRXli(EvaluateFormula2((FormulaTokens3.FormulaNode)funcData.FunctionOperandsData[2], callCell), tXQulkerJN.Settings.Date1904);
            if (!(obj is double))
                return obj;
            nper = (double)obj;         //年金总期数。

            // The period must lie between 1 and the total count inclusive, and this is checked
            // before the fourth operand is evaluated: per 0, or per 13 with nper 12, gives #NUM!,
            // while a fractional per such as 1.5 passes.
            if (!(1 <= per && per <= nper))
                return ErrorValues2.ErrorValue.Num;

            obj = Conversions.ValueConverter.UakMmRXli(EvaluateFormula2((FormulaTokens3.FormulaNode)funcData.FunctionOperandsData[3], callCell), tXQulkerJN.Settings.Date1904);
            if (!(obj is double))
                return obj;
            pv = (double)obj;           //现值，从本金借出就是负数。

            // fv is read only when there are more than four operands, and type only when there are
            // more than five; both default to 0.
            if (count > 4)
            {
                obj = Conversions.ValueConverter.UakMmRXli(EvaluateFormula2((FormulaTokens3.FormulaNode)funcData.FunctionOperandsData[4], callCell), tXQulkerJN.Settings.Date1904);
                if (!(obj is double))
                    return obj;
                fv = (double)obj;           //终值，用于计算到最后一次支付时希望得到的现金余额。缺省为0。

                if (count > 5)
                {
                    obj = Conversions.ValueConverter.UakMmRXli(EvaluateFormula2((FormulaTokens3.FormulaNode)funcData.FunctionOperandsData[5], callCell), tXQulkerJN.Settings.Date1904);
                    if (!(obj is double))
                        return obj;
                    type = (double)obj;
                    // Any nonzero type becomes 1, for example -2 or 0.5 both give 1.
                    if (type != 0)
                        type = 1;
                }
            }
            // The six values are passed in this order, and NHqz1fEwZ's result is returned
            // unchanged.
            return FormulaStatistics.StatisticsFunctions.NHqz1fEwZ(rate, per, nper, pv, fv, type);
        }
    }
}
