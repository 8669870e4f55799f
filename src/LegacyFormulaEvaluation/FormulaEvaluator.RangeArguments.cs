namespace LegacyFormulaEvaluation {
    internal partial class FormulaEvaluator {
        private System.DateTime ToDateTime(double value) {
            return Aspose.Cells.CellsHelper.GetDateTimeFromDouble(value, Workbook.Settings.Date1904);
        }

        /// <summary>
        /// Evaluates the numeric worksheet functions. Each argument is evaluated left to right, and
        /// the first one that yields an error value is returned unchanged, so later arguments are
        /// never evaluated. Returns null when the token has no name or the name is not in the
        /// table, which lets the caller treat the function as one this method does not handle.
        /// </summary>
        private object EvaluateFunction2(FormulaTokens3.FormulaNode token, Aspose.Cells.Cell cell) {
            double[] values = new double[token.GetArguments().Count];
            for (int index = 0; index < token.GetArguments().Count; index++) {
                object value = EvaluateToken((FormulaTokens3.FormulaNode)token.GetArguments()[index], cell);
                if (value is ErrorValues2.ErrorValue) {
                    return value;
                }
                // This is an unboxing cast, so an argument that evaluates to anything other than a
                // boxed double (an int, a string, a bool or null) throws here instead of producing
                // an error value.
                values[index] = (double)value;
            }
            // Every argument has already been cast to double, so a function that takes text, a
            // range or a boolean cannot be routed through this method.
            string functionName = token.GetName();
            if (functionName == null) {
                return null;
            }
            // The name table is built once and then shared through the cache. Two threads that
            // arrive together may both build it, and the last assignment wins; the contents are
            // the same either way.
            if (Caches.LookupCache.FunctionIndexes == null) {
                // The table has 74 entries, numbered 0 to 73, and each number must match a case
                // label in the switch below. Inserting or reordering an entry shifts every later
                // function onto the wrong branch. Add throws on a duplicate key, so two resource
                // ids that resolve to the same name fail on the first call.
                var indexes = new System.Collections.Generic.Dictionary<string, int>(74);
                indexes.Add(Resources2.FeatureFlags.GetString(340510), 0);
                indexes.Add(Resources2.FeatureFlags.GetString(340532), 1);
                indexes.Add(Resources2.FeatureFlags.GetString(340552), 2);
                indexes.Add(Resources2.FeatureFlags.GetString(340570), 3);
                indexes.Add(Resources2.FeatureFlags.GetString(340588), 4);
                indexes.Add(Resources2.FeatureFlags.GetString(340606), 5);
                indexes.Add(Resources2.FeatureFlags.GetString(340624), 6);
                indexes.Add(Resources2.FeatureFlags.GetString(340642), 7);
                indexes.Add(Resources2.FeatureFlags.GetString(340660), 8);
                indexes.Add(Resources2.FeatureFlags.GetString(340678), 9);
                indexes.Add(Resources2.FeatureFlags.GetString(340696), 10);
                indexes.Add(Resources2.FeatureFlags.GetString(340714), 11);
                indexes.Add(Resources2.FeatureFlags.GetString(340732), 12);
                indexes.Add(Resources2.FeatureFlags.GetString(340748), 13);
                indexes.Add(Resources2.FeatureFlags.GetString(340772), 14);
                indexes.Add(Resources2.FeatureFlags.GetString(340794), 15);
                indexes.Add(Resources2.FeatureFlags.GetString(340814), 16);
                indexes.Add(Resources2.FeatureFlags.GetString(340838), 17);
                indexes.Add(Resources2.FeatureFlags.GetString(340856), 18);
                indexes.Add(Resources2.FeatureFlags.GetString(340874), 19);
                indexes.Add(Resources2.FeatureFlags.GetString(340892), 20);
                indexes.Add(Resources2.FeatureFlags.GetString(340910), 21);
                indexes.Add(Resources2.FeatureFlags.GetString(340930), 22);
                indexes.Add(Resources2.FeatureFlags.GetString(340952), 23);
                indexes.Add(Resources2.FeatureFlags.GetString(340970), 24);
                indexes.Add(Resources2.FeatureFlags.GetString(340984), 25);
                indexes.Add(Resources2.FeatureFlags.GetString(340996), 26);
                indexes.Add(Resources2.FeatureFlags.GetString(341016), 27);
                indexes.Add(Resources2.FeatureFlags.GetString(341036), 28);
                indexes.Add(Resources2.FeatureFlags.GetString(341056), 29);
                indexes.Add(Resources2.FeatureFlags.GetString(341068), 30);
                indexes.Add(Resources2.FeatureFlags.GetString(341084), 31);
                indexes.Add(Resources2.FeatureFlags.GetString(341094), 32);
                indexes.Add(Resources2.FeatureFlags.GetString(341106), 33);
                indexes.Add(Resources2.FeatureFlags.GetString(341118), 34);
                indexes.Add(Resources2.FeatureFlags.GetString(341142), 35);
                indexes.Add(Resources2.FeatureFlags.GetString(341158), 36);
                indexes.Add(Resources2.FeatureFlags.GetString(341180), 37);
                indexes.Add(Resources2.FeatureFlags.GetString(341198), 38);
                indexes.Add(Resources2.FeatureFlags.GetString(341214), 39);
                indexes.Add(Resources2.FeatureFlags.GetString(341240), 40);
                indexes.Add(Resources2.FeatureFlags.GetString(341258), 41);
                indexes.Add(Resources2.FeatureFlags.GetString(341272), 42);
                indexes.Add(Resources2.FeatureFlags.GetString(341282), 43);
                indexes.Add(Resources2.FeatureFlags.GetString(341298), 44);
                indexes.Add(Resources2.FeatureFlags.GetString(341324), 45);
                indexes.Add(Resources2.FeatureFlags.GetString(341346), 46);
                indexes.Add(Resources2.FeatureFlags.GetString(341374), 47);
                indexes.Add(Resources2.FeatureFlags.GetString(341392), 48);
                indexes.Add(Resources2.FeatureFlags.GetString(341410), 49);
                indexes.Add(Resources2.FeatureFlags.GetString(341428), 50);
                indexes.Add(Resources2.FeatureFlags.GetString(341446), 51);
                indexes.Add(Resources2.FeatureFlags.GetString(341456), 52);
                indexes.Add(Resources2.FeatureFlags.GetString(341478), 53);
                indexes.Add(Resources2.FeatureFlags.GetString(341500), 54);
                indexes.Add(Resources2.FeatureFlags.GetString(341522), 55);
                indexes.Add(Resources2.FeatureFlags.GetString(341544), 56);
                indexes.Add(Resources2.FeatureFlags.GetString(341560), 57);
                indexes.Add(Resources2.FeatureFlags.GetString(341574), 58);
                indexes.Add(Resources2.FeatureFlags.GetString(341596), 59);
                indexes.Add(Resources2.FeatureFlags.GetString(341616), 60);
                indexes.Add(Resources2.FeatureFlags.GetString(341636), 61);
                indexes.Add(Resources2.FeatureFlags.GetString(341654), 62);
                indexes.Add(Resources2.FeatureFlags.GetString(341680), 63);
                indexes.Add(Resources2.FeatureFlags.GetString(341700), 64);
                indexes.Add(Resources2.FeatureFlags.GetString(341714), 65);
                indexes.Add(Resources2.FeatureFlags.GetString(341730), 66);
                indexes.Add(Resources2.FeatureFlags.GetString(341756), 67);
                indexes.Add(Resources2.FeatureFlags.GetString(341774), 68);
                indexes.Add(Resources2.FeatureFlags.GetString(341798), 69);
                indexes.Add(Resources2.FeatureFlags.GetString(341822), 70);
                indexes.Add(Resources2.FeatureFlags.GetString(341840), 71);
                indexes.Add(Resources2.FeatureFlags.GetString(341854), 72);
                indexes.Add(Resources2.FeatureFlags.GetString(341876), 73);
                Caches.LookupCache.FunctionIndexes = indexes;
            }
            int functionIndex;
            // The lookup is case sensitive, because the dictionary is built with the default
            // string comparer.
            if (!Caches.LookupCache.FunctionIndexes.TryGetValue(functionName, out functionIndex)) {
                return null;
            }
            // Required arguments are indexed without checking the count, so a call with too few
            // arguments throws IndexOutOfRangeException instead of returning an error value.
            // Optional trailing arguments are detected by values.Length.
            switch (functionIndex) {
                case 0:
                    // When the optional last argument is absent, the basis passed is 0.
                    return FinancialLibrary.StatisticsFunctions.AmorDegrc(values[0], ToDateTime(values[1]), ToDateTime(values[2]), values[3], values[4], values[5], values.Length > 6 ? (int)values[6] : 0);
                case 1:
                    return FinancialLibrary.StatisticsFunctions.AmorLinc(values[0], ToDateTime(values[1]), ToDateTime(values[2]), values[3], values[4], values[5], values.Length > 6 ? (int)values[6] : 0);
                case 2:
                    return EngineeringLibrary.TextFunctions.BesselI(values[0], (int)values[1]);
                case 3:
                    return EngineeringLibrary.TextFunctions.BesselJ(values[0], (int)values[1]);
                case 4:
                    return EngineeringLibrary.TextFunctions.BesselK(values[0], (int)values[1]);
                case 5:
                    return EngineeringLibrary.TextFunctions.BesselY(values[0], (int)values[1]);
                case 6:
                    // The cast to long truncates toward zero, so 101.9 is read as 101. A value
                    // outside the long range gives an unspecified result instead of an exception.
                    return EngineeringLibrary.TextFunctions.BinToDec((long)values[0]);
                case 7:
                    // When the optional places argument is absent, the overload without it is
                    // called, rather than passing a default.
                    if (values.Length > 1)
                        return EngineeringLibrary.TextFunctions.BinToHex((long)values[0], (int)values[1]);
                    return EngineeringLibrary.TextFunctions.BinToHex((long)values[0]);
                case 8:
                    if (values.Length > 1)
                        return EngineeringLibrary.TextFunctions.BinToOct((long)values[0], (int)values[1]);
                    return EngineeringLibrary.TextFunctions.BinToOct((long)values[0]);
                case 9:
                    if (values.Length > 1)
                        return EngineeringLibrary.TextFunctions.DecToBin((long)values[0], (int)values[1]);
                    return EngineeringLibrary.TextFunctions.DecToBin((long)values[0]);
                case 10:
                    if (values.Length > 1)
                        return EngineeringLibrary.TextFunctions.DecToHex((long)values[0], (int)values[1]);
                    return EngineeringLibrary.TextFunctions.DecToHex((long)values[0]);
                case 11:
                    if (values.Length > 1)
                        return EngineeringLibrary.TextFunctions.DecToOct((long)values[0], (int)values[1]);
                    return EngineeringLibrary.TextFunctions.DecToOct((long)values[0]);
                case 12:
                    return ConversionLibrary.ConversionFunctions.Combin(values[0], values[1]);
                case 13:
                    return StatisticsLibrary.StatisticsFunctions.Confidence(values[0], values[1], (int)values[2]);
                case 14:
                    // The trailing basis defaults to 0 when omitted. Serial numbers are turned
                    // into dates with the workbook's 1900 or 1904 date system.
                    return FinancialLibrary.StatisticsFunctions.CoupDayBs(ToDateTime(values[0]), ToDateTime(values[1]), (int)values[2], values.Length > 3 ? (int)values[3] : 0);
                case 15:
                    return FinancialLibrary.StatisticsFunctions.CoupDays(ToDateTime(values[0]), ToDateTime(values[1]), (int)values[2], values.Length > 3 ? (int)values[3] : 0);
                case 16:
                    return FinancialLibrary.StatisticsFunctions.CoupDaysNc(ToDateTime(values[0]), ToDateTime(values[1]), (int)values[2], values.Length > 3 ? (int)values[3] : 0);
                case 17:
                    return FinancialLibrary.StatisticsFunctions.CoupNcd(ToDateTime(values[0]), ToDateTime(values[1]), (int)values[2], values.Length > 3 ? (int)values[3] : 0);
                case 18:
                    return FinancialLibrary.StatisticsFunctions.CoupNum(ToDateTime(values[0]), ToDateTime(values[1]), (int)values[2], values.Length > 3 ? (int)values[3] : 0);
                case 19:
                    return FinancialLibrary.StatisticsFunctions.CoupPcd(ToDateTime(values[0]), ToDateTime(values[1]), (int)values[2], values.Length > 3 ? (int)values[3] : 0);
                case 20:
                    // The first three arguments must be positive. The negated comparison on the
                    // third also rejects NaN, which a plain <= test would let through.
                    if (values[0] <= 0d || values[1] <= 0d || !(values[2] > 0d)) {
                        return ErrorValues2.ErrorValue.Num;
                    }
                    // The start and end periods must both be at least 1, and the start must not
                    // come after the end. Each failure returns #NUM!.
                    if (values[3] < 1d || values[4] < 1d) {
                        return ErrorValues2.ErrorValue.Num;
                    }
                    if (values[3] <= values[4])
                        return FinancialLibrary.StatisticsFunctions.CumIpmt(values[0], values[1], values[2], values[3], values[4], values[5]);
                    return ErrorValues2.ErrorValue.Num;
                case 21:
                    return FinancialLibrary.StatisticsFunctions.CumPrinc(values[0], values[1], values[2], values[3], values[4], values[5]);
                case 22:
                    return StatisticsLibrary.StatisticsFunctions.CritBinom((int)values[0], values[1], values[2]);
                case 23:
                    // This converts radians to degrees. For example, PI gives 180.
                    return values[0] * 180d / System.Math.PI;
                case 24:
                    if (values.Length > 1)
                        return EngineeringLibrary.TextFunctions.Delta(values[0], values[1]);
                    return EngineeringLibrary.TextFunctions.Delta(values[0]);
                case 25:
                    return FinancialLibrary.StatisticsFunctions.Disc(ToDateTime(values[0]), ToDateTime(values[1]), values[2], values[3], values.Length > 4 ? (int)values[4] : 0);
                case 26:
                    return FinancialLibrary.StatisticsFunctions.DollarDe(values[0], values[1]);
                case 27:
                    return FinancialLibrary.StatisticsFunctions.DollarFr(values[0], values[1]);
                case 28:
                    return FinancialLibrary.StatisticsFunctions.Duration(ToDateTime(values[0]), ToDateTime(values[1]), values[2], values[3], (int)values[4], values.Length > 5 ? (int)values[5] : 0);
                case 29:
                    return ConversionLibrary.ConversionFunctions.Even(values[0]);
                case 30:
                    return FinancialLibrary.StatisticsFunctions.Effect(values[0], (int)values[1]);
                case 31:
                    if (values.Length > 1)
                        return EngineeringLibrary.TextFunctions.Erf(values[0], values[1]);
                    return EngineeringLibrary.TextFunctions.Erf(values[0]);
                case 32:
                    return EngineeringLibrary.TextFunctions.Erfc(values[0]);
                case 33:
                    if (values[0] < 0d)
                        return ErrorValues2.ErrorValue.Num;
                    // Negative input is rejected before the cast, because the int cast truncates
                    // toward zero. For example, 4.7 becomes 4, and -0.5 would pass the check and
                    // become 0.
                    return ConversionLibrary.ConversionFunctions.Fact((int)values[0]);
                case 34:
                    if (values[0] < 0d)
                        return ErrorValues2.ErrorValue.Num;
                    return ConversionLibrary.ConversionFunctions.FactDouble((int)values[0]);
                case 35:
                    return StatisticsLibrary.StatisticsFunctions.Fisher(values[0]);
                case 36:
                    return StatisticsLibrary.StatisticsFunctions.FisherInv(values[0]);
                case 37:
                    return StatisticsLibrary.StatisticsFunctions.GammaLn(values[0]);
                case 38:
                    if (values.Length > 1)
                        return EngineeringLibrary.TextFunctions.GeStep(values[0], values[1]);
                    return EngineeringLibrary.TextFunctions.GeStep(values[0]);
                case 39:
                    return StatisticsLibrary.StatisticsFunctions.HypGeomDist(values[0], values[1], values[2], values[3]);
                case 40:
                    return FinancialLibrary.StatisticsFunctions.IntRate(ToDateTime(values[0]), ToDateTime(values[1]), values[2], values[3], values.Length > 4 ? (int)values[4] : 0);
                case 41:
                    return FinancialLibrary.StatisticsFunctions.IsPmt(values[0], values[1], values[2], values[3]);
                case 42:
                    // This branch returns #NUM! when the number is zero or negative, or when a
                    // base is given and is zero or negative.
                    if (values[0] > 0d) {
                        if (values.Length < 2 || values[1] > 0d) {
                            if (values.Length >= 2)
                                return System.Math.Log(values[0], values[1]);
                            // With no base given, the logarithm is base 10. For example, 1000
                            // gives 3.
                            return System.Math.Log(values[0], 10d);
                        }
                    }
                    return ErrorValues2.ErrorValue.Num;
                case 43:
                    return StatisticsLibrary.StatisticsFunctions.LogInv(values[0], values[1], values[2]);
                case 44:
                    return StatisticsLibrary.StatisticsFunctions.LogNormDist(values[0], values[1], values[2]);
                case 45:
                    return FinancialLibrary.StatisticsFunctions.MDuration(ToDateTime(values[0]), ToDateTime(values[1]), values[2], values[3], (int)values[4], values.Length > 5 ? (int)values[5] : 0);
                case 46:
                    return StatisticsLibrary.StatisticsFunctions.NegBinomDist(values[0], values[1], values[2]);
                case 47:
                    return FinancialLibrary.StatisticsFunctions.Nominal(values[0], (int)values[1]);
                case 48:
                    if (values.Length > 1)
                        return EngineeringLibrary.TextFunctions.OctToBin((long)values[0], (int)values[1]);
                    return EngineeringLibrary.TextFunctions.OctToBin((long)values[0]);
                case 49:
                    return EngineeringLibrary.TextFunctions.OctToDec((long)values[0]);
                case 50:
                    if (values.Length > 1)
                        return EngineeringLibrary.TextFunctions.OctToHex((long)values[0], (int)values[1]);
                    return EngineeringLibrary.TextFunctions.OctToHex((long)values[0]);
                case 51:
                    return ConversionLibrary.ConversionFunctions.Odd(values[0]);
                case 52:
                    return FinancialLibrary.StatisticsFunctions.OddFPrice(ToDateTime(values[0]), ToDateTime(values[1]), ToDateTime(values[2]), ToDateTime(values[3]), values[4], values[5], (int)values[6], (int)values[7], values.Length > 8 ? (int)values[8] : 0);
                case 53:
                    return FinancialLibrary.StatisticsFunctions.OddFYield(ToDateTime(values[0]), ToDateTime(values[1]), ToDateTime(values[2]), ToDateTime(values[3]), values[4], values[5], (int)values[6], (int)values[7], values.Length > 8 ? (int)values[8] : 0);
                case 54:
                    return FinancialLibrary.StatisticsFunctions.OddLPrice(ToDateTime(values[0]), ToDateTime(values[1]), ToDateTime(values[2]), values[3], values[4], (int)values[5], (int)values[6], values.Length > 7 ? (int)values[7] : 0);
                case 55:
                    return FinancialLibrary.StatisticsFunctions.OddLYield(ToDateTime(values[0]), ToDateTime(values[1]), ToDateTime(values[2]), values[3], values[4], (int)values[5], (int)values[6], values.Length > 7 ? (int)values[7] : 0);
                case 56:
                    return StatisticsLibrary.StatisticsFunctions.Permut(values[0], values[1]);
                case 57:
                    return FinancialLibrary.StatisticsFunctions.Price(ToDateTime(values[0]), ToDateTime(values[1]), values[2], values[3], (int)values[4], (int)values[5], values.Length > 6 ? (int)values[6] : 0);
                case 58:
                    return FinancialLibrary.StatisticsFunctions.PriceDisc(ToDateTime(values[0]), ToDateTime(values[1]), values[2], values[3], values.Length > 4 ? (int)values[4] : 0);
                case 59:
                    return FinancialLibrary.StatisticsFunctions.PriceMat(ToDateTime(values[0]), ToDateTime(values[1]), ToDateTime(values[2]), values[3], values[4], values.Length > 5 ? (int)values[5] : 0);
                case 60:
                    // The quotient is truncated toward zero. For example, 7 / 2 gives 3 and -7 / 2
                    // gives -3. A zero divisor gives #DIV/0!.
                    if (values[1] == 0)
                        return ErrorValues2.ErrorValue.Div0;
                    return (int)(values[0] / values[1]);
                case 61:
                    // This converts degrees to radians. For example, 180 gives PI.
                    return values[0] * System.Math.PI / 180d;
                case 62: {
                    // All calls draw from one shared Random.
                    if (values[0] > values[1])
                        return ErrorValues2.ErrorValue.Num;
                    // Random.Next has an exclusive upper bound, so 1 is added to make the top
                    // value reachable. For example, (1, 6) calls Next(1, 7). At int.MaxValue,
                    // adding 1 would overflow, so the bound is capped and int.MaxValue itself can
                    // no longer be returned.
                    lock (sharedRandomGenerator)
                    {
                        return (double)sharedRandomGenerator.Next((int)values[0], values[1] < int.MaxValue ? (int)values[1] + 1 : int.MaxValue);
                    }
                }
                case 63:
                    return FinancialLibrary.StatisticsFunctions.Received(ToDateTime(values[0]), ToDateTime(values[1]), values[2], values[3], values.Length > 4 ? (int)values[4] : 0);
                case 64: {
                    var number = (int)values[0];
                    // When the form argument is omitted, it is 0.
                    var form = 0;
                    if (values.Length > 1)
                        form = (int)values[1];
                    // Only 0 to 3999 is accepted. Anything else, including a value whose
                    // truncation falls outside that range, returns #VALUE! instead of #NUM!.
                    if (number >= 0 && number <= 3999)
                        return ConversionLibrary.ConversionFunctions.Roman(number, form);
                    return ErrorValues2.ErrorValue.Value;
                }
                case 65:
                    if (values[0] < 0d)
                        return ErrorValues2.ErrorValue.Value;
                    // This returns sqrt(x * PI). For example, 1 gives about 1.7725. A negative x
                    // returns #VALUE! rather than the NaN that Math.Sqrt would give.
                    return System.Math.Sqrt(values[0] * System.Math.PI);
                case 66:
                    return StatisticsLibrary.StatisticsFunctions.Standardize(values[0], values[1], values[2]);
                case 67:
                    return FinancialLibrary.StatisticsFunctions.TBillEq(ToDateTime(values[0]), ToDateTime(values[1]), values[2]);
                case 68:
                    return FinancialLibrary.StatisticsFunctions.TBillPrice(ToDateTime(values[0]), ToDateTime(values[1]), values[2]);
                case 69:
                    return FinancialLibrary.StatisticsFunctions.TBillYield(ToDateTime(values[0]), ToDateTime(values[1]), values[2]);
                case 70:
                    // Any nonzero fourth argument counts as true. NaN also counts as true, because
                    // NaN == 0 is false.
                    return StatisticsLibrary.StatisticsFunctions.Weibull(values[0], values[1], values[2], !(values[3] == 0d));
                case 71:
                    return FinancialLibrary.StatisticsFunctions.Yield(ToDateTime(values[0]), ToDateTime(values[1]), values[2], values[3], values[4], (int)values[5], values.Length > 6 ? (int)values[6] : 0);
                case 72:
                    return FinancialLibrary.StatisticsFunctions.YieldDisc(ToDateTime(values[0]), ToDateTime(values[1]), values[2], values[3], values.Length > 4 ? (int)values[4] : 0);
                case 73:
                    return FinancialLibrary.StatisticsFunctions.YieldMat(ToDateTime(values[0]), ToDateTime(values[1]), ToDateTime(values[2]), values[3], values[4], values.Length > 5 ? (int)values[5] : 0);
                // This case is not reached while the table and the case labels stay in step, since
                // every stored index has its own case.
                default:
                    return null;
            }
        }
    }
}
