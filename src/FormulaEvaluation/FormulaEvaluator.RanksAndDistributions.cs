/*
 * Evaluates several groups of spreadsheet functions for the formula evaluator: an aggregation over
 * a table filtered by a criteria table, a group that turns arguments into numeric arrays for
 * statistics helpers, a five-number function with an optional last argument, and comparison nodes.
 * Each method evaluates its argument nodes from formula.method_7(), mostly through
 * EvaluateFormula2 or EvaluateToNumber, and returns the first ErrorValue it meets. The operation
 * is then chosen by the node's text from formula.GetText(), often through string-to-case
 * dictionaries that are built on first use and kept in Caches.LookupCache. Values are converted
 * with the shared tXQulkerJN.Settings.Date1904 flag, and a text that matches no known case yields
 * null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Aspose.Cells;
using FormulaTokens3;
using FormulaNodeKinds;
using FormulaComparisons;
using Conversions;
using FormulaNumberConversion;
using ArrayTransposing;
using FunctionCriteria;
using ConversionLibrary;
using ErrorValues2;
using Resources2;

namespace FormulaEvaluation
{
    partial class FormulaEvaluator
    {
        /// <summary>
        /// Filters the rows of a table and returns a count, a single value or an aggregate of one
        /// column. The first argument is a jagged array whose row 0 holds headers. The second picks
        /// the result column, either by 1-based number or by header text. The third is a criteria
        /// table whose headers must also appear among the data headers. When repreatDatas is true,
        /// num counts the matching non-null cells.
        /// </summary>
        private object LookupValue(FormulaNode formula, Cell cell, bool repreatDatas)
        {
            //将第一个参数全部拿过来，然后第二个参数位置，第三个参数进行对应
            object range1 = EvaluateFormula2(formula.method_7()[0] as FormulaNode, cell);
            if (range1 == null) return ErrorValue.NA;
            if (range1 is ErrorValue) return range1;
            // The table must arrive as a jagged array; null or any other shape gives NA, and an
            // ErrorValue passes through unchanged.
            if (!(range1 is object[][])) return ErrorValue.NA;

            Object[][] AB = (Object[][])range1;

            object range2 = EvaluateFormula2(formula.method_7()[1] as FormulaNode, cell);
            if (range2 == null) return ErrorValue.NA;
            if (range2 is ErrorValue) return range2;
            int CHl = -1;
            bool finnd = false;
            // ABString holds the upper-cased header texts, so both the column-name match and the
            // criteria-header match are case-insensitive; a null header stays null and never
            // matches.
            string[] ABString = new string[AB[0].Length];

            if (range2 is double)                          //假设返回类型是double，表示的是列数
            {
                // A numeric column is 1-based and the int cast truncates, so 3 (or 3.7) gives CHl
                // = 2, the third column; 0, a negative number or anything past the header width
                // gives NA.
                CHl = (int)NumberConverter.dqh(range2) - 1;
                if (CHl >= 0 && CHl < AB[0].Length)
                {
                    for (int i = 0; i < AB[0].Length; i++)
                        if (AB[0][i] != null)
                            ABString[i] = AB[0][i].ToString().ToUpper();

                }
                else
                    return ErrorValue.NA;
            }
            else                                           //其他情况：返回是string类型，表示列名
            {
                // The first header equal to the upper-cased text wins; finnd stops any later
                // duplicate header from replacing CHl.
                string CHS = (range2.ToString()).ToUpper();

                for (int i = 0; i < AB[0].Length; i++)
                    if (AB[0][i] != null)
                    {
                        ABString[i] = AB[0][i].ToString().ToUpper();
                        //这里判断和常规查找类似，稍微特殊点就是，存在一个数据类型转换的操作
                        if (finnd == false && ABString[i] == CHS)
                        {
                            finnd = true;
                            CHl = i;
                        }
                    }
                if (!finnd) return ErrorValue.NA;
            }

            object range3 = EvaluateFormula2(formula.method_7()[2] as FormulaNode, cell);
            object[][] Criteria = null;
            int[] CriteriasIndex = null;
            if (range3 == null) return ErrorValue.NA;
            if (range3 is ErrorValue) return range3;
            if (!(range3 is object[][])) return ErrorValue.NA;
            {
                // After this call, Criteria[0] is the set of criteria headers and each later
                // Criteria[i] is one criteria row.
                Criteria = ArrayTransposer.NHQN7FY6S((object[][])range3);
                // CriteriasIndex[i] is the data column whose header equals criteria header i; one
                // non-null criteria header with no match in the data headers makes the whole call
                // return NA.
                CriteriasIndex = new int[Criteria[0].Length];

                bool b;
                for (int i = 0; i < Criteria[0].Length; i++)
                    if (Criteria[0][i] != null)
                    {
                        string s = Criteria[0][i].ToString().ToUpper();
                        b = false;
                        for (int j = 0; j < ABString.Length; j++)
                            if (ABString[j] == s)
                            {
                                CriteriasIndex[i] = j;
                                b = true;
                                break;
                            }
                        //逻辑：没有找到返回值
                        if (!b)
                            return ErrorValue.NA;

                    }
                // Rewrites each criteria cell in place (aaa is the same array as Criteria[i]) into
                // the array form read during row matching. Text starting with '=', '<' or '>' is
                // parsed by yOhfrQelX. Any other value is first replaced by L7D0wWct2's result
                // when that is a non-error, then wrapped as a pair: a fixed string from
                // IUuZohKNx(342686), then the value.
                for (int i = 1; i < Criteria.Length; i++)
                {
                    object[] aaa = Criteria[i];
                    for (int j = 0; j < aaa.Length; j++)
                    {
                        if (aaa[j] != null)
                        {
                            string s = aaa[j].ToString();
                            if (s.Length > 0 && (s[0] == '=' || s[0] == '<' || s[0] == '>'))
                                aaa[j] = CriteriaHelper.yOhfrQelX(s);
                            else
                            {
                                object o = null;
                                if (Criteria[i][j] is string) o = CriteriaHelper.L7D0wWct2((string)Criteria[i][j]);
                                if (o != null && !(o is ErrorValue))
                                    Criteria[i][j] = o;
                                Criteria[i][j] = new object[2] { FeatureFlags.IUuZohKNx(342686), Criteria[i][j] };
                            }

                        }
                    }
                }
            }
            // al gathers the chosen column's values from matching rows; num counts those cells
            // before conversion.
            System.Collections.ArrayList al = new System.Collections.ArrayList();
            int num = 0;
            // Row 0 is the header row, so data rows start at 1; null rows are skipped.
            for (int realLine = 1; realLine < AB.Length; realLine++)       //先从数据的第2行开始，一直查到结尾
            {
                object[] linedata = AB[realLine];           //拿到具体行的数据

                if (linedata != null)
                {
                    bool TJIsOK = true;

                    if (Criteria != null)                                                   //当Criteria不是null，这就要对所有的条件进行判断
                    {
                        // Cells in one criteria row must all pass (AND), and the data row is
                        // accepted as soon as any criteria row passes (OR). Example: with two
                        // criteria rows where only the second fits, the first sets TJIsOK false,
                        // the second leaves it true, and the loop breaks. With only a header row,
                        // no condition runs and every data row matches.
                        for (int i = 1; i < Criteria.Length; i++)
                        {
                            object[] aaaa = Criteria[i];
                            TJIsOK = true;
                            for (int j = 0; j < aaaa.Length; j++)
                            {
                            // A null criteria cell sets no condition for its column.
                            if (aaaa[j] != null)
                            {
                                object[] AB1 = (object[])aaaa[j];
                                //逻辑  linedata[CriteriasIndex[j]] 具体数据，AB[0] 列名 ，AB1[1] 判断值 ->进行判断
                                object TJI = CriteriaHelper.VMHCoFqpi(AB[realLine][CriteriasIndex[j]], AB1[1], (string)AB1[0], tXQulkerJN.Settings.Date1904);
                                if (TJI is ErrorValue) return TJI;
                                if (!(bool)TJI)
                                {
                                    TJIsOK = false;
                                    break;
                                }
                            }
                            }
                            if (TJIsOK) break;
                        }
                    }
                    //TJIsOK表示在他上面判断中是否符合判断条件
                    if (TJIsOK)
                    {
                        // Only the chosen column's cell is collected; null cells count toward
                        // neither num nor al.
                        object linedatacell = linedata[CHl];
                        if (linedatacell != null)                 //null的数据不能算进去的
                        {
                            // num is incremented before conversion, so it includes cells whose
                            // conversion gives an error, while al.Count excludes them.
                            if (repreatDatas) num++;
                            // For this one formula text, the raw cell is stored without
                            // conversion, and a second matching cell returns Num at once.
                            if (formula.GetText() == FeatureFlags.IUuZohKNx(342692))
                            {
                                al.Add(linedatacell);
                                if (al.Count > 1)
                                    return ErrorValue.Num;
                                continue;
                            }

                            // Converts with the Date1904 setting; a result that is an ErrorValue
                            // is dropped from al.
                            linedatacell = Conversions.ValueConverter.UakMmRXli(linedatacell, tXQulkerJN.Settings.Date1904);
                            if (!(linedatacell is ErrorValue)) al.Add(linedatacell);
                        }
                    }
                }
            }

            string C1;
            if ((C1 = formula.GetText()) != null)
            {
                // Maps the whole formula text to a case number; built once and reused from the
                // static cache on later calls.
                if (Caches.LookupCache.byCKRPhqXB == null)
                {
                    Dictionary<string, int> dictionary = new Dictionary<string, int>(8);
                    dictionary.Add(FeatureFlags.IUuZohKNx(342704), 0);
                    dictionary.Add(FeatureFlags.IUuZohKNx(342720), 1);
                    dictionary.Add(FeatureFlags.IUuZohKNx(342738), 2);
                    dictionary.Add(FeatureFlags.IUuZohKNx(342750), 3);
                    dictionary.Add(FeatureFlags.IUuZohKNx(342770), 4);
                    dictionary.Add(FeatureFlags.IUuZohKNx(342786), 5);
                    dictionary.Add(FeatureFlags.IUuZohKNx(342804), 6);
                    dictionary.Add(FeatureFlags.IUuZohKNx(342816), 7);
                    Caches.LookupCache.byCKRPhqXB = dictionary;
                }
                {
                    int num2;
                    if (Caches.LookupCache.byCKRPhqXB.TryGetValue(C1, out num2))
                    {
                        switch (num2)
                        {
                            case 0:
                                // Case 0 counts the converted non-error values, while case 1
                                // returns num, which stays 0 unless repreatDatas is true.
                                return (double)al.Count;
                            case 1:
                                return (double)num;

                            case 2:
                                // A single result is required: no match gives NA, and more than
                                // one gives Num.
                                if (al.Count == 0) return ErrorValue.NA;
                                if (al.Count > 1) return ErrorValue.Num;
                                return al[0];

                            case 3:
                            case 4:
                            case 5:
                            case 6:
                            case 7:
                                // These cases give Div0 when nothing matched, before the zero
                                // fallback below can apply.
                                if (al.Count == 0)
                                    return ErrorValue.Div0;
                                break;
                        }
                    }
                }
            }
            // Any text not answered above, with no collected values, evaluates to 0.
            if (al.Count == 0) return 0d;
            double[] dArr = new double[al.Count];
            // The unboxing cast expects each entry to be a boxed double, as produced by the
            // conversion above.
            for (int i = 0; i < al.Count; i++)
                dArr[i] = (double)al[i];

            string C2;
            if ((C2 = formula.GetText()) != null)
            {
                if (Caches.LookupCache.dbaKm490pC == null)
                {
                    // A second cached dictionary maps the formula text to the statistics helper
                    // that receives the collected numbers.
                    Dictionary<string, int> dictionary2 = new Dictionary<string, int>(9);
                    dictionary2.Add(FeatureFlags.IUuZohKNx(342830), 0);
                    dictionary2.Add(FeatureFlags.IUuZohKNx(342850), 1);
                    dictionary2.Add(FeatureFlags.IUuZohKNx(342862), 2);
                    dictionary2.Add(FeatureFlags.IUuZohKNx(342874), 3);
                    dictionary2.Add(FeatureFlags.IUuZohKNx(342894), 4);
                    dictionary2.Add(FeatureFlags.IUuZohKNx(342910), 5);
                    dictionary2.Add(FeatureFlags.IUuZohKNx(342928), 6);
                    dictionary2.Add(FeatureFlags.IUuZohKNx(342940), 7);
                    dictionary2.Add(FeatureFlags.IUuZohKNx(342952), 8);
                    Caches.LookupCache.dbaKm490pC = dictionary2;
                }
                {
                    int num2;
                    if (Caches.LookupCache.dbaKm490pC.TryGetValue(C2, out num2))
                    {
                        switch (num2)
                        {
                            case 0:
                                return StatisticsLibrary.StatisticsFunctions.DZTQP5e9p(dArr, 1, dArr.Length);
                            case 1:
                                return StatisticsLibrary.StatisticsFunctions.WAZEUKMhl(dArr);
                            case 2:
                                return StatisticsLibrary.StatisticsFunctions.koW4CFhpo(dArr);
                            case 3:
                                return StatisticsLibrary.StatisticsFunctions.xBoWrNQKp(dArr);
                            case 4:
                                return StatisticsLibrary.StatisticsFunctions.vKlVkYcWb(dArr);
                            case 5:
                                return StatisticsLibrary.StatisticsFunctions.rcW5bZuPK(dArr);
                            case 6:
                                return StatisticsLibrary.StatisticsFunctions.eyi(dArr);
                            case 7:
                                return StatisticsLibrary.StatisticsFunctions.eyf(dArr);
                            case 8:
                                return StatisticsLibrary.StatisticsFunctions.o6QFEKcxp(dArr);
                        }
                    }
                    // A text found in neither dictionary yields null.
                    return null;
                }
            }
            return null;
        }
        /// <summary>
        /// Takes a number and an array argument. The first must evaluate to a number. The second is
        /// evaluated and turned into a double[] by HlQx7oHXf (flag true). Both are then passed to
        /// HKQN4NbA59.
        /// </summary>
        private object EvaluatePercentRank(FormulaNode formula, Cell cell)
        {
            object arg1 = EvaluateToNumber(formula.method_7()[0] as FormulaNode, cell);
            if (arg1 is ErrorValue) return arg1;

            FormulaNode cGH82 = formula.method_7()[1] as FormulaNode;
            object AB = EvaluateFormula2(cGH82, cell);
            AB = ValueConverter.HlQx7oHXf(AB, cell, tXQulkerJN.Settings.Date1904, true);
            if (AB is ErrorValue) return AB;
            double[] d2 = (double[])AB;

            return FormulaStatistics.StatisticsFunctions.HKQN4NbA59((double)arg1, d2);
        }

        /// <summary>
        /// Evaluates maxCount arguments left to right and returns the first ErrorValue. dyy then
        /// pairs the first two into an object[] whose two entries are cast to double[]. The formula
        /// text is compared with two fixed strings to pick J4yDYrasx or rYdr5N98y; any other text
        /// yields null.
        /// </summary>
        private object EvaluateTwoArrayStatistic(FormulaNode formula, Cell cell, int maxCount)
        {
            object[] args = new object[maxCount];
            for (int i = 0; i < maxCount; i++)
            {
                FormulaNode cGH82 = formula.method_7()[i] as FormulaNode;
                object Obj = EvaluateFormula2(cGH82, cell);
                if (Obj is ErrorValue) return Obj;

                args[i] = Obj;
            }

            // dyy can itself report an ErrorValue, for example when the two arguments cannot be
            // combined, and that error is returned as is.
            object ret1 = ValueConverter.dyy(args[0], args[1], tXQulkerJN.Settings);
            if (ret1 is ErrorValue) return ret1;
            args = (object[])ret1;
            string c1;
            if ((c1 = formula.GetText()) != null)
            {
                if (!(c1 == FeatureFlags.IUuZohKNx(342966)))
                {
                    if (c1 == FeatureFlags.IUuZohKNx(342988))
                        return StatisticsLibrary.StatisticsFunctions.J4yDYrasx((double[])args[0], (double[])args[1]);
                }
                else
                {
                    return StatisticsLibrary.StatisticsFunctions.rYdr5N98y((double[])args[0], (double[])args[1]);
                }
            }

            return null;
        }

        /// <summary>
        /// Each of the maxCount arguments is converted to a double[] by HlQx7oHXf (flag false),
        /// stopping at the first error. The formula text then picks a case from a cached
        /// dictionary. Cases that need plain numbers evaluate those arguments again as scalars.
        /// </summary>
        private object EvaluateDistributionFunction(FormulaNode formula, Cell cell, int maxCount)
        {
            object[] args = new object[maxCount];
            for (int i = 0; i < maxCount; i++)
            {
                FormulaNode cGH82 = formula.method_7()[i] as FormulaNode;
                object Obj = EvaluateFormula2(cGH82, cell);
                Obj = ValueConverter.HlQx7oHXf(Obj, cell, tXQulkerJN.Settings.Date1904, false);
                if (Obj is ErrorValue) return Obj;

                args[i] = (double[])Obj;
            }
            string c1;
            if ((c1 = formula.GetText()) != null)
            {
                if (Caches.LookupCache.MvRKq3wlol == null)
                {
                    Dictionary<string, int> dictionary = new Dictionary<string, int>(9);
                    dictionary.Add(FeatureFlags.IUuZohKNx(343002), 0);
                    dictionary.Add(FeatureFlags.IUuZohKNx(343016), 1);
                    dictionary.Add(FeatureFlags.IUuZohKNx(343028), 2);
                    dictionary.Add(FeatureFlags.IUuZohKNx(343054), 3);
                    dictionary.Add(FeatureFlags.IUuZohKNx(343068), 4);
                    dictionary.Add(FeatureFlags.IUuZohKNx(343088), 5);
                    dictionary.Add(FeatureFlags.IUuZohKNx(343108), 6);
                    dictionary.Add(FeatureFlags.IUuZohKNx(343126), 7);
                    dictionary.Add(FeatureFlags.IUuZohKNx(343146), 8);
                    Caches.LookupCache.MvRKq3wlol = dictionary;
                }
                {
                    int num;
                    object obj2;
                    object obj3;
                    if (Caches.LookupCache.MvRKq3wlol.TryGetValue(c1, out num))
                    {
                        switch (num)
                        {
                            case 0:
                                return StatisticsLibrary.StatisticsFunctions.eyn((double[])args[0], (double[])args[1]);

                            case 1:
                                // args holds arrays, so the second and third arguments are
                                // evaluated again through EvaluateToNumber to get single doubles.
                                obj2 = EvaluateToNumber((FormulaNode)formula.method_7()[1], cell);
                                if (obj2 is ErrorValue) return obj2;
                                obj3 = EvaluateToNumber((FormulaNode)formula.method_7()[2], cell);
                                if (obj3 is ErrorValue) return obj3;
                                return FormulaStatistics.StatisticsFunctions.pFINj7W7LD((double[])args[0], (double)obj2, (double)obj3);

                            case 2:
                                object obj21 = EvaluateToNumber((FormulaNode)formula.method_7()[1], cell);
                                if (obj21 is ErrorValue) return obj21;
                                // An optional third argument selects the three-argument helper;
                                // otherwise the two-argument one is used.
                                if (formula.method_7().Count >= 3)
                                {
                                    object obj22 = EvaluateToNumber((FormulaNode)formula.method_7()[2], cell);
                                    if (obj22 is ErrorValue) return obj22;
                                    return StatisticsLibrary.StatisticsFunctions.eyq((double[])args[0], (double)obj21, (double)obj22);
                                }
                                return StatisticsLibrary.StatisticsFunctions.eyr((double[])args[0], (double)obj21);

                            case 3:
                                return StatisticsLibrary.StatisticsFunctions.TDUtyf5hy((double[])args[0], (double[])args[1]);

                            case 4:
                                // Cases 4 to 6 need arrays of equal length; for example, 3 and 4
                                // elements give Value.
                                if (((double[])args[0]).Length != ((double[])args[1]).Length)
                                    return ErrorValue.Value;
                                return ConversionFunctions.exy((double[])args[0], (double[])args[1]);

                            case 5:
                                if (((double[])args[0]).Length != ((double[])args[1]).Length)
                                    return ErrorValue.Value;
                                return ConversionFunctions.VHtuSwddH((double[])args[0], (double[])args[1]);

                            case 6:
                                if (((double[])args[0]).Length != ((double[])args[1]).Length)
                                    return ErrorValue.Value;
                                return ConversionFunctions.HHJk4T5HY((double[])args[0], (double[])args[1]);

                            case 7:
                                object obj23 = EvaluateToNumber((FormulaNode)formula.method_7()[1], cell);
                                if (obj23 is ErrorValue) return obj23;
                                return StatisticsLibrary.StatisticsFunctions.eyj((double[])args[0], (double)obj23);

                            case 8:
                                object obj24 = EvaluateToNumber((FormulaNode)formula.method_7()[1], cell);
                                if (obj24 is ErrorValue) return obj24;
                                if (formula.method_7().Count >= 3)
                                {
                                    object obj25 = EvaluateToNumber((FormulaNode)formula.method_7()[2], cell);
                                    if (obj25 is ErrorValue) return obj25;
                                    return StatisticsLibrary.StatisticsFunctions.d9rN8PAph6((double[])args[0], (double)obj24, (double)obj25);
                                }
                                return StatisticsLibrary.StatisticsFunctions.p3dNSeHVAj((double[])args[0], (double)obj24);
                        }
                    }
                    // Text not in the dictionary yields null.
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// Reads four required arguments and an optional fifth, converts each with Date1904, and
        /// passes them as numbers to vwAN9H8WMH. A null first, second or fourth argument counts as
        /// 0. The third must be non-zero. The fifth defaults to 2 when it is absent.
        /// </summary>
        private object EvaluateDepreciation(FormulaNode formula, Cell cell)
        {
            object obj21, obj22, obj23, obj24;
            FormulaNode cGH82 = formula.method_7()[0] as FormulaNode;
            FormulaNode cGH421 = formula.method_7()[1] as FormulaNode;
            FormulaNode cGH422 = formula.method_7()[2] as FormulaNode;
            FormulaNode cGH423 = formula.method_7()[3] as FormulaNode;
            obj21 = EvaluateFormula2(cGH82, cell);
            obj22 = EvaluateFormula2(cGH421, cell);
            obj23 = EvaluateFormula2(cGH422, cell);
            obj24 = EvaluateFormula2(cGH423, cell);
            if (obj21 == null) obj21 = (double)0;
            if (obj22 == null) obj22 = (double)0;

            // The third argument is checked twice: null before conversion here, and a value of 0
            // after conversion below; both give Div0.
            if (obj23 == null)
                return ErrorValue.Div0;
            if (obj24 == null)
                obj24 = (double)0;
            obj21 = ValueConverter.UakMmRXli(obj21, tXQulkerJN.Settings.Date1904);
            if (obj21 is ErrorValue) return obj21;
            obj22 = ValueConverter.UakMmRXli(obj22, tXQulkerJN.Settings.Date1904);
            if (obj22 is ErrorValue) return obj22;
            obj23 = ValueConverter.UakMmRXli(obj23, tXQulkerJN.Settings.Date1904);
            if (obj23 is ErrorValue) return obj23;
            obj24 = ValueConverter.UakMmRXli(obj24, tXQulkerJN.Settings.Date1904);
            if (obj24 is ErrorValue) return obj24;

            double num = (double)obj21;
            double num2 = (double)obj22;
            double num3 = (double)obj23;
            if (num3 == 0)
                return ErrorValue.Div0;
            double num4 = (double)obj24;
            double num5 = 2;
            if (formula.method_7().Count > 4)
            {
                FormulaNode cGH424 = formula.method_7()[4] as FormulaNode;
                object obj25 = EvaluateFormula2(cGH424, cell);
                obj25 = ValueConverter.UakMmRXli(obj25, tXQulkerJN.Settings.Date1904);
                // The null test comes after conversion, so a fifth argument that is present but
                // converts to null sets the value to 0 instead of the default 2.
                if (obj25 == null)
                {
                    num5 = 0;
                }
                else
                {
                    if (obj25 is ErrorValue) return obj25;
                    num5 = (double)obj25;
                }
            }
            return FormulaStatistics.StatisticsFunctions.vwAN9H8WMH(num, num2, num3, num4, num5);
        }


        /// <summary>
        /// Evaluates a comparison node. With two operands, it evaluates each one and compares them
        /// through dyu. With one operand, it returns that operand's value directly.
        /// </summary>
        private object EvaluateComparison(FormulaNode formula, Cell cell)
        {
            object ret1;
            object ret2;

            // When the first entry of method_9() is 3, the node has two operands; otherwise only
            // the first child is used.
            if (formula.method_9()[0] == 3)
            {
                FormulaNode cgh1 = formula.method_7()[0] as FormulaNode;
                FormulaNode cgh2 = formula.method_7()[1] as FormulaNode;

                // Each operand is evaluated by its token kind; any other kind gives null, which is
                // still passed on to the comparison.
                switch (cgh1.GetState())
                {
                    case TokenKind.Reference:
                        ret1 = EvaluateReference(cgh1, cell);
                        break;
                    case TokenKind.Operator:
                        ret1 = DispatchFunction(cgh1, cell);
                        break;
                    case TokenKind.Function:
                        ret1 = EvaluateFormula(cgh1, cell);
                        break;
                    default:
                        ret1 = null;
                        break;
                }

                switch (cgh2.GetState())
                {
                    case TokenKind.Reference:
                        ret2 = EvaluateReference(cgh2, cell);
                        break;
                    case TokenKind.Operator:
                        ret2 = DispatchFunction(cgh2, cell);
                        break;
                    case TokenKind.Function:
                        ret2 = EvaluateFormula(cgh2, cell);
                        break;
                    default:
                        ret2 = null;
                        break;
                }

                // In transition-evaluation mode, text operands are replaced by 0 before comparing;
                // a null cell skips this step.
                if (cell != null && cell.GetCells().GetWorksheet().IsTransitionEvaluation() == true)
                {
                    if (ret1 != null)
                        if (ret1 is string) ret1 = (double)0;

                    if (ret2 != null)
                        if (ret2 is string) ret2 = (double)0;
                }

                ret1 = ComparisonOperators.dyu(tXQulkerJN, ret1, ret2, true);
                return ret1;
            }
            else
            {
                FormulaNode cgh = formula.method_7()[0] as FormulaNode;

                switch (cgh.GetState())
                {
                    case TokenKind.Reference:
                        ret1 = EvaluateReference(cgh, cell);
                        // A reference result is converted with Date1904 before it is returned,
                        // while operator and function results are returned as evaluated.
                        ret1 = ValueConverter.UakMmRXli(ret1, tXQulkerJN.Settings.Date1904);
                        return ret1;
                    case TokenKind.Operator:
                        return DispatchFunction(cgh, cell);
                    case TokenKind.Function:
                        return EvaluateFormula(cgh, cell);
                }
            }
            // A single operand of any other token kind yields null.
            return null;
        }
    }
}
