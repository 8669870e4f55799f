/*
 * Evaluates function-call nodes for the formula evaluator. Each method first evaluates its
 * argument nodes through EvaluateFormula2 against the same cell, then passes the collected values
 * to a helper in FormulaTextFunctions or FormulaStatistics, chosen by comparing node.GetText()
 * with resource strings. The first ErrorValue produced by an argument or a conversion is returned
 * unchanged, so errors propagate instead of being computed on. Numeric arguments go through
 * ValueConverter.BQYpk0n6i with the tXQulkerJN field, and text arguments use ToString with null
 * mapped to an empty string. When the node text matches no expected name, the dispatching methods
 * return null.
 */
using System;
using System.Collections.Generic;
using System.Collections;
namespace FormulaEvaluation

{

    internal partial class FormulaEvaluator

    {

        /// <summary>
        /// Reads children 0, 1 and 2 without checking the child count, so the node must have at
        /// least three arguments. The first is used as a number and the other two as text.
        /// </summary>
        private object EvaluateTextFunction(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)

        {

            object value = this.EvaluateFormula2((FormulaTokens3.FormulaNode)node.method_7()[0], cell);
            // Only the first argument is converted. The cast to double below relies on the
            // converter returning either an ErrorValue or a boxed double.
            value = Conversions.ValueConverter.BQYpk0n6i(this.tXQulkerJN, value, false);

            if (value is ErrorValues2.ErrorValue)

                return value;

            double number = (double)value;

            value = this.EvaluateFormula2((FormulaTokens3.FormulaNode)node.method_7()[1], cell);

            if (value is ErrorValues2.ErrorValue)

                return value;

            // A null argument becomes an empty string, so the helper never receives null for the
            // format or the text.
            string format = value == null ? "" : value.ToString();

            value = this.EvaluateFormula2((FormulaTokens3.FormulaNode)node.method_7()[2], cell);

            if (value is ErrorValues2.ErrorValue)

                return value;

            string text = value == null ? "" : value.ToString();

            return FormulaTextFunctions.TextFunctions.VHtuSwddH(number, format, text);

        }

        /// <summary>
        /// Collects every argument as a double. It then turns the leading values into DateTime
        /// using the workbook's Date1904 setting and calls one of two statistics helpers, chosen by
        /// the node text.
        /// </summary>
        private object EvaluateDateFunction(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)

        {

            double[] values = new double[node.method_7().Count];

            for (int index = 0; index < node.method_7().Count; index++)

            {

                object value = this.EvaluateFormula2((FormulaTokens3.FormulaNode)node.method_7()[index], cell);

                // An empty argument defaults to 0, with two exceptions. For one name, index 4
                // defaults to 1000; for the other, index 3 does. For example, if the first name is
                // matched and the fifth argument is empty, values[4] becomes 1000.
                if (value == null)

                {

                    values[index] = 0.0;

                    string name = node.GetText();

                    if (name != null)

                    {

                        if (name == Resources2.FeatureFlags.IUuZohKNx(355786))

                        {

                            if (index == 4)

                                values[index] = 1000.0;

                        }

                        else if (name == Resources2.FeatureFlags.IUuZohKNx(355804) && index == 3)

                            values[index] = 1000.0;

                    }

                    // Skips the conversion so that the default just written is kept.
                    continue;

                }

                // An error in the raw argument is returned before any conversion is attempted.
                if (value is ErrorValues2.ErrorValue)

                    return value;

                object converted = Conversions.ValueConverter.BQYpk0n6i(this.tXQulkerJN, value, false);

                if (converted is ErrorValues2.ErrorValue)

                    return converted;

                values[index] = (double)converted;

            }

            string functionName = node.GetText();

            if (functionName != null)

            {

                // Reads values[0] through values[5] unconditionally, so this name needs at least
                // six arguments. An optional seventh defaults to 0 and, like the sixth, is
                // truncated to int.
                if (functionName == Resources2.FeatureFlags.IUuZohKNx(355824))

                    return FormulaStatistics.StatisticsFunctions.ZArSFHUGm(Aspose.Cells.CellsHelper.GetDateTimeFromDouble(values[0], this.tXQulkerJN.Settings.Date1904), Aspose.Cells.CellsHelper.GetDateTimeFromDouble(values[1], this.tXQulkerJN.Settings.Date1904), Aspose.Cells.CellsHelper.GetDateTimeFromDouble(values[2], this.tXQulkerJN.Settings.Date1904), values[3], values[4], (int)values[5], (int)((values.Length <= 6) ? 0.0 : values[6]));

                // Needs at least three arguments. When the fourth is omitted entirely it defaults
                // to 1000, matching the empty-argument default above. For example, with three
                // arguments values[3] is taken as 1000 and the fifth as 0.
                if (functionName == Resources2.FeatureFlags.IUuZohKNx(355842))

                    return FormulaStatistics.StatisticsFunctions.YbWcppqbL(Aspose.Cells.CellsHelper.GetDateTimeFromDouble(values[0], this.tXQulkerJN.Settings.Date1904), Aspose.Cells.CellsHelper.GetDateTimeFromDouble(values[1], this.tXQulkerJN.Settings.Date1904), values[2], (values.Length <= 3) ? 1000.0 : values[3], (values.Length <= 4) ? 0 : ((int)values[4]));

            }

            // Any unrecognised or null name yields null.
            return null;

        }

        /// <summary>
        /// Evaluates up to count children, stopping early when the node has fewer. For example,
        /// count 5 with three children stops at index 3. Null results are skipped, and every other
        /// value is flattened into items by ValueConverter.BPaiaB1fS.
        /// </summary>
        private object EvaluateStringArray(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell, int count)

        {

            ArrayList items = new ArrayList();

            for (int index = 0; index < count; index++)

            {

                if (index >= node.method_7().Count)

                    break;

                object value = this.EvaluateFormula2((FormulaTokens3.FormulaNode)node.method_7()[index], cell);

                if (value != null)

                {

                    if (value is ErrorValues2.ErrorValue)

                        return value;

                    Conversions.ValueConverter.BPaiaB1fS(items, value);

                }

            }

            // The cast to string requires that everything BPaiaB1fS added to items is a string.
            string[] texts = new string[items.Count];

            for (int index = 0; index < texts.Length; index++)

                texts[index] = (string)items[index];

            string name = node.GetText();

            if (name != null)

            {

                if (name == Resources2.FeatureFlags.IUuZohKNx(355862))

                    return FormulaTextFunctions.TextFunctions.JIhYoaMJN(texts);

                if (name == Resources2.FeatureFlags.IUuZohKNx(355884))

                    return FormulaTextFunctions.TextFunctions.a5GSiQIxO(texts);

            }

            return null;

        }

        /// <summary>
        /// Returns the first argument only when it is an ErrorValue or a string. Any other value,
        /// including null, gives an empty string.
        /// </summary>
        private object EvaluateFirstAsText(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)

        {

            object value = this.EvaluateFormula2((FormulaTokens3.FormulaNode)node.method_7()[0], cell);

            if (value != null)

            {

                if (value is ErrorValues2.ErrorValue)

                    return value;

                if (value is string)

                    return value;

            }

            return "";

        }

        /// <summary>
        /// Evaluates children 0 to count-1 into strings before a function is chosen, with no bound
        /// check against the child count. Every argument is therefore evaluated, even for cases
        /// that use only arguments[0].
        /// </summary>
        private object DispatchNamedFunction(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell, int count)

        {

            string[] arguments = new string[count];

            for (int index = 0; index < count; index++)

            {

                object value = this.EvaluateFormula2((FormulaTokens3.FormulaNode)node.method_7()[index], cell);

                if (value == null)

                {

                    arguments[index] = "";

                    continue;

                }

                if (value is ErrorValues2.ErrorValue)

                    return value;

                arguments[index] = value.ToString();

            }

            string text;

            int functionIndex;

            if ((text = node.GetText()) != null)

            {

                Dictionary<string, int> dictionary;

                // The 18-entry name-to-index table is built lazily when the static cache field is
                // null, then stored there and reused by later calls. Dictionary.Add throws on a
                // duplicate key, so each resource string here must be distinct.
                if ((dictionary = Caches.LookupCache.h6vKHtVtG7) == null)

                {

                    Dictionary<string, int> table = new Dictionary<string, int>(18);

                    table.Add(Resources2.FeatureFlags.IUuZohKNx(355898), 0);

                    table.Add(Resources2.FeatureFlags.IUuZohKNx(355916), 1);

                    table.Add(Resources2.FeatureFlags.IUuZohKNx(355934), 2);

                    table.Add(Resources2.FeatureFlags.IUuZohKNx(355952), 3);

                    table.Add(Resources2.FeatureFlags.IUuZohKNx(355966), 4);

                    table.Add(Resources2.FeatureFlags.IUuZohKNx(355988), 5);

                    table.Add(Resources2.FeatureFlags.IUuZohKNx(356012), 6);

                    table.Add(Resources2.FeatureFlags.IUuZohKNx(356038), 7);

                    table.Add(Resources2.FeatureFlags.IUuZohKNx(356052), 8);

                    table.Add(Resources2.FeatureFlags.IUuZohKNx(356066), 9);

                    table.Add(Resources2.FeatureFlags.IUuZohKNx(356080), 10);

                    table.Add(Resources2.FeatureFlags.IUuZohKNx(356092), 11);

                    table.Add(Resources2.FeatureFlags.IUuZohKNx(356110), 12);

                    table.Add(Resources2.FeatureFlags.IUuZohKNx(356126), 13);

                    table.Add(Resources2.FeatureFlags.IUuZohKNx(356144), 14);

                    table.Add(Resources2.FeatureFlags.IUuZohKNx(356160), 15);

                    table.Add(Resources2.FeatureFlags.IUuZohKNx(356174), 16);

                    table.Add(Resources2.FeatureFlags.IUuZohKNx(356190), 17);

                    dictionary = table;

                    Caches.LookupCache.h6vKHtVtG7 = dictionary;

                }

                // A text that is not in the table skips the switch and falls through to the null
                // return.
                if (dictionary.TryGetValue(text, out functionIndex))

                {

                    switch (functionIndex)

                    {

                        case 0:

                            // With a single argument, the one-argument helper is used. Otherwise
                            // the second child is evaluated again as a number, because arguments
                            // only holds strings.
                            if (node.method_7().Count <= 1)

                                return FormulaTextFunctions.TextFunctions.BQJLZj16s(arguments[0]);

                            {

                                // An empty second argument counts as 0. A non-null one is
                                // converted, run through NumberConverter.dqh, and then truncated
                                // toward zero by the int cast.
                                object digits = this.EvaluateFormula2((FormulaTokens3.FormulaNode)node.method_7()[1], cell);

                                if (digits != null)

                                {

                                    digits = Conversions.ValueConverter.BQYpk0n6i(this.tXQulkerJN, digits, false);

                                    if (digits is ErrorValues2.ErrorValue)

                                        return digits;

                                }

                                else

                                    digits = 0.0;

                                return FormulaTextFunctions.TextFunctions.TDUtyf5hy(arguments[0], (int)FormulaNumberConversion.NumberConverter.dqh(digits));

                            }

                        case 1:

                            return FormulaTextFunctions.TextFunctions.DZTQP5e9p(arguments[0]);

                        case 2:

                            if (node.method_7().Count <= 1)

                                return FormulaTextFunctions.TextFunctions.ewi(arguments[0]);

                            {

                                // Same optional numeric second argument as case 0: null becomes 0,
                                // and the converted value is passed through dqh and cast to int.
                                object digits = this.EvaluateFormula2((FormulaTokens3.FormulaNode)node.method_7()[1], cell);

                                if (digits != null)

                                {

                                    digits = Conversions.ValueConverter.BQYpk0n6i(this.tXQulkerJN, digits, false);

                                    if (digits is ErrorValues2.ErrorValue)

                                        return digits;

                                }

                                else

                                    digits = 0.0;

                                return FormulaTextFunctions.TextFunctions.ewj(arguments[0], (int)FormulaNumberConversion.NumberConverter.dqh(digits));

                            }

                        case 3:

                            return FormulaTextFunctions.TextFunctions.ewc(arguments[0]);

                        case 4:

                            return FormulaTextFunctions.TextFunctions.fx3HAF3jb(arguments[0]);

                        case 5:

                            return FormulaTextFunctions.TextFunctions.al37KhKQK(arguments[0]);

                        case 6:

                            return FormulaTextFunctions.TextFunctions.kS9AGlaHK(arguments[0]);

                        case 7:

                            return FormulaTextFunctions.TextFunctions.sOvmKXOsp(arguments[0]);

                        case 8:

                            // Reads arguments[1], so count must be at least 2 for this name.
                            return FormulaTextFunctions.TextFunctions.iTRpWyws2(arguments[0], arguments[1]);

                        case 9:

                            return FormulaTextFunctions.TextFunctions.EZZGEJAMZ(arguments[0]);

                        case 10:

                            return FormulaTextFunctions.TextFunctions.P6Dj1TbrM(arguments[0]);

                        case 11:

                            return FormulaTextFunctions.TextFunctions.uhlvpC0ok(arguments[0]);

                        case 12:

                            return FormulaTextFunctions.TextFunctions.soP3LMELq(arguments[0]);

                        case 13:

                            {

                                // Reads child 1 without checking the child count. Null becomes
                                // 0.0, and the cast to double relies on the converter returning a
                                // double when there is no error.
                                object amount = this.EvaluateFormula2((FormulaTokens3.FormulaNode)node.method_7()[1], cell);

                                if (amount != null)

                                {

                                    amount = Conversions.ValueConverter.BQYpk0n6i(this.tXQulkerJN, amount, false);

                                    if (amount is ErrorValues2.ErrorValue)

                                        return amount;

                                }

                                else

                                    amount = 0.0;

                                return FormulaTextFunctions.TextFunctions.Z63THlELQ(arguments[0], (double)amount);

                            }

                        case 14:

                            return FormulaTextFunctions.TextFunctions.EYiP5KyOP(arguments[0]);

                        case 15:

                            return FormulaTextFunctions.TextFunctions.tZUBF714C(arguments[0]);

                        case 16:

                            return FormulaTextFunctions.TextFunctions.ewd(arguments[0]);

                        case 17:

                            // Like case 8, this needs count of at least 2 because it reads
                            // arguments[1].
                            return FormulaTextFunctions.TextFunctions.g9bKuX5Ne(arguments[0], arguments[1]);

                    }

                }

            }

            // Every case from 0 to 17 returns, so this line is reached only for a null text or a
            // name missing from the table.
            return null;

        }

    }

}
